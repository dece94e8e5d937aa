using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Infrastructure.Tests;
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.Domain.Job;
using LorlaLia.Domain.Job.Xml;
using LorlaLia.EventAggregation;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Settings.Entity;
using Xunit;
using static Job.Tests.JobBench;

namespace Job.Tests
{
    /// <summary>
    /// A new job, its file saved and opened again (current and older formats), through the job's own
    /// classes; then the rules and error paths those jobs rest on.
    /// </summary>
    public class JobTests : IDisposable
    {
        private readonly JobBench _bench = new JobBench();

        public void Dispose()
        {
            _bench.Dispose();
        }

        [Fact]
        public void NewJob_ResetToTheDefaults_ThenPanelsEdgingHardwareAndAGroupAreAdded()
        {
            var job = _bench.NewJob();
            job.AddInputItem(Piece(Panel, "Left over", 1).Object);
            job.SaveState.MakeDirty();

            new JobFactory(_bench.DefaultData).Reset(job);

            Assert.Empty(job.Items);
            Assert.Equal(new[] { "J_42_A", "Kitchen", "Walk-in", "1 Main Road" },
                new[] { job.Details.Code, job.Details.Reference, job.Client.Name, job.Delivery.Address1 });
            Assert.Equal(12.5m, job.Charges.Delivery);
            Assert.Equal(42, _bench.JobDefaults.Counter);
            Assert.False(job.SaveState.IsDirty);
            Assert.True(job.IsOptimizationDirty);

            var panel = Piece(Panel, "Door", 2, "oak-18");
            var group = new GroupInputItemGenerator(_bench.Plugins).CreateGroup("Carcass", quantity: 3);
            group.Add(Piece(Panel, "Side", 2, "oak-18", group).Object);
            job.AddInputItems(new IDisplayItem[] { panel.Object, Piece(Edging, "White edge", 10).Object, Piece(Hardware, "Hinge", 4).Object, group });

            Assert.Equal(new[] { "Door", "White edge", "Hinge", "Carcass" }, job.Items.Select(i => i.Name));
            Assert.Equal(new object[] { 3, null, Level.Parent }, new object[] { group.Quantity, group.Parent, group.Level });
            Assert.Single(panel.CallsTo("Validate"));
        }

        [Fact]
        public void SaveAndOpen_TheSavedDetailsPiecesAndGroupComeBack()
        {
            var job = _bench.NewJob();
            new JobFactory(_bench.DefaultData).Reset(job);
            job.Client.Phone = "555 0100";
            job.Details.Notes = "Deliver before noon";
            job.Delivery.Country = "Kenya";
            job.Charges.Delivery = 99.95m;
            job.Seed = 7;
            job.IsOptimizationDirty = false;
            var group = NewGroup().Object;
            group.Name = "Carcass";
            group.Quantity = 3;
            group.Add(Piece(Panel, "Side", 2, "oak-18", group).Object);
            job.AddInputItems(new IDisplayItem[] { Piece(Panel, "Door", 2, "missing-walnut").Object, Piece(Edging, "White edge", 10).Object, Piece(Hardware, "Hinge", 4).Object, group });
            var path = Path.Combine(_bench.Folder, "kitchen.mc4j");

            _bench.Saver().Save(job, path);

            Assert.False(job.SaveState.IsDirty);
            Assert.Equal(path, _bench.Misc.RecentFiles.First());
            Assert.Equal(_bench.Folder, _bench.LastPath.LastOpenSavePath);

            var opened = _bench.NewJob();
            _bench.Loader(opened).Load(path);

            Assert.Equal(new[] { "555 0100", "Deliver before noon", "Kenya", "J_42_A", "Kitchen" },
                new[] { opened.Client.Phone, opened.Details.Notes, opened.Delivery.Country, opened.Details.Code, opened.Details.Reference });
            Assert.Equal(new object[] { 99.95m, 7, false, job.Details.DateRequired.Date },
                new object[] { opened.Charges.Delivery, opened.Seed, opened.IsOptimizationDirty, opened.Details.DateRequired });
            Assert.Equal(new[] { "Door", "White edge", "Hinge", "Carcass" }, opened.Items.Select(i => i.Name));
            Assert.Equal(new[] { Panel, Edging, Hardware, Group }, opened.Items.Select(i => i.InputItemTypeIdentifier));
            var openedGroup = (IGroupInputItem)opened.Items.Last();
            Assert.Equal(new object[] { group.UID, 3 }, new object[] { openedGroup.UID, openedGroup.Quantity });
            var side = openedGroup.Items.Single();
            Assert.Equal(new object[] { "Side", 2, openedGroup }, new object[] { side.Name, side.Quantity, side.Parent });
            Assert.False(opened.SaveState.IsDirty);
            // The pieces opened, with their material references, go to the missing-materials check.
            var checkedPieces = (IEnumerable<IJobInputItem>)_bench.MissingMaterials.CallsTo("CheckMissingMaterials").Single()[0];
            Assert.Equal(new[] { "missing-walnut", "", "" }, checkedPieces.Select(p => p.MaterialUID));
        }

