using System;
using System.IO;
using System.Linq;
using Infrastructure.Tests;
using LorlaLia.Dialog;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure;
using LorlaLia.Materials;
using LorlaLia.Optimize;
using Xunit;

namespace MaterialsCsv.Tests
{
    /// <summary>
    /// The view models below the materials screens (056): the sheet and hardware libraries and the
    /// material editors, over the program's library. Their windows are WPF, so the tests stop where
    /// a window would open; texts from the hidden language table stop a path where it reads one.
    /// </summary>
    public class MaterialsScreensTests : IDisposable
    {
        private const string HiddenTable = "Embedded.EncodedStringTable";
        private readonly MaterialsProgram _program = new MaterialsProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void Sheet_library_lists_by_name_duplicates_and_saves_the_selection_and_asks_before_removing()
        {
            _program.Sheet("Pine");
            var oak = _program.Sheet("Oak");
            var screen = _program.SheetMaterialsScreen;
            Assert.Equal(new[] { "Oak", "Pine" }, screen.FilteredMaterials.Select(m => m.Name));
            Assert.False(screen.DuplicateCommand.CanExecute(null));

            screen.SelectedMaterial = oak;
            screen.DuplicateCommand.Execute(null);

            Assert.Equal("Oak (1)", screen.SelectedMaterial.Name);
            Assert.NotEqual(oak.UID, screen.SelectedMaterial.UID);
            Assert.Equal(new[] { "Oak", "Oak (1)", "Pine" }, screen.FilteredMaterials.Select(m => m.Name));
            Assert.Contains("Oak (1)", File.ReadAllText(_program.Environment.Object.ApplicationSheetMaterialPath));
            Assert.Single(_program.JobMaterialsChanged.CallsTo("NotifyChanged"));

            // The confirmation question reads the hidden table, so removing stops before asking.
            Assert.Equal(HiddenTable, HiddenTables.Innermost(Record.Exception(() => screen.RemoveCommand.Execute(null))));
            Assert.Equal(3, _program.SheetMaterials.Count);
        }

        [Fact]
        public void Hardware_library_filters_by_name_and_duplicates_and_saves_the_selection()
        {
            _program.Hardware("Pin");
            var hinge = _program.Hardware("Hinge");
            _program.Hardware("Screw");
            var screen = _program.HardwareMaterialsScreen;

            screen.FilterText = "IN";
            Assert.Equal(new[] { "Hinge", "Pin" }, screen.FilteredMaterials.Select(m => m.Name));
            Assert.False(screen.EditCommand.CanExecute(null));

            screen.SelectedMaterial = hinge;
            screen.DuplicateCommand.Execute(null);

            Assert.Equal("Hinge (1)", screen.SelectedMaterial.Name);
            Assert.Equal(new[] { "Hinge", "Hinge (1)", "Pin" }, screen.FilteredMaterials.Select(m => m.Name));
            Assert.Contains("Hinge (1)", File.ReadAllText(_program.Environment.Object.ApplicationHardwareMaterialPath));
            Assert.Single(_program.JobMaterialsChanged.CallsTo("NotifyChanged"));
        }

        /// <summary>
        /// Saving refuses a name another material has (its message reads the hidden table);
        /// otherwise it writes the edited report tags and sub-sizes into the material and closes.
        /// </summary>
        [Fact]
        public void Sheet_editor_refuses_a_taken_name_and_otherwise_commits_tags_and_sub_sizes()
        {
            _program.Sheet("Oak");
            var sheet = _program.SheetMaterialFactory.Create();
            sheet.Name = "oak";
            sheet.ReportTags = "Doors,Backs";
            var editor = _program.SheetMaterialViewModelFactory.Create(sheet);
            Assert.Equal(new[] { "Doors", "Backs" }, editor.ReportTags);

            Assert.Equal(HiddenTable, HiddenTables.Innermost(Record.Exception(() => editor.SaveCommand.Execute(null))));
            Assert.False(editor.IsSaved);

            sheet.Name = "Birch";
            editor.ReportTags.Remove("Doors");
            editor.ReportTags.Add("Shelves");
            editor.SubSheets.Add(new SheetSizeFactory().Create(1200, 600, 0, 2));
            editor.SaveCommand.Execute(null);

            Assert.True(editor.IsSaved && editor.CloseWindow);
            Assert.Equal("Backs,Shelves", sheet.ReportTags);
            Assert.Equal(1200, sheet.SubSheets.Single().Length);
        }

