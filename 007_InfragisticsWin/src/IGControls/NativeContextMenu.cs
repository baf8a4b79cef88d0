using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.Drawing;

namespace Infragistics.Win.IGControls
{
	internal sealed class NativeContextMenu : NativeWindow
	{
		private IGContextMenu menu;
		private NativeWindowMethods.WindowStyle originalWindowStyle;
		private NativeWindowMethods.WindowStyleEx originalWindowStyleEx;
		private int extraX;
		private int extraY;

		private bool inWindowPosChanging = false;

		// scroll buttons
		private const int IndexScrollButtonUp = -3;
		private const int IndexScrollButtonDown = -4;
		private const int IndexNoWhere = -1;

		private bool wasWmPrintCalled = false;	// in Platform Vista, handle to dc is passed using WM_PRINT message.
		private const int WM_GETHMENU = 0x01E1; // undocumented message returning the popup menu's HMENU
		private int hotTrackIndex;

		private const int InitializeMenu = 0x1E2;
		private const int SelectMenuItem = 0x1E5;

		internal event EventHandler DestroyWindow;

		/// <summary>
		/// Initializes a new instance of the <see cref="NativeContextMenu"/> class.
		/// </summary>
		/// <param name="menu">The menu.</param>
		/// <param name="hwnd">The hwnd.</param>
		internal NativeContextMenu(IGContextMenu menu, IntPtr hwnd)
		{
			this.menu = menu;
			
			// Swaps the window's border styles for plain ones and keeps the original values, which
			// the frame measurement below uses.
			originalWindowStyle = NativeWindowMethods.UpdateWindowStyle(
				hwnd,
				NativeWindowMethods.WindowStyle.WS_OVERLAPPED,
				NativeWindowMethods.WindowStyle.WS_BORDER );
            
            originalWindowStyleEx = NativeWindowMethods.UpdateWindowStyleEx(
                hwnd,
                NativeWindowMethods.WindowStyleEx.WS_EX_LEFT,
                NativeWindowMethods.WindowStyleEx.WS_EX_DLGMODALFRAME | NativeWindowMethods.WindowStyleEx.WS_EX_WINDOWEDGE);
            
            // An empty RECT adjusted for the original styles gives the total frame thickness; e.g.
            // a 1 pixel border on each side yields extraX = 2 and extraY = 2.
            NativeWindowMethods.RECT r = new NativeWindowMethods.RECT();
            NativeWindowMethods.AdjustWindowRectEx(ref r, originalWindowStyle, false, originalWindowStyleEx);
            extraX = r.right - r.left;
            extraY = r.bottom - r.top;

			// The handle is subclassed only after the styles are changed and the frame size is
			// measured from the original styles.
			this.AssignHandle(hwnd);
        }

        #region Properties

        // we can't use this.Size because it isn't updated yet
        Point Location
        {
            get
            {
                NativeWindowMethods.RECT r = new NativeWindowMethods.RECT();
                NativeWindowMethods.GetWindowRect(Handle, ref r);
                return new Point(r.left, r.top);
            }
        }




        // we can't use this.Size because it isn't updated yet
        Size Size
        {
            get
            {
                NativeWindowMethods.RECT r = new NativeWindowMethods.RECT();
                NativeWindowMethods.GetWindowRect(Handle, ref r);
                return new Size(r.right - r.left, r.bottom - r.top);
            }
        }



        Rectangle DesktopBounds
        {
            get
            {
                NativeWindowMethods.RECT r = new NativeWindowMethods.RECT();
                NativeWindowMethods.GetWindowRect(Handle, ref r);
                return r.Rect; 
            }
        }




        Rectangle DisplayRectangle
        {
            get
            {
                return new Rectangle(Point.Empty, this.Size);
            }
        }




        Rectangle ClientRect
        {
            get
            {
                NativeWindowMethods.WINDOWINFO wi = new NativeWindowMethods.WINDOWINFO();
                wi.cbSize = Marshal.SizeOf(wi);
                NativeWindowMethods.GetWindowInfo(this.Handle, ref wi);
                Rectangle r = wi.rcClient.Rect;
                // Converts the client rect from screen coordinates to coordinates relative to the
                // window's top-left corner.
                r.Offset(-wi.rcWindow.left, -wi.rcWindow.top);
                return r;
            }
        }



