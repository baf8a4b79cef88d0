#region Using directives

using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Drawing.Drawing2D;

using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.Layout;
using Infragistics.Win.Printing;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.UltraWinScrollBar;

#endregion Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// Class for buttons with XP style mouse-over, mouse-down and fixed/toggled behaviors
	/// </summary>
	public abstract class ButtonUIElementBase : UIElement
	{
		#region Private Members

		private bool                     isDefaultButton;
		private bool                     reserveDefaultOutlineSpace;		
		private ImageRegion              imageRegion;
		private UIRoleCache				 roleCache = new UIRoleCache();

		private UIElementButtonType type;
		private bool    threeState;
		private CheckState       checkState;
		protected UIElementButtonState          buttonStateValue;
		
		// when a control is in design more we may miss mouse down events because
		// the designer prevents WM_MOUSEACTIVATE messages from reaching the control
		protected bool					leftButtonDown;
		#endregion Private Members

		#region Protected Members
		/// <summary>
		/// Appearance for button
		/// </summary>
		private AppearanceBase			appearance;

		private bool					hotTracking = true;		
		#endregion Protected Members

		#region Public Events
		private UIElementEventHandler	elementClickDelegate;				

		/// <summary>
		/// Occurs when the button is clicked.
		/// </summary>
		public event UIElementEventHandler ElementClick
		{
			add
			{
				if ( this.elementClickDelegate == null )
				{
					this.elementClickDelegate = value;
					return;
				}

				this.elementClickDelegate += value;
			}
			remove
			{
				if ( this.elementClickDelegate != null )
					this.elementClickDelegate -= value;
			}
		}
		#endregion Public Events

		#region Constructor	

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">The parent of this element</param>
		protected ButtonUIElementBase( UIElement parent ) : base ( parent )
		{
			if ( null == parent )
				throw new ArgumentNullException();
		}
		#endregion Constructor

		#region Public Properties
		/// <summary>
		/// Specifies the behavior for the button (Normal or toggling).
		/// </summary>
		public virtual UIElementButtonType ButtonType
		{
			get
			{
				return this.type;
			}

			set
			{
				this.type = value;
			}
		}

		/// <summary>
		/// When the button behavior is a toggle button, the button can support
		/// three states by setting this property.
		/// </summary>
		public virtual bool ThreeState
		{
			get
			{
				return this.threeState;
			}

			set
			{
				this.threeState = value;
			}
		}

	
		/// <summary>
		/// Used for setting-getting the value for toggleable buttons
		/// </summary>
		/// <remarks>
		/// <p class="body">If you are using three state checkbox then accessing this property will throw an exception since you can't determine checked/unchecked
		/// just by looking at true/false. You must use the CheckState property when dealing with 3 state checkboxes.</p>
		/// </remarks>
		public bool IsChecked
		{
			get
			{
				// Any state other than Unchecked reads as checked, so Indeterminate also returns
				// true.
				return this.checkState != 0;
			}
			set
			{
				// Setting the boolean that the state already reflects is a no-op, and it does not
				// throw even when the button cannot be clicked. Setting false on an Indeterminate
				// button does not return here; it moves the state to Unchecked.
				if( value == true && this.checkState == CheckState.Checked || value == false
					&& this.checkState == CheckState.Unchecked )
					return;

				//  We should always use the set method to update
				//  the checked/unchecked state to avoid duplicated code
				//  and make future updates easier. The set Method also
				//  updates appearance information.
				//
				if ( !this.CanClickButton )
					throw new NotSupportedException( Shared.SR.GetString("LE_NotSupportedException_39") );
				
				this.internalSetCheckState( value );
				// The change is raised after the state has been stored, so handlers see the new
				// value. The default handler fires ElementClick.
				this.OnCheckStateChange () ;
			}
		}

		/// <summary>
		/// Used for setting the check state of a button and its children.  As with the <see cref="IsChecked"/> property, 
		/// this property will change the appearance of a toggle button in a container that is pressed but not previously checked
		/// so that it reflects it's new checked state of pressed.  This is most noticeable when you are using a three
		/// state toggle button.  If you click the button then the CheckState of the button goes from Checked to Intermediate.
		/// If you set the CheckState to checked then the UIElement of the toggle button will show it’s appearance as pressed, 
		/// so that on a toolbars manager the appearance will show it as hot.
		/// </summary>
		public virtual CheckState CheckState
		{
			get
			{
				return this.checkState;
			}

			set
			{
				// Assigning the current value returns before the CanClickButton check, so it never
				// throws.
				if ( this.checkState == value )
					return;

				if ( !this.CanClickButton )
					throw new NotSupportedException( Shared.SR.GetString("LE_NotSupportedException_39") );

				this.internalSetCheckState( value );
				this.OnCheckStateChange();


			}
		}

		private void internalSetCheckState( bool isChecked )
		{
			// Set this up to call the other method since the other method 
			// will handle whether the button is in an indeterminate state
			// Convert from Boolean to CheckState
			//
			internalSetCheckState( isChecked ? CheckState.Checked : CheckState.Unchecked );
		}

		private void internalSetCheckState( System.Windows.Forms.CheckState checkState )
		{
			// The old flags are kept so that repaint and OnButtonStateChange happen only when the
			// visible bits actually move. Storing the same check state again causes no repaint.
			UIElementButtonState oldButtonStateValue = this.buttonStateValue;

			this.checkState = checkState;

			// The StateButtonDown and Indeterminate bits mirror checkState. Checked sets only
			// StateButtonDown, Indeterminate sets only Indeterminate, and Unchecked clears both.
			// Any other value changes checkState but leaves the bits alone.
			switch ( checkState )
			{
				case CheckState.Checked:
				{
					this.buttonStateValue |= UIElementButtonState.StateButtonDown;
					this.buttonStateValue &= (~UIElementButtonState.Indeterminate);
					break;
				}
				case CheckState.Unchecked:
				{
					this.buttonStateValue &= (~UIElementButtonState.StateButtonDown);
					this.buttonStateValue &= (~UIElementButtonState.Indeterminate);
					break;
				}
				case CheckState.Indeterminate:
				{
					this.buttonStateValue &= (~UIElementButtonState.StateButtonDown);
					this.buttonStateValue |= UIElementButtonState.Indeterminate;
					break;
				}

			}

			if ( oldButtonStateValue != this.buttonStateValue )
			{
				// Invalidate the imagery part of the button. Don't invalidate if we're
				// currently drawing.
				//
				if ( !this.IsDrawing )
					this.InvalidateBtnStateArea( );

				this.OnButtonStateChange( );
			}
		}

		/// <summary>
		/// Initiates the CheckState without invalidating the Toolbar.
		/// </summary>
		/// <param name="isChecked">True or False</param>
		public void InitializeCheckState( bool isChecked )
		{
			// This does not check CanClickButton and does not call OnCheckStateChange, so no
			// ElementClick fires. It still invalidates and raises OnButtonStateChange when the
			// bits change.
			this.internalSetCheckState( isChecked );
			
		}

		/// <summary>
		/// Initiates the CheckState without invalidating the Toolbar.
		/// </summary>
		/// <param name="checkState">CheckState to set on button</param>
		public void InitializeCheckState( System.Windows.Forms.CheckState checkState )
		{
			this.internalSetCheckState( checkState );		    
		}
		

		/// <summary>
		/// Toggles the checkstate of the button
		/// </summary>
		public void ToggleCheckState()
		{			
			// This goes through the CheckState setter, so it throws when the button cannot be
			// clicked and raises OnCheckStateChange.
			this.CheckState = this.NextCheckState;
		}

		/// <summary>
		/// Returns the next state of the checkbox given the logic specified by ToggleEditorBase.CalculateNextState.
		/// </summary>
		public System.Windows.Forms.CheckState NextCheckState
		{
			get
			{
				// The ThreeState property is passed, not the field, so an override in a derived
				// class affects the result.
				return Infragistics.Win.ToggleEditorBase.CalculateNextState( this.checkState, this.ThreeState );
			}
		}

		/// <summary>
		/// Simulates a click on the button.
		/// </summary>
		public void PerformClick( )
		{
			// A disabled button ignores the simulated click completely, with no toggle and no
			// events.
			if ( this.CanClickButton )
			{
				// ToggleCheckState already raises OnCheckStateChange, which by default fires
				// ElementClick. A toggle button therefore gets ElementClick from there, and a
				// normal button fires it once through the call below.
				if ( this.ButtonType == UIElementButtonType.Toggle )
					this.ToggleCheckState( );

				this.ButtonClick( );
				// For a normal button, ElementClick is raised here no matter what ButtonClick returns.
				if ( this.ButtonType != UIElementButtonType.Toggle )
					this.FireClickEvent();
			}
		}

		protected internal override void OnClick( )
		{
			// Capture this before the checks below, which may clear leftButtonDown. The click
			// decision uses the value the flag had on entry.
			bool originalMouseDownFlag = this.leftButtonDown;
			// mouse might have already been released outside of owning control
			//
			ControlUIElementBase captureElement = ControlUIElementBase.ControlElementWithMouseCapture;

			// If the left mouse button is not pressed, then clear the leftButtonDown flag
			// unless this element still has the mouse capture.
			//
			if ( ( Control.MouseButtons & MouseButtons.Left ) != MouseButtons.Left )
			{
				// If the left button is already up, the flag is kept only while this element still
				// owns capture through the control element. If another element or nothing holds
				// capture, the press is treated as over, so a later click does not count it.
				if ( null == captureElement || !ReferenceEquals(captureElement.ElementWithMouseCapture, this) )
					this.leftButtonDown = false;
			}

			// We need another flag to control whether the code below is executed when the control that hosts the
			// button is in design mode since in design mode, the control never sees the mouse-down
			// and so the leftButtonDown flag is not set to true.
			bool fireClickInDesignMode = false;
			// A designer host never delivers the mouse down, so the flag is still false there.
			// Design mode is allowed to click anyway, but only when the hosting control's site
			// reports DesignMode.
			if (!originalMouseDownFlag)
			{
				ControlUIElementBase ele = this.ControlElement;

				if (ele != null && ele.Control != null && ele.Control.Site != null && ele.Control.Site.DesignMode)
					fireClickInDesignMode = true;
			}

			
			// A non-short-circuit | is used, so both operands are evaluated. Since both are plain
			// locals, it gives the same result as ||. Either the press started here or the control
			// is in design mode, and in both cases CanClickButton must also hold.
			if ( (originalMouseDownFlag | fireClickInDesignMode ) && this.CanClickButton )
			{
				if ( this.ButtonType == UIElementButtonType.Toggle )
				{
					// Handle toggling the three states
					//
					if ( this.ThreeState == false )
						this.internalSetCheckState( !this.IsChecked );
					else
					{
						switch ( this.checkState )
						{
							case CheckState.Checked:
							{
								this.internalSetCheckState( CheckState.Indeterminate );
								break;
							}
							case CheckState.Unchecked:
							{
								this.internalSetCheckState( CheckState.Checked );
								break;
							}
							case CheckState.Indeterminate:
							{
								this.internalSetCheckState( CheckState.Unchecked );
								break;
							}
						}

					}

					// The internal setter is used above so that no NotSupportedException is
					// thrown, and the change event is raised once here. With the default
					// OnCheckStateChange, that fires ElementClick.
					this.OnCheckStateChange() ;

					// If the button click returns true then don't call the base. 
					//
					if ( this.ButtonClick( ) )
						return;

					base.OnClick( );
				}
				else
				{
					// If the button click returns true then don't call the base. 
					//
					if ( this.ButtonClick( ) )
						return;

					base.OnClick( );
				}
			}
			else
			{
				// No qualifying press (or the button cannot be clicked), so no toggle or
				// ButtonClick happens. The base class still gets its click.
				base.OnClick( );
			}
		}


		/// <summary>
		/// Called when the user clicks the button. The derived classes can override this to handle the event.
		/// </summary>
		/// <returns>Return true if you want to halt the default processing such as calling the <see cref="UIElement.OnClick()"/> method. </returns>
		protected virtual bool ButtonClick( )
		{
			// Toggle buttons report the click as handled, so OnClick skips base.OnClick after
			// toggling. Normal buttons let the base processing run.
			if ( this.ButtonType == UIElementButtonType.Toggle )
				return true;
			else
				return false;
		}
		
		/// <summary>
		/// Method that child classes should override to perform custom processing when drawing the button's background
		/// </summary>
		/// <param name="drawParams">A <see cref="UIElementDrawParams"/> instance that contains the clipping region and the <see cref="System.Drawing.Graphics"/> instance to draw with.</param>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			// Borderless buttons and buttons with a custom image region are never drawn by the
			// theme. Returning false leaves them to the non-themed drawing path.
			if ( this.ButtonStyle == UIElementButtonStyle.Borderless )
				return false;

			if ( this.ImageRegion != null && this.ImageRegion.Region != null )
				return false;

			bool toggleButton = this.ButtonType == UIElementButtonType.Toggle;

			// Toggle buttons and default buttons both use the push-button theme part's emphasized
			// (default) rendering, so a toggle looks like a default button under themes.
			return XPThemes.Button.DrawPushButton( ref drawParams, this.Rect, drawParams.InvalidRect, this.ButtonState, toggleButton || this.isDefaultButton );
		}

		/// <summary>
		/// This is called when the <see cref="CheckState"/> property is changed. Override this to perform a custom operation when the check state changes.
		/// </summary>
		/// <remarks>
		/// Calling the same method on the base class will fire the <see cref="ElementClick"/> event.
		/// </remarks>
		protected virtual void OnCheckStateChange ()
		{
			this.FireClickEvent () ;
		}

		/// <summary>
		/// This is called when the <see cref="ButtonState"/> is changed. Override this to perform a custom operation when the button state changes.
		/// </summary>
		protected virtual void OnButtonStateChange ()
		{
		}


		/// <summary>
		/// Overridden method that paints the background color of an element.  Use
		/// UITypeElementDrawParams.BackColor to determin if that color should
		/// be used.
		/// </summary>
		/// <param name="drawParams">The drawing parameters</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// The base fill is drawn first, and the overlays below are painted on top of it.
			base.DrawBackColor( ref drawParams );

			// draw an overlay on top of the background to highlight the button's state
			if ( this.ButtonStyle == UIElementButtonStyle.WindowsVistaToolbarButton )
			{
				DrawUtility.DrawWindowsVistaToolbarButtonOverlay( ref drawParams
					, this.Enabled, this.IsMouseDown, ( this.ButtonType != UIElementButtonType.Normal ), this.IsStateButtonDown, this.IsMouseOver );
			}
			else if ( this.ButtonStyle == UIElementButtonStyle.WindowsVistaButton )
			{
				DrawUtility.DrawWindowsVistaButtonOverlay( ref drawParams
					, this.Enabled, this.IsMouseDown, ( this.ButtonType != UIElementButtonType.Normal ), this.IsStateButtonDown, this.IsMouseOver );
			}
			else if ( this.ButtonStyle == UIElementButtonStyle.Office2010Button && this.IsHotTracked && !this.IsMouseDown &&
				this.GetContext( ).ToString( ).Equals( "Infragistics.Win.Misc.UltraButton" ) )
			{
				// The three numeric arguments are passed straight to DrawGlowGradient.
				DrawUtility.DrawGlowGradient( this.Rect, GlowOrientation.Bottom, drawParams.Graphics,
					Office2010ColorTable.Colors.ButtonHighlightGlow, Color.Transparent, 19, 55, 100 );
			}

			// We need to make sure that the toolbar button appearance is also updated when
			// the CheckState is set directly without using the UIElementEventHandler
			if (this.ButtonType == UIElementButtonType.Toggle &&
				this.CheckState == CheckState.Indeterminate)
			{
				// A 50 percent white-over-transparent hatch is laid over the invalid area only.
				// The brush is disposed right after use.
				HatchBrush hb = drawParams.CreateHatchBrush( 
					System.Drawing.Drawing2D.HatchStyle.Percent50, Color.White, Color.Transparent );

				drawParams.Graphics.FillRectangle( hb, drawParams.InvalidRect );

				hb.Dispose( );
			}
		}

		#endregion Public Properties

		#region Internal Properties

		#region ButtonStyle

		/// <summary>
		/// Indicates the Button Style.  This is controlled indirectly through the various
		/// style properties and is set automatically at run time.
		/// </summary>
		[ 
		Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		EditorBrowsable( EditorBrowsableState.Never ),
		] 		
		public virtual UIElementButtonStyle ButtonStyle
		{
			get
			{
				// The style is resolved from the element's context. If nothing more specific is
				// found, Button is used in place of Default.
				return StyleUtilities.GetResolvedButtonStyle( this, UIElementButtonStyle.Default,
					UIElementButtonStyle.Button );
			}
		}
		#endregion ButtonStyle


		/// <summary>
		/// Hot tracking means the button acts like a toolbar button and gives visual
		/// feedback on hovering over it with the mouse.
		/// </summary>
		[ 
		Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		EditorBrowsable( EditorBrowsableState.Never ),
		] 		
		public bool HotTracking
		{
			get
			{
				return this.hotTracking;
			}
			set
			{
				this.hotTracking = value;
			}
		}


		/// <summary>
		/// Indicates the button's current state
		/// </summary>
		public virtual UIElementButtonState ButtonState
		{
			// Made this property virtual since derived classes will be overriding it 
			get
			{
				// The raw flags are copied so that the adjustments below never reach the stored
				// value.
				UIElementButtonState buttonState = this.buttonStateValue;

				// The Inactive bit is derived from Enabled on every read and is never stored. The
				// setter strips it.
				if ( !this.Enabled )
					buttonState |= UIElementButtonState.Inactive;
			
				// With hot tracking off, MouseOver is hidden unless a press is in progress. That
				// keeps hover visuals off while a drag-over still shows as pressed.
				if ( !this.hotTracking && (buttonState & UIElementButtonState.MouseDown) == 0 )
					buttonState &= (~UIElementButtonState.MouseOver);

				return buttonState;
			}
			set 
			{
				// The comparison is made against the raw field before Inactive is stripped. A
				// value that differs only by Inactive still reaches the body, which may then store
				// the same flags again and raise OnButtonStateChange.
				if ( value != this.buttonStateValue )
				{
					// Always turn off the inactive bit since we have no mechanism
					// to affect how the bit is toggled.
					//
					value &= (~UIElementButtonState.Inactive);

					// set the raw value
					this.buttonStateValue = value;

					// only invalidate if we aren't in the middle
					// of a getDrawSize/draw cycle
					if ( !this.IsDrawing )
						this.Invalidate( true );

					this.OnButtonStateChange();
				}
			}
		}


		/// <summary>
		/// Resets the current button state flags - resets the MouseDownAndOver flag.
		/// </summary>
		protected virtual void ResetButtonState()
		{
			// Only the press and hover bits are cleared. StateButtonDown and Indeterminate, which
			// carry the check state, are kept.
			this.buttonStateValue &= (~UIElementButtonState.MouseDownAndOver);
			
			// verify that the mouse is still over the button if necessary
			this.VerifyMouseOverButton();
		}
		
		/// <summary>
		/// Verifies the mouse-over flag is set only if the mouse is still hovering over the button.
		/// </summary>
		protected void VerifyMouseOverButton()
		{
			ControlUIElementBase controlUIElement	= this.ControlElement;

			// get the underlying Control
			System.Windows.Forms.Control control	= null;
			if ( controlUIElement != null )
				control = controlUIElement.Control;

			// remember the buttonStateValue from before
			UIElementButtonState oldState			= this.buttonStateValue;

			// Without a live window handle there is no reliable mouse position, so every flag is
			// cleared, including StateButtonDown and Indeterminate. A toggle can lose its drawn
			// checked state here until its check state is assigned again.
			if ( control == null || control.IsDisposed || control.Disposing || !control.IsHandleCreated )
				this.buttonStateValue				= 0;
			else if ( ! control.Visible )
				this.buttonStateValue				&= ~(UIElementButtonState.MouseDownAndOver | UIElementButtonState.MouseOver);
			else if ( ! control.Enabled || ! this.Enabled )
				this.buttonStateValue				&= ~(UIElementButtonState.MouseDownAndOver | UIElementButtonState.MouseOver);
			else
			{
				// Get the mouse position from the ui element rather than using Control.MousePosition.
				//
				Point point				= controlUIElement.CurrentMousePosition;

				// if the point is inside the button rect then set the appropriate mouse over flag
				if ( this.Contains( point ) )
					this.buttonStateValue |= UIElementButtonState.MouseOver;
				else
					// no - the mouse is not over this button - remove the flag
					this.buttonStateValue &= ~UIElementButtonState.MouseOver;
			}
				

			// only do the rest if the raw button state has changed
			if ( this.buttonStateValue != oldState )
			{
				// invalidate the button
				//
				this.Invalidate( );
				
				this.OnButtonStateChange();
			}
		}
		#endregion Internal Properties

		#region Internal Methods

		/// <summary>
		/// Returns the rect where the button's content is to be displayed (i.e. within the button's borders)
		/// </summary>
		public virtual Rectangle RectInsideButtonBorders
		{
			get
			{
				Rectangle rectInsideBorders;

				// The style decides the border thickness. For example, a 40x20 button with 2-pixel
				// borders gives 36x16.
				rectInsideBorders = DrawUtility.CalculateSmallestButtonClientRect( this.ButtonStyle, this.Rect, this );

				// if the flag is set reserve space for the default button outline
				if ( this.reserveDefaultOutlineSpace  )
					rectInsideBorders.Inflate( -1, -1 );
				
				return rectInsideBorders;
			}
		}


		/// <summary>
		/// Returns the rect where the button's content is to be displayed (i.e. within the button's borders)
		/// </summary>
		public Rectangle DrawingRectInsideButtonBorders
		{
			get
			{
				Rectangle rectInsideBorders;

				// Right-to-left mirroring is applied before zoom scaling, and both are applied on
				// top of the layout rectangle.
				rectInsideBorders = this.AdjustRectForRightToLeft( this.RectInsideButtonBorders );

				return this.AdjustRectForZooming( rectInsideBorders );
			}
		}

		/// <summary>
		/// Returns the border widths of the element
		/// </summary>
		/// <param name="style">The border style of the element</param>
		/// <param name="sides">An ORed enumeration of <see cref="Border3DSide"/>s indicating which sides are visible</param>
		/// <returns>A <see cref="UIElementBorderWidths"/> structure containing the the widths for the border styles for the element</returns>
		public override UIElementBorderWidths GetBorderWidths( UIElementBorderStyle style, Border3DSide sides )
		{	
			UIElementButtonStyle buttonStyle = this.ButtonStyle;
			// Border widths depend on the current button state, because some styles draw thicker
			// borders when pressed or hovered. The style passed in is ignored in favour of
			// ButtonStyle.
			return DrawUtility.CalculateButtonBorderWidths( buttonStyle, this.ButtonState, sides, this, false );
		}

		/// <summary>
		/// Gets whether assigning mouse capture to the element when the mouse button is depressed then pressing escape cancels the capture.
		/// </summary>
		public override bool CancelCaptureOnEscape
		{ get { return false; } }

		/// <summary>
		/// Called when the element is double clicked.
		/// </summary>
		/// <param name="adjustableArea">True if the double click occurred in the adjustable area.</param>
		protected internal override void OnDoubleClick( bool adjustableArea )
		{
			// A double click that started with a left press here is treated as one more click, so
			// a toggle flips again. If the element sits inside an embeddable element, that element
			// also gets the double click, and the base handler is not called.
			if ( this.leftButtonDown )
			{
				this.OnClick( );

				EmbeddableUIElementBase embeddableElement = (EmbeddableUIElementBase)this.GetAncestor( typeof( EmbeddableUIElementBase ) );
				if ( embeddableElement != null )
				{
					embeddableElement.RaiseDoubleClickEvent( this, true );
					return;
				}
			}
			else
			{
				base.OnDoubleClick( adjustableArea );
			}
		}
		
		internal void DrawScrollArrowImageHelper( ref UIElementDrawParams drawParams )
		{
			Image image = drawParams.AppearanceData.GetImage( null );

			if ( image != null )
			{
				// we don't want to allow the image to overflow its parent button
				// so use use the same concept of rectInsideEmbeddableElement
				// that we use for other buttons
				//
				Rectangle rectInside = this.RectInsideButtonBorders; 

				// The image is stretched only when it is larger than the inner area in either
				// dimension. Smaller images keep their size.
				bool stretchImage = ( image.Width > rectInside.Width || image.Height > rectInside.Height );

				// Disabled arrow buttons should show the image in a deactivated state.
				//
				Image drawImage    = this.Enabled ? image : DrawUtility.CreateDisabledImage( image,
					drawParams.AppearanceData.GetBackColor( false ) );
				drawParams.DrawImage( drawImage, rectInside, stretchImage, (System.Drawing.Imaging.ImageAttributes)null, true );

				if ( drawImage != image )
					drawImage.Dispose( );
			}
		}

		/// <summary>
		/// Indicates the dimension in which the button overlay is rendered, valid only for Office2007 and ScenicRibbon
		///  ScrollbarButtons
		/// </summary>
		internal virtual Orientation OverlayOrientation
		{
			get
			{
				return Orientation.Horizontal;
			}
		}
		#endregion Internal Methods



		#region Implementation Of Abstract Ui Element Properties/methods

        #region ButtonElementAccessibleObject

        /// <summary>
        /// AccessibleObject implementation for ButtonUIElementBase
        /// </summary>
        public class ButtonElementAccessibleObject : UIElementAccessibleObject
        {
            /// <summary>
            /// The description argument is not passed to the base, which always receives null.
            /// </summary>
            public ButtonElementAccessibleObject(ButtonUIElementBase element, String defaultName, String defaultDescription)
                : base(element, defaultName, null) { }

            public ButtonElementAccessibleObject(ButtonUIElementBase element, String defaultName)
                : this(element, defaultName, null) { }

            public ButtonElementAccessibleObject(ButtonUIElementBase element)
                : this(element, null, null) { }

            /// <summary>
            /// Gets the role for this accessible object.
            /// </summary>
            public override System.Windows.Forms.AccessibleRole Role
            {
                get
                {
                    // This casts with as and does not check for null, so the accessible object
                    // must wrap a ButtonUIElementBase.
                    return (this.UIElement as ButtonUIElementBase).ButtonType == UIElementButtonType.Toggle ?
                        System.Windows.Forms.AccessibleRole.CheckButton : System.Windows.Forms.AccessibleRole.PushButton;
                }
            }

            /// <summary>
            /// Gets the state of this accessible object.
            /// </summary>
            public override System.Windows.Forms.AccessibleStates State
            {
                get
                {
                    System.Windows.Forms.AccessibleStates state = base.State;

                    ButtonUIElementBase button = (this.UIElement as ButtonUIElementBase);

                    if (button.ButtonType == UIElementButtonType.Toggle)
                    {
                        // Indeterminate is reported as Mixed rather than Checked, even though
                        // IsChecked reads it as true.
                        if (button.CheckState == CheckState.Indeterminate)
                            state |= System.Windows.Forms.AccessibleStates.Mixed;
                        else if (button.CheckState == CheckState.Checked)
                            state |= System.Windows.Forms.AccessibleStates.Checked;
                    }

                    // Pressed takes priority over HotTracked, so only one of the two is ever
                    // reported.
                    if (button.IsMouseDownAndOver)
                        state |= System.Windows.Forms.AccessibleStates.Pressed;
                    else if (button.IsMouseOver)
                        state |= System.Windows.Forms.AccessibleStates.HotTracked;


                    return state;
                }
            }

            /// <summary>
            /// Gets the default UIA action for this accessible object.
            /// </summary>
            public override string DefaultAction
            {
                get
                {
                    ButtonUIElementBase button = this.UIElement as ButtonUIElementBase;

                    // No action is offered while the button cannot be clicked.
                    // CanPerformDefaultAction agrees with this.
                    if (!button.CanClickButton)
                        return null;

                    if (button.ButtonType == UIElementButtonType.Toggle)
                    {
                        // The text names the state the button will move to, using the same rule as
                        // NextCheckState, so a three-state button at Checked reports the
                        // set-indeterminate action.
                        switch (button.NextCheckState)
                        {
                            case CheckState.Unchecked: return Shared.SR.GetString("AccessibleActionUncheck");
                            case CheckState.Checked: return Shared.SR.GetString("AccessibleActionCheck");
                            default: return Shared.SR.GetString("AccessibleActionSetIndeterminate");
                        }
                    }
                    else
                    {
                        return Shared.SR.GetString("AccessibleActionPush");
                    }
                }
            }

            /// <summary>
            /// Performs the default UIA actions boolean popup/open the item represented by the AccessibleObject) operation 
            /// for the AccessibleObject.
            /// </summary>
            public override void DoDefaultAction()
            {
                ButtonUIElementBase button = this.UIElement as ButtonUIElementBase;
                if (button == null)
                    return;

                // The action goes through PerformClick, so it toggles and fires ElementClick just
                // like a code-driven click.
                button.PerformClick();
            }

            /// <summary>
            /// Returns boolean that indicates if Default UIA action is available.
            /// </summary>
            protected override bool CanPerformDefaultAction
            {
                get
                {
                    ButtonUIElementBase button = this.UIElement as ButtonUIElementBase;

                    if (!button.CanClickButton)
                        return false;

                    return base.CanPerformDefaultAction;
                }
            }
        }

        #endregion //ButtonElementAccessibleObject

		#endregion Implementation Of Abstract Ui Element Properties/methods

		#region AppearanceStuff

        #region ResolveStyleAndControlAppearance

        /// <summary>
        /// Protected/internal member functions that need to apply both component style and control appearance to this instance.
        /// </summary>
        /// <param name="appearanceData"></param>
        /// <param name="requestedProps"></param>
        protected internal virtual void ResolveStyleAndControlAppearance(
            ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
        {
            UIRole role = this.UIRole;

            // The component role's resolution order decides whether style settings come before or
            // after the control's own appearance. The first source to set a property wins.
            ResolutionOrderInfo resOrder = ComponentRole.GetResolutionOrderInfo( this.GetComponentRole( ) );

            if ( resOrder.UseStyleBefore || resOrder.UseStyleAfter )
            {
                // State-specific role appearances are merged before Normal so that they take
                // priority. Pressed comes before HotTracked, and the check-state appearance comes
                // last.
                if ( null != role )
                {
                    if ( this.IsPressed )
                        role.ResolveAppearance( ref appearanceData, ref requestedProps, RoleState.Pressed );

                    if ( this.IsHotTracked )
                        role.ResolveAppearance( ref appearanceData, ref requestedProps, RoleState.HotTracked );

                    if ( UIElementButtonType.Toggle == this.ButtonType )
                    {
                        RoleState state = StyleUtilities.GetRoleStateFromCheckState( this.CheckState );
                        role.ResolveAppearance( ref appearanceData, ref requestedProps, state );
                    }
                }
            }

            // Style before control: the role's Normal values can win over this element's
            // Appearance.
            if ( resOrder.UseStyleBefore && null != role )
                role.ResolveAppearance( ref appearanceData, ref requestedProps, RoleState.Normal );
            
            // The control's own Appearance sits between the two style passes.
            if ( resOrder.UseControlInfo )
                this.InitControlAppearance( ref appearanceData, ref requestedProps );

            // Style after control: the role's Normal values only fill what the control's
            // appearance left unset.
            if ( resOrder.UseStyleAfter && null != role )
                role.ResolveAppearance( ref appearanceData, ref requestedProps, RoleState.Normal );
        }

        #endregion // ResolveStyleAndControlAppearance

        #region InitAppearance

        /// <summary>
		/// Returns the AppearanceData of the element
		/// </summary>
		/// <param name="appearanceData">A <see cref="AppearanceData"/> structure containing the appearance for the element</param>
		/// <param name="requestedProps">An enumeration of the properties requested</param>
		protected override void InitAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
		{
			UIElementButtonStyle buttonStyle = this.ButtonStyle;

			// Style and control appearance are resolved first. Each case below then fills only
			// properties that are still requested, and in most branches only those not set yet.
			this.ResolveStyleAndControlAppearance( ref appearanceData, ref requestedProps );

			switch ( buttonStyle )
			{
				#region OfficeXPToolbarButton
				case UIElementButtonStyle.OfficeXPToolbarButton:
				{
					// Highlight colors apply only while enabled and while the button is pressed,
					// hovered or toggled down. Otherwise the defaults at the end of InitAppearance
					// supply the colors.
					if ( (this.IsMouseDown || this.IsMouseOver || this.IsStateButtonDown )  && this.Enabled )
					{
						// Unlike the other styles, this back color is written whenever it is
						// requested, even if appearance resolution has already set it.
						if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor )
						{
							if ( this.ButtonType == UIElementButtonType.Normal )
							{
								if ( IsMouseDownAndOver ) 
									appearanceData.BackColor = XPItemColor.HighlightMouseDown;
								else
									appearanceData.BackColor = XPItemColor.HighlightMouseOver;
							}
							else
							{
								if ( this.IsMouseDown )
								{
									if (this.IsMouseOver)
									{
										appearanceData.BackColor = XPItemColor.HighlightMouseDown;
									}
									else if ( IsStateButtonDown )
									{
										appearanceData.BackColor = XPItemColor.HighlightMouseDown;
									}
									else
									{
										appearanceData.BackColor = XPItemColor.HighlightMouseOver;
									}
								}
								else if ( IsStateButtonDown && !this.IsMouseOver )
								{
										appearanceData.BackColor = XPItemColor.HighlightStateToolPressed;
								}
								else if ( IsMouseOver )
								{
									if ( IsStateButtonDown )
										appearanceData.BackColor = XPItemColor.HighlightMouseDown;
									else
										appearanceData.BackColor = XPItemColor.HighlightMouseOver;
								}
							}

							// Clearing the flag stops InitializeDefaultAppearance from overwriting
							// this color.
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}

						if ( ( requestedProps & AppearancePropFlags.BorderColor ) == AppearancePropFlags.BorderColor )
						{
							if ( ! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
							{
								appearanceData.BorderColor = XPItemColor.HighlightBorder;
								requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
							}
						}
					}
					
					break;
				}
				#endregion OfficeXPToolbarButton
				
				#region Office2003ToolbarButton
				case UIElementButtonStyle.Office2003ToolbarButton:
				{
					if ( ( this.IsMouseDown || this.IsMouseOver || this.IsStateButtonDown ) && this.Enabled )
					{
						Color backColor = Color.Empty;
						Color backColor2 = Color.Empty; 
						GradientStyle backGradientStyle = GradientStyle.Default;

						// Normal buttons, and toggles that are not down, use pressed colors only
						// while the mouse is down and still over the button. A toggle that is down
						// uses pressed colors on hover and its own colors otherwise.
						if ( this.ButtonType == UIElementButtonType.Normal || ! this.IsStateButtonDown )
						{
							if ( this.IsMouseDownAndOver )
							{
								backColor = Office2003Colors.HighlightPressedGradientLight;
								backColor2 = Office2003Colors.HighlightPressedGradientDark;
								backGradientStyle = GradientStyle.Vertical;
							}
							else
							{
								backColor = Office2003Colors.HighlightNotPressedGradientLight;
								backColor2 = Office2003Colors.HighlightNotPressedGradientDark;
								backGradientStyle = GradientStyle.Vertical;
							}
						}
						else
						{
							if ( this.IsMouseOver )
							{
								backColor = Office2003Colors.HighlightPressedGradientLight;
								backColor2 = Office2003Colors.HighlightPressedGradientDark;
								backGradientStyle = GradientStyle.Vertical;
							}
							else if ( this.IsMouseDown )
							{
								backColor = Office2003Colors.HighlightMouseDownGradientLight;
								backColor2 = Office2003Colors.HighlightMouseDownGradientDark;
								backGradientStyle = GradientStyle.Vertical;
							}
							else
							{
								backColor = Office2003Colors.PressedGradientLight;
								backColor2 = Office2003Colors.PressedGradientDark;
								backGradientStyle = GradientStyle.Vertical;
							}
						}


						if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor &&
							!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
						{
							appearanceData.BackColor = backColor;
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}

						if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) == AppearancePropFlags.BackGradientStyle  &&
							! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
						{
							appearanceData.BackGradientStyle = backGradientStyle;
							requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
						}
						
						if ( ( requestedProps & AppearancePropFlags.BackColor2 ) == AppearancePropFlags.BackColor2 && 
							! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
						{
							appearanceData.BackColor2 = backColor2;
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
						}

						if ( ( requestedProps & AppearancePropFlags.BorderColor ) == AppearancePropFlags.BorderColor )
						{
							if ( ! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
							{
								appearanceData.BorderColor = Office2003Colors.ToolBorder;
								requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
							}
						}
					}
					break;
				}
				#endregion Office2003ToolbarButton

				#region VisualStudio2005Button
				case UIElementButtonStyle.VisualStudio2005Button:
				{
					if ( ( this.IsMouseDown || this.IsMouseOver || this.IsStateButtonDown ) && this.Enabled )
					{
						Color borderColor = Color.Empty;
						Color backColor = Color.Empty;
						Color backColor2 = Color.Empty; 
						GradientStyle backGradientStyle = GradientStyle.Default;

						if ( this.ButtonType == UIElementButtonType.Normal || ! this.IsStateButtonDown )
						{
							if ( this.IsMouseDownAndOver )
							{
								borderColor = VisualStudio2005ColorTable.Colors.ToolBorderMouseDown;
								backColor = VisualStudio2005ColorTable.Colors.HighlightPressedGradientLight;
								backColor2 = VisualStudio2005ColorTable.Colors.HighlightPressedGradientDark;
								backGradientStyle = GradientStyle.Vertical;
							}
							else
							{
								borderColor = VisualStudio2005ColorTable.Colors.ToolBorder;
								backColor = VisualStudio2005ColorTable.Colors.HighlightNotPressedGradientLight;
								backColor2 = VisualStudio2005ColorTable.Colors.HighlightNotPressedGradientDark;
								backGradientStyle = GradientStyle.Vertical;
							}
						}
						else
						{
							if ( this.IsMouseOver )
							{
								borderColor = VisualStudio2005ColorTable.Colors.ToolBorder;
								backColor = VisualStudio2005ColorTable.Colors.HighlightPressedGradientLight;
								backColor2 = VisualStudio2005ColorTable.Colors.HighlightPressedGradientDark;
								backGradientStyle = GradientStyle.Vertical;
							}
							else if ( this.IsMouseDown )
							{
								borderColor = VisualStudio2005ColorTable.Colors.ToolBorderMouseDown;
								backColor = VisualStudio2005ColorTable.Colors.HighlightMouseDownGradientLight;
								backColor2 = VisualStudio2005ColorTable.Colors.HighlightMouseDownGradientDark;
								backGradientStyle = GradientStyle.Vertical;
							}
							else
							{
								borderColor = VisualStudio2005ColorTable.Colors.ToolBorder;
								backColor = VisualStudio2005ColorTable.Colors.PressedGradientLight;
								backColor2 = VisualStudio2005ColorTable.Colors.PressedGradientDark;
								backGradientStyle = GradientStyle.Vertical;
							}
						}

						if ( ( requestedProps & AppearancePropFlags.BorderColor ) == AppearancePropFlags.BorderColor && 
							!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
						{
							appearanceData.BorderColor = borderColor;
							requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
						}

						if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor && 
							!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
						{
							appearanceData.BackColor = backColor;
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}

						if ( ( requestedProps & AppearancePropFlags.BackColor2 ) == AppearancePropFlags.BackColor2 && 
							! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
						{
							appearanceData.BackColor2 = backColor2;
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
						}

						if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) == AppearancePropFlags.BackGradientStyle  &&
							! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
						{
							appearanceData.BackGradientStyle = backGradientStyle;
							requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
						}
					}
					break;
				}
				#endregion VisualStudio2005Button
				                
				#region Office2007RibbonButton
				case UIElementButtonStyle.Office2007RibbonButton:
				{
					ButtonUIElementBase.ResolveOffice2007RibbonButtonAppearance( ref appearanceData, ref requestedProps,
						this.Enabled, this.IsMouseDown, this.ButtonType != UIElementButtonType.Normal, this.IsStateButtonDown, this.IsMouseOver);
					
					break;
				}
				#endregion Office2007RibbonButton

				#region Office2007ScrollbarButton
				case UIElementButtonStyle.Office2007ScrollbarButton:
				{					
					Color backColor = Color.Transparent;
					Color backColor2 = Color.Transparent;
					Color foreColor = Office2007ColorTable.Colors.ScrollBarButtonForeColor;

					Color borderColor = Color.Transparent;
					Color borderColor2 = Color.Transparent;
					GradientStyle backGradientStyle = GradientStyle.Default;

					// A disabled button changes only its fore color. Its background stays
					// transparent.
					if ( ! this.Enabled )
					{
						foreColor = Office2007ColorTable.Colors.ButtonForeColorDisabled;
					}
					else if ( ( this.IsMouseDownAndOver ) || ( this.IsStateButtonDown && this.IsMouseOver ) )	
					{
						borderColor = Office2007ColorTable.Colors.ScrollBarButtonPressedBorderColor;
						borderColor2 = Office2007ColorTable.Colors.ButtonPressedBorderInner;

						backColor = Office2007ColorTable.Colors.ScrollBarThumbHorizontalPressedBackColor;
						backColor2 = Office2007ColorTable.Colors.ScrollBarThumbHorizontalPressedBackColor2;
						backGradientStyle = GradientStyle.GlassTop50;
					}
					else if ( this.IsMouseOver || this.IsStateButtonDown )
					{
						borderColor = Office2007ColorTable.Colors.ScrollBarButtonHighlightBorderColor;
						borderColor2 = Office2007ColorTable.Colors.ButtonHighlightBorderInner;

						backColor = Office2007ColorTable.Colors.ScrollBarThumbHorizontalHighlightBackColor;
						backColor2 = Office2007ColorTable.Colors.ScrollBarThumbHorizontalHighlightBackColor2;
						backGradientStyle = GradientStyle.GlassTop50;
					}
					else
					{
						backColor = Office2007ColorTable.Colors.ScrollBarTrackHorizontalBackColor;
						backColor2 = Office2007ColorTable.Colors.ScrollBarTrackHorizontalBackColor2;

						// Black Style
						if(Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black)
						{
							backGradientStyle = GradientStyle.GlassBottom20;
						}
						else
						{
							backGradientStyle = GradientStyle.None;
						}
					}


					if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor && 
						!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						appearanceData.BackColor = backColor;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					if ( ( requestedProps & AppearancePropFlags.BackColor2 ) == AppearancePropFlags.BackColor2 && 
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
					{
						appearanceData.BackColor2 = backColor2;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
					}

					if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) == AppearancePropFlags.BackGradientStyle &&
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
					{						
						appearanceData.BackGradientStyle = backGradientStyle;
						requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
					}

					if ( ( requestedProps & AppearancePropFlags.BorderColor ) == AppearancePropFlags.BorderColor && 
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
					{
						appearanceData.BorderColor = borderColor;
						requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
					}

					if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) == AppearancePropFlags.BorderColor2 && 
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) )
					{
						appearanceData.BorderColor2 = borderColor2;
						requestedProps = requestedProps & ~AppearancePropFlags.BorderColor2;
					}

					if ( ( requestedProps & AppearancePropFlags.ForeColor ) == AppearancePropFlags.ForeColor && 
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
					{
						appearanceData.ForeColor = foreColor;
						requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
					}
					
					break;
				}
				#endregion Office2007ScrollbarButton

				#region WindowsVistaButton

				case UIElementButtonStyle.WindowsVistaToolbarButton:
				case UIElementButtonStyle.WindowsVistaButton:
				{
					ButtonUIElementBase.ResolveWindowsVistaButtonAppearance( ref appearanceData, ref requestedProps,
						this.Enabled, this.IsMouseDown, this.ButtonType != UIElementButtonType.Normal, this.IsStateButtonDown, this.IsMouseOver );
					break;
				}

				#endregion // WindowsVistaButton

				#region WindowsXPCommandButton

				case UIElementButtonStyle.WindowsXPCommandButton:
				{
					// The helper takes a raw state, so one is rebuilt from the derived properties.
					// IsMouseOver already hides hover when hot tracking is off. Inactive and
					// Indeterminate are not passed on.
					UIElementButtonState buttonState = 0;
					if ( this.IsMouseDown )
						buttonState |= UIElementButtonState.MouseDown;
					if ( this.IsMouseOver )
						buttonState |= UIElementButtonState.MouseOver;
					if ( this.IsStateButtonDown )
						buttonState |= UIElementButtonState.StateButtonDown;

					ButtonUIElementBase.ResolveWindowsXPCommandButtonAppearance( ref appearanceData, ref requestedProps, buttonState );
					break;
				}

				#endregion // WindowsXPCommandButton

				#region Scenic Ribbon Buttons

				case UIElementButtonStyle.ScenicRibbonButton:
				{
					ButtonUIElementBase.ResolveScenicRibbonButtonAppearance( ref appearanceData
						, ref requestedProps
						, this.Enabled
						, this.IsMouseDown
						, this.ButtonType != UIElementButtonType.Normal
						, this.IsStateButtonDown
						, this.IsMouseOver );
					break;
				}

				case UIElementButtonStyle.ScenicRibbonScrollbarButton:
				{					
					Color backColor = Color.Transparent;
					Color backColor2 = Color.Transparent;
					Color foreColor = ScenicRibbonColorTable.Colors.ScrollbarButtonForeColor;

					Color borderColor = Color.Transparent;
					GradientStyle backGradientStyle = GradientStyle.Default;

					if ( ! this.Enabled )
					{
						foreColor = ScenicRibbonColorTable.Colors.ScrollbarButtonForeColorDisabled;
					}
					else if ( ( this.IsMouseDownAndOver ) || ( this.IsStateButtonDown && this.IsMouseOver ) )	
					{
						borderColor = ScenicRibbonColorTable.Colors.ScrollbarButtonPressedBorderColor;

						backColor = ScenicRibbonColorTable.Colors.ScrollbarButtonPressedGradientDark;
						backColor2 = ScenicRibbonColorTable.Colors.ScrollbarButtonPressedGradientLight;
						backGradientStyle = GradientStyle.GlassTop50;
					}
					else if ( this.IsMouseOver || this.IsStateButtonDown )
					{
						borderColor = ScenicRibbonColorTable.Colors.ScrollbarButtonHotTrackedBorderColor;

						backColor = ScenicRibbonColorTable.Colors.ScrollbarButtonHotTrackedGradientDark;
						backColor2 = ScenicRibbonColorTable.Colors.ScrollbarButtonHotTrackedGradientLight;
						backGradientStyle = GradientStyle.GlassTop50;
					}
					else
					{
						backColor = ScenicRibbonColorTable.Colors.ScrollBarTrackBackColor;
						backGradientStyle = GradientStyle.None;
					}


					if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor && 
						!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						appearanceData.BackColor = backColor;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					if ( ( requestedProps & AppearancePropFlags.BackColor2 ) == AppearancePropFlags.BackColor2 && 
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
					{
						appearanceData.BackColor2 = backColor2;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
					}

					if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) == AppearancePropFlags.BackGradientStyle &&
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
					{						
						appearanceData.BackGradientStyle = backGradientStyle;
						requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
					}

					if ( ( requestedProps & AppearancePropFlags.BorderColor ) == AppearancePropFlags.BorderColor && 
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
					{
						appearanceData.BorderColor = borderColor;
						requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
					}

					if ( ( requestedProps & AppearancePropFlags.ForeColor ) == AppearancePropFlags.ForeColor && 
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
					{
						appearanceData.ForeColor = foreColor;
						requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
					}
					
					break;
				}
				#endregion Scenic Ribbon Buttons

				#region Office2010 Button

				case UIElementButtonStyle.Office2010Button:
				{
					ButtonUIElementBase.ResolveOffice2010ButtonAppearance( ref appearanceData, ref requestedProps,
						this.Enabled, this.IsMouseDown, this.ButtonType != UIElementButtonType.Normal, this.IsStateButtonDown, this.IsMouseOver);
					break;
				}
				#endregion Office2010 Button

				#region Office2010 ScrollbarButton

				case UIElementButtonStyle.Office2010ScrollbarButton:
				{					
					Color backColor = Color.Transparent;
					Color backColor2 = Color.Transparent;
					Color foreColor = Office2010ColorTable.Colors.ScrollbarButtonForeColor;

					Color borderColor = Color.Transparent;
					GradientStyle backGradientStyle = GradientStyle.Default;

					if ( ! this.Enabled )
					{
						foreColor = Office2010ColorTable.Colors.ScrollbarButtonForeColorDisabled;
					}
					else if ( ( this.IsMouseDownAndOver ) || ( this.IsStateButtonDown && this.IsMouseOver ) )	
					{
						borderColor = Office2010ColorTable.Colors.ScrollbarButtonPressedBorderColor;

						backColor = Office2010ColorTable.Colors.ScrollbarButtonPressedGradientDark;
						backColor2 = Office2010ColorTable.Colors.ScrollbarButtonPressedGradientLight;
						backGradientStyle = GradientStyle.None;
					}
					else if ( this.IsMouseOver || this.IsStateButtonDown )
					{
						borderColor = Office2010ColorTable.Colors.ScrollbarButtonHotTrackedBorderColor;

						backColor = Office2010ColorTable.Colors.ScrollbarButtonHotTrackedGradientDark;
						backColor2 = Office2010ColorTable.Colors.ScrollbarButtonHotTrackedGradientLight;
						backGradientStyle = GradientStyle.Default;
					}
					else
					{
						backColor = Office2010ColorTable.Colors.ScrollBarTrackBackColor;
						backGradientStyle = GradientStyle.Default;
					}


					if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor && 
						!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						appearanceData.BackColor = backColor;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					if ( ( requestedProps & AppearancePropFlags.BackColor2 ) == AppearancePropFlags.BackColor2 && 
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
					{
						appearanceData.BackColor2 = backColor2;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
					}

					if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) == AppearancePropFlags.BackGradientStyle &&
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
					{						
						appearanceData.BackGradientStyle = backGradientStyle;
						requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
					}

					if ( ( requestedProps & AppearancePropFlags.BorderColor ) == AppearancePropFlags.BorderColor && 
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
					{
						appearanceData.BorderColor = borderColor;
						requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
					}

					if ( ( requestedProps & AppearancePropFlags.ForeColor ) == AppearancePropFlags.ForeColor && 
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
					{
						appearanceData.ForeColor = foreColor;
						requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
					}
					
					break;
				}
				#endregion Office2010 ScrollbarButton

				#region Office2013 Button

				case UIElementButtonStyle.Office2013Button:
				{
					ButtonUIElementBase.ResolveOffice2013ButtonAppearance( ref appearanceData, ref requestedProps,
						this.Enabled, this.IsMouseDown, this.ButtonType != UIElementButtonType.Normal, this.IsStateButtonDown, this.IsMouseOver );
					break;
				}
				#endregion //Office2013 Button

				#region Office2013 ScrollbarButton
				case UIElementButtonStyle.Office2013ScrollbarButton:
				{					
					Color backColor = Color.Transparent;
					Color foreColor = Office2013ColorTable.Colors.ScrollbarButtonForeColor;

					Color borderColor = Color.Transparent;
					GradientStyle backGradientStyle = GradientStyle.Default;

					if ( ! this.Enabled )
					{
						foreColor = Office2013ColorTable.Colors.ScrollbarButtonForeColorDisabled;
					}
					else if ( ( this.IsMouseDownAndOver ) || ( this.IsStateButtonDown && this.IsMouseOver ) )	
					{
						borderColor = Office2013ColorTable.Colors.ScrollbarButtonPressedBorderColor;

						// The scroll thumb uses the light pressed shade, while the other scrollbar
						// buttons use the dark shade.
						backColor = this is ScrollThumbUIElement ?
							Office2013ColorTable.Colors.ScrollbarButtonPressedGradientLight
							: Office2013ColorTable.Colors.ScrollbarButtonPressedGradientDark;
						backGradientStyle = GradientStyle.None;
					}
					else if ( this.IsMouseOver || this.IsStateButtonDown )
					{
						borderColor = Office2013ColorTable.Colors.ScrollbarButtonHotTrackedBorderColor;

						backColor = Office2013ColorTable.Colors.ScrollbarButtonHotTrackedGradientDark;
						backGradientStyle = GradientStyle.Default;
					}
					else
					{
						backColor = Office2013ColorTable.Colors.ScrollBarTrackBackColor;
						backGradientStyle = GradientStyle.Default;
					}


					if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor && 
						!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						appearanceData.BackColor = backColor;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) == AppearancePropFlags.BackGradientStyle &&
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
					{						
						appearanceData.BackGradientStyle = backGradientStyle;
						requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
					}

					if ( ( requestedProps & AppearancePropFlags.BorderColor ) == AppearancePropFlags.BorderColor && 
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
					{
						appearanceData.BorderColor = borderColor;
						requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
					}

					if ( ( requestedProps & AppearancePropFlags.ForeColor ) == AppearancePropFlags.ForeColor && 
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
					{
						appearanceData.ForeColor = foreColor;
						requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
					}

					break;
				}
				#endregion Office2013 ScrollbarButton

				#region Windows8

				case UIElementButtonStyle.Windows8Button:
				{
					UIElementButtonState state = this.ButtonState;
					// This passes ButtonState, which includes the derived Inactive bit and the
					// hot-tracking filter.
					ButtonUIElementBase.ResolveWindow8ButtonAppearanceUltimateDefaults(
						ref appearanceData, ref requestedProps, this.ButtonState );

					break;
				}

				#endregion // Windows8
			}

			// Initialize the defaults for whatever is still requested.
			// 
			if ( 0 != requestedProps )
				this.InitializeDefaultAppearance( ref appearanceData, ref requestedProps );
		}

		#endregion // InitAppearance

		#region ResolveWindow8ButtonAppearanceUltimateDefaults

		internal static void ResolveWindow8ButtonAppearanceUltimateDefaults( 
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIElementButtonState state,
			bool isDropDownButton = false, bool isDroppedDown = false )
		{
			// High contrast is read here but does not change any of the colors chosen below.
			bool isHighContrast = SystemInformation.HighContrast;
			Color backColor = Color.Empty, borderColor = Color.Empty, foreColor = Color.Empty;

			// Pressed means both MouseDown and MouseOver are set. A press dragged off the button
			// shows only as hot, if MouseOver is still set.
			bool isStatePressed = ( state & UIElementButtonState.MouseDownAndOver )
				== UIElementButtonState.MouseDownAndOver;
			bool isStateHot = ( state & UIElementButtonState.MouseOver ) == UIElementButtonState.MouseOver;

			// An open drop-down counts as pressed even when the mouse is elsewhere.
			isStatePressed = isStatePressed || ( isDropDownButton && isDroppedDown );

			// ShouldResolve decides for each property whether it still needs a value.
			if ( AppearanceBase.ShouldResolve( AppearancePropFlags.BackColor, ref appearance, ref requestedProps, true ) )
			{
				backColor = isStatePressed ? Windows8ButtonColors.ButtonFacePressed 
					: isStateHot ? Windows8ButtonColors.ButtonFaceHot
					: isDropDownButton ? Color.Transparent : Windows8ButtonColors.ButtonFace; 
			}

			if ( AppearanceBase.ShouldResolve( AppearancePropFlags.BorderColor, ref appearance, ref requestedProps, true ) )
			{
				borderColor = isStatePressed ? Windows8ButtonColors.ButtonBorderPressed 
					: isStateHot ? Windows8ButtonColors.ButtonBorderHot
					: isDropDownButton ? Color.Transparent : Windows8ButtonColors.ButtonBorder;
			}

			if ( AppearanceBase.ShouldResolve( AppearancePropFlags.ForeColor, ref appearance, ref requestedProps, true ) )
				foreColor = isStatePressed ? Windows8ButtonColors.ButtonForeColorPressed 
					: isStateHot ? Windows8ButtonColors.ButtonForeColorHot
					: isDropDownButton ? Windows8ButtonColors.ButtonForeColorInactive : Windows8ButtonColors.ButtonForeColor;
				
			// Empty colors mark properties that were not resolved, so those properties are left
			// untouched.
			if ( ! backColor.IsEmpty )
				appearance.BackColor = backColor;
			if ( ! borderColor.IsEmpty )
				appearance.BorderColor = borderColor;
			if ( ! foreColor.IsEmpty )
				appearance.ForeColor = foreColor;
			return;
		}

		#endregion // ResolveWindow8ButtonAppearanceUltimateDefaults

		#region Custom Control Appearance Methods

		/// <summary>
		/// Resolves the custom control appearance
		/// </summary>
		/// <param name="appData"></param>
		/// <param name="flags"></param>
		protected virtual void InitControlAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			// With no Appearance assigned, nothing is merged and the flags pass through unchanged.
			if ( null != this.appearance )			
				this.appearance.MergeData( ref appData, ref flags );
		}

		/// <summary>
		/// Initializes the default appearance values for the properties that are still requested.
		/// </summary>
		/// <param name="appearanceData"></param>
		/// <param name="requestedProps"></param>
		protected virtual void InitializeDefaultAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
		{
			UIElementButtonStyle buttonStyle = this.ButtonStyle;

			switch ( buttonStyle )
			{
				case UIElementButtonStyle.Office2003ToolbarButton:
				{
					if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor && 
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						appearanceData.BackColor = Office2003Colors.ToolbarGradientLight;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) == AppearancePropFlags.BackGradientStyle &&
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
					{
						appearanceData.BackGradientStyle = GradientStyle.Vertical;
						requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
					}

					if ( ( requestedProps & AppearancePropFlags.BackColor2 ) == AppearancePropFlags.BackColor2 && 
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
					{
						appearanceData.BackColor2 = Office2003Colors.ToolbarGradientDark;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
					}
					break;
				}

				case UIElementButtonStyle.VisualStudio2005Button:
				{
					if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor && 
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						appearanceData.BackColor = VisualStudio2005ColorTable.Colors.ToolbarGradientLight;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					if ( ( requestedProps & AppearancePropFlags.BackColor2 ) == AppearancePropFlags.BackColor2 && 
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
					{
						appearanceData.BackColor2 = VisualStudio2005ColorTable.Colors.ToolbarGradientDark;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
					}

					if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) == AppearancePropFlags.BackGradientStyle &&
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
					{
						appearanceData.BackGradientStyle = GradientStyle.Vertical;
						requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
					}
					break;
				}

				case UIElementButtonStyle.Office2007RibbonButton:
				{
					if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor && 
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						appearanceData.BackColor = Office2007ColorTable.Colors.ToolbarGradientLight;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) == AppearancePropFlags.BackGradientStyle &&
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
					{
						appearanceData.BackGradientStyle = GradientStyle.Vertical;
						requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
					}

					if ( ( requestedProps & AppearancePropFlags.BackColor2 ) == AppearancePropFlags.BackColor2 && 
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
					{
						appearanceData.BackColor2 = Office2007ColorTable.Colors.ToolbarGradientDark;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
					}
					break;
				}

				case UIElementButtonStyle.Office2007ScrollbarButton:
				{
					if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor && 
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						appearanceData.BackColor = Office2007ColorTable.Colors.ScrollBarTrackHorizontalBackColor;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) == AppearancePropFlags.BackGradientStyle &&
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
					{
						if ( Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black )
							appearanceData.BackGradientStyle = GradientStyle.GlassBottom20;
						else
							appearanceData.BackGradientStyle = GradientStyle.None;

						requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
					}

					if ( ( requestedProps & AppearancePropFlags.BackColor2 ) == AppearancePropFlags.BackColor2 && 
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
					{
						appearanceData.BackColor2 = Office2007ColorTable.Colors.ScrollBarTrackHorizontalBackColor2;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
					}
					break;
				}

				case UIElementButtonStyle.ScenicRibbonScrollbarButton:
				{
					if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor && 
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						appearanceData.BackColor = ScenicRibbonColorTable.Colors.ScrollBarTrackBackColor;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) == AppearancePropFlags.BackGradientStyle &&
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
					{
						appearanceData.BackGradientStyle = GradientStyle.None;
						requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
					}
					break;
				}

				case UIElementButtonStyle.Office2010Button:
				{
					if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor && 
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						appearanceData.BackColor = Office2010ColorTable.Colors.ButtonBackColor;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) == AppearancePropFlags.BackGradientStyle &&
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
					{
						appearanceData.BackGradientStyle = GradientStyle.VerticalBump;
						requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
					}

					if ( ( requestedProps & AppearancePropFlags.BackColor2 ) == AppearancePropFlags.BackColor2 && 
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
					{
						appearanceData.BackColor2 = Office2010ColorTable.Colors.ToolbarGradientDark;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
					}
					break;
				}

				case UIElementButtonStyle.Office2010ScrollbarButton:
				{
					if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor && 
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						appearanceData.BackColor = Office2010ColorTable.Colors.ScrollBarTrackBackColor;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) == AppearancePropFlags.BackGradientStyle &&
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
					{
						appearanceData.BackGradientStyle = GradientStyle.None;
						requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
					}
					break;
				}

				case UIElementButtonStyle.Office2013Button:
				{
					if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor && 
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						appearanceData.BackColor = Office2013ColorTable.Colors.ButtonBackColor;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) == AppearancePropFlags.BackGradientStyle &&
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
					{
						appearanceData.BackGradientStyle = GradientStyle.VerticalBump;
						requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
					}

					if ( ( requestedProps & AppearancePropFlags.BackColor2 ) == AppearancePropFlags.BackColor2 && 
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
					{
						appearanceData.BackColor2 = Office2013ColorTable.Colors.ToolbarGradientDark;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
					}
					break;
				}

				case UIElementButtonStyle.Office2013ScrollbarButton:
				{
					if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor && 
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						appearanceData.BackColor = Office2013ColorTable.Colors.ScrollBarTrackBackColor;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) == AppearancePropFlags.BackGradientStyle &&
						! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
					{
						appearanceData.BackGradientStyle = GradientStyle.None;
						requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
					}
					break;
				}
			}

			// These run for every style after the switch, so BackColor and ForeColor are always
			// filled if they are still requested.
			if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor && 
				! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearanceData.BackColor = this.DefaultBackColor;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) == AppearancePropFlags.ForeColor && 
				! appearanceData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appearanceData.ForeColor = this.DefaultForeColor;
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}
		}

		/// <summary>
		/// Gets the back color used when no other back color has been resolved.
		/// </summary>
		protected virtual Color DefaultBackColor
		{
			get { return SystemColors.Control; }
		}

		/// <summary>
		/// Gets the fore color used when no other fore color has been resolved.
		/// </summary>
		protected virtual Color DefaultForeColor
		{
			get { return SystemColors.ControlText; }
		}

		#endregion // Custom Control Appearance Methods

		#region Static Custom Control Appearance Methods

		#region ResolveWindowsXPCommandButtonAppearance

		/// <summary>
		/// Resolves the appearance for WindowsXPCommandButton button style
		/// </summary>
		/// <param name="appearanceData"></param>
		/// <param name="requestedProps"></param>
		/// <param name="buttonState"></param>
		public static void ResolveWindowsXPCommandButtonAppearance( ref AppearanceData appearanceData,
			ref AppearancePropFlags requestedProps, UIElementButtonState buttonState )
		{
			bool isMouseDown = ( buttonState & UIElementButtonState.MouseDown ) != 0;
			bool isMouseOver = ( buttonState & UIElementButtonState.MouseOver ) != 0;
			bool isStateButtonDown = ( buttonState & UIElementButtonState.StateButtonDown ) != 0;

			if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor && 
				! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				// Idle buttons shade from light-light to control colour. Pressed or toggled-down
				// buttons reverse the gradient, which makes them look sunken.
				if ( ! isMouseDown && ! isStateButtonDown )
					appearanceData.BackColor = SystemColors.ControlLightLight;
				else
					appearanceData.BackColor = SystemColors.Control;

				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			if ( ( requestedProps & AppearancePropFlags.BackColor2 ) == AppearancePropFlags.BackColor2 && 
				! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
			{
				if ( ! isMouseDown && ! isStateButtonDown )
					appearanceData.BackColor2 = SystemColors.Control;
				else
					appearanceData.BackColor2 = SystemColors.ControlLightLight;

				requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
			}

			if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) == AppearancePropFlags.BackGradientStyle &&
				! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
			{
				appearanceData.BackGradientStyle = GradientStyle.Vertical;
				requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
			}

			if ( ( requestedProps & AppearancePropFlags.BorderColor3DBase ) == AppearancePropFlags.BorderColor3DBase && 
				! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) )
			{
				// The 3D border base follows the gradient's second colour when a gradient is used,
				// and the back color otherwise. BackColor and BackColor2 are therefore resolved
				// before this point.
				if ( appearanceData.BackGradientStyle != GradientStyle.None && appearanceData.BackGradientStyle != GradientStyle.Default )
					appearanceData.BorderColor3DBase = appearanceData.BackColor2;
				else
					appearanceData.BorderColor3DBase = appearanceData.BackColor;

				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor3DBase;
			}

			// The hover border is forced, even when the border color is already set or was not
			// requested. Without themes a fixed orange value is used.
			if ( isMouseOver )
			{
				appearanceData.BorderColor = XPThemes.IsThemeActive ? XPThemes.Button.ButtonAccentColor : Color.FromArgb( 248, 178, 48 );
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
			}
		}

		#endregion // ResolveWindowsXPCommandButtonAppearance

		#region ResolveOffice2007RibbonButtonAppearance

		/// <summary>
		/// Resolves the appearance for office2007ribbon button style
		/// </summary>
		/// <param name="appearanceData"></param>
		/// <param name="requestedProps"></param>
		/// <param name="enabled"></param>
		/// <param name="isMouseDown"></param>
		/// <param name="isStateButton"></param>
		/// <param name="isStateButtonDown"></param>
		/// <param name="isMouseOver"></param>
		public static void ResolveOffice2007RibbonButtonAppearance( ref AppearanceData appearanceData, 
			ref AppearancePropFlags requestedProps, bool enabled, bool isMouseDown, bool isStateButton, bool isStateButtonDown, bool isMouseOver)
		{
			//  Return the glassTop50Bright in most cases to allow the
			//  custom colors to correctly flow into the selectionbackcolor
			ButtonUIElementBase.ResolveOffice2007RibbonButtonAppearance( ref appearanceData, ref requestedProps,
				enabled, isMouseDown, isStateButton, isStateButtonDown,isMouseOver, GradientStyle.GlassTop50Bright);
		}

		/// <summary>
		/// Resolves the appearance for office2007ribbon button style
		/// </summary>
		/// <param name="appearanceData"></param>
		/// <param name="requestedProps"></param>
		/// <param name="enabled"></param>
		/// <param name="isMouseDown"></param>
		/// <param name="isStateButton"></param>
		/// <param name="isStateButtonDown"></param>
		/// <param name="isMouseOver"></param>
		/// <param name="activeGradientStyle"></param>
		public static void ResolveOffice2007RibbonButtonAppearance( ref AppearanceData appearanceData, 
			ref AppearancePropFlags requestedProps, bool enabled, bool isMouseDown, bool isStateButton, bool isStateButtonDown, bool isMouseOver, 
			GradientStyle activeGradientStyle )
		{
			Color backColor = Office2007ColorTable.Colors.ButtonBackColor;
			Color backColor2 = Color.Empty;
			Color foreColor = Office2007ColorTable.Colors.ButtonForeColor;

			Color borderColor = Color.Transparent;
			Color borderColor2 = Color.Transparent;
			Color borderColor3DBase = Color.Transparent;

			GradientStyle backGradientStyle = GradientStyle.Default;

			// A non-short-circuit & is used on two bools, which gives the same result as &&.
			bool isPressedMouseOver = isMouseDown & isMouseOver;
			// The branches are checked in priority order: disabled, then pressed while over, then
			// toggled down, then hover.
			if ( ! enabled )
			{
				foreColor = Office2007ColorTable.Colors.ButtonForeColorDisabled;
			}
			else if ( isPressedMouseOver )
			{
				foreColor = Office2007ColorTable.Colors.ButtonForeColorHighlight;
				backColor = Office2007ColorTable.Colors.ButtonPressedGradientDark;
				backColor2 = Office2007ColorTable.Colors.ButtonPressedGradientLight;
				backGradientStyle = activeGradientStyle;

				borderColor = Office2007ColorTable.Colors.ButtonPressedBorderGradientDark;
				borderColor2 = Office2007ColorTable.Colors.ButtonPressedBorderGradientLight;
				borderColor3DBase = Office2007ColorTable.Colors.ButtonPressedBorderInner;
			}
			else if ( isStateButton && isStateButtonDown )
			{
				if ( isMouseOver )
				{
					foreColor = Office2007ColorTable.Colors.ButtonForeColorHighlight;
					backColor = Office2007ColorTable.Colors.ButtonHighlightCheckedGradientDark;
					backColor2 = Office2007ColorTable.Colors.ButtonHighlightCheckedGradientLight;
					backGradientStyle = activeGradientStyle;

					borderColor = Office2007ColorTable.Colors.ButtonHighlightCheckedBorderGradientDark;
					borderColor2 = Office2007ColorTable.Colors.ButtonHighlightCheckedBorderGradientLight;
					borderColor3DBase = Office2007ColorTable.Colors.ButtonHighlightCheckedBorderInner;
				}
				else
				{
					foreColor = Office2007ColorTable.Colors.ButtonForeColorHighlight;
					backColor = Office2007ColorTable.Colors.ButtonCheckedGradientDark;
					backColor2 = Office2007ColorTable.Colors.ButtonCheckedGradientLight;
					backGradientStyle = activeGradientStyle;

					borderColor = Office2007ColorTable.Colors.ButtonCheckedBorderGradientDark;
					// The checked state uses the dark border shade for both border colors.
					borderColor2 = Office2007ColorTable.Colors.ButtonCheckedBorderGradientDark;
					borderColor3DBase = Office2007ColorTable.Colors.ButtonCheckedBorderInner;
				}
			}
			else if ( isMouseOver || ( isStateButton && isStateButtonDown ) )
			{
				// If the button is in the down state but the mouse is now
				// over it then use the colors associated with the 'down' 
				// state and then the mouse over the button knows to keep it 
				// down.

				Color activeAreaBackColor = Office2007ColorTable.Colors.ButtonHighlightGradientDark;;
				Color activeAreaBackColor2 = Office2007ColorTable.Colors.ButtonHighlightGradientLight;;
				Color activeAreaBorderColor = Office2007ColorTable.Colors.ButtonHighlightBorderGradientDark;
				Color activeAreaBorderColor2 =  Office2007ColorTable.Colors.ButtonHighlightBorderGradientLight;
				Color activeBorderColor3DBase = Office2007ColorTable.Colors.ButtonHighlightBorderInner;
				if ( ( isStateButton == true && isStateButtonDown == true ) || isMouseDown )
				{
					activeAreaBackColor = Office2007ColorTable.Colors.ButtonHighlightCheckedGradientDark;
					activeAreaBackColor2 = Office2007ColorTable.Colors.ButtonHighlightCheckedGradientLight;
					activeAreaBorderColor = Office2007ColorTable.Colors.ButtonHighlightCheckedBorderGradientDark;
					activeAreaBorderColor2 =  Office2007ColorTable.Colors.ButtonHighlightCheckedBorderGradientLight;
					activeBorderColor3DBase = Office2007ColorTable.Colors.ButtonHighlightCheckedBorderInner;
				}

				foreColor = Office2007ColorTable.Colors.ButtonForeColorHighlight;
				
				// Use the variable colors and styles
				//
				backColor = activeAreaBackColor;
				backColor2 = activeAreaBackColor2;
				backGradientStyle = activeGradientStyle;
				borderColor = activeAreaBorderColor;
				borderColor2 = activeAreaBorderColor2;
				borderColor3DBase = activeBorderColor3DBase;
			}

			if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor && 
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearanceData.BackColor = backColor;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			if ( ( requestedProps & AppearancePropFlags.BackColor2 ) == AppearancePropFlags.BackColor2 && 
				! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
			{
				appearanceData.BackColor2 = backColor2;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
			}

			if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) == AppearancePropFlags.BackGradientStyle &&
				! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
			{
				appearanceData.BackGradientStyle = backGradientStyle;
				requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
			}

			// Use the colors so users can customize them.
			// 

			if ( ( requestedProps & AppearancePropFlags.BorderColor ) == AppearancePropFlags.BorderColor && 
				! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				appearanceData.BorderColor = borderColor;
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
			}

			if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) == AppearancePropFlags.BorderColor2 && 
				! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) )
			{
				appearanceData.BorderColor2 = borderColor2;
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor2;
			}

			if ( ( requestedProps & AppearancePropFlags.BorderColor3DBase ) == AppearancePropFlags.BorderColor3DBase && 
				! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) )
			{
				appearanceData.BorderColor3DBase = borderColor3DBase;
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor3DBase;
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) == AppearancePropFlags.ForeColor && 
				! appearanceData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appearanceData.ForeColor = foreColor;
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}
		}
		#endregion ResolveOffice2007RibbonButtonAppearance

		#region ResolveScenicRibbonButtonAppearance

		/// <summary>
		/// Resolves the appearance for office2007ribbon button style
		/// </summary>
		/// <param name="appearanceData"></param>
		/// <param name="requestedProps"></param>
		/// <param name="enabled"></param>
		/// <param name="isMouseDown"></param>
		/// <param name="isStateButton"></param>
		/// <param name="isStateButtonDown"></param>
		/// <param name="isMouseOver"></param>
		public static void ResolveScenicRibbonButtonAppearance( ref AppearanceData appearanceData, 
			ref AppearancePropFlags requestedProps, bool enabled, bool isMouseDown, bool isStateButton, bool isStateButtonDown, bool isMouseOver)
		{
			//  Return the glassTop50Bright in most cases to allow the
			//  custom colors to correctly flow into the selectionbackcolor
			ButtonUIElementBase.ResolveScenicRibbonButtonAppearance( ref appearanceData, ref requestedProps,
				enabled, isMouseDown, isStateButton, isStateButtonDown,isMouseOver, GradientStyle.GlassTop50Bright);
		}

		/// <summary>
		/// Resolves the appearance for office2007ribbon button style
		/// </summary>
		/// <param name="appearanceData"></param>
		/// <param name="requestedProps"></param>
		/// <param name="enabled"></param>
		/// <param name="isMouseDown"></param>
		/// <param name="isStateButton"></param>
		/// <param name="isStateButtonDown"></param>
		/// <param name="isMouseOver"></param>
		/// <param name="activeGradientStyle"></param>
		public static void ResolveScenicRibbonButtonAppearance( ref AppearanceData appearanceData, 
			ref AppearancePropFlags requestedProps, bool enabled, bool isMouseDown, bool isStateButton, bool isStateButtonDown, bool isMouseOver, 
			GradientStyle activeGradientStyle )
		{
			Color backColor = ScenicRibbonColorTable.Colors.ButtonBackColor;
			Color backColor2 = Color.Empty;
			Color foreColor = ScenicRibbonColorTable.Colors.ToolForecolor;

			Color borderColor = Color.Transparent;
			GradientStyle backGradientStyle = GradientStyle.Default;

			bool isPressedMouseOver = isMouseDown & isMouseOver;
			if ( ! enabled )
			{
				foreColor = ScenicRibbonColorTable.Colors.ButtonForeColorDisabled;
			}
			else if ( isPressedMouseOver )
			{
				backColor = ScenicRibbonColorTable.Colors.ButtonPressedGradientDark;
				backColor2 = ScenicRibbonColorTable.Colors.ButtonPressedGradientLight;
				backGradientStyle = activeGradientStyle;
				borderColor = ScenicRibbonColorTable.Colors.ButtonPressedBorderColor;
			}
			else if ( isStateButton && isStateButtonDown )
			{
				if ( isMouseOver )
				{
					backColor = ScenicRibbonColorTable.Colors.ButtonHighlightCheckedGradientDark;
					backColor2 = ScenicRibbonColorTable.Colors.ButtonHighlightCheckedGradientLight;
					backGradientStyle = activeGradientStyle;
					borderColor = ScenicRibbonColorTable.Colors.ButtonHighlightCheckedBorderColor;
				}
				else
				{
					backColor = ScenicRibbonColorTable.Colors.ButtonCheckedGradientDark;
					backColor2 = ScenicRibbonColorTable.Colors.ButtonCheckedGradientLight;
					backGradientStyle = activeGradientStyle;
					borderColor = ScenicRibbonColorTable.Colors.ButtonCheckedBorderColor;
				}
			}
			else if ( isMouseOver || ( isStateButton && isStateButtonDown ) )
			{
				// If the button is in the down state but the mouse is now
				// over it then use the colors associated with the 'down' 
				// state and then the mouse over the button knows to keep it 
				// down.

				Color activeAreaBackColor = ScenicRibbonColorTable.Colors.ButtonHighlightGradientDark;
				Color activeAreaBackColor2 = ScenicRibbonColorTable.Colors.ButtonHighlightGradientLight;
				Color activeBorderColor = ScenicRibbonColorTable.Colors.ButtonHighlightBorderColor;
				if ( ( isStateButton && isStateButtonDown ) || isMouseDown )
				{
					activeAreaBackColor = ScenicRibbonColorTable.Colors.ButtonHighlightCheckedGradientDark;
					activeAreaBackColor2 = ScenicRibbonColorTable.Colors.ButtonHighlightCheckedGradientLight;
					activeBorderColor = ScenicRibbonColorTable.Colors.ButtonHighlightCheckedBorderColor;
				}
				
				// Use the variable colors and styles
				//
				backColor = activeAreaBackColor;
				backColor2 = activeAreaBackColor2;
				backGradientStyle = activeGradientStyle;
				borderColor = activeBorderColor;
			}

			if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor && 
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearanceData.BackColor = backColor;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			if ( ( requestedProps & AppearancePropFlags.BackColor2 ) == AppearancePropFlags.BackColor2 && 
				! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
			{
				appearanceData.BackColor2 = backColor2;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
			}

			if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) == AppearancePropFlags.BackGradientStyle &&
				! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
			{
				appearanceData.BackGradientStyle = backGradientStyle;
				requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
			}

			// Use the colors so users can customize them.
			// 
			if ( ( requestedProps & AppearancePropFlags.BorderColor ) == AppearancePropFlags.BorderColor && 
				! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				appearanceData.BorderColor = borderColor;
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) == AppearancePropFlags.ForeColor && 
				! appearanceData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appearanceData.ForeColor = foreColor;
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}
		}
		#endregion ResolveScenicRibbonButtonAppearance

		#region ResolveOffice2010ButtonAppearance

		/// <summary>
		/// Resolves the appearance for office2010 button style
		/// </summary>
		/// <param name="appearanceData"></param>
		/// <param name="requestedProps"></param>
		/// <param name="enabled"></param>
		/// <param name="isMouseDown"></param>
		/// <param name="isStateButton"></param>
		/// <param name="isStateButtonDown"></param>
		/// <param name="isMouseOver"></param>
		public static void ResolveOffice2010ButtonAppearance( ref AppearanceData appearanceData, 
			ref AppearancePropFlags requestedProps, bool enabled, bool isMouseDown, bool isStateButton, bool isStateButtonDown, bool isMouseOver )
		{
			ResolveOffice2010ButtonAppearance( ref appearanceData, ref requestedProps, enabled, isMouseDown, isStateButton, isStateButtonDown, isMouseOver, GradientStyle.GlassBottom20 );
		}
		
		/// <summary>
		/// Resolves the appearance for office2010 button style
		/// </summary>
		/// <param name="appearanceData"></param>
		/// <param name="requestedProps"></param>
		/// <param name="enabled"></param>
		/// <param name="isMouseDown"></param>
		/// <param name="isStateButton"></param>
		/// <param name="isStateButtonDown"></param>
		/// <param name="isMouseOver"></param>
		/// <param name="activeGradientStyle"></param>
		public static void ResolveOffice2010ButtonAppearance( ref AppearanceData appearanceData, 
			ref AppearancePropFlags requestedProps, bool enabled, bool isMouseDown, bool isStateButton, bool isStateButtonDown, bool isMouseOver,
			GradientStyle activeGradientStyle )
		{
			Color backColor = Office2010ColorTable.Colors.ButtonBackColor;
			Color backColor2 = Color.Transparent;
			Color foreColor = Office2010ColorTable.Colors.ToolForecolor;

			Color borderColor = Color.Transparent;
			Color borderColor2 = Color.Transparent;
			GradientStyle backGradientStyle = GradientStyle.Default;

			bool isPressedMouseOver = isMouseDown & isMouseOver;
			if ( ! enabled )
			{
				foreColor = Office2010ColorTable.Colors.ButtonForeColorDisabled;
			}
			else if ( isPressedMouseOver )
			{
				// The pressed look uses a fixed diagonal gradient and ignores activeGradientStyle.
				backColor = Office2010ColorTable.Colors.ButtonPressedGradientLight;
				backColor2 = Office2010ColorTable.Colors.ButtonPressedGradientDark;
				backGradientStyle = GradientStyle.BackwardDiagonal;

				borderColor = Office2010ColorTable.Colors.ButtonPressedBorderColor;
				borderColor2 = Office2010ColorTable.Colors.ButtonPressedBorderInner;
			}
			else if ( isStateButton && isStateButtonDown )
			{
				if ( isMouseOver )
				{
					backColor = Office2010ColorTable.Colors.ButtonHighlightCheckedGradientDark;
					backColor2 = Office2010ColorTable.Colors.ButtonHighlightCheckedGradientLight;
					backGradientStyle = activeGradientStyle;

					borderColor = Office2010ColorTable.Colors.ButtonHighlightCheckedBorderColor;
					borderColor2 = Office2010ColorTable.Colors.ButtonHighlightCheckedBorderInner;
				}
				else
				{
					backColor = Office2010ColorTable.Colors.ButtonCheckedGradientDark;
					backColor2 = Office2010ColorTable.Colors.ButtonCheckedGradientLight;
					backGradientStyle = activeGradientStyle;

					borderColor = Office2010ColorTable.Colors.ButtonCheckedBorderColor;
				}
			}
			else if ( isMouseOver || ( isStateButton && isStateButtonDown ) )
			{
				// If the button is in the down state but the mouse is now
				// over it then use the colors associated with the 'down' 
				// state and then the mouse over the button knows to keep it 
				// down.

				Color activeAreaBackColor = Office2010ColorTable.Colors.ButtonHighlightGradientDark;;
				Color activeAreaBackColor2 = Office2010ColorTable.Colors.ButtonHighlightGradientLight;;
				Color activeAreaBorderColor = Office2010ColorTable.Colors.ButtonHighlightBorderColor;
				Color activeAreaBorderColor2 =  Office2010ColorTable.Colors.ButtonHighlightBorderInner;
				if ( ( isStateButton == true && isStateButtonDown == true ) || isMouseDown )
				{
					activeAreaBackColor = Office2010ColorTable.Colors.ButtonHighlightCheckedGradientDark;
					activeAreaBackColor2 = Office2010ColorTable.Colors.ButtonHighlightCheckedGradientLight;
					activeAreaBorderColor = Office2010ColorTable.Colors.ButtonHighlightCheckedBorderColor;
					activeAreaBorderColor2 =  Office2010ColorTable.Colors.ButtonHighlightCheckedBorderInner;
				}
				
				// Use the variable colors and styles
				//
				backColor = activeAreaBackColor;
				backColor2 = activeAreaBackColor2;
				backGradientStyle = activeGradientStyle;
				borderColor = activeAreaBorderColor;
				borderColor2 = activeAreaBorderColor2;
			}

			if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor && 
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				// The two back colors are applied crosswise: BackColor gets backColor2 and
				// BackColor2 gets backColor. When idle, this means BackColor is transparent and
				// BackColor2 is the button color.
				appearanceData.BackColor = backColor2;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			if ( ( requestedProps & AppearancePropFlags.BackColor2 ) == AppearancePropFlags.BackColor2 && 
				! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
			{
				appearanceData.BackColor2 = backColor;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
			}

			if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) == AppearancePropFlags.BackGradientStyle &&
				! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
			{
				appearanceData.BackGradientStyle = backGradientStyle;
				requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
			}

			if ( ( requestedProps & AppearancePropFlags.BorderColor ) == AppearancePropFlags.BorderColor && 
				! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				appearanceData.BorderColor = borderColor;
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
			}

			if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) == AppearancePropFlags.BorderColor2 && 
				! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) )
			{
				appearanceData.BorderColor2 = borderColor2;
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor2;
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) == AppearancePropFlags.ForeColor && 
				! appearanceData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appearanceData.ForeColor = foreColor;
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}
		}

		#endregion // ResolveOffice2010ButtonAppearance

		#region ResolveOffice2013ButtonAppearance

		/// <summary>
		/// Resolves the appearance for office2013 button style
		/// </summary>
		/// <param name="appearanceData"></param>
		/// <param name="requestedProps"></param>
		/// <param name="enabled"></param>
		/// <param name="isMouseDown"></param>
		/// <param name="isStateButton"></param>
		/// <param name="isStateButtonDown"></param>
		/// <param name="isMouseOver"></param>
		public static void ResolveOffice2013ButtonAppearance( ref AppearanceData appearanceData, 
			ref AppearancePropFlags requestedProps, bool enabled, bool isMouseDown, bool isStateButton, bool isStateButtonDown, bool isMouseOver )
		{
			ResolveOffice2013ButtonAppearance( ref appearanceData, ref requestedProps, enabled, isMouseDown, isStateButton, isStateButtonDown, isMouseOver, GradientStyle.GlassBottom20 );
		}
		
		/// <summary>
		/// Resolves the appearance for office2013 button style
		/// </summary>
		/// <param name="appearanceData"></param>
		/// <param name="requestedProps"></param>
		/// <param name="enabled"></param>
		/// <param name="isMouseDown"></param>
		/// <param name="isStateButton"></param>
		/// <param name="isStateButtonDown"></param>
		/// <param name="isMouseOver"></param>
		/// <param name="activeGradientStyle"></param>
		public static void ResolveOffice2013ButtonAppearance( ref AppearanceData appearanceData, 
			ref AppearancePropFlags requestedProps, bool enabled, bool isMouseDown, bool isStateButton, bool isStateButtonDown, bool isMouseOver,
			GradientStyle activeGradientStyle )
		{
			Color backColor = Office2013ColorTable.Colors.ButtonBackColor;
			Color backColor2 = Color.Transparent;
			Color foreColor = Office2013ColorTable.Colors.ToolForecolor;

			Color borderColor = Color.Transparent;
			Color borderColor2 = Color.Transparent;
			GradientStyle backGradientStyle = GradientStyle.Default;

			bool isPressedMouseOver = isMouseDown & isMouseOver;
			if ( ! enabled )
			{
				foreColor = Office2013ColorTable.Colors.ButtonForeColorDisabled;
			}
			else if ( isPressedMouseOver )
			{
				backColor = Office2013ColorTable.Colors.ButtonPressedGradientLight;
				backColor2 = Office2013ColorTable.Colors.ButtonPressedGradientDark;
				backGradientStyle = GradientStyle.BackwardDiagonal;

				borderColor = Office2013ColorTable.Colors.ButtonPressedBorderColor;
				borderColor2 = Office2013ColorTable.Colors.ButtonPressedBorderInner;
			}
			else if ( isStateButton && isStateButtonDown )
			{
				if ( isMouseOver )
				{
					backColor = Office2013ColorTable.Colors.ButtonHighlightCheckedGradientDark;
					backColor2 = Office2013ColorTable.Colors.ButtonHighlightCheckedGradientLight;
					backGradientStyle = activeGradientStyle;

					borderColor = Office2013ColorTable.Colors.ButtonHighlightCheckedBorderColor;
					borderColor2 = Office2013ColorTable.Colors.ButtonHighlightCheckedBorderInner;
				}
				else
				{
					backColor = Office2013ColorTable.Colors.ButtonCheckedGradientDark;
					backColor2 = Office2013ColorTable.Colors.ButtonCheckedGradientLight;
					backGradientStyle = activeGradientStyle;

					borderColor = Office2013ColorTable.Colors.ButtonCheckedBorderColor;
				}
			}
			else if ( isMouseOver || ( isStateButton && isStateButtonDown ) )
			{
				// If the button is in the down state but the mouse is now
				// over it then use the colors associated with the 'down' 
				// state and then the mouse over the button knows to keep it 
				// down.

				Color activeAreaBackColor = Office2013ColorTable.Colors.ButtonHighlightGradientDark;;
				Color activeAreaBackColor2 = Office2013ColorTable.Colors.ButtonHighlightGradientLight;;
				Color activeAreaBorderColor = Office2013ColorTable.Colors.ButtonHighlightBorderColor;
				Color activeAreaBorderColor2 =  Office2013ColorTable.Colors.ButtonHighlightBorderInner;
				if ( ( isStateButton == true && isStateButtonDown == true ) || isMouseDown )
				{
					activeAreaBackColor = Office2013ColorTable.Colors.ButtonHighlightCheckedGradientDark;
					activeAreaBackColor2 = Office2013ColorTable.Colors.ButtonHighlightCheckedGradientLight;
					activeAreaBorderColor = Office2013ColorTable.Colors.ButtonHighlightCheckedBorderColor;
					activeAreaBorderColor2 =  Office2013ColorTable.Colors.ButtonHighlightCheckedBorderInner;
				}
				
				// Use the variable colors and styles
				//
				backColor = activeAreaBackColor;
				backColor2 = activeAreaBackColor2;
				backGradientStyle = activeGradientStyle;
				borderColor = activeAreaBorderColor;
				borderColor2 = activeAreaBorderColor2;
			}

			if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor && 
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				// BackColor and BackColor2 are crossed here in the same way as in the Office 2010
				// resolver.
				appearanceData.BackColor = backColor2;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			if ( ( requestedProps & AppearancePropFlags.BackColor2 ) == AppearancePropFlags.BackColor2 && 
				! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
			{
				appearanceData.BackColor2 = backColor;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
			}

			if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) == AppearancePropFlags.BackGradientStyle &&
				! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
			{
				appearanceData.BackGradientStyle = backGradientStyle;
				requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
			}

			if ( ( requestedProps & AppearancePropFlags.BorderColor ) == AppearancePropFlags.BorderColor && 
				! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				appearanceData.BorderColor = borderColor;
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
			}

			if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) == AppearancePropFlags.BorderColor2 && 
				! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) )
			{
				appearanceData.BorderColor2 = borderColor2;
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor2;
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) == AppearancePropFlags.ForeColor && 
				! appearanceData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appearanceData.ForeColor = foreColor;
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}
		}

		#endregion // ResolveOffice2013ButtonAppearance

		#region ResolveWindowsVistaButtonAppearance

		/// <summary>
		/// Resolves WindowsVistaToolbar button style
		/// </summary>
		/// <param name="appearanceData"></param>
		/// <param name="requestedProps"></param>
		/// <param name="enabled"></param>
		/// <param name="isMouseDown"></param>
		/// <param name="isStateButton"></param>
		/// <param name="isStateButtonDown"></param>
		/// <param name="isMouseOver"></param>
		public static void ResolveWindowsVistaButtonAppearance( ref AppearanceData appearanceData,
			ref AppearancePropFlags requestedProps, bool enabled, bool isMouseDown, bool isStateButton, bool isStateButtonDown, bool isMouseOver )
		{
			WindowsVistaColorTable colorTable = WindowsVistaColorTable.Colors;
			// A disabled button resolves only the disabled back and fore colors and returns. Its
			// normal colors come from the later defaults.
			if ( ! enabled )
			{
				if ( ( requestedProps & AppearancePropFlags.BackColorDisabled ) == AppearancePropFlags.BackColorDisabled &&
					! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
				{
					appearanceData.BackColorDisabled = colorTable.ButtonDisabledBackColor;
					requestedProps = requestedProps & ~AppearancePropFlags.BackColorDisabled;
				}

				if ( ( requestedProps & AppearancePropFlags.ForeColorDisabled ) == AppearancePropFlags.ForeColorDisabled &&
					! appearanceData.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled ) )
				{
					appearanceData.ForeColorDisabled = colorTable.ButtonForeColorDisabled;
					requestedProps = requestedProps & ~AppearancePropFlags.ForeColorDisabled;
				}

				return;
			}

			Color backColor = colorTable.ButtonBackColor;
			Color foreColor = colorTable.ButtonForeColor;
			Color borderColor = colorTable.ButtonBorderColor;
			Color borderColor2 = colorTable.ButtonBorderColorInner;

			bool isPressedMouseOver = isMouseDown && isMouseOver;
            if (isPressedMouseOver)
            {
                backColor = colorTable.ButtonPressedBackColor;
                borderColor = colorTable.ButtonPressedBorderColor;
                borderColor2 = colorTable.ButtonPressedBorderColorInner;
            }
            else if (isStateButton && isStateButtonDown)
            {
                backColor = colorTable.ButtonPressedBackColor;
                borderColor = colorTable.ButtonPressedBorderColor;
                borderColor2 = colorTable.ButtonPressedBorderColorInner;
            }
            else if (isMouseOver)
            {
                backColor = colorTable.ButtonHighlightBackColor;
                borderColor = colorTable.ButtonHighlightBorderColor;
                borderColor2 = colorTable.ButtonHighlightBorderColorInner;
            }

			if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor && 
				! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearanceData.BackColor = backColor;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			if ( ( requestedProps & AppearancePropFlags.BorderColor ) == AppearancePropFlags.BorderColor && 
				! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				appearanceData.BorderColor = borderColor;
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
			}

			if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) == AppearancePropFlags.BorderColor2 && 
				! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) )
			{
				appearanceData.BorderColor2 = borderColor2;
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor2;
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) == AppearancePropFlags.ForeColor && 
				! appearanceData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appearanceData.ForeColor = foreColor;
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}
		}
		#endregion ResolveWindowsVistaButtonAppearance

		#endregion // Static Custom Control Appearance Methods
		#endregion AppearanceStuff

		#region Element Drawing Methods

		#region DrawBorders

		/// <summary>
		/// Overridden. Draws the border of an element
		/// </summary>
		/// <param name="drawParams">A <see cref="UIElementDrawParams"/> instance that contains the drawing parameters and the <see cref="System.Drawing.Graphics"/> instance to draw with.</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			// A custom region takes over border drawing completely, and BorderSides is ignored.
			if ( this.ImageRegion != null && this.ImageRegion.Region != null )
			{
				drawParams.DrawButtonRegion( this.ImageRegion, this.ButtonStyle, this.ButtonState, this.isDefaultButton );
			}
			else
			{
				// Call a helper method on the DrawParams class that
				// handles drawing using the current theme if appropriate
				//
				drawParams.DrawButtonBorders( this.ButtonStyle, this.ButtonState, this.BorderSides,
					 this.Rect, drawParams.InvalidRect, this.isDefaultButton );
			}
		}

		#endregion DrawBorders

		#region OnMouseEnter

		/// <summary>
		/// Method that gets called when the mouse enters the element
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			// Hover is not tracked while the hosting control is in design mode.
			if ( (this.ControlElement != null) &&
					( this.Control == null ||
						this.Control.Site == null ||
						this.Control.Site.DesignMode == false ) )
			{
				UIElement elementWithMouseCapture = this.ControlElement.ElementWithMouseCapture;
				// Hover is set only when nothing holds capture or this element does. This keeps a
				// button from lighting up while another element is being dragged across it.
				if ( ( elementWithMouseCapture == this ) ||
					 ( elementWithMouseCapture == null ) )
				{
					// The raw field is changed, so no Invalidate happens here. The repaint depends
					// on DirtyChildElements.
					this.buttonStateValue |= UIElementButtonState.MouseOver;

					// Only dirty the child elements when the button style reacts
					// to the mouse.
					// 
					if ( IsButtonStyleMouseActive )
						this.DirtyChildElements( );

					this.OnButtonStateChange( );
				}
			}

			base.OnMouseEnter();
		}
		#endregion OnMouseEnter

		#region OnMouseLeave

		/// <summary>
		/// Method that gets called when the mouse leaves the element
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			// Hover is always cleared and the children are dirtied on leave, whatever the style,
			// so a stale highlight cannot remain.
			this.buttonStateValue &= (~UIElementButtonState.MouseOver);
			this.DirtyChildElements( );

			if ( IsButtonStyleMouseActive )
				this.OnButtonStateChange( );
				
			base.OnMouseLeave();
		}

		/// <summary>
		/// If this property returns true, then mouse entering and leaving  button and mouse capture
		/// with this button will cause it's range to be marked dirty so it can be laid out again
		/// and redrawn.
		/// </summary>
		protected virtual bool IsButtonStyleMouseActive
		{ 
			get
			{
				// Toggle buttons always react, since their pressed and checked look depends on the
				// mouse.
				if ( this.ButtonType == UIElementButtonType.Toggle )
					return true;

				ControlUIElementBase controlUIElement = this.ControlElement;

				// Always dirty the button if app is themed since buttons under themes respond to
				// mouse enter and leave.
				// 
				if ( XPThemes.ThemesSupported && XPThemes.IsAppThemed &&
					controlUIElement.UltraControl.SupportThemes )
				{
					return true;
				}

				// If the control's appearance relies on the mouse hot tracked or pressed appearance
				// then dirty it the mouse enters and leaves the button.
				// 
				if ( null != controlUIElement.ComponentRole &&
					ResolutionOrder.ControlOnly != controlUIElement.ComponentRole.ResolutionOrder )
				{
					UIRole role = this.UIRole;
				
					if ( null != role && ( role.HasAppearance( RoleState.HotTracked ) || role.HasAppearance( RoleState.Pressed ) ) )
						return true;
				}
		
				switch ( DrawUtility.AdjustedButtonStyle( this.ButtonStyle, controlUIElement ) )
				{
					case UIElementButtonStyle.Default:
					case UIElementButtonStyle.Button:
					case UIElementButtonStyle.ButtonSoft:
					case UIElementButtonStyle.Flat:
					case UIElementButtonStyle.Borderless:
					case UIElementButtonStyle.Button3D:
					case UIElementButtonStyle.Button3DOldStyle:
						// Don't need to watch mouse-enter/leave for these button styles.
						return false;

					case UIElementButtonStyle.FlatBorderless:
					case UIElementButtonStyle.PopupSoft:
					case UIElementButtonStyle.PopupSoftBorderless:
					case UIElementButtonStyle.Popup:
					case UIElementButtonStyle.PopupBorderless:
					case UIElementButtonStyle.ButtonSoftExtended:
					case UIElementButtonStyle.OfficeXPToolbarButton:
					case UIElementButtonStyle.WindowsXPCommandButton:
					case UIElementButtonStyle.Office2003ToolbarButton:
					case UIElementButtonStyle.VisualStudio2005Button:
					case UIElementButtonStyle.Office2007RibbonButton:
					case UIElementButtonStyle.Office2007ScrollbarButton:
					case UIElementButtonStyle.WindowsVistaToolbarButton:
					case UIElementButtonStyle.WindowsVistaButton:
					case UIElementButtonStyle.ScenicRibbonButton:
					case UIElementButtonStyle.ScenicRibbonScrollbarButton:
					case UIElementButtonStyle.Office2010Button:
					case UIElementButtonStyle.Office2010ScrollbarButton:
					case UIElementButtonStyle.Office2013Button:
					case UIElementButtonStyle.Office2013ScrollbarButton:
					case UIElementButtonStyle.Windows8Button:
						// Dirty child elements for these button styles.
						return true;
					// Styles not listed here do not react to mouse enter and leave.
					default:
						break;
				}

				return false;
			}
		}

		#endregion OnMouseLeave

		#region OnMouseMove

		/// <summary>
		/// Method that gets called when the mouse moves over the element
		/// </summary>
		/// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
		
		protected internal override void OnMouseMove( MouseEventArgs e )
		{
			// Hover is rechecked on every move while pressed, so dragging off and back on toggles
			// the pressed look.
			if ( ( this.ButtonState & UIElementButtonState.MouseDown ) != 0 || this.IsButtonStyleMouseActive )
				this.VerifyMouseOverButton();

			base.OnMouseMove( e);
		}
		#endregion OnMouseMove

		#region OnMouseDown

		/// <summary>
		/// Method that gets called when the left mouse button is clicked over the element
		/// </summary>
		/// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
		/// <param name="adjustableArea">If true and the element has an adjustable area, the mouse was pressed in the adjustable area</param>
		/// <param name="captureMouseForElement">Indicate whether mouse capture should be given to this element.</param>
		/// <returns>True to perform default processing.</returns>
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// Set for every button, so a right or middle press clears any earlier left-press flag.
			this.leftButtonDown = (e.Button == MouseButtons.Left );
			if ( this.Enabled && this.Contains( new Point( e.X, e.Y ) ) )
			{
				if ( e.Button == MouseButtons.Left )
				{
					ControlUIElementBase controlElement  = this.ControlElement;
					// Without a control there is nothing to focus or capture. Returning false also
					// skips the base handling.
					if ( controlElement == null || controlElement.Control == null )
						return false;

					// Focus moves to the host control only if it can take focus and neither it nor
					// a child already has it.
					if ( controlElement.Control.CanSelect &&
						(!controlElement.Control.Focused &&
						!controlElement.Control.ContainsFocus) )
						this.OnControlFocus(ref controlElement);
                    
					// The live button state is checked again because focusing can run code that
					// releases the button. Capture is taken only if it is still down and the
					// button is still clickable.
					if ( ( ( Control.MouseButtons & MouseButtons.Left ) != 0 ) && this.CanClickButton )
					{
						captureMouseForElement = this;
						this.buttonStateValue |= UIElementButtonState.MouseDownAndOver;
						this.DirtyChildElements( );

                        this.OnButtonStateChange( );
						// Returning true here skips base.OnMouseDown.
						return true;
					}

					// if this point is reached, we didn't give ourselves the
					// capture, so reset the leftButtonDown flag
					this.leftButtonDown = false;
				}
			}

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		/// <summary>
		/// Default implementation for invalidating the button state area when mose button is pressed down on a button's element.
		/// This method calls Invalidate in other words invalidates the entire button.
		/// </summary>
		protected virtual void InvalidateBtnStateArea( )
		{
			this.Invalidate( );
		}

		/// <summary>
		/// Method that gets called when the Mouse Down message is received over the element
		/// </summary>
		/// <param name="controlElement">The original ControlUIElement.  This parameter is passed by reference so it can
		/// be changed if we are onw the Windows Form control whose UIUIElement we wre running off of</param>
		protected virtual void OnControlFocus(ref ControlUIElementBase controlElement)
		{
			try
			{
				// Controls that share this library's signing key are focused through the library
				// helper. Other controls use plain Focus, and any exception from either path is
				// swallowed.
				if ( DisposableObject.HasSamePublicKey( controlElement.Control.GetType() ) )
				{
					Utilities.FocusControl( controlElement.Control );
				}
				else
				{
					try
					{
						controlElement.Control.Focus();                        
					}
					catch {}                    
				}
			}
			catch
			{}
		}

		/// <summary>
		/// Returns true when the button can be clicked currently. Basically when the button is enabled.
		/// </summary>
		protected internal virtual bool CanClickButton
		{
			get { return this.Enabled; }
		}

		#endregion OnMouseDown

		#region OnMouseUp

		/// <summary>
		/// Method that gets called when the left mouse button is released
		/// </summary>
		/// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
		/// <returns>True to perform default processing.</returns>
		protected internal override bool OnMouseUp( MouseEventArgs e )
		{
			// A middle release is passed to the base, and then the normal handling below still
			// runs.
			if ( 0 != ( e.Button & MouseButtons.Middle ) )
			{
				base.OnMouseUp (e);
			}

			// A release only counts as a completed press when both the MouseDown and MouseOver
			// bits are still set. The value returned is the negation of that. So a release outside
			// the button, or after the capture was lost, returns true and lets default processing
			// continue, and a release on a pressed button returns false.
			bool notMouseDownAndOver = (this.ButtonState & UIElementButtonState.MouseDownAndOver ) != UIElementButtonState.MouseDownAndOver;

			// The leftButtonDown flag survives only a completed press, because OnClick relies on
			// it after the mouse is up. Clearing it here means a drag that ends off the button
			// never toggles or clicks.
			if ( notMouseDownAndOver )
				this.leftButtonDown = false;

			// Press and hover bits are cleared after leftButtonDown has been decided, since the
			// decision reads them through ButtonState.
			this.ResetCaptureFlags( );

			return notMouseDownAndOver;
		}

		/// <summary>
		/// Resets the current button state flags.
		/// </summary>
		protected void ResetCaptureFlags( )
		{
			this.ResetButtonState( );
		}

		#endregion OnMouseUp

		#region OnCaptureAborted

		/// <summary>
		/// Called when someone else takes capture away from this element.
		/// </summary>
		protected internal override void OnCaptureAborted()
		{
			// Capture loss clears the press, so a release that comes later cannot produce a click.
			this.ResetCaptureFlags();	

			this.leftButtonDown = false;
		}
		#endregion OnCaptureAborted

		#region FireClickEvent

		/// <summary>
		/// Called to fire the Click event if one has been hooked up.
		/// </summary>
		public void FireClickEvent()
		{
			// Nothing fires when there are no handlers or no owning Control. The Control is passed
			// as the sender.
			if ( this.elementClickDelegate != null )
			{
				Control c = this.Control;

				if ( c != null )
					this.elementClickDelegate(  c, new UIElementEventArgs(this) );
			}
		}

		#endregion FireClickEvent

		#endregion Element Drawing Methods

		#region Public Properties


		/// <summary>
		/// Used for setting/getting the appearance for the button element
		/// </summary>
		public AppearanceBase Appearance
		{
			get 
			{
				return this.appearance;
			}

			set
			{
				if ( value != this.appearance )
				{
					this.appearance = value;
					// This checks the parent's drawing flag, so Parent must not be null. The
					// constructor guarantees that.
					if ( !this.Parent.IsDrawing )
						this.Invalidate( false );
				}
			}
		}

        #region IsPressed

        /// <summary>
        /// Indicates whether the button is currently pressed.
        /// </summary>
        public virtual bool IsPressed
        {
            get
            {
                UIElementButtonState state = this.buttonStateValue;
                if ( ! this.hotTracking && ( state & UIElementButtonState.MouseDown ) == 0 )
					state &= ~UIElementButtonState.MouseOver;

				return Utilities.IsPressed( state );
            }
        }
        #endregion // IsPressed

        #region IsHotTracked

        /// <summary>
        /// Indicates whether the button is currently being hottracked.
        /// </summary>
        public bool IsHotTracked
        {
            get
            {
				UIElementButtonState state = this.buttonStateValue;
				if ( ! this.hotTracking && ( state & UIElementButtonState.MouseDown ) == 0 )
					state &= ~UIElementButtonState.MouseOver;

				return Utilities.IsHotTracked( state );
            }
        }
        #endregion // IsHotTracked
        
        /// <summary>
		/// Indicates the mouse is currently over the button
		/// </summary>
		public bool IsMouseOver
        {
			get 
			{ 
				// if hot-tracking is disabled and the mouse isn't down then
				// return false
				//
				if ( this.hotTracking == false && !this.IsMouseDown )
					return false;

				return ( this.buttonStateValue & UIElementButtonState.MouseOver ) == UIElementButtonState.MouseOver;
			}
        }


		/// <summary>
		/// Indicates whether the mouse button is still down
		/// </summary>
        public bool IsMouseDown
        {
			get { return ( this.buttonStateValue & UIElementButtonState.MouseDown   ) == UIElementButtonState.MouseDown ; }
		}


		/// <summary>
		/// Indicates the mouse button is still down and the mouse is still over the button
		/// </summary>
        public bool IsMouseDownAndOver
        {
			get 
			{ 
				// if hot-tracking is disabled return true if both mouse noted
				// flags are true
				if ( this.hotTracking == false )
					return ( this.IsMouseDown && this.IsMouseOver );

				return ( this.buttonStateValue & UIElementButtonState.MouseDownAndOver   ) == UIElementButtonState.MouseDownAndOver ;
			}
		}

		
		/// <summary>
		/// Indicates whether the button is a state button AND has it's state set to true
		/// </summary>
		public bool IsStateButtonDown
        {
			get { return ( this.buttonStateValue & UIElementButtonState.StateButtonDown	) == UIElementButtonState.StateButtonDown   ; }
		}
		
		/// <summary>
		/// Indicates whether the element state is enabled to recieve events.
		/// </summary>
		public override bool Enabled
		{
			get
			{
				return base.Enabled;
			}

			set
			{
				// Disabling drops capture, so a button disabled in the middle of a press stops
				// tracking the mouse.
				base.Enabled = value;

				if ( ! value )
				{
					ControlUIElementBase controlUIElement = this.ControlElement;

					if ( null != controlUIElement && controlUIElement.ElementWithMouseCapture == this )
						controlUIElement.TerminateCapture( );
				}
			}
		}


		/// <summary>
		/// Used to represent this button as the form's default button as indicated by the Associatedcontrol
		/// </summary>
		public bool IsDefaultButton
		{
			get 
			{
				return this.isDefaultButton;
			}

			set
			{
				this.isDefaultButton = value;
			}
		}


		/// <summary>
		/// Setting this to true will add an extra band around the inner edge
		/// of the non-client area of the a button. This is similar to
		/// how the XP system draws the borders of a Windows Forms default
		/// button.
		/// </summary>
		public bool ReserveDefaultButtonArea
		{
			get { return this.reserveDefaultOutlineSpace; }
			set { this.reserveDefaultOutlineSpace = value; }
		}

		/// <summary>
		/// Used for desinging a user-defined button shape.
		/// By default this is null.
		/// </summary>
		public ImageRegion ImageRegion
		{
			get { return this.imageRegion; }

			set
			{
				if (this.imageRegion == value)
					return;

				this.imageRegion = value;

				// During a draw or measure pass, children are only dirtied and no invalidation is
				// requested.
				bool specified = this.IsDrawing;

				// Only invalidate if we are not drawing to avoid painting when the UI measurement
				// logic behind the scene is calculating sizes.
				//
				this.DirtyChildElements( !specified );
			}
		}

		/// <summary>
		/// Gets the region for this element.  Returns null if this element doesn't define a specific non-rectangular region.
		/// The region is in parent's coordinate relative.
		/// </summary>
		public override System.Drawing.Region Region
		{
			get
			{
				Region buttonRegion = null;
				if ( null != this.ImageRegion && null != this.ImageRegion.Region )
				{
					// Clone the region so original isn't disposed.
					//
					buttonRegion = (Region)this.ImageRegion.Region.Clone( );

					Rectangle r = Rect;
					buttonRegion.Translate( r.X, r.Y );
					// The shape is cut to Rect, so parts of the region outside the element are
					// dropped.
					buttonRegion.Intersect( r );
				}
				else
					buttonRegion = base.Region;

				return buttonRegion;
			}
		}

		/// <summary>
		/// Determines if the element contains the specified point and takes into account <see cref="UIElement.IgnoreClipping"/> property.
		/// </summary>
		/// <param name="point">The point to test.</param>
		/// <param name="ignoreClipping">If false then the point is checked against the clip rect and iheritClipping() method is called. True to ignore clipping.</param>
		/// <returns>True if the point is within the element otherwise false. </returns>
		public override bool Contains(System.Drawing.Point point, bool ignoreClipping )
		{
			bool retValue = base.Contains( point, ignoreClipping );
			if ( !retValue )
				return false;

			// Check image region.
			if ( null == this.ImageRegion || null == this.ImageRegion.Region )
				return retValue;

			Rectangle r = Rect;
			// The region is in element-local coordinates, so the point is moved back by Rect's
			// origin. For example, with Rect at (10, 5), the point (12, 8) is tested as (2, 3).
			point.Offset( -r.X, -r.Y );
			return this.ImageRegion.Region.IsVisible(point);
		}

		/// <summary>
		/// Protected property that indicates whether the element need to be clipped to its rect even when there is no region.
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
				// Having an ImageRegion forces clipping to the element, even when its Region is
				// null.
				if ( null != this.ImageRegion )
					return true;

				return base.ClipSelf;
			}
		}
		
		/// <summary>
		/// Gets the UIRole for this UIElement. The UIRole is determined from the parent
		/// UIElement's UIRole or from the ComponentRole and is used to determine
		/// the appearance of the element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				// The role cache is created lazily, the first time it is needed.
				if ( this.roleCache.IsEmpty )
					this.roleCache = new UIRoleCache( this, "Button" );

				return this.roleCache.Role;
			}
		}

		#endregion Public Properties
	}
}
