using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Optimize
{
    /// <summary>
    /// A piece as the optimizer placed it on a sheet.
    /// </summary>
    public class OptimizedPanel : IOptimizedPanel
    {
        public OptimizedPanel(IOptimizationInputPiece optimizationInputPiece, IOptimizedPosition position,
            IOptimizedPanelEdging edging, IOptimizedPanelGrooving grooving, IOptimizedPanelHoles holes,
            ISettingsLocalization settingsLocalization, IConvertMeasurementToText convertMeasurementToText, string name,
            ILinkedRootParentGroup linkedRootParentGroup = null)
        {
            LinkedOptimizationInputPiece = optimizationInputPiece;
            Position = position;
            Edging = edging;
            Grooving = grooving;
            Holes = holes;
            Name = name;
            DisplayName = name;
            LinkedRootParentGroup = linkedRootParentGroup;
            SymbolIndex = optimizationInputPiece.SymbolIndex;
        }

        public int SymbolIndex { get; private set; }
        public string Name { get; private set; }
        public string DisplayName { get; set; }
        public ILinkedRootParentGroup LinkedRootParentGroup { get; private set; }
        public IOptimizationInputPiece LinkedOptimizationInputPiece { get; private set; }
        public IOptimizedPosition Position { get; private set; }
        public IOptimizedPanelEdging Edging { get; private set; }
        public IOptimizedPanelGrooving Grooving { get; private set; }
        public IOptimizedPanelHoles Holes { get; private set; }

        public string NameWithRootParentGroup
        {
            get { return LinkedRootParentGroup == null ? Name : LinkedRootParentGroup.Name + " - " + Name; }
        }

        public void SetSymbols(int symbolIndex)
        {
            SymbolIndex = symbolIndex;
        }
    }
}
