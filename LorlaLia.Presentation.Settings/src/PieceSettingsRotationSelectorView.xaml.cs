/*
 * Code-behind for a rotation-setting dialog, whose constructor only builds the window from its
 * markup.
 */
namespace LorlaLia.Presentation.Settings
{
    using LorlaLia.InfraStructure.Xaml;

    public partial class PieceSettingsRotationSelectorView
        : WindowBase
    {
        public PieceSettingsRotationSelectorView()
        {
            this.InitializeComponent();
        }
    }
}
