using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Optimize
{
    public class SheetSizesFactory : ISheetSizesFactory
    {
        private readonly ISettingsOptimizer _settingsOptimizer;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;

        public SheetSizesFactory(ISettingsOptimizer settingsOptimizer, ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            _settingsOptimizer = settingsOptimizer;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
        }

        /// <summary>
        /// The sub sheets keep their quantities; the full sheet is offered once per piece, so every
        /// piece that fits has a sheet. All sizes take the material's trim when it overrides the
        /// global trim of the settings and the business edition is active, else that global trim.
        /// </summary>
        public ISheetSizes Create(IOptimizationInputPieces inputPiecesForMaterial, ISheetSize sheetSize, ISheetSizes subSheetSizes, bool overrideGlobalSheetTrim, ITrim sheetMaterialTrim)
        {
            var trim = overrideGlobalSheetTrim && _lorlaLiaEnvironment.IsBusinessEditionActive
                ? sheetMaterialTrim
                : new Trim(_settingsOptimizer.SheetTrimTop, _settingsOptimizer.SheetTrimLeft, _settingsOptimizer.SheetTrimBottom, _settingsOptimizer.SheetTrimRight);

            var sheetSizes = new SheetSizes();
            foreach (var subSheetSize in subSheetSizes)
            {
                sheetSizes.Add(new SheetSize(subSheetSize.Length, subSheetSize.Width, subSheetSize.Thickness, subSheetSize.Quantity, trim));
            }
            sheetSizes.Add(new SheetSize(sheetSize.Length, sheetSize.Width, sheetSize.Thickness, inputPiecesForMaterial.GetNumberOfInputPieces(), trim));
            return sheetSizes;
        }

        public ISheetSizes Create(ISheetSize sheetSize)
        {
            return new SheetSizes { new SheetSize(sheetSize) };
        }

        public ISheetSizes CopyExisting(ISheetSizes original)
        {
            var sheetSizes = new SheetSizes();
            foreach (var sheetSize in original)
            {
                sheetSizes.Add(new SheetSize(sheetSize));
            }
            return sheetSizes;
        }

        public ISheetSizes CreateEmpty()
        {
            return new SheetSizes();
        }
    }
}
