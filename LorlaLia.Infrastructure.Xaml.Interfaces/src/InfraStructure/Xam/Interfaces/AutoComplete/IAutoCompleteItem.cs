/*
 * One autocomplete entry with settable text Data, announcing changes through
 * INotifyPropertyChanged.
 */
using System.ComponentModel;

namespace LorlaLia.InfraStructure.Xam.Interfaces.AutoComplete
{
    public interface IAutoCompleteItem : INotifyPropertyChanged
    {
        string Data { set; get; }
    }
}
