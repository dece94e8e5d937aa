/*
 * Builds empty OptimizedSheet instances from raw numbers or an existing sheet size. The raw-number
 * overload wraps the dimensions into a SheetSize and delegates to the second overload. That
 * overload makes a placeholder SheetMaterial carrying only grain, UID and blade thickness
 * settings, then constructs the sheet with the shared edging generator and position factory.
 */
namespace LorlaLia.Domain.Optimizer
{
    using LorlaLia.Optimize;
    using LorlaLia.Optimize.Interfaces;

    public class OptimizedSheetFactory : IOptimizedSheetFactory
    {
        private readonly UsedEdgingUidGenerator m_usedEdgingUidGenerator;
        private readonly IOptimizedPositionFactory m_optimizedPositionFactory;

        public OptimizedSheetFactory(UsedEdgingUidGenerator usedEdgingUidGenerator , IOptimizedPositionFactory optimizedPositionFactory)
        {
            m_usedEdgingUidGenerator = usedEdgingUidGenerator;
            m_optimizedPositionFactory = optimizedPositionFactory;
        }

        public IOptimizedSheet Create(bool hasGrain, double length, double width, double thickeness,
                                                  int quantity, string materialUid, double bladeThickness, bool overrideBladeThickness)
        {
            // The last constructor argument is passed as null, so a sheet made this way carries no
            // value for it.
            SheetSize sheetSize = new SheetSize(length,width,thickeness,quantity,null);
            return Create(hasGrain, sheetSize, materialUid, bladeThickness, overrideBladeThickness);
        }

        public IOptimizedSheet Create(bool hasGrain, ISheetSize sheetSize, string materialUid, double bladeThickness, bool overrideBladeThickness)
        {
            // The three constructor arguments are null; only the four initialized properties
            // matter here, because OptimizedSheetMaterial copies just UID, HasGrain,
            // OverrideBladeThickness and BladeThickness.
            Domain.Materials.SheetMaterial material = new Domain.Materials.SheetMaterial(null, null, null){ HasGrain=hasGrain, UID=materialUid, BladeThickness=bladeThickness, OverrideBladeThickness = overrideBladeThickness};
            OptimizedSheet optimizedSheet = new OptimizedSheet(sheetSize, m_usedEdgingUidGenerator, m_optimizedPositionFactory, material);
            return optimizedSheet;
        }
    }
}
