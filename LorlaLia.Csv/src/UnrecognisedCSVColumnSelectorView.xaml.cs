/*
 * Window code-behind for the unrecognised-column dialog; on top of WindowBase it only loads its
 * XAML.
 */
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Csv
{
    /// <summary>
    /// Interaction logic for UnrecognisedCSVColumnSelectorView.xaml
    /// </summary>
    public partial class UnrecognisedCSVColumnSelectorView : WindowBase
    {
        public UnrecognisedCSVColumnSelectorView()
        {
            InitializeComponent();
        }
    }
}
