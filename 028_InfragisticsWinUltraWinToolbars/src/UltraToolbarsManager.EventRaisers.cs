using System;
using System.ComponentModel;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolTip;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Collections.Generic;


namespace Infragistics.Win.UltraWinToolbars
{
    public partial class UltraToolbarsManager : Infragistics.Win.UltraComponentControlManagerBase, Infragistics.Shared.IUltraLicensedComponent, ISupportInitialize, IToolsCollectionOwner, IExtenderProvider, IMessageFilter, Infragistics.Win.IImageListProvider, Infragistics.Win.IPopupItemProvider, Infragistics.Win.UltraWinToolbars.IToolbarsManager, Infragistics.Shared.Serialization.ICodeDomSerializableEX, Infragistics.Win.IValidatorClient
		, Infragistics.Win.Notifications.INotificationBadgeSettingsOwner
		, System.Configuration.IPersistComponentSettings
		, Infragistics.Win.IHandleUserPreferenceChanged
	{
        #region Protected Methods

        /// <summary>
		/// Raises the BeforeDisplayCustomizeDialog event.
		/// </summary>
		/// <param name="e">A <b>BeforeDisplayCustomizeDialogEventArgs</b> that contains the event data.</param>
		protected virtual void OnBeforeDisplayCustomizeDialog( BeforeDisplayCustomizeDialogEventArgs e )
		{
			// A null argument raises ArgumentException, not ArgumentNullException. A caller
			// catching only ArgumentNullException will not catch it. Every raise method in this
			// class uses the same check and message.
			if ( e == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			// EventHandlerList returns null when nobody has subscribed to this key. All
			// subscribers are combined into one multicast delegate and called in the order they
			// subscribed.
			BeforeDisplayCustomizeDialogEventHandler handler = (BeforeDisplayCustomizeDialogEventHandler)this.Events[UltraToolbarsManager.EVENT_BEFOREDISPLAYCUSTOMIZEDIALOG];

			// With no subscribers nothing happens. A subscriber that throws stops the remaining
			// subscribers from being called.
			if (handler != null)
				handler(this, e);
		}

        
        /// <summary>
		/// Raises the BeforeDisplayMoreItemsDialog event.
		/// </summary>
		/// <param name="e">A <b>CancelableToolEventArgs</b> that contains the event data.</param>
		protected virtual void OnBeforeDisplayMoreItemsDialog( CancelableToolEventArgs e )
		{
			// This is the same null rule as the other raise methods: ArgumentException with the
			// shared message.
			if ( e == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			// A missing entry means no subscribers, and the call is skipped.
			CancelableToolEventHandler handler = (CancelableToolEventHandler)this.Events[UltraToolbarsManager.EVENT_BEFOREDISPLAYMOREITEMSDIALOG];

			if (handler != null)
				handler(this, e);
		}

        /// <summary>
		/// Invoked prior to displaying the drop down list for the application menu.
		/// </summary>
		/// <param name="e">A CancelEventArgs object instance that contains the event data.</param>
        protected virtual void OnBeforeApplicationMenuDropDown(System.ComponentModel.CancelEventArgs e)
		{
			if ( e == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			// The application menu drop-down is stored under the file-menu key. The key used here
			// must match the one used in the event's add and remove accessors, or subscribers are
			// never called.
			CancelEventHandler handler = (CancelEventHandler)this.Events[EVENT_BEFOREFILEMENUDROPDOWN];

			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Raised prior to the Auto-Hide Ribbon drop-down being made visible.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnBeforeAutoHideRibbonDropDown(System.ComponentModel.CancelEventArgs e)
		{
			if (e == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			// The key must match the one used by the BeforeAutoHideRibbonDropDown accessors.
			CancelEventHandler handler = (CancelEventHandler)this.Events[EVENT_BEFOREAUTOHIDERIBBONDROPDOWN];

			if (handler != null)
				handler(this, e);
		}

        /// <summary>
        /// This method is called just before the mini toolbar is about to be shown.
        /// </summary>
        /// <param name="e"><see cref="BeforeMiniToolbarShownEventArgs"/> containing information about the event.</param>
        /// <remarks><see cref="BeforeMiniToolbarShown"/>.</remarks>
        protected virtual void OnBeforeMiniToolbarShown(BeforeMiniToolbarShownEventArgs e)
		{
			// This is the same null rule as the other raise methods: ArgumentException with the
			// shared message.
			if ( e == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			BeforeMiniToolbarShownEventHandler handler = (BeforeMiniToolbarShownEventHandler)this.Events[EVENT_BEFOREMINITOOLBARSHOWN];

			if (handler != null)
				handler(this, e);
		}

        /// <summary>
        /// Raises the <see cref="BeforeNavigation"/> event.
        /// </summary>
        /// <remarks><see cref="BeforeNavigation"/></remarks>
        /// <param name="e"><see cref="BeforeNavigationEventHandler"/> instance that contains the event data.</param>
        protected virtual void OnBeforeNavigation(BeforeNavigationEventArgs e)
        {
            if (e == null)
                throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

            BeforeNavigationEventHandler handler = (BeforeNavigationEventHandler)this.Events[EVENT_BEFORENAVIGATION];

            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Raises the <see cref="BeforeRibbonGroupDropDown"/> event.
        /// </summary>
        /// <remarks><see cref="BeforeRibbonGroupDropDown"/></remarks>
        /// <param name="e"><see cref="BeforeRibbonGroupDropDownEventHandler"/> instance that contains the event data.</param>
        protected virtual void OnBeforeRibbonGroupDropDown(BeforeRibbonGroupDropDownEventArgs e)
		{
			if ( e == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			BeforeRibbonGroupDropDownEventHandler handler = (BeforeRibbonGroupDropDownEventHandler)this.Events[EVENT_BEFORERIBBONGROUPDROPDOWN];

			if (handler != null)
				handler(this, e);
		}

        /// <summary>
        /// Raises the <see cref="BeforeRibbonTabDropDown"/> event.
        /// </summary>
        /// <remarks><see cref="BeforeRibbonTabDropDown"/></remarks>
        /// <param name="e"><see cref="BeforeRibbonTabDropDownEventHandler"/> instance that contains the event data.</param>
        protected virtual void OnBeforeRibbonTabDropDown(BeforeRibbonTabDropDownEventArgs e)
		{
			if ( e == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			BeforeRibbonTabDropDownEventHandler handler = (BeforeRibbonTabDropDownEventHandler)this.Events[EVENT_BEFORERIBBONTABDROPDOWN];

			if (handler != null)
				handler(this, e);
		}

        /// <summary>
        /// Raises the <see cref="BeforeRibbonTabSelected"/> event.
        /// </summary>
        /// <remarks><see cref="BeforeRibbonTabSelected"/></remarks>
        /// <param name="e"><see cref="BeforeRibbonTabSelectedEventHandler"/> instance that contains the event data.</param>
        protected virtual void OnBeforeRibbonTabSelected(BeforeRibbonTabSelectedEventArgs e)
		{
			if ( e == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			BeforeRibbonTabSelectedEventHandler handler = (BeforeRibbonTabSelectedEventHandler)this.Events[EVENT_BEFORERIBBONTABSELECTED];

			if (handler != null)
				handler(this, e);
		}

        /// <summary>
        /// Raises the <see cref="BeforeShortcutKeyProcessed"/> event.
        /// </summary>
        /// <remarks><see cref="BeforeShortcutKeyProcessed"/></remarks>
        /// <param name="e"><see cref="BeforeShortcutKeyProcessedEventHandler"/> instance that contains the event data.</param>
        protected virtual void OnBeforeShortcutKeyProcessed(BeforeShortcutKeyProcessedEventArgs e)
        {
            if (e == null)
                throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

            BeforeShortcutKeyProcessedEventHandler handler = (BeforeShortcutKeyProcessedEventHandler)this.Events[EVENT_BEFORESHORTCUTKEYPROCESSED];

            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Raised prior to a TaskPaneTool being opened in a TaskPane.
        /// </summary>
        /// <param name="e">A 'BeforeTaskPaneToolSelectedEventArgs object instance that contains the event data.</param>
		protected virtual void OnBeforeTaskPaneToolSelected(BeforeTaskPaneToolSelectedEventArgs e)
		{
			if ( e == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			BeforeTaskPaneToolSelectedEventHandler handler = (BeforeTaskPaneToolSelectedEventHandler)this.Events[EVENT_BEFORETASKPANETOOLSELECTED];

			if (handler != null)
				handler(this, e);
		}

        /// <summary>
        /// Called when a Tool is activated by the user.
        /// </summary>
        /// <param name="e">An EventArgs object that contains the event data.</param>
        protected virtual void OnBeforeToolActivate(CancelableToolEventArgs e)
		{
			// A null argument throws before any subscriber or the tool is called.
			if ( e == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			// Subscribers may cancel through the event data. This method does not check Cancel
			// itself; it only passes the same instance on to the tool.
			CancelableToolEventHandler handler = (CancelableToolEventHandler)this.Events[EVENT_BEFORETOOLACTIVATE];

			if (handler != null)
				handler(this, e);

			// Subscribers run first, then the tool's own handler. The tool therefore sees any
			// change a subscriber made to the event data, such as Cancel. e.Tool must be non-null;
			// otherwise the exception comes after subscribers have already run.
			e.Tool.OnBeforeToolActivate(e);
		}

		/// <summary>
		/// Invoked before a tool drag operation begins.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnBeforeToolDragBegin(CancelableToolEventArgs e)
		{
			if ( e == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			// Nothing else runs after the subscribers. Whether the drag starts is decided by the
			// caller from the event data.
			CancelableToolEventHandler handler = (CancelableToolEventHandler)this.Events[EVENT_BEFORETOOLDRAGBEGIN];

			if ( handler != null )
				handler( this, e );
		}

        /// <summary>
        /// Invoked prior to displaying the popup part of a drop down tool.
        /// </summary>
        /// <param name="e">A BeforeToolDropdownEventArgs object instance that contains the event data.</param>
        protected virtual void OnBeforeToolDropdown(BeforeToolDropdownEventArgs e)
		{
			if ( e == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			// Subscribers run before the tool, and the tool receives the same instance of the
			// event data.
			BeforeToolDropdownEventHandler handler = (BeforeToolDropdownEventHandler)this.Events[EVENT_BEFORETOOLDROPDOWN];

			if (handler != null)
				handler(this, e);

			// Call the tool's OnBeforeToolDropdown method
			e.Tool.OnBeforeToolDropdown(e);
		}

        /// <summary>
        /// Raised prior to a Toolbar List Dropdown being made visible.
        /// </summary>
        /// <param name="e">A BeforeToolbarListDropdownEventArgs object instance that contains the event data.</param>
        protected virtual void OnBeforeToolbarListDropdown(BeforeToolbarListDropdownEventArgs e)
        {
            if (e == null)
                throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

            BeforeToolbarListDropdownEventHandler handler = (BeforeToolbarListDropdownEventHandler)this.Events[EVENT_BEFORETOOLBARLISTDROPDOWN];

            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Fires the BeforeToolbarReset event.
        /// </summary>
        /// <param name="e"></param>
		protected virtual void OnBeforeToolbarReset(CancelableToolbarEventArgs e)
		{
			if ( e == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			// The reset is only announced here. Acting on the event data is left to the caller.
			CancelableToolbarEventHandler handler = (CancelableToolbarEventHandler)this.Events[EVENT_BEFORETOOLBARRESET];

			if (handler != null)
				handler(this, e);
		}

        /// <summary>
        /// Called when a Tool enters edit mode.
        /// </summary>
        /// <param name="e">An BeforeToolEnterEditModeEventArgs object that contains the event data.</param>
        protected virtual void OnBeforeToolEnterEditMode(BeforeToolEnterEditModeEventArgs e)
		{
			if ( e == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			BeforeToolEnterEditModeEventHandler handler = (BeforeToolEnterEditModeEventHandler)this.Events[EVENT_BEFORETOOLENTEREDITMODE];

			if (handler != null)
				handler(this, e);

			// The tool handles entering edit mode only after all subscribers. Any cancellation a
			// subscriber set is already visible to the tool. e.Tool must be set.
			e.Tool.OnBeforeToolEnterEditMode(e);
		}

        /// <summary>
        /// Called when a Tool exits edit mode.
        /// </summary>
        /// <param name="e">An BeforeToolExitEditModeEventArgs object that contains the event data.</param>
        protected virtual void OnBeforeToolExitEditMode(BeforeToolExitEditModeEventArgs e)
		{
			if ( e == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			BeforeToolExitEditModeEventHandler handler = (BeforeToolExitEditModeEventHandler)this.Events[EVENT_BEFORETOOLEXITEDITMODE];

			if (handler != null)
				handler(this, e);

			// The tool handles exiting edit mode after subscribers. e.Tool must be set, or this
			// throws after the subscribers have been notified.
			e.Tool.OnBeforeToolExitEditMode(e);
		}

		/// <summary>
		/// Runs when a designer transaction ends. Only committed edits can leave newly created dock
		/// areas in the container, so rolled-back transactions are ignored here.
		/// </summary>
		private void OnDesignerHostTransactionClose(object sender, DesignerTransactionCloseEventArgs e)
		{
			// Only committed changes need the docks to be hooked up.
			if (!e.TransactionCommitted)
				return;

			// Without a containing control there are no child dock areas to link, so there is
			// nothing to do.
			if (this.dockWithinContainer == null)
				return;

			// If there are any created docks, they need to be hooked up to the manager and dirtied
			foreach (System.Windows.Forms.Control dockControl in this.dockWithinContainer.Controls)
			{
				UltraToolbarsDockArea dock = dockControl as UltraToolbarsDockArea;
				// Only dock areas with no manager are claimed. A dock area already bound to a
				// manager keeps that binding and is not taken over by this instance.
				if (dock != null && dock.ToolbarsManager == null)
					dock.ToolbarsManager = this;
				// This runs once for every child control of the container, dock area or not. After
				// the loop, every element has been dirtied at least once whenever the container
				// has any children. With an empty container nothing is dirtied.
				DirtyAllElements();
			}
		}

		/// <summary>
		/// This is left empty on purpose. Rollback is not prepared for here, because serialization
		/// during a rollback can throw, for instance when a collection still refers to a removed
		/// item. Dock recreation is handled entirely by the close handler above.
		/// </summary>
		private void OnDesignerHostTransactionClosing(object sender, DesignerTransactionCloseEventArgs e)
		{
			// There is no way to prepare for a rollback of changes since the modifications could sometimes
			// cause an exception during serialization . ie - deleting from collection that contains removed item
			// for ex, selecting a toolbar and then cutting it in the editor
			// The onclose should handle the recreation of docks
		}

        /// <summary>
        /// Called when the user navigates within a gallery tool item.
        /// </summary>
        /// <param name="e">An GalleryToolItemEventArgs object that contains the event data.</param>
		protected internal virtual void OnGalleryToolActiveItemChange(GalleryToolItemEventArgs e)
		{
			// A null argument throws before the gallery tool is reached.
			if ( e == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			GalleryToolItemEventHandler handler = (GalleryToolItemEventHandler)this.Events[EVENT_GALLERYTOOLACTIVEITEMCHANGE];

			if (handler != null)
				handler(this, e);

			// The gallery tool is notified after subscribers, so it sees the event data as they
			// left it. e.GalleryTool must not be null.
			e.GalleryTool.OnGalleryToolActiveItemChange(e);
		}

        /// <summary>
        /// Called when the user changes the filter of a gallery tool.
        /// </summary>
        /// <param name="e">An GalleryToolFilterChangeEventArgs object that contains the event data.</param>
		protected internal virtual void OnGalleryToolFilterChange(GalleryToolFilterChangeEventArgs e)
		{
			if ( e == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			GalleryToolFilterChangeEventHandler handler = (GalleryToolFilterChangeEventHandler)this.Events[EVENT_GALLERYTOOLFILTERCHANGE];

			if (handler != null)
				handler(this, e);

			// The filter change is forwarded to the gallery tool after subscribers have run.
			// e.GalleryTool must be set.
			e.GalleryTool.OnGalleryToolFilterChange(e);
		}

        /// <summary>
        /// This method will raise the <see cref="GalleryToolItemClick"/> event.
        /// </summary>
        /// <param name="e">A <see cref="GalleryToolItemEventArgs"/> object instance that contains the event data.</param>
        protected internal virtual void OnGalleryToolItemClick(GalleryToolItemEventArgs e)
		{
			if ( e == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			GalleryToolItemEventHandler handler = (GalleryToolItemEventHandler)this.Events[EVENT_GALLERYTOOLITEMCLICK];

			if (handler != null)
				handler(this, e);

			// The gallery tool receives the item click after all subscribers. e.GalleryTool must
			// be set.
			e.GalleryTool.OnGalleryToolItemClick(e);
		}

        /// <summary>
        /// Not Supported
        /// </summary>
		protected virtual void OnProcessEscapeKey()
		{
		}

        /// <summary>
        /// Called after the Quick Access toolbar has been modified.
        /// </summary>
        /// <param name="e">An QuickAccessToolbarModifiedEventArgs object that contains the event data.</param>
		protected virtual void OnQuickAccessToolbarModified(QuickAccessToolbarModifiedEventArgs e)
		{
			// The event is raised only for subscribers; no tool is notified afterwards.
			if ( e == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			QuickAccessToolbarModifiedEventHandler handler = (QuickAccessToolbarModifiedEventHandler)this.Events[EVENT_QUICKACCESSTOOLBARMODIFIED];

			if (handler != null)
				handler(this, e);
		}

        /// <summary>
        /// Called after a TaskPaneTool has been resized in the TaskPane.
        /// </summary>
        /// <param name="e">A 'TaskPaneToolResizeEventArgs object instance that contains the event data.</param>
		protected virtual void OnTaskPaneToolResize(TaskPaneToolResizeEventArgs e)
		{
			if ( e == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			// Only subscribers are notified of the resize. No tool method is called.
			TaskPaneToolResizeEventHandler handler = (TaskPaneToolResizeEventHandler)this.Events[EVENT_TASKPANETOOLRESIZE];

			if (handler != null)
				handler(this, e);
		}

        /// <summary>
        /// This method raises the <see cref="TearawayToolbarCreated"/> event.
        /// </summary>
        /// <param name="e">a <see cref="TearawayToolbarCreatedEventArgs"/> object that contains the event data.</param>
        protected virtual void OnTearawayToolbarCreated(TearawayToolbarCreatedEventArgs e)
		{
			if ( e == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			TearawayToolbarCreatedEventHandler handler = (TearawayToolbarCreatedEventHandler)this.Events[EVENT_TEARAWAYTOOLBARCREATED];

			if (handler != null)
				handler(this, e);
		}

        /// <summary>
        /// This method will raise the <see cref="ToolbarModified"/> event.
        /// </summary>
        /// <param name="e">a <see cref="ToolbarModifiedEventArgs"/> object that contains the event data.</param>
        protected virtual void OnToolbarModified(ToolbarModifiedEventArgs e)
        {
            if (e == null)
                throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			// Only subscribers are notified. No per-toolbar handler is called.
			ToolbarModifiedEventHandler handler = (ToolbarModifiedEventHandler)this.Events[EVENT_TOOLBARMODIFIED];

            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Called when the user 'clicks' on a tools.
        /// </summary>
        /// <param name="e">An ToolClickEventArgs object that contains the event data.</param>
		protected virtual void OnToolClick(ToolClickEventArgs e)
		{
			// A null argument throws before subscribers or the tool are reached.
			if ( e == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			ToolClickEventHandler handler = (ToolClickEventHandler)this.Events[EVENT_TOOLCLICK];

			if (handler != null)
				handler(this, e);

			// The tool's own click handling runs after every subscriber has been called. An
			// exception thrown by a subscriber stops the tool from seeing the click.
			e.Tool.OnToolClick(e);
		}

        /// <summary>
        /// Called when a Tool is double-clicked.
        /// </summary>
        /// <param name="e">An ToolEventArgs object that contains the event data.</param>
		protected virtual void OnToolDoubleClick(ToolEventArgs e)
		{
			if ( e == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			ToolEventHandler handler = (ToolEventHandler)this.Events[EVENT_TOOLDOUBLECLICK];

			if (handler != null)
				handler(this, e);

			// The tool sees the double-click after subscribers. A throwing subscriber prevents the
			// tool call.
			e.Tool.OnToolDoubleClick(e);
		}

        /// <summary>
        /// Called when a tool reports an edit error. 
        /// </summary>
        /// <param name="e">A ToolEditErrorEventArgs object that contains the event data.</param>
		protected virtual void OnToolEditError(ToolEditErrorEventArgs e)
		{
			if ( e == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			ToolEditErrorEventHandler handler = (ToolEditErrorEventHandler)this.Events[EVENT_TOOLEDITERROR];

			if (handler != null)
				handler(this, e);

			// Subscribers see the edit error before the tool does, so the tool reacts to the event
			// data as they left it.
			e.Tool.OnToolEditError(e);
		}

        /// <summary>
        /// Called when a key is pressed while a given Tool has the input focus. 
        /// </summary>
        /// <param name="e">An ToolKeyEventArgs object that contains the event data.</param>
		protected virtual void OnToolKeyDown(ToolKeyEventArgs e)
		{
			if ( e == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			ToolKeyEventHandler handler = (ToolKeyEventHandler)this.Events[EVENT_TOOLKEYDOWN];

			if (handler != null)
				handler(this, e);

			// The key-down reaches the tool after subscribers. Changes they make to the event
			// data, such as marking it handled, are visible to the tool.
			e.Tool.OnToolKeyDown(e);
		}

        /// <summary>
        /// Called when a key is pressed while a given Tool has the input focus. 
        /// </summary>
        /// <param name="e">An ToolKeyPressEventArgs object that contains the event data.</param>
		protected virtual void OnToolKeyPress(ToolKeyPressEventArgs e)
		{
			if ( e == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			ToolKeyPressEventHandler handler = (ToolKeyPressEventHandler)this.Events[EVENT_TOOLKEYPRESS];

			if (handler != null)
				handler(this, e);

			// The key-press reaches the tool after subscribers. Changes they make to the event
			// data are visible to the tool.
			e.Tool.OnToolKeyPress(e);
		}

        /// <summary>
        /// Called when a key is released while a given tool has the input focus.
        /// </summary>
        /// <param name="e">An ToolKeyEventArgs object that contains the event data.</param>
		protected virtual void OnToolKeyUp(ToolKeyEventArgs e)
		{
			if ( e == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			ToolKeyEventHandler handler = (ToolKeyEventHandler)this.Events[EVENT_TOOLKEYUP];

			if (handler != null)
				handler(this, e);

			// The key-up reaches the tool after subscribers, in the same order as key-down.
			e.Tool.OnToolKeyUp(e);
		}

        /// <summary>
        /// Called after the Tool value has changed. 
        /// </summary>
        /// <param name="e">An ToolEventArgs object that contains the event data.</param>
		protected virtual void OnToolValueChanged(ToolEventArgs e)
		{
            // Hide any visible tooltip since a message box may be
            // displayed as a result of the value change.
            if (this.MdiParentManagerInternal != null)
                this.MdiParentManagerInternal.HideToolTip();
            else
                this.HideToolTip();

			// The tooltip is hidden before the argument check. A null argument therefore still
			// hides the tooltip and only then throws. A child manager hides the tooltip through
			// its MDI parent manager, not its own.
			if ( e == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			ToolEventHandler handler = (ToolEventHandler)this.Events[EVENT_TOOLVALUECHANGED];

			if (handler != null)
				handler(this, e);

			// The tool is told of the value change after subscribers. e.Tool must not be null.
			e.Tool.OnToolValueChanged(e);
		}

		/// <summary>
		/// Invoked prior to displaying the application menu (aka backstage view).
		/// </summary>
		/// <param name="e"></param>
        protected virtual void OnBeforeApplicationMenu2010Displayed(BeforeApplicationMenu2010DisplayedEventArgs e)
		{
			if ( e == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			BeforeApplicationMenu2010DisplayedEventHandler handler = (BeforeApplicationMenu2010DisplayedEventHandler)this.Events[EVENT_BEFOREAPPLICATIONMENU2010DISPLAYED];

			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Invoked after the application menu (aka backstage view) is displayed.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnAfterApplicationMenu2010Displayed(EventArgs e)
		{
			// Callers pass EventArgs.Empty or another instance; null is rejected like everywhere
			// else.
			if (e == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			// The handler is read under its own key. Raising it with no subscribers does nothing.
			EventHandler handler = (EventHandler)this.Events[EVENT_AFTERAPPLICATIONMENU2010DISPLAYED];

			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Invoked after the application menu (aka backstage view) is closed.
		/// </summary>
		protected virtual void OnAfterApplicationMenu2010Closed(EventArgs e)
		{
			// Null is rejected before the lookup, as in the other raise methods.
			if (e == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			EventHandler handler = (EventHandler)this.Events[EVENT_AFTERAPPLICATIONMENU2010CLOSED];

			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Invoked prior to closing the application menu (aka backstage view).
		/// </summary>
		protected virtual void OnBeforeApplicationMenu2010Closed(BeforeApplicationMenu2010ClosedEventArgs e)
		{
			if (e == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			BeforeApplicationMenu2010ClosedEventHandler handler = (BeforeApplicationMenu2010ClosedEventHandler)this.Events[EVENT_BEFOREAPPLICATIONMENU2010CLOSED];

			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Invoked prior to displaying the Ribbon Customization dialog.
		/// </summary>
		protected virtual void OnBeforeRibbonCustomizationDialogDisplayed(BeforeRibbonCustomizationDialogDisplayedEventArgs e)
		{
			if (e == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			BeforeRibbonCustomizationDialogDisplayedEventHandler handler = (BeforeRibbonCustomizationDialogDisplayedEventHandler)this.Events[EVENT_BEFORERIBBONCUSTOMIZATIONDIALOGDISPLAYED];

			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Invoked after the Ribbon Customization dialog is closed.
		/// </summary>
		protected virtual void OnAfterRibbonCustomizationDialogClosed(AfterRibbonCustomizationDialogClosedEventArgs e)
		{
			if (e == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			AfterRibbonCustomizationDialogClosedEventHandler handler = (AfterRibbonCustomizationDialogClosedEventHandler)this.Events[EVENT_AFTERRIBBONCUSTOMIZATIONDIALOGCLOSED];

			if (handler != null)
				handler(this, e);
		}

		/// <summary>
        ///  Raises the <see cref="LoadHelperComplete"/> event.
        /// </summary>
        /// <param name="e">An <b>EventArgs</b> that contains the event data.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual void OnLoadHelperComplete(EventArgs e)
        {
            // This is raised only for subscribers; nothing else is notified.
            if (e == null)
                throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

            EventHandler handler = (EventHandler)this.Events[EVENT_LOADHELPERCOMPLETE];

            if (handler != null)
                handler(this, e);
        }

		/// <summary>
        ///  Raises the <see cref="Restored"/> event.
        /// </summary>
        /// <param name="e">An <b>EventArgs</b> that contains the event data.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual void OnRestored(EventArgs e)
        {
            // This is raised only for subscribers; nothing else is notified.
            if (e == null)
                throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

            EventHandler handler = (EventHandler)this.Events[EVENT_RESTORED];

            if (handler != null)
                handler(this, e);
        }
		#endregion // Protected Methods

		#region Events

		#region AfterComponentReset

		/// <summary>
		/// Occurs after the component has been reset.
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_AfterComponentReset")]
		public event EventHandler AfterComponentReset
		{
			// Handlers are stored in the shared EventHandlerList under this key. The raise code
			// must read the same key.
			add { this.Events.AddHandler(EVENT_AFTERCOMPONENTRESET, value); }
			// Removing a handler that was never added does nothing.
			remove { this.Events.RemoveHandler(EVENT_AFTERCOMPONENTRESET, value); }
		}

		#endregion // AfterComponentReset

		#region AfterCustomizeDialogClosed

		/// <summary>
		/// Occurs after the customize dialog has been closed.
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_AfterCustomizeDialogClosed")]
		public event EventHandler AfterCustomizeDialogClosed
		{
			add { this.Events.AddHandler(EVENT_AFTERCUSTOMIZEDIALOGCLOSED, value); }
			remove { this.Events.RemoveHandler(EVENT_AFTERCUSTOMIZEDIALOGCLOSED, value); }
		}

		#endregion // AfterCustomizeDialogClosed

		#region AfterApplicationMenuCloseUp

		/// <summary>
		/// Occurs after the application menu has closed up.
		/// </summary>
		[LocalizedDescription("LD_MouseHookEventArgs_E_AfterApplicationMenuCloseUp")]
		public event EventHandler AfterApplicationMenuCloseUp
		{
			// This event uses the file-menu close-up key. Any code that raises
			// AfterApplicationMenuCloseUp must read that key too.
			add { this.Events.AddHandler(EVENT_AFTERFILEMENUCLOSEUP, value); }
			remove { this.Events.RemoveHandler(EVENT_AFTERFILEMENUCLOSEUP, value); }
		}

		#endregion // AfterApplicationMenuCloseUp

		#region AfterApplicationMenuDropDown

		/// <summary>
		/// Occurs after the application menu has dropped down.
		/// </summary>
		[LocalizedDescription("LD_MouseHookEventArgs_E_AfterApplicationMenuDropDown")]
		public event EventHandler AfterApplicationMenuDropDown
		{
			// This event is stored under the file-menu drop-down key.
			add { this.Events.AddHandler(EVENT_AFTERFILEMENUDROPDOWN, value); }
			remove { this.Events.RemoveHandler(EVENT_AFTERFILEMENUDROPDOWN, value); }
		}

		#endregion // AfterApplicationMenuDropDown

		#region AfterMiniToolbarHidden

		/// <summary>
		/// Occurs after the mini toolbar has been hidden.
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_AfterMiniToolbarHidden")]
		public event AfterMiniToolbarHiddenEventHandler AfterMiniToolbarHidden
		{
			add { this.Events.AddHandler(EVENT_AFTERMINITOOLBARHIDDEN, value); }
			remove { this.Events.RemoveHandler(EVENT_AFTERMINITOOLBARHIDDEN, value); }
		}

		#endregion // AfterMiniToolbarHidden

		#region AfterMiniToolbarShown

		/// <summary>
		/// Occurs after the mini toolbar has been shown.
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_AfterMiniToolbarShown")]
		public event AfterMiniToolbarShownEventHandler AfterMiniToolbarShown
		{
			add { this.Events.AddHandler(EVENT_AFTERMINITOOLBARSHOWN, value); }
			remove { this.Events.RemoveHandler(EVENT_AFTERMINITOOLBARSHOWN, value); }
		}

		#endregion // AfterMiniToolbarShown

		#region AfterNavigation

		/// <summary>
		/// Occurs after a navigation has taken place.
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_AfterNavigation")]
		public event AfterNavigationEventHandler AfterNavigation
		{
			add { this.Events.AddHandler(EVENT_AFTERNAVIGATION, value); }
			remove { this.Events.RemoveHandler(EVENT_AFTERNAVIGATION, value); }
		}

		#endregion // AfterNavigation

		#region AfterRibbonGroupCloseUp

		/// <summary>
		/// Occurs after a ribbon group has closed up.
		/// </summary>
		[LocalizedDescription("LD_MouseHookEventArgs_E_AfterRibbonGroupCloseUp")]
		public event RibbonGroupEventHandler AfterRibbonGroupCloseUp
		{
			// The close-up and drop-down events for ribbon groups use separate keys, so
			// subscribing to one does not subscribe to the other.
			add { this.Events.AddHandler(EVENT_AFTERRIBBONGROUPCLOSEUP, value); }
			remove { this.Events.RemoveHandler(EVENT_AFTERRIBBONGROUPCLOSEUP, value); }
		}

		#endregion // AfterRibbonGroupCloseUp

		#region AfterRibbonGroupDropDown

		/// <summary>
		/// Occurs after a ribbon group has dropped down.
		/// </summary>
		[LocalizedDescription("LD_MouseHookEventArgs_E_AfterRibbonGroupDropDown")]
		public event RibbonGroupEventHandler AfterRibbonGroupDropDown
		{
			add { this.Events.AddHandler(EVENT_AFTERRIBBONGROUPDROPDOWN, value); }
			remove { this.Events.RemoveHandler(EVENT_AFTERRIBBONGROUPDROPDOWN, value); }
		}

		#endregion // AfterRibbonGroupDropDown

		#region AfterRibbonTabCloseUp

		/// <summary>
		/// Occurs after a ribbon tab has closed up.
		/// </summary>
		[LocalizedDescription("LD_MouseHookEventArgs_E_AfterRibbonTabCloseUp")]
		public event RibbonTabEventHandler AfterRibbonTabCloseUp
		{
			// Ribbon tab close-up, drop-down and selection each have their own key, even though
			// they share the handler type.
			add { this.Events.AddHandler(EVENT_AFTERRIBBONTABCLOSEUP, value); }
			remove { this.Events.RemoveHandler(EVENT_AFTERRIBBONTABCLOSEUP, value); }
		}

		#endregion // AfterRibbonTabCloseUp

		#region AfterRibbonTabDropDown

		/// <summary>
		/// Occurs after a ribbon tab has dropped down.
		/// </summary>
		[LocalizedDescription("LD_MouseHookEventArgs_E_AfterRibbonTabDropDown")]
		public event RibbonTabEventHandler AfterRibbonTabDropDown
		{
			add { this.Events.AddHandler(EVENT_AFTERRIBBONTABDROPDOWN, value); }
			remove { this.Events.RemoveHandler(EVENT_AFTERRIBBONTABDROPDOWN, value); }
		}

		#endregion // AfterRibbonTabDropDown

		#region AfterRibbonTabSelected

		/// <summary>
		/// Occurs after a ribbon tab has been selected.
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_AfterRibbonTabSelected")]
		public event RibbonTabEventHandler AfterRibbonTabSelected
		{
			add { this.Events.AddHandler(EVENT_AFTERRIBBONTABSELECTED, value); }
			remove { this.Events.RemoveHandler(EVENT_AFTERRIBBONTABSELECTED, value); }
		}

		#endregion // AfterRibbonTabSelected

		#region AfterTaskPaneToolSelected

		/// <summary>
		/// Occurs after a TaskPaneTool has been selected in a TaskPane.
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_AfterTaskPaneToolSelected")]
		public event TaskPaneToolbarEventHandler AfterTaskPaneToolSelected
		{
			add { this.Events.AddHandler(EVENT_AFTERTASKPANETOOLSELECTED, value); }
			remove { this.Events.RemoveHandler(EVENT_AFTERTASKPANETOOLSELECTED, value); }
		}

		#endregion // AfterTaskPaneToolSelected

		#region AfterToolActivate

		/// <summary>
		/// Occurs after a tool has been activated.
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_AfterToolActivate")]
		public event ToolEventHandler AfterToolActivate
		{
			add { this.Events.AddHandler(EVENT_AFTERTOOLACTIVATE, value); }
			remove { this.Events.RemoveHandler(EVENT_AFTERTOOLACTIVATE, value); }
		}

		#endregion // AfterToolActivate

		#region AfterToolCloseup

		/// <summary>
		/// Occurs after the popup part of a drop down tool has closed up.
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_AfterToolCloseup")]
		public event ToolDropdownEventHandler AfterToolCloseup
		{
			// Close-up and drop-down of a drop-down tool share the handler type but use separate
			// keys.
			add { this.Events.AddHandler(EVENT_AFTERTOOLCLOSEUP, value); }
			remove { this.Events.RemoveHandler(EVENT_AFTERTOOLCLOSEUP, value); }
		}

		#endregion // AfterToolCloseup

		#region AfterToolDeactivate

		/// <summary>
		/// Occurs after a tool has been deactivated.
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_AfterToolDeactivate")]
		public event ToolEventHandler AfterToolDeactivate
		{
			// Deactivation has its own key, separate from activation, although both use
			// ToolEventHandler.
			add { this.Events.AddHandler(EVENT_AFTERTOOLDEACTIVATE, value); }
			remove { this.Events.RemoveHandler(EVENT_AFTERTOOLDEACTIVATE, value); }
		}

		#endregion // AfterToolDeactivate

		#region AfterToolDragEnd

		/// <summary>
		/// Occurs after a tool drag operation has ended.
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_AfterToolDragEnd")]
		public event AfterToolDragEventHandler AfterToolDragEnd
		{
			add { this.Events.AddHandler(EVENT_AFTERTOOLDRAGEND, value); }
			remove { this.Events.RemoveHandler(EVENT_AFTERTOOLDRAGEND, value); }
		}

		#endregion // AfterToolDragEnd

		#region AfterToolDropdown

		/// <summary>
		/// Occurs after the popup part of a drop down tool has been displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_AfterToolDropdown")]
		public event ToolDropdownEventHandler AfterToolDropdown
		{
			add { this.Events.AddHandler(EVENT_AFTERTOOLDROPDOWN, value); }
			remove { this.Events.RemoveHandler(EVENT_AFTERTOOLDROPDOWN, value); }
		}

		#endregion // AfterToolDropdown

		#endregion // Events
	}
}
