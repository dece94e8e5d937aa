using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using LorlaLia.Domain.Job;
using LorlaLia.Domain.Job.Xml;
using LorlaLia.EventAggregation;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.InputItems.Plugins.Group;
using LorlaLia.InputItems.Plugins.Hardware;
using LorlaLia.Settings;
using Xunit;
using static InputItemPlugins.Tests.PluginBench;

namespace InputItemPlugins.Tests
{
    /// <summary>
    /// Hardware and groups added, edited, duplicated and deleted in a job, and a job holding them
    /// opened, through the plug-ins the program finds; edging items and saving stop at hidden texts.
    /// Then the rules and error paths those jobs rest on. The add and edit selectors open WPF
    /// windows, so the adds and edits go through the view models below them, as the selectors do.
    /// </summary>
    public class InputItemPluginsTests
    {
        private readonly PluginBench _bench = new PluginBench();

        /// <summary>
        /// The hidden string table a job stopped at: its blob is not in the project.
        /// </summary>
        private static string HiddenTable(Action job)
        {
            return Assert.Throws<TypeInitializationException>(job).TypeName;
        }

        // ---- The jobs ----

        [Fact]
        public void ThePlugInsAreFoundInTheProgramsFolder_AndTheirItemsAreLookedUpUnderTheKeysTheyCarry()
        {
            Assert.Empty(_bench.Handler.Calls);
            Assert.Empty(new[] { GroupKey, EdgingKey, HardwareKey }.Except(_bench.Plugins.InputItemTypes.Select(p => p.UniqueKey)));

            foreach (var key in new[] { HardwareKey, GroupKey })
            {
                var item = _bench.Plugin(key).JobInputItemFactory.Create();
                Assert.Same(_bench.Plugin(key), _bench.Plugins.GetJobInputItemDetailsMatchingUniqueKey(item.InputItemTypeIdentifier));
            }

            // The job makes the groups it reads through the plug-in it asks for under the group's key.
            var group = new GroupInputItemGenerator(_bench.Plugins).CreateGroup("Carcass", "g-1", 2);
            Assert.Equal(new object[] { "g-1", 2, Level.Parent, GroupKey }, new object[] { group.UID, group.Quantity, group.Level, group.InputItemTypeIdentifier });
        }

        [Fact]
        public void AnEdgingItem_IsNotMadeForAnyJob_ItStopsAtTheHiddenNameOfNoEdging()
        {
            var factory = _bench.Plugin(EdgingKey).JobInputItemFactory;
            var saved = Saved("EdgingItem", "e-1", "Door edge", 3, _bench.White.UID, "White ABS", new XElement("Length", 2400)).ToString();

            // A new item (add), and one read from a job file (open, then edit or duplicate), start
            // with no material, whose name is the hidden "no edging" text.
            Assert.Equal("Embedded.EncodedStringTable", HiddenTable(() => factory.Create()));
            Assert.Equal("Embedded.EncodedStringTable", HiddenTable(() => factory.CreateFromXmlString(saved, null)));
        }

        [Fact]
        public void AHardwareItemIsAddedToTheJob()
        {
            var template = _bench.HardwareFactory.Create();
            template.Quantity = 4;

            // As HardwareItemAddSelector: a new item off the one given, edited and saved in its dialog.
            var newItem = _bench.HardwareFactory.CreateNewItemOffExisting(template);
            newItem.Quantity = template.Quantity;
            var viewModel = _bench.HardwareViewModels.CreateJobItemViewModel(newItem);
            viewModel.HardwareInputItem.Name = "Hinge";
            viewModel.HardwareMaterial = _bench.Hinge;
            viewModel.SaveCommand.Execute(null);
            _bench.Job.AddInputItem(new AddedInputItemResult(viewModel.HardwareInputItem).Item);

            var added = (HardwareInputItem)_bench.Job.Items.Single();
            Assert.True(viewModel.IsSaved && viewModel.CloseWindow);
            Assert.NotEqual(template.UID, added.UID);
            Assert.Equal(new object[] { "Hinge", 4, "Brass hinge", "Brass hinge", true },
                new object[] { added.Name, added.Quantity, added.MaterialName, added.LastKnownMaterialName, added.IsValid });
            Assert.Equal("Hinge", _bench.Names.CallsTo("Add").Single()[0]);
        }

