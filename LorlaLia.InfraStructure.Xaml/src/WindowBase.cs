using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using LorlaLia.InfraStructure.Xaml.ViewModel;

namespace LorlaLia.InfraStructure.Xaml
{
    /// <summary>
    /// Base of the views. Bindings format by the user's culture, the window closes when its
    /// <see cref="ViewModelBase"/> sets CloseWindow, and errors raised by an
    /// <see cref="ExceptionValidationRule"/> are reported to that view model.
    /// </summary>
    public class WindowBase : Window
    {
        private static readonly DependencyProperty CloseWindowProperty =
            DependencyProperty.Register("CloseWindow", typeof(bool), typeof(WindowBase),
                                        new PropertyMetadata(false, OnCloseWindowChanged));

        public WindowBase()
        {
            Language = XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag);
            SetBinding(CloseWindowProperty, new Binding(nameof(ViewModelBase.CloseWindow)));
            AddHandler(Validation.ErrorEvent, new RoutedEventHandler(ExceptionValidationErrorHandler), true);
        }

        /// <summary>
        /// Shows the window as a dialog owned by the active window of the application.
        /// </summary>
        public bool? ShowDialogModal()
        {
            var application = Application.Current;
            var owner = application == null
                            ? null
                            : application.Windows.OfType<Window>().FirstOrDefault(w => w.IsActive) ?? application.MainWindow;
            return ShowDialogModal(owner);
        }

        public bool? ShowDialogModal(Window owner)
        {
            if (owner != null && owner != this && owner.IsVisible)
            {
                Owner = owner;
            }

            return ShowDialog();
        }

        private static void OnCloseWindowChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                ((Window)d).Close();
            }
        }

        private void ExceptionValidationErrorHandler(object sender, RoutedEventArgs e)
        {
            var args = (ValidationErrorEventArgs)e;
            var viewModel = DataContext as ViewModelBase;
            if (viewModel == null || !(args.Error.RuleInError is ExceptionValidationRule))
                return;

            var bindingExpression = (BindingExpression)args.Error.BindingInError;
            var target = Convert.ToString(bindingExpression.DataItem);
            var path = bindingExpression.ParentBinding.Path.Path;
            var message = new StringBuilder();
            foreach (var error in Validation.GetErrors((DependencyObject)args.OriginalSource)
                                            .Where(x => x.RuleInError is ExceptionValidationRule))
            {
                message.AppendFormat("{0} value being used is invalid:", path);
                message.AppendLine(error.Exception != null && error.Exception.InnerException != null
                                       ? error.Exception.InnerException.Message
                                       : Convert.ToString(error.ErrorContent));
            }

            var uiValidationError = new UIValidationError(target, path, message.ToString());
            if (args.Action == ValidationErrorEventAction.Added)
                viewModel.AddUIValidationError(uiValidationError);
            else
                viewModel.RemoveUIValidationError(uiValidationError);
        }
    }
}
