namespace Infragistics.Win
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;


	/// <summary>
	/// Represents an element for a check box
	/// </summary>
	public class CheckBoxUIElement : ButtonWithTextUIElementBase, IButtonDrawStateSource
	{
		private CheckState			checkState;
		private CheckIndicatorUIElement checkIndicator;
		private bool				threeState = false;
		protected ContentAlignment	checkAlignValue = ContentAlignment.MiddleLeft;
		private bool                readOnly = false;
        private GlyphType glyphType;

        /// <summary>
        /// Initializes a new <see cref="CheckBoxUIElement"/>
        /// </summary>
        /// <param name="parent">The parent element.</param>
        /// <param name="glyphType">The type of glyph to render.</param>
        public CheckBoxUIElement(UIElement parent, GlyphType glyphType)
            : base(parent)
        {
            this.checkState = CheckState.Unchecked;
            // The element acts as its own draw-state source for the indicator.
            this.checkIndicator = new CheckIndicatorUIElement(this, this);
            this.checkIndicator.ThreeState = false;
            this.threeState = false;

            this.glyphType = glyphType;
        }

		/// <summary>
		/// Initializes a new <see cref="CheckBoxUIElement"/>
		/// </summary>
		/// <param name="parent">The parent element.</param>
		public CheckBoxUIElement(UIElement parent)
            : this(parent, GlyphType.CheckBox)
		{
		}

		/// <summary>
		/// Returns the button state for this UIElementButton
		/// </summary>
		public override UIElementButtonState ButtonState
		{
			get
			{
				UIElementButtonState state = base.ButtonState;
								
				// Checked maps onto the pressed look and indeterminate onto its own flag, so the
				// button styling reflects the check state.
				if ( this.CheckState == CheckState.Checked )
					state |= UIElementButtonState.StateButtonDown;
				else if ( this.CheckState == CheckState.Indeterminate )
					state |= UIElementButtonState.Indeterminate;

				return state;
			}
		}

		/// <summary>
		/// Initializes the tree and check state of the checkindicator
		/// </summary>
		/// <param name="threeState"></param>
		/// <param name="checkState"></param>
		public void InitializeState( bool threeState, CheckState checkState )
		{
			// send the info and just set the checkstate
			if ( null != this.checkIndicator )
				this.checkIndicator.ThreeState = threeState;
			// Sets fields directly, with no invalidation or click notification, unlike the
			// CheckState and ThreeState setters.
			this.threeState = threeState;
			this.checkState = checkState;			
		}

		#region IButtonDrawStateSource Members

		CheckState IButtonDrawStateSource.CheckState
		{
			get { return this.CheckState; }
		}

		UIElementButtonState IButtonDrawStateSource.ElementButtonState
		{
			get { return this.ButtonState; }
		}

		ButtonState IButtonDrawStateSource.ButtonDrawState
		{
			get
			{
				ButtonState buttonState = System.Windows.Forms.ButtonState.Normal;

				UIElementButtonState uiElementButtonState = this.ButtonState;
				// Pushed needs both mouse-down and mouse-over; pressing and dragging away shows
				// the normal look.
				if ((uiElementButtonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
					buttonState |= System.Windows.Forms.ButtonState.Pushed;
				else
					buttonState |= System.Windows.Forms.ButtonState.Normal;

				// Indeterminate also sets Checked so the mixed glyph is drawn filled.
				if (CheckState.Checked == this.checkState || CheckState.Indeterminate == this.checkState)
					buttonState |= System.Windows.Forms.ButtonState.Checked;

				if (!this.Enabled)
					buttonState |= System.Windows.Forms.ButtonState.Inactive;

				// If the control is a flat mode control, we should render in the flat style.
				ControlUIElementBase controlElement = this.ControlElement;
				if (controlElement != null &&
					controlElement.UltraControl.IsFlatMode)
				{
					buttonState |= System.Windows.Forms.ButtonState.Flat;
				}

				return buttonState;
			}
		}
		#endregion IButtonDrawStateSource Members

		/// <summary>
		/// Repositions any positioned child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			// The collection is discarded rather than cleared, so ChildElements hands back a fresh
			// one.
			this.childElementsCollection = null;

			// The text element is placed after the indicator, so TextRect can use the indicator's
			// position.
			if ( this.checkIndicator == null )
				return;

			ChildElements.Add( this.checkIndicator );
			this.checkIndicator.Rect = this.CheckRect;

			if ( this.textElement == null )
				return;

			ChildElements.Add( this.textElement );
			// do not want multile elements firing click events
			this.textElement.FocusableMouseButtons = MouseButtons.Left;

			this.textElement.Rect = this.TextRect;
		}

		/// <summary>
		/// Returns the element's preferred size based on its current settings
		/// </summary>
		public virtual System.Drawing.Size CheckSize
		{
			get 
			{
                return UIElementDrawParams.GetGlyphSize(this.glyphType, this);
			}
		}

		/// <summary>
		/// Calculates the area to occupy for the check indicator
		/// </summary>
		public virtual Rectangle CheckRect
		{
			get
			{
				Rectangle rect = this.Rect;
				// Starts at the top-left corner; the switches below move it for centre, right,
				// middle and bottom alignments.
				Rectangle checkRect = new Rectangle( rect.Left,
					rect.Top, this.CheckSize.Width, this.CheckSize.Height );

				int xOffset = 0;  
				int yOffset = 0;

				// calculate the x offset
				switch ( checkAlignValue )
				{
					case ContentAlignment.TopCenter:
					case ContentAlignment.MiddleCenter:
					case ContentAlignment.BottomCenter:
						// Do not use rect.Width/2-Width/2 
						// in case the width is the maximum available in which
						// case new rect would exceed the bounds of the rect
						xOffset = ( rect.Width - checkRect.Width ) / 2;
						break;
					case ContentAlignment.TopRight:
					case ContentAlignment.MiddleRight:
					case ContentAlignment.BottomRight:
						xOffset = rect.Width - checkRect.Width;
						break;
				}

				// calculate the y offset
				switch ( checkAlignValue )
				{
					case ContentAlignment.MiddleLeft:
					case ContentAlignment.MiddleCenter:
					case ContentAlignment.MiddleRight:
						// Do not use rect.Height/2-Height/2 
						// in case the width is the maximum available in which
						// case new rect would exceed the bounds of the rect
						yOffset = ( rect.Height - checkRect.Height ) / 2;
						break;
					case ContentAlignment.BottomLeft:
					case ContentAlignment.BottomCenter:
					case ContentAlignment.BottomRight:
						yOffset = rect.Height - checkRect.Height;
						break;
				}

				checkRect.Offset( xOffset, yOffset );
				return checkRect;
			}
		}


		/// <summary>
		/// Returns the rectangle to be occupied by the text element within this ButtonUIElement
		/// </summary>
		public override Rectangle TextRect
		{
			get
			{
				Rectangle rect = this.rectValue;
				Rectangle checkRect = this.CheckRect;
				// A 2-pixel margin on each side keeps text from touching the glyph; a 13 by 13
				// check reserves 17 pixels.
				checkRect.Inflate( 2, 2 );
				switch ( this.checkAlignValue )
				{
					// Bottom centre keeps the text at the top and just shortens it.
					case ContentAlignment.BottomCenter:
						rect.Height -= checkRect.Height;
						break;
					case ContentAlignment.TopCenter:
					case ContentAlignment.MiddleCenter:
					{
						Rectangle fullRect = this.Rect;
						// For top or middle centre the text takes the band below the glyph.
						rect.Height = fullRect.Bottom - checkRect.Bottom;
						rect.Offset( 0, checkRect.Bottom - fullRect.Top );
						break;
					}
					case ContentAlignment.TopRight:
					case ContentAlignment.MiddleRight:
					case ContentAlignment.BottomRight:
						rect.Width -= checkRect.Width;
						break;
					default:
						// Left alignments and any other value move the text to the right of the
						// glyph.
						rect.Width -= checkRect.Width;
						rect.Offset( checkRect.Width, 0 );
						break;
				}
				return rect;
			}
		}


		/// <summary>
		/// Performs the mouse up action of the button
		/// </summary>
		internal protected override void OnClick()
		{
			// Make sure this element can indeed be clicked.
			if ( this.leftButtonDown && this.CanClickButton )
			{
				// The cycle is unchecked, checked, then indeterminate only in three-state mode,
				// then unchecked.
				switch ( this.checkState )
				{
					case CheckState.Unchecked:
						this.checkState = CheckState.Checked;
						break;
					case CheckState.Checked:
						this.checkState = this.ThreeState ? CheckState.Indeterminate : CheckState.Unchecked;
						break;
					case CheckState.Indeterminate:
						this.checkState = CheckState.Unchecked;
						break;
				}

				// Assigns the field directly, so the CheckState setter's invalidation and base
				// click are not used on this path.
				this.OnCheckStateChange( );

				// Notifies the hosting editor so it can pick up the new value.
				EmbeddableUIElementBase checkElement = GetAncestor( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;
				if ( null != checkElement && null != checkElement.Owner )
				{
					// This causes the valuechanged event to fire in the embeddable editor
					EmbeddableClickEventArgs args = new EmbeddableClickEventArgs(checkElement, EmbeddableClickEventArgs.EmbeddableElementType.CheckBox);
					checkElement.Owner.OnEditorClick( checkElement, args );
				}
			}
			else
				base.OnClick();
		}

		/// <summary>
		/// Invalidates the dirty flag for the child elements causing them to be recalculated
		/// </summary>
		protected override void InvalidateBtnStateArea()
		{
			this.checkIndicator.Invalidate();
		}

		/// <summary>
		/// Att stores whether or not the checkbox is checked, unchecked,or
		/// in the indefinite state
		/// </summary>
		public override CheckState CheckState
		{
			get { return this.checkState; }
			set
			{
				// Assigning the same value does nothing, and no click is raised while the parent
				// is painting.
				if ( this.checkState != value )
				{
					this.checkState = value;
					if ( !this.Parent.IsDrawing )
					{
						this.InvalidateBtnStateArea();

						// Raises the base click so a state set from code notifies listeners like a
						// user click.
						base.OnClick( );
					}
				}
			}
		}

		/// <summary>
		/// Att returns the matching ContentAlignment in .Net.  Setting
		/// it accepts the .Net ContentAlignment member values.
		/// </summary>
		public ContentAlignment CheckAlign
		{
			get {return this.checkAlignValue; }
			set
			{
				// Undefined values are rejected even when they equal the current one.
				if ( !Enum.IsDefined( typeof( ContentAlignment ), value ) )
					throw new ArgumentException( );

				if ( value != this.checkAlignValue )
				{
					this.checkAlignValue = value;
					if ( !this.Parent.IsDrawing )
						this.Invalidate();
				}
			}
		}

		/// <summary>
		/// Att stores the HTML compatable version of "ThreeState.  It
		/// is an extension of the "Checked" attribute to show the state
		/// as "Indeterminate"
		/// </summary>
		public override bool ThreeState
		{
			get {return this.threeState; }
			set 
			{
				// Only an indeterminate state changes appearance when three-state is toggled, so
				// only then is it repainted.
				if ( ThreeState == value )
					return; 

				threeState = value; 
				this.checkIndicator.ThreeState = value;
						
				// valid only when the checked state is indeterminate
				if ( !this.Parent.IsDrawing && this.CheckState == CheckState.Indeterminate )
					this.InvalidateBtnStateArea();
			}

		}

		/// <summary>
		/// Returns BorderStyle of the border. Derived classes override this property to
		/// provide specific BorderStyle.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle 
		{
			get 
			{
				return UIElementButtonStyle.Borderless;
			}
		}

		/// <summary>
		/// Initializes elements own aspect of the appearance.
		/// Note that only those properties that are required will be looked for from the appearance object.The properties are passed 
		/// as an inout parameter, so the element should remove flags for the properties it initializes. 
		/// The element is free to not apply any of them, in which case it should reset the flags.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Only this element's own appearance is merged; the centring defaults from the base
			// class are not applied.
			if ( null != this.Appearance )
				this.Appearance.MergeData( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Returns true if the button style require mouse hover highlighting
		/// </summary>
		protected override bool IsButtonStyleMouseActive
		{
			get
			{
				return true;
			}
		}

		#region DrawsBackColor Property
		private bool drawBackColor = true;

		/// <summary>
		/// Determines whether the <b>CheckBoxUIElement</b> will draw a background color within its client area.
		/// </summary>
		public bool DrawsBackColor
		{
			get { return this.drawBackColor; }
			set { this.drawBackColor = value; }
		}
		#endregion DrawsBackColor Property

		/// <summary>
		/// Draws the background for this element within the clip region
		/// specified by the drawParams object.
		/// </summary>
		/// <param name="drawParams">The object containing the clip region, drawing surface and appearance</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			if (this.DrawsBackColor)
			{
				base.DrawBackColor(ref drawParams);
			}
		}

        /// <summary>
        /// Returns the text area.
        /// </summary>
        public Rectangle TextArea
        {
            get
            {
                if (null == this.textElement)
                    return Rectangle.Empty;

                return this.textElement.TextArea;
            }
        }


		/// <summary>
		/// Gets or sets whether the control's value can not be changed by the user.
		/// </summary>
		public bool ReadOnly
		{
			get
			{
				return this.readOnly;
			}
			set
			{
                this.readOnly = value;
			}
		}


		/// <summary>
		/// Indicates whether the button can be clicked.
		/// </summary>
		internal protected override bool CanClickButton
		{
			get
			{
				// Read-only blocks clicks, so OnClick falls back to the base click without
				// changing state.
				if ( this.readOnly )
					return false;

				return base.CanClickButton;
			}
		}

        internal GlyphType GlyphType
        {
            get { return this.glyphType; }
        }
	}
}
