using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Tests;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Materials;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.MassAction.ChangeAllMaterials;
using LorlaLia.Materials;
using LorlaLia.Settings.Entity;
using Xunit;

namespace MassChange.Tests
{
    /// <summary>
    /// The mass changes of a job's items through the chooser and the actions as the program lists
    /// them (MassChangeSelectionDialog). The windows are WPF, so each dialog is a fake that answers
    /// as the user would; the items are fakes that record what they are asked to change.
    /// </summary>
    public class MassChangeTests
    {
        private const string Panel = "Input Panel";
        private readonly Fake<ILorlaLiaEnvironment> _environment = new Fake<ILorlaLiaEnvironment>();
        private readonly Fake<IUpgradeViewFactory> _upgrade = new Fake<IUpgradeViewFactory>();
        private readonly Fake<ILorlaLiaAnalytics> _analytics = new Fake<ILorlaLiaAnalytics>();
        private readonly Fake<IJobInputItemsChangedNotification> _jobChanged = new Fake<IJobInputItemsChangedNotification>();
        private readonly Fake<IReplaceExistingMaterialsDialog> _materialsDialog = new Fake<IReplaceExistingMaterialsDialog>();
        private readonly Fake<IReplaceExistingMaterialsByTagDialog> _tagDialog = new Fake<IReplaceExistingMaterialsByTagDialog>();
        private readonly Fake<IReplacePanelSizesDialog> _sizesDialog = new Fake<IReplacePanelSizesDialog>();
        private readonly Fake<IJobInputItemSizeMassChanger> _sizeChanger = new Fake<IJobInputItemSizeMassChanger>();
        private readonly Fake<IPanelSizeMassChangeDialogFactory> _sizesDialogFactory = new Fake<IPanelSizeMassChangeDialogFactory>();

        static MassChangeTests()
        {
            PresentationCoreShim.Install();
        }

        private MassChangesSelectionViewModel Chooser(IEnumerable<IJobInputItem> allItems, IEnumerable<IJobInputItem> selectedItems)
        {
            // The two older by-tag actions are left out: their dialog's view model is WPF, which Mono lacks.
            return new MassChangesSelectionViewModel(allItems, selectedItems, new List<IMassChangeAction>
            {
                new MassMaterialsChangeAction(_materialsDialog.Object, _jobChanged.Object, _analytics.Object, _upgrade.Object, _environment.Object),
                new MaterialsChangeByTagAction(_tagDialog.Object, new MaterialTagMassChanger(), _environment.Object, _upgrade.Object, _analytics.Object),
                new PanelSizeChangeAction(_sizesDialog.Object, _sizeChanger.Object, _environment.Object, _upgrade.Object, _analytics.Object),
                new MassSelectedMaterialsChangeAction(_materialsDialog.Object, _jobChanged.Object, _environment.Object, _upgrade.Object, _analytics.Object),
                new PanelSizeChangeAllAction(_sizesDialogFactory.Object, _sizeChanger.Object, _environment.Object, _upgrade.Object, _analytics.Object),
                new PanelSizeChangeSelectedAction(_sizesDialogFactory.Object, _sizeChanger.Object, _environment.Object, _upgrade.Object, _analytics.Object)
            });
        }

        private static Fake<IJobInputItem> Item(string materialName, string materialUid, bool carriesTag = true)
        {
            var materials = new ReplacementMaterialsGroupAsText();
            materials.AddSheetMaterial(new MaterialLookup(materialName, materialUid));
            return new Fake<IJobInputItem>().On("InputItemTypeIdentifier", Panel).On("GetAllMaterialsGroupAsText", materials)
                .On("TryChangeMaterialByTag", carriesTag);
        }

        private void AnswerMaterials(bool replaceAll, params IMaterialReplacement[] replacements)
        {
            _materialsDialog.On("Show", new ReplaceMaterialsResponse { ReplaceAll = replaceAll, MaterialReplacements = replacements });
        }

        private void AnswerTags(bool replaceAll, params IReplacementMaterialWrapper[] replacements)
        {
            _tagDialog.On("Show", new ReplaceMaterialWrappersResponse { ReplaceAll = replaceAll, MaterialReplacementWrappers = replacements });
        }

        private static ReplacementMaterialWrapper TagRow(string tag, string replacementUid)
        {
            var materialTag = new Fake<IMaterialTagWrapper>().On("Tag", tag).On("MaterialName", "Oak").On("MaterialUID", "oak").On("MaterialType", typeof(ISheetMaterial));
            return new ReplacementMaterialWrapper(new Fake<IMaterial>().On("UID", replacementUid).Object, materialTag.Object);
        }

