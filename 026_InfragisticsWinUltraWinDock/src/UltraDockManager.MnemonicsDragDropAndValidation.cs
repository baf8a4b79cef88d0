using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinDock
{
    #region UltraDockManager
	public partial class UltraDockManager : UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize, System.Runtime.Serialization.ISerializable, System.Runtime.Serialization.IDeserializationCallback, IImageListProvider, System.Configuration.IPersistComponentSettings
	{
        #region BeingReleased 
 
		/// <summary>
		/// Called before the contextmenu is displayed. Provides menu items for hiding,
		/// unpinning, and floating panes.
		/// </summary>
		private void OnMenuPopup(object sender, EventArgs e)
		{
			// Obtain the list of menuitems used in the menu
			Point pt = Control.MousePosition;
			Control ctlOwner = this.ContextMenu.SourceControl;
			// The menu is rebuilt on every popup so that items never pile up. Each early return
			// leaves it empty.
			this.ContextMenu.MenuItems.Clear();

			// Return if source control is not defined or if it has been disposed of.
			if (ctlOwner == null || ctlOwner.IsDisposed)
				return;
        
			// An MDI child form gets only the hide, float and dockable items. The dockable item is
			// always enabled here and never checked.
			if ( ctlOwner is MdiChildFormBase )
			{
				DockableControlPane pane = ((MdiChildFormBase)ctlOwner).Pane;

				//make new context menu
				Infragistics.Win.IGControls.IGMenuItem mnuContextHide = new Infragistics.Win.IGControls.IGMenuItem();
				Infragistics.Win.IGControls.IGMenuItem mnuContextFloating = new Infragistics.Win.IGControls.IGMenuItem();
				Infragistics.Win.IGControls.IGMenuItem mnuContextDockable = new Infragistics.Win.IGControls.IGMenuItem();

				//Add new text
				mnuContextHide.Text = SR.GetString( "ContextMenuHide" );
				mnuContextFloating.Text = SR.GetString( "ContextMenuFloating" );
				mnuContextDockable.Text = SR.GetString( "ContextMenuDockable" );

				//Attach event handlers
				mnuContextHide.Click += new EventHandler(this.MenuItemClickHandler);
				mnuContextFloating.Click += new EventHandler(this.MenuItemClickHandler);
				mnuContextDockable.Click += new EventHandler(this.MenuItemClickHandler);

				mnuContextHide.Tag = new MenuItemInfo( pane, MenuItemAction.Hide );
				mnuContextFloating.Tag = new MenuItemInfo( pane, MenuItemAction.Float );
				mnuContextDockable.Tag = new MenuItemInfo( pane, MenuItemAction.MdiChild );
				
				//Set enable state, Hide cant be hidden if force hide is on
				mnuContextHide.Enabled = pane.IsButtonEnabled( PaneButton.Close );

				//Floating props cna be overridden at the pane and dock area level
				mnuContextFloating.Enabled = pane.SettingsResolved.AllowFloating == DefaultableBoolean.True;

				// Add the menu items and show the menu
				this.ContextMenu.MenuItems.AddRange( 
					new Infragistics.Win.IGControls.IGMenuItem[] 
						{ 
							mnuContextHide, 
							mnuContextFloating,
							mnuContextDockable
						} );
				return;
			}


			// Convert the current mouse pos
			pt = ctlOwner.PointToClient(pt);

			// Check if the mouse is within the DockAreas.
			// Also make sure the control doesn't have any child controls at
			// that point.
			bool bDockAreaPt = ctlOwner.ClientRectangle.Contains(pt);
			if (bDockAreaPt)
			{
				try
				{
					System.Security.Permissions.UIPermission permissionWindow = 
						new System.Security.Permissions.UIPermission( 
						System.Security.Permissions.UIPermissionWindow.AllWindows ); 

					if ( Infragistics.Win.Utilities.CanAssert )
						permissionWindow.Assert();

					// When a child control lies under the pointer, the menu stays empty so that
					// the child's own area is left alone. If the permission check throws, the
					// exception is swallowed and menu building continues.
					if (ctlOwner.GetChildAtPoint(pt, GetChildAtPointSkip.Invisible) != null)
						return;

					System.Security.CodeAccessPermission.RevertAssert();
				}
				catch (System.Security.SecurityException)
				{
				}
			}


			// Check if the owner is an unpinned area or a docked item
			if (ctlOwner is UnpinnedTabArea)
			{
				UnpinnedTabArea area = (UnpinnedTabArea)ctlOwner;
				foreach (TabManagerBase manager in area.TabGroups)
				{
					System.Collections.IList tabList = manager.Tabs;
					foreach (Infragistics.Win.UltraWinTabs.ITabItem tab in tabList)
					{
						// The tab may not be a pane. The item is still added, with a null pane in
						// its tag.
						DockablePaneBase pane = tab as DockablePaneBase;

						Infragistics.Win.IGControls.IGMenuItem menuUnpinItem = new Infragistics.Win.IGControls.IGMenuItem();
						menuUnpinItem.Text = tab.Text;
						menuUnpinItem.Tag = new MenuItemInfo( pane, MenuItemAction.Activate );
						menuUnpinItem.Click += new EventHandler(this.MenuItemClickHandler);

						this.ContextMenu.MenuItems.Add(menuUnpinItem);
					}
				}
			}
			else if (ctlOwner is WindowDockingArea || ctlOwner is DockableWindow)
			{
				UIElement parentElem = ((IUltraControlElement)ctlOwner).MainUIElement;
				UIElement elem = parentElem.ElementFromPoint(pt);

				if (elem == null)
					return;

				if (elem is PaneSplitterUIElementBase)
					return;

				// Get the pane the element belongs to, docked or floating.
				//
				DockablePaneBase pane = elem.GetContext( typeof( DockablePaneBase ) ) as DockablePaneBase;

				if (pane == null)
					return;

				// Use TabRowUIElement to determine if the click was over the tab and not
				// pane splitters and what-not.
				//
				Infragistics.Win.UltraWinTabs.TabRowUIElement tabRowElem = 
					elem.GetAncestor( typeof( Infragistics.Win.UltraWinTabs.TabRowUIElement ) ) 
					as Infragistics.Win.UltraWinTabs.TabRowUIElement;

				// if it was over the tab row then select the active pane in the collection.
				//
				if ( null != tabRowElem && pane is DockableGroupPane )
				{
					DockableGroupPane group = (DockableGroupPane)pane;
					// A right-click on the tab row acts on the group's selected tab rather than on
					// the group itself.
					pane = group.SelectedTabPane;
				}

				Infragistics.Win.IGControls.IGMenuItem mnuContextHide = new Infragistics.Win.IGControls.IGMenuItem();
				Infragistics.Win.IGControls.IGMenuItem mnuContextFloating = new Infragistics.Win.IGControls.IGMenuItem();
				Infragistics.Win.IGControls.IGMenuItem mnuContextAutoHide = null;

				bool isFloatingPane = pane.DockedState == DockedState.Floating;

				//Add new text
				mnuContextHide.Text = SR.GetString( "ContextMenuHide" );
				mnuContextFloating.Text = SR.GetString( "ContextMenuFloating" );

				//Attach event handlers
				mnuContextHide.Click += new EventHandler(this.MenuItemClickHandler);
				mnuContextFloating.Click += new EventHandler(this.MenuItemClickHandler);

				mnuContextHide.Tag = new MenuItemInfo( pane, MenuItemAction.Hide );
				mnuContextFloating.Tag = new MenuItemInfo( pane, MenuItemAction.Float );

                if (CanCreateMdiChildForms && pane is DockableControlPane && pane.SettingsResolved.CanDisplayAsMdiChild == DefaultableBoolean.True)
                {
                    Infragistics.Win.IGControls.IGMenuItem mnuContextMdiChild = new Infragistics.Win.IGControls.IGMenuItem();
                    mnuContextMdiChild.Text = SR.GetString("ContextMenuDockable");
                    mnuContextMdiChild.Click += new EventHandler(this.MenuItemClickHandler);
					mnuContextMdiChild.Tag = new MenuItemInfo( pane, MenuItemAction.MdiChild );
					// In this branch the dockable item is shown checked.
					mnuContextMdiChild.Checked = true;

					// Disable this menu item while the pane is unpinned.
					//
					if ( pane.IsUnpinned )
						mnuContextMdiChild.Enabled = false;

                    // Add the menu items and show the menu
                    this.ContextMenu.MenuItems.Add( mnuContextMdiChild );
                }

				//Set enable state, Hide cant be hidden if force hide is on
				// We should not be enabling hide for unpinned panes because the unpinned panes
				// never get hidden.
				//
				if ( pane.IsUnpinned )
				{
					mnuContextHide.Enabled = false;
					// Unpinned panes cannot be hidden or floated from this menu.
					mnuContextFloating.Enabled = false;
				}
				else
				{
					mnuContextHide.Enabled = pane.IsButtonEnabled( PaneButton.Close );

					//Floating props cna be overridden at the pane and dock area level
					// We should not be enabling floating for a floating pane.
					//
					if (!isFloatingPane)
						mnuContextFloating.Enabled = pane.SettingsResolved.AllowFloating == DefaultableBoolean.True;
				}

				mnuContextFloating.Checked = isFloatingPane;

				// Auto-hide is offered only for panes that are not floating, and only while the
				// pin button is shown. It is checked when the pane is unpinned.
				if (isFloatingPane == false && this.ShowPinButton)
				{
					mnuContextAutoHide = new Infragistics.Win.IGControls.IGMenuItem();
					mnuContextAutoHide.Text = SR.GetString("ContextMenuAutoHide");
					mnuContextAutoHide.Click += new EventHandler(this.MenuItemClickHandler);
					mnuContextAutoHide.Tag = new MenuItemInfo( pane, MenuItemAction.AutoHide );

					mnuContextAutoHide.Checked = pane.IsUnpinned;

					mnuContextAutoHide.Enabled = pane.IsButtonEnabled( PaneButton.Pin );

					this.ContextMenu.MenuItems.AddRange( 
					new Infragistics.Win.IGControls.IGMenuItem[] 
							{ 
								mnuContextHide, 
								mnuContextFloating,
								mnuContextAutoHide
							} );
				}
				else
				{
					this.ContextMenu.MenuItems.AddRange( 
						new Infragistics.Win.IGControls.IGMenuItem[] 
							{ 
								mnuContextHide, 
								mnuContextFloating
							} );
				}
			}
		}
 



		/// <summary>
		/// Notification that a Property has changed on an object the gets change notifications.
		/// </summary>
		/// <param name="e">A <see cref="PropertyChangedEventArgs"/> object has the data passed to the PropChangeHandler.</param>
		protected override void OnPropertyChanged( PropertyChangedEventArgs e )
		{
			// Reset the cached caption styling properties for any property that can be
			// set on it (UltraDockManager).
			//
			// --------------------------------------------------------------------------
			if ( e.ChangeInfo.PropId is PropertyIds )
			{
				switch ( (PropertyIds)e.ChangeInfo.PropId )
				{
					case PropertyIds.BorderStyleUnpinnedTabArea:
					case PropertyIds.BorderStyleSplitterBars:
					case PropertyIds.CaptionButtonStyle:
					case PropertyIds.WindowStyle:
					case PropertyIds.CaptionStyle:
					case PropertyIds.UnpinnedTabStyle:
					case PropertyIds.VerticalCaptionGrabHandleHeight:
					case PropertyIds.HorizontalCaptionGrabHandleWidth:
					case PropertyIds.DragIndicatorStyle:
						StyleUtils.DirtyCachedPropertyVals( this );
						break;
					case PropertyIds.ShowCloseButton:
						this.DirtyTabManagers( Utilities.GetTabChangeType( PropertyIds.ShowCloseButton ) );
						break;
				}
			}
			// --------------------------------------------------------------------------

			// No need to do any processing while the component is initializing.
			//
			if ( this.IsDesignMode && this.initializingComponent  )
				return;
			
			// If we're disposing then don't need to take any further actions.
			//
			if ( this.IsDisposing )
				return;
			
			// While loading from stream (eg while deserializing, HostControl property
			// gets re-assigned which was causing the dockmanager to re-initialize itself
			// and loose any changes made after loading from the stream).
			//
			if ( this.isLoadingFromStream )
				return;

			// The base class is reached only when none of the conditions above apply.
			base.OnPropertyChanged( e );
		}


		internal Rectangle RectangleToScreen( Rectangle rect )
		{
			// Without a host control the rectangle is returned unchanged, with no coordinate
			// conversion.
			if ( null == this.HostControl )
				return rect;

			return this.HostControl.RectangleToScreen( rect );
		}

		internal Rectangle RectangleToClient( Rectangle rect )
		{
			if ( null == this.HostControl )
				return rect;
			return this.HostControl.RectangleToClient( rect );
		}

		#region Code from FloatingWindow

		/// <summary>
		/// Because of the Conditional attribute, calls to this method, including evaluation of
		/// their arguments, are removed from builds that do not define DEBUG.
		/// </summary>
		[System.Diagnostics.Conditional("DEBUG")]
		internal static void LogEvent( string message )
		{
			
		}

		/// <summary>
		/// Processes mnemonic
		/// </summary>
		/// <param name="charCode">Char code</param>
		/// <param name="control">Control to process the mnemonic.</param>
		/// <returns>True if the mnemonic was processed; otherwise, false.</returns>
		protected internal virtual bool ProcessMnemonic( char charCode, System.Windows.Forms.Control control )
		{
			if ( null == control || ! control.Visible )
				return false;

			if ( ! this.Enabled || ! this.Visible )
				return false;

			if ( control is AutoHideControl )
			{
				// The first unpinned, docked pane whose mnemonic matches wins. Its result is
				// returned even when it is false, so later panes are never tried.
				foreach ( DockableControlPane pane in this.ControlPanes )
				{
					if ( null == pane.DockAreaPane
						|| ! pane.IsUnpinned )
						continue;

					if ( ! pane.IsMnemonic( charCode ) )
						continue;

					return pane.ProcessMnemonic( charCode );
				}
			}
			else if ( control is DockableWindow )
			{
				DockableWindow dw = (DockableWindow)control;
				DockablePaneBase pane = dw.Pane;
				if ( null == pane )
					return false;

				return pane.ProcessMnemonic( charCode );
			}
			else if ( control is UnpinnedTabArea )
			{
				UnpinnedTabArea ut = (UnpinnedTabArea)control;
				foreach ( UnpinnedTabManager utm in ut.TabGroups )
				{
					foreach ( Infragistics.Win.UltraWinTabs.ITabItem tabItem in utm.Tabs )
					{
						DockablePaneBase pane = tabItem as DockablePaneBase;
						if ( null == pane )
							continue;

						if ( ! pane.IsMnemonic( charCode ) )
							continue;

						return pane.ProcessMnemonic( charCode );
					}
				}
			}
			else if ( control is WindowDockingArea )
			{
				WindowDockingArea wda = (WindowDockingArea)control;
				return this.ProcessMnemonic( charCode, (DockableGroupPane)wda.Pane );
			}

			return false;
		}

		private bool ProcessMnemonic( char charCode, DockableGroupPane group )
		{
			if ( null == group )
				return false;

			// Process descendent groups and then the selected tab.
			// 
			foreach ( DockablePaneBase pane in group.Panes )
			{
				// The search is depth first. Nested groups are searched before a sibling's
				// mnemonic is checked, and the group itself is the fallback.
				if ( pane is DockableGroupPane 
					&& this.ProcessMnemonic( charCode, (DockableGroupPane)pane ) )
					return true;

				if ( pane.IsMnemonic( charCode ) )
					return pane.ProcessMnemonic( charCode );
			}

			return group.ProcessMnemonic( charCode );
		}
        #endregion //Code from FloatingWindow

        #region Code from UltraDockGrabHandleFrame

        private void InitializeAllowDrop(bool value)
        {
            // Before initialization nothing is changed.
            if (!this.IsInitialized)
                return;

            if (!this.CanSetAllowDrop)
                return;

            try
            {
                System.Security.Permissions.UIPermission UIPerm = new System.Security.Permissions.UIPermission(System.Security.Permissions.UIPermissionClipboard.AllClipboard);
                // If the demand throws, the exception is swallowed and none of the controls below
                // are updated.
                UIPerm.Demand();

                foreach (UnpinnedTabArea ut in this.UnpinnedTabAreas)
                {
                    ut.AllowDrop = value;
                }
                foreach (WindowDockingArea wda in this.WindowDockingAreas)
                {
                    wda.AllowDrop = value;
                }
                foreach (DockableWindow dw in this.DockableWindows)
                {
                    dw.AllowDrop = value;
                }

                // InitializeAllowDrop for the floating window controls.
                //
                foreach ( FloatingWindowContainer fwc in this.FloatingWindows )
                    fwc.AllowDrop = value;

                if ( null != this.AutoHideControl )
                    this.AutoHideControl.AllowDrop = value;
            }
            catch (System.Security.SecurityException)
            {
            }
        }

        private void InitializeAllowDrop(System.Windows.Forms.Control control, bool value)
        {
            try
            {
                System.Security.Permissions.UIPermission UIPerm = new System.Security.Permissions.UIPermission(System.Security.Permissions.UIPermissionClipboard.AllClipboard);
                UIPerm.Demand();
                // A failed demand leaves this control's AllowDrop unchanged, without raising an
                // error.
                control.AllowDrop = value;
            }
            catch (System.Security.SecurityException)
            {
            }
        }

        // If our host control is not  in Single Thread Apartment state, we should not be 
        // setting AllowDrop property on any controls since AllowDrop property will throw
        // a InvalidOperationException.
        // 
        private bool CanSetAllowDrop
        {
            get
            {
                // This is evaluated on the calling thread, so it reflects that thread's apartment
                // state.
                return System.Threading.ApartmentState.STA == System.Threading.Thread.CurrentThread.GetApartmentState();
            }
        }

        /// <summary>
        /// Processes a drag and drop action over one of the dock controls.
        /// </summary>
        protected internal virtual void ProcessDragDropAction(DockControlBase control, DragEventArgs e, DragDropAction action)
        {
			// We don't need to do anything else for drag leave and drop
			if(action == DragDropAction.DragLeave || action == DragDropAction.DragDrop)
			{
				// Reset dragOverElement to null when we get internal dragleave or drop events.
				//
				this.dragOverElement = null;
				return;
            }

			// Don't process nonapplicable controls
			if ( ! ( control is UnpinnedTabArea ) && ! ( control is WindowDockingArea ) && ! ( control is DockableWindow ) )
			{
				// A null control also fails the type checks above and returns here, before the
				// null test below.
				return;
			}

            if ( null == control || control.IsDisposed || control.Disposing )
                return;

            Infragistics.Win.IUltraControlElement ice = control as Infragistics.Win.IUltraControlElement;
            if (ice != null)
			{
				Infragistics.Win.ControlUIElementBase cue = ice.MainUIElement;

				if ( null != cue )
				{
					Point pt = new Point( e.X, e.Y );
					pt = control.PointToClient( pt );
					UIElement elem = cue.ElementFromPoint( pt );
				
                    // If the drag over element is same as the last one, return without taking any 
                    // action.
                    //
                    if ( elem == this.dragOverElement )
                        return;

                    this.dragOverElement = elem;

                    if ( null == elem )
                        return;

                    //if elem is one of the window tabs then point to the pane and select it
                    //
                    if ( elem.GetAncestor( typeof( Infragistics.Win.UltraWinTabs.TabItemButtonUIElement ) ) == null && 
                        elem.GetAncestor( typeof( Infragistics.Win.UltraWinTabs.TabItemUIElement ) )  == null )
                    {
                        // If a pane is being dragged over the area outside the tab, then still
                        // select it if the mouse is over a sliding group element.
                        //
                        if ( null == elem.GetAncestor( typeof( PaneSlidingGroupUIElement ) ) )
                        	return;
                    }

                    // The pane is cast directly, so the context found here is expected to be a
                    // pane or null.
                    DockablePaneBase pane = (DockablePaneBase)elem.GetContext( typeof( DockablePaneBase ), true );

                    if ( null == pane )
                        return;

                    // Show the flyout in unpinned state when dragging a tab over an auto-hide
                    // unpinned tab.
                    // 
					if ( pane.IsUnpinned && pane is DockableControlPane )
					{
						// The flyout is shown first. The pane is still selected below.
						this.ShowFlyoutPane( (DockableControlPane)pane, false, true, DefaultableBoolean.True );

						// Fall thru and select the pane.
					}

					pane.IsSelectedTab = true;
				}
			}
		}
		#endregion //Code from UltraDockGrabHandleFrame

        #region Code from DockableControlPane

		
		internal System.Drawing.Font CreateMetricsFont( TabManagerBase tabManager )
		{
			// Without a host control there is no base font, so callers must handle a null font.
			if ( null == this.HostControl )
				return null;

			// Metrics Font
			//
			// Create a font that can fit all the tabs displayed with their default appearance.
			int numOfTabs = tabManager.Tabs.Count;
			Infragistics.Win.UltraWinTabs.TabState[] tabStates = new Infragistics.Win.UltraWinTabs.TabState[] 
				{ 
					Infragistics.Win.UltraWinTabs.TabState.Normal,
					Infragistics.Win.UltraWinTabs.TabState.Selected | Infragistics.Win.UltraWinTabs.TabState.Active,
					Infragistics.Win.UltraWinTabs.TabState.HotTracked,
					Infragistics.Win.UltraWinTabs.TabState.Selected | Infragistics.Win.UltraWinTabs.TabState.Active | Infragistics.Win.UltraWinTabs.TabState.HotTracked
				};
			int numOfStates = tabStates.Length;
			// There is one entry per tab and state pair, laid out row by row. With 3 tabs and 4
			// states the array holds 12 entries, and tab 2, state 1 sits at index 2 * 4 + 1 = 9.
			AppearanceData[] dataAppearances = new AppearanceData[ numOfTabs * numOfStates ];
			for ( int i = 0; i < numOfTabs; i++ )
			{
				DockablePaneBase pane = tabManager.Tabs[ i ] as DockablePaneBase;
				for ( int j = 0; j < numOfStates; j++ )
				{
					int index = i * numOfStates + j;
					// Tabs that are not panes keep a default appearance, yet still take part in
					// the largest-font calculation.
					dataAppearances[ index ] = new AppearanceData( );

					if ( null != pane )
					{
						// A fresh flag value is built for every entry because the resolve call
						// takes it by ref and may change it.
						AppearancePropFlags flags = (AppearancePropFlags)0x03E00008L;
						pane.SettingsResolved.ResolveTabAppearance( ref dataAppearances[index],
							ref flags, tabStates[j], false );
					}
				}
			}

			return Infragistics.Win.Utilities.CreateLargestFont( dataAppearances, this.HostControl.Font, 
				DrawUtility.GetGdiDrawStringFlags( this ) );
		}


		internal void DirtyTabManagers( Utilities.TabManagerChangeType changeType )
		{
			foreach ( DockAreaPane dp in this.DockAreas )
				dp.DirtyTabInfo( changeType, true );

			this.DirtyUnpinnedTabManagers( changeType );
		}


		private void DirtyUnpinnedTabManagers( Utilities.TabManagerChangeType changeType )
		{
            if ( null == this.UnpinnedTabAreas )
                return;

			foreach ( UnpinnedTabArea area in this.UnpinnedTabAreas )
			{
				if ( null != area )
				{
					foreach ( UnpinnedTabManager manager in area.TabGroups )
						manager.DirtyTabInfo( changeType );
				}
			}
		}

		
		internal void NotifyValidateChildren( bool beforeValidate )
		{
			if ( 0 == this.validateChildrenCount && beforeValidate )
			{
				// Create a list of dock controls that need to be notified.
				//
				this.validateChildrenList = new List<DockControlBase>( );
				if ( null != this.autoHideControl )
					this.validateChildrenList.Add( this.autoHideControl );
				foreach ( WindowDockingArea wda in this.WindowDockingAreas )
					this.validateChildrenList.Add( wda );
				foreach ( DockableWindow dw in this.DockableWindows )
					this.validateChildrenList.Add( dw );

				foreach ( DockControlBase dc in this.validateChildrenList  )
				{
					// Skip controls that are disposed or being disposed since setting the
					// container control state on them would throw.
					// 
					if ( ! dc.Disposing && ! dc.IsDisposed )
						dc.SetContainerControlState( true );
				}
			}
			else if ( 1 == this.validateChildrenCount && ! beforeValidate )
			{
				// This walks the list captured at the outermost begin, so a dock control created
				// during validation is never reset here. The list is kept after the reset and is
				// rebuilt on the next outermost begin.
				foreach ( DockControlBase dc in this.validateChildrenList  )
				{
					// See the previous comment.
					// 
					if ( ! dc.Disposing && ! dc.IsDisposed )
						dc.SetContainerControlState( false );
				}
			}

			// The counter makes begin and end calls nest. Only the outermost begin (count 0 to 1)
			// builds the list and sets the container state, and only the matching end (count 1 to
			// 0) clears it. For example, two nested validations move the count 0, 1, 2, 1, 0, and
			// only the first and last steps touch the controls.
			this.validateChildrenCount += beforeValidate ? 1 : -1;
		}


		// ValidateChildren methods so the developer can
		// call ValidateChildren on dock manager to validate only the docking
		// sets or validate all the controls on the host.
		//
		/// <summary>
		/// Overloaded. Validates the last focused child control.
		/// </summary>
		/// <returns><b>True</b> if the control has been validated; otherwise, <b>false</b>.</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ValidateChildren( )
		{
			return this.ValidateChildren( ValidationSource.HostControl, ValidationConstraints.Selectable );
		}

		


		/// <summary>
		/// Overloaded. Validates the last focused child control on the form based on the specified validation constraint.
		/// </summary>
		/// <param name="validationConstraints">An OR combination of ValidationConstraints values.</param>
		/// <returns><b>True</b> if the control has been validated; otherwise, <b>false</b>.</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ValidateChildren( ValidationConstraints validationConstraints )
		{
			return this.ValidateChildren( ValidationSource.HostControl, validationConstraints );
		}

		/// <summary>
		/// Overloaded. Validates the last focused child control.
		/// </summary>
		/// <param name="validationSource">Source determining which controls to validate.</param>
		/// <returns><b>True</b> if the control has been validated; otherwise, <b>false</b>.</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ValidateChildren( ValidationSource validationSource )
		{
			return this.ValidateChildren( validationSource, ValidationConstraints.Selectable );
		}


		/// <summary>
		/// Overloaded. Validates the last focused child control on the form based on the specified validation constraint.
		/// </summary>
		/// <param name="validationSource">Source determining which controls to validate.</param>
		/// <param name="validationConstraints">An OR combination of ValidationConstraints values.</param>
		/// <returns><b>True</b> if the control has been validated; otherwise, <b>false</b>.</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ValidateChildren( ValidationSource validationSource,
			ValidationConstraints validationConstraints )
		{
			// The begin call is paired with the end call in the finally block. The nesting count
			// therefore returns to its previous value even when a validation handler throws.
			this.NotifyValidateChildren( true );
			try
			{
				if ( ValidationSource.HostControl == validationSource )
					return null == this.hostControl || this.hostControl.ValidateChildren( validationConstraints );
				// Docking Sets
				//
				else if ( ValidationSource.AllDockAreas == validationSource )
				{
					bool success = true;

					// Make a copy of the dock areas collection since it could get modified 
					// potentially while enumerating it.
					//
					WindowDockingArea [ ] dockAreas = (WindowDockingArea[])this.WindowDockingAreas.ToArray( typeof( WindowDockingArea ) );
					foreach ( WindowDockingArea wda in dockAreas )
					{
						// Every dock area is validated even after one fails, so all of them raise
						// their validation events. The result is false if any single area fails.
						if ( ! wda.ValidateChildren( validationConstraints ) )
							success = false;
					}

					return success;
				}

				// A validation source other than the two handled above validates nothing and
				// reports false.
				return false;
			}
			finally
			{
				this.NotifyValidateChildren( false );
			}
		}
		#endregion //Code from DockableControlPane
	
        #endregion BeingReleased

        #region CreateComponentRole

        /// <summary>
        /// Creates a <see cref="ComponentRole"/> for this <see cref="UltraDockManager"/>
        /// </summary>
        /// <returns>A <see cref="UltraDockManagerRole"/> for this <see cref="UltraDockManager"/></returns>
        protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
        {
            // Supplies the role that app styling uses to resolve this component's styles.
            return new UltraDockManagerRole(this);
        }

        #endregion //CreateComponentRole
        #region Code from DockAreaPane


		// Internal methods SuspendIsInViewEvents and ResumeIsInViewEvents to suspend/resume
		// IsInView events. In some cases this is necessary.
		//
		internal void SuspendIsInViewEvents( )
		{
			this.isInViewEventsSuspendedCount++;
		}

		internal void ResumeIsInViewEvents( bool verifyState )
		{
			// A resume without a matching suspend is ignored, so the count never goes below zero.
			if ( this.isInViewEventsSuspendedCount > 0 )
			{
				// Verification runs while the count is still 1, before the decrement.
				// VerifyIsInViewState suspends again (count 2) and resumes with false (back to 1),
				// so it neither recurses nor fires events. The pending events then fire once, when
				// this call brings the count to 0.
				if ( 1 == this.isInViewEventsSuspendedCount )
				{
					if ( verifyState )
						this.VerifyIsInViewState( );
				}

				this.isInViewEventsSuspendedCount--;

				if ( 0 == this.isInViewEventsSuspendedCount )
					this.FirePendingIsInViewEvents( );
			}
		}

		internal bool AreIsInViewEventsSuspended
		{
			get
			{
				return this.isInViewEventsSuspendedCount > 0;
			}
		}

		private void FirePendingIsInViewEvents( )
		{
			for ( int i = 0; i < this.DockAreas.Count; i++ )
			{
				this.FirePendingIsInViewEvents( this.DockAreas[i] );
			}
		}

		/// <summary>
		/// Recurses through group panes so that every control pane at any depth can fire its
		/// pending IsInView event.
		/// </summary>
		private void FirePendingIsInViewEvents( DockablePaneBase pane )
		{
			if ( pane is DockableControlPane )
			{
				( (DockableControlPane)pane ).FireIsInViewEventIfNecessary( );
			}
			else
			{
				DockableGroupPane groupPane = pane as DockableGroupPane;
				if ( null != groupPane )
				{
					for ( int i = 0; i < groupPane.Panes.Count; i++ )
					{
						this.FirePendingIsInViewEvents( groupPane.Panes[i] );
					}
				}
			}
		}

		internal void VerifyIsInViewState( )
		{
			this.SuspendIsInViewEvents( );
			try
			{
				for ( int i = 0; i < this.DockAreas.Count; i++ )
				{
					this.DockAreas[i].VerifyIsInViewState( true );
				}
			}
			finally
			{
				// Passing false here stops the resume from calling back into VerifyIsInViewState.
				this.ResumeIsInViewEvents( false );
			}
		}
		#endregion //Code from DockAreaPane

        #region Events

		/// <summary>
		/// Occurs before the docked state of a pane is toggled.
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_E_BeforeToggleDockState")]
		[LocalizedCategory("LC_Layout")]
		public event CancelablePaneEventHandler BeforeToggleDockState
		{
			// Handlers are stored in the component's event list under a per-event key, so events
			// without subscribers take no field storage.
			add { this.Events.AddHandler( EventBeforeToggleDockState, value ); }
			remove { this.Events.RemoveHandler( EventBeforeToggleDockState, value ); }
		}

		/// <summary>
		/// Occurs after the docked state of a pane has been toggled.
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_E_AfterToggleDockState")]
		[LocalizedCategory("LC_Layout")]
		public event PaneEventHandler AfterToggleDockState
		{
			add { this.Events.AddHandler( EventAfterToggleDockState, value ); }
			remove { this.Events.RemoveHandler( EventAfterToggleDockState, value ); }
		}

		/// <summary>
		/// Occurs after a change in the docking of a pane.
		/// </summary>
		[LocalizedDescription("LD_MenuItemInfo_E_AfterDockChange")]
		[LocalizedCategory("LC_Layout")]
		public event PaneEventHandler AfterDockChange
		{
			add { this.Events.AddHandler( EventAfterDockChange, value ); }
			remove { this.Events.RemoveHandler( EventAfterDockChange, value ); }
		}

		/// <summary>
		/// Occurs after a pane button has been clicked.
		/// </summary>
		[LocalizedDescription("LD_MenuItemInfo_E_AfterPaneButtonClick")]
		[LocalizedCategory("LC_Behavior")]
		public event PaneButtonEventHandler AfterPaneButtonClick
		{
			add { this.Events.AddHandler( EventAfterPaneButtonClick, value ); }
			remove { this.Events.RemoveHandler( EventAfterPaneButtonClick, value ); }
		}

		/// <summary>
		/// Occurs after a splitter bar has been dragged.
		/// </summary>
		[LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_MenuItemInfo_E_AfterSplitterDrag")]
		public event PanesEventHandler AfterSplitterDrag
		{
			add { this.Events.AddHandler( EventAfterSplitterDrag, value ); }
			remove { this.Events.RemoveHandler( EventAfterSplitterDrag, value ); }
		}

		/// <summary>
		/// Occurs before a change in the docking of a pane starts.
		/// </summary>
		[LocalizedDescription("LD_MenuItemInfo_E_BeforeDockChangeStart")]
		[LocalizedCategory("LC_Layout")]
		public event CancelablePaneEventHandler BeforeDockChangeStart
		{
			add { this.Events.AddHandler( EventBeforeDockChangeStart, value ); }
			remove { this.Events.RemoveHandler( EventBeforeDockChangeStart, value ); }
		}

		/// <summary>
		/// Occurs before a change in the docking of a pane.
		/// </summary>
		[LocalizedDescription("LD_MenuItemInfo_E_BeforeDockChange")]
		[LocalizedCategory("LC_Layout")]
		public event BeforeDockChangeEventHandler BeforeDockChange
		{
			add { this.Events.AddHandler( EventBeforeDockChange, value ); }
			remove { this.Events.RemoveHandler( EventBeforeDockChange, value ); }
		}

		/// <summary>
		/// Occurs before a pane button is clicked.
		/// </summary>
		[LocalizedDescription("LD_MenuItemInfo_E_BeforePaneButtonClick")]
		[LocalizedCategory("LC_Action")]
		public event CancelablePaneButtonEventHandler BeforePaneButtonClick
		{
			add { this.Events.AddHandler( EventBeforePaneButtonClick, value ); }
			remove { this.Events.RemoveHandler( EventBeforePaneButtonClick, value ); }
		}

		/// <summary>
		/// Occurs before a splitter bar is dragged.
		/// </summary>
		[LocalizedDescription("LD_MenuItemInfo_E_BeforeSplitterDrag")]
		[LocalizedCategory("LC_Layout")]
		public event CancelablePanesEventHandler BeforeSplitterDrag
		{
			add { this.Events.AddHandler( EventBeforeSplitterDrag, value ); }
			remove { this.Events.RemoveHandler( EventBeforeSplitterDrag, value ); }
		}

        #endregion //Events
		
	}
    #endregion // UltraDockManager
}
