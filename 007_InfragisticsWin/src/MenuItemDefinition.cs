using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.IGControls;

namespace Infragistics.Win
{
	/// <summary>
	/// Encapsulates info about a menu item.
	/// </summary>
	public abstract class MenuItemDefinition
	{
        private string displayText;
        private MenuItemDefinition[] subMenuItems;

        /// <summary>
        /// Called when the menu item is clicked.
        /// </summary>
        public abstract void OnClick();

		/// <summary>
		/// Creates a MenuItemDefinition instance
		/// </summary>
		public MenuItemDefinition() {}

        /// <summary>
        /// Gets the display text for the menu.
        /// </summary>
        public string DisplayText
        {
            get { return this.displayText; }
            set { this.displayText = value; }
        }

        /// <summary>
        /// Gets the menu sub-items.
        /// </summary>
        public MenuItemDefinition[] SubMenuItems
        {
            get { return this.subMenuItems; }
            set { this.subMenuItems = value; }
        }

		/// <summary>
		/// Creates IGMenu items from the array of MenuItemDefinition objects.
		/// </summary>
		/// <param name="items">The array of MenuItemDefinition objects to create to IGMenu items from.</param>
		/// <param name="clickHandler">The handler which will be added to the 'Click' event of the created IGMenu items.</param>
		/// <returns>A recursive array of IGMenu items.</returns>
		public static IGMenuItem[] CreateMenuItems(MenuItemDefinition[] items, EventHandler clickHandler)
		{
			List<IGMenuItem> mi = new List<IGMenuItem>();
			// A null items array throws here; an empty one yields an empty result.
			foreach (MenuItemDefinition def in items)
			{
				IGMenuItem[] subs = null;
				// An item with sub-items gets no click handler, so only leaf items raise
				// clickHandler; an empty SubMenuItems array counts as a leaf.
				if (def.SubMenuItems != null && def.SubMenuItems.Length > 0)
				{
					subs = CreateMenuItems(def.SubMenuItems, clickHandler);
				}

				IGMenuItem item;
				if (subs != null)
				{
					item = new IGMenuItem(def.DisplayText, subs);
				}
				else
				{
					item = new IGMenuItem(def.DisplayText, clickHandler);
				}

				// Tag carries the definition back to the shared click handler, which can then tell
				// which leaf was clicked.
				item.Tag = def;

				mi.Add(item);
			}

			return mi.ToArray();
		}
	}
}
