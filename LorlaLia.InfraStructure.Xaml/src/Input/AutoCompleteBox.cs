using System.Windows.Controls;

namespace LorlaLia.InfraStructure.Xaml.Input
{
    /// <summary>
    /// A text box that offers its items as completions while the user types: an editable
    /// <see cref="ComboBox"/>.
    /// </summary>
    public class AutoCompleteBox : ComboBox
    {
        public AutoCompleteBox()
        {
            IsEditable = true;
        }
    }
}
