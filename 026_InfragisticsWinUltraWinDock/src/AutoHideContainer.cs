using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.AppStyling;


namespace Infragistics.Win.UltraWinDock
{
    /// <summary>
    /// Control that is used in auto-hide situations to show a <see cref="DockableControlPane"/> 
    /// and an <see cref="UnpinnedTabArea"/>.
    /// </summary>
    [ToolboxItem(false)]
    [System.ComponentModel.DesignerAttribute("Infragistics.Win.UltraWinDock.Design.AutoHideContainerDesigner, " + Infragistics.Shared.AssemblyRef.Infragistics4_Win_v18_1_Design,
        typeof(System.ComponentModel.Design.IDesigner))]
	public class AutoHideControl : 
		DockControlBase,
		IDockingAreaEx, 
		ILayoutItem
	{
		#region Member Variables

		AutoHideControlUIElement controlElement;
		DockableControlPane currentFlyoutPane;
        UnpinnedTabArea tabArea;
        DockStyle dockLocation;
        /// <summary>
        /// MaxValue means no leave time is recorded yet; it is set when a displayed flyout first
        /// loses the pointer.
        /// </summary>
        System.DateTime mouseLeaveTime = System.DateTime.MaxValue;

		System.Windows.Forms.Timer hideTimer;
		System.Windows.Forms.Timer animationTimer;
		
		FlyoutState state;

		// The handlers are cached in fields so the same delegates are reused
		// instead of being created repeatedly.
		//
		EventHandler tabAreaResizeHandler;
		EventHandler animationTimerTickHandler;
		EventHandler hideTimerTickHandler;

		/// <summary>
		/// Weak so a hot-tracked pane that is removed can still be collected; the target may be
		/// null when read.
		/// </summary>
		WeakReference hotTrackTabPane;

		Size stepOffsetSize = Size.Empty;
        /// <summary>
        /// Step counters run from firstStep (smallest, hidden) up to lastStep (full size); lastStep
        /// is recomputed by PrepareAnimationInfo.
        /// </summary>
        readonly private int firstStep = 1;
        private int lastStep = 10;
        private int currentAnimationStep;
        private int animationStepInterval;
		Size flyoutSize = Size.Empty;
		// Used by mouse click auto hide flyout mode.
		//
		private bool checkActiveState = true;
		/// <summary>
		/// Weak so that remembering the last active control does not keep a closed form's control
		/// alive.
		/// </summary>
		private WeakReference previousActiveControl;
		/// <summary>
		/// True only until the first hide tick after StartHideTimer, so the first tick does not
		/// treat a changed active control as a user click.
		/// </summary>
		private bool isFirstHideTick;

		/// <summary>
		/// Counter that is incremented when Application.EnterThreadModal is called
		/// and decremented when Application.LeaveThreadModal is called.
		/// </summary>
		private int modalCounter;

		#endregion	//Member Variables

		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		public AutoHideControl( ) : base( )
		{	
		}

		#endregion	//Constructor

		#region Properties
		#region Public Properties

		// The UIElement is created lazily when it is first requested.
		//
		protected override Infragistics.Win.ControlUIElementBase ControlUIElement
		{
			get 
			{ 
				// Stays null until the owner is an UltraDockManager, so callers must allow a null
				// element.
				if ( null == this.controlElement && this.Owner is UltraDockManager )
					this.controlElement = new AutoHideControlUIElement( this, this.Owner as UltraDockManager );

				return this.controlElement;
			}
		}

		#endregion	//Public Properties
		#region Private/Internal Properties

		private EventHandler TabAreaResizeHandler
		{
			get
			{
				if ( null == this.tabAreaResizeHandler )
					this.tabAreaResizeHandler = new EventHandler( this.OnTabAreaResize );

				return this.tabAreaResizeHandler;
			}
		}

		private EventHandler HideTimerTickHandler
		{
			get
			{
				if ( null == this.hideTimerTickHandler )
					this.hideTimerTickHandler = new EventHandler( this.OnHideTimerTick );

				return this.hideTimerTickHandler;
			}
		}

		private EventHandler AnimationTimerTickHandler
		{
			get
			{
				if ( null == this.animationTimerTickHandler )
					this.animationTimerTickHandler = new EventHandler( this.OnAnimationTimerTick );

				return this.animationTimerTickHandler;
			}
		}

		internal DockStyle DockLocation
		{ 
			get { return this.dockLocation; } 
		}

		internal UltraDockManager Manager
		{ 
			get { return this.Owner as UltraDockManager; } 
		}

		internal bool IsVertical
		{
			get
			{
				switch ( this.DockLocation )
				{
					case DockStyle.Left: 
					case DockStyle.Right:
						return true;
				}

				return false;
			}
		}

		internal DockableControlPane FlyoutPane 
		{
			get { return this.currentFlyoutPane; }
		}

		internal UnpinnedTabArea TabArea
		{
			get { return this.tabArea; }
		}

		internal FlyoutState State
		{
			get{ return this.state; }
		}

		private bool IsMouseOverControl
		{
			get
			{
				if ( !this.Visible )
					return false;

				if ( this.IsDisposed || this.Disposing )
					return false;

				Point ptMouse = System.Windows.Forms.Control.MousePosition;
				ptMouse = this.PointToClient( ptMouse );					

				// Uses the overridden DisplayRectangle, so the splitter bar strip does not count
				// as being over the control.
				return this.DisplayRectangle.Contains( ptMouse );
			}
		}

		public override Rectangle DisplayRectangle
		{
			get
			{
				Rectangle displayRect = base.DisplayRectangle;

				UnpinnedTabArea tabArea = this.TabArea;
				if ( null == tabArea || null == this.Manager )
					return displayRect;

				// The splitter bar sits on the side facing the window's interior, which is the
				// opposite side from the tab area, so that edge is trimmed. Example: Left dock,
				// width 200, splitter 4 gives a width of 196.
				int splitterBarWidth = this.Manager.SplitterBarWidthResolved;

				switch ( this.DockLocation )
				{
					case DockStyle.Left:
						displayRect.Width -= splitterBarWidth;
						break;
					case DockStyle.Right:
						displayRect.X += splitterBarWidth;
						displayRect.Width -= splitterBarWidth;
						break;
					case DockStyle.Top:
						displayRect.Height -= splitterBarWidth;
						break;
					case DockStyle.Bottom:
						displayRect.Height -= splitterBarWidth;
						displayRect.Y += splitterBarWidth;
						break;
				}

				return displayRect;
			}
		}

		private bool IsMouseOverTab
		{
			get
			{
				// Use the mouse position rather than the hot tracked pane because the
				// hot tracked pane may be stale if a mouse leave was not received.
				//
                if (null != Manager)
                {
                    UIElement elem = Manager.ElementFromPoint(System.Windows.Forms.Control.MousePosition);

                    if (null != elem && null != elem.GetAncestor(typeof(TabItemUIElement)))
                    {
                        DockablePaneBase pane = (DockablePaneBase)elem.GetContext(typeof(DockablePaneBase));
                        return pane == this.currentFlyoutPane;
                    }

                    return false;
                }

                // With no manager this falls back to the hot-tracked pane. A collected or cleared
                // reference gives null, which matches only when no flyout pane is set.
                DockableControlPane controlPane = Utilities.GetWeakReferenceTarget(this.hotTrackTabPane) as DockableControlPane;
                return this.currentFlyoutPane == controlPane; 
			}
		}

		private bool IsFlyoutPaneActive
		{
			get
			{
				if ( null != this.currentFlyoutPane )
				{
					if ( this.currentFlyoutPane.IsActive )
						return true;

					// Detect popup windows (such as drop downs) owned by the flyout pane's control.
					//
					return UltraDockManager.ContainsOwnedForm( this.currentFlyoutPane.Control );
				}

				return false;
			}
		}

		private Control CurrentActiveControl
		{
			get
			{
				Form activeForm = Utilities.ActiveForm;
				if ( null != activeForm )
					return activeForm.ActiveControl;

				return null;
			}
		}

		#endregion	//Protected/Internal Properties
		#region Protected Overrides

			#region HasControlUIElement

		protected internal override bool HasControlUIElement
		{
			// Checks the field first, so asking whether the element exists does not create it
			// through the lazy getter.
			get { return null != this.controlElement && null != this.ControlUIElement; }
		}

			#endregion	//HasControlUIElement

		#endregion	//Protected Overrides

		#region Private Properties
        
		private Control PreviousActiveControl
		{
			get { return Utilities.GetWeakReferenceTarget( this.previousActiveControl ) as Control; }
			set { this.previousActiveControl = null == value ? null : new WeakReference( value ); }
		}

		#endregion	//Private Properties

		#endregion	//Properties

		#region Methods
		#region Protected Methods

		/// <summary>
		/// Overridden. 
		/// </summary>
		/// <param name="disposing"><b>True</b> if managed resources should be disposed; otherwise, <b>False</b>.</param>
		protected override void Dispose( bool disposing )
		{			
			// Timers are stopped first so no tick can run against a control that is being
			// disposed; stopping the hide timer also unhooks the static Application modal events.
			this.StopHideTimer();
			this.StopAnimationTimer();

			base.Dispose( disposing );
		}

		#endregion	//Protected Methods

		#region Private Methods
		/// <summary>
		/// Called when tab areas resizes.
		/// </summary>
		private void OnTabAreaResize( object sender, EventArgs e )
		{
			this.SyncControlBounds( );
		}

		internal void SyncControlBounds( )
		{
			// Anchors the flyout to the outer edge of the inner unpinned area. The current Size
			// gives the extent across the edge, and the full length of the edge is used along it.
			Rectangle unpinnedRect = this.Manager.InnerUnpinnedTabAreaBounds;

			switch ( this.DockLocation )
			{
				case DockStyle.Bottom:
					this.Bounds = new Rectangle( unpinnedRect.X, unpinnedRect.Bottom - this.Size.Height,
						unpinnedRect.Width, this.Size.Height );
					break;
				case DockStyle.Top:
					this.Bounds = new Rectangle( unpinnedRect.X, unpinnedRect.Y,
						unpinnedRect.Width, this.Size.Height );
					break;
				case DockStyle.Right:
					this.Bounds = new Rectangle( unpinnedRect.Right - this.Size.Width, unpinnedRect.Y,
						this.Size.Width, unpinnedRect.Height );
					break;
				case DockStyle.Left:
				default:
					this.Bounds = new Rectangle( unpinnedRect.X, unpinnedRect.Y,
						this.Size.Width, unpinnedRect.Height );
					break;
			}
		}

		/// <summary>
		/// Called when the timer with which we track mouse to determined if 
		/// we should hide the flyout is ticked.
		/// </summary>
		private void OnHideTimerTick( object sender, EventArgs e )
		{
			// Each early return leaves the state and the leave time as they are, so the delay is
			// measured from the original leave and the flyout may hide on the first tick after the
			// blocker goes away.
			if ( null != this.Manager && this.Manager.IsDropDownOpen )
				return;

			// Don't hide the flyout while a modal window is open.
			//
			if ( this.modalCounter > 0 )
				return;

			if ( this.IsPropertyGridDropDownOpenOnActivePane( ) )
				return;

            #region AutoActivateFlyout

            // In this mode we have to keep track of the active control.
            //
            bool activeByMouseClick = checkActiveState ? IsFlyoutPaneActive : false;
            if (!this.isFirstHideTick && !this.checkActiveState
                && this.PreviousActiveControl != this.CurrentActiveControl)
            {
                this.checkActiveState = true;
                activeByMouseClick = this.IsFlyoutPaneActive;
                this.PreviousActiveControl = this.CurrentActiveControl;
            }
            #endregion AutoActivateFlyout

			this.isFirstHideTick = false;

			switch ( this.state )
			{
				case FlyoutState.Hidden:
					this.StopHideTimer( );
					break;
				case FlyoutState.Closing:
					// Closing and OpeningMouseHover flip back and forth only on pointer and focus;
					// the animation tick moves the bounds.
					if ( this.IsMouseOverTab || this.IsMouseOverControl || activeByMouseClick )								
						this.state = FlyoutState.OpeningMouseHover;
					break;
				case FlyoutState.OpeningMouseHover:
					if ( !this.IsMouseOverTab && !this.IsMouseOverControl && !activeByMouseClick )
						this.state = FlyoutState.Closing;
					break;
				case FlyoutState.Displayed:
					if ( !( activeByMouseClick || this.IsMouseOverTab || this.IsMouseOverControl ) )
					{
						// Starts the delay clock; the hide only happens on a later tick once
						// AutoHideDelay has passed.
						this.mouseLeaveTime = DateTime.Now;
						this.state = FlyoutState.DisplayedPotentialHide;

						if ( !this.checkActiveState )
							this.PreviousActiveControl = this.CurrentActiveControl;
					}
					break;
				case FlyoutState.Opening:
					break;
				case FlyoutState.DisplayedPotentialHide:
					if ( !this.checkActiveState && this.PreviousActiveControl != this.CurrentActiveControl )
					{
						this.checkActiveState = true;
						activeByMouseClick = this.IsFlyoutPaneActive;
					}

					if ( this.IsMouseOverTab || this.IsMouseOverControl || activeByMouseClick )
						this.state = FlyoutState.Displayed;
					// Keep the flyout displayed while dragging or while something has the capture.
					//
					else if ( this.Manager.DragManager.IsDragging || this.Capture )
						this.state = FlyoutState.Displayed;
					else
					{
						// Example: AutoHideDelay 500 with the pointer gone since 520 ms ago hides
						// on this tick. Because the timer interval equals the delay, the hide
						// usually comes on the second tick after the leave.
						TimeSpan elapsed = DateTime.Now.Subtract( mouseLeaveTime );

						if ( elapsed.TotalMilliseconds >= this.Manager.AutoHideDelay )
							this.HideFlyoutPane( this.Manager.AnimationEnabled );
					}
					break;
				case FlyoutState.ForceClosing:
					break;
			}
		}
		
		/// <summary>
		/// Called by the animation timer.
		/// </summary>
		private void OnAnimationTimerTick( object sender, EventArgs e )
		{
			// A paused animation keeps its step, so it resumes where it stopped once the drag
			// ends.
			if ( this.Manager.DragManager.IsDragging )
				return;

			Size stepOffset = this.stepOffsetSize;

            int step = 1;

			switch ( this.State )
			{
				case FlyoutState.Closing:
				case FlyoutState.ForceClosing:
					// Closing shrinks the flyout by reversing the offset and moving the step
					// downward.
					stepOffset.Width *= -1;
					stepOffset.Height *= -1;
                    step = -1;
					break;
				case FlyoutState.Opening:
				case FlyoutState.OpeningMouseHover:
					break;
				default:
					this.StopAnimationTimer( );
					return;
			}

			Rectangle newBounds = this.Bounds;

			switch ( this.DockLocation )
			{
				case DockStyle.Left:
					newBounds.Width += stepOffset.Width ;
					break;
				case DockStyle.Right:
					newBounds.Width += stepOffset.Width;
					// Right and bottom flyouts grow toward the interior, so the origin moves by
					// the same amount to keep the outer edge fixed.
					newBounds.X -= stepOffset.Width;
					break;
				case DockStyle.Top:					
				    newBounds.Height += stepOffset.Height;
					break;
				case DockStyle.Bottom:					
					newBounds.Height += stepOffset.Height;
					newBounds.Y -= stepOffset.Height;
					break;
			}

            this.currentAnimationStep += step;

			// At the smallest size the flyout is hidden so that the docked controls
			// of two panes never end up on top of each other.
			//
			if ( this.currentAnimationStep <= this.firstStep )
			{
				this.HideFlyoutImmediately( );
			}
            else if ( this.currentAnimationStep >= this.lastStep )
            {
				this.ShowFlyoutImmediately( );
                this.StopAnimationTimer( );
            }
			else
			{
                this.BringToFront();
				this.Visible = true;
				this.Bounds = newBounds;
			}
		}

		/// <summary>
		/// Keep track of Application.EnterThreadModal to check of the autohide hide timer in the
		/// OnHideTimerTick method.
		/// </summary>
		private void OnApplicationEnterThreadModal( object sender, EventArgs e )
		{
			// Raised by WinForms around modal loops; it is counted only while the hide timer is
			// running, since StartHideTimer hooks it.
			this.modalCounter++;
		}

		/// <summary>
		/// Keep track of Application.LeaveThreadModal to check of the autohide hide timer in the
		/// OnHideTimerTick method.
		/// </summary>
		private void OnApplicationLeaveThreadModal( object sender, EventArgs e )
		{
			this.modalCounter--;
		}

		/// <summary>
		/// Starts the hide timer which syncs the mouse and the flyount together.
		/// </summary>
		private void StartHideTimer( )
		{
			if ( null != this.hideTimer )
				return;

			this.isFirstHideTick = true;
			this.hideTimer = Infragistics.Win.Utilities.CreateTimer();
			int autoHideDelay = this.Manager.AutoHideDelay;
			// A delay of 0 or less becomes 1 ms, because a Timer interval must be positive.
			this.hideTimer.Interval = autoHideDelay <= 0 ? 1 : autoHideDelay;
			this.hideTimer.Tick += this.HideTimerTickHandler;			

			// Register for modal notifications so the flyout isn't hidden while a modal
			// window is open.
			//
			Application.EnterThreadModal += new EventHandler( this.OnApplicationEnterThreadModal );
			Application.LeaveThreadModal += new EventHandler( this.OnApplicationLeaveThreadModal );

			this.hideTimer.Start( );
		}

		/// <summary>
		/// Stops the hide timer which syncs the mouse and the flyount together.
		/// </summary>
		private void StopHideTimer( )
		{
			if ( null == this.hideTimer )
				return;

			// A new delegate on the same instance and method compares equal, so these lines remove
			// the handlers added in StartHideTimer.
			Application.EnterThreadModal -= new EventHandler( this.OnApplicationEnterThreadModal );
			Application.LeaveThreadModal -= new EventHandler( this.OnApplicationLeaveThreadModal );

			this.hideTimer.Stop( );

			this.hideTimer.Tick -= this.HideTimerTickHandler;

			this.hideTimer.Dispose( );
			this.hideTimer = null;
			this.modalCounter = 0;
		}

		/// <summary>
		/// Starts the animation timer.
		/// </summary>
		private void StartAnimationTimer( )
		{
			if ( null != this.animationTimer )
				return;

			this.animationTimer = Infragistics.Win.Utilities.CreateTimer();
			// The interval comes from PrepareAnimationInfo, which must run before this.
			this.animationTimer.Interval = this.animationStepInterval;
			this.animationTimer.Tick += this.AnimationTimerTickHandler;
			this.animationTimer.Start( );
		}

		/// <summary>
		/// Stops the animation timer.
		/// </summary>
		private void StopAnimationTimer( )
		{
			if ( null == this.animationTimer )
				return;

			this.animationTimer.Stop( );

			this.animationTimer.Tick -= this.AnimationTimerTickHandler;

			this.animationTimer.Dispose( );
			this.animationTimer = null;
		}
		#endregion	//Private Methods

		#region Internal Methods
		internal bool IsPaneDisplayed( DockableControlPane pane )
		{
			return  pane == this.currentFlyoutPane;
		}

		internal void MouseEnterAutoHideTab( DockableControlPane pane )
		{
			this.hotTrackTabPane = new WeakReference( pane );
		}

		internal void MouseLeaveAutoHideTab( DockableControlPane pane )
		{
			this.hotTrackTabPane = null;
		}

		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// If the flyout pane got closed, hide ourself.
			//
			if ( this.currentFlyoutPane.Closed )
				this.HideFlyoutPane( false );
		}

