using System;
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Domain.SummarizedResults;
using LorlaLia.Domain.SummarizedResults.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;
using Xunit;

namespace Results.Tests
{
    /// <summary>
    /// The summarized results of an optimized job, built from 036's generators and factories as the
    /// program joins them. Every line names itself or its unit with a text of the hidden language
    /// table, so each generator is followed up to that read.
    /// </summary>
    public class ResultsSummaryTests
    {
        private readonly List<IResultsSummaryItem> _createdItems = new List<IResultsSummaryItem>();
        private MeasurementTypes _measurementType = MeasurementTypes.Millimeters;
        private bool _businessEdition;

        private static readonly ISheetMaterial Board = Fake.Of<ISheetMaterial>(new
        {
            UID = "S1", Name = "Board", PriceMethod = SheetPricingMethod.PerSqm, WasteagePercent = 10.0,
            PricePerSquareMeter = 20m, CostPerSquareMeter = 12m, PricePerSquareFoot = 2m, CostPerSquareFoot = 1m,
            PricePerSquareUnit = 0.5m, CostPerSquareUnit = 0.25m, Tax1Apply = true, Tax2Apply = false
        });

        private static IEdgingMaterial Tape(EdgingPricingMethod priceMethod, double rollLength)
        {
            return Fake.Of<IEdgingMaterial>(new
            {
                UID = "E1", Name = "Tape", PriceMethod = priceMethod, RollLength = rollLength, WasteagePercent = 10.0,
                WastagePerEdging = 20.0, PricePerMeter = 1.50m, CostPerMeter = 0.80m, PricePerFullRoll = 30m,
                CostPerFullRoll = 18m, MachiningChargeApply = false
            });
        }

        [Fact]
        public void SummarizingAChargedJobStopsAtTheHiddenLineTexts()
        {
            // The delivery line comes first and reads its name from the hidden table.
            var hinge = Fake.Of<IGeneratedHardwareItem>(new { MaterialUID = "H1", Quantity = 4 });
            var job = Job(25m, new[] { Results("S1", 10.0, "P1") }, EdgedPanel(), hinge);

            var factory = CreateFactory(Taxes(true, false, false), Tape(EdgingPricingMethod.PerUnitMeasure, 2500));

            AssertStopsAtHiddenText(() => factory.GenerateSummarizedResults(job));
        }

        [Fact]
        public void NothingChargedGivesAnEmptySummaryWithZeroTotals()
        {
            // No delivery charge, layouts of a material no longer in the library, a material with no
            // layouts, edging of an unknown material and a hardware item that is not valid.
            var unknownEdging = Fake.Of<IGeneratedEdgingItem>(new { MaterialUID = "E9", Length = 1000.0, Quantity = 2 });
            var invalidCopy = Fake.Of<IGeneratedHardwareItem>(new { MaterialUID = "H1", Quantity = 4, ItemIsValid = (Func<bool>)(() => false) });
            var invalidHardware = Fake.Of<IGeneratedHardwareItem>(new { MaterialUID = "H1", Quantity = 4, Clone = (Func<IGeneratedHardwareItem>)(() => invalidCopy) });
            var noLayouts = Fake.Of<IOptimizerResultsForMaterial>(new
            {
                OptimizedUniqueLayouts = Fake.Of<IUniqueOptimizedSheets>(new { Items = new List<IUniqueOptimizedSheet>() }),
                PlacedPieces = Fake.Of<Optimize.Interfaces.IOptimizedPanels>(new { Items = new List<IOptimizedPanel>() })
            });
            var job = Job(0m, new[] { Results("S9", 10.0), noLayouts }, unknownEdging, invalidHardware);

            var summary = CreateFactory(Taxes(true, true, false), Tape(EdgingPricingMethod.PerUnitMeasure, 2500)).GenerateSummarizedResults(job);

            Assert.Empty(summary.SummaryItems.GetItems());
            Assert.Equal(0m, summary.SummaryPricing.TotalPriceInclTaxes);
            Assert.Equal(0m, summary.SummaryPricing.TotalCost);

            // A known edging material without a machining charge gets no machining line.
            var machining = new ResultsSummaryGenerateEdgingMachining(Library(Tape(EdgingPricingMethod.PerUnitMeasure, 2500)), Converter(),
                ItemFactory(Taxes(true, true, false)), new ResultsSummaryItemsFactory(), new ResultsSummaryEdgingTotalLengths(), Localization());
            Assert.Empty(machining.Generate(Job(0m, new[] { Results("S1", 10.0, "P1") }, EdgedPanel())).GetItems());
        }

