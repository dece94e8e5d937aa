using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Media;
using Infrastructure.Tests;
using LorlaLia.Core.Interfaces;
using LorlaLia.Domain.Grooving.Interfaces;
using LorlaLia.Domain.Holes.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Dxf;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Measurements;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.OptimizationRender;
using LorlaLia.OptimizationRender.BaseRenderers.Ardis;
using LorlaLia.OptimizationRender.BaseRenderers.Cix;
using LorlaLia.OptimizationRender.BaseRenderers.Dxf;
using LorlaLia.OptimizationRender.General;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.Optimize;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;
using Xunit;

namespace Render.Tests
{
    /// <summary>
    /// The exports as the program runs them: a document and its base renderer, the sheet drawn through
    /// the render factory, the file saved and read back. The sheet is 1220 wide and 2440 long, with a
    /// rip at 800, a cross cut at 600 above it and a cut at 400 through the left piece.
    /// </summary>
    public class RenderTests : IDisposable
    {
        private readonly string _directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly Fake<ISettingsLocalization> _localization = new Fake<ISettingsLocalization>();
        private readonly Fake<ILorlaLiaEnvironment> _environment = new Fake<ILorlaLiaEnvironment>().On("NewLine", "\r\n");
        private readonly Fake<IOptimizedSheetMaterial> _material = new Fake<IOptimizedSheetMaterial>().On("MaterialUid", "M1");
        private readonly Fake<IOptimizationRenderSettingsGeneral> _general = new Fake<IOptimizationRenderSettingsGeneral>();
        private readonly IConvertMeasurementToText _toText;
        private readonly IConvertTextToMeasurement _toMeasurement;
        private readonly EdgingDashPatterns _dashPatterns = new EdgingDashPatterns();

        static RenderTests()
        {
            PresentationCoreShim.Install();
        }

        public RenderTests()
        {
            Directory.CreateDirectory(_directory);
            _localization.On("MeasurementType", MeasurementTypes.Generic);
            _toText = new ConvertMeasurementToText(_localization.Object, new MeasurementConverter(_localization.Object));
            _toMeasurement = new ConvertTextToMeasurement(_localization.Object);
            SetLines();
        }

        /// <summary>
        /// Kept out of the constructor: Mono compiles that before the static constructor installs the
        /// shim, so it must not name a colour.
        /// </summary>
        private void SetLines()
        {
            _general.On("DisplayCutLines", true).On("DisplayGrooveLines", true).On("DisplayHoles", true).On("LineThicknessEdging", 1)
                .On("CutRenderLine", new RenderLine(default(Color), 4)).On("EdgingRenderLine", new RenderLine(default(Color), 1))
                .On("GroovingRenderLine", new RenderLine(default(Color), 1)).On("HoleRenderLine", new RenderLine(default(Color), 1))
                .On("SheetRenderLine", new RenderLine(default(Color), 2)).On("PieceRenderLine", new RenderLine(default(Color), 1));
        }

        public void Dispose()
        {
            Directory.Delete(_directory, true);
        }

        private static readonly Cut Rip = new Cut(0, 800, 1220, 800, 4);
        private static readonly Cut CrossCut = new Cut(600, 0, 600, 800, 4);
        private static readonly Cut LeftSplit = new Cut(0, 400, 600, 400, 4);

        private IOptimizedPosition Position(double left, double top, double width, double height)
        {
            return new OptimizedPosition(_toText, left, top, width, height);
        }

        private IOptimizedPanel Panel(double left, double top, double width, double height, IOptimizedPanelEdging edging, IOptimizedPanelHoles holes = null, IOptimizedPanelGrooving grooving = null)
        {
            var piece = new Fake<IOptimizationInputPiece>().On("SymbolIndex", 28).On("Width", width).On("Length", height);
            return new OptimizedPanel(piece.Object, Position(left, top, width, height), edging, grooving ?? new OptimizedPanelGrooving(),
                holes ?? new OptimizedPanelHoles(), _localization.Object, _toText, "Door");
        }

