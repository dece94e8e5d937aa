using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Infrastructure.Tests;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.FileSystem;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.OptimizationRender;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.OptimizedResults;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Services;
using Xunit;

namespace App.Tests
{
    public class ResultsAndFirstRunTests
    {
        // A layout edged with a material that has no dash pattern (one no longer in the library)
        // still lists the other edgings in its legend.
        [Fact]
        public void EdgingLegend_SkipsAnEdgingWithoutPattern_AndKeepsTheRest()
        {
            var edgings = new Fake<IMaterials<IEdgingMaterial>>().On("GetMaterialNameByUID", args => "name " + args[0]);
            var layout = new Fake<IUniqueOptimizedSheet>().On("UsedEdging", new[] { "gone", "oak" });
            var patterns = new EdgingDashPatterns { { "oak", new Fake<IDashPattern>().Object } };
            var legend = new ObservableCollection<EdgingDashPatternViewModel>();

            new EdgingDashPatternPopulator(edgings.Object).PopulateEdgingLegendForUniqueLayout(layout.Object, legend, patterns);

            Assert.Equal(new[] { "name oak" }, legend.Select(e => e.Name));
        }

        // First run: the master data, files with no subfolder, is copied into the new data folder.
        [Fact]
        public void FirstRun_CopiesMasterFilesIntoTheNewDataFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "App.Tests." + Guid.NewGuid().ToString("N"));
            var data = Path.Combine(folder, "data");
            Directory.CreateDirectory(Path.Combine(folder, "Data - Master"));
            File.WriteAllText(Path.Combine(folder, "Data - Master", "Sheets.xml"), "<sheets />");
            var environment = new Fake<ILorlaLiaEnvironment>().On("ApplicationPath", folder).On("ApplicationDataPath", data);
            try
            {
                new DefaultMaterialsCreator(environment.Object, new LorlaLiaFileSystem()).CreateDefaultMaterials();

                Assert.Equal("<sheets />", File.ReadAllText(Path.Combine(data, "Sheets.xml")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
