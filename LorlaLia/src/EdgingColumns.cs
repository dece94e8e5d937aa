using System.IO;
using LorlaLia.Infrastructure;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Xml.Interfaces;

namespace LorlaLia
{
    /// <summary>
    /// The CSV columns remembered for importing the edging materials, kept in EdgingColumns.xml in the resources folder.
    /// </summary>
    public class EdgingColumns : XmlPieceColumnsRepositorySource, IColumnsRepository
    {
        public EdgingColumns(ILorlaLiaEnvironment lorlaLiaEnvironment, ILorlaLiaXElement lorlaLiaXElement)
            : base(Path.Combine(lorlaLiaEnvironment.ApplicationResourcesPath, "EdgingColumns.xml"), lorlaLiaXElement)
        {
        }
    }
}
