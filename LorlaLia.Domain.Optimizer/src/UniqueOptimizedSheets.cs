/*
 * Collects optimized sheets into unique layouts, keyed by the string the unique key generator
 * produces for each sheet. Add sends a sheet either to the matching entry, which raises its
 * occurrence count, or into a new UniqueOptimizedSheet built from it. Every added sheet's panels
 * also go into PlacedPanels, whether or not its layout was new. Enumeration yields the unique
 * entries, and SortedOptimizedSheets and UsedEdging are recomputed from them on each read.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using JetBrains.Annotations;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Optimize;
using LorlaLia.Optimize.Interfaces;
using Optimize.Interfaces;

namespace LorlaLia.Domain.Optimizer
{
    [UsedImplicitly]
    public class UniqueOptimizedSheets : IUniqueOptimizedSheets
    {
        private readonly IMaterials<ISheetMaterial> _sheetMaterials;
        private readonly CutFactory _cutFactory;
        private readonly OptimizedSheetUniqueKeyGenerator _optimizedSheetUniqueKeyGenerator;
        private readonly Dictionary<string, IUniqueOptimizedSheet> _dictionary;
        private readonly IOptimizedPanels _allPanels;
        private readonly IOptimizedPositionFactory _optimizedPositionFactory;

        public UniqueOptimizedSheets(IMaterials<ISheetMaterial> sheetMaterials, CutFactory cutFactory, OptimizedSheetUniqueKeyGenerator optimizedSheetUniqueKeyGenerator, IOptimizedPositionFactory optimizedPositionFactory)
        {
            _optimizedPositionFactory = optimizedPositionFactory;
            _sheetMaterials = sheetMaterials;
            _cutFactory = cutFactory;
            _optimizedSheetUniqueKeyGenerator = optimizedSheetUniqueKeyGenerator;
            _dictionary  = new Dictionary<string, IUniqueOptimizedSheet>();
            _allPanels = new OptimizedPanels();
        }

        /// <summary>
        /// Builds a new read-only list on each read, ordered by the name of the material looked up
        /// from each entry's MaterialUid; OrderBy is stable, so entries with the same material name
        /// keep dictionary enumeration order.
        /// </summary>
        public ReadOnlyCollection<IUniqueOptimizedSheet> SortedOptimizedSheets
        {
            get
            {
                return new ReadOnlyCollection<IUniqueOptimizedSheet>(this.OrderBy(x => _sheetMaterials.GetMaterialByUID(x.Material.MaterialUid).Name).ToList());
            }
        }

        public IOptimizedPanels PlacedPanels
        {
            get { return _allPanels; }
        }

        /// <summary>
        /// Scans only each entry's LayoutPanels, which hold its first sheet's panels, and removes
        /// duplicate UIDs across entries.
        /// </summary>
        public IEnumerable<string> UsedEdging
        {
            get
            {
                List<string> usedEdging = new List<string>();
                foreach (IUniqueOptimizedSheet sheet in _dictionary.Values)
                {
                    foreach (IOptimizedPanel panel in sheet.LayoutPanels)
                    {
                        usedEdging.AddRange(panel.Edging.UsedEdgingMaterialUIDs);
                    }                    
                }

                return usedEdging.Distinct();
            }
        }

        public IEnumerator<IUniqueOptimizedSheet> GetEnumerator()
        {
            return  _dictionary.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Panels are recorded before the branch, so PlacedPanels includes every sheet. Adding
        /// sheets A, A2 and B, where A and A2 share a key, gives two entries: A's entry has
        /// Occurances 2, and PlacedPanels holds the panels of all three sheets.
        /// </summary>
        public void Add(IOptimizedSheet optimizedSheet)
        {
            string key = _optimizedSheetUniqueKeyGenerator.Generate(optimizedSheet);
            UpdateAllPanels(optimizedSheet);
            if (_dictionary.ContainsKey(key))
                IncreaseOccurancesOfSheet(optimizedSheet);
            else
            {
                var uniqueOptimizedSheet = new UniqueOptimizedSheet(optimizedSheet, _optimizedSheetUniqueKeyGenerator, _cutFactory, _optimizedPositionFactory);
                _dictionary.Add(key, uniqueOptimizedSheet); 
            }
        }

        private void UpdateAllPanels(IOptimizedSheet optimizedSheet)
        {
            _allPanels.AddRange(optimizedSheet.Panels);
        }

        public void AddRange(IOptimizedSheets uniqueOptimizedSheets)
        {
            foreach (IOptimizedSheet optimizedSheet in uniqueOptimizedSheets)
            {
                Add(optimizedSheet);
            }
        }

        /// <summary>
        /// Called only after Add has found the key in the dictionary, so the indexer lookup finds
        /// an entry; the key is generated again here from the same sheet.
        /// </summary>
        private void IncreaseOccurancesOfSheet(IOptimizedSheet optimizedSheet)
        {
            string key = _optimizedSheetUniqueKeyGenerator.Generate(optimizedSheet);
            var uniqueOptimizedSheet = _dictionary[key];
            uniqueOptimizedSheet.IncreaseOccurances(optimizedSheet);
        }
    }
}
