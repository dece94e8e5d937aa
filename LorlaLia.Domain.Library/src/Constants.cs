namespace LorlaLia.Domain.Library
{
    internal static class Constants
    {
        internal static class Save
        {
            // The job reader looks for this root, as the job writer names it.
            public const string RootElementName = "account";
            public const string UiVersion = "version";
        }
    }
}
