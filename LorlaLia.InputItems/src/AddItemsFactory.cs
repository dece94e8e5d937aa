namespace LorlaLia.InputItems
{
    using LorlaLia.InputItems.Interfaces;

    /// <summary>
    /// AddItemsFactory
    /// </summary>
    public class AddItemsFactory : IAddItemsFactory
    {
        /// <summary>
        /// AddItemsFactory
        /// </summary>
        public AddItemsFactory()
        {
        }

        /// <summary>
        /// Create
        /// </summary>
        /// <returns>
        /// The <see cref="IAddItems"/>.
        /// </returns>
        public IAddItems Create()
        {
            // Each call returns a separate empty list, so no two callers share items.
            return new AddItems();
        }
    }
}
