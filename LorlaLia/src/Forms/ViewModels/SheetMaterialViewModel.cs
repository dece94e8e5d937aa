/*
 * Backs a dialog that edits one sheet material. Some edits go straight onto that object, and
 * choosing a pricing method is one of them. Report tags and a newly picked image are held here
 * until save. Many read-only properties work out labels and Visibility values from the global unit
 * type and tax settings each time a binding reads them. Report tags are one comma-joined string on
 * the model and an ObservableCollection for the view; UpdateReportTagView splits the string and
 * UpdateReportTagModel joins it back during save. Saving rejects a name that another material
 * already uses, ignoring case, then commits any picked image, writes the tags back and sets
 * IsSaved and CloseWindow.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using LorlaLia.Forms.Views;
using LorlaLiaDL;
using LorlaLiaDL.Interfaces;
using Microsoft.Practices.Composite.Presentation.Commands;
using LorlaLiaCommon.Parsers.CSV;
using LorlaLiaSettings;
using LorlaLia.Enums;

namespace LorlaLia.Forms.ViewModels
{
  public class SheetMaterialViewModel : ViewModelBase
  {
    #region Fields
    /// <summary>
    /// The material edited in place; changes made through PriceMethodPerFullSheet and
    /// PriceMethodPerUnit land on it at once, before any save.
    /// </summary>
    private readonly ISheetMaterial material;
    /// <summary>
    /// True once a file has been picked and decoded but not yet committed; while false,
    /// DisplayImage reads the repository instead of NewImagePath.
    /// </summary>
    private bool newImage;
    private string newImagePath;
    private bool closeWindow;
    private bool myError;
    private DelegateCommand<object> saveCommand;
    private DelegateCommand<object> cancelCommand;
    private DelegateCommand<Object> selectImageCommand;
    private DelegateCommand<Object> clearImageCommand;
    private DelegateCommand<Object> addReportTagCommand;
    private DelegateCommand<Object> removeReportTagCommand;
    /// <summary>
    /// Within this class, set true only by OnSaveCommand after the duplicate-name check passes;
    /// cancel closes with it still false.
    /// </summary>
    private bool isSaved;
    /// <summary>
    /// Editable view of the model's comma-joined tag string; adding and removing tags touch only
    /// this collection until save writes it back.
    /// </summary>
    private ObservableCollection<string> reportTags;
    #endregion

    #region Public Properties
    public DelegateCommand<object> SaveCommand
    {
      get { return saveCommand; }
      private set { saveCommand = value; }
    }

    public DelegateCommand<object> CancelCommand
    {
      get { return cancelCommand; }
      private set { cancelCommand = value; }
    }

    public DelegateCommand<Object> SelectImageCommand
    {
      get { return selectImageCommand; }
      private set { selectImageCommand = value; }
    }

    public DelegateCommand<Object> ClearImageCommand
    {
      get { return clearImageCommand; }
      private set { clearImageCommand = value; }
    }

    public DelegateCommand<Object> AddReportTagCommand
    {
      get { return addReportTagCommand; }
      private set { addReportTagCommand = value; }
    }

    public DelegateCommand<Object> RemoveReportTagCommand
    {
      get { return removeReportTagCommand; }
      private set { removeReportTagCommand = value; }
    }

    public bool CloseWindow
    {
      get { return closeWindow; }
      // The notification is raised on every set, even when the value is unchanged.
      set
      {
        closeWindow = value;
        OnPropertyChanged("CloseWindow"); //Indirectly trigger Window
      }
    }

    /// <summary>
    /// Stores only a changed value and raises no change notification.
    /// </summary>
    public bool MyError
    {
      get { return myError; }
      set
      {
        if (myError != value)
        {
          myError = value;
        }
      }
    }

    public ObservableCollection<string> ReportTags
    { 
      get { return reportTags; }
    }

    /// <summary>
    /// InchFoot gives the square-yard label, InchPound square foot and Metric square meter; any
    /// other unit type falls through to the Unknown text.
    /// </summary>
    public string UnitMeasureSellText
    {
      get
      {
        switch(LorlaLiaSettings.Settings.UnitType)
        {
          case UnitTypes.InchFoot:
            return Properties.Resources.SellPerSquareYard;
          case UnitTypes.InchPound:
            return Properties.Resources.SellPerSquareFoot;
          case UnitTypes.Metric:
            return Properties.Resources.SellPerSquareMeter;
        }

        return Properties.Resources.Unknown;
      }
    }

    /// <summary>
    /// With PricePerSquareYardShow and PricePerSquareFootShow this shows exactly one area price
    /// field per unit type, so Metric shows only this one; an unrecognized unit type makes all
    /// three visible.
    /// </summary>
    public Visibility PricePerSquareMeterShow
    {
      get{
        switch(LorlaLiaSettings.Settings.UnitType)
        {
          case UnitTypes.InchFoot:
            return Visibility.Collapsed;
          case UnitTypes.InchPound:
            return Visibility.Collapsed;
          case UnitTypes.Metric:
            return Visibility.Visible;
          default:
            return Visibility.Visible;
        }
      }
    }

    /// <summary>
    /// Same pattern for cutting charges: one of yard, foot or meter is visible per unit type, and
    /// all three are visible for an unrecognized type.
    /// </summary>
    public Visibility CuttingChargePricePerYardShow
    {
      get
      {
        switch(LorlaLiaSettings.Settings.UnitType)
        {
          case UnitTypes.InchFoot:
            return Visibility.Visible;
          case UnitTypes.InchPound:
            return Visibility.Collapsed;
          case UnitTypes.Metric:
            return Visibility.Collapsed;
        }

        return Visibility.Visible;
      }
    }

    public Visibility CuttingChargePricePerFootShow
    {
      get
      {
        switch(LorlaLiaSettings.Settings.UnitType)
        {
          case UnitTypes.InchFoot:
            return Visibility.Collapsed;
          case UnitTypes.InchPound:
            return Visibility.Visible;
          case UnitTypes.Metric:
            return Visibility.Collapsed;
          default:
            return Visibility.Visible;
        }
      }
    }

    public Visibility CuttingChargePricePerMeterShow
    {
      get
      {
        switch(LorlaLiaSettings.Settings.UnitType)
        {
          case UnitTypes.InchFoot:
            return Visibility.Collapsed;
          case UnitTypes.InchPound:
            return Visibility.Collapsed;
          case UnitTypes.Metric:
            return Visibility.Visible;
        }

        return Visibility.Visible;
      }
    }

    public Visibility PricePerSquareYardShow
    {
      get
      {
        switch (LorlaLiaSettings.Settings.UnitType)
        {
          case UnitTypes.InchFoot:
            return Visibility.Visible;
          case UnitTypes.InchPound:
            return Visibility.Collapsed;
          case UnitTypes.Metric:
            return Visibility.Collapsed;
          default:
            return Visibility.Visible;
        }
      }
    }

    public Visibility PricePerSquareFootShow
    {
      get
      {
        switch(LorlaLiaSettings.Settings.UnitType)
        {
          case UnitTypes.InchFoot:
            return Visibility.Collapsed;
          case UnitTypes.InchPound:
            return Visibility.Visible;
          case UnitTypes.Metric:
            return Visibility.Collapsed;
        }

        return Visibility.Visible;
      }
    }

    public ISheetMaterial Material
    {
      get { return material; }
    }

    /// <summary>
    /// Collapsed only when both tax charges are switched off; either one alone makes the section
    /// visible.
    /// </summary>
    public Visibility TaxShow
    {
      get
      {
        Visibility taxVisibility = Visibility.Collapsed;

        if (LorlaLiaSettings.Settings.TaxChargeApply)
        {
          taxVisibility = Visibility.Visible;
        }

        if (LorlaLiaSettings.Settings.TaxSecondChargeApply)
        {
          taxVisibility = Visibility.Visible;
        }

        return taxVisibility;
      }
    }

    /// <summary>
    /// The Apply resource text is joined directly to the configured tax name, with no separator
    /// added here.
    /// </summary>
    public string TaxApply1Name
    {
      get
      {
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
        if (!LorlaLiaSettings.Settings.TaxChargeApply)
        {
          return Visibility.Collapsed;
        }
        else
        {
          return Visibility.Visible;
        }
      }
    }

    public Visibility TaxApply2Show
    {
      get
      {
        if (!LorlaLiaSettings.Settings.TaxSecondChargeApply)
        {
          return Visibility.Collapsed;
        }
        else
        {
          return Visibility.Visible;
        }
      }
    }
    /// <summary>
    /// With PriceMethodPerUnit this forms a radio pair over material.PriceMethod: it reads true
    /// only for Full.
    /// </summary>
    public bool PriceMethodPerFullSheet
    {
      get
      {
        if (material.PriceMethod == SheetPricingMethod.Full)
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
        // Setting false is ignored, because the pair changes only when the other option is set
        // true; both properties are notified so the bound options stay in step.
        if (value == true)
        {
          // The guard skips the write and the notifications when Full is already the method.
          if (material.PriceMethod != SheetPricingMethod.Full)
          {
            material.PriceMethod = SheetPricingMethod.Full;
            OnPropertyChanged("PriceMethodPerUnit");
            OnPropertyChanged("PriceMethodPerFullSheet");
          }
        }
      }
    }
    /// <summary>
    /// Mirror of PriceMethodPerFullSheet for PerUnit: only a true value switches the method and
    /// refreshes both options.
    /// </summary>
    public bool PriceMethodPerUnit
    {
      get
      {
        if (material.PriceMethod == SheetPricingMethod.PerUnit)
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
          if (material.PriceMethod != SheetPricingMethod.PerUnit)
          {
            material.PriceMethod = SheetPricingMethod.PerUnit;
            OnPropertyChanged("PriceMethodPerUnit");
            OnPropertyChanged("PriceMethodPerFullSheet");
          }
        }
      }
    }

    public bool IsSaved
    {
      get { return isSaved; }
      set { isSaved = value; }
    }

    public bool NewImage
    {
      get { return newImage; }
      private set
      {
        newImage = value;
        OnPropertyChanged("NewImage");
      }
    }
    /// <summary>
    /// Also notifies DisplayImage because the shown bitmap is built from this path whenever
    /// NewImage is true.
    /// </summary>
    public string NewImagePath
    {
      get { return newImagePath; }
      private set
      {
        newImagePath = value;
        OnPropertyChanged("NewImagePath");
        OnPropertyChanged("DisplayImage");
      }
    }
    /// <summary>
    /// Without a picked image it loads the stored image by the material's UID, showing an error box
    /// and returning an empty BitmapImage if the repository throws; with one it decodes straight
    /// from the picked file.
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
          catch (Exception ex)
          {
            MessageBoxResult messageResult = MessageBox.Show(String.Concat(Properties.Resources.ThereWasAnErrorCommitingAnImageToTheRepository, ex.Message), Properties.Resources.ImageError, MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
            return new BitmapImage();
          }
        }
        return new BitmapImage(new Uri(NewImagePath));
      }
    }
    #endregion

    #region Constructor
    #endregion

    #region Property Setters
    #endregion

    #region CanExecute Delegate Definitions
    bool OnSaveCommandCanExecute(object obj)
    {
      return true;
    }

    bool OnCancelCommandCanExecute(object obj)
    {
      return true;
    }

    bool OnSelectImageCommandCanExecute(object obj)
    {
      return true;
    }

    bool OnClearImageCommandCanExecute(object obj)
    {
      return true;
    }

    bool OnAddReportTagCommandCanExecute(object obj)
    {
      return true;
    }

    bool OnRemoveReportTagCommandCanExecute(object obj)
    {
      return true;
    }

    #endregion

    #region Methods
    /// <summary>
    /// Clears the collection first so repeated calls don't duplicate entries, then fills it with
    /// the fields a LineParser yields for the model string, using comma as separator and double
    /// quote as the quote character.
    /// </summary>
    private void UpdateReportTagView()
    {
      LorlaLiaCommon.Parsers.CSV.LineParser lineParser = new LineParser(Material.ReportTags, ',', '\"', true);

      ReportTags.Clear();

      foreach (string tag in lineParser)
      {
        ReportTags.Add(tag);
      }
    }

    /// <summary>
    /// Adds a comma after every tag and then drops the final comma: tags A and B give "A,B," and
    /// then "A,B", and an empty list gives an empty string. A tag holding a comma or double quote
    /// is wrapped in double quotes with its quotes doubled.
    /// </summary>
    private void UpdateReportTagModel()
    {
      string tags = "";

      foreach (string reportTag in ReportTags)
      {
        string field = reportTag;
        if (field.IndexOf(',') >= 0 || field.IndexOf('\"') >= 0)
          field = "\"" + field.Replace("\"", "\"\"") + "\"";
        tags = tags + field + ",";
      }

      Material.ReportTags = tags.Length > 0 ? tags.Substring(0, tags.Length - 1) : tags;
    }
    #endregion

    #region Save Methods
    /// <summary>
    /// A null argument is ignored; removal matches on the argument's ToString text, and a tag that
    /// is not present leaves the collection unchanged.
    /// </summary>
    void OnRemoveReportTagCommand(Object o)
    {
      if (o == null)
        return;

      string tag = o.ToString();
      bool result = ReportTags.Remove(tag);
    }

    /// <summary>
    /// Opens a modal input dialog; the tag is added only if its view model reports DialogResult
    /// true and the exact, case-sensitive text is not already listed.
    /// </summary>
    void OnAddReportTagCommand(Object o)
    {
      ReportTagInputViewModel viewModel = new ReportTagInputViewModel();
      ReportTagInputView view = new ReportTagInputView();
      view.DataContext = viewModel;
      bool? result = view.ShowDialog();

      if (viewModel.DialogResult == true)
      {
        if (!ReportTags.Contains(viewModel.ReportTag))
        {
          ReportTags.Add(viewModel.ReportTag);
        }
      }
    }

    /// <summary>
    /// NewImage is cleared before the path changes, so the DisplayImage refresh raised by
    /// NewImagePath reads the repository instead of building a Uri from the empty path, which would
    /// throw.
    /// </summary>
    void OnClearImageCommand(Object o)
    {
      NewImage = false;

      // The stored image is deleted right away, not at save, so cancelling the dialog afterwards
      // does not bring it back.
      LorlaLiaDL.Repositories.Images.ImageRepository.Current.DeleteImage(Material.UID);

      NewImagePath = "";
    }

    /// <summary>
    /// The picked file is only decoded as a check here; the repository is not touched until save.
    /// </summary>
    void OnSelectImageCommand(Object o)
    {
      System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
      dialog.Filter = String.Concat(Properties.Resources.Images,"|*.jpg;*.jpeg;*.png;*.bmp;*.gif;");
      dialog.Multiselect = false;
      dialog.CheckFileExists = true;
      System.Windows.Forms.DialogResult dialogResult = dialog.ShowDialog();

      if (dialogResult != System.Windows.Forms.DialogResult.OK)
        return;
      
      FileInfo file = new FileInfo(dialog.FileName);

      Stream stream = file.OpenRead();
      bool validImage = true;

      try
      {
        BitmapFrame bitmapFrame = BitmapFrame.Create(stream);
      }
      catch (Exception ex)
      {
        validImage = false;
        MessageBox.Show(String.Concat(Properties.Resources.InvalidImage, Properties.Resources.Separator, ex.Message), Properties.Resources.ImageError, MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
      }

      // The stream is closed after the check whether or not decoding failed, because the catch
      // does not rethrow.
      stream.Close();

      if (validImage)
      {
        // NewImage is set before the path so that the DisplayImage notification raised by
        // NewImagePath already reads the new file.
        NewImage = true;
        NewImagePath = dialog.FileName;
      }
    }

    void OnSaveCommand(Object o)
    {
      //Check that name is not duplicate with outer UIDs
      IEnumerable<ISheetMaterial> duplicates = from pair in SheetMaterials.Current where pair.Value.Name.ToLower() == material.Name.ToLower() && pair.Value.UID != material.UID select pair.Value;

      // The query compares lowercased names and leaves out the entry with this material's UID, so
      // the material never counts as its own duplicate. Editing "Oak" while another material is
      // named "OAK" gives a count of 1, refuses the save and leaves the dialog open.
      int duplicateCount = duplicates.Count();

      if (duplicateCount > 0)
      {
        MessageBox.Show(Properties.Resources.DuplicateMaterialName, Properties.Resources.MaterialError, MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
        return;
      }

      // A failed image commit shows an error, but the save still goes on and the dialog closes.
      if (NewImage)
      {
        try
        {
          LorlaLiaDL.Repositories.Images.ImageRepository.Current.SetImage(Material.UID, NewImagePath);
        }
        catch (Exception ex)
        {
          MessageBox.Show(String.Concat(Properties.Resources.ThereWasAnErrorCommitingAnImageToTheRepository, ex.Message), Properties.Resources.ImageError, MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
        }
      }

      // Tags are written back to the model only here, so a cancel leaves the model's tag string as
      // it was.
      UpdateReportTagModel();

      IsSaved = true;
      CloseWindow = true;
    }

    /// <summary>
    /// Closes without setting IsSaved.
    /// </summary>
    void OnCancelCommand(Object o)
    {
      CloseWindow = true;
    }
    #endregion
  }
}
