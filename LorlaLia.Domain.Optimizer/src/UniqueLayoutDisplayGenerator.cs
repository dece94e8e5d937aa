/*
 * Collapses the sheets of an optimisation run into one entry per distinct layout and builds the
 * text and statistics shown for each entry. UniqueOptimizedSheets.Add turns each sheet into a key.
 * The first sheet with a given key becomes a new UniqueOptimizedSheet. Each later sheet with that
 * key is appended to that entry's sheet list and raises its occurrence count, and its panel names
 * are merged into the first sheet's panels. Usage statistics sum over every sheet in an entry. The
 * display generators combine a count-of-total text, the occurrence count and a material, size and
 * thickness name into one label.
 */
using System;
using System.Linq;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize;
using LorlaLia.Optimize.Interfaces;
using Optimize.Interfaces;

namespace LorlaLia.Domain.Optimizer
{
    /// <summary>
    /// Builds the label for one unique layout by combining the output of three injected generators.
    /// It keeps no state of its own between calls.
    /// </summary>
    public class UniqueLayoutDisplayGenerator: IUniqueLayoutDisplayGenerator
    {
        private readonly IUniqueLayoutCountOfTotalDisplayGenerator _uniqueLayoutCountOfTotalDisplayGenerator;
        private readonly IUniqueOptimizedSheetDisplayNameGenerator _uniqueOptimizedSheetDisplayNameGenerator;
        private readonly IUniqueLayoutOccurancesDisplayGenerator _uniqueLayoutOccurancesDisplayGenerator;

        public UniqueLayoutDisplayGenerator(IUniqueLayoutCountOfTotalDisplayGenerator uniqueLayoutCountOfTotalDisplayGenerator,
                  IUniqueOptimizedSheetDisplayNameGenerator uniqueOptimizedSheetDisplayNameGenerator,
                  IUniqueLayoutOccurancesDisplayGenerator layoutOccurancesDisplayGenerator)
        {
            _uniqueLayoutCountOfTotalDisplayGenerator = uniqueLayoutCountOfTotalDisplayGenerator;
            _uniqueOptimizedSheetDisplayNameGenerator = uniqueOptimizedSheetDisplayNameGenerator;
            _uniqueLayoutOccurancesDisplayGenerator = layoutOccurancesDisplayGenerator;
        }

        public string Generate(IUniqueOptimizedSheets allUniqueOptimizedSheets, IUniqueOptimizedSheet uniqueOptimizedSheet)
        {
            // For example, a count text of "2 of 5", an occurrence text of "3x" and a name of "Oak
            // (2440x1220x18)" give "2 of 5 - 3x: Oak (2440x1220x18)".
            const string entryFormat = "{0} - {1}: {2}";

            return string.Format(entryFormat,
                                 _uniqueLayoutCountOfTotalDisplayGenerator.Generate(allUniqueOptimizedSheets, uniqueOptimizedSheet),
                                 _uniqueLayoutOccurancesDisplayGenerator.Generate(uniqueOptimizedSheet),
                                 _uniqueOptimizedSheetDisplayNameGenerator.Generate(uniqueOptimizedSheet)
                                 );
        }

        /// <summary>
        /// Short form that holds only the count-of-total text with a trailing " - ". It leaves out
        /// the occurrence count and the sheet name.
        /// </summary>
        public string GenerateSimple(IUniqueOptimizedSheets allUniqueOptimizedSheets, IUniqueOptimizedSheet uniqueOptimizedSheet)
        {
            const string entryFormat = "{0} - ";
            return string.Format(entryFormat,
                                 _uniqueLayoutCountOfTotalDisplayGenerator.Generate(allUniqueOptimizedSheets, uniqueOptimizedSheet)
                                 );
        }

        /// <summary>
        /// Passes currentIndex to the count-of-total generator. The separator constant fills the
        /// {1} slot that the occurrence text fills in the two-argument overload, so this label
        /// carries no "Nx" count.
        /// </summary>
        public string Generate(IUniqueOptimizedSheets allUniqueOptimizedSheets, IUniqueOptimizedSheet uniqueOptimizedSheet, string currentIndex)
        {
            const string entryFormat = "{0} - {1}: {2}";
            const string indexSeparator = " - ";

            return string.Format(entryFormat,
                                 _uniqueLayoutCountOfTotalDisplayGenerator.Generate(allUniqueOptimizedSheets, uniqueOptimizedSheet, currentIndex),
                                 indexSeparator,
                                 _uniqueOptimizedSheetDisplayNameGenerator.Generate(uniqueOptimizedSheet)
                                 );
        }
    }

