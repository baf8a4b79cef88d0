using System;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// A <see cref="Form"/> derived class that is used by
	/// <see cref="WindowDockingArea"/> objects that are floating.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	public class FloatingWindowContainer : Form, IUltraControlElement, IReceiveMouseMessage, IOwnedForm, IOwnedFormToolbarsShouldDeactivateActiveTool
	{
		#region Private Members

		private System.ComponentModel.Container components;
		private DockAreaPane dockArea;
		private UltraDockManager manager;
		private FloatingWindowContainerUIElement controlElement;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler = null;
		private bool synchronizing;
		private bool hooksInstalled;
		private bool creatingHandle;
		private FormClosedEventHandler formClosedHandler = null;
		#endregion Private Members

		#region Constructor

        internal FloatingWindowContainer()
			: base()
		{
			this.AutoScaleMode = AutoScaleMode.None;
			
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.SetStyle( ControlStyles.UserPaint, true );
			this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );

			// Set the Opaque style to true.
			//
			this.SetStyle( ControlStyles.Opaque, true );

			this.SetStyle( ControlStyles.UserMouse, true );

			this.SetStyle( ControlStyles.Selectable, false );

			this.SetStyle( ControlStyles.SupportsTransparentBackColor, false );

			// Also updates the new styles we set in the InitializeComponent.
			//
			this.UpdateStyles( );
		}

		#endregion Constructor

		#region Public Methods

		

		/// <summary>
		/// This can be called again when the hosted dock area changes. Handlers are removed first
		/// so that the old owner's FormClosed subscription is never doubled. Note that only the new
		/// area's SubObjectPropChanged is subscribed here, and the old one is not unsubscribed.
		/// </summary>
		internal void Initialize( DockAreaPane dockArea )
		{
			// Init gets called when the dock area that this container is for changes.
			// Unhook notifications from any subobjects.
			//
			this.UninstallHooks( );

			this.dockArea = dockArea;
			this.manager = dockArea.Manager;

			// Properties are synchronized before the change handler is attached, so this first
			// pass does not trigger itself.
			this.SynchronizeDockAreaProperties( );

			this.dockArea.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.InstallHooks( );
		}

		#endregion Public Methods

		#region Public Properties

		#region Cursor

		/// <summary>
		/// Gets or sets the cursor that should be used when the mouse is over the control.
		/// </summary>
		public override Cursor Cursor
		{
			get
			{
				if ( null != this.ControlUIElement )
				{
					// Get the current cursor of the element. Normally
					// this will return null which will result in this
					// controls base cursor getting called.
					//
					Cursor cursor = this.ControlUIElement.CurrentCursor;

					if ( null != cursor )
						return cursor;
				}

				// If we don't have a cursor from the element use the manager's cursor
				//
				if ( this.manager != null )
					return this.manager.Cursor;

				return base.Cursor;
			}

			set
			{
				base.Cursor = value;
			}
		}

		#endregion Cursor

		#region DisplayRectangle

	    /// <summary>
		/// Gets the client rectangle of a container.
		/// </summary>
		public override System.Drawing.Rectangle DisplayRectangle
		{
			// Override to take into account the frame size
			//
			get
			{
				Rectangle rect = base.DisplayRectangle;

				Size size = this.FrameSize;

				// The frame is reserved on every edge, so a 200x150 area with a 4x4 frame leaves a
				// 192x142 display rectangle.
				rect.Inflate( -size.Width, -size.Height );

				return rect;
			}
		}

		#endregion DisplayRectangle

		#region Manager

		/// <summary>
		/// Gets the <b>UltraDockManager</b> for the container
		/// </summary>
		public UltraDockManager Manager
		{
			get 
			{ 
				return this.manager; 
			} 
		}

		#endregion Manager

		#region DockAreaPane

		/// <summary>
		/// Gets the <see cref="DockAreaPane"/> object.
		/// </summary>
		public DockAreaPane DockAreaPane
		{
			get
			{
				return this.dockArea;
			}
		}

		#endregion DockAreaPane

		#region DockingArea

		internal WindowDockingArea DockingArea
		{
			get
			{
				if (this.DockAreaPane == null)
					return null;

				return this.DockAreaPane.Container;
			}
		}

		#endregion DockingArea

		#region ControlElement

		/// <summary>
		/// Returns the main UIElement for the control.
		/// </summary>
        protected virtual ControlUIElementBase ControlUIElement
		{
			get 
			{ 
				if ( null == this.controlElement && this.Manager != null )
					this.controlElement = new FloatingWindowContainerUIElement( this, this.Manager );

				return this.controlElement; 
			}
		}

		#endregion ControlElement

		#region SubObjectPropChangeHandler

		/// <summary>
		/// Returns reference to the internal sink that is used to receive property change notifications
		/// from the sub objects.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( this.subObjectPropChangeHandler == null )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

		#endregion SubObjectPropChangeHandler

		#region FormClosedHandler

        internal FormClosedEventHandler FormClosedHandler
		{
			get
			{
				if ( null == this.formClosedHandler )
					this.formClosedHandler = new FormClosedEventHandler( this.OnParentFormClosed );

				return formClosedHandler;
			}
		}

		#endregion FormClosedHandler 

		#region FrameSize
		
		private Size FrameSize
		{
			get
			{					
				DockAreaPane dockArea = this.DockAreaPane;

				if ( null == dockArea )
					return Size.Empty;

				// Resizable areas use the sizing border, otherwise the thin fixed border. The
				// window's own FormBorderStyle is None, so this value is the frame reserved inside
				// the window.
				if ( dockArea.SettingsResolved.AllowResize == DefaultableBoolean.True )
					return SystemInformation.FrameBorderSize;
				
				return SystemInformation.FixedFrameBorderSize;
			}
		}

		#endregion FrameSize

		#endregion Public Properties
		
		#region Private/Internal Methods

		#region OnKeyHookMessage

		private void OnKeyHookMessage( object sender, KeyHookEventArgs e )
		{
			if ( KeyEventType.KeyDown == e.EventType && null != this.ControlUIElement )
				this.ControlUIElement.ProcessKeyDown( e );
		}

		#endregion OnKeyHookMessage

		#region InstallHooks

		private void InstallHooks( )
		{
			if ( this.hooksInstalled )
				return;

			// The owner's FormClosed handler is attached in every mode. The keyboard hook below is
			// attached only at design time.
			Form owner = Utilities.GetOwner( this );
			if ( null != owner )
				owner.FormClosed += this.FormClosedHandler;

			// Only do the hook in the design mode.
			//
			if ( null == this.Manager || ! this.Manager.IsDesignMode )
				return;

			// Will be used to determine if acceptable mouse activity came from hooks in the design mode.
			this.hooksInstalled = true;

			this.AddHook( );
		}

		#endregion InstallHooks

		#region AddHook

		private void AddHook( )
		{
			KeyboardHookManager.KeyHook += new KeyHookEventHandler( this.OnKeyHookMessage );
		}
		
		#endregion AddHook

		#region RemoveHook

		private void RemoveHook( )
		{
			KeyboardHookManager.KeyHook -= new KeyHookEventHandler( this.OnKeyHookMessage );
		}

		#endregion RemoveHook

		#region UninstallHooks

		/// <summary>
		/// Safe to call more than once: removing a handler that is not attached does nothing, and
		/// the hook flag stops a second RemoveHook.
		/// </summary>
		private void UninstallHooks( )
		{
			Form owner = Infragistics.Win.Utilities.GetOwner( this );
			if ( null != owner )
				owner.FormClosed -= this.FormClosedHandler;

			if ( ! this.hooksInstalled )
				return;

			// Will be used to determine if acceptable mouse activity came from hooks in the design mode.
			this.hooksInstalled = false;

			this.RemoveHook( );
		}

		#endregion UninstallHooks

		#region OnPaint

		/// <summary>
		/// Event called when the control needs to be painted.
		/// </summary>
		/// <param name="pe">Specifies the event details.</param>
		protected override void OnPaint(PaintEventArgs pe)
		{
			// If the manager is updating then skip all the operations. The elements were being
			// updated even when the manager was updating and hence could cause problems.
			//
			if ( null != this.ControlUIElement
                && null != this.manager && ! this.manager.IsUpdating )
			{
				this.SuspendLayout( );

				// Specify alpha blending mode when drawing.
				//
				this.ControlUIElement.Draw( pe.Graphics, pe.ClipRectangle , ! GetStyle( ControlStyles.OptimizedDoubleBuffer ), this.manager.AlphaBlendMode );

				this.ResumeLayout( );
			}

			base.OnPaint (pe);
		}

		#endregion OnPaint

		#region Dispose

		/// <summary>
		/// Releases the unmanaged resources used by the Control and optionally releases the managed resources. 
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose (bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			
			this.UninstallHooks( );

			base.Dispose (disposing);
		}
		#endregion Dispose

		#region EnsureCaptionIsVisible

		internal void EnsureCaptionIsVisible( )
		{
			if ( null == this.Manager || this.Manager.DragManager.IsDragging )
				return;

			if ( ! this.IsHandleCreated )
				return;

			if ( ! this.Visible )
				return;

			PaneCaptionUIElement elem = this.GetMainCaptionElement( );

			if ( null == elem || null == elem.Control )
				return;

			// Don't do anything while the control is hidden at -10000, -10000.
			//
			if ( elem.Control.Left == -10000 )
				return;

			Rectangle captionRect = RectangleToScreen( elem.Rect, elem.Control );

			if ( captionRect.IsEmpty )
				return;

			Rectangle rectScreen = UIElement.GetDeskTopWorkArea( captionRect );
			// If any part of the caption is in the work area, the user can still grab it, so the
			// window is left where it is.
			if ( rectScreen.IntersectsWith( captionRect ) )
				return;

			// Use Bounds instead of the Size because Size returns the ClientSize.
			//
			Rectangle size = this.Bounds;
			
			// Only one edge is corrected per call, checked in the order top, bottom, left, right.
			// Any remaining offset is handled the next time the location changes.
			if ( captionRect.Top < rectScreen.Top )
				this.Top = rectScreen.Top;
			else if ( captionRect.Top >= rectScreen.Bottom )
				this.Top = rectScreen.Bottom - size.Height;
			else if ( captionRect.Left < rectScreen.Left )
				this.Left = rectScreen.Left;
			else if ( captionRect.Left >= rectScreen.Right )
				this.Left = rectScreen.Right - size.Width;
		}

		#endregion EnsureCaptionIsVisible

		#region GetMainCaptionElement
		
		private PaneCaptionUIElement GetMainCaptionElement( )
		{
			if ( null == this.DockAreaPane )
				return null;

			// Get the containing control of the dock area.
			//
			DockControlBase control = this.DockAreaPane.ContainingControl;

			// Try to get the caption of the dock area.
			//
			PaneCaptionUIElement elem = this.GetCaptionElement( control );

			if ( null != elem )
				return elem;

			// If we couldn't get the caption UI element of the dock area then
			// get the caption element of the active panes in the dock area.
			//
			DockAreaPane dockAreaPane = this.DockAreaPane;
			// The loop runs at most once. The style is checked against the first pane only, and
			// every path then returns or breaks.
			foreach ( DockablePaneBase pane in dockAreaPane.Panes )
			{
				switch ( dockAreaPane.ChildPaneStyle )
				{
					case ChildPaneStyle.TabGroup:
						DockablePaneBase selectedTabPane = dockAreaPane.SelectedTabPane;
						if ( null == selectedTabPane )
							return null;
						return GetCaptionElement( selectedTabPane.ContainingControl ); 
					case ChildPaneStyle.SlidingGroup:
						// In sliding group, floating window will not contain any child
						// panes so it can't have a main caption.
						//
						return null;
					default:
						if ( pane is DockableControlPane )
						{
							// See if the control is parented in the dock area control.
							//
							if ( ! control.Contains( pane.ContainingControl ) )
								return null;

							return GetCaptionElement( pane.ContainingControl );
						}
						break;
				}

				// If we reached here then we should just break
				//
				break;
			}

			return null;
		}

		private PaneCaptionUIElement GetCaptionElement( DockControlBase control )
		{
			// If control is null then return null.
			//
			if ( null == control )
				return null;

			// Get the root ui element of the control.
			//
			UIElement root = ( (IUltraControlElement)control ).MainUIElement;

			// If the root element is null then return null.
			//
			if ( null == root )
				return null;

			// If the ui manager is laying out elements then don't bother
			// verifying the child elements. VerifyChildElements will not
			// return any valid values if the manager is laying out elements.
			//
			if ( ! this.manager.IsLayoutSuspended
				&& root.ChildElementsDirty )
			{
				// An element whose rect was never set is given the control's client area, so the
				// verify call has bounds to lay children out in.
				if ( root.Rect.IsEmpty )
					root.Rect = control.ClientRectangle;
				root.VerifyChildElements( true );
			}

			return root.GetDescendant( typeof( PaneCaptionUIElement ) ) as PaneCaptionUIElement;
		}

		#endregion GetMainCaptionElement

		#region OnLocationChanged
		/// <summary>
		/// Event called when the <see cref="Control.Location"/> proeprty has been changed
		/// </summary>
		/// <param name="e">Event arguemnts</param>
		protected override void OnLocationChanged(EventArgs e)
		{
			DockAreaPane dockArea = this.DockAreaPane;
			
			// Update the floating location of the dock area with the new location of the
			// floating window container.
			//
			if ( null != dockArea )
			{
				// if we aren't synchronizing then syncronize the
				// area right away
				if ( !this.synchronizing )
				{
					this.synchronizing = true;

					// When location has been changed make sure the caption doesn't move
					// off the screen.
					//
					this.EnsureCaptionIsVisible( );

					dockArea.FloatingLocation = this.Location;
					this.synchronizing = false;
				}
					// otherwise just set the floating location
				else
					dockArea.FloatingLocation = this.Location;
			}

			base.OnLocationChanged(e);
		}
		#endregion OnLocationChanged

		#region AddFrameSize

		private Size AddFrameSize( Size size )
		{
			Size frameSize = this.FrameSize;

			// The frame is added on both sides. For example, a 4x4 frame turns a 200x150 dock area
			// into a 208x158 window.
			size.Width += frameSize.Width * 2;
			size.Height += frameSize.Height * 2;
			return size;
		}

		#endregion AddFrameSize

		#region RemoveFrameSize

		private Size RemoveFrameSize( Size size )
		{
			Size frameSize = this.FrameSize;

			size.Width -= frameSize.Width * 2;
			size.Height -= frameSize.Height * 2;
			return size;
		}

		#endregion RemoveFrameSize

		#region CalculateBounds

		private Rectangle CalculateBounds( )
		{
			DockAreaPane dockArea = this.DockAreaPane;

			if ( null == dockArea )
				return this.Bounds;

			Size size = dockArea.Size;
			size = this.AddFrameSize( size );
			return new Rectangle( this.Location, size );
		}

		#endregion CalculateBounds

		#region SynchronizeBounds

		/// <summary>
		/// Re-entrancy guard: setting Location, Bounds or ClientSize below raises OnLocationChanged
		/// and OnSizeChanged, which would write the window's values back into the dock area while
		/// it is still being read.
		/// </summary>
		private void SynchronizeBounds( bool initialize )
		{
			if ( this.synchronizing )
				return;

			this.synchronizing = true;

			Point location = this.DockAreaPane.FloatingLocation;

			if ( initialize )
			{
				// The default floating location means no position has been chosen yet, so Windows
				// picks one. Any other value is applied exactly.
				if ( location == Infragistics.Win.UltraWinDock.DockAreaPane.FloatingLocationDefault )
					this.StartPosition = FormStartPosition.WindowsDefaultLocation;
				else
					this.StartPosition = FormStartPosition.Manual;
			}

			Size size = this.DockAreaPane.Size;

			size = this.AddFrameSize( size );

			bool updateLocation = location != this.Location;
			bool updateSize = Size != size;

			// If the dock area doesn't have any visible child panes
			// then don't do anything
			//
			if ( !this.DockAreaPane.HasVisibleChildControlPane )
				updateLocation = updateSize = false;

			// Use one call to the Bounds property to update the window when both
			// the location and the size change so it doesn't move.
			//
			if ( updateLocation && updateSize )
			{
				Rectangle bounds = new Rectangle( location, size );
				
				// The ClientRectangle can be out of synch if the borders have been changed
				// dynamically since the form was created. Hence we have to use Bounds instead.
				// When the control is not created, the client size can properly be calculated
				// using the Width vs. ClientSize.Width difference. See the below check.
				if ( this.Bounds != this.ClientRectangle )
				{
					// The frame difference (Width minus ClientSize.Width) is added only when it is
					// meaningful: when a handle exists, the window is restricted, or a border is
					// set. With no handle and no border, the difference is not added.
					if ( this.IsRestrictedWindow || this.IsHandleCreated || FormBorderStyle.None != this.FormBorderStyle )
					{
						bounds.Width  += ( this.Width  - this.ClientSize.Width );
						bounds.Height += ( this.Height - this.ClientSize.Height );
					}
				}

				this.Bounds = bounds;
			}
			else if ( updateLocation )
				this.Location = location;
			else if ( updateSize )
				this.ClientSize = size;

			// Call EnsureCaptionIsVisible when the location has been changed.
			//
			if ( updateLocation )
				this.EnsureCaptionIsVisible( );

			this.synchronizing = false;
		}

		#endregion SynchronizeBounds

		#region SynchronizeDockAreaProperties
        internal void SynchronizeDockAreaProperties()
		{
			// if we don't have a dockarea yet return
			if ( null == this.dockArea )
				return;

			// Don't respond to the notification if we're being disposed.
			if (this.IsDisposed)
				return;

			// Just to be safe don't do anything while form is closing either.
			//
			if ( this.Disposing )
				return;

			this.SynchronizeBounds( true );

			bool isVisible;

			// see if the dockarea is visible
			isVisible = this.Manager.IsFloatingWindowVisible( this );

			bool wasVisible = this.Visible;

			// This must run before Visible is cleared. Once the window is hidden, the owner would
			// no longer receive activation from it.
			if ( wasVisible && false == isVisible )
			{
				// When hiding the window that holds the active pane, reactivate the owner
				// so the activation doesn't get lost.
				//
				if ( null != this.Manager.ActivePane && 
					null != this.DockAreaPane &&
					this.DockAreaPane.Contains( this.Manager.ActivePane, true ) )
				{
					// A SecurityException from activating the owner is swallowed, so a
					// partial-trust host still hides the window.
					try
					{
						Form owner = Utilities.GetOwner( this );

						if ( null != owner && owner.CanSelect )
							Utilities.ActivateForm( owner );
					}
					catch ( System.Security.SecurityException )
					{
					}
				}
			}	

			this.Visible = isVisible;
			// If we are switching to be visible from invisible, then after the window gets back visible,
			// we need to bring it to front so it shows up on top.
			//
			if ( isVisible && ! wasVisible )
				this.BringToFront();

			// If the manager is disabled then disable the floating window.
			//
			this.Enabled = this.Manager.Enabled;
		}
	 
		#endregion SynchronizeDockAreaProperties

		#region InitializeComponent
		private void InitializeComponent()
		{
			// Need to add AutoScaleBaseSize because of the seting Autoscale to none.
			//			
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			// 
			// FloatingWindowContainer
			// 
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ControlBox = false;
			this.Name = "FloatingWindowContainer";
			this.ShowInTaskbar = false;
			this.Text = "";

		}
		#endregion InitializeComponent

		#region OnSubObjectPropChanged

		/// <summary>
		/// Processes property change notifications from sub objects.
		/// </summary>
		/// <param name="propChange">Object that has property change notification details.</param>
		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.SynchronizeDockAreaProperties( );
		}

		#endregion OnSubObjectPropChanged
        
		#region OnSizeChanged
		/// <summary>
		/// Event called when the <see cref="Control.Size"/> property has been changed
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);

			// exit early if we are synchronizing
			if ( this.synchronizing || null == this.DockAreaPane )
				return;

			// When this window's handle is re-created, Control.UpdateBounds calls
			// SetBoundsCore which fires the SizeChanged event. Return from the size
			// changed event while the handle is being created.
			//
			if ( this.creatingHandle )
				return;
				
			// account for the frame if the form is fixed (none or simple)
			Size frame = this.FrameSize;

			Size size = this.Size;

			// Inverse of AddFrameSize: a 200x150 window with a 4x4 frame gives a 192x142 dock
			// area. The result is clamped at zero so a window smaller than its frame never stores
			// a negative size.
			size.Width  -= frame.Width  * 2;
			size.Height -= frame.Height * 2;

			if ( size.Width < 0 )
				size.Width = 0;

			if ( size.Height < 0 )
				size.Height = 0;

			this.DockAreaPane.Size = size;
		}

		#endregion OnSizeChanged

		#region CreateHandle

		/// <summary>
		/// Handles recreation of the actual win32 window.
		/// </summary>
		protected override void CreateHandle()
		{
			// When the handle is recreated, the border styles wil cause the
			// the size of the floating window container to be different than
			// the bounds of the dock area in the floating window container.
			// We need to store off the original bounds and at the end of the
			// CreateHandle call to the base, set the bounds which will adjust
			// the size to accomadate the frame style differences.
			//
			Rectangle bounds = this.CalculateBounds( );

			// Preserve the old synchronizing value and set synchronizing to 
			// true so that SynchronizeBounds call doesn't set the bounds of
			// the dock area we have saved off above.
			//
			// NOTE: Don't assume the synchronizing flag is false. It can be true.
			//
			bool synch = this.synchronizing;
			// Kept true for the whole base call so that resize notifications raised while the
			// window is rebuilt are not written back into the dock area's size.
			this.synchronizing = true;
			this.creatingHandle = true;
			
			try
			{
				// Suspend/Resume layout for better performance.
				//
				this.SuspendLayout( );

				base.CreateHandle( );

				this.ResumeLayout( false );
			}
			finally
			{				
				// Set the bounds and revert the synchronizing back to what it
				// was when we entered this function.
				//
				this.Bounds          = bounds;
				// The saved value is restored rather than cleared because CreateHandle can run in
				// the middle of SynchronizeBounds, and that caller still expects the flag to be
				// set.
				this.synchronizing   = synch;
				
				// Revert back the creatingHandle flag.
				// 
				this.creatingHandle = false;
			}
		}

		#endregion CreateHandle

		#region OnActivated

		/// <summary>
		/// Event called when the control is activated
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);

			// Notify that the possible active pane has changed when the
			// forms activation changes because the active pane could be
			// hidden as a result.
			//
			if ( null != this.Manager )
				this.Manager.NotifyPossibleActivePaneChange();

			// If the caption is moved out of the way then make sure to move
			// the window accordingly.
			//
			this.EnsureCaptionIsVisible( );

			// Also invalidate the caption area since the color of the ui elements
			// depends on whether the control is active.
			//
			if ( null != this.ControlUIElement )
				this.ControlUIElement.Invalidate( );
		}

		#endregion OnActivated

		#region OnDeactivate

		/// <summary>
		/// Event called when the control loses focus
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnDeactivate(EventArgs e)
		{
			base.OnDeactivate(e);

			// Notify that the possible active pane has changed when the
			// forms activation changes because the active pane could be
			// hidden as a result.
			//
			if (null != this.Manager)
				this.Manager.NotifyPossibleActivePaneChange();

			// Also invalidate the caption area since the color of the ui elements
			// depends on whether the control is active.
			//
			if ( null != this.ControlUIElement )
				this.ControlUIElement.Invalidate( );
		}

		#endregion OnDeactivate

		#region ProcessDialogKey
		/// <summary>
		/// Preprocesses a dialog key value.		
		/// </summary>
		/// <param name="keyData">One of the Keys values that represents the key to process.</param>
		/// <returns>True if the key was processed successfully; otherwise, false.</returns>		
		[UIPermission(SecurityAction.LinkDemand, Window=UIPermissionWindow.AllWindows)]
		protected override bool ProcessDialogKey( Keys keyData )
		{

			// Alt+F4 closes the owner, or its MDI parent if there is one, rather than this
			// floating window. The key is reported as handled even when there is no owner.
			if ( keyData == (Keys.F4 | Keys.Alt) )
			{
				Form form = Utilities.GetOwner( this );

				if ( null != form )
				{
					Form mdi_form = Utilities.GetMdiParent( form );

					if ( mdi_form != null )
						form = mdi_form;

					NativeWindowMethods.CloseForm( form );
				}

				return true;
			}
    
			return base.ProcessDialogKey( keyData );
		}
		#endregion ProcessDialogKey
		#endregion // Private/Internal Methods
		
		#region Private Methods

		#region Service RectangleToScreen
		private static Rectangle RectangleToScreen( Rectangle controlRect, Control control )
		{
			try
			{
				// The UIPermission for AllWindows is required for this method to work.
				// 
				UIPermission perm = new UIPermission( UIPermissionWindow.AllWindows );
				
				if ( Infragistics.Win.Utilities.CanAssert )
					perm.Assert( );

				// Translate the rectangle to screen coordinates by walking up the
				// parent chain ourselves.
				//
				Point origin = controlRect.Location;
				// Control offsets are summed up to the topmost parent. For example, a caption at
				// (5,3) in a control at (10,20) on a form at (100,200) maps to (115,223).
				while ( null != control )
				{
					origin.X += control.Left;
					origin.Y += control.Top;

					control = control.Parent;
				}

				controlRect.Location = origin;

				return controlRect;
			}
			catch ( System.Security.SecurityException ) 
			{
				// This fallback runs only if the permission assert throws, which happens before
				// control is walked, so control is still the original one.
				return control.RectangleToScreen( controlRect );
			}
		}
		#endregion Service RectangleToScreen

		#region OnParentFormClosed

        private void OnParentFormClosed(object sender, FormClosedEventArgs e)
		{
			// if we are hosting, call settings changed on the 
			// manager so the status persists
			if ( null != this.Manager )
				this.Manager.TriggerSaveComponentSettings( );

		}

		#endregion OnParentFormClosed

		#endregion Private Methods

		#region Implementing Members

		#region IUltraControlElement Members

		ControlUIElementBase IUltraControlElement.MainUIElement
		{
			get
			{
				return this.ControlUIElement;
			}
		}
		#endregion IUltraControlElement Members

		#region IReceiveMouseMessage Members

		void IReceiveMouseMessage.MouseDown( MouseEventArgs e )
		{
			this.OnMouseDown( e );
		}

		void IReceiveMouseMessage.MouseMove( MouseEventArgs e )
		{
			this.OnMouseMove( e );
		}

		void IReceiveMouseMessage.MouseUp( MouseEventArgs e )
		{
			this.OnMouseUp( e );
		}

		void IReceiveMouseMessage.DoubleClick( MouseEventArgs e )
		{
			this.OnDoubleClick( EventArgs.Empty );
		}

		#endregion

		#region IOwnedForm Members

		Control IOwnedForm.Owner
		{
			get
			{
				// The manager's host control counts as the owner, which may differ from the owning
				// Form that Utilities.GetOwner returns.
				return null != this.Manager ? this.Manager.HostControl : null;
			}
		}

		#endregion
		#region OnHandleCreated

		/// <summary>
		/// Event called after the handle for the control has been created.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated (e);

			// Set the native window's handle in the tooltip to this form's handle.
			//
			UltraDockManager mgr = this.manager;
			if ( null != mgr )
				mgr.ResetTreeToolTips( this );
		}

		#endregion OnHandleCreated
		#endregion // Implementing Members

		#region IOwnedFormToolbarsShouldDeactivateActiveTool Members

		bool IOwnedFormToolbarsShouldDeactivateActiveTool.ShouldDeactivateActiveTool
		{
			get { return true; }
		}

		#endregion

		#region IsFullTrust

        /// <summary>
        /// Returns if we are running in the full trust mode.
        /// </summary>
        protected virtual bool IsFullTrust
        {
            get { return false; }
        }

		#endregion // IsFullTrust
	}
}
