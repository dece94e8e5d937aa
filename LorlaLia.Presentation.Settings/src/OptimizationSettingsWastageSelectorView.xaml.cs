/*
 * Code-behind for the waste-placement window: it only loads its markup, and all behaviour lives in
 * the bound view model.
 */
using LorlaLia.Dialog.Interfaces;
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Presentation.Settings
{
    public partial class OptimizationSettingsWastageSelectorView : WindowBase
    {
        public OptimizationSettingsWastageSelectorView()
        {
            InitializeComponent();
        }
    }
}