        private IUniqueOptimizedSheet Sheet(IEnumerable<IOptimizedPanel> panels, params Cut[] cuts)
        {
            var allCuts = new Cuts();
            foreach (var cut in cuts)
            {
                allCuts.Add(cut);
            }
            return new Fake<IUniqueOptimizedSheet>().On("Position", Position(0, 0, 1220, 2440)).On("Size", new SheetSize(2440, 1220, 18, 1, new Trim()))
                .On("Material", _material.Object).On("Cuts", allCuts).On("LayoutPanels", panels.ToList()).Object;
        }

        private IOptimizationRender CreateRender(IBaseRenderer baseRenderer)
        {
            var sheetPanelRendererFactory = new SheetPanelRendererFactory(new SheetPanelEdgingRendererFactory(), new SheetPanelNameRendererFactory(),
                new SheetPanelDimensionRendererFactory(_toText), new SheetPanelGroovingRendererFactory(), new SheetPanelHolesRendererFactory(),
                new RenderRectFactory(), _environment.Object);
            return new OptimizationRenderFactory(new SheetPanelsFactory(sheetPanelRendererFactory), new RenderRectFactory(), new PanelLabelTextDeterminer(), _environment.Object)
                .Create(baseRenderer, _toText);
        }

        private List<DxfEntity> ExportCutsDxf(IUniqueOptimizedSheet sheet)
        {
            var document = new LorlaLiaDxfDocument().Create(DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue);
            var baseRenderer = new DxfCutBaseRenderer(document, _toText, _toMeasurement, new OptimizationRenderSettings(), new NormalizePointForRendering(), sheet.Position.Height);
            CreateRender(baseRenderer).Draw(sheet, _general.Object, _dashPatterns);
            var file = Path.Combine(_directory, "cuts.dxf");
            Assert.True(document.Save(file));
            return DxfEntity.Read(file);
        }

        [Fact]
        public void CutsDxf_EachCutIsALineOnTheSliceLayer_YFlippedUp_AndACutOffTheSheetEdgeStartsOneKerfBack()
        {
            var rightSplit = new Cut(604, 400, 1220, 400, 4);

            var lines = ExportCutsDxf(Sheet(new IOptimizedPanel[0], Rip, CrossCut, LeftSplit, rightSplit));

            Assert.Equal(new[] { "LINE 0 1640 1220 1640", "LINE 600 2440 600 1640", "LINE 0 2040 600 2040", "LINE 600 2040 1220 2040" },
                lines.Select(l => l.ToString()));
            Assert.All(lines, l => Assert.Equal("SliceCenter", l.Layer));
        }

        [Fact]
        public void CutsDxf_WithoutTheBusinessEdition_TheMaterialsOwnBladeThicknessIsNotUsed()
        {
            _material.On("OverrideBladeThickness", true).On("BladeThickness", 3.0);

            var lines = ExportCutsDxf(Sheet(new IOptimizedPanel[0], new Cut(604, 400, 1220, 400, 4)));

            Assert.Equal("LINE 600 2040 1220 2040", lines.Single().ToString());
        }

        [Fact]
        public void CutsDxf_InMillimetres_StopsAtTheHiddenUnitSymbol()
        {
            _localization.On("MeasurementType", MeasurementTypes.Millimeters);

            var error = Assert.Throws<TypeInitializationException>(() => ExportCutsDxf(Sheet(new IOptimizedPanel[0], Rip)));

            Assert.Equal("Embedded.EncodedStringTable", error.TypeName);
        }

