/*
 * Code-behind for a theme-picking window whose markup holds one list box; the constructor only
 * loads that markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorlaLia.Forms.Views
{
    /// <summary>
    /// Interaction logic for ThemeSelectorView.xaml
    /// </summary>
    public partial class ThemeSelectorView : WindowBase
    {
        public ThemeSelectorView()
        {
            InitializeComponent();
        }
    }
}
