using Infragistics.Win.AppStyling;

using Infragistics.Shared;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Security.Permissions;

using System.Windows.Automation;
using System.Windows.Automation.Provider;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// A button control with support for cached shapes, autorepeat and hotkeys.
	/// </summary>
	[ ToolboxBitmap(typeof(ControlBase), "ToolboxBitmaps.CLR2.UltraButton.png")]
	[ UltraLicense("UltraButton") ]
	[ LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider)) ]
	[ DefaultEvent("Click")]
	[ DefaultProperty("Text")]
	[ LocalizedDescription("LD_UltraButton") ]
	[ Designer("Infragistics.Win.Misc.UltraButtonDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner)) ]
	public class UltraButton : Infragistics.Win.Misc.UltraButtonBase, 
		Infragistics.Shared.IUltraLicensedComponent
	{										
	    #region Private Members

        private Infragistics.Shared.UltraLicense license    = null;

		private const bool			AutoRepeatDefault = false;
		private bool				autoRepeat = AutoRepeatDefault;
		private const int			AutoRepeatDelayDefault = 250;
		private int					autoRepeatDelay = AutoRepeatDelayDefault;
		private const int			AutoRepeatIntervalDefault = 100;		
		private int					autoRepeatInterval = AutoRepeatIntervalDefault;				
		private DateTime			lastKeyDown;
		private bool				passedAutoRepeatDelay;
		private UltraButtonControlUIElement controlElement;
		private Image				shapeImage;
		private ImageRegion			imageRegion;
		private Keys?				lastKeyDownKeyData;

        private UltraButtonUIAutomationProviderStub ultraButtonUIAutomationProviderStub;

		#endregion // Private Members

		#region Constructor
		/// <summary>
		/// Creates a new instance of the ultra button
		/// </summary>
		public UltraButton() :
			base()
		{
			// The license is validated once per instance and exposed through
			// IUltraLicensedComponent.License.
			this.license = Infragistics.Win.Utilities.ValidateLicense( typeof( UltraButton ), this );
            // MinValue marks "no space key down yet"; ButtonKeyDown relies on it so the first key
            // down clicks at once and does not count as passing the delay.
            this.lastKeyDown = DateTime.MinValue;
        }
		#endregion // Constructor

		#region Infragistics.Shared.IUltraLicensedComponent Members

		Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}
		#endregion 

		#region Properties

			#region Public Properties

			#region AutoRepeat

        /// <summary>
        /// Gets or sets whether the button should repeat when it is held down.
        /// </summary>
		[ LocalizedDescription("LD_UltraButton_P_AutoRepeat") ]
		[ LocalizedCategory("LC_Behavior") ]
		[ DefaultValue(AutoRepeatDefault)]
		public bool AutoRepeat
		{
			get
			{
				return this.autoRepeat;
			}

			set
			{
				if ( this.autoRepeat == value )
					return;

				this.autoRepeat = value;

				this.NotifyPropChange( ButtonPropertyIds.AutoRepeat );
			}
		}

			#endregion // AutoRepeat

			#region AutoRepeatDelay

        /// <summary>
        /// Gets or sets the delay in milliseconds before a button starts repeating.
        /// </summary>
        /// <remarks>
        /// <para class="body">The <b>AutoRepeatDelay</b> property specifies the duration in milliseconds between the <b>MouseDown</b> and <b>Click</b> events before a button starts repeating. The default value is 250 milliseconds.</para>
        /// </remarks>
        /// <seealso cref="AutoRepeat"/> <seealso cref="AutoRepeatInterval"/>
		[ LocalizedDescription("LD_UltraButton_P_AutoRepeatDelay") ]
		[ LocalizedCategory("LC_Behavior") ]
		[ DefaultValue(AutoRepeatDelayDefault)]
		public int AutoRepeatDelay
		{
			get
			{
				return this.autoRepeatDelay;
			}

			set
			{
				if ( this.autoRepeatDelay == value )
					return;

				// Zero is allowed and means repeating starts on the second key-down event; only
				// negative delays are rejected.
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( Shared.SR.GetString("LE__Exception_2")
						, value
						, Shared.SR.GetString("LE__Exception_4"));

				this.autoRepeatDelay = value;

				this.NotifyPropChange( ButtonPropertyIds.AutoRepeatDelay );
			}
		}

			#endregion // AutoRepeatDelay

			#region AutoRepeatInterval

        /// <summary>
        /// Gets or sets the duration between repeating <see cref="UltraButton.Click"/> events when the <see cref="UltraButton"/> is pressed.
        /// </summary>
		[ LocalizedDescription("LD_UltraButton_P_AutoRepeatInterval") ]
		[ LocalizedCategory("LC_Behavior") ]
		[ DefaultValue(AutoRepeatIntervalDefault)]
		public int AutoRepeatInterval
		{
			get
			{
				return this.autoRepeatInterval;
			}

			set
			{
				if ( this.autoRepeatInterval == value )
					return;

				// -1 is accepted as a special value: ButtonKeyDown never repeats once the delay
				// has passed, so only the first click and the delayed one fire.
				if ( value < -1 )
					throw new ArgumentOutOfRangeException(Shared.SR.GetString("LE__Exception_2")
						, value
						, Shared.SR.GetString("LE__Exception_5"));


				this.autoRepeatInterval = value;

				this.NotifyPropChange( ButtonPropertyIds.AutoRepeatInterval );
			}
		}

			#endregion // AutoRepeatInterval

			#region ControlUIElement

		/// <summary>
		/// Overridden. Returns the control's ControlUIElement.
		/// </summary>
		protected override Infragistics.Win.ControlUIElementBase ControlUIElement
		{
			get
			{
				// The element is recreated after disposal, so callers always get a live element
				// and must not cache the returned instance.
				if ( this.controlElement == null || this.controlElement.Disposed )
					this.controlElement = new UltraButtonControlUIElement( this );

				return this.controlElement;
			}
		}

			#endregion // ControlUIElement	
	
			#region ShapeImage
		/// <summary>
		/// Returns or sets the shape image used to define the shape of the button
		/// </summary>
		/// <remarks>
		/// Returns or sets the shape image used to define the shape of the button.
		/// Transparent pixels on this image act as a mask to define the shape of
		/// the control.
		/// </remarks>
		[ LocalizedDescription("LD_UltraButton_P_ShapeImage") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DefaultValue((string)null)]
		public Image ShapeImage
		{
			get{return this.shapeImage;}

			set
			{
				if ( this.shapeImage == value )
					return;

				this.shapeImage = value;

				// The region is only updated if it already exists; creating it here would attach
				// region events before they are needed.
				if ( this.imageRegion != null )
					this.ImageRegion.ShapeImage = value;
				
				// Child elements must be repositioned because the shape changes how the button
				// element is laid out and drawn.
				this.ControlUIElement.DirtyChildElements( true );

				this.NotifyPropChange( ButtonPropertyIds.ShapeImage );
			}
		}
			#endregion // ShapeImage

			#endregion // Public Properties

			#region Protected Methods Properties

		/// <summary>
		/// The ImageRegion object associated with the control
		/// </summary>
		protected internal ImageRegion ImageRegion
		{
			get
			{
				if ( this.imageRegion == null )
				{
					// Built lazily with the current size; OnSizeChanged keeps ShapeSize in sync
					// afterwards. The handlers are attached once, since the field is only assigned
					// here.
					this.imageRegion = new ImageRegion( this.shapeImage, this.Size );

					this.imageRegion.RegionCreated += new System.EventHandler( this.OnImageRegionCreated );
					this.imageRegion.RegionDestroyed += new System.EventHandler( this.OnImageRegionDestroyed );
				}

				return this.imageRegion;				
			}
		}

			#endregion // Protected Methods Properties

			#region Private Methods Properties

			#region ButtonStyleResolved

		/// <summary>
		/// This property returns the resolved value of the ButtonStyle
		/// </summary>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public override UIElementButtonStyle ButtonStyleResolved
		{
			get
			{
				// When themes are used and there is no shape image, the themed
				// button is drawn unless its themed element is transparent.
				if (this.UseOsThemesResolved &&
					XPThemes.IsThemeActive &&
					this.ShapeImage == null)
				{
					AppearanceData appData = new AppearanceData();

					AppearancePropFlags flags = AppearancePropFlags.ThemedElementAlpha;

					this.ResolveAppearance( ref appData, ref flags );

					// Any non-transparent themed alpha forces the themed Button style, overriding
					// the ButtonStyle setting and any cached style value.
					if ( Alpha.Transparent != appData.ThemedElementAlpha )
						return UIElementButtonStyle.Button;
				}

				object cachedData;
				// The resolved style is cached by StyleUtils; the cache lookup must come after the
				// theme check so a themed button is not reported with a cached non-themed style.
				if ( StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.ButtonStyle, out cachedData ) )
					return (UIElementButtonStyle)cachedData;

				return (UIElementButtonStyle)StyleUtils.CacheButtonStylePropertyValue( this, StyleUtils.CachedProperty.ButtonStyle, this.MainRole, this.ButtonStyle, UIElementButtonStyle.Button );
			}

		}

			#endregion // ButtonStyleResolved
	
			#region DefaultSize

		/// <summary>
		/// Returns default size for the control.
		/// </summary>
		protected override System.Drawing.Size DefaultSize
		{
			get
			{
				return new System.Drawing.Size( 75, 23 );
			}
		}
	
			#endregion // DefaultSize
	
			#region ButtonUIRole

		internal UIRole ButtonUIRole
		{
			get 
			{ 
				// The default button resolves a different style role, so changing IsDefault can
				// change appearance.
				StyleUtils.Role role = this.IsDefault ? StyleUtils.Role.UltraButtonDefault : StyleUtils.Role.UltraButton;
				return StyleUtils.GetRole( this, role );
			}
		}

			#endregion // ButtonUIRole

			#region MainRole

		internal override UIRole MainRole
		{
			get { return this.ButtonUIRole; }
		}

			#endregion // MainRole

			#endregion // Private Methods Properties

		#endregion // Properties

		#region Methods

			#region Overrides

			#region ButtonKeyDown
		
		/// <summary>
		/// This method notifies the control of key down events since we need to manage 
		/// when the space bar is up and down to make the button 'squish'.
		/// </summary>
		/// <param name="e"><see cref="KeyEventArgs"/> object that contains event data.</param>
		protected override void ButtonKeyDown( KeyEventArgs e )
		{
			if ( !e.Handled )
			{
				if ( e.KeyCode == Keys.Space )		
				{
					UltraButtonUIElement buttonElement = this.ControlUIElement.GetDescendant( typeof( UltraButtonUIElement ) ) as UltraButtonUIElement;

					// When the mouse holds capture on the button, the mouse logic owns the pressed
					// state and the keyboard leaves it alone.
					if ( null != buttonElement && this.ControlUIElement.ElementWithMouseCapture != buttonElement )
					{
						if ( !buttonElement.IsMouseDown )
						{                    
							buttonElement.DirtyChildElements(true);
						}

						// set the button state to pressed but don't actually *press* it using the Pressed method
						// because it interferes with the clicking logic
						buttonElement.ButtonState = UIElementButtonState.Pressed;

						// Save the key data for the last key we pressed
						//
						this.lastKeyDownKeyData = e.KeyData;
					}

					// if this button is set for autorepeat then call the click method when we hit the space key
					//
					if ( this.autoRepeat )
					{
						DateTime now      = System.DateTime.Now;
						// On the first key down lastKeyDown is MinValue, so the duration is huge
						// and the delay test passes at once.
						TimeSpan duration = now.Subtract(this.lastKeyDown);

						// check to see if we have elapsed the interval time
						//
						if ( ( this.passedAutoRepeatDelay && this.AutoRepeatInterval != -1 && duration.TotalMilliseconds >= this.AutoRepeatInterval ) ||
							( !this.passedAutoRepeatDelay && duration.TotalMilliseconds >= this.AutoRepeatDelay ) )
						{
							// Only set passedAutoRepeatDelay when lastKeyDown is not MinValue, which it only
							// becomes again on key up or when focus is lost. This way the first key down fires
							// a click right away and repeating starts only after the delay has passed.
							//
							if ( this.lastKeyDown != DateTime.MinValue || this.AutoRepeatDelay <= 0 )
								this.passedAutoRepeatDelay = true;

							this.lastKeyDown = now;
						
							this.OnClick( EventArgs.Empty );
						}
					}
				}
			}
		}
	
			#endregion // ButtonKeyDown

			#region ButtonKeyUp
		
		/// <summary>
		/// This method notifies the control of key up events since we need to manage 
		/// when the space bar is up and down to make the button 'squish'.
		/// </summary>
		/// <param name="e"><see cref="KeyEventArgs"/> object that contains event data.</param>
		protected override void ButtonKeyUp( KeyEventArgs e )
		{
			if ( e.KeyCode == Keys.Space )		
			{
				UltraButtonUIElement buttonElement = (UltraButtonUIElement)this.ControlUIElement.GetDescendant( typeof(UltraButtonUIElement) );

				if ( null != buttonElement && this.ControlUIElement.ElementWithMouseCapture != buttonElement )
				{
					if ( !buttonElement.IsMouseDown )
					{                    
						buttonElement.DirtyChildElements(true);
					}

					// UltraButtonUIElement exposes a 'Reset' method to make explicity Reset calls easier to 
					// read and understand to their intended use
					// 
					buttonElement.Reset();
				}

				// The whole control element is dirtied even when the button element is missing or
				// captured by the mouse.
				this.ControlUIElement.DirtyChildElements(true);

				// Resetting before clicking means the next key down starts a fresh delay cycle.
				ResetAutoRepeatKeyInfo( );

				if ( !e.Handled )
				{
					// With AutoRepeat on, clicks were already raised on key down, so key up must
					// not raise another one.
					if ( this.autoRepeat == false )
					{
						if ( this.lastKeyDownKeyData == null )
							return;

						// lastKeyDownKeyData is never cleared here, so once any space key-down was
						// seen, later unmatched key-ups also click.
						this.OnClick( EventArgs.Empty );
						e.Handled = true;
					}
				}
			}
		}

			#endregion // ButtonKeyUp

			#region ResolveAppearance

		/// <summary>
		/// Overridden. Resolves the appearance. Also, takes into account 
		/// the pressed state such that the appearance takes precendence 
		/// over all other settings with the exception of the disabled element.
		/// </summary>
		/// <param name="appearance">appearance to modify</param>		
		/// <param name="requestedProps">requested properties to resolve</param>
		public override void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraButtonUIElement buttonElement = this.ControlUIElement.GetDescendant( typeof(UltraButtonUIElement) ) as UltraButtonUIElement;

			// The button element's current state (pressed, hot, etc.) drives the appearance;
			// without an element the normal state is used.
			if ( buttonElement != null )
				this.ResolveAppearance( buttonElement.ButtonState, ref appearance, ref requestedProps );
			else
				this.ResolveAppearance( UIElementButtonState.Normal, ref appearance, ref requestedProps );
		}
			#endregion // ResolveAppearance

			#region CalculatePreferredSize

		/// <summary>
		/// Calculates the preferred size of the control.
		/// </summary>
		/// <param name="proposedSize">The proposed size of the client area of the control.</param>
		/// <returns>The preferred size of the client area of the control.</returns>
		protected override System.Drawing.Size CalculatePreferredSize( System.Drawing.Size proposedSize )
		{
			// A shape image fixes the preferred size to the image size, ignoring text, image and
			// the proposed size.
			if ( null != this.ShapeImage )
				return this.ShapeImage.Size;
			else
				return base.CalculatePreferredSize( proposedSize );
		}
	
			#endregion // CalculatePreferredSize

			#endregion // Overrides

			#region Event handlers

            #region OnImageRegionDestroyed

		/// <summary>
		/// Handles the ImageRegion.RegionDestroyed event.
		/// </summary>
		private void OnImageRegionDestroyed( object sender, System.EventArgs e )
		{
			// Clearing the region restores the rectangular window shape.
			this.Region = null;
		}
            #endregion // OnImageRegionDestroyed

            #region OnImageRegionCreated

		/// <summary>
		/// Handles the ImageRegion.RegionCreated event.
		/// </summary>
		private void OnImageRegionCreated( object sender, System.EventArgs e )
		{
			if ( this.ImageRegion.Region != null )
				this.Region = imageRegion.Region.Clone();
		}
            #endregion // OnImageRegionCreated

            #region OnMouseUp

		/// <summary>
		/// Overridden. Called when the mouse button is released. 
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains the event data.</param>
		protected override void OnMouseUp( System.Windows.Forms.MouseEventArgs e )
		{
			// Only a press that began on this control, and so took capture, can produce a click on
			// release.
			if ( this.Capture )
			{
				// With AutoRepeat on, clicks come from the repeat logic, so releasing the mouse
				// raises no extra click.
				if ( false == this.AutoRepeat )
				{
					if ( (e.Button & ( MouseButtons.Left) ) != 0  )				
					{
						// Don't fire a click if the mouseup occurred outside
						// of the client rectangle or if validation was cancelled
						if ( this.DisplayRectangle.Contains( new Point( e.X, e.Y ) ) && !this.IsValidationCancelled )
						{
							// Pressing the button may have started a modal loop that disabled the form
							// and destroyed the handle, so only terminate the capture while the handle exists.
							//
							if ( controlElement != null  && this.IsHandleCreated )
							{
								this.controlElement.TerminateCapture();
								this.Refresh();
							}

							// Fire OnClick after the capture has been terminated so that the button
							// is not left in a pressed state if the click displays a dialog.
							this.OnClick( EventArgs.Empty );

							// OnMouseClick is raised here for the same left-button release, after
							// Click.
							this.OnMouseClick( e );
						}					
					}
				}
			}
			base.OnMouseUp( e );
		}
			#endregion // OnMouseUp
	
			#region OnSizeChanged
			/// <summary>
			/// Occurs when the Size of the control changes.
			/// </summary>
			/// <param name="e">An EventArgs that contains the event data.</param>
			protected override void OnSizeChanged( System.EventArgs e )
			{
				// Forces ImageRegion creation on the first size change, so the region events are
				// wired from then on even without a shape image.
				this.ImageRegion.ShapeSize = this.Size;

				base.OnSizeChanged( e );
			}
			#endregion // OnSizeChanged
	
			#region OnLostFocus
		
		/// <summary>
		/// Called when the control looses focus.
		/// </summary>
		/// <param name="e">A standard EventArgs</param>
		protected override void OnLostFocus( EventArgs e )
		{
			// Let the base act before we do anything
			base.OnLostFocus( e );

			// Losing focus ends any keyboard repeat so a held space key does not keep clicking
			// after focus returns.
			this.ResetAutoRepeatKeyInfo( );

			// Reset the state of the button element.
			//
			UltraButtonUIElement ultraButtonElement = this.ControlUIElement.GetDescendant( typeof(UltraButtonUIElement) ) as UltraButtonUIElement;
			if ( null != ultraButtonElement )
				ultraButtonElement.Reset( );

			// since we can only 'squish' the button down when the button is active we need
			// to clear that when we lose focus
			//
			if ( null != ultraButtonElement && !Infragistics.Win.Utilities.IsControlOnActiveForm( this ) )
				ultraButtonElement.ButtonState = ultraButtonElement.ButtonState & (~UIElementButtonState.Active);
		}
	
			#endregion // OnLostFocus

			#endregion // Event handlers

		#region Internal Methods
	
			#region InvokeClick

		/// <summary>
		/// Used to invoke the OnClick method from another assembly
		/// </summary>
		internal void InvokeClick( )
		{
			// Raises Click without a mouse or keyboard gesture; accessibility and UI Automation
			// both use this.
			this.OnClick( EventArgs.Empty );
		}

			#endregion // InvokeClick

		#endregion // Internal Methods

		#region Private Methods

			#region ResetAutoRepeatKeyInfo

		private void ResetAutoRepeatKeyInfo( )
		{
			this.passedAutoRepeatDelay = false;

			this.lastKeyDown = DateTime.MinValue;
		}

			#endregion // ResetAutoRepeatKeyInfo

		#endregion // Private Methods

		#endregion // Methods

		#region Component Role overrides

		#region CreateComponentRole

		protected override ComponentRole CreateComponentRole( )
		{
			return new MiscControlRole( this, StyleUtils.ComponentType.UltraButton );
		}

		#endregion // CreateComponentRole

		#endregion // Component Role overrides

        #region About

        /// <summary>
        /// Displays information about the Infragistics .NET product that this control belongs to.
        /// </summary>
		[ LocalizedDescription("LD_UltraButton_P_About") ]
		[ LocalizedCategory("LC_Design") ]
		[ Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor)) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[ MergableProperty( false ) ]
		[ ParenthesizePropertyName( true ) ]
		[ DesignOnly(true) ]
		public object About
		{
			get
			{
				return null;
			}
		}
        #endregion About

		#region CreateAccessibilityInstance
		protected override AccessibleObject CreateAccessibilityInstance()
		{
			return new UltraButton.UltraButtonAccessibleObject( this );
		}
		#endregion //CreateAccessibilityInstance

		#region CreateUIAutomationProvider
		/// <summary>
		/// Returns the UI Automation provider for the control.
		/// </summary>
		/// <param name="context">The object for which the provider is requested.</param>
		protected override IRawElementProviderFragment CreateUIAutomationProvider( object context )
		{
			if ( context == this )
			{
				// One stub is created per button and reused for every request whose context is the
				// button itself.
				if ( this.ultraButtonUIAutomationProviderStub == null )
					this.ultraButtonUIAutomationProviderStub = new UltraButtonUIAutomationProviderStub( this );

				return this.ultraButtonUIAutomationProviderStub.Provider;
			}

			return base.CreateUIAutomationProvider( context );
		}
		#endregion //CreateUIAutomationProvider

		#region UltraButtonAccessibleObject
		protected class UltraButtonAccessibleObject : UltraControlAccessibleObject
		{
			private UltraButton button = null;

			public UltraButtonAccessibleObject( UltraButton button ) : base( button  )
			{
				this.button = button;
			}

			#region GetFocused
			public override AccessibleObject GetFocused()
			{
				if( this.button.Focused ) 
					return this;
				else
					return this.GetFocusedChildControl();
			}
			#endregion //GetFocused

			#region GetSelected

			public override AccessibleObject GetSelected()
			{
				return null;
			}

			#endregion //GetSelected

			#region HitTest

			public override AccessibleObject HitTest( int x, int y )
			{
				AccessibleObject returnValue = base.HitTest( x, y );

				// The result is the same either way; child hits are passed through and anything
				// else maps to this object.
				if( returnValue != this )
					return returnValue;

				return this;
			}

			#endregion //HitTest

			#region Navigate
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				return base.Navigate (navdir);
			}
			#endregion //Navigate

			#region UltraButton
			public UltraButton UltraButton
			{
				get
				{
					return this.button;
				}
			}
			#endregion //UltraButton

			#region DefaultAction
			public override string DefaultAction
			{
				get
				{
					return Shared.SR.GetString( "DefaultAction_Press" );
				}
			}
			#endregion //DefaultAction

			#region DoDefaultAction
			public override void DoDefaultAction()
			{
				this.button.InvokeClick();
			}
			#endregion //DoDefaultAction

			#region Role

			public override AccessibleRole Role
			{
				get
				{
					// An explicit AccessibleRole on the control wins; only Default is reported as
					// PushButton.
					if ( this.button.AccessibleRole != AccessibleRole.Default )
						return base.Role;
					else
						return AccessibleRole.PushButton;
				}
			}

			#endregion //Role

			#region State
            
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates accessibleStates;

					// Disabled takes precedence: a disabled button reports Unavailable without
					// Focusable, Focused or Invisible.
					if ( ! this.button.Enabled )
						accessibleStates = AccessibleStates.Unavailable;
					else if ( this.button.Visible )
					{
						if ( this.button.AcceptsFocus )
							accessibleStates = AccessibleStates.Focusable;
						else
							accessibleStates = AccessibleStates.None;

						if ( this.button.Focused )
							accessibleStates |= AccessibleStates.Focused;
					}
					else
						accessibleStates = AccessibleStates.Invisible;
					
					// Empty bounds add Offscreen on top of whichever state was chosen above.
					if ( this.button.Bounds.IsEmpty )
						accessibleStates |= AccessibleStates.Offscreen;

					return accessibleStates;
				}
			}

			#endregion //State
		}
		#endregion //UltraButtonAccessibleObject

		#region UltraButtonUIAutomationProviderStub
        /// <summary>
        /// Provides access to the <see cref="IInvokeProvider"/> implementation of the element that hosts this provider.
        /// </summary>
        protected class UltraButtonUIAutomationProviderStub : UltraControlUIAProviderStub, IInvokeProvider
        {
            /// <summary>
            /// Initializes a new <see cref="UltraButtonUIAutomationProviderStub"/>
            /// </summary>
            /// <param name="ultraButton"><see cref="UltraButton"/></param>
            internal UltraButtonUIAutomationProviderStub(UltraButton ultraButton)
                : base(ultraButton)
            {

            }

            /// <summary>
            /// Returns the <see cref="ControlType"/> of the button.
            /// </summary>
            /// <returns><see cref="ControlType.Button"/></returns>
            public override ControlType GetControlType()
            {
                return ControlType.Button;
            }

            private UltraButton UltraButton { get { return this.UltraControl as UltraButton; } }
            #region GetDefaultName
            /// <summary>
            /// Gets the default Name of the <see cref="UltraControlUIAProviderStub.UltraControl"/>.
            /// </summary>
            protected internal override string GetDefaultName()
            {
                // Text becomes the automation name when present; empty or null text falls back to
                // the base name.
                if (!string.IsNullOrEmpty(this.UltraButton.Text))
                    return this.UltraButton.Text;

                return base.GetDefaultName();
            }
            #endregion //GetDefaultName

            #region Invoke

            void IInvokeProvider.Invoke()
            {
                // Invoke raises Click directly, whatever the AutoRepeat setting.
                this.UltraButton.InvokeClick();
            }
            #endregion //Invoke
        }
		#endregion //UltraButtonUIAutomationProviderStub
    }
}
