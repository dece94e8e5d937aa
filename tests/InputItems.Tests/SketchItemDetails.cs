using System.ComponentModel.Composition;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.InputItems.Interfaces;

namespace InputItems.Tests
{
    /// <summary>
    /// A test plug-in: copies of this assembly, named as plug-in files, are what the finder loads from
    /// the program's InputItems folder.
    /// </summary>
    [Export(typeof(IJobInputItemDetails))]
    public class SketchItemDetails : IJobInputItemDetails
    {
        [ImportingConstructor]
        public SketchItemDetails(IInputItemDetails inputItemDetails)
        {
            InputItemDetails = inputItemDetails;
        }

        public IInputItemDetails InputItemDetails { get; }
        public string UniqueKey => "Input Sketch";
        public string LegacyUniqueKey => "Sketch";
        public string Name => "Sketch";
        public string ImagePath => "";
        public char ShortCutKey => '7';
        public double DisplayIndex => 7;
        public IJobInputItemFactory JobInputItemFactory => null;
        public IInputItemAddSelector ItemAddSelector => null;
        public IInputItemEditSelector ItemEditSelector => null;
        public IJobInputItemStringSerializer StringSerializer => null;
        public ITagParser TagParser => null;
        public ISizeParser SizeParser => null;
    }
}