        [Fact]
        public void OlderFormats_LegacyPiecesAndDetailsAreRead_AndAnMxcInTheCurrentFormatFallsBackToIt()
        {
            var legacy = Path.Combine(_bench.Folder, "old.mxc");
            File.WriteAllText(legacy, "<LorlaLia><job><clientName>Old Client</clientName><deliveryCharge>5.5</deliveryCharge></job>" +
                "<Pieces><InputPiece Type=\"Input Panel\"><Name>Shelf</Name><Quantity>4</Quantity></InputPiece>" +
                "<InputPiece Type=\"Input Hardware\"><Name>Handle</Name><Quantity>8</Quantity></InputPiece></Pieces></LorlaLia>");
            var opened = _bench.NewJob();

            _bench.Loader(opened).Load(legacy);

            Assert.Equal(new[] { "Shelf", "Handle" }, opened.Items.Select(i => i.Name));
            Assert.Equal(new[] { Panel, Hardware }, opened.Items.Select(i => i.InputItemTypeIdentifier));
            Assert.Equal("Old Client", opened.Client.Name);
            Assert.Equal(5.5m, opened.Charges.Delivery);

            // An .mxc file with no legacy pieces is read again as a current job file.
            var job = _bench.NewJob();
            job.AddInputItem(Piece(Panel, "Door", 2).Object);
            var renamed = Path.Combine(_bench.Folder, "current.mxc");
            _bench.Saver().Save(job, renamed);
            _bench.Loader(opened).Load(renamed);
            Assert.Equal("Door", opened.Items.Single().Name);
        }

        [Fact]
        public void LorlaLia1File_ClientAndJobDetailsAreRead_AndAMissingFileStopsAtTheHiddenText()
        {
            var path = Path.Combine(_bench.Folder, "first.xml");
            File.WriteAllText(path, "<Job><Details><Name>First Client</Name><Reference>Shop fit</Reference>" +
                "<DateRequired>2020-05-04T00:00:00</DateRequired></Details></Job>");
            var job = _bench.NewJob();
            job.IsOptimizationDirty = false;

            new XmlLorlaLia1RepositorySource(path, new Fake<IGeneratedItemFactory>().Object, _bench.DefaultData, _bench.Handler.Object).Load(job, path);

            Assert.Equal(new[] { "First Client", "Shop fit" }, new[] { job.Client.Name, job.Details.Reference });
            Assert.Equal(new DateTime(2020, 5, 4), job.Details.DateRequired);
            Assert.False(job.SaveState.IsDirty);
            Assert.False(job.IsOptimizationDirty);

            var missing = new XmlLorlaLia1RepositorySource(path + ".gone", new Fake<IGeneratedItemFactory>().Object, _bench.DefaultData, _bench.Handler.Object);
            var stop = Assert.Throws<TypeInitializationException>(() => missing.Load(job, path));
            Assert.Equal("Embedded.EncodedStringTable", stop.TypeName);
        }

        [Fact]
        public void Open_AMissingFileThrows_ACorruptOneIsReportedQuietlyAndLeavesACleanDefaultJob()
        {
            var job = _bench.NewJob();
            Assert.Throws<FileNotFoundException>(() => _bench.Loader(job).Load(Path.Combine(_bench.Folder, "none.mc4j")));

            var corrupt = Path.Combine(_bench.Folder, "corrupt.mc4j");
            File.WriteAllText(corrupt, "<account><job><clientName>Half");
            var opened = _bench.NewJob();
            opened.AddInputItem(Piece(Panel, "Earlier", 1).Object);

            _bench.Loader(opened).Load(corrupt);

            Assert.Single(_bench.Handler.CallsTo("HandleQuietly"));
            Assert.Empty(opened.Items);
            Assert.Equal("Walk-in", opened.Client.Name);
            Assert.False(opened.SaveState.IsDirty);
        }

        [Fact]
        public void Save_IntoAMissingFolderThrows_TheJobStaysUnsavedButIsRemembered()
        {
            var job = _bench.NewJob();
            job.Details.Notes = "Changed";
            var path = Path.Combine(_bench.Folder, "no such folder", "job.mc4j");

            Assert.Throws<DirectoryNotFoundException>(() => _bench.Saver().Save(job, path));

            Assert.True(job.SaveState.IsDirty);
            Assert.Equal(path, _bench.Misc.RecentFiles.Single());
        }

        [Fact]
        public void JobMaterialsChanged_EveryItemIsRefreshedThenValidated()
        {
            var job = _bench.NewJob();
            var door = Piece(Panel, "Door", 2);
            job.AddInputItem(door.Object);

            _bench.Events.GetEvent<NotifyJobMaterialsChanged>().Publish(null);

            Assert.Equal(new[] { "Validate", "Refresh", "Validate" },
                door.Calls.Select(c => c.Item1).Where(n => n == "Refresh" || n == "Validate"));
        }

        [Fact]
        public void JobCode_WithoutAutoIncrementIsEmpty_ButTheCounterStillAdvances()
        {
            var defaults = new SettingsJobDefaults { AutoIncrement = false, Prefix = "J", Counter = 5 };

            Assert.Equal("", new JobDefaultCodeGenerator(defaults).Generate());
            Assert.Equal(6, defaults.Counter);
        }

        [Fact]
        public void CsvLine_ValuesAreQuotedAndDelimited_QuotesDoubled_NoDelimiterAfterTheLast()
        {
            var csv = new SettingsCsv(null) { QuoteChar = "\"", ExportDelimeterChar = ";" };
            var writer = new CsvQuotedLineWriter(new CsvLineItemElementWriterFactory(csv), new CsvItemToText());

            Assert.Equal("\"18\"\" door\";\"2\";\"\";\"oak\"", writer.Write(new object[] { "18\" door", 2, null, "oak" }));
        }
    }
}