        [Fact]
        public void EdgingLengthsAddEveryPlacedPanelEdgeAndTheLooseEdging()
        {
            // P1 is placed twice, P9 has no generated panel, and P1's second width edge has no edging.
            var looseEdging = Fake.Of<IGeneratedEdgingItem>(new { MaterialUID = "E1", Length = 1000.0, Quantity = 2 });
            var job = Job(0m, new[] { Results("S1", 10.0, "P1", "P1", "P9") }, EdgedPanel(), looseEdging);

            var lengths = new ResultsSummaryEdgingTotalLengths().GetEdgingTotalLengths(job);

            Assert.Equal(new[] { "E1" }, lengths.Edgings.Select(edging => edging.MaterialUid));
            Assert.Equal(2 * (700 + 700 + 400) + 2 * 1000, lengths.Get("E1").Length);
            Assert.Equal(2 * 3 + 2, lengths.GetQuantity("E1"));
            Assert.Equal(0, lengths.GetQuantity("E9"));
        }

        [Theory]
        [InlineData(EdgingPricingMethod.PerUnitMeasure, false, 2500, 6.16, 9.24, 4.93)]  // (2 x 1800 + 2 x 1000) mm + 10 %
        [InlineData(EdgingPricingMethod.PerUnitMeasure, true, 2500, 6.336, 9.51, 5.07)]  // + 8 edgings x 20 mm, then + 10 %
        [InlineData(EdgingPricingMethod.PerRoll, false, 2500, 3, 90, 54)]                // 5600 mm on 2500 mm rolls
        [InlineData(EdgingPricingMethod.PerRoll, false, 0, 0, 0, 0)]
        public void EdgingUsageIsPricedByLengthWithWastageOrByWholeRolls(EdgingPricingMethod priceMethod, bool businessEdition, double rollLength,
            double units, double linePrice, double lineCost)
        {
            _businessEdition = businessEdition;
            var looseEdging = Fake.Of<IGeneratedEdgingItem>(new { MaterialUID = "E1", Length = 1000.0, Quantity = 2 });
            var job = Job(0m, new[] { Results("S1", 10.0, "P1", "P1") }, EdgedPanel(), looseEdging);
            var usage = new ResultsSummaryGenerateEdgingUsage(Library(Tape(priceMethod, rollLength)), Converter(), ItemFactory(Taxes(false, false, false)),
                new ResultsSummaryItemsFactory(), new ResultsSummaryEdgingTotalLengths(), Localization(), Fake.Of<ILorlaLiaEnvironment>(new { IsBusinessEditionActive = _businessEdition }));

            AssertStopsAtHiddenText(() => usage.Generate(job));

            var line = _createdItems.Single();
            Assert.Equal(ResultSummaryItemType.Edging, line.ItemType);
            Assert.Equal((decimal)units, line.NumberUnits);
            Assert.Equal((decimal)linePrice, line.LinePriceExclTax);
            Assert.Equal((decimal)lineCost, line.LineCost);
        }

        [Theory]
        [InlineData(MeasurementTypes.Millimeters, 5.4085, 108.17, 64.91)]   // 4,916,800 mm² + 10 % at 20 per m²
        [InlineData(MeasurementTypes.FeetDecimal, 58.2164, 116.44, 58.22)]
        [InlineData(MeasurementTypes.Generic, 5.4085, 2.71, 1.36)]
        public void PanelUsageIsPricedByTheUsedAreaWithWastageInTheUserUnit(MeasurementTypes measurementType, double units, double linePrice, double lineCost)
        {
            _measurementType = measurementType;
            var usage = new ResultsSummaryGeneratePanelUsage(Library(Board), Converter(), ItemFactory(Taxes(true, true, false)), new ResultsSummaryItemsFactory(),
                Fake.Of<IConvertMeasurementToText>(new { }), Localization());

            AssertStopsAtHiddenText(() => usage.Generate(Job(0m, new[] { Results("S1", 4916800.0) })));

            var line = _createdItems.Single();
            Assert.Equal((decimal)units, line.NumberUnits);
            Assert.Equal(5.4085m, line.BaseMeasureNumberUnits);
            Assert.Equal((decimal)linePrice, line.LinePriceExclTax);
            Assert.Equal((decimal)lineCost, line.LineCost);
            // The material carries the first tax only.
            Assert.Equal(Math.Round((decimal)linePrice * 0.15m, 2), line.Tax1Amount);
            Assert.Equal(0m, line.Tax2Amount);
        }

