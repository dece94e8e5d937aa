/*
 * Opens the modal window for exporting several layouts at once. Each call to Show builds a new
 * view and a new view model, and hands the view model both sheet arguments and every service this
 * class holds. The view model is set as the view's DataContext, and the window is shown modally.
 * Nothing is kept between calls except whatever state the shared services themselves hold.
 */
namespace LorlaLia.OptimizedResults.Export
{
    using System.Collections.Generic;
    using LorlaLia.Dialog.Interfaces;
    using LorlaLia.Infrastructure.Interfaces;
    using LorlaLia.Interfaces.OptimizedResults.Export;
    using LorlaLia.Metrics.Interfaces;
    using LorlaLia.Optimize.Interfaces;
    using LorlaLia.Settings.Interfaces;

    public class ExportLayoutsDialog
    {
        #region Fields

        private readonly AvailableExportFormatsFactory _availableExportFormatsFactory;
        private readonly ISelectDirectoryDialogWrapper _selectDirectoryDialogWrapper;
        private readonly ISettingsExportDiagram _settingsExportDiagram;
        private readonly INotificationDialog _notificationDialog;
        private readonly IExportAllUniqueLayoutsToDirectory _exportAllUniqueLayoutsToDirectory;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly ILorlaLiaAnalytics _lorlaLiaAnalytics;

        #endregion

        #region Constructors

        /// <summary>
        /// Holds these services only to forward them to the view model that each call to Show
        /// creates.
        /// </summary>
        public ExportLayoutsDialog(
            AvailableExportFormatsFactory availableExportFormatsFactory,
            ISelectDirectoryDialogWrapper selectDirectoryDialogWrapper,
            ISettingsExportDiagram settingsExportDiagram,
            INotificationDialog notificationDialog,
            IExportAllUniqueLayoutsToDirectory exportAllUniqueLayoutsToDirectory,
            ILorlaLiaEnvironment lorlaLiaEnvironment,
            ILorlaLiaAnalytics lorlaLiaAnalytics)
        {
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _lorlaLiaAnalytics = lorlaLiaAnalytics;
            _availableExportFormatsFactory = availableExportFormatsFactory;
            _selectDirectoryDialogWrapper = selectDirectoryDialogWrapper;
            _settingsExportDiagram = settingsExportDiagram;
            _notificationDialog = notificationDialog;
            _exportAllUniqueLayoutsToDirectory = exportAllUniqueLayoutsToDirectory;
        }

        #endregion

        public void Show(
            IUniqueOptimizedSheet currentUniqueOptimizedSheet,
            IEnumerable<IUniqueOptimizedSheet> allUniqueOptimizedSheets)
        {
            var view = new ExportLayoutsView();
            // A new view model is created per call, so selections made in an earlier opening of
            // the window do not carry over through this class; it gets both the full set of sheets
            // and the current one.
            var viewModel = new ExportLayoutsViewModel(
                allUniqueOptimizedSheets,
                currentUniqueOptimizedSheet,
                _availableExportFormatsFactory,
                _selectDirectoryDialogWrapper,
                _settingsExportDiagram,
                _notificationDialog,
                _exportAllUniqueLayoutsToDirectory,
                _lorlaLiaEnvironment,
                _lorlaLiaAnalytics);
            // Setting DataContext before the window opens lets the WPF bindings in the view
            // resolve against this view model from the first render.
            view.DataContext = viewModel;
            // ShowDialogModal is called after the view model is attached, so the window opens with
            // its data already in place; Show does not return until that window closes.
            view.ShowDialogModal();
        }
    }
}
