/*
 * Code-behind with no logic of its own; the window's layout comes entirely from its markup.
 */
namespace LorlaLia.Presentation.Settings
{
    using LorlaLia.InfraStructure.Xaml;

    public partial class OptionsView : WindowBase
    {

        #region Constructors and Destructors

        public OptionsView()
        {
            // Loads the markup and sets the named OptionsTabItem, OkButton and CancelButton
            // fields.
            this.InitializeComponent();
        }

        #endregion
    }
}
