/*
 * Builds the view models for panel input items and opens their WPF dialogs.
 * CreateJobItemViewDialog is the main entry point: it puts a copy of the item into a modal
 * PanelItemView and returns the view model, so the caller can read IsSaved and the edited item.
 * The advanced and material-tag dialogs look up the open PanelItemView and pass it to
 * ShowDialogModal. This means they can only be opened while that window is showing. Preview and
 * edging view models open no window, and they use the event aggregator the caller passes in. The
 * dialogs use the application-wide aggregator taken in the constructor.
 */
using LorlaLia.Handlers;
using LorlaLia.InputItems.Plugins.Panel.UserControls;
using LorlaLia.OptimizationRender.Interfaces;
using JetBrains.Annotations;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Infrastrucutre.Xaml.Interfaces.AutoComplete;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Materials.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Presentation.Settings;
using LorlaLia.Services.Interfaces;
using LorlaLia.Settings.Interfaces;
using Microsoft.Practices.Prism.Events;
using System.Windows;
using System.Linq;
using Application = System.Windows.Application;

namespace LorlaLia.InputItems.Plugins.Panel
{
    public class PanelItemViewModelFactory : IPanelItemViewModelFactory
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IMaterials<IEdgingMaterial> _edgingMaterials;
        private readonly IMaterials<ISheetMaterial> _sheetMaterials;
        private readonly IJobInputItemFactory _panelJobInputItemFactory;
        private readonly ISheetMaterialSelectorViewDialogFactory _sheetMaterialSelectorViewDialogFactory;
        private readonly IEdgingMaterialSelectorViewDialogFactory _edgingMaterialSelectorViewDialogFactory;
        private readonly IConvertMeasurementToText _convertMeasurementToText;
        private readonly IEdgingMaterialsWithNoneFactory _edgingMaterialsWithNoneFactory;
        private readonly IAutoCompleteItems _autoCompleteItems;
        private readonly IInputItemPanelSettings _settingsPanel;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly IPanelPreviewGroovingRenderer _panelPreviewGroovingRenderer;
        private readonly IPanelPreviewHoleRenderer _panelPreviewHoleRenderer;
        private readonly PanelItemDefaultsViewModelFactory _panelItemDefaultsViewModelFactory;
        private readonly GroovingInputPromptFactory _groovingInputPromptFactory;
        private readonly HolesInputPromptFactory _holesInputPromptFactory;
        private readonly IExceptionHandler _exceptionHandler;

        /// <summary>
        /// From the materials group only the Edging and Sheets collections are kept, and from the
        /// infrastructure only its EventAggregator, so later changes to which collection the group
        /// exposes are not seen here.
        /// </summary>
        public PanelItemViewModelFactory(
            [NotNull] IBasicApplicationInfrastructure basicApplicationInfrastructure,
            [NotNull] IJobInputItemFactory panelJobInputItemFactory,
            [NotNull] IMaterialsGroup materialsGroup,
            [NotNull] ISheetMaterialSelectorViewDialogFactory sheetMaterialSelectorViewDialogFactory,
            [NotNull] IEdgingMaterialSelectorViewDialogFactory edgingMaterialSelectorViewDialogFactory,
            [NotNull] IConvertMeasurementToText convertMeasurementToText,
            [NotNull] IEdgingMaterialsWithNoneFactory edgingMaterialsWithNoneFactory,
            [NotNull] IAutoCompleteItems autoCompleteItems,
            [NotNull] PanelItemDefaultsViewModelFactory panelItemDefaultsViewModelFactory,
            [NotNull] IInputItemPanelSettings settingsPanel,
            [NotNull] ILorlaLiaEnvironment lorlaLiaEnvironment,
            [NotNull] IPanelPreviewGroovingRenderer panelPreviewGroovingRenderer,
            [NotNull] IPanelPreviewHoleRenderer panelPreviewHoleRenderer,
            [NotNull] GroovingInputPromptFactory groovingInputPromptFactory,
            [NotNull] INotificationDialog notificationDialog,
            [NotNull] HolesInputPromptFactory holesInputPromptFactory,
            [NotNull] IExceptionHandler exceptionHandler)
        {
            _holesInputPromptFactory = holesInputPromptFactory;
            _exceptionHandler = exceptionHandler;
            _groovingInputPromptFactory = groovingInputPromptFactory;
            _panelPreviewHoleRenderer = panelPreviewHoleRenderer;
            _panelPreviewGroovingRenderer = panelPreviewGroovingRenderer;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _settingsPanel = settingsPanel;
            _panelItemDefaultsViewModelFactory = panelItemDefaultsViewModelFactory;
            _eventAggregator = basicApplicationInfrastructure.EventAggregator;
            _edgingMaterials = materialsGroup.Edging;
            _sheetMaterials = materialsGroup.Sheets;
            _panelJobInputItemFactory = panelJobInputItemFactory;
            _sheetMaterialSelectorViewDialogFactory = sheetMaterialSelectorViewDialogFactory;
            _edgingMaterialSelectorViewDialogFactory = edgingMaterialSelectorViewDialogFactory;
            _convertMeasurementToText = convertMeasurementToText;
            _edgingMaterialsWithNoneFactory = edgingMaterialsWithNoneFactory;
            _autoCompleteItems = autoCompleteItems;
        }

