namespace LorlaLia.InputItems
{
    using System.Linq;
    using System.Collections.ObjectModel;

    using LorlaLia.InputItems.Interfaces;

    /// <summary>
    /// AddItems
    /// </summary>
    public class AddItems : IAddItems
    {
        /// <summary>
        /// _availableItems
        /// </summary>
        private readonly ObservableCollection<AddItemPrompt> _availableItems;

        /// <summary>
        /// AddItems
        /// </summary>
        public AddItems()
        {
            this._availableItems = new ObservableCollection<AddItemPrompt>();
        }

        /// <summary>
        /// AvailableItems
        /// </summary>
        public System.Collections.Generic.IEnumerable<IAddItemPrompt> AvailableItems
        {
            get
            {
                // This exposes the live collection, so later Add calls show up in it.
                return this._availableItems;
            }
        }

        /// <summary>
        /// ExecuteAdd
        /// </summary>
        /// <param name="shortcutKey">
        /// The short cut key.
        /// </param>
        public void ExecuteAdd(int shortcutKey)
        {
            // The int key is compared with the char shortcut by its numeric code, so 65 matches
            // 'A'. When keys repeat, the earliest added entry wins, and an unknown key gives null.
            var quickInputAddItemPrompt = this._availableItems.FirstOrDefault(e => e.ShortCut == shortcutKey);
        }

        /// <summary>
        /// Add
        /// </summary>
        /// <param name="jobInputItemDetails">jobInputItemDetails</param>
        public void Add(IJobInputItemDetails jobInputItemDetails)
        {
            // Duplicate shortcuts are not rejected, and entries keep the order in which they were
            // added.
            this._availableItems.Add(new AddItemPrompt(jobInputItemDetails));
        }
    }
}
