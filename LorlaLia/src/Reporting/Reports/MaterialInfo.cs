/*
 * Plain holder for one material's row in the inventory report: identity, piece and cut totals,
 * waste, sheet counts and sheet size. It has no logic and is filled property by property.
 */
namespace LorlaLia.Reporting.Reports
{
    public class MaterialInfo
    {
        public MaterialInfo()
        {
        }

        public string MaterialName { get; set; }
        public bool HasGrain { get; set; }
        public string Thicknes { get; set; }

        /// <summary>
        /// Counts are typed double like the lengths, so whole numbers are stored as doubles.
        /// </summary>
        public double PiecesCount { get; set; }
        public double MaterialCutLength { get; set; }
        public double MaterialWasteage { get; set; }

        public double UniqueSheetCount { get; set; }
        public double NoOfSheets { get; set; }

        public double SheetWidth { get; set; }
        public double SheetHeight { get; set; }
    }
}
