/*
 * Groups optimized sheets that share one layout key into a single entry, keeping the first sheet
 * as the pattern and counting how often it recurs. The constructor takes material, size, position
 * and cuts from the first sheet and then records it through Add. IncreaseOccurances checks each
 * later sheet's key before appending it. LayoutPanels, Cuts and UsedEdging describe the first
 * sheet only, while OptimizedSheets, AllLinkedPanels and the usage statistics cover every
 * occurrence.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Optimize;
using LorlaLia.Optimize.Interfaces;
using Optimize.Interfaces;

namespace LorlaLia.Domain.Optimizer
{
    public class UniqueOptimizedSheet : IUniqueOptimizedSheet
    {
        private readonly OptimizedSheetUniqueKeyGenerator _layoutDescriptionGenerator;
        private readonly CutFactory _cutFactory;
        private readonly List<IOptimizedSheet> _optimizedSheets;
        private readonly List<IOptimizedPanel> _allLinkedOptimizedPanels;
        private readonly IOptimizedSheetMaterial _optimizedSheetMaterial;
        private readonly IUsageStatistics _resultsHolderUsageStatistics;
        private readonly ISheetSize _sheetSize;
        private readonly ICuts _cuts;
        private readonly IOptimizedPosition _optimizedPosition;
        private readonly IOptimizedPanels _allPanels;

        public UniqueOptimizedSheet(IOptimizedSheet optimizedSheet, 
                                    OptimizedSheetUniqueKeyGenerator layoutDescriptionGenerator,
                                    CutFactory cutFactory, 
                                    IOptimizedPositionFactory optimizedPositionFactory)
        {
            _layoutDescriptionGenerator = layoutDescriptionGenerator;
            _cutFactory = cutFactory;
            _optimizedSheets = new List<IOptimizedSheet>();
            _allLinkedOptimizedPanels = new List<IOptimizedPanel>();

            _optimizedSheetMaterial = optimizedSheet.Material;
            // The statistics object receives this instance before Add runs; this works because it
            // reads OptimizedSheets on each access rather than at construction.
            _resultsHolderUsageStatistics = new UniqueOptimizedSheetResultsHolderUsageStatistics(this);
            _sheetSize = new SheetSize(optimizedSheet.Size);
            _cuts = new Cuts();
            _optimizedPosition = optimizedPositionFactory.Create(optimizedSheet.Position.Left, 
                                                                 optimizedSheet.Position.Top,
                                                                 optimizedSheet.Position.Width,
                                                                 optimizedSheet.Position.Height);
            // Must be assigned before the Add call on the next line, because Add writes through
            // AllLinkedPanels; if it were assigned later, that call would reach a null field.
            _allPanels = new OptimizedPanels(); 

            Add(optimizedSheet);
        }

        public string Key
        {
           // Generated from the first stored sheet on every read; the constructor always adds one
           // sheet, so First never sees an empty list.
           get { return _layoutDescriptionGenerator.Generate(_optimizedSheets.First()); }
        }

        public int Occurances { get; private set; }

        /// <summary>
        /// Called only from the constructor: records the pattern sheet, adds its panels to both
        /// panel lists and its cuts rebuilt through the cut factory, and sets the count to 1.
        /// </summary>
        private void Add(IOptimizedSheet optimizedSheet)
        {
            _optimizedSheets.Add(optimizedSheet);
            _allLinkedOptimizedPanels.AddRange(optimizedSheet.Panels);
            AllLinkedPanels.AddRange(optimizedSheet.Panels);
            foreach (ICut cut in optimizedSheet.Cuts)
                _cuts.Add(_cutFactory.Create(cut));
            Occurances = 1;
        }

        /// <summary>
        /// A sheet whose generated key differs from Key causes an ApplicationException before any
        /// list changes. A matching sheet adds its panels only to AllLinkedPanels, not to
        /// LayoutPanels or Cuts, so after two matches Occurances is 3 and AllLinkedPanels holds the
        /// panels of all three sheets.
        /// </summary>
        public void IncreaseOccurances(IOptimizedSheet optimizedSheet)
        {
            if (_layoutDescriptionGenerator.Generate(optimizedSheet) != Key)
                throw new System.ApplicationException("Unique optimized sheet key mismatch.");

            AllLinkedPanels.AddRange(optimizedSheet.Panels);
            _optimizedSheets.Add(optimizedSheet);
            Occurances++;
        }

        public ICuts Cuts
        {
            get { return _cuts; }
        }

        public IOptimizedPosition Position
        {
            get { return _optimizedPosition; }
        }

        /// <summary>
        /// Rebuilt on each read from LayoutPanels, so it includes only the pattern sheet's edging
        /// UIDs, with duplicates removed.
        /// </summary>
        public IEnumerable<string> UsedEdging
        {
            get
            {
                List<string> usedEdging = new List<string>();
                foreach (IOptimizedPanel panel in LayoutPanels)
                {
                    usedEdging.AddRange(panel.Edging.UsedEdgingMaterialUIDs);
                }
                return usedEdging.Distinct();
            }
        }

        public IOptimizedSheetMaterial Material
        {
            get { return _optimizedSheetMaterial; }
        }

        public IEnumerable<IOptimizedPanel> LayoutPanels
        {
            get { return _allLinkedOptimizedPanels; }
        }

        public IOptimizedPanels AllLinkedPanels
        {
            get { return _allPanels; }
        }

        public IEnumerable<IOptimizedSheet> OptimizedSheets
        {
            get { return _optimizedSheets; }
        }

        public IUsageStatistics UsageStatistics
        {
            get { return _resultsHolderUsageStatistics; }
        }

        public ISheetSize Size
        {
            get { return _sheetSize; }
        }
    }
}