        [Fact]
        public void AHardwareItemIsEdited_ACancelledEditLeavesIt()
        {
            var item = _bench.HardwareItem("Hinge", 4, _bench.Hinge.UID);

            // As HardwaretemEditSelector: the dialog edits a copy, and a saved edit is copied again.
            var cancelled = _bench.HardwareViewModels.CreateJobItemViewModel(_bench.HardwareFactory.CopyExisting(item));
            cancelled.HardwareInputItem.Quantity = 1;
            cancelled.CancelCommand.Execute(null);
            var saved = _bench.HardwareViewModels.CreateJobItemViewModel(_bench.HardwareFactory.CopyExisting(item));
            saved.HardwareInputItem.Quantity = 6;
            saved.HardwareInputItem.Notes = "Soft close";
            saved.SaveCommand.Execute(null);
            var edited = _bench.HardwareFactory.CopyExisting(saved.HardwareInputItem);

            Assert.False(cancelled.IsSaved);
            Assert.Equal(new object[] { 4, null }, new object[] { item.Quantity, item.Notes });
            Assert.Equal(new object[] { item.UID, "Hinge", 6, "Soft close" }, new object[] { edited.UID, edited.Name, edited.Quantity, edited.Notes });
        }

        [Fact]
        public void AHardwareItemIsDuplicated()
        {
            var item = _bench.HardwareItem("Hinge", 4, _bench.Hinge.UID);
            item.MaterialTag = "door";

            var copy = (HardwareInputItem)item.Copy();

            Assert.NotEqual(item.UID, copy.UID);
            Assert.Equal(new object[] { "Hinge", 4, "Brass hinge", "door", HardwareKey, true },
                new object[] { copy.Name, copy.Quantity, copy.MaterialName, copy.MaterialTag, copy.InputItemTypeIdentifier, copy.IsValid });
        }

        [Fact]
        public void AGroupIsAddedToTheJob_AndEdited()
        {
            // As GroupItemAddSelector: a group given gives a blank new group.
            var template = _bench.GroupFactory.Create();
            template.Quantity = 2;
            var newItem = _bench.GroupFactory.CreateNewItemOffExisting(template);
            newItem.Quantity = template.Quantity;
            var viewModel = _bench.GroupViewModels.CreateJobItemViewModel((GroupInputItem)newItem);
            viewModel.GroupInputItem.Name = "Carcass";
            viewModel.SaveCommand.Execute(null);
            _bench.Job.AddInputItem(new AddedInputItemResult(viewModel.GroupInputItem).Item);
            var group = (GroupInputItem)_bench.Job.Items.Single();
            Assert.Equal(new object[] { "Carcass", 2, Level.Parent, true }, new object[] { group.Name, group.Quantity, group.Level, group.IsValid });

            // As GroupItemEditSelector.
            var edit = _bench.GroupViewModels.CreateJobItemViewModel((GroupInputItem)_bench.GroupFactory.CopyExisting(group));
            edit.GroupInputItem.Name = "Base unit";
            edit.SaveCommand.Execute(null);
            var edited = _bench.GroupFactory.CopyExisting(edit.GroupInputItem);

            Assert.Equal(new[] { "Carcass", "Base unit" }, new[] { group.Name, edited.Name });
            Assert.Equal(group.UID, edited.UID);
        }

        [Fact]
        public void AGroupIsDuplicated_WithCopiesOfItsItems()
        {
            var hinge = _bench.HardwareItem("Hinge", 4, _bench.Hinge.UID);
            var drawer = _bench.Group("Drawer", _bench.HardwareItem("Runner", 2, _bench.Hinge.UID));
            var group = _bench.Group("Carcass", hinge, drawer);

            var copy = (GroupInputItem)group.Copy();

            Assert.NotEqual(group.UID, copy.UID);
            Assert.Equal(new[] { "Hinge", "Drawer" }, copy.Items.Select(i => i.Name));
            Assert.NotSame(hinge, copy.Items[0]);
            Assert.Same(copy, copy.Items[0].Parent);
            var drawerCopy = (GroupInputItem)copy.Items[1];
            Assert.Equal(new object[] { Level.ParentChild, "Runner", drawerCopy }, new object[] { drawerCopy.Level, drawerCopy.Items[0].Name, drawerCopy.Items[0].Parent });
        }

        [Fact]
        public void AnItemIsDeletedFromAGroup_WhichIsValidatedAgain()
        {
            var noMaterial = _bench.HardwareItem("Handle", 2, "");
            var group = _bench.Group("Carcass", noMaterial, _bench.HardwareItem("Hinge", 4, _bench.Hinge.UID));
            group.Validate();
            Assert.False(group.IsValid);

            group.Remove(noMaterial);

            Assert.Equal(new[] { "Hinge" }, group.Items.Select(i => i.Name));
            Assert.True(group.IsValid);
        }

