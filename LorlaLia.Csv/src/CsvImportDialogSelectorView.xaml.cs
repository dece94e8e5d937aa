/*
 * Loads the XAML-defined content of the import dialog window and does nothing else.
 */
using System.Windows;
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Csv
{
    public partial class CsvImportDialogSelectorView : WindowBase
    {
        public CsvImportDialogSelectorView()
        {
            InitializeComponent();
        }
    }
}
