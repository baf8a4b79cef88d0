/*
 * Represents one ribbon key tip: its letters, the provider it labels, and a lazily computed size,
 * screen rectangle, border region and UI element. Rect measures Value in the key tip font from
 * ResolveKeyTipAppearance, pads it by the border widths, anchors it at the provider's Location by
 * its Alignment, and keeps it horizontally on screen. ResetCachedRect drops the rectangle and
 * region but keeps the measured size, so the next Rect read re-places the tip without
 * re-measuring. IsVisible filters tips by the manager's CurrentKeyTipValue prefix and by the
 * on-screen area of the owning control chain.
 */
using System;
using System.Diagnostics;

namespace Infragistics.Win.UltraWinToolbars
{
	#region KeyTip Class

	// Key tip support for the ribbon. Each time the user hits the alt key, we need
	// to generate the key tips for all the visible keys.
	// 
	[DebuggerDisplay( "{ToString()}" )]
	internal class KeyTip : IDisposable
	{
		#region Data Members

		/// <summary>
		/// Supplies the ToolbarsManager and the typed prefix (CurrentKeyTipValue) used by
		/// IsVisible.
		/// </summary>
		private KeyTipManager keyTipManager;
		/// <summary>
		/// Cached screen rectangle; Empty means Rect recomputes it on its next read.
		/// </summary>
		private System.Drawing.Rectangle rect;
		/// <summary>
		/// Measured text size plus border widths; computed only while empty and kept by
		/// ResetCachedRect.
		/// </summary>
		private System.Drawing.Size size;
		/// <summary>
		/// Border-shaped region built from Rect; owned here and disposed when the rect is reset or
		/// the tip is disposed.
		/// </summary>
		private System.Drawing.Region region;
		private IKeyTipProvider provider;
		/// <summary>
		/// Created on demand by the UIElement property and disposed by Dispose.
		/// </summary>
		private KeyTipUIElement uiElement;

		// Store the tip value in a member variable.
		// 
		private string value;

		#endregion // Data Members

		#region Constructor

		/// <summary>
		/// Only stores the references; value stays null, so IsVisible is false until Value is
		/// assigned.
		/// </summary>
		public KeyTip( KeyTipManager keyTipManager, IKeyTipProvider provider )
		{
			this.keyTipManager = keyTipManager;
			this.provider = provider;
		}

		#endregion // Constructor

		#region ToString

		public override string ToString( )
		{
			// Used by the DebuggerDisplay attribute; reading IsVisible may compute and cache Rect.
			return string.Format( "Value = {0}, Provider = {1}, Visible = {2}", this.value, this.provider.Caption, this.IsVisible );
		}

		#endregion // ToString

		#region Dispose

		/// <summary>
		/// Each field is nulled after disposal, so a second call does nothing.
		/// </summary>
		public void Dispose( )
		{
			if ( null != this.region )
			{
				this.region.Dispose( );
				this.region = null;
			}

			if ( null != this.uiElement )
			{
				this.uiElement.Dispose( );
				this.uiElement = null;
			}
		}

		#endregion // Dispose

		#region ResetCachedRect

		/// <summary>
		/// Drops only placement-dependent caches; the text size is kept because it depends on Value
		/// and the font, not on location.
		/// </summary>
		internal void ResetCachedRect( )
		{
			this.rect = System.Drawing.Rectangle.Empty;

			if ( null != this.region )
			{
				this.region.Dispose( );
				this.region = null;
			}
		}

		#endregion // ResetCachedRect

		#region Static Methods 

		#region GetKeyTipHeight

		/// <summary>
		/// Measures "Wy" so the height covers both ascenders and descenders, then adds 2; only
		/// FontData is requested, which no branch of ResolveKeyTipAppearance claims.
		/// </summary>
		internal static int GetKeyTipHeight( UltraToolbarsManager toolbarsManager )
		{
			AppearanceData appearance = new AppearanceData( );
			AppearancePropFlags requestedProps = AppearancePropFlags.FontData;

			KeyTip.ResolveKeyTipAppearance( ref appearance, 
				ref requestedProps, false, toolbarsManager );

			return toolbarsManager.MeasureString( ref appearance, null, "Wy" ).Height + 2;
		}

