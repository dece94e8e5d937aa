using System.IO;
using LorlaLia.Infrastructure;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Xml.Interfaces;

namespace LorlaLia
{
    /// <summary>
    /// The CSV columns remembered for importing the job's input items, kept in PieceColumns.xml in the resources folder.
    /// </summary>
    public class PieceColumns : XmlPieceColumnsRepositorySource, IColumnsRepository
    {
        public PieceColumns(ILorlaLiaEnvironment lorlaLiaEnvironment, ILorlaLiaXElement lorlaLiaXElement)
            : base(Path.Combine(lorlaLiaEnvironment.ApplicationResourcesPath, "PieceColumns.xml"), lorlaLiaXElement)
        {
        }
    }
}
