/*
 * Code-behind for a side-headed group box control; all layout lives in its XAML, and the
 * constructor only calls InitializeComponent.
 */
using System.Windows.Controls;

namespace LorlaLia.UserControls
{
    /// <summary>
    /// Interaction logic for GroupBoxSideHeader.xaml
    /// </summary>
    public partial class GroupBoxSideHeader : UserControl
    {
        /// <summary>
        /// Initializes an instance of the <see cref="GroupBoxSideHeader" /> class. 
        /// </summary>
        public GroupBoxSideHeader()
        {
            InitializeComponent();
        }
    }
}
