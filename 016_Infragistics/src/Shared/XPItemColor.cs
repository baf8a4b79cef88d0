#pragma warning disable 1591

using System;
using System.Drawing;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Infragistics.Shared
{
	/// <summary>
	/// The XPItemColor class provides an API for determining the color of items that are shown as
	/// part of the XP color scheme.
	/// </summary>
	[ComVisible (false)]
	public class XPItemColor 
	{
		/// <summary>
		/// Derived colours, recomputed from SystemColors on every preference change. Each getter
		/// returns its system fallback instead when the display has 8 bits per pixel or fewer.
		/// </summary>
		static private Color toolBar;
		static private Color highlightMouseOver;
		static private Color highlightMouseDown;
		static private Color menuDroppedBorder;
		static private Color menuIconAreaExpanded;
		static private Color menuDroppedBackColor;
		static private Color floaterBorder;
		static private Color disabledToolShadow;
		static private Color toolSeparator;
		static private Color highlightstateToolPressed;
		static private Color raisedPictureShadow;

		/// <summary>
		/// Stays true when the colour depth cannot be read.
		/// </summary>
		static private bool highColor;

		static XPItemColor()
		{
			highColor = true;

			// If the assert or subscription throws, the failure is swallowed and colours are
			// computed once but no longer follow preference changes.
			try
			{
				// we will want to elevate the security privs in the static constructor so that we can add event 
				// handlers when the app is running under partial trust
				UIPermission p = new UIPermission(UIPermissionWindow.AllWindows);
				// The assert covers only this frame, which includes the subscription call.
				p.Assert( );
				InitUserPreferenceChanged( );
			}
			catch{}
							
			ResetColors( );
		}

		/// <summary>
		/// Raised for every preference category, so any change recomputes all colours.
		/// </summary>
		static private void UserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e) 
		{
			ResetColors();
		}

		/// <summary>
		/// Returns True if the display is running in Hi-Color or greater
		/// </summary>
		static public bool HighColor
		{
			get
			{
				return highColor;
			}
		}

		/// <summary>
		/// Returns the color that is used as the background color for a toolbar.
		/// </summary>
		static public Color ToolBar
		{
			get
			{
				if ( highColor )
					return toolBar;
				else
					return SystemColors.Control;
			}
		}

		/// <summary>
		/// Returns the color that is used as the background color for a menubar.
		/// </summary>
		static public Color MenuBar
		{
			get
			{
				return SystemColors.Control;
			}
		}

		/// <summary>
		/// Returns the border color that is applied to items that are highlighted because the mouse moved over them.
		/// </summary>
		static public Color HighlightBorder
		{
			get
			{
				return SystemColors.Highlight;
			}
		}

		/// <summary>
		/// Returns the background color that is applied to items that are highlighted because the mouse moved over them.
		/// </summary>
		static public Color HighlightMouseOver
		{
			get 
			{
				if ( highColor )
					return highlightMouseOver;
				else
					return SystemColors.Window;
			}
		}
		
		/// <summary>
		/// Returns the background color that is applied to items that are highlighted because the mouse moved over them and the left mouse button is down.
		/// </summary>
		static public Color HighlightMouseDown
		{
			get 
			{
				if ( highColor )
					return highlightMouseDown;
				else
					return SystemColors.Highlight;
			}
		}

		/// <summary>
		/// Returns the color that is used as the border for a menu when it is dropped down.
		/// </summary>
		static public Color MenuDroppedBorder
		{
			get
			{
				if ( highColor )
					return menuDroppedBorder;
				else
					return Color.Black;
			}
		}

		/// <summary>
		/// Returns the background color that is used as the area that contains the menu items icons.
		/// </summary>
		static public Color MenuIconArea
		{
			get
			{
				return SystemColors.Control;
			}
		}
		
		/// <summary>
		/// Returns the background color that is used as the area that contains the menu items icons when the menu is expanded.
		/// </summary>
		static public Color MenuIconAreaExpanded
		{
			get
			{
				if ( highColor )
					return XPItemColor.menuIconAreaExpanded;
				else
					return SystemColors.Control;
			}
		}

		/// <summary>
		/// Returns the background color for the part of the dropped down menu that isn't the icon area.
		/// </summary>
		static public Color MenuDroppedBackColor
		{
			get
			{
				if ( highColor )
					return XPItemColor.menuDroppedBackColor;
				else
					return SystemColors.Window;
			}
		}

		/// <summary>
		/// Returns the border color for a floater.
		/// </summary>
		static public Color FloaterBorder
		{
			get
			{
				if ( highColor )
					return XPItemColor.floaterBorder;
				else
					return SystemColors.ControlDark;
			}
		}

		/// <summary>
		/// Returns the background color for a floater caption bar.
		/// </summary>
		static public Color FloaterCaption
		{
			get
			{
				return SystemColors.ControlDark;
			}
		}

		/// <summary>
		/// Returns the color that is used to shade items that are disabled.
		/// </summary>
		static public Color DisabledToolShadow
		{
			get
			{
				if ( highColor )
					return disabledToolShadow;
				else
					return SystemColors.ControlDark;
			}
		}
		
		/// <summary>
		/// Returns the color that is used to separate menus from one another.
		/// </summary>
		static public Color ToolSeparator
		{
			get
			{
				if ( highColor )
					return toolSeparator;
				else
					return SystemColors.ControlDark;
			}
		}

		/// <summary>
		/// Returns the color that is used to shade items when the left mouse button is down.
		/// </summary>
		static public Color HighlightStateToolPressed
		{
			get
			{
				if ( highColor )
					return highlightstateToolPressed;
				else
					return SystemColors.Window;
			}
		}

		/// <summary>
		/// Returns the color that is applied to raised pictures.
		/// </summary>
		static public Color RaisedPictureShadow
		{
			get
			{
				if ( highColor )
					return raisedPictureShadow;
				else
					return SystemColors.Highlight;
			}
		}

		/// <summary>
		/// This method will add the UserPreferenceChanged event to the 
		/// SystemEvents.UserPreferenceChanged event. It is called in the
		/// static contructor for this class when the object model is first loaded.
		/// </summary>
		static private void InitUserPreferenceChanged()
		{
			// The handler is static and never removed, so it stays subscribed for the life of the
			// app domain.
			SystemEvents.UserPreferenceChanged += new UserPreferenceChangedEventHandler(UserPreferenceChanged);
		}

		/// <summary>
		/// Computes one HLS channel: rm1 and rm2 are the lightness bounds and rh is the channel hue
		/// in degrees. The hue is wrapped once, so inputs from -360 to 720 are handled. Returns a
		/// value from 0 to 255.
		/// </summary>
		static private float ToRGBHelper( float rm1, float rm2, float rh ) 
		{
			if ( rh > 360.0f ) 
				rh -= 360.0f;
			else if ( rh < 0.0f ) 
				rh += 360.0f;
			
			if ( rh < 60.0f ) 
				rm1 = rm1 + ( rm2 - rm1 ) * rh / 60.0f;
			else if ( rh < 180.0f ) 
				rm1 = rm2;
			else if ( rh < 240.0f ) 
				rm1 = rm1 + ( rm2 - rm1 ) * ( 240.0f - rh ) / 60;
			
			return ( rm1 * 255 );
		}

		/// <summary>
		/// Hue is in degrees as from Color.GetHue; luminance and saturation run 0 to 1. Example:
		/// (0, 0.5, 1) gives rm2 = 1 and rm1 = 0, yielding (255, 0, 0).
		/// </summary>
		static public Color ColorFromHLS(float hue, float luminance, float saturation) 
		{
			int r, g, b;
			// Grey: all channels equal luminance times 255, so 0.5 gives 127.
			if ( saturation == 0.0 ) 
			{
				int rgbc = (int)(luminance * 255.0);
				b = g = r = rgbc;
			} 
			else 
			{
				float rm2;
				
				if ( luminance <= 0.5f ) 
					rm2 = luminance + luminance * saturation;
				else  
					rm2 = luminance + saturation - luminance * saturation;
				
				float rm1 = 2.0f * luminance - rm2;
				
				r = (int)ToRGBHelper( rm1, rm2, hue + 120.0f );
				g = (int)ToRGBHelper( rm1, rm2, hue );
				b = (int)ToRGBHelper( rm1, rm2, hue - 120.0f );
			}

			// Callers shift luminance past 0..1, for example brightness plus 10/255, and
			// Color.FromArgb throws outside 0..255.
			r = Math.Max(0, Math.Min(255, r));
			g = Math.Max(0, Math.Min(255, g));
			b = Math.Max(0, Math.Min(255, b));

			return Color.FromArgb( r, g, b );
		}

		static private void ResetColors()
		{
			highColor = XPItemColor.DisplaySupportsHighColor();

			// Adding or subtracting n/255 shifts lightness by roughly n of 255 steps.
			toolBar				= ColorFromHLS (SystemColors.Control.GetHue(), SystemColors.Control.GetBrightness() + (10f / 255f), SystemColors.Control.GetSaturation() );
			menuDroppedBorder	= ColorFromHLS (SystemColors.Menu.GetHue(), SystemColors.Menu.GetBrightness() - (55f / 255f), SystemColors.Menu.GetSaturation() );
			disabledToolShadow	= ColorFromHLS (SystemColors.Menu.GetHue(), SystemColors.Menu.GetBrightness() - (55f / 255f), SystemColors.Menu.GetSaturation() );
			toolSeparator		= ColorFromHLS (SystemColors.Menu.GetHue(), SystemColors.Menu.GetBrightness() - (30f / 255f), SystemColors.Menu.GetSaturation() );

			int r, g, b, r1, g1, b1;

			// 58 plus 20% ControlText plus 50% ControlDark. With black text and ControlDark 160:
			// 58 + 0 + 80 = 138. The maximum is 58 + 51 + 127 = 236.
			r = 58;
			g = 58;
			b = 58;

			r1 = (int)(SystemColors.ControlText.R * 0.2);
			g1 = (int)(SystemColors.ControlText.G * 0.2);
			b1 = (int)(SystemColors.ControlText.B * 0.2);
			
			int r2, g2, b2;

			r2 = (int)(SystemColors.ControlDark.R * 0.5);
			g2 = (int)(SystemColors.ControlDark.G * 0.5);
			b2 = (int)(SystemColors.ControlDark.B * 0.5);
			menuDroppedBorder = Color.FromArgb( r + r1 +  r2, g + g1 + g2, b + b1 + b2);



			// this should equal 85% SystemColors.ControlDark added to 15% SystemColors.ControlText
			r = (int)(SystemColors.ControlDark.R * 0.85);
			g = (int)(SystemColors.ControlDark.G * 0.85);
			b = (int)(SystemColors.ControlDark.B * 0.85);

			r1 = (int)(SystemColors.ControlText.R * 0.15);
			g1 = (int)(SystemColors.ControlText.G * 0.15);
			b1 = (int)(SystemColors.ControlText.B * 0.15);

			// Each term is truncated separately, so weights summing to 1 give at most 254.
			// FromArgb never receives more than 255 here.
			floaterBorder = Color.FromArgb( r + r1, g + g1, b + b1);

			// this should equal 14% SystemColors.Control added to 86% SystemColors.Window
			r = (int)(SystemColors.Control.R * 0.14);
			g = (int)(SystemColors.Control.G * 0.14);
			b = (int)(SystemColors.Control.B * 0.14);

			r1 = (int)(SystemColors.Window.R * 0.86);
			g1 = (int)(SystemColors.Window.G * 0.86);
			b1 = (int)(SystemColors.Window.B * 0.86);

			// Example: Control 240 and Window 255 give 33 + 219 = 252.
			menuDroppedBackColor = Color.FromArgb( r + r1, g + g1, b + b1);

			// this should equal 30% SystemColors.Highlight added to 70% SystemColors.Window
			r = (int)(SystemColors.Highlight.R * 0.3);
			g = (int)(SystemColors.Highlight.G * 0.3);
			b = (int)(SystemColors.Highlight.B * 0.3);

			r1 = (int)(SystemColors.Window.R * 0.7);
			g1 = (int)(SystemColors.Window.G * 0.7);
			b1 = (int)(SystemColors.Window.B * 0.7);

			highlightMouseOver= Color.FromArgb( r + r1, g + g1, b + b1);

			// this should equal 50% SystemColors.Highlight added to 50% SystemColors.Window
			r = (int)(SystemColors.Highlight.R * 0.5);
			g = (int)(SystemColors.Highlight.G * 0.5);
			b = (int)(SystemColors.Highlight.B * 0.5);

			r1 = (int)(SystemColors.Window.R * 0.5);
			g1 = (int)(SystemColors.Window.G * 0.5);
			b1 = (int)(SystemColors.Window.B * 0.5);

			highlightMouseDown = Color.FromArgb( r + r1, g + g1, b + b1);

			// this should equal 10% SystemColors.Highlight added to 40% SystemColors.Control and 50% SystemColors.Window
			r = (int)(SystemColors.Highlight.R * 0.1);
			g = (int)(SystemColors.Highlight.G * 0.1);
			b = (int)(SystemColors.Highlight.B * 0.1);

			r1 = (int)(SystemColors.Control.R * 0.4);
			g1 = (int)(SystemColors.Control.G * 0.4);
			b1 = (int)(SystemColors.Control.B * 0.4);

			r2 = (int)(SystemColors.Window.R * 0.5);
			g2 = (int)(SystemColors.Window.G * 0.5);
			b2 = (int)(SystemColors.Window.B * 0.5);

			highlightstateToolPressed = Color.FromArgb( r + r1 + r2, g + g1 + g2, b + b1 + b2);

			// this should equal 68% SystemColors.Control added to 16% SystemColors.Window
			r = (int)(SystemColors.Control.R * 0.68);
			g = (int)(SystemColors.Control.G * 0.68);
			b = (int)(SystemColors.Control.B * 0.68);

			r1 = (int)(SystemColors.Window.R * 0.16);
			g1 = (int)(SystemColors.Window.G * 0.16);
			b1 = (int)(SystemColors.Window.B * 0.16);

			// Example: Control 240 and Window 255 give 163 + 40 + 39 = 242. The maximum is 173 +
			// 40 + 39 = 252.
			menuIconAreaExpanded = Color.FromArgb( r + r1 + 39, g + g1 + 39, b + b1 + 39);

			r = 135;
			g = 135;
			b = 135;

			r1 = (int)(SystemColors.Highlight.R * 0.2);
			g1 = (int)(SystemColors.Highlight.G * 0.2);
			b1 = (int)(SystemColors.Highlight.B * 0.2);
			// Ranges from 135 to 186.
			raisedPictureShadow = Color.FromArgb( r + r1, g + g1, b + b1);
		}

		/// <summary>
		/// Reads bits per pixel from a screen device context. Any failure returns true, keeping the
		/// derived colours.
		/// </summary>
		static private bool DisplaySupportsHighColor()
		{
			// GetDeviceCaps index for the number of bits per pixel
			const int BITSPIXEL = 12;

			IntPtr  hDC = IntPtr.Zero;
			System.Drawing.Graphics g = null;
			
			try
			{
				System.Security.Permissions.SecurityPermission p = new System.Security.Permissions.SecurityPermission (System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode);
				// Needed for the native GetDeviceCaps call below.
				p.Assert();

				g = System.Drawing.Graphics.FromHwnd(IntPtr.Zero);
				hDC = g.GetHdc();
				if ( hDC != IntPtr.Zero ) 
				{
					int numpixels1 = NativeWindowMethods.GetDeviceCapsApi (hDC, BITSPIXEL);

					// 16, 24 or 32 bits give true; 8 bits (256 colours) gives false.
					if ( numpixels1 > 8 ) 
						return true;
					else 
						return false;
				} 
			} 
			catch ( Exception ) 
			{
			} 
			finally 
			{
				// A non-zero hDC implies g is set. The DC is released before the Graphics is
				// disposed.
				if ( hDC != IntPtr.Zero ) 
					g.ReleaseHdc (hDC);
                if (g != null)
                    g.Dispose();
			}
			return true;			
		}
	}
}

#pragma warning restore 1591