        private static int Count(Fake<IJobInputItem> item, string member)
        {
            return item.CallsTo(member).Count();
        }

        [Fact]
        public void ChangingTheMaterialOfAllItems_ReplacesItInEveryItem_AndTellsTheJob()
        {
            var door = Item("Oak", "oak");
            var shelf = Item("Pine", "pine");
            AnswerMaterials(true, new MaterialReplacement("Oak", "oak", "walnut", typeof(ISheetMaterial)));
            var chooser = Chooser(new[] { door.Object, shelf.Object }, new[] { door.Object });

            chooser.RunActionCommand.Execute(null);

            var shown = _materialsDialog.CallsTo("Show").Single();
            Assert.Equal(new[] { "Oak", "Pine" }, ((IReplacementMaterialsGroupAsText)shown[0]).SheetMaterials.Select(m => m.Name).OrderBy(n => n));
            Assert.Equal(new[] { "oak" }, ((IReplacementMaterialsGroupAsText)shown[1]).SheetMaterials.Select(m => m.UID));
            Assert.Equal(1, shown[2]);
            foreach (var item in new[] { door, shelf })
            {
                Assert.Equal(new object[] { "oak", "walnut", typeof(ISheetMaterial), "Oak" }, item.CallsTo("ReplaceMaterialsMatchingID").Single());
                Assert.Equal(1, Count(item, "Validate"));
            }
            Assert.Single(_jobChanged.CallsTo("NotifyChanged"));
            Assert.Equal(new object[] { "Change All Materials", 2L }, _analytics.CallsTo("TrackEvent").Single());
            Assert.Empty(_upgrade.Calls);
            Assert.True(chooser.CloseWindow);
        }

        [Fact]
        public void BusinessEdition_ChangingTheMaterialsOfTheSelectedItems_ReplacesThemOnlyThere_AndTellsTheJob()
        {
            _environment.On("IsBusinessEditionActive", true);
            var door = Item("Oak", "oak");
            var shelf = Item("Oak", "oak");
            AnswerMaterials(true, new MaterialReplacement("Oak", "oak", "walnut", typeof(ISheetMaterial)));
            var chooser = Chooser(new[] { door.Object, shelf.Object }, new[] { door.Object });
            chooser.SelectedMassChangeActions = chooser.AvailableActions.OfType<MassSelectedMaterialsChangeAction>().Single();

            chooser.RunActionCommand.Execute(null);

            var shown = _materialsDialog.CallsTo("Show").Single();
            Assert.Equal(new[] { "oak" }, ((IReplacementMaterialsGroupAsText)shown[1]).SheetMaterials.Select(m => m.UID));
            Assert.Equal(1, shown[2]);
            Assert.Equal(new object[] { "oak", "walnut", typeof(ISheetMaterial), "Oak" }, door.CallsTo("ReplaceMaterialsMatchingID").Single());
            Assert.Equal(1, Count(door, "Validate"));
            Assert.Equal(0, Count(shelf, "ReplaceMaterialsMatchingID"));
            Assert.Single(_jobChanged.CallsTo("NotifyChanged"));
            Assert.Equal("Mass Change Panel Selected Materials", _analytics.CallsTo("TrackFeature").Single()[0]);
            Assert.Empty(_upgrade.Calls);
        }

        [Theory]
        [InlineData(typeof(PanelSizeChangeAllAction), "Mass change Section Size")]
        [InlineData(typeof(PanelSizeChangeSelectedAction), "Mass Change Selected Panel Sizes")]
        public void ChangingPanelSizes_OfAllOrTheSelectedItems_StopsAtTheHiddenTitleOfItsDialog(Type action, string feature)
        {
            var panel = Item("Oak", "oak");
            var chooser = Chooser(new[] { panel.Object }, new[] { panel.Object });
            chooser.SelectedMassChangeActions = chooser.AvailableActions.Single(a => a.GetType() == action);

            var error = Assert.Throws<TypeInitializationException>(() => chooser.RunActionCommand.Execute(null));

            Assert.Equal("Embedded.EncodedStringTable", error.TypeName);
            Assert.Equal(feature, _analytics.CallsTo("TrackFeature").Single()[0]);
            Assert.Empty(_sizesDialogFactory.Calls);
            Assert.Empty(_sizeChanger.Calls);
        }

        [Fact]
        public void ChangingPanelSizesInBulk_StopsAtTheHiddenTitleOfItsDialog()
        {
            var panel = Item("Oak", "oak");
            var chooser = Chooser(new[] { panel.Object }, new IJobInputItem[0]);
            chooser.SelectedMassChangeActions = chooser.AvailableActions.OfType<PanelSizeChangeAction>().Single();

            var error = Assert.Throws<TypeInitializationException>(() => chooser.RunActionCommand.Execute(null));

            Assert.Equal("Embedded.EncodedStringTable", error.TypeName);
            Assert.Empty(_sizesDialog.Calls);
            Assert.Empty(_sizeChanger.Calls);
        }

