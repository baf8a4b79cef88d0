/*
 * Shows, hides and positions the docking indicator forms that appear while a pane is dragged, and
 * answers which of them applies at the current cursor position. The drag code asks
 * DockingIndicatorsToDisplay and ShouldRecreateDockingIndicators what to show, then calls
 * ShowDockingIndicators, HideDockingIndicators or DestroyDockingIndicators, each of which wraps
 * its form changes in BeforeIndicatorFormPaint and AfterIndicatorFormPaint. The indicators list is
 * shared state: CreateDockingIndicator reuses forms from it, it is sorted by position before
 * showing, and ActiveIndicatorInfo scans it for the first visible form with a dock target.
 * PaneUnderCursor feeds most decisions and also records whether the cursor is over a splitter bar,
 * which ControlUnderCursor reads afterwards.
 */
namespace Infragistics.Win.UltraWinDock
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using Infragistics.Win;
	using Infragistics.Win.Layout;
	using System.Security;
	using SecurityPermission = System.Security.Permissions.SecurityPermission;
	using SecurityPermissionFlag = System.Security.Permissions.SecurityPermissionFlag;
	using Infragistics.Win.UltraWinTabs;
	using System.Collections;
	using Infragistics.Shared;

	// 4.0 UI DockingIndicators
	internal class DockingIndicatorManager
	{
		/// <summary>
		/// Used to reach the host control, its dock and unpinned tab area bounds, and
		/// UpdateHostAndOwnedForms; a null value is tolerated only in AfterIndicatorFormPaint.
		/// </summary>
		private UltraDockManager	dockManager;
		/// <summary>
		/// Supplies the drag pane, drop validity and ShowForm; most members dereference it without
		/// a null check.
		/// </summary>
		private DragManager			dragManager;
		/// <summary>
		/// Last control reported by ControlUnderCursor, which overwrites it on every read;
		/// ShouldRecreateDockingIndicators compares against it, and hide or destroy resets it to
		/// null.
		/// </summary>
		private Control				prevControlUnderCursor;
		/// <summary>
		/// Written only by PaneUnderCursor, so ControlUnderCursor reads it after calling
		/// PaneUnderCursor to keep the host control from being reported when the cursor is on a
		/// splitter bar.
		/// </summary>
		private bool				isCursorOverSplitterBar;

		/// <summary>
		/// Holds the indicator forms that are shown or hidden, sorted by Position before showing;
		/// CreateDockingIndicator looks here first for an existing form.
		/// </summary>
		private ArrayList			indicators = new ArrayList(5);
		private DockingIndicatorComparer comparer;
		private Point				currentMousePosition;
		/// <summary>
		/// Sentinel for CurrentMousePosition: storing this point makes the getter read the live
		/// cursor position instead.
		/// </summary>
		internal static readonly Point	DefaultCurrentMousePosition = new Point(-10000, -10000);

		internal DockingIndicatorManager(UltraDockManager dockManager, DragManager dragManager)
		{
			this.dockManager	= dockManager; 
			this.dragManager	= dragManager;
		}

		internal void AfterIndicatorFormPaint()
		{
			// There are times when the indicators are destroyed programatically.
			// There could also be some other internal code that makes indicators
			// visible automatically. Always do a check on all the control panes
			// and call UpdateHostAndOwnedForms.
			//
			if ( null != dockManager )
				dockManager.UpdateHostAndOwnedForms( );

			dragManager.UpdateDragOutline( );
		}

		internal void BeforeIndicatorFormPaint()
		{
			// Hide the drag outline to avoid any possible screen redraw issues due to drag
			// outline not being able to remove itself or not update itself as expected.
			//
			dragManager.UpdateDragOutline( );
		}

		// 4.0 UI DockingIndicators
		internal bool CanIndicatorParticipate(DockingIndicatorFormUntrusted indicator)
		{
			// No drag pane or an invalid drop location disqualifies every indicator, including a
			// null one.
			if ( null == indicator || null == dragManager || null == dragManager.DragPane || !dragManager.IsDropLocationValid )
				return false;

			if ( indicator.IsCenterIndicator )
			{
				bool result = true;
				// GetDockedLocation returns the hovered pane's dock area location for a center
				// indicator when there is one, otherwise it maps the indicator's target, with
				// non-edge targets giving Floating, so the matching Allow setting is checked.
				switch (GetDockedLocation(indicator))
				{
					case DockedLocation.DockedBottom:
						result = (dragManager.DragPane.SettingsResolved.AllowDockBottom == DefaultableBoolean.True);
						break;
					case DockedLocation.DockedLeft:
						result = (dragManager.DragPane.SettingsResolved.AllowDockLeft == DefaultableBoolean.True);
						break;
					case DockedLocation.DockedRight:
						result = (dragManager.DragPane.SettingsResolved.AllowDockRight == DefaultableBoolean.True);
						break;
					case DockedLocation.DockedTop:
						result = (dragManager.DragPane.SettingsResolved.AllowDockTop == DefaultableBoolean.True);
						break;
					case DockedLocation.Floating:
						result = (dragManager.DragPane.SettingsResolved.AllowFloating == DefaultableBoolean.True);
						break;
				}

				if (!result)
					return false;

				// Make sure the tabbed/children indicator is only displayed when the user is over
				// a pane, or the drag pane can be shown as an mdi child.
				//
				if (indicator.DockTarget == DockTarget.TabbedOrMdiChildren)
				{
					// Over no pane the tab target can only mean showing the drag pane as an MDI
					// child; over a pane it means tabbing into it.
					if (this.PaneUnderCursor == null)
						return dragManager.CanDragPaneDisplayAsMdiChild;

					return dragManager.CanDragPaneBeDockedAsTab;
				}

				return true;
			}

			// Edge indicators are checked against the edge they dock to; any other position is
			// allowed.
			switch ( indicator.Position )
			{
				case DockingIndicatorPosition.Bottom:
					return ( dragManager.DragPane.SettingsResolved.AllowDockBottom == DefaultableBoolean.True );

				case DockingIndicatorPosition.Left:
					return ( dragManager.DragPane.SettingsResolved.AllowDockLeft == DefaultableBoolean.True );

				case DockingIndicatorPosition.Right:
					return ( dragManager.DragPane.SettingsResolved.AllowDockRight == DefaultableBoolean.True );

				case DockingIndicatorPosition.Top:
					return ( dragManager.DragPane.SettingsResolved.AllowDockTop == DefaultableBoolean.True );
			}

			return true;
		}

		// 4.0 UI DockingIndicators
		internal void DestroyDockingIndicators()
		{
            DestroyDockingIndicators(DockingIndicators.GlobalAndCentral);
		}

        internal void DestroyDockingIndicators(DockingIndicators indicatorsToDestroy)
        {
            if (indicatorsToDestroy == DockingIndicators.None)
                return;

            this.BeforeIndicatorFormPaint();

            // Walks backwards so RemoveAt does not shift items that have not yet been visited.
            for ( int i = indicators.Count - 1; -1 < i;  --i )  
            {
                DockingIndicatorFormUntrusted indicator = indicators[ i ] as DockingIndicatorFormUntrusted;

                if ( null != indicator )
                {
                    // With Global alone only non-center forms match, with Central alone only the
                    // center form, and GlobalAndCentral matches every form.
                    bool destroyIndicator =
                        indicatorsToDestroy == DockingIndicators.GlobalAndCentral ||
                        ((indicatorsToDestroy & DockingIndicators.Central) != 0 && indicator.IsCenterIndicator) ||
                        ((indicatorsToDestroy & DockingIndicators.Global) != 0 && !indicator.IsCenterIndicator);

                    if (destroyIndicator)
                    {
                        // Closed, disposed and removed, so a later CreateDockingIndicator for this
                        // position builds a new form.
                        indicator.Close( );
                        indicator.Dispose( );

                        indicators.RemoveAt( i );
                    }
                }
            }

            this.AfterIndicatorFormPaint();

            // Cleared so the next ShouldRecreateDockingIndicators sees a change whenever a control
            // is under the cursor.
            prevControlUnderCursor = null;
        }

        // 4.0 UI DockingIndicators
		internal void HideDockingIndicators()
		{
            this.HideDockingIndicators(DockingIndicators.GlobalAndCentral);
		}

        internal void HideDockingIndicators(DockingIndicators indicatorsToHide)
        {
            if (indicatorsToHide == DockingIndicators.None)
                return;

            this.BeforeIndicatorFormPaint();

            // Same matching as DestroyDockingIndicators, but forms stay in the list and can be
            // shown again by ReshowDockingIndicators or reused by CreateDockingIndicator.
            for ( int i = indicators.Count - 1; -1 < i;  --i )  
            {
                DockingIndicatorFormUntrusted indicator = indicators[ i ] as DockingIndicatorFormUntrusted;

                if ( null != indicator )
                {
                    bool hideIndicator =
                        indicatorsToHide == DockingIndicators.GlobalAndCentral ||
                        ((indicatorsToHide & DockingIndicators.Central) != 0 && indicator.IsCenterIndicator) ||
                        ((indicatorsToHide & DockingIndicators.Global) != 0 && !indicator.IsCenterIndicator);

                    if (hideIndicator)
                        indicator.Hide();
                }
            }

            this.AfterIndicatorFormPaint();

            prevControlUnderCursor = null;
        }

		internal bool IsDisplayingIndicators()
		{
			return null != indicators && indicators.Count > 0;
        }

		internal bool IsDisplayingIndicators(DockingIndicators indicatorType)
		{
			// With an empty list only a request for None counts as displayed.
			if (IsDisplayingIndicators() == false)
				return indicatorType == DockingIndicators.None;

			// determine if we are looking for both the 5-way and the center
			bool hasCenter = false;
			bool hasGlobal = false;

			// Only visible forms count, so hidden forms still in the list do not satisfy the
			// check.
			foreach(DockingIndicatorFormUntrusted indicator in this.indicators)
			{
				if (indicator.Visible == false)
					continue;

				if (indicator.IsCenterIndicator)
					hasCenter = true;
				else
					hasGlobal = true;
			}
			
			if (indicatorType == DockingIndicators.GlobalAndCentral)
				return hasCenter && hasGlobal;

			if (indicatorType == DockingIndicators.Global)
				return hasGlobal;

			// Central, and any other value including None, reports whether a visible center form
			// exists.
			return hasCenter;
		}

		internal void ProcessMouseMove()
		{
			foreach ( DockingIndicatorFormUntrusted indicator in this.indicators )
			{
				if ( indicator.Visible )
					indicator.ProcessMouseMove( );
			}
		}

		internal void ReshowDockingIndicators()
		{
			// Sorted by Position first so forms are reshown in a fixed order.
			this.indicators.Sort( this.IndicatorsComparer );

			this.BeforeIndicatorFormPaint();
			
			foreach ( DockingIndicatorFormUntrusted indicator in this.indicators )
			{
				// Hidden forms stay hidden; visible ones are shown again at their stored location.
				if ( indicator.Visible )
					dragManager.ShowForm( indicator.Location, true, indicator );
			}

			this.AfterIndicatorFormPaint();
		}

		internal void ShowDockingIndicators(DockingIndicators indicatorsToShow)
		{
			Control hostControl = dockManager.HostControl;

			if ( null == hostControl )
				return;
			
			Control controlUnderCursor = this.ControlUnderCursor;
			// Global indicators are laid out inside the unpinned tab area bounds, which are in
			// host client coordinates and converted to screen points below.
			Rectangle rect = dockManager.InnerUnpinnedTabAreaBounds;

			// Created even when only Global is requested, because its size sets the space left for
			// the edge indicators.
			DockingIndicatorFormUntrusted centerIndicator = this.CreateDockingIndicator(DockingIndicatorPosition.Center, null);

			DockingIndicatorFormUntrusted indicator;
			Point dummyLoc;

			if (0 != (indicatorsToShow & DockingIndicators.Global))
			{
				indicator = this.CreateDockingIndicator( DockingIndicatorPosition.Left, centerIndicator );

				int MAX_SHIFTING_POINTS = 12;
				int CONFLICTING_DISPLAY_INC = 2;

				int availableSpace = rect.Width - centerIndicator.Width;
			
				int shiftingPoints		= MAX_SHIFTING_POINTS;
				int conflictingDisplay	= CONFLICTING_DISPLAY_INC;

				// Shifts edge indicators inward only when the host control itself is under the
				// cursor; otherwise the inset stays at 12. Each pass tests whether two insets plus
				// two indicator widths fit beside the center form. Example: width 200, center 100
				// leaves 100; an indicator 40 wide fails at 12 (104) and 11 (102) and stops at 10
				// (100). If nothing fits, the post-decrement ends the loop at -1.
				do 
				{
					if ( hostControl != controlUnderCursor )
						break;

					if ( ( shiftingPoints * conflictingDisplay + indicator.Width * conflictingDisplay ) <= availableSpace )
						break;
				} 
				while ( shiftingPoints-- > 0 );



				dummyLoc = hostControl.PointToScreen( rect.Location );
				// Inset from the left edge and vertically centered on the area, then raised by
				// half the indicator height.
				dummyLoc.Offset( shiftingPoints, rect.Height / 2 - 1 );  
				dummyLoc.Offset(0, -indicator.Height / 2);
			
				indicator.Location = dummyLoc;
				this.indicators.Add( indicator );

				// Right indicator 

				indicator = this.CreateDockingIndicator(DockingIndicatorPosition.Right, centerIndicator );

				dummyLoc = hostControl.PointToScreen( rect.Location );
				dummyLoc.Offset( rect.Width - shiftingPoints, rect.Height / 2 - 1 );  
				// Mirrors the left indicator: measured from the right edge and pulled back by its
				// own width.
				dummyLoc.Offset( -indicator.Width, -indicator.Height / 2 );
			
				indicator.Location = dummyLoc;
				this.indicators.Add( indicator );
			
				// Top indicator 
				indicator = this.CreateDockingIndicator( DockingIndicatorPosition.Top, centerIndicator );
				
				// Top and bottom repeat the search using heights, and both use the resulting
				// inset.
				availableSpace = rect.Height - centerIndicator.Height;

				shiftingPoints		= MAX_SHIFTING_POINTS;
				conflictingDisplay	= CONFLICTING_DISPLAY_INC;

				do 
				{
					if ( hostControl != controlUnderCursor )
						break;

					if ( ( shiftingPoints * conflictingDisplay + indicator.Height * conflictingDisplay ) <= availableSpace )
						break;
				} 
				while ( shiftingPoints-- > 0 );


				dummyLoc = hostControl.PointToScreen( rect.Location );
				dummyLoc.Offset( rect.Width / 2 - 1, shiftingPoints );  
				dummyLoc.Offset( -indicator.Width / 2, 0 );
				
				indicator.Location = dummyLoc;
				this.indicators.Add( indicator );

				// Bottom indicator 

				indicator = this.CreateDockingIndicator(DockingIndicatorPosition.Bottom, centerIndicator );

				dummyLoc = hostControl.PointToScreen( rect.Location );
				// Measured up from the bottom edge and raised by the indicator height so it sits
				// inside the area.
				dummyLoc.Offset( rect.Width / 2 - 1, rect.Height - shiftingPoints);  
				dummyLoc.Offset( -indicator.Width / 2, - indicator.Height );
				
				indicator.Location = dummyLoc;
				this.indicators.Add( indicator );
			}

			// Central indicator. We'll display it only if there is a control under the cursor.
			if (0 != (indicatorsToShow & DockingIndicators.Central))
			{
				if ( null != controlUnderCursor )
				{
					// 4.0 UI DockingIndicators
					Rectangle innerRect = hostControl == controlUnderCursor ? dockManager.InnerDockAreaBounds : controlUnderCursor.DisplayRectangle;
					dummyLoc = controlUnderCursor.PointToScreen( innerRect.Location );
					dummyLoc.Offset( innerRect.Width / 2, innerRect.Height / 2 );
					dummyLoc.Offset(-centerIndicator.Width / 2, - centerIndicator.Height / 2);
					
					centerIndicator.Location = dummyLoc;

					indicators.Add( centerIndicator );
				}
			}

			// Forms added here may come after reused ones, so the list is re-sorted before
			// showing.
			indicators.Sort( this.IndicatorsComparer );

			BeforeIndicatorFormPaint(); 
				
			// Show the indicator forms
			foreach( DockingIndicatorFormUntrusted currentIndicator in indicators )
			{
                // Only forms matching the requested flags are shown, even if the list holds others
                // from earlier calls.
                bool shouldDisplayThisIndicator = (((currentIndicator.Position == DockingIndicatorPosition.Center) ? DockingIndicators.Central : DockingIndicators.Global) & indicatorsToShow) != 0;

                if (shouldDisplayThisIndicator)
                    // 4.0 UI DockingIndicators
                    dragManager.ShowForm(currentIndicator.Location, true, currentIndicator);
			}

			AfterIndicatorFormPaint(); 
		}

		internal DockingIndicatorInfo ActiveIndicatorInfo
		{
			get
			{
				// Returns the first visible form, in sorted order, that reports a dock target, or
				// null when none does.
				foreach(DockingIndicatorFormUntrusted indicator in this.indicators)
				{
					if (indicator.Visible == false)
						continue;

					DockTarget dockTarget = indicator.DockTarget;
					if (dockTarget != DockTarget.None)
					{
						return new DockingIndicatorInfo(dockTarget, indicator.Position,
							this.PaneUnderCursor, this.GetDockedLocation(indicator, dockTarget));
					}
				}

				return null;
			}
		}

		internal Control ControlUnderCursor
		{
			get
			{
				// Uses the control owning the hovered pane's element; with no such control, falls
				// back to the host control unless the cursor is over a splitter bar, in which case
				// null is returned.
				Control controlUnderCursor = null;

                DockablePaneBase paneUnderMouse = this.PaneUnderCursor;
                UIElement element = paneUnderMouse == null ? null : paneUnderMouse.Element;

                if (element != null)
                    controlUnderCursor = element.Control;

                if (controlUnderCursor == null && !isCursorOverSplitterBar)
                    controlUnderCursor = dockManager.HostControl;

				// Every read updates the stored control, so a comparison against it must read the
				// field before calling this getter.
				if (this.prevControlUnderCursor != controlUnderCursor)
					this.prevControlUnderCursor = controlUnderCursor;

				return controlUnderCursor;
			}
		}
		
		private DockingIndicatorFormUntrusted CreateDockingIndicator( DockingIndicatorPosition position, 
			DockingIndicatorFormUntrusted centerIndicatorForm )
		{

			if ( null !=  this.indicators )
			{
				// Returns an existing form for this position when one is already in the list, so
				// repeated shows reuse windows.
				foreach (DockingIndicatorFormUntrusted indicator in this.indicators)
				{
					if (indicator.Position == position )
						return indicator;
				}
			} 

			// We need SecurityPermission(SecurityPermissionFlag.UnmanagedCode)
			// in order to create Window
			SecurityPermission perm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );

			// If the permission assert or creating the full form throws, a
			// DockingIndicatorFormUntrusted is created instead.
			try
			{
				if ( Infragistics.Win.Utilities.CanAssert )
					perm.Assert();

				return this.CreateDockingIndicatorUnsafe( position, centerIndicatorForm );
			}
			catch
			{
				return new DockingIndicatorFormUntrusted( this, position, centerIndicatorForm );
			}
			
		}

		// We need SecurityPermission(SecurityPermissionFlag.UnmanagedCode)
		// in order to create Window
		private DockingIndicatorFormUntrusted CreateDockingIndicatorUnsafe( DockingIndicatorPosition position, 
			DockingIndicatorFormUntrusted centerIndicatorForm )
		{
			return new DockingIndicatorForm( this, position, centerIndicatorForm );
		}

		internal Point CurrentMousePosition
		{
			get
			{
				// Lets a caller pin a position for hit testing; storing the sentinel makes the
				// getter read the live cursor position instead.
				if (currentMousePosition == DefaultCurrentMousePosition)
					return Control.MousePosition;
				else
					return currentMousePosition;
			}
			set
			{
				currentMousePosition = value;
			}
		}

        internal DockingIndicators DockingIndicatorsToDisplay
        {
            get
            {
				if (this.dockManager.HostControl == null)
					return DockingIndicators.None;

                Point mousePosition = this.dockManager.HostControl.PointToClient(this.CurrentMousePosition);
				DockablePaneBase paneUnderCursor = this.PaneUnderCursor;

				// Inside the unpinned tab area both sets are shown when over the inner dock area
				// or a pane, otherwise only the edge set; outside it only a docked pane under the
				// cursor brings the center indicator, else nothing.
				if (this.dockManager.InnerUnpinnedTabAreaBounds.Contains(mousePosition))
				{
					if (this.IsCursorOverHostControl || paneUnderCursor != null)
						return DockingIndicators.GlobalAndCentral;

					return DockingIndicators.Global;
				}
				else if (paneUnderCursor != null && paneUnderCursor.DockedState == DockedState.Docked)
				{
					return DockingIndicators.Central;
				}

				return DockingIndicators.None;
            }
        }

		private bool IsCursorOverHostControl
		{
			get
			{
				if (this.dockManager.HostControl == null || 
					!this.dockManager.HostControl.IsHandleCreated ||
					this.dockManager.HostControl.IsDisposed)
					return false;

				Point mousePosition = this.dockManager.HostControl.PointToClient(this.CurrentMousePosition);
     
				// Only the inner dock area counts, not the whole host client area.
				if ( this.dockManager.InnerDockAreaBounds.Contains(mousePosition) )
					return true;
     
				return false;
			}
		}

        internal UltraDockManager DockManager
        {
            get
            {
                return this.dockManager;
            }
        }

		internal DockablePaneBase PaneUnderCursor
		{
			get
			{
				DockablePaneBase result = null;
                
                // determine the inner bounds of the window hovering over
                WindowDockingArea hoveringWindow = null;

                // When a dock area pane is dragged, its own container is passed so the locator can
                // account for the window being dragged.
                if (this.dragManager.DragPane is DockAreaPane)
                    hoveringWindow = ((DockAreaPane)this.dragManager.DragPane).Container;

                // determine what pane is directly under the mouse
                PaneLocator c = new PaneLocator(dockManager);
                c.IncludeControlPanes = true;
                c.IncludeAutoHideControl = false;
                c.IncludeUnpinnedTabAreas = false;
                c.IncludeSplitterBars = false;
                // Splitter bars are excluded from hit results, but the locator still reports
                // whether the cursor was over one.
                c.FindPaneElement(this.CurrentMousePosition, hoveringWindow, this.dragManager.DragPane);

                this.isCursorOverSplitterBar = c.IsCursorOverSplitterBar;

                UIElement element = c.Element;

                // Over a splitter bar no pane is returned, even if an element was found.
                if (element == null || this.isCursorOverSplitterBar)
                    return null;

                // try to get the pane for the hovering element
                result = element.GetContext(typeof(DockablePaneBase), true) as DockablePaneBase;

                // if we are over a tabitem then the pane is hovering over
                // check to see of the pane's parent has a selected tab
                // because if not we may need to map the pane to its parent 
                // if its parent is itself a tabgroup
                if (result != null && result.PaneStyle == ChildPaneStyle.TabGroup && !result.IsSelectedTab && result.Parent != null)
                    result = result.Parent.SelectedTabPane;

                // if we are hovering over a tab then map the pane under the tab to its parent group
                if ((element is Infragistics.Win.UltraWinTabs.TabGroupUIElement || element is Infragistics.Win.UltraWinTabs.TabLineUIElement) ||
                    (result is DockableGroupPane && result != this.dragManager.DragPane))
                {
                    DockableGroupPane groupPane = result as DockableGroupPane;

                    if (groupPane != null && groupPane.SelectedTabPane != null )
                        result = groupPane.SelectedTabPane;
                }

				// If the drag pane is what's returned then we should just return
				// null.
				//
				if (result != null && result == this.dragManager.DragPane )
				{
					// if we are directly over the tab bar then get out to enable mru docking
					if (result.PaneStyle != ChildPaneStyle.TabGroup )
						result = null;
				}

                return result;
			}
		}

        internal bool ShouldRecreateDockingIndicators(DockingIndicators indicators)
        {
            // prevControlUnderCursor is read before ControlUnderCursor updates it, so the first
            // call after a move sees the change and the next does not. If nothing moved and the
            // wanted set is shown, None or GlobalAndCentral need nothing new, while Global or
            // Central recreate only when the other set is also displayed; for example, asking for
            // Global while the center form is visible returns true.
            if (this.prevControlUnderCursor == this.ControlUnderCursor && this.IsDisplayingIndicators(this.DockingIndicatorsToDisplay))
            {
                switch (indicators)
                {
                    case DockingIndicators.None:
                    case DockingIndicators.GlobalAndCentral:
                        return false;
                    default:
                        return this.IsDisplayingIndicators(indicators ^ DockingIndicators.GlobalAndCentral);
                }
            }
            return true;
        }

		private DockedLocation GetDockedLocation(DockingIndicatorFormUntrusted indicator)
		{
			return this.GetDockedLocation(indicator, indicator.DockTarget);
		}

		private DockedLocation GetDockedLocation(DockingIndicatorFormUntrusted indicator, DockTarget dockTarget)
		{
			DockablePaneBase hoverPane = this.PaneUnderCursor;
			// A center indicator over a docked pane takes that pane's dock area location instead
			// of its target.
			if (indicator.IsCenterIndicator && hoverPane != null && hoverPane.DockAreaPane != null)
				return hoverPane.DockAreaPane.DockedLocation;

			switch (dockTarget)
			{
				case DockTarget.Bottom:
					return DockedLocation.DockedBottom;
				case DockTarget.Left:
					return DockedLocation.DockedLeft;
				case DockTarget.Right:
					return DockedLocation.DockedRight;
				case DockTarget.Top:
					return DockedLocation.DockedTop;
			}

			// Targets other than the four edges, such as tabbing or None, map to Floating.
			return DockedLocation.Floating;
		}

		private System.Collections.IComparer IndicatorsComparer
		{
			get
			{
				// Created on first use and kept for later sorts.
				if (this.comparer == null)
					this.comparer = new DockingIndicatorComparer();

				return comparer;
			}
		}


		/// <summary>
		/// Class that contains info about a docking indicator.
		/// </summary>
		internal class DockingIndicatorInfo
		{
			/// <summary>
			/// Immutable snapshot of the active indicator taken when ActiveIndicatorInfo is read;
			/// later cursor moves do not change it.
			/// </summary>
			private DockTarget				dockTarget;
			private DockingIndicatorPosition position;
			private DockablePaneBase		paneUnderCursor;
			private DockedLocation			dockedLocation;

			internal DockingIndicatorInfo(DockTarget dockTarget, DockingIndicatorPosition position,
				DockablePaneBase paneUnderCursor, DockedLocation dockedLocation)
			{
				this.dockTarget = dockTarget;
				this.position = position;
				this.paneUnderCursor = paneUnderCursor;
				this.dockedLocation = dockedLocation;
			}

			internal DockTarget DockTarget
			{
				get { return this.dockTarget; }
			}

			internal DockedLocation DockedLocation
			{
				get { return this.dockedLocation; }
			}

			internal DockingIndicatorPosition Position
			{
				get { return this.position; }
			}

			internal DockablePaneBase PaneUnderCursor
			{
				get { return this.paneUnderCursor; }
			}

			internal bool IsCenterIndicator
			{
				get { return this.position == DockingIndicatorPosition.Center; }
			}
		}

        private class DockingIndicatorComparer : System.Collections.IComparer
		{
			int IComparer.Compare(object x, object y)
			{
				DockingIndicatorFormUntrusted xIndicator = x as DockingIndicatorFormUntrusted;
				DockingIndicatorFormUntrusted yIndicator = y as DockingIndicatorFormUntrusted;
      
				// Same reference, or both null, compares equal; a null sorts before any form.
				if (xIndicator == yIndicator)
					return 0;

				if (xIndicator == null)
					return -1;

				if (yIndicator == null)
					return 1;

				// Orders by the integer value of Position, so the sort order follows the enum's
				// declared values.
				return ((int)xIndicator.Position).CompareTo((int)yIndicator.Position);
			}
		}
	}
}
