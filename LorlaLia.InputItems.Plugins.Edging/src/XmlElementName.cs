namespace LorlaLia.InputItems.Plugins.Edging
{
    /// <summary>
    /// The element names of a saved edging item, as JobEdgingInputItemXmlStringSerializer writes them.
    /// </summary>
    public static class XmlElementName
    {
        public const string UniqueID = "UID";
        public const string Name = "Name";
        public const string Length = "Length";
        public const string Quantity = "Quantity";
        public const string Notes = "Notes";
        public const string MaterialUniqueID = "MaterialUID";
        public const string MaterialName = "MaterialName";
        public const string Note1 = "Note1";
        public const string Note2 = "Note2";
        public const string Note3 = "Note3";
        public const string Note4 = "Note4";
        public const string Group = "Group";
        public const string ReportTags = "ReportTags";
        public const string MaterialTag = "MaterialTag";
    }
}
