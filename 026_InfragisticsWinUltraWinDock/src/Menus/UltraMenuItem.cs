using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Collections.ObjectModel;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.IGControls;


namespace Infragistics.Win.UltraWinDock.Menus
{
	/// <summary>
	/// UltraMenuItem class
	/// </summary>
	[ToolboxItem(false)]
	[Obsolete("This class is obsolete. Use the Infragistics.Win.IGMenuItem class instead")]
	public class UltraMenuItem : MenuItem
	{
		#region Private Members

		private Infragistics.Win.AppearanceHolder appearanceHolder;
		private Infragistics.Win.AppearanceHolder checkedAppearanceHolder;
		private Infragistics.Win.AppearanceHolder selectedAppearanceHolder;
		private Infragistics.Shared.SubObjectPropChangeEventHandler subObjectPropChangeHandler;

		#endregion Private Members 

		#region Constructors

		/// <summary>
		/// Constructors
		/// </summary>
		public UltraMenuItem()
            : base()
		{
			this.OwnerDraw = true;
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraMenuItem"/> class with a specified value.
		/// </summary>
		/// <param name="mergeType">One of the <see cref="MenuMerge"/> values, which specifies the behavior of this menu item when its menu is merged with another menu. The default is <b>MenuMerge.Add</b>.</param>
		/// <param name="mergeOrder">The relative position of this menu item when its menu is merged with another menu. </param>
		/// <param name="shortcut">One of the <see cref="Shortcut"/> values that represents the shortcut key for this menu item.</param>
		/// <param name="text">The text of the menu item. </param>
		/// <param name="onClick">The event handler that is invoked when the <see cref="UltraMenuItem.Click"/> event occurs. This value can be <b>null</b> if you are constructing a base menu item for <see cref="MenuItem"/> items to be created from. </param>
		/// <param name="onPopup">The event handler that is invoked when the <see cref="MenuItem.Popup"/> event occurs. This value can be <b>null</b> if you are constructing a base menu item for <see cref="MenuItem"/> items to be created from. </param>
		/// <param name="onSelect">The event handler that is invoked when the <see cref="MenuItem.Select"/> event occurs. This value can be <b>null</b> if you are constructing a base menu item for <see cref="MenuItem"/> items to be created from. </param>
		/// <param name="items">An array of <see cref="MenuItem"/> objects that represent the submenu items of this menu item. This value can be <b>null</b> if you are constructing a base menu item for <see cref="MenuItem"/> items to be created from. </param>
		public UltraMenuItem(MenuMerge mergeType, int mergeOrder, Shortcut shortcut, string text, EventHandler onClick, EventHandler onPopup, EventHandler onSelect, MenuItem [] items)
            : base(mergeType, mergeOrder, shortcut, text, onClick, onPopup, onSelect, items)
		{
			this.OwnerDraw = true;
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraMenuItem"/> class with a specified label.
		/// </summary>
		/// <param name="text">The text of the menu.</param>
		public UltraMenuItem(string text)
            : base(text)
		{
			this.OwnerDraw = true;
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraMenuItem"/> class with a specified label and event handler.
		/// </summary>
		/// <param name="text">A <see cref="String"/> that identifies the contents of this menu item.</param>
		/// <param name="onClick">An <see cref="EventHandler"/> that represents the method to call when the <see cref="UltraMenuItem.Click"/> event occurs.</param>
		public UltraMenuItem(string text, EventHandler onClick)
            : base(text, onClick)
		{
			this.OwnerDraw = true;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraMenuItem"/> class with a specified label, event handler, and shortcut key value.
		/// </summary>
		/// <param name="text">The text of the menu item.</param>
		/// <param name="onClick">An <see cref="EventHandler"/> that represents the method to call when the <see cref="UltraMenuItem.Click"/> event occurs.</param>
		/// <param name="shortcut">One of the <see cref="Shortcut"/> values.</param>
		public UltraMenuItem(string text, EventHandler onClick, Shortcut shortcut)
            : base(text, onClick, shortcut)
		{
			this.OwnerDraw = true;
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraMenuItem"/> class with a specified label and submenu items.
		/// </summary>
		/// <param name="text">A <see cref="String"/> that identifies the contents of this menu item.</param>
		/// <param name="items">An array of <see cref="MenuItem"/> objects that represent the submenu items.</param>
		public UltraMenuItem(string text, MenuItem[] items)
            : base(text, items)
		{
			this.OwnerDraw = true;
		}
		#endregion Constructors

		#region Base Class Overrides

		/// <summary>
		/// Creates a copy of a UltraMenu.
		/// </summary>
		/// <returns>Returns a new Windows.Forms.MenuItem .</returns>
		public override MenuItem CloneMenu()
		{
			UltraMenuItem menuItem = new UltraMenuItem();
			menuItem.CloneMenu(this);
			return menuItem; 
		}
		/// <summary>
		/// Releases the system resources used by the UltraMenuItem component.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
		/// <summary>
		/// Raises the MeasureItem event for this menu item.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			// First call the base.
			//
			base.OnMeasureItem(e);

			// Subclasses can return false from DrawMenuItem to keep the base measurement and
			// drawing.
			if (!this.DrawMenuItem)
				return;

			Size itemSize;
			MenuStyle style = this.Style;
			itemSize = this.GetXPItemSize(e, this.IsBottomItem(e.Index));
			
			e.ItemHeight = itemSize.Height;
			e.ItemWidth = itemSize.Width;
		}
		/// <summary>
		/// Raises the DrawItem event for this menu item.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			// First call the base.
			//
			base.OnDrawItem(e);

			if (!this.DrawMenuItem)
				return;
			
			MenuStyle style = this.Style;
			DrawXPItem(e, this.IsBottomItem(e.Index));
		}
		#endregion Base Class Overrides

		#region Appearance
		/// <summary>
		/// Returns or sets an object that controls the formatting of the menu item.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraMenuItem_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase Appearance
		{
			get
			{
				if ( this.appearanceHolder == null )
				{
					this.appearanceHolder = new AppearanceHolder();

					// hook up the notification so we can be notified when any of
					// the appearance properties change
					//
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Update the collection in case this item moved between lists.
				//
				this.appearanceHolder.Collection = this.Appearances;

				// return the structure from the holder
				return this.appearanceHolder.Appearance;
			}

			set
			{
				// Assigns only when the holder is missing, holds nothing yet, or gets a different
				// appearance, which avoids needless change notifications.
				if (this.appearanceHolder == null || !this.appearanceHolder.HasAppearance || value != this.appearanceHolder.Appearance)
				{
					if ( this.appearanceHolder == null )
					{
						this.appearanceHolder = new AppearanceHolder();

						// hook up the notification so we can be notified when any of
						// the appearance properties change
						//
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					// Update the collection in case this item moved between lists.
					//
					this.appearanceHolder.Collection = this.Appearances;
					
					// set the appearance that we are holding
					this.appearanceHolder.Appearance = value;
				}
			}
		}

		/// <summary>
		/// Indicates whether the appearance property has been set.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasAppearance
		{
			get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// For internal use to determine if the contents has been modified Call Reset<Prop> to restore the default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public  bool ShouldSerializeAppearance()
		{
			return HasAppearance && this.appearanceHolder.ShouldSerialize();	
		}

		/// <summary>
		/// Resets the appearance to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			if ( this.HasAppearance )
				this.appearanceHolder.Reset();
		}

		/// <summary>
		/// Returns or sets an object that controls the formatting of the menu item when it is checked.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraMenuItem_P_CheckedAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase CheckedAppearance
		{
			get
			{
				if ( this.checkedAppearanceHolder == null )
				{
					this.checkedAppearanceHolder = new AppearanceHolder();

					// hook up the notification so we can be notified when any of
					// the appearance properties change
					//
					this.checkedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Update the collection in case this item moved between lists.
				//
				this.checkedAppearanceHolder.Collection = this.Appearances;

				// return the structure from the holder
				return this.checkedAppearanceHolder.Appearance;
			}

			set
			{
				if (this.checkedAppearanceHolder == null || !this.checkedAppearanceHolder.HasAppearance || value != this.checkedAppearanceHolder.Appearance)
				{
					if ( this.checkedAppearanceHolder == null )
					{
						this.checkedAppearanceHolder = new AppearanceHolder();

						// hook up the notification so we can be notified when any of
						// the appearance properties change
						//
						this.checkedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					// Update the collection in case this item moved between lists.
					//
					this.checkedAppearanceHolder.Collection = this.Appearances;
					
					// set the appearance that we are holding
					this.checkedAppearanceHolder.Appearance = value;
				}
			}
		}

		/// <summary>
		/// Indicates whether the appearance property has been set.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasCheckedAppearance
		{
			get { return null != this.checkedAppearanceHolder && this.checkedAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// For internal use to determine if the contents has been modified Call Reset<Prop> to restore the default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public  bool ShouldSerializeCheckedAppearance()
		{
			return HasCheckedAppearance && this.checkedAppearanceHolder.ShouldSerialize();	
		}

		/// <summary>
		/// Resets the selected text appearance to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCheckedAppearance()
		{
			if ( this.HasCheckedAppearance )
				this.checkedAppearanceHolder.Reset();
		}

		/// <summary>
		/// Returns the collection of appearances that are contained by the menu.
		/// </summary>
		protected AppearancesCollection Appearances 
		{
			get
			{
				UltraContextMenuManager menu =  this.GetUltraContextMenu();

				if ( null != menu )
					return menu.Appearances;

				return null;
			}
		}

		/// <summary>
		/// Returns or sets an object that controls the formatting of the menu item when it is selected.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraMenuItem_P_SelectedAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase SelectedAppearance
		{
			get
			{
				if ( this.selectedAppearanceHolder == null )
				{
					this.selectedAppearanceHolder = new AppearanceHolder();

					// hook up the notification so we can be notified when any of
					// the appearance properties change
					//
					this.selectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Update the collection in case this item moved between lists.
				//
				this.selectedAppearanceHolder.Collection = this.Appearances;

				// return the structure from the holder
				return this.selectedAppearanceHolder.Appearance;
			}

			set
			{
				if (this.selectedAppearanceHolder == null || !this.selectedAppearanceHolder.HasAppearance || value != this.selectedAppearanceHolder.Appearance)
				{
					if ( this.selectedAppearanceHolder == null )
					{
						this.selectedAppearanceHolder = new AppearanceHolder();

						// hook up the notification so we can be notified when any of
						// the appearance properties change
						//
						this.selectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					// Update the collection in case this item moved between lists.
					//
					this.selectedAppearanceHolder.Collection = this.Appearances;
					
					// set the appearance that we are holding
					this.selectedAppearanceHolder.Appearance = value;
				}
			}
		}

		/// <summary>
		/// Indicates whether the appearance property has been set.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasSelectedAppearance
		{
			get { return null != this.selectedAppearanceHolder && this.selectedAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// For internal use to determine if the contents has been modified Call Reset<Prop> to restore the default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public  bool ShouldSerializeSelectedAppearance()
		{
			return HasSelectedAppearance && this.selectedAppearanceHolder.ShouldSerialize();	
		}

		/// <summary>
		/// Resets the selected appearance to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSelectedAppearance()
		{
			if ( this.HasSelectedAppearance )
				this.selectedAppearanceHolder.Reset();
		}

		/// <summary>
		/// Resolves the appearance for the item.
		/// </summary>
		public void ResolveAppearance( bool isSelected, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Merge order sets precedence: selected, then default-item, then checked, then the
			// item's own appearance, then the menu's item appearance, then the menu's primary
			// appearance. MergeData clears each flag it fills, so whichever source sets a property
			// first wins.
			UltraContextMenuManager menu =  this.GetUltraContextMenu();

			if (isSelected)
			{
				if ( this.HasSelectedAppearance )
					this.SelectedAppearance.MergeData( ref appearance, ref requestedProps );

				if ( menu != null && menu.HasSelectedAppearance )
					menu.SelectedAppearance.MergeData( ref appearance, ref requestedProps );

				// The highlight colors are applied only when neither the item nor the menu
				// supplied a selected BackColor; the bit is then cleared so the later non-selected
				// appearances cannot replace it.
				if ( !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && 
					0 != ( (Int64)requestedProps & (Int64)AppearancePropFlags.BackColor ) )
				{
					appearance.BackColor = SystemColors.Highlight;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if ( !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) && 
					0 != ( (Int64)requestedProps & (Int64)AppearancePropFlags.ForeColor ) )
				{
					appearance.ForeColor = SystemColors.HighlightText;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
			}

			// A default item is bolded unless an earlier merge already set FontDataBold.
			if ( this.DefaultItem )
			{
				if ( menu != null && menu.HasDefaultItemAppearance )
					menu.DefaultItemAppearance.MergeData( ref appearance, ref requestedProps );

				if ( !appearance.HasPropertyBeenSet(AppearancePropFlags.FontBold) && 
					0 != ( (Int64)requestedProps & (Int64)AppearancePropFlags.FontBold ) )
				{
					appearance.FontData.Bold = DefaultableBoolean.True;
					requestedProps &= ~AppearancePropFlags.FontBold;
				}
			}

			if ( this.Checked )
			{
				if ( this.HasCheckedAppearance )
					this.CheckedAppearance.MergeData( ref appearance, ref requestedProps );

				if ( menu != null && menu.HasCheckedAppearance )
					menu.CheckedAppearance.MergeData( ref appearance, ref requestedProps );
			}

			// merge the appearance
			if ( this.HasAppearance )
				this.Appearance.MergeData( ref appearance, ref requestedProps );

			// then the item specific
			if ( menu != null && menu.HasItemAppearance )
				menu.ItemAppearance.MergeData( ref appearance, ref requestedProps );

			// and then the primary
			if ( menu != null && menu.HasAppearance )
				menu.Appearance.MergeData( ref appearance, ref requestedProps );

			// Resolve the properties accordingly since we don't otherwise
			// resolve alignment.
			//
			if ( !appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign) && 
				0 != ( (Int64)requestedProps & (Int64)AppearancePropFlags.TextHAlign ) )
			{
				appearance.TextHAlign = HAlign.Left;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if ( !appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign) && 
				0 != ( (Int64)requestedProps & (Int64)AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			if ( !appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign) && 
				0 != ( (Int64)requestedProps & (Int64)AppearancePropFlags.ImageHAlign ) )
			{
				appearance.ImageHAlign = HAlign.Left;
				requestedProps &= ~AppearancePropFlags.ImageHAlign;
			}

			if ( !appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign) && 
				0 != ( (Int64)requestedProps & (Int64)AppearancePropFlags.ImageVAlign ) )
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.ImageVAlign;
			}

			if ( !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) && 
				0 != ( (Int64)requestedProps & (Int64)AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = SystemColors.MenuText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ( !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColorDisabled) && 
				0 != ( (Int64)requestedProps & (Int64)AppearancePropFlags.ForeColorDisabled ) )
			{
				appearance.ForeColorDisabled = SystemColors.GrayText;
				requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
			}
		}

		/// <summary>
		/// Returns the handler for notifications when the properties for this object 
		/// may have been changed.
		/// </summary>
		protected Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( this.subObjectPropChangeHandler == null )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChange);

				return this.subObjectPropChangeHandler;
			}
		}
		#endregion Appearance

		#region Items
		/// <summary>
		/// Returns a collection of child menu items
		/// </summary>
		[Browsable(true)]
		[ListBindable(false)]
		[Editor("Infragistics.Win.UltraWinDock.Menus.Design.UltraMenuItemCollectionEditor, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_UltraMenuItem_P_System.Windows.Forms.Menu.MenuItemCollection")]
		[LocalizedCategory("LC_Collections")]
		public new System.Windows.Forms.Menu.MenuItemCollection MenuItems
		{
			get
			{
				return base.MenuItems;
			}
		}
		#endregion // Items 

		#region Menu style related

		#region Style

		/// <summary>
		/// Returns the style of the item.
		/// </summary>
		protected MenuStyle Style 
		{
			get
			{
				UltraContextMenuManager menu = GetUltraContextMenu();
				
				if ( null != menu )
					return menu.Style;

				// Without a managing context menu the item falls back to the OfficeXP style.
				return MenuStyle.OfficeXP;
			}
		}
		#endregion // Style

		#region SeparatorSize

		/// <summary>
		/// Returns the size of a separator
		/// </summary>
		protected virtual Size SeparatorSize 
		{
			get 
			{
				switch (this.Style) 
				{
					case MenuStyle.OfficeXP:
						return new Size(2, 3);
					case MenuStyle.Office2000:
						return new Size(2, 10);
					default:
					case MenuStyle.StandardMenu:
						return new Size(2, 8);
				}
			}
		}
		#endregion // SeparatorSize

		#region IsSeparator

		/// <summary>
		/// Returns true if the menu item is a separator.
		/// </summary>
		protected bool IsSeparator
		{
			get 
			{
				// Only text that is exactly "-" counts as a separator.
				return this.Text == "-";
			}
		}

		#endregion // IsSeparator

		#region IsRightToLeft

		/// <summary>
		/// Returns true if the menu item is right-to-left.
		/// </summary>
		protected bool IsRightToLeft 
		{
			get 
			{
				ContextMenu menu = this.GetContextMenu();

				if (menu != null) 
				{
					// A containing context menu decides right-to-left even when a main menu also
					// exists.
					if (menu.RightToLeft == RightToLeft.Yes) 
						return true;
					else 
						return false;
				}

				MainMenu mainMenu = this.GetMainMenu();

				if (mainMenu != null && mainMenu.RightToLeft == RightToLeft.Yes) 
					return true;
				else 
					return false;
			}
		}
		#endregion // IsRightToLeft

		#region DrawMenuItem

		/// <summary>
		/// Returns true if we should draw the item of false if we shouldn't.
		/// </summary>
		protected virtual bool DrawMenuItem
		{
			get
			{
				return true;
			}
		}
		#endregion // DrawMenuItem

		#region RequiresArrowArea

		/// <summary>
		/// Indicates whether there is an area reserved for the drop down arrow
		/// </summary>
		protected bool RequiresArrowArea
		{
			get
			{
				return this.MenuItems.Count > 0;
			}
		}
		#endregion // RequiresArrowArea

		#region ArrowAreaWidth

		/// <summary>
		/// Returns the width of the area reserved for the arrow
		/// </summary>
		protected int ArrowAreaWidth
		{
			get 
			{
				if ( !this.RequiresArrowArea )
					return 0;
				return 16;
			}
		}
		#endregion // ArrowAreaWidth

		#region PreTextSpace

		/// <summary>
		/// Returns the space to be left before drawing the menu item text 
		/// </summary>
		protected virtual int PreTextSpace
		{
			get 
			{
				return 8;
			}
		}
		#endregion // PreTextSpace

		#region ShortcutString

		/// <summary>
		/// Returns the string reprepsenting the shortcut.
		/// </summary>
		protected virtual string ShortcutString 
		{
			get 
			{
				return Infragistics.Win.Utilities.GetLocalizedShortcutString( this.Shortcut );
			}
		}
		#endregion // ShortcutString

		#region ShowShortcutResolved

		/// <summary>
		/// Returns true if we should show shortcuts.
		/// </summary>
		protected virtual bool ShowShortcutResolved 
		{
			get 
			{
				UltraContextMenuManager menu =  this.GetUltraContextMenu();

				// The menu-wide ShowShortcuts switch overrides the item's own ShowShortcut
				// setting.
				if ( menu != null && !menu.ShowShortcuts )
					return false;

				return this.ShowShortcut && this.Shortcut != Shortcut.None;
			}
		}
		#endregion // ShowShortcutResolved
		#endregion // Menu style related

		#region Utility (Misc)

		/// <summary>
		/// Returns the UltraContextMenu with which this item is affiliated
		/// </summary>
		/// <returns></returns>
		protected UltraContextMenuManager GetUltraContextMenu()
		{
			// Returns null for any context menu that is not one of this library's, so callers must
			// handle a null manager.
			Menus.UltraContextMenuManager.UltraContextMenu menu = this.GetContextMenu() as Menus.UltraContextMenuManager.UltraContextMenu;

			if ( null == menu )
				return null;

			return menu.Owner;
		}

		#region IsBottomItem

		/// <summary>
		/// Checks the parent of the mneu item to see if there are any menu items after the one we're drawing.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		protected bool IsBottomItem( int index ) 
		{
			if (this.Parent == null) 
				return false;
			else 
			{
				// An index at or past the last item counts as the bottom item, so no read past the
				// end of the collection happens.
				if ( this.Parent.MenuItems.Count - 1 <= index )
					return true;
				
				MenuItem menuItem = this.Parent.MenuItems[ index + 1 ];
				
				// when a separator is directly after the menuitem - the item is a bottomitem
				if (menuItem.Text == "-")
					return true;
				
				if ( menuItem.BarBreak || menuItem.Break )
					return true;
				
				return false;
			}
		}
		#endregion // IsBottomItem

		#region GetStringFormat

		/// <summary>
		/// Returns the StringFormat to use.
		/// </summary>
		/// <param Name="selected">true if the item is selected</param>
		/// <returns></returns>
		protected StringFormat GetStringFormat( bool selected )
		{
			bool rtl = this.IsRightToLeft;

			// NoWrap keeps each label on one line, so measured height matches a single text line.
			StringFormat format = new StringFormat( StringFormatFlags.FitBlackBox | StringFormatFlags.NoWrap );

			if ( rtl )
				format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;

			format.HotkeyPrefix = HotkeyPrefix.Show;

			// merge the appearance to use
			AppearanceData ad = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign | AppearancePropFlags.TextTrimming;
			this.ResolveAppearance( selected, ref ad, ref flags );

			switch( ad.TextTrimming )
			{
				default:
				case TextTrimming.None:
				{
					// do nothing
					break;
				}
				case TextTrimming.Character:
				{
					format.Trimming = StringTrimming.Character;
					break;
				}
				case TextTrimming.EllipsisCharacter:
				{
					format.Trimming = StringTrimming.EllipsisCharacter;
					break;
				}
				case TextTrimming.EllipsisPath:
				{
					format.Trimming = StringTrimming.EllipsisPath;
					break;
				}
				case TextTrimming.EllipsisWord:
				{
					format.Trimming = StringTrimming.EllipsisWord;
					break;
				}
				case TextTrimming.Word:
				{
					format.Trimming = StringTrimming.Word;
					break;
				}
			}

			switch( ad.TextHAlign )
			{
				case HAlign.Left:
				{
					if ( rtl )
						format.Alignment = StringAlignment.Far;
					else
						format.Alignment = StringAlignment.Near;

					break;
				}

				case HAlign.Center:
				{
					format.Alignment = StringAlignment.Center;
					break;
				}

				case HAlign.Right:
				{
					if ( rtl )
						format.Alignment = StringAlignment.Near;
					else
						format.Alignment = StringAlignment.Far;

					break;
				}
			}

			switch( ad.TextVAlign )
			{
				case VAlign.Top:
				{
					format.LineAlignment = StringAlignment.Near;
					break;
				}
				case VAlign.Bottom:
				{
					format.LineAlignment = StringAlignment.Far;
					break;
				}
				default:
				case VAlign.Middle:
				{
					format.LineAlignment = StringAlignment.Center;
					break;
				}
				
			}

			return format;
		}
		#endregion // GetStringFormat

		#region GetImageSize
		/// <summary>
		/// Returns the size of the image
		/// </summary>
		protected Size GetImageSize( )
		{
			// when drawing the image, use its size but
			// make sure it doesn't exceed the maximum
			// image size
			//
			UltraContextMenuManager menu = GetUltraContextMenu();
			if (menu != null)
				return menu.ImageSize;
			return UltraContextMenuManager.ImageSizeDefault;
		}
		#endregion // GetImageSize
		#endregion // Utility (Misc)

		#region Notifications

		/// <summary>
		/// Notification that a sub-obect has had one of its properties changed.
		/// </summary>
		/// <param name="propChangeInfo">PropertyChangeInfo object that describes the change</param>
		protected virtual void OnSubObjectPropChange(PropChangeInfo propChangeInfo)
		{
			// we need to trigger specifically on certain properties.
			PropChangeInfo trigger = propChangeInfo.FindTrigger(null);

			// Only ForeColor, Image and font changes mark the item size dirty, since only these
			// affect the measured size.
			if (trigger.PropId is AppearancePropIds)
			{
				AppearancePropIds id = (AppearancePropIds)trigger.PropId;

				if ( id == AppearancePropIds.ForeColor ||
						id == AppearancePropIds.Image )
				{
					this.DirtyMenuItemSize();
				}
			}
			else if ( trigger.PropId is FontDataPropIds )
			{
				this.DirtyMenuItemSize();
			}
		}

		/// <summary>
		/// Notification that a sub-object has had one of its properties changed.
		/// </summary>
		protected virtual void NotifyPropChange()
		{
			this.DirtyMenuItemSize();
		}

		/// <summary>
		/// Cause the menu item to be resized.
		/// </summary>
		protected virtual void DirtyMenuItemSize()
		{
			Menus.UltraContextMenuManager menu =  this.GetUltraContextMenu();

			if ( menu != null )
				menu.DirtyMenuItemSize();
		}

		#endregion // Notifications

		#region Private/Internal

		private static bool HasVisibleChildren(Menu menu) {
			foreach (MenuItem defaultItem in menu.MenuItems) {
				if (defaultItem.Visible)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Reuses an existing pen by changing its color and width, so each drawing pass disposes at
		/// most one pen.
		/// </summary>
		private Pen CreatePen(Pen oldPen, Color color, float width) {
			if (oldPen == null)
				return Infragistics.Win.Utilities.CreatePen(color, width);
			oldPen.Color = Infragistics.Win.Utilities.GetNonSystemColor(color);
			oldPen.Width = width;
			return oldPen;
		}

		private static void FillRect(Graphics g, Rectangle rect, Color color) {
			Brush br = Infragistics.Win.Utilities.CreateSolidBrush(color);
			g.FillRectangle(br, rect);
			br.Dispose();
		}

		private void DrawDisabledImage(System.Drawing.Graphics g, System.Drawing.Image img, 
			System.Drawing.Point destination, Size imgSize )
		{
			if ( img == null || g == null ) return;
			Image lImg = img;
			Image tmpImg = null;
			Graphics tmpGraphic = null;
			try
			{
				if (lImg.Size != imgSize)
				{
					// Scales an image of another size onto a temporary bitmap first, because
					// ControlPaint.DrawImageDisabled draws at the image's own size.
					tmpImg = new Bitmap(imgSize.Width, imgSize.Height, g);
					tmpGraphic = Graphics.FromImage(tmpImg);
					tmpGraphic.DrawImage(lImg, 0, 0, imgSize.Width, imgSize.Height);
					lImg = tmpImg;
				}
				ControlPaint.DrawImageDisabled(g, lImg, destination.X, destination.Y, Color.Transparent);
			}
			finally
			{
				if (tmpImg != null)
					tmpImg.Dispose();
				if (tmpGraphic != null)
					tmpGraphic.Dispose();
			}
		}

		#region GetImageAreaSize
		/// <summary>
		/// Returns the size of the area reserved for an image.
		/// </summary>
		protected virtual Size GetImageAreaSize() 
		{
			// In the OfficeXP style the area is the image plus 7 pixels wide and 4 high; for
			// example, a 16x16 image gives a 23x20 area. Office2000 adds 3 pixels each way, and
			// other styles add nothing.
			Size size = GetImageSize();

			// the image area is the size of the image plus padding
			switch (this.Style) 
			{
				case MenuStyle.Office2000:
					size += new System.Drawing.Size(2,2);
					size += new System.Drawing.Size(1,1);
					break;
				case MenuStyle.OfficeXP:
					size += new System.Drawing.Size(2,2);
					size += new System.Drawing.Size(2,2);
					size.Width += 3;
					break;
			}
			return size;
		}
		#endregion // GetImageAreaSize

		#region DrawMenuGlyph
		/// <summary>
		/// Draws a menuglpyh gradient border
		/// </summary>
		protected void DrawMenuGlyph(Graphics g, System.Drawing.Rectangle rect, MenuGlyph glyph, System.Drawing.Color foreColor) {

			Size size = rect.Size;

			// we need to draw the image at image size.
			Bitmap tempImageMask = null;
			Graphics graphics1 = null;
			Graphics graphics2 = null;
			Bitmap tempImage = null;
			ImageAttributes imageAttr = null;

			try 
			{
				// create a new bitmap for the actual dimensions.
				tempImageMask = new Bitmap(rect.Width, rect.Height, g);

				// create a graphics to the new mask bitmap.
				graphics1 = Graphics.FromImage(tempImageMask);
		
				// create a new image attributes instance
				//
				System.Drawing.Rectangle rect2 = new System.Drawing.Rectangle(0, 0, rect.Width, rect.Height);
				ControlPaint.DrawMenuGlyph(graphics1, rect2, glyph);

				tempImage = new Bitmap(rect.Width, rect.Height, g);
				graphics2 = Graphics.FromImage(tempImage);
				imageAttr = new ImageAttributes();

				// create a color map for the highlight color used to outline the border
				ColorMap blackToFore = new ColorMap();
				blackToFore.OldColor = Color.Black;
				blackToFore.NewColor = foreColor;

				// create a color map for outlining.
				ColorMap whiteToGrey = new ColorMap();
				whiteToGrey.OldColor = Color.White;
				whiteToGrey.NewColor = Color.Transparent;

				// set the color map into the color attributes
				imageAttr.SetRemapTable(new ColorMap[] {blackToFore, whiteToGrey});

				// draw the disabled portion of the image into the 
				// temporary image.
				graphics2.DrawImage(tempImageMask, rect2, 0, 0, rect.Width, rect.Height, GraphicsUnit.Pixel, imageAttr);

				// Shifts the finished glyph one pixel right for visual centering in the check box.
				rect.X += 1;

				g.DrawImageUnscaled( tempImage, rect );
			}
			finally 
			{
				if ( tempImage != null )
					tempImage.Dispose();

				if (graphics2 != null)
					graphics2.Dispose();

				if ( imageAttr != null )
					imageAttr.Dispose();

				if ( tempImageMask != null )
					tempImageMask.Dispose();

				if ( graphics1 != null )
					graphics1.Dispose();
			}
		}
		#endregion // DrawMenuGlyph

		#region DrawXPItem
		/// <summary>
		/// Draw an individual menu item in the OfficeXP style
		/// </summary>
		protected void DrawXPItem(DrawItemEventArgs e, bool isBottomItem) {
			Rectangle bounds = e.Bounds;	// We'll modify crect, and use the original bounds to draw the shortcut and text
			bool isSeparator = this.IsSeparator;

			// draw menu background
			bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
			UltraContextMenuManager menu = this.GetUltraContextMenu();
			// Disabled items lose their highlight only when the menu explicitly turns that
			// highlight off.
			if ( !this.Enabled && menu != null && menu.HighlightDisableItemsResolved == DefaultableBoolean.False ) 
			{
				selected = false;
			}

			FillRect(e.Graphics, bounds, SystemColors.Window);

			// Shrinks by one pixel so DrawRectangle, which draws on the far edges, stays inside
			// the item bounds. Items that are not last in their group lose another pixel, matching
			// the extra pixel of height GetXPItemSize adds for them.
			bounds.Size -= new Size(1, 1);
			if (!isBottomItem)
			{
				bounds.Height -= 1;
			}

			// Draw image/check

			Size imageSize = GetImageSize();
			Size imageArea = GetImageAreaSize();
			// The image area spans the full item height so the icon column forms an unbroken strip
			// down the menu.
			imageArea.Height = e.Bounds.Height;
			Pen linePen = null;
			// fill in the image area.
			FillRect(e.Graphics, new Rectangle(bounds.Location, imageArea), Infragistics.Shared.XPItemColor.MenuIconArea);

			// resize the client rec to our inner area.
			bounds.Width -= 2;
			bounds.X += 1;

			// draw the hot-track stuff
			if (!isSeparator & selected)
			{
				FillRect(e.Graphics, bounds, XPItemColor.HighlightMouseOver);
				linePen = CreatePen(linePen, Infragistics.Shared.XPItemColor.HighlightBorder, 1.0f);
				e.Graphics.DrawRectangle(linePen, bounds);
			}

			if (isSeparator) // Draw separators differently
			{
				// we know that the separators height is 3, so I've kind of hardcoded a h of 1 to make it fit the pre-XP style	
				int margin = 8 + imageArea.Width; // make it fit the pre-XP style	
				bounds.X += margin;
				bounds.Width -= margin;
				bounds.Y += 1;

				Point start = bounds.Location;
				Point end = start; end.X += bounds.Width;
				linePen = CreatePen(linePen, XPItemColor.ToolSeparator, 1.0f);
				e.Graphics.DrawLine(linePen, start, end);
			}
			else 
			{
				AppearanceData appearance = new AppearanceData();
				// request every appearance property
				AppearancePropFlags requestedProperties = unchecked((AppearancePropFlags)((1L << 37) - 1));
				this.ResolveAppearance(false, ref appearance, ref requestedProperties);

				// checkmark and borders
				if (this.Checked)
				{
					Rectangle fillRect = new Rectangle(bounds.X + 1, bounds.Y + 1, imageSize.Width + 3, imageSize.Height + 3);
					if (selected)
						FillRect(e.Graphics, fillRect, XPItemColor.HighlightMouseDown);

					linePen = CreatePen(linePen, XPItemColor.HighlightBorder, 1.0f);
					e.Graphics.DrawRectangle(linePen, fillRect);
				}

				// image
				bounds.Inflate(-1, -1);
				Image img = appearance.Image as Image;
				if (img != null)
				{
					Image tempImg = img;
					Image newImg = null;
					try
					{
						// Clones bitmaps so that MakeTransparent changes a private copy and not
						// the image held by the appearance; the finally block disposes only the
						// clone.
						if (tempImg is Bitmap)
							tempImg = newImg = tempImg.Clone() as Image;
						if (newImg is Bitmap)
							(newImg as Bitmap).MakeTransparent();

						if (selected)
						{
							// When selected, draws a disabled copy offset by (3,3) under the
							// normal image at (1,1), which gives the raised shadow look.
							DrawDisabledImage(e.Graphics, tempImg, new System.Drawing.Point(bounds.X + 3, bounds.Y + 3), imageSize);
							e.Graphics.DrawImage(tempImg, bounds.X + 1, bounds.Y + 1, imageSize.Width, imageSize.Height);
						}
						else if (this.Enabled)
							e.Graphics.DrawImage(tempImg,
								bounds.X + 2, bounds.Y + 2, imageSize.Width, imageSize.Height);
						else
							DrawDisabledImage(e.Graphics, tempImg, new System.Drawing.Point(bounds.X + 2, bounds.Y + 2), imageSize);
					}
					finally
					{
						if (newImg != null)
							newImg.Dispose();

					}
				}
				else if (this.Checked)
				{
					MenuGlyph glyph = this.RadioCheck ? MenuGlyph.Bullet : MenuGlyph.Checkmark;

					DrawMenuGlyph(e.Graphics, new System.Drawing.Rectangle(bounds.X + 2, bounds.Y + 2, imageSize.Width, imageSize.Height), glyph, appearance.GetForeColor(this.Enabled));
				}
				StringFormat format = GetStringFormat(selected);
				Font font = SystemInformation.MenuFont;
				Font appFont = appearance.CreateFont(font);
				if (appFont != null)
					font = appFont;

				bounds.Width -= (imageArea.Width);
				bounds.X += (imageArea.Width);
				bounds.Width -= (ArrowAreaWidth);

				Color textColor = this.Enabled ? SystemColors.WindowText : SystemColors.GrayText;
				SolidBrush textBrush = Infragistics.Win.Utilities.CreateSolidBrush(textColor);

				// label
				bool showShortcut = ShowShortcutResolved;
				// The label is aligned to the leading edge and the shortcut to the trailing edge,
				// swapped for right-to-left. This replaces the alignment chosen in
				// GetStringFormat.
				if (showShortcut && this.IsRightToLeft)
					format.Alignment = StringAlignment.Far;
				else
					format.Alignment = StringAlignment.Near;

				DrawUtility.DrawString(e.Graphics, this.Text, font, textBrush, (RectangleF)bounds, format);

				// shortcut (if required)
				if (showShortcut)
				{
					string shortcut = ShortcutString;
					if (this.IsRightToLeft)
						format.Alignment = StringAlignment.Near;
					else
						format.Alignment = StringAlignment.Far;

					DrawUtility.DrawString(e.Graphics, shortcut, font, textBrush, (RectangleF)bounds, format);
				}

				// The created font and brush are disposed here; the system menu font is not,
				// because it was never replaced when appFont is null.
				if (appFont != null)
					appFont.Dispose();

				textBrush.Dispose();
				format.Dispose();
			}
			if (linePen != null)
				linePen.Dispose();
		}
		#endregion // DrawXPItem

		#region GetXPItemSize
		/// <summary>
		/// Get the size of an XP menu item.
		/// </summary>
		protected System.Drawing.Size GetXPItemSize(MeasureItemEventArgs e, bool isBottomItem) 
		{
			if (this.IsSeparator)
				return this.SeparatorSize;

			Size imageArea = GetImageAreaSize();
			
			Font defaultFont = SystemInformation.MenuFont;
			AppearanceData appearance = new AppearanceData();
			// Requests a fixed subset of appearance flags for measuring; the font used here must
			// match the one used when drawing or the measured width will not fit the drawn text.
			AppearancePropFlags flags = (AppearancePropFlags)0x3E00008L;
			this.ResolveAppearance( false, ref appearance, ref flags );
			Font appFont = appearance.CreateFont( defaultFont );

			if ( appFont != null )
				defaultFont = appFont;

			StringFormat format = GetStringFormat(false);

			Size strSize = Size.Ceiling(DrawUtility.MeasureString(e.Graphics, this.Text, defaultFont, new PointF(0, 0), format));

			if (this.ShowShortcutResolved) 
			{
				// Get the size of the text we'll spit out for the shortcut
				string shortcut = this.ShortcutString;
				Size shortcutStrSize = Size.Ceiling(DrawUtility.MeasureString(e.Graphics, shortcut, defaultFont, new PointF(0,0), format));

				// Increase the preferred width of the menu item so that it can fit the text
				strSize.Width += shortcutStrSize.Width + 3;
				strSize.Height = Math.Max(strSize.Height ,  shortcutStrSize.Height);
			}

			// Width is image area + PreTextSpace + text (and, when shown, shortcut + 3) + arrow
			// area. Two pixels are added for the border and two more on the right. For example, a
			// 23-wide image area, 8, 60 text and a 16 arrow give 107 + 2 + 2 = 111.
			int width = imageArea.Width + this.PreTextSpace + strSize.Width + ArrowAreaWidth;
			int height = Math.Max(imageArea.Height,  strSize.Height);

			Size size = new Size(width, height);
			size += new Size(2, 2);

			// Add an extra pixel on the right side as well - just for XP
			size.Width += 2;

			// Add a pixel of height for items that are not at the bottom of a group
			if (!isBottomItem)
				size.Height += 1;

			if (format != null)
				format.Dispose();

			if ( appFont != null )
				appFont.Dispose();

			return size;
		}
		#endregion // GetXPItemSize

		#endregion // Private/Internal
	}
}
