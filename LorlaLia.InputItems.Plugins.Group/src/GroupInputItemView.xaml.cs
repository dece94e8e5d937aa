/*
 * Code-behind for the group edit window, whose constructor only loads the layout declared in the
 * XAML.
 */
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.InfraStructure.Xaml.Input;

namespace LorlaLia.InputItems.Plugins.Group
{
    using System.Windows.Controls.Primitives;

    using LorlaLia.Languages.Properties;

    public partial class GroupInputItemView : WindowBase
    {
        public GroupInputItemView()
        {
            this.InitializeComponent();
        }
    }
}
