using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;
using System.Security.Permissions;

using System.Runtime.InteropServices;

using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;

namespace Infragistics.Win.UltraWinToolbars
{
	#region SystemMenuTool Class

	/// <summary>
	/// Represents the system menu.
	/// </summary>
	internal sealed class SystemMenuTool : PopupMenuTool
	{
		#region Private Vars

		private object owner;

		/// <summary>
		/// A native menu handle held without owning it. Clones and submenu tools share it, and it
		/// is never destroyed here.
		/// </summary>
		private IntPtr hMenu;

		private SystemMenuSource menuSource;
        #endregion //Private Vars

        #region Constructor

		internal SystemMenuTool(object owner, 
			IntPtr hMenu,
			SystemMenuSource menuSource) : base( string.Empty )
        {
            this.owner = owner;
            this.hMenu = hMenu;
			this.menuSource = menuSource;

			// initialize RootTool since this Tool was internally created
			this.SharedProps.InternalSetRootTool(this);
            
        }
        #endregion //Constructor

        #region ButtonStyle
		internal override UIElementButtonStyle ButtonStyle
		{
			get { return UIElementButtonStyle.ToolbarItemSystemMenu; } 
		}
		#endregion //ButtonStyle

		#region CalculateLogicalSizeOfToolInstance

		/// <summary>
		/// Returns the logical size of the tool's button.
		/// </summary>
		/// <returns></returns>
		protected internal override Size CalculateLogicalSizeOfToolInstance()
		{
			if (this.OwnerIsMenuInternal || this.OwnerIsApplicationMenuArea)
				return base.CalculateLogicalSizeOfToolInstance();

			// When it acts as the caption icon of the docking form, its size is the small icon
			// size plus 2 pixels of padding on each side. With a 16x16 icon that gives 20x20.
			if ( this.menuSource == SystemMenuSource.DockWithinContainerForm )
			{
				Size sz = SystemInformation.SmallIconSize;
				sz.Width += 2 * SystemMenuTool.CaptionSystemMenuPaddingX;
				sz.Height += 2 * SystemMenuTool.CaptionSystemMenuPaddingY;
				return sz;
			}

			return new Size( 16, 16 );
		}
		#endregion //CalculateLogicalSizeOfToolInstance

		#region Clone
		/// <summary>
		/// Clones the tool.
		/// </summary>
		/// <param name="cloneNewInstance">Indicates whether or not the tool
		/// returned by this method is to be used as the root for another 
		/// (e.g. a derived tool used in an existing implementation).</param>
		/// <returns>
		/// Clone of the tool.
		/// </returns>
		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			SystemMenuTool cp =
				new SystemMenuTool( this.owner, this.hMenu, this.menuSource );
			cp.InitializeFrom(this, cloneNewInstance);
			return cp;
		}
		#endregion //Clone

		#region DefaultInstanceDisplaysTextOnToolbars

		/// <summary>
		/// Indicates whether instances of this tool should be assumed to display
		/// their text on toolbars by default. This is used internally by the 
		/// ToolsCollection when it is performing a resolution operation and not
		/// when caching its data.
		/// </summary>
		protected internal override bool DefaultInstanceDisplaysTextOnToolbars
		{
			get
			{
				return false;
			}
		}
		#endregion //DefaultInstanceDisplaysTextOnToolbars

		#region DefaultInstanceDisplaysImageOnToolbars

		/// <summary>
		/// Indicates whether instances of this tool should be assumed to display
		/// their image on toolbars by default. This is used internally by the 
		/// ToolsCollection when it is performing a resolution operation and not
		/// when caching its data.
		/// </summary>
		protected internal override bool DefaultInstanceDisplaysImageOnToolbars
		{
			get
			{
				return true;
			}
		}
		#endregion //DefaultInstanceDisplaysImageOnToolbars

		#region DefaultToolTipText

		internal override string DefaultToolTipText
		{
			get
			{
				return string.Empty;
			}
		}
		#endregion //DefaultToolTipText

		#region DisplayDropDownArrow

		/// <summary>
		/// Indicates if the drop down arrow is to be displayed.
		/// </summary>
		internal override bool DisplayDropDownArrow
		{
			get
			{
				return false;
			}
		}
		#endregion //DisplayDropDownArrow

