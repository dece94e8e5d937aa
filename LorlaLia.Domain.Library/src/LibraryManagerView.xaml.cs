/*
 * Code-behind for the library manager window, whose constructor only loads its XAML markup.
 */
using System.Windows.Controls;
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Domain.Library
{
    /// <summary>
    /// Interaction logic for LibraryManagerView.xaml
    /// </summary>
    public partial class LibraryManagerView : WindowBase
    {
        public LibraryManagerView()
        {
            InitializeComponent();
        }
    }
}
