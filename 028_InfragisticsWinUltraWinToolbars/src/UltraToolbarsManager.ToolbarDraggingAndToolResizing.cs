namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.ComponentModel;
	using System.Collections;
	using System.Configuration;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel.Design;
	using System.Diagnostics;

	using Infragistics.Win.UltraWinTabControl;
	using Infragistics.Win.UltraWinEditors;
	using Infragistics.Win.UltraWinStatusBar;
	using Infragistics.Shared;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinToolbars.Design;
	using System.Diagnostics.CodeAnalysis;
	using Infragistics.Win.Misc;
	using Utilities = Infragistics.Win.Utilities;

	/// <summary>
	/// Provides the container of the <see cref="UltraToolbar"/>s and the associated methods and events.
	/// </summary>
	public partial class UltraToolbarsManager : Infragistics.Win.UltraComponentControlManagerBase, Infragistics.Shared.IUltraLicensedComponent, ISupportInitialize, IToolsCollectionOwner, IExtenderProvider, IMessageFilter, IImageListProvider, IPopupItemProvider, IToolbarsManager, Infragistics.Shared.Serialization.ICodeDomSerializableEX, Infragistics.Shared.Serialization.ICodeDomSerializable, IValidatorClient, IPersistComponentSettings, IHandleUserPreferenceChanged, Infragistics.Win.Notifications.INotificationBadgeSettingsOwner
	{
		#region Methods

		#region InternalMethods

		#region OnDragToolbarMove
		internal void OnDragToolbarMove()
		{
			// Saves the prior flag and restores it in the finally block, so a nested call leaves
			// the flag set for the outer call instead of clearing it early.
			bool wasInOnDragToolbarMove = this.isInOnDragToolbarMove;

			this.isInOnDragToolbarMove = true;

			try
			{				
				// cache any graphics tools created during this operation
				Infragistics.Win.DrawUtility.BeginGraphicsCaching();
				// The helper returns early in several places. The try/finally makes sure the flag
				// is restored and the graphics cache is ended on every one of those exits and on
				// exceptions.
				this.OnDragToolbarMoveHelper();
			}
			finally
			{

				this.isInOnDragToolbarMove = wasInOnDragToolbarMove;

				// release the graphics cache
				Infragistics.Win.DrawUtility.EndGraphicsCaching();
			}
		}

		/// <summary>
		/// Compiled only in DEBUG builds. It walks the dock areas and counts toolbars but checks
		/// nothing, so release builds never pay for it.
		/// </summary>
		[Conditional("DEBUG")]
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		private void VerifyDockedRows()
		{            
			// Dock areas may not have been created yet, for example before the manager is sited on
			// a form.
			if (this.dockAreas == null)
				return;
            					
			foreach ( UltraToolbarsDockArea dockArea in this.dockAreas )
				if ( dockArea != null )
				{
					int numToolbars = 0;
                
					foreach (UltraToolbar toolbar in this.Toolbars )
						if ( toolbar.VisibleResolved && 
							 toolbar.DockedPosition == dockArea.DockedPosition )
							numToolbars++;

					int loopToolbars = 0;
				
					foreach ( DockRow dockRow in dockArea.DockRows )
						loopToolbars += dockRow.Toolbars.Count;
				}
		}

		/// <summary>
		/// DEBUG only. The single real check is the assert that every toolbar held in a dock row is
		/// visible, both internally and resolved.
		/// </summary>
		[Conditional("DEBUG")]
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		private void OutputDockedRowState(string message)
		{
			DockRow dockRow;

			if (this.dockAreas == null)
				return;

			foreach ( UltraToolbarsDockArea dockArea in this.dockAreas )
			{
				int numToolbars = 0;

				foreach (UltraToolbar toolbar in this.Toolbars )
					if ( toolbar.DockedPosition == dockArea.DockedPosition )
						numToolbars++;
			
				for ( int i = 0; i < dockArea.DockRows.Count; i++ )
				{
					dockRow = dockArea.DockRows[i];

					foreach (UltraToolbarBase toolbar in dockRow.Toolbars)
						Debug.Assert(toolbar.VisibleResolved);

					Rectangle[] positions = dockRow.CachedToolbarPositions;
				
					// With an empty positions array, Length - 1 is -1, so the loop body never
					// runs.
					for ( int j = 0; j < positions.Length - 1; j++ )
					{
					}
				}
			}
		}

		/// <summary>
		/// Handles one mouse move during a toolbar drag. It picks the target dock area or floating,
		/// repositions the toolbar, moves the floating window, and fires the Docked, Undocked and
		/// StartDrag events. The steps must run in this order because later steps read the
		/// DockedPosition set by RepositionToolbar.
		/// </summary>
		private void OnDragToolbarMoveHelper()
		{
			if ( null != this.toolbarBeingDragged )
			{
				// Keep the drag point within the working area of the screen
				//
				Point mousePos = System.Windows.Forms.Control.MousePosition;

				Screen screen = Utilities.ScreenFromPoint( mousePos );

				if( null != screen )
				{
					Rectangle workingArea = screen.WorkingArea;

					// Shrinks the working area by 5 pixels on each side, so a clamped point always
					// stays at least 5 pixels inside it. For a 1920x1040 working area at the
					// origin, X is held to 5..1915.
					workingArea.Inflate( -5, -5 );

					// The point is clamped only when it falls outside, so a point already inside
					// is never changed.
					if( false == workingArea.Contains( mousePos ) )
					{
						mousePos.X = Math.Min( Math.Max( workingArea.Left, mousePos.X ), workingArea.Right );

						mousePos.Y = Math.Min( Math.Max( workingArea.Top, mousePos.Y ), workingArea.Bottom );
					}
				}				
                
                // Enabling floating of toolbars with CTRL

				bool dockedAndVisible;
				// Holding CTRL flips the sense of the flag. A floating toolbar is then treated as
				// not docked, and a docked one as docked, which forces the drag toward floating.
				if( (Control.ModifierKeys & Keys.Control) != 0)
					dockedAndVisible = (this.toolbarBeingDragged.DockedPosition == DockedPosition.Floating) ? false : true;
				else
				dockedAndVisible = (this.toolbarBeingDragged.DockedPosition == DockedPosition.Floating) ? true : false;

				// A toolbar that is not docked-and-visible has nothing to recompute while the
				// mouse has not moved from the capture point or from the last processed point.
				// Returning early skips the repositioning work.
				if ( ( dockedAndVisible == false ) && 
                     ( mousePos == this.toolbarCapturePoint ) )
				{
					return;
				}

                if ( ( dockedAndVisible == false ) &&
                     ( this.toolbarLastDragPoint == mousePos ) )
                {
                    return;
                }

                // This point must be recorded before any of the early returns below, so the
                // duplicate check above sees it on the next move.
                this.toolbarLastDragPoint = mousePos;

				// Check if we should switch dock types, from four way to two way or vice versa
				//
				if ( this.toolbarDragTypePending == true )
				{
					Size doubleClickSz = SystemInformation.DoubleClickSize;

					// A box of 8x by 8x the double-click size, centred on where the drag started.
					// With a 4x4 double-click size this is a 32x32 box, 16 pixels either way. The
					// pending drag type stays undecided until the mouse leaves it.
					Rectangle nearDragRect = 
						new Rectangle( this.originalCapturePoint.X - 4 * doubleClickSz.Width,
										this.originalCapturePoint.Y - 4 * doubleClickSz.Height,
										8 * doubleClickSz.Width,
										8 * doubleClickSz.Height );

					if ( !nearDragRect.Contains( mousePos ) )
					{
						this.toolbarDragTypePending = false;

						this.NotifyToolbarDragStart();

						bool gotRows = false;
						UltraToolbarsDockArea dockArea = this.toolbarBeingDragged.UIElement.Control as UltraToolbarsDockArea;

						// DockedRow can be stale or out of range for this area, so it is
						// bounds-checked before indexing.
						if (null != dockArea && this.toolbarBeingDragged.DockedRow < dockArea.DockRows.Count)
						{
							DockRow toolbarDockRow = dockArea.DockRows[ this.toolbarBeingDragged.DockedRow ];

							if ( toolbarDockRow.Toolbars.Count > 1 )
							{
								// We're finding the first toolbar that has bumped toolbars
								//
								for ( int i = 0; i < toolbarDockRow.Toolbars.Count; i++ )
								{
									UltraToolbarBase tb = toolbarDockRow.Toolbars[ i ];

									if (null != tb && tb.ToolsHaveBeenBumped == true)
									{
										gotRows = true;

										break;
									}
								}
							}
						}

						// Check whether we should lock the drag type based on whether any of our
						// normal docked toolbars have bumped toolbars
						//
						if ( true == gotRows )
						{
							// Set the drag type, but only if it hasn't been moved considerably
							//
							if ( this.toolbarBeingDragged.IsVertical )
							{
								// Locks the drag to two-way, along the row only, when the mouse
								// has moved no more than about one double-click width across the
								// row. With a width of 4, this means 5 pixels or less.
								if (Math.Abs(this.originalCapturePoint.X - mousePos.X) <= (doubleClickSz.Width + 1))
								{
									Cursor.Current = System.Windows.Forms.Cursors.SizeNS;

									this.toolbarDragTypeFourWay = false;
								}
							}
							else
							{
								if (Math.Abs(this.originalCapturePoint.Y - mousePos.Y) <= (doubleClickSz.Height + 1))
								{
									Cursor.Current = System.Windows.Forms.Cursors.SizeWE;

									this.toolbarDragTypeFourWay = false;
								}
							}
						}
					}
				}
				
				// StartDrag fires at most once per drag. It fires only after the mouse leaves a
				// 2x2 box around the start point, so a plain click produces no drag events.
				if ( !this.toolbarDragStartDragEventFired )
				{
					// Wait until we've had a drag beyond one pixel in each direction before firing
					//
					Size doubleClickSz = new Size( 1, 1 );

					Rectangle nearDragRect = new Rectangle( this.originalCapturePoint.X - doubleClickSz.Width,
															this.originalCapturePoint.Y - doubleClickSz.Height,
															2 * doubleClickSz.Width,
															2 * doubleClickSz.Height );

					if ( !nearDragRect.Contains( mousePos ) )
					{
						this.FireEvent( ToolbarEventIds.ToolbarModified, new ToolbarModifiedEventArgs( this.toolbarBeingDragged, ToolbarChangeType.StartDrag ) );

						this.toolbarDragStartDragEventFired = true;
					}
				}

				UltraToolbarsDockArea toolDockArea;

				// Find dock area	
                
                // Enabling floating of toolbars with CTRL
				if( (Control.ModifierKeys & Keys.Control) != 0)
					toolDockArea = null;
				else if ( true == this.toolbarDragTypeFourWay )
					toolDockArea = this.DockAreaFromDragPoint( mousePos );
				else
					toolDockArea = this.GetToolbarDockArea( this.toolbarBeingDragged );

				int newRow = 0;
				int newColumn = 0;
				bool newDockAreaOk = false;
				// Never set to true here, so the RepositionToolbar call below always runs.
				bool oldDockAreaSame = false;

				if ( null != toolDockArea )
				{
					if ( toolDockArea.DockedPosition == this.toolbarBeingDragged.DockedPosition )
                    {
                        newDockAreaOk = true;
                    }
					else
					{
						// NotifyToolbarDragStart must fire before the docked position changes, so
						// the tool can regenerate first. Clearing the pending flag afterward makes
						// sure it is sent only once.
						if ( true == this.toolbarDragTypePending )
						{
							// Before changing docked position, notify for possible regen
							//
							this.NotifyToolbarDragStart();
						}

						this.toolbarDragTypePending = false;

                        // Enabling floating of toolbars with CTRL
						if( (Control.ModifierKeys & Keys.Control) != 0)
						{
							newDockAreaOk = false;
						}
						else
						{
						// Docking into a different edge is allowed only if the toolbar's resolved
						// settings permit that edge. Any other position leaves newDockAreaOk
						// false, which makes the toolbar float.
						switch ( toolDockArea.DockedPosition )
						{
							case DockedPosition.Left:
								newDockAreaOk = this.toolbarBeingDragged.SettingsResolved.AllowDockLeftResolved;
								break;

							case DockedPosition.Top:
								newDockAreaOk = this.toolbarBeingDragged.SettingsResolved.AllowDockTopResolved;
								break;
								
							case DockedPosition.Right:
								newDockAreaOk = this.toolbarBeingDragged.SettingsResolved.AllowDockRightResolved;
								break;

							case DockedPosition.Bottom:
								newDockAreaOk = this.toolbarBeingDragged.SettingsResolved.AllowDockBottomResolved;
								break;
						}
					}
				}
                }

				DockedPosition oldDockedPosition = this.toolbarBeingDragged.DockedPosition;
				DockedPosition newDockedPosition;
				bool xferToolsCollectionNecessary = false;

				if ( null != toolDockArea && newDockAreaOk )
				{
					Point		lastDragPosition = toolDockArea.PointToClient( mousePos ),
								lastDragCapturePosition = mousePos;

					// Subtracts the offset of the grab point within the toolbar, so placement uses
					// the toolbar's leading edge rather than the cursor position.
					lastDragPosition.Offset( -this.toolbarDragOffset.X, -this.toolbarDragOffset.Y );
					lastDragCapturePosition.Offset( -this.toolbarDragOffset.X, -this.toolbarDragOffset.Y );

					if ( true == this.toolbarDragTypeFourWay )
					{
						newRow = toolDockArea.DockRowIndexFromDragPoint( mousePos, this.toolbarBeingDragged, this.toolbarBeingDragged.DockedRow, out xferToolsCollectionNecessary );

						// A row index of -1, or a move into another tool collection, starts the
						// toolbar at column 0.
						if ( -1 == newRow || xferToolsCollectionNecessary )
						{
							newColumn = 0;
						}
						else
						{
							newColumn = toolDockArea.DockColumnIndexFromDragPoint( this.toolbarBeingDragged,
																				lastDragCapturePosition,
																				newRow,
																				this.toolbarBeingDragged.DockedRow,
																				this.toolbarBeingDragged.DockedColumn );
						}

						// Check whether dropping toolbar in same location
						//
						if ( ( newRow != this.toolbarBeingDragged.DockedRow || 
								newColumn != this.toolbarBeingDragged.DockedColumn )
								|| xferToolsCollectionNecessary )
						{
							// Before changing docked position, tell tool that we're going to
							//  move, so it can regen if necessary
							//
							if ( this.toolbarDragTypePending )
							{
								this.NotifyToolbarDragStart();
							}

							this.toolbarDragTypePending = false;

							// Clear the location snaphot so that we reset the row(s) in the 
							// UltraToolbarsDockArea
							//
							toolDockArea.ClearLocationSnaphot();
						}
					}
					else
					{
						newRow = this.toolbarBeingDragged.DockedRow;
						newColumn = this.toolbarBeingDragged.DockedColumn;
					}
					
					newDockedPosition = toolDockArea.DockedPosition;

					// Stores the leading-edge offset along the row's axis: Y for vertical rows and
					// X for horizontal ones.
					this.toolbarBeingDragged.TargetPositionInDockedRow = this.toolbarBeingDragged.IsVertical ? lastDragPosition.Y : lastDragPosition.X;

					// newRow can equal DockRows.Count, meaning a new row that does not exist yet.
					// In that case there are no metrics to compute.
					DockRow targetDockRow = newRow < toolDockArea.DockRows.Count ? toolDockArea.DockRows[ newRow ] : null;

					if ( null != targetDockRow )
						targetDockRow.CalculateMetrics();
				}
				else
				{
					if ( this.toolbarBeingDragged.DockedPosition != DockedPosition.Floating )
					{
						// Before changing docked position, tell tool that we're going to
						//  move, so it can regen if necessary
						//
						if ( this.toolbarDragTypePending )
						{
							this.NotifyToolbarDragStart();
						}

						this.toolbarDragTypePending = false;

						// If floating is not allowed, the drag stops here and the toolbar stays
						// where it is.
						if ( !this.toolbarBeingDragged.SettingsResolved.AllowFloatingResolved )
						{
							return;
						}
					}

					newDockedPosition = DockedPosition.Floating;
				}

				if ( this.toolbarBeingDragged != null && this.toolbarBeingDragged.DockedPosition != DockedPosition.Floating && this.toolbarBeingDragged.InitialDockPending )
				{
					this.toolbarBeingDragged.InitialDockPending = false;
				}

				// Always true, since oldDockAreaSame is never changed.
				if ( !oldDockAreaSame )
					this.RepositionToolbar( this.toolbarBeingDragged, newDockedPosition, newRow, newColumn, xferToolsCollectionNecessary, false );

                if (toolDockArea != null)
                {
                    toolDockArea.Update();
                }

				if ( null != this.toolbarBeingDragged )
				{
                    // Compares the requested placement with the one RepositionToolbar actually
                    // applied. Any difference is reported to the designer.
                    if (this.toolbarBeingDragged.DockedPosition != newDockedPosition ||
                        this.toolbarBeingDragged.DockedRow != newRow || this.toolbarBeingDragged.DockedColumn != newColumn)
                    {
                        if (this.IsDesignMode)
                            this.NotifyDesignEnvironmentOfChange();
                    }

                    if (this.toolbarBeingDragged.DockedPosition == DockedPosition.Floating && this.floatingWindowBeingDragged != null)
                    {
                        this.floatingWindowBeingDragged.OnFloatingToolbarFadeTimer();

                        Point pt = this.floatingWindowBeingDragged.Location;
                        // Moves the floating window by the mouse delta since the last capture
                        // point. The capture point then moves by the same delta, so each move
                        // applies only the new motion. For example, a capture point of (100,100)
                        // and a mouse at (110,95) move the window by (+10,-5).
                        pt.Offset(mousePos.X - this.toolbarCapturePoint.X, mousePos.Y - this.toolbarCapturePoint.Y);

                        this.toolbarCapturePoint.Offset(mousePos.X - this.toolbarCapturePoint.X, mousePos.Y - this.toolbarCapturePoint.Y);

                        this.floatingWindowBeingDragged.Location = pt;
                    }

                    // Checked again because the event handlers and calls above can end the drag
                    // and clear the field.
                    if (this.toolbarBeingDragged != null)
                    {
                        if (toolDockArea != null)
                            this.TransferToolbarDragMouseCapture(toolDockArea);

                        // Docked or Undocked fires only when the position changes between floating
                        // and docked, or between edges, during this move.
                        if (oldDockedPosition != this.toolbarBeingDragged.DockedPosition)
                        {
                            ToolbarModifiedEventArgs args;

                            if (DockedPosition.Floating == this.toolbarBeingDragged.DockedPosition)
                                args = new ToolbarModifiedEventArgs(this.toolbarBeingDragged, ToolbarChangeType.Undocked);
                            else
                                args = new ToolbarModifiedEventArgs(this.toolbarBeingDragged, ToolbarChangeType.Docked);

							this.FireEvent(ToolbarEventIds.ToolbarModified, args);
                        }
                    }
                }                   			
			}
		}
		#endregion // OnDragToolbarMove

		#region OnDragToolbarEnd
		/// <summary>
		/// Completes a toolbar drag. It drops the snapshots, disposes the temporary floating window
		/// if the toolbar was docked, fires EndDrag, and saves the docked state.
		/// </summary>
		internal void OnDragToolbarEnd()
		{
			// Location snapshots are kept only for the length of one drag, so they are cleared on
			// every dock area.
			if (this.dockAreas != null)
			{
				for (int i = 0; i < this.dockAreas.Length; i++)
				{
					if (this.dockAreas[i] != null)
                        this.dockAreas[i].ClearLocationSnaphot();
				}
			}

			if ( null != this.toolbarBeingDragged )
			{
				// First delete our floating window if it exists
				//
				FloatingToolbarWindowBase windowBeingDragged = this.floatingWindowBeingDragged;

				if ( null != this.floatingWindowBeingDragged )
				{
					if ( this.toolbarBeingDragged.DockedPosition != DockedPosition.Floating )
					{
						// Remove this toolbar from the floating dock area's collection of toolbars
						//
						this.floatingWindowBeingDragged.DockArea.RemoveToolbar( this.toolbarBeingDragged );

						this.floatingWindowBeingDragged.Close();
						this.floatingWindowBeingDragged.Dispose();

						// Prevents the disposed window from being used by the fade and location
						// code below.
						windowBeingDragged = null;
					}

					this.floatingWindowBeingDragged = null;
				}

				// If drag type never took place, return now before deinitializing drag
				//
				if ( true == this.toolbarDragTypePending )
				{
					this.toolbarBeingDragged = null;

					if (windowBeingDragged != null)
						windowBeingDragged.OnFloatingToolbarFadeTimer();

					return;
				}

				UltraToolbar toolbarBeingDragged = this.toolbarBeingDragged;

				// A value of -1 means nothing was cached. Otherwise an undocked toolbar gets back
				// the target position it had in its row before the drag.
				if (toolbarBeingDragged.DockedPosition == DockedPosition.Floating && this.holdToolbarTargetPositionInDockRow > -1)
				{
					// Initialize toolbar's TargetPositionInDockRow to what was cached/stored before we
					// dragged it when undocking it.
					//
					toolbarBeingDragged.TargetPositionInDockedRow = this.holdToolbarTargetPositionInDockRow;
				}

				// The field is cleared before the calls below, so any code they trigger does not
				// see a drag in progress.
				this.toolbarBeingDragged = null;

				// Make last dock area sync its tools with new state
				//
				UltraToolbarsDockArea toolDockArea = this.GetToolbarDockArea( toolbarBeingDragged );

				if ( null != toolDockArea )
				{
					toolDockArea.ReparentContainedControls( toolbarBeingDragged, true );
				}

				if (this.toolbarDragStartDragEventFired)
				{
					this.FireEvent(ToolbarEventIds.ToolbarModified, new ToolbarModifiedEventArgs(toolbarBeingDragged, ToolbarChangeType.EndDrag));
				}

				// Save the dock state before the floating window is closed so that the
				// width and height of the toolbar are kept.
				//
				toolbarBeingDragged.SaveDockedPosition( );

				if ( windowBeingDragged != null )
				{
					windowBeingDragged.OnFloatingToolbarFadeTimer();

					toolbarBeingDragged.InternalSetFloatingLocation( windowBeingDragged.Location );
				}

				// Get rid of capture flags
				//
				this.NotifyToolbarDragEnd();
			}
		}
		#endregion // OnDragToolbarEnd

		#region OnDrawToolResizeRect
		/// <summary>
		/// Redraws the resize feedback frame during painting. This is done only when a resize is
		/// active and the whole last rectangle lies within the control on screen.
		/// </summary>
		internal void OnDrawToolResizeRect( System.Windows.Forms.Control control, ref UIElementDrawParams drawParams )
		{
			if ( null == this.toolBeingResized || Rectangle.Empty == this.toolResizeLastRect )
				return;

			if ( null == control || control.IsDisposed || control.Disposing )
				return;

			Rectangle topLevelControlScreenRect = control.RectangleToScreen( control.DisplayRectangle );

			if ( !topLevelControlScreenRect.Contains( this.toolResizeLastRect ) )
				return;

			Rectangle controlRect = control.RectangleToClient( this.toolResizeLastRect );
			// Insets the rectangle by 1 pixel on each side. For example, 10,10,50x20 becomes
			// 11,11,48x18.
			controlRect.Offset( 1, 1 );
			controlRect.Width -= 2;
			controlRect.Height -= 2;
			
			this.DrawToolSelectionRect( controlRect, ref drawParams );
		}
		#endregion // OnDrawToolResizeRect

		#region OnEnforceOffice2007ResolutionChanged
		/// <summary>
		/// Runs only after initialization. Hidden toolbars are removed from the dock areas while
		/// enforcement is on, and visible ones are added back when it is off.
		/// </summary>
		internal void OnEnforceOffice2007ResolutionChanged()
		{
			if (this.Initializing == false)
			{
				bool newOffice2007Value = this.EnforceOffice2007Resolution;
				Hashtable docking = null;
				
				// when enforcing 2007 resoultion, we need to preserve the docked position and location 
				// in the row for the non-visible toolbars so we can restore them later if they 
                // are made visible again. we cant simply reset the dockedposition if the toolbar
                // is visible (but invisible by 2007 resolution logic) because if the toolbar is
                // docked and we change the dockedposition the docking setters will reset the
                // visibleposition for all toolbars to visible                        
				
				if (newOffice2007Value == true)
				{
					docking = new Hashtable();

					foreach (UltraToolbar toolbar in this.Toolbars)
					{
						if (newOffice2007Value == true &&
							toolbar.VisibleResolved == false)
						{
							// Saves each hidden toolbar's column and row as a Point (X = column, Y
							// = row). These are put back after removal, because removing a toolbar
							// from a dock area can change them.
							docking.Add(toolbar, new Point(toolbar.DockedColumn, toolbar.DockedRow));
						}
					}
				}
				
				// update all the toolbars in they are not visible in when 2007 is enabled they need to NOT be in 
                // the dockarea's toolbar list, othewise they will be added to the dockrowmanager and influence the
                // tools in the visible toolbars.
                // in the case of 2007, then they need to be removed.
                // second make sure the visible toolbars are added to the dock area and the non-visible toolbars are
                // not otherwise when 2007 becomes disabled they wont be added back to the dockarea lists
				foreach (UltraToolbar toolbar in this.Toolbars)
				{
					if (newOffice2007Value == true &&
						toolbar.VisibleResolved == false)
					{
						this.RemoveToolbarFromDockArea(toolbar);
					}
					else if (newOffice2007Value == false && 
						toolbar.VisibleResolved == true)
					{
						this.AddToolbarToDockArea(toolbar);
					}
				}

				// Saved placements are restored only after every toolbar has been added or
				// removed. Restoring them earlier could let later changes overwrite them.
				if (docking != null)
				{
					foreach (DictionaryEntry entry in docking)
					{
						UltraToolbar toolbar = (UltraToolbar)entry.Key;
						Point placement = (Point)entry.Value;
						toolbar.InternalSetDockedColumn(placement.X);
						toolbar.InternalSetDockedRow(placement.Y);
					}
				}
			}
		}
		#endregion //OnEnforceOffice2007ResolutionChanged	
        	
		#region OnResizeToolBegin

		/// <summary>
		/// Starts a tool resize. Requires an initial edge and an open customize dialog. Draws the
		/// first reversible frame, which must be erased later by drawing it again.
		/// </summary>
		internal void OnResizeToolBegin( ToolBase tool, ToolResizeEdges toolResizeInitialEdge )
		{
			if ( ToolResizeEdges.None == toolResizeInitialEdge )
				return;

			if ( null == this.customizeDialog )
				return;

			this.SetCustomizeDialogCapture( true );

			this.toolBeingResized = tool;
			// Screen rect of the tool, based on the rect of the control that contains it.
			//
			toolResizeLastRect = toolResizeInitialRect = tool.UIElement.Control.RectangleToScreen( tool.UIElement.Rect );
			this.toolResizeInitialEdge = toolResizeInitialEdge;

			// Without this, the snapshot becomes issue so the color becomes wrong
			//
			toolBeingResized.UIElement.Invalidate( true );
			Rectangle drawRec = Rectangle.Empty;
			if ( ToolResizeEdges.Left == this.toolResizeInitialEdge || ToolResizeEdges.Right == this.toolResizeInitialEdge )
				drawRec = new Rectangle( toolResizeInitialRect.X + 1,
					toolResizeInitialRect.Y + 1, toolResizeInitialRect.Width - 1, toolResizeInitialRect.Height - 1 );
			else
				drawRec = new Rectangle( toolResizeInitialRect.X + 1,
					toolResizeInitialRect.Y + 1, toolResizeInitialRect.Width - 1, toolResizeInitialRect.Height - 1 );

			// DrawReversibleFrame is an XOR drawing. Drawing the same rectangle a second time
			// erases it, so each draw must be matched by a redraw at the same rectangle.
			ControlPaint.DrawReversibleFrame( drawRec, SystemColors.Control, FrameStyle.Thick );
		}
		#endregion // OnResizeToolBegin

		#region OnResizeToolMove
		internal void OnResizeToolMove( )
		{
			if ( null == this.toolBeingResized )
				return;
			
			Point mousePos = System.Windows.Forms.Control.MousePosition;

			Rectangle lastRect = this.toolResizeLastRect;
			Rectangle newRect = lastRect;

			int dragDelta = 0;

			// dragDelta is the proposed extent measured from the fixed opposite edge. For example,
			// with the Right edge, lastRect.Left = 100 and the mouse at 180, dragDelta is 80.
			if ( ToolResizeEdges.Left == this.toolResizeInitialEdge )
				dragDelta = lastRect.Right - mousePos.X;
			else if ( ToolResizeEdges.Right == this.toolResizeInitialEdge )
				dragDelta = mousePos.X - lastRect.Left;
			else if ( ToolResizeEdges.Top == this.toolResizeInitialEdge )
				dragDelta = lastRect.Bottom - mousePos.Y;
			else if ( ToolResizeEdges.Bottom == this.toolResizeInitialEdge )
				dragDelta = mousePos.Y - lastRect.Top;

			// For a menu tool, dragging the left edge past its starting X snaps the rectangle back
			// to its initial size.
			if (toolBeingResized.OwnerIsMenuInternal && 
				ToolResizeEdges.Left == toolResizeInitialEdge &&
				mousePos.X > toolResizeInitialRect.X)
			{
				newRect = this.toolResizeInitialRect;
			}
			// Check for less than min width.
			//
			else if ( dragDelta < this.toolBeingResized.MinWidthResolved )
			{
				if ( ToolResizeEdges.Left == this.toolResizeInitialEdge )
				{
					newRect.X = newRect.Right - this.toolBeingResized.MinWidthResolved;
					newRect.Width = this.toolBeingResized.MinWidthResolved;
				}
				else if ( ToolResizeEdges.Right == this.toolResizeInitialEdge )
				{
					newRect.Width = this.toolBeingResized.MinWidthResolved;
				}
				else if ( ToolResizeEdges.Top == this.toolResizeInitialEdge )
				{
					newRect.Y = newRect.Bottom - this.toolBeingResized.MinWidthResolved;
					newRect.Height = this.toolBeingResized.MinWidthResolved;
				}
				else
				{
					newRect.Height = this.toolBeingResized.MinWidthResolved;
				}
			}
			// Check for more than max width.
			//
			else if ( dragDelta > this.toolBeingResized.MaxWidthResolved && this.toolBeingResized.MaxWidthResolved > 0 )
			{
				if ( ToolResizeEdges.Left == this.toolResizeInitialEdge )
				{
					newRect.X = newRect.Right - this.toolBeingResized.MaxWidthResolved;
					newRect.Width = this.toolBeingResized.MaxWidthResolved;
				}
				else if ( ToolResizeEdges.Right == this.toolResizeInitialEdge )
				{
					newRect.Width = this.toolBeingResized.MaxWidthResolved;
				}
				else if ( ToolResizeEdges.Top == this.toolResizeInitialEdge )
				{
					newRect.Y = newRect.Bottom - this.toolBeingResized.MaxWidthResolved;
					newRect.Height = this.toolBeingResized.MaxWidthResolved;
				}
				else
				{
					newRect.Height = this.toolBeingResized.MaxWidthResolved;
				}
			}
			// Bound the resize by the rect of the control that contains the tool.
			//
			else if ( this.toolBeingResized.OwnerIsToolbarInternal && !this.toolBeingResized.IsOrientationSwitched )
			{
				Rectangle toolWorkingRect =
					toolBeingResized.UIElement.Control.RectangleToScreen( toolBeingResized.UIElement.Control.DisplayRectangle );
				
				if ( ToolResizeEdges.Left == toolResizeInitialEdge && mousePos.X < toolWorkingRect.Left )
				{
					newRect.X = toolWorkingRect.Left;
					newRect.Width = toolResizeInitialRect.Right - toolWorkingRect.Left;
				}
				else if ( ToolResizeEdges.Right == toolResizeInitialEdge && mousePos.X > toolWorkingRect.Right )
				{
					newRect.Width = toolWorkingRect.Right - newRect.Left;
				}
				else if ( ToolResizeEdges.Top == toolResizeInitialEdge && mousePos.Y < toolWorkingRect.Top )
				{
					newRect.Y = toolWorkingRect.Top;
					newRect.Height = toolResizeInitialRect.Bottom - toolWorkingRect.Top;
				}
				else if ( ToolResizeEdges.Bottom == toolResizeInitialEdge && mousePos.Y > toolWorkingRect.Bottom )
				{
					newRect.Height = toolWorkingRect.Bottom - newRect.Top;
				}
				else if ( ToolResizeEdges.Left == toolResizeInitialEdge )
				{
					newRect.X = newRect.Right - dragDelta;
					newRect.Width = dragDelta;
				}
				else if ( ToolResizeEdges.Right == toolResizeInitialEdge )
				{
					newRect.Width = dragDelta;
				}
				else if ( ToolResizeEdges.Top == toolResizeInitialEdge )
				{
					newRect.Y = newRect.Bottom - dragDelta;
					newRect.Height = dragDelta;
				}
				else
				{
					newRect.Height = dragDelta;
				}
			}
			else if ( ToolResizeEdges.Left == toolResizeInitialEdge )
			{
				newRect.X = newRect.Right - dragDelta;
				newRect.Width = dragDelta;
			}
			else if ( ToolResizeEdges.Right == toolResizeInitialEdge )
			{
				newRect.Width = dragDelta;
			}
			else if ( ToolResizeEdges.Top == toolResizeInitialEdge )
			{
				newRect.Y = newRect.Bottom - dragDelta;
				newRect.Height = dragDelta;
			}
			else
			{
				newRect.Height = dragDelta;
			}

			// Redraws only when the rectangle changed. An unchanged rectangle would be erased and
			// then redrawn, and the XOR frame would flicker.
			if ( !newRect.Equals( lastRect ) )
			{
				Rectangle drawRec = Rectangle.Empty;

				// Hide the previous rect by drawing a reversible frame over it.
				//
				if ( ToolResizeEdges.Left == toolResizeInitialEdge )
					drawRec = new Rectangle( lastRect.X + 1, lastRect.Y + 1,
						lastRect.Width - 1, lastRect.Height - 1 );
				else if ( ToolResizeEdges.Right == toolResizeInitialEdge )
					drawRec = new Rectangle( lastRect.X, lastRect.Y + 1,
						lastRect.Width, lastRect.Height - 1 );
				else if ( ToolResizeEdges.Top == toolResizeInitialEdge )
					drawRec = new Rectangle( lastRect.X + 1, lastRect.Y + 1,
						lastRect.Width - 1, lastRect.Height - 1 );
				else
					drawRec = new Rectangle( lastRect.X + 1, lastRect.Y,
						lastRect.Width - 1, lastRect.Height );

				ControlPaint.DrawReversibleFrame( drawRec, SystemColors.Control, FrameStyle.Thick );

				if ( ToolResizeEdges.Left == toolResizeInitialEdge )
					drawRec = new Rectangle( newRect.X + 1, newRect.Y + 1, newRect.Width - 1, newRect.Height - 1 );
				else if ( ToolResizeEdges.Right == toolResizeInitialEdge )
					drawRec = new Rectangle( newRect.X, newRect.Y + 1, newRect.Width, newRect.Height - 1 );
				else if ( ToolResizeEdges.Top == toolResizeInitialEdge )
					drawRec = new Rectangle( newRect.X + 1, newRect.Y + 1, newRect.Width - 1, newRect.Height - 1 );
				else
					drawRec = new Rectangle( newRect.X + 1, newRect.Y + 1, newRect.Width - 1, newRect.Height - 1 );

				// Draw the new rect using a reversible frame.
				//
				ControlPaint.DrawReversibleFrame( drawRec, SystemColors.Control, FrameStyle.Thick );

				toolResizeLastRect = newRect;
			}
		}
		#endregion // OnResizeToolMove

		#region OnResizeToolEnd
		/// <summary>
		/// Completes the resize. It erases the last frame, applies the width change to the tool,
		/// and releases capture.
		/// </summary>
		internal void OnResizeToolEnd( )
		{
			Cursor.Current = Cursors.Default;

			Rectangle drawRec = Rectangle.Empty;

			// Draw a reversible frame to erase the one drawn in OnResizeToolMove.
			//
			if ( ToolResizeEdges.Left == toolResizeInitialEdge )
				drawRec = new Rectangle( toolResizeLastRect.X + 1, toolResizeLastRect.Y + 1,
					toolResizeLastRect.Width - 1, toolResizeLastRect.Height - 1 );
			else if ( ToolResizeEdges.Right == toolResizeInitialEdge )
				drawRec = new Rectangle( toolResizeLastRect.X, toolResizeLastRect.Y + 1,
					toolResizeLastRect.Width, toolResizeLastRect.Height - 1 );
			else if ( ToolResizeEdges.Top == toolResizeInitialEdge )
				drawRec = new Rectangle( toolResizeLastRect.X + 1, toolResizeLastRect.Y + 1,
					toolResizeLastRect.Width - 1, toolResizeLastRect.Height - 1 );
			else
				drawRec = new Rectangle( toolResizeLastRect.X + 1, toolResizeLastRect.Y,
					toolResizeLastRect.Width - 1, toolResizeLastRect.Height );

			ControlPaint.DrawReversibleFrame( drawRec, SystemColors.Control, FrameStyle.Thick );

			
			int relevantExtent = 0;

			// Figure out the extent drag delta depending on the direction.
			//
				relevantExtent = (ToolResizeEdges.Left == toolResizeInitialEdge ||
				ToolResizeEdges.Right == toolResizeInitialEdge) ?
				this.toolResizeLastRect.Width - this.toolResizeInitialRect.Width :
				this.toolResizeLastRect.Height - this.toolResizeInitialRect.Height;

			// Take into account the item bounds delta on the menu item when calculating
			// the new rect of the tool.
			//
			if ( ToolResizeEdges.Left == toolResizeInitialEdge ||
				ToolResizeEdges.Right == toolResizeInitialEdge )
			{
				if ( toolBeingResized.OwnerIsToolbarInternal )
					relevantExtent = toolResizeLastRect.Width - toolResizeInitialRect.Width;
				else
				{
					MenuItemBase menuItem = toolBeingResized.UIElement.GetContext( typeof( MenuItemBase ), true ) as MenuItemBase;

					// Menu items add the agent's item width delta to the change. When no
					// MenuItemBase context is found, the plain width change is used.
					if( null != menuItem  )
						relevantExtent = ( toolResizeLastRect.Width - toolResizeInitialRect.Width ) +
							menuItem.MenuAgent.GetMenuItemWidthDelta( menuItem );
					else
						relevantExtent = toolResizeLastRect.Width - toolResizeInitialRect.Width;
				}
			}

			// Determine the dimension based on the resolved extent (orientation invariant).
			//
			toolBeingResized.UnderlyingTool.InstanceProps.Width 
				= toolBeingResized.ResizableExtentResolved + relevantExtent;

			// In the case of menu tools, we have to recompute the dropdown width.
			//
			if ( toolBeingResized.OwnerIsMenuInternal )
				toolBeingResized.OwningMenuInternal.MenuAgent.RecalculateDropdownSize( );

			// Reset these
			//
			this.toolBeingResized = null;
			// Empty marks that no resize is in progress. OnDrawToolResizeRect checks for this.
			this.toolResizeLastRect = Rectangle.Empty;

			this.SetCustomizeDialogCapture( false );

			this.DirtyChildElements( );
		}
		#endregion // OnResizeToolEnd

		#region OnRibbonVisibleChanged
		/// <summary>
		/// Called when the ribbon's visibility is changed.
		/// </summary>
		internal void OnRibbonVisibleChanged()
		{
			// The resolved style depends on whether the ribbon is visible, so the cached value is
			// reset first.
			this.ResetCachedResolvedStyle();

			if (this.CanInitializeRoundedForm)
			{
				this.ForceExitEditMode();
				this.DirtyChildElements();
				this.SynchronizeFormBorderStyle(false);

				// only broadcast the change if not initializing since if we are
				// initializing its because we were deserialized and the underlying
				// tabs haven't been deserialized yet
				if (!this.Initializing)
					this.RefreshPreferredViewStyleOnSiblingComponents();
			}
		}
		#endregion //OnRibbonVisibleChanged

		#region OnTaskPaneContentControlLeave
		internal void OnTaskPaneContentControlLeave(UltraTaskPaneToolbar toolbar)
		{
			// cache the last taskpane whose content control we entered.
			if (toolbar != null)
			{
				// The pane is cleared only if it is the cached one. This forces
				// VerifyActiveTaskPaneToolbar to recompute from the toolbars collection.
				if (toolbar == this.LastActiveTaskPane)
				{
					// clear it out - this allows the VerifyActiveTaskPaneToolbar to verify the collection
					// otherwise we are a performance expense in cases were we want to verify the 
					// timestamp has changed due to a chagne in the toolbars collection
					this.LastActiveTaskPane = null;
					this.VerifyActiveTaskPaneToolbar();
				}
			}
		}
		#endregion //OnTaskPaneContentControlLeave

		#region OnTaskPaneContentControlEnter

		internal void OnTaskPaneContentControlEnter(UltraTaskPaneToolbar toolbar)
		{
			// cache the last taskpane whose content control we entered.
			this.LastActiveTaskPane = toolbar;
		}



		#endregion //OnTaskPaneContentControlEnter

		#endregion //InternalMethods

		#region PrivateMethods

            #region Implementation
		 /// <summary>
		 /// Treats the owner as a popup when it is an open ribbon tab menu, an open group popup, a
		 /// group held in a popup tool, the application menu, a navigation menu, a popup tool, or a
		 /// Popup toolbar. A null owner returns false.
		 /// </summary>
		 internal static bool OwnerIsPopup(object owner)
		 {
				RibbonGroup group = owner as RibbonGroup;

				if (group != null)
				{
					if (group.Ribbon.HasTabMenuAgent && group.Ribbon.TabMenuAgent.IsOpen)
						return true;
					
					if (group.IsGroupPopupOpen)
						return true;

					if (group.OwningPopupTool != null)
						return true;
				}

				if (owner is ApplicationMenuArea || owner is ApplicationMenuFooterToolbar)
				{
					return true;
				}

				if (owner is NavigationMenu)
					return true;

				return owner is PopupToolBase || owner is UltraToolbar && ((UltraToolbar)owner).ToolbarType == ToolbarType.Popup;
		 }


		 internal void PerformExitEditModeTasks()
		 {
			if (this.ToolBeingEdited != null)
			{
				FontListTool tool = this.ToolBeingEdited.UnderlyingTool as FontListTool;
				FontNameEditor activeEditor = this.ToolBeingEdited.Editor as FontNameEditor;
				// Copies the editor's MRU list to the tool only when a FontListTool is being
				// edited with a FontNameEditor.
				if (tool != null && activeEditor != null)
				{
					tool.MruItems.All = activeEditor.MRUList;
				}
			}
		 }
            #endregion // Implementation

		#endregion //PrivateMethods

		#endregion //Methods
    }
}
