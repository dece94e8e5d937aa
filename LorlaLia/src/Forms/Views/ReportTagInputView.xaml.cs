/*
 * Code-behind for a window derived from WindowBase; its only logic is loading its markup layout.
 */
using System.Windows;
using System.Windows.Controls;
using LorlaLia.Forms.Models;
using LorlaLia.Utilities.Events;

namespace LorlaLia.Forms.Views
{
    public partial class ReportTagInputView : WindowBase
    {
        public ReportTagInputView()
        {
            // Builds the controls declared in the markup, so the window shows nothing without this
            // call.
            InitializeComponent();
        }
    }
}
