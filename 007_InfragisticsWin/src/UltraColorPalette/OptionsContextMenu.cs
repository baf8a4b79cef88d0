/*
 * Builds the context menu that picks how the palette shows color components, with one item each
 * for RGB, HSL and CMYK whose Tag holds the matching ColorComponents value. A click writes that
 * value to the palette's PaletteInfo and moves the check mark, and each popup checks the item that
 * matches the palette's resolved components. The checkedItem field keeps at most one item checked.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.IGControls;

namespace Infragistics.Win.UltraColorPalette
{
	#region OptionsContextMenu
	/// <summary>
	/// Subclass of Context menu that is used for <see cref="UltraColorPalette"/> object.
	/// </summary>
	internal class OptionsContextMenu : IGContextMenu
	{
		#region Member Variables
		private const String SEPARATOR = "-";

		private EventHandler contextMenuItemClickHandler;
		private UltraColorPalette colorPalette;

		private MenuItem checkedItem;
		#endregion // Member Variables

		#region Constructor
		// Creates an options context menu with the specified color palette
		internal OptionsContextMenu(UltraColorPalette colorPalette) : base()
		{
			// A null palette throws ArgumentNullException because every click and popup reads from
			// the palette.
			if (colorPalette == null)
				throw new ArgumentNullException();
			this.colorPalette = colorPalette;
			this.CreateMenuItems();
		}

		#endregion // Constructor

		#region Private Methods
		/// <summary>
		/// Unchecks the item checked before, so the menu shows only the current choice.
		/// </summary>
		private void CheckItem(MenuItem menuItem)
		{
			if (menuItem == this.checkedItem)
				return;

			if (this.checkedItem != null)
				this.checkedItem.Checked = false;

			menuItem.Checked = true;
			this.checkedItem = menuItem;
		}

		private static IGMenuItem CreateSeparatorMenuItem()
		{
			IGMenuItem separator = new IGMenuItem(OptionsContextMenu.SEPARATOR);
			separator.Tag = OptionsContextMenu.SEPARATOR;
			return separator;
		}

		private EventHandler ContextMenuItemClickHandler 
		{
			get 
			{
				if (this.contextMenuItemClickHandler == null)
					this.contextMenuItemClickHandler = new EventHandler(this.OnContextMenuItemClicked);

				return this.contextMenuItemClickHandler;
			}
		}
		#endregion // Private Methods

		#region Initialization Methods

		private void CreateMenuItems()
		{
			// The menu is cleared first so that building the items again does not add duplicates.
			this.MenuItems.Clear();

			IGMenuItem rgbMenuItem			= new IGMenuItem( "RGB" ); 
			rgbMenuItem.Tag = ColorComponents.RGB;
			rgbMenuItem.Click += new System.EventHandler( this.OnContextMenuItemClicked );
			this.MenuItems.Add( rgbMenuItem );
			
			IGMenuItem hslMenuItem			= new IGMenuItem( "HSL" ); 
			hslMenuItem.Tag = ColorComponents.HSL;
			hslMenuItem.Click += new System.EventHandler( this.OnContextMenuItemClicked );
			this.MenuItems.Add( hslMenuItem );
			
			IGMenuItem cmykMenuItem			= new IGMenuItem( "CMYK" ); 
			cmykMenuItem.Tag = ColorComponents.CMYK;
			cmykMenuItem.Click += new System.EventHandler( this.OnContextMenuItemClicked );
			this.MenuItems.Add( cmykMenuItem );
		}

		#endregion // Initialization Methods

		#region Event Callbacks
		private void OnContextMenuItemClicked(object sender, EventArgs e)
		{
			MenuItem menuItem = (MenuItem)sender;

			// An item whose text is "-" is treated as a separator and does nothing when clicked.
			if (OptionsContextMenu.IsSeparator(menuItem))
				return;

			this.ProcessMenuItemClickHelper(menuItem);
		}
		#endregion // Event Callbacks

		#region Event Methods

		/// <summary>
		/// Overridden. Called when context menu is popped up
		/// </summary>
		protected override void OnPopup(System.EventArgs e)
		{
			// If no item matches the resolved components, the earlier check mark stays unchanged.
			ColorComponents colorComponents = this.colorPalette.ColorComponentsResolved;
				
			foreach (MenuItem menuItem in this.MenuItems)
			{
				ColorComponents tagComponents = (ColorComponents)menuItem.Tag;
				
				if (tagComponents == colorComponents)
				{
					this.CheckItem(menuItem);
					break;
				}
			}

			base.OnPopup( e );
		}

		#endregion // Event Methods

		#region Internal Methods

		private static bool IsSeparator(MenuItem menuItem)
		{
			return menuItem.Text == OptionsContextMenu.SEPARATOR;
		}

		internal void ProcessMenuItemClickHelper(MenuItem menuItem)
		{
			// set the properties of the target
			ColorComponents colorComponents = (ColorComponents)menuItem.Tag;
			// Setting ColorComponents on PaletteInfo changes the stored setting, and the next
			// popup reads it back through ColorComponentsResolved.
			colorPalette.PaletteInfo.ColorComponents = colorComponents;
			this.CheckItem(menuItem);
		}
 
		#endregion // Internal Methods
	}
	#endregion // OptionsContextMenu
}
