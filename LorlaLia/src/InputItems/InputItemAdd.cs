/*
 * Adds an input item of a given type: the type's plug-in opens its add window on a new item that
 * carries the quantity asked for, and hands back what the user saved.
 */
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Interfaces.InputItems;

namespace LorlaLia.InputItems
{
    public class InputItemAdd : IInputItemAdd
    {
        private readonly InputItemEditSelectorFactory _inputItemEditSelectorFactory;
        private readonly IAvailableInputItemPlugins _availableInputItemPlugins;

        public InputItemAdd(InputItemEditSelectorFactory inputItemEditSelectorFactory, IAvailableInputItemPlugins availableInputItemPlugins)
        {
            _inputItemEditSelectorFactory = inputItemEditSelectorFactory;
            _availableInputItemPlugins = availableInputItemPlugins;
        }

        public IAddedInputItemResult AddItem(string itemType, int quantity = 1)
        {
            var newItem = string.IsNullOrEmpty(itemType)
                ? new NullInputItem()
                : _availableInputItemPlugins.GetJobInputItemDetailsMatchingUniqueKey(itemType).JobInputItemFactory.Create();
            newItem.Quantity = quantity;
            return _inputItemEditSelectorFactory.CreateAdd(itemType).AddItem(newItem);
        }
    }
}
