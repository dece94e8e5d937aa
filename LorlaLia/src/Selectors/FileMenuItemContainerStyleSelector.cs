/*
 * Chooses container styles for file menu items. Any item that is a string gets RecentFileStyle,
 * and every other item gets whatever the base StyleSelector returns.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorlaLia.Selectors
{
	/// <summary>
	/// Implementation of the FileMenuItemContainerStyleSelector.
	/// </summary>
	public class FileMenuItemContainerStyleSelector : StyleSelector
	{
        Style recentFileStyle;

        /// <summary>
        /// Gets or sets the recent file menu item style.
        /// </summary>
        /// <value>
        /// The recent file style.
        /// </value>
        public Style RecentFileStyle
        {
            get { return recentFileStyle; }
            set { recentFileStyle = value; }
        }

        /// <summary>
        /// Selects the style.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="container">The container.</param>
        public override System.Windows.Style SelectStyle(object item, System.Windows.DependencyObject container)
        {
            // If RecentFileStyle was never set, string items get a null style.
            if (item is string)
                return RecentFileStyle;

            return base.SelectStyle(item, container);
        }


	}
}