        [Fact]
        public void AJobHoldingHardwareAndAGroup_StopsAtTheHiddenTextWhenSaved_AndItsFileOpensWithTheValues()
        {
            _bench.Job.AddInputItems(new IDisplayItem[] { _bench.HardwareItem("Hinge", 4, _bench.Hinge.UID), _bench.Group("Carcass") });

            // Each item reaches its own plug-in's serializer, which names it with a hidden text.
            var writer = new XmlFileRepositoryWriter(_bench.Plugins);
            foreach (var item in _bench.Job.Items)
            {
                Assert.Equal("Embedded.EncodedStringTable", HiddenTable(() => writer.SerializeInputItem(item)));
            }

            // A file as the serializers write it opens with its values; one holding edging opens
            // with none, the reader reporting the hidden text quietly.
            var opened = new PluginBench();
            var hardware = Saved("Hardware", "h-1", "Hinge", 4, "walnut-knob", "Walnut knob", new XElement("Dimensions", "X"));
            var runner = Saved("Hardware", "h-2", "Runner", 2, opened.Hinge.UID, "Brass hinge", new XElement("Dimensions", "X"));
            var group = new XElement("JobInputItem", new XElement("UID", "g-1"), new XElement("Name", "Carcass"), new XElement("Notes", "Left"), new XElement("Quantity", 2));
            var edging = Saved("EdgingItem", "e-1", "Door edge", 3, opened.White.UID, "White ABS", new XElement("Length", 2400));
            Open(opened, Entry(HardwareKey, hardware), Entry(EdgingKey, edging));
            Assert.Empty(opened.Job.Items);
            Assert.IsType<TypeInitializationException>(opened.Handler.CallsTo("HandleQuietly").Single()[0]);

            Open(opened, Entry(HardwareKey, hardware), Entry(GroupKey, group, new XElement("ItemStore", Entry(HardwareKey, runner))));

            var items = opened.Job.Items.ToList();
            // The knob is not in this library: the item keeps the saved name of its missing material.
            var knob = (HardwareInputItem)items[0];
            Assert.Equal(new object[] { "h-1", "Hinge", 4, "walnut-knob", "Walnut knob", false },
                new object[] { knob.UID, knob.Name, knob.Quantity, knob.MaterialUID, knob.LastKnownMaterialName, knob.IsValid });
            var carcass = (GroupInputItem)items[1];
            Assert.Equal(new object[] { "g-1", "Carcass", "Left", 2, Level.Parent }, new object[] { carcass.UID, carcass.Name, carcass.Notes, carcass.Quantity, carcass.Level });
            var runnerItem = (HardwareInputItem)carcass.Items.Single();
            Assert.Equal(new object[] { "Runner", "Brass hinge", carcass, Level.Child }, new object[] { runnerItem.Name, runnerItem.MaterialName, runnerItem.Parent, runnerItem.Level });
        }

        // ---- Validation: rules and error paths ----

        [Fact]
        public void AHardwareItemWithAZeroOrNegativeQuantityOrAMissingMaterial_IsInvalid_AndSoIsItsGroup()
        {
            var hinge = _bench.HardwareItem("Hinge", 4, _bench.Hinge.UID);
            var group = _bench.Group("Carcass", hinge);
            hinge.Validate();
            Assert.True(hinge.IsValid && group.IsValid);

            foreach (var quantity in new[] { 0, -1 })
            {
                hinge.Quantity = quantity;
                hinge.Validate();
                Assert.False(hinge.IsValid || group.IsValid);
            }

            hinge.Quantity = 4;
            hinge.MaterialUID = "gone";
            Assert.Equal(new object[] { null, "Unknown Hardware Material", "Brass hinge", false, false },
                new object[] { hinge.Material, hinge.MaterialName, hinge.LastKnownMaterialName, hinge.IsValid, group.IsValid });
        }

        [Fact]
        public void AClonedHardwareItem_IsValidatedAndExportedAsItself()
        {
            var hinge = _bench.HardwareItem("Hinge", 4, _bench.Hinge.UID);
            var clone = (HardwareInputItem)hinge.Clone();
            clone.Quantity = 0;
            clone.Validate();
            hinge.Validate();

            Assert.Equal(new object[] { false, true }, new object[] { clone.IsValid, hinge.IsValid });
            Assert.Equal(new[] { "0", "4" }, new[] { clone, hinge }.Select(i => i.CreateExportItems(1, 0).Single().ElementAt(4)));
        }

        /// <summary>
        /// The mass change offers each tag once per material, and a report tag is removed whole.
        /// </summary>
        [Fact]
        public void HardwareTags_AreEachPairOfTagAndMaterial_AndAReportTagIsRemovedWhole()
        {
            var items = new[] { _bench.HardwareItem("Hinge", 4, _bench.Hinge.UID), _bench.HardwareItem("Knob", 2, "knob"), _bench.HardwareItem("Pull", 2, "knob") };
            items[0].MaterialTag = items[2].MaterialTag = "door";
            items[1].MaterialTag = "drawer";

            var tags = _bench.Plugin(HardwareKey).TagParser.Parse(items);
            Assert.Equal(new[] { "door " + _bench.Hinge.UID, "drawer knob", "door knob" }, tags.Select(t => t.Tag + " " + t.MaterialUID));

            foreach (var tag in new[] { "door", "doors", "shelf" })
                items[0].AddReportTag(tag);
            items[0].RemoveReportTag("door");
            Assert.Equal("doors : shelf", items[0].ReportTags);
        }

