/*
 * Finds the dockable pane under a point, filtered so it can serve as a drop target. A caller sets
 * the Include flags, which keep their values across searches, then calls FindPaneElement with the
 * point, a control to skip and a pane to skip. That call clears the previous result and hands the
 * point and a cached callback to the dock manager's ElementFromPoint. The callback rejects
 * elements by control type, pane type, docked state and relation to the skipped pane, and records
 * the element it accepts. Afterwards Pane, Element and IsCursorOverSplitterBar hold the outcome,
 * which is null, null and false when nothing matched.
 */
using System;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;

using System.Drawing;
using System.Windows.Forms;
namespace Infragistics.Win.UltraWinDock
{
    #region PaneLocator Class

    /// <summary>
    /// Helper class that is used to determine what pane if any if at a given point.
    /// </summary>
    internal class PaneLocator
    {
        #region Member Variables

        /// <summary>
        /// Result of the latest search; stays null until the callback accepts an element.
        /// </summary>
        private DockablePaneBase			locatedPane;
        private UIElement					locatedElement;
        /// <summary>
        /// Supplied on each FindPaneElement call and read only by the callback while that search
        /// runs.
        /// </summary>
        private Control						controlToIgnore;
        private DockablePaneBase			paneToIgnore;
        private UltraDockManager		manager;
        private UltraDockManager.FindElementHandler findPaneHandler;
        /// <summary>
        /// Becomes true only when splitter bars are excluded and the callback meets one; reset at
        /// the start of every search.
        /// </summary>
        private bool						isCursorOverSplitterBar;
        /// <summary>
        /// Every inclusion flag defaults to true, so a new locator accepts all kinds of targets
        /// until a caller turns some off.
        /// </summary>
        private bool                        includeFloating = true;
        private bool                        includeAutoHide = true;
        private bool                        includeControlPanes = true;
        private bool                        includeUnpinnedTabAreas = true;
        private bool						includeSplitterBars             = true;
        

        #endregion Member Variables 

        #region Constructor

        /// <summary>
        /// The manager must be non-null, because FindPaneElement calls ElementFromPoint on it.
        /// </summary>
        internal PaneLocator( UltraDockManager manager )
        {
            this.manager = manager;
        }

        #endregion Constructor

        #region Properties

        #region IncludeFloatingPanes	
        
        /// <summary>
        /// When false, FloatingWindowContainer controls and panes whose DockedState is Floating are
        /// both rejected.
        /// </summary>
        internal bool IncludeFloatingPanes
        {
            get
            {
                return this.includeFloating;
            }
            set
            {
                this.includeFloating = value;
            }
        }

        #endregion IncludeFloatingPanes

        #region IncludeAutoHideControl

        /// <summary>
        /// When false, AutoHideControl controls and unpinned panes are rejected.
        /// </summary>
        internal bool IncludeAutoHideControl
        {
            get
            {
                return this.includeAutoHide;
            }
            set
            {
                this.includeAutoHide = value;
            }
        }

        #endregion IncludeAutoHideControl

        #region IncludeControlPanes
        /// <summary>
        /// When false, DockableWindow controls and DockableControlPane panes are rejected.
        /// </summary>
        internal bool IncludeControlPanes
        {
            get
            {
                return this.includeControlPanes;
            }
            set
            {
                this.includeControlPanes = value;
            }
        }

        #endregion IncludeControlPanes

        #region IncludeUnpinnedTabAreas
        internal bool IncludeUnpinnedTabAreas
        {
            get
            {
                return this.includeUnpinnedTabAreas;
            }
            set
            {
                this.includeUnpinnedTabAreas = value;
            }
        }

        #endregion IncludeUnpinnedTabAreas

        #region IncludeSplitterBars
        /// <summary>
        /// When false, a splitter element sets IsCursorOverSplitterBar instead of being matched;
        /// when true it goes through the normal pane checks.
        /// </summary>
        internal bool IncludeSplitterBars
        {
            get
            {
                return this.includeSplitterBars;
            }
            set
            {
                this.includeSplitterBars = value;
            }
        }

        #endregion IncludeSplitterBars

        
        #region IsCursorOverSplitterBar
	
        internal bool IsCursorOverSplitterBar
        {
            get
            {
                return this.isCursorOverSplitterBar;
            }
        }

        #endregion IsCursorOverSplitterBar

        #region Pane
	
        internal DockablePaneBase Pane
        {
            get
            {
                return this.locatedPane;
            }
        }

        #endregion Pane

        #region Element