        /// <summary>
        /// The view model is given what CopyExisting returns, not the passed item. The caller reads
        /// the edited item back from vm.PanelInputItem rather than from its own argument.
        /// </summary>
        public PanelItemViewModel CreateJobItemViewDialog(PanelInputItem panelInputItem)
        {
            // Passing this gives the view model a reference to this factory and its other Create
            // methods.
            var vm = new PanelItemViewModel((PanelInputItem) _panelJobInputItemFactory.CopyExisting(panelInputItem),
                _sheetMaterials,
                this,
                _sheetMaterialSelectorViewDialogFactory,
                _edgingMaterialsWithNoneFactory,
                _autoCompleteItems,
                _settingsPanel,
                _lorlaLiaEnvironment,
                _edgingMaterials,
                _groovingInputPromptFactory,
                _holesInputPromptFactory,
                _eventAggregator);

            var panelItemView = new PanelItemView
            {
                DataContext = vm
            };

            // Callers take the outcome from the returned view model's IsSaved right after this
            // method, not from any result of this call.
            panelItemView.ShowDialogModal();

            return vm;
        }

        public PanelItemAdvancedViewModel CreateAdvancedJobItemViewDialog(PanelInputItem panelInputItem)
        {
            // Unlike the main dialog, this view model receives the item itself rather than a copy,
            // so any change it makes lands on the item already open in the main dialog.
            var panelItemAdvancedViewModel = new PanelItemAdvancedViewModel(panelInputItem, _autoCompleteItems, _eventAggregator,this);

            var panelItemAdvancedView = new PanelItemAdvancedView {DataContext = panelItemAdvancedViewModel};

            // First() throws InvalidOperationException when no PanelItemView is open, so this must
            // be called from within the main panel dialog; that window is passed to
            // ShowDialogModal.
            var dialogResult = panelItemAdvancedView.ShowDialogModal(Application.Current.Windows.OfType<PanelItemView>().First());
            return panelItemAdvancedViewModel;
        }

        public PanelMaterialTagsViewModel CreateMaterialTagsViewDialog(PanelInputItem panelInputItem)
        {
            var panelMaterialTagsViewModel = new PanelMaterialTagsViewModel(panelInputItem, _autoCompleteItems);

            var panelMaterialTagsView = new PanelMaterialTagsView
            {
                DataContext = panelMaterialTagsViewModel
            };
            // Same window lookup as the advanced dialog, with the same need for an open
            // PanelItemView.
            var dialogResult = panelMaterialTagsView.ShowDialogModal(Application.Current.Windows.OfType<PanelItemView>().First());
            return panelMaterialTagsViewModel;
        }

        public void ShowDialog()
        {
           _panelItemDefaultsViewModelFactory.ShowDialog();
        }

        /// <summary>
        /// The caller's event aggregator is used here instead of the injected one, so the caller
        /// decides which aggregator the preview is wired to.
        /// </summary>
        public PanelPreviewViewModel CreatePanelItemPreviewViewModel(PanelInputItem panelInputItem,IEventAggregator eventAggregator)
        {
            return new PanelPreviewViewModel(panelInputItem, _edgingMaterials, eventAggregator,_convertMeasurementToText,_panelPreviewGroovingRenderer,_panelPreviewHoleRenderer,_exceptionHandler);
        }

        public PanelItemEdgingViewModel CreatePanelItemEdgingViewModel(PanelInputItem panelInputItem, IEventAggregator eventAggregator)
        {
            // Built like the preview, with the caller's event aggregator, plus the edging material
            // selector dialog factory.
            return new PanelItemEdgingViewModel(panelInputItem, _edgingMaterials, eventAggregator,_edgingMaterialSelectorViewDialogFactory);
        }
    }
}
