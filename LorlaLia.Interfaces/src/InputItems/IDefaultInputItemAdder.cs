/*
 * Offers prompted or default adding of input items, and handling of an added-item result.
 */
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.Interfaces.InputItems
{
    public interface IDefaultInputItemAdder
    {
        void PromptAdd();

        void DefaultAdd();
        
        void AddResult(IAddedInputItemResult result);
    }
}
