using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Infrastructure.Tests;
using LorlaLia.Domain.Job;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Job.Xml;
using LorlaLia.Handlers;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Settings;
using LorlaLia.Settings.Entity;
using LorlaLia.Xml;
using Microsoft.Practices.Prism.Events;

namespace Job.Tests
{
    /// <summary>
    /// One job as the program joins it: the job and its parts over one save state, its default data
    /// from the settings entities, and the XML repositories over a temp folder. The input item
    /// plug-ins (047–051) are not built yet: each key here has a fake plug-in whose serializer and
    /// factory write and read UID, Name, Quantity, Notes and MaterialUID, and whose items are fakes.
    /// </summary>
    public class JobBench : IDisposable
    {
        public const string Panel = "Input Panel", Edging = "Input Edging", Hardware = "Input Hardware", Group = "GroupInputItem";

        public readonly string Folder = Path.Combine(Path.GetTempPath(), "Job.Tests." + Guid.NewGuid().ToString("N"));
        public readonly SettingsJobDefaults JobDefaults = new SettingsJobDefaults { AutoIncrement = true, Prefix = "J", Counter = 41, Suffix = "A", StartupJobReference = "Kitchen" };
        public readonly SettingsDelivery Delivery = new SettingsDelivery { StartupDeliveryAddress1 = "1 Main Road", StartupDeliveryCharge = 12.5m };
        public readonly SettingsJobClient Client = new SettingsJobClient { StartupClientName = "Walk-in" };
        public readonly SettingsMiscWrapper Misc = new SettingsMiscWrapper(new RecentFilesOrganizer());
        public readonly SettingsLastRememberedPath LastPath = new SettingsLastRememberedPath();
        public readonly Fake<IExceptionHandler> Handler = new Fake<IExceptionHandler>();
        public readonly Fake<IInputItemsMissingMaterials> MissingMaterials = new Fake<IInputItemsMissingMaterials>();
        public readonly EventAggregator Events = new EventAggregator();
        public readonly JobDefaultData DefaultData;
        public readonly IAvailableInputItemPlugins Plugins;
        public readonly XmlJobRepositorySourceFactory Sources;

        static JobBench()
        {
            PresentationCoreShim.Install();
        }

        public JobBench()
        {
            Directory.CreateDirectory(Folder);
            DefaultData = new JobDefaultData(new JobClientDefaultData(Client),
                new JobDetailsDefaultData(JobDefaults, new JobDefaultCodeGenerator(JobDefaults)),
                new JobDeliveryAddressDefaultData(Delivery), new JobChargesDefaultData(Delivery));
            var plugins = new[] { Panel, Edging, Hardware, Group }.ToDictionary(key => key, Plugin);
            Plugins = new Fake<IAvailableInputItemPlugins>()
                .On("GetJobInputItemDetailsMatchingUniqueKey", a => plugins[(string)a[0]]).Object;
            var converter = new XmlElementToInputItemConverter(Plugins);
            var details = new XmlFileJobRepositoryReaderFactory(new ContainerElementParser());
            Sources = new XmlJobRepositorySourceFactory(
                new XmlFileJobRepositoryWriter(Plugins, new Fake<IVersion>().On("ToString", "4.0.0.0").Object, new LorlaLiaXElement()),
                new XmlFileJobRepositoryReader(details, converter, new GroupInputItemGenerator(Plugins), Handler.Object),
                new XmlFileJobRepositoryLegacyReader(details, converter, Handler.Object), converter);
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }

        /// <summary>
        /// A job over one save state; its item collection keeps what was added after the last Clear.
        /// </summary>
        public LorlaLia.Domain.Job.Job NewJob()
        {
            var saveState = new SaveState();
            var items = new Fake<IInputItemCollection>();
            Func<IEnumerable<IDisplayItem>> current = () => items.Calls.Skip(items.Calls.FindLastIndex(c => c.Item1 == "Clear") + 1)
                .Where(c => c.Item1 == "AddAtTopLevel").Select(c => (IDisplayItem)c.Item2[0]).ToList();
            items.On("GetEnumerator", a => current().GetEnumerator()).On("Any", a => current().Any())
                .On("GetJobInputItems", a => current().OfType<IJobInputItem>());
            return new LorlaLia.Domain.Job.Job(new JobAddress(saveState), new JobClientDetails(saveState), new JobCharges(saveState),
                new JobDetails(saveState), saveState, new OptimizationState(), items.Object, Events);
        }

