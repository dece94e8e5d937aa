/*
 * Holds one stock sheet as the optimiser fills it: its size, its trim, a copy of its material
 * data, the placed panels, the cuts and the usage statistics, with a position that covers the
 * whole sheet.
 */
using LorlaLia.Optimize;
using LorlaLia.Optimize.Interfaces;
using Optimize.Interfaces;
using System.Collections.Generic;

namespace LorlaLia.Domain.Optimizer {
    public class OptimizedSheet : IOptimizedSheet {
        private readonly UsedEdgingUidGenerator _usedEdgingUidGenerator;

        public OptimizedSheet(ISheetSize sheetSize, UsedEdgingUidGenerator usedEdgingUidGenerator, IOptimizedPositionFactory optimizedPositionFactory, Materials.Interfaces.ISheetMaterial material) {
            _usedEdgingUidGenerator = usedEdgingUidGenerator;
            Cuts = new Cuts();
            Trim = sheetSize.Trim;
            Size = sheetSize;
            // The position starts at 0,0 and spans the full sheet width and length.
            Position = optimizedPositionFactory.Create(0, 0, sheetSize.Width, sheetSize.Length);
            Material = new OptimizedSheetMaterial(material);
            Panels = new OptimizedPanels();
            // The statistics object gets the same Size, Panels and Cuts instances that the sheet
            // exposes, so it is built last, after those are assigned.
            UsageStatistics = new OptimizedSheetUsageStatistics(Size, Panels, Cuts);
        }

        public IOptimizedSheetMaterial Material { get; private set; }
        public IOptimizedPanels Panels { get; private set; }
        public ICuts Cuts { get; private set; }
        public ISheetSize Size { get; private set; }
        public IOptimizedPosition Position { get; private set; }

        public IEnumerable<string> UsedEdging {
            get {
                // The value is not cached: each read passes the current Panels to the generator.
                return _usedEdgingUidGenerator.GenerateUsedEdgings(Panels);
            }
        }

        public ITrim Trim { get; private set; }
        public IUsageStatistics UsageStatistics { get; private set; }
    }
}
