using System.Collections.Generic;
using LorlaLia.Optimize;
using LorlaLia.Optimize.Interfaces;
using Optimize.Interfaces;

namespace Optimize.Tests
{
    /// <summary>
    /// The sheet the domain layer builds for each used stock sheet: its size and trim, a position
    /// over the whole sheet, and empty panel and cut lists for the optimizer to fill.
    /// </summary>
    internal class OptimizedSheetFake : IOptimizedSheet
    {
        public OptimizedSheetFake(ISheetSize size, IOptimizedSheetMaterial material, IOptimizedPositionFactory positionFactory)
        {
            Size = size;
            Trim = size.Trim;
            Material = material;
            Position = positionFactory.Create(0, 0, size.Width, size.Length);
        }

        public IOptimizedSheetMaterial Material { get; }
        public ISheetSize Size { get; }
        public IOptimizedPosition Position { get; }
        public IOptimizedPanels Panels { get; } = new OptimizedPanels();
        public IEnumerable<string> UsedEdging => null;
        public ICuts Cuts { get; } = new Cuts();
        public ITrim Trim { get; }
        public IUsageStatistics UsageStatistics => null;
    }

    internal class OptimizedSheetFactoryFake : IOptimizedSheetFactory
    {
        private readonly IOptimizedSheetMaterial _material;
        private readonly IOptimizedPositionFactory _positionFactory;

        public OptimizedSheetFactoryFake(IOptimizedSheetMaterial material, IOptimizedPositionFactory positionFactory)
        {
            _material = material;
            _positionFactory = positionFactory;
        }

        public IOptimizedSheet Create(bool hasGrain, double length, double width, double thickness, int quantity, string materialUid, double bladeThickness, bool overrideBladeThickness)
        {
            return Create(hasGrain, new SheetSize(length, width, thickness, quantity, null), materialUid, bladeThickness, overrideBladeThickness);
        }

        public IOptimizedSheet Create(bool hasGrain, ISheetSize sheetSize, string materialUid, double bladeThickness, bool overrideBladeThickness)
        {
            return new OptimizedSheetFake(sheetSize, _material, _positionFactory);
        }
    }
}