		internal void ShowFlyoutPane( DockableControlPane pane, UnpinnedTabArea tabArea,
			bool slide, DefaultableBoolean honorActiveState )
		{
            if (this.IsPaneDisplayed(pane))
                return;

			// Hide a flyout Pane if one is displayed
			this.HideFlyoutPane( false );

			TabManagerBase tabInfo;

			// Fire the event before we change any ui state.
			//
			if (null != pane)
			{
				CancelableControlPaneEventArgs e = new CancelableControlPaneEventArgs( pane );
				this.Manager.FireEvent( DockManagerEventIds.BeforeShowFlyout, e );
				if ( e.Cancel )
				{
					return;
				}
			}

			// By default, focus tracking starts only when the pane is unpinned and not yet active.
			// honorActiveState True or False overrides that.
			checkActiveState = pane.IsUnpinned && !pane.IsActive;

			switch ( honorActiveState )
			{
				case DefaultableBoolean.False:
					this.checkActiveState = false;
					break;
				case DefaultableBoolean.True:
					this.checkActiveState = true;
					break;
			}

			this.PreviousActiveControl = this.CurrentActiveControl;
			// If the active control is a docking area, the pane's own control is used as the
			// baseline instead, so the focus change is detected.
			if ( this.PreviousActiveControl is WindowDockingArea )
				this.PreviousActiveControl = pane.Control;

			if ( pane.IsUnpinned && pane.IsActive && honorActiveState == DefaultableBoolean.Default )
			{
				checkActiveState = false;
				this.PreviousActiveControl = null;
			}

            state = FlyoutState.Opening;

			this.tabArea = tabArea;
			this.currentFlyoutPane = pane;
			this.dockLocation = tabArea.Dock;

			tabInfo = this.Manager.GetOwningTabInfo( pane );
			
			// A pane with no owning tab group cannot be shown, so the flyout is hidden again right
			// away.
			if ( null == tabInfo )
			{
				this.HideFlyoutImmediately( );
				return;
			}

			tabInfo.SelectedTabItem = pane;
			tabInfo.Dirty( true, false, true );

			this.tabArea.Resize += this.TabAreaResizeHandler;
			this.tabArea.LocationChanged += this.TabAreaResizeHandler;

            // Hook into the SubObjectPropChanged event so we can hide the flyout if the pane
            // gets closed.
            //
            pane.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            // Update the flyout size from pane before we call SyncControlBounds because
            // SyncControlBounds uses the flyout size to position the control.
            //
            this.UpdateFlyoutSizeFromPane( );
			
			// lets start the animation
			bool isVertical = this.IsVertical;
			int splitterBarWidth = this.Manager.SplitterBarWidthResolved;
			// The size is cleared before SyncControlBounds so the slide starts from zero size at
			// the outer edge.
			this.Size = Size.Empty;
			this.SyncControlBounds();

			// flyoutSize gains the splitter width here, and PrepareAnimationInfo takes it back off
			// for the container.
			if ( isVertical )
				this.flyoutSize.Width += splitterBarWidth;
			else
				this.flyoutSize.Height += splitterBarWidth;

			this.PrepareAnimationInfo( );
            this.currentAnimationStep = this.firstStep;

			pane.InitializePinnedState( false );

			pane.VerifyIsInViewState( );

			((Control)pane.Container).Visible = true;

			if ( slide )
			{
				this.Visible = true;
				this.StartAnimationTimer();
			}
			else
			{
				this.ShowFlyoutImmediately( );
			}
						
			// The hide timer runs for both the slide and the immediate show.
			this.StartHideTimer();
		}

