using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;   
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using System.Drawing;
using System.ComponentModel.Design.Serialization;
using Infragistics.Win.UltraWinDock.Design;
using System;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.UltraWinDock;
using WF = System.Windows.Forms;
using Infragistics.Win.Layout;



namespace Infragistics.Win.UltraWinDock
{
    public partial class UltraDockManager : UltraComponentControlManagerBase
    {
        #region GetPaneButtonImage

        /// <summary>
        /// Images are loaded from manifest resources once per PaneButtonImage value and cached;
        /// vertical caption styles reuse one expand icon rotated per direction.
        /// </summary>
        internal Image GetPaneButtonImage( PaneButton button, DockablePaneBase pane )
        {
            PaneButtonImage ndx;
            string key;

            switch ( button )
            {
                case PaneButton.Maximize:
                    // When maximized with a vertical caption style the arrow points right or down;
                    // otherwise left or up, so the button shows which way the pane will change.
                    if ( pane.MaximizedResolved )
                    {
                        if (this.IsVCStyleCaption)
                        {
                            key = "ExpandButtonVC.ico";

                            if (pane.HasVerticalCaption)
                                ndx = PaneButtonImage.VCExpandRight;
                            else
                                ndx = PaneButtonImage.VCExpandDown;
                        }
						else
						{
							ndx = PaneButtonImage.Restore;
							key = "RestoreButton.ico";
						}
                    }
                    else
                    {
                        if (this.IsVCStyleCaption)
                        {
                            key = "ExpandButtonVC.ico";

                            if (pane.HasVerticalCaption)
                                ndx = PaneButtonImage.VCExpandLeft;
                            else
                                ndx = PaneButtonImage.VCExpandUp;
                        }
                        else
                        {
                            ndx = PaneButtonImage.Maximize;
                            key = "MaximizeButton.ico";
                        }
                    }
                    break;

                case PaneButton.Minimize:
                    if (this.IsVCStyleCaption)
                    {
                        key = "ExpandButtonVC.ico";

                        if (pane.HasVerticalCaption)
                            ndx = PaneButtonImage.VCExpandLeft;
                        else
                            ndx = PaneButtonImage.VCExpandUp;
                    }
                    else if (pane.Minimized)
                    {
                        ndx = PaneButtonImage.Restore;
                        key = "RestoreButton.ico";
                    }
					else
					{
						ndx = PaneButtonImage.Minimize;
						key = "MinimizeButton.ico";

					}
                    break;

                case PaneButton.Pin:
                    if (pane.IsUnpinned)
                    {
                        ndx = PaneButtonImage.Unpin;
                        key = "UnpinButton.ico";
                    }
                    else
                    {
                        ndx = PaneButtonImage.Pin;
                        key = "PinButton.ico";
                    }
                    break;

                default:
                    // Close and any button not listed above fall through to the close image.
                    if (this.IsVCStyleCaption)
                    {
                        ndx = PaneButtonImage.VCClose;
                        key = "CloseButtonVC.ico";
                    }
                    else
                    {
						ndx = PaneButtonImage.Close;

						// The themed close icon is used only when the OS and application theming
						// are all active.
						if (UltraDockManager.isXP
							&& XPThemes.ThemesSupported 
                            && XPThemes.AppControlsThemeThemed
							&& XPThemes.IsThemeActive
							)
						{
							key = "CloseButtonXP.ico";
						}
						else
						{
							key = "CloseButton.ico";
						}
                    }
                    break;
                case PaneButton.Menu:
                    ndx = PaneButtonImage.Menu;
                    key = "MenuButton.ico";
                    break;                
            }


            int index = (int)ndx;

            // The cache arrays are sized by the number of enum values, so the cast index of each
            // image fits.
            if ( this.paneButtonImages == null )
            {
                int count = Enum.GetValues( typeof( PaneButtonImage ) ).Length;

                this.paneButtonImages = new Image[ count ];
                this.paneButtonImageStreams = new System.IO.Stream[count];
            }

            if ( this.paneButtonImages[ index ] == null )
            {
                System.IO.Stream stream = typeof( UltraDockManager ).Module.Assembly.GetManifestResourceStream( typeof( UltraDockManager ), key );
                // The stream is kept alongside the image because an Image built from a stream
                // needs it open for its lifetime.
                this.paneButtonImageStreams[index] = stream;
                this.paneButtonImages[index] = System.Drawing.Image.FromStream(stream);

                // Rotation is done once when the image is first cached, so the cached image is
                // already in its final direction.
                switch (ndx)
                {
                    case PaneButtonImage.VCExpandUp:
                        // no rotation necessary
                        break;
                    case PaneButtonImage.VCExpandDown:
                        this.paneButtonImages[index].RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipX);
                        break;
                    case PaneButtonImage.VCExpandLeft:
                        this.paneButtonImages[index].RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipX);
                        break;
                    case PaneButtonImage.VCExpandRight:
                        this.paneButtonImages[index].RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone);
                        break;
                }
            }

            return this.paneButtonImages[ index ];
        }

        #endregion GetPaneButtonImage

        #region GetPaneButtonRole

        /// <summary>
        /// Mirrors the image choice but ignores the caption style: the role depends only on the
        /// button and the pane state.
        /// </summary>
        internal UIRole GetPaneButtonRole( PaneButton button, DockablePaneBase pane )
        {
            StyleUtils.Role role;

            switch ( button )
            {
                case PaneButton.Maximize:
                    if ( pane.MaximizedResolved )
                        role = StyleUtils.Role.PaneCaptionButtonRestore;
                    else
                        role = StyleUtils.Role.PaneCaptionButtonMax;
                    break;

                case PaneButton.Minimize:
                    if ( pane.Minimized )
                        role = StyleUtils.Role.PaneCaptionButtonRestore;
                    else
                        role = StyleUtils.Role.PaneCaptionButtonMin;
                    break;

                case PaneButton.Pin:
                    if ( pane.IsUnpinned )
                        role = StyleUtils.Role.PaneCaptionButtonUnpin;
                    else
                        role = StyleUtils.Role.PaneCaptionButtonPin;
                    break;

                default:
                    role = StyleUtils.Role.PaneCaptionButtonClose;
                    break;

                case PaneButton.Menu:
                    role = StyleUtils.Role.PaneCaptionButtonMenu;
                    break;
            }

            return StyleUtils.GetRole( this, role );
        }

        #endregion GetPaneButtonRole

        #region RepositionPane

        /// <summary>
        /// Repositions an existing pane in the manager
        /// </summary>
        /// <param name="paneToReposition">The pane that will be repositioned</param>
        /// <param name="newParent">The new group of dockable panes in which the pane will be placed</param>
        /// <param name="index">The index within the new parent that the pane will be placed</param>
        /// <param name="flatten">If true removes any intermediate groups within the hierarchy of the moved pane</param>
        /// <param name="removeUnused">If true, unused dock areas will be removed</param>
        internal void RepositionPane(DockablePaneBase paneToReposition, DockableGroupPane newParent, int index, bool flatten, bool removeUnused)
        {
            RepositionPane(paneToReposition, newParent, index, flatten, removeUnused, false);
        }

        /// <summary>
        /// The same as the RepositionPane(DockablePaneBase paneToReposition, DockableGroupPane newParent, int index, bool flatten, bool removeUnused) method,
        /// but this function also allows hidden panes to moved.
        /// </summary>
        /// <param name="paneToReposition">The pane that will be repositioned</param>
        /// <param name="newParent">The new group of dockable panes in which the pane will be placed</param>
        /// <param name="index">The index within the new parent that the pane will be placed</param>
        /// <param name="flatten">If true removes any intermediate groups within the hierarchy of the moved pane</param>
        /// <param name="removeUnused">If true, unused dock areas will be removed</param>
        /// <param name="includeHiddenPanes">If true, hidden MdiChildren and closed panes will be moved into the new group</param>
        /// <returns>The group that now holds the moved panes.</returns>
        internal DockableGroupPane RepositionPane(DockablePaneBase paneToReposition, DockableGroupPane newParent, int index, bool flatten, bool removeUnused, bool includeHiddenPanes)
        {
            //If the pane to reposition is a DockAreaPane, then we need
            //to move each of its child panes individually because it can only exist 
            //as a root object and the expectations of this method are that
            //the root object will NOT get moved with the rest of its sub-panes
            if (paneToReposition is DockAreaPane && !flatten)
            {
                // A dock area can only be a root, so a new group copying its settings takes its
                // place and receives its children.
                DockableGroupPane groupPane = new DockableGroupPane();
                groupPane.InitializeFrom(paneToReposition, PropertyCategories.All);

                DockAreaPane areaPane = (DockAreaPane)paneToReposition;

                //Add the new group to the newParent collection
                newParent.Panes.Insert(groupPane, index);

                // now move each one of the dock area's children into the new group pane
                for (int i = areaPane.Panes.Count - 1; i >= 0; i--)
                {
                    DockablePaneBase pane = areaPane.Panes[i];
                    this.MovePanes(pane, groupPane, 0, flatten, includeHiddenPanes);
                }

                newParent = groupPane;
            }
            else
            {
                // move all of the panes in the hierarchy to the new target
                newParent = this.MovePanes(paneToReposition, newParent, index, flatten, includeHiddenPanes);
            }

            // Cleanup is optional so callers doing several moves can remove empty dock areas once
            // at the end.
            if (removeUnused)
            {
                this.RemoveUnreferencedDockAreas();
            }

            return newParent;
        }

        #endregion RepositionPane

        #region MovePanes

        /// <summary>
        /// Moves all the panes including child panes to a new location
        /// </summary>
        /// <param name="pane">The pane that will be moved</param>
        /// <param name="newParent">The new parent to move the panes to</param>
        /// <param name="index">The new index of the pane</param>
        /// <param name="flatten">True if intermediate groups should be removed</param>
        /// <returns>A reference to the group that was successfully moved.</returns>
        internal DockableGroupPane MovePanes(DockablePaneBase pane, DockableGroupPane newParent, int index, bool flatten)
        {
            return MovePanes(pane, newParent, index, flatten, false);
        }

        private DockableGroupPane MovePanes(DockablePaneBase pane, DockableGroupPane newParent, int index, bool flatten, bool includeHiddenPanes)
        { 
            DockableGroupPane groupMoved = newParent;

            //The includeHiddenPanes flag indicates that we want to include panes
            //that are hidden - For example, if a pane is Closed
            if (includeHiddenPanes == false)
            {
                //First check to see if the pane is closed or unpinned. If so do nothing
                if (pane.Closed || pane.IsUnpinned)
                    return null;
            }

            if ( includeHiddenPanes == false && pane is DockableControlPane && ((DockableControlPane)pane).IsMdiChild )
                return null;

            Size size = pane.DisplaySize;
            // Remembers whether the pane was floating so that, if it ends up docked, its previous
            // floating parent is kept as the place to float back to.
            bool pfIsMaintain = pane.DockAreaPane != null && pane.DockedState == DockedState.Floating;
            DockableGroupPane tmpParentFloating = pane.ParentFloating;

            //remove the pane from its current parent
            if (pane.Parent != null && pane is DockableControlPane)
            {
                // Flagged while removed so the removal is seen as a move, not as the pane leaving
                // the manager.
                pane.IsBeingRepositioned = true;

                // An index of -1 means keep the pane's current position within its old parent, or
                // 0 if it had none.
                if (index == -1)
                    index = pane.Parent.Panes.IndexOf(pane);

                pane.Parent.Panes.Remove(pane);

                pane.IsBeingRepositioned = false;
            }

            if (index == -1)
                index = 0;

            if (pane is DockableControlPane)
            {
                newParent.Panes.Insert(pane, index);

                if (pfIsMaintain && pane.DockAreaPane != null && pane.DockAreaPane.DockedState == DockedState.Docked)
                {
                    pane.Parent.SetParentFloating(tmpParentFloating);
                    tmpParentFloating.Size = size;
                }
            }
            else if (pane is DockableGroupPane && ((DockableGroupPane)pane).HasChildControlPane(true))
            {
                DockableGroupPane oldPane;
                DockableGroupPane newPane;

                // Flattening moves the children straight into the target; otherwise a generated
                // clone of the group is inserted and receives them.
                if (flatten)
                {
                    oldPane = (DockableGroupPane)pane;
                    newPane = newParent;
                }
                else
                {
                    oldPane = (DockableGroupPane)pane;
                    newPane = ((ICloneable)pane).Clone() as DockableGroupPane;
                    newPane.AutomaticallyGenerated = true;
                    newParent.Panes.Insert(newPane, index);

                    // if we are not flattening then we need to move any of the child panes
                    // whose floating or docked parent is this group to the clone
                    //
                    foreach (DockableControlPane childPane in this.ControlPanes)
                    {
                        if (childPane.ParentFloating == oldPane)
                            childPane.SetParentFloating(newPane);

                        if (childPane.ParentDocked == oldPane)
                            childPane.SetParentDocked(newPane);
                    }
                }

                //Now loop through the pane collection and move the panes
                for (int i = oldPane.Panes.Count - 1; i >= 0; i--)
                {
                    DockablePaneBase paneMoving = oldPane.Panes[i];

                    this.MovePanes(paneMoving, newPane, 0, flatten, includeHiddenPanes );
                }

                groupMoved = newPane;
            }

            return groupMoved;
        }

        #endregion MovePanes

        #region TogglePanes

        /// <summary>
        /// Moves control panes back to their stored floating or docked parent, recursing into
        /// groups. Closed or unpinned panes are left alone.
        /// </summary>
        private void TogglePanes(DockablePaneBase pane, bool floatPane)
        {
            if (pane.Closed || pane.IsUnpinned)
                return;

            // Only resumes layout if this call suspended it, so nested calls do not resume the
            // outer suspension early.
            bool alreadySuspended = this.IsLayoutSuspended;

            if (!alreadySuspended)
                this.SuspendLayout();

            this.SuspendIsInViewEvents();

            try
            {
                //First process groups
                DockableGroupPane dockableGrpPane = pane as DockableGroupPane;

                if (dockableGrpPane != null)
                {
                    // Groups are only walked when they hold a pane with a parent for the target
                    // state.
                    if ((floatPane && dockableGrpPane.HasControlPaneWithDockedParent) ||
                        (!floatPane && dockableGrpPane.HasControlPaneWithFloatingParent))
                    {
                        int i = 0;

                        // loop through the sub-panes of the group
                        // NOTE: We must run the for-loop in reverse since it
                        // is possible that subpanes may get removed temporarily 
                        // and then readded
                        for (int j = dockableGrpPane.Panes.Count - 1; j >= 0; j--)
                        {
                            // The index i, not j, selects the child: j only counts iterations.
                            // Children still in slot i afterwards are skipped by advancing i,
                            // while control panes toggled away leave this group, so the
                            // next child shifts down into slot i.
                            DockablePaneBase childPane = dockableGrpPane.Panes[i];

                            this.TogglePanes(childPane, floatPane);

                            if (i < dockableGrpPane.Panes.Count && dockableGrpPane.Panes[i] == childPane)
                                i++;
                        }
                    }
                }

                if (pane is DockableControlPane)
                {
                    if (floatPane && pane.ParentFloating != null)
                        this.MovePanes(pane, pane.ParentFloating, pane.ParentFloatingIndex, false);
                    else if (!floatPane && pane.ParentDocked != null)
                    {
                        Size size = pane.DisplaySize;

                        this.MovePanes(pane, pane.ParentDocked, pane.ParentDockedIndex, false);

                        // set size
                        pane.Parent.FloatingSize = size;

                    }
                }

                if (!alreadySuspended)
                    this.ResumeLayout();

            }
            finally
            {
                this.ResumeIsInViewEvents(true );
            }
        }

        #endregion TogglePanes

        #region DoesPaneHaveFloatingParent

        /// <summary>
        /// A pane is never counted as sharing a floating parent with itself.
        /// </summary>
        private bool DoesPaneHaveFloatingParent(DockablePaneBase paneToCheck, object pane)
        {
            if (paneToCheck == (DockablePaneBase)pane)
                return false;

            return paneToCheck.ParentFloating == ((DockablePaneBase)pane).ParentFloating;
        }

        #endregion DoesPaneHaveFloatingParent

        #region FloatPane

        /// <summary>
        /// Floats a pane; with toggleState it returns to its stored floating parent, otherwise a
        /// new floating dock area at bounds is made.
        /// </summary>
        internal void FloatPane(DockablePaneBase pane, bool toggleState, Rectangle bounds)
        {
            if (pane.Closed || pane.IsUnpinned)
                return;

            // MDI child panes stop being MDI children before they float.
            if (pane is DockableControlPane && ((DockableControlPane)pane).IsMdiChild)
                ((DockableControlPane)pane).IsMdiChild = false;


            DockableGroupPane dockableGrpPane = pane as DockableGroupPane;

            // Current indexes are stored before moving so the pane can later return to the same
            // positions.
            pane.StoreCurrentIndexes();

            // Floating a group with no control pane below it is not supported.
            if (dockableGrpPane != null && !dockableGrpPane.HasChildControlPane(true))
                throw new NotSupportedException(SR.GetString("LE_V2_Exception_47"));

            if (toggleState && dockableGrpPane != null && !dockableGrpPane.HasControlPaneWithFloatingParent)
                toggleState = false;

            // A control pane without a stored floating parent has nothing to toggle back to, so
            // a new floating area is made.
            if (pane is DockableControlPane && pane.ParentFloating == null)
                toggleState = false;


            this.SuspendIsInViewEvents();

            try
            {

                if (toggleState)
                {
                    // If the pane is a dock area with a floating parent, move each of
                    // its sub-panes into that single target host; sub-panes that already
                    // belong to the same top level host are toggled in their stored order.
                    //
                    DockAreaPane da = pane as DockAreaPane;

                    if (da != null && da.ParentFloating != null)
                    {
                        DockableGroupPane targetHost = da.ParentFloating;
                        List<DockablePaneBase> panesToSwitch = new List<DockablePaneBase>();

                        for (int i = da.Panes.Count - 1; i >= 0; i--)
                        {
                            DockablePaneBase subPane = da.Panes[i];
                            DockableGroupPane subPaneHost = subPane.ParentFloating;

                            if (subPaneHost != null && subPaneHost.TopLevelParent == targetHost.TopLevelParent)
                                panesToSwitch.Add(subPane);
                            else
                                MovePanes(subPane, targetHost, 0, false);

                        }


                        // Sorting by stored floating index returns the sub-panes in their old
                        // order; the subtraction cannot overflow for collection indexes.
                        panesToSwitch.Sort(new Comparison<DockablePaneBase>(
                            delegate(DockablePaneBase a, DockablePaneBase b)
                            {
                                return a.ParentFloatingIndex - b.ParentFloatingIndex;
                            }));


                        for (int i = 0; i < panesToSwitch.Count; i++)
                        {
                            this.TogglePanes(panesToSwitch[i], true);
                        }
                    }
                    else
                    {
                        this.TogglePanes(pane, true);
                    }
                }

                // A new floating area is still needed when some panes of the group have no stored
                // floating parent.
                if (!toggleState || (dockableGrpPane != null && dockableGrpPane.HasControlPaneWithoutFloatingParent))
                {
                    DockAreaPane floatArea;

                    if (dockableGrpPane != null)
                    {
                        floatArea = new DockAreaPane(DockedLocation.Floating, this);
                        floatArea.InitializeFrom(pane, PropertyCategories.All);
                        floatArea.AutomaticallyGenerated = true;

                        for (int i = dockableGrpPane.Panes.Count - 1; i >= 0; i--)
                        {
                            DockablePaneBase paneMoving = dockableGrpPane.Panes[i];
                            this.MovePanes(paneMoving, (DockableGroupPane)floatArea, 0, false);
                        }
                    }
                    else
                    {
                        floatArea = new DockAreaPane(DockedLocation.Floating, this);
                        floatArea.AutomaticallyGenerated = true;

                        if (pane.Parent != null)
                            floatArea.InitializeFrom(pane.Parent, PropertyCategories.All);

                        this.MovePanes(pane, (DockableGroupPane)floatArea, 0, false);
                    }

                    floatArea.FloatingLocation = bounds.Location;
                    floatArea.Size = bounds.Size;

                    this.DockAreas.Add(floatArea);
                }
                else
                {
                    pane.Size = bounds.Size;
                }

                // Removes the groups and dock areas left empty by the moves.
                this.RemoveUnreferencedDockAreas();

            }
            finally
            {
                this.ResumeIsInViewEvents(true );
            }
        }

        #endregion FloatPane

        #region DockPane

        /// <summary>
        /// Docks a pane in a new dock area on the given side, inserted at index among the dock
        /// areas; for a single pane the same index is also its position in the new area.
        /// </summary>
        internal DockAreaPane DockPane(DockablePaneBase pane, DockedSide side, int index, Size size)
        {
            DockAreaPane dockArea = null;
            DockableGroupPane dockableGrpPane = pane as DockableGroupPane;
            DockedLocation location = DockAreaPane.DockedSideToDockedLocation(side);

            pane.StoreCurrentIndexes();

            this.SuspendIsInViewEvents();

            try
            {
                if (dockableGrpPane != null)
                {
                    dockArea = new DockAreaPane(location, this);
                    dockArea.InitializeFrom(pane, PropertyCategories.All);
                    dockArea.AutomaticallyGenerated = true;
                    dockArea.Size = size;

                    for (int i = dockableGrpPane.Panes.Count - 1; i >= 0; i--)
                    {
                        DockablePaneBase paneMoving = dockableGrpPane.Panes[i];
                        MovePanes(paneMoving, (DockableGroupPane)dockArea, 0, false);
                    }

                }
                else
                {
                    dockArea = new DockAreaPane(location, this);
                    dockArea.AutomaticallyGenerated = true;

                    if (pane.Parent != null)
                        dockArea.InitializeFrom(pane.Parent, PropertyCategories.All);

                    dockArea.Size = size;
                    MovePanes(pane, (DockableGroupPane)dockArea, index, false);
                }



                this.DockAreas.Insert(dockArea, index);
                this.RemoveUnreferencedDockAreas();

                // force generation of main element
                UIElement mainElement = dockArea.Container.ControlElement;

                return dockArea;
            }
            finally
            {
                this.ResumeIsInViewEvents(true );
            }

        }

        #endregion DockPane

        #region DockPane Overloaded

        /// <summary>
        /// With toggleState, panes go back to their stored docked parents; any left without one get
        /// a new dock area on the given side.
        /// </summary>
        internal DockAreaPane DockPane(DockablePaneBase pane, bool toggleState, DockedSide side, Size size)
        {
            if (pane.Closed || pane.IsUnpinned)
                return null;

            pane.StoreCurrentIndexes();

            DockableGroupPane dockableGrpPane = pane as DockableGroupPane;

            if (dockableGrpPane != null && !dockableGrpPane.HasChildControlPane(true))
                throw new NotSupportedException(SR.GetString("LE_V2_Exception_47"));

            if (toggleState && dockableGrpPane != null && !dockableGrpPane.HasControlPaneWithDockedParent)
                toggleState = false;

            // A control pane with no stored docked parent cannot toggle, so it gets a new dock
            // area.
            if (pane is DockableControlPane && pane.ParentDocked == null)
                toggleState = false;

            DockAreaPane dockArea = null;


            this.SuspendIsInViewEvents();

            try
            {
                if (toggleState)
                    this.TogglePanes(pane, false);

                if (!toggleState || (dockableGrpPane != null && dockableGrpPane.HasControlPaneWithoutDockedParent))
                {
                    DockedLocation location = DockAreaPane.DockedSideToDockedLocation(side);

                    if (dockableGrpPane != null)
                    {
                        dockArea = new DockAreaPane(location, this);
                        dockArea.InitializeFrom(pane, PropertyCategories.All);
                        dockArea.AutomaticallyGenerated = true;

                        for (int i = dockableGrpPane.Panes.Count - 1; i >= 0; i--)
                        {
                            DockablePaneBase paneMoving = dockableGrpPane.Panes[i];
                            // Each child is inserted at the front, so moving backwards keeps the order.
                            MovePanes(paneMoving, (DockableGroupPane)dockArea, 0, false);
                        }
                    }
                    else
                    {
                        dockArea = new DockAreaPane(location, this);
                        dockArea.AutomaticallyGenerated = true;

                        if (pane.Parent != null)
                            dockArea.InitializeFrom(pane.Parent, PropertyCategories.All);


                        MovePanes(pane, (DockableGroupPane)dockArea, 0, false);
                    }

                    dockArea.Size = size;

                    DockAreas.Add(dockArea);

                    // Called after the area is added so the container shows the moved panes'
                    // controls.
                    this.VerifyPaneControlElements(dockArea.Container, true);
                }

                this.RemoveUnreferencedDockAreas();

            }
            finally
            {
                this.ResumeIsInViewEvents(true );
            }

            return dockArea;
        }

        #endregion DockPane Overloaded

        #region RemoveUnreferencedGroupPanes
        private bool RemoveUnreferencedGroupPanes()
        {
            // No cleanup while unhooking, loading from a stream, with layout suspended, or when
            // disposing at design time; returns false so the caller's loop stops.
            if (this.IsUnhooking ||
                this.IsLayoutSuspended ||
                (this.IsDesignMode && this.IsDisposing) ||
                this.isLoadingFromStream)
            {
                return false;
            }

            this.IncrementPanesCollectionVersion();
            this.UpdatePanesCollection();

            // Only resumes layout at the end if this call is the one that suspended it.
            bool applied = this.SuspendLayout();

            bool removedGroup = false;
            // Works on a snapshot of the panes collection, because groups are removed from their
            // parents while the loop runs.
            System.Collections.DictionaryEntry[] entries = new System.Collections.DictionaryEntry[this.panesCollection.Count];
            this.panesCollection.CopyTo(entries, 0);

            foreach (System.Collections.DictionaryEntry entry in entries)
            {
                DockableGroupPane pane = entry.Value as DockableGroupPane;
                if (pane != null && !pane.Disposed)
                {
                    bool isRoot = pane is DockAreaPane;
                    DockableGroupPane parent = pane.Parent;
                    if (parent != null || isRoot)
                    {
                        int controlCount = 0;
                        foreach (DockableControlPane control in this.ControlPanes)
                        {
                            if (pane == control.ParentDocked || pane == control.ParentFloating)
                            {
                                controlCount++;
                            }
                        }

                        
                        // A group is a candidate only if fewer than two control panes reference
                        // it, or, for a non-root group, it has the same child pane style as its
                        // parent.
                        if (controlCount < 2 || 
                            !isRoot && pane.ChildPaneStyle == pane.Parent.ChildPaneStyle)
                        {
                            if (!isRoot)
                            {
                                if (pane.Panes.Count == 1 && controlCount == 1 && pane.Panes[0] is DockableControlPane)
                                {
                                    // A group with a key is kept even when it holds a single
                                    // control pane.
                                    if (string.IsNullOrEmpty(pane.Key))
                                    {

                                        // promote the single pane to the parent. We must do
                                        // this because we cannot access the parents children
                                        // while we are enumerating them in the PanesCollection enumerator
                                        // and this routine gets called from the Remove
                                        // methods of the Panes collections
                                        int index = pane.Parent.Panes.IndexOf(pane);
                                        // Moves with hidden panes included so closed, unpinned or
                                        // MDI child panes are promoted too instead of being
                                        // skipped.
                                        this.MovePanes(pane.Panes[0], parent, index, false, true);
                                        pane.Parent.Panes.Remove(pane);

                                        this.FixUnpinnedAreasForRemovedGroup(pane);

                                        removedGroup = true;
                                    }
                                }
                                else if (pane.Panes.Count == 0 && controlCount == 1)
                                {
                                    DockedState state = pane.DockedState;

                                    // loop over the controls panes and make sure that the group
                                    // isnt being refered to by a moment in time pane
                                    //
                                    foreach (DockableControlPane tmpControlPane in this.ControlPanes)
                                    {
                                        // Only control panes currently in the other docked state
                                        // still point at this group as a stored parent, so they
                                        // are redirected to the parent before the group goes.
                                        if (tmpControlPane.DockAreaPane != null && state != tmpControlPane.DockedState)
                                        {
                                            if (state == DockedState.Docked)
                                            {
                                                if (tmpControlPane.ParentDocked == pane)
                                                    tmpControlPane.SetParentDocked(parent);
                                            }
                                            else if (tmpControlPane.ParentFloating == pane)
                                                tmpControlPane.SetParentFloating(parent);
                                        }
                                    }

                                    pane.Parent.Panes.Remove(pane);
                                    this.FixUnpinnedAreasForRemovedGroup(pane);

                                    removedGroup = true;
                                }
                                else if (pane.Panes.Count == 0 && controlCount == 0)
                                {
                                    pane.Parent.Panes.Remove(pane);
                                    this.FixUnpinnedAreasForRemovedGroup(pane);

                                    removedGroup = true;
                                }
                                else if (pane.ChildPaneStyle == pane.Parent.ChildPaneStyle &&
                                    !pane.Settings.ShouldSerialize() &&
                                    pane.ChildPaneStyle != ChildPaneStyle.TabGroup &&
                                    pane.ChildPaneStyle != ChildPaneStyle.SlidingGroup)
                                {
                                    // the group pane is redundant so lets promote its children
                                    // and delete it
                                    //
                                    int index = parent.Panes.IndexOf(pane);

                                    // Pane layout is suspended so the parent does not lay out
                                    // after each promoted child.
                                    parent.SuspendPaneLayout();

                                    // move the child panes into the parent
                                    for (int i = pane.Panes.Count - 1; i >= 0; i--)
                                    {
                                        DockablePaneBase paneMoving = pane.Panes[i];

                                        paneMoving.IsPromotingToParentGroup = true;

                                        // Each child is inserted at the group's own index; moving
                                        // from the last child backwards keeps the children in
                                        // their original order.
                                        this.MovePanes(paneMoving, parent, index, false, true);

                                        paneMoving.IsPromotingToParentGroup = false;
                                    }

                                    parent.ResumePaneLayout();

                                    // now loop through the panes collection and make
                                    // sure the there is no pane the has a parent floating
                                    // or parent docked set to the group that we just removed - that
                                    // would be a moment-in-time pane. In that case we want to reset the
                                    // parent docked property pointing to the group's parent so that
                                    // the expand button refers to a real dock area
                                    //
                                    bool paneIsDocked = pane.DockedState == DockedState.Docked;

                                    foreach (DockableControlPane tmpControlPane in this.ControlPanes)
                                    {
                                        if (tmpControlPane.DockAreaPane != null)
                                        {
                                            bool dockedState = tmpControlPane.DockedState == DockedState.Docked;

                                            // Uses non-short-circuit &, which gives the same
                                            // result here since both operands are plain bools.
                                            if (!paneIsDocked & dockedState == true && tmpControlPane.ParentFloating == pane)
                                                tmpControlPane.SetParentFloating(parent);
                                            else if (paneIsDocked && dockedState == false && tmpControlPane.ParentDocked == pane)
                                                tmpControlPane.SetParentDocked(parent);
                                        }
                                    }

                                    parent.Panes.Remove(pane);

                                    this.FixUnpinnedAreasForRemovedGroup(pane);

                                    removedGroup = true;
                                }
                            }
                            else if (isRoot && controlCount == 0 &&
                                pane.Panes.Count == 1 &&
                                pane.Panes[0] is DockableGroupPane)
                            {
                                // if there are no control panes beneath the root's child
                                // group then remove the child group  and just use the dock area
                                // this also allows us to not have to unhook the docked areas
                                // when fanning operations are done on the top level group
                                // but no controls have been added yet
                                //
                                DockableGroupPane subRootGroup = pane.Panes[0] as DockableGroupPane;
                                Size size = pane.Size;

                                // copy the properties of the sub-pane into the root pane and
                                // then promote its children
                                pane.InitializeFrom(subRootGroup, PropertyCategories.All);
                                // Layout is suspended after copying properties, and the size saved
                                // earlier is put back because InitializeFrom would overwrite the
                                // root's size.
                                pane.SuspendPaneLayout();
                                pane.Size = size;

                                // move the child panes into the parent
                                for (int i = subRootGroup.Panes.Count - 1; i >= 0; i--)
                                {
                                    DockablePaneBase paneMoving = subRootGroup.Panes[i];

                                    paneMoving.IsPromotingToParentGroup = true;
                                    this.MovePanes(paneMoving, pane, 0, false, true);
                                    paneMoving.IsPromotingToParentGroup = false;
                                }

                                // we must reset the floatingParent property, but it has to occur
                                // after the child panes move so that the child control panes
                                // floating parents dont get reset automatically
                                if (subRootGroup.ParentFloating != null)
                                    pane.SetParentFloating((DockableGroupPane)subRootGroup.ParentFloating);


                                pane.ResumePaneLayout();

                                bool paneIsDocked = pane.DockedState == DockedState.Docked;

                                // now loop through the panes collection and make
                                // sure the there is no pane the has a parent floating
                                // or parent docked set to the subRootGroup that we just removed - that
                                // would be a moment-in-time pane. In that case we want to reset the
                                // parent docked property pointing to the  pane so that
                                // the expand/contract buttons work correctly
                                foreach (DockableControlPane tmpControlPane in this.ControlPanes)
                                {
                                    if (tmpControlPane.DockAreaPane != null)
                                    {
                                        bool dockedState = tmpControlPane.DockedState == DockedState.Docked;

                                        if (!paneIsDocked & dockedState == true && tmpControlPane.ParentFloating == subRootGroup)
                                            tmpControlPane.SetParentFloating(pane);
                                        else if (paneIsDocked && dockedState == false && tmpControlPane.ParentDocked == subRootGroup)
                                            tmpControlPane.SetParentDocked(pane);
                                    }
                                }

                                // The emptied sub-group is removed last, after all references to
                                // it were redirected to the root.
                                pane.Panes.Remove(subRootGroup);
                                this.FixUnpinnedAreasForRemovedGroup(subRootGroup);

                                removedGroup = true;
                            }
                        }
                    }
                }
            }

            // applied is true when layout was already suspended, so only a fresh suspension is
            // resumed here.
            if (!applied)
                this.ResumeLayout();

            return removedGroup;
        }
		#endregion RemoveUnreferencedGroupPanes

		#region IsRemovingUnreferencedDockAreas

        internal bool IsRemovingUnreferencedDockAreas { get { return this.isRemovingUnreferencedDockAreas; } }


        internal void RemoveUnreferencedDockAreas()
        {
            // Guards against reentry, since the removal methods called below can trigger this
            // method again.
            if (this.isRemovingUnreferencedDockAreas)
                return;


            try
            {
                this.isRemovingUnreferencedDockAreas = true;

                this.RemoveUnreferencedDockAreasHelper();
            }
            finally
            {
                // Cleared in finally so an exception does not leave cleanup disabled for good.
                this.isRemovingUnreferencedDockAreas = false;
            }
        }

		#endregion IsRemovingUnreferencedDockAreas

		#region RemoveUnreferencedDockAreasHelper

        private void RemoveUnreferencedDockAreasHelper()
        {
            if (this.IsUnhooking ||
                this.IsLayoutSuspended ||
                (this.IsDesignMode && this.IsDisposing))
            {
                return;
            }
            // Group cleanup is skipped while disposing, because it untracks child objects.
            if (!this.IsDisposing)
            {
                // NOTE: We must not call the RemoveUnreferencedGroupPanes in the Dispose process - It causes
                // child objects to be untracked.
                do
                {
                } while (this.RemoveUnreferencedGroupPanes());
            }

            // The panes collection may be stale after removing unreferenced panes,
            // so increment the version so that it is rebuilt when it is next used.
            this.IncrementPanesCollectionVersion();

			UltraDockManager.DoesPaneMeetCriteria paneOwnerCriteria = new UltraDockManager.DoesPaneMeetCriteria(DoesDockAreaHaveControlPaneReferenced);
			// Runs backwards because dock areas with no referencing pane are removed from the same
			// collection during the loop.
			for (int index = this.DockAreas.Count -1; index >= 0; index--)
			{
				DockAreaPane dockArea = this.DockAreas[index];
				DockablePaneBase foundPane = null;
				// A dock area with no manager is never searched and so is always removed.
				if (dockArea.Manager != null)
				{
					foundPane = this.FindPaneWithCriteria(dockArea, paneOwnerCriteria);
				}

				if (foundPane == null)
					this.DockAreas.Remove(dockArea);
			}
        }
		#endregion RemoveUnreferencedDockAreasHelper

		#region DoesDockAreaHaveControlPaneReferenced

        private bool DoesDockAreaHaveControlPaneReferenced(DockablePaneBase pane, object dockArea)
        {
			// Dock areas themselves never count as referencing one, otherwise every dock area
			// would find itself and never be removed.
			if (pane is DockAreaPane)
				return false;
			
			DockAreaPane dockAreaPane = (DockAreaPane)dockArea;
			// Matches either by object reference or by stored internal id, so a pane whose parent
			// is only known by id still keeps the dock area alive.
			if (pane.ParentDocked == dockAreaPane || 
				pane.ParentDockedId == dockAreaPane.InternalId ||
				pane.ParentFloating == dockAreaPane ||
				pane.ParentFloatingId == dockAreaPane.InternalId ||
				(pane.ParentDocked != null && pane.ParentDocked.DockAreaPane == dockAreaPane) ||
				(pane.ParentFloating != null && pane.ParentFloating.DockAreaPane == dockAreaPane))
				return true;

			return false;
        }
        #endregion DoesDockAreaHaveControlPaneReferenced

        #region FixUnpinnedAreasForRemovedGroup

        // Lets the unpinned tab areas drop their reference to a group pane that was removed.
        private void FixUnpinnedAreasForRemovedGroup(DockableGroupPane oldGroup)
        {
            foreach (UnpinnedTabArea unpinnedArea in this.UnpinnedTabAreas)
            {
                if ( unpinnedArea != null)
                {
                    // Stops at the first unpinned area that handled the removed group.
                    if (unpinnedArea.ProcessRemovedGroupPane(oldGroup))
                        break;
                }
            }
        }

        #endregion FixUnpinnedAreasForRemovedGroup

        #region AfterDragChange

        /// <summary>
        /// After a drag, each floating window is checked so its caption stays reachable.
        /// </summary>
        internal void AfterDragChange()
        {
            foreach (FloatingWindowContainer window in this.FloatingWindows)
                window.EnsureCaptionIsVisible();
        }
        #endregion AfterDragChange
    }
}