    /// <summary>
    /// Formats the occurrence count with an "x" suffix. For example, a layout that occurs 3 times
    /// gives "3x".
    /// </summary>
    public class UniqueLayoutOccurancesDisplayGenerator : IUniqueLayoutOccurancesDisplayGenerator
    {
        public string Generate(IUniqueOptimizedSheet uniqueOptimizedSheet)
        {
            const string entryFormat = "{0}x";

            return string.Format(entryFormat,
                                 uniqueOptimizedSheet.Occurances
                                 );
        }
    }
    
    /// <summary>
    /// One distinct layout together with every sheet that shares its key. The first sheet supplies
    /// the layout itself: material, size, position, rebuilt cuts and LayoutPanels. Every sheet,
    /// including the first, is recorded in OptimizedSheets and AllLinkedPanels, so the aggregate
    /// views cover all occurrences.
    /// </summary>
    public class UniqueOptimizedSheet : IUniqueOptimizedSheet
    {
        public UniqueOptimizedSheet(IOptimizedSheet optimizedSheet,
                                       IOptimizedSheetUniqueKeyGenerator layoutDescriptionGenerator,
                                       CutFactory cutFactory,
                                       IOptimizedPositionFactory optimizedPositionFactory)
        {
            _optimizedSheetUniqueKeyGenerator = layoutDescriptionGenerator;
            _cutFactory = cutFactory;
            _optimizedSheets = new System.Collections.Generic.List<IOptimizedSheet>();
            _layoutPanels = new System.Collections.Generic.List<IOptimizedPanel>();
            _material = optimizedSheet.Material;
            // Receives this instance before any sheet has been added. That order works because the
            // statistics object reads OptimizedSheets only when a property is requested, not while
            // it is being built.
            _usageStatistics = new UniqueOptimizedSheetResultsHolderUsageStatistics(this);
            _size = new Optimize.SheetSize(optimizedSheet.Size);
            _cuts = new Cuts();
            // Position is rebuilt from the first sheet's four values through the factory rather
            // than kept as the sheet's own position object.
            _position = optimizedPositionFactory.Create(optimizedSheet.Position.Left, optimizedSheet.Position.Top, optimizedSheet.Position.Width, optimizedSheet.Position.Height);
            _allLinkedPanels = new OptimizedPanels();

            // Must run last so the first sheet is recorded once all collections exist. After this
            // call OptimizedSheets is never empty, so Key's First() always finds a sheet.
            AddOptimizedSheet(optimizedSheet);
        }

        /// <summary>
        /// Computed again on every read from the first sheet. The result therefore depends on the
        /// key generator giving the same answer each time for that sheet.
        /// </summary>
        public string Key
        {
            get
            {
                return _optimizedSheetUniqueKeyGenerator.Generate(OptimizedSheets.First());
            }
        }

        public int Occurances { get;  private set; }

        /// <summary>
        /// Called only by the constructor. Only the first sheet's panels reach LayoutPanels, and
        /// only its cuts are rebuilt through the CutFactory, so Cuts describes one copy of the
        /// layout rather than all occurrences.
        /// </summary>
        private void AddOptimizedSheet(IOptimizedSheet optimizedSheet)
        {
            _optimizedSheets.Add(optimizedSheet);
            _layoutPanels.AddRange(optimizedSheet.Panels);
            AllLinkedPanels.AddRange(optimizedSheet.Panels);

            foreach (ICut cut in optimizedSheet.Cuts)
            {
                _cuts.Add(_cutFactory.Create(cut));
            }
            Occurances = 1;
        }
        /// <summary>
        /// Adds a later sheet with the same layout. Its panels go only into AllLinkedPanels, not
        /// LayoutPanels, and its cuts are not copied.
        /// </summary>
        public void IncreaseOccurances(IOptimizedSheet optimizedSheet)
        {
            // Refuses a sheet whose key differs from the first sheet's key. A mismatched layout
            // would otherwise be counted and summed under this entry.
            if (_optimizedSheetUniqueKeyGenerator.Generate(optimizedSheet) != Key)
            {
                throw new ApplicationException("Unique duplication layout call");
            }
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
            get { return _position; }
        }

        /// <summary>
        /// Collects edging material UIDs from the first sheet's panels only, removing repeats. For
        /// example, panels using {A, B} and {B} give A, B.
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> UsedEdging
        {
            get
            {
                var edgingUids = new System.Collections.Generic.List<string>();
                foreach(IOptimizedPanel panel in LayoutPanels)
                {
                    edgingUids.AddRange(panel.Edging.UsedEdgingMaterialUIDs);
                }
                return edgingUids.Distinct();
            }
        }
        public IOptimizedSheetMaterial Material
        {
            get { return _material; }
        }