		private void ShowFlyoutImmediately( )
		{
			this.state = FlyoutState.Displayed;
			
			if ( null != this.currentFlyoutPane )
				((Control)this.currentFlyoutPane.Container).Dock = DockStyle.Fill;
			
			this.Size = this.flyoutSize;
			this.SyncControlBounds();
			this.Visible = true;

			this.BringToFront( );
		}

		/// <summary>
		/// Prepares the animation info.
		/// </summary>
		private void PrepareAnimationInfo( )
		{
			DockableControlPane pane = this.currentFlyoutPane;

			if ( null == pane )
				return;

			// Ensure that the container is parented.
			//
			if ( null == pane.Container )
				this.HideFlyoutImmediately( );

			Size size = this.flyoutSize;

			int splitterBarWidth = this.Manager.SplitterBarWidthResolved;

			if ( this.IsVertical )
				size.Width -= splitterBarWidth;
			else
				size.Height -= splitterBarWidth;


			switch ( this.DockLocation )
			{
				case DockStyle.Left:
					((Control)pane.Container).Dock = DockStyle.Right;
					break;
				case DockStyle.Right:
					((Control)pane.Container).Dock = DockStyle.Left;
					break;
				case DockStyle.Top:
					((Control)pane.Container).Dock = DockStyle.Bottom;					
					break;
				case DockStyle.Bottom:
					((Control)pane.Container).Dock = DockStyle.Top;
					break;
			}

			((Control)pane.Container).Size = size;

			int sizeToUse = this.IsVertical ? this.flyoutSize.Width : this.flyoutSize.Height; 

			int stepSize = 5;

			switch ( this.Manager.AnimationSpeed )
			{
				case AnimationSpeed.StandardSpeedPlus5:
					stepSize = 40;
					this.animationStepInterval = 10;
					break;
				case AnimationSpeed.StandardSpeedPlus4:
					stepSize = 31;
					this.animationStepInterval = 10;
					break;
				case AnimationSpeed.StandardSpeedPlus3:
					stepSize = 25;
					this.animationStepInterval = 10;
					break;
				case AnimationSpeed.StandardSpeedPlus2:
					stepSize = 19;
					this.animationStepInterval = 10;
					break;
				case AnimationSpeed.StandardSpeedPlus1:
					stepSize = 14;
					this.animationStepInterval = 10;
					break;
				case AnimationSpeed.StandardSpeed:
					stepSize = 10;
					this.animationStepInterval = 10;
					break;
				case AnimationSpeed.StandardSpeedMinus1:
					stepSize = 8;
					this.animationStepInterval = 10;
					break;
				case AnimationSpeed.StandardSpeedMinus2:
					stepSize = 6;
					this.animationStepInterval = 10;
					break;
				case AnimationSpeed.StandardSpeedMinus3:
					stepSize = 5;
					this.animationStepInterval = 12;
					break;
				case AnimationSpeed.StandardSpeedMinus4:
					stepSize = 3;
					this.animationStepInterval = 20;
					break;
				case AnimationSpeed.StandardSpeedMinus5:
					stepSize = 2;
					this.animationStepInterval = 30;
					break;
			}

			// Increase the size to at least min step size for our animation style
			//
			sizeToUse = Math.Max(stepSize, sizeToUse);

			// Doing this the first one off at the end provides a smoother slide in and out
			this.lastStep = ((sizeToUse / stepSize) + 1);
			this.stepOffsetSize = new Size(stepSize, stepSize);
		}

