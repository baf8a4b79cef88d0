namespace Infragistics.Win.UltraWinToolbars
{
    using System;

    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Security;
    using System.Security.Permissions;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    using Infragistics.Shared;
    using System.Windows.Forms.Layout;
    using System.Collections.Generic;

	public partial class UltraToolbarsManager : 
		UltraComponentControlManagerBase,
		System.ComponentModel.IExtenderProvider,		
		System.ComponentModel.ISupportInitialize,		
		Infragistics.Win.IImageListProvider,
		Infragistics.Win.IPopupItemProvider,		
		System.Windows.Forms.IMessageFilter,
		IUltraLicensedComponent,
		Infragistics.Win.IValidatorClient,
		Infragistics.Shared.Serialization.ICodeDomSerializableEX,
		System.Configuration.IPersistComponentSettings,
        Infragistics.Win.IHandleUserPreferenceChanged,
		Infragistics.Win.Notifications.INotificationBadgeSettingsOwner
	{
        #region Methods

            #region Customize

		/// <summary>
		/// Invokes the Customize dialog for all tools. Only functions if this is not an MDI child manager.
		/// </summary>
		public void Customize()
		{
			// The dialog is centered on, and its dock areas are laid out inside,
			// DockWithinContainer. Without a container there is nothing to customize, so the call
			// throws here, before any state changes.
			if ( null == this.DockWithinContainer )
				throw new InvalidOperationException( SR.GetString("LE_V2_Exception_104" ) );
			
			// When Office 2007 resolution is enforced, the dialog is allowed only at design time.
			// At run time the call throws instead of opening.
			if (this.EnforceOffice2007Resolution && !this.IsDesignMode)
				throw new InvalidOperationException(SR.GetString("ChangeUseCustomizeWhenCompatibilityIsEnabled"));
			
			CustomizeDialog customizeDialog = null;
			try
			{
				// Creating the customize dialog can throw an exception, for example when its
				// type cannot be loaded. In such cases don't let the exception go out to the
				// caller but instead fire the BeforeDisplayCustomizeDialog without a dialog.
				// 
				customizeDialog = this.CreateCustomizeDialog( );
			}
			catch ( Exception ) 
			{
				// Creating the dialog failed. The event still fires, with a null dialog, so
				// handlers can show their own UI or skip. The method returns without entering
				// customize mode, so no cleanup is needed.
				BeforeDisplayCustomizeDialogEventArgs e = new BeforeDisplayCustomizeDialogEventArgs( null );
				this.FireEvent( ToolbarEventIds.BeforeDisplayCustomizeDialog, e );
				return;
			}

			// A null dialog from CreateCustomizeDialog makes the whole method a no-op, and no
			// event fires in that case.
			if ( null != customizeDialog )
			{
				// Don't use app styling for the dialog in the designer.
				if (this.DesignMode)
					customizeDialog.UseAppStyling = false;
				else
					customizeDialog.UseAppStyling = this.ComponentRole.Enabled;

                // The field holds the customizer that belongs to the dialog, not the dialog
                // itself. The local variable is what gets shown and disposed at the end.
                this.customizeDialog = customizeDialog.ToolCustomizer;

                // This flag tracks whether the dock areas entered customize mode. If an exception
                // is thrown before that, cleanup must not call OnEndCustomizing on them.
                bool dockAreasSuspended = false;
                // The fade delay may change while the dialog is open. The old value is kept so the
                // floating-toolbar fade timer is refreshed after the dialog closes only when the
                // delay really changed.
                int oldFloatingToolbarFadeDelay = this.floatingToolbarFadeDelay;

                this.ForceExitEditMode();

                try
                {
                    // The customizing flag is set before the dock areas are notified, so anything
                    // they query while entering customize mode already sees the new state. The
                    // outer finally clears it in every case.
                    this.customizing = true;

                    RefreshStatusBar();

                    this.DockWithinContainer.SuspendLayout();

                    // Each of the four docked positions is visited; the loop bound relies on
                    // dockAreas holding exactly four slots, and null slots are skipped because a
                    // dock area may not have been created yet.
                    for (int i = 0; i < 4; i++)
                        if (this.dockAreas[i] != null)
                            this.dockAreas[i].OnBeginCustomizing();

                    // Layout is resumed before the dialog opens so the dock areas can repaint in
                    // customize mode. dockAreasSuspended is set only after this succeeds, so the
                    // finally block calls OnEndCustomizing only when OnBeginCustomizing has run
                    // for every area.
                    this.DockWithinContainer.ResumeLayout(true);
                    dockAreasSuspended = true;

                    this.NotifyCustomizeModeChange();

                    // Also reset the tool that captured the mouse.
                    // 
                    this.toolOwnerWithCapture = null;
                    // Leaving an active tool set would let keyboard or edit state carry into the
                    // dialog session. Both flags are passed as true here, whereas ShowPopupHelper
                    // passes false so an open popup stays visible.
                    this.InternalSetActiveTool( null, true, true );

                    this.DirtyChildElements();

                    customizeDialog.StartPosition = FormStartPosition.CenterParent;

                    BeforeDisplayCustomizeDialogEventArgs e = new BeforeDisplayCustomizeDialogEventArgs( customizeDialog );
                    this.FireEvent( ToolbarEventIds.BeforeDisplayCustomizeDialog, e );

					// A handler can cancel the dialog. In that case the hooks are never attached,
					// but the outer finally still runs the full exit sequence, because customize
					// mode was already entered.
					if ( !e.Cancel )
					{

						try
						{
							// Hook Activation tracking.
							// 
							bool traceActivation = false;

							// Subscribing to activation changes may need unmanaged-code
							// permission. Any failure is swallowed so the dialog still opens
							// without activation tracking.
							try
							{
								SecurityPermission perm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
								// An assert is made only where the environment allows asserting.
								// Otherwise the subscription is attempted under the caller's own
								// permissions.
								if ( Utilities.CanAssert )
									perm.Assert( );
								
								// traceActivation is set only after Assert has returned, so
								// RevertAssert in the finally runs only when there is an assert to
								// revert. Once the flag is set, it runs even if the subscription
								// itself throws.
								traceActivation = true;

								DropDownManager.ActivationChanged += new DropDownManager.ActivationChangedEventHandler( OnActivationChanged );
							}
							catch ( Exception ) { }
							finally 
							{
								if ( traceActivation )
									CodeAccessPermission.RevertAssert( );
							}

							// The mouse hook lets clicks on toolbars be treated as customization
							// actions while the modal dialog is open. It is removed in the finally
							// block below so it cannot outlive the dialog.
							this.MouseHook += this.OnMouseHookMessageReceived;

							this.customizeDialog.OnEnterCustomizeMode( this );

							// The design-mode value is captured once so the exit call in finally
							// matches the enter call, even if IsDesignMode changes while the
							// dialog is open.
							bool isDesignMode = this.IsDesignMode;
							try
							{
								// When in the design mode, enter the native message filter mode.
								// 
								if ( isDesignMode )
									Utilities.EnterNativeMessageFilterMode( );

								// Use the IUIService to show the dialog if it is available.
								// 
								IUIService iuiServiceObj = this.GetService( typeof( IUIService ) ) as IUIService;
								// Inside a designer host, IUIService shows the dialog parented to
								// the host. Outside a host, the form that contains the manager is
								// the owner. Any exception from showing the dialog is swallowed so
								// the exit sequence always runs.
								if ( null != iuiServiceObj )
									iuiServiceObj.ShowDialog( customizeDialog );
								else
									customizeDialog.ShowDialog( this.FindContainer( ) );
							}
							catch ( Exception ) { }
							finally
							{
								if ( isDesignMode )
									Utilities.ExitNativeMessageFilterMode( );
							}

							// OnExitCustomizeMode and AfterCustomizeDialogClosed run only if
							// ShowDialog returned or its exception was swallowed. An exception
							// from OnEnterCustomizeMode skips them both, and only the unhooking
							// below runs.
							this.customizeDialog.OnExitCustomizeMode( );

							this.FireEvent(ToolbarEventIds.AfterCustomizeDialogClosed, EventArgs.Empty);
						}
						finally
						{
							// Unsubscribing with a new delegate instance works because delegate
							// removal compares the target and method. It is also harmless if the
							// subscription above failed.
							DropDownManager.ActivationChanged -= new DropDownManager.ActivationChangedEventHandler( OnActivationChanged );

							this.MouseHook -= this.OnMouseHookMessageReceived;
						}
					}
                }
                finally
                {
                    this.customizing = false;

                    // When exiting out of customizing mode, reset the tool being customized in the
                    // customize mode back to null.
                    //
                    this.toolBeingCustomized = null;
                    this.menuItemBeingCustomized = null;

                    // The customizer field is disposed and cleared together, so a later call
                    // starts with no leftover customizer. It may still be null here if the dialog
                    // was created but setup failed early.
                    if ( null != this.customizeDialog )
                        this.customizeDialog.Dispose( );
                    this.customizeDialog = null;

                    if (dockAreasSuspended)
                    {
                        this.DockWithinContainer.SuspendLayout();

                        for (int i = 0; i < 4; i++)
                            if (this.dockAreas[i] != null)
                                this.dockAreas[i].OnEndCustomizing();

                        this.DockWithinContainer.ResumeLayout(true);
                    }

                    // Customize-mode listeners are notified on exit as well as entry, always after
                    // customizing is false, so they see the final state.
                    this.NotifyCustomizeModeChange();

                    // Submenus opened from inside the dialog would otherwise stay open after
                    // customize mode ends.
                    this.CloseAllOpenToolbarSubmenus();

                    this.DirtyChildElements();
            
                    this.RefreshStatusBar();

                    // Update the fade time for popup toolbars as we exit customize mode.
                    // 
                    if ( oldFloatingToolbarFadeDelay != this.floatingToolbarFadeDelay && ! this.DesignMode )
                    {
                        this.CheckFloatingToolbarFadeTimerState();
                        this.NotifyFloatingWindowsOfToolbarFadeTimerChange();
                    }

                    // The dialog itself is disposed last, after all state that refers to it has
                    // been reset.
                    if ( null != customizeDialog )
                        customizeDialog.Dispose( );
                }
			}

		}

            #endregion

		#region FromContainer and FromForm

		/// <summary>
		/// Returns the manager whose dock areas are sited on the specified container.
		/// </summary>
		/// <param name="container">The container to search.</param>
		/// <returns>The manager docked within the container or null if none is found.</returns>
		public static UltraToolbarsManager FromContainer( Control container )
		{
			// Only direct children of the container are checked. A dock area also has to point
			// back to this container, so a dock area moved onto a different container does not
			// match.
			if ( null != container && container.Controls.Count > 0 )
			{
				UltraToolbarsDockArea dockArea = null;

				foreach ( Control control in container.Controls )
				{
					dockArea = control as UltraToolbarsDockArea;

					if ( null != dockArea 
						&& null != dockArea.ToolbarsManager 
						&& dockArea.ToolbarsManager.DockWithinContainer == container )
						return dockArea.ToolbarsManager;
				}
			}

			return null;
		}

		/// <summary>
		/// Returns the manager whose dock areas are sited on the specified form.
		/// </summary>
		/// <param name="form">The form to search.</param>
		/// <returns>The manager docked within the form or null if none is found.</returns>
		public static UltraToolbarsManager FromForm( Form form )
		{
			// A Form is a Control, so this just searches the form's direct children.
			return FromContainer( form );
		}

		#endregion // FromContainer and FromForm

		#region Category and ResponseId Tool Properties Implementation Methods

		/// <summary>
		/// Returns all the categories of all the tools in the Tools collection.
		/// </summary>
		/// <returns>Returns all the categories of all the tools in the Tools collection.</returns>
		/// <remarks>
		/// <p><b>Note:</b> This method returns categories across all the tools in the Tools collection 
		/// and the merged tools.</p>
		/// </remarks>
		public string[] GetCategories( )			
		{
			// Create an array list that will hold the categories
			ArrayList categories = new ArrayList( this.Tools.Count );
                
			// This loop runs twice: once over Tools, then over MergedTools, then it stops. If
			// MergedTools is null, the second step yields null and the loop ends after Tools. If
			// Tools is MergedTools, it runs only once.
			for ( ToolsCollectionBase toolsCollection = this.Tools; toolsCollection != null; toolsCollection = toolsCollection == this.MergedTools ? null : this.MergedTools )
			{
				// Iterate thru the Tools collection and build the above categories array list.
				//
				foreach ( ToolBase tool in toolsCollection )
				{
					// Tools hidden by an MDI merge are left out, so the dialog does not list
					// categories the user cannot see.
					if ( tool.IsHiddenByMdiMerge )
						continue;

					// Use the CategoryResolved instead of Category since the category may be defaulted.
					// 
					string category = tool.CategoryResolved;

					if ( ToolbarsManagerUtilities.IsNullOrEmpty( category ) )
						continue;

					// The duplicate check uses ArrayList.Contains, which is case-sensitive. So
					// "File" and "file" appear as two categories here, while GetCategoryTools
					// compares without case.
					if ( !categories.Contains( category ) )
						categories.Add( category );
				}
			}

			// Shrink the array list capacity to the actual size.
			// 
			categories.TrimToSize( );

			// Copy the above categories to an array and return that array
			// 
			string[] cats = new string[ categories.Count ];
			categories.CopyTo( cats );

			return cats;
		}


		/// <summary>
		/// Returns an array of tools whose 'Category' property match the specified category.
		/// </summary>
		/// <param name="requestedCategory">Category for which to list the tools for.</param>
		/// <returns>Array of tools.</returns>
		/// <remarks>
		/// <p><b>Note:</b> Category comparison is case insensitive.
		/// Tools are collected from the Tools collection and the merged tools.</p>
		/// </remarks>		
		public ToolBase[] GetCategoryTools( string requestedCategory )
		{
			// Create an array list that will hold the tools in the specified category
			//
			ArrayList toolsInCategory = new ArrayList( this.Tools.Count );

			// This walks Tools and then MergedTools, the same as GetCategories.
			for ( ToolsCollectionBase toolsCollection = this.Tools; toolsCollection != null; toolsCollection = toolsCollection == this.MergedTools ? null : this.MergedTools )
			{

				// Iterate thru the main Tools collection and build the above toolsInCategory array list.
				//
				foreach ( ToolBase tool in toolsCollection )
				{
					if ( tool.IsHiddenByMdiMerge )
						continue;

					// Use the CategoryResolved instead of Category since the category may be defaulted.
					// 
					if ( null != tool.CategoryResolved && tool.CategoryResolved.Length > 0
						&& string.Compare( tool.CategoryResolved, requestedCategory, true ) == 0 )
						toolsInCategory.Add( tool );
				}
			}

			// Shrink the array list capacity to the actual size.
			// 
			toolsInCategory.TrimToSize( );

			// Copy the tools from the tools in category array list to an array of tools
			//
			ToolBase[] toolsInCategoryArray = new ToolBase[ toolsInCategory.Count ];
			toolsInCategory.CopyTo( toolsInCategoryArray );

			// Return the tools array
			//
			return toolsInCategoryArray;
		}


		#endregion // Category and ResponseId Tool Properties Implementation Methods

		#region GetDockHeight and GetDockWidth
		/// <summary>
		/// Gets the height of the dock area.
		/// </summary>
		/// <param name="dockArea">The dock area.</param>
		/// <returns>The height of the dock area.</returns>
		public int GetDockHeight( DockedPosition dockArea ) 
		{
            // Floating toolbars have no dock area. The enum value is used directly as the
            // dockAreas index, so only the four docked positions are valid.
            if (dockArea == DockedPosition.Floating)
                throw new ArgumentException(Shared.SR.GetString("LE_V2_Exception_105"));

            // This relies on the dock area for the position already existing. If the slot is null,
            // this throws rather than returning zero.
            return this.dockAreas[(int)dockArea].Height;
		}

		/// <summary>
		/// Gets the width of the dock area.
		/// </summary>
		/// <param name="dockArea">The dock area.</param>
		/// <returns>The width of the dock area.</returns>
        public int GetDockWidth(DockedPosition dockArea)
		{
			// The rule is the same as in GetDockHeight: Floating has no dock area slot.
			if ( dockArea == DockedPosition.Floating )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_106" ));

			return this.dockAreas[ (int)dockArea ].Width;
		}
		#endregion // GetDockHeight and GetDockWidth

		#region GetToolThatContainsControl

		/// <summary>
		/// Returns the tool that owns the given containedControl.
		/// </summary>
		/// <param name="containedControl">The control whose owning tool will be returned.</param>
		/// <returns></returns>
		/// <remarks>
		/// <p class="body">
		/// For example if a control, such as a combo or a text editor, is contained in a PopupControlContainerTool,
		/// you can use this method to get back the originating tool in the Tools collection. 
		/// </p>
		/// <p class="body">
		/// If this method is called from MdiChild manager and the passed in control is contained 
		/// in a tool of the parent manager, then the tool from the parent manager will be 
		/// returned back.
		/// </p>
		/// </remarks>
		public ToolBase GetToolThatContainsControl( Control containedControl )
		{
			if ( null == containedControl )
				throw new ArgumentNullException( SR.GetString( "LER_Exception_13" ) );

			// Check the parent manager if we are merged
			//
			ToolBase tool = null;

			// When merged, the parent's tools take priority. A control hosted by a parent tool is
			// reported as belonging to the parent manager's tool.
			if ( null != this.MdiParentManagerInternal && this.IsMdiMerged )
				tool = this.MdiParentManagerInternal.GetToolThatContainsControl( containedControl );

			if ( null != tool )
				return tool;

			// See if any of our tools is the owner of this control
			//
			tool = this.Tools.GetToolThatContainsControl( containedControl );

			if ( null != tool )
				return tool;

			// The merged tools are searched last. The result is null only if none of the three
			// sources owns the control.
			if ( null != this.mergedTools )
				return this.mergedTools.GetToolThatContainsControl( containedControl );

			// Nothing found return null
			//
			return null;
		}

		#endregion // GetToolThatContainsControl

		#region LoadFromBinary Methods

		/// <summary>
		/// Restores stored state into the Toolbars Manager and other controlling overhead.
		/// </summary>
		/// <param name="stream">Input Stream to load state.</param>
		/// <remarks>
		/// <p class="body">Use this method to restore toolbars if they were saved with the SaveAsBinary method.</p>
		/// </remarks>
		public void LoadFromBinary( System.IO.Stream stream) 
		{
			this.LoadHelper( stream, true );
		}

		/// <summary>
		/// Restores stored state into the Toolbars Manager and other controlling overhead.
		/// </summary>
		/// <param name="filename">File containing state.</param>
		/// <remarks>
		/// <p class="body">Use this method to restore toolbars if they were saved with the SaveAsBinary method.</p>
		/// </remarks>
		public void LoadFromBinary( string filename )
		{
			// The file must already exist. FileMode.Open throws if it does not, before any state
			// is touched.
			System.IO.FileStream stream = new System.IO.FileStream( filename, System.IO.FileMode.Open, System.IO.FileAccess.Read );

			try
			{
				this.LoadHelper( stream, true );
			}
			finally
			{
				// The stream is closed even if loading throws, so the file is never left locked.
				stream.Close();
			}
		}

		#endregion 

		#region LoadFromXml Methods

		/// <summary>
		/// Restores stored state into the Toolbars manager and other controlling overhead.
		/// </summary>
		/// <param name="stream">Input Stream to load state.</param>
		/// <remarks>
		/// <p class="body">Use this method to restore toolbars if they were saved with the SaveAsXml method.</p>
		/// </remarks>
		public void LoadFromXml( System.IO.Stream stream )
		{
			this.LoadHelper( stream, false );
		}

		/// <summary>
		/// Restores stored state into the Toolbars manager and other controlling overhead.
		/// </summary>
		/// <param name="filename">File containing state.</param>
		/// <remarks>
		/// <p class="body">Use this method to restore manager if it was saved with the SaveAsXml method.</p>
		/// </remarks>
		public void LoadFromXml( string filename )
		{
			// This is the XML counterpart of the binary file loader: the file must exist and is
			// always closed.
			System.IO.FileStream stream = new System.IO.FileStream( filename, System.IO.FileMode.Open, System.IO.FileAccess.Read );

			try
			{
				this.LoadHelper( stream, false );
			}
			finally
			{
				stream.Close();
			}
		}
		#endregion // LoadFromXml Methods

		#region OnPopupOpening

		internal void OnPopupOpening( PopupToolBase tool )
		{
			// The deactivate hook is added only for the first popup in a chain. Nested popups open
			// while CurrentPopupControl is set, so the hook is not added a second time.
			if ( null == this.CurrentPopupControl )
			{
				HookOwnedFormDeactivateEvent( );
			}
		}

		#endregion

		#region RefreshOpenLeafMenu

		/// <summary>
		/// Refreshes the menus if they are open
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void RefreshOpenLeafMenu( )
		{
			// The loop works on a copy of the list, because refreshing contents may open or close
			// popups and change PopupControls during the loop.
			PopupControlBase[] popups = this.PopupControls.ToArray( );

			// Loop through each menu and refresh it if it is a dropdown menu
			//
			foreach ( PopupControlBase popup in popups )
			{
				if ( null != popup && !popup.IsDisposed && null != popup.ControlElement )
				{
					// Contents are rebuilt only when no tool is being edited and no submenu of the
					// active item is open. Rebuilding then would discard the editor or the open
					// submenu.
					if ( null != popup.MenuAgent 
						&& null != popup.MenuAgent.PopupTool 
						// Don't refresh the contents of the popup while a tool is being edited.
						// 
						&& null == this.ToolBeingEdited
						// Only refresh the control if user hasn't opened a popup of a leaf item.
						// 
						&& ( null == popup.MenuAgent.ActiveMenuItem || ! popup.MenuAgent.ActiveMenuItem.IsOpen ) )
					{
						popup.MenuAgent.PopupTool.RefreshDropDownContents( );
					}

					// This runs for every live popup, even those skipped above, and it
					// dereferences MenuAgent without a null check. Every popup reaching here is
					// assumed to have a menu agent.
					popup.MenuAgent.RecalculateDropdownSize( );
					popup.ControlElement.DirtyChildElements( );
					// The exact type is compared, so a subclass of UltraToolbarsDockArea is not
					// dirtied here.
					if ( popup.Controls.Count > 0 && popup.Controls[0].GetType( ) == typeof( UltraToolbarsDockArea ) )
					{						
						((UltraToolbarsDockArea)popup.Controls[ 0 ]).DirtyChildElements( );
					}						
				}
			}
		}

		#endregion

		#region RefreshMerge


        /// <summary>
		/// Refreshes the merged tools visibility state. 
		/// </summary>
		/// <remarks>
		/// <p class="body">Call this method to refresh the visibility state of the merged tools. When called on an MDI child manager, the call is passed to the MDI parent manager.</p>
		/// </remarks>
		/// <seealso cref="MdiMergeable"/>
		/// <seealso cref="MergedTools"/>
		/// <seealso cref="ActiveMdiChildManager"/>
		public void RefreshMerge( )
		{
			// Only a manager taking part in MDI merging has anything to refresh.
			if ( !this.IsMdiMerged )
				return;

            // A child manager forwards to its parent. The merge is always rebuilt from the parent
            // side.
            if (null != this.MdiParentManagerInternal)
            {
                this.MdiParentManagerInternal.RefreshMerge();
                return;
            }

            if (null == this.ActiveMdiChildManager)
                return;

			// Redraw is turned off so the remerge does not flicker. The finally block turns it
			// back on even if the merge throws.
			this.SetRedraw( false );
			try
			{
                this.ActiveTool = null;
				// The selected ribbon tab is remembered because remerging can reset the selection.
				// It is restored only if the tab survived the merge and the ribbon is still
				// visible.
				RibbonTab ribbonTab = null;
				if ( this.HasRibbon && this.Ribbon.VisibleResolved )
					ribbonTab = this.Ribbon.SelectedTab;

				// Setting the same child manager again, with force set to true, redoes the merge
				// using the current MdiMergeable setting.
				this.InternalSetActiveMdiChildManager( this.ActiveMdiChildManager, this.MdiMergeable, true );

				if ( null != ribbonTab && ! ribbonTab.IsHiddenByMdiMerge && this.Ribbon.VisibleResolved )
					this.Ribbon.SelectedTab = ribbonTab;
			}
			finally
			{
				this.SetRedraw( true );
			}
		}

		#endregion // RefreshMerge

		#region RegisterCustomToolType

		/// <summary>
		/// Registers a provider implementing the IToolProvider interface. The provider is used to create tool instances. 
		/// </summary>
		/// <param name="toolProvider">Provider that is capable of creating tool instances.</param>
		/// <param name="toolID">Unique GUID id for this tool type</param>
		/// <param name="customizerDisplayName">The name that shows up in the customize dialog's side tree under the 'Items' tree node.</param>
		/// <param name="instanceNameBase">Base name for default instances created by the customize dialog. For example 'Thumbnail' for ThumbnailTool.</param>
		/// <returns>Returns true if the provider was registered successfully. False if the tool type id is already used by another provider.</returns>
		public static bool RegisterCustomToolType( IToolProvider toolProvider, System.Guid toolID, string customizerDisplayName, string instanceNameBase )
		{
			// The last argument marks this as a custom registration, as opposed to the built-in
			// tool types. It returns false when the GUID is already taken.
			return RegisterToolType( toolProvider, toolID, customizerDisplayName, instanceNameBase, true );
		}

		#endregion // RegisterCustomToolType
		
		#region ResetState

		/// <summary>
		/// Resets the usage data, removes the toolbars that are not stock toolbars, resets the
		/// customizations of the stock toolbars and resets the state of all tools and tool instances.
		/// </summary>
		public void ResetState()
		{
            // Usage data is reset first, so counts and recently-used flags are cleared even on
            // tools whose toolbars are removed next.
            this.ResetUsageData();

			// Iterate over the Toolbars collection and remove the non stock toolbars.
			// 
			object[] toolbars = this.Toolbars.All;
			foreach ( UltraToolbar toolbar in toolbars )
			{
				if ( !toolbar.IsStockToolbar )
					this.Toolbars.Remove( toolbar );
				else
					toolbar.Tools.ResetCustomizations( );
			}

			// Both each root tool and every instance of it are reset, since instances hold their
			// own state apart from the shared properties.
			foreach ( ToolBase tool in this.Tools )
			{
                tool.ResetState();
                foreach ( ToolBase instance in tool.SharedProps.ToolInstances )
                    instance.ResetState();
            }

            this.DirtyAllElements( );
        }
		#endregion // ResetState

		#region ResetToStandaloneManager

		/// <summary>
		/// Sets the toolbar manager back to standalone as opposed to being an MDI child manager.
		/// </summary>
		/// <remarks>
		/// This method can be called to change the UltraToolbarsManager back to standalone mode 
		/// if it was previously set as an MdiChild manager of another UltraToolbarsManager.
		/// </remarks>
		public void ResetToStandaloneManager()
		{
			// If this manager has already been merged in to another manager as 
			// a child manager, don't allow resetting back to standalone mode.
			//
			if ( null != this.mdiParentManager )
				throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationException_CantSetMergedManagerToStandalone" ) );

			// The merge flags are cleared so this manager can be set as an MDI child again later.
			if ( this.hasMdiParentManagerBeenSet )
				this.hasMdiParentManagerBeenSet = false;

			// Reset the member variable that indicates that the manager has been merged
			//
			if ( this.hasBeenMergedAtLeastOnce )
				this.hasBeenMergedAtLeastOnce = false;

			// A standalone manager needs its own message filter. It is added only when not already
			// active, so it is never registered twice.
			if ( ! this.messageFilterActive )
				this.AddMessageFilter( );
		}

		#endregion // ResetToStandaloneManager

		#region ResetToolbarsAndTools

		/// <summary>
		/// Deprecated. Use ResetState instead.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[ Obsolete( "The 'ResetToolbarsAndTools' method has been deprecated. Use the 'ResetState' method instead.", false ) ]
		public void ResetToolbarsAndTools( )
		{
			this.ResetState( );
		}

		#endregion // ResetToolbarsAndTools

		#region ResetUsageData

		/// <summary>
		/// Resets usage counts of all the tools and all the tool instances.
		/// </summary>
		public void ResetUsageData( )
		{			
			foreach ( ToolBase tool in this.Tools )
			{
				tool.ResetClickCount( );

				foreach ( ToolBase instance in tool.SharedProps.ToolInstances )
				{
					instance.ResetClickCount( );

					// The recently-used flag goes back to Default, so the personalized-menu logic
					// decides it again instead of keeping the user's choice.
					instance.CustomizedRecentlyUsed = DefaultableBoolean.Default;
				}							
			}
		}
		#endregion // ResetUsageData

		#region Restore

		/// <summary>
		/// Restores the manager to its restore point.
		/// </summary>
		/// <returns>True if the manager was restored otherwise false</returns>
		public bool Restore()
		{
			return this.Restore( this );
		}

		/// <summary>
        /// Restores the state of the manager [Internal Use].
        /// </summary>
        /// <param name="manager">The manager</param>
        /// <returns>True if the manager was restored otherwise false</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool Restore( UltraToolbarsManager manager )
		{
			// The restore point belongs to this manager but can be loaded into another manager.
			// The stream is always read from its start.
			if ( !this.HasRestorePoint )
				return false;
			
			bool oldForceControlsNameToSharedProps = manager.ForceControlNameToExtraSharedProps;
			try
			{
				// The flag is forced on only while loading and restored afterwards, even if
				// loading throws. Restored fires only after a successful load.
				manager.ForceControlNameToExtraSharedProps = true;
				this.restorePointStream.Seek( 0, System.IO.SeekOrigin.Begin );
				manager.LoadFromBinary( this.restorePointStream );
				manager.FireEvent( ToolbarEventIds.Restored, System.EventArgs.Empty );
			}
			finally
			{
				manager.ForceControlNameToExtraSharedProps = oldForceControlsNameToSharedProps;
			}

			return true;
		}
		#endregion // Restore

		#region RibbonGroupFromPoint
		/// <summary>
		/// Gets the ribbon group at the given point.
		/// </summary>
		/// <param name="point">The point to test.</param>
		/// <returns>A RibbonGroup object.</returns>
		public RibbonGroup RibbonGroupFromPoint( System.Drawing.Point point )
		{
			// This assumes a Ribbon object is always present. It is not checked for visibility.
			return ( this.Ribbon.GroupFromPoint( point ) );
		}
		#endregion // RibbonGroupFromPoint

		#region RibbonTabFromPoint
		/// <summary>
		/// Gets the ribbon tab at the given point.
		/// </summary>
		/// <param name="point">The point to test.</param>
		/// <returns>A RibbonTab object.</returns>
		public RibbonTab RibbonTabFromPoint( System.Drawing.Point point )
		{
			return ( this.Ribbon.TabFromPoint( point ) );
		}
		#endregion // RibbonTabFromPoint

		#region SaveAsBinary Methods

		/// <summary>
		///  Creates a serialized copy of the state of the toolbars into the given stream.
		/// </summary>
		/// <param name="stream">The stream to be serialized to</param>
		/// <param name="saveCustomizations">Indicates whether to persist the settings of the manager or only save
		/// customizations.
		/// </param>
		/// <remarks>
		/// <p class="body">Use this method to persist the entire collection of Toolbars into a stream. See LoadFromBinary method to reinstate the state of the stream.</p>		
		/// </remarks>
		public void SaveAsBinary(System.IO.Stream stream, bool saveCustomizations)
		{
			this.SaveHelper( stream, true, saveCustomizations );
		}

		/// <summary>
		///  Creates a serialized copy of the state of the toolbars into the given file.
		/// </summary>
		/// <param name="filename">The filename to serialize to</param>
		/// <param name="saveCustomizations">Indicates whether to persist the settings of the manager or only save
		/// customizations.
		/// </param>
		/// <remarks>
		/// <p class="body">Use this method to persist the entire collection of Toolbars into an external file. See LoadFromBinary method to reinstate the state of the file.</p>				
		/// </remarks>
		public void SaveAsBinary(string filename, bool saveCustomizations)
		{
			// FileMode.Create overwrites any existing file. The stream is closed even if saving
			// throws.
			System.IO.FileStream stream = new System.IO.FileStream( filename, System.IO.FileMode.Create, System.IO.FileAccess.Write );

			try
			{
				this.SaveHelper( stream, true, saveCustomizations );
			}
			finally
			{
				stream.Close();
			}
		}

		#endregion // SaveAsBinary Methods

		#region SaveAsXml Methods

		/// <summary>
		///  Creates a XML serialized copy of the state of the toolbars into the given stream.
		/// </summary>
		/// <param name="stream">The stream to be serialized to</param>
		/// <param name="saveCustomizations">Indicates whether to persist the settings of the manager or only save
		/// customizations.
		/// </param>
		/// <remarks>
		/// <p class="body">Use this method to persist the entire collection of Toolbars into a stream. See LoadFromXml method to reinstate the state of the stream.</p>				
		/// </remarks>
		public void SaveAsXml(	System.IO.Stream stream, bool saveCustomizations )
		{
			this.SaveHelper( stream, false, saveCustomizations );
		}

		/// <summary>
		///  Creates a XML serialized copy of the state of the toolbars into the given file.
		/// </summary>
		/// <param name="filename">The filename to serialize to</param>
		/// <param name="saveCustomizations">Indicates whether to persist the settings of the manager or only save
		/// customizations.
		/// </param>
		/// <remarks>
		/// <p class="body">Use this method to persist the entire collection of Toolbars into an external file. See LoadFromXml method to reinstate the state of the file.</p>				
		/// </remarks>
		public void SaveAsXml( string filename, bool saveCustomizations )
		{
			// This also overwrites an existing file and always closes the stream.
			System.IO.FileStream stream = new System.IO.FileStream( filename, System.IO.FileMode.Create, System.IO.FileAccess.Write );

			try
			{
				this.SaveHelper( stream, false, saveCustomizations );
			}
			finally
			{
				stream.Close();
			}
		}

		#endregion // SaveAsXml

		#region ShowPopup Methods

		/// <summary>
		/// Shows the specified PopupToolKey Tool in its default location
		/// </summary>
		/// <param name="popupToolKey">Key for a tool that derives from PopupToolBase in the Tools collection.</param>
		/// <exception cref="ArgumentException">Tool denoted by popupToolKey does not exist in the Tools collection or is not a PopupToolBase derived tool instance.</exception>		
		public void ShowPopup( string popupToolKey )
		{
			// With no position given, the popup opens at the current mouse position, with no
			// source control.
			this.ShowPopup( popupToolKey, Control.MousePosition, (Control)null );
		}

		/// <summary>
		/// Shows the specified PopupToolKey Tool in its default location with an option to show a mini toolbar
		/// </summary>
		/// <param name="popupToolKey">Key for a tool that derives from PopupToolBase in the Tools collection.</param>
        /// <param name="showMiniToolbar">True to show the summary tools from the tools owned by the popup tool in a mini toolbar.</param>
		/// <exception cref="ArgumentException">Tool denoted by popupToolKey does not exist in the Tools collection or is not a PopupToolBase derived tool instance.</exception>		
		public void ShowPopup(string popupToolKey, bool showMiniToolbar)
		{
			this.ShowPopup(popupToolKey, Control.MousePosition, (Control)null, showMiniToolbar);
		}

		/// <summary>
		/// Shows the specified PopupToolKey Tool at the specified location
		/// </summary>
		/// <param name="popupToolKey">Key for a tool that derives from PopupToolBase in the Tools collection.</param>
		/// <param name="screenPoint">Point in screen coordinates where to show the popup.</param>
		/// <exception cref="ArgumentException">Tool denoted by popupToolKey does not exist in the Tools collection or is not a PopupToolBase derived tool instance.</exception>		
		public void ShowPopup( string popupToolKey, System.Drawing.Point screenPoint )
		{
			this.ShowPopup( popupToolKey, screenPoint, (Control)null );
		}

		/// <summary>
		/// Shows the specified PopupToolKey Tool in its default location using the specified owner as its owner
		/// </summary>
		/// <param name="popupToolKey">Key for a tool that derives from PopupToolBase in the Tools collection.</param>
		/// <param name="owner">Owning control.</param>
		/// <exception cref="ArgumentException">Tool denoted by popupToolKey does not exist in the Tools collection or is not a PopupToolBase derived tool instance.</exception>		
		public void ShowPopup( string popupToolKey, System.Windows.Forms.Control owner )
		{
			this.ShowPopup( popupToolKey, owner, Control.MousePosition );
		}

		/// <summary>
		/// Shows the specified PopupToolKey Tool at the specified location using the specified owner as its owner
		/// </summary>
		/// <param name="popupToolKey">Key for a tool that derives from PopupToolBase in the Tools collection.</param>
		/// <param name="owner">Owning control.</param>
		/// <param name="screenPoint">Point in screen coordinates where to show the popup.</param>
		/// <exception cref="ArgumentException">Tool denoted by popupToolKey does not exist in the Tools collection or is not a PopupToolBase derived tool instance.</exception>		
		public void ShowPopup( string popupToolKey, System.Windows.Forms.Control owner, System.Drawing.Point screenPoint )
		{
			// The default drop direction follows menu alignment: with right-aligned menus the
			// popup opens to the left of the point.
			this.ShowPopup( popupToolKey, screenPoint, (Control)null, System.Drawing.Rectangle.Empty, 
				this.RightAlignedMenusResolved ? DropDownPosition.LeftOfExclusionRect : DropDownPosition.RightOfExclusionRect, owner );
		}

		/// <summary>
		/// Shows the specified PopupToolKey Tool at the specified location
		/// </summary>
		/// <param name="popupToolKey">Key for a tool that derives from PopupToolBase in the Tools collection.</param>
		/// <param name="screenPoint">Point in screen coordinates where to show the popup.</param>
		/// <param name="sourceControl">Source control that launched the popup.</param>
		/// <exception cref="ArgumentException">Tool denoted by popupToolKey does not exist in the Tools collection or is not a PopupToolBase derived tool instance.</exception>		
		public void ShowPopup( string popupToolKey, System.Drawing.Point screenPoint, System.Windows.Forms.Control sourceControl )
		{
			this.ShowPopup( popupToolKey, screenPoint, sourceControl, false );
		}

		/// <summary>
		/// Shows the specified PopupToolKey Tool at the specified location
		/// </summary>
		/// <param name="popupToolKey">Key for a tool that derives from PopupToolBase in the Tools collection.</param>
		/// <param name="screenPoint">Point in screen coordinates where to show the popup.</param>
		/// <param name="sourceControl">Source control that launched the popup.</param>
        /// <param name="showMiniToolbar">True to show the summary tools from the tools owned by the popup tool in a mini toolbar.</param>
		/// <exception cref="ArgumentException">Tool denoted by popupToolKey does not exist in the Tools collection or is not a PopupToolBase derived tool instance.</exception>		
        public void ShowPopup( string popupToolKey, System.Drawing.Point screenPoint, System.Windows.Forms.Control sourceControl, bool showMiniToolbar )
		{
			// The source-control overloads drop below the point instead of to the side.
			this.ShowPopup( popupToolKey, screenPoint, sourceControl, System.Drawing.Rectangle.Empty, DropDownPosition.BelowExclusionRect, (Control)null,this.RightAlignedMenusResolved,showMiniToolbar);
		}

		/// <summary>
		/// Shows the popup tool.
		/// </summary>
		/// <param name="popupTool"></param>
		/// <param name="screenPoint"></param>
		/// <param name="exclusionRect"></param>
		/// <param name="dropdownPosition"></param>
		/// <param name="sourceControl"></param>
		/// <param name="owner"></param>
		internal void ShowPopupHelper( PopupToolBase popupTool, System.Drawing.Point screenPoint, System.Drawing.Rectangle exclusionRect, DropDownPosition dropdownPosition , Control sourceControl , Control owner )
		{
			this.ShowPopupHelper( popupTool, screenPoint, exclusionRect, dropdownPosition, sourceControl, owner, this.RightAlignedMenusResolved, false );
		}

		internal void ShowPopupHelper( PopupToolBase popupTool, System.Drawing.Point screenPoint, System.Drawing.Rectangle exclusionRect, DropDownPosition dropdownPosition,
			Control sourceControl, Control owner, bool alignRight, bool showMiniToolbar )
		{

			// If we are an MDI child manager and the root tool of the given tool is
			// different than this popup tool, then recursively call ShowPopupHelper
			// method on the parent manager such that the manager from where the popup 
			// tool is located can take care of displaying the popup.
			//
			bool mdiParentTool = this.ShouldMdiParentPopupTool( popupTool );
			// A child manager's popup whose root tool is a parent tool is shown by the parent
			// manager, so the popup lives in the merged menu.
			if ( mdiParentTool )
			{
				ToolBase rootTool = popupTool.SharedProps.RootTool as ToolBase;
				PopupToolBase popup = this.GetParentRootTool( rootTool ) as PopupToolBase;

				if ( null != popup && popup != rootTool )
				{
					popup.ToolbarsManager.ShowPopupHelper( popup, screenPoint, exclusionRect, dropdownPosition, sourceControl, owner, alignRight, showMiniToolbar );

					return;
				}	
			}

			// Reset the tool with capture
			//
			this.toolOwnerWithCapture = null;
			
			this.ForceExitEditMode( );

			// Reset the active tool as well without hiding the current popup.
			//
			this.InternalSetActiveTool( null, false, true );

            Form sourceControlForm = null;
            // The form is taken from the source control, or from the owner when there is no source
            // control. It is used only to activate an MDI child.
            if (null != sourceControl)
                sourceControlForm = FindFormHelper( sourceControl );
            else
                sourceControlForm = FindFormHelper(owner);

			// Only activate MDI child.
			//
			if (null != sourceControlForm && sourceControlForm.IsMdiChild )
			{
				// Activating the child can trigger the MDI merge. The check below runs only on the
				// first pass, so a popup that now belongs to the parent is redirected once,
				// without an endless loop.
				ToolbarsManagerUtilities.ActivateForm( sourceControlForm );								
				
				// Activate may cause the MDI merge, in which case re-call ShowPopupHelper.
				//
				if ( ! mdiParentTool && this.ShouldMdiParentPopupTool( popupTool ) )
				{
					ShowPopupHelper( popupTool, screenPoint, exclusionRect, dropdownPosition, sourceControl, owner, alignRight, showMiniToolbar );
					return;
				}
			}

			// If the popup tool is hidden do not show the popup.
			// 
			if ( popupTool.IsHiddenByMdiMerge )
				return;

			// If owner is null and we are currently already displaying a popup,
			// then make the currently displayed popup be the owner by default rather
			// than the main form.
			//
			if ( null == owner && null != this.popupControls && this.popupControls.Count > 0 )
				owner = this.popupControls[ this.popupControls.Count - 1 ];


			// If owner is null, use the DockWithinContainer of the MDI parent manager when
			// merged, otherwise the manager's own DockWithinContainer.
			//
			if ( null == owner )
			{
				if ( null != this.MdiParentManagerInternal && this.IsMdiMerged )
					owner = this.MdiParentManagerInternal.DockWithinContainer;
				else
					owner = this.DockWithinContainer;
			}

			// If owner is still null, lets just use the sourceControl as the owner.
			//
			if ( null == owner )
				owner = sourceControl;

			// If all else fails, then throw
			//
			if ( null == owner )
				throw new InvalidOperationException( SR.GetString( "LE_V2_Exception_120" ) );

			System.Drawing.Rectangle tmpExclusionRect;

			// An empty exclusion rect becomes a 1x1 rect ending at the point. For example, point
			// (100,50) gives a rect at (99,49) of size 1x1, so the popup lands just past the
			// click.
			if ( exclusionRect.IsEmpty )
				tmpExclusionRect = new Rectangle( screenPoint.X - 1, screenPoint.Y - 1, 
					1, 1 );
			else
				tmpExclusionRect = exclusionRect;
			
			// Show the popup
			//
            popupTool.DropDown( owner, screenPoint, tmpExclusionRect, dropdownPosition, false, false, alignRight, true, sourceControl, popupTool.GetSplitMonitorAction(), showMiniToolbar);
		}

		/// <summary>
		/// Shows the specified PopupToolKey Tool at the specified location
		/// </summary>
		/// <param name="popupToolKey">Key for a tool that derives from PopupToolBase in the Tools collection.</param>
		/// <param name="screenPoint">Point in screen coordinates where to show the popup.</param>
		/// <param name="sourceControl">Source control that launched the popup.</param>
		/// <param name="exclusionRect">Does not overlap this rectangle.</param>
		/// <param name="dropdownPosition">Determines how the popup is aligned in relation to given screenPoint and exclusionRect.</param>
		/// <exception cref="ArgumentException">Tool denoted by popupToolKey does not exist in the Tools collection or is not a PopupToolBase derived tool instance.</exception>		
		public void ShowPopup( string popupToolKey, System.Drawing.Point screenPoint, System.Windows.Forms.Control sourceControl, System.Drawing.Rectangle exclusionRect, DropDownPosition dropdownPosition )
		{
			this.ShowPopup( popupToolKey, screenPoint, sourceControl, exclusionRect, dropdownPosition, null );
		}

		/// <summary>
		/// Shows the specified PopupToolKey Tool at the specified location
		/// </summary>
		/// <param name="popupToolKey">Key for a tool that derives from PopupToolBase in the Tools collection.</param>
		/// <param name="screenPoint">Point in screen coordinates where to show the popup.</param>
		/// <param name="sourceControl">Source control that launched the popup.</param>
		/// <param name="exclusionRect">Does not overlap this rectangle.</param>
		/// <param name="dropdownPosition">Determines how the popup is aligned in relation to given screenPoint and exclusionRect.</param>
		/// <param name="owner">Owning control.</param>
		/// <exception cref="ArgumentException">Tool denoted by popupToolKey does not exist in the Tools collection or is not a PopupToolBase derived tool instance.</exception>		
		public void ShowPopup( string popupToolKey, System.Drawing.Point screenPoint, System.Windows.Forms.Control sourceControl, System.Drawing.Rectangle exclusionRect, DropDownPosition dropdownPosition, System.Windows.Forms.Control owner )
		{
			this.ShowPopup(popupToolKey, screenPoint,sourceControl, exclusionRect, dropdownPosition, owner, this.RightAlignedMenusResolved);
		}

		/// <summary>
		/// Shows the specified PopupToolKey Tool at the specified location
		/// </summary>
		/// <param name="popupToolKey">Key for a tool that derives from PopupToolBase in the Tools collection.</param>
		/// <param name="screenPoint">Point in screen coordinates where to show the popup.</param>
		/// <param name="sourceControl">Source control that launched the popup.</param>
		/// <param name="exclusionRect">Does not overlap this rectangle.</param>
		/// <param name="dropdownPosition">Determines how the popup is aligned in relation to given screenPoint and exclusionRect.</param>
		/// <param name="owner">Owning control.</param>
		/// <param name="alignRight">Determines if the user wants to show a right aligned popup.</param>
		/// <exception cref="ArgumentException">Tool denoted by popupToolKey does not exist in the Tools collection or is not a PopupToolBase derived tool instance.</exception>		
		public void ShowPopup( string popupToolKey, System.Drawing.Point screenPoint, System.Windows.Forms.Control sourceControl, System.Drawing.Rectangle exclusionRect, DropDownPosition dropdownPosition, System.Windows.Forms.Control owner,bool alignRight )
		{
			this.ShowPopup(popupToolKey, screenPoint,sourceControl, exclusionRect, dropdownPosition, owner, alignRight,false);
		}

		/// <summary>
		/// Shows the specified PopupToolKey Tool at the specified location
		/// </summary>
		/// <param name="popupToolKey">Key for a tool that derives from PopupToolBase in the Tools collection.</param>
		/// <param name="screenPoint">Point in screen coordinates where to show the popup.</param>
		/// <param name="sourceControl">Source control that launched the popup.</param>
		/// <param name="exclusionRect">Does not overlap this rectangle.</param>
		/// <param name="dropdownPosition">Determines how the popup is aligned in relation to given screenPoint and exclusionRect.</param>
		/// <param name="owner">Owning control.</param>
		/// <param name="alignRight">Determines if the user wants to show a right aligned popup.</param>
        /// <param name="showMiniToolbar">True to show the summary tools from the tools owned by the popup tool in a mini toolbar.</param>
		/// <exception cref="ArgumentException">Tool denoted by popupToolKey does not exist in the Tools collection or is not a PopupToolBase derived tool instance.</exception>		
        public void ShowPopup( string popupToolKey, System.Drawing.Point screenPoint, System.Windows.Forms.Control sourceControl, System.Drawing.Rectangle exclusionRect, DropDownPosition dropdownPosition, System.Windows.Forms.Control owner, bool alignRight, bool showMiniToolbar )
		{
			// If this is an MDI child manager, then pass thru to the MDI parent manager.
			//
			if ( null != this.MdiParentManagerInternal && this.IsMdiMerged )
			{
				this.MdiParentManagerInternal.ShowPopup( popupToolKey, screenPoint, sourceControl, exclusionRect, dropdownPosition, owner,alignRight, showMiniToolbar );
				return;
			}

			// Retrieve the tool from the Tools collection
			//
			ToolBase tool = null;
			// Tools is looked up first. A missing tool, a tool that is not a popup, or one hidden
			// by the merge falls through to the merged tools.
			int toolIndex = this.Tools.IndexOf( popupToolKey );
			if ( 0 <= toolIndex )
				tool = this.Tools[ toolIndex ];

            ToolBase subTool;

            if (null == tool || null == tool.PopupTool || tool.IsHiddenByMdiMerge)
            {
                // Check the MergedTools as well, comparing the interned lowercase keys.
                //
                if (null != mergedTools)
                {
                    // Keys are compared by reference to the interned lowercase key, which avoids
                    // string comparisons. This depends on KeyLowercaseInterned being interned with
                    // the same current-culture lowercasing.
                    string lowerKey = string.Intern(popupToolKey.ToLower(System.Globalization.CultureInfo.CurrentCulture));
                    int count = this.mergedTools.Count;

                    for (int i = 0; i < count; i++)
                    {
                        subTool = this.mergedTools[i];
                        if ((object)lowerKey == (object)((IKeyedSubObjectEx)subTool).KeyLowercaseInterned &&
                            null != subTool.PopupTool)
                        {
                            tool = subTool;
                            break;
                        }
                    }
                }
            }

			// If the key is found in Tools but the tool is not a popup, and the merged tools do
			// not match it, the Tools entry is kept. That case ends in the "not a popup" error
			// below.
			if ( null == tool )
				throw new ArgumentException( SR.GetString( "LER_Exception_11", popupToolKey ) );
			
			// For the AutoCreated tools, we need to attach to the underlying tools
			// before we can show the popup.
			//
			tool.AttachToUnderlyingTool( );

			// Check the PopupTool
			//
			PopupToolBase popupTool = tool.PopupTool;

			if ( null == popupTool )
				throw new ArgumentException( SR.GetString( "LER_Exception_12", popupToolKey ) );

			// Show the popup
			//
            ShowPopupHelper(popupTool, screenPoint, exclusionRect, dropdownPosition, sourceControl, owner, alignRight, showMiniToolbar);
		}

		/// <summary>
		/// Shows the notify icon popup.
		/// </summary>
		/// <param name="popupToolKey">Key for a tool that derives from PopupToolBase in the Tools collection.</param>
		/// <param name="screenPoint">Point in screen coordinates where to show the popup.</param>
		public void ShowPopupForNotifyIcon( string popupToolKey, System.Drawing.Point screenPoint ) 
		{
			this.ShowPopupForNotifyIcon( popupToolKey, screenPoint, false );
		}
		
		/// <summary>
		/// Shows the notify icon popup.
		/// </summary>
		/// <param name="popupToolKey">Key for a tool that derives from PopupToolBase in the Tools collection.</param>
		/// <param name="screenPoint">Point in screen coordinates where to show the popup.</param>
		/// <param name="alignRight">Determines if the user wants to show a right aligned popup.</param>
		public void ShowPopupForNotifyIcon( string popupToolKey, System.Drawing.Point screenPoint, bool alignRight ) 
		{
			PopupToolBase popupTool = null;

			// Unlike ShowPopup, only Tools is searched here. A missing or non-popup key does
			// nothing and does not throw.
			if ( this.Tools.Exists( popupToolKey ) )
			{
				popupTool = this.Tools[ popupToolKey ] as PopupToolBase;
			}

			if ( null != popupTool )
			{

				// A hidden topmost form placed off screen, at (-10000,-10000), owns the tray
				// popup. It is activated so the popup can take focus and close when the user
				// clicks elsewhere.
				NotifyIconOwnerForm ownerForm = new NotifyIconOwnerForm(popupTool);
				ownerForm.ShowInTaskbar = false;
				ownerForm.StartPosition = FormStartPosition.Manual;
				ownerForm.Location = new Point(-10000, -10000 );
				ownerForm.TopMost = true;
				
				ownerForm.Show();
				ToolbarsManagerUtilities.ActivateForm(ownerForm);

				// Make the exclusion rect bigger than empty.
				Rectangle exclusionRect = new Rectangle( screenPoint, new Size( 2, 2 ) );
				
				// Show the dropdown.  
				//
				this.ShowPopup( popupToolKey, screenPoint, null, exclusionRect, DropDownPosition.BelowExclusionRect, ownerForm, alignRight );
				
			}
		}

		#endregion // ShowPopup Methods

		#region ShowToolbarListPopup Methods
		/// <summary>
		/// Shows a list of toolbars and menus that the user can use to restore hidden toolbars or menus.
		/// </summary>
		/// <param name="screenPoint">Location in screen coordinates where the popup should be displayed.</param>		
		///	<remarks>
		///  <p class="body">Shows a popup menu with a list of all hidden toolbars, scroll bar buttons, and visible menus in this manager.  </p> 
		/// </remarks> 
		public void ShowToolbarListPopup( System.Drawing.Point screenPoint )
		{
			// If called from a child manager, call into the parent manager instead if merged.
			// 
			if ( null != this.MdiParentManagerInternal && this.IsMdiMerged )
			{
				this.MdiParentManagerInternal.ShowToolbarListPopup( screenPoint );
				return;
			}

			this.ShowToolbarListPopup( screenPoint, null );
		}

		/// <summary>
		/// Shows a list of toolbars and menus that the user can use to restore hidden toolbars or menus for the specified tool.
		/// </summary>
		/// <param name="screenPoint">Location in screen coordinates where the popup should be displayed.</param>
		/// <param name="tool">Tool for which to display the customization popup that lists the tools underneath it.</param>
		public void ShowToolbarListPopup( System.Drawing.Point screenPoint, ToolBase tool )
		{
			Control ownerOfPopup = null;

            if (null != tool && null != this.popupControls)
            {
                // Look through the entire list of popups for the one containing the tool.
                //
                int count = this.PopupControls.Count;
                
                // The search starts from the newest popup, so the innermost popup that contains
                // the tool becomes the owner.
                for (int i = count - 1; i >= 0; i--)
                {
                    PopupControlBase owningPopup = this.PopupControls[i] as PopupControlBase;

				    if ( null != owningPopup &&
					    null != owningPopup.MenuAgent &&
					    owningPopup.MenuAgent.ContainsTool( tool ) )
				    {
					    ownerOfPopup = owningPopup;
                        break;
				    }
                }
            }

			this.ShowToolbarListPopup( screenPoint, tool, ownerOfPopup );
		}

		internal void ShowToolbarListPopup( System.Drawing.Point screenPoint, ToolBase tool, Control dropDownOwner )
		{
			// Toolbar checkmarks are shown when only the ribbon is present, or when the tool sits
			// in a popup.
			bool showToolbarButtonchecks = 0 == this.Toolbars.Count && this.Ribbon.VisibleResolved;
			if ( null != tool && tool.OwnerIsPopup )
				showToolbarButtonchecks = true;

			// Restore actions are offered unless the ribbon is visible and shows its tabs as plain
			// text.
			bool showRestoreActions = ! this.Ribbon.VisibleResolved 
				|| Ribbon.TabItemAreaDisplayStyle != TabItemAreaDisplayStyle.Text;

			this.ShowToolbarListPopup( screenPoint, tool, dropDownOwner,
				showToolbarButtonchecks, ! this.Ribbon.QuickAccessToolbar.VisibleResolved, 
				null == tool || ! this.Ribbon.QuickAccessToolbar.VisibleResolved, showRestoreActions );

		}
		#endregion // ShowToolbarListPopup Methods
		
        #endregion // Methods

	}
}