		#endregion // GetKeyTipHeight

		#region GetRect

		/// <summary>
		/// Treats location as an anchor and alignment as which point of the tip sits on it; e.g.
		/// MiddleCenter at (100,50) with size (20,16) gives (90,42), and BottomRight gives (80,34).
		/// </summary>
		private static System.Drawing.Rectangle GetRect( System.Drawing.Point location, 
			System.Drawing.Size size, System.Drawing.ContentAlignment alignment )
		{
			System.Drawing.Point pt = new System.Drawing.Point( );

			switch ( alignment )
			{
				case System.Drawing.ContentAlignment.BottomLeft:
				case System.Drawing.ContentAlignment.MiddleLeft:
				case System.Drawing.ContentAlignment.TopLeft:
					pt.X = location.X;
					break;
				case System.Drawing.ContentAlignment.BottomCenter:
				case System.Drawing.ContentAlignment.MiddleCenter:
				case System.Drawing.ContentAlignment.TopCenter:
					pt.X = location.X - size.Width / 2;
					break;
				case System.Drawing.ContentAlignment.BottomRight:
				case System.Drawing.ContentAlignment.MiddleRight:
				case System.Drawing.ContentAlignment.TopRight:
					pt.X = location.X - size.Width;
					break;
				// Any other alignment value falls back to left (and below, top) placement.
				default:
					pt.X = location.X;
					break;
			}

			switch ( alignment )
			{
				case System.Drawing.ContentAlignment.TopLeft:
				case System.Drawing.ContentAlignment.TopCenter:
				case System.Drawing.ContentAlignment.TopRight:
					pt.Y = location.Y;
					break;
				case System.Drawing.ContentAlignment.BottomLeft:
				case System.Drawing.ContentAlignment.BottomCenter:
				case System.Drawing.ContentAlignment.BottomRight:
					pt.Y = location.Y - size.Height;
					break;
				case System.Drawing.ContentAlignment.MiddleLeft:
				case System.Drawing.ContentAlignment.MiddleCenter:
				case System.Drawing.ContentAlignment.MiddleRight:
					pt.Y = location.Y - size.Height / 2;
					break;
				default:
					pt.Y = location.Y;
					break;
			}

			return KeyTip.PositionKeyTipWithinScreen( pt, size );
		}

		// Adjusts the key tip's rectangle so it fits horizontally within the screen.
		// 
		internal static System.Drawing.Rectangle PositionKeyTipWithinScreen( System.Drawing.Point rectLocation, System.Drawing.Size size )
		{
			// The screen is chosen from the unadjusted rectangle, and only X is adjusted; e.g. on
			// a screen spanning 0..1920, X 1910 with width 20 gives Right 1930, so X becomes 1900.
			System.Drawing.Rectangle rect = new System.Drawing.Rectangle( rectLocation, size );
			System.Windows.Forms.Screen screen = Utilities.ScreenFromRectangle( rect );
			System.Drawing.Rectangle screenRect = screen.Bounds;

			// With zero padding the limits are the exact screen edges.
			const int xPadding   = 0;

			int xMin = screenRect.Left   - xPadding;
			int xMax = screenRect.Right  - xPadding;

			rectLocation.X = rectLocation.X < xMin ? xMin : rectLocation.X;
			// Tested against the rectangle built before the left adjustment; when both limits are
			// crossed, this right-edge placement wins.
			rectLocation.X = rect.Right     > xMax ? xMax - size.Width : rectLocation.X;

			return new System.Drawing.Rectangle( rectLocation, size );
		}

		#endregion // GetRect

		#region ResolveKeyTipAppearance

