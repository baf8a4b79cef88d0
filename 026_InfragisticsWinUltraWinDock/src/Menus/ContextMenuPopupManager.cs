/*
 * Hooks native popup menu windows so that a context menu manager can paint their background and
 * border and fit their size to its own border widths. Subclass takes a lock on the type, creates
 * the single manager on first use, and wraps each valid handle it has not yet seen in a
 * ContextMenuPopup. These popups are stored in a hashtable keyed by window handle. Each popup
 * changes its window's styles, measures the frame those styles add, and then takes over the erase,
 * sizing, non-client sizing and print messages. On WM_NCDESTROY the popup raises DestroyWindow,
 * and the manager removes its entry under the same lock.
 */
using System;
using Infragistics.Shared;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
namespace Infragistics.Win.UltraWinDock.Menus
{
	[Obsolete("This class is obsolete")]
	internal class ContextMenuPopupManager
	{
		/// <summary>
		/// Single shared instance, created lazily by GetManager; AddItem reads it directly when
		/// looking up existing entries.
		/// </summary>
		static ContextMenuPopupManager	manager;
		/// <summary>
		/// Maps each window handle to its ContextMenuPopup; entries are added by AddItem and
		/// removed in OnDestroyWindow.
		/// </summary>
		private System.Collections.Hashtable menus;
		/// <summary>
		/// Cached so the same delegate instance is attached to every popup.
		/// </summary>
		private EventHandler destroyWindowHandler;

		private ContextMenuPopupManager()
		{
		}

		private EventHandler DestroyWindowHandler
		{
			get
			{
				if ( this.destroyWindowHandler == null )
				{
					this.destroyWindowHandler = new EventHandler( this.OnDestroyWindow );
				}
				return this.destroyWindowHandler;
			}
		}

		/// <summary>
		/// Takes the same type lock as Subclass, so a removal cannot interleave with an add. The
		/// event fires before the message reaches base.WndProc, so Handle still holds the key that
		/// was used in AddItem.
		/// </summary>
		private void OnDestroyWindow( object sender, EventArgs e )
		{
			lock ( typeof( ContextMenuPopupManager ) )
			{
				ContextMenuPopup window = sender as ContextMenuPopup;
				if ( window != null )
				{
					this.Menus.Remove( window.Handle );
				}
			}
		}

		[Obsolete("This class is obsolete")]
		protected class ContextMenuPopup : System.Windows.Forms.NativeWindow
		{
			private UltraContextMenuManager menu;
			private NativeWindowMethods.WindowStyle originalWindowStyle;
			private NativeWindowMethods.WindowStyleEx originalWindowStyleEx;
			/// <summary>
			/// Frame size implied by the styles saved in the constructor. For example, a computed
			/// rectangle of Left -3, Right 3 gives extraX 6. WM_WINDOWPOSCHANGING subtracts these
			/// values from the proposed size.
			/// </summary>
			private int extraX = 0;
			private int extraY = 0;

			public event EventHandler DestroyWindow;
			internal ContextMenuPopup( UltraContextMenuManager menu, IntPtr hwnd ) : base()
			{
				this.menu = menu ;
				this.originalWindowStyle = NativeWindowMethods.UpdateWindowStyle(	hwnd, 
					NativeWindowMethods.WindowStyle.WS_OVERLAPPED,
					NativeWindowMethods.WindowStyle.WS_BORDER );
				this.originalWindowStyleEx = NativeWindowMethods.UpdateWindowStyleEx(	hwnd,
					NativeWindowMethods.WindowStyleEx.WS_EX_LEFT,
					NativeWindowMethods.WindowStyleEx.WS_EX_DLGMODALFRAME |
					NativeWindowMethods.WindowStyleEx.WS_EX_WINDOWEDGE);

				// Adjusting an empty rectangle yields only the frame's outsets, so Right - Left
				// and Bottom - Top are the total frame width and height.
				NativeWindowMethods.RECT	extraBorder = new NativeWindowMethods.RECT();
				NativeWindowMethods.AdjustWindowRectEx(	ref extraBorder, 
					originalWindowStyle, 
					false, 
					originalWindowStyleEx );


				this.extraX = extraBorder.Right - extraBorder.Left;
				this.extraY = extraBorder.Bottom - extraBorder.Top;
				// The handle is assigned last, so WndProc only starts receiving messages after
				// extraX and extraY are set.
				this.AssignHandle( hwnd );
				
			}

			protected virtual void OnDestroyWindow( EventArgs e )
			{
				if ( this.DestroyWindow == null )
				{
					return;
				}
				this.DestroyWindow( this, e );
			}

			/// <summary>
			/// Location, Size and DesktopBounds are read fresh from GetWindowRect on each access,
			/// in screen coordinates, including any frame.
			/// </summary>
			Point Location
			{
				get
				{
					NativeWindowMethods.RECT rect = new NativeWindowMethods.RECT();
					NativeWindowMethods.GetWindowRect ( this.Handle, ref rect );
					return new Point( rect.Left, rect.Top );
				}
			}

