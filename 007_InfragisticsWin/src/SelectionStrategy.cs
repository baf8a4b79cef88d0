namespace Infragistics.Win
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using Infragistics.Shared;
	using System.ComponentModel;
	
	#region SelectionStrategyExtended

	/// <summary>
	/// The SelectionStrategyExtended class provides extended selection with 
	/// Ctrl-Click/Shift-Click handling.
	/// </summary>
	public class SelectionStrategyExtended : SelectionStrategyBase
	{
		#region Private Variables

		/// <summary>
		/// internal populated at control level
		/// </summary>
		private System.Windows.Forms.Timer dragTimer = null;

		/// <summary>
		/// Set when the drag timer fires and the manager does not cancel the drag start; the next
		/// mouse move then releases capture instead of range-selecting.
		/// </summary>
		private bool isInManualDragMode = false;

		/// <summary>
		/// Set when the manager cancels the drag start from the timer; the next move then drops out
		/// of PotentialPreDrag and range selection continues.
		/// </summary>
		private bool selectionDragEventCancelled = false;

		/// <summary>
		/// Remembers a forced drag from mouse down so later moves make no selection changes; it is
		/// cleared once DragStart runs.
		/// </summary>
		private bool forceDrag = false;

		/// <summary>
		/// Whether the current operation selects (true) or unselects (false) items.
		/// </summary>
		protected bool select = true;

		/// <summary>
		/// When true, the live left-button state is used on mouse move instead of the buttons
		/// reported by the caller, unless the message asks to use its own buttons.
		/// </summary>
		private bool overrideCallerMouseStatus = true;
		#endregion // Private Variables

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="selectionManager"></param>
		public SelectionStrategyExtended( ISelectionManager selectionManager )
			: base(selectionManager)
		{
		}

		#region Obsolete Constructors

		/// <summary>
		/// Obsolete.
		/// </summary>
		/// <param name="selectionManager"></param>
		/// <param name="overrideCallerMouseStatus"></param>
		[ EditorBrowsable( EditorBrowsableState.Never ), Browsable( false ) ]
		public SelectionStrategyExtended( ISelectionManager selectionManager, bool overrideCallerMouseStatus )
			: this( selectionManager )
		{
			// Only the obsolete constructors can set this to false.
			this.overrideCallerMouseStatus = overrideCallerMouseStatus;
		}

		#endregion // Obsolete Constructors

		#endregion	Constructor

		#region Properties

		/// <summary>
		/// Returns true if multi select strategy
		/// </summary>
		public override bool IsMultiSelect
		{
			get { return true; }
		}

		/// <summary>
		/// Determines if the strategy handles discontiguous selection
		/// </summary>
		public virtual bool IsDiscontiguousAllowed
		{
			get { return true; }
		}
		#endregion	// Properties

		#region Base overrides


		#region OnMouseMessage
		/// <summary>
		/// Handles the input parameters from OnMouseMessage
		/// </summary>
		/// <param name="item"></param>
		/// <param name="msginfo"></param>
		/// <returns></returns>
		public override bool OnMouseMessage( ISelectableItem item, ref MouseMessageInfo msginfo )
		{
			if ( msginfo.MouseMessageType == MouseMessageType.Down )
				return this.OnMouseDown( item, ref msginfo );
			else if ( msginfo.MouseMessageType == MouseMessageType.Up )
			{
				// When the drag mode has just ended, only notify the selection manager
				// of the mouse up if CallMouseUpAfterDragEnd allows it.
				// 
				bool saveInDragMode = this.inDragMode;
				bool ret = this.OnMouseUp( item, ref msginfo );
				// When the drag just ended and CallMouseUpAfterDragEnd is false, the selection
				// manager is not told about the mouse up.
				if ( saveInDragMode && !this.CallMouseUpAfterDragEnd )
					return ret;

				this.SelectionManager.OnMouseUp(ref msginfo);
				return ret;
			}
			else if ( msginfo.MouseMessageType == MouseMessageType.Move )
				this.OnMouseMove( item, ref msginfo );
			return false;
		}
		#endregion	//OnMouseMessage

		#region OnMouseDown
		/// <summary>
		/// Handles the input parameters from OnMouseDown
		/// </summary>
		/// <param name="item"></param>
		/// <param name="msginfo"></param>
		/// <returns></returns>
		public virtual bool OnMouseDown( ISelectableItem item, ref MouseMessageInfo msginfo ) 
		{
			return this.OnMouseDown( item, ref msginfo, false );
		}
		#endregion	//OnMouseDown		
		
		#region CanItemBeNavigatedTo

		/// <summary>
		/// Returns true if the specified item can be navigated to
		/// </summary>
		/// <param name="selectableItem"></param>
		/// <param name="shiftKeyDown">Whether shift key is down</param>
		/// <param name="ctlKeyDown">Whether the control key was down.</param>
		/// <returns></returns>
		public override bool CanItemBeNavigatedTo( ISelectableItem selectableItem, bool shiftKeyDown, bool ctlKeyDown ) 
		{
			if ( ! base.CanItemBeNavigatedTo( selectableItem, shiftKeyDown, ctlKeyDown ) )
				return false;
			// Shift or Ctrl navigation is only allowed onto items that can join the current
			// selection; plain navigation needs only the base check.
			return ! ( shiftKeyDown || ctlKeyDown ) || this.SelectionManager.IsItemSelectableWithCurrentSelection( selectableItem );
		}

		#endregion // CanItemBeNavigatedTo

		#region Overloaded OnMouseDown
		/// <summary>
		/// Called whenever a mousedown event occurs in the current selection target.  Returns true if the 
		/// event should be passed to the target control.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="msginfo"></param>
		/// <param name="forceDrag"></param>
		public bool OnMouseDown( ISelectableItem item, ref MouseMessageInfo msginfo, bool forceDrag )
		{
			// reset the manual drag flag in case it has gotten out of
			// sync. It is normally reset in the mousemove event
			//
			this.isInManualDragMode = false;

			bool shiftKeyDown = false;
			if ( ( Control.ModifierKeys & Keys.Shift ) == Keys.Shift )
				shiftKeyDown = true;

			bool ctlKeyDown = false;
			if ( ( Control.ModifierKeys & Keys.Control ) == Keys.Control && this.IsDiscontiguousAllowed )
				ctlKeyDown = true;

			// A Shift or Ctrl click on an item that cannot join the current selection is ignored,
			// and the mouse is not captured.
			if ( ( shiftKeyDown || ctlKeyDown ) && !this.SelectionManager.IsItemSelectableWithCurrentSelection( item ) )
				return false;

			// save off the x,y coords of the mouse, these are needed
			// on mouse move to determine if we should start a drag
			// based on whether or we moved the appropriate amount
			// from our start
			//
			this.xPos = msginfo.X;
			this.yPos = msginfo.Y;
			// The clicked item becomes the anchor that later moves and the mouse up compare
			// against.
			this.Item = item;
			this.select = true;

			// Capture keeps move and up messages coming while the mouse is outside the control;
			// every mouse up path releases it.
			Utilities.SetControlCapture(this.SelectionManager.GetControl(), true);

			// ActivateItem will return false if its a two click
			// edit item, and we've already been previously selected
			//
			bool itemDisabled = this.SelectionManager.ActivateItem( item );
			// A true result stops here, before any state, pivot or selection change.
			if ( itemDisabled )
				return false;

			// prepare the drag state for this item if this
			// item is already selected or a drag is forced
			if ( (item.IsSelected || !item.IsSelectable) | forceDrag )
			{
				if ( item.IsDraggable )
				{
					this.SetState( SelectState.PreDrag );

					this.forceDrag = forceDrag;
				}
				else if ( !ctlKeyDown )
				{
					// The item is not draggable, so a timer decides within 750 ms whether this
					// press becomes a drag or a range selection.
					this.SetState( SelectState.PotentialPreDrag );

					this.selectionDragEventCancelled = false;

					this.StartDragTimer();
				}
				else
				{
					this.SetState( SelectState.ExtSelect );
				}

				// If this is an extended (shift) selection
				//
				if ( shiftKeyDown && ( this.state == SelectState.PreDrag || this.state == SelectState.PotentialPreDrag ) )
				{
					// clear the initial selection state. If we don't do this
					// then processing won't occur properly on subsequent
					// shift clicking
					//
					this.SelectionManager.ClearInitialSelection();

					if (ctlKeyDown)
					{
						// set the initial selection to this item.  
						this.SelectionManager.SetInitialSelection(item);

						// take the selection state of the pivot item
						//
						ISelectableItem pivotItem = this.SelectionManager.GetPivotItem(item);
						// With no pivot item, the range is unselected.
						this.select = pivotItem != null && pivotItem.IsSelected;

						if (this.select)
							// reselect this entire config
							this.SelectionManager.SelectRange(item, false);
						else
							// unselect this entire config
							this.SelectionManager.UnselectRange(item, false);
					}
					else
					{
						// not selected, make the selection
						//
						this.SelectionManager.SelectRange(item, true);
					}

					// The Shift range is already applied, so the event is not passed on to the
					// control.
					return false;
				}
			}
			else
			{
				// set the state to ExtSelect to cause individual
				// ctl-clicking on subitems to work properly
				//
				this.SetState(SelectState.ExtSelect);
			}

			// always set the pivot item simply because we're not
			// selected. This covers the case where a single select
			// strategy is switched to extended selection and we
			// need a pivot item because we are in extended select
			// state
			//
			this.SelectionManager.SetPivotItem( item, shiftKeyDown );

			// to simply enable extended drags without requiring 
			// control selections first.  For example, in IE,
			// to drag a tab to a new position you simply
			// single click on the tab and start dragging it
			// without holding down the control key, which is
			// different for selection based dialogs
			//
			if ( item.IsSelected && item.IsDraggable )
			{
				// In ctl+clicking, we need to set this to false
				// to make it toggle selection.
				//
				if (ctlKeyDown)
					this.select = false;

				// A selected, draggable item keeps its selection on mouse down so it can be
				// dragged; any toggle waits for the mouse up.
				return false;
			}

			// In the Ctrl case select records whether this click adds the item or removes it.
			if ( ctlKeyDown )
			{
				if ( forceDrag == false )
					this.SetState( SelectState.CtlClick );

				// if we're not yet selected, then make this 
				// item select and vice versa
				//
				if ( !shiftKeyDown )
					this.select = ! item.IsSelected;
				else
				{
					// if an extended selection, make an decision
					// based on the previous item in the range
					//
					this.select = this.SelectionManager.GetPivotItem(item).IsSelected;
				}
			}
			else if ( item.IsSelected )
				return false;


			// clear the initial selection state. If we don't do this
			// then processing won't occur properly on subsequent
			// shift clicking
			//
			this.SelectionManager.ClearInitialSelection();

			// set the intial selection to this item.  Must do this
			// after we have cleared it, but before we have made any
			// selection
			//
			if (ctlKeyDown)
				this.SelectionManager.SetInitialSelection(item);
			
			// Initial selection is cleared and set before this point, so the range is measured
			// from it.
			if ( shiftKeyDown )
			{
				if ( ctlKeyDown )
				{
					if (this.select)
						// reselect this entire config
						this.SelectionManager.SelectRange(item, false);
					else
						// unselect this entire config
						this.SelectionManager.UnselectRange(item, false);
				}
				else
				{
					// not selected, make the selection
					//
					this.SelectionManager.SelectRange(item, true);
				}
			}
			else if (ctlKeyDown)
			{
				// If we've been selected then unselect, or vice versa
				if (this.select)
					this.SelectionManager.SelectItem(item, false);
				else
					this.SelectionManager.UnselectItem(item, false);
			}
			else
				this.SelectionManager.SelectItem( item, true );

			// Returns false when selecting would pass the maximum item count, so the control does
			// not get the event.
			if ( this.select && this.SelectionManager.IsMaxSelectedItemsExceeded( item ) )
				return false;

			return true;
		} //OnMouseDown(.)
		#endregion	//Overloaded OnMouseDown

		/// <summary>
		/// Called by the drag timer to determine if we should cancel the
		/// impending drag.
		/// </summary>
		internal void DragTimerFired( object sender, EventArgs e )
		{
			// If the drag is cancelled, then the selection drag continues; otherwise
			// we go into the manual drag mode.
			//
			if ( this.SelectionManager.OnDragStart( this.Item, new Point( this.xPos, this.yPos ) ) )
				this.selectionDragEventCancelled = true;
			else                
				this.isInManualDragMode = true;

			this.StopDragTimer( );
		}

		#region OnMouseUp
		/// <summary>
		/// Handles the input parameters from OnMouseUp
		/// </summary>
		/// <param name="item"></param>
		/// <param name="msginfo"></param>
		/// <returns></returns>
		public virtual bool OnMouseUp( ISelectableItem item, ref MouseMessageInfo msginfo ) 
		{
			// Any pending drag timer and scroll timers are stopped first, so none fires after the
			// button is released.
			this.StopDragTimer( );

			this.KillHorizontalScrollTimer();
			this.KillVerticalScrollTimer();

			// A running drag ends here without a selection change; true tells the caller the mouse
			// up was used.
			if ( inDragMode )
			{
				this.SelectionManager.OnDragEnd( false );

				this.inDragMode = false;
				
				// Capture is released after OnDragEnd has run.
				Utilities.SetControlCapture(this.SelectionManager.GetControl(), false);

				return true;
			}

			this.ignoreNextMouseMove = false;

			// if the SelectState is not PreDrag or PotentialPreDrag, its possible
			// that the user dragged and droped on an item
			// already selected, just return
			//
			if ( this.state != SelectState.PreDrag && this.state != SelectState.PotentialPreDrag )
			{
				// set the state back to extselect simply because
				// otherwise no processing occurs for ctrl clicking on items if 
				// the last operation was mouse up.
				Utilities.SetControlCapture(this.SelectionManager.GetControl(), false);
				// Resetting to ExtSelect lets the next Ctrl click be processed.
				this.SetState( SelectState.ExtSelect );

				return false;
			}
			else
			{
				// release the lock from the control that we've held on
				// mouse messages to
				//
				Utilities.SetControlCapture(this.SelectionManager.GetControl(), false);

				// we have just handled a mouse up inside an item
				// the item may have changed due to the user
				// releasing the mouse above another item, retranslate
				// it.  This probably would occur if the user had clicked
				// on one item, then dragged to the next row to release
				// the mouse button
				//
				this.SelectionManager.TranslateItem( ref item );

				// The item from mouse down or the last move; selection is only finished when the
				// release lands on an item of the same type.
				ISelectableItem p = this.Item;

				// if the item returned has changed type, don't perform
				// any additional selection processing
				//
				if ( item == null || p == null || item.GetType() != p.GetType() )
					return false;
			}

			// check to see if the user has pressed the shift key
			// at the time they did a mouseup on the item.  To
			// support ctl-shift selection on an already selected 
			// extended drag item we need to check for the shift as
			// well at this time
			//
			if ( this.state == SelectState.PreDrag || this.state == SelectState.PotentialPreDrag )
			{
				bool shiftKeyDown = false;
				if ( ( Control.ModifierKeys & Keys.Shift ) == Keys.Shift )
					shiftKeyDown = true;

				// Shift selection was already applied on mouse down, so nothing more is done on
				// release.
				if (shiftKeyDown)
					return false;
			}

			// Subclasses can turn this off to keep the pivot set on mouse down.
			if ( this.SetPivotItemOnMouseUp )
				this.SelectionManager.SetPivotItem( item, false );

			bool ctlKeyDown = false;
			if ( ( Control.ModifierKeys & Keys.Control ) == Keys.Control && this.IsDiscontiguousAllowed )
				ctlKeyDown = true;

			// Uses select as decided on mouse down, so a Ctrl click on a selected, draggable item
			// toggles it off only now.
			if ( ctlKeyDown )
			{
				// If we've been selected then unselect, or vice versa
				if ( this.select )
					this.SelectionManager.SelectItem( item, false );
				else
					this.SelectionManager.UnselectItem( item, false );
			}
			else
				this.SelectionManager.SelectItem( item, true );
			// The mouse up ran selection, so true is returned.
			return true;
		}
		#endregion	//OnMouseUp	
		
		#region OnDragStartCanceled
		/// <summary>
		/// Called when the drag mode is canceled before the starting (i.e., the <b>DragMove</b> method 
		/// is called first) to perform any cleanup.
		/// </summary>
		protected override void OnDragStartCanceled( )
		{
		}
		#endregion // OnDragStartCanceled

		#region OnMouseMove
		/// <summary>
		/// Handles the input parameters from OnMouseMove
		/// </summary>
		/// <param name="item"></param>
		/// <param name="msginfo"></param>
		/// <returns></returns>
		public virtual void OnMouseMove( ISelectableItem item, ref MouseMessageInfo msginfo ) 
		{
			// if we are in drag mode, the call the drag target
			// directly, as long as we are in the same place
			//
			if ( this.inDragMode )
			{
				// While dragging, every move goes to the drag; no selection is made.
				this.DragMove(msginfo);
				return;
			}

			bool startDragging = false;

			// In the manual drag mode, release the mouse capture and go back
			// to the extended selection state.
			//
			if ( this.state == SelectState.PotentialPreDrag && this.isInManualDragMode )
			{
				// The drag timer fired and the drag was not cancelled, so capture is given up and
				// range selection stops.
				Utilities.SetControlCapture( this.SelectionManager.GetControl( ), false );
				this.SetState( SelectState.ExtSelect );
				return;
			}
			
			bool ctlKeyDown = false;
			if ( ( Control.ModifierKeys & Keys.Control ) == Keys.Control && IsDiscontiguousAllowed )
				ctlKeyDown = true;
			
			// If the user has clicked on a selected item and
			// has not ctrl clicked then wait until mouse
			// is moving before doing the drag operation
			//
			if ( this.state == SelectState.PreDrag || this.state == SelectState.PotentialPreDrag )
			{
				if ( this.ShouldStartDrag( msginfo.X, msginfo.Y ) )
				{
					// If state is PreDrag, then start dragging because the PreDrag state
					// is set when the user clicks on a selected item, in which case we 
					// want to start dragging.
					// On the other hand if the state is PotentialPreDrag, then don't enter
					// into the drag state.
					// 
					if ( this.state == SelectState.PreDrag )
					{
						// Only pass in the caller's buttons when the mouse status
						// of the caller is not overridden.
						//
						object bs = !overrideCallerMouseStatus ? (object)msginfo.Buttons : null;

						this.DragStart( bs );

						this.forceDrag = false;

						if ( ctlKeyDown && null != item )
						{
							this.SelectionManager.ClearInitialSelection( );
							this.SelectionManager.SetInitialSelection( item );
						}

						// After the drag has started the state goes back to ExtSelect, so PreDrag
						// handling runs only once for each press.
						this.SetState( SelectState.ExtSelect );
						return;
					}
					else
						startDragging = true;

					// The mouse moved far enough before the timer fired, so the timer is no longer
					// needed; the move goes on as a range selection.
					this.StopDragTimer();
				}
			}

			// this is the general case where the user moves from one row to the next
			// while dragging. We need to select all rows in between the first row and the last
			// row the user dragged over
			//
			Point p = new Point(msginfo.X, msginfo.Y);

			// We should not drag select if the left mouse button is not pressed.
			//
			bool lbutton = msginfo.AllowButtonOverride
				? (System.Windows.Forms.MouseButtons.Left & msginfo.Buttons) == System.Windows.Forms.MouseButtons.Left
				: overrideCallerMouseStatus
				? IsLeftButtonDown( )
				: ( System.Windows.Forms.MouseButtons.Left & msginfo.Buttons ) == System.Windows.Forms.MouseButtons.Left;

			if ( ! lbutton )
			{
				KillHorizontalScrollTimer( );
				KillVerticalScrollTimer( );
			}
			else
			{
				// Scroll timers run only while the left button is held, so leaving the edge area
				// or releasing stops them.
				ManageTimers( p );
			}

			// One move is skipped after each range selection, and no selection is made without the
			// left button.
			if ( this.ignoreNextMouseMove || !lbutton )
			{
				this.ignoreNextMouseMove = false;
				return;
			}

			//Validate the newitem to see if it is the same as the current
			// item. If so, don't do anything further
			//
			item = this.SelectionManager.ItemNearestPoint( p, this.Item );

			// If the selectable item does not point to a valid item, 
			// then the translated item should.
			//
			this.SelectionManager.TranslateItem( ref item );

			// && binds before ||, so this is (PotentialPreDrag and cancelled) or startDragging;
			// either way the selection goes ahead even on the same item.
			if ( this.state == SelectState.PotentialPreDrag && this.selectionDragEventCancelled || startDragging )
			{
				this.SetState( SelectState.ExtSelect );
			}
			else if ( item == null || (object) item == this.Item )
			{
				return;
			}

			// If we have forced the drag operation
			// we shouldn't continue to process selection changes
			if (this.forceDrag)
				return;

			// The anchor moves to the new item before activation, even when activation then stops
			// processing.
			this.Item = item;

			// Allow the ISelectableItem to return false from ActivateItem
			// if it is disabled.
			//
			bool itemDisabled = this.SelectionManager.ActivateItem( item );
			if ( itemDisabled )
				return;

			// Without Ctrl the range replaces the selection; with Ctrl it is added to what is
			// already selected.
			this.SelectionManager.SelectRange(item, !ctlKeyDown);

			// this will check to make sure we are still
			// allowed to select the item returned.  It
			// may be that we have already hit our max
			// item count causing selection to fail
			//
			if ( this.select )
				this.SelectionManager.IsMaxSelectedItemsExceeded( item );

			// we just did an extended selection, so make
			// sure we don't process the next move event
			//
			this.ignoreNextMouseMove = true;
		} // OnMouseMove(.)
		#endregion	//OnMouseMove

		#region StartDragTimer
		private void StartDragTimer( )
		{
			// Any earlier timer is disposed first, so only one is ever running.
			this.StopDragTimer();

			System.Windows.Forms.Timer timer = this.dragTimer = Utilities.CreateTimer( );

			timer.Tick += new EventHandler( this.DragTimerFired );
			// Delay of 750 milliseconds before DragTimerFired decides between a drag and a range
			// selection.
			timer.Interval = 750;
			timer.Start();
		}
		#endregion	//StartDragTimer

		#region StopDragTimer
		private void StopDragTimer()
		{
			if ( this.dragTimer == null )
				return;

			System.Windows.Forms.Timer timer = this.dragTimer;
			this.dragTimer = null;
			// The handler is removed before Stop and Dispose, so a disposed timer cannot call
			// back.
			timer.Tick -= new EventHandler( this.DragTimerFired );
			timer.Stop( );
			timer.Dispose();
		}
		#endregion	//StopDragTimer
		
		#region Overloaded ProcessKeyBoardItem
		/// <summary>
		/// Processes the keyboard input event.
		/// </summary>
		/// <param name="item">Item that the selection occurred on.</param>
		/// <param name="shift">Whether shift key was down or not.</param>
		/// <param name="control">Whether control key is should be treated as down or not.</param>
		public override bool ProcessKeyBoardItem( ISelectableItem item, bool shift, bool control )
		{
			// Same as calling with forceToggle false.
			return this.ProcessKeyBoardItem( item, shift, control, false );
		}

		/// <summary>
        /// Processes an item selections (normally from a keystroke)
		/// </summary>
		/// <param name="item">Item selected</param>
		/// <param name="shift">Shift key state</param>
		/// <param name="control">Control key state</param>
        /// <param name="forceToggle">Forces a toggle selection on an already selected item without requiring Ctrl + Enter</param>
        public override bool ProcessKeyBoardItem( ISelectableItem item, bool shift, bool control, bool forceToggle)
		{
			bool shiftKeyDown = shift;
			// forceToggle acts like Ctrl, and neither counts when discontiguous selection is not
			// allowed.
			bool ctlKeyDown = ( control || forceToggle ) && IsDiscontiguousAllowed;

			if ( shiftKeyDown && !this.SelectionManager.IsItemSelectableWithCurrentSelection( item ) )
				return false;

			// ActivateItem will return false if its a two click
			// edit item, and we've already been previously selected
			//
			bool itemDisabled = this.SelectionManager.ActivateItem( item );
			if ( itemDisabled )
				return false;

			// Ctrl alone from the keyboard only moves activation; the selection stays as it is.
			if ( !shiftKeyDown && ctlKeyDown && !forceToggle)
				return true;

			this.Item = item;
			this.select = true;

			this.SetState( SelectState.ExtSelect );

			this.SelectionManager.SetPivotItem( item, shiftKeyDown );

			if (!ctlKeyDown && item.IsSelected && item.IsDraggable && shiftKeyDown == false)
			{
				// If forceToggle is true, then we still need to break out from below
				// even if it was selected and we are deselecting it.
				//
				if ( forceToggle || ctlKeyDown )
					return false;
			}

			if ( ctlKeyDown )
			{
				this.SetState(SelectState.CtlClick);

				// if we're not yet selected, then make this item select and vice versa
				if ( shiftKeyDown == false )
					this.select = !item.IsSelected;
				else
				{
					// if an extended selection, make a decision based on the previous item in the range
					this.select = this.SelectionManager.GetPivotItem(item).IsSelected;
				}
			}

			// With Ctrl the maximum is checked before any change, so a toggle-on past the limit
			// changes nothing.
			if ( this.select && ctlKeyDown && this.SelectionManager.IsMaxSelectedItemsExceeded( item ) )
				return false;

			// clear the initial selection state. If we don't do this
			// then processing won't occur properly on subsequent shift clicking
			//
			if ( !ctlKeyDown )
				this.SelectionManager.ClearInitialSelection();

			// With Ctrl alone the item becomes the initial selection; with Ctrl+Shift the existing
			// initial selection is kept for the range.
			if ( ctlKeyDown && !shiftKeyDown )
				this.SelectionManager.SetInitialSelection( item );

			if (shiftKeyDown)
			{
				if (ctlKeyDown)
				{
					// Enter the snaking mode.
					// 
					this.SelectionManager.EnterSnakingMode( item );

					// reselect this entire config
					if (this.select)
						this.SelectionManager.SelectRange(item, false);
					// unselect this entire config
					else
						this.SelectionManager.UnselectRange(item, false);
				}
				else
				{
					// not selected, make the selection
					//
                    this.SelectionManager.SelectRange(item, true);
				}
			}
			else if (ctlKeyDown)
			{
				// If we're selected, the unselect, or vice versa
				if (this.select)
					this.SelectionManager.SelectItem(item, false);
				else
					this.SelectionManager.UnselectItem(item, false);
			}
			else
				this.SelectionManager.SelectItem( item, true );
			
			// Without Ctrl, going past the maximum is reported only after the selection has been
			// made.
			if ( this.select && this.SelectionManager.IsMaxSelectedItemsExceeded( item ) )
				return false;

			// True tells the caller the key caused a selection.
			return true; 			
		}
		#endregion	//Overloaded ProcessKeyBoardItem


		#endregion	// Base overrides				

		#region Methods

		#region SetPivotItemOnMouseUp
		/// <summary>
		/// This is set to true if the pivot item is to be set on mouse up or else false
		/// if pivot item is not to be set on mouse up.
		/// </summary>
		protected virtual bool SetPivotItemOnMouseUp
		{
			// Subclasses return false to keep the pivot set on mouse down.
			get { return true; }
		}
		#endregion	//SetPivotItemOnMouseUp

		#region CallMouseUpAfterDragEnd

		/// <summary>
		/// Returns true if selection strategy should simulate an mouse up after the drag end. Otherwise returns false.
		/// </summary>
		protected virtual bool CallMouseUpAfterDragEnd
		{
			// Subclasses return false to keep the manager from getting a mouse up after a drag
			// ends.
			get { return true; }
		}

		#endregion // CallMouseUpAfterDragEnd

		#endregion	// Methods

	} //SelectionStrategyExtended

	#endregion	// SelectionStrategyExtended

	#region SelectionStrategyExtendedAutoDrag

	/// <summary>
	/// The SelectionStrategyExtendedAutoDrag class is exactly the same as SelectionStrategyExtended (and also inherits
	/// from it) except that it always starts the drag on mouse down provided the mouse down is on a selected drag.
	/// </summary>
	public class SelectionStrategyExtendedAutoDrag : SelectionStrategyExtended
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="selectionManager"></param>
		public SelectionStrategyExtendedAutoDrag( ISelectionManager selectionManager ) 
			: base( selectionManager ) { }

		#region Obsolete Constructors

		/// <summary>
		/// Obsolete.
		/// </summary>
		/// <param name="selectionManager"></param>
		/// <param name="overrideCallerMouseStatus"></param>
		[ EditorBrowsable( EditorBrowsableState.Never ), Browsable( false ) ]
		public SelectionStrategyExtendedAutoDrag( ISelectionManager selectionManager, bool overrideCallerMouseStatus )
			: base( selectionManager, overrideCallerMouseStatus ) { }

		#endregion // Obsolete Constructors

		#endregion // Constructor

		#region OnMouseDown

		/// <summary>
		/// Called whenever a mousedown event occurs in the current selection target.  Returns true if the 
		/// event should be passed to the target control.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="msginfo"></param>
		public override bool OnMouseDown(ISelectableItem item, ref MouseMessageInfo msginfo)
		{
			// Always forces the drag setup on mouse down.
			return this.OnMouseDown( item, ref msginfo, true );
		}

		#endregion // OnMouseDown
	}

	#endregion // SelectionStrategyExtendedAutoDrag

	#region SelectionStrategyNone

	/// <summary>
	/// The SelectionStrategyNone class can be used to do nothing in response to users
	/// dragging the mouse over the elements.
	/// </summary>
	public class SelectionStrategyNone : SelectionStrategyBase
	{
		#region Constructor

		/// <summary>
		/// Initializes an instance of SelectionStrategyNone class
		/// </summary>
		/// <param name="selectionManager"></param>
		public SelectionStrategyNone( ISelectionManager selectionManager )
			: base( selectionManager ) { }
			
		#endregion // Constructor

		#region Base Overrides

		#region OnMouseMessage

		/// <summary>
		/// Dispatches the mouse message to correct method.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="msginfo"></param>
		/// <returns></returns>
		public override bool OnMouseMessage( ISelectableItem item, ref MouseMessageInfo msginfo )
		{
			// Moves only check for a drag start; this strategy never changes the selection.
			if ( msginfo.MouseMessageType == MouseMessageType.Down )
				return this.OnMouseDown( item, ref msginfo );
			else if ( msginfo.MouseMessageType == MouseMessageType.Up )
			{
				// to handle drag
				//
				this.KillHorizontalScrollTimer();
				// Scroll timers stop and any drag ends before capture is released and the manager
				// is told.
				this.KillVerticalScrollTimer();

				if ( inDragMode )
				{
					SelectionManager.OnDragEnd(false);
					this.inDragMode = false;
				}
				Utilities.SetControlCapture(this.SelectionManager.GetControl(), false);
				this.SelectionManager.OnMouseUp(ref msginfo);
			}
			// This is a separate if, so it only acts on Move messages.
			if ( msginfo.MouseMessageType == MouseMessageType.Move )
				this.OnMouseMove( item, ref msginfo );
			return false;
		}

		#endregion	//OnMouseMessage

		#region ProcessKeyBoardItem

		/// <summary>
		/// Processes a keyboard item.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="shift"></param>
		/// <param name="control"></param>
		/// <param name="forceToggle"></param>
		/// <returns></returns>
		public override bool ProcessKeyBoardItem( ISelectableItem item, bool shift, bool control, bool forceToggle )
		{
			// A forced toggle is refused, since there is nothing to toggle.
			if ( forceToggle )
				return false;

			return this.ProcessKeyBoardItem( item, shift, control );
		}

		/// <summary>
		/// Processes a keyboard item.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="shift"></param>
		/// <param name="control"></param>
		public override bool ProcessKeyBoardItem( ISelectableItem item, bool shift, bool control )
		{
			// A true result means no activation, and the item does not become the anchor.
			bool itemDisabled = this.SelectionManager.ActivateItem(item);
			if ( itemDisabled )
				return false;

			this.Item = item;
			return true;
		}
		#endregion	//ProcessKeyBoardItem

		#endregion // Base Overrides
		
		#region Other Methods

		#region OnMouseDown
		/// <summary>
		/// Called whenever a mousedown event occurs in the current selection target.  Returns true if the 
		/// event should be passed to the target control.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="msginfo"></param>
		public virtual bool OnMouseDown( ISelectableItem item, ref MouseMessageInfo msginfo ) 
		{
			// save off the x,y coords of the mouse, these are needed
			// on mouse move to determine if we should start a drag
			// based on whether or we moved the appropriate amount
			// from our start
			//
			this.xPos = msginfo.X;
			this.yPos = msginfo.Y;

			// capture the mouse while the left button is down
			//
			if ( SelectionStrategyBase.IsLeftButtonDown() )
			{
				// Capture is taken only for a left press, and a new press clears the skipped-move
				// flag.
				this.ignoreNextMouseMove = false;
				Utilities.SetControlCapture(this.SelectionManager.GetControl(), true);
			}

			bool itemDisabled = this.SelectionManager.ActivateItem(item);
			if ( itemDisabled )
				return false;

			// Only an activated item becomes the anchor.
			this.Item = item;
			return true;
		}
		#endregion	//OnMouseDown		

		#region OnMouseMove
		/// <summary>
		/// Called whenever a mousemove event occurs in the current selection target.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="msginfo"></param>
		public virtual void OnMouseMove( ISelectableItem item, ref MouseMessageInfo msginfo ) 
		{
			// if we are in drag mode, the call the drag target
			// directly, as long as we are in the same place
			//
			if ( this.inDragMode )
			{
				// While dragging, moves go straight to the drag.
				this.DragMove( msginfo );
				return;
			}

			// See if move means a drag operation
			//
			if ( this.ShouldStartDrag( msginfo.X, msginfo.Y ) )
				this.DragStart();

		} // OnMouseMove(.)
		#endregion	//OnMouseMove

		#endregion // Other Methods
	}	//SelectionStrategyNone

	#endregion // SelectionStrategyNone

	#region SelectionStrategySingle

	/// <summary>
	/// The SelectionStrategySingle class serves as a base class for any
	/// selection strategy that is single select
	/// </summary>
	public class SelectionStrategySingle : SelectionStrategyBase
	{
		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="selectionManager"></param>
		public SelectionStrategySingle( ISelectionManager selectionManager )
			: base(selectionManager) { }
		#endregion	Constructor

		#region Base overrides

		#region IsSingleSelect
		/// <summary>
		/// Returns true if single select strategy.
		/// </summary>
		public override bool IsSingleSelect
		{
			// Single selection: at most one item is selected by this strategy.
			get { return true; }
		}
		#endregion	//IsSingleSelect

		#region OnMouseMessage
		/// <summary>
		/// Handles the input parameters from OnMouseMessage
		/// </summary>
		/// <param name="item"></param>
		/// <param name="msginfo"></param>
		/// <returns></returns>
		public override bool OnMouseMessage( ISelectableItem item, ref MouseMessageInfo msginfo )
		{
			if ( msginfo.MouseMessageType == MouseMessageType.Down )
				return this.OnMouseDown( item, ref msginfo );
			else if ( msginfo.MouseMessageType == MouseMessageType.Up )
			{
				// to handle drag
				//
				this.KillHorizontalScrollTimer();
				this.KillVerticalScrollTimer();

				// Any running drag ends before capture is released and the manager gets the mouse
				// up.
				if ( inDragMode )
				{
					SelectionManager.OnDragEnd(false);
					this.inDragMode = false;
				}

				Utilities.SetControlCapture(this.SelectionManager.GetControl(), false);
				this.SelectionManager.OnMouseUp(ref msginfo);
			}
			// A separate if that acts on Move messages only.
			if ( msginfo.MouseMessageType == MouseMessageType.Move )
				this.OnMouseMove( item, ref msginfo );
			return false;
		}
		#endregion	//OnMouseMessage
		#endregion	// Base overrides

		#region Methods

		#region OnMouseDown
		/// <summary>
		/// Called whenever a mousedown event occurs in the current selection target.  Returns true if the 
		/// event should be passed to the target control.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="msginfo"></param>
		public virtual bool OnMouseDown( ISelectableItem item, ref MouseMessageInfo msginfo )
		{
			// Same as the three-argument overload with no forced drag.
			return OnMouseDown( item, ref msginfo, false );
		}

		/// <summary>
		/// Called whenever a mousedown event occurs in the current selection target.  Returns true if the 
		/// event should be passed to the target control.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="msginfo"></param>
		/// <param name="forceDrag">If you want the mouse down to initate a drag</param>
		public virtual bool OnMouseDown( ISelectableItem item, ref MouseMessageInfo msginfo, bool forceDrag )
		{
			// save off the x,y coords of the mouse, these are needed
			// on mouse move to determine if we should start a drag
			// based on whether or we moved the appropriate amount
			// from our start
			//
			this.xPos = msginfo.X;
			this.yPos = msginfo.Y;
			this.Item = item;

			// capture the mouse
			//
			Utilities.SetControlCapture(this.SelectionManager.GetControl(), true);

			// ActivateItem will return false if its a two click
			// edit item, and we've already been previously selected
			//
			bool itemDisabled = this.SelectionManager.ActivateItem( item );
			// A true result from ActivateItem stops here without a selection change, with capture
			// still held.
			if ( itemDisabled )
				return false;

			// if this item is already selected and draggable then
			// set up delayed timers so editing doesn't start. this
			// would not work because we are in the mousedown case
			//
			if ( item.IsSelected )
			{

				// if the item is already selected and we have a mousedown
				// then set the state to PreDrag if the item is draggable,
				// otherwise to PreEdit
				//
				if ( item.IsDraggable )
					this.SetState( SelectState.PreDrag );
				else
					this.SetState( SelectState.PreEdit );

				// Clicking a selected item does not select it again; the state alone decides a
				// later drag or edit.
				return true;
			}
				
			// set our state, we should only get here if we need to set selection
			// because the item isn't already selected
			//
			this.SetState( SelectState.SingleSelect );

			// The following SelectItem method called is the one from the
			// ISelectionManager interface, not something in the base.
			//
			this.SelectionManager.SelectItem(item, true);

			// After a forced drag, a newly selected draggable item goes to PreDrag so the next
			// move far enough can start the drag.
			if ( forceDrag && item.IsDraggable )
				this.SetState( SelectState.PreDrag );

			return true;
		} //OnMouseDown(.)
		#endregion	//OnMouseDown

		#region OnMouseMove
		/// <summary>
		/// Called whenever a mousemove event occurs in the current selection target.
		/// </summary>
		/// <param name="e"></param>
		public virtual void OnMouseMove( System.Windows.Forms.MouseEventArgs e ) 
		{
			// Only the PreDrag state can start a drag from this overload.
			if ( state == SelectState.PreDrag )
				if ( this.ShouldStartDrag(e.X, e.Y) )
				{
					this.DragStart();
					return;
				}
		}

		/// <summary>
		/// Called whenever a mousemove event occurs in the current selection target.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="msginfo"></param>
		public virtual void OnMouseMove( ISelectableItem item, ref MouseMessageInfo msginfo ) 
		{
			// if we are in drag mode, the call the drag target
			// directly, as long as we are in the same place
			//
			if ( this.inDragMode )
			{
				this.DragMove(msginfo);
				return;
			}

			// If the user has clicked on a selected item
			// then wait until mouse
			// is moving before doing the drag operation
			//
			if ( state == SelectState.PreDrag )
				if ( this.ShouldStartDrag(msginfo.X, msginfo.Y) )
				{
					this.DragStart();
					return;
				}

			Point p = new Point( msginfo.X, msginfo.Y );

			// to handle scrolling actions as the user selects to the edge of the control
			//                
			this.ManageTimers( p );

			// Subclasses can switch off selection following the mouse while the button is held.
			if ( this.ShouldSelectOnDrag)
				this.SelectItemAtPoint(p);
		}
		#endregion	//OnMouseMove

		#region SelectItemAtPoint
		
		/// <summary>
		/// Selects the item by the specified point.
		/// </summary>
		protected virtual void SelectItemAtPoint( Point point )
		{
			// if the user is dragging, get the item underneath the point
			//
			// We should not drag select if the left mouse button is not pressed.
			//
			if ( this.ignoreNextMouseMove || ! SelectionStrategyBase.IsLeftButtonDown( ) )
			{
				// Scroll timers stop whenever the move is skipped or the left button is up.
				this.ignoreNextMouseMove = false;
				this.KillHorizontalScrollTimer();
				this.KillVerticalScrollTimer();
				return;
			}

			ISelectableItem item = this.SelectionManager.ItemNearestPoint( point, this.Item );
			// Reference comparison; staying over the anchor item changes nothing.
			if ( item == null || item == this.Item )
				return;

			// Drag selection does not move to an item of another type.
			if ( item.GetType() != this.Item.GetType() )
				return;
		
			// The result is read as disabled; the anchor only moves when it is false.
			bool itemDisabled = this.SelectionManager.SelectItem(item, true);

			if ( !itemDisabled )
				this.Item = item;
		}
		#endregion	//SelectItemAtPoint		

		#region OnMouseUp
		/// <summary>
		/// Called whenever a mouseup event occurs in the current selection target.  
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		public virtual bool OnMouseUp(System.Windows.Forms.MouseEventArgs e) 
		{
			// Ends the drag even if none was running, then releases capture.
			this.SelectionManager.OnDragEnd(false);
			this.inDragMode = false;

			Utilities.SetControlCapture(this.SelectionManager.GetControl(), false);

			return false;
		}
		#endregion	//OnMouseUp
		#endregion	// Methods

		#region Overrides

		#region ProcessKeyBoardItem
		/// <summary>
		/// Processes a keyboard item.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="shift"></param>
		/// <param name="control"></param>
		/// <param name="forceToggle"></param>
		/// <returns></returns>
		public override bool ProcessKeyBoardItem( ISelectableItem item, bool shift, bool control, bool forceToggle )
		{
			// A forced toggle is refused for single selection.
			if ( forceToggle )
				return false;

			return this.ProcessKeyBoardItem( item, shift, control );
		}

		/// <summary>
		/// Processes a keyboard item.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="shift"></param>
		/// <param name="control"></param>
		public override bool ProcessKeyBoardItem( ISelectableItem item, bool shift, bool control )
		{
			this.Item = item;

			bool itemDisabled = this.SelectionManager.ActivateItem(item);
			if ( itemDisabled )
				return false;

			this.SetState( SelectState.SingleSelect );

			// A selected item is not selected again, but it is still activated and true is
			// returned.
			if ( item.IsSelected )
				return true;

			this.SelectionManager.SelectItem(item, true);
			return true;
		}
		#endregion	//ProcessKeyBoardItem

		/// <summary>
		/// True makes the selection follow the mouse while the left button is held.
		/// </summary>
		internal protected virtual bool ShouldSelectOnDrag
		{
			get { return true; }
		}
		#endregion // Overrides


	}	//SelectionStrategySingle

	#endregion	// SelectionStrategySingle

	#region SelectionStrategySingleAutoDrag

	/// <summary>
	/// The SelectionStrategySingleAutoDrag class is exactly the same as SelectionStrategySingle (and also inherits
	/// from it) except that it always starts the drag on mouse down provided the mouse down is on a selected drag.
	/// </summary>
	public class SelectionStrategySingleAutoDrag : SelectionStrategySingle
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="selectionManager"></param>
		public SelectionStrategySingleAutoDrag( ISelectionManager selectionManager )
			: base( selectionManager ) { }

		#endregion // Constructor

		#region OnMouseDown

		/// <summary>
		/// Called whenever a mousedown event occurs in the current selection target.  Returns true if the 
		/// event should be passed to the target control.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="msginfo"></param>
		public override bool OnMouseDown(ISelectableItem item, ref MouseMessageInfo msginfo)
		{
			// Always forces the drag setup on mouse down.
			return OnMouseDown( item, ref msginfo, true );
		}

		#endregion // OnMouseDown

		#region SelectOnDrag
		internal protected override bool ShouldSelectOnDrag
		{
			// Moving with the button held only starts drags; the selection does not follow the
			// mouse.
			get { return false; }
		}
		#endregion // SelectOnDrag
	}

	#endregion // SelectionStrategySingleAutoDrag
}
