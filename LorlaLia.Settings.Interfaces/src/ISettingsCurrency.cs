/*
 * Holds the currency symbol, a position code and a flag for using the Windows settings, with
 * methods that return culture objects.
 */
using System.Globalization;

namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsCurrency
    {
        string CurrencySymbol { get; set; }
        int CurrencySymbolPosition { get; set; }
        bool UseWindowsCurrencySettings { get; set; }

        CultureInfo GetWindowsCulture();
        CultureInfo SetCurrencySymbolOnLorlaLiaCulture(string currencySymbol, int position);
    }
}