		internal void HideFlyoutPane( bool slide )
		{
			this.HideFlyoutPane( slide, false );
		}

		internal void HideFlyoutPane( bool slide, bool force )
		{
			if ( !slide || null == this.currentFlyoutPane )
			{
				this.HideFlyoutImmediately( );
                return;
			}

			this.PrepareAnimationInfo();

			if ( force )
				this.state = FlyoutState.ForceClosing;
			else
				this.state = FlyoutState.Closing;

			// Closing starts at full size and counts down to firstStep.
			this.currentAnimationStep = this.lastStep;
            
			this.StartAnimationTimer();
		}

		internal void HideFlyoutImmediately( )
		{
			DockableControlPane currentFlyoutPane = this.currentFlyoutPane;
			UnpinnedTabArea tabArea = this.TabArea;
			this.state = FlyoutState.Hidden;
			this.StopAnimationTimer();
			this.StopHideTimer();

			// If the ActivePane is contained in the flyout, then don't hide the flyout 
			// because that would reposition everything and cause scrolling or resizing problems.
			//
			if ( null == this.Manager || null == this.Manager.ActivePane || null == this.Manager.ActivePane.Container
				|| !this.Contains( this.Manager.ActivePane.Container ) )
			{
				this.Visible = false;
			}
			else
			{
				this.Size = Size.Empty;
			}

			this.currentFlyoutPane = null;

            if( currentFlyoutPane != null )
            {
                currentFlyoutPane.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				if ( this.Contains( currentFlyoutPane.Container ) )
				{
					((Control)currentFlyoutPane.Container).Dock = DockStyle.None;

					// Hide only if it's not active. If it's active then no need to hide it but
					// we still need to move it off the screen.
					//
					if ( ! currentFlyoutPane.IsActive )
					{
						((Control)currentFlyoutPane.Container).Visible = false;

						// Also hide the pane's child controls because they could be bigger
						// and still be visible even when their parent container is not visible.
						//
						currentFlyoutPane.HideControls( );
					}
					else
					{
						((Control)currentFlyoutPane.Container).Left = -10000;
					}
				}
            }             

			this.tabArea = null;

			if ( null != tabArea )
			{
				// Removes the handlers from the saved tab area reference, because the field was
				// cleared above.
				tabArea.Resize -= this.TabAreaResizeHandler;
				tabArea.LocationChanged -= this.TabAreaResizeHandler;
			}

			// Fire the hide event after we have changed the ui state.
			//
			if ( null != currentFlyoutPane )
			{
				ControlPaneEventArgs e = new ControlPaneEventArgs( currentFlyoutPane );
				this.Manager.FireEvent( DockManagerEventIds.AfterHideFlyout, e );
			}

			if ( null != currentFlyoutPane )
				currentFlyoutPane.VerifyIsInViewState( );

		}

