/*
 * Code-behind for the library-limit window, which only loads its markup.
 */
using System.Windows;
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Domain.Library
{
    public partial class LibraryLimitReachedView : WindowBase
    {
        public LibraryLimitReachedView()
        {
            InitializeComponent();
        }
    }
}
