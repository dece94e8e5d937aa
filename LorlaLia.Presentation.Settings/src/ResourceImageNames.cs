namespace LorlaLia.Presentation.Settings
{
    /// <summary>
    /// Image names of the optimization time levels.
    /// </summary>
    public static class ResourceImageNames
    {
        public const string Normal = "Normal";
        public const string BestSpeed = "BestSpeed";
        public const string Good = "Good";
        public const string Better = "Better";
    }
}