        [Fact]
        public void HardwareOfOneMaterialIsCountedOnOneLineBeforeItsUnitText()
        {
            var merged = Fake.Of<IGeneratedHardwareItem>(new
            {
                MaterialUID = "H1", Quantity = 2, ItemIsValid = (Func<bool>)(() => true), Material = Fake.Of<IMaterial>(new { Name = "Hinge" })
            });
            var first = Fake.Of<IGeneratedHardwareItem>(new { MaterialUID = "H1", Quantity = 2, Clone = (Func<IGeneratedHardwareItem>)(() => merged) });
            var second = Fake.Of<IGeneratedHardwareItem>(new { MaterialUID = "H1", Quantity = 3 });
            var hardware = new ResultsSummaryGenerateHardware(ItemFactory(Taxes(true, true, false)), new ResultsSummaryItemsFactory());

            AssertStopsAtHiddenText(() => hardware.Generate(Job(0m, new IOptimizerResultsForMaterial[0], first, second)));

            Assert.Equal(5, merged.Quantity);
            Assert.Equal(2, first.Quantity);
        }

        [Theory]
        [InlineData(false, false, false, 0, 0)]
        [InlineData(true, false, false, 0.66, 0)]
        [InlineData(true, true, false, 0.66, 0.44)]
        [InlineData(true, true, true, 0.66, 0.51)]   // 10 % of 4.40 + 0.66
        public void SummaryTotalsAddTheTaxesThatAreSwitchedOn(bool tax1, bool tax2, bool compound, double tax1Total, double tax2Total)
        {
            var taxes = Taxes(tax1, tax2, compound);
            var summary = CreateFactory(taxes, Tape(EdgingPricingMethod.PerUnitMeasure, 2500)).GenerateClearedSummarizedResults();
            var itemFactory = new ResultsSummaryItemFactory(new TaxAdjuster(taxes));
            var hinges = itemFactory.Create("Hinge", "HG", 1.10m, 0.60m, 4, ResultSummaryItemType.Hardware, "");
            var untaxed = itemFactory.Create("Delivery", 50m, 0m, 1, ResultSummaryItemType.ExtraCharge, "");
            untaxed.ApplyTax1 = false;
            untaxed.ApplyTax2 = false;
            var nothing = itemFactory.Create("Hinge", "HG", 1.10m, 0.60m, 0, ResultSummaryItemType.Hardware, "");

            summary.SummaryItems.AddItems(new[] { hinges, untaxed, nothing });

            var pricing = summary.SummaryPricing;
            Assert.Equal(4.40m, hinges.LinePriceExclTax);
            Assert.Equal(0m, nothing.LinePriceInclTax);
            Assert.Equal(54.40m, pricing.TotalPriceExclTaxes);
            Assert.Equal(2.40m, pricing.TotalCost);
            Assert.Equal(52.00m, pricing.TotalProfit);
            Assert.Equal((decimal)tax1Total, pricing.TotalTax1Amount);
            Assert.Equal((decimal)tax2Total, pricing.TotalTax2Amount);
            Assert.Equal(54.40m + (decimal)tax1Total + (decimal)tax2Total, pricing.TotalPriceInclTaxes);
        }

        private static void AssertStopsAtHiddenText(Action summarize)
        {
            var stop = Assert.Throws<TypeInitializationException>(summarize);
            Assert.Equal("Embedded.EncodedStringTable", stop.TypeName);
        }

        private IResultsSummaryFactory CreateFactory(IResultsSummaryPricingSettings taxes, IEdgingMaterial edging)
        {
            var taxAdjuster = new TaxAdjuster(taxes);
            var itemFactory = new ResultsSummaryItemFactory(taxAdjuster);
            var itemsFactory = new ResultsSummaryItemsFactory();
            var sheets = Library(Board);
            var edgings = Library(edging);
            var lengths = new ResultsSummaryEdgingTotalLengths();
            return new ResultsSummaryFactory(
                new ResultsSummaryGenerateHardware(itemFactory, itemsFactory),
                new ResultsSummaryGenerateEdgingMachining(edgings, Converter(), itemFactory, itemsFactory, lengths, Localization()),
                new ResultsSummaryGeneratePanelUsage(sheets, Converter(), itemFactory, itemsFactory, Fake.Of<IConvertMeasurementToText>(new { }), Localization()),
                new ResultsSummaryGenerateEdgingUsage(edgings, Converter(), itemFactory, itemsFactory, lengths, Localization(), Fake.Of<ILorlaLiaEnvironment>(new { IsBusinessEditionActive = _businessEdition })),
                new ResultsSummaryGeneratePanelCutting(sheets, Converter(), itemFactory, itemsFactory, Localization()),
                new ResultsSummaryGenerateDelivery(itemFactory, itemsFactory),
                taxAdjuster, taxes);
        }

