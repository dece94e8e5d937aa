/*
 * Base window that applies the user's culture to bindings and forwards binding errors raised by
 * ExceptionValidationRule to the view model in DataContext. A handler for Validation.ErrorEvent is
 * attached when the window loads and detached when it unloads. Each added or removed error becomes
 * a UIValidationError that carries the bound object's text, the binding path and a message.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using LorlaLia.Validators;
using LorlaLia.Forms.ViewModels;
using System.Globalization;
using System.Text;

namespace LorlaLia
{
    public class WindowBase : Window
    {
        /// <summary>
        /// Kept in a field so that the exact delegate added on load can be removed on unload.
        /// </summary>
        private RoutedEventHandler ExceptionValidationErrorHandlerInstance;

        public WindowBase()
        {
            // Without this, WPF formats bound numbers and dates by en-US rules whatever the user's
            // culture is.
            Language = XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag);
            Loaded += new RoutedEventHandler(WindowBase_Loaded);
            Unloaded += new RoutedEventHandler(WindowBase_UnLoaded);
        }

        private void ExceptionValidationErrorHandler(object sender, RoutedEventArgs e)
        {
            ValidationErrorEventArgs args = (ValidationErrorEventArgs)e;

            // Errors from other validation rules are ignored, and without a ViewModelBase
            // DataContext nothing is reported.
            if (args.Error.RuleInError is ExceptionValidationRule)
            {
                ViewModelBase viewModel = DataContext as ViewModelBase;

                if (viewModel != null)
                {
                    BindingExpression bindingExpression = (BindingExpression)args.Error.BindingInError;
                    string target = bindingExpression.DataItem.ToString();
                    string path = bindingExpression.ParentBinding.Path.Path;
                    StringBuilder exceptionValidationMessage = new StringBuilder(1024);

                    // Builds one message from every exception-based error currently on the element
                    // that raised the event, each prefixed with the binding path; the inner
                    // exception's message is used when present, otherwise ErrorContent.
                    foreach (ValidationError validationError in Validation.GetErrors((DependencyObject)args.OriginalSource))
                    {
                        if (validationError.RuleInError is ExceptionValidationRule)
                        {
                            exceptionValidationMessage.AppendFormat("{0} value being used is invalid:", (object)path);

                            if ((validationError.Exception == null) || (validationError.Exception.InnerException == null))
                            {
                                exceptionValidationMessage.AppendLine(validationError.ErrorContent.ToString());
                            }
                            else
                            {
                                exceptionValidationMessage.AppendLine(validationError.Exception.InnerException.Message);
                            }
                        }
                    }

                    // Added and removed events carry the same target and path, and the view model
                    // gets a UIValidationError built from them either way.
                    switch (args.Action)
                    {
                        case ValidationErrorEventAction.Added:
                            viewModel.AddUIValidationError(new UIValidationError(target, path, exceptionValidationMessage.ToString()));
                            break;

                        case ValidationErrorEventAction.Removed:
                            viewModel.RemoveUIValidationError(new UIValidationError(target, path, exceptionValidationMessage.ToString()));
                            break;

                        default:
                            throw new ArgumentOutOfRangeException("args.action", (object)args.Action,
                                                                  "Value for ValidationErrorEventArgs.Action has gone out of range");
                    }
                }
            }
        }

        private void WindowBase_Loaded(object sender, RoutedEventArgs e)
        {
            ExceptionValidationErrorHandlerInstance = new RoutedEventHandler(ExceptionValidationErrorHandler);
            // The true argument makes the handler run even for events that an element below the
            // window has already marked handled.
            AddHandler(Validation.ErrorEvent, ExceptionValidationErrorHandlerInstance, true);
        }

        private void WindowBase_UnLoaded(object sender, RoutedEventArgs e)
        {
            // Pairs with the attach on load, so reloading the window attaches a fresh delegate
            // rather than a second copy.
            RemoveHandler(Validation.ErrorEvent, ExceptionValidationErrorHandlerInstance);
            ExceptionValidationErrorHandlerInstance = null;
        }
    }
}
