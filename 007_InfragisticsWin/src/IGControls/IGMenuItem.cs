/*
 * Measures and paints a WinForms menu item in one of several visual styles, so that each item's
 * drawn content fits the size it reported. The style comes from the owning IGContextMenu, or is
 * Standard when there is none. OnMeasureItem goes through GetItemSize to a per-style measuring
 * method, and OnDrawItem goes through DrawMenuItem to a per-style drawing method. Each measure and
 * draw pair must agree on the pixel budget for the image column, pre-text gap, caption, shortcut,
 * submenu arrow and border. Shared helpers resolve image and padding sizes, right-to-left layout,
 * shortcut visibility, string formats and color tables, and the context menu also supplies zoom,
 * touch, image list and appearance settings that both passes read.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Security.Permissions;
using System.Windows.Forms;


using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.IGControls
{
	/// <summary>
	/// An IGMenuItem can be captions or actual commands to an
	/// <see cref="IGContextMenu"/>. Captions are just menu items that contain menu items. 
	/// Commands are menu items that do not contain any menu items and actually do something
	/// like open a window or perform an action.
	/// </summary>
	[ToolboxItem( false )]
	public class IGMenuItem : System.Windows.Forms.MenuItem
	{
		/// <summary>
		/// Holds whatever the Image property was set to: either an Image that is drawn directly, or
		/// another value that GetImage later resolves through the owning IGContextMenu's ImageList.
		/// It stays null when nothing is assigned, and the draw methods then fall back to a check
		/// glyph for checked items.
		/// </summary>
		private object image = null;

		/// <summary>
		/// Default constructor for the IGMenuItem.
		/// </summary>
		public IGMenuItem() : base()
		{
		}

		/// <summary>
		/// Use this constructor to create a new instance
		/// of the MenuItem class with the specified
		/// <see cref="MenuItem.MergeType"/>
		/// <see cref="MenuItem.MergeOrder"/>
		/// <see cref="MenuItem.Shortcut"/>
		/// <see cref="MenuItem.Text"/> 
		/// <see cref="MenuItem.OnClick"/>
		/// <see cref="MenuItem.OnPopup"/>
		/// <see cref="MenuItem.OnSelect"/>
		/// <see cref="MenuItem.MenuItems"/>
		/// </summary>
		/// <param name="mergeType"></param>
		/// <param name="mergeOrder"></param>
		/// <param name="shortcut"></param>
		/// <param name="text"></param>
		/// <param name="onClick"></param>
		/// <param name="onPopup"></param>
		/// <param name="onSelect"></param>
		/// <param name="items"></param>
		public IGMenuItem(System.Windows.Forms.MenuMerge mergeType, int mergeOrder, System.Windows.Forms.Shortcut shortcut, string text, System.EventHandler onClick, System.EventHandler onPopup, System.EventHandler onSelect, System.Windows.Forms.MenuItem[] items) : base( mergeType, mergeOrder, shortcut, text, onClick, onPopup, onSelect, items )
		{
		}

		/// <summary>
		/// Use this constructor to create a new instance
		/// of the MenuItem class with the specified 
		/// <see cref="MenuItem.Text"/>.
		/// </summary>
		/// <param name="text"></param>
		public IGMenuItem(string text) : base ( text )
		{
		}

		/// <summary>
		/// Use this constructor to create a new instance
		/// of the MenuItem class with the specified
		/// <see cref="MenuItem.Text"/> and an event handler
		/// <see cref="MenuItem.OnClick"/>.
		/// </summary>
		/// <param name="text"></param>
		/// <param name="onClick"></param>
		public IGMenuItem(string text, EventHandler onClick) : base( text, onClick )
		{
		}

		/// <summary>
		/// Use this constructor to create a new instance
		/// of the MenuItem class with the specified
		/// <see cref="MenuItem.Text"/>, event handler
		/// <see cref="MenuItem.OnClick"/> and 
		/// <see cref="MenuItem.Shortcut"/>.
		/// </summary>
		/// <param name="text"></param>
		/// <param name="onClick"></param>
		/// <param name="shortcut"></param>
		public IGMenuItem(string text, EventHandler onClick, System.Windows.Forms.Shortcut shortcut) : base( text, onClick, shortcut )
		{
		}

		/// <summary>
		/// Use this constructor to create a new instance
		/// of the MenuItem class with the specified
		/// <see cref="MenuItem.Text"/> and
		/// <see cref="MenuItem.MenuItems"/>.
		/// </summary>
		/// <param name="text"></param>
		/// <param name="items"></param>
		public IGMenuItem(string text, System.Windows.Forms.MenuItem[] items) : base( text, items )
		{
		}

		/// <summary>
		/// Gets the style resolved. Returns Standard if is MenuItem owner is not an IGContextMenu.
		/// </summary>
		protected MenuStyle StyleResolved
		{
			// Asks the owning context menu on every read, so a change to the menu's style applies
			// at the next measure or draw. Items under a plain ContextMenu resolve to Standard,
			// and so do items whose GetContextMenu finds no context menu, such as items of a
			// MainMenu.
			get
			{
				IGContextMenu menu = this.GetContextMenu() as IGContextMenu;
				if ( menu == null )
					return MenuStyle.Standard;
				return menu.StyleResolved;
			}
		}
		
		/// <summary>
		/// Gets the size of the separator area.
		/// </summary>
		protected virtual Size SeparatorSize
		{
			// Width is 2 for every style, so only the height varies. Office2003, VisualStudio2005,
			// Office2007 and VisualStudio2008 fall through to the Office2003 case and get a
			// 3-pixel row. Styles with no case here, such as ScenicRibbon, Office2010, Office2013
			// and WindowsVistaToolbar, reach default and share Standard's 8-pixel height.
			// GetItemSize returns this value before any touch or zoom step, so separator rows are
			// never scaled.
			get
			{	
				switch ( StyleResolved )
				{
					case MenuStyle.VisualStudio2008:

					case MenuStyle.Office2007:

					case MenuStyle.VisualStudio2005:

					case MenuStyle.Office2003: return new Size(2, 3);

					case MenuStyle.OfficeXP:   return new Size(2, 3);

					case MenuStyle.Office2000: return new Size(2, 10);

					case MenuStyle.OwnerStyled:	return new Size(2, 3);					

					default:
					case MenuStyle.Standard:   return new Size(2, 8);
				}
			}
		}


		#region IsSeparator
		/// <summary>
		/// Gets whether this menu item is a separator.
		/// </summary>
		protected bool IsSeparator
		{
			get
			{
				// An item whose text is exactly one hyphen is treated as a separator row.
				// IsBottomItem applies the same test to the next sibling, so both places must
				// change together.
				return this.Text == "-";
			}
		}

		#endregion //IsSeparator


		#region IsRightToLeft
		/// <summary>
		/// Gets whether the menu item is to painted right to left.
		/// </summary>
		protected bool IsRightToLeft
		{
			get
			{
				// When a context menu exists it decides the answer alone. Only its Yes value gives
				// true, so Inherit and No both give false, and the main menu is never consulted.
				ContextMenu menu = this.GetContextMenu();
				if ( menu != null )
				{
					if ( menu.RightToLeft == RightToLeft.Yes )
						return true;
					else
						return false;
				}

				// Reached only when the item has no context menu. The main menu is checked the
				// same way, and an item with neither owner is drawn left to right.
				MainMenu mainMenu = this.GetMainMenu();
				if ( mainMenu != null && mainMenu.RightToLeft == RightToLeft.Yes )
					return true;

				return false;
			}
		}

		#endregion //IsRightToLeft


		#region RequiresArrowArea
		/// <summary>
		/// Returns true if there submenus.
		/// </summary>
		protected bool RequiresArrowArea
		{
			get
			{
				// Every child item counts, whatever its Visible setting, so a caption whose
				// children are all hidden still reserves the arrow strip.
				return this.MenuItems.Count > 0;
			}
		}

		#endregion RequiresArrowArea


		#region ArrowAreaWidth
		/// <summary>
		/// Gets the width of the area for the sub-menu arrow.
		/// </summary>
		protected int ArrowAreaWidth
		{
			// Measure methods add this to the row width. In the left-to-right case, draw methods
			// subtract it from the text rectangle, so the submenu arrow has a free 16-pixel strip
			// at the right. Returning 0 for items without children keeps command rows from gaining
			// that strip.
			get
			{
					// no arrows needed if no submenu
				if ( RequiresArrowArea == false )
					// this has to be 0. It can't be adjusted bh borders
					return 0;
				else
					// any other size is totally arbitrary
					return 16;
			}
		}

		#endregion //ArrowAreaWidth


		#region PreTextSpace

		/// <summary>
		/// Gets the pre text space for the menu item.
		/// </summary>
		protected virtual int PreTextSpace
		{
			// The gap between the image column and the caption. Every measure method adds it to
			// the width, and draw methods use it to indent separator lines past the image column.
			// Example: an Office2003 row gets 8 pixels, an Office2000 row only 2, and OwnerStyled,
			// which has no case of its own, gets the default of 7.
			get
			{
				switch ( StyleResolved )
				{
					case MenuStyle.Standard:
					case MenuStyle.WindowsVistaToolbar:
						return 7;

					case MenuStyle.Office2000:
						return 2;

					case MenuStyle.OfficeXP:
					case MenuStyle.Office2003:
					case MenuStyle.VisualStudio2005:
					case MenuStyle.Office2007:
					case MenuStyle.VisualStudio2008:
					case MenuStyle.ScenicRibbon:
					case MenuStyle.Office2010:
					case MenuStyle.Office2013:
						return 8;
					default:
						return 7;
				}
			}
		}

		#endregion

		#region ShortcutString

		/// <summary>
		/// Gets the shortcut string.
		/// </summary>
		protected virtual string ShortcutString
		{
			get
			{
				// The display text is produced by Utilities.GetLocalizedShortcutString. The
				// measure methods size this exact string and DrawText paints it, so an override
				// must return the same text in both passes or the shortcut can overflow the row.
				return Utilities.GetLocalizedShortcutString( this.Shortcut );
			}
		}

		#endregion ShortcutString

		#region ShowShortcutResolved
		/// <summary>
		/// Returns true if the combination of <see cref="MenuItem.ShowShortcut"/>,
		/// the ShowShortcuts property of the parent context menu and the value of the
		/// <see cref="MenuItem.Shortcut"/> property combine to make the shortcut visible.
		/// </summary>
		protected virtual bool ShowShortcutResolved
		{
			get
			{
				// Turning off ShowShortcuts on an IGContextMenu hides every item's shortcut,
				// whatever the item's own flag says. Otherwise the item needs ShowShortcut set and
				// a Shortcut other than zero, which is Shortcut.None. For example, Ctrl+S with
				// ShowShortcut true is shown, while ShowShortcut true with no shortcut assigned is
				// not. Items outside an IGContextMenu skip the menu-level check.
				IGContextMenu ctxMenu = this.GetContextMenu() as IGContextMenu;
				
				if ( ctxMenu != null && !ctxMenu.ShowShortcuts )
					return false;

				return this.ShowShortcut && ( (uint)this.Shortcut != 0 );
			}
		}

		#endregion //ShowShortcutResolved


		#region MSColors

		internal MicrosoftColorTable MSColors
		{
			get
			{
				// Maps the resolved style to a shared color table, which is read by Draw2003Item,
				// Draw2008Item and DrawOwnerStyledItem. DrawMenuItem sends only styles that have a
				// table here to those methods, so their reads never meet the null case. Standard,
				// Office2000, OfficeXP and any other style get null, and their drawing paths use
				// SystemColors or XPItemColor instead.
				if ( StyleResolved == MenuStyle.Office2003 )
					return Office2003ColorTable.Colors;
				else if ( StyleResolved == MenuStyle.VisualStudio2005 )
					return VisualStudio2005ColorTable.Colors;
				else if ( StyleResolved == MenuStyle.Office2007 )
					return Office2007ColorTable.Colors;
				else if ( StyleResolved == MenuStyle.VisualStudio2008 )
					return VisualStudio2008ColorTable.Colors;
				else if ( StyleResolved == MenuStyle.ScenicRibbon )
					return ScenicRibbonColorTable.Colors;
				else if ( StyleResolved == MenuStyle.Office2010 )
					return Office2010ColorTable.Colors;
				else if ( StyleResolved == MenuStyle.Office2013 )
					return Office2013ColorTable.Colors;
				else if ( StyleResolved == MenuStyle.OwnerStyled )
					// the default for an OwnerStyled menu item is Office2013...
					return Office2013ColorTable.Colors;

				else
					// this value allows VS2005 native rendering colors
					return null;
			}
		}

		#endregion MSColors
		
		#region ThemesActive
		internal static bool ThemesActive
		{
			// All three XPThemes conditions must hold: themes are supported, a theme is active,
			// and application controls are themed. Draw2003Item checks this before it applies the
			// VisualStudio2005 blend to the image column, so on an unthemed system that column
			// gets a plain linear gradient.
			get { return XPThemes.ThemesSupported && XPThemes.IsThemeActive && XPThemes.AppControlsThemeThemed; }
		}
		#endregion //ThemesActive
		
        /// <summary>
        /// List of supported image types.
        /// It can be Color, Bitmap or an Integer (index in the ImageList)
        /// </summary>
        public object Image
        {
            // Returns the stored value unchanged. Resolving an index or other non-Image value
            // happens in GetImage at draw time, not here.
            get
            {
                return image;
            }
            // Stores the value with no check and no repaint, so a new image shows only when the
            // menu next draws the item.
            set
            {
                image = value;
            }
        }

		#region OnMeasureItem
		/// <summary>
		/// Overrides <see cref="Menu.OnMeasureItem"/>.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMeasureItem( MeasureItemEventArgs e )
		{
			// The base call raises the MeasureItem event first. The computed size then overwrites
			// anything a handler set, so the size from GetItemSize always wins. WinForms raises
			// this callback only for owner-drawn items.
			base.OnMeasureItem( e );

			Size size = this.GetItemSize( e );
			e.ItemHeight = size.Height;
			e.ItemWidth = size.Width;
		}

		#endregion //OnMeasureItem

		#region OnDrawItem
		/// <summary>
		/// Overrides <see cref="Menu.OnDrawItem"/>
		/// </summary>
		/// <param name="e"></param>
		protected override void OnDrawItem( DrawItemEventArgs e )
		{
			// The DrawItem event is raised through the base call before the custom painting, so
			// anything a handler paints is covered by DrawMenuItem, which fills the whole row.
			base.OnDrawItem( e );
            DrawMenuItem( e );		
		}
		#endregion OnDrawItem

		#region CloneMenu
		/// <summary>
		/// Overrides <see cref="Menu.CloneMenu"/>
		/// </summary>
		/// <returns></returns>
		public override MenuItem CloneMenu()
		{
			// Creates a fresh IGMenuItem and lets the MenuItem.CloneMenu(MenuItem) overload copy
			// the standard properties and child items into it. Image and Tag are then assigned by
			// reference, so the clone shares the same Image object and tag value as this item.
			IGMenuItem currentItem = new IGMenuItem();
			currentItem.CloneMenu( this );
			
			// Make sure we also set the image and tag properties.
			currentItem.Image = this.Image;
			currentItem.Tag = this.Tag;
			
			return currentItem;
		}
		#endregion CloneMenu

		#region GetItemSize
		/// <summary>
		/// Returns a Size object that indicates the size of this menu item. Used to draw the menu item.
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
        protected virtual Size GetItemSize( MeasureItemEventArgs e )
		{
			// Separators return the fixed SeparatorSize at once, before the touch and zoom steps
			// below. Other items choose a measuring method by style. VisualStudio2008 and
			// OwnerStyled are measured like Office2003, while OfficeXP, WindowsVistaToolbar and
			// any style not listed go to the XP measurer.
			MenuStyle menuStyle = this.StyleResolved;

			if ( this.IsSeparator )
				return this.SeparatorSize;

			Size size1;

			switch ( menuStyle )
			{				
				case MenuStyle.Standard:
					size1 = this.GetStandardItemSize( e );
					break;

				case MenuStyle.Office2000:
					size1 = this.Get2000ItemSize( e );
					break;

				case MenuStyle.Office2003:
				case MenuStyle.VisualStudio2005:
				case MenuStyle.Office2007:
				case MenuStyle.VisualStudio2008:
				case MenuStyle.ScenicRibbon:
				case MenuStyle.Office2010:
				case MenuStyle.Office2013:
				case MenuStyle.OwnerStyled:
					size1 = this.Get2003ItemSize( e );
					break;

				default:
					size1 = this.GetXPItemSize( e );
					break;
			}
			
			// Touch and zoom settings exist only on an IGContextMenu, so any other owner gets the
			// raw measured size.
			IGContextMenu igCtxMenu = this.GetContextMenu() as IGContextMenu;
			if ( igCtxMenu == null )
				return size1;
			// The touch adjustment runs before zooming, so the zoom factor scales the already
			// adjusted size. Example: a 138x23 row that touch mode leaves as is, at a zoom factor
			// of 1.5, becomes 207 wide and about 34 or 35 high, depending on how GetZoomedValue
			// rounds. DrawText zooms the font by the same factor, so the text grows with the row.
			size1 = igCtxMenu.AdjustForTouchMode( size1 );
			
			if ( igCtxMenu.ZoomFactor.HasValue )
			{
				float zoomFactor = igCtxMenu.ZoomFactor.Value;
				size1.Width = Utilities.GetZoomedValue( size1.Width, zoomFactor, false );
				size1.Height = Utilities.GetZoomedValue( size1.Height, zoomFactor, false );
			}
			return size1;
		}
		#endregion GetItemSize

		#region DrawMenuItem
		/// <summary>
		/// Draws the specified item.
		/// </summary>
		protected virtual void DrawMenuItem( DrawItemEventArgs e )
		{
			// Drawing uses the same resolved style as measuring, but the styles are grouped
			// differently. VisualStudio2008 is measured like Office2003 yet drawn by Draw2008Item,
			// and OwnerStyled is measured like Office2003 yet drawn by DrawOwnerStyledItem.
			// OfficeXP, WindowsVistaToolbar and any style not listed are drawn by DrawXPItem. A
			// new style needs a case here and in GetItemSize.
			switch( this.StyleResolved )
			{
				case MenuStyle.Office2000:
					this.Draw2000Item( e );
					break;

				case MenuStyle.Office2003:
				case MenuStyle.VisualStudio2005:
				case MenuStyle.Office2007:                
				case MenuStyle.ScenicRibbon:
				case MenuStyle.Office2010:
				case MenuStyle.Office2013:
					this.Draw2003Item( e );
					break;

				case MenuStyle.VisualStudio2008:
					this.Draw2008Item( e );
					break;

				case MenuStyle.Standard:
					this.DrawStandardItem( e );
					break;

				case MenuStyle.OwnerStyled:
					this.DrawOwnerStyledItem( e );
					break;

				default:
					this.DrawXPItem( e );
					break;
			}
		}	
		#endregion DrawMenuItem

		#region IsBottomItem
		/// <summary>
		/// Gets whether this item is the bottom-most item in the menu
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		protected bool IsBottomItem( int index )
		{
			// The index is this item's position in its parent's MenuItems, taken from the measure
			// or draw event. An item with no parent is never the bottom item. Otherwise it is the
			// bottom of its group when it is last, or when the next sibling is a separator or
			// starts a new column through BarBreak or Break. Example: in Open, Save, -, Exit, Save
			// at index 1 is bottom because index 2 is a hyphen, and Exit at index 3 is bottom
			// because 4 - 1 <= 3.
			if ( this.Parent == null )
				return false;

			if ( this.Parent.MenuItems.Count - 1 <= index )
				return true;

			MenuItem nextMenu = this.Parent.MenuItems[ index + 1 ];

			if ( nextMenu.Text == "-" )
				return true;

			if ( nextMenu.BarBreak == true )
				return true;

			if ( nextMenu.Break == true )
				return true;

			return false;
		}
		#endregion IsBottomItem

		#region GetStringFormat
		/// <summary>
		/// Returns a StringFormat that has the correct alignment set.
		/// </summary>
		/// <returns></returns>
		protected StringFormat GetStringFormat( bool selected )
		{
			// Builds a new StringFormat on each call, and the caller must dispose it: draw methods
			// wrap it in using, and measure methods dispose it by hand. NoWrap keeps caption and
			// shortcut on one line. The hotkey prefix is shown, so an ampersand underlines the
			// next letter. Text is centered vertically in its rectangle. DrawText later overwrites
			// Alignment, so the Near set here matters only for measuring.
			bool rightToLeft = this.IsRightToLeft;
			StringFormat format = new StringFormat( StringFormatFlags.FitBlackBox |
				StringFormatFlags.NoWrap );

			if ( rightToLeft == true )
				format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;

			format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
			format.Alignment = StringAlignment.Near;
			format.LineAlignment = StringAlignment.Center;

			return format;
		}
		#endregion GetStringFormat

		#region GetImageSize
		/// <summary>
		/// Returns the size of the images that will be displayed in this menu item.
		/// </summary>
		/// <returns></returns>
		protected Size GetImageSize()
		{
			// Starts from the menu's ImageSize, or the IGContextMenu default when the owner is
			// something else. If image plus padding would be shorter than the system menu font,
			// the image grows to a square. Example: 16x16 with a padding height of 4 and a
			// 15-pixel font stays 16x16 because 20 >= 15, while 8x8 gives 12 < 15 and becomes
			// 11x11. Draw methods use this size for the image, glyph and check box.
			Size imageSize = IGContextMenu.ImageSizeDefault;

			IGContextMenu contextMenu = this.GetContextMenu() as IGContextMenu;

			if ( contextMenu != null )
				imageSize = contextMenu.ImageSize;

			Size padding = this.ImageAreaPadding;

			if ( imageSize.Height + padding.Height < SystemInformation.MenuFont.Height )
			{
				int height = SystemInformation.MenuFont.Height - padding.Height;

				imageSize = new Size( height, height );
			}

			return imageSize;
		}
		#endregion GetImageSize

		#region ImageAreaPadding
		/// <summary>
		/// Gets the padding used between the image and the border of the image area
		/// </summary>
		protected virtual Size ImageAreaPadding
		{
			get
			{
				// Starts from zero and adds amounts per style. Standard, WindowsVistaToolbar and
				// OwnerStyled end at 4x4. Office2000 adds 2 and then 1 each way, plus one extra
				// width for its border, giving 4x3. OfficeXP and the Office2003-like styles add 2
				// and 2 each way plus 3 width, giving 7x4. The width sets how far the caption is
				// pushed past the image.
				Size padding = Size.Empty;

				switch ( this.StyleResolved )
				{
					case MenuStyle.Standard:
					case MenuStyle.WindowsVistaToolbar:
						padding += new Size( 4, 4 );
						break;

					case MenuStyle.Office2000:
						padding += new Size( 2, 2 );
						padding += new Size( 1, 1 );
						padding.Width += 1; // for Standard or 2000 the border is only between the left and image area.
						break;

					case MenuStyle.OfficeXP:
					case MenuStyle.Office2003:
					case MenuStyle.VisualStudio2005:
					case MenuStyle.Office2007:
					case MenuStyle.VisualStudio2008:
					case MenuStyle.ScenicRibbon:
					case MenuStyle.Office2010:
					case MenuStyle.Office2013:
						padding += new Size(2, 2);
						padding += new Size(2, 2);
						padding.Width += 3;
						break;

					default:
                        padding += new Size(4, 4);
                        break;
				}

				return padding;
			}
		}
		#endregion //ImageAreaPadding

		#region GetImageAreaSize
		/// <summary>
		/// Returns the area in which the images will be displayed.
		/// </summary>
		/// <returns></returns>
		protected virtual Size GetImageAreaSize()
		{
            // The image column is the image size plus ImageAreaPadding; example: a 16x16 image in
            // OfficeXP gives 23x20. Measure methods use this height as a minimum row height. Draw
            // methods replace it with the full row height, so the column always spans the whole
            // row.
            Size imageSize = this.GetImageSize();

            imageSize += this.ImageAreaPadding;

            return imageSize;
		}
		#endregion GetImageAreaSize

		#region DrawMenuGlyph
		/// <summary>
		/// Draws a MenuGlyph at the specified location on the Graphics object
		/// </summary>
		protected static void DrawMenuGlyph( Graphics g, Rectangle rect, MenuGlyph glyph, Color foreColor )
		{
			// Paints a menu glyph in any color. The glyph is drawn into a temporary bitmap
			// compatible with g, then copied into a second bitmap through a remap table that turns
			// black pixels into foreColor and white pixels transparent. That second bitmap is
			// drawn unscaled at rect, shifted one pixel right. All five GDI objects are released
			// in finally, even if a step throws.
			Bitmap tempBitmap = null;
			Graphics tempGraphics = null;

			Graphics tempGraphics2 = null;
			Bitmap tempBitmap2 = null;

			ImageAttributes imageAttributes = null;

			try
			{
				tempBitmap = new Bitmap( rect.Width, rect.Height, g );
				tempGraphics = Graphics.FromImage( tempBitmap );

				Rectangle rect1 = new Rectangle( 0, 0, rect.Width, rect.Height );

				// Let windows draw the glyph
				ControlPaint.DrawMenuGlyph( tempGraphics, rect1, glyph );

				tempBitmap2 = new Bitmap( rect.Width, rect.Height, g );
				tempGraphics2 = Graphics.FromImage( tempBitmap2 );

				imageAttributes = new ImageAttributes();

				ColorMap m1 = new ColorMap();
				ColorMap m2 = new ColorMap();

				m1.OldColor = Color.Black;
				m1.NewColor = foreColor;

				m2.OldColor = Color.White;
				m2.NewColor = Color.Transparent;

				imageAttributes.SetRemapTable( new ColorMap[] { m1, m2 } );
				
				tempGraphics2.DrawImage( tempBitmap, rect1, 0, 0, rect.Width, rect.Height, GraphicsUnit.Pixel, imageAttributes );

				// The one-pixel shift is applied only to the final placement, after both bitmaps
				// were built at the original size, so the glyph itself is not clipped.
				rect.X += 1;
				g.DrawImageUnscaled( tempBitmap2, rect );

			}
			finally
			{
				if ( tempBitmap2 != null )
					tempBitmap2.Dispose();

				if ( tempGraphics2 != null )
					tempGraphics2.Dispose();

				if ( imageAttributes != null )
					imageAttributes.Dispose();

				if ( tempBitmap != null )
					tempBitmap.Dispose();

				if (tempGraphics != null )
					tempGraphics.Dispose();
			}
		}
		#endregion //DrawMenuGlyph

		#region GetImage
		/// <summary>
		/// Returns the image to be displayed for this menu item
		/// </summary>
		protected virtual object GetImage()
		{
			// Is the Image a real image already?
			if ( this.image is Image )
				return this.image;

			// Any other useless conditions
			if ( this.image == null )
				return null;

			IGContextMenu menu = this.GetContextMenu() as IGContextMenu;

			if ( menu == null || menu.ImageList == null )
				return null;

			return AppearanceData.GetImageFromImageList( this.image, menu.ImageList );
		}
		#endregion GetImage

		#region DrawText
		/// <summary>
		/// Draws the text on the menu item. It handles the drawing of the shortcut text.
		/// </summary>
		/// <param name="g"></param>
		protected void DrawText( Graphics g, Color foreColor, Rectangle textRect, StringFormat stringFormat )
		{
			Font drawFont = SystemInformation.MenuFont;
			Font zoomedFont = null;
			try
			{
				IGContextMenu contextMenu = this.GetContextMenu() as IGContextMenu;
				
				if ( contextMenu != null && contextMenu.ZoomFactor.HasValue )
				{
					zoomedFont = Utilities.GetFontForZoomFactor( drawFont, contextMenu.ZoomFactor.Value, false );
					drawFont = zoomedFont;
				}
				
				RectangleF drawRect = new RectangleF((float)textRect.X, (float)textRect.Y, (float)textRect.Width, (float)textRect.Height);
				drawRect.Offset(.5f, .5f);

				using (SolidBrush b = Utilities.CreateSolidBrush(foreColor))
				{
					bool shortcutWillBeDrawn = this.ShowShortcutResolved;

					if (shortcutWillBeDrawn == true && this.IsRightToLeft == true)
						stringFormat.Alignment = StringAlignment.Far;
					else
						stringFormat.Alignment = StringAlignment.Near;

					DrawUtility.DrawString(g, this.Text, drawFont, b, drawRect, stringFormat);

					if (shortcutWillBeDrawn == true)
					{
						// Get the shortcut text
						string shortcutText = this.ShortcutString;
						if (this.IsRightToLeft == true)
							stringFormat.Alignment = StringAlignment.Near;
						else
							stringFormat.Alignment = StringAlignment.Far;

						DrawUtility.DrawString(g, shortcutText, drawFont, b, drawRect, stringFormat);
					}
				}
			}
			finally
			{
				if (zoomedFont != null)
					zoomedFont.Dispose();
			}
		}
		#endregion DrawText

		
		#region Helper Functions
		// These helpers keep the surface area of the draw calls smaller.

		#region CreatePen
		private static Pen CreatePen( Pen oldPen, Color color, float width )
		{
			// Lets a draw method reuse one pen. A null pen is replaced by a new one; an existing
			// pen is recolored and resized in place and returned. Callers assign the result back
			// to their pen variable and dispose it once at the end, so only one pen is alive per
			// drawn item.
			if ( oldPen == null )
				return Utilities.CreatePen( color, width );

			oldPen.Color = Utilities.GetNonSystemColor( color );
			oldPen.Width = width;

			return oldPen;
		}
		#endregion //CreatePen		
	
		#region Fillrect
		/// <summary>
		/// Makes a brush for a single fill and disposes it right after, so callers can pass any
		/// color without keeping a brush.
		/// </summary>
		private static void FillRect( Graphics g, Rectangle rect, Color color )
		{
			Brush brush = Utilities.CreateSolidBrush( color );

			g.FillRectangle( brush, rect );
		
			brush.Dispose( );
		}
		#endregion Fillrect

		#region DrawDisabledImage
		/// <summary>
		/// Draws img with the disabled look at destination and at imgSize; a null image or Graphics
		/// draws nothing. Example: a 32x32 image asked for at 16x16 is scaled into a 16x16 bitmap
		/// first, while a 16x16 image is passed on as is. The temporary bitmap and its Graphics are
		/// disposed in finally.
		/// </summary>
		private static void DrawDisabledImage( Graphics g, Image img, Point destination, Size imgSize )
		{
			// Return if the graphics object is null.
			// 
			if ( null == img || null == g )
				return;

			// Images from an ImageList cannot be resized directly, so if the
			// requested size differs from the image size, the image is first
			// redrawn into a bitmap of the requested size before it is drawn
			// disabled.
			//
			Image displayedImg = img;
			Image resizedImg = null;
			Graphics resizedImgGfx = null;

			try
			{
				if ( displayedImg.Size != imgSize )
				{
					resizedImg = new Bitmap( imgSize.Width, imgSize.Height, g );
					resizedImgGfx = Graphics.FromImage( resizedImg );
				
					resizedImgGfx.DrawImage( displayedImg, 0, 0, imgSize.Width, imgSize.Height );
					displayedImg = resizedImg;
				}

				DrawUtility.DrawImageDisabled( g, displayedImg, destination.X, destination.Y, Color.Transparent );
			}
			finally
			{
				if ( resizedImg != null )
					resizedImg.Dispose();

				if ( resizedImgGfx != null )
					resizedImgGfx.Dispose();
			}
		}
		#endregion DrawDisabledImage

		#region CopyImageHelper
		private static Image CopyImageHelper( Image original, Size imageSize, bool makeTransparent )
		{
			// Copies original at imageSize and, when asked, calls the no-argument MakeTransparent,
			// which clears pixels matching the bitmap's lower-left pixel color. A failure there is
			// swallowed and the copy is returned without transparency. The caller owns the
			// returned image and must dispose it; every draw method does so in finally.
			Image temp = DrawUtility.CopyImage( original, null, imageSize );
			
			if ( makeTransparent && temp is Bitmap )
			{
				try
				{
					((Bitmap)temp).MakeTransparent();
				}
				catch
				{
					// there is a possibility that an image containing more than 
					// 256 colors can't be used to construct a Bitmap - this is 
					// because the Bitmap(Image) constructor doesn't account for
					// this and only handles a private bitmap type so we'll throw
					// and just not worry about the transparency portion
				}
			}

			return temp;
		}
		#endregion //CopyImageHelper
		#endregion Helper Functions
	
		#region Draw Items
		#region DrawXPItem
		/// <summary>
		/// Paints an OfficeXP-style row: a flat background, an icon column in the XPItemColor icon
		/// color, and a bordered highlight when selected. Then it draws either a separator line, or
		/// the check box, image or glyph followed by the text. The layout must match GetXPItemSize,
		/// which adds 2 pixels each way for the border, 2 more width, and one height pixel for rows
		/// that are not the bottom of their group.
		/// </summary>
		private void DrawXPItem( DrawItemEventArgs e )
		{
			bool bottomItem = this.IsBottomItem( e.Index );

			Rectangle rectangle = e.Bounds;
			bool isSeparator = this.IsSeparator;
			bool selected = ( e.State & DrawItemState.Selected ) == DrawItemState.Selected;			

			// Disabled items lose the highlight when the context menu's
			// HighlightDisableItemsResolved is False, so they are painted as if not selected.
			// Every draw method repeats this rule.
			IGContextMenu igCtxMenu = this.GetContextMenu() as IGContextMenu;
			if ( !this.Enabled && igCtxMenu != null
				&& igCtxMenu.HighlightDisableItemsResolved == DefaultableBoolean.False )
				selected = false;

			FillRect( e.Graphics, rectangle, Infragistics.Shared.XPItemColor.MenuDroppedBackColor );

			// Width and height shrink by one because DrawRectangle on a rectangle covers Width+1
			// by Height+1 pixels. The smaller rectangle keeps the selection border inside
			// e.Bounds.
			rectangle.Size -= new Size( 1, 1 );

			// Rows that are not the bottom of their group give back the pixel that GetXPItemSize
			// added, which leaves a one-pixel strip of background below the highlight.
			if ( bottomItem == false )
				rectangle.Height -= 1;

			Size imageSize = this.GetImageSize();			
			Size imageAreaSize = this.GetImageAreaSize();
			imageAreaSize.Height = e.Bounds.Height;

			Pen pen = null;

			bool rightToLeft = this.IsRightToLeft;

			// The image column starts at the row's top left and spans the full row height.
			Rectangle imageRect = new Rectangle ( rectangle.Location, imageAreaSize );

			// In right-to-left layout the column is mirrored inside the row, so it sits at the
			// right edge.
			if ( rightToLeft == true )
				UIElementDrawParams.MirrorRect(rectangle, ref imageRect, false );

			FillRect( e.Graphics, imageRect, Infragistics.Shared.XPItemColor.MenuIconArea );

			// Make space for the border
			rectangle.Width -= 2;
			// Together with the width reduced just above, this keeps a one-pixel margin at both
			// sides of the row, which the measurer accounts for with its extra 2 width.
			rectangle.X += 1;

			// Separators never show a selection. Other selected rows get the highlight fill and a
			// one-pixel border drawn with the shared pen.
			if ( isSeparator == false && selected == true )
			{				
				FillRect( e.Graphics, rectangle, Infragistics.Shared.XPItemColor.HighlightMouseOver );

				pen = CreatePen( pen, Infragistics.Shared.XPItemColor.HighlightBorder, 1f );

				// Draw the selection border
				e.Graphics.DrawRectangle( pen, rectangle );
			}

			if ( isSeparator == true )
			{
				// The separator starts past the image column and PreTextSpace and runs to the
				// right edge, one pixel below the top. Example: with a 23-pixel column and a
				// PreTextSpace of 8, the line starts 31 pixels past the bordered rectangle's left
				// edge. In right-to-left layout both end points are mirrored across the full
				// bounds.
				int space = this.PreTextSpace + imageAreaSize.Width;
				rectangle.X += space;
				rectangle.Width -= space;

				rectangle.Y += 1;
				Point point1 = rectangle.Location;
				Point point2 = point1;
				point2.X += rectangle.Width;

				if ( rightToLeft == true )
				{
					UIElementDrawParams.MirrorPoint(e.Bounds, ref point1 );
					UIElementDrawParams.MirrorPoint(e.Bounds, ref point2 );
				}

				pen = CreatePen( pen, Infragistics.Shared.XPItemColor.ToolSeparator, 1f );

				e.Graphics.DrawLine( pen, point1, point2 );
			}
			else
			{
				// The image start is the row's top left. It is centered vertically in touch mode,
				// and in right-to-left layout it is mirrored and then moved left by the image
				// width, so the image ends at the mirrored point.
				Point imageStartPosition = rectangle.Location;
				AdjustImageStartPointForTouchMode( ref imageStartPosition, imageSize, rectangle );

				if ( rightToLeft == true )
				{
					UIElementDrawParams.MirrorPoint(rectangle, ref imageStartPosition );
					imageStartPosition.X -= imageSize.Width;
				}

				if ( this.Checked == true )
				{
					// The check box is the image size plus 3 each way, one pixel below the start
					// point. It starts 1 pixel right of the start point, or 3 to the left in
					// right-to-left layout. Example: a 16x16 image gives a 19x19 box.
					int offset = rightToLeft == true ? -3 : 1;

					Rectangle checkRect = new Rectangle( imageStartPosition.X + offset, imageStartPosition.Y + 1, imageSize.Width + 3, imageSize.Height + 3 );
					
					// If select, the picture is drawn in a lower position
					if ( selected == true )
					{
						FillRect( e.Graphics, checkRect, Infragistics.Shared.XPItemColor.HighlightMouseDown );
					}

					pen = CreatePen( pen, Infragistics.Shared.XPItemColor.HighlightBorder, 1f );
					e.Graphics.DrawRectangle( pen, checkRect );
				}

				// Pulls the text rectangle one pixel inside the selection border on every side.
				rectangle.Inflate( -1, -1 );

				object img = GetImage();
				Image image = img as Image;			
				
				// The image or glyph sits 3 pixels into the check box area. In right-to-left
				// layout it moves 4 more pixels left, to match the box's -3 offset.
				Rectangle glyphRect = new Rectangle( imageStartPosition.X + 3, imageStartPosition.Y + 3, imageSize.Width, imageSize.Height );

				if ( rightToLeft == true )
					glyphRect.X -= 4;

				// draw the image
				if ( image != null )
				{
					Image temp = image;
					Image bitmapTemp = null;
					try
					{
                        // Bitmaps are copied at the target size with transparency applied, and the
                        // copy is disposed in finally. Other Image types, such as metafiles, are
                        // drawn straight from the original.
                        if (!ReferenceEquals(image, null))
					    {
                            if (temp is Bitmap)
                                temp = bitmapTemp = CopyImageHelper(temp, imageSize, true);
					    }
						
						// draw	disabled / selected
						if ( selected == true )
						{
							// A selected item paints a disabled copy one pixel down and right,
							// then the real image one pixel up and left on top of it, so the image
							// looks raised with a shadow. Unselected items are drawn plainly, or
							// in the disabled look when the item is disabled.
							DrawDisabledImage( e.Graphics, temp, new Point( glyphRect.X + 1, glyphRect.Y + 1 ), imageSize );
							e.Graphics.DrawImage( temp, glyphRect.X - 1, glyphRect.Y - 1, imageSize.Width, imageSize.Height );
						}
						else if ( this.Enabled == true )
						{
							// draw enabled normal
							
							e.Graphics.DrawImage( temp, glyphRect.X, glyphRect.Y, imageSize.Width, imageSize.Height );
						}
						else
						{
							// draw disabled normal
							DrawDisabledImage( e.Graphics, temp, new Point( glyphRect.X, glyphRect.Y ), imageSize );
						}
					}
					finally
					{
						if ( bitmapTemp != null )
							bitmapTemp.Dispose();
					}
				}
				else if ( this.Checked == true )
				{
					// in .NET MenuGlyph is actually an enum with the
					// same members as UltraMenuGlyph
					MenuGlyph menuGlyph = this.RadioCheck == true ? MenuGlyph.Bullet : MenuGlyph.Checkmark;

					// Without an image, a checked item gets a bullet for RadioCheck or a checkmark
					// otherwise. The glyph is painted in the menu text color, inside the same
					// rectangle an image would use.
					Color tempColor = SystemColors.MenuText; 
					DrawMenuGlyph( e.Graphics, glyphRect, menuGlyph, tempColor );
				}

				// The text gets what is left after the image column. Only the left-to-right case
				// moves the text start past the column and reserves ArrowAreaWidth. In
				// right-to-left layout X stays put, so the shortened width ends where the mirrored
				// column begins.
				rectangle.Width -= imageAreaSize.Width;

				// make room for the image
				if ( rightToLeft == false )
				{
					rectangle.X += imageAreaSize.Width;
					rectangle.Width -= this.ArrowAreaWidth;
				}

				Color foreColor;
				// Disabled text is GrayText. Enabled text is MenuText when selected and WindowText
				// otherwise.
				if ( this.Enabled == false ) 
				{
					foreColor = SystemColors.GrayText;
				}
				else
				{
					if ( selected == true )
					{
						foreColor = SystemColors.MenuText;
					}
					else
					{
						foreColor = SystemColors.WindowText;
					}
				}

				// The format is created for this item and disposed once DrawText, which also
				// rewrites its Alignment, has finished.
				using ( StringFormat format = this.GetStringFormat( selected ) )
				{
					this.DrawText( e.Graphics, foreColor, rectangle, format );
				}
			}

			// The shared pen, if any branch created one, is released once at the end.
			if ( pen != null )
				pen.Dispose( );
		}
		#endregion DrawXPItem

		#region AdjustImageStartPointForTouchMode
		/// <summary>
		/// Runs only when the context menu has touch metrics enabled. An image-sized rectangle at
		/// the start point is aligned to the middle of rect, and its new location replaces the
		/// start point, so a row taller than the image keeps the image centered rather than at the
		/// top. In every other case the point is left unchanged.
		/// </summary>
		private void AdjustImageStartPointForTouchMode( ref Point imgStartPt, Size imgSize, Rectangle rect )
		{
			IGContextMenu igCtxMenu = this.GetContextMenu() as IGContextMenu;
			
			if ( igCtxMenu != null && igCtxMenu.TouchMetricsEnabled )
			{
				Rectangle imageRect = new Rectangle( imgStartPt, imgSize );
				DrawUtility.AdjustVAlign( VAlign.Middle, ref imageRect, rect );

				imgStartPt = imageRect.Location;
			}
		}
		#endregion //AdjustImageStartPointForTouchMode

		#region GetXPItemSize
		private Size GetXPItemSize( MeasureItemEventArgs e )
		{
			if ( this.IsSeparator )
				return	this.SeparatorSize;

			// Bottom status adds a pixel of height below, which the XP and 2003 draw methods
			// remove again.
			bool bottomItem = this.IsBottomItem( e.Index );

			Size imageAreaSize = this.GetImageAreaSize( );
			Font drawFont = SystemInformation.MenuFont;

			StringFormat format = this.GetStringFormat( false );
			// The caption is measured with the system menu font and the same format used for
			// drawing, then rounded up, so fractional widths never make the text clip.
			Size stringSize = Size.Ceiling( DrawUtility.MeasureString(
				e.Graphics,
				this.Text,
				drawFont,
				new PointF( 0, 0 ),
				format ) );

			if ( this.ShowShortcutResolved )
			{
				// Add the length of the shortcut string
				string shortcutText = this.ShortcutString;
				Size shortcutStringSize = Size.Ceiling( DrawUtility.MeasureString( e.Graphics,
					shortcutText,
					drawFont,
					new PointF( 0, 0 ),
					format ) );

				// The shortcut width plus a 3-pixel gap is added to the caption width, and the
				// height is the taller of the two strings.
				stringSize.Width += shortcutStringSize.Width + 3; // Add 3 pixel for seperation between text and shortcut
				stringSize.Height = Math.Max( stringSize.Height, shortcutStringSize.Height );
			}

			// Width adds the image column, the gap, caption plus shortcut, and the arrow strip;
			// height is the taller of the image column and the text. Example: OfficeXP with a
			// 16x16 image (column 23x20), PreTextSpace 8, a 60-pixel caption, a 40-pixel shortcut
			// and no submenu gives 23 + 8 + 103 + 0 = 134 wide, and 20 high with a 15-pixel font.
			int xSize = imageAreaSize.Width + this.PreTextSpace + stringSize.Width + this.ArrowAreaWidth;
			int ySize = Math.Max( imageAreaSize.Height, stringSize.Height );

			Size measuredSize = new Size ( xSize, ySize );

			// Adds 2 each way for the highlight border, then 2 more width. The example becomes 138
			// by 22, or 138 by 23 when the row is not the bottom of its group.
			measuredSize += new Size( 2, 2 );

			measuredSize.Width += 2; // Border. Left on top of imageArea and right side.

			if ( bottomItem == false )
				measuredSize.Height += 1;

			if ( format != null )
				format.Dispose();

			return measuredSize;
			
		}
		#endregion GetXPItemSize

		#region Draw2003Item
		/// <summary>
		/// Paints the Office2003 family of styles (Office2003, VisualStudio2005, Office2007,
		/// ScenicRibbon, Office2010, Office2013) with the same geometry as DrawXPItem. Colors come
		/// from MSColors or from a style's own color table, the icon column gets a horizontal
		/// gradient, and several styles get a glossy highlight. The layout relies on
		/// Get2003ItemSize, which computes the same border and bottom-row extras as the XP
		/// measurer.
		/// </summary>
		private void Draw2003Item( DrawItemEventArgs e )
		{
			bool bottomItem = this.IsBottomItem( e.Index );

			Rectangle rectangle = e.Bounds;
			bool isSeparator = this.IsSeparator;
			bool selected = ( e.State & DrawItemState.Selected ) == DrawItemState.Selected;

			IGContextMenu igCtxMenu = this.GetContextMenu() as IGContextMenu;
			// Disabled items lose the highlight when HighlightDisableItemsResolved is False, as in
			// the other draw methods.
			if ( !this.Enabled && igCtxMenu != null 
				&& igCtxMenu.HighlightDisableItemsResolved == DefaultableBoolean.False )
				selected = false;

			FillRect( e.Graphics, rectangle, this.MSColors.MenuDroppedBackColor );

			rectangle.Size -= new Size( 1, 1 );

			if ( bottomItem == false )
				rectangle.Height -= 1;

			Size imageSize = this.GetImageSize();			
			Size imageAreaSize = this.GetImageAreaSize();
			imageAreaSize.Height = e.Bounds.Height;

			Pen pen = null;

			bool rightToLeft = this.IsRightToLeft;

			Rectangle imageRect = new Rectangle ( rectangle.Location, imageAreaSize );

			if ( rightToLeft == true )
				UIElementDrawParams.MirrorRect( rectangle, ref imageRect, false );

			// The icon column gets a horizontal gradient from the table's light color to its dark
			// color, across the mirrored column in right-to-left layout.
			using ( LinearGradientBrush b = new LinearGradientBrush( imageRect, this.MSColors.MenuIconAreaGradientLight, this.MSColors.MenuIconAreaGradientDark, LinearGradientMode.Horizontal ) )
			{
                // For VisualStudio2005 on a themed system the blend changes the ramp. It stays
                // within 10 percent of the light color for the first half, reaches 35 percent at
                // 60 percent of the width, and turns fully dark from 95 percent on. Otherwise the
                // ramp is linear.
                if (this.StyleResolved == MenuStyle.VisualStudio2005 && ThemesActive)
                {
                    Blend b2 = new Blend();
                    float[] factors = new float[] { 0f, 0.1f, 0.35f, 1f, 1f };
                    float[] positions = new float[] { 0f, 0.5f, 0.6f, 0.95f, 1f };
                    b2.Factors = factors;
					b2.Positions = positions;
					b.Blend = b2;
                }

				e.Graphics.FillRectangle( b, imageRect );
			}

			// Make space for the border
			rectangle.Width -= 2;
			rectangle.X += 1;

			if ( isSeparator == false && selected == true )
			{
                MenuStyle styleResolved = this.StyleResolved;
                // Office2007 and ScenicRibbon share one glossy highlight, both taken from the
                // Office2007 table. A vertical gradient keeps the dark color through the top half
                // (factors 0, 0, 1 at 0, 0.5, 1) and blends to light in the bottom half. Then the
                // top half is overlaid with white fading from alpha 240 to 50, and the ribbon
                // button border is drawn around it.
                if (styleResolved == MenuStyle.Office2007 || styleResolved == MenuStyle.ScenicRibbon)
                {
                    // draw the background
                    const float startPos = .5f;
                    const int alpha1 = 240;
                    const int alpha2 = 50;

                    LinearGradientBrush b = new LinearGradientBrush(rectangle,
                        Office2007ColorTable.Colors.ButtonHighlightGradientDark,
                        Office2007ColorTable.Colors.ButtonHighlightGradientLight, LinearGradientMode.Vertical);

                    Blend blend = new Blend(3);
                    blend.Positions = new float[] { 0, startPos, 1 };
                    blend.Factors = new float[] { 0, 0, 1 };
                    b.Blend = blend;

                    e.Graphics.FillRectangle(b, rectangle);

                    Rectangle highlightRect = rectangle;
                    // Example: a 22-pixel-high highlight gives an 11-pixel gloss band; the int
                    // cast truncates, so 21 gives 10.
                    highlightRect.Height = (int)(highlightRect.Height * startPos);

                    Color color = Color.FromArgb(alpha1, Color.White);
                    Color color2 = Color.FromArgb(alpha2, Color.White);

                    LinearGradientBrush b2 = new LinearGradientBrush(highlightRect,
                        color, color2, LinearGradientMode.Vertical);

                    e.Graphics.FillRectangle(b2, highlightRect);

                    b.Dispose();
                    b2.Dispose();

                    // draw the border
                    DrawUtility.DrawOffice2007RibbonButtonBorders(e.Graphics,
                        rectangle, rectangle, Corners.None,
                        Office2007ColorTable.Colors.ButtonHighlightBorderGradientDark,
                        Office2007ColorTable.Colors.ButtonHighlightBorderGradientLight,
                        Office2007ColorTable.Colors.ButtonHighlightBorderInner);
                }
                else if (styleResolved == MenuStyle.Office2010)
                {
                    // draw the background
                    const float startPos = .5f;
                    // The same gloss recipe as Office2007, but with Office2010 colors and the
                    // Office2010 border helper, which takes a single border color plus an inner
                    // color.
                    const int alpha1 = 240;
                    const int alpha2 = 50;

					LinearGradientBrush b = new LinearGradientBrush(rectangle,
						Office2010ColorTable.Colors.ButtonHighlightGradientDark,
						Office2010ColorTable.Colors.ButtonHighlightGradientLight,
						LinearGradientMode.Vertical);

                    Blend blend = new Blend(3);
                    blend.Positions = new float[] { 0, startPos, 1 };
                    blend.Factors = new float[] { 0, 0, 1 };
                    b.Blend = blend;

                    e.Graphics.FillRectangle(b, rectangle);

                    Rectangle highlightRect = rectangle;
                    highlightRect.Height = (int)(highlightRect.Height * startPos);

                    Color color = Color.FromArgb(alpha1, Color.White);
                    Color color2 = Color.FromArgb(alpha2, Color.White);

                    LinearGradientBrush b2 = new LinearGradientBrush(highlightRect, color, color2, LinearGradientMode.Vertical);
                    e.Graphics.FillRectangle(b2, highlightRect);

                    b.Dispose();
                    b2.Dispose();

                    // draw the border
                    DrawUtility.DrawOffice2010ButtonBorders(e.Graphics,
                        rectangle, rectangle, Corners.None,
						Office2010ColorTable.Colors.ButtonHighlightBorderColor,
                        Office2010ColorTable.Colors.ButtonHighlightBorderInner);
                }
                else if (styleResolved == MenuStyle.Office2013)
                {
                    // Office2013 uses a flat fill with no border.
                    FillRect(e.Graphics, rectangle, Office2013ColorTable.Colors.MenuItemBackColor);
                }
                else
                {
                    // The remaining styles (Office2003, VisualStudio2005) get a flat table color
                    // and a one-pixel ToolBorder outline, drawn with the shared pen.
                    FillRect( e.Graphics, rectangle, this.MSColors.HighlightPopupMenuItem );

                    pen = CreatePen( pen, this.MSColors.ToolBorder, 1f );

                    // Draw the selection border
                    e.Graphics.DrawRectangle( pen, rectangle );
                }
			}

			if ( isSeparator == true )
			{
				// The separator is placed as in DrawXPItem, one pixel below the top and indented
				// past the column and gap, but drawn in the table's SeparatorDark color.
				int space = this.PreTextSpace + imageAreaSize.Width;
				rectangle.X += space;
				rectangle.Width -= space;

				rectangle.Y += 1;
				Point point1 = rectangle.Location;
				Point point2 = point1;
				point2.X += rectangle.Width;

				if ( rightToLeft == true )
				{
					UIElementDrawParams.MirrorPoint(e.Bounds, ref point1 );
					UIElementDrawParams.MirrorPoint(e.Bounds, ref point2 );
				}

                pen = CreatePen(pen, this.MSColors.SeparatorDark, 1f);
    
				e.Graphics.DrawLine( pen, point1, point2 );
			}
			else
			{
				Point imageStartPosition = rectangle.Location;
				AdjustImageStartPointForTouchMode( ref imageStartPosition, imageSize, rectangle );

				if ( rightToLeft == true )
				{
					UIElementDrawParams.MirrorPoint(rectangle, ref imageStartPosition );
					imageStartPosition.X -= imageSize.Width;
				}

				if ( this.Checked == true )
				{
					int offset = rightToLeft == true ? -3 : 1;

					Rectangle checkRect = new Rectangle( imageStartPosition.X + offset, imageStartPosition.Y + 1, imageSize.Width + 3, imageSize.Height + 3 );
					
					// Enabled check boxes are filled in a style color. A selected box uses the
					// pressed dark color only for Office2003 and VisualStudio2005; the other four
					// styles keep their image back color whether selected or not. Disabled check
					// boxes get only a GrayText outline with no fill.
					if ( this.Enabled == true )
					{
                        MenuStyle styleResolved = this.StyleResolved;
						if ( selected == true && styleResolved != MenuStyle.Office2007
                            && styleResolved != MenuStyle.ScenicRibbon
                            && styleResolved != MenuStyle.Office2010
                            && styleResolved != MenuStyle.Office2013)
						{
							FillRect( e.Graphics, checkRect, this.MSColors.HighlightPressedGradientDark );
						}
						else
						{
                            if (styleResolved == MenuStyle.Office2007)
                            {
                                FillRect(e.Graphics, checkRect, Office2007ColorTable.Colors.ContextMenuImageBackColor);
                            }
                            else if (styleResolved == MenuStyle.ScenicRibbon)
                            {
                                FillRect(e.Graphics, checkRect, ScenicRibbonColorTable.Colors.ContextMenuImageBackColor);
                            }
                            else if (styleResolved == MenuStyle.Office2010)
                            {
                                FillRect(e.Graphics, checkRect, Office2010ColorTable.Colors.ContextMenuImageBackColor);
                            }
                            else if (styleResolved == MenuStyle.Office2013)
                            {
                                FillRect(e.Graphics, checkRect, Office2013ColorTable.Colors.ContextMenuImageBackColor);
                            }
							else
							{	
								FillRect( e.Graphics, checkRect, this.MSColors.HighlightPressedGradientLight );
							}
						}

                        // The outline color is picked per style, with the table's PopupMenuBorder
                        // for Office2003 and VisualStudio2005.
                        if (styleResolved == MenuStyle.Office2007)
                        {
                            pen = CreatePen(pen, Office2007ColorTable.Colors.ColorBoxHotTrackedBorder1, 1f);
                        }
                        else if (styleResolved == MenuStyle.ScenicRibbon)
                        {
                            pen = CreatePen(pen, ScenicRibbonColorTable.Colors.ContextMenuImageBorderColor, 1f);
                        }
                        else if (styleResolved == MenuStyle.Office2010)
                        {
                            pen = CreatePen(pen, Office2010ColorTable.Colors.ContextMenuImageBorderColor, 1f);
                        }
                        else if (styleResolved == MenuStyle.Office2013)
                        {
                            pen = CreatePen(pen, Office2013ColorTable.Colors.ContextMenuImageBorderColor, 1f);
                        }
                        else
                        {
                            pen = CreatePen(pen, this.MSColors.PopupMenuBorder, 1f);
                        }
					}
					else
					{
						pen = CreatePen( pen, SystemColors.GrayText, 1f );
					}

					e.Graphics.DrawRectangle( pen, checkRect );
				}

				rectangle.Inflate( -1, -1 );

				object img = GetImage();

				Image image = img as Image;
				
				// Shifting the start point itself in right-to-left layout moves the image, the
				// bitmap glyph and the drawn glyph together, all 4 pixels left.
				if ( rightToLeft == true )
					imageStartPosition.X -= 4;

				if ( image != null )
				{
					Image temp = image;
					Image bitmapTemp = null;
					try
					{
                        if (!ReferenceEquals(image, null))
                        {
                            if (temp is Bitmap)
                                temp = bitmapTemp = CopyImageHelper(temp, imageSize, true);
                        }

                        // Unlike the XP style, a selected image here gets no shadow offset. Only
                        // Enabled chooses between the plain and the disabled drawing, at 3 pixels
                        // in from the start point.
                        if (this.Enabled == true)
                        {
                            // draw enabled normal
                            e.Graphics.DrawImage(temp, imageStartPosition.X + 3, imageStartPosition.Y + 3, imageSize.Width, imageSize.Height);
                        }
                        else
                        {
                            // draw disabled normal
                            DrawDisabledImage(e.Graphics, temp, new Point(imageStartPosition.X + 3, imageStartPosition.Y + 3), imageSize);
                        }
					}
					finally
					{
						if ( bitmapTemp != null )
							bitmapTemp.Dispose();
					}
				}
				else if ( this.Checked == true )
				{
					// in .NET MenuGlyph is actually an enum with the
					// same members as UltraMenuGlyph
					MenuGlyph menuGlyph = this.RadioCheck == true ? MenuGlyph.Bullet : MenuGlyph.Checkmark;

                    ContextMenu ctxMenu = this.GetContextMenu();
                    MenuStyle styleResolved = this.StyleResolved;

                    // For the four ribbon-like styles under an IGContextMenu, a plain checkmark is
                    // the menu's Office2007CheckGlyph bitmap, drawn unscaled 2 pixels in, so its
                    // own size, not imageSize, sets how large it appears. Radio items and the
                    // other styles use the recolored system glyph instead.
                    if (
                        (
                        styleResolved == MenuStyle.Office2007 ||
                        styleResolved == MenuStyle.ScenicRibbon ||
                        styleResolved == MenuStyle.Office2010 ||
                        styleResolved == MenuStyle.Office2013)
                        && ctxMenu is IGContextMenu && !this.RadioCheck)
                    {
                        System.Drawing.Bitmap checkImage = ((IGContextMenu)ctxMenu).Office2007CheckGlyph;

                        e.Graphics.DrawImageUnscaled(checkImage, new Rectangle(
                            imageStartPosition.X + 2,
                            imageStartPosition.Y + 2,
                            checkImage.Width, checkImage.Height));
                    }
                    else
                    {
                        // The glyph color follows the style's menu text color, falling back to
                        // MenuText for Office2003 and VisualStudio2005.
                        Color tempColor;

                        if (styleResolved == MenuStyle.Office2007)
                        {
                            tempColor = Office2007ColorTable.Colors.ContextMenuForeColor;
                        }
                        else if (styleResolved == MenuStyle.ScenicRibbon)
                        {
                            tempColor = ScenicRibbonColorTable.Colors.MenuItemForeColor;
                        }
                        else if (styleResolved == MenuStyle.Office2010)
                        {
                            tempColor = Office2010ColorTable.Colors.MenuItemForeColor;
                        }
                        else if (styleResolved == MenuStyle.Office2013)
                        {
                            tempColor = Office2013ColorTable.Colors.MenuItemForeColor;
                        }
                        else
                        {
                            tempColor = SystemColors.MenuText;
                        }

                        DrawMenuGlyph(e.Graphics, new Rectangle(imageStartPosition.X + 3, imageStartPosition.Y + 3, imageSize.Width, imageSize.Height), menuGlyph, tempColor);
                    }
				}

				// The text rectangle is narrowed exactly as in DrawXPItem, so Get2003ItemSize's
				// width budget lines up.
				rectangle.Width -= imageAreaSize.Width;

				// make room for the image
				if ( rightToLeft == false )
				{
					rectangle.X += imageAreaSize.Width;
					rectangle.Width -= this.ArrowAreaWidth;
				}

				Color foreColor;
				// Disabled text uses the style's disabled color for ScenicRibbon, Office2010 and
				// Office2013, and GrayText otherwise, including Office2007. Enabled text follows
				// the style's fore color with WindowText as the fallback, and here selection does
				// not change the text color.
				if ( this.Enabled == false ) 
				{
                    if (StyleResolved == MenuStyle.ScenicRibbon)
                    {
                        foreColor = ScenicRibbonColorTable.Colors.MenuItemForeColorDisabled;
                    }
                    else if (StyleResolved == MenuStyle.Office2010)
                    {
                        foreColor = Office2010ColorTable.Colors.MenuItemForeColorDisabled;
                    }
                    else if (StyleResolved == MenuStyle.Office2013)
                    {
                        foreColor = Office2013ColorTable.Colors.MenuItemForeColorDisabled;
                    }
                    else
					{
                        foreColor = SystemColors.GrayText;
                    }
				}
				else
				{
                    if (StyleResolved == MenuStyle.Office2007)
                    {
                        foreColor = Office2007ColorTable.Colors.ContextMenuForeColor;
                    }
                    else if (StyleResolved == MenuStyle.ScenicRibbon)
                    {
                        foreColor = ScenicRibbonColorTable.Colors.MenuItemForeColor;
                    }
                    else if (StyleResolved == MenuStyle.Office2010)
                    {
                        foreColor = Office2010ColorTable.Colors.MenuItemForeColor;
                    }
                    else if (StyleResolved == MenuStyle.Office2013)
                    {
                        foreColor = Office2013ColorTable.Colors.MenuItemForeColor;
                    }
                    else
                    {
                        foreColor = SystemColors.WindowText;
                    }
				}

				using ( StringFormat format = this.GetStringFormat( selected ) )
				{
					this.DrawText( e.Graphics, foreColor, rectangle, format );
				}
			}

			if ( pen != null )
				pen.Dispose( );
		}
		#endregion Draw2003Item

		#region	Get2003ItemSize
		/// <summary>
		/// Uses the same formula as GetXPItemSize, including the 2-pixel border additions and the
		/// extra pixel for rows that are not the bottom of their group. This matches the draw
		/// methods it serves: Draw2003Item, Draw2008Item and DrawOwnerStyledItem. For OwnerStyled,
		/// ImageAreaPadding and PreTextSpace fall to their defaults of 4x4 and 7. The same worked
		/// example as the XP measurer gives the same 138 by 22 or 23 for Office2003.
		/// </summary>
		private Size Get2003ItemSize( MeasureItemEventArgs e )
		{
			if ( this.IsSeparator )
				return	this.SeparatorSize;

			bool bottomItem = this.IsBottomItem( e.Index );

			Size imageAreaSize = this.GetImageAreaSize();
			Font drawFont = SystemInformation.MenuFont;
			 
			StringFormat format = this.GetStringFormat( false );
			Size stringSize = Size.Ceiling( DrawUtility.MeasureString( 
				e.Graphics,
				this.Text, 
				drawFont,
				new PointF( 0, 0 ),
				format ) );

			// The shortcut adds its width plus 3 pixels of gap, so DrawText can place it at the
			// far end without touching the caption.
			if ( this.ShowShortcutResolved )
			{
				// Add the Length of Shortcut string
				string shortcutText = this.ShortcutString;
				Size shortcutStringSize = Size.Ceiling( DrawUtility.MeasureString( e.Graphics,
					shortcutText,
					drawFont,
					new PointF( 0, 0 ),
					format ) );

				stringSize.Width += shortcutStringSize.Width + 3; // Add 3 pixel for seperation between text and shortcut
				stringSize.Height = Math.Max( stringSize.Height, shortcutStringSize.Height );
			}

			int xSize = imageAreaSize.Width + this.PreTextSpace + stringSize.Width + this.ArrowAreaWidth;
			int ySize = Math.Max( imageAreaSize.Height, stringSize.Height );

			Size measuredSize = new Size ( xSize, ySize );
			
			measuredSize += new Size( 2, 2 );

			measuredSize.Width += 2; // Border. Left on top of imageArea and right side.

			if ( bottomItem == false )
				measuredSize.Height += 1;

			if ( format != null )
				format.Dispose();

			return measuredSize;
		}
		#endregion Get2003ItemSize

		#region Draw2000Item
		/// <summary>
		/// Paints the Office2000 style with system colors. Separators are an etched two-line
		/// divider. Checked items, and selected items with an image, get a 3D box around the image.
		/// The highlight covers the whole row only when there is no image and no check.
		/// Get2000ItemSize adds no border or bottom-row pixel, so this method neither shrinks the
		/// rectangle nor calls IsBottomItem.
		/// </summary>
		private void Draw2000Item( DrawItemEventArgs e )
		{
			Rectangle rectangle = e.Bounds;
			bool isSeparator = this.IsSeparator;
			bool selected = ( e.State & DrawItemState.Selected ) == DrawItemState.Selected;

			IGContextMenu igCtxMenu = this.GetContextMenu() as IGContextMenu;
			if ( !this.Enabled && igCtxMenu != null
		         && igCtxMenu.HighlightDisableItemsResolved == DefaultableBoolean.False )
				selected = false;

			Size imageSize = this.GetImageSize();			
			Size imageAreaSize = this.GetImageAreaSize();
			imageAreaSize.Height = e.Bounds.Height;

			Pen pen = null;

			bool rightToLeft = this.IsRightToLeft;

			if ( isSeparator == true )
			{
				// The separator is indented 12 pixels and drawn at the vertical middle as a
				// ControlDark line with a ControlLightLight line just below. Example: an
				// Office2000 separator row 10 high at top 40 draws at y 45 and y 46. In
				// right-to-left layout the rectangle is mirrored, so the indent is on the right.
				FillRect( e.Graphics, rectangle, SystemColors.Control  );

				rectangle.X += 12;
				rectangle.Width -= 12;

				int ylocation = rectangle.Top + ( rectangle.Height / 2 );

				pen = CreatePen(pen, SystemColors.ControlDark, 1f ); 

				if ( rightToLeft == true )
					UIElementDrawParams.MirrorRect(e.Bounds, ref rectangle, false );

				e.Graphics.DrawLine( pen, rectangle.Left, ylocation, rectangle.Right, ylocation);

				ylocation++;

				pen = CreatePen(pen, SystemColors.ControlLightLight, 1f ); 

				e.Graphics.DrawLine( pen, rectangle.Left, ylocation, rectangle.Right, ylocation);

				// The pen is disposed here because the early return skips the disposal at the end
				// of the method.
				pen.Dispose( );

				return;
			}

			Image img = this.GetImage() as Image;

			// The whole row is highlighted only for a selected item with neither image nor check.
			// Otherwise the row starts in Control color, and a highlight is added later over the
			// text part only, so the image box keeps its 3D look.
			if ( ( img == null && this.Checked == false ) && selected == true )
				FillRect( e.Graphics, rectangle, SystemColors.Highlight  );
			else
				FillRect( e.Graphics, rectangle, SystemColors.Control );

			Point imageStartPosition = rectangle.Location;
			AdjustImageStartPointForTouchMode( ref imageStartPosition, imageSize, rectangle );

			if ( rightToLeft == true )
			{
				// In right-to-left layout the image is mirrored, moved left by its width, and then
				// moved 4 more pixels left.
				UIElementDrawParams.MirrorPoint(rectangle, ref imageStartPosition );
				imageStartPosition.X -= imageSize.Width;

				// make it appear off a little to the left
				imageStartPosition.X -= 4;
			}

			if ( this.Checked == true || ( selected == true && img != null ) )
			{
				// The box is the image size plus 2 and is drawn with DrawLine, so the right and
				// bottom edges sit at Right and Bottom. Example: a 16x16 image at (0,0) gives
				// edges from 0 to 18.
				Rectangle checkRect = new Rectangle( imageStartPosition.X, imageStartPosition.Y, imageSize.Width + 2, imageSize.Height + 2 );

				if ( this.Checked == true )
				{
					// Checked items fill the box with a 50 percent hatch of Control and
					// ControlLightLight, the pushed-in look of a toggled button.
					using ( Brush brush = new HatchBrush( HatchStyle.Percent50, Utilities.GetNonSystemColor(SystemColors.Control), Utilities.GetNonSystemColor(SystemColors.ControlLightLight)) )
						e.Graphics.FillRectangle( brush, checkRect );
				}

				// Checked boxes are sunken: dark top and left, light right and bottom. A selected
				// image that is not checked gets the reverse, a raised box.
				if ( this.Checked == true )
					pen = CreatePen( pen, SystemColors.ControlDark, 1f );
				else
					pen = CreatePen( pen, SystemColors.ControlLightLight, 1f );

				e.Graphics.DrawLine( pen, checkRect.Left, checkRect.Top,
					checkRect.Right - 1, checkRect.Top );

				e.Graphics.DrawLine( pen, checkRect.Left, checkRect.Top,
					checkRect.Left, checkRect.Bottom - 1 );

				if ( this.Checked == true )
					pen = CreatePen( pen, SystemColors.ControlLightLight, 1f );
				else
					pen = CreatePen( pen, SystemColors.ControlDark, 1f );

				e.Graphics.DrawLine( pen, checkRect.Right, checkRect.Top,
					checkRect.Right, checkRect.Bottom );

				e.Graphics.DrawLine( pen, checkRect.Left, checkRect.Bottom,
					checkRect.Right, checkRect.Bottom );

				
			}


			// The image sits one pixel into the box, and one more down and right when checked, so
			// a checked image looks pressed.
			Rectangle glyphRect = new Rectangle( imageStartPosition.X + 1, imageStartPosition.Y + 1, imageSize.Width, imageSize.Height );

			if ( this.Checked == true )
				glyphRect.Offset( 1, 1 );

			// draw the image
			if ( img != null )
			{
				Image image =  img;
				Image temp = image;
				Image bitmapTemp = null;
				try
				{
					if ( image != null)
					{
						if (temp is Bitmap)
							temp = bitmapTemp = CopyImageHelper(temp, imageSize, true);
					}

					if ( this.Enabled == false )
						DrawDisabledImage( e.Graphics, temp, glyphRect.Location, glyphRect.Size );
					else
						e.Graphics.DrawImage( temp, glyphRect.X, glyphRect.Y, glyphRect.Width, glyphRect.Height );
				}
				finally
				{
					if ( bitmapTemp != null )
						bitmapTemp.Dispose();
				}

			}
			else if ( this.Checked == true )
			{
				// in .NET MenuGlyph is actually an enum with the
                // same members as UltraMenuGlyph
                MenuGlyph menuGlyph = 
                    this.RadioCheck == true ? MenuGlyph.Bullet : MenuGlyph.Checkmark;

				Color tempColor = SystemColors.MenuText;
				DrawMenuGlyph( e.Graphics, glyphRect, menuGlyph, tempColor );
			}

			rectangle.Width -= imageAreaSize.Width;

			// make room for the image
			if ( rightToLeft == false )
			{
				rectangle.X += imageAreaSize.Width;
				rectangle.Width -= this.ArrowAreaWidth;
			}
			
			// For a selected item with a check or image, only the text area gets the highlight,
			// because the full-row highlight was skipped above.
			if ( selected == true && (this.Checked == true || img != null )  )
				FillRect( e.Graphics, rectangle, SystemColors.Highlight  );

			Color foreColor;
			if ( this.Enabled == false ) 
			{
				foreColor = SystemColors.GrayText;
			}
			else
			{
				// Selected text uses HighlightText to stay readable on the Highlight fill;
				// unselected text uses ControlText.
				if ( selected == true )
				{
					foreColor = SystemColors.HighlightText;
				}
				else
				{
					foreColor = SystemColors.ControlText;
				}
			}

			using ( StringFormat format = this.GetStringFormat( selected ) )
			{
				this.DrawText( e.Graphics, foreColor, rectangle, format );
			}

			if ( pen != null )
				pen.Dispose( );
		}
		#endregion Draw2000Item

		#region Get2000ItemSize
		/// <summary>
		/// Uses the same width and height formula as the XP measurer, but without the 2-pixel
		/// border additions or the bottom-row pixel, since Draw2000Item draws no outer border and
		/// leaves no gap. Example: a 16x16 image gives a 20x19 column with Office2000 padding; with
		/// PreTextSpace 2, a 60-pixel caption and no shortcut or submenu, the row is 82 wide and
		/// max(19, caption height) high.
		/// </summary>
		private Size Get2000ItemSize( MeasureItemEventArgs e )
		{
			if ( this.IsSeparator )
				return	this.SeparatorSize;

			Size imageAreaSize = this.GetImageAreaSize();
			Font drawFont = SystemInformation.MenuFont;

			StringFormat format = this.GetStringFormat( false );
			Size stringSize = Size.Ceiling( DrawUtility.MeasureString(
				e.Graphics,
				this.Text,
				drawFont,
				new PointF( 0, 0 ),
				format ) );

			if ( this.ShowShortcutResolved )
			{
				// Add the length of the shortcut string
				string shortcutText = this.ShortcutString;
				Size shortcutStringSize = Size.Ceiling( DrawUtility.MeasureString( e.Graphics,
					shortcutText,
					drawFont,
					new PointF( 0, 0 ),
					format ) );

				stringSize.Width += shortcutStringSize.Width + 3; // Add 3 pixel for seperation between text and shortcut
				stringSize.Height = Math.Max( stringSize.Height, shortcutStringSize.Height );
			}

			int xSize = imageAreaSize.Width + this.PreTextSpace + stringSize.Width + this.ArrowAreaWidth;
			int ySize = Math.Max( imageAreaSize.Height, stringSize.Height );

			Size measuredSize = new Size ( xSize, ySize );

			if ( format != null )
				format.Dispose();

			return measuredSize;
		}
		#endregion Get2000ItemSize

		#region DrawStandardItem
		/// <summary>
		/// Paints the Standard style with system menu colors: a Highlight or Menu fill over the
		/// whole row, then the image or check glyph, and then the text. There is no border or
		/// separator drawing, because GetItemSize returns SeparatorSize for separators and this
		/// method is given no special separator branch. Its sizes come from GetStandardItemSize,
		/// which like the Office2000 measurer adds no border pixels.
		/// </summary>
		private void DrawStandardItem( DrawItemEventArgs e )
		{
			Rectangle rectangle = e.Bounds;
			bool selected = ( e.State & DrawItemState.Selected ) == DrawItemState.Selected;

			IGContextMenu igCtxMenu = this.GetContextMenu() as IGContextMenu;
			if ( !this.Enabled && igCtxMenu != null
				&& igCtxMenu.HighlightDisableItemsResolved == DefaultableBoolean.False )
				selected = false;

			Size imageSize = this.GetImageSize();			
			Size imageAreaSize = this.GetImageAreaSize();

			// The full-row fill comes first; selection alone decides the color, whether or not the
			// item has an image or check.
			if ( selected == true)
				FillRect( e.Graphics, rectangle, SystemColors.Highlight  );
			else
				FillRect( e.Graphics, rectangle, SystemColors.Menu );

			// Image area height should be the same as the image item
			imageAreaSize.Height = e.Bounds.Height;

			Pen pen = null;

			bool rightToLeft = this.IsRightToLeft;

			Image img = this.GetImage() as Image;
			Point imageStartPosition = rectangle.Location;
			AdjustImageStartPointForTouchMode( ref imageStartPosition, imageSize, rectangle );

			// In right-to-left layout the image is mirrored, moved left by its width, and moved 4
			// more pixels left, the same placement Draw2000Item uses.
			if ( rightToLeft == true )
			{
				UIElementDrawParams.MirrorPoint(rectangle, ref imageStartPosition );
				imageStartPosition.X -= imageSize.Width;

				// make it appear off a little to the left
				imageStartPosition.X -= 4;
			}

			// The image or glyph is inset 2 pixels from the start point.
			Rectangle glyphRect = new Rectangle( imageStartPosition.X + 2, imageStartPosition.Y + 2, imageSize.Width, imageSize.Height );

			// draw the image
			if ( img != null )
			{
				Image image = img;
				
				Image temp = image;
				Image bitmapTemp = null;
				try
				{
					if ( image != null)
					{
						if (temp is Bitmap)
							temp = bitmapTemp = CopyImageHelper(temp, imageSize, true);
					}

					if ( this.Enabled == false )
						DrawDisabledImage( e.Graphics, temp, glyphRect.Location, glyphRect.Size );
					else
						e.Graphics.DrawImage( temp, glyphRect.X, glyphRect.Y, glyphRect.Width, glyphRect.Height );
				}
				finally
				{
					if ( bitmapTemp != null )
						bitmapTemp.Dispose();
				}
			}
			else if ( this.Checked == true )
			{
				// in .NET MenuGlyph is actually an enum with the
				// same members as UltraMenuGlyph
				MenuGlyph menuGlyph = this.RadioCheck == true ? MenuGlyph.Bullet : MenuGlyph.Checkmark;

				// The check glyph follows the text color rule, so a selected checked item shows a
				// HighlightText mark on the Highlight fill.
				Color tempColor = selected == true ? SystemColors.HighlightText : SystemColors.MenuText;
				DrawMenuGlyph( e.Graphics, glyphRect, menuGlyph, tempColor );
			}

			rectangle.Width -= imageAreaSize.Width;

			// make room for the image
			if ( rightToLeft == false )
			{
				rectangle.X += imageAreaSize.Width;
				rectangle.Width -= this.ArrowAreaWidth;
			}

			// For an item with a check or image, this fills only the text area, in the same
			// Highlight color already used for the whole row.
			if ( selected == true && (this.Checked == true || img != null )  )
				FillRect( e.Graphics, rectangle, SystemColors.Highlight  );

			Color foreColor;
			if ( this.Enabled == false ) 
			{
				foreColor = SystemColors.GrayText;
			}
			else
			{
				if ( selected == true )
				{
					foreColor = SystemColors.HighlightText;
				}
				else
				{
					foreColor = SystemColors.MenuText;
				}
			}

			using ( StringFormat format = this.GetStringFormat( selected ) )
			{
				this.DrawText( e.Graphics, foreColor, rectangle, format );
			}

			if ( pen != null )
				pen.Dispose( );
		}
		#endregion DrawStandardItem

		#region GetStandardItemSize
		/// <summary>
		/// Computes the Standard row size: image column, gap, caption plus shortcut and arrow strip
		/// for the width, and the taller of column and text for the height. No border or bottom-row
		/// pixels are added. Example: a 16x16 image gives a 20x20 column; with PreTextSpace 7, a
		/// 50-pixel caption, a 30-pixel shortcut and a submenu, the width is 20 + 7 + 83 + 16 =
		/// 126.
		/// </summary>
		private Size GetStandardItemSize( MeasureItemEventArgs e )
		{
			if ( this.IsSeparator )
				return	this.SeparatorSize;

			Size imageAreaSize = this.GetImageAreaSize();
			Font drawFont = SystemInformation.MenuFont;
			StringFormat format = this.GetStringFormat( false );
			Size stringSize = Size.Ceiling( DrawUtility.MeasureString( 
				e.Graphics,
				this.Text, 
				drawFont,
				new PointF( 0, 0 ),
				format ) );
			if ( this.ShowShortcutResolved )
			{
				// Add the Length of Shortcut string
				string shortcutText = this.ShortcutString;
				Size shortcutStringSize = Size.Ceiling( DrawUtility.MeasureString( e.Graphics,
					shortcutText,
					drawFont,
					new PointF( 0, 0 ),
					format ) );

				stringSize.Width += shortcutStringSize.Width + 3; // Add 3 pixel for seperation between text and shortcut
				stringSize.Height = Math.Max( stringSize.Height, shortcutStringSize.Height );
			}

			int xSize = imageAreaSize.Width + this.PreTextSpace + stringSize.Width + this.ArrowAreaWidth;
			int ySize = Math.Max( imageAreaSize.Height, stringSize.Height );

			Size measuredSize = new Size ( xSize, ySize );

			if ( format != null )
				format.Dispose();

			return measuredSize;
		}
		#endregion GetStandardItemSize

		#region Draw2008Item
		/// <summary>
		/// Paints the VisualStudio2008 style. The row has 2-pixel side margins, a gradient icon
		/// column with a dark and white double divider, a rounded gradient highlight, and colors
		/// from the VisualStudio2008 table. Its size comes from Get2003ItemSize, so the bottom-row
		/// pixel is removed here as in the XP and 2003 draw methods.
		/// </summary>
		private void Draw2008Item( DrawItemEventArgs e )
		{
			
			bool bottomItem = this.IsBottomItem( e.Index );

			Rectangle rectangle = e.Bounds;
			bool isSeparator = this.IsSeparator;
			bool selected = ( e.State & DrawItemState.Selected ) == DrawItemState.Selected;			

			IGContextMenu igCtxMenu = this.GetContextMenu() as IGContextMenu;
			if ( !this.Enabled && igCtxMenu != null
				&& igCtxMenu.HighlightDisableItemsResolved == DefaultableBoolean.False )
				selected = false;

			FillRect( e.Graphics, rectangle, MSColors.MenuDroppedBackColor );

			// The rectangle shrinks by 4 and shifts right by 2, leaving 2-pixel margins of
			// background at both sides.
			rectangle.Size -= new Size( 4, 0 );
			rectangle.X += 2;

			if ( bottomItem == false )
				rectangle.Height -= 1;

			Size imageSize = GetImageSize();			
			Size imageAreaSize = GetImageAreaSize();
			imageAreaSize.Height = e.Bounds.Height;

			Pen pen = null;

			bool rightToLeft = this.IsRightToLeft;

			// The image column is not mirrored here, so the column and divider stay at the left
			// even in right-to-left layout.
			Rectangle imageRect = new Rectangle ( rectangle.Location, imageAreaSize );

			// First fill the image area with a simple gradiant going towards the right
			using ( LinearGradientBrush lgb = new LinearGradientBrush( new Rectangle ( imageRect.X - 1, imageRect.Y, imageRect.Width + 1, imageRect.Height ), VisualStudio2008ColorTable.Colors.MenuIconAreaGradientLight, VisualStudio2008ColorTable.Colors.MenuIconAreaGradientDark, LinearGradientMode.Horizontal ) )
			{
				// The brush rectangle starts one pixel left of the filled area, so the fill lies
				// within a single span of the horizontal gradient.
				e.Graphics.FillRectangle( lgb, imageRect );
			}

			// Draw the image area separator
			using ( Pen separatorPen = new Pen( VisualStudio2008ColorTable.Colors.MenuIconAreaSeparator ) )
			{
				// The divider is a separator-colored line on the column's right edge with a white
				// line just right of it, giving a two-tone rule.
				e.Graphics.DrawLine( separatorPen, imageRect.Right, imageRect.Top, imageRect.Right, imageRect.Bottom );
			}

			using ( Pen whitePen = new Pen( Color.White ) )
			{
				e.Graphics.DrawLine( whitePen, imageRect.Right + 1, imageRect.Top, imageRect.Right + 1, imageRect.Bottom );
			}

			// Make space for the border
			rectangle.Width -= 2;
			rectangle.X += 1;

			if ( isSeparator == false && selected == true )
			{				
				// The highlight gradient runs from light to dark with factors 0, 1, 1 at 0, 0.5,
				// 1, so it reaches the dark color at mid-height and stays dark below. It is filled
				// one pixel inside the rectangle, and then a Rounded3 border in the highlight
				// border color is drawn around the full rectangle.
				const float startPos = .5f;
				
				// Fill the base color
				LinearGradientBrush baseBrush = new LinearGradientBrush( rectangle, VisualStudio2008ColorTable.Colors.MenuItemHighlightGradientLight, VisualStudio2008ColorTable.Colors.MenuItemHighlightGradientDark, LinearGradientMode.Vertical );

				Blend blend = new Blend( 3 );
				blend.Positions = new float[] { 0, startPos, 1 };
				blend.Factors = new float[] { 0, 1, 1 };
				baseBrush.Blend = blend;

				e.Graphics.FillRectangle( baseBrush, Rectangle.Inflate( rectangle, -1, -1 ) );

				// TempDrawCache supplies the drawing cache that DrawBorders needs and is disposed
				// right after the border is drawn.
				using ( TempDrawCache drawCache = new TempDrawCache( e.Graphics, ColorRenderMode.Color) )
				{
					DrawUtility.DrawBorders( e.Graphics, UIElementBorderStyle.Rounded3, System.Windows.Forms.Border3DSide.All, VisualStudio2008ColorTable.Colors.MenuItemHighlightBorder, Color.Empty, Color.Empty, rectangle, rectangle, false, drawCache, false );
				}
			}

			if ( isSeparator == true )
			{
				// The separator is indented past the column and gap like the other styles and
				// drawn in the table's SeparatorDark color; its end points are not mirrored.
				int space = this.PreTextSpace + imageAreaSize.Width;
				rectangle.X += space;
				rectangle.Width -= space;

				rectangle.Y += 1;
				Point point1 = rectangle.Location;
				Point point2 = point1;
				point2.X += rectangle.Width;

				pen = CreatePen( pen, this.MSColors.SeparatorDark, 1f );

				e.Graphics.DrawLine( pen, point1, point2 );
			}
			else
			{
				Point imageStartPosition = rectangle.Location;
				AdjustImageStartPointForTouchMode( ref imageStartPosition, imageSize, rectangle );

				if ( rightToLeft == true )
				{
					UIElementDrawParams.MirrorPoint(rectangle, ref imageStartPosition );
					imageStartPosition.X -= imageSize.Width;
				}

				if ( this.Checked == true )
				{
					int offset = rightToLeft == true ? -3 : 1;

					Rectangle checkRect = new Rectangle( imageStartPosition.X + offset, imageStartPosition.Y + 1, imageSize.Width + 3, imageSize.Height + 3 );

					// Enabled check boxes use a highlight fill and border when selected and a
					// plain checkmark fill and border otherwise. Disabled check boxes get only a
					// GrayText outline.
					if ( this.Enabled == true )
					{
						if ( selected == true )
						{
							FillRect( e.Graphics, checkRect, VisualStudio2008ColorTable.Colors.MenuItemCheckmarkHighlight );
							pen = CreatePen( pen, VisualStudio2008ColorTable.Colors.MenuItemCheckmarkHighlightBorder, 1f );
						}
						else
						{
                            FillRect(e.Graphics, checkRect, VisualStudio2008ColorTable.Colors.MenuItemCheckmark);
							pen = CreatePen( pen, VisualStudio2008ColorTable.Colors.MenuItemCheckmarkBorder, 1f );
						}
					}
					else
					{
						pen = CreatePen( pen, SystemColors.GrayText, 1f );
					}

					e.Graphics.DrawRectangle( pen, checkRect );
				}

				rectangle.Inflate( -1, -1 );

				object img = this.GetImage();

				Image image = img as Image;
				
				if ( rightToLeft == true )
					imageStartPosition.X -= 4;

				// draw the image
				if ( image != null )
				{
					Image temp = image;
					Image bitmapTemp = null;
					try
					{
                        if (!ReferenceEquals(image, null))
						{
							if (temp is Bitmap)
								temp = bitmapTemp = CopyImageHelper(temp, imageSize, true);
						}

						// As in Draw2003Item, a selected image gets no shadow offset; only Enabled
						// chooses between plain and disabled drawing.
						if ( this.Enabled == true )
						{
							// draw enabled normal
							e.Graphics.DrawImage( temp, imageStartPosition.X + 3, imageStartPosition.Y + 3, imageSize.Width, imageSize.Height );
						}
						else
						{
							// draw disabled normal
							DrawDisabledImage( e.Graphics, temp, new Point( imageStartPosition.X + 3, imageStartPosition.Y + 3 ), imageSize );
						}
					}
					finally
					{
						if ( bitmapTemp != null )
							bitmapTemp.Dispose();
					}
				}
				else if ( this.Checked == true )
				{
                    // in .NET MenuGlyph is actually an enum with the
                    // same members as UltraMenuGlyph
                    MenuGlyph menuGlyph = RadioCheck == true ? MenuGlyph.Bullet : MenuGlyph.Checkmark;

                    // Without an image, a checked item's glyph is recolored to the table's context
                    // menu fore color, whatever its selection.
                    Color tempColor = VisualStudio2008ColorTable.Colors.ContextMenuForeColor;

					DrawMenuGlyph( e.Graphics, new Rectangle( imageStartPosition.X + 3, imageStartPosition.Y + 3, imageSize.Width, imageSize.Height ), menuGlyph, tempColor );
				}

				// Unlike the other styles, PreTextSpace is added back, so the text width shrinks
				// by the column width minus the gap. Example: a 23-pixel column with a gap of 8
				// narrows the text rectangle by 15, before the left-to-right shift and arrow
				// reservation.
				rectangle.Width -= (imageAreaSize.Width - this.PreTextSpace);

				// make room for the image
				if ( rightToLeft == false )
				{
					rectangle.X += imageAreaSize.Width;
					rectangle.Width -= this.ArrowAreaWidth;
				}

				Color foreColor;
				// Enabled text uses the table's highlight fore color when selected and its normal
				// fore color otherwise; disabled text is GrayText.
				if ( this.Enabled == false ) 
				{
					foreColor = SystemColors.GrayText;
				}
				else
				{
					if ( selected == true )
					{
                        foreColor = VisualStudio2008ColorTable.Colors.ContextMenuHighlightForeColor;
					}
					else
					{
                        foreColor = VisualStudio2008ColorTable.Colors.ContextMenuForeColor;
					}
				}

				using ( StringFormat format = this.GetStringFormat( selected ) )
				{
					this.DrawText( e.Graphics, foreColor, rectangle, format );
				}
			}

			if ( pen != null )
				pen.Dispose( );
		}
		
		#endregion //Draw2008Item
		#endregion Draw Items

		#region OwnerStyledItem

		/// <summary>
		/// Paints the OwnerStyled style from an appearance that the IGContextMenu resolves through
		/// its owner-styled appearance event. That event may also choose a border style. Back
		/// color, image background, borders, separator color, image and text colors all come from
		/// the appearance, with the Office2013 table as the fallback. Sizes come from
		/// Get2003ItemSize, with the default padding and gap.
		/// </summary>
		private void DrawOwnerStyledItem(System.Windows.Forms.DrawItemEventArgs e)
		{
			bool bottomItem = this.IsBottomItem(e.Index);

			Rectangle rectangle = e.Bounds;
			bool isSeparator = this.IsSeparator;
			bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;

			IGContextMenu igCtxMenu = this.GetContextMenu() as IGContextMenu;
			if (!Enabled && igCtxMenu != null
				&& igCtxMenu.HighlightDisableItemsResolved == DefaultableBoolean.False)
				selected = false;

			// The 2-pixel side margins are taken before the background is painted, so the
			// appearance fills only the inner part and the bounds outside it are not painted here.
			rectangle.Width -= 4;
			rectangle.X += 2;

			UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
			// Without an IGContextMenu there is no event, so an empty appearance with the default
			// border style is used. Otherwise the handler can set colors and images and change
			// borderStyle through the ref argument.
			AppearanceData appData = igCtxMenu == null ? new AppearanceData() : igCtxMenu.FireResolveOwnerStyledMenuItemAppearanceEvent(e, this, ref borderStyle);

			// An unset back color falls back to the MSColors dropped background, which for
			// OwnerStyled is the Office2013 table.
			if (!appData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
				appData.BackColor = this.MSColors.MenuDroppedBackColor;

			// Borders are drawn only when the appearance's border alpha is not Transparent; the
			// same flag decides whether the background is clipped to the border shape.
			bool drawBorders = appData.BorderAlpha != Alpha.Transparent;

			// While borders are drawn, the background and image background are clipped to the
			// region of the chosen border style, so fills do not spill past rounded corners. The
			// original clip is restored before the borders themselves are drawn.
			using (Region context = DrawUtility.CreateBorderRegion(rectangle, borderStyle))
			{
				Region originalClip = e.Graphics.Clip;

				if (drawBorders)
					e.Graphics.Clip = context;

				DrawUtility.DrawBackColor(null, e.Graphics, ref appData, rectangle, rectangle, Enabled);
				
				if (appData.HasPropertyBeenSet(AppearancePropFlags.ImageBackground))
					DrawUtility.DrawImageBackground(e.Graphics, ref appData, AlphaBlendMode.Optimized, rectangle, null, rectangle, null);

				e.Graphics.Clip = originalClip;
			}

			if (drawBorders)
				DrawUtility.DrawBorders(e.Graphics, borderStyle, Border3DSide.All, ref appData, AlphaBlendMode.Standard, rectangle, rectangle, ColorRenderMode.Color);

			// After the border pass, the rectangle is shrunk like the XP and 2003 styles: one
			// pixel each way, and one more in height for rows that are not the bottom of their
			// group.
			rectangle.Size -= new Size(1, 1);

			if (bottomItem == false)
				rectangle.Height -= 1;

			Size imageSize = GetImageSize();
			Size imageAreaSize = GetImageAreaSize();
			imageAreaSize.Height = e.Bounds.Height;

			bool rightToLeft = this.IsRightToLeft;

			Rectangle imageRect = new Rectangle(rectangle.Location, imageAreaSize);

			if (rightToLeft == true)
				UIElementDrawParams.MirrorRect(rectangle, ref imageRect, false);

			// The separator is indented past the column and gap and placed at the vertical middle
			// plus one. Example: a 3-pixel row at top 50 that is not bottom leaves a height of 1,
			// so the line is drawn at y 51.
			if (isSeparator == true)
			{
				int space = this.PreTextSpace + imageAreaSize.Width;
				rectangle.X += space;
				rectangle.Width -= space;

				rectangle.Y += rectangle.Height / 2 + 1;
				Point point1 = rectangle.Location;
				Point point2 = point1;
				point2.X += rectangle.Width;

				if (rightToLeft == true)
				{
					UIElementDrawParams.MirrorPoint(e.Bounds, ref point1);
					UIElementDrawParams.MirrorPoint(e.Bounds, ref point2);
				}

				// The line color prefers the appearance's BorderColor3DBase, then its ForeColor,
				// and falls back to SeparatorDark.
				Color color = MSColors.SeparatorDark;
				if (appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase))
					color = appData.BorderColor3DBase;
				else if (appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
					color = appData.ForeColor;

				using (Pen pen = CreatePen(null, color, 1f))
				{
					e.Graphics.DrawLine(pen, point1, point2);
				}
			}
			else
			{
				Point imageStartPosition = rectangle.Location;
				AdjustImageStartPointForTouchMode(ref imageStartPosition, imageSize, rectangle);

				if (rightToLeft == true)
				{
					UIElementDrawParams.MirrorPoint(rectangle, ref imageStartPosition);
					imageStartPosition.X -= imageSize.Width;
				}

				rectangle.Inflate(-1, -1);

				// An image set on the appearance replaces the item's own Image and ImageList
				// lookup for this drawing only.
				object img = appData.HasPropertyBeenSet(AppearancePropFlags.Image) ? appData.GetImage(null) : this.GetImage();

				Image image = img as Image;

				if (rightToLeft == true)
					imageStartPosition.X -= 4;

				// draw the image
				if (image != null)
				{
					Image temp = image;
					Image bitmapTemp = null;
					try
					{
						if (!ReferenceEquals(image, null))
						{
							if (temp is Bitmap)
								temp = bitmapTemp = CopyImageHelper(temp, imageSize, true);
						}

						if (this.Enabled == true)
						{
							// draw enabled normal
							e.Graphics.DrawImage(temp, imageStartPosition.X + 3, imageStartPosition.Y + 3, imageSize.Width, imageSize.Height);
						}
						else
						{
							// draw disabled normal
							DrawDisabledImage(e.Graphics, temp, new Point(imageStartPosition.X + 3, imageStartPosition.Y + 3), imageSize);
						}
					}
					finally
					{
						if (bitmapTemp != null)
							bitmapTemp.Dispose();
					}
				}
				else if (this.Checked == true)
				{
					// in .NET MenuGlyph is actually an enum with the
					// same members as UltraMenuGlyph
					MenuGlyph menuGlyph = this.RadioCheck == true ? MenuGlyph.Bullet : MenuGlyph.Checkmark;
					ContextMenu ctxMenu = this.GetContextMenu();

					// No check box frame is drawn in this style. A plain checkmark under an
					// IGContextMenu is the Office2007CheckGlyph bitmap, drawn unscaled 2 pixels
					// in; radio items and other owners get a system glyph in the Office2013 fore
					// color.
					if (ctxMenu is IGContextMenu && !RadioCheck)
					{
						System.Drawing.Bitmap checkImage = ((IGContextMenu)ctxMenu).Office2007CheckGlyph;

						e.Graphics.DrawImageUnscaled(checkImage, new Rectangle(
							imageStartPosition.X + 2,
							imageStartPosition.Y + 2,
							checkImage.Width, checkImage.Height));
					}
					else
					{
						Color tempColor = Office2013ColorTable.Colors.MenuItemForeColor;

						DrawMenuGlyph(e.Graphics, new Rectangle(imageStartPosition.X + 3, imageStartPosition.Y + 3, imageSize.Width, imageSize.Height), menuGlyph, tempColor);
					}
				}

				// The text rectangle is narrowed like the XP and 2003 styles, so the width budget
				// from Get2003ItemSize lines up.
				rectangle.Width -= imageAreaSize.Width;

				// make room for the image
				if (rightToLeft == false)
				{
					rectangle.X += imageAreaSize.Width;
					rectangle.Width -= this.ArrowAreaWidth;
				}

				Color foreColor;
				// Text color prefers the appearance's ForeColorDisabled or ForeColor, depending on
				// Enabled, and falls back to the Office2013 table; selection does not change it.
				if (this.Enabled == false)
				{
					foreColor = appData.HasPropertyBeenSet(AppearancePropFlags.ForeColorDisabled) ? appData.ForeColorDisabled : Office2013ColorTable.Colors.MenuItemForeColorDisabled;
				}
				else
				{
					foreColor = appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor) ? appData.ForeColor : Office2013ColorTable.Colors.MenuItemForeColor;
				}

				using (StringFormat format = this.GetStringFormat(selected))
				{
					this.DrawText(e.Graphics, foreColor, rectangle, format);
				}
			}
		}
		#endregion OwnerStyledItem
	}
}
