/*
 * Registers the hardware item type with the host through MEF, building every helper the type needs
 * from the host's shared IInputItemDetails. The constructor combines a clipboard-text helper and a
 * generated-material builder into an item factory. It passes that factory to the view-model
 * factory and hands both to the add and edit selectors. The tag and size parsers and the XML
 * serializer are created on their own. The remaining properties are fixed identifiers and display
 * settings that the host reads.
 */
namespace LorlaLia.InputItems.Plugins.Hardware
{
    using LorlaLia.Domain.Job.Interfaces;
    using LorlaLia.InputItems.Interfaces;
    using System.ComponentModel.Composition;
    using LorlaLia.Languages.Properties;

    [Export(typeof(IJobInputItemDetails))]
    public class HardwareInputItemDetails : IJobInputItemDetails
    {
        /// <summary>
        /// Same string as HardwareInputItem.InputItemTypeIdentifier; both identify this item type.
        /// </summary>
        public const string InputUniqueKey = "Input Hardware";
       
       public IJobInputItemStringSerializer StringSerializer { get; private set; }
       public ITagParser TagParser { get; private set; }
       public ISizeParser SizeParser { get; private set; }
       public IJobInputItemFactory JobInputItemFactory { get; private set; }
       public IInputItemAddSelector ItemAddSelector { get; private set; }
       public IInputItemEditSelector ItemEditSelector { get; set; }

        [ImportingConstructor]
        public HardwareInputItemDetails(IInputItemDetails inputItemDetails)
        {
            var generatedItemHardwareFactory = inputItemDetails.GeneratedItemFactories.GeneratedItemHardwareFactory;

            var hardwareItemClipboardText = new HardwareItemClipboardClipboardText(inputItemDetails.MaterialsGroup.Hardware, InputUniqueKey);

            var edgingBackerItemInputBuilder = new GeneratedMaterialBuilder(generatedItemHardwareFactory, inputItemDetails.MaterialsGroup.Hardware, inputItemDetails.GeneratedItemsFactory);
           
            // This factory instance is shared by the view-model factory and by both selectors.
            var hardwareInputItemFactory = new HardwareJobInputItemFactory(inputItemDetails.MaterialsGroup.Hardware, hardwareItemClipboardText, edgingBackerItemInputBuilder, inputItemDetails.ReportColumns, inputItemDetails.MissingHardwareMaterialsIdentifier, inputItemDetails.ImportColumns, inputItemDetails.SettingsCsv);

            var hardwareItemViewDialogFactory = new HardwareItemViewDialogFactory();

            var hardwareItemViewModelFactory = new HardwareItemViewModelFactory(inputItemDetails.BasicApplicationInfrastructure, hardwareInputItemFactory, inputItemDetails.MaterialsGroup.Hardware, inputItemDetails.MaterialsSelectorViewDialogFactories.HardwareMaterialSelectorDialogFactory, inputItemDetails.AutoCompleteItems);

            TagParser = new HardwareTagParser();
            SizeParser = new HardwareSizeParser();
            StringSerializer = new JobHardwareInputItemXmlStringSerializer(inputItemDetails.XmlGenerator);
            // A second factory, built with the same arguments as hardwareInputItemFactory above,
            // is what the host receives through JobInputItemFactory. Items it creates and items
            // made by the selectors still share the same materials store, builder and clipboard
            // helper.
            JobInputItemFactory = new HardwareJobInputItemFactory(inputItemDetails.MaterialsGroup.Hardware, hardwareItemClipboardText, edgingBackerItemInputBuilder, inputItemDetails.ReportColumns, inputItemDetails.MissingHardwareMaterialsIdentifier, inputItemDetails.ImportColumns, inputItemDetails.SettingsCsv);
            ItemAddSelector = new HardwareItemAddSelector(hardwareItemViewModelFactory, hardwareInputItemFactory);
            // Only the edit selector receives the current job.
            ItemEditSelector = new HardwaretemEditSelector(hardwareItemViewDialogFactory, hardwareItemViewModelFactory, hardwareInputItemFactory, inputItemDetails.Job);
            SelectedMaterialValidator.SetSettingsWrapper();
        }

        public string UniqueKey
        {
            get
            {
                return InputUniqueKey;
            }
        }

        public string LegacyUniqueKey
        {
            get
            {
                // Returns the localized Hardware text, the same value as Name. It can therefore
                // differ between UI languages, while UniqueKey stays fixed.
                return Resources.Hardware;
            }
        }

        public string Name 
        {
            get
            {
                return Resources.Hardware;
            }
        }
        public string ImagePath 
        {
            get
            {
                return "pack://application:,,,/Images/hardware.png";
            }
        }
        public char ShortCutKey 
        {
            get
            {
                return '3';
            }
        }
        public double DisplayIndex 
        {
            get
            {
                return 2.0;
            }
        }
    }
}