		#region DrawAsActive
		protected internal override bool DrawAsActive
		{
			get
			{
				// On a toolbar the system menu button is never drawn as active.
				if (this.OwnerIsToolbarInternal)
					return false;
				return base.DrawAsActive;
			}

		}
		#endregion //DrawAsActive

		#region IsVisibleOnRibbonGroup

		/// <summary>
		/// Returns false.
		/// </summary>
		protected internal override bool IsVisibleOnRibbonGroup
		{
			get
			{
				return false;
			}
		}

		#endregion // IsVisibleOnRibbonGroup

		#region MenuUIRole

		/// <summary>
		/// UIRole on popup tools is UIRole.SystemMenu.
		/// </summary>		
		internal override Infragistics.Win.AppStyling.UIRole MenuUIRole
		{
			get
			{
                UltraToolbarsManager toolbarsManagerInControl = this.ToolbarsManagerInControl;

				return StyleUtils.GetRole( toolbarsManagerInControl, StyleUtils.Role.SystemMenu );
			}
		}

		#endregion // MenuUIRole

		#region OnPopulate
		/// <summary>
		/// Called to allow populating.
		/// </summary>
		protected override void OnPopulate()
		{
			this.PopuplateMenu(true);
		}

		#endregion //OnPopulate

		#region OverlapMenuBorders

		internal override bool OverlapMenuBorders
		{
			get
			{
				return false;
			}
		}

		#endregion //OverlapMenuBorders

		#region ResolveAppearancePhase

		/// <summary>
        /// Resolves the appearance for a particular phase.
        /// </summary>
        /// <param name="phaseInfo">Phase info.</param>
        /// <param name="appearance">Appearance object where the resolved values are put.</param>
        /// <param name="requestedProps">Optimization. Only resolve these properties.</param>
        protected override void ResolveAppearancePhase(ref ResolveAppearancePhaseInfo phaseInfo,
                                                           ref AppearanceData appearance,
                                                           ref AppearancePropFlags requestedProps)
        {
			// The system menu button has no hot-track or pressed look, so those phases add
			// nothing.
			if ( AppearanceResolutionPhase.HotTrack == phaseInfo.Phase ||
				AppearanceResolutionPhase.Pressed == phaseInfo.Phase )
				return;

			base.ResolveAppearancePhase( ref phaseInfo, ref appearance, ref requestedProps );
        }
		#endregion //ResolveAppearancePhase

