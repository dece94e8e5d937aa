using System;
using System.Windows;
using System.Windows.Markup;
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Presentation.Settings
{
    /// <summary>
    /// Interaction logic for OptimizationSettingsTimeSelectorView.xaml
    /// </summary>
    public class OptimizationSettingsTimeSelectorView : WindowBase, IComponentConnector
    {
        private bool _contentLoaded;

        public OptimizationSettingsTimeSelectorView()
        {
            InitializeComponent();
        }

        #region IComponentConnector Members

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
#pragma warning disable IDE0031
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            Uri resourceLocater = new Uri("/LorlaLia;component/modules/settings/optimizationsettingstimeselectorview.xaml", UriKind.Relative);

            Application.LoadComponent(this, resourceLocater);
#pragma warning restore IDE0031
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            _contentLoaded = true;
        }

        #endregion
    }
}
