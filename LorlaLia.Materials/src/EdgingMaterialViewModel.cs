/*
 * Backs the edging-material edit dialog. Its properties read and write the wrapped material
 * directly, while picture changes and report tags are staged in the view model and committed only
 * by Save. The pricing-method, roll-length and machining setters raise change notifications for
 * the dependent properties the view binds to. Display flags for taxes, per-unit price fields and
 * the edition come from the tax settings, the localization measurement type and the environment.
 * Save first rejects a name used by another material, then writes or deletes the picture, writes
 * the tag list back into the material and closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LorlaLia.Dialog;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Languages.Properties;
using LorlaLia.Materials.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Report;
using LorlaLia.Settings.Interfaces;
using Microsoft.Practices.Prism.Commands;
using MediaBrush = System.Windows.Media.Brush;
using MediaBitmap = System.Windows.Media.Imaging.BitmapSource;
using MediaBitmapImage = System.Windows.Media.Imaging.BitmapImage;
using MediaColor = System.Windows.Media.Color;
using MediaColors = System.Windows.Media.Colors;
using MediaSolidColorBrush = System.Windows.Media.SolidColorBrush;
using MediaBrushConverter = System.Windows.Media.BrushConverter;

// ReSharper disable once CheckNamespace
namespace LorlaLia.Materials
{
    public class EdgingMaterialViewModel : DialogViewModelBase
    {
        #region Members
        /// <summary>
        /// The edited material; the property setters below write to it at once, not at Save.
        /// </summary>
        private readonly IEdgingMaterial _material;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly IImageRepository _imageRepository;
        private readonly IMaterials<IEdgingMaterial> _edgingMaterials;
        private readonly INotificationDialog _notificationDialog;
        private readonly ISettingsTax _settingsTax;
        private readonly MeasurementMatcher _measurementMatcher;
        private readonly ImageOpenDialogFactory _imageOpenDialogFactory;
        private readonly ImageValidator _imageValidator;
        private readonly ISettingsLocalization _settingsLocalization;

        /// <summary>
        /// The select and clear commands always set _newImage and _deleteNewImage as an opposite
        /// pair; both false means the stored picture is shown and left untouched on save.
        /// </summary>
        private bool _newImage;
        private bool _deleteNewImage;
        private string _newImagePath;

        /// <summary>
        /// Working copy of the material's report tags, filled in the constructor and written back
        /// only by CreateReportTags during Save.
        /// </summary>
        private readonly ObservableCollection<string> _reportTags = new ObservableCollection<string>();
        #endregion

        #region Constructors
        public EdgingMaterialViewModel(IEdgingMaterial edgingMaterial, ILorlaLiaEnvironment lorlaLiaEnvironment, IImageRepository imageRepository, IMaterials<IEdgingMaterial> edgingMaterials, INotificationDialog notificationDialog, ISettingsTax settingsTax, MeasurementMatcher measurementMatcher, ImageOpenDialogFactory imageOpenDialogFactory, ImageValidator imageValidator, ISettingsLocalization settingsLocalization)
        {
            _material = edgingMaterial;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _imageRepository = imageRepository;
            _edgingMaterials = edgingMaterials;
            _notificationDialog = notificationDialog;
            _settingsTax = settingsTax;
            _measurementMatcher = measurementMatcher;
            _imageOpenDialogFactory = imageOpenDialogFactory;
            _imageValidator = imageValidator;
            _settingsLocalization = settingsLocalization;

            _deleteNewImage = false;
            _newImage = false;

            // Every command can always execute; checks happen inside the actions, such as the
            // duplicate-name test in Save.
            SaveCommand = new DelegateCommand<object>(SaveCommandAction, arg => true);
            CancelCommand = new DelegateCommand<object>(CancelCommandAction, arg => true);
            SelectImageCommand = new DelegateCommand<object>(SelectImageCommandAction, arg => true);
            ClearImageCommand = new DelegateCommand<object>(ClearImageCommandAction, arg => true);

            AddReportTagCommand = new DelegateCommand<object>(AddReportTagCommandAction, arg => true);
            RemoveReportTagCommand = new DelegateCommand<object>(RemoveReportTagCommandAction, arg => true);

            // Runs after the fields are assigned because it reads Material.
            LoadReportTags();
        }
        #endregion

        #region Commands
        public DelegateCommand<object> SaveCommand { get; private set; }
        public DelegateCommand<object> CancelCommand { get; private set; }
        public DelegateCommand<object> SelectImageCommand { get; private set; }
        public DelegateCommand<object> ClearImageCommand { get; private set; }

        public DelegateCommand<object> AddReportTagCommand { get; private set; }
        public DelegateCommand<object> RemoveReportTagCommand { get; private set; }
        #endregion        

        #region Properties
        public ObservableCollection<string> ReportTags { get { return _reportTags; } }
        public IEdgingMaterial Material { get { return _material; } }        

        public bool TaxShow { get { return _settingsTax.TaxChargeAny; } }
        public bool TaxApply1Show { get { return _settingsTax.TaxChargeApply; } }
        public bool TaxApply2Show { get { return _settingsTax.TaxSecondChargeApply; } }

        /// <summary>
        /// Puts the localized Apply word before the configured tax name, separated by one space.
        /// </summary>
        public string TaxApply1Name { get { return String.Format("{0} {1}", Resources.Apply, _settingsTax.Tax1Name); } }
        public string TaxApply2Name { get { return String.Format("{0} {1}", Resources.Apply, _settingsTax.Tax2Name); } }

        /// <summary>
        /// Setting false is ignored, and setting true switches the method only when it differs, so
        /// no notifications fire for a repeated selection; PriceMethodPerMM follows the same rule.
        /// </summary>
        public bool PriceMethodPerFullRoll
        {
            get { return _material.PriceMethod == EdgingPricingMethod.PerRoll; }
            set
            {
                if (value && _material.PriceMethod != EdgingPricingMethod.PerRoll)
                {
                    _material.PriceMethod = EdgingPricingMethod.PerRoll;
                    OnPropertyChanged("PriceMethodPerMM");
                    OnPropertyChanged("RollLength");
                }
            }
        }

        public bool PriceMethodPerMM
        {
            get { return _material.PriceMethod == EdgingPricingMethod.PerUnitMeasure; }
            set
            {
                if (value && _material.PriceMethod != EdgingPricingMethod.PerUnitMeasure)
                {
                    _material.PriceMethod = EdgingPricingMethod.PerUnitMeasure;
                    OnPropertyChanged("PriceMethodPerFullRoll");
                    OnPropertyChanged("RollLength");
                }
            }
        }

        /// <summary>
        /// Skips the write and the notifications when the new value differs from the stored one by
        /// no more than Double.Epsilon.
        /// </summary>
        public double RollLength
        {
            get { return _material.RollLength; }
            set
            {
                if (Math.Abs(_material.RollLength - value) > Double.Epsilon)
                {
                    _material.RollLength = value;
                    OnPropertyChanged("RollLength");
                    OnPropertyChanged("PricePerMeterText");
                    OnPropertyChanged("PricePerMethodLength");
                }
            }
        }

        /// <summary>
        /// Millimeter shares the inch label and centimeter the foot label, the same pairing the
        /// PricePer...Show properties use; legacy millimeter uses the meter label, and unlisted
        /// types fall back to the unknown label.
        /// </summary>
        public string UnitMeasureSellText
        {
            get
            {
                switch (_settingsLocalization.MeasurementType)
                {
                    case MeasurementTypes.InchesBase32:
                        return Resources.SellPerInch;
                    case MeasurementTypes.FeetBase32:
                        return Resources.SellPerFoot;
                    case MeasurementTypes.InchesDecimal:
                        return Resources.SellPerInch;
                    case MeasurementTypes.FeetDecimal:
                        return Resources.SellPerFoot;
                    case MeasurementTypes.Millimeters:
                        return Resources.SellPerMeter;
                    case MeasurementTypes.Generic:
                        return Resources.SellPerUnit;
                    case MeasurementTypes.Centimeters:
                        return Resources.SellPerMeter;
                    default:
                        return Resources.Unknown;
                }
            }
        }

        /// <summary>
        /// Each flag tests the current measurement type against its pair through the matcher, e.g.
        /// a FeetDecimal setting makes PricePerFootShow true.
        /// </summary>
        public bool PricePerMeterShow { get { return _measurementMatcher.GenericParse(_settingsLocalization.MeasurementType, MeasurementTypes.Millimeters) || _measurementMatcher.GenericParse(_settingsLocalization.MeasurementType, MeasurementTypes.Centimeters); } }
        public bool PricePerFootShow { get { return _measurementMatcher.GenericParse(_settingsLocalization.MeasurementType, MeasurementTypes.FeetBase32) || _measurementMatcher.GenericParse(_settingsLocalization.MeasurementType, MeasurementTypes.FeetDecimal); } }
        public bool PricePerInchShow { get { return _measurementMatcher.GenericParse(_settingsLocalization.MeasurementType, MeasurementTypes.InchesBase32) || _measurementMatcher.GenericParse(_settingsLocalization.MeasurementType, MeasurementTypes.InchesDecimal); } }

        /// <summary>
        /// True only when the material charges machining and the business edition is active, so the
        /// cost stays hidden in other editions even if the flag is set.
        /// </summary>
        public bool MachiningCostApply { get { return _material.MachiningChargeApply && IsProVersion;  } }
        
        /// <summary>
        /// Writes through without an equality check and always notifies both this property and
        /// MachiningCostApply, which depends on it.
        /// </summary>
        public bool MachiningChargeApply 
        { 
            get { return _material.MachiningChargeApply; }
            set
            {
                _material.MachiningChargeApply = value;
                OnPropertyChanged("MachiningChargeApply");
                OnPropertyChanged("MachiningCostApply");
            }
        }

        public bool PricePerGenericShow { get { return _measurementMatcher.GenericParse(_settingsLocalization.MeasurementType, MeasurementTypes.Generic); } }

        /// <summary>
        /// Setting this is what refreshes the preview, since DisplayImage reads the flags and this
        /// path together.
        /// </summary>
        private string NewImagePath
        {
            get { return _newImagePath; }
            set
            {
                _newImagePath = value;
                OnPropertyChanged("DisplayImage");
                OnPropertyChanged("DisplayImage");
            }
        }

        public bool IsProVersion { get { return _lorlaLiaEnvironment.IsBusinessEditionActive; } }

        /// <summary>
        /// A clear takes precedence and gives an empty bitmap; a new pick loads from its file path;
        /// otherwise the repository's picture for the material's UID is shown, so nothing reaches
        /// the repository before Save.
        /// </summary>
        public MediaBitmap DisplayImage
        {
            get
            {
                if (_deleteNewImage)
                {
                    return new MediaBitmapImage();
                }
                else if (_newImage)
                {
                    return new MediaBitmapImage(new Uri(NewImagePath));
                }

                return _imageRepository.GetImage(Material.UID);
            }
        }
        #endregion

        #region Functions
        /// <summary>
        /// Splits the stored string on commas with double quotes as the quote character, replacing
        /// any tags already in the list.
        /// </summary>
        private void LoadReportTags()
        {
            var parser = new LineParser(Material.ReportTags, ',', '"', true);
            ReportTags.Clear();
            foreach (var tag in parser)
            {
                ReportTags.Add(tag);
            }
        }

        /// <summary>
        /// Joins the tags as the sheet editor does, e.g. A and B give "A,B"; an empty list stores
        /// an empty string.
        /// </summary>
        private void CreateReportTags()
        {
            Material.ReportTags = new ReportTagParser().UpdateMaterialFromReportTags(ReportTags);
        }

        /// <summary>
        /// Opens a modal input dialog; the tag is added only when that dialog was confirmed and the
        /// exact string, compared case-sensitively, is not already present.
        /// </summary>
        private void AddReportTagCommandAction(object obj)
        {
            var viewModel = new ReportTagInputViewModel();
            var view = new ReportTagInputView { DataContext = viewModel };

            view.ShowDialogModal();

            if (viewModel.DialogResult)
            {
                if (!ReportTags.Contains(viewModel.ReportTag))
                {
                    ReportTags.Add(viewModel.ReportTag);
                }
            }
        }
        /// <summary>
        /// The view passes the selected tag as the parameter; null is ignored, and a tag not in the
        /// list leaves the list unchanged.
        /// </summary>
        private void RemoveReportTagCommandAction(object obj)
        {
            if (obj == null)
            {
                return;
            }

            var tag = obj.ToString();
            
            ReportTags.Remove(tag);
            
        }
        #endregion

        #region Image Functions
        /// <summary>
        /// Marks the picture for deletion on save and drops any pending pick; clearing the path
        /// raises the preview refresh.
        /// </summary>
        private void ClearImageCommandAction(object obj)
        {
            _newImage = false;
            _deleteNewImage = true;
            NewImagePath = String.Empty;
        }

        private void SelectImageCommandAction(object obj)
        {
            _imageOpenDialogFactory.OpenImage(SelectImageOpenAction, _lorlaLiaEnvironment.UserPicturesPath);
        }

        /// <summary>
        /// An invalid file is rejected here, leaving the previous picture state and preview as they
        /// were.
        /// </summary>
        private void SelectImageOpenAction(string imagePath)
        {
            if (!_imageValidator.NotifyValidImage(imagePath))
                return;

            _newImage = true;
            _deleteNewImage = false;
            NewImagePath = imagePath;
        }
        #endregion

        #region Command Functions
        /// <summary>
        /// Names compare case-insensitively and the material itself is excluded by UID, e.g.
        /// renaming to "OAK" while another material is named "Oak" shows the error and keeps the
        /// dialog open with nothing saved.
        /// </summary>
        private void SaveCommandAction(object obj)
        {
            var field = _edgingMaterials.Where(x => x.Name.ToLower() == _material.Name.ToLower() && x.UID != _material.UID);

            if (field.Any())
            {
                _notificationDialog.ShowError(Resources.DuplicateMaterialName, Resources.MaterialError);
            }
            else
            {
                // Because the two flags are never both true, at most one of these repository calls
                // acts.
                AddImage();
                DeleteImage();

                // Tags are written into the material before DialogOk, so the material carries them
                // once the dialog closes.
                CreateReportTags();

                DialogOk();
            }
        }

        /// <summary>
        /// Validates again at save time, so a file that is no longer a valid image is not stored
        /// and the old picture stays.
        /// </summary>
        private void AddImage()
        {
            if (_newImage)
            {
                if (_imageValidator.NotifyValidImage(NewImagePath))
                {
                    _imageRepository.SetImage(Material.UID, NewImagePath); 
                }
            }
        }

        private void DeleteImage()
        {
            if (_deleteNewImage)
            {
                _imageRepository.DeleteImage(Material.UID);
            }
        }

        /// <summary>
        /// Commits neither the staged picture nor the tag list; edits the property setters already
        /// wrote to the material are not undone here.
        /// </summary>
        private void CancelCommandAction(object obj)
        {
            DialogCancel();
        }

         #endregion
             
        /// <summary>
        /// Gray when the business edition is active, dark khaki otherwise.
        /// </summary>
        public MediaSolidColorBrush DisabledColor
        {
            get { return _lorlaLiaEnvironment.IsBusinessEditionActive ? (MediaSolidColorBrush)(new MediaBrushConverter().ConvertFrom("#808080")) : new MediaSolidColorBrush(MediaColors.DarkKhaki); }
        }
    }
}