		#region ResolveAppearancePhaseDefaults
		internal override void ResolveAppearancePhaseDefaults( ref ResolveAppearancePhaseInfo phaseInfo,
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( AppearanceResolutionPhase.HotTrack == phaseInfo.Phase ||
				AppearanceResolutionPhase.Pressed == phaseInfo.Phase )
				return;

			if ( AppearanceResolutionPhase.Tool == phaseInfo.Phase &&
				this.OwnerIsToolbarInternal )
			{
				// On a toolbar the background is transparent with no gradient. Each flag is
				// cleared only when it was requested, which makes the XOR safe.
				if ( AppearancePropFlags.BackColor == ( AppearancePropFlags.BackColor & requestedProps ) )
				{
					appearance.BackColor = Color.Transparent;
					requestedProps = requestedProps ^ AppearancePropFlags.BackColor;
				}

				if ( AppearancePropFlags.BackColor2 == ( AppearancePropFlags.BackColor2 & requestedProps ) )
				{
					appearance.BackColor2 = Color.Transparent;
					requestedProps = requestedProps ^ AppearancePropFlags.BackColor2;
				}

				if ( AppearancePropFlags.BackGradientStyle == ( AppearancePropFlags.BackGradientStyle & requestedProps ) )
				{
					appearance.BackGradientStyle = GradientStyle.None;
					requestedProps = requestedProps ^ AppearancePropFlags.BackGradientStyle;
				}
			}

            base.ResolveAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps);
		}
		#endregion // ResolveAppearancePhaseDefaults

		#region UIRoleOnMenus

        /// <summary>
        /// Returns the UIRole associated with this tool when shown on a menu 
        /// (e.g. when its OwnerKind is MenuInternal).
        /// </summary>
        public override UIRole UIRoleOnMenus
        {
            get
            {
				return null;
            }
        }
		#endregion // UIRoleOnMenus

		#region UIRoleOnToolbars

        /// <summary>
        /// Returns the UIRole associated with this tool when shown on toolbars (e.g.
        /// when its OwnerKind is ToolbarInternal). Note: this is also returned for
        /// the Ribbon (which is a special case of a toolbar).
        /// </summary>
        public override UIRole UIRoleOnToolbars
        {
            get
            {
                return StyleUtils.GetRole(ToolbarsManagerInControl, StyleUtils.Role.ToolbarItemSystemMenu);
            }
        }
		#endregion // UIRoleOnToolbars

		#region Properties

		#region Handle

		internal IntPtr Handle
		{
			get
			{
				return this.hMenu;
			}
		}

		#endregion //Handle

		#region MenuSource

		internal SystemMenuSource MenuSource
		{
			get
			{
				return this.menuSource;
			}
		}

		#endregion // MenuSource

		#region ActualOwner
		/// <summary>
		/// The actual owner of the object.
		/// </summary>
		internal object ActualOwner
		{
			get
			{
				return this.owner;
			}
		}
		#endregion //ActualOwner

		#endregion // Properties

		#region Methods

		#region Private Methods

		#region AddItemHelper

		/// <summary>
		/// Adds one tool for a non-separator menu item. Items with a submenu become nested
		/// SystemMenuTools, and all other items become SystemActionTools keyed by position.
		/// </summary>
		private void AddItemHelper(
            ref NativeWindowMethods.MENUITEMINFO mii, int position, 
            IntPtr textbuff, bool separatorFound)
		{
			string text = string.Empty;
			string shortcutString = string.Empty;

			if ( 0 != mii.cch )
			{
				// Reads the item's text into textbuff. The item text uses a tab to separate the
				// caption from the shortcut text.
				NativeWindowMethods.GetMenuStringApi( this.hMenu, (uint)position, textbuff,
                    2048, 
                    1024);
				text = Marshal.PtrToStringAuto( textbuff );

				int tabIndex = text.IndexOf( '\t' );
				if ( tabIndex >= 0 )
				{
					// For "Close\tAlt+F4", text becomes "Close" and shortcutString becomes
					// "Alt+F4".
					shortcutString = text.Substring( 1 + tabIndex );
					text = text.Substring( 0, tabIndex );
				}
			}

			ToolBase nTool;

            if (mii.hSubMenu != IntPtr.Zero)
            {
                nTool = new SystemMenuTool(this, mii.hSubMenu, menuSource);
                nTool.SharedProps.Caption = text;
            }
            else
            {
                nTool = new SystemActionTool(position.ToString(), this, (int)mii.wID, 
                    NativeWindowMethods.MFS_CHECKED == (mii.fState & NativeWindowMethods.MFS_CHECKED), text);
            }

			// The tool is added first so that the shortcut, enabled state, grouping and image set
			// below apply to it as it sits in the collection.
			this.Tools.AddHelper( nTool, false, -1 );

			if ( shortcutString.Length > 0 )
			{
				nTool.SharedProps.Shortcut = Infragistics.Win.Utilities.ParseShortcutString( shortcutString );

				// Set the ctrl+f4 and ctrl+f6 shortcuts if they are not set.
				// 
				if ( Shortcut.None == nTool.SharedProps.Shortcut && nTool is SystemActionTool )
				{
					switch ( (int)mii.wID )
					{
						case NativeWindowMethods.SC_NEXTWINDOW:
							nTool.SharedProps.Shortcut = Shortcut.CtrlF6;
							break;
						case NativeWindowMethods.SC_CLOSE:
							nTool.SharedProps.Shortcut = Shortcut.CtrlF4;
							break;
					}
				}

				// The displayed shortcut text is kept only when some shortcut ended up assigned.
				if ( Shortcut.None != nTool.SharedProps.Shortcut )
					nTool.SharedProps.InitializeShortcutString( shortcutString );
			}

			// An item counts as disabled only when MFS_GRAYED is among the bits masked with
			// DISABLED|GRAYED.
			nTool.SharedProps.Enabled = NativeWindowMethods.MFS_GRAYED != ( mii.fState & ( NativeWindowMethods.MFS_DISABLED | NativeWindowMethods.MFS_GRAYED ) );

			// A separator before this item starts a new group, and consecutive separators have the
			// same effect as one.
			nTool.InstanceProps.IsFirstInGroup = separatorFound;

			GetItemImageHelper( nTool, ref mii );
		}

		#endregion //AddItemHelper

		#region GetItemImageHelper
		private static void GetItemImageHelper( ToolBase menuItemTool, ref NativeWindowMethods.MENUITEMINFO mii)
		{
			//Image
			switch (((IntPtr)mii.hbmpItem).ToInt32())
			{
                // These predefined menu bitmaps get no image, so the caption button image from the
                // appearance defaults is used.
                case 8:  // HBMMENU_POPUP_CLOSE
                case 9:  // HBMMENU_POPUP_RESTORE
                case 10: // HBMMENU_POPUP_MAXIMIZE
                case 11: // HBMMENU_POPUP_MINIMIZE
					//No image
					//
					return;
				default:
					// Use the checked or unchecked bitmap depending on the item's
					// checked state, then the bitmap of an MFT_BITMAP item and
					// finally hbmpItem.
					//
					Image image = null;

					SystemActionTool systemActionTool = menuItemTool as SystemActionTool;
					if ( null != systemActionTool && systemActionTool.IsChecked )
					{
						if (mii.hbmpChecked != IntPtr.Zero)
						{
							image = Bitmap.FromHbitmap( mii.hbmpChecked );
						}
					}
					else 
					{
						if (mii.hbmpUnchecked != IntPtr.Zero)
						{
							image = Bitmap.FromHbitmap( mii.hbmpUnchecked);
						}

					}
					if (image == null)
					{
						if (NativeWindowMethods.MFT_BITMAP == (mii.fType & NativeWindowMethods.MFT_BITMAP))
						{
							// For an MFT_BITMAP item, dwTypeData holds a bitmap handle rather than
							// a text pointer.
							image = Bitmap.FromHbitmap( mii.dwTypeData );
						}
					}
					if (image == null   &&  mii.hbmpItem != IntPtr.Zero)
					{
						image = Bitmap.FromHbitmap( mii.hbmpItem);
					}
					if (image != null)
					{
						menuItemTool.SharedProps.AppearancesSmall.Appearance.Image = image;
					}
					break;
				}
		}

        #endregion //GetItemImageHelper

		#region GetSystemMenuItemEnabledState

        private bool GetSystemMenuItemEnabledState( NativeWindowMethods.MENUITEMINFO info, 
            Form form )
        {
			// Starts from the native state. Without a form, that state is returned unchanged.
			bool enabled = NativeWindowMethods.MFS_GRAYED != (info.fState & (NativeWindowMethods.MFS_DISABLED | NativeWindowMethods.MFS_GRAYED));

			if ( null == form )
				return enabled;

            switch ( info.wID )
            {
                case NativeWindowMethods.SC_CLOSE:
                    return enabled;
                case NativeWindowMethods.SC_MAXIMIZE:
                    if ( !form.MaximizeBox )
                        return false;
                    return FormWindowState.Maximized != form.WindowState;
                case NativeWindowMethods.SC_MINIMIZE:
                    if ( !form.MinimizeBox )
                        return false;
                    return FormWindowState.Minimized != form.WindowState;
                case NativeWindowMethods.SC_MOVE:
                    // Move is allowed only while the form is in its normal state, which also
                    // applies to size on sizable borders.
                    return form.WindowState == FormWindowState.Normal;
                case NativeWindowMethods.SC_NEXTWINDOW:
                    return enabled;
                case NativeWindowMethods.SC_RESTORE:
                    return form.WindowState != FormWindowState.Normal;
                case NativeWindowMethods.SC_SIZE:
                    // Disable the size menu item for fixed border styles.
                    //
                    switch ( form.FormBorderStyle )
                    {
                        case FormBorderStyle.FixedSingle:
                        case FormBorderStyle.Fixed3D:
                        case FormBorderStyle.FixedDialog:
                            return false;
                        case FormBorderStyle.Sizable:
                        case FormBorderStyle.SizableToolWindow:
                        default:
                            return form.WindowState == FormWindowState.Normal;
                    }

                default:
                    return enabled;
            }

        }
        #endregion //GetSystemMenuItemEnabledState

		#region PopuplateMenu

		internal void PopuplateMenu( bool forceReload )
		{
			// Without forceReload, a menu that has already been filled is kept as it is.
			if ( forceReload )
				this.Tools.ClearInternal( );
			else if ( this.Tools.Count > 0 )
				return;

			try
			{
				// The native menu and the mark-up of its items are read again every time it is
				// filled.
				int menuItemCount = NativeWindowMethods.GetMenuItemCountApi(this.hMenu);

				if (menuItemCount < 1)
					return;

				// Allocate memory for the buffers passed to the menu apis. The same
				// buffers are reused for all the items.
				IntPtr textBuffAddr = Marshal.AllocCoTaskMem( 2048 );
				IntPtr g2 = Marshal.AllocCoTaskMem( 2048 );

                Form form = this.ToolbarsManagerInControl.FindForm();
				if ( null != form )
				{
					// First pass: rewrites each item's native disabled bits from the form's state.
					// Items with ID 0 are left alone, such as separators.
					for ( int i = 0;  i < menuItemCount;  i++ )
					{
						NativeWindowMethods.MENUITEMINFO info = new NativeWindowMethods.MENUITEMINFO();
						info.cch = 2048;
						info.dwTypeData = textBuffAddr;
						info.fState = 0;
						info.fMask = NativeWindowMethods.MIIM_STATE | NativeWindowMethods.MIIM_ID;
						info.cbSize = (int)Marshal.SizeOf( typeof( NativeWindowMethods.MENUITEMINFO ) );

						// MENUITEMINFO holds a text buffer that is both fixed in size and reused,
						// so cch is set again for every item.
						NativeWindowMethods.GetMenuItemInfoApi( this.hMenu, (uint)i, true, ref info );
                        
						const uint stateMask = 
							NativeWindowMethods.MFS_DISABLED 
							| NativeWindowMethods.MFS_GRAYED;

						if ( 0 != info.wID )
						{
							if ( this.GetSystemMenuItemEnabledState( info, form ) )
								info.fState &= ~stateMask;
							else
								info.fState |= stateMask;

							NativeWindowMethods.SetMenuItemInfoApi( this.hMenu, (uint)i, true, ref info );
						}
					}
				}

				// Send WM_INITMENUPOPUP for the window menu so the system menu gets prepared
				// before its items are read.
				// 
				NativeWindowMethods.SendMessageApi( this.ToolbarsManagerInControl.DockWithinContainer.Handle,
					0x117, this.hMenu, new IntPtr( 0x10000 ) );

				// Carries a separator over to the next real item. A separator at the end of the
				// menu adds nothing.
				bool prependSeparator = false;

				for (int i = 0; i < menuItemCount; i++)
				{
					NativeWindowMethods.MENUITEMINFO info = new NativeWindowMethods.MENUITEMINFO();
					info.cch = 2048;
					//Set pointer FIRST or the type gets botched.
					info.dwTypeData = textBuffAddr;
					info.fState = 0;
					info.fMask = 
						NativeWindowMethods.MIIM_STATE | NativeWindowMethods.MIIM_ID |
						NativeWindowMethods.MIIM_SUBMENU | NativeWindowMethods.MIIM_CHECKMARKS |
						NativeWindowMethods.MIIM_TYPE | NativeWindowMethods.MIIM_DATA;
					info.cbSize = (int)Marshal.SizeOf(typeof(NativeWindowMethods.MENUITEMINFO));
					NativeWindowMethods.GetMenuItemInfoApi(this.hMenu, (uint)i, true, ref info);

					if (NativeWindowMethods.MFT_SEPARATOR == (info.fType & NativeWindowMethods.MFT_SEPARATOR))
					{
						prependSeparator = true;
					}
					else
					{
						this.AddItemHelper(ref info, i, g2, prependSeparator);
						prependSeparator = false;
					}
				}

			// Freed only on the normal path. An exception or the early return before allocation
			// goes straight to the empty handler.
			Marshal.FreeCoTaskMem(textBuffAddr);
			Marshal.FreeCoTaskMem(g2);
			}
			catch (Exception)
			{
				//Nothing to do here
			}
		}

		#endregion //PopuplateMenu

        #endregion //Private Methods

		#endregion //Methods

		#region Constants

		internal const int CaptionSystemMenuPaddingX = 2;
		internal const int CaptionSystemMenuPaddingY = 2;
		#endregion // Constants
	}

    #endregion //SystemMenuTool Class

} // namespace Infragistics.Win.UltraWinToolbars
