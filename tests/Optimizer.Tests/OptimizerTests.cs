using System.Linq;
using Infrastructure.Tests;
using LorlaLia.Domain.GeneratedItems;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Materials;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Infrastructure;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Measurements;
using LorlaLia.Optimize;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;
using Xunit;

namespace Optimizer.Tests
{
    /// <summary>
    /// A job's generated panels optimised per material, from the sheet library through the domain
    /// optimizer and the core optimizer (over the optimal2dx engine stand-in) to the results holder,
    /// joined as the program joins them.
    /// </summary>
    public class OptimizerTests
    {
        private const double Blade = 4;
        private const double Tolerance = 1e-6;

        private readonly Fake<ISettingsOptimizer> _settings = new Fake<ISettingsOptimizer>();
        private readonly Fake<ILorlaLiaEnvironment> _environment = new Fake<ILorlaLiaEnvironment>();
        private readonly ISettingsLocalization _localization = new Fake<ISettingsLocalization>().Object;
        private readonly IInputItemPanelSettings _panelSettings = new Fake<IInputItemPanelSettings>().Object;
        private readonly UIDFactory _uidFactory = new UIDFactory();
        private readonly ConvertMeasurementToText _text;
        private readonly SheetMaterialFactory _sheetFactory;
        private readonly SheetMaterials _sheets;
        private readonly MaterialsGroup _materials;
        private readonly GeneratedPanelItemFactory _panelFactory;
        private readonly GeneratedItems _items = new GeneratedItems();

        public OptimizerTests()
        {
            _settings.On("BladeWidth", Blade).On("OptimizationLevel", LorlaLia.Settings.Interfaces.OptimizationLevels.Good)
                .On("OptimizationNoStages", 3).On("SheetTrimTop", 10.0).On("SheetTrimLeft", 10.0)
                .On("SheetTrimBottom", 10.0).On("SheetTrimRight", 10.0);
            var converter = new MeasurementConverter(_localization);
            var calculator = new MaterialValueCalculator();
            _text = new ConvertMeasurementToText(_localization, converter);
            _sheetFactory = new SheetMaterialFactory(_text, _uidFactory, SheetSizes(), _localization, calculator);
            _sheets = new SheetMaterials(_text, _localization, calculator);
            var edging = new EdgingMaterials(new EdgingMaterialFactory(_text, converter, _uidFactory, new UniqueMaterialNameGenerator<IEdgingMaterial>()));
            var hardwareNames = new UniqueMaterialNameGenerator<IHardwareMaterial>();
            _materials = new MaterialsGroup(_sheets, edging, new HardwareMaterials(new HardwareMaterialFactory(_uidFactory, hardwareNames), hardwareNames));
            // The "please select" placeholder names itself from the hidden string table, which every
            // new panel reads (see the first test); here it stands in without a name.
            var selectMaterial = new Fake<ISelectMaterial>().On("UID", System.Guid.Empty.ToString()).Object;
            _panelFactory = new GeneratedPanelItemFactory(edging, _sheets, _uidFactory, new NotSelectedEdgingMaterial(), selectMaterial, _panelSettings);
        }

        [Fact]
        public void Generating_a_panel_stops_at_the_hidden_name_of_the_please_select_material()
        {
            var factory = new GeneratedPanelItemFactory(_materials.Edging, _sheets, _uidFactory, new NotSelectedEdgingMaterial(), new SelectMaterial(), _panelSettings);

            var error = Assert.Throws<System.TypeInitializationException>(() => factory.CreateBlank());

            Assert.Equal("Embedded.EncodedStringTable", error.TypeName);
        }

