/*
 * Registers edging strips as a job input type with the host through MEF and assembles every
 * collaborator that type needs from the single shared IInputItemDetails bundle. The constructor
 * builds the pieces in dependency order: the material builder and clipboard formatter first, then
 * the job input item factory that consumes them, then the view model factory that consumes that
 * factory, and finally the add and edit selectors. The remaining members are fixed constants the
 * host reads to label, order and key the input type.
 */
using System.ComponentModel.Composition;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.InputItems.Plugins.Edging
{
    /// <summary>
    /// MEF discovers this class through the IJobInputItemDetails contract, so the host can pick up
    /// edging without referencing the type directly.
    /// </summary>
    [Export(typeof(IJobInputItemDetails))]
    public class EdgingInputItemDetails : IJobInputItemDetails
    {

        /// <summary>
        /// Public and const so other classes, such as the CSV row generator, write the same key
        /// into the first column of exported rows.
        /// </summary>
        public const string InputUniqueKey = "Input Edging";

        /// <summary>
        /// MEF calls this constructor and supplies IInputItemDetails from the container; without
        /// this attribute it would need a parameterless constructor.
        /// </summary>
        [ImportingConstructor]
        public EdgingInputItemDetails(IInputItemDetails inputItemDetails)
        {
            IGeneratedItemEdgingFactory generatedEdgingItemFactory = inputItemDetails.GeneratedItemFactories.GeneratedEdgingItemFactory;

            // Uses the edging materials list, so generated items resolve against edging materials
            // only and not other material groups.
            GeneratedMaterialBuilder generatedMaterialBuilder = new GeneratedMaterialBuilder(generatedEdgingItemFactory, inputItemDetails.MaterialsGroup.Edging, inputItemDetails.GeneratedItemsFactory);

            // The clipboard formatter gets the same unique key, so copied rows begin with the same
            // key the exposed UniqueKey reports.
            EdgingItemClipboardText edgingClipboardText = new EdgingItemClipboardText(inputItemDetails.MaterialsGroup.Edging, InputUniqueKey, inputItemDetails.ConvertMeasurementToText);

            // This instance is the one handed to the add and edit selectors below.
            EdgingJobInputItemFactory edgingJobInputItemFactory = new EdgingJobInputItemFactory(inputItemDetails.MaterialsGroup.Edging, generatedMaterialBuilder, edgingClipboardText, inputItemDetails.ConvertMeasurementToText, inputItemDetails.ReportColumns, inputItemDetails.MissingEdgingMaterialsIdentifier, inputItemDetails.ConvertTextToMeasurement, inputItemDetails.ImportColumns, inputItemDetails.SettingsCsv);

            // Needs the factory built above, so it has to come after it.
            EdgingItemViewModelFactory edgingItemViewModelFactory = new EdgingItemViewModelFactory(inputItemDetails.BasicApplicationInfrastructure, inputItemDetails.MaterialsGroup.Edging, edgingJobInputItemFactory, inputItemDetails.MaterialsSelectorViewDialogFactories.EdgingMaterialSelectorViewDialogFactory, inputItemDetails.AutoCompleteItems);

            EdgingItemViewDialogFactory edgingItemViewDialogFactory = new EdgingItemViewDialogFactory();

            TagParser = new EdgingTagParser();
            SizeParser = new EdgingSizeParser();
            StringSerializer = new JobEdgingInputItemXmlStringSerializer();

            // This is a separate instance built from the same arguments as the one above; it is
            // the factory the host reads through JobInputItemFactory.
            JobInputItemFactory = new EdgingJobInputItemFactory(inputItemDetails.MaterialsGroup.Edging, generatedMaterialBuilder, edgingClipboardText, inputItemDetails.ConvertMeasurementToText, inputItemDetails.ReportColumns, inputItemDetails.MissingEdgingMaterialsIdentifier, inputItemDetails.ConvertTextToMeasurement, inputItemDetails.ImportColumns, inputItemDetails.SettingsCsv);
            ItemAddSelector = new EdgingItemAddSelector(edgingItemViewModelFactory, edgingJobInputItemFactory);
            ItemEditSelector = new EdgingItemEditSelector(edgingItemViewDialogFactory, edgingItemViewModelFactory, edgingJobInputItemFactory, inputItemDetails.Job);

            // Runs last, after every collaborator has been built.
            SelectedMaterialValidator.SetSettingsWrapper();
        }

        /// <summary>
        /// Returns the constant used in clipboard text and CSV rows, while LegacyUniqueKey returns
        /// the localized name.
        /// </summary>
        public string UniqueKey
        {
            get { return InputUniqueKey; }
        }

        public string LegacyUniqueKey
        {
            // Same resource as Name, so it follows the current UI language.
            get { return Resources.Edging; }
        }

        public string Name
        {
            get { return Resources.Edging; }
        }

        public string ImagePath
        {
            get { return @"/InputItems.Plugins.Edging;component/Resources/images/Edging.ico"; }
        }

        public char ShortCutKey
        {
            // The host's keyboard shortcut for this input type.
            get { return '2'; }
        }

        public double DisplayIndex
        {
            // Sort position among input types.
            get { return 1; }
        }

        public IJobInputItemFactory JobInputItemFactory { get; private set; }

        public IInputItemAddSelector ItemAddSelector { get; private set; }
        public IInputItemEditSelector ItemEditSelector { get; set; }
        public IJobInputItemStringSerializer StringSerializer { get; private set; }

        public ITagParser TagParser { get; private set; }
        public ISizeParser SizeParser { get; private set; }

    }
}
