using System.IO;
using LorlaLia.Infrastructure;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Xml.Interfaces;

namespace LorlaLia
{
    /// <summary>
    /// The CSV columns remembered for importing the materials, kept in MaterialColumns.xml in the resources folder.
    /// </summary>
    public class MaterialColumns : XmlPieceColumnsRepositorySource, IColumnsRepository
    {
        public MaterialColumns(ILorlaLiaEnvironment lorlaLiaEnvironment, ILorlaLiaXElement lorlaLiaXElement)
            : base(Path.Combine(lorlaLiaEnvironment.ApplicationResourcesPath, "MaterialColumns.xml"), lorlaLiaXElement)
        {
        }
    }
}
