/*
 * Backs a dialog that edits the optimizer's piece-grouping flags and the piece symbol style used
 * for screen and print drawings. The constructor copies the current values from the settings
 * optimizer into local properties, and every edit stays local, including a confirmed restore of
 * defaults. Saving compares the local values with the stored ones and, only when one differs,
 * writes all seven back and sends the change notification before closing with OK; cancelling
 * closes without writing. Each symbol style is held twice, as an enum value and as the matching
 * combo item, and the selection setters and the Set...PieceSymbol helpers keep the two in step.
 */
namespace LorlaLia.Presentation.Settings
{
  using System.Collections.ObjectModel;
  using LorlaLia.Classes;
  using InfraStructure.Xaml;
  using Languages.Properties;
  using Dialog;
  using Dialog.Interfaces;
  using LorlaLia.Interfaces.Jobs;
  using LorlaLia.Settings.Interfaces;
  using LorlaLia.Settings.Interfaces.Entity;
  using Services.Interfaces;
  using Infrastructure.Interfaces;
  using Core.Interfaces;
  using Microsoft.Practices.Prism.Commands;

  public class OptimizationSettingsLayoutGroupingSelectorViewModel : DialogViewModelBase
  {
    /// <summary>
    /// Source of the initial values and target of Save; HasSettingsChanged compares against its
    /// current values.
    /// </summary>
    private readonly ISettingsOptimizer settingsOptimizer;
    private readonly IPromptDialog promptDialog;
    private readonly IOptimizationSettingsChangedNotification optimizationSettingsChangedNotification;
    /// <summary>
    /// The selection setters map only the four item instances declared below, compared by
    /// reference.
    /// </summary>
    private ComboGraphicItem selectedScreenPieceSymbolOption;
    private ComboGraphicItem selectedPrintPieceSymbolOption;
    private readonly IWebBrowserService webBrowserService;
    private readonly ILorlaLiaEnvironment lorlaLiaEnvironment;

    private DelegateCommand<object> viewSetupWizardTutorials;

    private DelegateCommand<object> resetOptimizationSettingsCommand;
    private DelegateCommand<object> selectCommand;
    private DelegateCommand<object> cancelCommand;
    /// <summary>
    /// Enum values that Save writes back, kept in step with the selected combo items.
    /// </summary>
    private DrawingPieceSymbolOption drawingScreenPieceSymbolOption;
    private DrawingPieceSymbolOption drawingPrintPieceSymbolOption;
    private string saveButtonText;
    private bool wizard;
    /// <summary>
    /// Local copies of the grouping flags; they reach the settings optimizer only through Save.
    /// </summary>
    private bool groupBySize;
    private bool groupByLabeling;
    private bool groupByGrooving;
    private bool groupByEdging;
    private bool groupByHoles;
    private readonly ObservableCollection<ComboGraphicItem> pieceSymbolOptions = new ObservableCollection<ComboGraphicItem>();
    /// <summary>
    /// Single shared instances, reused by every PieceSymbolOptions collection and by both
    /// selections, so the reference comparisons in the selection setters match them.
    /// </summary>
    private readonly ComboGraphicItem numeric = new ComboGraphicItem(Resources.Numbers, DrawingPieceSymbolOption.Numeric.ToString());
    private readonly ComboGraphicItem alphabetical = new ComboGraphicItem(Resources.Letters, DrawingPieceSymbolOption.Alphabetical.ToString());
    private readonly ComboGraphicItem panelName = new ComboGraphicItem(Resources.PanelName, DrawingPieceSymbolOption.PanelName.ToString());
    private readonly ComboGraphicItem panelNameAndGroupName = new ComboGraphicItem(Resources.PanelNameAndGroupName, DrawingPieceSymbolOption.PanelNameAndGroupName.ToString());

