/*
 * Opens the sheet-material editing window for a new or an existing material. Once the user saves,
 * it writes the result into the shared material collection and persists that whole collection.
 * Every view model it builds gets the same set of injected services held in the fields, so Create
 * and both dialog methods hand out identically wired SheetMaterialViewModel instances.
 * EditMaterial works on a copy of the chosen material and AddMaterial on a freshly created one. In
 * both paths nothing touches the collection or the repository unless the view model reports
 * IsSaved after the modal window closes.
 */
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Dialog;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Handlers;
using LorlaLia.Infrastructure;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Services;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Materials
{
    public class SheetMaterialViewModelFactory
    {
        private readonly IImageRepository _imageRepository;
        private readonly IMaterials<ISheetMaterial> _sheetMaterials;
        private readonly ISheetSizeFactory _sheetSizeFactory;
        private readonly INotificationDialog _notificationDialog;
        private readonly IMaterialFactory<ISheetMaterial> _sheetMaterialFactory;
        private readonly ISheetMaterialRepository _sheetMaterialRepository;
        private readonly SheetSubSizesViewModelFactory _sheetSubSizesViewModelFactory;
        private readonly MaterialSubSizeDialog _materialSubSizeDialog;
        private readonly ReportTagInputDialog _reportTagInputDialog;
        private readonly ImageOpenDialogFactory _imageOpenDialogFactory;
        private readonly ImageValidator _imageValidator;
        private readonly ReportTagParser _reportTagParser;
        private readonly MeasurementMatcher _measurementMatcher;
        private readonly ISettingsTax _settingsTax;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly ISettingsLocalization _settingsLocalization;
        private readonly IExceptionHandler _exceptionHandler;

        /// <summary>
        /// All dependencies are stored as given and none is checked for null here, so a missing one
        /// only shows up when a view model or dialog later uses it.
        /// </summary>
        public SheetMaterialViewModelFactory(IImageRepository imageRepository,
            IMaterials<ISheetMaterial> sheetMaterials, ISheetSizeFactory sheetSizeFactory,
            INotificationDialog notificationDialog, IMaterialFactory<ISheetMaterial> sheetMaterialFactory,
            ISheetMaterialRepository sheetMaterialRepository,
            SheetSubSizesViewModelFactory sheetSubSizesViewModelFactory,
            MaterialSubSizeDialog materialSubSizeDialog, ReportTagInputDialog reportTagInputDialog,
            ImageOpenDialogFactory imageOpenDialogFactory, ImageValidator imageValidator,
            ReportTagParser reportTagParser, MeasurementMatcher measurementMatcher,
            ISettingsTax settingsTax, ILorlaLiaEnvironment lorlaLiaEnvironment, 
            ISettingsLocalization settingsLocalization, IExceptionHandler exceptionHandler)
        {
            _imageRepository = imageRepository;
            _sheetMaterials = sheetMaterials;
            _sheetSizeFactory = sheetSizeFactory;
            _notificationDialog = notificationDialog;
            _sheetMaterialFactory = sheetMaterialFactory;
            _sheetMaterialRepository = sheetMaterialRepository;
            _sheetSubSizesViewModelFactory = sheetSubSizesViewModelFactory;
            _materialSubSizeDialog = materialSubSizeDialog;
            _reportTagInputDialog = reportTagInputDialog;
            _imageOpenDialogFactory = imageOpenDialogFactory;
            _imageValidator = imageValidator;
            _reportTagParser = reportTagParser;
            _measurementMatcher = measurementMatcher;
            _settingsTax = settingsTax;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _settingsLocalization = settingsLocalization;
            _exceptionHandler = exceptionHandler;
        }

        /// <summary>
        /// The material is passed through as is, not copied; EditMaterial, by contrast, copies
        /// first.
        /// </summary>
        public SheetMaterialViewModel Create(ISheetMaterial sheetMaterial)
        {
            return new SheetMaterialViewModel(_imageRepository, sheetMaterial, _sheetMaterials, _sheetSizeFactory, _notificationDialog,
                                              _sheetSubSizesViewModelFactory, _materialSubSizeDialog, _reportTagInputDialog, _imageOpenDialogFactory,
                                              _imageValidator, _reportTagParser, 
                                              _measurementMatcher, _settingsTax, _lorlaLiaEnvironment, _settingsLocalization, _exceptionHandler);
        }

        public void EditMaterial(ISheetMaterial selectedMaterial)
        {
            var window = new SheetMaterialView();

            // Editing a copy leaves the stored material unchanged if the user closes the window
            // without saving; only a saved copy is handed back through Update.
            var copiedMaterial = _sheetMaterialFactory.CopyExisting(selectedMaterial);
            var materialViewModel = new SheetMaterialViewModel(_imageRepository, copiedMaterial, _sheetMaterials, _sheetSizeFactory, 
                _notificationDialog, _sheetSubSizesViewModelFactory, _materialSubSizeDialog, _reportTagInputDialog,
                _imageOpenDialogFactory, _imageValidator, _reportTagParser, _measurementMatcher, 
                _settingsTax, _lorlaLiaEnvironment, _settingsLocalization, _exceptionHandler);

            window.DataContext = materialViewModel;
            // Blocks until the window closes; the returned result is not used, and the save
            // decision comes from IsSaved alone.
            window.ShowDialogModal();

            if (!materialViewModel.IsSaved) return;

            // Update is given the edited copy rather than the original object, and SaveMaterials
            // then persists the whole collection, not only the changed material.
            _sheetMaterials.Update(materialViewModel.Material);
            _sheetMaterialRepository.SaveMaterials(_sheetMaterials);
        }

        public void AddMaterial()
        {
            // A cancelled add discards this new material; it only joins the collection after a
            // save.
            var sheetMaterial = _sheetMaterialFactory.Create();

            var window = new SheetMaterialView();
            var materialViewModel = Create(sheetMaterial);

            window.DataContext = materialViewModel;
            window.ShowDialogModal();

            if (!materialViewModel.IsSaved) return;

            // The material's UID is the key, and the add must come before SaveMaterials so the new
            // entry is part of what gets persisted.
            _sheetMaterials.Add(materialViewModel.Material.UID, materialViewModel.Material);
            _sheetMaterialRepository.SaveMaterials(_sheetMaterials);
        }
    }
}