        [Fact]
        public void A_job_is_laid_out_on_the_sheets_of_its_material_and_the_usage_comes_back()
        {
            var oak = AddSheet("Oak", 2440, 1220, true);
            AddPanel(oak, "Door", 800, 596, 6, CanRotateOptions.No);
            AddPanel(oak, "Shelf", 1000, 300, 3, CanRotateOptions.IfNoGrain);
            AddPanel(oak, "Side", 500, 700, 2, CanRotateOptions.Yes);

            var results = Optimize();

            var forOak = results.OptimizationsPerMaterial.Single();
            const double sheetArea = 2440 * 1220, used = 6 * 800 * 596 + 3 * 1000 * 300 + 2 * 500 * 700;
            Assert.Equal(oak.UID, forOak.MaterialUid);
            Assert.True(forOak.AllPiecesWerePlanced && results.AllPiecesWerePlaced && results.AllGeneratedItemsAreRecognized);
            Assert.Equal(new[] { oak }, results.UsedMaterials.UsedSheetMaterials);
            var usage = forOak.UsageStatistics;
            Assert.Equal(2, usage.SheetsTotal);
            Assert.Equal(11, usage.NumberOfPlacedPieces);
            Assert.Equal(2 * sheetArea, usage.SheetAreaTotal, 3);
            Assert.Equal(used, usage.SheetAreaUsed, 3);
            Assert.Equal(2 * sheetArea - used, usage.SheetAreaUnused, 3);
            Assert.Equal((2 * sheetArea - used) / (2 * sheetArea), usage.SheetWastagePercentage, 9);
            Assert.Equal(usage.SheetWastagePercentage, results.UsageStatistics.SheetWastagePercentage, 9);
            AssertLaidOut(forOak, 10);
        }

        [Fact]
        public void A_piece_bigger_than_every_sheet_leaves_the_job_short_and_the_rest_is_placed()
        {
            var oak = AddSheet("Oak", 2440, 1220, false);
            AddPanel(oak, "Top", 2500, 1000, 1, CanRotateOptions.Yes);
            AddPanel(oak, "Door", 800, 596, 1, CanRotateOptions.No);

            var results = Optimize();

            var forOak = results.OptimizationsPerMaterial.Single();
            Assert.False(forOak.AllPiecesWerePlanced);
            Assert.False(results.AllPiecesWerePlaced);
            Assert.Equal(new[] { "Door" }, forOak.PlacedPieces.Select(panel => panel.Name));
            Assert.Equal(1, forOak.UsageStatistics.SheetsTotal);
        }

        [Fact]
        public void Panels_of_a_material_missing_from_the_library_get_no_sheets_and_the_others_are_optimised()
        {
            var oak = AddSheet("Oak", 2440, 1220, false);
            AddPanel(oak, "Door", 800, 596, 2, CanRotateOptions.No);
            AddPanel(_sheetFactory.Create(), "Shelf", 1000, 300, 1, CanRotateOptions.No);

            var results = Optimize();

            Assert.Equal(new[] { oak.UID }, results.OptimizationsPerMaterial.Select(result => result.MaterialUid));
            Assert.True(results.OptimizationsPerMaterial.Single().AllPiecesWerePlanced);
            Assert.False(results.AllPiecesWerePlaced);
            Assert.False(results.AllGeneratedItemsAreRecognized);
        }

        [Fact]
        public void Each_material_is_laid_out_on_its_own_sheets_and_the_job_totals_add_them_up()
        {
            var pine = AddSheet("Pine", 2440, 1220, false);
            var oak = AddSheet("Oak", 2000, 1000, false);
            AddPanel(pine, "Door", 800, 596, 3, CanRotateOptions.No);
            AddPanel(oak, "Shelf", 900, 400, 5, CanRotateOptions.No);
            AddPanel(pine, "Side", 700, 500, 2, CanRotateOptions.No);

            var results = Optimize();

            var perMaterial = results.OptimizationsPerMaterial.ToDictionary(result => result.MaterialUid);
            Assert.Equal(new[] { "Door", "Door", "Door", "Side", "Side" }, perMaterial[pine.UID].PlacedPieces.Select(panel => panel.Name).OrderBy(name => name));
            Assert.Equal(Enumerable.Repeat("Shelf", 5), perMaterial[oak.UID].PlacedPieces.Select(panel => panel.Name));
            Assert.All(perMaterial[oak.UID].OptimizedSheets, sheet => Assert.Equal(2000 * 1000, sheet.Size.Area));
            Assert.Equal(new[] { 1, 2 }, new[] { pine, oak }.Select(material => perMaterial[material.UID].UsageStatistics.SheetsTotal));
            Assert.Equal(3, results.UsageStatistics.SheetsTotal);
            Assert.Equal(perMaterial.Values.Sum(result => result.UsageStatistics.SheetAreaUnused), results.UsageStatistics.SheetAreaUnused, 3);
            Assert.Equal(new[] { pine, oak }, results.UsedMaterials.UsedSheetMaterials);
            Assert.Equal(new[] { oak.UID, pine.UID }, results.UniqueOptimizedSheets.SortedOptimizedSheets.Select(layout => layout.Material.MaterialUid).Distinct());
        }

