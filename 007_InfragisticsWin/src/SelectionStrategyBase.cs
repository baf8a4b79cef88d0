namespace Infragistics.Win
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using Infragistics.Shared;

	#region SelectionStrategyBase

	/// <summary>
	/// Base of the selection strategies: it holds the selection manager, the item and point of
	/// the last mouse down, the state of the selection gesture, the drag that a gesture can turn
	/// into and the timers that scroll while the mouse is dragged past an edge.
	/// </summary>
	public abstract class SelectionStrategyBase : ISelectionStrategy
	{
		#region Member Variables

		private ISelectionManager selectionManager;

		/// <summary>The item of the gesture in progress.</summary>
		protected ISelectableItem Item;

		/// <summary>Horizontal position of the last mouse down.</summary>
		protected int xPos;

		/// <summary>Vertical position of the last mouse down.</summary>
		protected int yPos;

		/// <summary>True while a drag started by the gesture is in progress.</summary>
		protected bool inDragMode;

		/// <summary>True if the next mouse move is to be ignored.</summary>
		protected bool ignoreNextMouseMove;

		/// <summary>The state of the selection gesture.</summary>
		protected SelectState state = SelectState.ExtSelect;

		private Timer horizontalScrollTimer;
		private Timer verticalScrollTimer;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes the strategy for the selection manager.
		/// </summary>
		protected SelectionStrategyBase( ISelectionManager selectionManager )
		{
			if ( selectionManager == null )
				throw new ArgumentNullException( "selectionManager" );

			this.selectionManager = selectionManager;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// The selection manager the strategy selects through.
		/// </summary>
		public ISelectionManager SelectionManager
		{
			get { return this.selectionManager; }
		}

		/// <summary>
		/// Returns true if the strategy selects more than one item.
		/// </summary>
		public virtual bool IsMultiSelect
		{
			get { return false; }
		}

		/// <summary>
		/// Returns true if the strategy selects a single item.
		/// </summary>
		public virtual bool IsSingleSelect
		{
			get { return false; }
		}

		/// <summary>
		/// Returns true if the strategy selects nothing.
		/// </summary>
		public virtual bool IsNone
		{
			get { return !this.IsMultiSelect && !this.IsSingleSelect; }
		}

		#endregion Properties

		#region Abstract / virtual methods

		/// <summary>
		/// Handles a mouse message on the item. Returns true if the message was handled.
		/// </summary>
		public abstract bool OnMouseMessage( ISelectableItem item, ref MouseMessageInfo msginfo );

		/// <summary>
		/// Selects the item as the keyboard asks. Returns true if the item became active.
		/// </summary>
		public virtual bool ProcessKeyBoardItem( ISelectableItem item, bool shift, bool control )
		{
			return this.ProcessKeyBoardItem( item, shift, control, false );
		}

		/// <summary>
		/// Selects the item as the keyboard asks, toggling it when <paramref name="forceToggle"/>.
		/// Returns true if the item became active.
		/// </summary>
		public virtual bool ProcessKeyBoardItem( ISelectableItem item, bool shift, bool control, bool forceToggle )
		{
			return false;
		}

		/// <summary>
		/// Returns true if the keyboard may move to the item.
		/// </summary>
		public virtual bool CanItemBeNavigatedTo( ISelectableItem selectableItem, bool shiftKeyDown, bool ctlKeyDown )
		{
			return selectableItem != null;
		}

		/// <summary>
		/// Called when a drag that was about to start is canceled.
		/// </summary>
		protected virtual void OnDragStartCanceled()
		{
		}

		#endregion Abstract / virtual methods

		#region Mouse state

		/// <summary>
		/// Returns true if the left mouse button is down.
		/// </summary>
		public static bool IsLeftButtonDown()
		{
			return ( Control.MouseButtons & MouseButtons.Left ) == MouseButtons.Left;
		}

		/// <summary>
		/// Sets the state of the selection gesture.
		/// </summary>
		protected void SetState( SelectState newState )
		{
			this.state = newState;
		}

		/// <summary>
		/// Returns true if the mouse moved far enough from the mouse down to start a drag.
		/// </summary>
		protected bool ShouldStartDrag( int x, int y )
		{
			Size dragSize = SystemInformation.DragSize;
			Rectangle dragRect = new Rectangle( this.xPos - dragSize.Width / 2, this.yPos - dragSize.Height / 2, dragSize.Width, dragSize.Height );

			return !dragRect.Contains( x, y );
		}

		#endregion Mouse state

		#region Drag

		/// <summary>
		/// Starts a drag of the item.
		/// </summary>
		protected void DragStart()
		{
			this.DragStart( null );
		}

		/// <summary>
		/// Starts a drag of the item; <paramref name="buttons"/> are the mouse buttons of the
		/// caller, or null to ask the mouse.
		/// </summary>
		protected void DragStart( object buttons )
		{
			bool leftDown = buttons is MouseButtons
				? ( (MouseButtons)buttons & MouseButtons.Left ) == MouseButtons.Left
				: IsLeftButtonDown();

			// A released button ends the gesture before any drag.
			if ( !leftDown )
			{
				this.OnDragStartCanceled();
				return;
			}

			// The manager returns true when the drag is canceled.
			if ( this.selectionManager.OnDragStart( this.Item, new Point( this.xPos, this.yPos ) ) )
			{
				this.OnDragStartCanceled();
				return;
			}

			this.inDragMode = true;
		}

		/// <summary>
		/// Passes a mouse move of the drag to the manager and scrolls past the edges.
		/// </summary>
		protected void DragMove( MouseMessageInfo msginfo )
		{
			this.selectionManager.OnDragMove( ref msginfo );

			if ( this.inDragMode && IsLeftButtonDown() )
				this.ManageTimers( new Point( msginfo.X, msginfo.Y ) );
			else
			{
				this.KillHorizontalScrollTimer();
				this.KillVerticalScrollTimer();
			}
		}

		#endregion Drag

		#region Scroll timers

		/// <summary>
		/// Starts or stops the scroll timers as the manager finds the point past an edge.
		/// </summary>
		protected void ManageTimers( Point point )
		{
			int interval = 0;

			if ( this.selectionManager.DoesDragNeedScrollHorizontal( point, ref interval ) )
				this.StartScrollTimer( ref this.horizontalScrollTimer, interval, this.OnHorizontalScrollTimerTick );
			else
				this.KillHorizontalScrollTimer();

			interval = 0;

			if ( this.selectionManager.DoesDragNeedScrollVertical( point, ref interval ) )
				this.StartScrollTimer( ref this.verticalScrollTimer, interval, this.OnVerticalScrollTimerTick );
			else
				this.KillVerticalScrollTimer();
		}

		/// <summary>
		/// Stops the horizontal scroll timer.
		/// </summary>
		protected void KillHorizontalScrollTimer()
		{
			KillTimer( ref this.horizontalScrollTimer, this.OnHorizontalScrollTimerTick );
		}

		/// <summary>
		/// Stops the vertical scroll timer.
		/// </summary>
		protected void KillVerticalScrollTimer()
		{
			KillTimer( ref this.verticalScrollTimer, this.OnVerticalScrollTimerTick );
		}

		private void StartScrollTimer( ref Timer timer, int interval, EventHandler tick )
		{
			if ( interval <= 0 )
				interval = 50;

			if ( timer == null )
			{
				timer = new Timer();
				timer.Tick += tick;
			}

			timer.Interval = interval;

			if ( !timer.Enabled )
				timer.Start();
		}

		private static void KillTimer( ref Timer timer, EventHandler tick )
		{
			if ( timer == null )
				return;

			timer.Stop();
			timer.Tick -= tick;
			timer.Dispose();
			timer = null;
		}

		private void OnHorizontalScrollTimerTick( object sender, EventArgs e )
		{
			this.OnScrollTimerTick( true );
		}

		private void OnVerticalScrollTimerTick( object sender, EventArgs e )
		{
			this.OnScrollTimerTick( false );
		}

		private void OnScrollTimerTick( bool horizontal )
		{
			Control control = this.selectionManager.GetControl();

			if ( !IsLeftButtonDown() || control == null || control.IsDisposed )
			{
				this.KillHorizontalScrollTimer();
				this.KillVerticalScrollTimer();
				return;
			}

			Point point = control.PointToClient( Control.MousePosition );
			int interval = 0;

			if ( horizontal )
			{
				if ( this.selectionManager.DoesDragNeedScrollHorizontal( point, ref interval ) )
					this.selectionManager.DoDragScrollHorizontal( interval );
				else
					this.KillHorizontalScrollTimer();
			}
			else
			{
				if ( this.selectionManager.DoesDragNeedScrollVertical( point, ref interval ) )
					this.selectionManager.DoDragScrollVertical( interval );
				else
					this.KillVerticalScrollTimer();
			}

			// The scroll moved the items under the mouse: the move goes on from the new item.
			MouseMessageInfo msginfo = new MouseMessageInfo( Control.MouseButtons, MouseMessageType.Move, point.X, point.Y );

			if ( this.inDragMode )
				this.selectionManager.OnDragMove( ref msginfo );
			else
				this.OnMouseMessage( this.selectionManager.ItemNearestPoint( point, this.Item ), ref msginfo );
		}

		#endregion Scroll timers
	}

	#endregion SelectionStrategyBase
}