        public LorlaLia3JobSaveLorlaLia3Repository Saver()
        {
            return new LorlaLia3JobSaveLorlaLia3Repository(Sources.Create(), Misc, LastPath);
        }

        public JobLoadRepository Loader(IJob job)
        {
            return new JobLoadRepository(DefaultData, job, MissingMaterials.Object, Sources);
        }

        public static Fake<IJobInputItem> Piece(string type, string name, int quantity, string materialUid = "", IDisplayItem parent = null)
        {
            var piece = new Fake<IJobInputItem>().On("InputItemTypeIdentifier", type).On("MaterialUID", materialUid);
            Kin(piece, a => ParentOf(piece) == null ? Level.Ungrouped : Level.Child);
            var item = piece.Object;
            item.UID = Guid.NewGuid().ToString();
            item.Name = name;
            item.Quantity = quantity;
            item.Notes = "";
            item.SetParent(parent);
            return piece;
        }

        /// <summary>
        /// A group fake: its children are the items handed to Add and AddRange.
        /// </summary>
        public static Fake<IGroupInputItem> NewGroup()
        {
            var group = new Fake<IGroupInputItem>().On("InputItemTypeIdentifier", Group);
            Func<IEnumerable<IDisplayItem>> children = () => group.Calls.SelectMany(c =>
                c.Item1 == "Add" ? new[] { (IDisplayItem)c.Item2[0] }
                : c.Item1 == "AddRange" ? (IEnumerable<IDisplayItem>)c.Item2[0] : Enumerable.Empty<IDisplayItem>()).ToList();
            group.On("Items", new Fake<IGroupingObservableCollection>().On("GetEnumerator", a => children().GetEnumerator())
                .On("Count", a => children().Count()).On("Item", a => children().ElementAt((int)a[0])).Object);
            Kin(group, a => ParentOf(group) == null ? Level.Parent : Level.ParentChild);
            group.Object.UID = Guid.NewGuid().ToString();
            return group;
        }

        private static void Kin<T>(Fake<T> fake, Func<object[], object> level)
        {
            fake.On("Level", level).On("Parent", a => ParentOf(fake));
        }

        private static object ParentOf<T>(Fake<T> fake)
        {
            return fake.CallsTo("SetParent").Select(a => a[0]).LastOrDefault();
        }

        private static IJobInputItemDetails Plugin(string key)
        {
            var factory = new Fake<IJobInputItemFactory>()
                .On("Create", a => NewGroup().Object)
                .On("CreateFromXmlString", a => Read(key, (string)a[0], (IDisplayItem)a[1]))
                .On("CreateLegacyFromXmlString", a => Read(key, (string)a[0], null));
            var serializer = new Fake<IJobInputItemStringSerializer>().On("Serialize", a =>
            {
                var item = (IDisplayItem)a[0];
                var piece = item as IJobInputItem;
                return new XElement("JobInputItem", new XElement("UID", item.UID), new XElement("Name", item.Name),
                    new XElement("Quantity", item.Quantity), new XElement("Notes", item.Notes),
                    new XElement("MaterialUID", piece == null ? "" : piece.MaterialUID)).ToString();
            });
            return new Fake<IJobInputItemDetails>().On("UniqueKey", key)
                .On("JobInputItemFactory", factory.Object).On("StringSerializer", serializer.Object).Object;
        }

        private static IJobInputItem Read(string key, string xml, IDisplayItem parent)
        {
            var element = XElement.Parse(xml);
            var item = Piece(key, (string)element.Element("Name"), (int)element.Element("Quantity"),
                (string)element.Element("MaterialUID") ?? "", parent).Object;
            item.UID = (string)element.Element("UID") ?? item.UID;
            return item;
        }
    }
}
