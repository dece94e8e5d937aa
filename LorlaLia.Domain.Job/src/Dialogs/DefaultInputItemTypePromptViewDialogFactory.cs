/*
 * Create chooses one input item type. It copies the given types and appends one extra entry from
 * the not-supported factory. When autoDetect is on and a type's key matches the stored setting,
 * that type is returned without any window being shown. Otherwise the factory opens a modal prompt
 * bound to a new view model. Once the modal call returns, Create returns whatever type the view
 * model holds at that moment.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Job.Annotations;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Domain.Job.Dialogs
{
  [UsedImplicitly]
  public class DefaultInputItemTypePromptViewDialogFactory
  {
    /// <summary>
    /// Replaced on every Create call, so it only ever holds the most recent list.
    /// </summary>
    private List<IJobInputItemDetails> availableJobInputItemPlugins;
    private readonly ISettingsInputItems settingsInputItems;
    private readonly INotSupportedInputItemDetailsFactory notSupportedInputItemDetailsFactory;

    public DefaultInputItemTypePromptViewDialogFactory(INotSupportedInputItemDetailsFactory notSupportedInputItemDetailsFactory,
                                                       ISettingsInputItems settingsInputItems)
    {
      this.settingsInputItems = settingsInputItems;
      this.notSupportedInputItemDetailsFactory = notSupportedInputItemDetailsFactory;
    }


    /// <summary>
    /// Creates the specified available input item types.
    /// </summary>
    /// <param name="inputItemDetails">The input item types.</param>
    /// <param name="autoDetect">If true, the last selected item type is returned without prompting when available.</param>
    /// <returns>The selected input item type.</returns>
    public IJobInputItemDetails Create(IEnumerable<IJobInputItemDetails> inputItemDetails, bool autoDetect = true)
    {
      // ToList makes a new list, so the Add below never changes the caller's collection.
      availableJobInputItemPlugins = inputItemDetails.ToList();

      // Add not supported item
      availableJobInputItemPlugins.Add(notSupportedInputItemDetailsFactory.Create());

      // Passing false forces the prompt to appear even when the stored key would match.
      if (autoDetect)
      {
        // The appended entry takes part in this match too. If the stored key is its key, it is
        // returned without a prompt.
        if (availableJobInputItemPlugins.Any(x => x.UniqueKey == settingsInputItems.LastSelectedDefaultImportItemType))
        {
          return availableJobInputItemPlugins.First(x => x.UniqueKey == settingsInputItems.LastSelectedDefaultImportItemType);
        }
      }

      var view = new DefaultInputItemPromptViewModel(availableJobInputItemPlugins, settingsInputItems);
      // The view model set as DataContext is the one read after the window closes; this is how the
      // selection comes back.
      var y = new DefaultInputItemTypePromptView { DataContext = view };
      // ReSharper disable RedundantAssignment
      var closed = y.ShowDialogModal();
      // ReSharper restore RedundantAssignment
      return view.SelectedInputItemType;
    }
  }
}
