using System;
using System.Linq;
using System.Xml.Linq;
using Infrastructure.Tests;
using LorlaLia.Domain.Grooving;
using LorlaLia.Domain.Holes;
using LorlaLia.Domain.Job.Xml;
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.InputItems.Plugins.Panel;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Presentation.Settings.Interfaces;
using Xunit;
using static PanelPlugin.Tests.PanelBench;

namespace PanelPlugin.Tests
{
    /// <summary>
    /// A panel added, edited and duplicated in a job, and its holes and grooving entered in their
    /// text format and read back, through the plug-in the program finds. The panel dialog and the
    /// saving of a panel stop at hidden texts. Then the validation rules those jobs rest on.
    /// </summary>
    public class PanelPluginTests
    {
        private readonly PanelBench _bench = new PanelBench();

        /// <summary>
        /// The hidden string table a job stopped at: its blob is not in the project.
        /// </summary>
        private static string HiddenTable(Action job)
        {
            return Assert.Throws<TypeInitializationException>(job).TypeName;
        }

        // ---- The jobs ----

        [Fact]
        public void APanelIsAddedEditedAndDuplicatedInAJob_ThePanelDialogStopsAtItsHiddenTexts()
        {
            var plugin = _bench.Plugin;
            Assert.IsType<PanelInputItemDetails>(plugin);
            // Old job files name no type for their panels; the reader asks for "OpenFootage".
            Assert.Same(plugin, _bench.Plugins.GetJobInputItemDetailsMatchingUniqueKey("OpenFootage"));
            var shown = _bench.Panel("Door", 720, 500);
            shown.Quantity = 2;

            // As the add selector: a new panel off the shown one goes into the panel dialog (a WPF
            // window), whose view model first reads its option texts from the hidden table.
            var added = (PanelInputItem)_bench.Factory.CreateNewItemOffExisting(shown);
            Assert.Equal("Embedded.EncodedStringTable",
                HiddenTable(() => new PanelItemViewModel(added, _bench.Sheets, null, null, null, null, _bench.PanelSettings, null, _bench.Edgings, null, null, _bench.Events)));

            // What the dialogs save: the new panel, and an edited copy of it.
            added.Quantity = shown.Quantity;
            added.Name = "Shelf";
            added.EdgeLength1MaterialUID = _bench.White.UID;
            _bench.Job.AddInputItem(added);
            var edited = (PanelInputItem)_bench.Factory.CopyExisting(added);
            edited.Height = 700;

            var panel = (PanelInputItem)_bench.Job.Items.Single();
            Assert.NotEqual(shown.UID, panel.UID);
            Assert.Equal(new object[] { "Shelf", 720d, 500d, 2, "Oak", "White ABS", "White ABS", PanelKey, Level.Ungrouped, true },
                new object[] { panel.Name, panel.Height, panel.Width, panel.Quantity, panel.MaterialName, panel.EdgeLength1MaterialName,
                    panel.LastKnownEdgingLength1MaterialName, panel.InputItemTypeIdentifier, panel.Level, panel.IsValid });
            Assert.Equal(new object[] { panel.UID, 700d, "Shelf", "Oak", _bench.White.UID }, new object[] { edited.UID, edited.Height, edited.Name, edited.MaterialName, edited.EdgeLength1MaterialUID });
            Assert.Equal(720d, panel.Height);

            var copy = (PanelInputItem)panel.Copy();
            Assert.NotEqual(panel.UID, copy.UID);
            Assert.Equal(new object[] { "Shelf", 720d, 500d, 2, "oak", _bench.White.UID, true },
                new object[] { copy.Name, copy.Height, copy.Width, copy.Quantity, copy.MaterialUID, copy.EdgeLength1MaterialUID, copy.IsValid });

            // The job optimizes the panel as one generated piece of the oak.
            var piece = (IGeneratedPanelItem)panel.CreateRawMaterialsList().Single();
            Assert.Equal(new object[] { "Shelf", "oak", 720d, 500d, 2, panel.UID },
                new object[] { piece.Name, piece.MaterialUID, piece.Height, piece.Width, piece.Quantity, piece.JobInputItemUID });
        }

