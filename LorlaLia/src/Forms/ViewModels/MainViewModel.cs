/*
 * Acts as the main window's view model for a sheet-cutting job: it exposes menu commands, opens
 * dialogs and routes work to one shared job object and the optimize controller. Open, recent-file
 * and import commands first ask whether to save a dirty job, then load into the same job instance.
 * After a load they publish events so other views refresh their stats and the optimized results.
 * Settings changes for theme, language and units write to the shared settings, reload the main
 * form and ask the diagram to redraw. The update agent's events and the job's IsDirty changes keep
 * command availability and the window title current.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Web;
using System.Windows;
using System.Windows.Forms;
using LorlaLia.EventAgregator;
using LorlaLia.Forms.Views;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Commands;
using LorlaLiaDL;
using Microsoft.Practices.Composite.Regions;
using LorlaLiaSettings;
using MessageBox = System.Windows.MessageBox;
using Application = System.Windows.Application;
using LorlaLiaDL.Interfaces;
using LorlaLiaDL.Repositories.Job;
using LorlaLiaDL.Import.Job;
using LorlaLiaDL.Export.Job;
using LorlaLiaSecurity;
using LorlaLia.Updates;

namespace LorlaLia.Forms.ViewModels
{
    public class MainViewModel : ViewModelBase
    {
        #region Variables And Properties
        /// <summary>
        /// The tab that the add-piece and optimize commands switch to before they publish their
        /// events, so that tab is showing when the event is handled.
        /// </summary>
        private const int PieceTabIndex = 1;

        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// The one job every command works on. It is never replaced: new, open and import change it
        /// in place through MakeBlankData, Load or the importer, so each dialog given it sees the
        /// same object.
        /// </summary>
        private readonly IJob _currentJob;
        /// <summary>
        /// Backing field for TabIndex. Write through the property so the change notification fires.
        /// </summary>
        private int _tabIndex;
        private OptimizeController _controller;

        private JobDetailsViewModel _jobDetails;
        private PiecesViewModel _piecesGrid;
        private OptimizedResultsViewModel _optimizedResults;
        private SummarizedResultsViewModel _summarizedResults;
        /// <summary>
        /// Holds either a full path chosen in a dialog or the NewJob resource text set by the
        /// new-job command. Save uses File.Exists on it to choose between saving in place and Save
        /// As.
        /// </summary>
        private string _currentFileName;
        private UpdateAgent _UpdateAgent;
        /// <summary>
        /// Set to true by SaveJob once the job has been written.
        /// </summary>
        private bool _lastSaveSucceeded;

        public DelegateCommand<object> FileNewCommand { get; private set; }
        public DelegateCommand<object> FileOpenCommand { get; private set; }
        public DelegateCommand<object> FileSaveCommand { get; private set; }
        public DelegateCommand<object> FileSaveAsCommand { get; private set; }
        public DelegateCommand<object> FilePrintReportCommand { get; private set; }
        public DelegateCommand<object> FilePrintLabelCommand { get; private set; }
        public DelegateCommand<object> FilePrintBatchReportCommand { get; private set; }
        public DelegateCommand<object> FilePrintBatchLabelCommand { get; private set; }
        public DelegateCommand<object> FileExportCSVCommand { get; private set; }
        public DelegateCommand<object> FileImportCSVCommand { get; private set; }
        public DelegateCommand<object> FileImportLorlaLia1Command { get; private set; }
        public DelegateCommand<object> FileRecentFileCommand { get; private set; }

        public DelegateCommand<object> EditPieceAddCommand { get; private set; }
        public DelegateCommand<object> EditPiecesOptimizeCommand { get; private set; }
        public DelegateCommand<object> FileExitCommand { get; private set; }

        public DelegateCommand<object> ToolsEdgingMaterialsCommand { get; private set; }
        public DelegateCommand<object> ToolsSheetMaterialsCommand { get; private set; }
        public DelegateCommand<object> SwitchThemeCommand { get; private set; }
        public DelegateCommand<object> ToolsOptionsCommand { get; private set; }

        public DelegateCommand<object> ToolsLanguageCommand { get; private set; }
        public DelegateCommand<object> ToolsMeasurementCommand { get; private set; }

        public DelegateCommand<object> HelpAboutCommand { get; private set; }
        public DelegateCommand<object> HelpOnlineTutorialsCommand { get; private set; }
        public DelegateCommand<object> HelpGetRegistrationCodeCommand { get; private set; }
        public DelegateCommand<object> HelpSendFeedbackCommand { get; private set; }
        public DelegateCommand<object> HelpResetRegistrationCommand { get; private set; }
        public DelegateCommand<object> GotoUpdateWebsiteCommand { get; private set; }
        public DelegateCommand<object> CheckForUpdateCommand { get; private set; }
        public DelegateCommand<object> GotoRegistrationWebsiteCommand { get; private set; }


        /// <summary>
        /// True only when all three checks hold. For example, a timed licence with 3 days left that
        /// has not yet been checked in this run gives true, while 6 days left gives false. The flag
        /// on App is not changed here.
        /// </summary>
        public bool ShowLicenseExpiryWarning
        {
            get
            {
                return Security.GetInstance().IsTimedLicense() && !((App)App.Current).CheckedForImpendingLicenseExpiry && Security.GetInstance().DaysRemaining() <= 5;
            }
        }

        /// <summary>
        /// Puts the current DaysRemaining value into the localized message format, so the number is
        /// read fresh each time the binding asks.
        /// </summary>
        public string LicenseExpiryWarning
        {
            get { return string.Format(LorlaLia.Properties.Resources.YourLicenseWillExpireInXDaysWouldYouLikeToGetANewOneNow, Security.GetInstance().DaysRemaining()); }
        }

        public UpdateAgent UpdateAgent
        {
            get { return _UpdateAgent; }
        }

        /// <summary>
        /// Collapses the recent-files menu while the list is empty. SetLorlaLiaSettingsRecentFile
        /// raises the change after it edits the list.
        /// </summary>
        public Visibility RecentFileListVisibility
        {
            get
            {
                return LorlaLiaSettings.Settings.RecentFiles.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public SummarizedResultsViewModel SummarizedResultsViewModel
        {
            get { return _summarizedResults; }
            private set { _summarizedResults = value; }
        }
        public OptimizedResultsViewModel OptimizedResultsViewModel
        {
            get { return _optimizedResults; }
            private set { _optimizedResults = value; }
        }

        public PiecesViewModel PiecesViewModel
        {
            get { return _piecesGrid; }
            private set { _piecesGrid = value; }
        }

        public JobDetailsViewModel JobDetailsViewModel
        {
            get { return _jobDetails; }
            private set { _jobDetails = value; }
        }

        /// <summary>
        /// Built from the release label, the product version, an asterisk when the job is dirty,
        /// the file name part of _currentFileName and the legend. For a dirty job saved as
        /// kitchen.mcdoc the middle reads " - *kitchen.mcdoc". _currentJob_PropertyChanged
        /// refreshes it when IsDirty changes.
        /// </summary>
        public string ProgramTitle
        {
            get
            {
                return LorlaLia.Properties.Resources.LorlaLiaRelease + System.Windows.Forms.Application.ProductVersion.ToString() + " - " + (_currentJob.IsDirty ? "*" : "") + Path.GetFileName(_currentFileName) + LorlaLia.Properties.Resources.Legend;
            }
        }

        public int TabIndex
        {
            get { return _tabIndex; }
            // Raises TabIndex only when the value actually changes, so setting the current tab
            // again does nothing.
            set
            {
                if (_tabIndex != value)
                {
                    _tabIndex = value;
                    OnPropertyChanged("TabIndex");
                }
            }
        }
        #endregion

        #region Can Execute Methods
        private bool CanExecute_FileNewCommand(object o)
        {
            return true;
        }

        /// <summary>
        /// Prism's DelegateCommand does not re-query this by itself. The update handlers and
        /// Execute_CheckForUpdateCommand call RaiseCanExecuteChanged so the button follows
        /// IsUpdateAvailable.
        /// </summary>
        private bool CanExecute_GotoUpdateWebsiteCommand(object o)
        {
            return UpdateAgent.IsUpdateAvailable;
        }

        /// <summary>
        /// Disables the check command while a check runs. It is re-evaluated only when
        /// RaiseCanExecuteChanged is called.
        /// </summary>
        private bool CanExecute_CheckForUpdateCommand(object o)
        {
            return !UpdateAgent.IsCheckingForUpdates;
        }

        private bool CanExecute_FileOpenCommand(object o)
        {
            return true;
        }

        private bool CanExecute_FileSaveCommand(object o)
        {
            return true;
        }

        private bool CanExecute_FileSaveAsCommand(object o)
        {
            return true;
        }

        private bool CanExecute_FilePrintReportCommand(object o)
        {
            return true;
        }

        private bool CanExecute_FilePrintLabelCommand(object o)
        {
            return true;
        }

        private bool CanExecute_FilePrintBatchReportCommand(object o)
        {
            return true;
        }

        private bool CanExecute_FilePrintBatchLabelCommand(object o)
        {
            return true;
        }

        private bool CanExecute_FileExportCSVCommand(object o)
        {
            return true;
        }

        private bool CanExecute_FileImportCSVCommand(object o)
        {
            return true;
        }

        private bool CanExecute_FileImportLorlaLia1Command(object o)
        {
            return true;
        }

        private bool CanExecute_FileRecentFileCommand(object o)
        {
            return true;
        }

        private bool CanExecute_EditPieceAddCommand(object o)
        {
            return true;
        }

        /// <summary>
        /// Optimizing needs at least one piece. Because the count is read only when the command is
        /// re-queried, Execute_IsOptimizedDirty exists to raise the change.
        /// </summary>
        private bool CanExecute_EditPiecesOptimizeCommand(object o)
        {
            return _currentJob.Pieces.Count > 0;
        }

        private bool CanExecute_FileExitCommand(object o)
        {
            return true;
        }

        private bool CanExecute_ToolsEdgingMaterialsCommand(object o)
        {
            return true;
        }

        private bool CanExecute_ToolsSheetMaterialsCommand(object o)
        {
            return true;
        }

        private bool CanExecute_SwitchThemeCommand(object o)
        {
            return true;
        }

        private bool CanExecute_ToolsOptionsCommand(object o)
        {
            return true;
        }

        private bool CanExecute_ToolsLanguageCommand(object o)
        {
            return true;
        }

        private bool CanExecute_ToolsMeasurementCommand(object o)
        {
            return true;
        }

        private bool CanExecute_HelpResetRegistrationCommand(object o)
        {
            return true;
        }

        private bool CanExecute_HelpAboutCommand(object o)
        {
            return true;
        }

        private bool CanExecute_HelpOnlineTutorialsCommand(object o)
        {
            return true;
        }

        private bool CanExecute_HelpGetRegistrationCodeCommand(object o)
        {
            return true;
        }

        private bool CanExecute_HelpSendFeedbackCommand(object o)
        {
            return true;
        }

        private bool CanExecute_GotoRegistrationWebsiteCommand(object o)
        {
            return true;
        }
        #endregion

        #region Execution Methods
        private void Execute_HelpGetRegistrationCodeCommand(object o)
        {
            RegisterView registerForm = new RegisterView() { DataContext = new RegisterViewModel() };
            registerForm.ShowDialog();
        }

        /// <summary>
        /// Starts a check through the agent with true passed, then re-queries both update commands
        /// so the check button reflects IsCheckingForUpdates at once. The completion handler
        /// re-queries them again when the check ends.
        /// </summary>
        private void Execute_CheckForUpdateCommand(object o)
        {
            _UpdateAgent.CheckForUpdates(true);
            GotoUpdateWebsiteCommand.RaiseCanExecuteChanged();
            CheckForUpdateCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Uses the configured update URL only when it parses as an absolute URI. A null, relative
        /// or malformed setting falls back to the fixed download page. The address then opens
        /// through the shell, which hands it to the default browser.
        /// </summary>
        private void Execute_GotoUpdateWebsiteCommand(object o)
        {
            Uri websiteURL;
            if (!Uri.TryCreate(LorlaLiaSettings.Settings.UpdateURL, UriKind.Absolute, out websiteURL))
                websiteURL = new Uri("http://www.maxcutpro.com/download.aspx?s=1");
            Process.Start(new ProcessStartInfo(websiteURL.AbsoluteUri));

        }

        /// <summary>
        /// Stops if the user cancels the unsaved-changes prompt. Otherwise it blanks the job in
        /// place, refreshes the input stats and runs the controller on the empty input. An
        /// optimizer failure is only reported and does not stop the reset.
        /// </summary>
        private void Execute_FileNewCommand(object o)
        {
            if (!CheckForCurrentFileChanges())
            {
                //Cancelled, we stop execution
                return;
            }
            //Eliminamos el job y creamos uno nuevo
            _currentJob.MakeBlankData();

            _eventAggregator.GetEvent<UpdateInputStatsEvent>().Publish(null);
            try
            {
                _controller.Optimize_Input_Pieces();
            }
            catch (Exception ex)
            {
                MessageBox.Show(LorlaLia.Properties.Resources.ErrorOptimizing + ": " + ex.Message, LorlaLia.Properties.Resources.ErrorOptimizing, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            // This resource text is not an existing file, so the next Save finds File.Exists false
            // and goes through Save As.
            _currentFileName = LorlaLia.Properties.Resources.NewJob;

            _currentJob.IsOptimizationDirty = true;

            // Marks the blank job as needing optimization before publishing, so listeners that
            // read the flag see the new state.
            _eventAggregator.GetEvent<UpdateOptimizedCommandEvent>().Publish(null);
        }

        /// <summary>
        /// Asks for a .mcdoc target that starts in the last open/save folder. Cancelling leaves the
        /// file name and settings unchanged. On OK it records the chosen path and folder, then
        /// writes through SaveJob.
        /// </summary>
        private void SaveJobAs(object o)
        {
            string fileName = _currentFileName ?? "";
            if (fileName.Trim() == "")
                fileName = LorlaLia.Properties.Resources.NewJob;
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = LorlaLia.Properties.Resources.LorlaLiaDocuments + @" (*.mcdoc)|*.mcdoc";
            saveFileDialog.DefaultExt = ".mcdoc";
            saveFileDialog.FileName = Path.GetFileName(fileName);
            saveFileDialog.InitialDirectory = LorlaLiaSettings.Settings.LastOpenSavePath;

            if (saveFileDialog.ShowDialog() != DialogResult.OK) return;

            _currentFileName = saveFileDialog.FileName;
            LorlaLiaSettings.Settings.LastOpenSavePath = Path.GetDirectoryName(_currentFileName);

            SaveJob();
        }
        /// <summary>
        /// Saves in place only when _currentFileName names an existing file. A new job, whose name
        /// is the NewJob text, or a file deleted since it was opened goes through Save As instead.
        /// </summary>
        private void Execute_SaveJobCommand(object o)
        {
            if ((!File.Exists(_currentFileName)) || (_currentFileName == ""))
            {
                //Es un nuevo job - necesitamos hacer save as
                SaveJobAs(o);
            }
            else
            {
                SaveJob();
            }
        }

        /// <summary>
        /// Writes the current job's pieces to a CSV file the user picks. The overwrite prompt comes
        /// from the dialog. The last folder and file name are stored before writing, so they are
        /// kept even when the export fails. Any writer or exporter error is shown and swallowed.
        /// </summary>
        private void Execute_ExportCSV(object o)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = LorlaLia.Properties.Resources.CSVFile + @" (*.csv)|*.csv";
            saveFileDialog.DefaultExt = ".csv";
            saveFileDialog.InitialDirectory = LorlaLiaSettings.Settings.LastPieceImportExportPath;
            saveFileDialog.FileName = LorlaLiaSettings.Settings.LastPieceImportExportFileName;
            saveFileDialog.OverwritePrompt = true;

            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return;

            LorlaLiaSettings.Settings.LastPieceImportExportPath = Path.GetDirectoryName(saveFileDialog.FileName);
            LorlaLiaSettings.Settings.LastPieceImportExportFileName = Path.GetFileName(saveFileDialog.FileName);
            try
            {
                // The quote character is a double quote and the separator is a comma. The two
                // boolean arguments are passed as they are to the writer.
                CsvPiecesWriter writer = new CsvPiecesWriter(saveFileDialog.FileName, true, true, '"', ',');
                PiecesExporter exporter = new PiecesExporter(_currentJob, writer);
                exporter.Export();
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show(ex.Message, LorlaLia.Properties.Resources.ExportError, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Handler that only re-queries the optimize command, whose availability depends on the
        /// piece count.
        /// </summary>
        private void Execute_IsOptimizedDirty(object o)
        {
            EditPiecesOptimizeCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Order matters: first the unsaved-changes prompt, then the file dialog, and only after OK
        /// are the pieces cleared and the file name and last path recorded. Cancelling at either
        /// step leaves the job untouched.
        /// </summary>
        private void Execute_OpenJobCommand(object o)
        {
            if (!CheckForCurrentFileChanges())
            {
                //Cancelled, we stop execution
                return;
            }

            OpenFileDialog dlg = new OpenFileDialog();

            dlg.Filter = LorlaLia.Properties.Resources.LorlaLiaDocuments + @" (*.mcdoc)|*.mcdoc";
            dlg.DefaultExt = ".mcdoc";

            dlg.InitialDirectory = LorlaLiaSettings.Settings.LastOpenSavePath;

            dlg.FileName = LorlaLiaSettings.Settings.LastOpenSaveFileName;

            dlg.Multiselect = false;
            dlg.CheckFileExists = true;

            if (dlg.ShowDialog() != DialogResult.OK)
            {
                //Cancelled, we stop execution
                return;
            }
            // Pieces are cleared before loading into the same job instance. Any failure inside
            // OpenJob is reported there.
            _currentJob.Pieces.Clear();
            _currentFileName = dlg.FileName;

            LorlaLiaSettings.Settings.LastOpenSavePath = Path.GetDirectoryName(_currentFileName);
            LorlaLiaSettings.Settings.LastOpenSaveFileName = Path.GetFileName(_currentFileName);

            OpenJob();
        }

        /// <summary>
        /// Reads pieces from a CSV file into the current job. Unlike open, it does not ask about
        /// unsaved changes and does not change _currentFileName. Import, the missing-material
        /// dialog and the completion message all sit in one try, so an error at any point shows the
        /// import error instead.
        /// </summary>
        private void Execute_ImportCSV(object o)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = LorlaLia.Properties.Resources.CSVFile + @" (*.csv)|*.csv";
            openFileDialog.DefaultExt = ".csv";
            openFileDialog.InitialDirectory = LorlaLiaSettings.Settings.LastPieceImportExportPath;
            openFileDialog.FileName = LorlaLiaSettings.Settings.LastPieceImportExportFileName;
            openFileDialog.Multiselect = false;
            openFileDialog.CheckFileExists = true;

            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                //Cancelled, we stop execution
                return;
            }
            LorlaLiaSettings.Settings.LastPieceImportExportFileName = Path.GetFileName(openFileDialog.FileName);
            LorlaLiaSettings.Settings.LastPieceImportExportPath = Path.GetDirectoryName(openFileDialog.FileName);

            try
            {
                Dictionary<string, string> missingMaterials;
                Dictionary<string, string> missingEdgeMaterials;
                CsvPiecesSource source = new CsvPiecesSource(openFileDialog.FileName);
                PiecesImporter importer = new PiecesImporter(_currentJob, source);

                // The importer fills two dictionaries for piece materials and edge materials it
                // could not match. Either one being non-empty opens the replacement dialog.
                importer.Import(out missingMaterials, out missingEdgeMaterials);

                //we see check if there are any pieces with missing materials. If there are - we show the window to replace their masses or cancel interrupting the process
                if (missingMaterials.Count + missingEdgeMaterials.Count > 0)
                {
                    var view = new MissingMaterialMassChangerView();
                    view.DataContext = new MissingMaterialMassChangerViewModel(_currentJob, missingMaterials, missingEdgeMaterials);
                    view.ShowDialog();
                }

                // Shown after the dialog closes, whatever the user chose in it. Stats are
                // refreshed last so they count the imported pieces.
                MessageBoxResult result = MessageBox.Show(LorlaLia.Properties.Resources.ImportCompleted, LorlaLia.Properties.Resources.ImportCSV, MessageBoxButton.OK, MessageBoxImage.Information);

                _eventAggregator.GetEvent<UpdateInputStatsEvent>().Publish(null);
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show(ex.Message, LorlaLia.Properties.Resources.ImportError, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Same flow as opening a .mcdoc, except that the dialog filters *.mcpro files and loading
        /// goes through OpenJobLorlaLia1.
        /// </summary>
        private void Execute_ImportLorlaLia1(object o)
        {
            if (!CheckForCurrentFileChanges())
            {
                //Cancelled, we stop execution
                return;
            }

            OpenFileDialog dlg = new OpenFileDialog();

            dlg.Filter = LorlaLia.Properties.Resources.LorlaLiaDocuments + @" (*.mcpro)|*.mcpro";
            dlg.DefaultExt = ".mcdoc";

            dlg.InitialDirectory = LorlaLiaSettings.Settings.LastOpenSavePath;

            dlg.FileName = LorlaLiaSettings.Settings.LastOpenSaveFileName;

            dlg.Multiselect = false;
            dlg.CheckFileExists = true;

            if (dlg.ShowDialog() != DialogResult.OK)
            {
                //Cancelled, we stop execution
                return;
            }

            _currentJob.Pieces.Clear();
            _currentFileName = dlg.FileName;

            LorlaLiaSettings.Settings.LastOpenSavePath = Path.GetDirectoryName(_currentFileName);
            LorlaLiaSettings.Settings.LastOpenSaveFileName = Path.GetFileName(_currentFileName);

            OpenJobLorlaLia1();
        }

        private void Execute_FileExitCommand(object o)
        {
            Application.Current.MainWindow.Close();
        }

        /// <summary>
        /// The command parameter is the recent file's path and must not be null, since ToString is
        /// called on it. A path that no longer exists gets an error message and leaves the current
        /// job and file name unchanged.
        /// </summary>
        private void Execute_FileRecentFileCommand(object parameter)
        {
            if (!CheckForCurrentFileChanges())
            {
                //Cancelled, we stop execution
                return;
            }

            FileInfo fileInfo = new FileInfo(parameter.ToString());

            if (!fileInfo.Exists)
            {
                MessageBoxResult result = MessageBox.Show(LorlaLia.Properties.Resources.TheFile + @" """ + parameter.ToString() + @""" " + LorlaLia.Properties.Resources.NoLongerExists, LorlaLia.Properties.Resources.ErrorOpening, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            _currentFileName = parameter.ToString();

            OpenJob();
        }

        /// <summary>
        /// Switches to the pieces tab first, then publishes a null add event for the listener to
        /// act on.
        /// </summary>
        private void Execute_AddPiece(object o)
        {
            TabIndex = PieceTabIndex;
            _eventAggregator.GetEvent<InputPieceAddEvent>().Publish(null);
        }

        /// <summary>
        /// Passes true in the rerun event. Job loads publish the same event with false.
        /// </summary>
        private void Execute_OptimizePieces(object o)
        {
            TabIndex = PieceTabIndex;
            _eventAggregator.GetEvent<OptimizerReRunEvent>().Publish(true);
        }

        /// <summary>
        /// Opens the options dialog on a chosen tab. The plain options command below uses the view
        /// model's default tab.
        /// </summary>
        private void executeToolsEdit(LorlaLia.Enums.OptionsTab tab)
        {
            OptionsView optionsView = new OptionsView();
            optionsView.DataContext = new OptionsViewModel(tab);
            optionsView.ShowDialog();
        }

        private void Execute_ToolsEdgingMaterialsCommand(object o)
        {
            EdgingMaterialsView edgingMaterialsView = new EdgingMaterialsView();
            edgingMaterialsView.DataContext = new EdgingMaterialsViewModel();
            edgingMaterialsView.ShowDialog();
        }

        private void Execute_ToolsSheetMaterialsCommand(object o)
        {
            SheetMaterialsView sheetMaterialsView = new SheetMaterialsView();
            sheetMaterialsView.DataContext = new SheetMaterialsViewModel();
            sheetMaterialsView.ShowDialog();
        }

        private void Execute_ToolsOptionsCommand(object o)
        {
            OptionsView optionsView = new OptionsView();
            optionsView.DataContext = new OptionsViewModel();
            optionsView.ShowDialog();
        }

        /// <summary>
        /// Only an OK result with a theme different from the stored one changes anything. The new
        /// theme is saved, and the application's merged dictionaries are emptied and replaced by
        /// the one loaded from Resources/ plus the theme value. The main form is then rebuilt and
        /// the diagram asked to redraw.
        /// </summary>
        private void Execute_SwitchThemeCommand(object o)
        {
            ThemeSelectorView view = new ThemeSelectorView();
            ThemeSelectorViewModel viewModel = new ThemeSelectorViewModel();
            view.DataContext = viewModel;
            view.ShowDialog();
            if (viewModel.DialogResult)
            {
                if (LorlaLiaSettings.Settings.Theme != viewModel.SelectedTheme.Value)
                {
                    LorlaLiaSettings.Settings.Theme = viewModel.SelectedTheme.Value;

                    ResourceDictionary dict = new ResourceDictionary();
                    dict.Source = new Uri(@"Resources/" + viewModel.SelectedTheme.Value, UriKind.RelativeOrAbsolute);
                    // Clear drops every merged dictionary, not only the previous theme. Anything
                    // else merged at application level is gone until reloaded.
                    Application.Current.Resources.MergedDictionaries.Clear();
                    Application.Current.Resources.MergedDictionaries.Add(dict);

                    ((App)Application.Current).ReloadMainForm();
                    _eventAggregator.GetEvent<UpdateOptimizedDiagramEvent>().Publish(null);
                }
            }
        }

     
        /// <summary>
        /// Applies a new language only when the dialog returns OK and the choice differs from the
        /// setting. It stores the language and sets the resource Culture in four assemblies. It
        /// then reloads localized material names, rebuilds the main form and redraws the diagram,
        /// so both new strings and new data names show.
        /// </summary>
        private void Execute_LanguageSelectorCommand(object o)
        {
            LanguageSelectorView view = new LanguageSelectorView();
            LanguageSelectorViewModel viewModel = new LanguageSelectorViewModel();
            view.DataContext = viewModel;
            view.ShowDialog();
            if (!viewModel.DialogResult)
                return;

            if (LorlaLiaSettings.Settings.Language != viewModel.SelectedLanguage.Value)
            {
                LorlaLiaSettings.Settings.Language = viewModel.SelectedLanguage.Value;
                LorlaLia.Properties.Resources.Culture = new CultureInfo(LorlaLiaSettings.Settings.Language); //Force re-set of culture so that default resource is re-loaded
                LorlaLiaCommon.Properties.Resources.Culture = new CultureInfo(LorlaLiaSettings.Settings.Language); //Force re-set of culture so that default resource is re-loaded
                LorlaLiaDL.Properties.Resources.Culture = new CultureInfo(LorlaLiaSettings.Settings.Language); //Force re-set of culture so that default resource is re-loaded
                LorlaLiaSettings.Properties.Resources.Culture = new CultureInfo(LorlaLiaSettings.Settings.Language); //Force re-set of culture so that default resource is re-loaded

                LorlaLiaDL.EdgingMaterial.reloadLanguage();
                LorlaLiaDL.SheetMaterial.reloadLanguage();
                ((App)Application.Current).ReloadMainForm();
                _eventAggregator.GetEvent<UpdateOptimizedDiagramEvent>().Publish(null);

            }


        }

        /// <summary>
        /// On OK with a different measurement name, it copies the name, unit type and base
        /// denominator from the chosen measurement into settings. It then rebuilds the main form
        /// and redraws the diagram so values show in the new units. Choosing the same name changes
        /// nothing, even if its other fields differ.
        /// </summary>
        private void Execute_MeasurementSelectorCommand(object o)
        {
            MeasurementSelectorView view = new MeasurementSelectorView();
            MeasurementSelectorViewModel viewModel = new MeasurementSelectorViewModel();
            view.DataContext = viewModel;
            view.ShowDialog();

            if (!viewModel.DialogResult)
                return;
            if (LorlaLiaSettings.Settings.Measurement != viewModel.SelectedMeasurement.Name)
            {

                LorlaLiaSettings.Settings.Measurement = viewModel.SelectedMeasurement.Name;
                LorlaLiaSettings.Settings.UnitType = viewModel.SelectedMeasurement.UnitType;
                LorlaLiaSettings.Settings.BaseDenominator = viewModel.SelectedMeasurement.BaseDenominator;

                ((App)Application.Current).ReloadMainForm();
                _eventAggregator.GetEvent<UpdateOptimizedDiagramEvent>().Publish(null);
            }
        }

        private void Execute_HelpAboutCommand(object o)
        {
            AboutView view = new AboutView() { DataContext = new AboutViewModel() };

            view.ShowDialog();
        }

        /// <summary>
        /// Opens a mail draft through the shell. The stored user name and email address are
        /// URL-encoded before they go into the message body template.
        /// </summary>
        private void Execute_HelpSendFeedbackCommand(object o)
        {
            Process.Start(new ProcessStartInfo(string.Format("mailto:support@tornetec.com.au?subject=LorlaLia Pro Feedback&body=Name:%20{0}%0D%0AEmail%20Address:%20{1}%0D%0A%0D%0APlease%20type%20your%20feedback%20below%0D%0A", Uri.EscapeDataString(LorlaLiaSettings.Settings.UserName ?? ""), Uri.EscapeDataString(LorlaLiaSettings.Settings.UserEmailAddress ?? ""))));

        }

        private void Execute_HelpOnlineTutorialsCommand(object o)
        {
            Process.Start(new ProcessStartInfo("http://www.maxcutpro.com/tutorials.aspx"));

        }

        private void Execute_HelpRegisterCommand(object o)
        {
            RegisterView registerForm = new RegisterView() { DataContext = new RegisterViewModel() };
            registerForm.ShowDialog();
        }

        /// <summary>
        /// Resets only after a Yes answer, then confirms with a plain message box.
        /// </summary>
        private void Execute_HelpResetRegistrationCommand(object o)
        {
            if (MessageBox.Show(LorlaLia.Properties.Resources.AreYouSureYouWantToResetYourLicense, LorlaLia.Properties.Resources.ResetLicense, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                Security.GetInstance().ResetLicense();
                MessageBox.Show(LorlaLia.Properties.Resources.RegistrationReset);
            }
        }

        /// <summary>
        /// Both batch commands open the same selection view and differ only in the report category.
        /// The current job and the controller are passed so the dialog can print from the current
        /// results.
        /// </summary>
        private void Execute_FilePrintBatchReportCommand(object o)
        {
            PrintBatchSelectView view = new PrintBatchSelectView() { DataContext = new PrintBatchSelectViewModel(LorlaLia.Enums.ReportCategory.Report, _currentJob, _controller) };

            view.ShowDialog();
        }

        private void Execute_FilePrintBatchLabelCommand(object o)
        {
            PrintBatchSelectView view = new PrintBatchSelectView() { DataContext = new PrintBatchSelectViewModel(LorlaLia.Enums.ReportCategory.Label, _currentJob, _controller) };

            view.ShowDialog();
        }

        /// <summary>
        /// Single-print counterpart of the batch commands, with Report and Label as the two
        /// categories.
        /// </summary>
        private void Execute_FilePrintReportCommand(object o)
        {
            PrintSelectView view = new PrintSelectView() { DataContext = new PrintSelectViewModel(LorlaLia.Enums.ReportCategory.Report, _currentJob, _controller) };
            view.ShowDialog();
        }

        private void Execute_FilePrintLabelCommand(object o)
        {
            PrintSelectView view = new PrintSelectView() { DataContext = new PrintSelectViewModel(LorlaLia.Enums.ReportCategory.Label, _currentJob, _controller) };
            view.ShowDialog();
        }

        #endregion

        #region Utility Methods

        /// <summary>
        /// Refreshes the pieces' material fallback names before writing, so the saved file matches
        /// the job's current materials. The recent-files entry is added only when Save returns
        /// without throwing. Any error is shown and swallowed; _lastSaveSucceeded is set only when
        /// the save succeeded.
        /// </summary>
        private void SaveJob()
        {
            try
            {
                //we update MaterialFallBackNames - since if any of the piece/edge materials have changed in the job - we need to update their fallback names
                _currentJob.UpdatePeiceMaterialFallBackNames();

                JobRepository _jobRepository = new JobRepository(new XmlFileJobRepositorySource(_currentFileName));
                _jobRepository.Save(_currentJob);

                SetLorlaLiaSettingsRecentFile();
                _lastSaveSucceeded = true;
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show(LorlaLia.Properties.Resources.ErrorSaving + ": " + ex.Message, LorlaLia.Properties.Resources.ErrorSaving, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Loads _currentFileName into the existing job. It then refreshes the stats, reruns the
        /// optimizer with false only when the stored optimization is still valid, and records the
        /// file as recent. Fallback names are fixed next, and IsDirty is reset because that fix can
        /// set it. If materials are missing, the replacement dialog runs last. A failure at any
        /// step is reported as a load error.
        /// </summary>
        private void OpenJob()
        {
            try
            {

                JobRepository _jobRepository = new JobRepository(new XmlFileJobRepositorySource(_currentFileName));

                _jobRepository.Load(_currentJob);

                _eventAggregator.GetEvent<UpdateInputStatsEvent>().Publish(null);
                if (!_currentJob.IsOptimizationDirty)
                {
                    _eventAggregator.GetEvent<OptimizerReRunEvent>().Publish(false);
                }

                SetLorlaLiaSettingsRecentFile();

                //we update MaterialFallBackNames - since material masses in the loaded job may be mismatched - for instance if the user manually editted the jobxml file - or if there was a bug in the mass serialization
                _currentJob.UpdatePeiceMaterialFallBackNames();

                //we say that the job is indeed clean - since UpdatePeiceMaterialFallBackNames can mark it dirty as a result of fixing the mass overrides.
                _currentJob.IsDirty = false;

                Dictionary<string, string> missingMaterials;
                Dictionary<string, string> missingEdgeMaterials;
                if (_currentJob.CheckForMissingMaterials(out missingMaterials, out missingEdgeMaterials))
                {
                    MissingMaterialMassChangerView view = new MissingMaterialMassChangerView();
                    MissingMaterialMassChangerViewModel viewModel = new MissingMaterialMassChangerViewModel(_currentJob, missingMaterials, missingEdgeMaterials);
                    view.DataContext = viewModel;
                    view.ShowDialog();
                }

            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show(LorlaLia.Properties.Resources.ErrorLoading + ": " + ex.Message, LorlaLia.Properties.Resources.ErrorLoading, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Same sequence as OpenJob, but the source reads the .mcpro format through
        /// XmlLorlaLia1RepositorySource.
        /// </summary>
        private void OpenJobLorlaLia1()
        {
            try
            {
                JobRepository _jobRepository = new JobRepository(new XmlLorlaLia1RepositorySource(_currentFileName));

                _jobRepository.Load(_currentJob);
                _eventAggregator.GetEvent<UpdateInputStatsEvent>().Publish(null);
                if (!_currentJob.IsOptimizationDirty)
                {
                    _eventAggregator.GetEvent<OptimizerReRunEvent>().Publish(false);
                }

                SetLorlaLiaSettingsRecentFile();

                _currentJob.UpdatePeiceMaterialFallBackNames();

                //we say that the job is indeed clean - since UpdatePeiceMaterialFallBackNames can mark it dirty as a result of fixing the mass overrides.
                _currentJob.IsDirty = false;

                Dictionary<string, string> missingMaterials;
                Dictionary<string, string> missingEdgeMaterials;
                if (_currentJob.CheckForMissingMaterials(out missingMaterials, out missingEdgeMaterials))
                {
                    MissingMaterialMassChangerView view = new MissingMaterialMassChangerView();
                    MissingMaterialMassChangerViewModel viewModel = new MissingMaterialMassChangerViewModel(_currentJob, missingMaterials, missingEdgeMaterials);
                    view.DataContext = viewModel;
                    view.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show(LorlaLia.Properties.Resources.ErrorLoading + ": " + ex.Message, LorlaLia.Properties.Resources.ErrorLoading, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Keeps a move-to-front list of at most five paths. Opening a path already at index 3 of
        /// five removes it and reinserts it at 0, so the count stays 5. A new path added to five
        /// entries makes six, and the loop removes index 5.
        /// </summary>
        private void SetLorlaLiaSettingsRecentFile()
        {
            //insert it into recently opened files

            int existingPos = LorlaLiaSettings.Settings.RecentFiles.IndexOf(_currentFileName);

            if (existingPos >= 0)
                LorlaLiaSettings.Settings.RecentFiles.RemoveAt(existingPos);

            LorlaLiaSettings.Settings.RecentFiles.Insert(0, _currentFileName);

            for (int i = LorlaLiaSettings.Settings.RecentFiles.Count - 1; i > 4; i--)
                LorlaLiaSettings.Settings.RecentFiles.RemoveAt(i);

            // The visibility depends on the list count, so the menu refreshes after each change.
            OnPropertyChanged("RecentFileListVisibility");
        }

        /// <summary>
        /// Goes through the property so TabIndex change notification fires.
        /// </summary>
        private void ChangeTabIndex(int newIndex)
        {
            TabIndex = newIndex;
        }

       

        

        /// <summary>
        /// Returns false when the user picks Cancel on a dirty job. Yes saves, through Save As
        /// when there is no existing file, and returns true only if the save succeeded. No returns true without saving. A
        /// clean job returns true with no prompt.
        /// </summary>
        public bool CheckForCurrentFileChanges()
        {
            if (_currentJob.IsDirty)
            {
                MessageBoxResult result = MessageBox.Show(LorlaLia.Properties.Resources.TheCurrentJobHasUnsavedChangesWouldYouLikeToSaveThemNow, LorlaLia.Properties.Resources.SaveChanges, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                if (result == MessageBoxResult.Yes)
                {
                    _lastSaveSucceeded = false;
                    Execute_SaveJobCommand(new object());
                    if (!_lastSaveSucceeded)
                        return false;
                }
                if (result == MessageBoxResult.Cancel)
                    return false;
            }
            return true;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// When attached to the job's PropertyChanged, it refreshes the title so the
        /// unsaved-changes asterisk follows IsDirty.
        /// </summary>
        public void _currentJob_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsDirty")
                OnPropertyChanged("ProgramTitle");
        }

        /// <summary>
        /// Re-queries both update commands first so the buttons match the finished check. Errors
        /// show a message only for checks the user started, and automatic checks fail silently.
        /// </summary>
        public void _UpdateAgent_CheckForUpdatesCompleted(object sender, CheckForUpdatesCompletedEventArgs e)
        {
            GotoUpdateWebsiteCommand.RaiseCanExecuteChanged();
            CheckForUpdateCommand.RaiseCanExecuteChanged();

            if (_UpdateAgent.HasError)
            {
                if (e.UserInitiated)
                {
                    MessageBoxResult result = MessageBox.Show(string.Format(LorlaLia.Properties.Resources.UpdateError, _UpdateAgent.Error), LorlaLia.Properties.Resources.Error, MessageBoxButton.YesNo, MessageBoxImage.Information);
                }
                return;
            }

            // The download prompt appears when an update exists and is newer than the version last
            // checked, or when the user asked. An automatic check that finds the same pending
            // version again stays silent.
            if ((e.IsNewerThanLastCheckedVersion && UpdateAgent.IsUpdateAvailable) || (UpdateAgent.IsUpdateAvailable && e.UserInitiated))
            {
                MessageBoxResult result = MessageBox.Show(LorlaLia.Properties.Resources.NewVersionAvailableWouldYouLikeToVisitTheDownloadPage, LorlaLia.Properties.Resources.Version, MessageBoxButton.YesNo, MessageBoxImage.Information);
                if (result == MessageBoxResult.Yes)
                {
                    GotoUpdateWebsiteCommand.Execute(null);
                }
            }
            else if (e.UserInitiated)
            {
                MessageBoxResult result = MessageBox.Show(LorlaLia.Properties.Resources.YouAreRunningTheLatestVersion, LorlaLia.Properties.Resources.Version, MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Any change on the agent, such as IsCheckingForUpdates or IsUpdateAvailable, re-queries
        /// both commands, because their CanExecute reads those properties.
        /// </summary>
        public void _UpdateAgent_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            GotoUpdateWebsiteCommand.RaiseCanExecuteChanged();
            CheckForUpdateCommand.RaiseCanExecuteChanged();
        }
        #endregion
    }
}