        public System.Collections.Generic.IEnumerable<IOptimizedPanel> LayoutPanels
        {
            get { return _layoutPanels; }
        }
        public IOptimizedPanels AllLinkedPanels
        {
            get { return _allLinkedPanels; }
        }

        public System.Collections.Generic.IEnumerable<IOptimizedSheet> OptimizedSheets
        {
            get { return _optimizedSheets; }
        }

        public IUsageStatistics UsageStatistics
        {
            get { return _usageStatistics; }
        }

        public ISheetSize Size
        {
            get { return _size; }
        }

        private readonly IUsageStatistics _usageStatistics;
        private readonly IOptimizedSheetMaterial _material;
        private readonly System.Collections.Generic.List<IOptimizedSheet> _optimizedSheets;
        private readonly System.Collections.Generic.List<IOptimizedPanel> _layoutPanels;
        private readonly CutFactory _cutFactory;
        private readonly ISheetSize _size;
        private readonly ICuts _cuts;
        private readonly IOptimizedPosition _position;
        private readonly IOptimizedPanels _allLinkedPanels;
        private readonly IOptimizedSheetUniqueKeyGenerator _optimizedSheetUniqueKeyGenerator;
    }

    /// <summary>
    /// Builds a name such as "Oak (2440x1220x18)" from the sheet material's name, its length and
    /// width converted to text, and the material's thickness string.
    /// </summary>
    public class UniqueOptimizedSheetDisplayNameFormatBGenerator : IUniqueOptimizedSheetDisplayNameFormatBGenerator, IUniqueOptimizedSheetDisplayNameGenerator
    {
        public UniqueOptimizedSheetDisplayNameFormatBGenerator(IMaterials<ISheetMaterial> sheetMaterials, IConvertMeasurementToText convertMeasurementToText)
        {
            _convertMeasurementToText = convertMeasurementToText;
            _sheetMaterials = sheetMaterials;
        }

        public string Generate(IUniqueOptimizedSheet optimizedSheet)
        {
            const string format = @"{0} ({1}x{2}x{3})";

            string materialName = GetSheetMaterial(optimizedSheet).Name;
            string length = _convertMeasurementToText.ConvertBaseMeasureToString(optimizedSheet.Size.Length);
            string width = _convertMeasurementToText.ConvertBaseMeasureToString(optimizedSheet.Size.Width);
            // Looks up the same material by UID a second time, this time to read its thickness
            // string rather than its name.
            string thickness = _sheetMaterials.GetMaterialByUID(optimizedSheet.Material.MaterialUid).ThicknessString;
            
            return string.Format(format,
                                 materialName,
                                 length,
                                 width,
                                 thickness
                                 );
        }

        private ISheetMaterial GetSheetMaterial(IUniqueOptimizedSheet optimizedSheet)
        {
            return _sheetMaterials.GetMaterialByUID(optimizedSheet.Material.MaterialUid);

        }
        
        private readonly IMaterials<ISheetMaterial> _sheetMaterials;
        private readonly IConvertMeasurementToText _convertMeasurementToText;
    }

    /// <summary>
    /// Reports statistics for a unique layout as totals over every occurrence. It reads the
    /// layout's OptimizedSheets on each property access, so values reflect any occurrences added
    /// after construction.
    /// </summary>
    public class UniqueOptimizedSheetResultsHolderUsageStatistics : IUsageStatistics
    {
        public UniqueOptimizedSheetResultsHolderUsageStatistics(IUniqueOptimizedSheet uniqueOptimizedSheet)
        {
            _uniqueOptimizedSheet = uniqueOptimizedSheet;
        }

        /// <summary>
        /// Sums each sheet's own SheetsTotal, so three occurrences that each report 1 give 3.
        /// </summary>
        public int SheetsTotal
        {
            get
            {
                int total = 0;
                foreach (IOptimizedSheet sheet in _uniqueOptimizedSheet.OptimizedSheets)
                {
                    total += sheet.UsageStatistics.SheetsTotal;
                }
                return total;
            }
        }

        public int NumberOfPlacedPieces
        {
            get
            {
                int count = 0;
                foreach (IOptimizedSheet sheet in _uniqueOptimizedSheet.OptimizedSheets)
                {
                    count += sheet.UsageStatistics.NumberOfPlacedPieces;
                }
                return count;
            }
        }

        public double SheetAreaTotal
        {
            get
            {
                double areaTotal = 0;
                foreach (IOptimizedSheet sheet in _uniqueOptimizedSheet.OptimizedSheets)
                {
                    areaTotal += sheet.UsageStatistics.SheetAreaTotal;
                }
                return areaTotal;
            }
        }