        Rectangle ClientRectInScreen
        {
            get
            {
                NativeWindowMethods.WINDOWINFO wi = new NativeWindowMethods.WINDOWINFO();
                wi.cbSize = Marshal.SizeOf(wi);
                NativeWindowMethods.GetWindowInfo(this.Handle, ref wi);
                Rectangle r = wi.rcClient.Rect;
                return r;
            }
        }

        /// <summary>
        /// Returns the popupmenu HMENU for this window.
        /// </summary>
        IntPtr HMenu
        {
            get
            {
                // Ask the default window procedure directly.
                Message m = Message.Create( Handle, WM_GETHMENU, IntPtr.Zero, IntPtr.Zero );
				base.WndProc( ref m );
                return m.Result;
            }
        }




        bool HasScrollButtons
        {
            get
            {
                IntPtr hMenu = this.HMenu;
                bool hasScrolls = false;
                if ( hMenu != IntPtr.Zero )
                {
                    // If the last item is clipped, we must have scroll buttons
                    int iCount = NativeWindowMethods.GetMenuItemCount( hMenu );
                    NativeWindowMethods.RECT r = new NativeWindowMethods.RECT();
                    // With an empty menu iCount - 1 is -1; GetMenuItemRect then leaves r empty,
                    // and an empty rect intersected with the client area stays empty, so no scroll
                    // buttons are reported.
                    NativeWindowMethods.GetMenuItemRect( this.Handle, hMenu, iCount - 1, ref r );
                    Rectangle clientRectInSceen = this.ClientRectInScreen;
                    hasScrolls = Rectangle.Intersect( clientRectInSceen, r.Rect ) != r.Rect;
                }
                return hasScrolls;
            }
        }

        #endregion //Properties

        #region Events

        void OnDestroyWindow( EventArgs e )
        {
            if ( null != DestroyWindow )
                DestroyWindow( this, e );
        }

        #endregion //Events

        #region Window Processing

        private bool forcePaintFrame;
		private bool invalidatingAll;

