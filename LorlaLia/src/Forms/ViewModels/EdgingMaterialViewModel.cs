/*
 * Backs the dialog that edits an edge-banding material. Its properties read and write an
 * IEdgingMaterial directly, and they take tax, unit and price-method display state from the global
 * LorlaLiaSettings. The picture shown comes either from the image repository or from a newly picked
 * file. Price method and roll length reach the material as soon as they are set. The report tag
 * list and a picked image are held here and written back only by Save. Save refuses a
 * case-insensitive duplicate name, commits the image, flattens the tags, marks IsSaved and sets
 * CloseWindow; Cancel only sets CloseWindow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorlaLiaDL.Interfaces;
using Microsoft.Practices.Composite.Presentation.Commands;
using System.Windows.Forms;
using System.IO;
using System.Windows.Media.Imaging;
using System.Windows;
using System.Collections.ObjectModel;
using LorlaLiaCommon.Parsers.CSV;
using LorlaLia.Forms.Views;

namespace LorlaLia.Forms.ViewModels
{
    public class EdgingMaterialViewModel : ViewModelBase
    {
        /// <summary>
        /// The material being edited; the pricing and roll-length setters write into it at once, so
        /// Cancel does not undo those changes.
        /// </summary>
        private readonly IEdgingMaterial _Material;
        /// <summary>
        /// True once a file has been picked and decoded in this session; it switches DisplayImage
        /// from the repository copy to NewImagePath.
        /// </summary>
        private bool _NewImage;
        /// <summary>
        /// Path of the picked file; it is read only while _NewImage is true and is copied into the
        /// repository only by Save.
        /// </summary>
        private string _NewImagePath;

        private DelegateCommand<object> _SaveCommand;
        private DelegateCommand<object> _CancelCommand;
        private DelegateCommand<object> _SelectImageCommand;
        private DelegateCommand<object> _ClearImageCommand;
        private DelegateCommand<object> _AddReportTagCommand;
        private DelegateCommand<object> _RemoveReportTagCommand;

        /// <summary>
        /// Set only by Save, so it stays false after Cancel or after a refused duplicate name.
        /// </summary>
        private bool _IsSaved = false;
        /// <summary>
        /// Working copy of the tags, filled from Material.ReportTags in the constructor and written
        /// back only by RecordReportTags during Save.
        /// </summary>
        private ObservableCollection<string> _ReportTags;

        public DelegateCommand<object> SaveCommand
        {
            get { return _SaveCommand; }
            private set { _SaveCommand = value; }
        }

        public DelegateCommand<object> CancelCommand
        {
            get { return _CancelCommand; }
            private set { _CancelCommand = value; }
        }

        public DelegateCommand<object> SelectImageCommand
        {
            get { return _SelectImageCommand; }
            private set { _SelectImageCommand = value; }
        }

        public DelegateCommand<object> ClearImageCommand
        {
            get { return _ClearImageCommand; }
            private set { _ClearImageCommand = value; }
        }

        public DelegateCommand<object> AddReportTagCommand
        {
            get { return _AddReportTagCommand; }
            private set { _AddReportTagCommand = value; }
        }

        public DelegateCommand<object> RemoveReportTagCommand
        {
            get { return _RemoveReportTagCommand; }
            private set { _RemoveReportTagCommand = value; }
        }

        public ObservableCollection<string> ReportTags
        {
            get { return _ReportTags; }
        }

        public IEdgingMaterial Material
        {
            get { return _Material; }
        }

        public bool IsSaved
        {
            get { return _IsSaved; }
            set { _IsSaved = value; }
        }

        public Visibility TaxShow
        {
            // Visible when at least one of the two tax charges is enabled in settings; Collapsed
            // only when both are off.
            get
            {
                Visibility visibility = System.Windows.Visibility.Collapsed;

                if (LorlaLiaSettings.Settings.TaxChargeApply)
                {
                    visibility = System.Windows.Visibility.Visible;
                }
                if (LorlaLiaSettings.Settings.TaxSecondChargeApply)
                {
                    visibility = System.Windows.Visibility.Visible;
                }

                return visibility;
            }
        }

        public string TaxApply1Name
        {
            get
            {
                // Label text is the Apply resource followed directly by the configured tax name,
                // with no separator added here.
                return Properties.Resources.Apply + LorlaLiaSettings.Settings.TaxName;
            }
        }

        public string TaxApply2Name
        {
            get
            {
                return Properties.Resources.Apply + LorlaLiaSettings.Settings.TaxSecondName;
            }
        }

        public Visibility TaxApply1Show
        {
            get
            {
                if (LorlaLiaSettings.Settings.TaxChargeApply)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        public Visibility TaxApply2Show
        {
            get
            {
                if (LorlaLiaSettings.Settings.TaxSecondChargeApply)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// True only for PerRollLength. The setter ignores false, so the method changes only when
        /// the other option is set to true, and notifications are raised only on an actual change.
        /// </summary>
        public bool PriceMethodPerFullRoll
        {
            get
            {
                if (_Material.PriceMethod == Enums.EdgingPricingMethod.PerRollLength)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (value == true)
                {
                    if (_Material.PriceMethod != Enums.EdgingPricingMethod.PerRollLength)
                    {
                        _Material.PriceMethod = Enums.EdgingPricingMethod.PerRollLength;
                        OnPropertyChanged("PriceMethodPerFullRoll");
                        OnPropertyChanged("PriceMethodPerMM");
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of PriceMethodPerFullRoll for PerMM; setting false is ignored here too.
        /// </summary>
        public bool PriceMethodPerMM
        {
            get
            {
                if (_Material.PriceMethod == Enums.EdgingPricingMethod.PerMM)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (value == true)
                {
                    if (_Material.PriceMethod != Enums.EdgingPricingMethod.PerMM)
                    {
                        _Material.PriceMethod = Enums.EdgingPricingMethod.PerMM;
                        OnPropertyChanged("PriceMethodPerFullRoll");
                        OnPropertyChanged("PriceMethodPerMM");
                    }
                }
            }
        }

        public double RollLength
        {
            get { return _Material.RollLength; }
            // Writes through to the material. Only when the value differs does it announce the
            // PricePerMeter, PricePerFoot and PricePerYard names so that bindings on them refresh.
            set 
            {
                if (_Material.RollLength != value)
                {
                    _Material.RollLength = value;
                    OnPropertyChanged("PricePerMeter");
                    OnPropertyChanged("PricePerFoot");
                    OnPropertyChanged("PricePerYard");
                }
            }
        }

        public string UnitMeasureSellText
        {
            get
            {
                switch (LorlaLiaSettings.Settings.UnitType)
                {
                    case LorlaLiaSettings.UnitTypes.FEET:
                       return Properties.Resources.SellPerFoot;
                    case LorlaLiaSettings.UnitTypes.YARD:
                        return Properties.Resources.SellPerYard;
                    case LorlaLiaSettings.UnitTypes.METRIC:
                        return Properties.Resources.SellPerMeter;
                    // Any unit type other than feet, yard or metric falls back to the Unknown
                    // resource text.
                    default:
                        return Properties.Resources.Unknown;
                }
            }
        }

        public bool NewImage
        {
            get { return _NewImage; }
            // Raises DisplayImage on every set, even when the value is unchanged, so the picture
            // is re-resolved each time.
            private set { _NewImage = value; OnPropertyChanged("DisplayImage"); }
        }

        public string NewImagePath
        {
            get { return _NewImagePath; }
            private set { _NewImagePath = value; OnPropertyChanged("DisplayImage"); OnPropertyChanged("NewImagePathDefined"); }
        }

        /// <summary>
        /// Re-evaluated on each DisplayImage notification. A repository failure shows a message and
        /// returns an empty BitmapImage, so the binding still gets a value instead of an exception.
        /// </summary>
        public BitmapSource DisplayImage
        {
            get
            {
                if (!NewImage)
                {
                    try
                    {
                        return LorlaLiaDL.Repositories.Images.ImageRepository.Current.GetImage(Material.UID);
                    }
                    catch (Exception exception)
                    {
                        System.Windows.MessageBox.Show(Properties.Resources.ThereWasAnErrorRetrievingTheImageFromTheRepository + exception.Message, Properties.Resources.ImageError, MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
                        return new BitmapImage();
                    }
                }
                else
                {
                    // Builds a URI from the picked path, which must not be empty; this is why
                    // ClearImage drops NewImage before it blanks the path.
                    return new BitmapImage(new Uri(NewImagePath));
                }
            }
        }

        public EdgingMaterialViewModel(IEdgingMaterial material)
            : base(true)
        {
            _Material = material;
            _ReportTags = new ObservableCollection<string>();

            SaveCommand = new DelegateCommand<object>(SaveCommand_Execute, SaveCommand_CanExecute);
            CancelCommand = new DelegateCommand<object>(CancelCommand_Execute, CancelCommand_CanExecute);
            SelectImageCommand = new DelegateCommand<object>(SelectImageCommand_Execute, SelectImageCommand_CanExecute);
            ClearImageCommand = new DelegateCommand<object>(ClearImageCommand_Execute, ClearImageCommand_CanExecute);

            AddReportTagCommand = new DelegateCommand<object>(AddReportTagCommand_Execute, AddReportTagCommand_CanExecute);
            RemoveReportTagCommand = new DelegateCommand<object>(RemoveReportTagCommand_Execute, RemoveReportTagCommand_CanExecute);

            // Only place the working tag list is read from the material.
            PopulateReportTags();
        }

        /// <summary>
        /// Each of the three price rows shows only for its own unit type. An unrecognised unit type
        /// shows all three; for example, METRIC gives meter Visible, foot and yard Collapsed.
        /// </summary>
        public Visibility PricePerMeterShow
        {
            get
            {
                switch (LorlaLiaSettings.Settings.UnitType)
                {
                    case LorlaLiaSettings.UnitTypes.YARD:
                        {
                            return Visibility.Collapsed;
                        }
                    case LorlaLiaSettings.UnitTypes.FEET:
                        {
                            return Visibility.Collapsed;
                        }
                    case LorlaLiaSettings.UnitTypes.METRIC:
                        {
                            return Visibility.Visible;
                        }
                    default:
                        {
                            return Visibility.Visible;
                        }
                }
            }
        }

        /// <summary>
        /// Visible for FEET and for unrecognised unit types.
        /// </summary>
        public Visibility PricePerFootShow
        {
            get
            {
                switch (LorlaLiaSettings.Settings.UnitType)
                {
                    case LorlaLiaSettings.UnitTypes.YARD:
                        {
                            return Visibility.Collapsed;
                        }
                    case LorlaLiaSettings.UnitTypes.FEET:
                        {
                            return Visibility.Visible;
                        }
                    case LorlaLiaSettings.UnitTypes.METRIC:
                        {
                            return Visibility.Collapsed;
                        }
                    default:
                        {
                            return Visibility.Visible;
                        }
                }
            }
        }


        /// <summary>
        /// Visible for YARD and for unrecognised unit types.
        /// </summary>
        public Visibility PricePerYardShow
        {
            get
            {
                switch (LorlaLiaSettings.Settings.UnitType)
                {
                    case LorlaLiaSettings.UnitTypes.YARD:
                        {
                            return Visibility.Visible;
                        }
                    case LorlaLiaSettings.UnitTypes.FEET:
                        {
                            return Visibility.Collapsed;
                        }
                    case LorlaLiaSettings.UnitTypes.METRIC:
                        {
                            return Visibility.Collapsed;
                        }
                    default:
                        {
                            return Visibility.Visible;
                        }
                }
            }
        }

        #region ICommands

        /// <summary>
        /// All six CanExecute handlers return true, so the view model never disables any of these
        /// commands.
        /// </summary>
        private bool SaveCommand_CanExecute(object obj)
        {
            return true;
        }

        private bool CancelCommand_CanExecute(object obj)
        {
            return true;
        }

        private bool SelectImageCommand_CanExecute(object obj)
        {
            return true;
        }

        private bool ClearImageCommand_CanExecute(object obj)
        {
            return true;
        }

        private bool AddReportTagCommand_CanExecute(object obj)
        {
            return true;
        }

        private bool RemoveReportTagCommand_CanExecute(object obj)
        {
            return true;
        }

        /// <summary>
        /// Parses the tag string with LineParser, using a comma as separator and a double quote as
        /// the quote character. It clears the list first, so a second call replaces the tags
        /// instead of appending.
        /// </summary>
        private void PopulateReportTags()
        {
            LineParser lineParser = new LineParser(Material.ReportTags, ',', '"', true);
            ReportTags.Clear();

            foreach (string s in lineParser)
            {
                ReportTags.Add(s);
            }
        }

        /// <summary>
        /// Joins with a trailing comma after each tag, then trims commas from both ends:
        /// ["Oak","Edge"] gives "Oak,Edge," and then "Oak,Edge"; an empty list gives an empty
        /// string. A tag holding a comma or double quote is wrapped in double quotes with its
        /// quotes doubled.
        /// </summary>
        private void RecordReportTags()
        {
            string tags = "";

            foreach (string t in ReportTags)
            {
                if (t.Contains(",") || t.Contains("\""))
                    tags = tags + "\"" + t.Replace("\"", "\"\"") + "\"" + ",";
                else
                    tags = tags + t + ",";
            }

            Material.ReportTags = tags.Trim(',');
        }

        /// <summary>
        /// Shows the input dialog modally and reads its result only after it returns. A tag is
        /// added only when DialogResult is true and the exact, case-sensitive string is not already
        /// listed, so "oak" and "Oak" can both exist.
        /// </summary>
        private void AddReportTagCommand_Execute(object obj)
        {
            ReportTagInputViewModel model = new ReportTagInputViewModel();
            ReportTagInputView view = new ReportTagInputView();
            view.DataContext = model;

            view.ShowDialog();

            if (model.DialogResult == true)
            {
                if (ReportTags.Contains(model.ReportTag) == false)
                {
                    ReportTags.Add(model.ReportTag);
                }
            }
        }

        /// <summary>
        /// obj is the command parameter. Null is ignored, and a tag that is not in the list leaves
        /// the list unchanged.
        /// </summary>
        private void RemoveReportTagCommand_Execute(object obj)
        {
            if (obj == null)
                return;

            string str = obj.ToString();
            bool bReturn = ReportTags.Remove(str);
        }

        /// <summary>
        /// NewImage is cleared before the path is blanked, because blanking raises DisplayImage,
        /// which with NewImage still true would build a Uri from an empty string. The repository
        /// image is deleted immediately, not at Save.
        /// </summary>
        private void ClearImageCommand_Execute(object obj)
        {
            NewImage = false;
            LorlaLiaDL.Repositories.Images.ImageRepository.Current.DeleteImage(Material.UID);
            NewImagePath = "";
        }

        private void SelectImageCommand_Execute(object obj)
        {
            // Allows a single existing PNG file only.
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = Properties.Resources.Images + " (*.png)|*.png";
            dlg.Multiselect = false;
            dlg.CheckFileExists = true;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                FileInfo fi = new FileInfo(dlg.FileName);
                // The file is opened only to test-decode it. An undecodable file shows an error
                // and leaves the previous selection in place.
                Stream stream = fi.OpenRead();

                bool bValid = true;

                try
                {
                    BitmapFrame.Create(stream);
                }
                catch (Exception e)
                {
                    bValid = false;
                    System.Windows.MessageBox.Show(Properties.Resources.InvalidImage + Properties.Resources.Separator + e.Message, Properties.Resources.ImageError, MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
                }

                // The stream is only for the decode test; the picture is later reloaded from
                // NewImagePath.
                stream.Close();

                if (bValid)
                {
                    NewImagePath = dlg.FileName;
                    NewImage = true;
                }
            }
        }

        private void SaveCommand_Execute(object obj)
        {
            // Both names are lower-cased and the material's own UID is excluded. Renaming "Oak" to
            // "OAK" on itself passes, but matching another material's "Oak" stops the save before
            // anything is written.
            var materials = from m in (LorlaLiaDL.EdgingMaterials.Current.Values)
                            where m.Name.ToLower() == Material.Name.ToLower()
                                  && m.UID != Material.UID
                            select m;

            if (materials.Count() > 0)
            {
                MessageBoxResult result = System.Windows.MessageBox.Show(Properties.Resources.DuplicateMaterialName, Properties.Resources.MaterialError, MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
                return;
            }

            // A failed image commit is reported but does not stop the save: tags are still
            // recorded and the dialog still closes.
            if (NewImage)
            {
                try
                {
                    LorlaLiaDL.Repositories.Images.ImageRepository.Current.SetImage(Material.UID, NewImagePath);
                }
                catch (Exception exception)
                {
                    MessageBoxResult result = System.Windows.MessageBox.Show(Properties.Resources.ThereWasAnErrorCommitingAnImageToTheRepository + exception.Message, Properties.Resources.ImageError, MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
                }
            }

            RecordReportTags();
            IsSaved = true;
            CloseWindow = true;
        }

        private void CancelCommand_Execute(object obj)
        {
            // Writes nothing further, so the working tags and any picked image stay uncommitted.
            CloseWindow = true;
        }

        #endregion
    }
}