        public double CutLength
        {
            get
            {
                double length = 0;
                foreach (IOptimizedSheet sheet in _uniqueOptimizedSheet.OptimizedSheets)
                {
                    length += sheet.UsageStatistics.CutLength;
                }
                return length;
            }
        }

        /// <summary>
        /// Counts the cuts of every occurring sheet by enumerating them. For example, two
        /// occurrences with 7 cuts each give 14. The layout's Cuts collection, by contrast, holds
        /// only the first sheet's 7.
        /// </summary>
        public double CutCount
        {
            get
            {
                double count = 0;
                foreach (IOptimizedSheet sheet in _uniqueOptimizedSheet.OptimizedSheets)
                {
                    foreach (ICut cut in sheet.Cuts)
                    {
                        count = count + 1;
                    }
                }
                return count;
            }
        }

        public double SheetAreaUsed
        {
            get
            {
                double areaUsed = 0;
                foreach (IOptimizedSheet sheet in _uniqueOptimizedSheet.OptimizedSheets)
                {
                    areaUsed += sheet.UsageStatistics.SheetAreaUsed;
                }
                return areaUsed;
            }
        }

        public double SheetAreaUnused
        {
            get
            {
                double areaUnused = 0;
                foreach (IOptimizedSheet sheet in _uniqueOptimizedSheet.OptimizedSheets)
                {
                    areaUnused += sheet.UsageStatistics.SheetAreaUnused;
                }
                return areaUnused;
            }
        }

        /// <summary>
        /// Computed from the summed totals rather than by averaging per-sheet percentages. Because
        /// every occurrence shares one layout, both approaches describe the same layout.
        /// </summary>
        public double SheetWastagePercentage
        {
            get
            {
                return OptimizeStaticMethods.CalculateWastage(SheetAreaTotal, SheetAreaUsed);
            }
        }
        private readonly IUniqueOptimizedSheet _uniqueOptimizedSheet;
    }

    /// <summary>
    /// Groups sheets into unique layouts keyed by the injected key generator. It also keeps a
    /// master list of every placed panel across all added sheets, duplicates included.
    /// </summary>
    public class UniqueOptimizedSheets : IUniqueOptimizedSheets
    {
        public UniqueOptimizedSheets(IMaterials<ISheetMaterial> sheetMaterials,
                                     CutFactory cutFactory,
                                     IOptimizedSheetUniqueKeyGenerator optimizedSheetUniqueKeyGenerator,
                                     IOptimizedPositionFactory optimizedPositionFactory)
        {
            _optimizedPositionFactory = optimizedPositionFactory;
            _sheetMaterials = sheetMaterials;
            _cutFactory = cutFactory;
            _optimizedSheetUniqueKeyGenerator = optimizedSheetUniqueKeyGenerator;
            _uniqueOptimizedSheets = new System.Collections.Generic.Dictionary<string, IUniqueOptimizedSheet>();
            _placedPanels = new OptimizedPanels();

        }
        /// <summary>
        /// Returns a new read-only snapshot on each call, ordered by material name looked up
        /// through each entry's material UID. OrderBy is stable, so entries with the same material
        /// name keep the order in which the dictionary enumerates them.
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<IUniqueOptimizedSheet> SortedOptimizedSheets
        {
            get
            {
                return new System.Collections.ObjectModel.ReadOnlyCollection<IUniqueOptimizedSheet>(
                      this.OrderBy(GetMaterialName)
                          .ToList()
                      );
            }
        }

        public IOptimizedPanels PlacedPanels
        {
            get { return _placedPanels; }
        }

        /// <summary>
        /// Gathers edging UIDs from the LayoutPanels of every unique layout and removes repeats
        /// across all layouts.
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> UsedEdging
        {
            get
            {
                var edgingUids = new System.Collections.Generic.List<string>();
                foreach (IUniqueOptimizedSheet uniqueOptimizedSheet in _uniqueOptimizedSheets.Values)
                {
                    foreach (IOptimizedPanel panel in uniqueOptimizedSheet.LayoutPanels)
                    {
                        edgingUids.AddRange(panel.Edging.UsedEdgingMaterialUIDs);
                    }
                }
                return edgingUids.Distinct();
            }
        }

        public System.Collections.Generic.IEnumerator<IUniqueOptimizedSheet> GetEnumerator()
        {
            return _uniqueOptimizedSheets.Values.GetEnumerator();
        }
        
        #region IEnumerable Members
        
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        
        #endregion

