/*
 * Code-behind for a user control whose content is defined in XAML; its constructor only calls
 * InitializeComponent to build that content.
 */
using System.Windows.Controls;

namespace LorlaLia.UserControls
{
    /// <summary>
    /// ErrorDisplayControl
    /// </summary>
    public partial class ErrorDisplayControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorDisplayControl"/> class.
        /// </summary>
        public ErrorDisplayControl()
        {
            InitializeComponent();
        }
    }
}
