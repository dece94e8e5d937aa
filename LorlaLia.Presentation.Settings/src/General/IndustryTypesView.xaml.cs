/*
 * Code-behind for a view whose only behaviour is loading its markup.
 */
namespace LorlaLia.Presentation.Settings.General
{
    using System.Windows.Controls;

    public partial class IndustryTypesView : UserControl
    {
        public IndustryTypesView()
        {
            // Builds the controls declared in the paired XAML.
            InitializeComponent();
        }
    }
}
