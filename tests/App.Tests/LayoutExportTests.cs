using System;
using System.IO;
using System.Linq;
using Autofac;
using Container.Tests;
using Infrastructure.Tests;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.EventAggregation;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Interfaces.OptimizedResults.Export;
using LorlaLia.OptimizedResults;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;
using Microsoft.Practices.Prism.Events;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// Exporting the optimized layouts from the results tab, through the tab's export services as the
    /// program registers them, on a job of seven edged oak doors: six fill the first sheet, one the
    /// second, so there are two layouts. The screen render settings draw the cut lines. The save and
    /// folder dialogs are fakes that pick a file in a temp folder. Each export writes its file and
    /// then stops where it tells the user it is complete: that text is in the hidden string table.
    /// </summary>
    public class LayoutExportTests : IDisposable
    {
        private readonly ProgramContainer _program = new ProgramContainer();
        private readonly IContainer _container;
        private readonly IUniqueOptimizedSheet[] _layouts;

        public LayoutExportTests()
        {
            _container = _program.Start(standIns: Register);
            // The results tab, and with it the edging legend holding the job's dash patterns, is
            // made with the main window, before any optimization.
            _container.Resolve<TabOptimizedResultsEdgingLegendViewModel>();
            _container.Resolve<ISettingsOptimizationRender>().DrawingScreenDisplayCutLines = true;
            _layouts = Optimize().UniqueOptimizedSheets.SortedOptimizedSheets.ToArray();
        }

        public void Dispose()
        {
            _container.Dispose();
            _program.Dispose();
        }

        private void Register(ContainerBuilder builder)
        {
            builder.RegisterInstance(new Fake<ISelectMaterial>().On("UID", Guid.Empty.ToString()).Object).As<ISelectMaterial>();
            builder.RegisterInstance(new SaveDialog(FileOf("layout.dxf"))).As<ISaveDxfDialog>();
            builder.RegisterInstance(new SaveDialog(FileOf("layout.cix"))).As<ISaveCixDialog>();
            builder.RegisterInstance(new SaveDialog(FileOf("layout.art"))).As<ISaveArdisDialog>();
            builder.RegisterType<LorlaLia.Dxf.LorlaLiaDxfDocument>().As<LorlaLia.Dxf.ILorlaLiaDxfDocument>();
            MainProgram.RegisterLayoutExport(builder);
        }

        /// <summary>
        /// A save dialog where the user picks this file.
        /// </summary>
        private class SaveDialog : ISaveDxfDialog, ISaveCixDialog, ISaveArdisDialog
        {
            private readonly string _file;

            public SaveDialog(string file)
            {
                _file = file;
            }

            public void ShowSave(string initialDirectory, string fileName, Action<string> saveAction)
            {
                saveAction(_file);
            }
        }

        private string FileOf(string fileName)
        {
            return Path.Combine(_program.Folder, fileName);
        }

        private IProcessedJobResultsHolder Optimize()
        {
            var edging = _container.Resolve<IMaterialFactory<IEdgingMaterial>>().Create();
            _container.Resolve<IMaterials<IEdgingMaterial>>().Add(edging);
            var results = _container.Resolve<IOptimizeGeneratedItems>().OptimizeInputPieces(ProgramContainer.OakDoors(_container, 7, edging.UID));
            _container.Resolve<IEventAggregator>().GetEvent<NotifyOptimizerResultsChanged>().Publish(results);
            return results;
        }

        private static void AssertStopsAtTheHiddenCompletionText(Action export)
        {
            var stop = Assert.Throws<TypeInitializationException>(export);
            Assert.Equal("Embedded.EncodedStringTable", stop.TypeName);
        }

        // Job: the selected layout's cuts to DXF, one line each; the folder is offered next time.
        [Fact]
        public void SelectedLayout_ToCutsDxf_WritesEachCutAsALine()
        {
            AssertStopsAtTheHiddenCompletionText(() => _container.Resolve<IPromptOptimizedSheetExportDxf>().ExportView(_layouts[0]));

            Assert.Equal(12, _layouts[0].Cuts.Count());
            Assert.Equal(12, File.ReadAllLines(FileOf("layout.dxf")).Count(l => l == "LINE"));
            Assert.Equal(_program.Folder, _container.Resolve<ISettingsExportDiagram>().LastDxfSavePath);
        }

        // Job: the selected layout's panels to DXF, each an outline, the drawing unit a valid header pair.
        [Fact]
        public void SelectedLayout_ToPanelsDxf_WritesEachPanelAsAnOutline_UnderAValidUnitHeader()
        {
            AssertStopsAtTheHiddenCompletionText(() => _container.Resolve<IPromptOptimizedSheetExportPanelsDxf>().ExportView(_layouts[0]));

            var lines = File.ReadAllLines(FileOf("layout.dxf"));
            Assert.Equal(new[] { "  9", "$INSUNITS", " 70", "     4", "  9", "$ACADVER" }, lines.Skip(6).Take(6));
            Assert.Equal(6, lines.Count(l => l == "POLYLINE"));
        }

        // Job: the selected layout to a CIX program: the sheet and a line cut for each cut.
        [Fact]
        public void SelectedLayout_ToCix_WritesTheSheetAndEachCut()
        {
            AssertStopsAtTheHiddenCompletionText(() => _container.Resolve<IPromptOptimizedSheetExportCix>().ExportView(_layouts[0]));

            var lines = File.ReadAllLines(FileOf("layout.cix"));
            Assert.Contains("9991000000|PROPERTY|SPT_HEIGHT|2440", lines);
            Assert.Contains("9991000000|PROPERTY|SPT_WIDTH|1220", lines);
            Assert.Equal(12, lines.Count(l => l == "9991000084|FUNCTION_LINE_CUT"));
        }

        // Job: the selected layout to an Ardis file: the sheet size, then each cut at its level.
        [Fact]
        public void SelectedLayout_ToArdis_WritesTheSheetSizeAndEachCut()
        {
            AssertStopsAtTheHiddenCompletionText(() => _container.Resolve<IPromptOptimizedSheetExportArdis>().ExportView(_layouts[0]));

            var lines = File.ReadAllLines(FileOf("layout.art"));
            Assert.Equal(new[] { "#102440", "#161220" }, lines.Skip(3).Take(2));
            Assert.Equal(12, lines.SkipWhile(l => l != "#9 2").Skip(1).Count(l => l.Length > 0));
        }

        // Job: every layout into a folder, a numbered file each.
        [Fact]
        public void AllLayouts_ToAFolder_WritesANumberedFileForEachLayout()
        {
            var exporter = _container.Resolve<IOptimizedSheetExportDxf>();
            var notification = new Fake<INotificationDialog>();

            AssertStopsAtTheHiddenCompletionText(() => _container.Resolve<IExportAllUniqueLayoutsToDirectory>()
                .RunExport(exporter, _layouts, notification.Object, _program.Folder, "dxf"));

            Assert.Equal(2, _layouts.Length);
            Assert.Equal(_layouts.Select(l => l.Cuts.Count()), new[] { "1.dxf", "2.dxf" }.Select(f => File.ReadAllLines(FileOf(f)).Count(l => l == "LINE")));
            Assert.Empty(notification.Calls);
        }
    }
}
