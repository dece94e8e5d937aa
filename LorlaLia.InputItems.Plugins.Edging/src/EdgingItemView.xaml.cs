/*
 * Code-behind for the edging item window; its constructor only loads the XAML layout, a grid
 * holding an auto-complete box.
 */
namespace LorlaLia.InputItems.Plugins.Edging
{
    using System.Windows.Controls;
    using LorlaLia.InfraStructure;

    using LorlaLia.InfraStructure.Xaml;


    /// <summary>
    /// Interaction logic for EdgingItemView.xaml
    /// </summary>
    public partial class EdgingItemView : WindowBase
    {
        #region Constructors and Destructors

        public EdgingItemView()
        {
            this.InitializeComponent();
        }
        #endregion
    }
}
