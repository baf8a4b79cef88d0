using System;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using Infragistics.Win;
using static Infragistics.Win.UltraWinToolbars.CustomizeDialog;
using System.Diagnostics;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>
	/// Base customizer that tracks the manager being designed and installs a keyboard hook for the
	/// duration of customize mode.
	/// </summary>
	internal abstract class ToolbarCustomizerBase : IToolbarCustomizer, System.IDisposable
	{
		#region Base Class Implementation		

		#region Member Variables

		private UltraToolbarsManager managerBeingDesigned;
        private bool isDisposed = false;

		#endregion  // Member Variables

		#region Constructors

		protected ToolbarCustomizerBase() : base()
		{
		}
		#endregion // Constructors		

        #region Protected Members

        #region IsDisposed

        protected internal bool IsDisposed
        {
            get { return this.isDisposed; }
        }

        #endregion // IsDisposed
        
        #endregion //Protected Members

		#region Private/Internal Properties

        #region InternalManager

		/// <summary>
		/// Returns null here, so the base menu closing, popup checks and navigation key handling do
		/// nothing unless a derived class supplies a manager.
		/// </summary>
		protected virtual UltraToolbarsManager InternalManager
		{
			get
			{
				return null;
			}
		}

        #endregion // InternalManager
				
		#region ManagerBeingDesigned

        protected internal virtual UltraToolbarsManager ManagerBeingDesigned
        {
            get
            {
                return this.managerBeingDesigned;
            }
        }        

		#endregion // ManagerBeingDesigned

        #region ControlToReceiveCapture

        protected abstract System.Windows.Forms.Control ControlToReceiveCapture
        {
            get;
        }

        #endregion //ControlToReceiveCapture

		#endregion // Private/Internal Properties

		#region Public Properties

        #region AllowToolCustomization

        /// <summary>
        /// Gets a value that determines whether tools may be customized.
        /// </summary>
		public virtual bool AllowToolCustomization
		{
			get
			{
				return true;
			}
		}

        #endregion // AllowToolCustomization

        #region DialogOwner

        /// <summary>
		/// Returns the owner to be used when displaying the customization form.
		/// </summary>
		public virtual System.Windows.Forms.IWin32Window DialogOwner
		{
			// Throws if called outside customize mode, since the manager being designed is then
			// null.
			get { return this.ManagerBeingDesigned.DockWithinContainer; }
		}

        #endregion // DialogOwner

        #region ExpandToolbarsToDisplayAllTools

        /// <summary>
		/// Returns or sets whether the customizer should expand the toolbars 
		/// that owns the tool being customized to display all the tools.
		/// </summary>
		/// <remarks>
		/// If the toolbar is horizontally docked, the toolbar's DockedWidth will be 
		/// set to 0 so all the tools are visible and when it is vertically docked, 
		/// the DockedHeight will be set to 0.
		/// </remarks>
		public virtual bool ExpandToolbarsToDisplayAllTools
		{
			get
			{
				return false;
			}
		}
        #endregion // ExpandToolbarsToDisplayAllTools

        #region IsEnabled

        /// <summary>
        /// Determines if the form is able to display UI.
        /// </summary>
        public virtual bool IsEnabled
		{
			get
			{
				return true;
			}
		}
        #endregion // IsEnabled

        #region PropertyGridObject

        /// <summary>
        /// Returns the object to display in the property grid.
        /// </summary>
        public virtual object SelectedObject
        {
            get { return null; }
        }

        #endregion //PropertyGridObject

        #region ShouldDisplayDesignerButtons

        /// <summary>
        /// Returns whether the customizer should display the user a button from which
        /// the UltraToolbarsManager can be exited.
        /// </summary>
        public virtual bool ShouldDisplayDesignerButtons 
        {
            get 
            {
                return false;
            }
        }
        #endregion // ShouldDisplayDesignerButtons

        #region ShouldDisplayRibbonAddButtons

        /// <summary>
        /// Returns whether the customizer wants the manager to display add 
        /// buttons for ribbons, ribbon tabs, ribbon groups and their children.
        /// </summary>
        public virtual bool ShouldDisplayRibbonAddButtons 
        {
            get 
            {
                return true;
            }
        }

        #endregion // ShouldDisplayRibbonAddButtons

        #region ShouldDisplayToolbarList

        /// <summary>
        /// Returns whether the customizer should display the user a list of 
        /// toolbars which can be expanded when the mouse hovers over a toolbar.
        /// </summary>
        public virtual bool ShouldDisplayToolbarList 
        {
            get 
            { 
                return false;
            }
        }
        #endregion // ShouldDisplayToolbarList

		#endregion // Public Properties

		#region Public Methods

        #region CloseToolContextMenus

        /// <summary>
        /// Closes any context menus that are being displayed.
        /// </summary>
        public virtual void CloseToolContextMenus()
        {
            if (this.InternalManager != null)
                this.InternalManager.PopupManager.CloseAllPopups();
        }


        #endregion // CloseToolContextMenus

        #region DisplayNewToolContextMenu

        /// <summary>
        /// Displays the <see cref="UIElement.ContextMenu"/> associated with the specified Tool
        /// </summary>
        /// <param name="placeHolder">The <see cref="NewToolPlaceHolderTool"/> instance.</param>
        /// <param name="screenPt">The point in screen coordinates where the right mouse click occured.</param>
        public virtual void DisplayNewToolContextMenu(NewToolPlaceHolderTool placeHolder, System.Drawing.Point screenPt)
        {
        }

        #endregion // DisplayNewToolContextMenu

        #region DisplayToolContextMenu

        /// <summary>
		/// Displays the <see cref="UIElement.ContextMenu"/> associated with the specified Tool
		/// </summary>
		/// <param name="tool"></param>
		/// <param name="pt"></param>
        public void DisplayToolContextMenu(ToolBase tool, System.Drawing.Point pt)
        {
            DisplayToolContextMenu(tool, pt, Rectangle.Empty, DropDownPosition.RightOfExclusionRect);
        }

        /// <summary>
        /// Displays the <see cref="UIElement.ContextMenu"/> associated with the specified Tool
        /// </summary>
        /// <param name="tool"></param>
        /// <param name="pt"></param>
        /// <param name="exclusionRect">Area of the screen to choose not to overlap scrolling.</param>
        /// <param name="dropdownPosition">Which side of the control to display the drop-down.</param>
		public virtual void DisplayToolContextMenu(ToolBase tool, System.Drawing.Point pt, System.Drawing.Rectangle exclusionRect, DropDownPosition dropdownPosition)
		{
		}

        #endregion // DisplayToolContextMenu

        #region DisplayToolbarList

        /// <summary>
		/// Displays a region of the user interface designed to provide a list of currently
		/// visible toolbars within which the user can show hidden toolbars.
		/// </summary>
		/// <param name="screenPt">The location to display the list in screen coordinates.</param>
		public virtual void DisplayToolbarList(System.Drawing.Point screenPt)
		{
			// Do nothing.  The derived class should implement this method.
		}

		#endregion // DisplayToolbarList		

		#region IsCustomizeDialogHandle

        /// <summary>
		/// Determines if the specified window handle is associated with the Customizer or 
		/// its UI elements.
		/// </summary>
		/// <param name="handle">The window handle to check.</param>
		/// <returns>True if the window handle is associated with the customizer; otherwise false.</returns>
		public virtual bool IsCustomizeDialogHandle(IntPtr handle)
		{
			return false; 
		}
        #endregion // IsCustomizeDialogHandle

        #region IsPointInCurrentOpenSubForm

        /// <summary>
		/// Determines if the specified screen point is located within a region associated 
		/// with the form.
		/// </summary>
		/// <param name="screenPt">The screen point to check.</param>
		/// <returns>True if the point is within the customizer's form or any popups displayed
		/// by the customizer or the UltraToolbarsManager; otherwise false.</returns>
		public virtual bool IsPointInCurrentOpenSubForm(System.Drawing.Point screenPt)
		{
			return false;
		}
        #endregion // IsPointInCurrentOpenSubForm

		#region IsPointOverCustomizer

		/// <summary>
		/// Determines if the specified screen point is located within a region associated
		/// with the form within which the ToolbarsManager executed the customizing
		/// mode.
		/// </summary>
		/// <param name="screenPt">The point in screen coordinates.</param>
		/// <returns>True if the point is within the customizer's form; otherwise false.</returns>
		public virtual bool IsPointOverCustomizer(System.Drawing.Point screenPt)
		{
			return false;
		}

		#endregion // IsPointOverCustomizer

		#region IsPointOverPopupMenu

		/// <summary>
		/// Determines if the specified screen point is over any popups displayed by the manager.
		/// </summary>
		/// <param name="screenPt">The point to check in screen coordinates.</param>
		/// <returns>True if the point is over any popups displayed by the manager; otherwise false.</returns>
		public virtual bool IsPointOverPopupMenu(System.Drawing.Point screenPt)
		{
			if (this.InternalManager != null)
				foreach (PopupControlBase popup in this.InternalManager.PopupControls)
					if (DesignerUtilities.IsPointOverControl(popup, screenPt))
						return true;


			return false;
		}

		#endregion // IsPointOverPopupMenu

		#region OnApplicationMenuButtonClicked

		/// <summary>
		/// Notifies the customizer that the application menu button was clicked.
		/// </summary>
		public virtual void OnApplicationMenuButtonClicked()
		{

		}

		#endregion // OnApplicationMenuButtonClicked

		#region OnExistingToolsInserted

		/// <summary>
		/// Notifies the customizer that a collection of tools that already exist in a 
		/// control's collection need to be inserted into the status bar.
		/// </summary>
        public virtual void OnExistingToolsInserted(ToolsCollectionBase destination)
		{
		}
		#endregion // OnExistingToolsInserted

        #region OnToolbarsManagerInitialized

		/// <summary>
		/// Notifies the customizer that the manager has finished initializing and its tools have been inserted.
		/// </summary>
		/// <param name="manager"></param>
		public virtual void OnToolbarsManagerInitialized(UltraToolbarsManager manager)
		{
		}

        #endregion // OnToolbarsManagerInitialized

        #region OnNewCustomizeToolSelected

        /// <summary>
        /// Called when a tool from the customization site has been selected.
        /// </summary>
        /// <param name="tool">The tool that was selected.</param>
        /// <param name="mousePoint">The mouse point in screen coordinates of where the user right clicked.</param>
        public virtual void OnNewCustomizeToolSelected(ToolBase tool, System.Drawing.Point mousePoint)
        {            
        }

        #endregion // OnNewCustomizeToolSelected

        #region OnNewToolAdded

        /// <summary>
        /// Called when a new tool has been added.
        /// </summary>
        /// <param name="tool">The tool that was added.</param>
        public virtual void OnNewToolAdded(ToolBase tool)
        {
        }

        #endregion // OnNewToolAdded

        #region OnGalleryFilterClicked

        /// <summary>
        /// Notifies the Customizer that a gallery filter was clicked on.
        /// </summary>
        /// <param name="filter">The filter.</param>
        public virtual void OnGalleryFilterClicked(GalleryToolItemGroupFilter filter)
        {
        }

        #endregion // OnGalleryFilterClicked

        #region OnGalleryGroupClicked

        /// <summary>
        /// Notifies the Customizer that a gallery group was clicked on.
        /// </summary>
        /// <param name="group">The group.</param>
        public virtual void OnGalleryGroupClicked(GalleryToolItemGroup group)
        {
        }

        #endregion // OnGalleryGroupClicked

        #region OnGalleryItemClicked

        /// <summary>
        /// Notifies the Customizer that a gallery item was clicked on.
        /// </summary>
        /// <param name="item">The item.</param>
        public virtual void OnGalleryItemClicked(GalleryToolItem item)
        {
        }

        #endregion // OnGalleryItemClicked

        #region OnContextualTabGroupClicked

        /// <summary>
        /// Notifies the Customizer that a contextual tab group was clicked on.
        /// </summary>
        /// <param name="group">The contextual tab group.</param>
        public virtual void OnContextualTabGroupClicked(ContextualTabGroup group)
        {
        }

        #endregion // OnContextualTabGroupClicked

        #region OnRibbonGroupClicked

        /// <summary>
        /// Notifies the Customizer that a ribbon group was clicked on.
        /// </summary>
        /// <param name="group">The ribbon group.</param>
        public virtual void OnRibbonGroupClicked(RibbonGroup group)
        {
        }

        #endregion // OnRibbonGroupClicked

        #region OnTabClicked

        /// <summary>
        /// Notifies the Customizer that a ribbon tab was clicked on.
        /// </summary>
        /// <param name="tab">The ribbon tab.</param>
        public virtual void OnTabClicked(RibbonTab tab)
        {
        }

        #endregion // OnTabClicked

        #region OnToolbarClicked

        /// <summary>
        /// Notifies the Customizer that a toolbar was clicked on.
        /// </summary>
        /// <param name="toolbar">The toolbar.</param>
        public virtual void OnToolbarClicked(UltraToolbarBase toolbar)
        {
        }

        #endregion // OnToolbarClicked

		#region Show

        /// <summary>
		/// Notifies the customization site that the form should be displayed.
		/// </summary>
		public abstract System.Windows.Forms.DialogResult ShowDialog(System.Windows.Forms.Form form);

		#endregion // Show

		#region ShouldDisplayInsertionPoint

		/// <summary>
		/// Determines if the customizer should display the specified insertion point over the specified toolbar.
		/// </summary>
		/// <param name="tool">The tool that serves as an insertion indicator.</param>
		/// <param name="toolElement">The UIElement of the tool that serves as the reference 
		/// to where the insertion indicator will be inserted in the toolbar.</param>
		/// <returns></returns>
		public virtual bool ShouldDisplayInsertionPoint(ToolBase tool, Infragistics.Win.UIElement toolElement)
		{
			return false;
		}
		#endregion // ShouldDisplayInsertionPoint

        #region ShouldDisplayNewToolPlaceHolder

        /// <summary>
        /// Determines if the Designable should have any NewToolPlaceHolderTools in its Tools Collection.
        /// </summary>
        /// <param name="toolsOwner">Must be a <see cref="UltraToolbarsManager"/>, <see cref="StateButtonTool"/>, <see cref="PopupMenuTool"/> 
        /// or <see cref="ToolbarBase"/> instance.</param>
        /// <returns></returns>
        public virtual bool ShouldDisplayNewToolPlaceHolder(object toolsOwner)
        {
            return false;
        }

        #endregion // ShouldDisplayNewToolPlaceHolder

        #region OnEnterCustomizeMode

        /// <summary>
		/// Notifies the customizer that it is entering customizing mode.
		/// </summary>
        public virtual void OnEnterCustomizeMode(UltraToolbarsManager managerBeingDesigned)
		{
            // The assert is made only when allowed; a refused permission is swallowed and only
            // signalled in debug builds, so the hook may stay uninstalled.
            SecurityPermission securityPermission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);			
			try
			{
                if (Utilities.CanAssert)
                    securityPermission.Assert();

                // The manager is set before the hook is attached so that the callback never sees a
                // null manager once it starts firing.
                this.managerBeingDesigned = managerBeingDesigned;
                KeyboardHookManager.KeyHook += new KeyHookEventHandler(this.OnKeyboardHookCallback);
            }
			catch (SecurityException) 
			{
                Debug.Fail("SecurityException");
            }

		}

		#endregion // OnEnterCustomizeMode

		#region OnExitCustomizeMode

		/// <summary>
		/// Notifies the customizer that it is exiting customizing mode.
		/// </summary>
        public virtual void OnExitCustomizeMode()
		{
            SecurityPermission securityPermission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
            try
            {
                if (Utilities.CanAssert)
                    securityPermission.Assert();

                this.managerBeingDesigned = null;
                // Removing a fresh delegate works because delegate equality compares target and
                // method.
                KeyboardHookManager.KeyHook -= new KeyHookEventHandler(this.OnKeyboardHookCallback);

            }
            catch (SecurityException) 
            {
                Debug.Fail("SecurityException");
            }
		}

        #endregion // OnExitCustomizeMode
    
        #region SetCapture

        /// <summary>
        /// Attempts to assign or release mouse capture for the customizer and the overlay ui element.
        /// </summary>
        public virtual void SetCapture(bool capture)
        {
            System.Windows.Forms.Control control = this.ControlToReceiveCapture;

            if (control != null)
                ToolbarsManagerUtilities.SetControlCapture(control, capture);
        }

		#endregion // SetCapture

		#region DragItemStart

        /// <summary>
        /// Notifies the customizer that an item is about to begin being dragged.
        /// </summary>
        /// <param name="itemType">The type of item being dragged.</param>
        public virtual void DragItemStart(DragItemType itemType)
        {
            this.CloseToolContextMenus();

            // Dragging a toolbar also closes the designed manager's popups; this throws if no
            // manager is set.
            if (itemType == DragItemType.Toolbar)
                this.ManagerBeingDesigned.PopupManager.CloseAllPopups();
        }
		#endregion // DragItemStart

        #region DragItemEnd

        /// <summary>
        /// Notifies the customizer that an item has stopped being dragged.
        /// </summary>
        /// <param name="itemType">The type of item being dragged.</param>
        public virtual void DragItemEnd(DragItemType itemType)
        {
        }

		#endregion // DragItemEnd

        #region Dispose

        public virtual void Dispose()
        {
            // Marked disposed first so lazily created members are not recreated during teardown.
            this.isDisposed = true;
            if (this.ManagerBeingDesigned != null)
            {
                // Leaves customize mode only if this customizer is still the active one, so
                // disposing a stale customizer does not end another's session.
                if (this.ManagerBeingDesigned.Customizing && 
                    this.ManagerBeingDesigned.CustomizeDialog == this)
                    this.ManagerBeingDesigned.ExitCustomizeMode(this);
            }
        }
        #endregion // Dispose

        #region OnKeyboardHookCallback

        /// <summary>
        /// Called when the keyboard hook is invoked by windows. Verify that we are in
        /// customize mode
        /// </summary>
        protected virtual void OnKeyboardHookCallback(object sender, KeyHookEventArgs e)
        {
            if (this.ShouldProcessKeyHookMessage(e) == false)
                return;

            if (e.EventType == KeyEventType.KeyDown)
            {
                switch (e.KeyData)
                {
                    case Keys.Left:
                    case Keys.Up:
                    case Keys.Right:
                    case Keys.Down:
                    case Keys.Return:
                        // Arrow and Return keys are consumed only when the manager actually
                        // handled the navigation.
                        if (this.InternalManager != null &&
                            this.InternalManager.ProcessNavigationKey(e.KeyCode, true, false))
                        {
                            e.Handled = true;
                        }
                        return;

                    case Keys.Escape:
                        // Escape first cancels any tool drag, then is always marked handled even
                        // with no internal manager.
                        if (this.ManagerBeingDesigned.ToolBeingDragged != null)
                            this.ManagerBeingDesigned.DragToolCancelled();
						if (this.InternalManager != null)
							this.InternalManager.ProcessEscapeKey(true, false);
						e.Handled = true;
                        return;

                    // Moving the cursor to where it already is forces a mouse move, letting the
                    // drag feedback pick up the new Control key state on both press and release.
                    case Keys.ControlKey:
                        // If we are dragging, refresh the cursor position
                        //
                        if (this.ManagerBeingDesigned.ToolbarBeingDragged != null || 
                            this.ManagerBeingDesigned.ToolBeingDragged != null)
                        {
                            ToolbarsManagerUtilities.SetCursorPosition(Cursor.Position);
                        }
                        return;
                }
            }
            else if (e.EventType == KeyEventType.KeyUp && e.KeyData == Keys.ControlKey)
            {
                if (this.ManagerBeingDesigned.ToolbarBeingDragged != null || 
                    this.ManagerBeingDesigned.ToolBeingDragged != null)
                {
                    ToolbarsManagerUtilities.SetCursorPosition(Cursor.Position);
                }
            }
        }

        #endregion OnKeyboardHookCallback

        #region ShouldProcessKeyHookMessage

        /// <summary>
        /// Performs some initial verification to determine if the specified <see cref="KeyHookEventArgs"/> should be processed
        /// immediately.
        /// </summary>
        /// <param name="e"></param>
        /// <returns>True if the messages should be processed; otherwise false.</returns>
        protected virtual bool ShouldProcessKeyHookMessage(KeyHookEventArgs e)
        {
            // Order matters: cheap checks come first, and the focus lookup runs only once a
            // manager is known to be set.
            if (e.Handled)
                return false;
            
            if (this.IsEnabled == false)
                return false;
            
            if (e.HookCode != NativeMethods.WH_KEYBOARD)
                return false;

            if (this.ManagerBeingDesigned == null)
                return false;

            IntPtr focusHandle = NativeWindowMethods.GetFocus();

            // The control in the overlay that has focus always seems to be an instance of 
            // LabelControl (This would catch that case too).
            // 
            Control controlWithFocus = Control.FromHandle(focusHandle);
            // The focus handle may belong to a native child window, so the owning control is
            // looked up as a fallback.
            if (controlWithFocus == null)
                controlWithFocus = Control.FromChildHandle(focusHandle);

            // If the control with focus is on a different thread, ignore the message.
            //
            if (controlWithFocus != null && controlWithFocus.InvokeRequired == true)
                return false;

            // Keys typed into any text box, or into a control nested inside one, are left to that
            // box.
            while (controlWithFocus != null)
            {
                if (controlWithFocus is TextBox)
                    return false;

                controlWithFocus = controlWithFocus.Parent;
            }

            return true;
        }

        #endregion ShouldProcessKeyHookMessage
        
        #endregion // Public Methods

		#endregion // Base Class Implementation
	}

    /// <summary>
    /// Customizer used to drag a single tool while in quick customize mode.
    /// </summary>
    internal class QuickToolCustomizer : ToolbarCustomizerBase
	{
		#region Member Variables
		
		/// <summary>
		/// Hidden form created on demand to receive mouse capture and forward mouse events to the
		/// manager during a quick drag.
		/// </summary>
		private Control dockWithinContainer;

		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public QuickToolCustomizer() : base()
		{
		}
		#endregion // Constructors

		#region Base class Implementation

        #region ControlToReceiveCapture

        protected override System.Windows.Forms.Control ControlToReceiveCapture
        {
            get
            {
                return this.DockWithinContainer;
            }
        }

        #endregion //ControlToReceiveCapture

        #region Dispose

        public override void Dispose()
        {
            if (this.dockWithinContainer != null)
            {
                this.dockWithinContainer.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.OnDockWithinContainerMouseDown);
                this.dockWithinContainer.MouseUp -= new System.Windows.Forms.MouseEventHandler(this.OnDockWithinContainerMouseUp);
                this.dockWithinContainer.MouseMove -= new System.Windows.Forms.MouseEventHandler(this.OnDockWithinContainerMouseMove);

                // Handlers are detached before the form is disposed so no event reaches a
                // customizer that is being disposed.
                this.dockWithinContainer.Dispose();
                this.dockWithinContainer = null;
            }

            base.Dispose();
        }

		#endregion // Dispose

        #region DragItemEnd

        public override void DragItemEnd(DragItemType itemType)
        {
            base.DragItemEnd(itemType);

            // Exit Quick Customize Mode.
            if (this.ManagerBeingDesigned != null)
            {
                // Ending a drag ends quick customize mode, but only if this customizer is still
                // the manager's active one.
                if (this.ManagerBeingDesigned.Customizing &&
                    this.ManagerBeingDesigned.CustomizeDialog == this)
                    
                    this.ManagerBeingDesigned.ExitCustomizeMode(this);
            }
        }
        #endregion // DragItemEnd

        #region OnEnterCustomizeMode

        public override void OnEnterCustomizeMode(UltraToolbarsManager managerBeingDesigned)
		{           
            // The base call runs first so the manager is already set when activation events start
            // arriving.
            base.OnEnterCustomizeMode(managerBeingDesigned);

			SecurityPermission securityPermission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
			try
			{
                if (Utilities.CanAssert)
                    securityPermission.Assert();

                DropDownManager.ActivationChanged += new DropDownManager.ActivationChangedEventHandler(this.OnActivationChanged);
			}
			catch (SecurityException) 
			{
                Debug.Fail("SecurityException");
			}
		}
        #endregion // OnEnterCustomizeMode

        #region OnExitCustomizeMode

        public override void OnExitCustomizeMode()
		{
            // The base call clears the manager first, and the activation handler checks for null,
            // so a late event does nothing.
            base.OnExitCustomizeMode();

            SecurityPermission securityPermission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
            try
            {
                if (Utilities.CanAssert)
                    securityPermission.Assert();

                DropDownManager.ActivationChanged -= new DropDownManager.ActivationChangedEventHandler(this.OnActivationChanged);
            }
            catch (SecurityException) 
            {
                Debug.Fail("SecurityException");
            }
		}
        #endregion // OnExitCustomizeMode

        #region ShowDialog

        public override System.Windows.Forms.DialogResult ShowDialog(System.Windows.Forms.Form form)
        {
            return DesignerUtilities.ShowDialog(this.ManagerBeingDesigned, form, false);
        }

        #endregion // ShowDialog

        #endregion // Base class Implementation

        #region Event Handlers

        private void OnDockWithinContainerMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.ManagerBeingDesigned.OnCustomizeDialogMouseDown(e);
		}

		private void OnDockWithinContainerMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.ManagerBeingDesigned.OnCustomizeDialogMouseUp(e);
		}

		private void OnDockWithinContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.ManagerBeingDesigned.OnCustomizeDialogMouseMove(e);
		}

		#endregion // Event Handlers

        #region Private Methods

        #region DockWithinContainer

        private Control DockWithinContainer
        {
            get
            {
                // Not recreated after dispose, so a capture request during teardown gets null and
                // is skipped.
                if (this.dockWithinContainer == null && this.IsDisposed == false)
                {
                    this.dockWithinContainer = new Form();
                    this.dockWithinContainer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnDockWithinContainerMouseDown);
                    this.dockWithinContainer.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnDockWithinContainerMouseUp);
                    this.dockWithinContainer.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnDockWithinContainerMouseMove);
                }

                return this.dockWithinContainer;
            }
        }
        #endregion // DockWithinContainer

        #region EnterQuickCustomizeMode

        /// <summary>
        /// Starts customize mode for a single tool and begins dragging it; returns false when the
        /// tool cannot be customized or the drag did not start.
        /// </summary>
        internal bool EnterQuickCustomizeMode(ToolBase tool)
		{
            if (tool == null)
                return false;

            UltraToolbarsManager manager = tool.ToolbarsManager;

            if (manager == null) 
                return false;

            // The tool must not be a special tool.
            if (tool.IsSpecialTool)
                return false;

            // If the owner is a RibbonGroup, the manager must be able to customize it.
            if (tool.OwnerIsRibbonGroup && manager.CanCustomizerAffectRibbon == false)
                return false;

            // If the owner is the ApplicationMenu, the manager must be able to customize it.
            if (tool.OwnerIsApplicationMenuArea && manager.CanCustomizerAffectRibbon == false)
                return false;

            // If the owner is a Toolbar, the toolbar must not prevent customization.
            if (tool.OwnerIsToolbarInternal && tool.OwningToolbarInternal.AllowCustomizeResolved == false)
                return false;
            
            SecurityPermission securityPermission = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
            try
            {
                // The permission is checked before customize mode is entered, so a denied
                // permission leaves the manager untouched.
                ToolbarsManagerUtilities.VerifyPermission( securityPermission );
            }
            catch ( SecurityException )
            {
                return false;
            }

            // Order matters: customize mode is entered before the tool is set and the drag begins.
            manager.EnterCustomizeMode(this);
			manager.ToolBeingCustomized = tool;
			manager.OnDragToolBegin(tool);

			// The drag may be refused by the manager, so success is judged by which tool ends up
			// being dragged.
			return manager.ToolBeingDragged == tool;
		}
        #endregion // EnterQuickCustomizeMode

        #region OnActivationChanged

        private void OnActivationChanged( object sender, DropDownManager.ActivationChangedEventArgs e )
		{
            // Switching away from the application ends quick customize mode so no drag is left in
            // progress.
            if (e.Type == DropDownManager.ActivationChangeType.ActivateApp && e.HwndActivated == IntPtr.Zero && this.ManagerBeingDesigned != null)
                this.ManagerBeingDesigned.ExitCustomizeMode(this);
		}
		#endregion // OnActivationChanged

		#endregion // Private Methods
	}
}
