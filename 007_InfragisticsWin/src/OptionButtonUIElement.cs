using System;
using Infragistics.Win;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Reflection;
using System.Drawing.Drawing2D;

namespace Infragistics.Win
{
	/// <summary>
	/// Specifies a BaseUIElement for an Option Button Indicator
	/// </summary>
	public class OptionButtonIndicatorUIElement : UIElement
	{
		/// <summary>
		/// Supplies the draw state, check state and element button state at paint time; this
		/// element holds no check state of its own.
		/// </summary>
		private IButtonDrawStateSource buttonDrawStateSource;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">The parent UIElement object</param>
		/// <param name="buttonDrawStateSource">The source of the button draw state.</param>
		public OptionButtonIndicatorUIElement( UIElement parent, IButtonDrawStateSource buttonDrawStateSource ) : base( parent )
		{
			this.buttonDrawStateSource = buttonDrawStateSource;
		}

		/// <summary>
		/// Left empty so the parent's background shows through behind the round indicator.
		/// </summary>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// do nothing since this portion of our 
			// button is always transparant
		}

		/// <summary>
		/// Override for drawing image background
		/// </summary>
		/// <param name="drawParams">The draw params.</param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			// do nothing since this portion of our 
			// button is always transparant
		}

		/// <summary>
		/// Override for drawing border
		/// </summary>
		/// <param name="drawParams">The draw params.</param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			// do nothing since this portion of our 
			// button is always transparant
		}
	
		/// <summary>
		///  Override for drawing foreground
		/// </summary>
		/// <param name="drawParams">The draw params.</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)		
		{
			// When printing at a page scale other than 1, the glyph is drawn into an unscaled
			// bitmap and then stretched into the element rectangle, so it scales with the rest of
			// the printed page.
			if (drawParams.IsPrint && 1.0f != drawParams.Graphics.PageScale)
			{

				Rectangle boundRect = drawParams.ElementDrawingRect;

				int width		= boundRect.Width;
				int height		= boundRect.Height;

				// The bitmap is the size of the element rectangle; a zero width or height makes
				// the Bitmap constructor throw.
				Bitmap bitmap = new Bitmap( width, height );

				Graphics bitmapGraphics		= Graphics.FromImage( bitmap );

				// fill the background of our bitmap with the same 
				// backcolor and backgradient that out button uses
				DrawUtility.DrawBackColor( drawParams.ControlElement != null ? drawParams.ControlElement.Control : null, bitmapGraphics, 
					ref drawParams.AppearanceData, 
					new Rectangle ( 0, 0, width, height ),
					new Rectangle ( 0, 0, width, height ),
					this.Enabled );

				// The background is filled first so the stretched bitmap does not show uncovered
				// bitmap pixels around the circle.
				ControlPaint.DrawRadioButton(bitmapGraphics,
					new Rectangle(0, 0, width, height ),
					this.buttonDrawStateSource.ButtonDrawState);

				// The source rectangle is given in pixels so the whole bitmap maps onto boundRect
				// whatever the page scale is.
				drawParams.Graphics.DrawImage( bitmap, boundRect, 0, 0, width, height, GraphicsUnit.Pixel );

				if (bitmapGraphics != null) 
					bitmapGraphics.Dispose(); bitmapGraphics = null;

				if (bitmap != null) 
					bitmap.Dispose(); bitmap = null;
						
			}
			else
				drawParams.DrawRadioButton(this.rectValue, this.buttonDrawStateSource);
		}

		/// <summary>
		/// Override for drawing theme using XPThemes
        /// </summary>
        /// <param name="drawParams">The draw params.</param>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			// Only call the standard glyph if the appearance alpha was not set to something
			// other than transparent otherwise display a standard appearance glyph
			if ((int)drawParams.AppearanceData.ThemedElementAlpha == 0)
			{
				// With a zero themed alpha, a custom radio glyph takes precedence over the XP
				// theme; returning false lets the non-themed path draw it.
				GlyphInfoBase glyphInfoRadioButton = UIElementDrawParams.GetGlyphInfo( GlyphType.RadioButton, this );

				if ( glyphInfoRadioButton != null && glyphInfoRadioButton != UIElementDrawParams.StandardRadioButtonGlyphInfo )
					return false;
			}

			// The element button state is passed so the theme can show the pressed, hot and
			// checked looks.
			return XPThemes.Button.DrawRadioButton( ref drawParams, this.Rect, drawParams.InvalidRect, this.buttonDrawStateSource.ElementButtonState );		
		}
	}

	/// <summary>
	/// UI Element for Option Button.
	/// </summary>
	public class OptionButtonUIElement : ButtonWithTextUIElementBase, IButtonDrawStateSource
	{
		private System.Windows.Forms.CheckState checkState;

		private OptionButtonIndicatorUIElement checkIndicator;

		private System.Drawing.ContentAlignment	checkAlign;

		private int textIndentation = 0;

		/// <summary>
		/// Creates instances of OptionButtonUIElement class
		/// </summary>
		/// <param name="parent">The parent element.</param>
		public OptionButtonUIElement( UIElement parent ) : base( parent )
		{
			// Default layout is the indicator at the middle left with the caption to its right.
			this.checkAlign					= ContentAlignment.MiddleLeft;
			this.checkState					= System.Windows.Forms.CheckState.Unchecked;
			// The option button is its own draw state source, so the indicator always reflects
			// this element's state.
			this.checkIndicator				= new OptionButtonIndicatorUIElement( this, this );
		}

		/// <summary>
		/// Gets Button state
		/// </summary>
		public override UIElementButtonState ButtonState
		{
			get
			{
				// Checked is reported as button-down so the base styling draws the pushed look.
				UIElementButtonState retValue = base.ButtonState;

				if(this.CheckState == System.Windows.Forms.CheckState.Checked)
					retValue |= UIElementButtonState.StateButtonDown;

				return retValue;
			}			
		}

		ButtonState IButtonDrawStateSource.ButtonDrawState
		{
			get
			{
				ButtonState bState = System.Windows.Forms.ButtonState.Normal;

				// Pushed only while the mouse is both down and over the element; moving off while
				// pressed goes back to normal.
				if ( ( this.ButtonState & UIElementButtonState.MouseDownAndOver ) == UIElementButtonState.MouseDownAndOver )
					bState |= System.Windows.Forms.ButtonState.Pushed;
				else
					bState |= System.Windows.Forms.ButtonState.Normal;

				// Indeterminate is drawn as checked because a radio glyph has no third look.
				if ( CheckState.Checked == this.checkState || CheckState.Indeterminate == this.checkState )
					bState |= System.Windows.Forms.ButtonState.Checked;

				if ( ! this.Enabled )
					bState |= System.Windows.Forms.ButtonState.Inactive;

				ControlUIElementBase controlElement = this.ControlElement;

				// Flat is added only when a control element exists and its control is in flat
				// mode.
				if ( null != controlElement && controlElement.UltraControl.IsFlatMode )
					bState |= System.Windows.Forms.ButtonState.Flat;

				return bState;
			}
		}

		CheckState IButtonDrawStateSource.CheckState
		{
			get
			{
				return this.CheckState;
			}
		}

		UIElementButtonState IButtonDrawStateSource.ElementButtonState
		{
			get
			{
				return this.ButtonState;
			}
		}

		#region Render Methods

		#region PositionChildElements

		/// <summary>
		/// Override for PositionChildElements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// The child list is rebuilt on every layout, so only the indicator and text element
			// are ever children.
			childElementsCollection = null;	

			if (this.checkIndicator == null) 
				return;

			this.ChildElements.Add(this.checkIndicator);

			// The indicator rectangle is set before the text rectangle is worked out, since
			// TextRect reads CheckRect.
			checkIndicator.Rect     = this.CheckRect;
			
			if (this.textElement == null) 
				return;

			this.ChildElements.Add(this.textElement);
			textElement.Rect       = TextRect;
		}

		#endregion PositionChildElements		

			#region CheckSize

		/// <summary>
		/// Gets the size of the check glyph
		/// </summary>
		public virtual System.Drawing.Size CheckSize
		{
			get
			{
				return UIElementDrawParams.GetGlyphSize( GlyphType.RadioButton, this );
			}
		}
		#endregion
			
			#region TextIndentation
		/// <summary>
		/// Text Indentation property
		/// </summary>
		public virtual int TextIndentation
		{
			get
			{
				return this.textIndentation;
			}
			set
			{
				this.textIndentation = value;
			}
		}

		#endregion

			#region CheckRect
		/// <summary>
		/// Gets checkbox rect
		/// </summary>
		public virtual System.Drawing.Rectangle CheckRect
		{
			get
			{
				// Example: bounds 100x20 with a 13x13 glyph at MiddleRight gives left = 87 and top
				// = 3 (integer division of 7 by 2).
				Rectangle boundRect =  this.rectValue;

				//first determine the width and height of the check mark
				Size checkSize = this.CheckSize;

				//create a check rect starting at the top left of the boundary
				Rectangle checkRect = new Rectangle(boundRect.Left, boundRect.Top, checkSize.Width, checkSize.Height);                  
					
				int left = 0;
				int top	 = 0;
				
				// Left alignments keep left = 0, so horizontal placement only changes for the
				// center and right cases.
				switch(checkAlign)
				{
					case System.Drawing.ContentAlignment.TopCenter:
					case System.Drawing.ContentAlignment.MiddleCenter:
					case System.Drawing.ContentAlignment.BottomCenter:
						left = (boundRect.Width - checkRect.Width)/2;
						break;

					case System.Drawing.ContentAlignment.TopRight:
					case System.Drawing.ContentAlignment.MiddleRight:
					case System.Drawing.ContentAlignment.BottomRight:
						left = (boundRect.Width - checkRect.Width);
						break;
				}




				// Top alignments keep top = 0.
				switch(checkAlign)
				{
					case System.Drawing.ContentAlignment.MiddleLeft:
					case System.Drawing.ContentAlignment.MiddleCenter:
					case System.Drawing.ContentAlignment.MiddleRight:
						top = (boundRect.Height - checkRect.Height)/2;
						break;

					case System.Drawing.ContentAlignment.BottomLeft:
					case System.Drawing.ContentAlignment.BottomCenter:
					case System.Drawing.ContentAlignment.BottomRight:
						top = (boundRect.Height - checkRect.Height);				
						break;
				}

				checkRect.Offset(left, top);

				return checkRect;
			}
		}
		#endregion
			
			#region TextRect
		/// <summary>
		/// Gets the rectangle of the text area
		/// </summary>
		public override System.Drawing.Rectangle TextRect
		{
			get
			{
				Rectangle boundRect =  this.rectValue;

				//get the check rect first since if we have a check box we need to "move over" for the text
				Rectangle checkRect = CheckRect;
					
				// For BottomCenter only the height shrinks, and the text stays above the glyph.
				switch(checkAlign)
				{
					case System.Drawing.ContentAlignment.BottomCenter:
						boundRect.Height -= checkRect.Height;
						break;

					case System.Drawing.ContentAlignment.TopCenter:
					case System.Drawing.ContentAlignment.MiddleCenter:			
						
						// For TopCenter and MiddleCenter the text fills the area below the glyph.
						// Example: bounds Top 0, Height 40, glyph bottom at 27 gives text height
						// 13 moved down by 27.
						Rectangle checkboxRect = Rect;
						boundRect.Height      = checkboxRect.Bottom - checkRect.Bottom;
						boundRect.Offset(0, (checkRect.Bottom - checkboxRect.Top));
						break;

					// For right alignments the width shrinks and the text stays on the left.
					case System.Drawing.ContentAlignment.TopRight:
					case System.Drawing.ContentAlignment.MiddleRight:
					case System.Drawing.ContentAlignment.BottomRight:
						boundRect.Width -= checkRect.Width;
						break;

					// Left alignments, and any alignment not listed, move the text right by the
					// glyph width.
					default:
					{
						boundRect.Width -= checkRect.Width;
						boundRect.Offset(checkRect.Width, 0);
						break;
					}
				}

				// expand / contract the text by the indentation amount
				boundRect.X		+= this.textIndentation;
				// The width shrinks by the same indentation, so the right edge stays fixed; a
				// large indentation can make the width negative.
				boundRect.Width	-= this.textIndentation;

				return boundRect;
			}
		}
		#endregion
        #endregion // Render Methods

        #region Drawing and Click Logic

        #region InvalidateBtnStateArea

        protected override void InvalidateBtnStateArea()
        {
            // Only the indicator is repainted on a state change; the caption is left as it is.
            this.checkIndicator.Invalidate();
        }

		#endregion InvalidateBtnStateArea

		#region CheckState

		/// <summary>
		/// Gets/sets the current checked state.
		/// </summary>
		public override System.Windows.Forms.CheckState CheckState
		{
			get
			{
				return this.checkState;
			}

			set
			{
				// Setting the same value does nothing, so no click is raised.
				if ( this.checkState != value )
				{	
					this.checkState = value;
					
					// If the element is currently drawing, then don't invalidate the element
					// just now because the element will be drawing at which time the new
					// appropriate values will be drawn.
					//
					if ( ! this.Parent.IsDrawing )
					{
						// OnClick is raised only when the parent is not drawing, so a change made
						// during painting raises no notification.
						this.InvalidateBtnStateArea();

						// Fire the OnClick notification.
						// 
						base.OnClick( );
					}
				}
			}
		}
			#endregion

			#region CheckAlign

		/// <summary>
		/// Gets/sets the location of the checkbox
		/// </summary>
		public System.Drawing.ContentAlignment CheckAlign
		{
			get
			{
				return this.checkAlign;
			}
			
			set
			{
				// Only defined ContentAlignment values are accepted, since combined flags would
				// match none of the layout cases.
				if (!Enum.IsDefined(typeof(ContentAlignment), value))
					throw new ArgumentException();

				if (value != this.checkAlign)
				{
					this.checkAlign = value;

					if ( ! this.Parent.IsDrawing )
						this.Invalidate();
				}
			}
		}

		#endregion

			#region ButtonStyle

		/// <summary>
		/// Indicates the button style to be used by the default drawing logic
		/// </summary>
		public override UIElementButtonStyle ButtonStyle 
		{
			get
			{
				// Borderless so the base button drawing paints no frame around the indicator and
				// caption.
				return UIElementButtonStyle.Borderless;	
			}
		}
			#endregion

			#region IsButtonStyleMouseActive

		/// <summary>
		/// Returns true if the element style is a regular (Windows) or borderless button is.
		/// </summary>
		protected override bool IsButtonStyleMouseActive
		{
			get
			{
				return true;
			}
		}
		#endregion

			#region ButtonClick

		/// <summary>
		/// Called before OnClick to determine if OnClick should be invoked.
		/// </summary>
		protected override bool ButtonClick()
		{

			// If the OptionButton is not checked, toggle it to be checked.
			//
			if ( System.Windows.Forms.CheckState.Unchecked == this.checkState )
				this.checkState = CheckState.Checked;




			return true;
		}
		#endregion
        #endregion // Drawing and Click Logic
    }
}