        [Fact]
        public void AGroupWithAZeroOrNegativeQuantity_FailsItsCheck_ButAnEmptyGroupIsValid()
        {
            var group = _bench.Group("Carcass");
            string message;

            Assert.True(group.ValidateQuantity(out message));
            group.Quantity = 0;
            Assert.False(group.ValidateQuantity(out message));
            group.Quantity = -2;
            Assert.False(group.ValidateQuantity(out message));
            group.Validate();
            Assert.True(group.IsValid);
        }

        [Fact]
        public void WhenTheJobsMaterialsChange_TheItemsInAGroupFindTheirMaterialAgain()
        {
            var knob = _bench.HardwareItem("Knob", 2, "walnut-knob");
            var group = _bench.Group("Carcass", knob);
            _bench.Job.AddInputItem(group);
            Assert.False(group.IsValid);

            var walnut = new LorlaLia.Domain.Materials.HardwareMaterial { UID = "walnut-knob", Name = "Walnut knob" };
            _bench.Hardware.Add(walnut.UID, walnut);
            _bench.Events.GetEvent<NotifyJobMaterialsChanged>().Publish(null);

            Assert.Same(walnut, knob.Material);
            Assert.True(knob.IsValid && group.IsValid);
        }

        // ---- Groups: export rows and stored forms ----

        [Fact]
        public void ExportRows_ANestedGroupIsTheParentOfItsItems_ATopGroupPassesOnTheParentItWasGiven()
        {
            var drawer = _bench.Group("Drawer", _bench.HardwareItem("Runner", 2, _bench.Hinge.UID));
            var group = _bench.Group("Carcass", _bench.HardwareItem("Hinge", 4, _bench.Hinge.UID), drawer);

            var rows = group.CreateExportItems(5, 0).ToList();

            Assert.Equal(new object[] { "Carcass", "Hinge", "Drawer", "Runner" }, rows.Select(r => r.ElementAt(1)));
            Assert.Equal(new object[] { 5, 6, 7, 8 }, rows.Select(r => r.ElementAt(19)));
            Assert.Equal(new object[] { 0, 0, 0, 7 }, rows.Select(r => r.ElementAt(20)));
            Assert.Equal(GroupKey, rows[0].First());
        }

        [Fact]
        public void AGroupStoredUnderAnotherKey_IsReadByItsPlugIn_UnderTheParentGiven()
        {
            var parent = _bench.Group("Carcass");
            var saved = new XElement("JobInputItem", new XElement("UID", "g-2"), new XElement("Name", "Drawer"), new XElement("Notes", ""));

            var group = (GroupInputItem)_bench.GroupFactory.CreateFromXmlString(saved.ToString(), parent);

            Assert.Equal(new object[] { "g-2", "Drawer", 1, parent, Level.ParentChild }, new object[] { group.UID, group.Name, group.Quantity, group.Parent, group.Level });
        }

        /// <summary>
        /// A saved piece: the elements the plug-ins' serializers write, notes and tags left empty.
        /// </summary>
        private static XElement Saved(string element, string uid, string name, int quantity, string materialUid, string materialName, XElement size)
        {
            return new XElement(element, new XElement("UID", uid), new XElement("Name", name), size, new XElement("Quantity", quantity),
                new XElement("Notes", ""), new XElement("MaterialUID", materialUid), new XElement("MaterialName", materialName),
                new XElement("Note1", ""), new XElement("Note2", ""), new XElement("Note3", ""), new XElement("Note4", ""),
                new XElement("Group", ""), new XElement("ReportTags", ""), new XElement("MaterialTag", ""));
        }

        private static XElement Entry(string identity, params object[] content)
        {
            return new XElement("InputItem", new XAttribute("Identity", identity), content);
        }

        /// <summary>
        /// Opens a job file holding the entries into the bench's job, through the job's reader.
        /// </summary>
        private static void Open(PluginBench bench, params XElement[] entries)
        {
            var path = Path.Combine(Path.GetTempPath(), "InputItemPlugins.Tests." + Guid.NewGuid().ToString("N") + ".mc4j");
            new XElement("account", new XElement("job", new XElement("clientName", "Walk-in")), new XElement("InputItems", entries)).Save(path);
            try
            {
                new XmlFileJobRepositoryReader(new XmlFileJobRepositoryReaderFactory(new ContainerElementParser()), new XmlElementToInputItemConverter(bench.Plugins),
                    new GroupInputItemGenerator(bench.Plugins), bench.Handler.Object).Load(bench.Job, path);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