        [Theory]
        [InlineData(true, CanRotateOptions.IfNoGrain, false)]
        [InlineData(false, CanRotateOptions.IfNoGrain, true)]
        [InlineData(true, CanRotateOptions.Yes, true)]
        public void A_panel_is_turned_to_fit_only_as_its_rotation_and_the_material_grain_allow(bool grain, CanRotateOptions canRotate, bool placed)
        {
            var oak = AddSheet("Oak", 2440, 1220, grain);
            AddPanel(oak, "Long", 1100, 2000, 1, canRotate);

            var forOak = Optimize().OptimizationsPerMaterial.Single();

            Assert.Equal(placed, forOak.AllPiecesWerePlanced);
            Assert.Equal(placed ? 1 : 0, forOak.UsageStatistics.NumberOfPlacedPieces);
        }

        /// <summary>
        /// Four panels fit one sheet inside the settings trim of 10, but need a sheet each inside
        /// the material's trim of 50; the material also leaves its four trim cuts out of the count.
        /// </summary>
        [Theory]
        [InlineData(false, 10, 1)]
        [InlineData(true, 50, 4)]
        public void A_material_trim_replaces_the_settings_trim_only_in_the_business_edition(bool businessEdition, double trim, int sheets)
        {
            _environment.On("IsBusinessEditionActive", businessEdition);
            var oak = AddSheet("Oak", 2440, 1220, false);
            oak.OverrideGlobalSheetTrim = true;
            oak.ExcludeTrimFromCuttingPrice = true;
            oak.SheetTrimTop = oak.SheetTrimLeft = oak.SheetTrimBottom = oak.SheetTrimRight = 50;
            AddPanel(oak, "Door", 1200, 590, 4, CanRotateOptions.No);

            var forOak = Optimize().OptimizationsPerMaterial.Single();

            Assert.True(forOak.AllPiecesWerePlanced);
            Assert.Equal(sheets, forOak.UsageStatistics.SheetsTotal);
            AssertLaidOut(forOak, trim);
            var cuts = forOak.OptimizedSheets.Sum(sheet => sheet.Cuts.Count());
            Assert.Equal(businessEdition ? cuts - 4 * sheets : cuts, forOak.UsageStatistics.CutCount);
        }

        /// <summary>
        /// The doors fill one sheet and the shelves of the same size another: alike unless the
        /// panel names count, and then the layout takes on both names.
        /// </summary>
        [Theory]
        [InlineData(false, 1, "Door, Shelf")]
        [InlineData(true, 2, "Door")]
        public void Identical_sheets_are_grouped_into_one_layout_that_counts_its_occurrences(bool groupByLabeling, int layouts, string firstName)
        {
            _settings.On("GroupByLabeling", groupByLabeling);
            var oak = AddSheet("Oak", 2440, 1220, false);
            AddPanel(oak, "Door", 1200, 590, 4, CanRotateOptions.No);
            AddPanel(oak, "Shelf", 1200, 590, 4, CanRotateOptions.No);

            var forOak = Optimize().OptimizationsPerMaterial.Single();

            Assert.Equal(layouts, forOak.OptimizedUniqueLayouts.Count());
            Assert.Equal(2, forOak.Occurances);
            Assert.Equal(2, forOak.UsageStatistics.SheetsTotal);
            var first = forOak.OptimizedUniqueLayouts.First();
            Assert.Equal(2 / layouts, first.Occurances);
            Assert.Equal(4, first.LayoutPanels.Count());
            Assert.Equal(8 / layouts, first.UsageStatistics.NumberOfPlacedPieces);
            Assert.All(first.LayoutPanels, panel => Assert.Equal(firstName, panel.DisplayName));
        }

