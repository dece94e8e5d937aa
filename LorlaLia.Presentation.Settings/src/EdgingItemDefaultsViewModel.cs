/*
 * Holds an editable copy of the edging defaults: whether new panels include the edging thickness
 * (PieceEdgingType 1) or exclude it (0), and whether the panel dialog shows its edging fields.
 * Select writes both back to IInputItemPanelSettings; Cancel leaves the settings as they were.
 */
using LorlaLia.Dialog;
using LorlaLia.Settings.Interfaces;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.Presentation.Settings
{
    public class EdgingItemDefaultsViewModel : DialogViewModelBase
    {
        private readonly IInputItemPanelSettings _inputItemPanelSettings;

        public EdgingItemDefaultsViewModel(IInputItemPanelSettings inputItemPanelSettings)
        {
            _inputItemPanelSettings = inputItemPanelSettings;
            IncludeEdgingThickness = inputItemPanelSettings.PieceEdgingType == 1;
            ShowEdgingFields = inputItemPanelSettings.PanelShowEdgingFields;

            SelectCommand = new DelegateCommand<object>(o => Select(), o => true);
            CancelCommand = new DelegateCommand<object>(o => DialogCancel(), o => true);
        }

        public DelegateCommand<object> SelectCommand { get; private set; }

        public DelegateCommand<object> CancelCommand { get; private set; }

        public bool IncludeEdgingThickness { get; set; }

        public bool ShowEdgingFields { get; set; }

        private void Select()
        {
            _inputItemPanelSettings.PieceEdgingType = IncludeEdgingThickness ? 1 : 0;
            _inputItemPanelSettings.PanelShowEdgingFields = ShowEdgingFields;
            DialogOk();
        }
    }
}