        [Fact]
        public void CommunityEdition_ChangingTheSelectedItemsMaterials_IsRefusedWithTheUpgradeDialog()
        {
            var door = Item("Oak", "oak");
            var shelf = Item("Oak", "oak");
            AnswerMaterials(false, new MaterialReplacement("Oak", "oak", "walnut", typeof(ISheetMaterial)));

            Chooser(new[] { door.Object, shelf.Object }, new[] { door.Object, shelf.Object }).RunActionCommand.Execute(null);

            Assert.Equal(0, Count(door, "ReplaceMaterialsMatchingID") + Count(shelf, "ReplaceMaterialsMatchingID"));
            Assert.Empty(_jobChanged.Calls);
            Assert.Equal(new object[] { "Change Selected Materials" }, _upgrade.CallsTo("ShowDialog").Single());
            Assert.Equal("Upgrade Selected: Selective", _analytics.CallsTo("TrackEvent").Single()[0]);
        }

        [Theory]
        [InlineData(true, "Change All Materials By Tag")]
        [InlineData(false, "Change Selected Materials By Tag")]
        public void CommunityEdition_ChangingMaterialsByTag_IsRefusedWithTheUpgradeDialog_ForAllItemsToo(bool replaceAll, string feature)
        {
            var door = Item("Oak", "oak");
            AnswerTags(replaceAll, TagRow("Carcass", "walnut"));
            var chooser = Chooser(new[] { door.Object }, new[] { door.Object });
            chooser.SelectedMassChangeActions = chooser.AvailableActions.OfType<MaterialsChangeByTagAction>().Single();

            chooser.RunActionCommand.Execute(null);

            Assert.Equal(0, Count(door, "TryChangeMaterialByTag"));
            Assert.Equal(new object[] { feature }, _upgrade.CallsTo("ShowDialog").Single());
            Assert.Equal("Blocked: " + feature, _analytics.CallsTo("TrackEvent").Single()[0]);
        }

        [Fact]
        public void BusinessEdition_ChangingTheSelectedItemsMaterialsByTag_ChangesOnlyThem_AndValidatesOnlyItemsThatCarryTheTag()
        {
            _environment.On("IsBusinessEditionActive", true);
            var door = Item("Oak", "oak");
            var drawer = Item("Pine", "pine", carriesTag: false);
            var shelf = Item("Oak", "oak");
            var row = TagRow("Carcass", "walnut");
            AnswerTags(false, row);
            var chooser = Chooser(new[] { door.Object, drawer.Object, shelf.Object }, new[] { door.Object, drawer.Object });
            chooser.SelectedMassChangeActions = chooser.AvailableActions.OfType<MaterialsChangeByTagAction>().Single();

            chooser.RunActionCommand.Execute(null);

            Assert.Equal(new object[] { door.Object, row.MaterialTagWrapper, "walnut" }, door.CallsTo("TryChangeMaterialByTag").Single());
            Assert.Equal(1, Count(door, "Validate"));
            Assert.Equal(1, Count(drawer, "TryChangeMaterialByTag"));
            Assert.Equal(0, Count(drawer, "Validate"));
            Assert.Equal(0, Count(shelf, "TryChangeMaterialByTag"));
            Assert.Equal(new object[] { "Change Selected Materials By Tag", 2L }, _analytics.CallsTo("TrackEvent").Single());
            Assert.Empty(_upgrade.Calls);
        }

        /// <summary>
        /// A cancelled dialog answers with no replacements: nothing is changed, tracked or refused,
        /// also in the community edition and with no items in the job.
        /// </summary>
        [Fact]
        public void WithNoItems_ACancelledMaterialDialog_ChangesNothingAndAsksForNoUpgrade()
        {
            AnswerMaterials(false);
            AnswerTags(false);
            var chooser = Chooser(new IJobInputItem[0], new IJobInputItem[0]);
            chooser.RunActionCommand.Execute(null);
            chooser.SelectedMassChangeActions = chooser.AvailableActions.OfType<MaterialsChangeByTagAction>().Single();
            chooser.RunActionCommand.Execute(null);

            var shown = _materialsDialog.CallsTo("Show").Single();
            Assert.False(((IReplacementMaterialsGroupAsText)shown[0]).HasMaterials);
            Assert.Equal(0, shown[2]);
            Assert.Empty(_jobChanged.Calls);
            Assert.Empty(_analytics.Calls);
            Assert.Empty(_upgrade.Calls);
        }