			Size Size
			{
				get
				{
					NativeWindowMethods.RECT rect = new NativeWindowMethods.RECT();
					NativeWindowMethods.GetWindowRect ( this.Handle, ref rect );
					return new System.Drawing.Size( rect.Right - rect.Left, rect.Bottom - rect.Top );
				}
			}
			Rectangle DesktopBounds
			{
				get
				{
					NativeWindowMethods.RECT rect = new NativeWindowMethods.RECT();
					NativeWindowMethods.GetWindowRect ( this.Handle, ref rect );
					return rect.ToRectangle( );
				}
			}
			/// <summary>
			/// Has the whole window size but starts at the origin; it serves as the paint bounds
			/// for erasing and printing.
			/// </summary>
			Rectangle DisplayRectangle
			{
				get
				{
					return new Rectangle( Point.Empty, this.Size );
				}
			}

			/// <summary>
			/// Erase and successful print are fully handled here and return early. The sizing
			/// messages edit their parameters in place and then fall through, as do WM_NCDESTROY
			/// and all other messages, to base.WndProc.
			/// </summary>
			protected override void WndProc(ref Message m)
			{
				switch ( m.Msg )
				{
					case (int)NativeWindowMethods.WindowMessages.WM_ERASEBKGND:
					{
						Graphics graphics = null;

						try
						{
							// For WM_ERASEBKGND, WParam carries the device context to paint into.
							graphics = Graphics.FromHdc( m.WParam );
							Rectangle bounds = this.DisplayRectangle;
							PaintEventArgs e = new PaintEventArgs( graphics, bounds );

							if ( this.menu.EraseBackground( e ) )
							{
								m.Result = new IntPtr( 0 );
								return;
							}
						}
						finally
						{
							if ( graphics != null )
							{
								graphics.Dispose();
							}
						}
						// Whether or not EraseBackground reports success, the message never
						// reaches base.WndProc.
						return;
					}

					case (int)NativeWindowMethods.WindowMessages.WM_NCDESTROY:
						// The handler runs first; the break still passes the message to
						// base.WndProc.
						this.OnDestroyWindow( EventArgs.Empty );
						break;

					case (int)NativeWindowMethods.WindowMessages.WM_WINDOWPOSCHANGING:
					case (int)NativeWindowMethods.WindowMessages.WM_NCCALCSIZE:
					{
						switch ( m.Msg )
						{

							case (int)NativeWindowMethods.WindowMessages.WM_WINDOWPOSCHANGING:
							{
								// GetLParam returns a copy, so the changes only take effect once
								// StructureToPtr writes it back.
								NativeWindowMethods.WINDOWPOS	windowPos = (NativeWindowMethods.WINDOWPOS)m.GetLParam( typeof( NativeWindowMethods.WINDOWPOS ));

								NativeWindowMethods.SetWindowPosEnum setWindowPosFlags = 0;

								try
								{
									setWindowPosFlags = (NativeWindowMethods.SetWindowPosEnum)windowPos.flags;
								}
								catch
								{
								}

								// ignore the sizing/moving. We are going to always size and position the window because 
								// that's what windows menus do
								if ( ( windowPos.flags & (uint)NativeWindowMethods.SetWindowPosEnum.SWP_NOSIZE ) != 0)
								{
									break;
								}

								// The new size swaps the native frame for the menu's border.
								// Worked example: cx 100, extraX 6, borders Left 1 and Right 1
								// gives 100 - 6 + 2 = 96.
								UIElementBorderWidths borderWidth = this.menu.GetBorderWidth();

								windowPos.cx -= this.extraX;
								windowPos.cy -= this.extraY;

								windowPos.cx += borderWidth.Left + borderWidth.Right;
								windowPos.cy += borderWidth.Top  + borderWidth.Bottom;
					
								Marshal.StructureToPtr( windowPos, m.LParam, false );
								break; 
							}
						
							case (int)NativeWindowMethods.WindowMessages.WM_NCCALCSIZE:
							{
								// When WParam is 1, rectProposed is shrunk by the border widths.
								// For example, a Left of 10 with a left border of 2 becomes 12,
								// leaving the border as the non-client area.
								if ( m.WParam.ToInt64() == 1 )
								{
									NativeWindowMethods.NCCALCSIZE_PARAMS lpparms = (NativeWindowMethods.NCCALCSIZE_PARAMS)m.GetLParam( typeof( NativeWindowMethods.NCCALCSIZE_PARAMS ) );
									UIElementBorderWidths borderWidth = this.menu.GetBorderWidth();

									lpparms.rectProposed.Left   += borderWidth.Left;
									lpparms.rectProposed.Right  -= borderWidth.Right;
                                    lpparms.rectProposed.Top    += borderWidth.Top;
									lpparms.rectProposed.Bottom -= borderWidth.Bottom;

									Marshal.StructureToPtr( lpparms, m.LParam, false );
								}
								break;
							}
						}
						break;
					}

					// Renders into an offscreen bitmap in three steps: erase, non-client border,
					// then client content through WM_PRINTCLIENT. The bitmap is then drawn onto
					// the device context in WParam.
					case (int)NativeWindowMethods.WindowMessages.WM_PRINT:
                    {
                        Rectangle displayRectangle = this.DisplayRectangle;

                        Bitmap image = null;
                        PaintEventArgs pe = null;
                        Graphics graphics = null;
                        Graphics mem = null;
                        IntPtr hdc = IntPtr.Zero;

                        try
						{
							image = new Bitmap( displayRectangle.Width, displayRectangle.Height );
							
							graphics = Graphics.FromImage( image );

							pe = new PaintEventArgs( graphics, displayRectangle);

							// Erase the background.
							//
							this.menu.EraseBackground( pe );

							// Paint NC Area
							this.menu.NonClientPaint( pe, displayRectangle );


							NativeWindowMethods.POINT setWindowedMetafile;

							UIElementBorderWidths borderWidth = this.menu.GetBorderWidth();

							hdc = graphics.GetHdc();
							setWindowedMetafile = new NativeWindowMethods.POINT();
							setWindowedMetafile.X = borderWidth.Left;
							setWindowedMetafile.Y = borderWidth.Top;

							// The first call shifts the viewport origin by the left and top
							// borders so client content lands inside the border, saving the
							// previous origin in the point. The second call swaps the previous
							// origin back.
							NativeWindowMethods.SetViewportOrgEx ( hdc, setWindowedMetafile.X, setWindowedMetafile.Y, ref setWindowedMetafile );

							int	wpMessage	=  (int) NativeWindowMethods.WindowMessages.WM_PRINTCLIENT;

							IntPtr handled = NativeWindowMethods.SendMessage ( m.HWnd, wpMessage, hdc, m.LParam );

							NativeWindowMethods.SetViewportOrgEx ( hdc, setWindowedMetafile.X, setWindowedMetafile.Y, ref setWindowedMetafile );

							graphics.ReleaseHdc( hdc );

							// Cleared so that the finally block does not release the device
							// context a second time.
							hdc = IntPtr.Zero;

							mem = Graphics.FromHdc( m.WParam );
							mem.DrawImage( image, displayRectangle, 0, 0 , displayRectangle.Width, displayRectangle.Height, System.Drawing.GraphicsUnit.Pixel );
							// Returning skips base.WndProc, so the default print handling does not
							// paint over the composed image.
							return;
						}
						catch
						{
							// On any exception the message falls through to base.WndProc for
							// default handling; the finally block still disposes what was created.
							break;
						}
						finally
						{
							if ( hdc != IntPtr.Zero )
								graphics.ReleaseHdc( hdc );
							if ( pe != null )
								pe.Dispose();
							if ( graphics != null )
								graphics.Dispose();
							if ( mem != null )
								mem.Dispose();
							if ( image != null )
								image.Dispose();
						}
                    }
				}

                base.WndProc (ref m); 
                return;  
			}
		}

