// Stand-in for this assembly's hidden table of page constants: its blob is not in the project, so it decodes nothing and every read fails.
using System.Resources;

namespace LorlaLia.Reports.EdgingReport
{
    internal static class PageConstants
    {
        internal static readonly float PadLL, PadRR, PadTT, PadBB, InfoBlockHeaderTableWidthRatio,
            InfoBlockHeaderColumnOneWidth, InfoBlockHeaderColumnTwoWidth, InfoBlockHeaderColumnThreeWidth, InfoBlockHeaderColumnFourWidth, InfoBlockHeaderColumnFiveWidth;

        internal static readonly int InfoBlockHeaderTableHeightRatio, InfoBlockHeaderTableAlignment, InfoBlockHeaderCellAlignment,
            InfoBlockEmptyCellBorder, InfoBlockTitleCellBorder, InfoBlockTitleCellColspan, InfoBlockTitleCellAlignment;

        internal static readonly bool InfoBlockTitleCellUseAscender;

        static PageConstants()
        {
            throw new MissingManifestResourceException("The hidden page constants of LorlaLia.Reports.EdgingReport are not in the project.");
        }
    }
}