        [Theory]
        [InlineData(true, "1200x600 800x800")]
        [InlineData(false, "1200x600 2440x1220")]
        public void A_material_offers_its_sub_sheets_that_fit_the_sheet_either_all_or_the_least_wasteful(bool useAnyAvailableSubSheets, string used)
        {
            var oak = AddSheet("Oak", 2440, 1220, false);
            oak.UseAnyAvailableSubSheets = useAnyAvailableSubSheets;
            oak.SubSheets.Add(new SheetSizeFactory().Create(3000, 600, 18, 5));
            oak.SubSheets.Add(new SheetSizeFactory().Create(1200, 600, 18, -1));
            oak.SubSheets.Add(new SheetSizeFactory().Create(800, 800, 18, 2));
            AddPanel(oak, "Door", 500, 500, 3, CanRotateOptions.No);

            var forOak = Optimize().OptimizationsPerMaterial.Single();

            Assert.True(forOak.AllPiecesWerePlanced);
            Assert.Equal(used, string.Join(" ", forOak.OptimizedSheets.Select(sheet => sheet.Size.Length + "x" + sheet.Size.Width)));
        }

        [Fact]
        public void A_material_without_a_sheet_size_gets_no_sheets_and_the_job_is_short()
        {
            var oak = AddSheet("Oak", 0, 0, false);
            AddPanel(oak, "Door", 500, 500, 3, CanRotateOptions.No);

            var results = Optimize();

            Assert.Empty(results.OptimizationsPerMaterial.Single().OptimizedSheets);
            Assert.False(results.AllPiecesWerePlaced);
            Assert.Equal(0, results.UsageStatistics.SheetsTotal);
            Assert.Equal(0, results.UsageStatistics.SheetWastagePercentage);
        }

        private void AssertLaidOut(IOptimizerResultsForMaterial result, double trim)
        {
            foreach (var sheet in result.OptimizedSheets)
            {
                var panels = sheet.Panels.Select(panel => panel.Position).ToList();
                Assert.All(panels, position => Assert.True(position.Left >= trim - Tolerance && position.Top >= trim - Tolerance
                    && position.Right <= sheet.Size.Width - trim + Tolerance && position.Bottom <= sheet.Size.Length - trim + Tolerance));
                Assert.All(panels, a => Assert.All(panels.Where(b => b != a), b => Assert.True(
                    a.Right + Blade <= b.Left + Tolerance || b.Right + Blade <= a.Left + Tolerance
                    || a.Bottom + Blade <= b.Top + Tolerance || b.Bottom + Blade <= a.Top + Tolerance)));
            }
        }

        private IProcessedJobResultsHolder Optimize()
        {
            var job = new Fake<IJob>().On("Charges", new Fake<IJobCharges>().Object).Object;
            return ProgramOptimizer.Optimize(_items, _materials, _sheets, _text, _settings.Object, _environment.Object, _localization, _panelSettings, job);
        }

        private SheetSizesFactory SheetSizes()
        {
            return new SheetSizesFactory(_settings.Object, _environment.Object);
        }

        private ISheetMaterial AddSheet(string name, double length, double width, bool hasGrain)
        {
            var sheet = _sheetFactory.Create();
            sheet.Name = name;
            sheet.Thickness = 18;
            sheet.HasGrain = hasGrain;
            sheet.Size.SetLength(length);
            sheet.Size.SetWidth(width);
            _sheets.Add(sheet.UID, sheet);
            return sheet;
        }

        private void AddPanel(IMaterial material, string name, double height, double width, int quantity, CanRotateOptions canRotate)
        {
            _items.Add(_panelFactory.Create(material.UID, "", "", "", "", height, width, height, width, quantity, "item", "", name,
                canRotate, "", "", "", "", "", "", "", "", null));
        }
    }
}