		private System.Collections.Hashtable Menus
		{
			get
			{
				if ( this.menus == null )
					this.menus = new System.Collections.Hashtable( 5 );
				return this.menus;
			}
		}

		/// <summary>
		/// Invalid handles and handles already in Menus are ignored, so each window is wrapped at
		/// most once.
		/// </summary>
		private void AddItem( UltraContextMenuManager contextMenu, IntPtr hwnd )
		{
			if ( ! NativeWindowMethods.IsWindow( hwnd ) )
				return;

			{
				ContextMenuPopup window = manager.FindItem( hwnd );

				// already subclassed!
				// If it exists then just return.
				//
				if ( window != null )
				{
					return;
				}
			}
				
			
			{
				ContextMenuPopup window = new ContextMenuPopup( contextMenu, hwnd );
				this.Menus.Add( hwnd, window );
				window.DestroyWindow += this.DestroyWindowHandler;
			}
		}

		private ContextMenuPopup FindItem( IntPtr hwnd )
		{
			if ( ! this.Menus.ContainsKey( hwnd ) )
				return null;

			return this.Menus[hwnd] as ContextMenuPopup;
		}

		/// <summary>
		/// Not locked itself; the caller shown, Subclass, already holds the type lock.
		/// </summary>
		private static ContextMenuPopupManager GetManager()
		{
			if ( manager == null )
			{
				manager = new ContextMenuPopupManager();
			}
			return manager;
		}
		
		/// <summary>
		/// Entry point for wrapping a popup's window handle; the lock serialises lookup and
		/// insertion against removals made in OnDestroyWindow.
		/// </summary>
		internal static void Subclass( UltraContextMenuManager contextMenu, IntPtr hwnd )
		{
			lock ( typeof(ContextMenuPopupManager) )
			{
				ContextMenuPopupManager manager = ContextMenuPopupManager.GetManager();

				manager.AddItem( contextMenu, hwnd );
			}
		}
	}
}
