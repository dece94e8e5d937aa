/*
 * Loads a job file into the shared job for the UI, records the file for later opening, and offers
 * a substitution view when the job uses missing materials. All collaborators arrive through the
 * constructor and are only stored. File_Load then runs the sequence in a fixed order: remember the
 * path, load, publish the input stats event, add to recent files, mark the job clean, and check
 * for missing materials. Any exception raised from the load onward is passed to the exception
 * handler with a localized message, not thrown to the caller.
 */
using System;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Materials;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Handlers;
using LorlaLia.InputItems.MassChanges;
using LorlaLia.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.MassAction.ChangeAllMaterials;
using LorlaLia.Materials.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia
{
    // Public so we can mock it.
    /// <summary>
    /// Virtual representation of a LorlaLia file.  More specifically, the current file loaded up in the UI.
    /// </summary>
    public class LorlaLiaFile : Infrastructure.ILorlaLiaFile
    {
        /// <summary>
        /// These four fields, together with _materialSubstitutes, are never used directly here;
        /// they are only handed to the view model built in CheckMissingMaterials.
        /// </summary>
        private readonly IMaterialSelectorViewDialogFactory _materialSelectorViewDialogFactory;
        private readonly IMissingMaterialsCollection _missingMaterialsCollection;
        private readonly IJobLoadRepository _jobLoadRepository;
        private readonly IMaterialsGroup _materialsGroup;
        private readonly ISettingsLastRememberedPath _settingsLastRememberedPath;

        private readonly IMaterialSubstitutes _materialSubstitutes;

        /// <summary>
        /// Used only to mark the job clean after a successful load.
        /// </summary>
        private readonly IJob _job;

        private readonly IEventAggregator _eventAggregator;

        private readonly ISettingsMiscWrapper _settingsMiscWrapper;

        /// <summary>
        /// Used only in the catch of File_Load.
        /// </summary>
        private readonly IExceptionHandler _exceptionHandler;

        /// <summary>
        /// Initializes a new instance of the <see cref="LorlaLiaFile"/> class.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="job"></param>
        /// <param name="eventAggregator"></param>
        /// <param name="settingsMiscWrapper"></param>
        /// <param name="materialSubstitutes"></param>
        /// <param name="materialSelectorViewDialogFactory"></param>
        /// <param name="missingMaterialsCollection"></param>
        /// <param name="jobLoadRepository"></param>
        /// <param name="materialsGroup"></param>
        /// <param name="settingsLastRememberedPath"></param>
        /// <param name="exceptionHandler"></param>
        public LorlaLiaFile(string fileName,
                          IJob job,
                          IEventAggregator eventAggregator,
                          ISettingsMiscWrapper settingsMiscWrapper,
                          IMaterialSubstitutes materialSubstitutes,
                          IMaterialSelectorViewDialogFactory materialSelectorViewDialogFactory,
                          IMissingMaterialsCollection missingMaterialsCollection,
                          IJobLoadRepository jobLoadRepository,
                          IMaterialsGroup materialsGroup,
                          ISettingsLastRememberedPath settingsLastRememberedPath,
                          IExceptionHandler exceptionHandler
            )
        {

            _exceptionHandler = exceptionHandler;
            _materialSelectorViewDialogFactory = materialSelectorViewDialogFactory;
            _missingMaterialsCollection = missingMaterialsCollection;
            _jobLoadRepository = jobLoadRepository;
            _materialsGroup = materialsGroup;
            _settingsLastRememberedPath = settingsLastRememberedPath;
            _materialSubstitutes = materialSubstitutes;
            _job = job;
            _eventAggregator = eventAggregator;
            _settingsMiscWrapper = settingsMiscWrapper;
            // FileName is set only here, because the setter is private; File_Load uses it, not its
            // path argument, for the remembered path and the recent-files entry.
            FileName = fileName;
        }

        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        public string FileName { get; private set; }

        /// <summary>
        /// Loads max file from the specified path.
        /// </summary>
        /// <param name="path">The path.</param>
        public void File_Load(string path)
        {
            // This runs before the try, so it happens even when the load fails, and any exception
            // it raises is not routed to the exception handler.
            _settingsLastRememberedPath.UpdateLastOpenSavePath(FileName);

            try
            {
                // If Load throws, none of the later steps run: no stats event, no recent-files
                // entry, no clean marking and no missing-material check.
                _jobLoadRepository.Load(path);
                // The event is published with a null payload, so subscribers must not rely on an
                // argument.
                _eventAggregator.GetEvent<EventAggregation.UpdateInputStatsEvent>().Publish(null);
                _settingsMiscWrapper.AddToRecentFiles(FileName);

                // This comes after the load and before the missing-material check, so any
                // substitution made in that view happens after the job was marked clean.
                _job.MakeJobClean();

                // This is inside the try, so an exception raised while building or showing the
                // view is also reported as a loading error.
                CheckMissingMaterials();
            }
            catch (Exception exception)
            {
				// The message joins three parts with single spaces: ErrorLoading, then
				// PleaseMakeSureFileIsNotOpenInAnotherProgram, then the exception's own Message.
				_exceptionHandler.HandleWithCustomMessage(exception, Resources.ErrorLoading +
                                                                                                " " +
                                                                                                Resources.PleaseMakeSureFileIsNotOpenInAnotherProgram +
                                                                                                " " + exception.Message);
            }
        }

        /// <summary>
        /// If any materials of the loaded job are missing, shows a dialog that lets the user
        /// replace them with other materials.
        /// </summary>
        private void CheckMissingMaterials()
        {
            var replacementMaterialsGroupAsText = new ReplacementMaterialsGroupAsText();
            // When there are no materials to replace, no view is created and loading ends quietly.
            if (!replacementMaterialsGroupAsText.HasMaterials)
                return;

            var materialMassChangerView = new MaterialMassChangerView();
            var viewModel = new MissingMaterialMassChangeViewModel(replacementMaterialsGroupAsText,
                                                         _materialSubstitutes, 
                                                         _materialSelectorViewDialogFactory,
                                                         _missingMaterialsCollection,
                                                         _materialsGroup);
            // The DataContext is set before the view is shown, so its bindings resolve against the
            // view model from the start.
            materialMassChangerView.DataContext = viewModel;
            materialMassChangerView.ShowDialogModal();
        }
    }
}
