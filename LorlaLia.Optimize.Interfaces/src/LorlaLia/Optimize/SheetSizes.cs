using System.Collections.ObjectModel;
using System.Linq;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    /// <summary>
    /// The sizes a sheet material offers, in the order they were added.
    /// </summary>
    public class SheetSizes : ObservableCollection<ISheetSize>, ISheetSizes
    {
        public int GetTotalQuantities()
        {
            return this.Sum(sheetSize => sheetSize.Quantity);
        }

        void ISheetSizes.Remove(ISheetSize sheetSize)
        {
            Remove(sheetSize);
        }
    }
}
