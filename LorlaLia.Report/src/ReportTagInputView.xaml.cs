/*
 * Code-behind that only builds the window's declared XAML layout when constructed.
 */
using System.Windows;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Report.Interfaces;

namespace LorlaLia.Report
{
    /// <summary>
    /// Interaction logic of ReportTagInputView.xaml
    /// </summary>
    public partial class ReportTagInputView : WindowBase
    {
        public ReportTagInputView()
        {
            // Creates the controls declared in the XAML; without it the window shows nothing.
            InitializeComponent();
        }
    }
}
