/*
 * Attached properties that add two ListBox behaviors, switched on from XAML. When the list loads,
 * keyboard focus moves to the selected item's container, and if there is none, the first item is
 * selected and focused. On every selection change, the selected item is scrolled into view. Each
 * change handler detaches its event handler and reattaches it only when the new value is true.
 * Setting true twice therefore subscribes once, and setting false unsubscribes. The event handlers
 * are static and shared by all list boxes, and each finds its list through the sender.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LorlaLia.AttachedProperties
{
    public class ListBoxBehaviorExtensions
    {
        /// <summary>
        /// No default is given, so the default is false and nothing is attached until the property
        /// is set to true.
        /// </summary>
        public static readonly DependencyProperty GotFocusFixProperty =
            DependencyProperty.RegisterAttached("GotFocusFix", typeof (bool), typeof (ListBoxBehaviorExtensions),
                                                new PropertyMetadata(GotFocusFix_OnPropertyChanged));

        public static bool GetGotFocusFix(DependencyObject obj)
        {
            return (bool) obj.GetValue(GotFocusFixProperty);
        }

        public static void SetGotFocusFix(DependencyObject obj, bool value)
        {
            obj.SetValue(GotFocusFixProperty, value);
        }

        private static void GotFocusFix_OnPropertyChanged(DependencyObject dependencyObject,
                                                          DependencyPropertyChangedEventArgs e)
        {
            var listbox = dependencyObject as ListBox;
            if (listbox == null) return;

            // Removing the handler first keeps at most one subscription per list box, whatever
            // sequence of values is set.
            listbox.Loaded -= OnItemsSourceLoaded;
            if (Convert.ToBoolean(e.NewValue))
                listbox.Loaded += OnItemsSourceLoaded;
        }

        private static void OnItemsSourceLoaded(object sender, RoutedEventArgs e)
        {
            var listbox = sender as ListBox;
            if (listbox == null) return;

            // ContainerFromItem gives null when nothing is selected or the container has not been
            // generated. In that case the code falls back to the first item.
            var selected = listbox.ItemContainerGenerator.ContainerFromItem(listbox.SelectedItem) as ListBoxItem;
            if (selected == null && listbox.Items.Count > 0)
            {
                selected = listbox.ItemContainerGenerator.ContainerFromIndex(0) as ListBoxItem;
                // The first item is also selected, so that focus and selection point at the same
                // item.
                listbox.SelectedIndex = 0;
            }

            Keyboard.Focus(selected);
        }

        #region EnsureSelectedItemVisibleProperty

        public static readonly DependencyProperty EnsureSelectedItemVisibleProperty =
           DependencyProperty.RegisterAttached("EnsureSelectedItemVisible",
                                               typeof(bool),
                                               typeof(ListBoxBehaviorExtensions),
                                               new PropertyMetadata(false, EnsureSelectedItemVisibleChanged));

        public static bool GetEnsureSelectedItemVisible(DependencyObject obj)
        {
            return (bool)obj.GetValue(EnsureSelectedItemVisibleProperty);
        }

        public static void SetEnsureSelectedItemVisible(DependencyObject obj, bool value)
        {
            obj.SetValue(EnsureSelectedItemVisibleProperty, value);
        }

        public static void EnsureSelectedItemVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var listBox = d as ListBox;
            if (listBox == null) return;

            // Detaching before the optional reattach means each list box has at most one
            // subscription.
            listBox.SelectionChanged -= OnSelectionChanged;
            if(Convert.ToBoolean(e.NewValue))
                listBox.SelectionChanged += OnSelectionChanged;
        }

        private static void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var listBox = sender as ListBox;
            if (listBox == null) return;
            // Runs after every selection change, including changes made in code, so the list
            // follows a selection made elsewhere.
            listBox.ScrollIntoView(listBox.SelectedItem);
        }
        #endregion
    }
}
