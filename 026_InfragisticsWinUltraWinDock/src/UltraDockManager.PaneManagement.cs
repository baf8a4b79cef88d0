using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Configuration;
using System.Drawing;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	using System.Security.Permissions;                    
	using Infragistics.Shared;
	using Infragistics.Shared.Serialization;
	using Infragistics.Win.AppStyling;
	using System.ComponentModel.Design.Serialization;
	using Infragistics.Win.UltraWinDock.Design;

	/// <summary>
	/// A component that allows docking windows and controls.
	/// </summary>
	/// <remarks>
	/// The DockManager component provides access to the Infragistics windowing system to provide docking and undocking
	/// of windows.</remarks>
	/// <seealso cref="UltraDockManager.DockAreas"/>
    /// <seealso cref="DockableControlPane"/>
    /// <seealso cref="ControlPane"/>
    /// <seealso cref="UnpinnedTabArea"/>
    /// <seealso cref="WindowDockingArea"/>
	/// <seealso cref="UltraDockManager.AutoHideControl"/>
	public partial class UltraDockManager : UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize,
        ISerializable, IDeserializationCallback, IImageListProvider, IPersistComponentSettings
	{
        #region Methods

            #region Public

		/// <summary>
		/// Causes all DockAreaPane objects to be shown.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method should only be called after all <see cref="DockableControlPane"/> objects are added to the <see cref="UltraDockManager"/>. The caption of the pane is used to determine that unique tab's container. <see cref="DockableControlPane.Key"/> or <see cref="DockableControlPane.Control"/>'s Name may also be used to uniquely identify a pane.</p>
		/// <p class="body">This method also unprunes all <see cref="DockAreaPane"/> objects. A pruned <see cref="DockAreaPane"/> is a <see cref="DockAreaPane"/> that has been closed by the user and has no unpinned <see cref="DockableControlPane"/> objects.</p> 
		/// </remarks>
		/// <seealso cref="UltraDockManager.ControlPanes"/>
		/// <seealso cref="UltraDockManager.DockAreas"/>
		public void ShowAll( bool pinUnpinnedPanes )
		{
			try
			{
				// IsInView events are suspended around the whole loop and resumed in finally, so
				// they fire once after all areas change and also when one throws.
				this.SuspendIsInViewEvents();

				// remove references
				this.RemoveUnreferencedDockAreas();

				foreach (DockAreaPane dockArea in this.DockAreas)
				{
					dockArea.ShowChildPanes( pinUnpinnedPanes );
				}
			}
			finally
			{
				this.ResumeIsInViewEvents( true );
			}
		}

		/// <summary>
		/// Causes all <see cref="DockAreaPane"/> objects and therefor their children to be hidden.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method simply closes all the <see cref="DockableControlPane"/> objects in the <see cref="DockAreaPane"/> objects. To get them to show again, the <see cref="UltraDockManager.ShowAll"/> method should be called.</p> 
		/// </remarks>
		/// <seealso cref="UltraDockManager.ControlPanes"/>
		/// <seealso cref="UltraDockManager.DockAreas"/>
		public void HideAll()
		{
			try
			{
				this.SuspendIsInViewEvents();

				// remove references
				this.RemoveUnreferencedDockAreas();

				foreach ( DockAreaPane dockArea in this.DockAreas )
				{
					dockArea.Close( true );
				}
			}
			finally
			{
				this.ResumeIsInViewEvents( true );
			}
		}

		/// <summary>
		/// Pins all the pinned <see cref="DockableControlPane"/> objects.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method while pin only applies to the direct child panes in the <see cref="DockAreaPane"/> objects. In a floating window, dockable window or unpinned tab area, if there is a <see cref="DockableGroupPane"/>, 
		/// then only the child panes of this group will be pinned since they are the direct child panes. This method only pins the child panes if their <see cref="DockablePaneBase.DockedState"/> is <b>Docked</b> or <b>PinnedMdi</b>.</p>
		/// </remarks>
		/// <seealso cref="UltraDockManager.ControlPanes"/>
		/// <seealso cref="UltraDockManager.DockAreas"/>
		/// <seealso cref="DockablePaneBase.Pin"/>
		/// <seealso cref="DockablePaneBase.DockedState"/>
		public void PinAll()
		{
			try
			{
				this.SuspendIsInViewEvents();

				// remove references
				this.RemoveUnreferencedDockAreas();

				foreach ( DockAreaPane dockArea in this.DockAreas )
				{
					// Floating areas are skipped, since only docked areas can be pinned or
					// unpinned.
					if (dockArea.DockedState != DockedState.Undocked)
						dockArea.Pin();
				}
			}
			finally
			{
				this.ResumeIsInViewEvents( true );
			}
		}

		/// <summary>
		/// Unpins all the pinned <see cref="DockableControlPane"/> objects.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method while unpin only applies to the direct child panes in the <see cref="DockAreaPane"/> objects. In a floating window, dockable window or unpinned tab area, if there is a <see cref="DockableGroupPane"/>, 
		/// then only the child panes of this group will be unpinned since they are the direct child panes. This method only unpins the child panes if their <see cref="DockablePaneBase.DockedState"/> is <b>Docked</b>.</p>
		/// </remarks>
		/// <seealso cref="UltraDockManager.ControlPanes"/>
		/// <seealso cref="UltraDockManager.DockAreas"/>
		/// <seealso cref="DockablePaneBase.Unpin"/>
		/// <seealso cref="DockablePaneBase.DockedState"/>
		public void UnpinAll()
		{
			try
			{
				this.SuspendIsInViewEvents();

				// remove references
				this.RemoveUnreferencedDockAreas();

				foreach ( DockAreaPane dockArea in this.DockAreas )
				{
					if (dockArea.DockedState != DockedState.Undocked)
						dockArea.Unpin();
				}
			}
			finally
			{
				this.ResumeIsInViewEvents( true );
			}
		}

		/// <summary>
		/// Returns the <see cref="UIElement"/> from a point.
		/// </summary>
		/// <param name="pt">A <see cref="UIElement"/> relative point.</param>
		/// <returns>A <see cref="UIElement"/></returns>
		/// <remarks>
		/// <p class="body">This method can return null if no <see cref="UIElement"/> is found at that point.</p>
		/// </remarks>
		public UIElement ElementFromPoint(Point pt)
		{
			// The field is cleared before and after the search, so a result is never left over
			// between calls.
			this.elementFromPoint = null;
			this.ElementFromPoint( pt, new FindElementHandler( DefaultFindElement ) );
			UIElement element = this.elementFromPoint;
			this.elementFromPoint = null;

			return element;
		}

		/// <summary>
		/// Hides the flyout pane that is currently displayed, animating it if animations are enabled.
		/// </summary>
		public void FlyIn()
		{
			this.FlyIn( this.AnimationEnabled );
		}

		/// <summary>
		/// Hides the flyout pane that is currently displayed.
		/// </summary>
		/// <param name="slide">True to slide the pane while it is hidden.</param>
		public void FlyIn ( bool slide )
		{
			// With no auto-hide control no flyout can be showing, so this does nothing.
			if ( this.AutoHideControl != null )
				this.AutoHideControl.HideFlyoutPane( slide, true );
		}

		#endregion Public

			#region Internal

		internal void ElementFromPoint( Point pt, FindElementHandler handler )
		{
			// Floating windows are searched first, topmost first, since they overlap everything
			// else; the first handler that accepts an element ends the whole search.
			ICollection floatingWindows = this.GetOrderedFloatingWindowsByZOrder();

			// look for floating windows first
			foreach ( FloatingWindowContainer floatingWindow in floatingWindows )
			{
				if ( this.InvokeProcessElement( pt, handler, floatingWindow ) )
					return;
			}

			// see if the auto-hide panel has the element
			if ( this.AutoHideControl != null && 
				this.InvokeProcessElement( pt, handler, this.AutoHideControl ) )
				return;

			// check the windowing dock areas next
			foreach ( WindowDockingArea dockArea in this.WindowDockingAreas )
			{
				// Docking areas whose pane is floating are skipped here because they were already
				// reached through their floating window.
				if (dockArea.DockAreaPane.DockedState != DockedState.Undocked)
				{
					if ( this.InvokeProcessElement( pt, handler, dockArea ) )
						return;
				}
			}

			foreach(UnpinnedTabArea tabArea in this.UnpinnedTabAreas)
			{
				if ( this.InvokeProcessElement( pt, handler, tabArea ) )
					return;
			}
		}

		private bool InvokeProcessElement( Point pt, FindElementHandler handler, Control control )
		{
			if ( control == null )
				return false;

			if ( !control.Visible )
				return false;

			if ( control.IsDisposed )
				return false;

			Point relPt = control.PointToClient(pt);
			Control child = null;

			// Invisible children are skipped so a hidden control cannot hide an element behind it.
			child = control.GetChildAtPoint( relPt, GetChildAtPointSkip.Invisible );

			// if the control is a dock control and not owned by this dockmanager then don't continue
			if ( child is DockControlBase && 
				((DockControlBase)child).Owner != this )
				return false;

			// check the children first
			if ( this.InvokeProcessElement( pt, handler, child ) )
				return true;

			IUltraControlElement element = control as IUltraControlElement;

			if ( element == null )
				return false;

			UIElement mainElement = element.MainUIElement;

			if ( mainElement == null )
				return false;

			UIElement elementFromPoint = mainElement.ElementFromPoint( relPt );

			return this.InvokeHandler( elementFromPoint, handler, control, pt );
		}

		private bool InvokeHandler( UIElement element, FindElementHandler handler, Control control, Point pt )
		{
			if ( element == null )
				return false;

			if ( handler( control, element, pt ) )
				return true;

			// Walks up the parent chain until the handler accepts an element or the root's null
			// parent is reached.
			return this.InvokeHandler( element.Parent, handler, control, pt );
		}

		private bool DefaultFindElement( Control control, UIElement element, Point pt )
		{
			// Only elements of floating windows and dock controls are accepted; a null control is
			// accepted as well.
			if ( control != null && 
				 !( control is FloatingWindowContainer ) &&
				 !( control is DockControlBase ) )
				return false;

			this.elementFromPoint = element;
			return true;
		}

		#endregion Internal

        #region Nested Classes & Delegate Defintion

		internal delegate bool FindElementHandler( Control parent, UIElement element, Point pt );

        #endregion Nested Classes & Delegate Defintion

        #region DockableWindows

        /// <summary>
        /// Causes the UltraDockManager to dock a collection of unowned controls into a <see cref="DockAreaPane"/> container.
        /// </summary>
        /// <param name="controls">The controls to dock. Cannot be null.</param>
        /// <param name="location">The location in the dock manager to dock the controls, such as top or right.</param>
        /// <param name="paneStyle">The way the child panes should be displayed, such as a tab group or in separate panes of the container area.</param>
        /// <returns>A <see cref="DockAreaPane"/> that was created to contain the controls.</returns>
        public DockAreaPane DockControls(System.Windows.Forms.Control[] controls, Infragistics.Win.UltraWinDock.DockedLocation location, Infragistics.Win.UltraWinDock.ChildPaneStyle paneStyle)
        {
            
            #region Verify args
            // return null if the array was null or has no controls
            if (controls == null ||
                controls.Length == 0)
                return null;

            // Checked after the empty-array test, so a null or empty array returns null even
            // without a host control.
            if (this.HostControl == null)
                throw new InvalidOperationException("Controls cannot be docked if the 'HostControl' has not been assigned.");

            if(false == Enum.IsDefined(typeof(ChildPaneStyle), paneStyle))
                throw new InvalidEnumArgumentException("paneStyle", (int)paneStyle, typeof(ChildPaneStyle));

            if(false == Enum.IsDefined(typeof(DockedLocation), location))
                throw new InvalidEnumArgumentException("location", (int)location, typeof(DockedLocation));

            #region Calculate number of unowned controls from array
            // count the number of controls we have
            int count = 0;
            // Null entries are skipped here and in the copy loop below, so the array length and
            // the number of panes can differ; with only nulls the method returns null.
            foreach(Control control in controls)
            {
                if (control != null)
                {
                    // Controls already owned as control panes are rejected before any pane is
                    // built, so a failing call leaves the manager unchanged.
                    if (this.ControlPanes.Contains(control))
                    {
                        throw new NotSupportedException("The 'CreateDockArea' method is only used with controls that are not already docked.");
                    }
                    // add to count if we have a non-null value
                    count++;
                }
            }

            if ( count == 0 )
                return null;
            #endregion

            #endregion Verify args

            #region Add the controls and create the dock area
            // set up the DockControlCollection to pass in.
            // add the controls to the collection
            int j = 0;
            DockableControlPane[] dockControls = new DockableControlPane[count];
            foreach(Control control in controls)
            {
                if (control != null)
                {
                    // Each new pane takes the control's Name as its key; the parent argument is
                    // null because the area pane adopts the panes when they are added.
                    dockControls[ j ] = new DockableControlPane( null, control.Name, control );					

                    j++;
                }
            }

            // create the DockAreaPane and add it to the DockAreas collection
            DockAreaPane dockArea = new DockAreaPane(location);
            dockArea.ChildPaneStyle = paneStyle;

			// Only add the control panes to the dock area pane after we've set the ChildPaneStyle
			// because that will prevent it from clearing out the ChildPaneStyle.
			dockArea.Panes.AddRange( dockControls );

            this.DockAreas.Add( dockArea );

            #endregion Add the controls and create the dock area

            return dockArea;

        }

		/// <summary>
		/// Returns the pane from the specified id.
		/// </summary>
		/// <param name="id">The id of the pane to find.</param>
		/// <returns>The pane with the specified id or null if none is found.</returns>
		internal DockablePaneBase PaneFromId( Guid id )
		{
			return this.FindPaneWithCriteria( id.ToString(), new DoesPaneMeetCriteria( this.DoesPaneIdMatch ) );
		}

		internal void PaneAdded( DockablePaneBase pane )
		{
			// don't do anything while initializing
			if ( this.IsInitializing )
				return;

			if ( pane.IsBeingRepositioned )
				return;

			// update the collection
			this.UpdatePanesCollection( );

			// Begin and end update calls are only made when no outer update is running, so the
			// caller's update is not ended early.
			bool alreadyUpdating = base.IsUpdating;
			if ( !alreadyUpdating )
				this.BeginUpdate();

			this.SuspendIsInViewEvents();

			try
			{
				// Layout is suspended and resumed around the setup, but no finally covers it, so
				// it stays suspended if SetupPaneControl throws.
				this.SuspendHostControlLayout();
				this.SetupPaneControl( pane );				
				this.ResumeHostControlLayout();
			}
			finally
			{
				this.ResumeIsInViewEvents( true );				
			}

			if ( !alreadyUpdating )
				base.EndUpdate();

			if ( !pane.IsPromotingToParentGroup )
				this.EnsurePaneContainerHasActiveControl(pane);
		}

		private void EnsurePaneContainerHasActiveControl(DockablePaneBase pane)
		{
			Control containerControl = pane.ContainingControl;

			// If we don't have a parent (e.g. the control wasn't added to a form)
			// then let it keep its current state.
			//
			if (containerControl == null)
				return;

			try
			{
				// We need to find the parent of this control and if it's on top then we need to
				// activate the control
				//
				UIPermission windowPermission =
					new UIPermission
					(
						UIPermissionWindow.AllWindows
					);

				// The assert is only made where asserting is allowed; a SecurityException from
				// either path is swallowed and the pane keeps its state.
				if ( Infragistics.Win.Utilities.CanAssert )
					windowPermission.Assert( );

				Form parentForm = containerControl.FindForm( );
				IContainerControl containerControl2 = containerControl.GetContainerControl();

				// Activates the pane only when its form is the active one and nothing in the
				// container has focus, so focus is not taken from another control.
				if ( containerControl2 != null && parentForm == Form.ActiveForm && containerControl2.ActiveControl == null )
				{
					// The assert is reverted before Activate so user code run during activation
					// does not run under it.
					System.Security.CodeAccessPermission.RevertAssert();
					pane.Activate();
				}
			}
			catch (System.Security.SecurityException) {}
		}

		internal void PaneRemoved( DockablePaneBase pane )
		{
			// don't do anything while initializing
			if ( this.IsInitializing )
				return;

            // Do not take any action if the pane is being moved.
            if ( pane.IsBeingRepositioned )
                return;

			// update the collection
			this.UpdatePanesCollection( );

			this.InternalPaneRemoved( pane );

			// If we remove a ControlPane that is also in the ControlPanes collection
			// we don't want to reset the ControlUIElement.
			//
			if (! (pane is DockableControlPane) 
				|| !this.ControlPanes.Contains((DockableControlPane)pane))
			{
				pane.InitControl( null );
				this.ResetControlPaneManager();
			}
		}

		/// <summary>
        /// Resets the Control Pane manager
		/// </summary>
		private void ResetControlPaneManager()
		{
			foreach(DockableControlPane controlPane in this.ControlPanes)
				controlPane.InitControl(this);
		}

		private void RemoveDockAreaContainer( DockAreaPane dockArea )
		{
			WindowDockingArea physicalContainer = dockArea.Container;

			if ( physicalContainer != null )
			{
				FloatingWindowContainer floatingWindow = Utilities.GetParent( physicalContainer ) as FloatingWindowContainer;

				// Both links are cleared before the container is destroyed; a floating window that
				// held it is removed and disposed too.
				physicalContainer.DockAreaPane = null;
				dockArea.Container = null;

				this.RemoveContextMenu( physicalContainer );

				this.WindowDockingAreas.Remove( physicalContainer );
				this.DestroyControl( physicalContainer );

				if ( floatingWindow != null )
				{
					this.FloatingWindows.Remove( floatingWindow );
					floatingWindow.Dispose();
				}
			}
		}

		private void InternalPaneRemoved( DockablePaneBase pane )
		{
			if ( pane is DockableGroupPane )
			{
				DockableGroupPane groupPane = (DockableGroupPane)pane;

				// go through all the panes in the group and remove it from the main collection
				foreach ( DockablePaneBase childPane in groupPane.Panes )
				{
					// Children are detached on the side matching the group's state, floating or
					// docked, before recursing into them.
					if ( pane.DockedState == DockedState.Undocked)
						childPane.SetParentFloating(null);
					else
						childPane.SetParentDocked(null);

					this.InternalPaneRemoved( childPane );
				}

				// The flag is set so clearing the group's panes does not raise add and remove
				// handling for each child; its earlier value is restored afterwards.
				bool isBeingRepoBackup = groupPane.IsBeingRepositioned;
				groupPane.IsBeingRepositioned = true;
				groupPane.Panes.Clear();
				groupPane.IsBeingRepositioned = isBeingRepoBackup;

				if ( pane is DockAreaPane )
				{
					this.RemoveDockAreaContainer( (DockAreaPane)pane );
					this.VerifyFillPane(false);
				}
			}
			else if ( pane is DockableControlPane )
			{
				DockableControlPane controlPane = (DockableControlPane)pane;

				if ( controlPane.Container != null )
				{
					// Moved under the auto-hide control and hidden, rather than destroyed, so the
					// container can be reused.
					this.ReparentControl(controlPane.Container, this.AutoHideControl);
					controlPane.Container.Visible = false;
				}
			}
		}

		/// <summary>
		/// Removes a Control Pane from the DockManager
		/// </summary>
		/// <param name="pane">The DockableControlPane being removed from the collection</param>
		internal void ControlPaneRemoved(DockableControlPane pane)
		{
			// don't do anything while initializing
			if ( this.IsInitializing )
				return;

			if (this.initializingCollections)
				return;

			// The pane is pinned and taken out of MDI first, so it returns to a docked container
			// before its parent and container are removed.
			if (pane.IsUnpinned)
				pane.Pin();

			if ( pane.IsMdiChild )
				pane.IsMdiChild = false;

			if ( pane.Parent != null )
				pane.Parent.Panes.Remove( pane );

			this.RemoveControlPaneContainer(pane);
            
			// The parent is cleared for both the docked and the floating state, so neither side
			// keeps a reference.
			pane.SetParentDocked(null);
			pane.SetParentFloating( null );
            
			pane.InitControl(null);
		}

		/// <summary>
		/// Removes the container for the ControlPane
		/// </summary>
		/// <param name="pane">The ControlPane whose container is being removed</param>
		private void RemoveControlPaneContainer(DockableControlPane pane)
		{
			DockableWindow con = pane.Container;

			if (con != null)
			{
				this.RemoveContextMenu( con );
				
				this.DockableWindows.Remove( con );

				pane.Container = null;
                this.DestroyControl(con);
			}
		}

		internal void ShowFlyoutPane( DockableControlPane pane, bool forceFocus, bool slide, DefaultableBoolean honorActiveState )
		{
			// Thrown before the unpinned area is looked up, so a null pane never reaches the
			// auto-hide control.
			if ( pane == null )
				throw new ArgumentNullException(SR.GetString("LE_V2_Exception_17"));

			UnpinnedTabArea area = this.GetUnpinnedAreaForPane(pane);

			// Sliding happens only if both the caller asks for it and animation is enabled.
			this.AutoHideControl.ShowFlyoutPane( pane, area, slide && this.AnimationEnabled, honorActiveState );

			if ( forceFocus && this.IsFlyoutPane( pane ) )
				pane.Activate();
		}

		internal void ShowFlyoutPane(DockableControlPane pane, bool forceFocus, bool slide)
		{
			// need to force activation if the pane that was 
			// hide did not have focus since once the control
			// is moved to the flyout pane, it will get focus
			//			
			DefaultableBoolean honorActiveState = 
			 forceFocus ? 
			 DefaultableBoolean.True : 
			 (pane.IsUnpinned && pane.IsActive) ? 
			 DefaultableBoolean.False : // we need to ignore the goto pane call below
			 DefaultableBoolean.Default;

			this.ShowFlyoutPane( pane, forceFocus, slide, honorActiveState );
		}

		internal bool IsFlyoutPane( DockableControlPane pane )
		{
			if ( this.AutoHideControl == null )
				return false;

			return this.AutoHideControl.IsPaneDisplayed( pane );
		}

		internal void HideFlyoutPane( bool slide )
		{
			if ( this.AutoHideControl != null )
				this.AutoHideControl.HideFlyoutPane( slide && this.AnimationEnabled );
		}

		internal void PinPane( DockableControlPane pane )
		{			
			if ( !pane.IsUnpinned )
				return;
		
			this.isPinning = true;

			MdiTabStopHelper tabStopHelper = MdiTabStopHelper.PrepareTabStops( this.HostControl as Form );

			try
			{
				this.HideFlyoutPane( false );

				// The container is moved back under its parent before the null check, so it must
				// be done while Parent is set.
				this.ReparentControl( pane.Container, pane.Parent.ContainingControl );

				if ( pane.Container != null )
				{
					// reset the container's dock property before adding
					// if we dont' do this, it will mess up the size of the
					// control area
					pane.Container.Dock = DockStyle.None;
					pane.Container.Visible = pane.IsVisible;
				}

				UnpinnedTabArea tabArea = this.GetUnpinnedAreaForPane( pane );
				tabArea.RemoveUnpinnedPane( pane );
			}
			finally
			{
				this.isPinning = false;
				if ( tabStopHelper != null )
					tabStopHelper.Restore();
			}
		}

		internal void UnpinPane( DockableControlPane pane )
		{
			if ( pane.IsUnpinned )
				return;

			// Floating panes cannot be unpinned; the check comes before any state changes, so
			// nothing needs undoing.
			if ( pane.DockedState == DockedState.Undocked )
				throw new NotSupportedException(SR.GetString("LE_V2_Exception_45")); 

			this.isUnpinning = true;

			MdiTabStopHelper tabStopHelper = MdiTabStopHelper.PrepareTabStops( this.HostControl as Form );

			// The earlier IsUnpinning value is restored in finally, so nested unpins keep their
			// own state.
			bool wasUnpinning = pane.IsUnpinning;

			// We need to make sure that SetParentDocked updates
			// the UnpinnedTabAreas
			pane.IsUnpinning = true;

			try
			{
				UnpinnedTabArea tabArea = this.GetUnpinnedAreaForPane( pane );
				tabArea.AddUnpinnedPane( pane );

				if ( pane.Container != null ) 
				{
					bool active = pane.IsActive;
					pane.Container.Visible = false;
					            					                    
					this.ReparentControl( pane.Container, this.AutoHideControl );
					 
					if ( !pane.Closed )
					{
						// During a group unpin only the chosen pane opens a flyout; others close
						// any flyout that is not the chosen pane.
						if (pane == this.unpinnedPaneToDisplay || this.unpinnedPaneToDisplay == null)
						{
							this.ShowFlyoutPane( pane, false, false );
						}
						else if (this.FlyoutPane != this.unpinnedPaneToDisplay)
						{
							this.HideFlyoutPane(false);
						}
					}
				}
 
			}
			finally
			{
				pane.IsUnpinning = wasUnpinning;
				this.isUnpinning = false;
				if ( tabStopHelper != null )
					tabStopHelper.Restore();
			}
		}

		internal void BeginGroupUnpin(DockableGroupPane group)
		{
			// don't start another group change if we are already pinning
			if (this.groupBeingUnpinned != null)
				return;

			// suspend layout/vieweable events since they'll be
			// handled nww that we're done
			this.SuspendHostControlLayout();

			this.groupBeingUnpinned = group;

			if (group.IsActive)
				this.unpinnedPaneToDisplay = this.ActivePane;
			else
			{
				DockablePaneBase selectedPane = group.SelectedTabPane;

				// Descends through nested groups to the selected control pane; it ends up null if
				// no selected pane exists.
				while(selectedPane is DockableGroupPane)
					selectedPane = ((DockableGroupPane)selectedPane).SelectedTabPane;

				this.unpinnedPaneToDisplay = selectedPane as DockableControlPane;
			}
		}

		internal void EndGroupUnpin(DockableGroupPane group)
		{
			// if we're not the one pinning the group then don't stop the unpin
			if (this.groupBeingUnpinned != group)
				return;

			UnpinnedTabArea unpinnedArea = null;

			if (this.unpinnedPaneToDisplay != null)
				unpinnedArea = this.GetUnpinnedAreaForPane(this.unpinnedPaneToDisplay);

			if (unpinnedArea != null)
				unpinnedArea.VerifyPaneIsSelected(this.unpinnedPaneToDisplay);

			this.groupBeingUnpinned = null;
			this.unpinnedPaneToDisplay = null;

			this.ResumeHostControlLayout();
		}

		internal void BeginGroupPin(DockableGroupPane group)
		{
			// don't start another group change if we are already pinning
			if (this.groupBeingPinned != null)
				return;

			// suspend layout/vieweable events since they'll be
			// handled nww that we're done
			this.SuspendHostControlLayout();

			this.groupBeingPinned = group;
			
			this.pinnedPaneToDisplay = this.FlyoutPane;
            
			this.SuspendIsInViewEvents();
		}

		internal void EndGroupPin(DockableGroupPane group)
		{
			// if we're not the one pinning the group then don't stop the pin
			if (this.groupBeingPinned != group)
				return;

			// The flyout pane seen at the start is activated again only if it is still visible
			// after pinning.
			if (this.pinnedPaneToDisplay != null && this.pinnedPaneToDisplay.IsVisible)
			{
				this.pinnedPaneToDisplay.Activate();
			}

			this.groupBeingPinned = null;
			this.pinnedPaneToDisplay = null;

			this.ResumeHostControlLayout();

            this.ResumeIsInViewEvents( true );
		}

		internal PaneUIElement GetPaneUIElement( DockablePaneBase pane, bool ignoreControlPaneContainer )
		{
			if ( pane == null )
				throw new ArgumentNullException(SR.GetString("LE_V2_Exception_46")); 

			PaneUIElement paneElement = null;

			// retrieve the container control for the specified pane
			IUltraControlElement container = null;
			if ( pane is DockableControlPane && !ignoreControlPaneContainer )
			{
				container = pane.ContainingControl;
			}
			else
			{
				DockAreaPane dockArea = pane.DockAreaPane;

				if ( dockArea != null )
					container = dockArea.ContainingControl;
			}

			if ( container == null )
				return null;

			// A dock control without a control element yields null here instead of creating one.
			Infragistics.Win.ControlUIElementBase mainElement = 
				container is DockControlBase && !((DockControlBase)container).HasControlUIElement ? 
							null :
							container.MainUIElement;

			if ( mainElement == null )
				return null;
				
			// ok, we finally got to the view element for the pane
			// so traverse the elements to get back to the paneElement
			paneElement = this.CustomGetDescendant( mainElement, 
				typeof(PaneUIElement), pane ) as PaneUIElement;

			return paneElement;
		}

		private UIElement CustomGetDescendant( UIElement element, Type type, object context )
		{
			Type elementType = element.GetType();

			// Depth-first search, parent before children, returning the first element of the type
			// or a subclass that has the pane as its context.
			if ( type == elementType || 
				 elementType.IsSubclassOf( type ) )
			{                
				if ( element.HasContext( context, false ) )
				{
					return element;
				}
			}

			for ( int i = 0; i < element.ChildElements.Count; i++ )
			{
				UIElement childElement = this.CustomGetDescendant( element.ChildElements[i], type, context );
				if ( childElement != null )
					return childElement;
			}

			return null;
		}

		internal void ResolveSplitterBarAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			Orientation orientation, StyleUtils.SplitterRole roleId )
		{
			WindowStyle resolvedWindowStyle = this.WindowStyleResolved;
			bool officeTheme = resolvedWindowStyle == Infragistics.Win.UltraWinDock.WindowStyle.Office2003;
			bool vs2005Theme = resolvedWindowStyle == WindowStyle.VisualStudio2005;
			bool officeLunaTheme = resolvedWindowStyle == WindowStyle.Office2007;
			bool vsLunaTheme = resolvedWindowStyle == WindowStyle.VisualStudio2008;

            bool isVertical = orientation == Orientation.Vertical;

			AppStyling.ResolutionOrderInfo roleInfo;
			UIRole role = StyleUtils.GetRole(this, roleId, out roleInfo);

			// The role can resolve before and/or after the control level appearance, so the order
			// of these three steps follows the resolution order info rather than being fixed.
			if (roleInfo.UseStyleBefore)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			// ok - if the resolution order calls for us to resolve 
			// the control level resolution now do so now
			//
			if (roleInfo.UseControlInfo)
			{
				if (this.HasSplitterBarAppearance)
					this.SplitterBarAppearance.MergeData(ref appearance, ref requestedProps);
			}

			if (roleInfo.UseStyleAfter)
			{
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
			}

			// Only fills the back colour when nothing earlier set it and the caller asked for it;
			// clearing the flag stops later resolution from overwriting it.
			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) && 
				 ( ((long)requestedProps &  (long)AppearancePropFlags.BackColor ) != 0 ) )
			{
				if(officeTheme)
				{
                    appearance.BackColor = this.MSColors.OutlookNavPaneLabelItemGradientLight;
				}
                else if (officeLunaTheme)
				{
					appearance.BackColor = Office2007ColorTable.Colors.TabBorderColor;
				}
				else // default (slide-in and office2000)
				{
					appearance.BackColor = SystemColors.Control;
				}
                
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			// Don't overwrite an explicity BorderColor.
			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) && 
				 ( ((long)requestedProps &  (long)AppearancePropFlags.BorderColor ) != 0 ) )
			{
                // In styles other than these four the border colour stays requested, leaving it to
                // the default drawing.
                if (officeTheme || vs2005Theme )
				{
					appearance.BorderColor = this.MSColors.ToolBorder;
					requestedProps &= ~AppearancePropFlags.BorderColor;
				}
                else if (vsLunaTheme || officeLunaTheme )
				{
					// Derived from the back colour resolved just above; moving this earlier would
					// darken an unset colour.
					appearance.BorderColor = DrawUtility.Dark(appearance.BackColor);
					requestedProps &= ~AppearancePropFlags.BorderColor;
				}
			}

			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) && 
				( ((long)requestedProps &  (long)AppearancePropFlags.BorderColor3DBase ) != 0 ) )
			{
				// Copies the resolved back colour, so it has to stay after the back colour block
				// above.
				appearance.BorderColor3DBase = appearance.BackColor;
				requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
			}
		}
		
		internal void ResolveUnpinnedTabAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			UnpinnedTabArea tabArea )
		{
			AppStyling.ResolutionOrderInfo roleInfo;
			UIRole role = StyleUtils.GetRole(tabArea, out roleInfo);

			if (roleInfo.UseStyleBefore)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			// ok - if the resolution order calls for us to resolve 
			// the control level resolution now do so now
			//
			if (roleInfo.UseControlInfo)
			{
				if (this.HasUnpinnedTabAreaAppearance)
					this.UnpinnedTabAreaAppearance.MergeData(ref appearance, ref requestedProps);
			}

			if (roleInfo.UseStyleAfter)
			{
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
			}

			if (this.windowStyle == Win.UltraWinDock.WindowStyle.VisualStudio2008)
			{
				if ( !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && 
					( ((long)requestedProps & (long)AppearancePropFlags.BackColor) == (long)AppearancePropFlags.BackColor ) )
				{
                    appearance.BackColor = VisualStudio2008ColorTable.Colors.DockManagerTabAreaGradientLight;

					requestedProps &= ~AppearancePropFlags.BackColor;
				}

                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) &&
                    ((long)requestedProps & (long)AppearancePropFlags.BackColor2) == (long)AppearancePropFlags.BackColor2)
                {
                    appearance.BackColor2 = VisualStudio2008ColorTable.Colors.DockManagerTabAreaGradientDark;

                    requestedProps &= ~AppearancePropFlags.BackColor2;
                }
				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) && 
					((long)requestedProps & (long)AppearancePropFlags.BackGradientStyle) == (long)AppearancePropFlags.BackGradientStyle)
				{
					appearance.BackGradientStyle = GradientStyle.Horizontal;

					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}
				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientAlignment) && 
					((long)requestedProps & (long)AppearancePropFlags.BackGradientAlignment) == (long)AppearancePropFlags.BackGradientAlignment)
				{
					appearance.BackGradientAlignment = GradientAlignment.Client;

					requestedProps &= ~AppearancePropFlags.BackGradientAlignment;
				}
			}

			// Runs after the VisualStudio2008 branch, so it only supplies a back colour when that
			// style, the role and the control appearance all left it unset.
			if ( !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && 
				( ((long)requestedProps & (long)AppearancePropFlags.BackColor) != 0 ) )
			{
                Color controlColor = SystemColors.Control;
                // Brightens the system control colour by about 6% (factor 1.0627451) and clamps at
                // 1, so a brightness of 0.9 becomes about 0.956 while 0.95 and above becomes 1;
                // hue and saturation are kept.
                float lum = (float)Math.Min(controlColor.GetBrightness() * 1.0627451f, 1f);
                appearance.BackColor = Infragistics.Shared.XPItemColor.ColorFromHLS(controlColor.GetHue(), lum, controlColor.GetSaturation());

				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) && 
				 ( ((long)requestedProps &  (long)AppearancePropFlags.BorderColor3DBase ) != 0 ) )
			{
				// Must run after the back colour is resolved, because the 3D border base copies
				// whatever back colour was settled on.
				appearance.BorderColor3DBase = appearance.BackColor;
				requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
			}

			// Here the requested flag is left set, so later resolution can still supply a gradient
			// style over this one.
			if (this.windowStyle == WindowStyle.Office2003 && 
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) && 
				((long)requestedProps & (long)AppearancePropFlags.BackGradientStyle) != 0)
			{
				appearance.BackGradientStyle = GradientStyle.None;
			}
		}

        #endregion DockableWindows

        #endregion Methods
    }
}
