/*
 * Three read/write switches that choose which figures and graphs a summary shows.
 */
namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsSummary
    {
        bool ShowProfit { get; set; }

        bool ShowSheetUtilizationGraph { get; set; }

        bool ShowPricingGraph { get; set; }
    }
}
