/*
 * Registers the group item type with the host through MEF and connects its factories. The
 * importing constructor takes the shared input item details and builds the item factory, the XML
 * string serializer, and the add and edit selectors that drive the edit window. The remaining
 * properties are fixed values that the host reads to list the type and key it.
 */
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Languages.Properties;

namespace LorlaLia.InputItems.Plugins.Group
{
    using System.ComponentModel.Composition;

    using LorlaLia.Domain.Job.Interfaces;

    /// <summary>
    /// Defines the <see cref="GroupItemDetails" />
    /// </summary>
    [Export(typeof(IJobInputItemDetails))]
    public class GroupItemDetails : IJobInputItemDetails
    {
        /// <summary>
        /// Defines the InputUniqueKey
        /// </summary>
        public const string InputUniqueKey = "Input Group";

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupItemDetails" /> class.
        /// </summary>
        /// <param name="inputItemDetails">The inputItemDetails<see cref="IInputItemDetails" /></param>
        [ImportingConstructor]
        public GroupItemDetails(IInputItemDetails inputItemDetails)
        {
            // The host uses this factory for paste, CSV and XML input, and it reads the shared
            // import column mapping.
            this.JobInputItemFactory = new GroupInputItemFactory(inputItemDetails.ImportColumns);

            this.StringSerializer = new GroupItemXmlStringSerializer();


            // A second factory built from the same column mapping feeds the view model factory and
            // both selectors, so the selectors do not share an instance with JobInputItemFactory.
            GroupInputItemFactory inputItemFactory = new GroupInputItemFactory(inputItemDetails.ImportColumns);
            GroupInputItemViewDialogFactory dialogFactory = new GroupInputItemViewDialogFactory();

            // View models receive this factory to build items, along with the shared autocomplete
            // entries.
            GroupInputItemViewModelFactory viewModelFactory = new GroupInputItemViewModelFactory(inputItemFactory, inputItemDetails.AutoCompleteItems);

            this.ItemAddSelector = new GroupItemAddSelector(viewModelFactory, inputItemFactory);
            // Only the edit selector receives the dialog factory, while adding works from the view
            // models and the item factory alone.
            this.ItemEditSelector = new GroupItemEditSelector(dialogFactory, viewModelFactory, inputItemFactory);
        }

        /// <summary>
        /// Gets the UniqueKey
        /// </summary>
        public string UniqueKey => "GroupInputItem";

        /// <summary>
        /// Gets the LegacyUniqueKey
        /// </summary>
        public string LegacyUniqueKey => "Input Group";

        /// <summary>
        /// Gets the Name
        /// </summary>
        public string Name => Resources.Group;

        /// <summary>
        /// Gets the ImagePath
        /// </summary>
        public string ImagePath => "";

        /// <summary>
        /// Gets the ShortCutKey
        /// </summary>
        public char ShortCutKey => '4';

        /// <summary>
        /// Gets the DisplayIndex
        /// </summary>
        public double DisplayIndex => 3;

        /// <summary>
        /// Gets the JobInputItemFactory
        /// </summary>
        public IJobInputItemFactory JobInputItemFactory { get; private set; }

        /// <summary>
        /// Gets the ItemAddSelector
        /// </summary>
        public IInputItemAddSelector ItemAddSelector { get; private set; }

        /// <summary>
        /// Gets the ItemEditSelector
        /// </summary>
        public IInputItemEditSelector ItemEditSelector { get; set; }

        /// <summary>
        /// Gets the StringSerializer
        /// </summary>
        public IJobInputItemStringSerializer StringSerializer { get; private set; }

        /// <summary>
        /// Gets the TagParser
        /// </summary>
        public ITagParser TagParser { get; private set; }

        /// <summary>
        /// Gets the SizeParser
        /// </summary>
        public ISizeParser SizeParser { get; private set; }
    }
}