        /// <summary>
        /// Every sheet's panels go into PlacedPanels before the duplicate check, so the master list
        /// counts each occurrence. For a duplicate, panel names are merged before the occurrence is
        /// recorded. IncreaseUniqueSheetOccurances then generates the key again from the same
        /// sheet.
        /// </summary>
        public void Add(IOptimizedSheet optimizedSheet)
        {
            string key = _optimizedSheetUniqueKeyGenerator.Generate(optimizedSheet);
            AddAllPanelsToMasterList(optimizedSheet);
            
            if (_uniqueOptimizedSheets.ContainsKey(key))
            {
                AppendDuplicatePanelNamesToDuplicateSheet(optimizedSheet, key);
                IncreaseUniqueSheetOccurances(optimizedSheet);
            }
            else
            {
                var uniqueOptimizedSheet = new UniqueOptimizedSheet(optimizedSheet, _optimizedSheetUniqueKeyGenerator, _cutFactory, _optimizedPositionFactory);
                _uniqueOptimizedSheets.Add(key, uniqueOptimizedSheet);
            }
        }

        /// <summary>
        /// Appends the new sheet's panel names to each panel of the first sheet stored under the
        /// key. This changes DisplayName on the panel objects that the group already holds. A name
        /// is skipped when the target already contains it as a substring, or once the target has
        /// been cut off with "...".
        /// </summary>
        private void AppendDuplicatePanelNamesToDuplicateSheet(IOptimizedSheet optimizedSheet, string key)
        {
            IOptimizedPanels duplicateSheetPart1PlacedPieces = _uniqueOptimizedSheets[key].OptimizedSheets.First().Panels;
            foreach (IOptimizedPanel part1 in duplicateSheetPart1PlacedPieces)
            {
                IOptimizedPanel part1Copy = part1;
                foreach (IOptimizedPanel part2 in optimizedSheet.Panels)
                {
                    if (part1Copy.DisplayName.Contains(part2.DisplayName) || part1Copy.DisplayName.Contains("..."))
                        continue;

                    const string seperator = ", ";
                    string appendValue = seperator + part2.DisplayName;

                    // Uses the length the name would reach after appending. At 20 characters or
                    // more, "..." is added instead of the name, which blocks all later appends to
                    // that panel. For example, "Door" plus "Shelf" gives "Door, Shelf" (11).
                    // Adding "Back Panel" would reach 23, so the result becomes "Door, Shelf...".
                    int getTotalLength = (part1Copy.DisplayName + appendValue).Length;

                    part1Copy.DisplayName += getTotalLength >= 20 ? "..." : appendValue;
                }
            }
        }

        private void AddAllPanelsToMasterList(IOptimizedSheet optimizedSheet)
        {
            _placedPanels.AddRange(optimizedSheet.Panels);
        }
        
        /// <summary>
        /// Adds each sheet through Add in enumeration order. The first sheet of each key therefore
        /// becomes the layout that later duplicates are merged into.
        /// </summary>
        public void AddRange(IOptimizedSheets uniqueOptimizedSheets)
        {
            foreach (IOptimizedSheet uniqueOptimizedSheet in uniqueOptimizedSheets)
            {
                this.Add(uniqueOptimizedSheet);
            }
        }

        /// <summary>
        /// Looks up the existing entry by key and delegates to it. That entry throws
        /// ApplicationException if its own first-sheet key does not match.
        /// </summary>
        private void IncreaseUniqueSheetOccurances(IOptimizedSheet optimizedSheet)
        {
            string key = _optimizedSheetUniqueKeyGenerator.Generate(optimizedSheet);
            IUniqueOptimizedSheet uniqueOptimizedSheet = _uniqueOptimizedSheets[key];
            uniqueOptimizedSheet.IncreaseOccurances(optimizedSheet);
        }

        /// <summary>
        /// Used as the sort key for SortedOptimizedSheets. It looks the material up again for each
        /// entry on each call.
        /// </summary>
        private string GetMaterialName(IUniqueOptimizedSheet optimizedSheet)
        {
            return _sheetMaterials.GetMaterialByUID(optimizedSheet.Material.MaterialUid).Name;
        }
        
        private readonly IMaterials<ISheetMaterial> _sheetMaterials;
        private readonly CutFactory _cutFactory;
        
        private readonly IOptimizedSheetUniqueKeyGenerator _optimizedSheetUniqueKeyGenerator;
        private readonly System.Collections.Generic.Dictionary<string, IUniqueOptimizedSheet> _uniqueOptimizedSheets;
        private readonly IOptimizedPanels _placedPanels;

        private readonly IOptimizedPositionFactory _optimizedPositionFactory;
    }
}
