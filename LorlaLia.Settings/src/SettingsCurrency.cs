/*
 * Builds CultureInfo copies for formatting money, one reflecting the user's regional settings and
 * one with a chosen currency symbol and placement.
 */
using System.Globalization;
using System.Threading;
using LorlaLia.Settings.Interfaces;

namespace  LorlaLia.Settings
{
  public class SettingsCurrency : ISettingsCurrency
  {
    /// <summary>
    /// Currency Symbol configured by the user
    /// </summary>
    public string CurrencySymbol { get; set; }
    
    /// <summary>
    /// Curency Symbol Position
    /// </summary>
    public int CurrencySymbolPosition { get; set; }

    /// <summary>
    /// Use the default currency
    /// </summary>
    public bool UseWindowsCurrencySettings { get; set; }

    /// <summary>
    /// Culture reading the windwos regional settings
    /// </summary>
    /// <returns></returns>
    public CultureInfo GetWindowsCulture()
    {
      // Clearing cached data makes the culture reread the regional settings, and a fresh thread's
      // culture comes from those settings rather than any culture set on this thread; the clone is
      // a writable copy kept after the helper thread is stopped.
      Thread.CurrentThread.CurrentCulture.ClearCachedData();
      var thread = new Thread(() => { }) {IsBackground = true};
      thread.Start();
      var winCulture = (CultureInfo)thread.CurrentCulture.Clone();
      thread.Abort();
      return winCulture;
    }

    /// <summary>
    /// Gets a copy of the current culture with the given currency symbol and position
    /// </summary>
    /// <returns></returns>
    public CultureInfo SetCurrencySymbolOnLorlaLiaCulture(string currencySymbol, int position)
    {
      // Cloning leaves the thread's own culture untouched and gives a writable copy. The position
      // is a CurrencyPositivePattern value, where 0 to 3 place the symbol before, after, before
      // with a space or after with a space, and other values throw ArgumentOutOfRangeException.
      var culture = (CultureInfo) Thread.CurrentThread.CurrentCulture.Clone();
      culture.NumberFormat.CurrencySymbol = currencySymbol;
      culture.NumberFormat.CurrencyPositivePattern = position;
      return culture;
    }
  }
}
