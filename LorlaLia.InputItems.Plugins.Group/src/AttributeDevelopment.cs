namespace LorlaLia.InputItems.Plugins.Group
{
    /// <summary>
    /// The element names of a saved group, as GroupItemXmlStringSerializer writes them.
    /// </summary>
    public static class AttributeDevelopment
    {
        public const string UID = "UID";
        public const string Name = "Name";
        public const string Notes = "Notes";
        public const string Quantity = "Quantity";
    }
}
