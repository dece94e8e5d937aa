namespace LorlaLia.Forms.Views
{
    using System.CodeDom.Compiler;
    using System.Windows.Controls;
    using Microsoft.Practices.Composite.Events;
    using Microsoft.Practices.Composite.Presentation.Events;
    using Microsoft.Practices.Composite.Regions;
    using LorlaLia.Forms.ViewModels;

    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    public partial class OptionsView : WindowBase
    {
        public OptionsView()
        {
            this.InitializeComponent();
        }
    }
}
