/*
 * Adds a new input item of the type the user last chose, read from the input-item settings.
 */
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Interfaces.InputItems;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.InputItems
{
    public class InputItemAddApproachDefault : IInputItemAddApproachDefault, IInputItemAddApproach
    {
        private readonly ISettingsInputItems settingsInputItems;
        private readonly IInputItemAdd inputItemAdd;

        public InputItemAddApproachDefault(ISettingsInputItems settingsInputItems, IInputItemAdd inputItemAdd)
        {
            this.settingsInputItems = settingsInputItems;
            this.inputItemAdd = inputItemAdd;
        }

        public IAddedInputItemResult Execute()
        {
            string addInputItemType = settingsInputItems.LastSelectedAddInputItemType;

            // The stored type is passed on unchanged with a fixed second argument of 1, and
            // nothing here checks it, so an empty or unknown type reaches AddItem as is.
            return inputItemAdd.AddItem(addInputItemType, 1);
        }
    }
}
