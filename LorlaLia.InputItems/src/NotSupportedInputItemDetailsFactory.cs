/*
 * Builds unsupported-item details, handing every created instance the same IInputItemDetails given
 * at construction, from which the item factory reads its import column layout.
 */
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.InputItems
{
    public class NotSupportedInputItemDetailsFactory : INotSupportedInputItemDetailsFactory
    {
        private readonly IInputItemDetails _itemDetails;

        public NotSupportedInputItemDetailsFactory(IInputItemDetails itemDetails)
        {
            _itemDetails = itemDetails;
        }

        public IJobInputItemDetails Create()
        {
            return new NotSupportedItemDetails(_itemDetails);
        }
    }
}