        [Fact]
        public void PanelsDxf_EachPanelIsAClosedOutline_AndTheCutsAreLines()
        {
            var panels = new[] { Panel(0, 0, 600, 800, new OptimizedPanelEdging()), Panel(604, 0, 616, 800, new OptimizedPanelEdging()) };
            var document = new LorlaLiaDxfDocument().Create(DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue);
            var baseRenderer = new DxfPanelBaseRenderer(document, _toText, _toMeasurement, new OptimizationRenderSettings(), new NormalizePointForRendering(), 2440);

            CreateRender(baseRenderer).Draw(Sheet(panels, Rip), _general.Object, _dashPatterns);
            var file = Path.Combine(_directory, "panels.dxf");
            Assert.True(document.Save(file));

            Assert.Equal(new[]
            {
                "POLYLINE 0 2440 600 2440 600 1640 0 1640",
                "POLYLINE 604 2440 1220 2440 1220 1640 604 1640",
                "LINE 0 1640 1220 1640"
            }, DxfEntity.Read(file).Select(e => e.ToString()));
        }

        [Fact]
        public void Cix_WritesTheSheetAndMaterial_AndEachCutShiftedByHalfTheBladeAcrossIt()
        {
            var sheetMaterial = new Fake<ISheetMaterial>().On("Name", "Oak 18");
            var sheetMaterials = new Fake<IMaterials<ISheetMaterial>>().On("GetMaterialByUID", args => (string)args[0] == "M1" ? sheetMaterial.Object : null);
            var settingsOptimizer = new Fake<ISettingsOptimizer>().On("BladeWidth", 4.0);
            var sheet = Sheet(new IOptimizedPanel[0], Rip, CrossCut);
            var document = new CixDocument(sheetMaterials.Object, sheet, settingsOptimizer.Object, _environment.Object);

            CreateRender(new CixBaseRenderer(document, 0, 0, 1, sheet.Position.Width)).Draw(sheet, _general.Object, _dashPatterns);
            var file = Path.Combine(_directory, "sheet.cix");
            Assert.True(document.Save(file));

            var lines = File.ReadAllLines(file);
            Assert.Contains("9991000000|PROPERTY|SPT_HEIGHT|2440", lines);
            Assert.Contains("9991000000|PROPERTY|SPT_WIDTH|1220", lines);
            Assert.Contains("9991000000|PROPERTY|SPT_MATERIAL|Oak 18|NULL", lines);
            Assert.Equal(2, lines.Count(l => l == "9991000084|FUNCTION_LINE_CUT"));
            Assert.Equal(new[] { "0", "602" }, Properties(lines, "MARK_X"));
            Assert.Equal(new[] { "802", "0" }, Properties(lines, "MARK_Y"));
            Assert.Equal(new[] { "1220", "602" }, Properties(lines, "END_X"));
            Assert.Equal("9991000036|SUBROUTINES|CUT_PARTS_NO_MLI", lines.Last());
        }

        private static IEnumerable<string> Properties(IEnumerable<string> lines, string name)
        {
            return lines.Where(l => l.StartsWith("9991000000| PROPERTY|" + name + "|")).Select(l => l.Split('|').Last());
        }

        [Fact]
        public void Ardis_WritesTheSheetSize_ThenEachCutAsItsLevelAndItsOffsetFromTheLastCutOnThatLevel()
        {
            var sheet = Sheet(new IOptimizedPanel[0], Rip, CrossCut, LeftSplit);
            var document = new ArdisDocument(new Fake<IMaterials<ISheetMaterial>>().Object, sheet, _environment.Object);

            CreateRender(new ArdisBaseRenderer(document, 0, 0, 1, sheet.Position.Width)).Draw(sheet, _general.Object, _dashPatterns);
            var file = Path.Combine(_directory, "sheet.ardis");
            Assert.True(document.Save(file));

            var lines = File.ReadAllLines(file);
            Assert.Equal("MAXCUTPRO 1$#M", lines[0]);
            Assert.Equal(new[] { "#102440", "#161220", "#51", "#52", "#2218" }, lines.Skip(3).Take(5));
            Assert.Equal(new[] { "#9 2", "0 800", "1 600", "2 400" }, lines.Skip(lines.Length - 4));
        }