    public OptimizationSettingsLayoutGroupingSelectorViewModel(ISettingsOptimizer settingsOptimizer, IOptimizationSettingsChangedNotification optimizationSettingsChangedNotification, IPromptDialog promptDialog, ISettingsMiscWrapper settingsMiscWrapper, IWebBrowserService webBrowserService, ILorlaLiaEnvironment lorlaLiaEnvironment)
    {
      this.lorlaLiaEnvironment = lorlaLiaEnvironment;
      this.webBrowserService = webBrowserService;
      this.promptDialog = promptDialog;
      this.settingsOptimizer = settingsOptimizer;
      this.optimizationSettingsChangedNotification = optimizationSettingsChangedNotification;

      this.ResetOptimizationSettingsCommand = new DelegateCommand<object>(this.OnResetOptimizationSettings, a => true);
      // On a first run the dialog acts as a wizard step, so the same save command is labelled Next
      // instead of Save.
      this.Wizard = settingsMiscWrapper.FirstTimeRun;
      this.SaveButtonText = this.Wizard ? Resources.Next : Resources.Save;

      this.SelectCommand = new DelegateCommand<object>(this.OnSave, x => true);
      this.ViewSetupWizardTutorials = new DelegateCommand<object>(this.OnSetupWizardTutorials, a => true);
      this.CancelCommand = new DelegateCommand<object>(this.OnCancel, x => true);
      this.ResetOptimizationSettingsCommand = new DelegateCommand<object>(this.OnResetOptimizationSettings, a => true);

      // Copy the stored values so that edits stay local until OnSave.
      this.GroupByLabeling = settingsOptimizer.GroupByLabeling;
      this.GroupByEdging = settingsOptimizer.GroupByEdging;
      this.GroupByGrooving = settingsOptimizer.GroupByGrooving;
      this.GroupByHoles = settingsOptimizer.GroupByHoles;
      this.GroupBySize = settingsOptimizer.GroupBySize;

      // Set the enum values first, because the helpers below read them to pick the matching combo
      // item. Setting a combo item then sets the enum back to the same value, and the enum
      // setter's equality check makes that a no-op.
      this.DrawingScreenPieceSymbolOption = this.settingsOptimizer.DrawingScreenPieceSymbolOption;
      this.DrawingPrintPieceSymbolOption = this.settingsOptimizer.DrawingPrintPieceSymbolOption;

      this.SetDrawingScreenPieceSymbol();
      this.SetDrawingPrintPieceSymbol();
    }

    private void OnSetupWizardTutorials(object notUsed)
    {
      this.webBrowserService.OpenWebBrowserTo(this.lorlaLiaEnvironment.LinkToSetupWizardTutorials);
    }

    /// <summary>
    /// Maps the print enum to its combo item; a value outside the four cases leaves the current
    /// selection as it is.
    /// </summary>
    private void SetDrawingPrintPieceSymbol()
    {
      switch (this.DrawingPrintPieceSymbolOption)
      {
        case DrawingPieceSymbolOption.Alphabetical:
          this.SelectedPrintPieceSymbolOption = this.alphabetical;
          break;
        case DrawingPieceSymbolOption.Numeric:
          this.SelectedPrintPieceSymbolOption = this.numeric;
          break;
        case DrawingPieceSymbolOption.PanelName:
          this.SelectedPrintPieceSymbolOption = this.panelName;
          break;
        case DrawingPieceSymbolOption.PanelNameAndGroupName:
          this.SelectedPrintPieceSymbolOption = this.panelNameAndGroupName;
          break;
      }
    }

    /// <summary>
    /// Same mapping as the print helper, applied to the screen selection.
    /// </summary>
    private void SetDrawingScreenPieceSymbol()
    {
      switch (this.DrawingScreenPieceSymbolOption)
      {
        case DrawingPieceSymbolOption.Alphabetical:
          this.SelectedScreenPieceSymbolOption = this.alphabetical;
          break;
        case DrawingPieceSymbolOption.Numeric:
          this.SelectedScreenPieceSymbolOption = this.numeric;
          break;
        case DrawingPieceSymbolOption.PanelName:
          this.SelectedScreenPieceSymbolOption = this.panelName;
          break;
        case DrawingPieceSymbolOption.PanelNameAndGroupName:
          this.SelectedScreenPieceSymbolOption = this.panelNameAndGroupName;
          break;
      }
    }

    /// <summary>
    /// The reset is not run here; OnResetToDefault is handed to the yes/no prompt as its callback.
    /// </summary>
    private void OnResetOptimizationSettings(object notUsed)
    {
      promptDialog.PromptYesNo(Resources.AreYouSureYouWantToRestoreDefaultValues, "", this.OnResetToDefault);
    }