		protected override void WndProc(ref Message m)
        {
			switch (m.Msg)
			{
				case NativeWindowMethods.WM_WINDOWPOSCHANGING:
					{
						inWindowPosChanging = true;
						break;
					}
				case NativeWindowMethods.WM_WINDOWPOSCHANGED:
					{
						inWindowPosChanging = false;
						break;
					}
				case NativeWindowMethods.WM_NCPAINT:
					{
						// A forced frame paint is always handled here
						if ( forcePaintFrame == true && initializingMenu == false )
							break;

						// Only after a WM_PRINT has been seen and while a position change is in
						// progress is WM_NCPAINT handed straight to the default procedure.
						if (wasWmPrintCalled && inWindowPosChanging)
						{
							// under vista, the message is called, but the command passed 
							// is useless - so bypass it!
							base.WndProc(ref m);
							return;
						}
						else
							break;
					}
				case NativeWindowMethods.WM_PAINT:
				case NativeWindowMethods.WM_ERASEBKGND:
				case NativeWindowMethods.WM_NCDESTROY:
				case NativeWindowMethods.WM_NCCALCSIZE:
				case NativeWindowMethods.WM_PRINT:
				case InitializeMenu:
				case SelectMenuItem:
					break;
                default:
                    //  Tell the window to do default processing.
                    base.WndProc( ref m );
                    return;
            }

			// ****************************************************
			// Now for processing
			// ****************************************************
			switch (m.Msg)
			{
				case NativeWindowMethods.WM_PAINT:
					{
						// Runs the forced full redraw at most once per WM_PAINT; invalidatingAll
						// blocks re-entry while the SetWindowPos and default paint below run, and
						// the pass is skipped entirely when the last item is not clipped.
						if ( this.invalidatingAll || HasScrollButtons == false )
							break;

						// Need to invalidate the window once because the innermost item has rendered that portion incorrectly 
						this.invalidatingAll = true;
						
						// Force the entire window to redraw
						this.forcePaintFrame = true;
						NativeWindowMethods.InvalidateRect(m.HWnd, IntPtr.Zero, false);

						NativeWindowMethods.SetWindowPosEnum flags = 
							NativeWindowMethods.SetWindowPosEnum.SWP_NOSIZE |
							NativeWindowMethods.SetWindowPosEnum.SWP_NOMOVE |
							NativeWindowMethods.SetWindowPosEnum.SWP_NOZORDER |
							NativeWindowMethods.SetWindowPosEnum.SWP_NOACTIVATE |
							NativeWindowMethods.SetWindowPosEnum.SWP_FRAMECHANGED |
							NativeWindowMethods.SetWindowPosEnum.SWP_NOOWNERZORDER ;

						NativeWindowMethods.SetWindowPos( m.HWnd, IntPtr.Zero, 0, 0, 0, 0, (int)flags );
						base.WndProc(ref m);

						this.forcePaintFrame = false;
						this.invalidatingAll = false;

						return;
					}
			}

			// ****************************************************
			// Now for processing
			// ****************************************************
			switch (m.Msg)
			{
				case NativeWindowMethods.WM_ERASEBKGND:
					{
						Graphics g = null;
						try
						{
							// Create wrapper structure for
							// simplicity                        
							g = Utilities.GraphicsFromHdc(m.WParam);
							Rectangle rc = this.DisplayRectangle;
							PaintEventArgs pe = new PaintEventArgs(g, rc);

							// External event hadler first
							if ( this.menu.EraseBackground(pe) )
							{
								m.Result = new IntPtr(0);
								return;
							}

							// Skip the default erasing either way.
							return;
						}
						catch
						{
							// On any failure the default handling runs instead of the custom
							// drawing.
							break;
						}
						finally
						{
							if (g!=null)
								g.Dispose();
						}
					}
				case NativeWindowMethods.WM_WINDOWPOSCHANGING:
				case NativeWindowMethods.WM_WINDOWPOSCHANGED:
					{
						NativeWindowMethods.WINDOWPOS wp = (NativeWindowMethods.WINDOWPOS)m.GetLParam( typeof( NativeWindowMethods.WINDOWPOS ) );

						// Moves and z-order changes carry no size, so the width and height are
						// left alone.
						if ( (wp.flags & (uint)NativeWindowMethods.SetWindowPosEnum.SWP_NOSIZE) != 0 )
							break;

						// Calculate the outer bounds of the window that will be needed to
						// have the inner size that we want.

						UIElementBorderWidths border = menu.GetBorderWidth();

                        // The requested size still includes the system frame measured in the
                        // constructor; that frame is swapped for the menu's own border widths, so
                        // a 100-wide request with extraX 2 and border 3+3 becomes 104.
                        wp.cx -= extraX;
                        wp.cy -= extraY;
                        wp.cx += border.Left + border.Right;
						wp.cy += border.Top + border.Bottom;
						Marshal.StructureToPtr(wp, m.LParam, false);
						break;
					}
				case NativeWindowMethods.WM_NCDESTROY:
					{
						OnDestroyWindow(EventArgs.Empty);
						break;
					}
				case NativeWindowMethods.WM_NCCALCSIZE:
					{
						// WParam says whether rectangle is 
						//  1: new client area
						//  0: the old client area
						IntPtr wParam = m.WParam;
						// Only when wParam is 1 does the first rectangle hold the proposed window
						// rect to be turned into the client rect; otherwise default handling is
						// kept.
						if ( 1 != wParam.ToInt64() )
							break;

						// Reset the inner rectangle.
						NativeWindowMethods.NCCALCSIZE_PARAMS calcsize =
							(NativeWindowMethods.NCCALCSIZE_PARAMS)m.GetLParam(typeof(NativeWindowMethods.NCCALCSIZE_PARAMS));
						UIElementBorderWidths width = menu.GetBorderWidth();
						// Shrinks the client area by the menu's border on every side so the
						// non-client frame exactly fits the custom border.
						calcsize.rectProposed.left += width.Left;
						calcsize.rectProposed.right -= width.Right;
						calcsize.rectProposed.top += width.Top;
						calcsize.rectProposed.bottom -= width.Bottom;
						Marshal.StructureToPtr(calcsize, m.LParam, false);
						break;
					}
				case NativeWindowMethods.WM_NCPAINT:
					{
						IntPtr dc = IntPtr.Zero;
						Graphics g = null;
						IntPtr hWnd = m.HWnd;
						try
						{
                            Rectangle r;
                            IntPtr hRgn = m.WParam;

							dc = NativeWindowMethods.GetDCEx(hWnd, hRgn,
								                             (uint)(NativeWindowMethods.DCExFlags.DCX_WINDOW |
								                                    NativeWindowMethods.DCExFlags.DCX_CACHE |
								                                    NativeWindowMethods.DCExFlags.DCX_INTERSECTRGN));
							// GetDCEx can fail for the region passed in; the whole-window DC is
							// then used instead.
							if ( dc == IntPtr.Zero )
								dc = NativeWindowMethods.GetWindowDC( hWnd );


							NativeWindowMethods.RECT rgnBox = new NativeWindowMethods.RECT();

							// If the dirty region was passed to us, use that to trim the clipping region.
							if (NativeWindowMethods.GetRgnBox(hRgn, ref rgnBox) == 0)
							{
								// GetRgnBox returned ERROR and did not fill in the box, so
								// use the whole window instead.
								r = this.DisplayRectangle;
							}
							else
							{
								Rectangle clip = rgnBox.Rect;
								Rectangle desktop = this.DesktopBounds;

								
								// The dirty region is in screen coordinates; it is clipped to the
								// window and then shifted so it is relative to the window's
								// top-left, matching the window DC.
								clip.Intersect(desktop);

								Point pt = this.Location; 
								clip.Offset(-pt.X, -pt.Y);

								r = clip;
							}

							


							if (dc != IntPtr.Zero)
							{
                                g = Utilities.GraphicsFromHdc( dc );

                                PaintEventArgs pe = new PaintEventArgs( g, r );

								// External event first
								if (menu.NonClientPaint(pe, this.DisplayRectangle))
								{
									this.DrawScrollButtons (pe);
									m.Result = IntPtr.Zero;
									return;
								}
							}

							//Fail out to default handling
							break;
						}
						catch
						{
							break;
						}
						finally
						{
							if (g != null)
								g.Dispose();
							if (dc != IntPtr.Zero)
								NativeWindowMethods.ReleaseDC(hWnd, dc);
						}
					}
				case NativeWindowMethods.WM_PRINT:
					{
						wasWmPrintCalled = true;

						Graphics g = null;
						Bitmap bmp = null;
						PaintEventArgs pe = null;

						Graphics g2 = null;

						IntPtr ompDC = IntPtr.Zero;

						try
						{
							Rectangle r = this.DisplayRectangle;

							// The whole window is drawn into a bitmap first and copied to the
							// target DC in one step, so the caller's DC only receives the finished
							// image.
							bmp = new Bitmap(r.Width, r.Height);
							g = Graphics.FromImage(bmp);
							pe = new PaintEventArgs(g, r); 

							//paint whole thing
							// non client portion first
							this.menu.EraseBackground(pe);
							this.menu.NonClientPaint(pe, r);
							this.DrawScrollButtons (pe);

							//intersect the client rect
							Rectangle rclient = this.ClientRect;

							ompDC = g.GetHdc();

							NativeWindowMethods.POINT currentViewportOrg = new NativeWindowMethods.POINT();

							// Moves the origin to the client area's top-left and clips to its size
							// so the WM_PRINTCLIENT output lands inside the frame that was already
							// drawn.
							NativeWindowMethods.SetViewportOrgEx(ompDC, rclient.Left, rclient.Top, ref currentViewportOrg);

							const int WM_PRINTCLIENT = 792;
							
							NativeWindowMethods.IntersectClipRect(ompDC, 0, 0, rclient.Width, rclient.Height);

							//do it
							NativeWindowMethods.SendMessage(m.HWnd, WM_PRINTCLIENT, ompDC, m.LParam);
		
							// Restores the original viewport origin before the HDC is handed back
							// to the Graphics object.
							NativeWindowMethods.SetViewportOrgEx(ompDC, currentViewportOrg.X, currentViewportOrg.Y, ref currentViewportOrg);

							Utilities.ReleaseGraphicsHdc(g, ompDC);

							// Cleared so the finally block does not release the HDC a second time.
							ompDC = IntPtr.Zero;


							// Don't use the FromHDC overload that creates a buffered graphics object in this case.
							// Instead opt for safety and create a graphics from the hdc directly as we are done
							// buffering the contents in the bitmap we created and we don't want any extra buffering.
							g2 = Utilities.GraphicsFromHdc(m.WParam);

							g2.DrawImage(bmp, r, 0, 0, r.Width, r.Height, GraphicsUnit.Pixel);

							return;
						}
						catch
						{
							break;
						}
						finally
						{
							if (ompDC != IntPtr.Zero)
								Utilities.ReleaseGraphicsHdc(g, ompDC);
							if (pe != null)
								pe.Dispose();
							if (g != null)
								g.Dispose();
							if (bmp != null)
							{
								bmp.Dispose();
							}
							if (g2 != null)
							{
								g2.Dispose();
							}
							
						}
					}

				case SelectMenuItem:
					{
						int oldIndex = hotTrackIndex;
						// update the hot tracked menu item to let us paint the scroll buttons
						IntPtr wp = m.WParam;
						int newIndex = (int) wp.ToInt64();

						if (oldIndex == newIndex )
							break;
						
						hotTrackIndex = newIndex;

						// Both indexes are item indexes or IndexNoWhere here, so the scroll
						// buttons look the same; only a move onto or off a scroll button (-3 or
						// -4) needs the frame redrawn.
						if ( newIndex > IndexScrollButtonUp && oldIndex > IndexScrollButtonUp )
							break;


						// The default handling paints the items *and* the scroll buttons.
						// Hide the window while it runs, then repaint the frame
						// so that our own scroll buttons are drawn.

						IntPtr oldStyle = NativeWindowMethods.GetWindowLong( m.HWnd, NativeWindowMethods.GWL_STYLE );
						// 1<<28 is the WS_VISIBLE bit; clearing it for the duration of the default
						// handling keeps that handling from painting its own scroll buttons on
						// screen, and the old style is restored right after.
						NativeWindowMethods.SetWindowLong( m.HWnd, NativeWindowMethods.GWL_STYLE, NativeWindowMethods.RemoveBits( oldStyle, 1<<28 ) );  // temporarily removes the WS_VISIBLE style
						base.WndProc( ref m );
						NativeWindowMethods.SetWindowLong( m.HWnd, NativeWindowMethods.GWL_STYLE, oldStyle );

						NativeWindowMethods.SetWindowPosEnum flags = 
							NativeWindowMethods.SetWindowPosEnum.SWP_NOSIZE |
							NativeWindowMethods.SetWindowPosEnum.SWP_NOMOVE |
							NativeWindowMethods.SetWindowPosEnum.SWP_NOZORDER |
							NativeWindowMethods.SetWindowPosEnum.SWP_NOACTIVATE |
							NativeWindowMethods.SetWindowPosEnum.SWP_FRAMECHANGED |
							NativeWindowMethods.SetWindowPosEnum.SWP_NOOWNERZORDER ;

						// Repaints the non-client area
						this.forcePaintFrame = true;
						NativeWindowMethods.SetWindowPos( m.HWnd, IntPtr.Zero, 0, 0, 0, 0, (int)flags );
						this.forcePaintFrame = false;

						return;
					}


					// The drawing of the context menu has not happened yet, so we need to set the brush style
					// to hollow
				case InitializeMenu:
				{
					// Guards against re-entry: the default handling below can send InitializeMenu
					// again, and WM_NCPAINT checks this flag while it is set.
					if ( this.initializingMenu )
						break;

					this.initializingMenu = true;
					IntPtr hmenu = this.HMenu;

					if ( hmenu != IntPtr.Zero )
					{
						NativeWindowMethods.MENUINFO mi = new NativeWindowMethods.MENUINFO();
						mi.cbSize = Marshal.SizeOf(mi);
						mi.fMask = 2; //hbrBack
						// Stock object 5 is applied as the menu background brush (fMask 2 selects
						// hbrBack) before the default handling draws anything, as the comment
						// above the case states.
						mi.hbrBack = NativeWindowMethods.GetStockObject( 5 );
						NativeWindowMethods.SetMenuInfo( hmenu, ref mi );
					}

					// Now invoke the default handling
					base.WndProc(ref m);
					this.initializingMenu = false;
					return;
					
				}
			}

			base.WndProc(ref m);
		}

