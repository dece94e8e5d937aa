/*
 * Backs the dialog that asks whether to save an item to the library. It holds an editable name and
 * notes, plus a flag saying the item already exists. Save and Cancel both close the window, but
 * only Save sets IsSaved, so whoever opened the dialog can read IsSaved afterwards to tell the two
 * apart.
 */
using LorlaLia.InfraStructure.Xaml;
using Microsoft.Practices.Prism.Commands;
using System.Windows;

namespace LorlaLia.Domain.Library
{
    public class AddToLibraryAlreadyExistsViewModel : ViewModelBase
    {
        private string _displayItem;
        private string _notes;
        private bool _alreadyExists;

        public AddToLibraryAlreadyExistsViewModel(string displayItem, bool alreadyExists, string notes)
        {
            _displayItem = displayItem;
            _alreadyExists = alreadyExists;
            _notes = notes;
            SaveCommand = new DelegateCommand<object>(p => Save(), p => true);
            CancelCommand = new DelegateCommand<object>(p => Cancel(), p => true);
        }

        public DelegateCommand<object> SaveCommand { get; private set; }

        public DelegateCommand<object> CancelCommand { get; private set; }

        /// <summary>
        /// Stays false unless the Save command ran, so closing through Cancel leaves it false.
        /// </summary>
        public bool IsSaved { get; private set; }

        public bool AlreadyExists
        {
            get => _alreadyExists;
            set
            {
                _alreadyExists = value;
                OnPropertyChanged("AlreadyExists");
            }
        }

        /// <summary>
        /// Backed by the display item passed to the constructor; edits raise change notification so
        /// bound fields refresh.
        /// </summary>
        public string Name
        {
            get => _displayItem;
            set
            {
                _displayItem = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        public string Notes
        {
            get => _notes;
            set
            {
                _notes = value;
                OnPropertyChanged("Notes");
            }
        }

        private void Save()
        {
            IsSaved = true;
            CloseWindow = true;
        }

        private void Cancel()
        {
            CloseWindow = true;
        }

        public DelegateCommand<object> RemoveAutoCompleteCommand { get; private set; }

        public DelegateCommand<object> FocusNextElementCommand { get; private set; }
    }
}
