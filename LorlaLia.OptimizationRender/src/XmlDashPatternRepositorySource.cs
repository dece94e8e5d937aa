/*
 * Persists dash patterns in an XML file at a fixed path. Load returns an empty list when the file
 * is missing. Otherwise it builds one DashPattern per Pattern element from its UID and its Dash
 * values in document order. Save writes a Patterns root containing Pattern, UID, Dashes and Dash
 * elements, creates the target directory if needed, and delegates the write to the injected
 * XElement saver.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Media;
using System.Xml.Linq;
using LorlaLia.Services;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.Xml.Interfaces;

namespace LorlaLia.OptimizationRender
{
    public class XmlDashPatternRepositorySource : IDashPatternRepositorySource
    {
        private readonly string _path;
        private readonly IUIDFactory _uidFactory;
        private readonly IDirectoryPermissions _directoryPermissions;
        private readonly ILorlaLiaXElement _lorlaLiaXElement;

        public XmlDashPatternRepositorySource(string path, IUIDFactory uidFactory,
            IDirectoryPermissions directoryPermissions, ILorlaLiaXElement lorlaLiaXElement)
        {
            _path = path;
            _directoryPermissions = directoryPermissions;
            _lorlaLiaXElement = lorlaLiaXElement;
            _uidFactory = uidFactory;
        }

        public IEnumerable<IDashPattern> Load()
        {
            var fileInfo = new FileInfo(_path);
            // A missing file yields an empty list instead of an exception, so there is nothing to
            // load before the first Save.
            if (!fileInfo.Exists)
            {
                return new List<IDashPattern>();
            }
            var document = XDocument.Load(_path);
            var dashPatterns = new List<IDashPattern>();
            // Descendants searches every depth, so Pattern elements are found wherever they sit
            // below the root.
            foreach (var dashPatternElement in document.Descendants(Nodes.Pattern).Select(a => a))
            {
                var dashCollections = new DoubleCollection();
                // Dash elements are matched at any depth, so the Dashes wrapper that Save writes
                // is read through transparently.
                foreach (var dashElement in dashPatternElement.Descendants(Nodes.Dash).Select(a => a))
                {
                    dashCollections.Add(LorlaLiaConversion.ToDouble(dashElement.Value));
                }
                // Casting a missing element to string gives null, which is replaced with an empty
                // UID.
                var uid = (string)dashPatternElement.Element(Nodes.UID) ?? "";
                var dashPattern = new DashPattern(uid, dashCollections);
                dashPatterns.Add(dashPattern);
            }
            return dashPatterns;
        }

        public void Save(IEnumerable<IDashPattern> dashPatterns)
        {
            XElement colours = new XElement(Nodes.Patterns);
            foreach (var dashPattern in dashPatterns)
            {
                // A null UID is written as an empty string, and each dash value becomes its own
                // Dash element under Dashes. This is the shape Load reads back.
                XElement colour = new XElement(Nodes.Pattern,
                    new XElement(Nodes.UID, dashPattern.UID ?? ""));
                XElement dashes = new XElement(Nodes.Dashes);
                colour.Add(dashes);
                foreach (var dash in dashPattern.Dashes)
                {
                    XElement dashElement = new XElement(Nodes.Dash, dash);
                    dashes.Add(dashElement);
                }
                colours.Add(colour);
            }
            // The directory part of the configured path is created when absent, including any
            // missing parent folders, before the file is written.
            DirectoryInfo directoryInfo =
                new DirectoryInfo(Path.GetDirectoryName(_path));
            if (!directoryInfo.Exists)
            {
                directoryInfo.Create();
            }
            _lorlaLiaXElement.Save(colours, _path);
        }
    }
}