		private bool initializingMenu = false;

		private void DrawScrollButtons(PaintEventArgs pe)
		{
			if ( HasScrollButtons )
			{
				bool fScrollUp;
				bool fScrollDown;

				GetScrollButtonsEnabledState (out fScrollUp, out fScrollDown);

				Rectangle up = this.GetScrollButtonRect (true);
				UIElementButtonState state = GetButtonState(fScrollUp, hotTrackIndex == IndexScrollButtonUp, false);
                menu.DrawScrollButton(pe, up, true, state);

				Rectangle down = this.GetScrollButtonRect (false);

				state = GetButtonState(fScrollDown, hotTrackIndex == IndexScrollButtonDown, false);
                menu.DrawScrollButton(pe, down, false, state);
			}
		}

        /// <summary>
        /// flattens the input into the enumeration
        /// </summary>
        /// <param name="enabled"></param>
        /// <param name="hottracked"></param>
        /// <param name="isDown"></param>
        /// <returns></returns>
        static UIElementButtonState GetButtonState(bool enabled, bool hottracked, bool isDown)
        {
            // Starts with no flags; Inactive is combined with at most one of the mouse states.
            UIElementButtonState retValue = (UIElementButtonState)0;
            if (!enabled) retValue = retValue | UIElementButtonState.Inactive;
            if (isDown & hottracked) retValue = retValue | UIElementButtonState.MouseDownAndOver;
            else if (hottracked) retValue = retValue | UIElementButtonState.MouseOver;
            else if (isDown)retValue = retValue | UIElementButtonState.MouseDown;
            return retValue;
        }

