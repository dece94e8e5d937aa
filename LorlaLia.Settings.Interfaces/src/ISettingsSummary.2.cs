/*
 * Declares three flags choosing what a summary shows: profit, a sheet utilization graph and a
 * pricing graph.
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
