namespace LorlaLia.EventAggregation
{
    /// <summary>
    /// The address of a web page to open and the fixed label of the link that asked for it.
    /// </summary>
    public class RequestOpenWebsiteEventArgs
    {
        public RequestOpenWebsiteEventArgs(string url, string label)
        {
            Url = url;
            Label = label;
        }

        public string Url { get; }

        public string Label { get; }
    }
}