    /// <summary>
    /// Restores defaults in the view model only: alphabetical symbols for screen and print, and
    /// grouping by size, grooving and holes but not by labeling or edging. Nothing reaches the
    /// settings optimizer until the user saves.
    /// </summary>
    private void OnResetToDefault()
    {
      this.DrawingScreenPieceSymbolOption = DrawingPieceSymbolOption.Alphabetical;
      this.DrawingPrintPieceSymbolOption = DrawingPieceSymbolOption.Alphabetical;

      // Needed to move the combo selections, because the enum setters do not update them.
      this.SetDrawingScreenPieceSymbol();
      this.SetDrawingPrintPieceSymbol();

      this.GroupByLabeling = false;
      this.GroupByGrooving = true;
      this.GroupByHoles = true;
      this.GroupByEdging = false;
      this.GroupBySize = true;
    }

    /// <summary>
    /// Always closes with OK, whether or not anything changed. Example: GroupByHoles was true, the
    /// user clears it and then ticks it again, so HasSettingsChanged returns false and nothing is
    /// written or notified.
    /// </summary>
    private void OnSave(object notUsed)
    {
      if (this.HasSettingsChanged())
      {
        this.Save();
        // Notify after Save so that listeners read the new values.
        this.optimizationSettingsChangedNotification.Notify();
      }

      this.DialogOk();
    }

    /// <summary>
    /// Returns true as soon as any of the five flags or the two symbol options differs from the
    /// stored value.
    /// </summary>
    private bool HasSettingsChanged()
    {
      if (this.GroupByEdging != settingsOptimizer.GroupByEdging) return true;
      if (this.GroupByGrooving != settingsOptimizer.GroupByGrooving) return true;
      if (this.GroupByHoles != settingsOptimizer.GroupByHoles) return true;
      if (this.GroupByLabeling != settingsOptimizer.GroupByLabeling) return true;
      if (this.GroupBySize != settingsOptimizer.GroupBySize) return true;
      if (this.DrawingPrintPieceSymbolOption != settingsOptimizer.DrawingPrintPieceSymbolOption) return true;
      if (this.DrawingScreenPieceSymbolOption != settingsOptimizer.DrawingScreenPieceSymbolOption) return true;
      return false;
    }

    /// <summary>
    /// Writes all seven values, including the unchanged ones.
    /// </summary>
    private void Save()
    {
      this.settingsOptimizer.GroupByLabeling = this.GroupByLabeling;
      this.settingsOptimizer.GroupByHoles = this.GroupByHoles;
      this.settingsOptimizer.GroupByGrooving = this.GroupByGrooving;
      this.settingsOptimizer.GroupByEdging = this.GroupByEdging;
      this.settingsOptimizer.GroupBySize = this.GroupBySize;
      this.settingsOptimizer.DrawingPrintPieceSymbolOption = this.DrawingPrintPieceSymbolOption;
      this.settingsOptimizer.DrawingScreenPieceSymbolOption = this.DrawingScreenPieceSymbolOption;
    }

    /// <summary>
    /// Edits were never written to the settings optimizer, so closing is enough to discard them.
    /// </summary>
    private void OnCancel(object notUsed)
    {
      this.DialogCancel();
    }

    public DelegateCommand<object> ViewSetupWizardTutorials
    {
      get { return viewSetupWizardTutorials; }
      private set { viewSetupWizardTutorials = value; }
    }


    public DelegateCommand<object> ResetOptimizationSettingsCommand {
      get { return resetOptimizationSettingsCommand; }
      private set { resetOptimizationSettingsCommand = value; }
    }

    public DelegateCommand<object> SelectCommand
    {
      get { return selectCommand; }
      private set { selectCommand = value; }
    }

    public DelegateCommand<object> CancelCommand
    {
      get { return cancelCommand; }
      private set { cancelCommand = value; }
    }

    /// <summary>
    /// Builds a new collection on every read, but it holds the same four item instances in the
    /// order alphabetical, numeric, panel name, panel name and group name, so a bound selection
    /// still matches by reference.
    /// </summary>
    public ObservableCollection<ComboGraphicItem> PieceSymbolOptions
    {
      get
      {
        return new ObservableCollection<ComboGraphicItem>
               {
                 alphabetical, numeric, panelName, panelNameAndGroupName
               };
      }
    }

