/*
 * Keeps choices for adding and importing input items and for filtering mass size changes, as
 * separate properties behind ISettingsInputItems.
 */
namespace LorlaLia.Settings.Entity
{
    using LorlaLia.Settings.Interfaces;

    public class SettingsInputItems : ISettingsInputItems
    {
        #region Public Constructors

        public SettingsInputItems()
        {
        }

        #endregion Public Constructors

        #region Public Properties

        public string LastSelectedAddInputItemType { get; set; }

        /// <summary>
        /// Starts false, as does every bool here, because the constructor sets nothing; the two
        /// type strings start null.
        /// </summary>
        public bool ShowInputItemTypePromptDialogOnAdd { get; set; }

        public bool ApplyDefaultImportTypeToUnrecognizedInputTypes { get; set; }

        public string LastSelectedDefaultImportItemType { get; set; }

        public bool FilterMassChangeSizesByName { get; set; }

        public bool FilterMassChangeSizesByTag { get; set; }

        #endregion Public Properties
    }
}
