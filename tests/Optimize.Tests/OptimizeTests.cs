using System;
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Grooving.Interfaces;
using LorlaLia.Domain.Holes.Interfaces;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Handlers;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;
using Infrastructure.Tests;
using Xunit;

namespace Optimize.Tests
{
    /// <summary>
    /// One material's pieces laid out on its sheets by the core optimizer, built from the same
    /// services the program joins, with the optimal2dx engine stand-in behind them.
    /// </summary>
    public class OptimizeTests
    {
        private const double Blade = 4;
        private const double Tolerance = 1e-6;

        private readonly Fake<ISettingsOptimizer> _settings = new Fake<ISettingsOptimizer>();
        private readonly Fake<IOptimizedSheetMaterial> _material = new Fake<IOptimizedSheetMaterial>();
        private readonly Optimization2DxWrapper _engine = new Optimization2DxWrapper();
        private readonly Fake<IGroovingFactory> _grooving = new Fake<IGroovingFactory>();
        private readonly OptimizationInputPieces _pieces;

        public OptimizeTests()
        {
            _settings.On("BladeWidth", Blade).On("OptimizationLevel", LorlaLia.Settings.Interfaces.OptimizationLevels.Good).On("OptimizationNoStages", 3);
            _material.On("MaterialUid", "M1").On("HasGrain", true);
            _pieces = new OptimizationInputPieces(new Fake<ISettingsLocalization>().Object, new Fake<IInputItemPanelSettings>().Object);
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        public void Pieces_are_laid_out_on_the_trimmed_sheets_apart_by_the_blade(int optimizationType)
        {
            _settings.On("OptimizationType", optimizationType);
            AddPiece("Door", 800, 596, 6, CanRotateOptions.No);
            AddPiece("Shelf", 1000, 300, 3, CanRotateOptions.IfNoGrain);
            AddPiece("Side", 500, 700, 2, CanRotateOptions.Yes);

            var results = Optimize(Sheets(10));

            Assert.True(results.AllPiecesWerePlanced);
            var sheets = results.OptimizedSheets.ToList();
            Assert.Equal(2, sheets.Count);
            var panels = sheets.SelectMany(sheet => sheet.Panels).ToList();
            Assert.Equal(new[] { "Door", "Door", "Door", "Door", "Door", "Door", "Shelf", "Shelf", "Shelf", "Side", "Side" },
                panels.Select(panel => panel.Name).OrderBy(name => name));
            Assert.Equal(2 * 2440 * 1220 - (6 * 800 * 596 + 3 * 1000 * 300 + 2 * 500 * 700),
                sheets.Sum(sheet => sheet.Size.Area) - panels.Sum(panel => panel.Position.Area), 3);

            foreach (var sheet in sheets)
            {
                var placed = sheet.Panels.ToList();
                foreach (var panel in placed)
                {
                    var position = panel.Position;
                    var piece = panel.LinkedOptimizationInputPiece;
                    Assert.True(position.Left >= 10 - Tolerance && position.Top >= 10 - Tolerance
                        && position.Right <= 1210 + Tolerance && position.Bottom <= 2430 + Tolerance);
                    var rotated = Math.Abs(position.Height - piece.Length) > Tolerance;
                    Assert.Equal(rotated ? piece.Width : piece.Length, position.Height, 6);
                    Assert.Equal(rotated ? piece.Length : piece.Width, position.Width, 6);
                    Assert.True(!rotated || piece.OverrideMaterialGrainRotation == CanRotateOptions.Yes);
                    Assert.DoesNotContain(sheet.Cuts, cut => Crosses(cut, position));
                }
                for (var first = 0; first < placed.Count; first++)
                {
                    for (var second = first + 1; second < placed.Count; second++)
                    {
                        Assert.True(ApartByBlade(placed[first].Position, placed[second].Position));
                    }
                }
                Assert.NotEmpty(sheet.Cuts);
            }
        }

        [Fact]
        public void A_piece_bigger_than_every_sheet_is_left_out_and_the_rest_placed()
        {
            AddPiece("Top", 2500, 1000, 1, CanRotateOptions.Yes);
            AddPiece("Door", 800, 596, 1, CanRotateOptions.No);

            var results = Optimize(Sheets(2));

            Assert.False(results.AllPiecesWerePlanced);
            Assert.Equal(new[] { "Door" }, results.OptimizedSheets.SelectMany(sheet => sheet.Panels).Select(panel => panel.Name));
        }

        [Fact]
        public void A_material_with_no_sheets_places_nothing()
        {
            AddPiece("Door", 800, 596, 1, CanRotateOptions.No);

            var results = Optimize(new SheetSizes());

            Assert.False(results.AllPiecesWerePlanced);
            Assert.Empty(results.OptimizedSheets);
        }

        [Theory]
        [InlineData(true, false)]
        [InlineData(false, true)]
        public void A_piece_turns_if_no_grain_only_on_a_sheet_without_grain(bool sheetHasGrain, bool placed)
        {
            _material.On("HasGrain", sheetHasGrain);
            AddPiece("Long", 1100, 2000, 1, CanRotateOptions.IfNoGrain);

            var results = Optimize(Sheets(1));

            Assert.Equal(placed, results.AllPiecesWerePlanced);
            Assert.Equal(placed ? 1 : 0, results.OptimizedSheets.SelectMany(sheet => sheet.Panels).Count());
        }

        [Fact]
        public void A_turned_piece_reads_each_sides_grooves_against_that_sides_length()
        {
            _pieces.Add(new OptimizationInputPiece("Top", 1100, 2000, 1100, 2000, 1, 1, CanRotateOptions.Yes, "Top", "", "", "", "", -1, "M1",
                "Top", "", null, null, null, null, "W1", "W2", "L1", "L2", null));

            Optimize(Sheets(1));

            Assert.Equal(new[] { "L1 1100", "L2 1100", "W1 2000", "W2 2000" }, _grooving.CallsTo("Parse").Select(args => args[0] + " " + args[1]));
        }

        [Fact]
        public void The_material_blade_width_needs_the_business_edition()
        {
            _material.On("OverrideBladeThickness", true).On("BladeThickness", 10.0);
            AddPiece("Door", 800, 596, 1, CanRotateOptions.No);

            Optimize(Sheets(1));

            Assert.Equal(400, _engine.Optimization2Dx.BladeWidth);
        }

        [Fact]
        public void An_unknown_optimization_type_is_refused()
        {
            _settings.On("OptimizationType", 3);
            AddPiece("Door", 800, 596, 1, CanRotateOptions.No);

            Assert.Throws<OptimizertionTypeNotRecognizedException>(() => Optimize(Sheets(1)));
        }

        [Fact]
        public void Same_sized_panels_share_a_symbol_and_sizes_whose_digits_run_together_do_not()
        {
            AddPiece("A", 12, 1160, 2, CanRotateOptions.No);
            AddPiece("B", 121, 160, 1, CanRotateOptions.No);
            var sheets = Optimize(Sheets(1)).OptimizedSheets;

            new OptimizedPartSymbolNumberAssigner(new OptimizedPartSymbolNumberAssignerForSheet(
                new PanelSignatureGeneratorAbstractFactory(), new OptimizedPartSymbolProcessFactory())).Update(sheets);

            var symbols = sheets.Single().Panels.ToLookup(panel => panel.Name, panel => panel.SymbolIndex);
            Assert.Single(symbols["A"].Distinct());
            Assert.NotEqual(symbols["A"].First(), symbols["B"].Single());
        }

        private IOptimizationForMaterialsResults Optimize(ISheetSizes sheetSizes)
        {
            var job = new Fake<IJob>().Object;
            var converter = new Fake<IConvertMeasurementToText>().Object;
            var localization = new Fake<ISettingsLocalization>().Object;
            var positionFactory = new OptimizedPositionFactory(converter);
            var panelFactory = new OptimizedPanelFactory(new OptimizedPanelEdgingFactory(),
                new OptimizedPanelGroovingFactory(_grooving.Object),
                new OptimizedPanelHolesFactory(new Fake<IHolesFactory>().Object), positionFactory, localization, converter, job);
            var cutFactory = new CutFactory();
            var coreOptimizerFactory = new CoreOptimizerFactory(
                new CoreOptimizerRepositorySheetsSetup(_engine),
                new CoreOptimizerInputPiecesSetup(_engine, new PieceRotation()),
                new CoreOptimizerPieceFactory(_engine, new OptimizedSheetFactoryFake(_material.Object, positionFactory)),
                _engine,
                new RawOptimizerSheetService(_engine, panelFactory),
                new RawOptimizerCutService(_engine, cutFactory, new MultiStageDirectionZeroTrimHandler(_engine, cutFactory),
                    new MultiStageDirectionOneTrimHandler(_engine)),
                new RawOptimizerWastePiecesService(_engine),
                new Optimal2DxSettings(job),
                new CoreOptimizerSettingsSetup(_engine, new Fake<ILorlaLiaEnvironment>().Object),
                new OptimizedSheetsFactory(),
                new OptimizationForMaterialsResultsFactory(),
                _settings.Object,
                new Fake<IExceptionHandler>().Object,
                localization,
                new Fake<IInputItemPanelSettings>().Object);

            return coreOptimizerFactory.Create().RunOptimizerForMaterial(_pieces, sheetSizes, _material.Object);
        }

        private void AddPiece(string name, double length, double width, int quantity, CanRotateOptions canRotate)
        {
            _pieces.Add(new OptimizationInputPiece(name, length, width, length, width, quantity, 1, canRotate, name,
                "", "", "", "", -1, "M1", name, "", null, null, null, null, null, null, null, null, null));
        }

        /// <summary>
        /// Sheets of 2440 by 1220 with 10 trimmed off each edge.
        /// </summary>
        private static ISheetSizes Sheets(int quantity)
        {
            return new SheetSizes { new SheetSize(2440, 1220, 18, quantity, new Trim(10, 10, 10, 10)) };
        }

        private static bool ApartByBlade(IOptimizedPosition a, IOptimizedPosition b)
        {
            return a.Right + Blade <= b.Left + Tolerance || b.Right + Blade <= a.Left + Tolerance
                || a.Bottom + Blade <= b.Top + Tolerance || b.Bottom + Blade <= a.Top + Tolerance;
        }

        private static bool Crosses(ICut cut, IOptimizedPosition panel)
        {
            bool Inside(double value, double from, double to) => value > from + Tolerance && value < to - Tolerance;
            bool Overlaps(double from, double to, double panelFrom, double panelTo) =>
                Math.Min(from, to) < panelTo - Tolerance && Math.Max(from, to) > panelFrom + Tolerance;

            return Math.Abs(cut.TopX - cut.BottomX) < Tolerance
                ? Inside(cut.TopX, panel.Left, panel.Right) && Overlaps(cut.TopY, cut.BottomY, panel.Top, panel.Bottom)
                : Inside(cut.TopY, panel.Top, panel.Bottom) && Overlaps(cut.TopX, cut.BottomX, panel.Left, panel.Right);
        }
    }
}
