/*
 * Code-behind for the export settings window: it only loads the XAML, and its data comes from the
 * DataContext that the factory sets.
 */
using System.Windows.Controls;
using System.Windows.Markup;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Csv
{
    /// <summary>
    /// Interaction logic for CsvExportSettingsSelectorView.xaml
    /// </summary>
    public partial class CsvExportSettingsSelectorView : WindowBase
    {
        public CsvExportSettingsSelectorView()
        {
            InitializeComponent();
        }
    }
}
