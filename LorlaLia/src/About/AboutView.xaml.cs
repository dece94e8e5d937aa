/*
 * A window that closes only when its data context reports EnableClosingOfWindow as true. OnClosing
 * asks AttemptToCloseWindow and cancels the close otherwise, so every way of closing the window
 * passes through this check.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Markup;
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.About
{
    /// <summary>
    /// Interaction logic for AboutView.xaml
    /// </summary>
    public partial class AboutView : WindowWithoutCloseButtonBase
    {
        /// <summary>
        /// This checkbox is never added to the visual tree; it only serves as a binding target for
        /// reading the flag.
        /// </summary>
        private readonly CheckBox _delayCheck;

        public AboutView()
        {
            InitializeComponent();
            _delayCheck = new CheckBox();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            e.Cancel = !AttemptToCloseWindow();
        }

        private bool AttemptToCloseWindow()
        {
            var binding = new Binding
                              {
                                  Path = new PropertyPath("EnableClosingOfWindow"),
                                  Mode = BindingMode.OneWay
                              };

            // The data context is copied on every attempt, so a context set after construction is
            // still used. An IsChecked value of null or false keeps the window open.
            _delayCheck.DataContext = DataContext;
            _delayCheck.SetBinding(ToggleButton.IsCheckedProperty, binding);
            if (!_delayCheck.IsChecked.HasValue)
                return false;

            if (_delayCheck.IsChecked.GetValueOrDefault() == false)
                return false;

            return true;
        }
    }
}
