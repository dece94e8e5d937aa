namespace LorlaLia
{
    using System.CodeDom.Compiler;
    using System.Windows.Controls;
    using Microsoft.Practices.Composite.Events;
    using Microsoft.Practices.Composite.Presentation.Events;
    using Microsoft.Practices.Composite.Regions;
    using LorlaLia.Forms.ViewModels;
    using LorlaLia.Forms.Views;
using System.Windows;
using LorlaLiaCommon.Globalization;
using LorlaLiaSecurity;

    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    public partial class frmMainform : WindowBase
    {
        private readonly IEventAggregator eventAggregator;

        public frmMainform()
        {
            InitializeComponent();
            
            this.CheckRegistration();
        }

        public void CheckRegistration()
        {
            Security TE = Security.GetInstance();
            if (!TE.IsLicensed())
            {
                RegisterView RV = new RegisterView();
                RegisterViewModel RVM = new RegisterViewModel();
                RV.DataContext = RVM;

                // Launch modal dialog
                RV.ShowDialog();

                if (!TE.IsLicensed())
                    Application.Current.Shutdown();
            }
        }
    }
}
