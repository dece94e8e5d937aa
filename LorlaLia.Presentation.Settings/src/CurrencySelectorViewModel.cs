/*
 * Holds an editable copy of the currency settings: the symbol, its position (a
 * CurrencyPositivePattern value from 0 to 3) and whether the Windows regional settings are used
 * instead. Select copies them into ISettingsCurrency and hands that to
 * ISettingsLocalization.ChangeCurrency, which stores them and applies the culture; Cancel changes
 * nothing.
 */
using System.Collections.Generic;
using LorlaLia.Dialog;
using LorlaLia.Settings.Interfaces;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.Presentation.Settings
{
    public class CurrencySelectorViewModel : DialogViewModelBase
    {
        private readonly ISettingsLocalization _settingsLocalization;
        private readonly ISettingsCurrency _settingsCurrency;

        public CurrencySelectorViewModel(ISettingsLocalization settingsLocalization, ISettingsCurrency settingsCurrency)
        {
            _settingsLocalization = settingsLocalization;
            _settingsCurrency = settingsCurrency;
            CurrencySymbol = settingsLocalization.CurrencySymbol;
            CurrencySymbolPosition = settingsLocalization.CurrencySymbolPosition;
            UseWindowsCurrencySettings = settingsLocalization.UseWindowsCurrencySettings;

            SelectCommand = new DelegateCommand<object>(o => Select(), o => true);
            CancelCommand = new DelegateCommand<object>(o => DialogCancel(), o => true);
        }

        public DelegateCommand<object> SelectCommand { get; private set; }

        public DelegateCommand<object> CancelCommand { get; private set; }

        public IEnumerable<int> CurrencySymbolPositions
        {
            get { return new[] { 0, 1, 2, 3 }; }
        }

        public string CurrencySymbol { get; set; }

        public int CurrencySymbolPosition { get; set; }

        public bool UseWindowsCurrencySettings { get; set; }

        private void Select()
        {
            _settingsCurrency.CurrencySymbol = CurrencySymbol;
            _settingsCurrency.CurrencySymbolPosition = CurrencySymbolPosition;
            _settingsCurrency.UseWindowsCurrencySettings = UseWindowsCurrencySettings;
            _settingsLocalization.ChangeCurrency(_settingsCurrency);
            DialogOk();
        }
    }
}
