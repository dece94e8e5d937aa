namespace LorlaLia.Reports.JobSummaryReport
{
    /// <summary>
    /// The header block of the summary as one text, a field to a line.
    /// </summary>
    public class JobSummaryHeaderData
    {
        public JobSummaryHeaderData(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }
    }
}