        private static Fake<IJobInputItem> Sized(List<KeyValuePair<IJobInputItem, ISizeReplacementWrapper>> sizes, string name, string length, string width, string tag = "")
        {
            var item = Item("Oak", "oak");
            var size = new Fake<ISizeReplacementWrapper>().On("Name", name).On("Length", length).On("Width", width).On("Tag", tag);
            sizes.Add(new KeyValuePair<IJobInputItem, ISizeReplacementWrapper>(item.Object, size.Object));
            return item;
        }

        private static PanelSizeMassChangeViewModel SizesDialog(List<KeyValuePair<IJobInputItem, ISizeReplacementWrapper>> sizes, IEnumerable<IJobInputItem> all, IEnumerable<IJobInputItem> selected, SettingsInputItems settings)
        {
            // The item fakes answer Equals and GetHashCode like any member, so they are found by reference.
            var parser = new Fake<ISizeParser>().On("GetReplacementWrapper", a => sizes.Where(s => ReferenceEquals(s.Key, a[0])).Select(s => s.Value).ToList());
            var details = new Fake<IJobInputItemDetails>().On("SizeParser", parser.Object);
            var plugins = new Fake<IAvailableInputItemPlugins>().On("GetJobInputItemDetailsMatchingUniqueKey", a => (string)a[0] == Panel ? details.Object : null);
            return new PanelSizeMassChangeViewModel(all, selected, plugins.Object, settings, "Sizes");
        }

        /// <summary>
        /// The sizes the panel-size dialog offers: each size once, told apart by name or tag only
        /// when the remembered filter says so; items without a size (hardware) add none; with at
        /// most one item selected all items are listed, with more only the selection.
        /// </summary>
        [Fact]
        public void PanelSizeDialog_OffersEachSizeOnce_AsTheFiltersAndTheSelectionSay()
        {
            var sizes = new List<KeyValuePair<IJobInputItem, ISizeReplacementWrapper>>();
            var door = Sized(sizes, "Door", "700", "400", "Front");
            var side = Sized(sizes, "Side", "700", "400", "Front");
            var back = Sized(sizes, "Back", "700", "400", "Rear");
            var top = Sized(sizes, "Top", "600", "400");
            var hinge = Item("Hinge", "hinge");
            var all = new[] { door.Object, side.Object, back.Object, top.Object, hinge.Object };
            var settings = new SettingsInputItems();

            var dialog = SizesDialog(sizes, all, new[] { door.Object }, settings);
            Assert.True(dialog.ReplaceAll);
            Assert.Equal(new[] { "Door", "Top" }, dialog.ReplacementSizes.Select(s => s.Name));
            dialog.FilterByTag = true;
            Assert.Equal(new[] { "Door", "Back", "Top" }, dialog.ReplacementSizes.Select(s => s.Name));
            dialog.FilterByName = true;
            Assert.Equal(4, dialog.ReplacementSizes.Count);
            Assert.True(settings.FilterMassChangeSizesByName);

            dialog = SizesDialog(sizes, all, new[] { back.Object, hinge.Object }, settings);
            Assert.False(dialog.ReplaceAll);
            Assert.Equal(new[] { "Back" }, dialog.ReplacementSizes.Select(s => s.Name));
        }

        [Fact]
        public void PanelSizeDialog_AnswersWhatWasAccepted_AndNothingWhenCancelled_OrWithNoItems()
        {
            var sizes = new List<KeyValuePair<IJobInputItem, ISizeReplacementWrapper>>();
            var door = Sized(sizes, "Door", "700", "400");
            var accepted = SizesDialog(sizes, new[] { door.Object }, new IJobInputItem[0], new SettingsInputItems());
            var empty = SizesDialog(sizes, new IJobInputItem[0], new IJobInputItem[0], new SettingsInputItems());
            var factory = new Fake<IPanelSizeMassChangeDialogFactory>();
            var dialog = new ReplacePanelSizesDialog(factory.Object);

            accepted.UpdateCommand.Execute(null);
            factory.On("Create", accepted);
            var answer = dialog.Show(new[] { door.Object }, new IJobInputItem[0], "Sizes");
            Assert.True(answer.ReplaceAll);
            Assert.Equal(new[] { "Door" }, answer.SizeReplacementWrappers.Select(s => s.Name));

            Assert.True(empty.NoReplacementsAvailable);
            empty.CancelCommand.Execute(null);
            factory.On("Create", empty);
            answer = dialog.Show(new IJobInputItem[0], new IJobInputItem[0], "Sizes");
            Assert.False(answer.ReplaceAll);
            Assert.Empty(answer.SizeReplacementWrappers);
        }
    }
}
