/*
 * Builds SheetSubSizesViewModel lists for a material's sheet sizes, passing along the single row
 * factory so every list creates its rows the same way.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Materials
{
    public class SheetSubSizesViewModelFactory
    {
        private readonly SheetSubSizeViewModelFactory _sheetSubSizeViewModelFactory;

        public SheetSubSizesViewModelFactory(SheetSubSizeViewModelFactory sheetSubSizeViewModelFactory)
        {
            _sheetSubSizeViewModelFactory = sheetSubSizeViewModelFactory;
        }

        public SheetSubSizesViewModel Create(ISheetSizes sheetSizes)
        {
            return new SheetSubSizesViewModel(sheetSizes, _sheetSubSizeViewModelFactory);
        }
    }
}
