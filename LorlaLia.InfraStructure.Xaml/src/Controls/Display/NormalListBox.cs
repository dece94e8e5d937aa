using System.Windows.Controls;

namespace LorlaLia.InfraStructure.Xaml.Controls.Display
{
    /// <summary>
    /// The list box of the views; it keeps the look of <see cref="ListBox"/>.
    /// </summary>
    public class NormalListBox : ListBox
    {
    }
}
