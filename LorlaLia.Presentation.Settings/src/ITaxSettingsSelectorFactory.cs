namespace LorlaLia.Presentation.Settings
{
    /// <summary>
    /// Builds the tax settings chooser's view model and can show the chooser as a modal dialog.
    /// </summary>
    public interface ITaxSettingsSelectorFactory 
    {
        /// <summary>
        /// Creates a Tax settings selector view model 
        /// </summary>
        TaxSettingsSelectorViewModel Create();
        
        /// <summary>
        /// Shows the dialog as modal dialog. 
        /// </summary>
        void ShowDialog();
    }
}