        internal UIElement Element
        {
            get
            {
                return this.locatedElement;
            }
        }

        #endregion Element
        #endregion Properties

        #region Methods

        #region FindPaneElement

        internal void FindPaneElement( System.Drawing.Point pt, Control controlToIgnore, DockablePaneBase paneToIgnore )
        {
            // Clearing first means a failed search leaves Pane null and the splitter flag false,
            // rather than reporting the previous hit.
            this.locatedPane = null;
            this.locatedElement = null;
            this.isCursorOverSplitterBar = false;
            this.controlToIgnore = controlToIgnore;
            this.paneToIgnore = paneToIgnore;

            this.manager.ElementFromPoint( pt, this.FindPaneHandler );
        }

        #endregion FindPaneElement

        #region FindPaneHandler
        
        private UltraDockManager.FindElementHandler FindPaneHandler
        {
            get
            {
                // Created once and cached, so repeated searches reuse one delegate instance.
                if ( this.findPaneHandler == null )
                    this.findPaneHandler = new UltraDockManager.FindElementHandler( this.FindPaneElement );
            
                return this.findPaneHandler;
            }
        }

        #endregion FindPaneHandler

        #region FindPaneElement

        /// <summary>
        /// Returns true after recording a match or after seeing an excluded splitter bar; it
        /// returns false for every rejected element and leaves the result fields untouched in that
        /// case.
        /// </summary>
        private bool FindPaneElement( Control control, UIElement element, Point pt )
        {
            // Handle splitter bars
            //
            if ( !this.IncludeSplitterBars )
            {
                // This test runs before the ignored-control check, so a splitter on the ignored
                // control still sets the flag.
                PaneSplitterUIElementBase paneSplitter = element as PaneSplitterUIElementBase;

                if (null != paneSplitter)
                {
                    this.isCursorOverSplitterBar = true;
                    return true;
                }
            }

            // Since we are performing a drag operation this control should
            // never be included while looking for a "drop" target, so skip it.
            //
            if ( control == this.controlToIgnore )
                return false;

            if ( !this.includeAutoHide )
            {
                if ( control is AutoHideControl )
                    return false;
            }

            if ( !this.includeFloating )
            {
                if ( control is FloatingWindowContainer )
                    return false;
            }

            if ( !this.includeControlPanes )
            {
                if ( control is DockableWindow )
                    return false;
            }

            if ( !this.IncludeUnpinnedTabAreas )
            {
                if ( control is UnpinnedTabArea )
                    return false;
            }


            // Elements with no DockablePaneBase context cannot be targets.
            DockablePaneBase pane = element.GetContext( typeof( DockablePaneBase ), true ) as DockablePaneBase;
			if ( pane == null )
				return false;
			
            // If the cursor is over the pane to ignore then clear the element.
            //
            if ( pane == this.paneToIgnore )
            {
                // The ignored pane is still accepted when the point is over one of its tab items
                // or tab item buttons.
                if ( element.GetAncestor( typeof( TabItemUIElement ) ) == null &&
                    element.GetAncestor(typeof(TabItemButtonUIElement))==null)
                {
                    return false;
                }
            }

            // It can only be dropped if it is either a floating or
            // docked pane.  So skip any auto hide panes.
            //
            if ( pane.IsUnpinned && !this.includeAutoHide )
                return false;


            // Rejects a dock area that has exactly one visible control pane and contains the
            // ignored pane.
            if (pane is DockAreaPane && 
                pane.DockAreaPane.GetVisibleControlPaneCount() == 1 &&
                pane.DockAreaPane.Contains(this.paneToIgnore, true))
            {
                return false;
            }

            // Rejects panes that the ignored group contains, so a group cannot target panes inside
            // itself.
            DockableGroupPane ignoreGroup = this.paneToIgnore as DockableGroupPane;
            if (null != ignoreGroup)
            {
                if (ignoreGroup.Contains(pane, true))
                    return false;
            }
            

            // This pane-level floating test also catches floating panes reached through controls
            // that passed the earlier control-type test.
            if ( !this.includeFloating )
            {
                if ( pane.DockedState == DockedState.Floating )
                    return false;
            }

            if ( !this.includeControlPanes )
            {
                if ( pane is DockableControlPane )
                    return false;
            }

            // Both fields are set together, so Element is non-null exactly when Pane is.
            this.locatedElement = element;
            this.locatedPane = pane;
            return true;
        }

        #endregion FindPaneElement

        #endregion Methods 
    }

    #endregion PaneLocator Class
}
