/*
 * Prepares the list of input item types and preselects one of them. The preselected type is the
 * one whose UniqueKey matches LastSelectedDefaultImportItemType; if none matches, it is the last
 * type in the sequence. Select writes the chosen key back to that setting before calling DialogOk,
 * so the next prompt starts from the same choice. There is no cancel command.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Dialog;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Settings.Interfaces;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.Domain.Job.Dialogs
{
  public class DefaultInputItemPromptViewModel : DialogViewModelBase
  {
    private IJobInputItemDetails selectedInputItemType;
    private readonly IEnumerable<IJobInputItemDetails> availableJobInputItemPlugins;
    private readonly ISettingsInputItems settingsInputItems;

    public DefaultInputItemPromptViewModel(IEnumerable<IJobInputItemDetails> availableJobInputItemPlugins, ISettingsInputItems settingsInputItems)
    {
      this.settingsInputItems = settingsInputItems;
      SelectCommand = new DelegateCommand<object>(OnSelect, CanOnSelect);

      this.availableJobInputItemPlugins = availableJobInputItemPlugins;

      var lastSelectedItem = settingsInputItems.LastSelectedDefaultImportItemType;
      // If several types share the stored key, First picks the earliest one.
      if (availableJobInputItemPlugins.Any(x => x.UniqueKey == lastSelectedItem))
      {
        SelectedInputItemType =
            availableJobInputItemPlugins.First(x => x.UniqueKey == lastSelectedItem);
      }
      else
      {
        // Throws if the sequence is empty. For example, with the list [A, B, NotSupported] from
        // the factory and a stored key matching none of them, NotSupported is preselected.
        SelectedInputItemType = availableJobInputItemPlugins.Last();
      }
    }

    private void OnSelect(object obj)
    {
      // The setting is saved before the dialog closes, so the choice persists even if whatever
      // follows DialogOk fails.
      settingsInputItems.LastSelectedDefaultImportItemType = SelectedInputItemType.UniqueKey;
      DialogOk();
    }

    private bool CanOnSelect(object obj)
    {
      return true;
    }

    public DelegateCommand<object> SelectCommand { get; private set; }

    public IJobInputItemDetails SelectedInputItemType
    {
      get { return selectedInputItemType; }
      set
      {
        selectedInputItemType = value;
        OnPropertyChanged("SelectedInputItemType");
      }
    }

    /// <summary>
    /// Gets the input item types.
    /// </summary>
    /// <value>The input item types.</value>
    public List<IJobInputItemDetails> InputItemTypes
    {
      // Each read builds a new list, so changing the returned list does not affect the source
      // sequence.
      get { return availableJobInputItemPlugins.ToList(); }
    }
  }
}
