/*
 * Declares a panel job-item repository that implements IJobItemRespository.
 */
using LorlaLia.Domain.Job;
using LorlaLia.Interfaces;
using LorlaLia.Infrastructure.ExtensionMethods;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Xml.Interfaces;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Domain.Job.Xml {
    public partial class XmlJobItemPanelRepository : IJobItemRespository {
        /// <summary>
        /// Takes no arguments and sets no state, so an instance can be created without any setup.
        /// </summary>
        public XmlJobItemPanelRepository()
        {
        }
    }
}
