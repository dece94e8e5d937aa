/*
 * Code-behind for a message window derived from WindowBase; the constructor only loads the
 * XAML-defined layout.
 */
using System.Windows;
using System.Windows.Media.Animation;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Languages;
using Button = System.Windows.Controls.Button;

namespace LorlaLia.Dialog
{
    public partial class MessageDialog : WindowBase
    {
        public MessageDialog()
        {
            InitializeComponent();
        }
    }
}
