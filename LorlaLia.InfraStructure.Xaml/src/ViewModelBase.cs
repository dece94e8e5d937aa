using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using LorlaLia.InfraStructure.Xaml.ViewModel;

namespace LorlaLia.InfraStructure.Xaml
{
    /// <summary>
    /// Base of the view models. Setting <see cref="CloseWindow"/> to true asks the bound
    /// <see cref="WindowBase"/> to close; the window reports binding errors through
    /// <see cref="AddUIValidationError"/> and <see cref="RemoveUIValidationError"/>.
    /// No WPF type appears in a field or signature, so the view models load without WPF.
    /// </summary>
    public abstract class ViewModelBase : NotifyPropertyChanged, IXamlViewModel
    {
        private readonly List<UIValidationError> _uiValidationErrors = new List<UIValidationError>();
        private bool _closeWindow;

        public bool CloseWindow
        {
            get { return _closeWindow; }
            set
            {
                _closeWindow = value;
                OnPropertyChanged(nameof(CloseWindow));
            }
        }

        /// <summary>
        /// Raises PropertyChanged for the property that <paramref name="property"/> reads, as in
        /// <c>OnPropertyChanged(() => Name)</c>.
        /// </summary>
        protected void OnPropertyChanged<T>(Expression<Func<T>> property)
        {
            OnPropertyChanged(((MemberExpression)property.Body).Member.Name);
        }

        public int UIValidationErrorCount
        {
            get { return _uiValidationErrors.Count; }
        }

        public string UIValidationErrorMessages
        {
            get { return string.Join(string.Empty, _uiValidationErrors.Select(e => e.ErrorMessage)); }
        }

        /// <summary>
        /// Adds the <see cref="UIValidationError"/> to the collection.
        /// </summary>
        public void AddUIValidationError(UIValidationError e)
        {
            _uiValidationErrors.Add(e);
            OnUIValidationErrorsChanged();
        }

        /// <summary>
        /// Removes the errors of the same item and binding path as <paramref name="e"/>.
        /// </summary>
        public void RemoveUIValidationError(UIValidationError e)
        {
            _uiValidationErrors.RemoveAll(x => x.DataItemName == e.DataItemName && x.PropertyName == e.PropertyName);
            OnUIValidationErrorsChanged();
        }

        private void OnUIValidationErrorsChanged()
        {
            OnPropertyChanged(nameof(UIValidationErrorCount));
            OnPropertyChanged(nameof(UIValidationErrorMessages));
        }

        /// <summary>
        /// Moves keyboard focus from the focused element to the next one in tab order.
        /// </summary>
        public void FocusNextElement(object o)
        {
            var element = Keyboard.FocusedElement as UIElement;
            if (element == null) return;

            element.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }

        /// <summary>
        /// Opens a new <typeparamref name="TView"/>, a <see cref="WindowBase"/>, bound to
        /// <paramref name="viewModel"/> and waits until it closes.
        /// </summary>
        protected bool? ShowDialogModal<TView>(object viewModel) where TView : new()
        {
            var view = (WindowBase)(object)new TView();
            view.DataContext = viewModel;
            return view.ShowDialogModal();
        }
    }
}