		#region Base Class Overrides
		/// <summary>
		/// Overrides the OnControlRemoved from the base class to hide the auto hide 
		/// flyout when it has no children.
		/// </summary>
		/// <param name="e"><see cref="ControlEventArgs"/> instance containing the 
		/// event data.</param>
		protected override void OnControlRemoved(ControlEventArgs e)
		{
			base.OnControlRemoved (e);

			// Only lay out if the flyout window is already hidden and the docking
			// manager is not being disposed.
			//
			if ( ! this.Disposing && ! this.IsDisposed && null == this.currentFlyoutPane
				 && null != this.Manager && ! this.Manager.IsDisposing )
				this.PerformLayout();
		}

		/// <summary>
		/// Invoked when the <see cref="E:System.Windows.Forms.Control.SizeChanged"/> event is raised.
		/// </summary>
		/// <param name="e"><see cref="System.EventArgs"></see> that contains the event data.</param>
		protected override void OnSizeChanged(EventArgs e)
		{
			// A user resize through the splitter while displayed is saved back to the pane, and it
			// also cancels a pending hide.
			if ( FlyoutState.Displayed == this.State || FlyoutState.DisplayedPotentialHide == this.State )
			{
				this.state = FlyoutState.Displayed;

				if ( null != this.currentFlyoutPane )
				{
					Size newSize = this.currentFlyoutPane.FlyoutSize;

					if ( this.IsVertical )
						newSize.Width = this.DisplayRectangle.Width;
					else
						newSize.Height = this.DisplayRectangle.Height;

					this.currentFlyoutPane.InternalSetFlyoutSize( newSize );

					// We also need to sync the flyout size.
					//
					this.flyoutSize = this.Size;	
				}
			}

			base.OnSizeChanged (e);

			if ( null != this.Manager )
				this.Manager.DelayInvalidateOverlayControl( );
		}
		#endregion	//Base Class Overrides

