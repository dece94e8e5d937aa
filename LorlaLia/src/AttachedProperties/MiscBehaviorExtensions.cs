/*
 * Attached properties that add view behaviours to any element. They mirror an element's rendered
 * height and width into bindable properties, and move keyboard focus to an element when it loads
 * or when a flag turns true. Setting ActualHeight or ActualWidth hooks SizeChanged; after that,
 * every resize writes the new size back into the same property, so a binding on it sees the live
 * size. The focus behaviours call Keyboard.Focus on the element and then handle two special cases:
 * the inner Text box of an AutoCompleteBox and the selected row of a ListView.
 */
#region

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using LorlaLiaControls.Input;

#endregion

namespace LorlaLia.AttachedProperties
{
    public class MiscBehaviorExtensions
    {
        public MiscBehaviorExtensions()
        {
        }

        /// <summary>
        /// The default of -1 lets a first assigned value, such as 0 from a binding, count as a
        /// change and run the callback that hooks SizeChanged. Assigning -1 itself would not run
        /// it.
        /// </summary>
        public static readonly DependencyProperty ActualHeightProperty =
            DependencyProperty.RegisterAttached("ActualHeight",
                                                typeof (double),
                                                typeof (MiscBehaviorExtensions),
                                                new PropertyMetadata(Convert.ToDouble(-1),
                                                                     ActualHeight_Changed));

        public static readonly DependencyProperty ActualWidthProperty =
            DependencyProperty.RegisterAttached("ActualWidth",
                                                typeof (double),
                                                typeof (MiscBehaviorExtensions),
                                                new PropertyMetadata(Convert.ToDouble(-1),
                                                                     ActualWidth_Changed));

        public static readonly DependencyProperty KeyBoardFocusOnLoadProperty =
            DependencyProperty.RegisterAttached("KeyBoardFocusOnLoad",
                                                typeof (bool),
                                                typeof (MiscBehaviorExtensions),
                                                new PropertyMetadata(false, OnKeyBoardFocusOnLoad));

        public static readonly DependencyProperty KeyBoardFocusProperty =
            DependencyProperty.RegisterAttached("KeyBoardFocus",
                                                typeof (bool),
                                                typeof (MiscBehaviorExtensions),
                                                new PropertyMetadata(false, OnKeyBoardFocus));

        public static double GetActualHeight(DependencyObject obj)
        {
            return (double) obj.GetValue(ActualHeightProperty);
        }

        public static void SetActualHeight(DependencyObject obj, double value)
        {
            obj.SetValue(ActualHeightProperty, value);
        }

        private static void ActualHeight_Changed(DependencyObject d,
                                                 DependencyPropertyChangedEventArgs e)
        {
            var element = d as FrameworkElement;
            if (element == null)
                return;

            // Removing before adding keeps exactly one handler, even though this callback runs
            // again each time element_SizeChanged writes a new height.
            element.SizeChanged -= element_SizeChanged;
            element.SizeChanged += element_SizeChanged;
        }

        /// <summary>
        /// Copies the new rendered height from the event into ActualHeight; for example, a resize
        /// to 240 sets the property to 240.
        /// </summary>
        private static void element_SizeChanged(object sender,
                                                SizeChangedEventArgs e)
        {
            var element = sender as FrameworkElement;
            if (element != null)
            {
                SetActualHeight(element,
                                e.NewSize.Height);
            }
        }

        public static double GetActualWidth(DependencyObject obj)
        {
            return (double) obj.GetValue(ActualWidthProperty);
        }

        public static void SetActualWidth(DependencyObject obj, double value)
        {
            obj.SetValue(ActualWidthProperty, value);
        }

        private static void ActualWidth_Changed(DependencyObject d,
                                                DependencyPropertyChangedEventArgs e)
        {
            var element = d as FrameworkElement;
            if (element == null)
                return;

            // Uses its own handler, separate from the height one, so hooking width never removes
            // or duplicates the height subscription on the same element.
            element.SizeChanged -= element_SizeChanged_;
            element.SizeChanged += element_SizeChanged_;
        }

        private static void element_SizeChanged_(object sender,
                                                 SizeChangedEventArgs e)
        {
            var element = sender as FrameworkElement;
            if (element != null)
            {
                SetActualWidth(element,
                               e.NewSize.Width);
            }
        }

        public static bool GetKeyBoardFocusOnLoad(DependencyObject obj)
        {
            return (bool) obj.GetValue(KeyBoardFocusOnLoadProperty);
        }

        public static void SetKeyBoardFocusOnLoad(DependencyObject obj,
                                                  bool value)
        {
            obj.SetValue(KeyBoardFocusOnLoadProperty,
                         value);
        }

        private static void OnKeyBoardFocusOnLoad(DependencyObject d,
                                                  DependencyPropertyChangedEventArgs e)
        {
            var element = d as FrameworkElement;
            if (element == null)
                return;

            // Detaching first means that setting the flag to false removes the Loaded handler, and
            // setting it to true again does not add a second one.
            element.Loaded -= element_Loaded;

            if (Convert.ToBoolean(e.NewValue))
                element.Loaded += element_Loaded;
        }

        /// <summary>
        /// Runs on every Loaded event while the flag stays true, so an element that is unloaded and
        /// loaded again takes focus again.
        /// </summary>
        private static void element_Loaded(object sender,
                                           RoutedEventArgs e)
        {
            var keyboardElement = sender as IInputElement;
            if (keyboardElement != null)
            {
                Keyboard.Focus(keyboardElement);
            }
            // For an AutoCompleteBox, the element named Text in its template also receives focus,
            // so typing reaches the inner TextBox rather than the outer control.
            var element = sender as AutoCompleteBox;

            if (element != null)
            {
                var findElement = element.Template.FindName("Text",
                                                            element) as TextBox;

                findElement.Focus();
            }
        }

        public static bool GetKeyBoardFocus(DependencyObject obj)
        {
            return (bool) obj.GetValue(KeyBoardFocusProperty);
        }

        public static void SetKeyBoardFocus(DependencyObject obj, bool value)
        {
            obj.SetValue(KeyBoardFocusProperty, value);
        }

        private static void OnKeyBoardFocus(DependencyObject d,
                                            DependencyPropertyChangedEventArgs e)
        {
            // Acts only when the value becomes true. Because the callback fires only on a change,
            // a caller must set it back to false before setting true will move focus again.
            if (!Convert.ToBoolean(e.NewValue))
                return;

            var keyboardElement = d as IInputElement;
            if (keyboardElement != null)
            {
                Keyboard.Focus(keyboardElement);
            }

            //IF this is a autocomplete textbox,  set the focus to the Text property within its template.
            var element = d as AutoCompleteBox;

            if (element != null && element.Template != null)
            {
                var findElement = element.Template.FindName("Text",
                                                            element) as TextBox;

                if (findElement != null)
                    findElement.Focus();
            }

            // For a ListView, focus goes to the container of the selected item. If there is none
            // and the list has items, the first container is used and index 0 is selected; for
            // example, an unselected list of five rows ends with row 0 selected and focused.
            var listBox = d as ListView;

            if (listBox != null)
            {
                var item = listBox.ItemContainerGenerator.ContainerFromItem(listBox.SelectedItem) as ListViewItem;


                if (item == null)
                {
                    if (listBox.Items.Count > 0)
                    {
                        item = listBox.ItemContainerGenerator.ContainerFromIndex(0) as ListViewItem;
                        listBox.SelectedIndex = 0;
                    }
                }


                // This runs after the earlier Keyboard.Focus on the list itself, so the row ends
                // up holding focus.
                Keyboard.Focus(item);
            }
        }
    }
}
