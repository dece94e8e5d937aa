/*
 * Code-behind for the job details user control, which holds text boxes for the job name and
 * details. The constructor only loads the XAML layout, and no other logic lives here.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using LorlaLia.Forms.Reports;
using LorlaLia.Forms.ViewModels;
using LorlaLiaCommon;
using LorlaLiaCommon.Forms.Controls;
using LorlaLiaCommon.Services;
using LorlaLiaDL;
using LorlaLiaDL.Interfaces;
using LorlaLiaSecurity;
using Microsoft.Practices.Composite.Presentation.Events;
using System.CodeDom.Compiler;

namespace LorlaLia.Forms.Views
{
    /// <summary>
    /// Interaction logic for JobDetailsView.xaml
    /// </summary>
    public partial class JobDetailsView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="JobDetailsView"/> class.
        /// </summary>
        public JobDetailsView()
        {
            // Builds the named text boxes from the XAML, so they exist only after this call
            // returns.
            InitializeComponent();
        }
    }
}
