/*
 * Code-behind for an edging-thickness dialog; its constructor only builds the window from its
 * markup.
 */
namespace LorlaLia.Presentation.Settings
{
    using LorlaLia.InfraStructure.Xaml;

    public partial class PieceSettingsEdgingThicknessSelectorView
        : WindowBase
    {
        public PieceSettingsEdgingThicknessSelectorView()
        {
            this.InitializeComponent();
        }
    }
}
