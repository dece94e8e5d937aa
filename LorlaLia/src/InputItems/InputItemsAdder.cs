/*
 * Starts adding an input item from outside the input items tab: switches to that tab and opens the
 * add window of the last chosen item type.
 */
using LorlaLia.EventAggregation;
using LorlaLia.Interfaces;
using LorlaLia.Interfaces.InputItems;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.InputItems
{
    public class InputItemsAdder : IInputItemsAdder
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IDefaultInputItemAdder _defaultInputItemAdder;

        public InputItemsAdder(IEventAggregator eventAggregator, IDefaultInputItemAdder defaultInputItemAdder)
        {
            _eventAggregator = eventAggregator;
            _defaultInputItemAdder = defaultInputItemAdder;
        }

        public void TriggerAddInputItem()
        {
            _eventAggregator.GetEvent<RequestChangeToInputItemsTabEvent>().Publish(null);
            _defaultInputItemAdder.PromptAdd();
        }
    }
}