        /// <summary>
        /// A report tag holding a comma or a double quote comes back whole when the material is
        /// saved and opened again, in the sheet and the edging editor alike.
        /// </summary>
        [Fact]
        public void Editors_keep_a_report_tag_holding_a_comma_or_a_quote_across_save_and_reopen()
        {
            var tags = new[] { "Doors, left", "18\" deep" };
            var sheet = _program.SheetMaterialFactory.Create();
            sheet.Name = "Birch";
            var sheetEditor = _program.SheetMaterialViewModelFactory.Create(sheet);
            foreach (var tag in tags) sheetEditor.ReportTags.Add(tag);
            sheetEditor.SaveCommand.Execute(null);
            Assert.Equal(tags, _program.SheetMaterialViewModelFactory.Create(sheet).ReportTags);

            var edging = _program.EdgingMaterialFactory.Create();
            edging.Name = "Oak";
            Func<EdgingMaterialViewModel> edgingEditor = () => new EdgingMaterialViewModel(edging, _program.Environment.Object, null,
                _program.EdgingMaterials, _program.Dialog.Object, _program.Tax, new MeasurementMatcher(), null, null, _program.Localization);
            var editor = edgingEditor();
            foreach (var tag in tags) editor.ReportTags.Add(tag);
            editor.SaveCommand.Execute(null);
            Assert.Equal(tags, edgingEditor().ReportTags);
        }

        [Fact]
        public void Hardware_editor_refuses_a_taken_name_and_otherwise_confirms()
        {
            _program.Hardware("Hinge");
            var hardware = _program.HardwareMaterialFactory.Create();
            hardware.Name = "HINGE";
            var editor = new HardwareMaterialViewModel(hardware, _program.HardwareMaterials, _program.Dialog.Object, _program.Tax);

            Assert.Equal(HiddenTable, HiddenTables.Innermost(Record.Exception(() => editor.SaveCommand.Execute(null))));
            Assert.False(editor.DialogResult);

            hardware.Name = "Hinge 35 mm";
            editor.SaveCommand.Execute(null);
            Assert.True(editor.DialogResult && editor.CloseWindow);
        }

        /// <summary>
        /// Cutting and machining charges are a business edition feature: in the community edition
        /// the editors keep them off even when a material applies them.
        /// </summary>
        [Fact]
        public void Cutting_and_machining_charges_are_off_in_the_community_edition()
        {
            var sheet = _program.SheetMaterialFactory.Create();
            sheet.CuttingChargePerSheet = true;
            var edging = _program.EdgingMaterialFactory.Create();
            edging.MachiningChargeApply = true;
            Func<EdgingMaterialViewModel> edgingEditor = () => new EdgingMaterialViewModel(edging, _program.Environment.Object, null,
                _program.EdgingMaterials, _program.Dialog.Object, _program.Tax, new MeasurementMatcher(),
                new ImageOpenDialogFactory(new Fake<LorlaLia.Dialog.Interfaces.IOpenDialogFactory>().Object),
                new ImageValidator(_program.Dialog.Object, _program.ExceptionHandler), _program.Localization);

            Assert.False(_program.SheetMaterialViewModelFactory.Create(sheet).CuttingCostPerSheetEnabled);
            Assert.False(edgingEditor().MachiningCostApply);

            _program.Environment.On("IsBusinessEditionActive", true);
            Assert.True(_program.SheetMaterialViewModelFactory.Create(sheet).CuttingCostPerSheetEnabled);
            Assert.True(edgingEditor().MachiningCostApply);
        }

        [Fact]
        public void Hardware_selector_selects_the_library_material_of_the_piece_and_confirms_a_selection()
        {
            var hinge = _program.Hardware("Hinge");
            var copy = _program.HardwareMaterialFactory.CopyExisting(hinge);
            var selector = new HardwareMaterialSelectorViewModel(copy, "Door", null, _program.HardwareMaterials, null, null,
                _program.JobMaterialsChanged.Object);
            Assert.Same(hinge, selector.SelectedMaterial);

            selector.SelectedMaterial = null;
            Assert.False(selector.SelectCommand.CanExecute(null));
            selector.SelectedMaterial = hinge;
            selector.SelectCommand.Execute(null);

            Assert.True(selector.DialogResult);
            Assert.Same(hinge, selector.SelectedMaterial);
        }
    }
}
