/*
 * Keeps an observable list of sub-sheet size display rows, so a bound view refreshes as rows are
 * added or removed. Each row is built from an ISheetSize through the shared row factory, both when
 * the list is first filled from a material's sizes and when a size is added later.
 */
using System.Collections.ObjectModel;
using System.Linq;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Materials
{
    public class SheetSubSizesViewModel : ObservableCollection<SheetSubSizeViewModel>
    {
        private readonly SheetSubSizeViewModelFactory _sheetSubSizeViewModelFactory;

        public SheetSubSizesViewModel(ISheetSizes sheetSizes, SheetSubSizeViewModelFactory sheetSubSizeViewModelFactory)
        {
            _sheetSubSizeViewModelFactory = sheetSubSizeViewModelFactory;
            Init(sheetSizes);
        }

        private void Init(ISheetSizes sheetSizes)
        {
            foreach (var sheetSize in sheetSizes)
            {
                var sheetSubSize = _sheetSubSizeViewModelFactory.Create(sheetSize);
                Add(sheetSubSize);
            }
        }

        /// <summary>
        /// Builds the row for the size, appends it and returns it so the caller can use the new row
        /// directly.
        /// </summary>
        public SheetSubSizeViewModel Add(LorlaLia.Optimize.Interfaces.ISheetSize subSizeViewModel)
        {
            var sheetSubSizeViewModel = _sheetSubSizeViewModelFactory.Create(subSizeViewModel);
            Add(sheetSubSizeViewModel);
            return sheetSubSizeViewModel;
        }

        public void Remove(LorlaLia.Optimize.Interfaces.ISheetSize selectedSubSize)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this.ElementAt(i).SheetSize != selectedSubSize) continue;
                RemoveAt(i);
                i--;
            }
        }
    }
}
