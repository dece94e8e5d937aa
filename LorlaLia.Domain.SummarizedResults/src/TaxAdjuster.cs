using System;
using System.Linq;
using LorlaLia.Domain.SummarizedResults.Interfaces;

namespace LorlaLia.Domain.SummarizedResults
{
    /// <summary>
    /// Works out the two taxes from the pricing settings; a tax that is switched off gives zero, and
    /// a compounding second tax is charged on the value plus the first tax.
    /// </summary>
    public class TaxAdjuster : ITaxAdjuster
    {
        private readonly IResultsSummaryPricingSettings _pricingSettings;

        public TaxAdjuster(IResultsSummaryPricingSettings pricingSettings)
        {
            _pricingSettings = pricingSettings;
        }

        public decimal CalculateTax1(decimal value)
        {
            if (!_pricingSettings.Tax1ChargeApply) return 0;
            return Percentage(value, _pricingSettings.Tax1Percentage);
        }

        public decimal CalculateTax2(decimal value)
        {
            if (!_pricingSettings.Tax2ChargeApply) return 0;
            var taxable = _pricingSettings.Tax2CompoundTax1 ? value + CalculateTax1(value) : value;
            return Percentage(taxable, _pricingSettings.Tax2Percentage);
        }

        public decimal CalculateTax1Total(IResultsSummaryItems summaryItems)
        {
            return summaryItems.GetItems().Sum(item => item.Tax1Amount);
        }

        public decimal CalculateTax2Total(IResultsSummaryItems summaryItems)
        {
            return summaryItems.GetItems().Sum(item => item.Tax2Amount);
        }

        private static decimal Percentage(decimal value, decimal percentage)
        {
            return Math.Round(value * percentage / 100, 2, MidpointRounding.AwayFromZero);
        }
    }
}
