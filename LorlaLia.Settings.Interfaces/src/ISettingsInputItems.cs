/*
 * Remembers the last chosen input item types as strings, whether to prompt for a type when adding
 * an item, and the filters for mass size changes.
 */
namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsInputItems
    {
        string LastSelectedAddInputItemType { get; set; }
        bool ShowInputItemTypePromptDialogOnAdd { get; set; }
        string LastSelectedDefaultImportItemType { get; set; }
        bool FilterMassChangeSizesByName { get; set; }
        bool FilterMassChangeSizesByTag { get; set; }
    }
}
