using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinDock
{
	// <summary>
	// Stores information about the new location of the DragPane.
	// </summary>
	internal class DropLocation
	{
		private static bool OutputDebug = false;


		private Rectangle		dropRect = Rectangle.Empty;
		private	DockablePaneBase dragPane;
		decimal	offsetX;
		decimal	offsetY;

		private UltraDockManager dockManager;

		// Cached members.
		DropInfo dropInfo;
		/// <summary>
		/// Tab strip location for the preview. HitTest resets it to Default, and GetRect sets it
		/// only for tab drops.
		/// </summary>
		Location tabLocation;

		// Keep track of the keyup and keydowns of the control key. While
		// the control key is down, the dock indicators will be hidden.
		//
		bool wasControlKeyDown;


		internal DropLocation(DockablePaneBase dragPane, decimal offsetX, decimal offsetY)
		{
			this.dragPane = dragPane;
			dockManager = dragPane.Manager;
			// offsetX and offsetY are fractions of the pane size (see GetFloatRect), not pixels.
			this.offsetX = offsetX;
			this.offsetY = offsetY;
		}


		#region Public Properties
		#region
		// <summary>
		// Returns whether the current drop location is valid.
		// </summary>
		internal bool IsValidDropLocation
		{
			get{ return dropInfo.IsValidLocation; }
		}


		// <summary>
		// Returns DockablePane being dragged.
		// </summary>
		internal DockablePaneBase DragPane
		{
			get{ return dragPane; }
		}
		#endregion
		#endregion

		#region Private Properties

		#region IsControlKeyDown
		// <summary>
		// Returns true if the control key is down. If true, then the DockingIndicators
		// will be hidden and a floating drop will occur immediately.
		// </summary>
		private bool IsControlKeyDown { get { return ( Control.ModifierKeys & Keys.Control ) != 0; } }
		#endregion //IsControlKeyDown

		#region DockManager
		private UltraDockManager DockManager {
			get {
				return this.dockManager;
			}
		}
		#endregion //DockManager

		#region CurrentDockAreaIndex
		private int CurrentDockAreaIndex { 
			get {
				// Falls back to index 0 when no manager or drag pane is set. IndexOf returns -1 if
				// the pane's area is not in the list.
				return null != this.DockManager && null != this.DragPane
					? this.DockManager.DockAreas.IndexOf(this.DragPane.DockAreaPane)
					: 0;
			}
		}
		#endregion // CurrentDockAreaIndex

		#region IsFloating
		private bool IsFloating { get { return this.DragPane.DockedState == DockedState.Floating; } }
		#endregion //IsFloating

		#endregion

			
		// <summary>
		// The new dock position the dragged control.
		// </summary>
		internal Rectangle DisplayRect {		
			get { return this.dropRect; } 
		}


		// <summary>
		// The tab position of the new group pane.
		// </summary>
		internal Location TabLocation {		
			get { return this.tabLocation; } 
		}


		// <summary>
		// Returns where the DragPane will be docked if the DragPane is dropped.
		// </summary>
		internal DockedLocation DropDockLocation {		
			get { return this.dropInfo.DockLocation; }
		}


		// <summary>
		// Returns the way the DragPane will be changed if the DragPane is dropped.
		// </summary>
		internal DockChangeType ChangeType { 
			get { return dropInfo.DockType; }
		}


		#region InitializeNewDockAreaDropInfo

		// <summary>
		// Initializes the drop info member.
		// </summary>
		// <param name="newLocation">The location for the new dock area.</param>
		// <param name="newIndex">The index of the new dock area.</param>
		private void InitializeNewDockAreaDropInfo(
			DockedLocation newLocation,
			int newIndex)
		{
			dropInfo.DockLocation = newLocation;
			dropInfo.PaneIndex = newIndex;

			// When hit testing floating panes, we don't even want to consider 
			// docking it as a new dock area. In that case we want to just move 
			// the window itself.
			//
			if (this.IsFloating && dropInfo.DockLocation == DockedLocation.Floating && this.DragPane is DockAreaPane)
				dropInfo.DockType = DockChangeType.FloatingWindowReposition;
			else
				dropInfo.DockType = DockChangeType.NewDockArea;
		}
		#endregion //InitializeNewDockAreaDropInfo

		#region InitializDropInfoFromElement


		/// <summary>
		/// Initilizes '.DropInfo' member structure based on the specified element.
		/// </summary>
		/// <param name="element">An instance of one of PaneCaptionUIElement, PaneSlidingGroupUIElement, PaneSplitterUIElement, TabItemUIElement, TabItemButtonUIElement, TabRowUIElement or TabGroupUIElement</param>
		/// <returns>True if the drop info was successfully initialized.</returns>
		private bool InitializDropInfoFromElement(UIElement element)
		{
			if ( null == element )
				return false;

			DockablePaneBase dragPane = this.DragPane;

			// Initialize the drop info based on the element. The drop info is
			// essentially initialized based on what the user is dragging the pane 
			// over.
			//
			if ( element is WindowDockingAreaSplitterUIElement ) 
			{
				DockAreaPane pane = element.GetContext( typeof( DockAreaPane ), true ) as DockAreaPane;
				Debug.Assert( null != pane, "No db area pane in the splitter element ! " );

				DockedLocation loc = pane.DockedLocation;
				// The new dock area goes right after the area that owns the splitter.
				int index = this.DockManager.DockAreas.IndexOf( pane ) + 1;

				this.InitializeNewDockAreaDropInfo( loc, index );
			}
			else if ( element is PaneCaptionUIElement ) 
			{
				DockablePaneBase siblingPane = element.GetContext( typeof( DockablePaneBase ), true ) as DockablePaneBase;
				Debug.Assert( null != siblingPane, "No pane in caption element ! " );

				// If over a group pane, put the pane in at the proper index but without 
				// creating another group level. Otherwise, create another level.
				//
				if ( siblingPane is DockableGroupPane ) 
				{
					DockableGroupPane group = (DockableGroupPane)siblingPane;

					// Tabbing into the pane's own parent group is allowed even when AllowDockAsTab
					// is False.
					if ( this.dragPane.Parent != group && this.dragPane.SettingsResolved.AllowDockAsTab == DefaultableBoolean.False )
						return false;

					switch ( group.ChildPaneStyle ) 
					{
						case ChildPaneStyle.TabGroup :
							this.InitializeNewChildPane( group, group.Panes.Count );
							break;

						case ChildPaneStyle.VerticalSplit :
						case ChildPaneStyle.HorizontalSplit :
						case ChildPaneStyle.SlidingGroup :
							// Over the caption of a split or sliding group, a tab group is built
							// around that whole group.
							this.InitializeNewGroupPane( group.Parent, ChildPaneStyle.TabGroup, group, false );
							break;
					}
				}
				else 
				{
					if ( dragPane.SettingsResolved.AllowDockAsTab == DefaultableBoolean.False )
						return false;

					this.InitializeNewGroupPane( siblingPane.Parent, ChildPaneStyle.TabGroup, siblingPane, false );
				}
			}
			else if ( element is PaneSlidingGroupUIElement ) 
			{
				DockablePaneBase siblingPane = element.GetContext( typeof( DockablePaneBase ), true ) as DockablePaneBase;
				Debug.Assert( null != siblingPane, "No pane in sliding group element ! " );

				DockableGroupPane parentGroup = siblingPane.Parent;
				int dropIndex = parentGroup.Panes.IndexOf( siblingPane );

				// Increment the drop index if the location where the user
				// is droping the dragpane is the parent of the dragpane
				// and if the user is droping it as the next pane.
				//
				if ( parentGroup == this.dragPane.Parent ) 
				{
					int currPaneIndex = parentGroup.Panes.IndexOf( dragPane );

					// Droping the pane at its own index would have no effect, so
					// drop it after that index.
					//
					if ( dropIndex == currPaneIndex ) 
						dropIndex++;
				}

				this.InitializeNewChildPane( parentGroup, dropIndex );
			}
			else if ( element is PaneSplitterUIElement ) 
			{
				PaneSplitterUIElement splitter = (PaneSplitterUIElement)element;
				DockableGroupPane group = splitter.GroupPane;

				// PaneAfter's index places the dragged pane between the two panes on either side
				// of the splitter.
				this.InitializeNewChildPane( group, group.Panes.IndexOf( splitter.PaneAfter ) );
			}
			else if ( element is TabItemUIElement || element is TabItemButtonUIElement ) 
			{
				DockablePaneBase siblingPane = element.GetContext( typeof( DockablePaneBase ), true ) as DockablePaneBase;
				Debug.Assert( null != siblingPane, "No pane in the tab item ! " );

				DockableGroupPane parentGroup = siblingPane.Parent;
				
				// Dropping over a tab docks the pane as a tab.
				//
				this.dropInfo.PaneStyle = ChildPaneStyle.TabGroup;

				int dropIndex = parentGroup.Panes.IndexOf( siblingPane );

				if ( parentGroup == this.dragPane.Parent ) 
				{
					int currPaneIndex = parentGroup.Panes.IndexOf( dragPane );
					// Dropping a pane on its own tab leaves the index as it is, so nothing moves.
					if ( dropIndex == currPaneIndex && siblingPane != dragPane ) 
						dropIndex++;
				}
				else if ( this.dragPane.SettingsResolved.AllowDockAsTab == DefaultableBoolean.False )
					return false;

				this.InitializeNewChildPane( parentGroup, dropIndex );
			}
			else if ( element is TabRowUIElement || element is TabGroupUIElement ) 
			{
				DockableGroupPane parentGroup = element.GetContext( typeof( DockableGroupPane ), true ) as DockableGroupPane;
				
				// Dropping over a tab row docks the pane as the last tab.
				//						
				int dropIndex = parentGroup.Panes.Count;
				this.dropInfo.PaneStyle = ChildPaneStyle.TabGroup;

				// The drag pane is already one of the parent's panes, so the last index is Count -
				// 1.
				if ( parentGroup == this.dragPane.Parent ) 
					dropIndex--;
				else if ( this.dragPane.SettingsResolved.AllowDockAsTab == DefaultableBoolean.False )
					return false;

				this.InitializeNewChildPane( parentGroup, dropIndex );
			}
			else
				return false;

			return true;
		}
		#endregion //InitializDropInfoFromElement

		#region InitializeNewGroupPane

		// <summary>
		// Initializes the drop info for a new DockablePaneGroup.
		// </summary>
		// <param name="parent">The parent of the new group pane.</param>
		// <param name="paneStyleParent">The pane style of the parent.</param>
		// <param name="siblingPane">The sibling that the new pane is relative to.</param>
		// <param name="beforeSibling">True if the new pane goes before the sibling.</param>
		private void InitializeNewGroupPane(
			DockableGroupPane parent,			
			ChildPaneStyle paneStyleParent,
			DockablePaneBase siblingPane,
			bool beforeSibling)
		{
			// If the parent already has the requested style, no new group level is needed. The
			// pane is inserted next to the sibling instead.
			if ( null != parent && paneStyleParent == siblingPane.PaneStyle ) 
			{
				int newIndex = parent.Panes.IndexOf( siblingPane );
				if ( !beforeSibling ) 
					newIndex++;

				this.InitializeNewChildPane( parent, newIndex );
				return;
			}

			// Create a new pane and dock the dragpane and newSibling in it.
			this.dropInfo.DockLocation = siblingPane.DockAreaPane.DockedLocation;
			this.dropInfo.DockType = DockChangeType.NewGroup;
			this.dropInfo.NewSibling = siblingPane;
			this.dropInfo.PaneStyle = paneStyleParent;
			this.dropInfo.NewParent = parent;

			// PaneIndex 0 or 1 is the drag pane's place inside the new two-pane group. ProcessDrop
			// and GetRect read it that way.
			if ( beforeSibling )
				this.dropInfo.PaneIndex = 0;
			else
				this.dropInfo.PaneIndex = 1;
		}
		#endregion //InitializeNewGroupPane

		#region InitializeNewChildPane

		// <summary>
		// Initializes the drop info for a new child pane of an existing group.
		// </summary>
		// <param name="parent">The new parent pane.</param>
		// <param name="newIndex">The new index of the dragged pane.</param>
		private void InitializeNewChildPane(
			DockableGroupPane parent,
			int newIndex)
		{
			this.dropInfo.DockLocation = parent.DockAreaPane.DockedLocation;
			this.dropInfo.NewParent = parent;
			this.dropInfo.PaneIndex = newIndex;
			this.dropInfo.PaneStyle = parent.ChildPaneStyle;

			// A pane that stays with its current parent is only reordered. Any other parent makes
			// it a new sibling.
			if ( this.dragPane.Parent == parent )
				dropInfo.DockType = DockChangeType.SiblingPaneReposition;
			else
				dropInfo.DockType = DockChangeType.NewSiblingPane;
		}
		#endregion //InitializeNewChildPane

		// <summary>
		// Calculates the properties of this class from the current mouse position.
		// </summary>
		internal bool HitTest()
		{
			// set the CursorLocation of the DockingIndicatorManager
			Point pt = Control.MousePosition;

			// Holding Control forces a floating drop and hides every indicator.
			bool isControlKeyDown = this.IsControlKeyDown;

			// track the wasControlKeyDown variable so we can determine when its been
			// depressed and released
			this.wasControlKeyDown = isControlKeyDown;

			// notify the DockingIndicatorManager of the new position
			this.DockingIndicatorManager.CurrentMousePosition = pt;

			// Initialize the drop info.
			this.dropInfo.Reset();
			this.dropInfo.Location = pt;
			this.tabLocation = Location.Default;
			this.dropInfo.PaneStyle = this.DragPane.PaneStyle;
			// Each hit test starts from a fresh drop info that counts as valid. The later steps
			// only narrow it.
			this.dropInfo.IsValidLocation = true;

			bool handleDefaultCase = true;

			// Hide the global and central indicators while the mouse is over
			// a tab group.
			//
			if ( !isControlKeyDown  )
			if ( DockManager.ShowDockingIndicators )				
			{				
				UIElement element = this.ElementFromPoint( pt, false );
				if ( null != element && !DockManager.IsInheritedDesignComponent( element.Control ) )
				{
					UIElement dropElement = this.GetKnownDropElement( element, dragPane );
					// A drop target inside a tab group (a document area) takes over the docking
					// guides. Global and central indicators are hidden and the element-based hit
					// test below is used instead.
					bool docReqd = null != dropElement && null != dropElement.GetAncestor(typeof(Infragistics.Win.UltraWinTabs.TabGroupUIElement));
					if ( docReqd )
					{						
						if ( this.DockingIndicatorManager.IsDisplayingIndicators( DockingIndicators.Global ) || 
							this.DockingIndicatorManager.IsDisplayingIndicators( DockingIndicators.Central ) )
							this.DockingIndicatorManager.HideDockingIndicators( DockingIndicators.GlobalAndCentral );

						//  set the flag so the docking indicators are not used
						handleDefaultCase = false;
					}
				}
			}

			if ( isControlKeyDown )
			{
				this.InitializeNewDockAreaDropInfo( DockedLocation.Floating, CurrentDockAreaIndex );

				// made no sense to show them since the user pressed the Control key
				if ( null != DockManager && DockManager.ShowDockingIndicators 
					&& this.DockingIndicatorManager.IsDisplayingIndicators() )
					this.DockingIndicatorManager.HideDockingIndicators();
			}
			else if ( handleDefaultCase && DockManager.ShowDockingIndicators ) 
			{
				DockingIndicators docIndicators = this.DockingIndicatorManager.DockingIndicatorsToDisplay;
				// if there are not any indicators to display 
				if ( DockingIndicators.None == docIndicators )
				{
					// hide any visible ones
					if ( this.DockingIndicatorManager.IsDisplayingIndicators( ))
						this.DockingIndicatorManager.HideDockingIndicators();

					// we should be dragging the window itself and not separating the pane.
					//
					if (this.IsFloating && this.DragPane is DockAreaPane)
						this.dropInfo.DockType = DockChangeType.FloatingWindowReposition;
					else
						this.InitializeNewDockAreaDropInfo( DockedLocation.Floating, CurrentDockAreaIndex );
				}
				else
				{
					// only recreate the DockingIndicators if we have been directed to
					if ( this.DockingIndicatorManager.ShouldRecreateDockingIndicators( docIndicators ) )
					{
						// if we added a global indicator, remove it onscreen now
						bool bDockAllOnly = DockingIndicators.Global == (DockingIndicators.Global & docIndicators);
						bool bExistingGlobal = this.DockingIndicatorManager.IsDisplayingIndicators( DockingIndicators.Global );

						// If a global indicator is already on screen, it is not recreated. If it
						// is no longer wanted, it is hidden.
						if ( bDockAllOnly && bExistingGlobal )
							docIndicators = docIndicators & ~DockingIndicators.Global;

						DockingIndicators hideIndicators = docIndicators;

						if ( bExistingGlobal && !bDockAllOnly )
							hideIndicators = hideIndicators | DockingIndicators.Global;

						bool bDockCenterAllowed = DockingIndicators.Central != (docIndicators & DockingIndicators.Central);

						if ( bDockCenterAllowed && this.DockingIndicatorManager.IsDisplayingIndicators( DockingIndicators.Central ) )
							hideIndicators |= DockingIndicators.Central;

						// get rid of any invalidated indicators
						this.DockingIndicatorManager.HideDockingIndicators( hideIndicators );

						// recreate the indicators
						this.DockingIndicatorManager.ShowDockingIndicators( docIndicators );
					}

					// Get any indicator under the mouse
					DockingIndicatorManager.DockingIndicatorInfo info = this.DockingIndicatorManager.ActiveIndicatorInfo;

					if ( info != null )
					{
						if ( info.IsCenterIndicator )
						{
							// center indicator. we need the pane under the cursor.
							DockablePaneBase paneUnderCursor = info.PaneUnderCursor;

							if ( paneUnderCursor == null )
							{
								// handle dropping into undocked region
								if ( info.DockTarget == DockTarget.TabbedOrMdiChildren )
									this.dropInfo.IsValidLocation = this.DragManager.CanDragPaneDisplayAsMdiChild;

								if ( this.dropInfo.IsValidLocation )
								{
									// Initialize the drop info.
									this.InitializeNewDockAreaDropInfo( info.DockedLocation, DockManager.DockAreas.Count );

									if ( info.DockTarget == DockTarget.TabbedOrMdiChildren )
										this.dropInfo.DockType = DockChangeType.DisplayAsMdiChildren;
								}
							}
							else
							{
								// for split targets, use the group that holds a tabbed pane
								if ( info.DockTarget != DockTarget.TabbedOrMdiChildren && paneUnderCursor.HasParent && paneUnderCursor.PaneStyle == ChildPaneStyle.TabGroup )
									paneUnderCursor = paneUnderCursor.Parent;

								switch ( info.DockTarget )
								{
									case DockTarget.Floating:
										break;
									case DockTarget.Top:
										// Initialize the new group pane.
										this.InitializeNewGroupPane( paneUnderCursor.Parent, ChildPaneStyle.HorizontalSplit, paneUnderCursor, true );
										break;
									case DockTarget.Bottom:
										// Initialize the new group pane.
										this.InitializeNewGroupPane( paneUnderCursor.Parent, ChildPaneStyle.HorizontalSplit, paneUnderCursor, false );
										break;
									case DockTarget.Left:
										// Initialize the new group pane.
										this.InitializeNewGroupPane( paneUnderCursor.Parent, ChildPaneStyle.VerticalSplit, paneUnderCursor, true );
										break;
									case DockTarget.Right:
										// Initialize the new group pane.
										this.InitializeNewGroupPane( paneUnderCursor.Parent, ChildPaneStyle.VerticalSplit, paneUnderCursor, false );
										break;
									case DockTarget.TabbedOrMdiChildren:
										if ( this.DragManager.CanDragPaneBeDockedAsTab )
											this.InitializeNewGroupPane( paneUnderCursor.Parent, ChildPaneStyle.TabGroup, paneUnderCursor, true );
										else
											this.dropInfo.IsValidLocation = false;
										break;
								}
							}
						}
						else
						{
							// only need to initialize a docked DockAreaPane
							this.InitializeNewDockAreaDropInfo( info.DockedLocation, 0 );
						}
					}
					else //edge of some dockareapane - might need to float.
					{
						// we should be dragging the window itself and not separating the pane.
						//
						if (this.IsFloating && this.DragPane is DockAreaPane)
							this.dropInfo.DockType = DockChangeType.FloatingWindowReposition;
						else
							this.InitializeNewDockAreaDropInfo( DockedLocation.Floating, CurrentDockAreaIndex );
					}
				}
			}
			else 
			{
				DockedLocation dockLocation = DockedLocation.Floating;

				UIElement element = this.ElementFromPoint( pt, false );
				// Over no pane, or over a component inherited at design time, the drop goes by the
				// dock manager's edges.
				if ( null == element || DockManager.IsInheritedDesignComponent( element.Control ) )
				{
					int dockAreaIndex;
					dockLocation = this.LocationFromPoint( pt, out dockAreaIndex );
					this.InitializeNewDockAreaDropInfo( dockLocation, dockAreaIndex );
				}
				else
				{	
					UIElement dropElement = this.GetKnownDropElement( element, dragPane );
					if ( null == dropElement )
					{
						// Repeats the same lookup as above, so the result is the same as the first
						// attempt.
						UIElement nElement = this.ElementFromPoint( pt, false );
						element = nElement; dropElement = this.GetKnownDropElement( nElement, dragPane );
					}
					if ( null != dropElement )
					{
						// we need a special case for panes
						if ( dropElement is PaneUIElement )
							this.HitTestPaneUIElement( dropElement, pt );
						else if ( !this.InitializDropInfoFromElement( dropElement ) )
						{
							// if the dropElement doesnt provide the info we want
							// we should try walking the ui elements to find a pane context
							dropElement = this.GetKnownDropElement( dropElement.Parent, dragPane );

							// walk the ui elements until we find one with a valid pane context
							// for docking. when we find one, we should handle it as one of the pane elements
							bool succeeded = false;

							// Walks up the ancestors until a pane element can split the drop. If
							// none can, the drop is invalid.
							while ( null != dropElement )
							{
								succeeded = this.HitTestPaneUIElement( dropElement, pt );
								
								if ( succeeded )
									break;

								dropElement = this.GetKnownDropElement( dropElement.Parent, dragPane );
							}

							if ( !succeeded )
								this.dropInfo.IsValidLocation = false;
						}
					}
					else
						this.InitializeNewDockAreaDropInfo( DockedLocation.Floating, DockManager.DockAreas.Count );
				}
			}

			// Obtain the drop rect based on the resulting drop location.
			this.dropRect = GetRect( dropInfo, pt );

			// determine whether the resulting DockedLocation is valid
			if ( this.dropInfo.IsValidLocation )
			{
				switch ( dropInfo.DockType )
				{
					// Repositioning a floating window or reordering inside the same parent never
					// changes the docked edge, so no permission is checked.
					case DockChangeType.FloatingWindowReposition:
					case DockChangeType.SiblingPaneReposition:
						break;
                    case DockChangeType.DisplayAsMdiChildren:
                        this.dropInfo.IsValidLocation = this.DragManager.CanDragPaneDisplayAsMdiChild;
                        break;
					default:
					{
						DockedLocation currentDockedLocation = this.dragPane.DockAreaPane.DockedLocation;

						// A fill pane dropped as a new dock area is checked against the
						// settings even when the docked location doesn't change.
						//
						bool prohibitReposition = dropInfo.DockType == DockChangeType.NewDockArea
							&& dragPane.DockAreaPane.IsFillPane 
							&& ( null == dropInfo.NewParent || !dropInfo.NewParent.DockAreaPane.IsFillPane );

						// When the docked location changes, the settings of the drag pane
						// determine whether the new location is allowed.
						if ( currentDockedLocation != dropInfo.DockLocation || prohibitReposition )
						{
							switch ( dropInfo.DockLocation )
							{
								case DockedLocation.DockedTop:
									this.dropInfo.IsValidLocation = ( dragPane.SettingsResolved.AllowDockTop == DefaultableBoolean.True );
									break;
								case DockedLocation.DockedBottom:
									this.dropInfo.IsValidLocation = ( dragPane.SettingsResolved.AllowDockBottom == DefaultableBoolean.True );
									break;
								case DockedLocation.DockedLeft:
									this.dropInfo.IsValidLocation = ( dragPane.SettingsResolved.AllowDockLeft == DefaultableBoolean.True );
									break;
								case DockedLocation.DockedRight:
									this.dropInfo.IsValidLocation = ( dragPane.SettingsResolved.AllowDockRight == DefaultableBoolean.True );
									break;
								case DockedLocation.Floating:
									this.dropInfo.IsValidLocation = ( dragPane.SettingsResolved.AllowFloating == DefaultableBoolean.True );
									break;
							}
						}
					}
					break;
				}

				// Fire the BeforeDockChange event to allow the user to cancel the drop operation
				// depending upon the drop settings.
				//
				if ( this.dropInfo.IsValidLocation )
				{
					BeforeDockChangeEventArgs beforeDockArgs = new BeforeDockChangeEventArgs(dropInfo.DockLocation, dropInfo.DockType,
						dropInfo.NewParent, dropInfo.PaneIndex, dragPane);

					// Handlers can cancel the drop. This event fires on every hit test where the
					// location is valid, not only at drop time.
					this.DockManager.FireEvent( DockManagerEventIds.BeforeDockChange, beforeDockArgs );

					if ( beforeDockArgs.Cancel )
						this.dropInfo.IsValidLocation = false;
				}
			}

			return true;
		}

		#region HitTestPaneUIElement

		// Determines the docking from the location of the point relative to
		// the edges of the pane element.
		bool HitTestPaneUIElement( UIElement element, Point pt )
		{
			if ( element is PaneUIElement )
			{
				DockablePaneBase pane = element.GetContext( typeof( DockablePaneBase ), true ) as DockablePaneBase;

				// Tab and sliding children move up to the group that contains them, so the split
				// is made beside the whole group, not inside it.
				while ( null != pane && 
					( pane.PaneStyle == ChildPaneStyle.SlidingGroup ||
					pane.PaneStyle == ChildPaneStyle.TabGroup ) )
				{
					pane = pane.Parent;

					if ( null != pane )
						element = pane.Element;
				}

				if ( pane == null || element == null )
					return false;

				// the element should be the one we're over so we can determine
				// what the docking should based on our location
				Rectangle disp = element.Control.RectangleToScreen( element.Rect );

				// A point within 28 pixels inside a pane's edge docks to that side. Elsewhere in
				// the pane, the result is a new floating dock area.
				int minDelta = -28;
				int maxDelta = 0;

				DockedLocation resultLoc = DockedLocationFromPoint( disp, pt, minDelta, maxDelta );

				switch( resultLoc )
				{
					case DockedLocation.Floating:
						InitializeNewDockAreaDropInfo( resultLoc, DockManager.DockAreas.Count );
						break;
					case DockedLocation.DockedLeft:
						InitializeNewGroupPane( pane.Parent, ChildPaneStyle.VerticalSplit, pane, true );
						break;
					case DockedLocation.DockedRight:
						InitializeNewGroupPane( pane.Parent, ChildPaneStyle.VerticalSplit, pane, false );
						break;
					case DockedLocation.DockedBottom:
						InitializeNewGroupPane( pane.Parent, ChildPaneStyle.HorizontalSplit, pane, false );
						break;
					case DockedLocation.DockedTop:
						InitializeNewGroupPane( pane.Parent, ChildPaneStyle.HorizontalSplit, pane, true );
						break;
				}

				return true;
			}

			return false;
		}
		#endregion //HitTestPaneUIElement

		/// <summary>
		/// Picks the edge of rect that pt is near, or Floating if it is near none.
		/// </summary>
		private static DockedLocation DockedLocationFromPoint( Rectangle rect, Point pt, int minDelta, int maxDelta ) 
		{
			// Each delta is how far the point lies outside that edge (negative means inside). An
			// edge matches when its delta falls within [minDelta, maxDelta].
			int extraLeftDelta = rect.Left - pt.X;
			int extraTopDelta = rect.Top - pt.Y;
			int extraBottomDelta = pt.Y - rect.Bottom;
			int extraRightDelta = pt.X - rect.Right;

			// must use a constant in some way to give us a greater 'sensitivity' for docking
			bool bounds1 = extraLeftDelta <= maxDelta &&  extraLeftDelta >= minDelta;
			bool bounds2 = extraRightDelta <= maxDelta && extraRightDelta >= minDelta;
			bool bounds3 = extraTopDelta <= maxDelta && extraTopDelta >= minDelta;
			bool bounds4 = extraBottomDelta <= maxDelta && extraBottomDelta >= minDelta;

			// If we're within range of both the left and right sides, it's up
			// to whichever is closer.
			bool bothWithinXRange = bounds1 && bounds2;
			// In a rect narrower than the band, both sides can match. The smaller delta wins,
			// which is the side the point is further inside.
			if ( bothWithinXRange )
			{
				if ( extraLeftDelta < extraRightDelta )
					bounds2 = false;
				else
					bounds1 = false;
			}

			bool bothWithinYRange = bounds3 && bounds4;
			if ( bothWithinYRange )
			{
				if ( extraTopDelta < extraBottomDelta )
					bounds4 = false;
				else
					bounds3 = false;
			}

			if ( ( bounds3 || bounds4 ) && ( bounds1 || bounds2 ) )
			{
				// If we're in the bounds on on both sides whichever is closer should be used.
				//
				int extraTBDelta = bounds4 ? extraBottomDelta : extraTopDelta;
				int extraLRDelta = bounds2 ? extraRightDelta : extraLeftDelta;

				// Near both a vertical and a horizontal edge (a corner), the edge with the smaller
				// distance wins. Ties go to top or bottom.
				if ( Math.Abs( extraLRDelta ) < Math.Abs( extraTBDelta ) ) 
					bounds4 = bounds3 = false;
				else 
					bounds1 = bounds2 = false;
			}
			else if ( bounds3 || bounds4 )
			{
				// If we're in the y range but not the x range, then we shouldn't
				// perform any docking.
				//
				if ( pt.X < rect.Left || pt.X > rect.Right )
					bounds4 = bounds3 = false;
			}
			else if ( bounds1 || bounds2 )
			{
				if ( pt.Y < rect.Top || pt.Y > rect.Bottom )
					bounds2 = bounds1 = false;
			}

			if ( bounds1 )
				return DockedLocation.DockedLeft;
			else if ( bounds2 )
				return DockedLocation.DockedRight;
			else if ( bounds3 )
				return DockedLocation.DockedTop;
			else if ( bounds4 )
				return DockedLocation.DockedBottom;

			return DockedLocation.Floating;
		}

		// <summary>
		// Returns the docked location and dock area index for a point that is
		// not over a pane element.
		// </summary>
		private DockedLocation LocationFromPoint( Point pt, out int dockAreaIndex )
		{
			Rectangle unpinnedTabAreaBounds = dockManager.InnerUnpinnedTabAreaBounds;
			unpinnedTabAreaBounds = dockManager.RectangleToScreen( unpinnedTabAreaBounds );

			if ( unpinnedTabAreaBounds.Contains( pt ) )
			{
				dockAreaIndex = DockManager.DockAreas.Count;

				Rectangle dockAreaBounds = DockManager.InnerDockAreaBounds;
				dockAreaBounds = DockManager.RectangleToScreen( dockAreaBounds );

				// Inside the unpinned tab area, the point docks to an edge if it lies within 11
				// pixels inside the dock area bounds, and the new area goes to the end of the
				// list.
				return DockedLocationFromPoint( dockAreaBounds, pt, -11, 0 );
			}

			// Outside the unpinned tab area, the point docks to an edge only if it lies up to 24
			// pixels outside it, and the new area goes first.
			DockedLocation location = DockedLocationFromPoint( unpinnedTabAreaBounds, pt, 0, 24 );
			dockAreaIndex = 0;
			return location;
		}

		// <summary>
		// Returns the pane element at the specified screen point, ignoring the
		// drag pane.
		// </summary>
		private UIElement ElementFromPoint( Point pt, bool ignoreControlPane )
		{
			WindowDockingArea dragContainer = null;

			if ( dragPane is DockAreaPane )
				dragContainer = ((DockAreaPane)dragPane).Container;

			PaneLocator locator = new PaneLocator( DockManager );
			// Panes of the dragged container and the drag pane itself are passed in so the hit
			// test does not find the pane being dragged.
			locator.IncludeControlPanes = !ignoreControlPane;
			locator.IncludeAutoHideControl = false;
			locator.IncludeUnpinnedTabAreas = false;
			locator.FindPaneElement( pt, dragContainer, dragPane );

			return locator.Element;
		}

		// <summary>
		// Process the DropInfo.
		// </summary>
		internal void ProcessDrop()
		{
			// If the hit test showed that the info is not
			// valid, then return without doing anything.
			if ( !this.IsValidDropLocation )
				return;

			// Layout stays suspended through the whole change and the AfterDockChange event. It is
			// resumed only at the end, so panes refresh once.
			DockManager.SuspendLayout();

			// Set this to null and after the dock change, set it to the new dock area
			// if there is a new one.
			DockablePaneBase dropPane = null;
			
			switch ( dropInfo.DockType )
			{
				case DockChangeType.FloatingWindowReposition:
					dragPane.DockAreaPane.FloatingLocation = this.dropRect.Location;
					break;
				case DockChangeType.NewDockArea:
					{
						switch ( dropInfo.DockLocation )
						{
							case DockedLocation.DockedBottom:
								dropPane = DockManager.DockPane( dragPane, DockedSide.Bottom, dropInfo.PaneIndex, this.dropRect.Size );
								break;
							case DockedLocation.DockedLeft:
								dropPane = DockManager.DockPane( dragPane, DockedSide.Left, dropInfo.PaneIndex, this.dropRect.Size );
								break;
							case DockedLocation.DockedRight:
								dropPane = DockManager.DockPane( dragPane, DockedSide.Right, dropInfo.PaneIndex, this.dropRect.Size );
								break;
							case DockedLocation.DockedTop:
								dropPane = DockManager.DockPane( dragPane, DockedSide.Top, dropInfo.PaneIndex, this.dropRect.Size );
								break;
							case DockedLocation.Floating:
								DockManager.FloatPane( dragPane, false, this.dropRect );
								break;
						}
					}
					break;
				case DockChangeType.NewGroup:
					{
						// create the new parent
						DockableGroupPane newParent = null;							

						bool newFillPane = false;

						// Preserve the size of the group being dragged.
						//
						Size paneSize = Size.Empty;
						// A dragged dock area is represented by its first child, whose display
						// size is saved so it can be restored after repositioning.
						if ( dragPane is DockAreaPane )
							paneSize = ((DockAreaPane)dragPane).Panes[0].DisplaySize;

						// If we're dropping the pane on top of another pane (a pane whose parent is not null),
						// then we need to create a subgroup to contain both the drop pane and the drag pane. 
						if ( null != dropInfo.NewParent )
						{
							newParent = new DockableGroupPane();
							newParent.ChildPaneStyle = dropInfo.PaneStyle;	
	
							// When both panes share a parent that has only two children, the new
							// subgroup fills the whole parent. Otherwise it takes the sibling's
							// size.
							if (dropInfo.NewSibling.Parent == dragPane.Parent && dropInfo.NewParent.Panes.Count == 2)
								newParent.Size = dropInfo.NewParent.DisplaySize;
							else
								newParent.Size = dropInfo.NewSibling.Size;

							// the drop pane gets added at exactly its location in parent collection
							int index = dropInfo.NewParent.Panes.IndexOf( dropInfo.NewSibling );

							// The drag pane is sized against the sibling's current parent before
							// the new subgroup is inserted into that parent.
							SetDragPaneSize( dropInfo.NewSibling.Parent );							

							dropInfo.NewParent.Panes.Insert( newParent, index );
						}
						// Otherwise, we can just create a new DockablePaneArea or modify an existing one. 
						else 
						{
							DockAreaPane newDockAreaPane = new DockAreaPane( dropInfo.DockLocation );
							newDockAreaPane.ChildPaneStyle = this.dropInfo.PaneStyle;

							newDockAreaPane.Size = dropInfo.NewSibling.Size;
							dragPane.Size = dropRect.Size;
							
							// insert the dock area into the dock area collection
							int index;
							
							// If dropping next to another DockAreaPane, then determine the index of
							// that DockAreaPane.
							if ( dropInfo.NewSibling is DockAreaPane )
							{
								index = DockManager.DockAreas.IndexOf( dropInfo.NewSibling );

								// maintain the unfilled size
								DockAreaPane siblingDockArea = (DockAreaPane)dropInfo.NewSibling;
								newDockAreaPane.UnfilledSize = siblingDockArea.UnfilledSize;								

								// if the new sibling is a fill sibling, then we need to make this the new
								// fill pane
								if ( siblingDockArea.IsFillPane )
								{
									newDockAreaPane.Size = newDockAreaPane.UnfilledSize;

									// if we're replacing the fill area with this fill area, then
									// the drag pane will become the new fill area whose size will
									// be adjusted later
									newFillPane = true;
								}

								// maintain any floating bounds of the sibling dock area
								newDockAreaPane.FloatingLocation = siblingDockArea.FloatingLocation;
							}							
							else
							{
								index = DockManager.DockAreas.Count;
								newDockAreaPane.FloatingLocation = dropRect.Location;
							}

							DockManager.DockAreas.Insert( newDockAreaPane, index );							
							newParent = newDockAreaPane;
						}						

						// determine whether the dragged pane and new sibling become tabs
						bool isTabbedPane = dropInfo.PaneStyle == ChildPaneStyle.TabGroup || dropInfo.PaneStyle == ChildPaneStyle.SlidingGroup;

						// dock the drag pane
						dropPane = DockManager.RepositionPane( DragPane, newParent, 0, isTabbedPane, true, false );

						// Restores the size the dragged dock area's first child had before the
						// move, since repositioning may have resized it.
						if (!paneSize.IsEmpty)
							DragPane.Size = paneSize; 

						// determine whether the new sibling becomes a tab
						bool newSiblingTabbed = false;
						if ( isTabbedPane )
						{
							// a sibling group with a single pane becomes a tab as well
							if ( dropInfo.NewSibling is DockableGroupPane 
								&& ((DockableGroupPane)dropInfo.NewSibling).Panes.Count == 1 )
								newSiblingTabbed = true;
						}						

						// PaneIndex 0 means the drag pane goes first, so the sibling is added
						// after it. Otherwise the sibling goes to index 0, in front of the drag
						// pane.
						int newSiblingIndex = dropInfo.PaneIndex == 0 ? newParent.Panes.Count : 0;
						DockablePaneBase newSiblingPane = DockManager.RepositionPane( dropInfo.NewSibling, newParent, newSiblingIndex, newSiblingTabbed, false, true );

						// When a fill area is replaced, the sibling gets whatever the drop
						// rectangle leaves of the new area along the split axis.
						if ( !isTabbedPane && newFillPane )
						{
							Size newDisplaySize = newParent.Size;

							if ( dropInfo.PaneStyle == ChildPaneStyle.VerticalSplit )
								newSiblingPane.Size = new Size( newDisplaySize.Width - dropRect.Width, newDisplaySize.Height );
							else
								newSiblingPane.Size = new Size( newDisplaySize.Width, newDisplaySize.Height - dropRect.Height );
						}

						// maintain the key of the sibling group pane if the reposition pane operation
						// had to switch the group panes
						if ( dropInfo.NewSibling is DockableGroupPane && newSiblingPane != dropInfo.NewSibling )
						{
							// The key moves from the old sibling group to the pane that replaced
							// it, and is cleared on the old one first, so the key is never held by
							// both.
							string siblingKey = dropInfo.NewSibling.Key;
							dropInfo.NewSibling.Key = null;
							newSiblingPane.Key = siblingKey;
						}

						DockManager.VerifyPaneControlElements( newParent.DockAreaPane.Container, true );
					}
					break;
				case DockChangeType.NewSiblingPane:
					{
						// Preserve the size of the group being dragged.
						//
						Size paneSize = Size.Empty;
						if ( dragPane is DockAreaPane )
							paneSize = ((DockAreaPane)dragPane).Panes[0].DisplaySize;

						SetDragPaneSize( dropInfo.NewParent );

						// determine whether the new sibling is to be tabbed
						bool tabbedSibling = dropInfo.PaneStyle == ChildPaneStyle.TabGroup
							|| dropInfo.PaneStyle == ChildPaneStyle.SlidingGroup;

						dropPane = DockManager.RepositionPane( DragPane, dropInfo.NewParent, dropInfo.PaneIndex, tabbedSibling, true, false );

						if (!paneSize.IsEmpty)
							DragPane.Size = paneSize; 
					}
					break;
				case DockChangeType.SiblingPaneReposition:
					DockManager.RepositionPane( DragPane, dropInfo.NewParent, dropInfo.PaneIndex, false, true );
					break;
                case DockChangeType.DisplayAsMdiChildren:
                    // This is checked again at drop time because HitTest only checked whether the
                    // drag manager allows MDI display.
                    if (this.DragPane.SettingsResolved.CanDisplayAsMdiChild == DefaultableBoolean.True)
                        this.MakeControlPanesMdiChildren(dragPane);
                    break;
			}

            // The drag pane could be a group pane in which case the dropped pane should be treated that way.
            //
            DockablePaneBase dockPane = this.dragPane is DockAreaPane && dropPane != null ? dropPane : this.dragPane;
			// If a dragged dock area was merged into another pane, the event reports the pane that
			// resulted. Otherwise it reports the original drag pane.
			PaneEventArgs eventArgs = new PaneEventArgs( dockPane );

            this.DockManager.FireEvent(DockManagerEventIds.AfterDockChange, eventArgs);			

			DockManager.ResumeLayout(); //resuming the layout causes the panes to be force refreshed
		}


		// <summary>
		// Returns the screen drop location of a docked pane, and sets tab location data.
		// </summary>
		// <param name="dropInfo"></param>
		// <param name="pt"></param>
		// <returns></returns>
		private Rectangle GetRect( DropInfo dropInfo, Point pt )
		{
			switch( dropInfo.DockType )
			{
				case DockChangeType.FloatingWindowReposition:
					return this.GetFloatRect( pt, false );

				case DockChangeType.NewDockArea:
				{
					// A floating new dock area uses the group's stored floating size if it has
					// one.
					if ( dropInfo.DockState == DockedState.Floating )
						return this.GetFloatRect( pt, true );
					else
					{
                        Rectangle dmRect;

                        // Index 100 on the right edge uses the plain containing rect instead of
                        // the inset formula.
                        if (dropInfo.PaneIndex == 100 && dropInfo.DockLocation == DockedLocation.DockedRight)
                        {
                            dmRect = DockManager.ContainingRect(0);
                        }
                        else
                        {
                            // the extra added to the containing rect differentiates between
                            // the desired drop locations
                            dmRect = DockManager.ContainingRect(100 - (dropInfo.PaneIndex - 1));
                        }

						Size dockSize;

						// A split pane, or a pane with no parent, uses its own size. Tab or
						// sliding children use the size of their parent group, because the whole
						// group is what gets docked.
						if ( null == this.dragPane.Parent )
							dockSize = this.dragPane.DisplaySize;
						else switch ( this.dragPane.PaneStyle )
						{
							case ChildPaneStyle.VerticalSplit:
							case ChildPaneStyle.HorizontalSplit:
								dockSize = this.dragPane.DisplaySize;
								break;
							default:
								dockSize = this.dragPane.Parent.DisplaySize;
								break;
						}

						Rectangle rect = new Rectangle( Point.Empty, dockSize );					

						switch( dropInfo.DockLocation )
						{
							case DockedLocation.DockedTop:
							case DockedLocation.DockedBottom:
							{								
								// A docked edge area takes at most half of the dock manager's
								// height, and spans its full width.
								rect.Height = Math.Min( dmRect.Height / 2, rect.Height );

								rect.Width = dmRect.Width;

								Infragistics.Win.HAlign hAlign = HAlign.Left;
								Infragistics.Win.VAlign vAlign;

								if ( dropInfo.DockLocation == DockedLocation.DockedTop )
									vAlign = VAlign.Top;
								else
									vAlign = VAlign.Bottom;

								Infragistics.Win.DrawUtility.AdjustHAlign( hAlign, ref rect, dmRect );
								Infragistics.Win.DrawUtility.AdjustVAlign( vAlign, ref rect, dmRect );
								break;
							}
							case DockedLocation.DockedRight:
							case DockedLocation.DockedLeft:
							{
								rect.Width = Math.Min( dmRect.Width / 2, rect.Width );

								rect.Height = dmRect.Height;

								Infragistics.Win.HAlign hAlign;
								Infragistics.Win.VAlign vAlign = VAlign.Top;

								if ( dropInfo.DockLocation == DockedLocation.DockedRight )
									hAlign = HAlign.Right;
								else
									hAlign = HAlign.Left;

								Infragistics.Win.DrawUtility.AdjustHAlign( hAlign, ref rect, dmRect );
								Infragistics.Win.DrawUtility.AdjustVAlign( vAlign, ref rect, dmRect );
								break;
							}
						}

						return rect;
					}
				}
				
				case DockChangeType.NewGroup:
				{
					DockablePaneBase newSibling = dropInfo.NewSibling;
					UIElement element = newSibling.Element;

					// A sibling without an element has no rectangle to show, so the preview is
					// empty.
					if ( null == element )
						return Rectangle.Empty;

					Rectangle disp = element.Rect; 

					// Always return a screen rect.
					//
					disp = element.Control.RectangleToScreen( disp ); 

					switch( dropInfo.PaneStyle )
					{
						case ChildPaneStyle.VerticalSplit:
						{
							Rectangle disp1 = disp;
							// The preview takes the drag pane's width, capped at half of the
							// sibling, on the side given by PaneIndex (0 means left).
							disp1.Width = Math.Min( dragPane.DisplaySize.Width, disp.Width / 2 );

							// show the rect on the side the pane will be docked.
							if ( dropInfo.PaneIndex == 0 )
								Infragistics.Win.DrawUtility.AdjustHAlign( HAlign.Left, ref disp1, disp );
							else
								Infragistics.Win.DrawUtility.AdjustHAlign( HAlign.Right, ref disp1, disp );

							disp = disp1;
						}
						break;

						case ChildPaneStyle.HorizontalSplit:
						{
							Rectangle disp1 = disp;
							disp1.Height = Math.Min( dragPane.DisplaySize.Height, disp.Height / 2 );

							// show the rect on the side the pane will be docked.
							if ( dropInfo.PaneIndex == 0 )
								Infragistics.Win.DrawUtility.AdjustVAlign( VAlign.Top, ref disp1, disp );
							else
								Infragistics.Win.DrawUtility.AdjustVAlign( VAlign.Bottom, ref disp1, disp );

							disp = disp1;
						}
						break;

						case ChildPaneStyle.TabGroup:
						{
							// Extract the tab locations of the two group panes.
							if ( newSibling is DockableGroupPane )
								tabLocation = ((DockableGroupPane)newSibling).GroupSettingsResolved.TabLocation;
							else if ( null != dropInfo.NewParent && dropInfo.NewParent.Panes.Count == 1 )
								tabLocation = dropInfo.NewParent.GroupSettingsResolved.TabLocation;
							else
								// Set to Bottom by default.
								tabLocation = Location.Bottom;
						}
						break;

						case ChildPaneStyle.SlidingGroup:
							break;
					}

					return disp;
				}

				case DockChangeType.NewSiblingPane:
					{
						DockableGroupPane newParent = dropInfo.NewParent;
						UIElement groupElement = newParent.Element;
						if ( null == groupElement )
						{
							// With no element for the group there is nothing to measure, so the
							// drop is marked invalid and Rectangle.Empty is returned.
							this.dropInfo.IsValidLocation = false;
							break;
						}
							
						if (this.dropInfo.PaneStyle == ChildPaneStyle.TabGroup)
						{
							// When over a tab, the tabs should be shown since we'll be tabbing if the pane is
							// dropped.
							if ( newParent.Panes.Count == 1 )
								tabLocation = newParent.GroupSettingsResolved.TabLocation;

							return groupElement.Control.RectangleToScreen( groupElement.Rect ); 
						}
						
						
						// A non-tab group is expected to contain a PaneControlAreaUIElement. The
						// rectangle is computed from that area, not from the whole group with its
						// caption.
						UIElement continaerElement = (UIElement)groupElement.GetDescendant( typeof( PaneControlAreaUIElement ) );

						// Convert the container rect to a screen rect and compute the
						// drop rect from it.
						//
						Rectangle containerRect	= continaerElement.Control.RectangleToScreen( continaerElement.Rect ); 

						// The index is clamped to [0, Panes.Count] so the offset loops never index
						// past the collection.
						int dropPaneIndex = Math.Max( 0, Math.Min( newParent.Panes.Count, dropInfo.PaneIndex ) );
						Rectangle dropRect	= containerRect;
						switch( dropInfo.PaneStyle )
						{
							case ChildPaneStyle.VerticalSplit:
							case ChildPaneStyle.HorizontalSplit:

								Size childPanesSize		= Size.Empty;
								bool isVerticalSplit	= ( dropInfo.PaneStyle == ChildPaneStyle.VerticalSplit );

								Size siblingDropRectSize = containerRect.Size;

								int splitterBarWidth = DockManager.SplitterBarWidthResolved;

								foreach( DockablePaneBase pane in newParent.Panes )
								{
									// Hidden panes are not accumulated.
									//
									if ( !pane.IsVisible )
										continue;

									if ( isVerticalSplit )
									{
										childPanesSize.Width += pane.Size.Width;

										// One splitter width is subtracted for each visible child
										// from the space available across the panes.
										siblingDropRectSize.Width -= splitterBarWidth;
									}
									else
									{
										childPanesSize.Height += pane.Size.Height;

										siblingDropRectSize.Height -= splitterBarWidth;
									}
								}


								for( int i = 0; i < dropPaneIndex; i++ )
								{
									DockablePaneBase pane = newParent.Panes[ i ];

									if ( !pane.IsVisible )
										continue;


									if ( isVerticalSplit )
									{
										int availableSizeAcrossPanes = siblingDropRectSize.Width;

										int halfParentWidth = availableSizeAcrossPanes / 2;

										int paneSize = Math.Min( DragPane.DisplaySize.Width, halfParentWidth );

										// Each preceding pane moves the preview by its share of
										// the space left over after the drop pane. Example: space
										// 600, drop pane 200, pane width 100 of a 300 total: the
										// offset is (100/300)*400 = 133, plus the splitter.
										// Max(...,1) prevents division by zero when no visible
										// pane has size.
										int deltaX = (int)
											(((decimal)pane.Size.Width / (decimal)Math.Max(childPanesSize.Width, 1))
											* (decimal)(siblingDropRectSize.Width - paneSize));

										dropRect.Offset( deltaX + splitterBarWidth, 0 );
									}
									else
									{
										int availableSizeAcrossPanes = siblingDropRectSize.Height;

										int halfParentHeight = availableSizeAcrossPanes / 2;

										int paneSize = Math.Min( DragPane.DisplaySize.Height, halfParentHeight );											
									
										int deltaY = (int) (((decimal)pane.Size.Height / (decimal)Math.Max(childPanesSize.Height, 1)) 
											* (decimal)( siblingDropRectSize.Height - paneSize ));

										dropRect.Offset( 0, deltaY + splitterBarWidth );
									}
								}

								dropRect.Size = siblingDropRectSize;

								if ( isVerticalSplit )
									dropRect.Width = Math.Min( DragPane.DisplaySize.Width, siblingDropRectSize.Width / 2 );
								else
									dropRect.Height = Math.Min( DragPane.DisplaySize.Height, siblingDropRectSize.Height / 2 );

								dropRect.Intersect(containerRect); // make sure within container

								return dropRect;

							case ChildPaneStyle.SlidingGroup:

								bool isVerticalSlide = ( newParent.GroupSettingsResolved.SlidingGroupOrientation == DefaultableOrientation.Vertical );

								Size paneDisplaySize = containerRect.Size;

								for( int i = 0; i < newParent.Panes.Count; i++ )
								{
									DockablePaneBase pane = newParent.Panes[ i ];
									
									if ( !pane.IsVisible )
										continue;

									if ( isVerticalSlide )
										paneDisplaySize.Width -= pane.Metrics.SlidingGroupSize.Width;
									else
										paneDisplaySize.Height -= pane.Metrics.SlidingGroupSize.Height;
								}
						
								dropRect.Size = paneDisplaySize;

								// Offset the dropRect by the paneSizes up until the index.
								for( int i = 0; i < dropPaneIndex; i++)
								{
									DockablePaneBase pane = newParent.Panes[ i ];

									if ( !pane.IsVisible )
										continue;

									// The SlidingGroupSize of the pane metrics takes the
									// splitter bar width into account.
									//
									if ( isVerticalSlide )
										dropRect.Offset( pane.Metrics.SlidingGroupSize.Width, 0 );
									else
										dropRect.Offset( 0, pane.Metrics.SlidingGroupSize.Height );
								}

								dropRect.Intersect(containerRect); // make sure within container

								return dropRect;
						
						}
					
						break;

					}

				// Reordering inside the current parent: a tab group previews the whole group, and
				// split or sliding groups preview the drag pane's size at its new slot.
				case DockChangeType.SiblingPaneReposition:
				{
					DockableGroupPane newParent = dropInfo.NewParent;
					UIElement groupElement = newParent.Element;

					if ( this.dropInfo.PaneStyle == ChildPaneStyle.TabGroup )
					{
						// Always return a screen rect.
						//
						return groupElement.Control.RectangleToScreen( groupElement.Rect ); 
					}
					
					
					UIElement continaerElement = (UIElement)groupElement.GetDescendant( typeof( PaneControlAreaUIElement ) );

					// Convert the container rect to a screen rect and compute the
					// drop rect from it.
					//
					Rectangle containerRect	= continaerElement.Control.RectangleToScreen( continaerElement.Rect ); 
  
					UIElement dragElement = dragPane.Element;
					Rectangle dropRect		= dragElement.Control.RectangleToScreen( dragElement.Rect );

					// The preview keeps the drag pane's current size and starts at the container's
					// origin, then moves past each sibling that comes before it.
					dropRect.Location		= containerRect.Location;

					int splitterBarWidth = DockManager.SplitterBarWidthResolved;
						
					switch( this.dropInfo.PaneStyle )
					{
						case ChildPaneStyle.HorizontalSplit:
						{
							int offsetTotal = 0;
							for( int i = 0; i < newParent.Panes.Count; i++ )
							{
								// PaneIndex counts siblings other than the drag pane. The drag
								// pane is skipped, so its current slot does not shift the preview.
								if ( offsetTotal >= this.dropInfo.PaneIndex )
									break;

								DockablePaneBase childPane = newParent.Panes[ i ];

								if ( childPane != dragPane )
								{
									offsetTotal++;
									dropRect.Offset( 0, childPane.DisplaySize.Height + splitterBarWidth );
								}
							}

							dropRect.Intersect( containerRect );

							return dropRect;
						}

						case ChildPaneStyle.VerticalSplit:
						{
							int offsetTotal = 0;
							for( int i = 0; i < newParent.Panes.Count; i++ )
							{
								if ( offsetTotal >= this.dropInfo.PaneIndex )
									break;

								DockablePaneBase childPane = newParent.Panes[ i ];

								if ( childPane != dragPane )
								{
									offsetTotal++;
									dropRect.Offset( childPane.DisplaySize.Width + splitterBarWidth, 0 );
								}
							}

							dropRect.Intersect( containerRect );

							return dropRect;
						}

						case ChildPaneStyle.SlidingGroup:
						{
							// A vertical sliding group button means the panes are offset
							// horizontally, by width.
							bool isHorizontal = this.dragPane.HasVerticalSlidingGroupButton;

							int offsetTotal = 0;
							for( int i = 0; i < newParent.Panes.Count; i++ )
							{
								if ( offsetTotal >= this.dropInfo.PaneIndex )
									break;

								DockablePaneBase childPane = newParent.Panes[ i ];

								if ( childPane != dragPane )
								{
									offsetTotal++;
									if ( isHorizontal )
										dropRect.Offset( childPane.DisplaySize.Width, 0 );
									else
										dropRect.Offset( 0, childPane.DisplaySize.Height );
								}
							}

							return dropRect;
						}
					}

					break;
				}
			}

			// All else has failed.
			return Rectangle.Empty;
		}


		// <summary>
		// Returns the UIElement in the tree branch from element to the ancestor that is a 
		// valid drop target. Drop targets are PaneCaptionUIElement, PaneSlidingGroupUIElemnt, 
		// DockingAreaSplitterUIElement, PaneSplitterUIElement, TabItemUIElement, PaneUIElement
		// and TabItemButtonUIElement.
		// </summary>
		// <param name="element"></param>
		// <returns></returns>
		private UIElement GetKnownDropElement( UIElement element, DockablePaneBase paneToIgnore )
		{
			UIElement targetElement = element;

			// Elements within a group being ignored are ignored as well.
			//
			DockableGroupPane paneAsGroup = paneToIgnore as DockableGroupPane;

			while ( null != targetElement )
			{
				// determine whether this could possibly be a valid candidate 
				// based on the UIElement type
				if ( targetElement is TabItemUIElement || targetElement is TabItemButtonUIElement )
                {
					return targetElement;
				}
				else
				{
					if ( targetElement is WindowDockingAreaSplitterUIElement
						|| targetElement is PaneCaptionUIElement
						|| targetElement is PaneSlidingGroupUIElement
						|| targetElement is PaneSplitterUIElement
						|| targetElement is TabRowUIElement
						|| targetElement is TabGroupUIElement
						|| targetElement is PaneUIElement )
					{
						DockablePaneBase pane = targetElement.GetContext( typeof( DockablePaneBase ), true ) as DockablePaneBase;

						if ( null != pane && paneToIgnore != pane )
						{
							// Elements that belong to the dragged pane, or to any pane nested
							// inside a dragged group, are skipped, so a pane cannot be dropped
							// onto itself.
							if ( null == paneAsGroup || !paneAsGroup.Contains( pane, true ) )
								return targetElement;
						}
					}
				}

				// increment the targetElement through the ancestors cycle
				targetElement = targetElement.Parent;
			}

			return null;
		}


		/// <summary>
		/// Builds the screen rectangle a floating pane would occupy, placed so that the cursor
		/// keeps the same relative position inside the pane.
		/// </summary>
		private Rectangle GetFloatRect( Point pt, bool useGroupFloatingSize )
		{
			// get the display size of the drag pane
			DockablePaneBase panel = dragPane;

			Size size;

			// A sliding pane will inherit the display size of its parent. Otherwise we
			// would be hit testing using the display size of the autohide tab which
			// wouldn't necessarily be the same as the autohide container's.
			//
			if ( null != panel.ParentFloating )
				size = panel.ParentFloating.DisplaySize;
			else if ( null != panel.Parent && panel.PaneStyle == ChildPaneStyle.SlidingGroup )
				size = panel.Parent.DisplaySize;
			else if ( useGroupFloatingSize && panel is DockableGroupPane && !panel.FloatingSize.IsEmpty )
				size = panel.FloatingSize;
			else
				size = panel.DisplaySize;

			// return a rect of the right size with the point as the top left corner.
			Rectangle newRect = new Rectangle( pt, size );

			// reposition so the relative points match up
			int xOffset = (int)( offsetX * size.Width );
			int yOffset = (int)( offsetY * size.Height );
			newRect.Offset( -xOffset, -yOffset );		

			return newRect;
		}

		private DockingIndicatorManager DockingIndicatorManager
		{
			get	
			{ 
				return this.DragManager.DockingIndicatorManager; 
			}
		}


		private DragManager DragManager
		{
			get
			{
				return this.DockManager.DragManager;
			}
		}

        #region MakeControlPanesMdiChildren
        /// <summary>
        /// Walks a pane tree and marks every control pane that is allowed to display as an MDI
        /// child. Group panes themselves are never marked.
        /// </summary>
        private void MakeControlPanesMdiChildren(DockablePaneBase dockablePane)
        {
            // if its a group pane, recurse through its childen
            DockableGroupPane group = dockablePane as DockableGroupPane;

            if (null != group)
            {
                // Runs from the last child down, so the loop still works if a child leaves the
                // collection when it becomes an MDI child.
                for (int i = group.Panes.Count - 1; i > -1; i--)
                {
                    MakeControlPanesMdiChildren(group.Panes[i]);
                }
            }
            else
            {
                // if its a control pane, set its IsMdiChild
                // to true
                DockableControlPane controlPane = dockablePane as DockableControlPane;

                if (null != controlPane && controlPane.SettingsResolved.CanDisplayAsMdiChild == DefaultableBoolean.True)
                    controlPane.IsMdiChild = true;

            }
        }
        #endregion //MakeControlPanesMdiChildren

		internal void ResetDragPane( DockablePaneBase newDragPane )
        {
			this.dragPane = newDragPane;
		}


		// <summary>
		// Sets the size of the drop pane depending upon the drop location
		// and the full size of the parent group.
		// </summary>
		private void SetDragPaneSize( DockableGroupPane newParent )
		{
			// Only split groups share space along one axis. Tab and sliding groups keep the drag
			// pane's size as it is.
			if ( this.dropInfo.PaneStyle != ChildPaneStyle.VerticalSplit
				&& this.dropInfo.PaneStyle != ChildPaneStyle.HorizontalSplit )
				return;

			bool isVerticalSplit = ( dropInfo.PaneStyle == ChildPaneStyle.VerticalSplit );
			Size parentDisplaySize = newParent.DisplaySize;
			int splitterBarWidth = DockManager.SplitterBarWidthResolved;

			int maxExtent = 0;
			// Starts from the first pane so collectionMaxPane is never null. If no visible pane is
			// larger than zero, that first pane serves as the reference.
			DockablePaneBase collectionMaxPane = newParent.Panes[ 0 ];

			foreach ( DockablePaneBase p in newParent.Panes )
			{
				if ( !p.IsVisible )
					continue;

				if ( isVerticalSplit )
				{
					// One splitter bar is subtracted per visible child, so the extent that remains
					// is the space left for the panes themselves.
					parentDisplaySize.Width -= splitterBarWidth;

					if ( maxExtent < p.Size.Width )
					{
						maxExtent		= p.Size.Width;
						collectionMaxPane = p;
					}
				}
				else
				{
					parentDisplaySize.Height -= splitterBarWidth;

					if ( maxExtent < p.Size.Height )
					{
						maxExtent		= p.Size.Height;
						collectionMaxPane = p;
					}
				}				
			}

			DockablePaneBase pane = this.dragPane;

			DockAreaPane dap = this.dragPane as DockAreaPane;
			// A dock area with a single child is sized through that child, because the child is
			// the pane that ends up in the group.
			if ( null != dap && dap.Panes.Count == 1 )
				pane = dap.Panes[ 0 ];

			if (isVerticalSplit)
			{				
				int parentWidth = parentDisplaySize.Width;
				int dropPaneWidth = this.dropRect.Width;
				int collectionMaxWidth = collectionMaxPane.DisplaySize.Width;
				int collectionMaxExtent = collectionMaxPane.Size.Width;
				int dragPaneWidth = GetDragPaneExtent( parentWidth, dropPaneWidth, collectionMaxWidth, collectionMaxExtent );
				pane.Size = new Size(dragPaneWidth, pane.Size.Height);
			}
			else
			{
				int parentHeight = parentDisplaySize.Height;
				int dropPaneHeight = this.dropRect.Height;
				int collectionMaxHeight = collectionMaxPane.DisplaySize.Height;
				int collectionMaxExtent = collectionMaxPane.Size.Height;
				int dragPaneHeight = GetDragPaneExtent( parentHeight, dropPaneHeight, collectionMaxHeight, collectionMaxExtent );
				pane.Size = new Size(pane.Size.Width, dragPaneHeight);
			}
		}

		/// <summary>
		/// Converts a display extent for the drag pane into the sibling-relative size units that
		/// the group uses to lay out its children.
		/// </summary>
		private static int GetDragPaneExtent( int parentDisplayExtent, int dragPaneDisplayExtent, int siblingPaneDisplayExtent, int siblingPaneExtent )
		{
			// make sure the max drag pane is not larger than half the parent size
			int halfParentExtent = parentDisplayExtent / 2;
			dragPaneDisplayExtent = Math.Min( dragPaneDisplayExtent, halfParentExtent );

			// Fraction of the parent's display extent held by the largest sibling, as a double so
			// it does not truncate to zero.
			double relativeSiblingPaneDisplayExtent = (double)siblingPaneDisplayExtent / (double)parentDisplayExtent;
			int curSpaceAvailable = (int)( relativeSiblingPaneDisplayExtent * ( parentDisplayExtent - dragPaneDisplayExtent ) );
			
			// Scales the clamped display extent into the siblings' size units, using the largest
			// visible sibling as the reference. Example: parent 400, drop rect 300, sibling
			// display 200, sibling size 100: the drop extent clamps to 200, space =
			// (200/400)*(400-200) = 100, result = 200*100/100 = 200. Integer division truncates,
			// and the divisor is kept at least 1 so a zero curSpaceAvailable does not throw.
			int dragPaneExtent = (dragPaneDisplayExtent * siblingPaneExtent / Math.Max(curSpaceAvailable, 1));

			return dragPaneExtent;
		}	
	}
}
