namespace LorlaLia.Languages
{
    /// <summary>
    /// Fixed strings of the group item: its type key, which job files and the group plug-in read
    /// as "GroupInputItem", the name of its IsValid property, and its icon.
    /// </summary>
    public static class LocaleStrings
    {
        public const string DefaultGroupOptimizationInputType = "GroupInputItem";

        public const string IsValidString = "IsValid";

        public const string DefaultGroupIcon = "pack://application:,,,/LorlaLia;component/Images/group.png";
    }
}