        /// <summary>
        /// The program's item factory, keeping each item it creates so that a line can be read after its
        /// generator stopped at the hidden text.
        /// </summary>
        private IResultsSummaryItemFactory ItemFactory(IResultsSummaryPricingSettings taxes)
        {
            var itemFactory = new ResultsSummaryItemFactory(new TaxAdjuster(taxes));
            return Fake.Of<IResultsSummaryItemFactory>(new
            {
                Create = (Func<IResultsSummaryItem>)(() =>
                {
                    var item = itemFactory.Create();
                    _createdItems.Add(item);
                    return item;
                })
            });
        }

        private static IResultsSummaryPricingSettings Taxes(bool tax1, bool tax2, bool compound)
        {
            return Fake.Of<IResultsSummaryPricingSettings>(new
            {
                Tax1ChargeApply = tax1, Tax1Percentage = 15m, Tax2ChargeApply = tax2, Tax2Percentage = 10m, Tax2CompoundTax1 = compound
            });
        }

        private ISettingsLocalization Localization()
        {
            return Fake.Of<ISettingsLocalization>(new { MeasurementType = _measurementType });
        }

        private static IMeasurementConverter Converter()
        {
            return Fake.Of<IMeasurementConverter>(new
            {
                MillimeterToMeter = (Func<double, double>)(millimeter => millimeter / 1000),
                SquareMeterToSquareFoot = (Func<double, double>)(squareMeter => squareMeter / (0.3048 * 0.3048))
            });
        }

        private static IMaterials<T> Library<T>(params T[] materials) where T : class, IMaterial
        {
            return Fake.Of<IMaterials<T>>(new
            {
                Items = materials.ToList(),
                GetMaterialByUID = (Func<string, T>)(uid => materials.FirstOrDefault(material => material.UID == uid))
            });
        }

        /// <summary>
        /// A 700 by 400 panel edged with E1 on both lengths and one width.
        /// </summary>
        private static IGeneratedPanelItem EdgedPanel()
        {
            return Fake.Of<IGeneratedPanelItem>(new
            {
                UID = "P1", Height = 700.0, Width = 400.0,
                EdgeLength1MaterialUid = "E1", EdgeLength2MaterialUid = "E1", EdgeWidth1MaterialUid = "E1", EdgeWidth2MaterialUid = ""
            });
        }

        private static IOptimizerResultsForMaterial Results(string materialUid, double squareMillimetersUsed, params string[] placedPanelUids)
        {
            var layout = Fake.Of<IUniqueOptimizedSheet>(new { Occurances = 2, Material = Fake.Of<IOptimizedSheetMaterial>(new { MaterialUid = materialUid }) });
            var placed = placedPanelUids.Select(uid => Fake.Of<IOptimizedPanel>(new
            {
                LinkedOptimizationInputPiece = Fake.Of<IOptimizationInputPiece>(new { GeneratedPanelUID = uid })
            })).ToList();
            return Fake.Of<IOptimizerResultsForMaterial>(new
            {
                OptimizedUniqueLayouts = Fake.Of<IUniqueOptimizedSheets>(new { Items = new List<IUniqueOptimizedSheet> { layout } }),
                PlacedPieces = Fake.Of<Optimize.Interfaces.IOptimizedPanels>(new { Items = placed }),
                UsageStatistics = Fake.Of<IUsageStatistics>(new { SheetAreaUsed = squareMillimetersUsed })
            });
        }

        private static IProcessedJobResultsHolder Job(decimal deliveryCharge, IEnumerable<IOptimizerResultsForMaterial> results, params IGeneratedItem[] items)
        {
            return Fake.Of<IProcessedJobResultsHolder>(new
            {
                Charges = Fake.Of<IProcessedJobResultsCharges>(new { DeliveryCharge = deliveryCharge }),
                OptimizationsPerMaterial = Fake.Of<IOptimizerResultsForMaterials>(new { Items = results.ToList() }),
                AllGeneratedItems = (IEnumerable<IGeneratedItem>)items
            });
        }
    }
}
