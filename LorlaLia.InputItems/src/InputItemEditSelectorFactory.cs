/*
 * Maps an item type key to that plugin's add or edit selector, falling back to a do-nothing
 * selector when no key is given.
 */
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Materials;

namespace LorlaLia.InputItems
{
    public class InputItemEditSelectorFactory
    {
        private readonly IAvailableInputItemPlugins mAvailableInputItemPlugins;

        public InputItemEditSelectorFactory(IAvailableInputItemPlugins availableInputItemPlugins)
        {
            EdgingMaterialHiddenkNone.SetSettingsWrapper();
            mAvailableInputItemPlugins = availableInputItemPlugins;
        }

        public IInputItemAddSelector CreateAdd(string type)
        {
            // Null and "" both take this branch, but whitespace such as " " does not and goes to
            // the plugin lookup.
            if (string.IsNullOrEmpty(type))
                return new NullItemAddSelector();

            return mAvailableInputItemPlugins.GetJobInputItemDetailsMatchingUniqueKey(type).ItemAddSelector;
        }

        public IInputItemEditSelector CreateEdit(string type)
        {
            // Same rule as CreateAdd; a fresh null selector is created on every call.
            if (string.IsNullOrEmpty(type))
                return new NullItemEditSelector();

            return mAvailableInputItemPlugins.GetJobInputItemDetailsMatchingUniqueKey(type).ItemEditSelector;
        }
    }
}