        [Fact]
        public void HolesAndGroovingEnteredInTheirTextFormat_AreReadBackFromThePanel()
        {
            // One hole and one groove as their prompts write them: the optimizer's parsers read each as one.
            var hole = new HolesInputPromptViewModel(_bench.Optimizer, new Fake<IOptimizationSettingsHolesSelectorFactory>().Object, "", null)
                { XMeasurement = 100, YMeasurement = 50 };
            hole.SaveCommand.Execute(null);
            var groove = new GroovingInputPromptViewModel(_bench.Optimizer, 600, new Fake<IOptimizationSettingsGroovingSelectorFactory>().Object, "", _bench.Text)
                { Offset = 20 };
            groove.SaveCommand.Execute(null);
            Assert.Equal("100,50,10,8", hole.HoleString);
            Assert.Equal("20,4,6,600", groove.GroovingString);
            Assert.Single(new HolesParser().GetHoles(hole.HoleString));

            var panel = _bench.Panel("Door", 720, 500);
            panel.HolesLength1 = hole.HoleString + ";300,50";
            panel.GroovingWidth1 = groove.GroovingString + ";40";

            // Pasted back from the clipboard, and handed to the optimizer.
            var cells = panel.CreateClipboardText(1, 0).Split('\t');
            var pasted = (PanelInputItem)_bench.Factory.CreateFromClipboardString(cells);
            Assert.Equal(new[] { panel.HolesLength1, panel.GroovingWidth1, "Door", "Oak" }, new[] { pasted.HolesLength1, pasted.GroovingWidth1, pasted.Name, pasted.MaterialName });
            var piece = (IGeneratedPanelItem)pasted.CreateRawMaterialsList().Single();
            var grooves = new GroovingFactory(new GroovingParser(), new GroovingFormatInterpreter(_bench.Optimizer, _bench.TextIn, _bench.Text))
                .Parse(piece.GroovingWidth1, "500").ToList();
            Assert.Equal(new[] { 20d, 4, 6, 600, 40, 4, 6, 500 }, grooves.SelectMany(g => new[] { g.Offset, g.Width, g.Depth, g.Length }));
            Assert.Equal(new[] { "100,50,10,8", "300,50" }, new HolesParser().GetHoles(piece.HolesLength1));
            // A hole's X and Y default from the holes' own hidden table.
            var holes = new HolesFactory(new HolesParser(), new HolesFormatInterpreter(_bench.Optimizer, _bench.TextIn, _bench.Text));
            Assert.Equal("Embedded.StringTable", HiddenTable(() => holes.Parse(piece.HolesLength1, false).ToList()));
        }

        [Fact]
        public void ASavedPanelStopsAtItsHiddenTypeName_AndItsFileOpensWithTheValues_AlsoInTheOldFormat()
        {
            var panel = _bench.Panel("Door", 720.5, 500);
            Assert.Equal("Embedded.EncodedStringTable", HiddenTable(() => new XmlFileRepositoryWriter(_bench.Plugins).SerializeInputItem(panel)));

            // A panel as the serializer writes it, in a current and an old job file: the sizes are plain
            // numbers in the base unit, read back as such whatever unit is shown.
            _bench.Localization.MeasurementType = MeasurementTypes.InchesDecimal;
            var saved = new XElement("InputItem", new XElement("UID", "p-1"), new XElement("Name", "Door"), new XElement("Width", 500),
                new XElement("Height", 720.5), new XElement("CanRotate", 0), new XElement("Quantity", 3),
                new XElement("EdgeLength1MaterialUID", _bench.White.UID), new XElement("LastKnownEdgingLength1MaterialName", "White ABS"),
                new XElement("MaterialUID", "walnut"), new XElement("MaterialName", "Walnut"), new XElement("HolesLength1", "100,50"),
                new XElement("GroovingWidth1", "20,4"), new XElement("IncludeEdgingThickness", true));
            var converter = new XmlElementToInputItemConverter(_bench.Plugins);
            var opened = (PanelInputItem)converter.ConvertElementToItem(new XElement("InputItem", new XAttribute("Identity", PanelKey), saved), null);
            saved.Element("MaterialName").Name = "LastKnownMaterialName";
            var old = (PanelInputItem)converter.ConvertLegacyElementToItem(saved);

            foreach (var item in new[] { opened, old })
            {
                // The walnut is not in this library: the panel keeps the name it was saved under, and is invalid.
                Assert.Equal(new object[] { "p-1", "Door", 720.5, 500d, CanRotateOptions.No, 3, "White ABS", "100,50", "20,4", true, "Walnut", null },
                    new object[] { item.UID, item.Name, item.Height, item.Width, item.CanRotate, item.Quantity, item.EdgeLength1MaterialName,
                        item.HolesLength1, item.GroovingWidth1, item.IncludeEdgingThickness, item.LastKnownMaterialName, item.Material });
            }
        }