        [Fact]
        public void Ardis_AThirdLevelCutWritesItsXOffset_AndTheCutThatMeetsItGoesOneLevelDeeper()
        {
            var sheet = Sheet(new IOptimizedPanel[0], Rip, CrossCut, LeftSplit, new Cut(300, 0, 300, 400, 4), new Cut(0, 200, 300, 200, 4));
            var document = new ArdisDocument(new Fake<IMaterials<ISheetMaterial>>().Object, sheet, _environment.Object);

            CreateRender(new ArdisBaseRenderer(document, 0, 0, 1, sheet.Position.Width)).Draw(sheet, _general.Object, _dashPatterns);
            var file = Path.Combine(_directory, "sheet.ardis");
            Assert.True(document.Save(file));

            var lines = File.ReadAllLines(file);
            Assert.Equal(new[] { "2 400", "3 300", "4 200" }, lines.Skip(lines.Length - 3));
        }

        /// <summary>
        /// The PDF and screen renderers read the WPF colours they are given, so the layout is followed
        /// here up to the base renderer: what it is asked to draw, in order.
        /// </summary>
        [Fact]
        public void Layout_AsksTheBaseRendererForTheSheetPanelsEdgingAndCutsAsTheSettingsSay_ButNoHolesOrGroovesWithoutTheBusinessEdition()
        {
            var hole = new Fake<IHole>().On("X", 32.0).On("Y", 9.0).On("Diameter", 5.0);
            var groove = new Fake<IGrooving>().On("Length", 300.0).On("Width", 4.0);
            var holes = new Fake<IOptimizedPanelHoles>().On("Length1Holes", new[] { hole.Object }).On("Width1Holes", new IHole[0])
                .On("Length2Holes", new IHole[0]).On("Width2Holes", new IHole[0]);
            var grooving = new Fake<IOptimizedPanelGrooving>().On("Width1Groovings", new[] { groove.Object }).On("Width2Groovings", new IGrooving[0])
                .On("Length1Groovings", new IGrooving[0]).On("Length2Groovings", new IGrooving[0]);
            var panels = new[]
            {
                Panel(0, 0, 600, 800, new OptimizedPanelEdging("E1", "", "E2", "E9"), holes.Object, grooving.Object),
                Panel(604, 0, 616, 800, new OptimizedPanelEdging())
            };
            _dashPatterns.Add("E1", new DashPattern("E1", new double[] { 6 }));
            _dashPatterns.Add("E2", new DashPattern("E2", new double[] { 6, 6, 18 }));
            var baseRenderer = new Fake<IBaseRenderer>().On("OptimizationRenderSettings", new OptimizationRenderSettings { Scale = 1, LineThicknessScale = 1 });

            CreateRender(baseRenderer.Object).Draw(Sheet(panels, Rip), _general.Object, _dashPatterns);

            Assert.Equal(new[] { "DrawContainerRectangle 0 0 1220 2440", "DrawRectangle 0 0 600 800", "DrawDashLine 11 0 11 800 6",
                    "DrawDashLine 0 11 600 11 6,6,18", "DrawRectangle 604 0 616 800", "DrawSolidLine 0 800 1220 800" },
                baseRenderer.Calls.Where(c => c.Item1.StartsWith("Draw")).Select(Describe));

            baseRenderer.Calls.Clear();
            CreateRender(baseRenderer.Object).Draw(Sheet(panels, Rip), _general.On("DisplayCutLines", false).Object, _dashPatterns);
            Assert.DoesNotContain(baseRenderer.Calls, c => c.Item1 == "DrawSolidLine");
        }

