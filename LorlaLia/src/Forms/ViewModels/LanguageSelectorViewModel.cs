/*
 * Drives a language-choice dialog: it exposes the language list, keeps the user's pick in
 * SelectedLanguage, and ends the dialog by setting DialogResult and then CloseWindow from the base
 * class.
 */
using System.Collections.Generic;


using Microsoft.Practices.Composite.Presentation.Commands;

using System.Windows;

using LorlaLiaSettings;
using LorlaLiaCommon.Globalization;

namespace LorlaLia.Forms.ViewModels
{
    public class LanguageSelectorViewModel : ViewModelBase
    {
        #region Fields

        private Language selectedLanguage;

        #endregion

        #region Commands

        public DelegateCommand<object> SelectCommand { get; private set; }
        public DelegateCommand<object> CancelCommand { get; private set; }

        #endregion

        #region Command Handlers

        /// <summary>
        /// Both can-execute checks always return true, so Select still ends the dialog with true
        /// when no language is picked.
        /// </summary>
        private bool CanExecuteSelectCommand(object obj)
        {
            return true;
        }

        private bool CanExecuteCancelCommand(object obj)
        {
            return true;
        }

        private void OnExecuteSelectCommand(object obj)
        {
            DialogResult = true;
            CloseWindow = true;
        }

        private void OnExecuteCancelCommand(object obj)
        {
            DialogResult = false;
            CloseWindow = true;
        }

        #endregion

        #region P1

        public List<Language> Languages
        {
            get
            {
                return Language.Languages;
            }
        }

        public Language SelectedLanguage
        {
            get { return this.selectedLanguage; }
            set
            {
                // PropertyChanged is raised only when the reference changes, so setting the same
                // language again notifies no one.
                if (this.selectedLanguage != value)
                {
                    this.selectedLanguage = value;
                    this.OnPropertyChanged("SelectedLanguage");
                }
            }
        }

        #endregion
    }
}
