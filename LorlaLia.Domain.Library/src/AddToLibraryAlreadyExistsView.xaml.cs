/*
 * Code-behind for the already-exists window, which only loads its markup.
 */
using System.Windows;
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Domain.Library
{
    public partial class AddToLibraryAlreadyExistsView : WindowBase
    {
        public AddToLibraryAlreadyExistsView()
        {
            InitializeComponent();
        }
    }
}
