/*
 * Registers the panel as a job input type with the host through MEF, building every helper the
 * type needs from the host's shared IInputItemDetails: the panel factory with its material
 * builder, clipboard text and sheet services, the view-model factory with its prompts and the
 * panel defaults dialog, and the add and edit selectors. The binding rules of the panel dialog get
 * their settings here too. The remaining properties are the fixed key and display settings that
 * the host reads.
 */
using System.ComponentModel.Composition;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.InputItems.Plugins.Panel.Validators;
using LorlaLia.Languages.Properties;
using LorlaLia.Presentation.Settings;

namespace LorlaLia.InputItems.Plugins.Panel
{
    [Export(typeof(IJobInputItemDetails))]
    public class PanelInputItemDetails : IJobInputItemDetails
    {
        /// <summary>
        /// The same string is every panel's InputItemTypeIdentifier and the first cell of its
        /// clipboard and CSV rows.
        /// </summary>
        public const string InputUniqueKey = "Input Panel";

        [ImportingConstructor]
        public PanelInputItemDetails(IInputItemDetails inputItemDetails)
        {
            var infrastructure = inputItemDetails.BasicApplicationInfrastructure;
            var sheetServicesFactory = new SheetServicesFactory(inputItemDetails.LorlaLiaEnvironment);
            var generatedMaterialBuilder = new GeneratedMaterialBuilder(inputItemDetails.GeneratedItemFactories.GeneratedPanelItemFactory, inputItemDetails.GeneratedItemsFactory);
            var clipboardText = new PanelItemClipboardText(InputUniqueKey, inputItemDetails.ConvertMeasurementToText);
            var panelJobInputItemFactory = new PanelJobInputItemFactory(inputItemDetails.MaterialsGroup.Sheets, generatedMaterialBuilder, clipboardText,
                infrastructure.SettingsLocalization, inputItemDetails.ConvertMeasurementToText, inputItemDetails.MaterialsGroup.Edging, infrastructure.SettingsOptimizer,
                inputItemDetails.ReportColumns, inputItemDetails.MissingEdgingMaterialsIdentifier, inputItemDetails.MissingSheetMaterialsIdentifier,
                inputItemDetails.ConvertTextToMeasurement, inputItemDetails.InputItemPanelSettings, inputItemDetails.ImportColumns,
                inputItemDetails.MaterialValueCalculator, inputItemDetails.SettingsInputItems, inputItemDetails.SettingsCsv, sheetServicesFactory);
            var panelItemViewModelFactory = new PanelItemViewModelFactory(infrastructure, panelJobInputItemFactory, inputItemDetails.MaterialsGroup,
                inputItemDetails.MaterialsSelectorViewDialogFactories.SheetMaterialSelectorViewDialogFactory,
                inputItemDetails.MaterialsSelectorViewDialogFactories.EdgingMaterialSelectorViewDialogFactory, inputItemDetails.ConvertMeasurementToText,
                inputItemDetails.EdgingMaterialsWithNoneFactory, inputItemDetails.AutoCompleteItems,
                new PanelItemDefaultsViewModelFactory(inputItemDetails.InputItemPanelSettings, infrastructure.SettingsMiscWrapper, inputItemDetails.LorlaLiaEnvironment, inputItemDetails.WebBrowserService),
                inputItemDetails.InputItemPanelSettings, inputItemDetails.LorlaLiaEnvironment, inputItemDetails.PanelPreviewGroovingRenderer, inputItemDetails.PanelPreviewHolesRenderer,
                new GroovingInputPromptFactory(infrastructure.SettingsOptimizer, inputItemDetails.OptimizationSettingsGroovingSelectorFactory, inputItemDetails.ConvertMeasurementToText),
                inputItemDetails.NotificationDialog,
                new HolesInputPromptFactory(infrastructure.SettingsOptimizer, inputItemDetails.OptimizationSettingsHolesSelectorFactory, inputItemDetails.ConvertMeasurementToText),
                inputItemDetails.ExceptionHandler);

            TagParser = new PanelTagParser();
            SizeParser = new PanelSizeParser();
            StringSerializer = new JobPanelInputItemXmlStringSerializer(inputItemDetails.XmlGenerator);
            JobInputItemFactory = panelJobInputItemFactory;
            ItemAddSelector = new PanelItemAddSelector(panelItemViewModelFactory, panelJobInputItemFactory);
            ItemEditSelector = new PaneltemEditSelector(panelItemViewModelFactory, panelJobInputItemFactory);

            SelectedMaterialValidator.SetSettingsWrapper();
            PanelItemWidthValidator.SetSettingsWrapper(infrastructure.SettingsOptimizer, inputItemDetails.InputItemPanelSettings,
                new PanelDimensionValidator(sheetServicesFactory, inputItemDetails.MaterialValueCalculator), inputItemDetails.MaterialValueCalculator);
        }

        public string UniqueKey
        {
            get { return InputUniqueKey; }
        }

        /// <summary>
        /// Old job files name no type for their panels; the job reader then asks for this key.
        /// </summary>
        public string LegacyUniqueKey
        {
            get { return "OpenFootage"; }
        }

        public string Name
        {
            get { return Resources.Panel; }
        }

        public string ImagePath
        {
            get { return "pack://application:,,,/Images/panel.png"; }
        }

        public char ShortCutKey
        {
            get { return '1'; }
        }

        public double DisplayIndex
        {
            get { return 0; }
        }

        public IJobInputItemFactory JobInputItemFactory { get; private set; }
        public IInputItemAddSelector ItemAddSelector { get; private set; }
        public IInputItemEditSelector ItemEditSelector { get; private set; }
        public IJobInputItemStringSerializer StringSerializer { get; private set; }
        public ITagParser TagParser { get; private set; }
        public ISizeParser SizeParser { get; private set; }
    }
}
