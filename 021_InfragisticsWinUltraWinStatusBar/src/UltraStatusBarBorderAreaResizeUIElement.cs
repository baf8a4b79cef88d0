using System;

using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// A UIElement used to display the resize border for a rounded (office 2003) style status bar.
	/// </summary>
	public class UltraStatusBarBorderAreaResizeUIElement : UIElement
	{
		#region Constants

		/// <summary>
		/// These are the standard Win32 WM_NCHITTEST codes. They are returned to the window manager
		/// and also decide which cursor and border side this element uses.
		/// </summary>
		internal const int HTCLIENT			= 1;
		internal const int HTLEFT			= 10;
		internal const int HTRIGHT			= 11;
		internal const int HTTOP			= 12;
		internal const int HTTOPLEFT		= 13;
		internal const int HTTOPRIGHT		= 14;
		internal const int HTBOTTOM			= 15;
		internal const int HTBOTTOMLEFT		= 16;
		internal const int HTBOTTOMRIGHT	= 17;

		private const int FORM_BORDER_WIDTH			= 2;
		private const int OUTSIDE_FORM_BORDER_WIDTH	= 1;

		#endregion Constants

		#region Private Vars

		private int hitTestCode;
		private UltraStatusBar statusBar;

		#endregion Private Vars

		#region Constructor

		/// <summary>
		/// One element exists per hit-test code, and the code fixes which edge or corner this
		/// element resizes.
		/// </summary>
		internal UltraStatusBarBorderAreaResizeUIElement(
			UIElement parent,
			UltraStatusBar statusBar,
			int hitTestCode)
			: base(parent)
		{
			this.hitTestCode	= hitTestCode;
			this.statusBar		= statusBar;
		}

		#endregion Constructor

		// We want to override this. This is called for mouse MOVE events.
		// (The default implementation of this checks for ClipSelf which we don't
		// want) 
		/// <summary>
		/// Determines whether the specified point is contained within this element.
		/// </summary>
		/// <param name="point">A point represented in rendering space.</param>
		/// <param name="ignoreClipping">If True, the point will be tested against the full rectangle of the element. If False, the point will be tested against the clipped or visible portion of the element.</param>
		/// <returns>Returns True if the point is contained within this element; False otherwise.</returns>
		public override bool Contains(Point point, bool ignoreClipping)
		{
			// If it doesn't fail the base implementation of Contains, it's contained.
			bool contains = base.Contains (point, ignoreClipping);

			// With no clipping, or a point already outside, the base result stands. Below that,
			// only the four corners get any extra testing.
			if (contains == false || this.ClipSelf == false)
				return contains;

			// Otherwise, if we are clipping, we want to check against the clipped
			// rectangle. (Note: I copied the clipped rectangle with corners
			// removed code from the ControlUIElementBase.OnGetNonClientHitTestCode
			// and converted it to not use ElementFromPoint
			//
			Rectangle originalRect = this.Rect;
			// For a corner, the rectangle is shifted 3 pixels inward, so points inside the shifted
			// copy are rejected (that is, the rounded inner part), except for the small
			// FORM_BORDER_WIDTH square that cornerPart covers.
			Rectangle cornerRect = originalRect;
			Rectangle	cornerPart = new Rectangle( originalRect.Location, new Size( FORM_BORDER_WIDTH, FORM_BORDER_WIDTH ) );

			switch( this.hitTestCode )
			{
				case HTTOPLEFT:
					cornerRect.Offset( 3, 3 );
					break;
				case HTTOPRIGHT:
					cornerRect.Offset( -3, 3 );
					cornerPart.Offset( cornerPart.Left - cornerPart.Width, 0 );
					break;
				case HTBOTTOMLEFT:
					cornerRect.Offset( 3, -3 );
					cornerPart.Offset( 0, cornerPart.Top - cornerPart.Height );
					break;
				case HTBOTTOMRIGHT:
					cornerRect.Offset( -3, -3 );
					cornerPart.Offset( cornerPart.Left - cornerPart.Width, cornerPart.Top - cornerPart.Height );
					break;
				default:
					return contains;
			}

			// A point counts as contained if it lies outside the inward-shifted corner rectangle,
			// or inside the corner square.
			return cornerRect.Contains( point ) == false || cornerPart.Contains( point ) == true;
		}

		/// <summary>
		/// Gets the cursor that should be displayed when the mouse is over this element.
		/// </summary>
		/// <value>This cursor will be used when the mouse is over this element, provided the control under
		/// the mouse contains this element.</value>
		/// <seealso cref="UIElement.IsMouseOverElementOfSameTypeAsSelf"/>
		public override System.Windows.Forms.Cursor Cursor
		{
			get
			{
				// syntactic sugar to make following If statement shorter
				UltraStatusBar statusBar = this.StatusBar;

				// A resize cursor shows only on a rounded form whose container can be resized;
				// otherwise the base cursor is used.
				if(statusBar != null && 
					statusBar.IsFormRounded &&
					statusBar.CanResizeContainer() )
				{
					switch ( hitTestCode )
					{
						case HTLEFT:
						case HTRIGHT:
							return Cursors.SizeWE;
						case HTBOTTOMRIGHT:
							return Cursors.SizeNWSE;
						case HTBOTTOM:
							return Cursors.SizeNS;
						case HTBOTTOMLEFT:
							return Cursors.SizeNESW;
					}
				}

				return base.Cursor;
			}
		}

		/// <summary>
		/// Gets the sides which are bordered for this element
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get 
			{
				// Custom border sides apply only to the Office2007 form border style; every other
				// style keeps the base sides.
				if( this.statusBar.ToolbarFormBorderStyle == ToolbarFormBorderStyle.Office2007 )
					switch ( hitTestCode )
					{
						case HTTOPRIGHT:
							return Border3DSide.Right | Border3DSide.Top;
						case HTTOPLEFT:
							return Border3DSide.Left | Border3DSide.Top;
						case HTBOTTOMLEFT:
							return Border3DSide.Left | Border3DSide.Bottom;
						case HTBOTTOMRIGHT:
							return Border3DSide.Right | Border3DSide.Top;
						case HTTOP:
							return Border3DSide.Top;
						case HTBOTTOM:
							return Border3DSide.Bottom;
						case HTLEFT:
							return Border3DSide.Left;
						case HTRIGHT:
							return Border3DSide.Right; 
					}

				return base.BorderSides;
			}
			set
			{
				base.BorderSides = value;
			}
		}

		/// <summary>
		/// Gets the border style used on this element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get 
			{ 
				if( this.statusBar.ToolbarFormBorderStyle == ToolbarFormBorderStyle.Office2007 )
					return UIElementBorderStyle.Raised;

				return base.BorderStyle; 
			}
			set
			{
				base.BorderStyle = value;
			}
		}

		/// <summary>
		/// Raises the DrawBorders event and provides a UI element with the opportunity to draw its borders.
		/// </summary>
		/// <param name="drawParams"><see cref="Infragistics.Win.UIElementDrawParams"/> used to draw borders.</param>
		/// <remarks>
		/// The default implementation is to call the base class which will draw the borders using
		/// colors from the element's appearance. Derived implementations should draw the borders
		/// of the element.
		/// </remarks>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			// Custom borders are drawn only for the standard form display styles and for the
			// Office2003, Custom and Office2010 border styles; all other cases either draw nothing
			// or fall back to the base drawing.
			if( this.statusBar.ToolbarsManager == null )
				return;
			
			FormDisplayStyle displayStyle = this.statusBar.ToolbarsManager.FormDisplayStyle;
			if (displayStyle != FormDisplayStyle.Standard && displayStyle != FormDisplayStyle.StandardValidOnly)
				return;

			switch (this.statusBar.ToolbarFormBorderStyle)
			{
				case ToolbarFormBorderStyle.Office2003:
				case ToolbarFormBorderStyle.Custom:
				case ToolbarFormBorderStyle.Office2010:
					break;
				default:
					base.DrawBorders(ref drawParams);
					return;
			}

			// The hand-drawn border is used only when the bar sits docked at the bottom of a form;
			// otherwise the base border is drawn.
			if( this.statusBar.ParentForm == null || this.statusBar.IsDockedBottom == false )
			{
				base.DrawBorders(ref drawParams);
				return;
			}

			Rectangle r			= this.Rect;

			bool isCorner		= this.IsCorner;

			AppearanceData appData = drawParams.AppearanceData;
			Graphics graphics	   = drawParams.Graphics;

			if( isCorner )
			{
				// Office2010 draws nothing at the corners.
				if( this.statusBar.ToolbarFormBorderStyle == ToolbarFormBorderStyle.Office2010 )
					return;

				using( Pen pen  = new Pen( drawParams.GetAlphaBlendColor(appData.BorderColor )))
				using( Pen pen2 = new Pen( drawParams.GetAlphaBlendColor(appData.BorderColor2)))
				{
					// The corner arc comes from an 8-pixel circle. The outer arc uses BorderColor,
					// and the inner arc, which is 2 pixels smaller and offset by 1, uses
					// BorderColor2. Bottom-left sweeps 90 to 180 degrees, and bottom-right sweeps
					// 0 to 90.
					int diameter	= 8;
					float startAngle = 0;
					float sweepAngle = 0;
					Rectangle innerRect = r;
					Rectangle outterRect = r;

					outterRect.Width  = diameter;
					outterRect.Height = diameter;

					innerRect.Width   = diameter - FORM_BORDER_WIDTH;
					innerRect.Height  = diameter - FORM_BORDER_WIDTH;

					System.Drawing.Drawing2D.SmoothingMode saveSmoothingMode = graphics.SmoothingMode;
					graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					
					
					switch ( hitTestCode )
					{
						case HTBOTTOMLEFT:
							startAngle = 90;
							sweepAngle = 90;
							outterRect.X = r.Left;					
							outterRect.Y = r.Bottom - ( diameter + 1 ); 
							break;
						case HTBOTTOMRIGHT:
							startAngle = 0;
							sweepAngle = 90;
							outterRect.X = r.Right - ( diameter + 1 ); 
							outterRect.Y = r.Bottom - ( diameter + 1 ); 
							break;
						default:
							// Only the bottom corners get arcs. Any other corner restores the
							// smoothing mode and draws nothing.
							graphics.SmoothingMode = saveSmoothingMode;
							return;
					}

					innerRect.X = outterRect.X + 1;
					innerRect.Y = outterRect.Y + 1;

					graphics.DrawArc( pen2, 
						innerRect, 
						startAngle,
						sweepAngle );

					graphics.DrawArc( pen,
						outterRect, 
						startAngle,
						sweepAngle );

					graphics.SmoothingMode = saveSmoothingMode;
					return;
				}
			}
		
			// The edge is painted in three layers: BackColor over the whole rectangle, then a
			// 1-pixel BorderColor line on the outermost side, then a 1-pixel BorderColor2 strip
			// and a 1-pixel BorderColor3DBase strip moving inward.
			Rectangle borderRect = r;
			
			// fill the shadow part of the border first
			using( Brush brush2 = drawParams.CreateSolidBrush( appData.BackColor ))
				graphics.FillRectangle( brush2, r );
			
			using( Brush brush = drawParams.CreateSolidBrush( appData.BorderColor ))
			{
				switch ( hitTestCode )
				{
					case HTLEFT:
					{
						// color the left most part of the border
						graphics.FillRectangle( brush, new Rectangle( r.Left, r.Top, OUTSIDE_FORM_BORDER_WIDTH, r.Height ) );
						
						// Adjust size since we already filled the outermost border area
						r.X += OUTSIDE_FORM_BORDER_WIDTH;
						r.Width = OUTSIDE_FORM_BORDER_WIDTH;

						// Create the rectangle for the rest of the border
						borderRect = r;
						borderRect.Offset( OUTSIDE_FORM_BORDER_WIDTH, 0 );

						break;
					}
					case HTRIGHT:
					{
						// color the right most part of the border
						graphics.FillRectangle( brush, new Rectangle( r.Right - OUTSIDE_FORM_BORDER_WIDTH, r.Top, OUTSIDE_FORM_BORDER_WIDTH, r.Height ) );
						
						// Adjust size since we already filled the outermost border area
						r.Offset( r.Width - ( OUTSIDE_FORM_BORDER_WIDTH * 2 ), 0 );
						r.Width = OUTSIDE_FORM_BORDER_WIDTH;

						// Create the rectangle for the rest of the border
						borderRect = r;
						borderRect.Offset( -OUTSIDE_FORM_BORDER_WIDTH, 0 );

						break;
					}
					case HTBOTTOM:
					{
						// color the bottom most part of the border
						graphics.FillRectangle( brush, new Rectangle( r.Left, r.Bottom - OUTSIDE_FORM_BORDER_WIDTH, r.Width, OUTSIDE_FORM_BORDER_WIDTH ) );
						
						// Adjust size since we already filled the outermost border area
						r.Offset( 0, r.Height - ( OUTSIDE_FORM_BORDER_WIDTH * 2 ) );
						r.Height = OUTSIDE_FORM_BORDER_WIDTH;

						// Create the rectangle for the rest of the border
						borderRect = r;
						borderRect.Offset( 0, -OUTSIDE_FORM_BORDER_WIDTH );

						break;
					}
				}
			}

			using( Brush brush = drawParams.CreateSolidBrush( appData.BorderColor2 ) )
				graphics.FillRectangle( brush, r );

			using( Brush brush = drawParams.CreateSolidBrush( appData.BorderColor3DBase ) )
				graphics.FillRectangle( brush, borderRect );
		}

		/// <summary>
		/// Draws the themed window frame part for this element.
		/// </summary>
		/// <param name="drawParams">The draw parameters.</param>
		/// <returns>True if the element was drawn using a theme.</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			IToolbarsManager manager = this.statusBar.ToolbarsManager;
			if( manager == null )
				return base.DrawTheme( ref drawParams );

			if( manager.ToolbarFormBorderStyle != ToolbarFormBorderStyle.WindowsXP )
				return base.DrawTheme( ref drawParams );

			bool active = manager.IsFormActive;

			Rectangle rect = Rect;

			ThemedWindow.FramePart framePart = ThemedWindow.FramePart.Left;

			// Under the WindowsXP frame, the top edge and all corners report themselves as drawn
			// but paint nothing; only the bottom, left and right frame parts are drawn.
			switch ( hitTestCode )
			{
				case HTTOP:
				case HTTOPLEFT:
				case HTTOPRIGHT:
				case HTBOTTOMLEFT:
				case HTBOTTOMRIGHT:
					return true;
				case HTBOTTOM:
					framePart = ThemedWindow.FramePart.Bottom;
					break;
				case HTLEFT:
					framePart = ThemedWindow.FramePart.Left;
					break;
				case HTRIGHT:
					framePart = ThemedWindow.FramePart.Right;
					break;
			}

			XPThemes.Window.DrawWindowFrame( false, framePart, active, ref drawParams, rect, drawParams.InvalidRect );
			return true;
		}

		/// <summary>
		/// Returns a hit test code for a given point.  Typically used to return codes used with UIElement.NonClientArea.
		/// </summary>
		/// <param name="point">Point is in Control coordinates</param>
		/// <seealso cref="UIElement.InternalGetNonClientHitTestCode"/>
		/// <seealso cref="UIElement.GetNonClientHitTestCode"/>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public override int GetNonClientHitTestCode( Point point )
		{
			// A hit-test code is reported only on a rounded form and only inside this element;
			// everywhere else the point counts as client area.
			UltraStatusBar statusBar = this.StatusBar;

			if(statusBar != null &&
				statusBar.IsFormRounded &&
				this.Contains( point ) )
			{
				return this.hitTestCode;
			}

			return HTCLIENT;
		}

		/// <summary>
		/// Initializes an AppearanceData structure with default values 
		/// for the corresponding <see cref="UltraStatusBar"/>
		/// </summary>
		/// <param name="appearance">The appearance to be initialized</param>
		/// <param name="requestedProps">The flags indicating the requested properties</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// don't let the TransparencyUIElement look at these properties
			appearance.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			appearance.ImageAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			requestedProps &= ~AppearancePropFlags.ImageHAlign;
			requestedProps &= ~AppearancePropFlags.ImageVAlign;

			if( (object)statusBar.ToolbarsManager != null )
			{
				// process form border appearance
				statusBar.ToolbarsManager.ResolveFormBorderAppearance( ref appearance, ref requestedProps );
			}
			else
				appearance.BorderAlpha = Alpha.UseAlphaLevel;
		}

		/// <summary>
		/// Raises the MouseDown event and provides an opportunity for derived classes to 
		/// provide custom handling.
		/// </summary>
		/// <param name="e">Event information</param>
		/// <param name="adjustableArea">True if non-client mouse messages may be adjusted, False otherwise</param>
		/// <param name="captureMouseForElement">Reference to the element that should capture the mouse (if any)</param>
		/// <returns>True if the event has been handled, False otherwise</returns>
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( ResizeForm( e ) )
			{
				return true;
			}

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		#region Private Properties

		private bool IsCorner
		{
			get
			{
				switch ( hitTestCode )
				{
					case HTTOPLEFT:
					case HTTOPRIGHT:
					case HTBOTTOMLEFT:
					case HTBOTTOMRIGHT:
						{
							return true;
						}
				}

				return false;
			}
		}

		// used to access statusBar as an UltraStatusBar instead of as an IToolbarsManager
		internal UltraStatusBar StatusBar
		{
			get 
			{
				return this.Control as UltraStatusBar; 
			}
		}

		// gets the area of the border adjacent to the client area of the form
		private Rectangle AdjustRectInner(Rectangle rect)
		{
			switch ( hitTestCode )
			{
				case HTLEFT: // left border
				{
					return new Rectangle(rect.X + 1, rect.Y, 1, rect.Height);
				}
				case HTRIGHT: // right border
				{
					return new Rectangle(rect.Left - 1,rect.Y,1,rect.Height);
				}
				case HTBOTTOM: // bottom border
				{
					return new Rectangle(rect.X, rect.Top - 1, rect.Width, 1);
				}
			}

			return rect;
		}


		/// <summary>
		/// Only a left-button press starts a resize. Mouse capture is released first so the native
		/// resize loop can take over the pointer. The press counts as handled only when the native
		/// call returns zero.
		/// </summary>
		private bool ResizeForm( MouseEventArgs e)
		{
			if (( e.Button &  System.Windows.Forms.MouseButtons.Left ) == 0 )
				return false;
					
			UltraStatusBar statusBar = this.StatusBar;

			if ( statusBar == null )
				return false;

			if ( statusBar.CanResizeContainer() == false )
				return false;

			// The resize targets the status bar's parent window, not the status bar itself.
			Control windowToBeDragged = this.Control.Parent;

			this.Control.Capture = false;

			System.Windows.Forms.Cursor.Current = this.Cursor;
			
			IntPtr result = NativeWindowMethods.StartContainerResize( windowToBeDragged, this.hitTestCode );
			
			return result == IntPtr.Zero;
		}

		#endregion Private Properties
	}
}
