/*
 * Backs a prompt that offers two fixed placement options. The constructor loads both options into
 * AddOptions and preselects the first one. Each change of selection sets the bool Result: true for
 * the selected group, false for the same level. The Select and Cancel commands are always enabled
 * and close the prompt through the base class's DialogOk and DialogCancel, so Result is the only
 * output that a choice leaves behind.
 */
using System.Collections.ObjectModel;
using System.Diagnostics;
using LorlaLia.Dialog;
using LorlaLia.Classes;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Languages.Properties;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.Domain.Job.Dialogs
{  
  public class AddPositionPromptDialogViewModel : DialogViewModelBase
  {
    /// <summary>
    /// Holds null until the constructor assigns the first option through the property.
    /// </summary>
    private ComboGraphicItem selectedAddPlacement;

    /// <summary>
    /// Holds true for "to the selected group" and false for "at the same level"; it is false by
    /// default until a selection sets it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool result;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private DelegateCommand<object> selectCommand;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private DelegateCommand<object> cancelCommand;

    private readonly ObservableCollection<ComboGraphicItem> addOptions = new ObservableCollection<ComboGraphicItem>();

    /// <summary>
    /// The setter compares selections with these exact instances by reference. A different item
    /// with the same text would therefore not change Result.
    /// </summary>
    private readonly ComboGraphicItem addToSelectedGroup = new ComboGraphicItem(
        LorlaLia.Languages.Properties.Resources.ToSelectedGroup, "Resources/SelectedGroup.png");

    private readonly ComboGraphicItem selectedGroupAtSameLevel = new ComboGraphicItem(
        LorlaLia.Languages.Properties.Resources.AtSameLevelAsSelectedGroup,
        "Resources/SelectedGroupSameLevel.png");

    public AddPositionPromptDialogViewModel()
    {
      SelectCommand = new DelegateCommand<object>(OnSelect, CanOnSelect);
      CancelCommand = new DelegateCommand<object>(OnCancel, CanOnCancel);

      AddOptions.Add(addToSelectedGroup);
      AddOptions.Add(selectedGroupAtSameLevel);

      // Assigns through the property, not the field, so that Result becomes true and the change is
      // raised. For example, null differs from addToSelectedGroup, so the item is stored and
      // Result is set to true. Assigning the field directly would leave Result at false.
      SelectedAddPlacement = addToSelectedGroup;
    }

    public bool Result
    {
      get { return result; }
      set { result = value; }
    }

    /// <summary>
    /// Gets the select command.
    /// </summary>
    /// <value>The select command.</value>
    public DelegateCommand<object> SelectCommand
    {
      get { return selectCommand; }
      private set { selectCommand = value; }
    }

    /// <summary>
    /// Gets the cancel command.
    /// </summary>
    /// <value>The cancel command.</value>
    public DelegateCommand<object> CancelCommand
    {
      get { return cancelCommand; }
      private set { cancelCommand = value; }
    }

    private void OnSelect(object obj)
    {
      DialogOk();
    }

    /// <summary>
    /// Always returns true, so the command is never disabled and never needs to raise
    /// CanExecuteChanged.
    /// </summary>
    private bool CanOnSelect(object obj)
    {
      return true;
    }

    private void OnCancel(object obj)
    {
      DialogCancel();
    }

    private bool CanOnCancel(object obj)
    {
      return true;
    }

    /// <summary>
    /// Gets the add options.
    /// </summary>
    /// <value>The add options.</value>
    public ObservableCollection<ComboGraphicItem> AddOptions
    {
      get { return addOptions; }
    }

    /// <summary>
    /// Gets or sets the selected add placement.
    /// </summary>
    /// <value>The selected add placement.</value>
    public ComboGraphicItem SelectedAddPlacement
    {
      get { return selectedAddPlacement; }
      set
      {
        // Reselecting the same instance returns early, which means no property change is raised.
        if (selectedAddPlacement == value)
        {
          return;
        }

        selectedAddPlacement = value;
        // A value that is neither option, such as null, is still stored and announced, but Result
        // keeps its previous value.
        if (selectedAddPlacement == addToSelectedGroup)
        {
          Result = true;
        }
        else if (selectedAddPlacement == selectedGroupAtSameLevel)
        {
          Result = false;
        }

        OnPropertyChanged("SelectedAddPlacement");
      }
    }
  }
}