        [Fact]
        public void ARectangleDrawnAgain_IsScaledOnce_AndTheCallersRectangleKeepsItsSize()
        {
            var baseRenderer = new Fake<IBaseRenderer>().On("OptimizationRenderSettings", new OptimizationRenderSettings { Scale = 2 }).Object;
            var rect = new RenderRect(10, 20, 100, 50);

            new NormalizeRect().Normalize(rect, baseRenderer);
            var again = new NormalizeRect().Normalize(rect, baseRenderer);

            Assert.Equal(new[] { 20d, 40, 200, 100 }, new[] { again.X, again.Y, again.Length, again.Width });
        }

        /// <summary>
        /// The PDF page's Y axis runs up, so the point at 40 in a container 100 high lands at 60, and
        /// text 8 high is placed by its bottom edge.
        /// </summary>
        [Fact]
        public void UnrotatedTextOnAFlippedAxis_GrowsUpDownOrCentredOnThePoint()
        {
            var settings = new OptimizationRenderSettings { Scale = 1, InvertY = true, ContainerHeight = 100 };
            Func<RenderTextVerticalBehavior, double> bottom = vertical => new NormalizeTextForRendering().Normalize(RenderOrientation.Horizontal,
                RenderTextHorizontalBehavior.GrowRight, vertical, new RenderPoint(0, 40), 0, 0, 30, 8, settings).Point.Y;

            Assert.Equal(new[] { 52d, 60, 56 }, new[] { bottom(RenderTextVerticalBehavior.GrowUp), bottom(RenderTextVerticalBehavior.GrowDown),
                bottom(RenderTextVerticalBehavior.GrowEquallyUpAndDown) });
        }

        private static string Describe(Tuple<string, object[]> call)
        {
            var args = call.Item2;
            var rect = args[0] as IRenderRect;
            if (rect != null)
            {
                return string.Join(" ", call.Item1, rect.X, rect.Y, rect.Width, rect.Length);
            }
            var start = (IRenderPoint)args[0];
            var end = (IRenderPoint)args[1];
            var text = string.Join(" ", call.Item1, start.X, start.Y, end.X, end.Y);
            return call.Item1 == "DrawDashLine" ? text + " " + string.Join(",", (IEnumerable<double>)args[4]) : text;
        }

        [Fact]
        public void HolesAndGrooves_AreDrawnFromTheirOwnEdgeOfThePanel_OnLayersNamedAfterTheirSize()
        {
            var document = new LorlaLiaDxfDocument().Create(DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue);
            var settings = new OptimizationRenderSettings { LineThicknessScale = 1 };
            var baseRenderer = new DxfPanelBaseRenderer(document, _toText, _toMeasurement, settings, new NormalizePointForRendering(), 2440);
            var position = Position(100, 50, 600, 400);
            var hole = new Fake<IHole>().On("X", 32.0).On("Y", 9.0).On("Z", 12.0).On("Diameter", 5.0).Object;
            var holes = new Fake<IOptimizedPanelHoles>().On("Length1Holes", new[] { hole }).On("Length2Holes", new[] { hole })
                .On("Width1Holes", new[] { hole }).On("Width2Holes", new[] { hole });
            var groove = new Fake<IGrooving>().On("Length", 300.0).On("Width", 4.0).On("Depth", 8.0).On("Offset", 10.0).Object;
            var none = new IGrooving[0];
            var grooving = new Fake<IOptimizedPanelGrooving>().On("Width1Groovings", new[] { groove }).On("Length2Groovings", new[] { groove })
                .On("Width2Groovings", none).On("Length1Groovings", none);

            new DrawHoles(baseRenderer, _general.Object).Draw(position, holes.Object, new HoleRenderSettings(_general.Object.HoleRenderLine), null);
            new DrawGrooving(baseRenderer, _general.Object).Draw(position, grooving.Object, new GroovingRenderSettings(_general.Object.GroovingRenderLine), null);
            var file = Path.Combine(_directory, "machining.dxf");
            Assert.True(document.Save(file));

            // Sheet Y is flipped against the 2440 container: the panel spans x 100..700 and y 50..450.
            Assert.Equal(new[]
            {
                "CIRCLE 132 1999 2.5 HSpec5mmMachin...12",
                "CIRCLE 668 2381 2.5 HSpec5mmMachin...12",
                "CIRCLE 132 2381 2.5 HSpec5mmMachin...12",
                "CIRCLE 668 1999 2.5 HSpec5mmMachin...12",
                "LINE 690 2390 690 2090 GV4mmMachin...8",
                "LINE 100 2380 400 2380 GV4mmMachin...8"
            }, DxfEntity.Read(file).Select(e => e + " " + e.Layer));
        }

