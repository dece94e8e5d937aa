/*
 * Exposes the theme list and the chosen theme to a dialog, and builds a preview control styled by
 * that choice. Setting SelectedTheme raises change notices for itself and for the preview, so a
 * bound view re-reads the preview and gets a newly built control. The accept and cancel handlers
 * set DialogResult to true or false, then set CloseWindow.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Lorlalia.Themes;
using Microsoft.Practices.Composite.Presentation.Commands;
using LorlaLia.Controls.Theme;
using System.Windows.Controls;

namespace LorlaLia.Forms.ViewModels
{
    public class ThemeSelectorViewModel : ViewModelBase
    {
        private Theme _selectedTheme;

        public DelegateCommand<Object> SelectCommand { get; private set; }
        public DelegateCommand<Object> CancelCommand { get; private set; }

        private Boolean AcceptCommandCanExecute(Object obj)
        {
            return true;
        }

        private void OnAcceptExecute(Object obj)
        {
          DialogResult = true;
          CloseWindow = true;
        }

        private Boolean CancelCommandCanExecute(Object obj)
        {
            return true;
        }

        private void OnCancelExecute(Object obj)
        {
            DialogResult = false;
            CloseWindow = true;
        }

        public UserControl ThemePreviewControl
        {
            get
            {
                // Every read builds a new preview with its own dictionary, so no two previews
                // share resources.
                var wnd = new ThemePreview();
                var rd = new ResourceDictionary();
                try
                {
                    rd.Source = new Uri(@"Themes/" + SelectedTheme.Value, UriKind.RelativeOrAbsolute);
                }
                catch (Exception)
                {
                    // Any failure, including a null SelectedTheme or a bad path, falls back to the
                    // ExpressionDark file.
                    rd.Source = new Uri(@"Themes/ExpressionDark.xaml", UriKind.RelativeOrAbsolute);
                }
                // Clearing first leaves exactly one merged dictionary.
                wnd.Resources.MergedDictionaries.Clear();
                wnd.Resources.MergedDictionaries.Add(rd);
                return wnd;
            }
        }

        public List<Theme> Themes
        {
            get { return Lorlalia.Themes.Theme.Themes; }
        }

        public Theme SelectedTheme
        {
            get
            {
                return _selectedTheme;
            }
            set
            {
                // Assigning the same theme again raises no notices and builds no preview.
                if (_selectedTheme != value)
                {
                    _selectedTheme = value;
                    OnPropertyChanged("SelectedTheme");
                    OnPropertyChanged("ThemePreviewControl");
                }
            }
        }
    }
}
