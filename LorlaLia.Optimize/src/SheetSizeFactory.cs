using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class SheetSizeFactory : ISheetSizeFactory
    {
        public ISheetSize CopyExisting(ISheetSize original)
        {
            return new SheetSize(original);
        }

        /// <summary>
        /// A size with no trim given gets one of nothing, as the sheets laid out need a trim.
        /// </summary>
        public ISheetSize Create(double length, double width, double thickness, int quantity)
        {
            return new SheetSize(length, width, thickness, quantity, new Trim());
        }

        public ISheetSize Create(double length, double width, double thickenss, int quantity, ITrim trim)
        {
            return new SheetSize(length, width, thickenss, quantity, trim);
        }
    }
}