        [Fact]
        public void PanelLabel_FollowsThePieceSymbolOption()
        {
            var panel = Panel(0, 0, 600, 800, new OptimizedPanelEdging());
            var determiner = new PanelLabelTextDeterminer();
            Func<DrawingPieceSymbolOption, string> label = option => determiner.DeteminePanelText(_general.On("PieceSymbolOption", option).Object)(panel);

            Assert.Equal("28", label(DrawingPieceSymbolOption.Numeric));
            Assert.Equal("AB", label(DrawingPieceSymbolOption.Alphabetical));
            Assert.Equal("Door", label(DrawingPieceSymbolOption.PanelName));
            Assert.Equal("Door", label(DrawingPieceSymbolOption.PanelNameAndGroupName));
        }

        [Fact]
        public void DashPatterns_LoadKeepsTheSavedPatterns()
        {
            var file = Path.Combine(_directory, "DashPatterns.xml");
            _environment.On("ApplicationDashPatternsPath", file);
            var uids = new Fake<IUIDFactory>().On("Create", args => Guid.NewGuid().ToString()).Object;
            var source = new XmlDashPatternRepositorySource(file, uids, new Fake<IDirectoryPermissions>().Object, new LorlaLia.Xml.LorlaLiaXElement());
            source.Save(new[] { new DashPattern("P1", new double[] { 3, 9 }) });

            new DashPatterns(uids, _environment.Object, new Fake<IDirectoryPermissions>().Object, new LorlaLia.Xml.LorlaLiaXElement()).LoadOrCreateDefault();

            var saved = source.Load().Single();
            Assert.Equal("P1", saved.UID);
            Assert.Equal(new double[] { 3, 9 }, saved.Dashes);
        }

        /// <summary>
        /// The entities of a saved DXF file: kind, layer and the numbers that place it, read back from its group codes.
        /// </summary>
        private class DxfEntity
        {
            public string Kind;
            public string Layer;
            public readonly List<double> Numbers = new List<double>();

            public override string ToString()
            {
                return Kind + " " + string.Join(" ", Numbers.Select(n => n.ToString(CultureInfo.InvariantCulture)));
            }

            public static List<DxfEntity> Read(string file)
            {
                var lines = File.ReadAllLines(file);
                var entities = new List<DxfEntity>();
                var inEntities = false;
                var placing = false;
                DxfEntity current = null;
                for (var i = 0; i + 1 < lines.Length; i += 2)
                {
                    var code = int.Parse(lines[i].Trim(), CultureInfo.InvariantCulture);
                    var value = lines[i + 1];
                    inEntities |= code == 2 && value == "ENTITIES";
                    if (!inEntities) continue;
                    if (code == 0)
                    {
                        // A polyline is placed by its vertices, not by its own header point.
                        placing = value != "POLYLINE" && value != "SEQEND";
                        if (value == "LINE" || value == "CIRCLE" || value == "POLYLINE")
                        {
                            current = new DxfEntity { Kind = value };
                            entities.Add(current);
                        }
                    }
                    else if (code == 8 && current != null && current.Layer == null)
                    {
                        current.Layer = value;
                    }
                    else if (placing && (code == 10 || code == 20 || code == 11 || code == 21 || code == 40))
                    {
                        current.Numbers.Add(double.Parse(value, CultureInfo.InvariantCulture));
                    }
                }
                return entities;
            }
        }
    }
}
