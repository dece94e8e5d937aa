using LorlaLia.InfraStructure.Xam.Interfaces.AutoComplete;
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.InputItems
{
    /// <summary>
    /// One piece name offered by the name boxes of the input items.
    /// </summary>
    public class AutoCompleteItem : NotifyPropertyChanged, IAutoCompleteItem
    {
        private string _data;

        public AutoCompleteItem(string data)
        {
            _data = data;
        }

        public string Data
        {
            get { return _data; }
            set
            {
                _data = value;
                OnPropertyChanged("Data");
            }
        }
    }
}