    public ComboGraphicItem SelectedScreenPieceSymbolOption
    {
      get { return selectedScreenPieceSymbolOption; }
      set
      {
        // Reference comparison; setting the same item again raises no notification.
        if (selectedScreenPieceSymbolOption == value)
        {
          return;
        }
        selectedScreenPieceSymbolOption = value;

        // An item that is none of the four still becomes the selection but leaves the previous
        // enum value in place.
        if (selectedScreenPieceSymbolOption == alphabetical)
        {
          DrawingScreenPieceSymbolOption = DrawingPieceSymbolOption.Alphabetical;
        }
        else if (selectedScreenPieceSymbolOption == numeric)
        {
          DrawingScreenPieceSymbolOption = DrawingPieceSymbolOption.Numeric;
        }
        else if (selectedScreenPieceSymbolOption == panelName)
        {
          DrawingScreenPieceSymbolOption = DrawingPieceSymbolOption.PanelName;
        }
        else if (selectedScreenPieceSymbolOption == panelNameAndGroupName)
        {
          DrawingScreenPieceSymbolOption = DrawingPieceSymbolOption.PanelNameAndGroupName;
        }
        OnPropertyChanged("SelectedScreenPieceSymbolOption");
      }
    }

    public ComboGraphicItem SelectedPrintPieceSymbolOption
    {
      get { return selectedPrintPieceSymbolOption; }
      set
      {
        if (selectedPrintPieceSymbolOption == value)
        {
          return;
        }
        selectedPrintPieceSymbolOption = value;

        // Same mapping as the screen selection, writing the print enum instead.
        if (selectedPrintPieceSymbolOption == alphabetical)
        {
          DrawingPrintPieceSymbolOption = DrawingPieceSymbolOption.Alphabetical;
        }
        else if (selectedPrintPieceSymbolOption == numeric)
        {
          DrawingPrintPieceSymbolOption = DrawingPieceSymbolOption.Numeric;
        }
        else if (selectedPrintPieceSymbolOption == panelName)
        {
          DrawingPrintPieceSymbolOption = DrawingPieceSymbolOption.PanelName;
        }
        else if (selectedPrintPieceSymbolOption == panelNameAndGroupName)
        {
          DrawingPrintPieceSymbolOption = DrawingPieceSymbolOption.PanelNameAndGroupName;
        }
        OnPropertyChanged("SelectedPrintPieceSymbolOption");
      }
    }

    public DrawingPieceSymbolOption DrawingScreenPieceSymbolOption
    {
      get { return drawingScreenPieceSymbolOption; }
      // Private, so the enum changes only through the selection setters, the constructor and the
      // reset.
      private set
      {
        if (value == drawingScreenPieceSymbolOption) return;
        drawingScreenPieceSymbolOption = value;
        
        OnPropertyChanged("DrawingScreenPieceSymbolOption");
      }
    }

    public DrawingPieceSymbolOption DrawingPrintPieceSymbolOption
    {
      get { return drawingPrintPieceSymbolOption; }
      private set
      {
        if (value == drawingPrintPieceSymbolOption) return;
        drawingPrintPieceSymbolOption = value;
        
        OnPropertyChanged("DrawingPrintPieceSymbolOption");
      }
    }

    /// <summary>
    /// Raises a change notification on every set, even when the value is unchanged; the properties
    /// below do the same.
    /// </summary>
    public bool Wizard
    {
      get { return this.wizard; }
      set
      {
        this.wizard = value;
        OnPropertyChanged("Wizard");
      }
    }
    public string SaveButtonText { set { this.saveButtonText = value; this.OnPropertyChanged("SaveButtonText"); } get { return this.saveButtonText; } }
    public bool GroupBySize { get { return this.groupBySize; } set { this.groupBySize = value; this.OnPropertyChanged("GroupBySize"); } }
    public bool GroupByLabeling { get { return this.groupByLabeling; } set { this.groupByLabeling = value; this.OnPropertyChanged("GroupByLabeling"); } }
    public bool GroupByGrooving { get { return this.groupByGrooving; } set { this.groupByGrooving = value; this.OnPropertyChanged("GroupByGrooving"); } }
    public bool GroupByEdging { get { return this.groupByEdging; } set { this.groupByEdging = value; this.OnPropertyChanged("GroupByEdging"); } }
    public bool GroupByHoles { get { return this.groupByHoles; } set { this.groupByHoles = value; this.OnPropertyChanged("GroupByHoles"); } }
  }
}
