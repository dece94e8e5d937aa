using LorlaLia.Languages;

namespace LorlaLia.Report
{
    public partial class ReportTextTrimmer
    {
        private const string TRIMMING_SYMBOL = StringConstants.Ellipsis;
    }
}