        Rectangle GetScrollButtonRect(bool up)
        {
            Rectangle rect = Rectangle.Empty;
             if (HasScrollButtons)
             {
				Rectangle wnd = DisplayRectangle;
				Rectangle client = ClientRect;
				UIElementBorderWidths border = this.menu.GetBorderWidth();
				 if (up)
				 {
					 // The up button fills the gap between the top border and the client area; the
					 // down button fills the gap between the client area and the bottom border.
					 rect = new Rectangle ( client.Left, wnd.Top + border.Top, client.Width, client.Top - border.Top );
				 }
				 else
				 {
					 rect = new Rectangle ( client.Left, client.Bottom, client.Width, wnd.Bottom - client.Bottom - border.Bottom );
				 }
			}
            return rect;
        }

        /// <summary>
        /// Gets the scroll button enabled state.
        /// </summary>
        /// <param name="scrollUp">True if we need to show the scroll up button.</param>
        /// <param name="scrollDown">True if we need to show the scroll down button.</param>
        void GetScrollButtonsEnabledState(out bool scrollUp, out bool scrollDown)
        {
            if (!HasScrollButtons)
            {
                scrollDown = scrollUp = false;
                return;
            }
            IntPtr hMenu = this.HMenu;
            Rectangle rect = this.ClientRectInScreen;
            // Tests the item under the top-center point and the item half a row above the bottom;
            // scrolling up is possible unless item 0 is at the top, and scrolling down unless the
            // last item is at the bottom.
            Point pt1 = new Point(rect.X + rect.Width / 2, rect.Top);
            int itemCount = NativeWindowMethods.GetMenuItemCount(hMenu);
            NativeWindowMethods.RECT r = new NativeWindowMethods.RECT();
            NativeWindowMethods.GetMenuItemRect(
                this.Handle,
                hMenu,
                itemCount - 1,
                ref r);
            Point pt2 = new Point(pt1.X, rect.Bottom - r.Rect.Height/2);
            int itemIndex1 =
                NativeWindowMethods.MenuItemFromPoint(
                IntPtr.Zero,
                hMenu,
                NativeWindowMethods.POINT.FromPoint(pt1));
            int itemIndex2 =
                NativeWindowMethods.MenuItemFromPoint(
                IntPtr.Zero,
                hMenu,
                NativeWindowMethods.POINT.FromPoint(pt2));
            scrollUp = (itemIndex1 != 0);
            scrollDown = (itemIndex2 != itemCount - 1);
        }
        #endregion //Window Processing

    #region Debugging

        [Conditional("DEBUG")]
        static void Log(MethodBase callingMethod, string message)
        {
        }

        #endregion //Debugging

      
    }
}
