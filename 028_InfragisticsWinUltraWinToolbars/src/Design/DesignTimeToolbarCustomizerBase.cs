using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;

using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinToolbars.Design;
using System.Diagnostics;
using Infragistics.Shared;
using Infragistics.Win;


namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>
	/// Base implementation of <see cref="IToolbarCustomizer"/> which is intended to be used in designer time.
	/// </summary>
	internal abstract class DesignTimeToolbarCustomizerBase : ToolbarCustomizerBase
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		protected DesignTimeToolbarCustomizerBase()
		{
		}

		#endregion //Constructor

        #region Base Overrides

        #region Dispose

        /// <summary>
        /// Disposes all managed objects within the class
        /// </summary>
        public override void Dispose()
        {
            // Dispose the internal toolbars manager if we created one using the
            // InternalManager property.
            //
            if (null != internalToolbarsManager)
            {
                internalToolbarsManager.Dispose();
                internalToolbarsManager = null;
            }

            base.Dispose();
        }

        #endregion //Dispose

        #region DisplayNewToolContextMenu

        /// <summary>
        /// Displays the context menu for new tool placeholders tool that's used to display new tools.
        /// </summary>
		/// <param name="placeHolder">NewToolPlaceHolderTool instance that's currently selected and for which the menu to.</param>
		/// <param name="screenPt">Screen coordinates where the menu is to be displayed.</param>
		public override void DisplayNewToolContextMenu( NewToolPlaceHolderTool placeHolder, Point screenPt )
		{
			// Without an internal manager there is nothing to host the popup; it is null once the
			// customizer is disposed.
			if ( null == this.InternalManager )
				return;

			// Any open edit menu is closed first so only one customizer popup is up at a time.
			this.CloseToolContextMenus( );

			// Set the ToolBeingCustomized to an empty tool.
			//
			this.ManagerBeingDesigned.ToolBeingCustomized = null;

            // Setting the placeholder also clears ToolBeingEdited, so ToolBeingCustomized resolves
            // to the placeholder from here on.
            this.PlaceHolderTool = placeHolder;

			// A null placeholder would leave ToolBeingCustomized null, and the new tool menu click
			// handler reads its UIElement.
			Debug.Assert( null != this.PlaceHolderTool, "No place holder tool ! " );

			// Passing true builds the menu now; the drop-down handler builds it again with false
			// just before it shows.
			DesignerUtilities.InitializeNewToolPopupMenu( 
				this.InternalManager, 
				this.ManagerBeingDesigned, 
				true );

            // The key must match the one OnToolContextMenuDropDown checks, or the menu items are
            // never refreshed when it drops down.
            this.InternalManager.ShowPopup( "new_tool_menu", screenPt, null,
                Rectangle.Empty, DropDownPosition.BelowExclusionRect );
		}

        #endregion //DisplayNewToolContextMenu

        #region DisplayToolContextMenu

        /// <summary>
        /// Displays the context menu for the specified tool at the specified location.
        /// </summary>
		/// <param name="tool">Tool whose context menu to display.</param>
		/// <param name="pt">Position where to display the menu in the screen coordinates system. </param>
        /// <param name="exclusionRect">Rectangle which is to be referened in positioning the menu.</param> 
        /// <param name="dropdownPosition">Indicates where the popup is to be displayed with respect to the exclusion rectangle.</param>
		public override void DisplayToolContextMenu( ToolBase tool, Point pt, Rectangle exclusionRect, DropDownPosition dropdownPosition )
		{
			( ( IToolbarCustomizer )this ).CloseToolContextMenus( );

			// A null tool, a missing manager or a tool that cannot be modified shows no menu, and
			// ToolBeingEdited keeps its previous value.
			if ( null == tool )
				return;

			if ( null == this.InternalManager )
				return;

			if ( ! tool.CanBeModified )
				return;
			
			// This clears the placeholder, so clicks in this menu act on this tool and not on an
			// earlier placeholder.
			this.ToolBeingEdited = tool;

			DesignerUtilities.InitializeEditToolPopupMenu( 
				this.InternalManager,
				this.ToolBeingEdited, 
				true,
				this.IsDesignMode );

			// The exclusion rectangle and drop-down position are passed through, so the caller
			// decides where the menu goes.
			this.InternalManager.ShowPopup( "context_menu", 
				pt, null, exclusionRect, dropdownPosition );
		}

        #endregion //DisplayToolContextMenu

        #region DisplayToolbarList

        /// <summary>
        /// Displays the toolbar list popup as a result of the end user clicking
        /// on the toolbar list pop up tool.
        /// </summary>
        /// <param name="screenPt">The point to display the popup at.</param>
		public override void DisplayToolbarList( Point screenPt )
		{
			// Close context menus first. This is necessary for the Appearance dlg to properly update.
			// 
			( ( IToolbarCustomizer )this ).CloseToolContextMenus( );

			// When the toolbar list is not to be shown, ToolbarListAgent returns null, so this
			// check must come before the agent is used.
			if ( !this.ShouldDisplayToolbarList )
				return;

			// The list is rebuilt on every display so it reflects toolbars added, removed or
			// renamed since the last one.
			this.ToolbarListAgent.MenuItems.Clear( );

			foreach ( UltraToolbar toolbar in this.ManagerBeingDesigned.Toolbars )
			{
				// The main menu bar is left out of the list, so it cannot be toggled from here.
				if ( toolbar.IsMainMenuBar )
					continue;

				this.ToolbarListAgent.MenuItems.Add( new ToolbarListMenuItem( toolbar ) );
			}

			this.ToolbarListAgent.DropDown( 
				this.DockWithinContainer, 
				screenPt, 
				Rectangle.Empty, 
				DropDownPosition.BelowExclusionRect, 
				false, 
				true, 
				false, 
                true);
		}

        #endregion //DisplayToolbarList

        #region ExpandToolbarsToDisplayAllTools

        /// <summary>
        /// Returns true if the toolbar docking area should
        /// expand its visibility to allow the customizer to
        /// display all hidden tools.
        /// </summary>
		public override bool ExpandToolbarsToDisplayAllTools
		{
			// At design time every tool has to be reachable for editing, so the dock areas always
			// expand to show hidden tools.
			get { return true; }
		}

        #endregion //ExpandToolbarsToDisplayAllTools

        #region OnEnterCustomizeMode
        /// <summary>
        /// Overridden. Invoked when the end user wants to customize the tool.
        /// </summary>
        /// <param name="managerBeingDesigned"></param>
        public override void OnEnterCustomizeMode(UltraToolbarsManager managerBeingDesigned)
        {
            base.OnEnterCustomizeMode(managerBeingDesigned);
            // The selection is cleared after the base call, so nothing chosen in a previous
            // session carries over.
            this.LastSelectedObject = null;
        }
        #endregion //OnEnterCustomizeMode
        
        #region OnExitCustomizeMode
        /// <summary>
        /// Invoked when the customer leaves customize mode.
        /// </summary>
        public override void OnExitCustomizeMode()
        {
            base.OnExitCustomizeMode();            
            // Clearing the selection also invalidates the last selected element, which redraws it
            // without the selection marking.
            this.LastSelectedObject = null;
        }
        #endregion //OnExitCustomizeMode

        #region OnExistingToolsInserted

        /// <summary>
        /// Notification that existing tools have been inserted into the specified collection
        /// </summary>
		public override void OnExistingToolsInserted( ToolsCollectionBase destination )
		{
			// A null destination is ignored. Only the owner types below get their open drop-downs
			// refreshed.
			if ( null != destination )
			{
				if ( destination.OwnerIsPopupMenu )
					( (PopupMenuTool)destination.Owner ).RefreshDropDownContents( );
				else if ( destination.Owner is UltraTaskPaneToolbar )
					( (UltraTaskPaneToolbar)destination.Owner ).NavigationMenuTool.RefreshDropDownContents( );
				else if ( destination.Owner is ApplicationMenuAreaBase )
					((ApplicationMenuAreaBase)destination.Owner).FileMenu.RefreshDropDownContents();
				else if ( destination.Owner is UltraToolbarBase )
				{
					UltraToolbarBase destinationToolbar = destination.Owner as UltraToolbarBase;
					// A refresh is only needed when one of the toolbar's drop-downs is open and
					// would otherwise show stale contents.
					if ( destinationToolbar.IsAnyToolOpen )
					{
						if ( null != destinationToolbar.ToolbarsManager )
						{
							QuickCustomizeToolBase quickCustomizeTool = destinationToolbar.QuickCustomizeTool;
							if ( null != quickCustomizeTool && quickCustomizeTool.IsOpen )
							{
								// If the tool is being added to the quick access toolbar,
								// the quick access toolbar element should've been 
								// initialized. This will force creation of the quick access
								// toolbar element. Need to call RefreshDropDownContents in 
								// either case otherwise the open drop downs won't get refreshed.
								// 
								if ( destinationToolbar is QuickAccessToolbar )
								{
									// Verifying the ribbon container's child elements creates the
									// quick access toolbar element before the drop-down refresh
									// relies on it.
									UltraToolbarsDockArea ribbonContainer = 
										((QuickAccessToolbar)destinationToolbar).Ribbon.RibbonContainer;

									if ( null != ribbonContainer )
										ribbonContainer.ControlElement.VerifyChildElements( );
								}
								
								quickCustomizeTool.RefreshDropDownContents( );

                                // When the selected tool lives in the bumped tools toolbar, select
                                // the matching tool from the refreshed bumped tools toolbar so that
                                // the newly displayed tool is the one being customized.
                                //
                                if (this.SelectedObject is ToolBase)
                                {
                                    // Refreshing rebuilds the bumped tools toolbar, so the
                                    // selected clone may no longer be the tool that is displayed.
                                    ToolBase selectedTool = this.SelectedObject as ToolBase;

                                    if (selectedTool.OwnerIsToolbarInternal &&
                                        selectedTool.OwningToolbarInternal.IsBumpedToolsToolbar &&
                                        selectedTool.OwningToolbarInternal.MainRootToolbar == destinationToolbar)
                                    {
                                        QuickCustomizeAgentBase agent = destinationToolbar.QuickCustomizeTool.MenuAgent as QuickCustomizeAgentBase;

                                        if (null != agent && null != agent.BumpedToolsToolbar)
                                        {
                                            // Clones are matched through ClonedFromTool, and the
                                            // whole collection is searched because the match may
                                            // come before the selected tool.
                                            foreach(ToolBase other in agent.BumpedToolsToolbar.Tools)
                                            {
                                                // The location of the duplicated tool may not be after the selected
                                                // tool in the bumped tools collection.
                                                //
                                                if (other.ClonedFromTool == selectedTool.ClonedFromTool)
                                                {
                                                    this.ToolBeingEdited = other;
                                                    other.ToolbarsManager.ToolBeingCustomized = other;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
							}
						}
					}
				}
			}
		}

        #endregion //OnExistingToolsInserted

        #region OnNewToolAdded

        /// <summary>
        /// Notification that a new tool is being added. Allows customizer to perform additional initialization
        /// on the tool.
        /// </summary>
        /// <param name="tool"></param>
		public override void OnNewToolAdded( ToolBase tool )
		{
			// A tool in the bumped tools toolbar is a clone, so the insert goes into the
			// collection of the tool it was cloned from.
			ToolBase toolBeingEdited = this.ToolBeingCustomized;

			if ( null != toolBeingEdited && toolBeingEdited.OwnerIsToolbarInternal && toolBeingEdited.OwningToolbarInternal.IsBumpedToolsToolbar )
				toolBeingEdited = toolBeingEdited.ClonedFromTool;

			// If no tool is being edited and there is no placeholder, the new tool is not placed
			// anywhere.
			if ( null == toolBeingEdited )
				return;

			// If the tool is not found in its own collection, an index of -1 becomes Count, which
			// appends the new tool at the end.
			int toolBeingEditedIndex = toolBeingEdited.ParentCollection.IndexOf(toolBeingEdited);
			if ( -1 == toolBeingEditedIndex )
				toolBeingEditedIndex = toolBeingEdited.ParentCollection.Count;

			// Use InternalInsertAt on the tools collection.
			// 
			toolBeingEdited.ParentCollection.InternalInsertAt( tool, toolBeingEditedIndex, false );

			// The new tool now sits at the old index, ahead of the edited tool, so the group start
			// moves to it. For example, if index 2 began a group, the new tool at 2 takes
			// IsFirstInGroup and the edited tool, now at 3, loses it.
			if ( toolBeingEdited.InstanceProps.IsFirstInGroup ) 
			{
				toolBeingEdited.InstanceProps.IsFirstInGroup = false;
				toolBeingEdited.ParentCollection[toolBeingEditedIndex].InstanceProps.IsFirstInGroup = true;
			}

			// Any open drop-downs that show this collection are refreshed so the inserted tool
			// appears.
			this.OnExistingToolsInserted( toolBeingEdited.ParentCollection );
		}

        #endregion //OnNewToolAdded

        #region OnToolbarsManagerInitialized

        /// <summary>
        /// Invoked when the Manager property has been set so the customizer can perform any necessary
        /// initialization and also set its subscriptions.
        /// </summary>
        /// <param name="manager"></param>
        public override void OnToolbarsManagerInitialized(UltraToolbarsManager manager)
        {
            // The selection is cleared before the base initialization so nothing belonging to the
            // previous manager stays selected.
            this.LastSelectedObject = null;
            base.OnToolbarsManagerInitialized(manager);
        }

        #endregion //OnToolbarsManagerInitialized       

        #region SelectedObject

        /// <summary>
        /// Returns the last selected object.
        /// </summary>
        public override object SelectedObject
        {
            get
            {
                return this.LastSelectedObject;
            }
        }

        #endregion //SelectedObject

        #region ShouldDisplayInsertionPoint

	/// <summary>
        /// Indicates whether the insertion point should be displayed for the specified tool.
        /// </summary>
        /// <param name="tool">Tool instance to be tested.</param>
        /// <param name="toolElement">UI element for which this method is being called.</param>
		/// <returns>True if the insertion point should be displayed for this tool; False if the insertion point should not be drawn for this tool.</returns>
		public override bool ShouldDisplayInsertionPoint( ToolBase tool, UIElement toolElement )
		{
			// If this method is invoked not as a result of processing the new tool popup menu's
			// subitem click event then don't proceed.
			// 
			if ( ! this.isProcessingNewToolMenuClick )
				return false;

			// Compare occurrances of the tools. This is so that if we are inserting a new tool
			// after this tool for example, the newly added tool doesn't track the moved around tool
			// resulting in both of them having the insertion point.
			//
			return null != tool && tool == this.ToolBeingCustomized && 
				tool.ParentCollection.GetOccurrenceNumber( tool ) == 
				this.ToolBeingCustomized.ParentCollection.GetOccurrenceNumber( this.ToolBeingCustomized );
		}

        #endregion //ShouldDisplayInsertionPoint

        #endregion //Base Overrides

        #region Properties

			#region Private/Internal Properties

	     	#region InternalManager

        	/// <summary>
			/// The 'protected' ToolbarsManager instance which is used for popup context menus and which never gets customized
			/// by any code. It is used for popup menus that the end user is using to customize the toolbars.
        	/// </summary>
        	protected override UltraToolbarsManager InternalManager
			{
				// The manager is never rebuilt once the customizer is disposed, so callers must
				// handle a null result.
				get
				{
					// Create the internal manager lazily.
					//
					if ( null == this.internalToolbarsManager 
						// Added IsDisposed because of the bail-outs in the customizer.
						// 
						&& ! this.IsDisposed )
					{
						// This manager only hosts the customizer's own menus and is disposed in
						// Dispose.
						this.internalToolbarsManager = new UltraToolbarsManager( );
						
						// Set IsCustomizerToolbarManager property to true.
						// 
						this.internalToolbarsManager.IsCustomizerToolbarManager = true;

						// Use DockWithinContainer so appearance gets resolved correctly.
						//
						this.internalToolbarsManager.DockWithinContainer = this.DockWithinContainer;

						// Hook-in the event handlers here.
						//
						this.internalToolbarsManager.AfterToolCloseup += new ToolDropdownEventHandler( this.OnToolContextMenuCloseup );
						this.internalToolbarsManager.ToolClick += new ToolClickEventHandler( this.OnToolContextMenuClick );
						this.internalToolbarsManager.AfterToolDropdown += new ToolDropdownEventHandler( this.OnToolContextMenuDropDown );
					}

					// The style is copied on every access, so the menus keep following style
					// changes on the designed manager.
					if ( null != this.ManagerBeingDesigned )
					{
						// Since we are going to switch the internal manager to a manager owned by Visual Studio, we need
						// to set the StyleResolved instead of Setting the StyleLibrary property and the StyleControl.
						// 
						this.internalToolbarsManager.Style = this.ManagerBeingDesigned.StyleResolved;

						// If the customizer is disposed before the manager was ever created, this
						// block dereferences a null manager.
						this.internalToolbarsManager.UseAppStyling = this.ManagerBeingDesigned.ComponentRole.Enabled;
						this.internalToolbarsManager.StyleSetName = this.ManagerBeingDesigned.ComponentRole.StyleSetNameResolved;
					}

					return this.internalToolbarsManager;
				}
			}

        	#endregion //InternalManager

			#region PlaceHolderTool

			/// <summary>
			/// This tool is non null when displaying a new tool place holder context menu.
			/// </summary>
			protected NewToolPlaceHolderTool PlaceHolderTool
			{
				get
				{
					return this.placeHolderTool;
				}
				set
				{
					this.placeHolderTool = value;
					// The placeholder and the edited tool exclude each other, so setting one
					// always clears the other.
					this.toolBeingEdited = null;
				}
			}

			#endregion // PlaceHolderTool
			
			#region ToolBeingEdited

			/// <summary>
			/// This tool is non null when ToolBeingEdited.
			/// </summary>
			protected ToolBase ToolBeingEdited
			{
				get
				{
					return this.toolBeingEdited;
				}
				set
				{
					this.toolBeingEdited = value;
					this.placeHolderTool = null;
				}
			}

			#endregion // ToolBeingEdited

			#region LastSelectedObject

			/// <summary>
			/// Gets/sets the object that's currently selected.
			/// </summary>
			internal protected object LastSelectedObject
			{
				get
				{
					return this.lastSelectedObject;
				}
				set
				{
					// Setting the same object again does nothing, which avoids repeated
					// invalidation and property grid refreshes.
					if ( value == this.lastSelectedObject )
						return;

					// The old selection is invalidated first so it redraws without its selection
					// marking. Disposed toolbars are skipped.
					if ( this.lastSelectedObject is UltraToolbarBase &&
						! ( (UltraToolbarBase)this.lastSelectedObject ).Disposed &&
						null != ( (UltraToolbarBase)this.lastSelectedObject ).UIElement )
						( (UltraToolbarBase)this.lastSelectedObject ).UIElement.Invalidate( false );

					// Invalidate the elements of these tabs and groups to update their rendering.
					//
					if ( this.lastSelectedObject is RibbonTab )
						( (RibbonTab)this.lastSelectedObject ).InvalidateTabItem( );

					if ( this.lastSelectedObject is RibbonGroup )
						( (RibbonGroup)this.lastSelectedObject ).InvalidateElements( );

					// Invalidate the custom ribbon button and the application menu.
					// 
					if ( this.lastSelectedObject is ApplicationMenu )
						( (ApplicationMenu)this.lastSelectedObject).Ribbon.InvalidateApplicationMenuButton( );

					if ( this.lastSelectedObject is ContextualTabGroup )
						( (ContextualTabGroup)this.lastSelectedObject ).InvalidateCaption( );

					// Reset ToolBeingCustomized for the last selected tool.
					//
					if ( null != value && ! ( value is ToolBase ) )
					{
						// Selecting an object that is not a tool clears the designed manager's
						// tool highlight. A null value leaves it as it is.
						this.ManagerBeingDesigned.ToolBeingCustomized = null;
					}

					this.lastSelectedObject = value;

					// The new selection is invalidated so it redraws with its selection marking.
					if ( value is UltraToolbarBase &&
						null != ( (UltraToolbarBase)value ).UIElement )
						( (UltraToolbarBase)value ).UIElement.Invalidate( false );

					// Invalidate the elements of these tabs and groups to update their rendering.
					//
					if ( this.lastSelectedObject is RibbonTab )
						( (RibbonTab)this.lastSelectedObject ).InvalidateTabItem( );

					if ( this.lastSelectedObject is RibbonGroup )
						( (RibbonGroup)this.lastSelectedObject ).InvalidateElements( );

					// Invalidate the custom ribbon button and the application menu.
					// 
					if ( this.lastSelectedObject is ApplicationMenu )
						( (ApplicationMenu)this.lastSelectedObject).Ribbon.InvalidateApplicationMenuButton( );

					if ( this.lastSelectedObject is ContextualTabGroup )
						( (ContextualTabGroup)this.lastSelectedObject ).InvalidateCaption( );


					// Don't allow those items to be deactivated.
					//
					if ( this.lastSelectedObject is UltraToolbarBase && ( (UltraToolbarBase)this.lastSelectedObject ).Inherited )
						this.lastSelectedObject = null;
					else if ( this.lastSelectedObject is ToolBase && ( (ToolBase)this.lastSelectedObject ).Inherited )
						this.lastSelectedObject = null;
					else if ( this.lastSelectedObject is RibbonGroup && ! ( (RibbonGroup)this.lastSelectedObject ).CanBeModified )
						this.lastSelectedObject = null;
					else if ( this.lastSelectedObject is RibbonTab && ! ( (RibbonTab)this.lastSelectedObject ).CanBeModified )
						this.lastSelectedObject = null;


					// Otherwise the floating toolbar won't change the selected tool property window
					// when the end user selects tools on it. But only when the selected object is
					// a tool. 
					//
					if ( value is ToolBase )
					{
						// Activating the mini toolbar window lets tool selections on the floating
						// toolbar reach the property window.
						MiniToolbarDesigner miniDesigner = this.ManagerBeingDesigned.MiniToolbarDesigner;

						if ( null != miniDesigner )
							miniDesigner.ActiveControl = miniDesigner.MiniToolbarWindow;
					}

					// Refresh the property grid.
					//
					TypeDescriptor.Refresh( this.ManagerBeingDesigned );
				}
			}

			#endregion //LastSelectedObject

			#endregion //Private/Internal Properties

			#region Private Properties

			#region ToolbarListAgent

			private ToolbarListMenuAgent ToolbarListAgent
			{
				get
				{
					// The agent is created at most once, and not after disposal or while the list
					// is hidden; it may then be null.
					if ( null == this.toolbarListAgent 
						// Added IsDisposed because of the bail-outs in the customizer.
						// 
						&& ! this.IsDisposed
						// Only create this if the TLP pop up tool is visible.
						// 
						&& this.ShouldDisplayToolbarList )
					{
						this.toolbarListAgent = new ToolbarListMenuAgent( this.InternalManager );
					}

					return this.toolbarListAgent;
				}
			}

			#endregion //ToolbarListAgent

			#region ToolBeingCustomized

			/// <summary>
			/// Returns the tool being edited or placeholder tool.
			/// </summary>
			protected ToolBase ToolBeingCustomized
			{
				get
				{
					// The edited tool takes priority; because the setters clear each other, at
					// most one of the two is set.
					return null != this.toolBeingEdited ? this.toolBeingEdited : this.placeHolderTool;
				}
			}
			
			#endregion // ToolBeingCustomized

			#endregion //Private Properties

        #endregion //Properties

        #region Methods

            #region Abstract Methods

	    	#region DockWithinContainer Property

			/// <summary>
            /// Returns the control which is to be treated as the toolbars' dock area's container. Toolbars' dock areas which
            /// have a dock area set as their DockWithinContainer are not included in scanning for their DesignerContainer.
            /// </summary>
			protected abstract System.Windows.Forms.Control DockWithinContainer { get; }

	    	#endregion DockWithinContainer Property
	
			#region IsDesignMode

			/// <summary>
			/// Returns true if it is in the design time when overridden.
			/// </summary>
			protected abstract bool IsDesignMode { get; }

			#endregion //IsDesignMode

            #endregion //Abstract Methods

        #region Event Handlers

        #region OnToolContextMenuDropDown

        /// <summary>
        /// Invoked just after the popup is dropped down.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		protected virtual void OnToolContextMenuDropDown( object sender, ToolDropdownEventArgs e )
		{
			// The key must match the one DisplayNewToolContextMenu passes to ShowPopup.
			if ( e.Tool.Key == "new_tool_menu" )
			{
                // Initialize the toolbar items at the last safe moment.
				DesignerUtilities.InitializeNewToolPopupMenu( 
					this.InternalManager, 
					this.ManagerBeingDesigned, 
					false );
			}
		}

        #endregion //OnToolContextMenuDropDown

        #region OnToolContextMenuCloseup
        
        /// <summary>
        /// Invoked just after a the context menu is closed up.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		protected virtual void OnToolContextMenuCloseup( object sender, ToolDropdownEventArgs e )
		{
			DesignerUtilities.ProcessEditToolPopupMenuCloseUp(
				this.ToolBeingEdited,
				this.IsDesignMode, 
				e );
		}

        #endregion //OnToolContextMenuCloseup

        #region OnToolContextMenuClick

        /// <summary>
        /// Invoked when a tool in the internal context menu is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		protected virtual void OnToolContextMenuClick( object sender, ToolClickEventArgs e )
		{
			// edit tool related
			// ----------------------------------------

			// process click of Item in ControlListPopup
			if (DesignerUtilities.ProcessControlListPopupMenuClick(
				this.toolBeingEdited, 
				this.IsDesignMode, 
				e) )
				return;

			// Each Process call returns true once it has handled the click, so the order decides
			// which handler gets first claim.
			if ( DesignerUtilities.ProcessRibbonSizeMenuClick(
				this.toolBeingEdited,
				this.IsDesignMode,
				e) )
				return;

			// process click of item in the image options fly out
			//
			if ( DesignerUtilities.ProcessToolImagesMenuClick( 
				this.toolBeingEdited, 
				this.IsDesignMode,
				e ) )
				return;
			
			// this function checks to see whether we are actually processing a
			// click from the options fly out that was brought up with the context menu
			if ( DesignerUtilities.ProcessEditToolPopupMenuClick(
				this.toolBeingEdited, 
				this.IsDesignMode, 
				e ) )
				return;
			// -----------------------------------

			// add new tool
			ToolBase tool;
			if ( null != this.toolBeingEdited )
			{
				tool = this.toolBeingEdited;
			}
			else
			{
				tool = this.placeHolderTool;
			}

			// Added try..finally so that isProcessingNewToolMenuClick can be set back
			// even when an exception is thrown.
			// 
			// --------------------------------------------------------------------------------
			bool oldIsProcessingNewToolPopupMenuClickValue = this.isProcessingNewToolMenuClick;
			// ShouldDisplayInsertionPoint returns true only while this flag is set; the old value
			// is restored in finally, even after an exception.
			this.isProcessingNewToolMenuClick = true;
			try
			{
				// This dereferences ToolBeingCustomized without a check, so a click with neither
				// an edited tool nor a placeholder throws here.
				UIElement toolUIElement = this.ToolBeingCustomized.UIElement;
				if ( null != toolUIElement )
				{
					if ( toolUIElement.Parent != null )
					{
						// We need to invalidate this parent element's rect so that when mouse moves the 
						// new positions of the tools get picked up by the hit testing.
						// 
						toolUIElement.Parent.Invalidate( false );
					}
				}

				DesignerUtilities.ProcessNewToolPopupMenuClick( 
					this.ManagerBeingDesigned, 
					this,
					tool, 
					e );
			}
			finally
			{
				this.isProcessingNewToolMenuClick = oldIsProcessingNewToolPopupMenuClickValue;

				// Also invalidate the element when we are done just like above. We may have to position
				// the new tool if its new and such.
				// 
				UIElement toolUIElement = tool.UIElement;
				// The parent is invalidated again after the insert so that hit testing picks up
				// where the tools now are.
				if ( null != toolUIElement )
				{
					if ( toolUIElement.Parent != null )
					{
						toolUIElement.Parent.Invalidate( false );
					}
				}
			}
			// --------------------------------------------------------------------------------
		}

        #endregion //OnToolContextMenuClick

        #endregion // Event Handlers
				
        #endregion //Methods		

        #region Member Variables

        private ToolBase toolBeingEdited;
        private NewToolPlaceHolderTool placeHolderTool;
        private bool isProcessingNewToolMenuClick;
        private ToolbarListMenuAgent toolbarListAgent;
        private object lastSelectedObject;
        private UltraToolbarsManager internalToolbarsManager;

        #endregion //Member Variables

	}	
}