        // ---- Validation: rules and error paths ----

        [Fact]
        public void APanelOfZeroOrNegativeSize_OrUnderTheMinimum_StopsAtTheHiddenMessageOfItsRule()
        {
            _bench.PanelSettings.MinPieceLength = 100;
            _bench.PanelSettings.MinPieceWidth = 50;
            var panel = _bench.Panel("Door", 100, 50);
            panel.Validate();
            Assert.True(panel.IsValid);

            foreach (var size in new[] { 0d, -1, 99 })
            {
                panel.Height = size;
                Assert.Equal("Embedded.EncodedStringTable", HiddenTable(panel.Validate));
                panel.Height = 100;
                panel.Width = size / 2;
                Assert.Equal("Embedded.EncodedStringTable", HiddenTable(panel.Validate));
                panel.Width = 50;
            }
        }

        [Fact]
        public void APanelBiggerThanItsTrimmedSheet_StopsAtItsMessage_AMaterialsOwnTrimsCountOnlyInTheBusinessEdition()
        {
            var panel = _bench.Panel("Side", 2420, 1200);
            panel.Validate();
            Assert.True(panel.IsValid);
            panel.Height = 2421;
            Assert.Equal("Embedded.EncodedStringTable", HiddenTable(panel.Validate));

            // The oak's own trims of 5 are ignored until the business edition is active.
            _bench.Oak.OverrideGlobalSheetTrim = true;
            _bench.Oak.SheetTrimTop = _bench.Oak.SheetTrimBottom = _bench.Oak.SheetTrimLeft = _bench.Oak.SheetTrimRight = 5;
            Assert.Equal("Embedded.EncodedStringTable", HiddenTable(panel.Validate));
            _bench.Environment.On("IsBusinessEditionActive", true);
            panel.Validate();
            Assert.True(panel.IsValid);
            panel.Width = 1211;
            Assert.Equal("Embedded.EncodedStringTable", HiddenTable(panel.Validate));

            // With the edging thickness counted in the panel, the sheet room shrinks by the length edges.
            panel.Width = 1208;
            panel.EdgeLength1MaterialUID = panel.EdgeLength2MaterialUID = _bench.White.UID;
            panel.IncludeEdgingThickness = false;
            panel.Validate();
            Assert.True(panel.IsValid);
            panel.IncludeEdgingThickness = true;
            Assert.Equal("Embedded.EncodedStringTable", HiddenTable(panel.Validate));
            Assert.Equal(new[] { 2421d, 1204 }, new[] { panel.AdjustedPanelHeight, panel.AdjustedPanelWidth });

            // And the length by the width edges.
            panel.EdgeLength1MaterialUID = panel.EdgeLength2MaterialUID = "";
            panel.EdgeWidth1MaterialUID = panel.EdgeWidth2MaterialUID = _bench.White.UID;
            panel.Validate();
            Assert.True(panel.IsValid);
            panel.Height = 2427;
            Assert.Equal("Embedded.EncodedStringTable", HiddenTable(panel.Validate));
        }

        [Fact]
        public void APanelWithAMissingMaterialOrNoQuantity_IsInvalid_WithoutAMessage()
        {
            var panel = _bench.Panel("Door", 720, 500, "walnut");
            panel.Validate();
            Assert.False(panel.IsValid);

            panel.MaterialUID = "oak";
            Assert.True(panel.IsValid);
            foreach (var quantity in new[] { 0, -1 })
            {
                panel.Quantity = quantity;
                panel.Validate();
                Assert.False(panel.IsValid);
            }
        }

        /// <summary>
        /// The mass change offers each tag once per material: a tag used on another material, and a
        /// material under another tag, are offered too.
        /// </summary>
        [Fact]
        public void APanelsMaterialTags_AreEachPairOfTagAndMaterial()
        {
            var panel = _bench.Panel("Door", 720, 500);
            panel.MaterialTag = "front";
            panel.EdgeWidth1MaterialUID = panel.EdgeWidth2MaterialUID = _bench.White.UID;
            panel.EdgingWidth1Tag = "edge";
            panel.EdgingWidth2Tag = "front";

            var tags = _bench.Plugin.TagParser.Parse(new[] { panel });

            Assert.Equal(new[] { "front oak", "edge " + _bench.White.UID, "front " + _bench.White.UID }, tags.Select(t => t.Tag + " " + t.MaterialUID));
        }
    }
}