		internal void Reset( )
		{
			// Clears state without stopping timers or unhooking events, so callers must hide first
			// if a flyout may be showing.
			this.currentFlyoutPane = null;
			this.state = FlyoutState.Hidden;
            this.hotTrackTabPane = null;
            this.mouseLeaveTime = System.DateTime.MaxValue;
            this.stepOffsetSize = Size.Empty;
            this.currentAnimationStep = 0;
            this.lastStep = 10;
            this.flyoutSize = Size.Empty;
			this.animationStepInterval = 0;
			this.checkActiveState = true;
			this.previousActiveControl = null;
			this.isFirstHideTick = false;
		}

		
		/// <summary>
		/// Updates the flyout size based on the pane's size.
		/// </summary>
		private void UpdateFlyoutSizeFromPane( )
		{
			DockableControlPane pane = this.currentFlyoutPane;
			if ( null == pane )
				return;

			Size flyoutSize = pane.FlyoutSize;
			bool isVertical = this.IsVertical;
			int splitterWidth = this.Manager.SplitterBarWidthResolved;

			// If the flyout size hasn't been assigned to, then use the DisplaySize
			// of the pane. If one of the dimensions of the flyout size is negative
			// then that indicates that that dimension hasn't been assigned a value.
			//
			if ( isVertical && flyoutSize.Width < 0 )
				flyoutSize.Width = pane.DisplaySize.Width;
			else if ( ! isVertical && flyoutSize.Height < 0 )
				flyoutSize.Height = pane.DisplaySize.Height;

			Rectangle unpinnedRect = this.Manager.InnerUnpinnedTabAreaBounds;

			if ( isVertical )
				flyoutSize.Height = unpinnedRect.Height;
			else
				flyoutSize.Width = unpinnedRect.Width;
			
			// Cap the size based on the unpinned tab area's dimensions.
			//
			if ( isVertical && flyoutSize.Width > unpinnedRect.Width - splitterWidth )
				flyoutSize.Width = unpinnedRect.Width - splitterWidth;
			else if ( ! isVertical && flyoutSize.Height > unpinnedRect.Height - splitterWidth )
				flyoutSize.Height = unpinnedRect.Height - splitterWidth;

			this.flyoutSize = flyoutSize;		
		}

