/*
 * Gives a ListView the same load-time focus behavior as the ListBox helpers. When the view loads,
 * keyboard focus goes to the selected item's container. If no such container exists and the list
 * is not empty, the first item is selected and focused.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LorlaLia.AttachedProperties
{
    public class ListViewBehaviorExtensions
    {
        public static readonly DependencyProperty GotFocusFixOnLoadedProperty =
            DependencyProperty.RegisterAttached("GotFocusFixOnLoaded", typeof (bool), typeof (ListViewBehaviorExtensions),
                                                new PropertyMetadata(GotFocusFixOnLoaded_OnPropertyChanged));

        public static bool GetGotFocusFixOnLoaded(DependencyObject obj)
        {
            return (bool) obj.GetValue(GotFocusFixOnLoadedProperty);
        }

        public static void SetGotFocusFixOnLoaded(DependencyObject obj, bool value)
        {
            obj.SetValue(GotFocusFixOnLoadedProperty, value);
        }

        private static void GotFocusFixOnLoaded_OnPropertyChanged(DependencyObject dependencyObject,
                                                                  DependencyPropertyChangedEventArgs e)
        {
            var listView = dependencyObject as ListView;
            if (listView == null) return;

            // Detaching before reattaching keeps one subscription, and setting false removes it.
            listView.Loaded -= OnItemsSourceLoaded;
            if (Convert.ToBoolean(e.NewValue))
                listView.Loaded += OnItemsSourceLoaded;
        }

        private static void OnItemsSourceLoaded(object sender, RoutedEventArgs e)
        {
            var listView = sender as ListView;
            if (listView == null) return;

            // For example, with no selection and three items, ContainerFromItem gives null. The
            // first item's container is then taken and SelectedIndex becomes 0.
            var selected = listView.ItemContainerGenerator.ContainerFromItem(listView.SelectedItem) as ListViewItem;
            if (selected == null && listView.Items.Count > 0)
            {
                selected = listView.ItemContainerGenerator.ContainerFromIndex(0) as ListViewItem;
                listView.SelectedIndex = 0;
            }

            Keyboard.Focus(selected);
        }
    }
}
