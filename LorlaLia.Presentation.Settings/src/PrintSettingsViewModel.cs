/*
 * Holds an editable copy of the label settings: label width and height and the padding on each
 * side. Select writes them back to ISettingsLabel; Cancel leaves the settings as they were.
 */
using LorlaLia.Dialog;
using LorlaLia.Settings.Interfaces;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.Presentation.Settings
{
    public class PrintSettingsViewModel : DialogViewModelBase
    {
        private readonly ISettingsLabel _settingsLabel;

        public PrintSettingsViewModel(ISettingsLabel settingsLabel)
        {
            _settingsLabel = settingsLabel;
            LabelWidth = settingsLabel.LabelWidth;
            LabelHeight = settingsLabel.LabelHeight;
            LabelPaddingLeft = settingsLabel.LabelPaddingLeft;
            LabelPaddingRight = settingsLabel.LabelPaddingRight;
            LabelPaddingTop = settingsLabel.LabelPaddingTop;
            LabelPaddingBottom = settingsLabel.LabelPaddingBottom;

            SelectCommand = new DelegateCommand<object>(o => Select(), o => true);
            CancelCommand = new DelegateCommand<object>(o => DialogCancel(), o => true);
        }

        public DelegateCommand<object> SelectCommand { get; private set; }

        public DelegateCommand<object> CancelCommand { get; private set; }

        public int LabelWidth { get; set; }

        public int LabelHeight { get; set; }

        public int LabelPaddingLeft { get; set; }

        public int LabelPaddingRight { get; set; }

        public int LabelPaddingTop { get; set; }

        public int LabelPaddingBottom { get; set; }

        private void Select()
        {
            _settingsLabel.LabelWidth = LabelWidth;
            _settingsLabel.LabelHeight = LabelHeight;
            _settingsLabel.LabelPaddingLeft = LabelPaddingLeft;
            _settingsLabel.LabelPaddingRight = LabelPaddingRight;
            _settingsLabel.LabelPaddingTop = LabelPaddingTop;
            _settingsLabel.LabelPaddingBottom = LabelPaddingBottom;
            DialogOk();
        }
    }
}
