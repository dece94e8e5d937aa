using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Infrastructure.Tests;
using log4net;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Job.Xml;
using LorlaLia.FileSystem;
using LorlaLia.Handlers;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.InputItems;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Services;
using LorlaLia.Settings.Interfaces;
using Xunit;

namespace InputItems.Tests
{
    /// <summary>
    /// The input items host through its own classes as the program joins them: the plug-ins found in
    /// the program's folder, the selectors of an item's type, the item collection, items of an unknown
    /// type, report rows and import rows; then the rules and error paths those jobs rest on.
    /// </summary>
    public class InputItemsTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "InputItems.Tests." + Guid.NewGuid().ToString("N"));
        private readonly Fake<INotificationDialog> _dialog = new Fake<INotificationDialog>();
        private readonly Fake<IExceptionHandler> _handler = new Fake<IExceptionHandler>();
        private readonly Fake<IImportColumns> _importColumns = new Fake<IImportColumns>();
        private readonly IInputItemDetails _inputItemDetails;

        static InputItemsTests()
        {
            PresentationCoreShim.Install();
            PresentationFrameworkShim.Install();
        }

        public InputItemsTests()
        {
            Directory.CreateDirectory(_folder);
            _inputItemDetails = new Fake<IInputItemDetails>().On("ImportColumns", _importColumns.Object).Object;
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        // ---- The jobs ----

        [Fact]
        public void ThePlugInsInTheProgramsInputItemsFolder_AreFound_AndLookedUpByTheirKey()
        {
            var plugInFolder = Path.Combine(_folder, "InputItems");
            Directory.CreateDirectory(plugInFolder);
            var testAssembly = typeof(SketchItemDetails).Assembly.Location;
            foreach (var name in new[] { "LorlaLia.InputItems.Plugins.Sketch.dll", "LorlaLia.InputItems.Interfaces.dll", "LorlaLia.InputItems.Annotations.dll", "Sketch.Other.dll" })
                File.Copy(testAssembly, Path.Combine(plugInFolder, name));

            var plugins = new AvailableInputItemPlugins(PluginsFinder(), new NotSupportedInputItemDetailsFactory(_inputItemDetails));

            var sketch = Assert.Single(plugins.InputItemTypes);
            Assert.Equal("Input Sketch", sketch.UniqueKey);
            // The host's own export hands each plug-in the program's input item services.
            Assert.Same(_inputItemDetails, sketch.GetType().GetProperty("InputItemDetails").GetValue(sketch));
            Assert.Same(sketch, plugins.GetJobInputItemDetailsMatchingUniqueKey("Input Sketch"));
            Assert.Same(sketch, plugins.GetJobInputItemDetailsMatchingUniqueKey("Sketch"));
            Assert.IsType<NotSupportedItemDetails>(plugins.GetJobInputItemDetailsMatchingUniqueKey("Input Carving"));
            Assert.Empty(_dialog.Calls);
            Assert.Empty(_handler.Calls);
        }

        [Fact]
        public void AnItemIsEditedAndAddedThroughTheSelectorsOfItsType()
        {
            var editSelector = new Fake<IInputItemEditSelector>().Object;
            var addSelector = new Fake<IInputItemAddSelector>().Object;
            var panel = new Fake<IJobInputItemDetails>().On("UniqueKey", "Input Panel").On("ItemEditSelector", editSelector).On("ItemAddSelector", addSelector).Object;
            var factory = new InputItemEditSelectorFactory(Plugins(panel));

            Assert.Same(editSelector, factory.CreateEdit("Input Panel"));
            Assert.Same(addSelector, factory.CreateAdd("Input Panel"));

            // With no type the add gives an empty item, and the edit hands the item back as changed.
            var added = factory.CreateAdd(string.Empty).AddItem(null).Item;
            Assert.IsType<NullInputItem>(added);
            Assert.Same(added, factory.CreateEdit(null).EditItem(added).Item);
        }

        [Fact]
        public void TheItemCollection_MovesASelection_AndFlattensGroupsForTheJob()
        {
            var collection = new GroupingObservableCollection();
            var door = Item("door");
            var shelf = Item("shelf");
            var group = Group("carcass", Piece("side"), Piece("back"));
            var inner = Group("drawer", Piece("front"));
            group.Items.Add(inner);
            collection.AddRange(new IDisplayItem[] { door, shelf, group });

            collection.MoveDown(new IDisplayItem[] { door, shelf });
            Assert.Equal(new[] { "carcass", "door", "shelf" }, collection.Select(i => i.UID));
            collection.MoveUp(new IDisplayItem[] { door });
            Assert.Equal(new[] { "door", "carcass", "shelf" }, collection.Select(i => i.UID));
            collection.Remove(door);
            Assert.Equal(new[] { "carcass", "shelf" }, collection.Select(i => i.UID));

            // The job's pieces: the groups' pieces at any depth, each stamped with its top group; the
            // host's empty items and the groups themselves are no pieces.
            var pieces = collection.GetNonParentsOf(collection).ToList();

            Assert.Equal(new[] { "side", "back", "front" }, pieces.Select(i => i.UID));
            Assert.Equal(new[] { "carcass", "carcass", "carcass" }, pieces.Select(i => i.RootParentUID));
            Assert.Null(inner.RootParentUID);
        }

        [Fact]
        public void AnItemOfAnUnknownType_IsReadFromTheJobFileAsANotSupportedItem()
        {
            var converter = new XmlElementToInputItemConverter(Plugins());
            var element = XElement.Parse("<InputItem Identity=\"Input Carving\"><Carving><UID>c-1</UID><Name>Rose</Name><Depth>3</Depth></Carving></InputItem>");

            var item = converter.ConvertElementToItem(element, null);

            var notSupported = Assert.IsType<NullInputItem>(item);
            Assert.Equal(new object[] { "c-1", "Rose", "None", Level.Ungrouped }, new object[] { item.UID, item.Name, item.InputItemTypeIdentifier, item.Level });
            // Its type is the not-supported one, whose serializer writes no text for it.
            var details = Plugins().GetJobInputItemDetailsMatchingUniqueKey(item.InputItemTypeIdentifier);
            Assert.Null(details.StringSerializer.Serialize(notSupported));
        }

        [Fact]
        public void MergingReportRowsOfTheSameItem_StopsAtTheHiddenQuantityHeader()
        {
            var row = new ReportColumns { new ReportColumn("Name", 40f, "Door"), new ReportColumn("Qty", 10f, "2") };
            var factory = new InputItemReportGroupingFactory();

            Assert.Empty(factory.GetColumnsForSingleJobItem(new IReportColumns[0], new Dictionary<string, IEnumerable<IReportColumn>>()));
            var error = Assert.Throws<TypeInitializationException>(() => factory.GetColumnsForSingleJobItem(new[] { row }, new Dictionary<string, IEnumerable<IReportColumn>>()));
            Assert.Equal("Embedded.EncodedStringTable", error.TypeName);
        }

        [Fact]
        public void AnImportRowTakesTheLibraryItemChosenToReplaceIt()
        {
            var importItem = new ImportItem { LibraryItemName = "Oak door", Row = "Oak door,2" };
            var libraryItem = Item("lib-1");

            importItem.SetReplacementCommand.Execute(libraryItem);

            Assert.Same(libraryItem, importItem.MatchingLibraryItem);
        }

        // ---- Plug-in discovery: rules and error paths ----

        [Fact]
        public void AFolderWithNoPlugIns_StopsAtTheHiddenTextOfItsWarning()
        {
            var finder = PluginsFinder();

            var error = Assert.Throws<TypeInitializationException>(() => finder.GetAvailablePlugins());

            Assert.Equal("Embedded.EncodedStringTable", error.TypeName);
            Assert.True(Directory.Exists(Path.Combine(_folder, "InputItems")));
        }

        [Fact]
        public void AKeyIsLookedUpAmongTheCurrentKeysBeforeTheLegacyOnes()
        {
            var legacy = new Fake<IJobInputItemDetails>().On("UniqueKey", "Input Board").On("LegacyUniqueKey", "Panel").Object;
            var current = new Fake<IJobInputItemDetails>().On("UniqueKey", "Panel").On("LegacyUniqueKey", "OpenFootage").Object;
            var plugins = Plugins(legacy, current);

            Assert.Same(current, plugins.GetJobInputItemDetailsMatchingUniqueKey("Panel"));
            Assert.Same(current, plugins.GetJobInputItemDetailsMatchingUniqueKey("OpenFootage"));
        }

        [Fact]
        public void AWhitespaceTypeIsLookedUp_AndTheNotSupportedTypeHasNoSelectors()
        {
            var factory = new InputItemEditSelectorFactory(Plugins());

            Assert.Null(factory.CreateEdit(" "));
            Assert.Null(factory.CreateAdd(" "));
        }

        // ---- Not-supported items: rules and error paths ----

        [Fact]
        public void ACsvRowIsReadByTheImportColumns_AndAMissingOrShortColumnGivesTheDefault()
        {
            _importColumns.On("GetIndexForColumnType", a => (ImportColumnType)a[0] == ImportColumnType.Name ? 2 : 5);
            var factory = new NotSupportedItemFactory(_inputItemDetails);

            var item = factory.CreateFromCsvString(new[] { "x", "y", "Rose", "z", "w", "4" });
            var shortRow = factory.CreateFromCsvString(new[] { "x", "y", "Rose" });
            _importColumns.On("GetIndexForColumnType", -1);
            var unmapped = factory.CreateFromCsvString(new[] { "x", "y", "Rose", "z", "w", "4" });

            Assert.Equal(new object[] { "Rose", 4, "Rose", 0, "", 0 }, new object[] { item.Name, item.Quantity, shortRow.Name, shortRow.Quantity, unmapped.Name, unmapped.Quantity });
        }

        [Fact]
        public void AClipboardRowUsesFixedCells_AndAShortRowKeepsTheDefaults()
        {
            var factory = new NotSupportedItemFactory(_inputItemDetails);

            var item = factory.CreateFromClipboardString(new[] { "N", "Rose", "a", "b", "3" });
            var shortRow = factory.CreateFromClipboardString(new[] { "N", "Rose" });
            var empty = factory.CreateFromClipboardString(new[] { "N" });

            Assert.Equal(new object[] { "Rose", 3, "Rose", 0, null }, new object[] { item.Name, item.Quantity, shortRow.Name, shortRow.Quantity, empty.Name });
        }

        [Fact]
        public void ANewItemOffAnExistingOne_IsACopyWithItsOwnUid()
        {
            var factory = new NotSupportedItemFactory(_inputItemDetails);
            var original = (NullInputItem)factory.CreateFromXmlString("<Carving><UID>c-1</UID><Name>Rose</Name></Carving>", null);
            original.Quantity = 5;

            var copy = factory.CreateNewItemOffExisting(original);

            Assert.NotSame(original, copy);
            Assert.Equal(new object[] { "Rose", 5, "c-1" }, new object[] { copy.Name, copy.Quantity, original.UID });
            Assert.NotEqual("c-1", copy.UID);
        }

        // ---- The item collection: rules ----

        [Fact]
        public void AMoveStopsAtTheEdge_AndLeavesTheRestOfTheSelectionInPlace()
        {
            var collection = new GroupingObservableCollection();
            collection.AddRange(new IDisplayItem[] { Item("a"), Item("b"), Item("c") });

            collection.MoveUp(new[] { collection[0], collection[2] });
            Assert.Equal(new[] { "a", "b", "c" }, collection.Select(i => i.UID));
            collection.MoveDown(new[] { collection[2], collection[0] });
            Assert.Equal(new[] { "a", "b", "c" }, collection.Select(i => i.UID));

            Assert.Equal(int.MaxValue, collection.GetLowestSelectedIndex(new IDisplayItem[0]));
            Assert.Equal(1, collection.GetLowestSelectedIndex(new[] { collection[2], collection[1] }));
        }

        [Fact]
        public void ASelectedChildOfASelectedGroupIsDropped_AndOnlyItemsOfOneGroupShareIt()
        {
            var side = Item("side");
            var back = Item("back");
            var group = Group("carcass", side, back);
            var door = Item("door");
            var collection = new GroupingObservableCollection();

            Assert.Equal(new[] { "door", "carcass" }, collection.GetDistinct(new IDisplayItem[] { door, side, group }).Select(i => i.UID));
            Assert.True(collection.InTheSameGroup(new[] { side, back }));
            Assert.False(collection.InTheSameGroup(new[] { side, door }));
            Assert.False(collection.InTheSameGroup(new IDisplayItem[0]));
            Assert.Equal(new[] { "side" }, collection.GetMovableItems(new[] { side, door }).Select(i => i.UID));
        }

        [Fact]
        public void AnUpdatedItemReplacesTheOneWithItsUidInPlace()
        {
            var collection = new GroupingObservableCollection();
            collection.AddRange(new IDisplayItem[] { Item("a"), Item("b") });
            var edited = Item("a");

            collection.Update(edited);

            Assert.Same(edited, collection[0]);
            Assert.Throws<InvalidOperationException>(() => collection.Update(Item("z")));
        }

        // ---- Helpers ----

        private JobInputItemPluginsFinder PluginsFinder()
        {
            var fileSystem = new LorlaLiaFileSystem();
            var environment = new Fake<ILorlaLiaEnvironment>().On("ApplicationPath", _folder).Object;
            var directoryFinder = new JobInputItemDirectoryPluginFinder(new DirectoryServices(fileSystem), environment, new Fake<ILog>().Object, fileSystem, _dialog.Object);
            return new JobInputItemPluginsFinder(_inputItemDetails, directoryFinder, _handler.Object);
        }

        private AvailableInputItemPlugins Plugins(params IJobInputItemDetails[] found)
        {
            var finder = new Fake<IJobInputItemPluginsFinder>().On("GetAvailablePlugins", found).Object;
            return new AvailableInputItemPlugins(finder, new NotSupportedInputItemDetailsFactory(_inputItemDetails));
        }

        private static NullInputItem Item(string uid)
        {
            return new NullInputItem { UID = uid, Name = uid };
        }

        /// <summary>
        /// A piece of a plug-in's type: what the job's pieces are, unlike the host's empty item.
        /// </summary>
        private static IJobInputItem Piece(string uid)
        {
            return new Fake<IJobInputItem>().On("UID", uid).Object;
        }

        /// <summary>
        /// A group as the group plug-in makes one; the host reads its level, identity and entries.
        /// </summary>
        private static IGroupInputItem Group(string uid, params IDisplayItem[] children)
        {
            var items = new GroupingObservableCollection();
            var fake = new Fake<IGroupInputItem>().On("UID", uid).On("Level", Level.Parent).On("Items", items);
            fake.On("Equals", a => ReferenceEquals(a[0], fake.Object));
            foreach (var child in children)
            {
                child.SetParent(fake.Object);
                items.Add(child);
            }

            return fake.Object;
        }
    }
}
