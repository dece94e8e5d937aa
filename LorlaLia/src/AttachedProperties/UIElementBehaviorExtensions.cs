/*
 * Lets markup attach an extra collection of command bindings to any UIElement through an attached
 * property. When the property changes, the callback removes each binding in the old collection
 * from the element's own CommandBindings, then adds each binding in the new one. Swapping
 * collections therefore replaces the extra bindings rather than piling them up.
 */
using System.Windows;
using System.Windows.Input;
using System.Collections.Generic;
using LorlaLiaDL.Repositories.Images;
using System.Windows.Controls;


namespace LorlaLia.AttachedProperties
{
    public class UIElementBehaviorExtensions
    {
        #region ExtraCommandBindings

        /// <summary>
        /// The default is null, so the first assignment has no old collection to remove.
        /// </summary>
        public static readonly DependencyProperty ExtraCommandBindingsProperty =
         DependencyProperty.RegisterAttached("ExtraCommandBindings", typeof(CommandBindingCollection),
         typeof(UIElementBehaviorExtensions), new PropertyMetadata(null,
         new PropertyChangedCallback(OnExtraCommandBindingsPropertyChanged)));

        public static CommandBindingCollection GetExtraCommandBindings(DependencyObject obj)
        {
            return (CommandBindingCollection)obj.GetValue(ExtraCommandBindingsProperty);
        }

        public static void SetExtraCommandBindings(DependencyObject obj, CommandBindingCollection value)
        {
            obj.SetValue(ExtraCommandBindingsProperty, value);
        }


        private static void OnExtraCommandBindingsPropertyChanged(DependencyObject d,
                      DependencyPropertyChangedEventArgs e)
        {
            // Other DependencyObjects have no CommandBindings, so setting the property on them
            // does nothing.
            UIElement targetElement = d as UIElement;

            if (targetElement == null)
                return;

            CommandBindingCollection newBindings = e.NewValue as CommandBindingCollection;
            CommandBindingCollection oldBindings = e.OldValue as CommandBindingCollection;

            // Old bindings are removed before new ones are added, so a binding in both collections
            // ends up attached once.
            if (oldBindings != null)
            {
                foreach (CommandBinding binding in oldBindings)
                    targetElement.CommandBindings.Remove(binding);
            }
            if (newBindings != null)
            {
                // The loop copies the bindings once. Items later added to or removed from the
                // collection are not mirrored, because the callback only runs when the property
                // value itself changes.
                foreach (CommandBinding binding in newBindings)
                    targetElement.CommandBindings.Add(binding);
            }
        }

        #endregion

    }
}