		internal void ResynchronizeFlyoutSize( )
		{
			if ( null == this.currentFlyoutPane )
				return;

			this.UpdateFlyoutSizeFromPane( );
			
			// Update the size
			//
			this.ShowFlyoutImmediately();
		}

		/// <summary>
		/// Determines whether the active form is a property grid drop down opened from a control
		/// in the flyout pane.
		/// </summary>
		/// <returns>True if such a drop down is open; otherwise false.</returns>
		private bool IsPropertyGridDropDownOpenOnActivePane( )
		{
			if ( null == this.currentFlyoutPane )
				return false;

			Form form = Utilities.ActiveForm;
			if ( null == form )
				return false;

			Type type = form.GetType( );

			// Matched by type name because this WinForms drop-down type is internal.
			if ( ! "System.Windows.Forms.PropertyGridInternal.PropertyGridView+DropDownHolder".Equals( type.FullName ) )
				return false;

			try
			{
				// Walk the chain of controls up to determine if the drop down
				// is opened by a control in the flyout pane.
				//
				const System.Reflection.BindingFlags FLAGS = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;

                // Reads a private field by reflection. If the field is missing, the result is
                // false.
                System.Reflection.FieldInfo gridViewMember = type.GetField("gridView", FLAGS);
				if ( null == gridViewMember )
					return false;

				Control ctl = gridViewMember.GetValue( form ) as Control;
				while ( null != ctl )
				{
					if ( this.currentFlyoutPane.Control == ctl )
						return true;

					ctl = Utilities.GetParent( ctl );
				}
			
			}
			catch( System.Security.SecurityException )
			{
			}			

			return false;
		}
		#endregion	//Internal Methods