		/// <summary>
		/// Each branch fills a value only when its flag is requested, then clears the flag so later
		/// appearance resolution, such as the base InitAppearance, does not overwrite it.
		/// </summary>
		internal static void ResolveKeyTipAppearance( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps, bool isEnabled, UltraToolbarsManager toolbarsManager )
		{
			// Center the horizontal text in Office2013 style key tips.
			// 
			if ( 0 != ( requestedProps & AppearancePropFlags.TextHAlign ) )
			{
				requestedProps &= ~AppearancePropFlags.TextHAlign;
				if ( toolbarsManager.StyleResolved == ToolbarStyle.Office2013 )
					appearance.TextHAlign = HAlign.Center;
				else
					appearance.TextHAlign = HAlign.Left;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.TextTrimming ) )
			{
				requestedProps &= ~AppearancePropFlags.TextTrimming;
				appearance.TextTrimming = TextTrimming.None;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.TextVAlign ) )
			{
				requestedProps &= ~AppearancePropFlags.TextVAlign;
				appearance.TextVAlign = VAlign.Middle;
			}
			
			// Without an MS color table, key tips use the system tooltip colors.
			if ( null == toolbarsManager.MSColors )
			{
				if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
				{
					requestedProps &= ~AppearancePropFlags.BackColor;
					appearance.BackColor = System.Drawing.SystemColors.Info;
				}

				if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) )
				{
					requestedProps &= ~AppearancePropFlags.BorderColor;
					appearance.BorderColor = System.Drawing.SystemColors.InfoText;
				}

				if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) )
				{
					requestedProps &= ~AppearancePropFlags.ForeColor;
					appearance.ForeColor = System.Drawing.SystemColors.InfoText;
				}
			}
			else
			{
				// Office2013 sets only back and fore colors; BorderStyle gives no border in that
				// style.
				if (toolbarsManager.StyleResolved == ToolbarStyle.Office2013)
				{
					if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
					{
						requestedProps &= ~AppearancePropFlags.BackColor;
						appearance.BackColor = Office2013ColorTable.Colors.KeyTipBackColor;
					}

					if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) )
					{
						requestedProps &= ~AppearancePropFlags.ForeColor;
						appearance.ForeColor = Office2013ColorTable.Colors.KeyTipForeColor;
					}
				}
				else
				{
					// Other styles use a vertical tooltip gradient from light to dark, plus the
					// tooltip border and fore colors.
					if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
					{
						requestedProps &= ~AppearancePropFlags.BackColor;
						appearance.BackColor = toolbarsManager.MSColors.ToolTipGradientLight;
					}

					if ( 0 != ( requestedProps & AppearancePropFlags.BackColor2 ) )
					{
						requestedProps &= ~AppearancePropFlags.BackColor2;
						appearance.BackColor2 = toolbarsManager.MSColors.ToolTipGradientDark;
					}

					if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle ) )
					{
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						appearance.BackGradientStyle = GradientStyle.Vertical;
					}

					if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) )
					{
						requestedProps &= ~AppearancePropFlags.BorderColor;
						appearance.BorderColor = toolbarsManager.MSColors.ToolTipBorder;
					}

					if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) )
					{
						requestedProps &= ~AppearancePropFlags.ForeColor;
						appearance.ForeColor = toolbarsManager.MSColors.ToolTipForecolor;
					}
				}
			}
		}

		#endregion // ResolveKeyTipAppearance 

		#endregion // Static Methods 

		#region Properties

		/// <summary>
		/// Drives the border padding in Rect, the shape of Region, and the UI element's border.
		/// </summary>
		internal Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get
			{
				ToolbarStyle style = this.keyTipManager.ToolbarsManager.StyleResolved;
				
				if (style == ToolbarStyle.Office2013)
					return UIElementBorderStyle.None;
				return UIElementBorderStyle.Rounded1;
			}
		}

		/// <summary>
		/// Checks run cheapest first; e.g. with CurrentKeyTipValue "F", a tip "FN" passes the
		/// prefix test and "H" is hidden.
		/// </summary>
		public bool IsVisible
		{
			get
			{
				if ( ! this.provider.IsVisible )
					return false;

				if ( null == this.value )
					return false;

				// Key tips that don't start with the search string 
				// are not visible.
				//
				if ( ! this.value.StartsWith( this.keyTipManager.CurrentKeyTipValue ) )
					return false;

				// Don't display the key tip if it lies outside the visible area of the
				// owning control or any of its parents.
				// 
				System.Windows.Forms.Control owningControl = this.provider.OwningControl;
				// Without a handle the clipping test is skipped and the tip counts as visible;
				// otherwise it is hidden if any control up the parent chain has a screen client
				// area that misses Rect.
				if ( null != owningControl && owningControl.IsHandleCreated )
				{
					while ( null != owningControl )
					{
						if ( ! owningControl.RectangleToScreen( owningControl.ClientRectangle )
							.IntersectsWith( this.Rect ) )
						{
							return false;
						}

						owningControl = Utilities.GetParent( owningControl );
					}
				}

				return true;
			}
		}

		public IKeyTipProvider Provider { get { return this.provider; } }

		public System.Drawing.Rectangle Rect
		{
			get
			{
				// Rebuilt after ResetCachedRect from the provider's current Location and
				// Alignment.
				if ( this.rect.IsEmpty )
				{
					if ( this.size.IsEmpty )
					{
						AppearanceData appearance = new AppearanceData( );
						AppearancePropFlags requestedProps = AppearancePropFlags.FontData;

						KeyTip.ResolveKeyTipAppearance( ref appearance, 
							ref requestedProps, this.Provider.IsEnabled, this.ToolbarsManager );

						// E.g. if Value measures 10 wide and "O" 12, the width becomes 12 before
						// the border widths are added on both sides.
						this.size = this.ToolbarsManager.MeasureString( ref appearance, null, this.Value );

						// The key tip is at least as wide as the text 'O'.
						// 
						this.size.Width = Math.Max( this.size.Width, 
							this.ToolbarsManager.MeasureString( ref appearance, null, "O" ).Width );

						Infragistics.Win.UIElementBorderWidths widths = DrawUtility.CalculateBorderWidths( 
							this.BorderStyle, System.Windows.Forms.Border3DSide.All );

						this.size.Width += widths.Left + widths.Right;
						this.size.Height += widths.Top + widths.Bottom;
					}

					this.rect = KeyTip.GetRect( this.Provider.Location, this.size, this.Provider.Alignment );
				}

				return this.rect;				 
			}
		}

		/// <summary>
		/// Cached until ResetCachedRect or Dispose, so it always matches the rectangle it was built
		/// from.
		/// </summary>
		public System.Drawing.Region Region
		{
			get
			{
				if ( null == this.region )
				{
					this.region = Infragistics.Win.DrawUtility.CreateBorderRegion( this.Rect, this.BorderStyle );
				}

				return this.region;
			}
		}

		public UltraToolbarsManager ToolbarsManager { get { return this.keyTipManager.ToolbarsManager; } }

		public KeyTipUIElement UIElement
		{
			get
			{
				if ( null == this.uiElement )
				{
					this.uiElement = new KeyTipUIElement( this );
				}

				return this.uiElement;
			}
		}

		public string Value
		{
			get
			{
				return this.value;
			}
			set
			{
				// Compared case-insensitively in the current culture, so setting "fn" over "FN"
				// changes nothing; a different value is stored upper-cased.
				if ( string.Compare( this.value, value, true, System.Globalization.CultureInfo.CurrentCulture ) != 0 )
					this.value = value.ToUpper( System.Globalization.CultureInfo.CurrentCulture );
			}
		}

		#endregion // Properties
	}

	#endregion // KeyTip Class
}
