/*
 * Holds one line of the results summary: what is sold, how many units, the unit price and cost,
 * and the two tax flags. Line cost, price, profit and tax figures are not stored; they are worked
 * out from the stored values each time they are read. Tax amounts come from the ITaxAdjuster
 * passed to the constructor.
 */
using System;
using System.Diagnostics;
using LorlaLia.Domain.SummarizedResults.Interfaces;
using LorlaLia.Infrastructure.ExtensionMethods;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.SummarizedResults
{
    public class ResultsSummaryItem : IResultsSummaryItem
    {
        /// <summary>
        /// Supplies the rates for Tax1Amount and Tax2Amount, applied to the tax-exclusive line
        /// price.
        /// </summary>
        private readonly ITaxAdjuster _taxAdjuster;
        /// <summary>
        /// DebuggerBrowsable Never on each backing field hides the fields from debugger views, so
        /// only the matching properties are shown.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _importCode;
        /// <summary>
        ///BaseMeasureNumberUnits stelsel om die nommer out van die main meetstelsel te bereken
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal _baseMeasureNumberUnits;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal _pricePerUnit;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal _costPerUnit;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _unitDescriptions;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ResultSummaryItemType _itemType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal _numberUnits;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _applyTax1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _applyTax2;

        /// <summary>
        /// Both tax flags start as true, so a line is taxed unless the caller clears a flag, as
        /// Generate does from the material.
        /// </summary>
        public ResultsSummaryItem(string name, string importCode, ITaxAdjuster taxAdjuster)
        {
            _taxAdjuster = taxAdjuster;
            Name = name;
            ImportCode = importCode;
            ApplyTax1 = true;
            ApplyTax2 = true;
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
       
        public string ImportCode
        {
            get { return _importCode; }
            set { _importCode = value; }
        }

        /// <summary>
        /// Hierdie eienskap stelsel die gepaselde meetstelsel in die basis meetstels.
        /// </summary>
        public decimal BaseMeasureNumberUnits
        {
            get { return _baseMeasureNumberUnits; }
            set { _baseMeasureNumberUnits = value; }
        }

        public decimal PricePerUnit
        {
            get { return _pricePerUnit; }
            set { _pricePerUnit = value; }
        }

        public decimal CostPerUnit
        {
            get { return _costPerUnit; }
            set { _costPerUnit = value; }
        }

        public string UnitDescriptions
        {
            get { return _unitDescriptions; }
            set { _unitDescriptions = value; }
        }

        public ResultSummaryItemType ItemType
        {
            get { return _itemType; }
            set { _itemType = value; }
        }

        public decimal NumberUnits
        {
            get { return _numberUnits; }
            set { _numberUnits = value; }
        }

        public bool ApplyTax1
        {
            get { return _applyTax1; }
            set { _applyTax1 = value; }
        }

        public bool ApplyTax2
        {
            get { return _applyTax2; }
            set { _applyTax2 = value; }
        }

        /// <summary>
        /// Multiplies quantity by unit cost and rounds to two places with the RoundUp extension.
        /// NumberUnits can be fractional, such as square meters.
        /// </summary>
        public decimal LineCost
        {
            get
            {
                decimal cost = NumberUnits;
                cost *= CostPerUnit;
                return Convert.ToDecimal(cost.RoundUp(2));
            }
        }

        /// <summary>
        /// Takes the difference of two separately rounded line totals, so it can differ slightly
        /// from ProfitPerUnit times NumberUnits.
        /// </summary>
        public decimal LineProfit
        {
            get
            {
                return LinePriceExclTax - LineCost;
            }
        }

        /// <summary>
        /// Not rounded, unlike the line totals.
        /// </summary>
        public decimal ProfitPerUnit
        {
            get { return PricePerUnit - CostPerUnit; }
        }
        
        /// <summary>
        /// Computed the same way as LineCost, but with PricePerUnit, and both taxes are based on
        /// this rounded figure.
        /// </summary>
        public decimal LinePriceExclTax
        {
            get
            {
                decimal linePrice = NumberUnits;
                linePrice *= PricePerUnit;
                return Convert.ToDecimal(linePrice.RoundUp(2));
            }
        }

        /// <summary>
        /// Each read works out LinePriceExclTax again, once directly and once inside each tax
        /// amount.
        /// </summary>
        public decimal LinePriceInclTax
        {
            get { return LinePriceExclTax + Tax1Amount + Tax2Amount; }
        }

        public decimal Tax1Amount
        {
            // When the flag is off, the result is zero and the tax adjuster is not called.
            get { return ApplyTax1 ? _taxAdjuster.CalculateTax1(LinePriceExclTax) : 0; }
        }

        public decimal Tax2Amount
        {
            get { return ApplyTax2 ? _taxAdjuster.CalculateTax2(LinePriceExclTax) : 0; }
        }
    }
}
