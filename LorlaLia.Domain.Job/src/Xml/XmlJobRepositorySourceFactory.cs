/*
 * Builds job repository sources for XML files from four injected collaborators, in either a
 * current or a legacy form. Both forms are given the same writer instance. Only the legacy form
 * receives the legacy reader and the element-to-input-item converter.
 */
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Interfaces.Jobs;

namespace LorlaLia.Domain.Job.Xml {
    public class XmlJobRepositorySourceFactory : IJobRepositorySourceFactory {
        /// <summary>
        /// The four collaborators are held only to be passed on to the sources this factory
        /// creates.
        /// </summary>
        private readonly IXmlFileJobRepositoryReader _xmlFileJobRepositoryReader;
        private readonly IXmlFileJobRepositoryWriter _xmlFileJobRepositoryWriter;
        private readonly IXmlFileJobRepositoryLegacyReader _xmlFileJobRepositoryLegacyReader;
        private readonly IXmlElementToInputItemConverter _xmlElementToInputItemConverter;

        public XmlJobRepositorySourceFactory( IXmlFileJobRepositoryWriter xmlFileJobRepositoryWriter, IXmlFileJobRepositoryReader xmlFileJobRepositoryReader, IXmlFileJobRepositoryLegacyReader xmlFileJobRepositoryLegacyReader, IXmlElementToInputItemConverter xmlElementToInputItemConverter) {
            _xmlElementToInputItemConverter = xmlElementToInputItemConverter;
            _xmlFileJobRepositoryReader = xmlFileJobRepositoryReader;
            _xmlFileJobRepositoryWriter = xmlFileJobRepositoryWriter;
            _xmlFileJobRepositoryLegacyReader = xmlFileJobRepositoryLegacyReader;
        }

        /// <summary>
        /// Returns a new source on every call, so callers do not share source instances through
        /// this factory.
        /// </summary>
        public IJobRepositorySource Create() {
            return new XmlFileJobRepositorySource(_xmlFileJobRepositoryWriter, _xmlFileJobRepositoryReader);
        }

        /// <summary>
        /// The legacy source pairs the shared writer with the legacy reader and the converter.
        /// </summary>
        public IJobRepositorySource CreateLegacy() {
            return new XmlFileJobRepositoryLegacySource(_xmlFileJobRepositoryWriter, _xmlFileJobRepositoryLegacyReader, _xmlElementToInputItemConverter);
        }
    }
}
