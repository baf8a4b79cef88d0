using System ;
using System.ComponentModel.Design ;
using System.Windows.Forms ;
using System.ComponentModel ;
using System.Drawing ;
using Infragistics.Win ;
using Infragistics.Win.UltraWinToolbars ;
using System.Diagnostics ;
using Infragistics.Shared ;
using System.Reflection ;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>
	/// The class is used by the designer to customize a <see cref="UltraToolbarsManager"/> instance.
	/// </summary>
	internal abstract class InPlaceCustomizerBase : DesignTimeToolbarCustomizerBase
	{
		#region Private Members

		private IUltraToolbarsManagerDesigner designer;
		private Control dockWithinContainer;
		/// <summary>
		/// Set only between DragItemStart and DragItemEnd; null when no designer host was found.
		/// </summary>
		private DesignerTransaction dragTransaction = null;

		#endregion Private Members

		#region Constructor

		protected InPlaceCustomizerBase(IUltraToolbarsManagerDesigner designer)
		{
			this.designer = designer;
		}

		#endregion Constructor

		#region Overrides

		/// <summary>
		/// Called when drag starts.
		/// </summary>
		/// <param name="itemType">The type of item to drag.</param>
		public override void DragItemStart(DragItemType itemType)
		{
			// Can't drag while the tool context menus are dropped down so close them
			((IToolbarCustomizer)this).CloseToolContextMenus();

			// Subclasses remove designer menu commands here, after the menus close and before the
			// transaction opens.
			this.OnAfterCloseToolContextMenusForItemDrag();

			// Start a designer transaction so that the designer events raised during the drag
			// are postponed until the drag ends.
			IDesignerHost designerHost = GetService(typeof(IDesignerHost)) as IDesignerHost;

			// The transaction is committed in DragItemEnd, so designer events raised during the
			// drag are grouped until the drag ends.
			this.dragTransaction = designerHost == null ? null : designerHost.CreateTransaction("UltraToolbarsManager Drag");

			// Other designers require that the designer host transaction be within a component
			// change call before they send designer events.
			IComponentChangeService componentChangeService = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			if (componentChangeService != null)
			{
				try
				{
					// An empty change notification on the manager makes the open transaction
					// visible to other designers.
					componentChangeService.OnComponentChanging(this.ManagerBeingDesigned, null);
					componentChangeService.OnComponentChanged(this.ManagerBeingDesigned, null, null, null);
				}
				catch
				{
					// A failed notification cancels the transaction and rethrows, so no
					// transaction is left open without a drag.
					dragTransaction.Cancel();
					dragTransaction = null;
					throw;
				}
			}

			base.DragItemStart(itemType);
		}
		/// <summary>
		/// Called when drag end.
		/// </summary>
		/// <param name="itemType">The type of item that was dragged.</param>
		public override void DragItemEnd(DragItemType itemType)
		{		
			// finish the designer transaction started when the drag began
			if (this.dragTransaction != null)
			{
				this.dragTransaction.Commit();
				// remove the reference
				this.dragTransaction = null;
			}

			base.DragItemEnd(itemType);
		}

		/// <summary>
		/// Determines if the specified handle comes from something which is
		/// disconnected within the scope of the customization session, such as
		/// the customize dialog.
		/// </summary>
		/// <param name="handle">The window handle</param>
		/// <returns>True if disconnected during customization</returns>
		public override bool IsCustomizeDialogHandle(IntPtr handle)
		{
			// The hidden container owns the capture, so its window counts as part of the customize
			// session.
			if (this.dockWithinContainer != null &&
				this.dockWithinContainer.IsHandleCreated && this.dockWithinContainer.Handle == handle)
				return true;

			return base.IsCustomizeDialogHandle(handle);
		}

		/// <summary>
		/// Gets whether the native hooks are enabled. If false, then the native container will process everything.
		/// </summary>
		public override bool IsEnabled
		{
			get
			{

				Form form = ToolbarsManagerUtilities.ActiveForm;

				// The mini toolbar designer must keep hooks active while it is the active form.
				if ( form is MiniToolbarDesigner )
					return true;

				// Any other active form, such as a modal dialog, gets its input unhooked.
				if ( form != null )
					return false;

				return base.IsEnabled;
			}
		}

		/// <summary>
		/// Releases resources held by the customizer
		/// </summary>
		public override void Dispose()
		{
			// The hidden form is created lazily, so it is disposed only if it was built.
			if (this.dockWithinContainer != null)
			{
				this.dockWithinContainer.Dispose();
				this.dockWithinContainer = null;
			}

			base.Dispose();
		}

		/// <summary>
		/// This control is created to own handles and, to a limited extend, 
		/// serve as the DockWithinContainer during customization. It is
		/// never displayed as any active control would necessarily appear as
		/// a child of this window.
		/// </summary>
		private Control Container
		{
			get
			{
				// Not recreated after disposal, so the property returns null once the customizer
				// is disposed.
				if (this.dockWithinContainer == null && this.IsDisposed == false)
				{
					this.dockWithinContainer = new Form();

					// Hook into certain events of the phony dock within control
					// so we support our click functionality when the phony dock within
					// container is active
					this.dockWithinContainer.MouseDown += new MouseEventHandler(this.OnDockWithinContainerMouseDown);
					// Mouse events on the hidden form are forwarded to the manager as customize
					// dialog mouse events.
					this.dockWithinContainer.MouseUp += new MouseEventHandler(this.OnDockWithinContainerMouseUp);
					this.dockWithinContainer.MouseMove += new MouseEventHandler(this.OnDockWithinContainerMouseMove);
				}

				return this.dockWithinContainer;
			}
		}

		/// <summary>
		/// Gets designer interface.
		/// </summary>
		protected IUltraToolbarsManagerDesigner Designer
		{
			get{ return this.designer; }
		}

		/// <summary>
		/// Obtains a service from the IServiceProvider and the Site.
		/// </summary>
		/// <param name="serviceType">The type of service requested.</param>
		/// <returns>The service instance or null.</returns>
		protected object GetService(Type serviceType)
		{
			// Without a component or site there is no service provider, and every lookup yields
			// null.
			if (this.designer.Component == null)
				return null;

			ISite site = this.designer.Component.Site;

			if (site != null)
				return site.GetService(serviceType);

			return null;
		}

		/// <summary>
		/// Internal method used by the child dialog to request that customize mode begin
		/// or continue.
		/// </summary>
		internal void EnterCustomizeMode()
		{
			UltraToolbarsManager manager = this.ManagerBeingDesigned;

			manager.EnterCustomizeMode(this);

			// Resyncing selection redraws designer glyphs that would otherwise overlay the
			// customize state.
			this.InvalidateOverlayControl();
		}

		/// <summary>
		/// Internal method used by the child dialog to request that customize mode can be
		/// exited.
		/// </summary>
		internal void ExitCustomizeMode()
		{
			UltraToolbarsManager manager = this.ManagerBeingDesigned;

			// Exits only a session this customizer owns, so a session started by another
			// customizer is left open.
			if (manager.Customizing && manager.CustomizeDialog == this)
			{
				manager.ExitCustomizeMode(this);
			}
			this.InvalidateOverlayControl();
		}

		// Implement the mouse event handlers for the phony dock within container
		private void OnDockWithinContainerMouseDown(object sender, MouseEventArgs e)
		{
			this.ManagerBeingDesigned.OnCustomizeDialogMouseDown(e);
		}
		private void OnDockWithinContainerMouseUp(object sender, MouseEventArgs e)
		{
			this.ManagerBeingDesigned.OnCustomizeDialogMouseUp(e);
		}
		private void OnDockWithinContainerMouseMove(object sender, MouseEventArgs e)
		{
			this.ManagerBeingDesigned.OnCustomizeDialogMouseMove(e);
		}

		#endregion Overrides

		#region Methods to Help work around defect in .NET CF designers


		// This method is meant to invalidate the control the manager designer's
		// OverlayControl
		private void InvalidateOverlayControl()
		{
			// Get a pointer to the type of the selection UI service
			Type type = Type.GetType("System.Windows.Forms.Design.ISelectionUIService, System.Design" );
			// if it doesn't exist, abort
			if (type == null)
				return;

			// Get the service from the site
			object service = GetService(type);
			// if the service is null, we're done!
			if (service == null)
				return;
			// The selection service is reached by reflection; any failure is ignored, as the
			// redraw is only cosmetic.
			try
			{
				// invoke the sync selection method
				MethodInfo method = type.GetMethod("SyncSelection");
				if (method != null)
					method.Invoke(service, new object [0]);
			} 
				// our attempt to be good citizens has failed, silently fail
			catch {}
		}

		/// <summary>
		/// Called after the tool context menus have been closed at the start of an item drag.
		/// </summary>
		protected virtual void OnAfterCloseToolContextMenusForItemDrag()
		{
		}

		/// <summary>
		/// Returns true since the customizer is always used at design time.
		/// </summary>
		protected override bool IsDesignMode
		{
			get 
			{
				return true;
			}
		}

		/// <summary>
		/// The control which receives capture during customization.
		/// </summary>
		protected override Control ControlToReceiveCapture
		{
			get
			{
				return this.DockWithinContainer;
			}
		}
		#endregion //Methods to Help work around defect in .NET CF designers

		#region UltraToolbarsManager Plumbing

		/// <summary>
		/// Gets the phony container which serves as the DockWithinContainer during customization.
		/// </summary>
		protected override Control DockWithinContainer
		{
			get{ return Container; }
		}

		/// <summary>
		/// The manager being designed.
		/// </summary>
		protected internal override UltraToolbarsManager ManagerBeingDesigned
		{
			get
			{
				return this.designer.Component as UltraToolbarsManager;
			}
		}

		/// <summary>
		/// Call this method to display a dialog during the InPlaceCustomizationSession.
		/// </summary>
		/// <param name="form">Form to display</param>
		/// <returns></returns>
		public override DialogResult ShowDialog(Form form)
		{
			return DesignerUtilities.ShowDialog( this.ManagerBeingDesigned, form, false );
		}

		#endregion UltraToolbarsManager Plumbing

	}

	#region InPlaceCustomizer

	/// <summary>
	/// The class is used by the designer to customize a <see cref="UltraToolbarsManager"/> instance.
	/// </summary>
	internal class InPlaceCustomizer : InPlaceCustomizerBase
	{
		#region Private/Internal Members

		private MenuCommand oldDeleteCommand;
		private MenuCommand oldMoveLeftCommand;
		private MenuCommand oldMoveRightCommand;
		private MenuCommand oldMoveUpCommand;
		private MenuCommand oldMoveDownCommand;
		private MenuCommand oldCancelCommand;
		private MenuCommand oldDefaultActionCommand;
		private bool areHooksDisabled = false;

		/// <summary>
		/// The full assembly name lets Type.GetType find the designer command type without a
		/// compile time reference.
		/// </summary>
		const string MenuCommandsClassName = "System.Windows.Forms.Design.MenuCommands, System.Design, Version=2.0.0.0, Culture=neutral, PublicKey" + 
			"Token=b03f5f7f11d50a3a";

		/// <summary>
		/// Returns or sets whether to disable the native hooks.
		/// </summary>
		internal bool AreNativeHooksDisabled
		{
			set { this.areHooksDisabled = value; }
			get{ return this.areHooksDisabled; }
		}

		#endregion //Private/Internal Members

		#region Constructor

		internal InPlaceCustomizer(IUltraToolbarsManagerDesigner designer) : base( designer  )
		{
		}

		#endregion Constructor

		#region Overrides

		/// <summary>
		/// Called when drag ends.
		/// </summary>
		/// <param name="itemType">The type of item that was dragged.</param>
		public override void DragItemEnd(DragItemType itemType)
		{
			// restore the delete command which was removed when the drag started
			this.RestoreMenuCommand( ref this.oldDeleteCommand);

			// restore the cancel command as well
			this.RestoreMenuCommand( ref this.oldCancelCommand );
			
			base.DragItemEnd(itemType);
		}

		/// <summary>
		/// Gets whether the native hooks are enabled. If false, then the native container will process everything.
		/// </summary>
		public override bool IsEnabled
		{
			get
			{
				if (this.AreNativeHooksDisabled)
					return false;

				return base.IsEnabled;
			}
		}

		/// <summary>
		/// Determines if the specified location is within one of the customize dialogs
		/// for adding a command or choosing an existing tool.
		/// </summary>
		/// <param name="screenPt">Location to check</param>
		/// <returns>True if the location is within the current open sub form</returns>
		public override bool IsPointInCurrentOpenSubForm(Point screenPt)
		{
			IntPtr window = NativeWindowMethods.WindowFromPointApi(screenPt);

			// FromChildHandle also resolves handles of child windows, so points over controls
			// inside the dialogs count.
			Control control = Control.FromChildHandle(window);
			Form form = control == null ? null : control.FindForm();

			if (form is CustomizeDialogNewTool || form is CustomizeDialogExistingTool)
				return true;

			return base.IsPointInCurrentOpenSubForm(screenPt);
		}

		/// <summary>
		/// Updates properties and object tree after UltraToolbarsDesignerButtonUIElement
		/// is clicked.
		/// </summary>
		public override void OnApplicationMenuButtonClicked()
		{
			Ribbon ribbon = this.ManagerBeingDesigned.Ribbon;

			// The selection follows the resolved file menu style; any style not listed leaves the
			// last selection unchanged.
			switch (ribbon.FileMenuStyleResolved)
			{
				case FileMenuStyle.ApplicationMenu:
					this.LastSelectedObject = ribbon.ApplicationMenu;
					break;
				case FileMenuStyle.ApplicationMenu2010:
					this.LastSelectedObject = ribbon.ApplicationMenu2010;
					break;
				case FileMenuStyle.None:
					this.LastSelectedObject = null;
					break;
			}

			base.OnApplicationMenuButtonClicked();
		}

		/// <summary>
		/// Updates properties and object tree after UltraToolbarsDesignerButtonUIElement
		/// is clicked.
		/// </summary>
		public override void OnContextualTabGroupClicked(ContextualTabGroup group)
		{
			this.LastSelectedObject = group;

			base.OnContextualTabGroupClicked(group);
		}

		/// <summary>
		/// Updates properties and object tree after UltraToolbarsDesignerButtonUIElement
		/// is clicked.
		/// </summary>
		public override void OnGalleryFilterClicked(GalleryToolItemGroupFilter filter)
		{
			this.LastSelectedObject = filter;

			base.OnGalleryFilterClicked(filter);
		}

		/// <summary>
		/// Updates properties and object tree after UltraToolbarsDesignerButtonUIElement
		/// is clicked.
		/// </summary>
		public override void OnGalleryGroupClicked(GalleryToolItemGroup group)
		{
			this.LastSelectedObject = group;

			base.OnGalleryGroupClicked(group);
		}

		/// <summary>
		/// Updates properties and object tree after UltraToolbarsDesignerButtonUIElement
		/// is clicked.
		/// </summary>
		public override void OnGalleryItemClicked(GalleryToolItem item)
		{
			this.LastSelectedObject = item;

			base.OnGalleryItemClicked(item);
		}

		/// <summary>
		/// Updates properties and object tree after UltraToolbarsDesignerButtonUIElement
		/// is clicked.
		/// </summary>
		public override void OnNewCustomizeToolSelected(ToolBase tool, Point mousePoint)
		{
			this.LastSelectedObject = tool;

			base.OnNewCustomizeToolSelected(tool, mousePoint);
		}

		/// <summary>
		/// Updates properties and object tree after UltraToolbarsDesignerButtonUIElement
		/// is clicked.
		/// </summary>
		public override void OnRibbonGroupClicked(RibbonGroup group)
		{
			this.LastSelectedObject = group;

			base.OnRibbonGroupClicked(group);
		}

		/// <summary>
		/// Updates properties and object tree after UltraToolbarsDesignerButtonUIElement
		/// is clicked.
		/// </summary>
		public override void OnTabClicked(RibbonTab tab)
		{
			this.LastSelectedObject = tab;

			base.OnTabClicked(tab);
		}

		/// <summary>
		/// Updates properties and object tree after UltraToolbarsDesignerButtonUIElement
		/// is clicked.
		/// </summary>
		public override void OnToolbarClicked(UltraToolbarBase toolbar)
		{
			this.LastSelectedObject = toolbar;

			base.OnToolbarClicked(toolbar);
		}

		/// <summary>
		/// Gets whether the designer buttons should be displayed.
		/// </summary>
		public override bool ShouldDisplayDesignerButtons
		{
			get
			{
				// Components inherited read-only from a base form cannot be edited, so designer
				// buttons, placeholders and the toolbar list are hidden.
				return !this.Designer.IsInheritedReadOnly;
			}
		}

		/// <summary>
		/// Gets whether the new tool place holder should be displayed for the specified owner.
		/// </summary>
		public override bool ShouldDisplayNewToolPlaceHolder( object toolsOwner )
		{
			return !this.Designer.IsInheritedReadOnly;
		}

		/// <summary>
		/// Gets whether the toolbar list should be displayed.
		/// </summary>
		public override bool ShouldDisplayToolbarList
		{
			get
			{
				return !this.Designer.IsInheritedReadOnly;
			}
		}

		#endregion Overrides

		#region Methods

		/// <summary>
		/// Convenience function to shutdown a menu command from the class name which houses the static readonly CommandID
		/// </summary>
		/// <param name="className"></param>
		/// <param name="fieldName"></param>
		/// <param name="command"></param>
		private void RemoveAndStoreMenuCommand( string className, string fieldName, ref MenuCommand command )
		{
			try
			{
				// cache off the designer implementation class which contains the field of the static commandid.
				Type type = Type.GetType( className );
				// if not, bail out, nothing to do since there is no implementation
				if ( type == null )
					return;

				// cache off the field for the command
				FieldInfo fieldInfo = type.GetField( fieldName, BindingFlags.Static | BindingFlags.Public );
				// ... if not defined, do nothing
				if ( fieldInfo == null )
					return;

				// cast the value of the field to a command id for use later
				CommandID id = ( CommandID ) fieldInfo.GetValue(null);

				// pass it along to the main method
				this.RemoveAndStoreMenuCommand( id, ref command );
			}
			catch (Exception)
			{
				// swallow all exceptions -- the designer could completely change the structure of the entire API
				// since no one should rely on the internal design of the designer, this should be safe.
			}
		}

		/// <summary>
		/// Convenience function to remove a menu command and store it for restoration later.
		/// </summary>
		/// <param name="commandId"></param>
		/// <param name="command"></param>
		private void RemoveAndStoreMenuCommand( CommandID commandId, ref MenuCommand command )
		{	
			// catch the state were the menu command wasn't restored
			if ( command != null )
				Debugger.Break();

			// cache off the menu command service
			IMenuCommandService menuCommand = GetService( typeof(IMenuCommandService) ) as IMenuCommandService;

			// if its valid ...
			if (menuCommand != null)
			{
				// find the menu command defined at the passed in commandId
				command = menuCommand.FindCommand(commandId);

				// if it was retrieved, remove it
				if (command != null)
					menuCommand.RemoveCommand(command);
			}
		}

		/// <summary>
		/// Convenience method to restore the menu command at the parm command reference
		/// </summary>
		/// <param name="command"></param>
		private void RestoreMenuCommand(  ref MenuCommand command )
		{
			// if the command wasn't stored, just exit out, nothing to do
			if (command == null)
				return;

			// cache off the menu command service
			IMenuCommandService menuCommand = GetService( typeof(IMenuCommandService) ) as IMenuCommandService;

			// if its valid ...
			if (menuCommand != null)
			{
				// restore the command
				menuCommand.AddCommand( command );
			}

			// clear out the cached copy
			command = null;
		}
		#endregion //Methods


		#region Osprey (Pushbutton tools)


		/// <summary>
		/// Called after the tool context menus have been closed at the start of an item drag.
		/// Removes the designer's delete and cancel commands until the drag ends.
		/// </summary>
		protected override void OnAfterCloseToolContextMenusForItemDrag()
		{

			// Remove the Delete standard command; it is restored at the end of the drag
			this.RemoveAndStoreMenuCommand( StandardCommands.Delete, ref this.oldDeleteCommand );

			// Without the cancel command the designer would take Escape during the drag; it is
			// restored in DragItemEnd.
			this.RemoveAndStoreMenuCommand( MenuCommandsClassName, "KeyCancel", ref this.oldCancelCommand );

			base.OnAfterCloseToolContextMenusForItemDrag();
		}

		/// <summary>
		/// Called after the tool context menu is closed - most likely as a result of user selection.
		/// We then restore the menu commands to their original functionality.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">Event arguments.</param>
		protected override void OnToolContextMenuCloseup(object sender, ToolDropdownEventArgs e)
		{
			base.OnToolContextMenuCloseup(sender, e);

			// Restoring is limited to manager-owned tools to match the removal in
			// OnToolContextMenuDropDown.
			if (e.Tool.OwnerIsToolbarsManager)
			{
				// restore the menu commands to their original settings
				this.RestoreMenuCommand(ref this.oldDeleteCommand);
				this.RestoreMenuCommand(ref this.oldMoveDownCommand);
				this.RestoreMenuCommand(ref this.oldMoveLeftCommand);
				this.RestoreMenuCommand(ref this.oldMoveRightCommand);
				this.RestoreMenuCommand(ref this.oldMoveUpCommand);
				this.RestoreMenuCommand(ref this.oldCancelCommand);
				this.RestoreMenuCommand(ref this.oldDefaultActionCommand);
			}
		}

		/// <summary>
		/// Called just before the tool context menu is shown. The designer's key commands
		/// are removed while the menu is displayed.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">Event arguments.</param>
		protected override void OnToolContextMenuDropDown(object sender, ToolDropdownEventArgs e)
		{
			// While the menu is open the designer's delete, arrow, escape and enter commands are
			// removed, so those keys reach the menu rather than the form designer.
			if (e.Tool.OwnerIsToolbarsManager)
			{
				// first, remove/store the native menu commands - basically this disables them
				this.RemoveAndStoreMenuCommand( StandardCommands.Delete, ref this.oldDeleteCommand);

				this.RemoveAndStoreMenuCommand( MenuCommandsClassName, "KeyMoveDown", ref this.oldMoveDownCommand);

				this.RemoveAndStoreMenuCommand( MenuCommandsClassName, "KeyMoveLeft", ref this.oldMoveLeftCommand);

				this.RemoveAndStoreMenuCommand( MenuCommandsClassName, "KeyMoveRight", ref this.oldMoveRightCommand);

				this.RemoveAndStoreMenuCommand( MenuCommandsClassName, "KeyMoveUp", ref this.oldMoveUpCommand);

				this.RemoveAndStoreMenuCommand( MenuCommandsClassName, "KeyCancel", ref this.oldCancelCommand);

				this.RemoveAndStoreMenuCommand( MenuCommandsClassName, "KeyDefaultAction", ref oldDefaultActionCommand );
			}

			base.OnToolContextMenuDropDown( sender, e );
		}

		/// <summary>
		/// Processes keyboard hook events and uses them to delete the selected tool, toolbar, ribbon tab or ribbon group.
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The originating event args</param>
		protected override void OnKeyboardHookCallback(object sender, KeyHookEventArgs e)
		{
			base.OnKeyboardHookCallback( sender, e );

			// The base call runs first, and only then is the message checked for whether this
			// customizer should act on it.
			if ( ! this.ShouldProcessKeyHookMessage( e ) )
				return;

			// if the delete key was pressed, try to delete the selected object
			if ( e.EventType == KeyEventType.KeyDown )
			{
				Keys key = e.KeyData;

				if ( key == Keys.Delete )
				{

					if ( this.SelectedObject is ToolBase )
					{
						ToolBase tool = this.SelectedObject as ToolBase;

						// Tools that cannot be modified, such as inherited ones, fall through and
						// the key stays unhandled.
						if ( tool.CanBeModified )
						{
							// clear the property grid reference
							this.LastSelectedObject = null;

							// The property grid reference is cleared first so the grid never shows
							// the deleted tool.
							tool.Delete( );
							this.ManagerBeingDesigned.ToolBeingCustomized = null;

							e.Handled = true;
							return;
						}
					}
					else if ( this.SelectedObject is UltraToolbar )
					{
						UltraToolbar toolbar = this.SelectedObject as UltraToolbar;

						if ( toolbar.CanBeModified )
						{
							// clear the property grid reference
							this.LastSelectedObject = null;

							if ( toolbar.ParentCollection != null )
								toolbar.ParentCollection.Remove( toolbar );

							e.Handled = true;
							return;
						}
					}
					else if ( this.SelectedObject is RibbonTab)
					{
						RibbonTab tab = this.SelectedObject as RibbonTab;

						if ( tab.CanBeModified )
						{
							// clear the property grid reference
							this.LastSelectedObject = null;

							RibbonTabCollection tabs = tab.ParentCollection;
							if ( null != tabs )
							{
								// After removing the tab, the one now at the same index is
								// selected, or the last one. Deleting index 2 of 3 tabs selects
								// index 1; deleting the only tab selects nothing.
								int index = tab.Index;
								tabs.RemoveAt( index );
								
								index = Math.Min( index, tabs.Count - 1 );
								if ( index >= 0 )
									tabs.Ribbon.SelectedTab = tabs[index];
							}

							e.Handled = true;
							return;
						}
					}
					else if ( this.SelectedObject is RibbonGroup)
					{
						RibbonGroup group = this.SelectedObject as RibbonGroup;

						if ( group.CanBeModified )
						{
							// clear the property grid reference
							this.LastSelectedObject = null;

							if ( group.ParentCollection != null )
								group.ParentCollection.Remove( group );

							e.Handled = true;
						}
					}
				}	
			}
		}


		#endregion // Osprey
	}

	#endregion InPlaceCustomizer

	#region DesignTimeToolbarDragCustomizer

	/// <summary>
	/// The class is used by the designer to customize a <see cref="UltraToolbarsManager"/> instance.
	/// </summary>
	internal class DesignTimeToolbarDragCustomizer : InPlaceCustomizerBase
	{
		#region Constructor

		internal DesignTimeToolbarDragCustomizer(IUltraToolbarsManagerDesigner designer) : base(designer)
		{
		}

		#endregion Constructor

		#region Overrides

		/// <summary>
		/// Returns false
		/// </summary>
		public override bool AllowToolCustomization
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Returns false
		/// </summary>
		public override bool ShouldDisplayRibbonAddButtons
		{
			get	{ return false; }
		}

		#endregion Overrides
	}

	#endregion DesignTimeToolbarDragCustomizer

	#region MiniToolbarCustomizer

	/// <summary>
	/// The class is used by the designer to customize a <see cref="UltraToolbarsManager"/> instance.
	/// </summary>
	internal class MiniToolbarCustomizer : InPlaceCustomizer
	{
		#region Constructor

		public MiniToolbarCustomizer(IUltraToolbarsManagerDesigner designer) : base(designer)
		{
		}

		#endregion Constructor

		#region Overrides

		public override bool ShouldDisplayDesignerButtons
		{
			get { return false; }
		}

		public override bool ShouldDisplayNewToolPlaceHolder( object toolsOwner )
		{
			// Only the mini toolbar gets a new tool placeholder in this customizer.
			if ( !(toolsOwner is MiniToolbar) )
				return false;

			return base.ShouldDisplayNewToolPlaceHolder(toolsOwner);
		}

		/// <summary>
		/// Returns false
		/// </summary>
		public override bool ShouldDisplayRibbonAddButtons
		{
			get { return false; }
		}

		#endregion Overrides
	}
	#endregion MiniToolbarCustomizer
}
