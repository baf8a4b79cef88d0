using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;
using Infragistics.Win.Touch;
using Infragistics.Shared;
using IAutomationProviderFromPoint = Infragistics.Win.UltraWinScrollBar.IAutomationProviderFromPoint;



namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Control that displays a tool.
	/// </summary>
	[ToolboxItem(false)]
	public abstract class PopupControlBase 
		:
		UltraControlBase, 
		IUltraControl,
		IGestureConsumer
	{
		#region Member Variables

		private ControlUIElementBase mainElement;
		private MenuAgentBase menuAgent;
		private Bitmap animationImage;
		private MenuAnimationStyle animationStyle;
		private System.Windows.Forms.Timer animationTimer;
		private bool inAnimationTimerTick = false;
		private Size minimumDropDownSize = Size.Empty;
		private Size maximumDropDownSize = Size.Empty;
		private bool animateNextPaint = true;
		private int animationStepCurrent = 1;
		private int animationStepTotal = 1;
		private int animationTimerInterval = 15;
		private Rectangle animationSourceRect = Rectangle.Empty;
		private Rectangle animationDestRect = Rectangle.Empty;
		private TextBox focusControl;
		#endregion Member Variables

		#region Constructor
		internal PopupControlBase( MenuAgentBase menuAgent )
		{
			this.InitControlStyles();

			this.menuAgent = menuAgent;

			// make sure that the horizontal positioning of the item 
			// text looks the same as the toolbar text
			//
			if ( this.ToolbarsManager != null )
				this.Font = this.ToolbarsManager.MenuFont;
		}

		#endregion Constructor

		#region CreateAccessibilityInstance

		/// <summary>
		/// Returns this Control instance's AccessibleObject.
		/// </summary>
		/// <returns></returns>
		protected override AccessibleObject CreateAccessibilityInstance()
		{
			return new PopupControlAccessibleObject(this);
		}

		#endregion //CreateAccessibilityInstance

		#region Base Class Overrides

		#region CreateUIAutomationProvider

		// Needed to ensure that an automation provider was created when testing with UISpy
		/// <summary>
		/// <see cref="UltraControlBase.CreateUIAutomationProvider"/>
		/// </summary>
		protected override IRawElementProviderFragment CreateUIAutomationProvider(object context)
		{
			// A dedicated provider is built only for this control itself. Other contexts fall back
			// to the base provider.
			if (context == this)
				return new PopupControlBaseUIAutomationProviderStub(this).Provider;

			return base.CreateUIAutomationProvider(context);			
		}


		#endregion //CreateUIAutomationProvider

		#region Dispose

		/// <summary>
		/// Releases the resources used by the control when disposing is true.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// The popup tool is told the animation completed even when disposal cuts it short, so
			// its post-animation work is not left pending.
			if (disposing)
			{
				this.AnimationCleanup();
				MenuAgentBase menuAgentLocal = this.MenuAgent;
				PopupToolBase popupTool;

				if (menuAgentLocal != null)
				{
					popupTool = menuAgentLocal.PopupTool;

					if (popupTool != null)
						popupTool.OnActivateAnimationComplete();
				}

				this.gestureContext = null;
			}

			base.Dispose(disposing);
		}

		#endregion Dispose

		#region Dock

		/// <summary>
		/// See <see cref="UltraControlBase.Dock"/> override.
		/// </summary>
		public override DockStyle Dock
		{
			get
			{
				return base.Dock;
			}
			set
			{
				// While animation is pending, Dock changes are dropped, because a docked control
				// could not be repositioned by the timer tick. OnPaint sets Dock to Fill after the
				// last step, when animateNextPaint is already false.
				if (this.SupportsAnimationResolved && this.animateNextPaint)
					return;

				base.Dock = value;
			}
		}
		#endregion Dock

		#region OnKeyDown
		/// <summary>
		/// Called right before keydown is fired
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyDown( KeyEventArgs e )
		{
			// We need to forward this key to the TextBox in the toolbars manager, but unfortunately
			// we can't use WM_FORWARDMSG.  The Control.ProcessKeyPreview method gets the parent control
			// which is the embedded XPTab and checks IsHandleCreated, however the actual
			// popup control has the focus so it doesn't call ProcessKeyPreview in the popup control.
			// Therefore, we have to forward the message manually when the user types on these control.
			//
			if ( this.ToolbarsManager != null )
				this.ToolbarsManager.ForwardKeyDownToEditor( e );
			
			base.OnKeyDown (e);
		}
		#endregion OnKeyDown

		#region OnKeyPress

		/// <summary>
		/// Called right before keypress is fired
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyPress( KeyPressEventArgs e )
		{
			// We need to forward this key to the TextBox in the toolbars manager, but unfortunately
			// we can't use WM_FORWARDMSG.  The Control.ProcessKeyPreview method gets the parent control
			// which is the embedded XPTab and checks IsHandleCreated, however the actual
			// popup control has the focus so it doesn't call ProcessKeyPreview in the popup control.
			// Therefore, we have to forward the message manually when the user types on these control.
			//
			if ( this.ToolbarsManager != null )
				this.ToolbarsManager.ForwardKeyPressToEditor( e );
			
			base.OnKeyPress (e);
		}
		#endregion OnKeyPress

		#region OnKeyUp
		/// <summary>
		/// Called right before keyup is fired
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyUp( KeyEventArgs e )
		{
			// We need to forward this key to the TextBox in the toolbars manager, but unfortunately
			// we can't use WM_FORWARDMSG.  The Control.ProcessKeyPreview method gets the parent control
			// which is the embedded XPTab and checks IsHandleCreated, however the actual
			// popup control has the focus so it doesn't call ProcessKeyPreview in the popup control.
			// Therefore, we have to forward the message manually when the user types on these control.
			//
			if ( this.ToolbarsManager != null )
				this.ToolbarsManager.ForwardKeyUpToEditor( e );
			
			base.OnKeyUp (e);
		}
		#endregion OnKeyUp

		#region OnMouseDown

		/// <summary>
		/// Called after the mouse goes down.
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains event data.</param>
		protected override void OnMouseDown( MouseEventArgs e )
		{
			this.ToolbarsManager.LeftButtonDownOnMenuItem = false;

			if ( this.ToolbarsManager.Customizing )
			{
				// if we were able to handle the mouse down while customizing then
				// just return. Otherwise fall thru and process the mouse down
				// which will result in the usual behavior
				//
				if( this.ToolbarsManager.ProcessMenuMouseDownWhileCustomizing( this.ControlElement, e ) )
				{
					return;
				}

			}
			
			base.OnMouseDown(e);

			// if we didn't just capture a stub element then capture the control 
			// so we can test for mouse down outside of the control
			//
			if ( Infragistics.Win.ControlUIElementBase.ControlElementWithMouseCapture == null )
				ToolbarsManagerUtilities.SetControlCapture( this, false );

		}

		#endregion OnMouseDown

		#region OnMouseUp

		/// <summary>
		/// Called when the mouse goes up.
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains event data.</param>
		protected override void OnMouseUp( MouseEventArgs e )
		{
			UltraToolbarsManager manager = this.ToolbarsManager;

			// Handle right mouse button clicks
			//
			if ( e.Button == MouseButtons.Right 
				&& manager != null && !manager.Customizing
				&& this.IsHandleCreated )
			{
				Point pt = new Point( e.X, e.Y );
				
				UIElement element = this.ControlUIElement.ElementFromPoint( pt );

				if ( element != null )
				{
					ToolBase tool = element.GetContext( typeof( ToolBase ) ) as ToolBase;

					// System action tools don't show the toolbar list.
					//
					if ( tool is SystemActionTool )
						this.ToolbarsManager.LeftButtonDownOnMenuItem = true;
					else if ( this.MenuAgent.ShowToolbarList( this.PointToScreen( pt ), tool ) )
						return;
				}
			}
		
			base.OnMouseUp( e );

			// reset the flag used to determine why this control is becoming dismantled
			//
			if ( manager != null )
				manager.LeftButtonDownOnMenuItem = false;
		}
		#endregion OnMouseUp

		#region OnPaint

		/// <summary>
		/// Called when the main window's must be redrawn.
		/// </summary>
		/// <param name="pe">A PaintEventArgs that contains event data.</param>
		protected override void OnPaint( PaintEventArgs pe )
		{
			// OnPaint has three states: animation running (the timer is enabled), no animation
			// wanted (paint normally), or the first paint of an animated menu (capture an image
			// and start the timer).
			if ( this.animationTimer != null && this.animationTimer.Enabled )
			{
				// We should only paint on the timer tick (pixel by pixel).
				if ( this.inAnimationTimerTick == false )
				{
					// Because menu animations are supported, we are painting
					// when we shouldn't.  If we double-buffer, copy the
					// screen content here.
					//
					if ( this.DoubleBuffered )
					{
						Rectangle r = this.RectangleToScreen( this.ClientRectangle );
						pe.Graphics.CopyFromScreen( r.X, r.Y, 0, 0, r.Size );
					}
					return;
				}

				// Perform the actual animation.
				this.PerformNextAnimationStep( pe );

				// Get ready for the next step.
				this.animationStepCurrent++;

				// Once the counter passes the total, the last step has been painted and the
				// control is restored to its full, docked state.
				if ( this.animationStepCurrent > this.animationStepTotal )
				{
					// Stop the animation.
					this.AnimationTimer.Enabled = false;

					// First, remove all of the old animation data.
					this.AnimationCleanup();

					// Then, reset the status used to determine whether
					// this menu should be animated
					this.ResetOwnerAnimationStatus();

					// Child controls were hidden while their images were baked into the animation
					// bitmap. They are shown again now that the real layout is drawn.
					foreach ( System.Windows.Forms.Control control in this.Controls )
					{
						if ( control is UltraControlBase )
							control.Visible = true;
					}

					// During the animation Location was negative so that only the bottom-right
					// part showed. It is reset before the dropdown is restored to the full size.
					this.Location = new Point( 0, 0 );
					this.MenuAgent.ResizeDropDown( this.Size );
					this.Dock = DockStyle.Fill;

					// Draw the control
					base.OnPaint( pe );

					// Draw the shadows
					this.MenuAgent.CreateDropShadows();

					// Give the PopupToolBase an opportunity to do
					// what it needs to do after the animation completes
					//
					MenuAgentBase menuAgentLocal = this.MenuAgent;
					PopupToolBase popupTool;

					if (menuAgentLocal != null)
					{
						popupTool = menuAgentLocal.PopupTool;

						if (popupTool != null)
							popupTool.OnActivateAnimationComplete();
					}
				}
			}
			else if( !this.animateNextPaint || !this.SupportsAnimationResolved )	
			{
				// Update the alpha blend mode on the control element (this reset alpha blend mode on control
				// eleemnt back to what is is in the toolbarsmanager in-case it has changed.
				if (this.ToolbarsManager.AlphaBlendMode != this.AlphaBlendMode)
					this.AlphaBlendMode = this.ToolbarsManager.AlphaBlendMode;

				base.OnPaint( pe );

				// Drop Shadows
				//
				this.MenuAgent.CreateDropShadows();
			}
			else
			{
				// The flag is cleared first so that this branch runs once per popup. The Dock
				// setter also stops ignoring changes after this point.
				this.animateNextPaint = false;

				// Create an offscreen image of the existing content.
				this.animationImage = new Bitmap( this.Size.Width, this.Size.Height );

				using ( Graphics g1 = Graphics.FromImage( this.animationImage ) )
				{
					if ( DrawUtility.UseGDIPlusTextRendering == false )
						g1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

					this.ControlUIElement.Draw( g1, new Rectangle( 0, 0, this.Size.Width, this.Size.Height ),
						false, this.ToolbarsManager.AlphaBlendMode );

					foreach ( Control control in this.Controls )
					{
						// Each UltraControlBase child is drawn into its own bitmap at its own
						// size, then placed at its location. The child is hidden so the live
						// control does not paint over the animation.
						if ( control is UltraControlBase )
						{
							// Since UltraControlBase can be resized so need to create bitmap based on its size.
							// 
							Bitmap bitmapControl = new Bitmap(
								control.Size.Width,
								control.Size.Height );

							using ( Graphics g2 = Graphics.FromImage( bitmapControl ) )
							{
								if ( DrawUtility.UseGDIPlusTextRendering == false )
									g2.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

								( (UIElement)( ( (Infragistics.Win.IUltraControlElement)( control ) ).MainUIElement ) ).Draw( g2,
									new Rectangle( 0, 0,
									control.Size.Width,
									control.Size.Height ),
									false,
									AlphaBlendMode.Optimized );
							}

							// Draw the image at the location of the bitmap because the bitmap
							// is now based on the size and location of the control.
							// 
							g1.DrawImageUnscaled( bitmapControl,
								control.Location.X,
								control.Location.Y,
								// Also paint the image at the size of the control.
								// 
								control.Size.Width,
								control.Size.Height );

							bitmapControl.Dispose();

							control.Visible = false;
						}
					}
				}

				// The style must be resolved before the step variables are set, because step count
				// and interval depend on it.
				this.EstablishMenuAnimationStyle();

				this.InitializeMenuAnimationVariables();

				// Draw the background first.
				if ( this.DoubleBuffered )
				{
					Rectangle r = this.RectangleToScreen( this.ClientRectangle );
					pe.Graphics.CopyFromScreen( r.X, r.Y, 0, 0, r.Size );
				}

				// Counting starts at 1, so the first tick shows 1/total of the popup rather than
				// nothing.
				this.animationStepCurrent = 1;
				this.AnimationTimer.Interval = this.animationTimerInterval;
				this.AnimationTimer.Enabled = true;
			}
		}
		#endregion OnPaint

		#endregion Base Class Overrides

		#region Properties

			#region ControlUIElement

		/// <summary>
		/// Returns the MainElement for this control.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( this.mainElement == null )
					this.mainElement = this.GetControlUIElement();

				return this.mainElement;
			}
		}

			#endregion ControlUIElement

			#region ControlElement

		internal ControlUIElementBase ControlElement
		{
			get
			{
				return this.ControlUIElement;
			}
		}

			#endregion ControlElement

			#region InitialSize

		/// <summary>
		/// Returns the size in the control should be initialized to when it is sized by the MenuAgent 
		/// for the first time. This will be the settign placed into the control's Size property.
		/// </summary>
		protected internal virtual Size InitialSize
		{
			get
			{
				// When animating, the control starts at zero size so the timer can grow it step by
				// step. Otherwise it keeps its current size.
				if ( this.SupportsAnimationResolved )
					return new Size( 0, 0 );
				else
					return this.Size;
			}
		}
				
			#endregion InitialSize

			#region MaximumDropDownSize

		internal Size MaximumDropDownSize
		{
			get { return this.maximumDropDownSize; }
			set { this.maximumDropDownSize = value; }
		}

			#endregion MaximumDropDownSize

			#region MenuAgent

		internal MenuAgentBase MenuAgent
		{
			get { return this.menuAgent; }
		}

			#endregion MenuAgent

			#region MinimumDropDownSize

		internal Size MinimumDropDownSize
		{
			get { return this.minimumDropDownSize; }
			set { this.minimumDropDownSize = value; }
		}

			#endregion MinimumDropDownSize

			#region SupportsAnimation

		/// <summary>
		/// Determines if the <see cref="Infragistics.Win.UltraWinToolbars.MenuAnimationStyle"/> - as its defined on the 
		/// <see cref="Infragistics.Win.UltraWinToolbars.UltraToolbarsManager"/> - is supported for this particular object.
		/// </summary>
		protected internal virtual bool SupportsAnimation
		{
			get { return false; }
		}

			#endregion SupportsAnimation

			#region SupportsAnimationResolved

		internal bool SupportsAnimationResolved
		{
			get 
			{ return 
					this.SupportsAnimation && 
					this.IsAnimationActiveOnPopupToolOwner && 
					this.ToolbarsManager.MenuAnimationEnabled && 
					this.ToolbarsManager.MenuAnimationStyle != MenuAnimationStyle.None; 
			}
		}

			#endregion SupportsAnimationResolved

			#region ToolbarsManager

		internal UltraToolbarsManager ToolbarsManager
		{
			get 
			{
				// This relies on a non-null MenuAgent. Most callers still check the manager itself
				// for null.
				return this.MenuAgent.ToolbarsManager;
			}
		}

			#endregion ToolbarsManager

			#region AnimationTimer

		private System.Windows.Forms.Timer AnimationTimer
		{
			get
			{
				// The timer is created on first use and recreated after AnimationCleanup disposes
				// it and clears the field.
				if ( this.animationTimer == null )
				{
					this.animationTimer = Infragistics.Win.Utilities.CreateTimer();
					this.animationTimer.Enabled = false;
					this.animationTimer.Tick += new EventHandler( this.AnimationTimerTick );
				}

				return this.animationTimer;
			}
		}

			#endregion AnimationTimer

			#region IsAnimationActiveOnPopupToolOwner

		/// <summary>
		/// Used to determine whether the animation is supported for this Popup tool.
		/// </summary>
		protected internal virtual bool IsAnimationActiveOnPopupToolOwner
		{
			get { return this.MenuAgent.IsMenuAnimationActive; }
		}

			#endregion // IsAnimationActiveOnPopupToolOwner

		#endregion Properties

		#region Methods

			#region Protected

				#region InitControlStyles

		/// <summary>
		/// Sets the control styles for this control.
		/// </summary>
		protected void InitControlStyles()
		{
			// The popup cannot take focus itself, which is why TakeFocus uses a hidden TextBox
			// child.
			this.SetStyle( ControlStyles.Selectable, false );
			this.SetStyle( ControlStyles.ContainerControl, true );
			// Don't enable the double buffering.
			// 
			this.SetStyle( ControlStyles.OptimizedDoubleBuffer, false );
			this.SetStyle( ControlStyles.ResizeRedraw, true );
			this.SetStyle( ControlStyles.UserMouse, true );
			this.SetStyle( ControlStyles.StandardClick, true );
			this.SetStyle( ControlStyles.StandardDoubleClick, true );
			this.SetStyle( ControlStyles.FixedHeight, true );
			this.SetStyle( ControlStyles.FixedWidth, true );
			// Make sure the control does not become the tab stop.
			//
			this.TabStop = false;
		}

				#endregion InitControlStyles

				#region GetControlUIElement
		/// <summary>
		/// Returns the instance of the main element for this control.
		/// </summary>
		/// <returns></returns>
		protected internal abstract ControlUIElementBase GetControlUIElement();

				#endregion GetControlUIElement

			#endregion Protected

			#region Internal

				#region AccessibilityNotifyClientsInternal

		internal void AccessibilityNotifyClientsInternal( AccessibleEvents accEvent, int childID )
		{
			// Notifying clients after or during disposal would touch a handle that is going away,
			// so such events are dropped.
			if ( this.IsDisposed || this.Disposing )
				return;

			this.AccessibilityNotifyClients( accEvent, childID );
		}

				#endregion AccessibilityNotifyClientsInternal

				#region TakeFocus

		/// <summary>
		/// Gives focus to this editor.
		/// </summary>
		/// <returns>True if it successfully took the focus; otherwise false.</returns>
		internal bool TakeFocus()
		{
			if ( this.IsDisposed || this.Disposing )
				return false;

			// A TextBox placed far off-screen receives focus in place of this non-selectable
			// control. It is created once and reused.
			if ( null == this.focusControl )
			{
				this.focusControl = new TextBox( );
				this.focusControl.Location = new Point( -10000, -10000 );
				this.Controls.Add( this.focusControl );
			}

			return ToolbarsManagerUtilities.FocusControl( this.focusControl );
		}

				#endregion TakeFocus

			#endregion Internal

			#region Private

				#region AnimationCleanup

		private void AnimationCleanup()
		{
			if ( this.animationTimer != null )
			{
				this.animationTimer.Enabled = false;
				this.animationTimer.Tick -= new EventHandler( this.AnimationTimerTick );
				this.animationTimer.Dispose();
				this.animationTimer = null;
			}

			if ( this.animationImage != null )
				this.animationImage.Dispose();
		}

				#endregion AnimationCleanup

				#region AnimationTimer_Tick

		private void AnimationTimerTick( object source, EventArgs e )
		{
			// A tick can still arrive after the timer was disabled, for example after the last
			// step. This guard ignores it.
			if ( !this.AnimationTimer.Enabled )
				return;

			// Let the OnPaint event know that we are paintign
			// in response to the timer tick.
			this.inAnimationTimerTick = true;

			try
			{
				// Get source and destination rectangles.
				this.SetRectsForNextAnimation();

				// Resize the dropdown.
				this.MenuAgent.ResizeDropDown( this.animationDestRect.Size );

				// Location becomes zero or negative, so the control's bottom-right corner stays
				// anchored and that part is revealed first. For a size of 200x100 with a
				// destination of 200x30, the location is (0, -70).
				this.Location = new Point(
					this.animationDestRect.Width - this.Size.Width,
					this.animationDestRect.Height - this.Size.Height );

				this.Invalidate();

				try
				{
					// If the toolbar is the fade style then also set
					// the opacity level of the parent form
					//
					if ( this.animationStyle == MenuAnimationStyle.Fade )
					{
						try
						{
#pragma warning disable 618
							// Changing a form's Opacity can demand UI permission. A
							// SecurityException is swallowed, so the fade then proceeds without
							// opacity changes.
							UIPermission permission = new UIPermission( UIPermissionWindow.AllWindows );
#pragma warning restore 618

							if ( Utilities.CanAssert )
								permission.Assert();

							Form form = this.FindForm();

							if ( form != null && !(form.Disposing || form.IsDisposed))
							{
								// Opacity is the step divided by the total; step 3 of 10 gives
								// 0.3. The last step forces exactly 1.
								if ( this.animationStepCurrent >= this.animationStepTotal )
									form.Opacity = 1;
								else
									form.Opacity = Convert.ToDouble( this.animationStepCurrent ) / Convert.ToDouble( this.animationStepTotal );
							}
						}
						catch (SecurityException)
						{
						}
					}

					// Update forces the invalidated paint now, while inAnimationTimerTick is still
					// true. A paint that arrives later would be suppressed.
					this.Update();
				}
				catch (ObjectDisposedException)
				{
				}
			}
			finally
			{
				this.inAnimationTimerTick = false;
			}
		}

				#endregion AnimationTimer_Tick

				#region EstablishMenuAnimationStyle

		private void EstablishMenuAnimationStyle()
		{
			switch ( this.ToolbarsManager.MenuAnimationStyle )
			{
				default:
					break;
				case MenuAnimationStyle.Fade:
					this.animationStyle = MenuAnimationStyle.Fade;
					break;
				case MenuAnimationStyle.Random:
					// A random value from the manager is cast straight to the style enum. Its
					// range has to line up with the concrete styles handled below.
					this.animationStyle = (MenuAnimationStyle)this.ToolbarsManager.GetNextRandomNumber( 2, 5 );
					break;
				case MenuAnimationStyle.Slide:
					this.animationStyle = MenuAnimationStyle.Slide;
					break;
				case MenuAnimationStyle.Unfold:
					this.animationStyle = MenuAnimationStyle.Unfold;
					break;
			}
		}

				#endregion EstablishMenuAnimationStyle

				#region InitializeMenuAnimationVariables

		private void InitializeMenuAnimationVariables()
		{
			// These values set how many steps and at what tick interval (ms) each style plays.
			// Styles not listed keep the defaults of 1 step and 15 ms.
			switch ( this.animationStyle )
			{
				default:
					break;
				case MenuAnimationStyle.Fade:
					this.animationStepTotal = 10;
					this.animationTimerInterval = 24;
					break;
				case MenuAnimationStyle.Random:
				// Random is listed with Slide as a fallback. EstablishMenuAnimationStyle normally
				// replaces it with a concrete style.
				case MenuAnimationStyle.Slide:
					if ( this.ToolbarsManager.IsNonOffice2000Style )
					{
						this.animationStepTotal = 12;
						this.animationTimerInterval = 15;
					}
					else
					{
						this.animationStepTotal = 10;
						this.animationTimerInterval = 16;
					}
					break;
				case MenuAnimationStyle.Unfold:
					if ( this.ToolbarsManager.IsNonOffice2000Style )
					{
						this.animationStepTotal = 12;
						this.animationTimerInterval = 15;
					}
					else
					{
						this.animationStepTotal = 15;
						this.animationTimerInterval = 15;
					}
					break;
			}
		}

				#endregion InitializeMenuAnimationVariables

				#region PerformNextAnimationStep

		private void PerformNextAnimationStep( PaintEventArgs pe )
		{
			switch ( this.animationStyle )
			{
				default:
					break;
				case MenuAnimationStyle.Fade:
					this.PerformNextFadeAnimationStep( pe );
					break;
				case MenuAnimationStyle.Random:
				case MenuAnimationStyle.Slide:
					this.PerformNextSlideAnimationStep( pe );
					break;
				case MenuAnimationStyle.Unfold:
					this.PerformNextUnfoldAnimationStep( pe );
					break;
			}
		}

				#endregion PerformNextAnimationStep

				#region PerformNextFadeAnimationStep

		private void PerformNextFadeAnimationStep( PaintEventArgs pe )
		{
			Form parentForm = this.FindForm();

			if ( parentForm != null )
			{
				// Copy the destination rect from the animation image.
				Rectangle rect = new Rectangle( new Point( 0, 0 ), this.Size );
				pe.Graphics.DrawImage( this.animationImage, rect, rect, GraphicsUnit.Pixel );
			}
		}

				#endregion PerformNextFadeAnimationStep

				#region PerformNextSlideAnimationStep

		private void PerformNextSlideAnimationStep( PaintEventArgs pe )
		{
			// Copy the destination rect from the animation image.
			Rectangle rect = new Rectangle( new Point( 0, 0 ), this.Size );
			pe.Graphics.DrawImage( this.animationImage, rect, rect, GraphicsUnit.Pixel );
		}

				#endregion PerformNextSlideAnimationStep

				#region PerformNextUnfoldAnimationStep

		private void PerformNextUnfoldAnimationStep( PaintEventArgs pe )
		{
			// Copy the destination rect from the animation image.
			Rectangle rect = new Rectangle( new Point( 0, 0 ), this.Size );
			pe.Graphics.DrawImage( this.animationImage, rect, rect, GraphicsUnit.Pixel );
		}

				#endregion PerformNextUnfoldAnimationStep

				#region ResetOwnerAnimationStatus

		/// <summary>
		/// After the animation is complete, we need to reset the status regarding whether the 
		/// menu that was just added to the form was animated or not.
		/// </summary>
		private void ResetOwnerAnimationStatus()
		{
			// Clearing this flag ends animation for this menu until the owner sets it again.
			this.MenuAgent.IsMenuAnimationActive = false;
		}

				#endregion ResetOwnerAnimationStatus

				#region SetRectsForNextAnimation

		private void SetRectsForNextAnimation()
		{
			switch ( this.animationStyle )
			{
				default:
					break;
				case MenuAnimationStyle.Fade:
					this.SetRectsForNextFadeAnimation();
					break;
				case MenuAnimationStyle.Random:
				case MenuAnimationStyle.Slide:
					this.SetRectsForNextSlideAnimation();
					break;
				case MenuAnimationStyle.Unfold:
					this.SetRectsForNextUnfoldAnimation();
					break;
			}
		}

				#endregion SetRectsForNextAnimation

				#region SetRectsForNextFadeAnimation

		private void SetRectsForNextFadeAnimation()
		{
			// Fade keeps the full size every step. Only the form opacity changes in the tick.
			this.animationSourceRect = new Rectangle( new Point( 0, 0 ), this.Size );
			this.animationDestRect = this.animationSourceRect;
		}

				#endregion SetRectsForNextFadeAnimation

				#region SetRectsForNextSlideAnimation

		private void SetRectsForNextSlideAnimation()
		{
			// Integer division can leave the final step short: a height of 100 over 12 steps gives
			// 8 px per step, so step 12 reaches 96. The completion code then resizes to the full
			// Size.
			int nextStepHorizontal = this.Size.Height / this.animationStepTotal;
			this.animationSourceRect = new Rectangle( new Point( 0, 0 ), this.Size );
			this.animationDestRect = this.animationSourceRect;
			this.animationDestRect.Height = nextStepHorizontal * this.animationStepCurrent;
			// Offsetting the source to the bottom keeps the visible slice aligned with the
			// negative Location set in the tick.
			this.animationSourceRect.Offset( 0, this.Size.Height - nextStepHorizontal * this.animationStepCurrent );
		}

				#endregion SetRectsForNextSlideAnimation

				#region SetRectsForNextUnfoldAnimation

		private void SetRectsForNextUnfoldAnimation()
		{
			int nextStepHorizontal = this.Size.Height / this.animationStepTotal;
			// Width grows over total+2 steps, so it lags behind the height. For a width of 140 and
			// 12 steps that is 10 px per step, reaching 120 at step 12. Math.Min caps it at the
			// full width.
			int nextStepVertical = this.Size.Width / ( this.animationStepTotal + 2 );
			int newHeight = nextStepHorizontal * this.animationStepCurrent;
			int newVertical = Math.Min( this.Size.Width, nextStepVertical * this.animationStepCurrent );
			this.animationSourceRect = new Rectangle( new Point( 0, 0 ), this.Size );
			this.animationDestRect = this.animationSourceRect;
			this.animationDestRect.Width = newVertical;
			this.animationDestRect.Height = newHeight;
			this.animationSourceRect.Offset(this.Size.Width - newVertical, this.Size.Height - newHeight);
		}

				#endregion SetRectsForNextUnfoldAnimation

			#endregion Private

		#endregion Methods

		#region PopupControlAccessibleObject Class

		private class PopupControlAccessibleObject : Control.ControlAccessibleObject
		{
			private AccessibleObject mainElementAccessibleObject;

			internal PopupControlAccessibleObject(PopupControlBase popupControl) :
				base(popupControl)
			{
				popupControl.AccessibleRole = AccessibleRole.MenuPopup;
				mainElementAccessibleObject = new UIElementAccessibleObject(popupControl.GetControlUIElement(), AccessibleRole.MenuPopup)
					.AccessibleObject;
			}

			public override AccessibleObject HitTest(int x, int y)
			{
				AccessibleObject hitTest = base.HitTest(x, y);

				// The control's own object or a miss defers to the main UI element's accessible
				// tree, so menu items can be hit-tested.
				if (hitTest == this || hitTest == null)
					hitTest = this.mainElementAccessibleObject.HitTest(x,y);

				return hitTest;
			}
		}

		#endregion // PopupControlAccessibleObject Class

		#region UIAutomation
		
			#region PopupControlBaseUIAutomationProviderStub
		/// <summary>
		/// A UI Automation provider stub for the popup control.
		/// </summary>
		protected class PopupControlBaseUIAutomationProviderStub : UltraControlBase.UltraControlUIAProviderStub
		{
			#region Constructor
			internal PopupControlBaseUIAutomationProviderStub(PopupControlBase popupControlBase) : base(popupControlBase)
			{
			}
			#endregion Constructor

			#region ElementProviderFromPoint
			/// <summary>
			/// Returns an <see cref="IRawElementProviderFragment"/>
			/// </summary>
			/// <param name="clientPoint">Contains the x and y coordinates</param>
			/// <returns>Returns an AccessibilityObject for the current point</returns>
			public override IRawElementProviderFragment ElementProviderFromPoint(Point clientPoint)
			{
				IRawElementProviderFragment provider = base.ElementProviderFromPoint(clientPoint);

				if (provider == null)
					return null;

				IAutomationProviderFromPoint stub = Infragistics.Win.UIAutomation.Utilities.GetStub(provider) as IAutomationProviderFromPoint;

				// Drills down through nested stubs until one returns null, giving the deepest
				// provider under the point.
				while (stub != null)
				{
					IRawElementProviderFragment next = stub.AutomationProviderFromPoint(clientPoint);

					if (next == null)
						break;

					provider = next;

					stub = Infragistics.Win.UIAutomation.Utilities.GetStub(provider) as IAutomationProviderFromPoint;
				}

				return provider;
			}
			#endregion ElementProviderFromPoint

			#region GetControlType
			/// <summary>
			/// Indicates the type of Control being provided
			/// corresponds to the value from the UIAutomation enum
			/// </summary>
			/// <returns>Pane is returned since that is the ControlType for this control</returns>
			public override ControlType GetControlType()
			{
				return ControlType.Pane;
			}
			#endregion GetControlType

			#region	PopupControl
			/// <summary>
			/// Returns the PopupControlBase Object
			/// </summary>
			private PopupControlBase PopupControl
			{
				get
				{
					return this.UltraControl as PopupControlBase;
				}
			}
			#endregion PopupControl

			#region UltraToolbarsManager
			/// <summary>
			/// Returns the associated UltraToolbarsManager
			/// </summary>
			private UltraToolbarsManager UltraToolbarsManager
			{
				get
				{
					return PopupControl.ToolbarsManager;
				}
			}
			#endregion UltraToolbarsManager
		}
			#endregion PopupControlBaseUIAutomationProviderStub

		#endregion UIAutomation

		#region Gesture Support

		#region GestureConsumer

		private ToolbarsEventManager EventManager
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				return manager != null ? manager.EventManager : null;
			}
		}

		internal bool GesturesEnabledResolved
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				return manager != null ? manager.GesturesEnabledResolved : false;
			}
		}

		int IGestureConsumer.ConvertItemsToScrollUnits(UIElement containerElement, Orientation orientation, int items)
		{
			return GestureConsumer.ConvertItemsToScrollUnits(containerElement, orientation, items);
		}

		int IGestureConsumer.ConvertPixelsToScrollUnits(UIElement containerElement, Orientation orientation, int pixels)
		{
			return GestureConsumer.ConvertPixelsToScrollUnits(containerElement, orientation, pixels);
		}

		GestureInfo IGestureConsumer.GetGestureInfo(Point clientPos)
		{
			return GestureConsumer.GetGestureInfo(this, clientPos);
		}

		bool IGestureConsumer.GesturesEnabled
		{
			get { return this.Enabled && this.GesturesEnabledResolved; }
		}

		bool IGestureConsumer.StartDragSelection(UIElement containerElement, Keys modifierKeys, out IEnumerable<ISelectableItem> initialSelection, out Type selectableItemType)
		{
			return GestureConsumer.StartDragSelection(containerElement, modifierKeys, out initialSelection, out selectableItemType);
		}

		bool IGestureConsumer.SupportsPressAndHold(Point clientPos)
		{
			return GestureConsumer.SupportsPressAndHold(this.ToolbarsManager, clientPos);
		}

		SupportedPanningActions IGestureConsumer.GetSupportedPanningActions(UIElement containerElement, Point clientPos)
		{
			return GestureConsumer.GetSupportedPanningActions(containerElement, clientPos);
		}
		
		bool IGestureConsumer.PerformDefaultAction(GestureEventArgs eventArgs)
		{
			return GestureConsumer.PerformDefaultAction(eventArgs);
		}

		void IGestureConsumer.StartGesture(Gesture gesture)
		{
			GestureConsumer.StartGesture(this.ToolbarsManager, gesture);
		}

		void IGestureConsumer.RaiseEvent(GestureEventIds eventId, EventArgs eventArgs)
		{
			this.RaiseGestureEventInternal(eventId, eventArgs);
		}

		#endregion GestureConsumer

		#region Member Variables

		private Point? prevTouchPoint;
		private UltraToolbarsDockArea.GestureAreaType currentGestureArea;

		private object gestureContext = null;

		#endregion Member Variables
		

		#region Base Class Overrides

		#region OnGestureQueryStatus

		/// <summary>
		/// Overriden. Called when this control receives a <see cref="GestureEventIds.QueryStatus"/> Gesture event.
		/// </summary>
		/// <param name="e">Event parameter.</param>
		protected internal override void OnGestureQueryStatus(GestureQueryStatusEventArgs e)
		{
			// Any gesture area from a previous gesture is cleared, which also clears
			// GestureInProgress on the manager.
			this.CurrentGestureArea = UltraToolbarsDockArea.GestureAreaType.None;

			// Raise the GestureQueryStatus event
			//
			if (this.EventManager.IsEnabled(ToolbarEventIds.GestureQueryStatus))
				base.OnGestureQueryStatus(e);
		}

		#endregion OnGestureQueryStatus

		#region OnGestureStarting

		/// <summary>
		/// Overriden. Called when this control receives a <see cref="GestureEventIds.Starting"/> Gesture event.
		/// </summary>
		/// <param name="e">Event parameter.</param>
		protected internal override void OnGestureStarting(GestureStartingEventArgs e)
		{
			// Raise the GestureStarting event
			//
			if (this.EventManager.IsEnabled(ToolbarEventIds.GestureStarting))
				base.OnGestureStarting(e);

			// The gesture event is raised even when gestures are disabled. Only the scroll setup
			// below is skipped.
			if (!((IGestureConsumer)this).GesturesEnabled)
				return;
			
			this.prevTouchPoint = null;

			this.gestureContext = null;

			this.CurrentGestureArea = UltraToolbarsDockArea.GestureAreaType.None;

			UIElement containerElement = this.GetGestureContainerUIElement(e.Location, true);

			// For gesture area, we want to scroll row or item at a time not pixel at a time because
			// we don't want to go outside.
			//
			if (containerElement != null && !(containerElement is PopupGalleryGroupAreaUIElement))
				this.prevTouchPoint = new Point?(e.Location);
		}

		#endregion // OnGestureStarting

		#region OnGestureCompleted

		/// <summary>
		/// Overriden. Called when this control receives a <see cref="GestureEventIds.Completed"/> Gesture event. 
		/// The coresponding <see cref="GestureEventIds.Starting"/> Gesture event will already have been 
		/// handled.
		/// </summary>
		/// <param name="e">Event parameter.</param>
		protected internal override void OnGestureCompleted(GestureCompletedEventArgs e)
		{
			this.CurrentGestureArea = UltraToolbarsDockArea.GestureAreaType.None; 

			this.gestureContext = null;

			// Raise the GestureCompleted event
			//
			if (this.EventManager.IsEnabled(ToolbarEventIds.GestureCompleted))
				base.OnGestureCompleted(e);
		}

		#endregion // OnGestureCompleted

		#region OnPanGesture

		/// <summary>
		/// Overriden. Called when this control receives a <see cref="GestureEventIds.Pan"/> Gesture event.
		/// </summary>
		/// <param name="e">Event parameter.</param>
		protected internal override void OnPanGesture(PanGestureEventArgs e)
		{
			// Raise the PanGesture event
			//
			if (this.EventManager.IsEnabled(ToolbarEventIds.PanGesture))
				base.OnPanGesture(e);

			// If an event handler marked the pan as handled, the built-in scroll is skipped.
			if (e.Handled)
				return;

			if (!((IGestureConsumer)this).GesturesEnabled)
				return;

            this.DoTouchScroll(e);
		}

		#endregion OnPanGesture

		#region OnZoomGesture

		/// <summary>
		/// Overriden. Called when this control receives a <see cref="GestureEventIds.Zoom"/> Gesture event.
		/// </summary>
		/// <param name="e">Event parameter.</param>
		protected internal override void OnZoomGesture(ZoomGestureEventArgs e)
		{
			// Raise the ZoomGesture event
			//
			if (this.EventManager.IsEnabled(ToolbarEventIds.ZoomGesture))
				base.OnZoomGesture(e);
		}

		#endregion OnZoomGesture

		#region OnRotateGesture

		/// <summary>
		/// Overriden. Called when this control receives a <see cref="GestureEventIds.Rotate"/> Gesture event.
		/// </summary>
		/// <param name="e">Event parameter.</param>
		protected internal override void OnRotateGesture(RotateGestureEventArgs e)
		{
			// Raise the RotateGesture event
			//
			if (this.EventManager.IsEnabled(ToolbarEventIds.RotateGesture))
				base.OnRotateGesture(e);
		}

		#endregion OnRotateGesture

		#region OnPressAndTapGesture

		/// <summary>
		/// Overriden. Called when this control receives a <see cref="GestureEventIds.PressAndTap"/> Gesture event.
		/// </summary>
		/// <param name="e">Event parameter.</param>
		protected internal override void OnPressAndTapGesture(PressAndTapGestureEventArgs e)
		{
			// Raise the PressAndTapGesture event
			//
			if (this.EventManager.IsEnabled(ToolbarEventIds.PressAndTapGesture))
				base.OnPressAndTapGesture(e);
		}

		#endregion OnPressAndTapGesture

		#region OnTwoFingerTapGesture

		/// <summary>
		/// Overriden. Called when this control receives a <see cref="GestureEventIds.TwoFingerTap"/> Gesture event.
		/// </summary>
		/// <param name="e">Event parameter.</param>
		protected internal override void OnTwoFingerTapGesture(TwoFingerTapGestureEventArgs e)
		{
			// Don't do anything with this gesture
			// -----------------------------------

			// Raise the TwoFingerTapGesture event
			//
			if (this.EventManager.IsEnabled(ToolbarEventIds.TwoFingerTapGesture))
				base.OnTwoFingerTapGesture(e);
		}

		#endregion OnTwoFingerTapGesture

		#region OnPressAndHoldGesture

		/// <summary>
		/// Overriden. Called when this control receives a <see cref="GestureEventIds.PressAndHold"/> Gesture event.
		/// </summary>
		/// <param name="e">Event parameter.</param>
		protected internal override void OnPressAndHoldGesture(PressAndHoldGestureEventArgs e)
		{
			// Raise the PressAndHoldGesture event
			//
			if (this.EventManager.IsEnabled(ToolbarEventIds.PressAndHoldGesture))
				base.OnPressAndHoldGesture(e);
		}

		#endregion OnPressAndHoldGesture

		#endregion // Base Class Overrides

		#region Methods

		private void DoTouchScroll(PanGestureEventArgs e)
		{
			// No prevTouchPoint means the gesture did not start over a scrollable menu area.
			if (this.prevTouchPoint != null)
			{
				Point current = e.Location;

				// Use vertical scrollbar in case of going up and down and horizontal for left and right.
				int dy = this.prevTouchPoint.Value.Y - current.Y;
				int absDy = Math.Abs(dy);
				
				int scrollUnits = 0;

				if (0 != dy)
				{
					switch (this.CurrentGestureArea)
					{
						case UltraToolbarsDockArea.GestureAreaType.MenuArea:
							{
								MenuItemAreaUIElement menuItemElem = this.GetGestureContainerUIElement(UltraToolbarsDockArea.GestureAreaType.MenuArea) as MenuItemAreaUIElement;

								if (null != menuItemElem)
								{
									MenuAgentBase menuAgent = this.MenuAgent;

									int firstItemIndex = menuAgent.GetFirstItemIndex(menuItemElem);
									int lastItemIndex = menuAgent.GetLastItemIndex(menuItemElem);
									// This is one less than the visible item count when the
									// indexes are inclusive. With zero or one item there is no
									// scrolling.
									int itemsPerPage = lastItemIndex - firstItemIndex;

									if (itemsPerPage > 0)
									{
										// Only scroll once the touch point has moved at least one item height,
										// so that the scrolling is proportional to the movement instead of
										// scrolling an item for each pixel.
										//
										int itemHeight = this.Height / itemsPerPage;
										
										if ( absDy >= itemHeight )
											scrollUnits = dy / itemHeight;

										if (0 != scrollUnits)
										{
											int newFirstItemIndex = firstItemIndex + scrollUnits;

											// A scroll that would pass either end is ignored
											// entirely, not clamped. prevTouchPoint is kept, so
											// the movement keeps accumulating.
											if (newFirstItemIndex < 0
												|| newFirstItemIndex + itemsPerPage >= menuAgent.GetVisibleMenuItemCount(menuItemElem))
											{
												return;
											}

											menuAgent.SetFirstItemIndex(menuItemElem, newFirstItemIndex);
											menuItemElem.DirtyChildElements(true);
											// The reference point moves only when a scroll
											// happens, so leftover movement below one item height
											// carries into the next pan event.
											this.prevTouchPoint = current;
											e.Handled = true;
										}
									}
								}
							}
							break;
					}
				}
			}
		}

		internal UIElement GetGestureContainerUIElement(Point location, bool startingGesture)
		{
			UIElement mainElement = this.ControlElement;

			if (null == mainElement)
				return null;

			UIElement element = mainElement.ElementFromPoint(location);

			if (null != element)
			{
				UIElement parent = element.GetAncestor(typeof(PopupGalleryGroupAreaUIElement));
			
				// A gallery ancestor that shows a dropdown scroll bar takes precedence over an
				// enclosing menu item area.
				if (null != parent && ((PopupGalleryGroupAreaUIElement)parent).GalleryTool.ShowScrollBarInDropDown())
				{
					// Only the start of a gesture records the area and context. Later lookups
					// reuse them so the same container is found again.
					if (startingGesture)
					{
						this.CurrentGestureArea = UltraToolbarsDockArea.GestureAreaType.GalleryPreviewArea;
						this.gestureContext = parent.GetContext();
					}

					return parent;
				}

				parent = element.GetAncestor(typeof(MenuItemAreaUIElement));

				if (null != parent)
				{
					if (startingGesture)
					{
						this.CurrentGestureArea = UltraToolbarsDockArea.GestureAreaType.MenuArea;
						this.gestureContext = parent.GetContext();
					}

					return parent;
				}
			}

			return null;
		}

		private UIElement GetGestureContainerUIElement(UltraToolbarsDockArea.GestureAreaType gestureArea)
		{
			UIElement mainElement = this.ControlElement;

			if (null == mainElement)
				return null;

			UltraToolbarsManager manager = this.ToolbarsManager;
			
			if (null == manager)
				return null;

			switch (gestureArea)
			{
				case UltraToolbarsDockArea.GestureAreaType.MenuArea:
					// The context saved when the gesture started picks the matching menu item area
					// when several exist.
					return mainElement.GetDescendant(typeof(MenuItemAreaUIElement), this.gestureContext);
				case UltraToolbarsDockArea.GestureAreaType.GalleryPreviewArea:
					return mainElement.GetDescendant(typeof(PopupGalleryGroupAreaUIElement));
				default:
					return null;
			}
		}

		private UltraToolbarsDockArea.GestureAreaType CurrentGestureArea
		{
			get
			{
				return this.currentGestureArea;
			}
			set
			{
				// The manager's GestureInProgress is updated only on a real change, and it is true
				// for any area other than None.
				if (this.currentGestureArea != value)
				{
					this.currentGestureArea = value;

					UltraToolbarsManager manager = this.ToolbarsManager;

					if (null != manager)
					{
						manager.GestureInProgress = this.currentGestureArea != UltraToolbarsDockArea.GestureAreaType.None;
					}
				}
			}
		}

		internal void RaiseGestureEventInternal(GestureEventIds eventId, EventArgs eventArgs)
		{
			// The args are cast with "as", so args of the wrong type reach the handler as null.
			// Unknown ids are ignored.
			switch (eventId)
			{
				case GestureEventIds.QueryStatus:
					this.OnGestureQueryStatus(eventArgs as GestureQueryStatusEventArgs);
					break;
				case GestureEventIds.Starting:
					this.OnGestureStarting(eventArgs as GestureStartingEventArgs);
					break;
				case GestureEventIds.Completed:
					this.OnGestureCompleted(eventArgs as GestureCompletedEventArgs);
					break;
				case GestureEventIds.Pan:
					this.OnPanGesture(eventArgs as PanGestureEventArgs);
					break;
				case GestureEventIds.Zoom:
					this.OnZoomGesture(eventArgs as ZoomGestureEventArgs);
					break;
				case GestureEventIds.Rotate:
					this.OnRotateGesture(eventArgs as RotateGestureEventArgs);
					break;
				case GestureEventIds.PressAndTap:
					this.OnPressAndTapGesture(eventArgs as PressAndTapGestureEventArgs);
					break;
				case GestureEventIds.TwoFingerTap:
					this.OnTwoFingerTapGesture(eventArgs as TwoFingerTapGestureEventArgs);
					break;
				case GestureEventIds.PressAndHold:
					this.OnPressAndHoldGesture(eventArgs as PressAndHoldGestureEventArgs);					
					break;
			}
		}

		#endregion // Methods

		#endregion // Gesture Support

	}
}
