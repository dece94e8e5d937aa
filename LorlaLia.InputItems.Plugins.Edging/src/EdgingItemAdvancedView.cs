/*
 * Code-behind for a window derived from WindowBase; it only loads its XAML layout, a grid holding
 * one empty named border.
 */
namespace LorlaLia.InputItems.Plugins.Edging
{
    using LorlaLia.InfraStructure.Xaml;

    /// <summary>
    /// Interaction logic for EdgingItemAdvancedView.xaml
    /// </summary>
    public partial class EdgingItemAdvancedView : WindowBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EdgingItemAdvancedView"/> class.
        /// </summary>
        public EdgingItemAdvancedView()
        {
            this.InitializeComponent();
        }
    }
}
