using System;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Security;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.IGControls
{
	#region IGContextMenu

	#region Base Class Implementation

	/// <summary>
	/// Represents a single popup menu.
	/// </summary>
	[ToolboxItem(false)]
	public class IGContextMenu : ContextMenu
	{
        #region Constants

        internal static readonly Size ImageSizeDefault = new Size(16, 16);
        private const bool ShowShortcutsDefault = false;

		#endregion //constants

		#region Member Variables
		
		private MenuStyle menuStyle = MenuStyle.OfficeXP;
		private Size imageSize = ImageSizeDefault;

		private bool showShortcuts;
		private IntPtr hookHandle = IntPtr.Zero;
		private DefaultableBoolean highlightDisableItems;
        private ImageList imageList;
        private NativeWindowMethods.HookProc hookCallBack;
        private bool pendingMenuLoopInit;

		private Bitmap office2007CheckGlyph;

        System.IO.Stream    scrollArrowUpStream    = null;
        System.IO.Stream    scrollArrowDownStream  = null;
        System.Drawing.Image scrollArrowUpImage    = null;
        System.Drawing.Image scrollArrowDownImage = null;
        private bool touchMetricsEnabled;

        #endregion //Member Variables

        #region Constructors

        /// <summary>
		/// Initializes a new instance of the IGContextMenu class.
		/// </summary>
		public IGContextMenu()
		{
		}

        /// <summary>
        /// Initializes a new instance of the IGContextMenu class.
        /// </summary>
        /// <param name="menuItems">Specifies the collection<MenuItem> to associate with IGContextMenu.</param>
        public IGContextMenu( MenuItem[] menuItems ) : base (menuItems)
		{
		}

        #endregion //Constructors

        #region Properties

        #region Style

        /// <summary>
        /// Gets or sets the style.
        /// </summary>
        public MenuStyle Style
		{
			get
			{
				return this.menuStyle;
			}
			set
			{
				this.menuStyle = value;
			}
		}

		/// <summary>
		/// Returns the resolved menu style. If the menu is not
		/// currently popped up, this propery returns Standard.
		/// </summary>
		public MenuStyle StyleResolved
		{
			get
			{
				// The hook handle is non-zero only between OnPopup and the end of the menu loop,
				// so outside that window every style-dependent metric resolves as Standard.
				if (this.hookHandle == IntPtr.Zero)
					return MenuStyle.Standard;

				return this.Style;
			}
		}

		#endregion // Style

		#region HighlightDisableItems

		/// <summary>
		/// Indicates whether disabled menu items are highlighted.
		/// </summary>
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean HighlightDisableItems
		{
			get
			{
				return this.highlightDisableItems;
			}

			set
			{
				this.highlightDisableItems = value;
			}
		}

		/// <summary>
		/// Gets the resolved setting of the disable menu item highlighting.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden) ]
		public DefaultableBoolean HighlightDisableItemsResolved
		{
			get
			{
				// An explicit True or False always wins; only Default falls through to the
				// per-style rule.
				if ( DefaultableBoolean.Default != this.highlightDisableItems )
					return this.highlightDisableItems;

				// Office-family styles draw their own disabled look and get no highlight;
				// Standard, System and any other style highlight disabled items.
				switch ( this.Style )
				{
					case MenuStyle.Office2000:
					case MenuStyle.OfficeXP:
					case MenuStyle.Office2007:
					case MenuStyle.ScenicRibbon:
                    case MenuStyle.Office2010:
                    case MenuStyle.Office2013:
						return DefaultableBoolean.False;
				}

				return DefaultableBoolean.True;
			}
		}

		#endregion // HighlightDisableItems

		#region ShowShortcuts

		/// <summary>
		/// Indicates whether shortcuts will be displayed.
		/// </summary>
		[DefaultValue(ShowShortcutsDefault)]
		public bool ShowShortcuts
		{
			get
			{
				return this.showShortcuts;
			}
			set
			{
				if (this.showShortcuts == value )
					return;

				this.showShortcuts = value;
			}
		}

		#endregion // ShowShortcuts

        #region ImageSize

        /// <summary>
        /// Gets or sets the size of icons in pixels.
        /// </summary>
        public Size ImageSize
        {
            set
            {
                if ( value == this.imageSize )
                    return;

                // This checks the current size rather than the incoming value, so a negative value
                // passed in is stored without an exception.
                if ( this.imageSize.Width < 0 || this.imageSize.Height < 0 )
                {
                    throw new System.ArgumentOutOfRangeException( "Width and Height must be at least 0."  );
                }

                this.imageSize = value;
            }

            get
            {
                return this.imageSize;
            }
        }

        /// <summary>
        /// Determines whether the ImageSize property 
        /// should be persisted.
        /// </summary>
        /// <returns></returns>
        protected bool ShouldSerializeImageSize() 
        {
            return this.imageSize != ImageSizeDefault;
        }

        /// <summary>
        /// Resets the ImageSize property to its default value.
        /// </summary>
        public void ResetImageSize()
        {
            this.ImageSize = ImageSizeDefault;
        }

        #endregion // ImageSize

        #region ImageList

        /// <summary>
        /// Gets or sets the image list.
        /// </summary>
        public ImageList ImageList
        {
            get
            {
                return this.imageList;
            }
            set
            {
				this.imageList = value;
            }
        }

        #endregion //ImageList

        #region Office2007CheckGlyph

        /// <summary>
        /// Returns an image for the Check glyph for Office2007
        /// </summary>
        internal Bitmap Office2007CheckGlyph
		{
			get
			{
				// The glyph is loaded once and cached until Dispose; magenta pixels in the bitmap
				// become transparent.
				if (this.office2007CheckGlyph == null)
				{
					Type t  = typeof(UltraControlBase);
					System.IO.Stream s = t.Module.Assembly.GetManifestResourceStream( t, "Graphics.Glyphs.ContextMenu.Office2007ContextMenuCheckGlyph.bmp" );
						
					this.office2007CheckGlyph = new Bitmap( s );
					this.office2007CheckGlyph.MakeTransparent(Color.Magenta);
				}

				return this.office2007CheckGlyph;
			}
		}

		#endregion // Office2007CheckGlyph

		#region MSColors

		internal MicrosoftColorTable MSColors 
		{
			get
			{
				// OwnerStyled shares the Office2013 table, so its fallback colors match
				// Office2013. OfficeXP, Office2000, Standard and System get null, and any caller
				// reading a color from it must not be reached for those styles.
				if (this.Style == MenuStyle.Office2003)
					return Office2003ColorTable.Colors;
				else 
					if (this.Style == MenuStyle.VisualStudio2005)
					return VisualStudio2005ColorTable.Colors;
				else 
					if (this.Style == MenuStyle.Office2007)
					return Office2007ColorTable.Colors;
				else
					if (this.Style == MenuStyle.VisualStudio2008)
						return VisualStudio2008ColorTable.Colors;
				else
					if (this.Style == MenuStyle.ScenicRibbon)
						return ScenicRibbonColorTable.Colors;
				else
					if (this.Style == MenuStyle.Office2010)
						return Office2010ColorTable.Colors;
                else
                    if (this.Style == MenuStyle.Office2013)
                        return Office2013ColorTable.Colors;
                else if ( this.Style == MenuStyle.OwnerStyled )
                    return Office2013ColorTable.Colors;
                else
					return null;

			}
		}
		#endregion // MSColors

		#region HasMenuItems

		private bool HasMenuItems
		{
			get
			{
				return this.MenuItems.Count > 0;
			}
		}
		#endregion // HasMenuItems

		#region HasVisibleMenuItems

		private bool HasVisibleMenuItems
		{
			get
			{
				// A menu whose items are all hidden counts as empty, so OnPopup installs no hook
				// for it.
				if (this.HasMenuItems)
				{
					foreach(MenuItem item in this.MenuItems)
					{
						if (item.Visible)
							return true;
					}
				}

				return false;
			}
		}
        #endregion // HasVisibleMenuItems
        #region ScrollArrowUpImage
        internal System.Drawing.Image ScrollArrowUpImage
        {
            get
            {
                // The source stream stays open for the image's lifetime because an image built
                // from a stream needs that stream. Both are released only in Dispose.
                if ( null == this.scrollArrowUpImage )
                {
                    string manifestStreamName = "Graphics.ContextMenuScrollArrow.ico";
                    Type t = typeof(UltraControlBase);
        
                    this.scrollArrowUpStream = t.Module.Assembly.GetManifestResourceStream( t, manifestStreamName );
                    if ( null != this.scrollArrowUpStream )
                        this.scrollArrowUpImage = System.Drawing.Image.FromStream( this.scrollArrowUpStream );
                }

                return this.scrollArrowUpImage;
            }
        }
        #endregion // ScrollArrowUpImage
        #region ScrollArrowDownImage
        internal System.Drawing.Image ScrollArrowDownImage
        {
            get
            {
                if ( null == this.scrollArrowDownImage )
                {
                    // The down arrow is loaded from the same icon as the up arrow and then turned
                    // 180 degrees. It needs its own stream and image so that rotating it leaves
                    // the up arrow as it is.
                    string manifestStreamName = "Graphics.ContextMenuScrollArrow.ico";
                    Type t = typeof(UltraControlBase);

                    this.scrollArrowDownStream = t.Module.Assembly.GetManifestResourceStream( t, manifestStreamName );
                    if ( null != this.scrollArrowDownStream )
                        this.scrollArrowDownImage = System.Drawing.Image.FromStream( this.scrollArrowDownStream );

					// Rotation is done on the Bitmap instance; if the decoded image is not a
					// Bitmap, the down arrow is returned unrotated.
					System.Drawing.Bitmap scrollArrowDownBitmap = this.scrollArrowDownImage as System.Drawing.Bitmap;
					if (scrollArrowDownBitmap != null)
						scrollArrowDownBitmap.RotateFlip( System.Drawing.RotateFlipType.Rotate180FlipNone );
                }

                return this.scrollArrowDownImage;
            }
        }
        #endregion // ScrollArrowDownImage

	    #endregion // Properties

        #region Methods

        #region OnPopup

        /// <summary>
		/// Called when the popup is displayed.
		/// </summary>
		/// <param name="e"></param>
        protected override void OnPopup(EventArgs e) 
		{
			base.OnPopup(e);
		
			// With no visible items, no native menu window is expected, so both hooking and the
			// owner-draw setup are skipped.
			if (!this.HasVisibleMenuItems)
				return;

			// Standard and System use the native non-client drawing, so only the other styles need
			// the window hook that subclasses the menu window.
			if (this.Style != MenuStyle.Standard && this.Style != MenuStyle.System)
				this.InstallHook();

			InitializeOwnerDrawState();
        }

		#endregion OnPopup

		#region Dispose

		/// <summary>
		/// Protected explicit dispose.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// The hook is removed before the cached images are disposed, so the hook callback
			// cannot paint with an image that has already been freed.
			this.RemoveHook();

			if (this.scrollArrowUpStream != null)
				this.scrollArrowUpStream.Close();

			if (this.scrollArrowUpImage != null)
				this.scrollArrowUpImage.Dispose();

			if (this.scrollArrowDownStream != null)
				this.scrollArrowDownStream.Close();

			if (this.scrollArrowDownImage != null)
				this.scrollArrowDownImage.Dispose();

			if (this.office2007CheckGlyph != null)
				this.office2007CheckGlyph.Dispose();

			base.Dispose( disposing );
		}
		#endregion // Dispose
        
		#region Helpers
		#region GetBorderWidth

		/// <summary>
		/// Returns the sizes of the four borders for the current style.
		/// </summary>
		/// <returns></returns>
		protected internal virtual UIElementBorderWidths GetBorderWidth()
		{
			UIElementBorderWidths widths = new UIElementBorderWidths();
			
			int leftBorder;
			int rightBorder;
			int topBorder;
			int bottomBorder;

			// This uses StyleResolved, so the borders follow the Standard widths of 3 on every
			// side whenever no hook is installed.
			switch (this.StyleResolved)
			{
				case MenuStyle.Standard:
				case MenuStyle.Office2000:
				{
					leftBorder = 3;
					rightBorder = leftBorder;
					topBorder = 3;
					bottomBorder = topBorder;
					break;
				}

				case MenuStyle.Office2007:
				case MenuStyle.ScenicRibbon:
				case MenuStyle.Office2010:
				case MenuStyle.Office2013:
					// A one-pixel solid border plus one pixel of padding gives 2 on every side for
					// the flat ribbon-era styles.
					leftBorder = 2;
					rightBorder = 2;
					topBorder = 2;
					bottomBorder = 2;
					break;

				case MenuStyle.OfficeXP:
				case MenuStyle.Office2003:
				case MenuStyle.VisualStudio2005:
				case MenuStyle.System:
				case MenuStyle.WindowsVistaToolbar:
				case MenuStyle.VisualStudio2008:
				default:
					// Flat styles have a 1-pixel side border and 3 pixels at the top and bottom,
					// which leaves room above the first item and below the last.
					leftBorder = 1;
					rightBorder = 1;
					topBorder = 3;
					bottomBorder = 3;
					break;
			}

			widths.Left = leftBorder;
			widths.Right = rightBorder;
			widths.Top = topBorder;
			widths.Bottom = bottomBorder;

			return widths;
		}
		#endregion // GetBorderWidth

        #region EraseBackground
        /// <summary>
        /// Called before painting the collapsed caption text, for custmizations.
        /// Returns false if default painting is to occur.
        /// </summary>
        /// <param name="e"></param>
        protected internal virtual bool EraseBackground(PaintEventArgs e)
        {
            return true;
        }
        #endregion EraseBackground

        #region NonClientPaint

        /// <summary>
        /// Called to according to the current style to paint the non-client area.
        /// </summary>
        /// <param name="e"></param>
        protected internal virtual bool NonClientPaint( PaintEventArgs e, Rectangle displayRect)
        {
            // This switch uses Style, not StyleResolved, because painting happens only while the
            // menu window is subclassed, which means the hook is live.
            MenuStyle style = this.Style;

			switch ( style)
			{
				case MenuStyle.Office2003:
				case MenuStyle.VisualStudio2005:
				case MenuStyle.Office2007:
				case MenuStyle.VisualStudio2008:
				case MenuStyle.ScenicRibbon:
				case MenuStyle.Office2010:
                case MenuStyle.Office2013:
                {
                    // The colors come from MSColors, which is non-null for every style listed in
                    // this case.
                    e.Graphics.Clear(MSColors.MenuDroppedBackColor);
                    Color borderColor = MSColors.PopupMenuBorder;
                    ControlPaint.DrawBorder(e.Graphics, displayRect, borderColor, ButtonBorderStyle.Solid);
					break;
				}
				case MenuStyle.OfficeXP:
                {
                    e.Graphics.Clear(XPItemColor.MenuDroppedBackColor);
                    Color borderColor = XPItemColor.MenuDroppedBorder;
                    ControlPaint.DrawBorder(e.Graphics, displayRect, borderColor, ButtonBorderStyle.Solid);
					break;
				}
                
				case MenuStyle.Standard:
				case MenuStyle.Office2000:
				{
					e.Graphics.Clear( SystemColors.Control );
					ControlPaint.DrawBorder3D( e.Graphics, displayRect,
						Border3DStyle.Raised, Border3DSide.All );
					break;
				}
                case MenuStyle.OwnerStyled:
                {
                    // The background is cleared to the Office2013 color first, so that an
                    // appearance with no back color set still gives a filled background.
                    e.Graphics.Clear(MSColors.MenuDroppedBackColor);
                    AppearanceData appData= this.FireResolveOwnerStyledMenuAppearanceEvent();
                    // The handler's back color is drawn only when at least one back-color flag is
                    // set; otherwise the cleared background stays.
                    if ( appData.HavePropertiesBeenSet( AppearancePropFlags.BackColor|AppearancePropFlags.BackColor2) )
                    {
                        DrawUtility.DrawBackColor( null, e.Graphics, ref appData, displayRect, displayRect, true );
                    }

                    // A border color supplied by the handler is used only when its flag is set;
                    // otherwise the Office2013 popup border is used.
                    Color borderColor = appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) ? appData.BorderColor : MSColors.PopupMenuBorder;
                    ControlPaint.DrawBorder( e.Graphics, displayRect, borderColor, ButtonBorderStyle.Solid );

					break;
				}
                
            }			
            
            return true;
        }
        #endregion // NonClientPaint

		#region ResetOwnerDrawState

		/// <summary>
		/// Recursive call to initalize the state for a given item and its children.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="items"></param>
		private void ResetOwnerDrawState(bool value, Menu.MenuItemCollection items)
		{
			foreach (MenuItem item in items)
			{
				if (item is IGMenuItem)
				{
					// Under the Standard style, separator items ("-") are left for Windows to
					// draw, and every other IGMenuItem follows the value passed in. Plain
					// MenuItems are never changed here, but their children are still visited.
					if (this.StyleResolved == MenuStyle.Standard && item.Text == "-")
						item.OwnerDraw = false;
					else
						item.OwnerDraw = value;
				}

				// Recursion covers submenus so that nested items also share the same owner-draw
				// state before the popup is shown.
				ResetOwnerDrawState(value, item.MenuItems);
			}
		}
		#endregion // ResetOwnerDrawState

		#region InitializeOwnerDrawState

		/// <summary>
		/// Sets the initial owner draw state to the menu items,
		/// depending on whether we are using the normal menu
		/// style or our own.
		/// </summary>
		private void InitializeOwnerDrawState()
		{
			// Disable owner draw of items while in Windows style.
			ResetOwnerDrawState(false, this.MenuItems);

			// OTOH, enable owner draw in Custom style.
			ResetOwnerDrawState(this.Style != MenuStyle.System, this.MenuItems);
		}
		#endregion // InitializeOwnerDrawState

		#region InstallHook

		/// <summary>
		/// Installs our hook proc to force custom processing of Windows messages.
		/// </summary>
		private bool InstallHook()
		{
			// The flag is set before the hook exists so that the first WM_ENTERMENULOOP seen by
			// the new hook is consumed instead of removing the hook.
			this.pendingMenuLoopInit = true;

			try 
			{
				SecurityPermission perm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				if (Utilities.CanAssert)
					perm.Assert();

				InstallHookUnsafe();
				return true;
			}
			catch 
			{
				return false;  // we've failed to get the permissions needed
			}
		}
		#endregion // InstallHook

		#region RemoveHook

		/// <summary>
		/// Removes our hookproc.
		/// </summary>
		private void RemoveHook()
		{
			try 
			{
				SecurityPermission perm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				if (Utilities.CanAssert)
					perm.Assert();

				RemoveHookUnsafe();
			}
			catch 
			{
				return;  // we've failed to get the permissions needed
			}
		}
		#endregion // RemoveHook

		#region InstallHookUnsafe

		/// <summary>
		/// Actually installs our hook proc to force custom processing of Windows messages.
		/// </summary>
		private void InstallHookUnsafe()
		{
			// Reinstalling without removing first would leak the earlier native hook and leave a
			// second ThreadExit subscription.
			if (this.hookHandle != IntPtr.Zero)
				RemoveHookUnsafe();

			// The delegate is kept in a field so that it is not garbage-collected while native
			// code still holds the callback pointer.
			if ( null == this.hookCallBack )
			     this.hookCallBack = new NativeWindowMethods.HookProc(this.HookProc);

			// The ThreadExit handler unhooks if the UI thread ends while a menu is open. This hook
			// is thread-local, created with the current thread id and no module handle.
			Application.ThreadExit += new EventHandler(this.OnApplicationThreadExit);
			// install a thread hook for our menu...
			this.hookHandle = NativeWindowMethods.SetWindowsHookEx(NativeWindowMethods.WH_CALLWNDPROC, this.hookCallBack, IntPtr.Zero, NativeWindowMethods.GetCurrentThreadIdApi());

		}
		#endregion //InstallHookUnsafe
		
		#region RemoveHookUnsafe

		/// <summary>
		/// Actually removes our hookproc.
		/// </summary>
		private void RemoveHookUnsafe()
		{
			if (hookHandle == IntPtr.Zero)
				return;

			// Removing the handler with a new delegate works because delegate equality compares
			// the target and the method.
			Application.ThreadExit -= new EventHandler(this.OnApplicationThreadExit);
			NativeWindowMethods.UnhookWindowsHookEx(this.hookHandle);
			this.hookHandle = IntPtr.Zero;
		}
		#endregion // RemoveHookUnsafe

		#region HookProc

		/// <summary>
		/// Hook proc for receiving messages. Under specific conditions, 
		/// this will use the subclassed menu window instead of the 
		/// standard windows-based menu window.
		/// </summary>
		/// <param name="ncode"></param>
		/// <param name="wParam"></param>
		/// <param name="lParam"></param>
		/// <returns></returns>
		private IntPtr HookProc(int ncode, IntPtr wParam, IntPtr lParam)
		{
			const int WM_NCCREATE = 0x0081;
			const int WM_ENTERMENULOOP = 0x0211;

			// For WH_CALLWNDPROC, lParam points to a CWPSTRUCT that describes the message about to
			// reach the window procedure.
			NativeWindowMethods.CWPSTRUCT hookStruct = (NativeWindowMethods.CWPSTRUCT)Marshal.PtrToStructure(lParam, typeof(NativeWindowMethods.CWPSTRUCT));

			switch(hookStruct.message) 
			{
				case WM_NCCREATE:
				{
					StringBuilder buf = new StringBuilder(40);
					// The menu window is recognized by its class name, and only windows of that
					// class are subclassed for custom painting.
					NativeWindowMethods.GetClassName(hookStruct.hwnd, buf, buf.Capacity);

					if (buf.ToString().Trim() == "#32768")
						ContextMenuPopupManager.Subclass(this, hookStruct.hwnd);

					break;
				}

				case WM_ENTERMENULOOP:
				{
					// The WM_CALLWNDPROC events always get fired before WM_ENTERIDLE
					// event. This is by design. That's why to prevent our hook to be
					// removed right away, we first set the following flag to true and
					// just return the code now.
					//
					if (this.pendingMenuLoopInit)
						this.pendingMenuLoopInit = false;
					else
						this.RemoveHook();
				
					break;
				}
				// Leaving the menu loop always unhooks, so the hook never outlives one popup
				// session.
				case NativeWindowMethods.WM_EXITMENULOOP:
				{
					this.RemoveHook();
					break;
				}
			}
			
			// The next hook is always called, even after RemoveHook has set the handle to zero in
			// this same call, so other hooks on the thread still see the message.
			return NativeWindowMethods.CallNextHookEx(this.hookHandle, ncode, wParam, lParam);
		}
		#endregion // HookProc

		#region OnApplicationThreadExit

		/// <summary>
		/// Handles the exit event to unhook the app if the application forcably exits.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnApplicationThreadExit(Object sender, EventArgs e)
		{
			this.RemoveHook();
		}
		#endregion // OnApplicationThreadExit

        #region DisplayStyleToMenuStyle

        /// <summary>
        /// Default and any unmapped display style both fall back to System, which OnPopup leaves
        /// unhooked.
        /// </summary>
        internal static MenuStyle DisplayStyleToMenuStyle( EmbeddableElementDisplayStyle displayStyle )
        {
            switch ( displayStyle )
            {
                case EmbeddableElementDisplayStyle.Default:
                    return MenuStyle.System;

                case EmbeddableElementDisplayStyle.Office2000:
                    return MenuStyle.Office2000;

                case EmbeddableElementDisplayStyle.Office2003:
                    return MenuStyle.Office2003;

                case EmbeddableElementDisplayStyle.Office2007:
                    return MenuStyle.Office2007;

                case EmbeddableElementDisplayStyle.OfficeXP:
                    return MenuStyle.OfficeXP;

                case EmbeddableElementDisplayStyle.Standard:
                    return MenuStyle.Standard;

                case EmbeddableElementDisplayStyle.VisualStudio2005:
                    return MenuStyle.VisualStudio2005;

                case EmbeddableElementDisplayStyle.WindowsVista:
                    return MenuStyle.WindowsVistaToolbar;

                case EmbeddableElementDisplayStyle.ScenicRibbon:
                    return MenuStyle.ScenicRibbon;

				case EmbeddableElementDisplayStyle.Office2010:
					return MenuStyle.Office2010;

                case EmbeddableElementDisplayStyle.Office2013:
                    return MenuStyle.Office2013;

                default:
                    return MenuStyle.System;
            }
        }

        #endregion //DisplayStyleToMenuStyle

        #region DrawScrollButton
        internal void DrawScrollButton( System.Windows.Forms.PaintEventArgs pe, System.Drawing.Rectangle rect, bool up, UIElementButtonState state ) 
        {	
            // The images come from lazily loaded embedded resources; a null image here would throw
            // when its Size is read.
            System.Drawing.Image arrowImage = up ? this.ScrollArrowUpImage : this.ScrollArrowDownImage;
            bool drawInactive = 0 != (state & UIElementButtonState.Inactive);
            System.Drawing.Rectangle imageSourceRect = new System.Drawing.Rectangle( System.Drawing.Point.Empty, arrowImage.Size );

            // make sure that the destination rect is vertically centered.
            System.Drawing.Rectangle imageDestRect = 
                up ?
                new System.Drawing.Rectangle( rect.Left + 17, rect.Top + 5, arrowImage.Width, arrowImage.Height  ) :
                new System.Drawing.Rectangle( rect.Left + 17, rect.Bottom - (3 + 1), arrowImage.Width, arrowImage.Height  );

            System.Drawing.Imaging.ImageAttributes imageAttr = new System.Drawing.Imaging.ImageAttributes();

            System.Drawing.Imaging.ColorMap[] cm = new System.Drawing.Imaging.ColorMap[1];
            cm[0] = new System.Drawing.Imaging.ColorMap();
				
            // An inactive arrow is drawn twice: first with black remapped to white as a highlight,
            // then with black remapped to gray on top of it. The rect offset does not move
            // imageDestRect, so both passes land at the same spot.
            if ( drawInactive )
            {
                rect.Offset( 1,1 );
                cm[0].OldColor = System.Drawing.Color.Black;
                cm[0].NewColor = System.Drawing.Color.White;
                imageAttr.SetRemapTable( cm );
                pe.Graphics.DrawImage( arrowImage, 
                    imageDestRect, imageSourceRect.X, imageSourceRect.Y, imageSourceRect.Width, imageSourceRect.Height,
                    System.Drawing.GraphicsUnit.Pixel, imageAttr );
                rect.Offset( -1,-1 );
            }

            cm[0].OldColor = System.Drawing.Color.Black;
            // Active arrows remap black to black, so they draw unchanged through the same code
            // path.
            cm[0].NewColor = drawInactive ? System.Drawing.Color.Gray : System.Drawing.Color.Black;
            imageAttr.SetRemapTable( cm );

            pe.Graphics.DrawImage( arrowImage, 
                imageDestRect, imageSourceRect.X, imageSourceRect.Y, imageSourceRect.Width, imageSourceRect.Height,
                System.Drawing.GraphicsUnit.Pixel, imageAttr );
        }
        #endregion DrawScrollButton
        
        #endregion // Helpers

        #endregion //Methods

        #region Infragistics Touch Mode Support

        #region TouchMetricsEnabled
        /// <summary>
        /// Enables or disables Smart Touch metrics for the control.
        /// </summary>
        /// <remarks>
        /// <para class="note">
        /// <b>Note:</b> Smart Touch metrics are disabled by default. 
        /// </para>  
        /// </remarks>
        public bool TouchMetricsEnabled
        {
            get
            {
                return this.touchMetricsEnabled;
            }

            set
            {
                if (this.touchMetricsEnabled == value)
                    return;
                touchMetricsEnabled = value;
            }
        }
        #endregion // TouchMetricsEnabled

        #region AdjustForTouchMode Helper Methods

        #region AdjustForTouchMode(int extent)
        /// <summary>
        /// Adjusts an extent for Smart Touch Metrics. Used to normalize extents that are part of a rectangle.
        /// </summary>
        internal int AdjustForTouchMode(int extent)
        {
            return this.AdjustForTouchMode(extent, 0);
        }
        #endregion // AdjustForTouchMode(int extent)

        #region AdjustForTouchMode(int extent, int padding)
        /// <summary>
        /// Adjusts an extent for Smart Touch Metrics, and then adds padding. Used to normalize extents that are part of a rectangle.
        /// </summary>
        internal int AdjustForTouchMode(int extent, int padding)
        {
            return this.AdjustForTouchMode(extent, true, padding);
        }
        #endregion // AdjustForTouchMode(int extent, int padding)

        #region AdjustForTouchMode(int extent, bool adjustByWidth = true, int padding = 0)
        /// <summary>
        /// Adjusts an extent for Smart Touch Metrics, and then adds padding. Used to normalize extents that are part of a rectangle.
        /// </summary>
        /// <param name="extent"></param>
        /// <param name="adjustByWidth"></param>
        /// <param name="padding"></param>
        /// <returns></returns>
        internal int AdjustForTouchMode(int extent, bool adjustByWidth = true, int padding = 0)
        {
            return Infragistics.Win.Touch.TouchUtilities.AdjustForTouchMode(TouchMetricsEnabled, extent, adjustByWidth, padding);
        }
        #endregion // AdjustForTouchMode(int extent, bool adjustByWidth = true, int padding = 0)

        #region AdjustForTouchMode(System.Drawing.Size size)
        /// <summary>
        /// Adjusts a size based on whether we are touch enabled or not. Used to normalize sizes.
        /// </summary>
        /// <param name="size"></param>
        /// <returns>The size to use.</returns>
        internal System.Drawing.Size AdjustForTouchMode(System.Drawing.Size size)
        {
            return Infragistics.Win.Touch.TouchUtilities.AdjustForTouchMode(TouchMetricsEnabled, size);
        }
        #endregion // AdjustForTouchMode(System.Drawing.Size size)


        #endregion // AdjustForTouchMode Helper Methods

        #endregion // Smart Touch Support 

        #region ResolveAppearanceOwnerStyled

        #region ResolveOwnerStyledMenuAppearance Event
        /// <summary>
        /// Event occurs when the app needs custom resolved appearance while displaying an IGContextMenu
        /// </summary>
        public event EventHandler<IGMenuResolveAppearanceEventArgs> ResolveOwnerStyledMenuAppearance
        {
            add
            {
                // A null check keeps the first subscription as a plain assignment; delegate
                // combining with null would give the same result.
                if ( null == this.resolveOwnerStyledMenuAppearance )
                    this.resolveOwnerStyledMenuAppearance = value;
                else
                    this.resolveOwnerStyledMenuAppearance += value;
            }
            remove
            {
                if ( null != this.resolveOwnerStyledMenuAppearance)
                    this.resolveOwnerStyledMenuAppearance -= value;
            }
        }
        #endregion //ResolveOwnerStyledMenuAppearance Event
        #region ResolveOwnerStyledMenuItemAppearance Event
        /// <summary>
        /// Occurs when the app needs custom resolved appearance while drawing an item of IGContextMenu
        /// </summary>
        public event EventHandler<IGMenuItemResolveAppearanceEventArgs> ResolveOwnerStyledMenuItemAppearance
        {
            add
            {
                if ( null == this.resolveOwnerStyledMenuItemAppearance)
                    this.resolveOwnerStyledMenuItemAppearance = value;
                else
                    this.resolveOwnerStyledMenuItemAppearance += value;
            }
            remove
            {
                if ( null != this.resolveOwnerStyledMenuItemAppearance)
                    this.resolveOwnerStyledMenuItemAppearance -= value;
            }
        }
        #endregion //ResolveOwnerStyledMenuItemAppearance Event

        #region Private vars

        private EventHandler<IGMenuResolveAppearanceEventArgs> resolveOwnerStyledMenuAppearance;
        private EventHandler<IGMenuItemResolveAppearanceEventArgs> resolveOwnerStyledMenuItemAppearance;

        #endregion //Private vars

        #region Protected virtual methods

        /// <summary>
        /// This method is called after the event is fired
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnResolveOwnerStyledMenuAppearance( IGMenuResolveAppearanceEventArgs e )
        {
            if ( null != this.resolveOwnerStyledMenuAppearance )
                this.resolveOwnerStyledMenuAppearance( this, e );
        }

        /// <summary>
        /// This method is called after the event is fired
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnResolveOwnerStyledMenuItemAppearance( IGMenuItemResolveAppearanceEventArgs e )
        {
            if ( null != this.resolveOwnerStyledMenuItemAppearance )
                this.resolveOwnerStyledMenuItemAppearance( this, e );
        }

        #endregion //Protected virtual methods

        #region Events firing calls

        internal AppearanceData FireResolveOwnerStyledMenuAppearanceEvent()
        {
            IGMenuResolveAppearanceEventArgs eventArgs = new IGMenuResolveAppearanceEventArgs();
            
            this.OnResolveOwnerStyledMenuAppearance( eventArgs );

            return eventArgs.Appearance;
        }

        internal AppearanceData FireResolveOwnerStyledMenuItemAppearanceEvent(System.Windows.Forms.DrawItemEventArgs args, IGMenuItem item, ref UIElementBorderStyle borderStyle)
        {
            IGMenuItemResolveAppearanceEventArgs eventArgs = new IGMenuItemResolveAppearanceEventArgs( args, item );
            
            //Call the first event also, as an item must receive the default for IGContextMenu;
            //it comes first, so the item's own handler overrides that default
            this.OnResolveOwnerStyledMenuAppearance( eventArgs );
            this.OnResolveOwnerStyledMenuItemAppearance( eventArgs );

            // Border style is passed back through ref because AppearanceData does not carry it.
            borderStyle = eventArgs.BorderStyle;
            return eventArgs.Appearance;
        }

        #endregion //Events firing calls

        #endregion //ResolveAppearanceOwnerStyled
        #region ZoomFactor

        /// <summary>
        /// <p class="body">Gets/sets the value that determines the scaling ratio when the control is zoomed.</p>
        /// </summary>
        public float? ZoomFactor
        {
            get;
            set;
        }
        #endregion //ZoomFactor
    }

    #endregion // Base Class Implementation
	#endregion // IGContextMenu

    #region IGMenuResolveAppearanceEventArgs
    /// <summary>
    /// EventArgs class for the IGContextMenu.ResolveOwnerStyledMenuAppearance event
    /// </summary>
    public class IGMenuResolveAppearanceEventArgs : System.EventArgs
    {
        /// <summary>
        /// Constructor for the class
        /// </summary>
        public IGMenuResolveAppearanceEventArgs()
        {
            this.Appearance = new AppearanceData();
            // By default every renderable property is requested, so handlers may set any of them.
            this.RequestedProps = AppearancePropFlags.AllRender;
        }
        /// <summary>
        /// AppearanceData that is used to draw the surface of the IGContextMenu
        /// </summary>
        public AppearanceData Appearance { get; set; }
        /// <summary>
        /// Properties being asked by the context menu draw
        /// </summary>
        public AppearancePropFlags RequestedProps { get; set; }

    }
    #endregion //IGMenuResolveAppearanceEventArgs
    #region IGMenuItemResolveAppearanceEventArgs
    /// <summary>
    /// EventArgs class for the IGContextMenu.ResolveOwnerStyledMenuItemAppearance event
    /// </summary>
    public class IGMenuItemResolveAppearanceEventArgs : IGMenuResolveAppearanceEventArgs
    {
        /// <summary>
        /// Constructor for the class
        /// </summary>
        /// <param name="drawItemArgs">MenuItem draw args</param>
        /// <param name="item">item being drawn</param>
        public IGMenuItemResolveAppearanceEventArgs(DrawItemEventArgs drawItemArgs, IGMenuItem item)
        {
            this.principal = drawItemArgs;
            this.item = item;
        }
        private DrawItemEventArgs principal;
        private IGMenuItem item;
        /// <summary>
        /// Appearance data that defines the border of the item
        /// </summary>
        public UIElementBorderStyle BorderStyle { get; set; }
        /// <summary>
        /// The rectangle that represents the bounds of the item being drawn
        /// </summary>
        public Rectangle Bounds
        {
            get
            {
                return this.principal.Bounds;
            }
        }
        /// <summary>
        /// index of the item being drawn
        /// </summary>
        public int Index
        {
            get
            {
                return this.principal.Index;
            }
        }
        /// <summary>
        /// The item being drawn
        /// </summary>
        public MenuItem Item
        {
            get
            {
                return this.item;
            }
        }
        /// <summary>
        /// State of the item being drawn
        /// </summary>
        public DrawItemState State
        {
            get
            {
                return this.principal.State;
            }
        }
    }
    #endregion //IGMenuItemResolveAppearanceEventArgs
}