		#endregion	//Methods

		#region IDockingAreaEx Members

		int IDockingArea.PriorityLevel
		{
			// A high priority level for the flyout docking area.
			get { return 1000; }
		}

		DockingAreaPosition IDockingAreaEx.Position
		{
			get { return DockingAreaPosition.AutoHideFlyout; }
		}

		bool ILayoutItem.IsVisible
		{
			get 
			{ 
				// Always return false since we don't want to resize ourselves.
				// 
				return false;
			}
		}

		#endregion

		Size ILayoutItem.MinimumSize
		{
			get { return Size.Empty; }
		}

		Size ILayoutItem.PreferredSize
		{
			get { return Size.Empty; }
		}
	}

	#region AutoHideControlUIElement Class

	/// <summary>
	/// UIElement associateds with AutoHideControl.
	/// </summary>
	public class AutoHideControlUIElement : ControlUIElementBase
	{
		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public AutoHideControlUIElement( AutoHideControl control, UltraDockManager manager ) : base( control, manager ) { }

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// UltraDockManager associated with the element.
		/// </summary>
		public UltraDockManager Manager { get { return this.UltraControl as UltraDockManager; } }

		internal AutoHideControl AutoHideControl { get { return this.Control as AutoHideControl; } }

		#endregion // Properties

		#region Position/Size Methods

		protected override void PositionChildElements( )
		{
			Infragistics.Win.UIElementsCollection oldElements = this.ChildElements;
			// Clearing the collection makes the ChildElements getter build a new one, and existing
			// splitters are reused from oldElements.
			this.childElementsCollection = null;

			DockableControlPane pane = this.AutoHideControl.FlyoutPane;
			if ( null != pane && null != this.Manager )
			{
				Rectangle workRect = this.RectInsideBorders;

				// Position the splitter bar
				//
				this.PositionSplitterBar( ref workRect, pane, oldElements );
			}
		}

		private void PositionSplitterBar( ref Rectangle workRect, DockableControlPane pane, Infragistics.Win.UIElementsCollection oldElements )
		{
			int splitterBarWidth = pane.Manager.SplitterBarWidthResolved;
			// With a splitter width of 0, no splitter element is added.
			if ( 0 == splitterBarWidth )
				return;

			bool isVertical = this.AutoHideControl.IsVertical;

			AutoHideSplitterUIElement splitter
				= UIElement.ExtractExistingElement( oldElements, typeof( AutoHideSplitterUIElement ), true )
				as AutoHideSplitterUIElement;
			// A reused splitter must match the current orientation; otherwise a new one is
			// created.
			if ( null == splitter || isVertical != splitter.IsVerticalSplitterBar )
				splitter = new AutoHideSplitterUIElement( this, isVertical );
			
			Point startPoint;
			Size size = new Size( splitterBarWidth, splitterBarWidth );
			switch ( this.AutoHideControl.TabArea.Dock )
			{
				// The flyout opens upwards from the bottom tab area, so the
				// splitter bar goes on the top.
				case DockStyle.Bottom:
					startPoint = workRect.Location;
					size.Width = workRect.Width;
					workRect.Height -= splitterBarWidth;
					workRect.Y += splitterBarWidth;
					break;
				// The flyout opens from the left tab area, so the
				// splitter bar goes on the right.
				case DockStyle.Left:
					startPoint = new Point( workRect.Right - splitterBarWidth, workRect.Y );
					size.Height = workRect.Height;
					workRect.Width -= splitterBarWidth;
					break;
				// The flyout opens from the right tab area, so the
				// splitter bar goes on the left.
				case DockStyle.Right:
					startPoint = workRect.Location;
					size.Height = workRect.Height;
					workRect.Width -= splitterBarWidth;
					workRect.X += splitterBarWidth;
					break;
				// The flyout opens downwards from the top tab area, so the
				// splitter bar goes on the bottom.
				case DockStyle.Top:
				default:
					startPoint = new Point( workRect.X, workRect.Bottom - splitterBarWidth );
					size.Width = workRect.Width;
					workRect.Height -= splitterBarWidth;
					break;
			}

			splitter.Rect = new Rectangle( startPoint, size );
			this.ChildElements.Add( splitter );
		}

		#endregion // Position/Size Methods
	}
	#endregion AutoHideControlUIElement Class
}
