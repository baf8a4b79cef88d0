/*
 * Provides the toolbar that stands for an MDI parent form's main menu bar. It reports itself as
 * the main menu and refuses customizing, dragging and cloning. Accessibility work goes to the
 * ribbon container that hosts it. It builds the close, restore and minimize system action tools
 * for the active MDI child on first request, keeps each in a field for reuse, and OnDispose
 * releases them together with the settings object. The restore and minimize tools appear only
 * while the active child is maximized, and the system menu shows only on the manager's designated
 * system menu toolbar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;



using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	internal class MdiParentMainMenuBar : UltraToolbarBase
    {
        #region Private Vars

        /// <summary>
        /// Owning manager, read by the tool and system menu getters; it is cleared on disposal,
        /// after which those getters return null or false.
        /// </summary>
        private UltraToolbarsManager toolbarsManager;
        /// <summary>
        /// Created in the constructor with this bar as owner and exposed through SettingsInternal.
        /// </summary>
        private MdiParentMainMenuBarSettings settings;

        /// <summary>
        /// Created lazily by their getters and kept until OnDispose, so repeated requests return
        /// the same instance.
        /// </summary>
        private SystemActionTool closeWindowTool;
        private SystemActionTool restoreWindowTool;
        private SystemActionTool minimizeWindowTool;

        #endregion Private Vars    

        internal MdiParentMainMenuBar(UltraToolbarsManager toolbarsManager) 
        {	
			this.toolbarsManager = toolbarsManager;
			this.settings = new MdiParentMainMenuBarSettings(this);
		}

      #region AllowCustomizeResolved

      /// <summary>
      /// Returns false, so this bar never takes part in customization.
      /// </summary>
      internal override bool AllowCustomizeResolved
      {
         get { return false; }
      }

      #endregion //AllowCustomizeResolved

        #region OnDispose

        protected override void OnDispose()
        {
            if (this.settings != null)
            {
                // The change handler is detached before the settings are disposed, so the settings
                // no longer call back into this bar once it is torn down.
                this.settings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.settings.Dispose();
                this.settings = null;
            }

            if (this.closeWindowTool != null)
            {
                this.closeWindowTool.Dispose();
                this.closeWindowTool = null;
            }

            if (this.restoreWindowTool != null)
            {
                this.restoreWindowTool.Dispose();
                this.restoreWindowTool = null;
            }

            if (this.minimizeWindowTool != null)
            {
                this.minimizeWindowTool.Dispose();
                this.minimizeWindowTool = null;
            }

            // Cleared only after the tools are released; from here on the tool getters and
            // ShowSystemMenu see no manager.
            this.toolbarsManager = null;

            base.OnDispose();
        }

        #endregion OnDispose

        #region ToolbarsManager
        public override UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.toolbarsManager;
			}
		}
		#endregion

        #region UIRole

        public override UIRole UIRole
        {
            get { return StyleUtils.GetRole(this.toolbarsManager, StyleUtils.Role.MdiParentMenuBar); }
        }

        #endregion //UIRole

        #region AccessibleParent

        internal override AccessibleObject AccessibleParent
        {
            get
            {
                // The accessible parent is the dock area's accessibility object, or null when no
                // dock area is found.
                UltraToolbarsDockArea dockArea = this.DockArea;
                return dockArea == null ? null : dockArea.AccessibilityObject;
            }
        }

        #endregion //AccessibleParent

        #region CanBeDragged
        internal override bool CanBeDragged
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region SettingsInternal
        internal override ToolbarSettingsBase SettingsInternal
        {
            get
            {
                return this.settings;
            }
        }
        #endregion 

        #region IsMainMenuBarInternal
        internal override bool IsMainMenuBarInternal
        {
            get
            {
                return true;
            }
        }
        #endregion 

        #region ToolbarType
        internal override ToolbarType ToolbarType
        {
            get
            {
                return ToolbarType.MdiParentMenuBar;
            }
        }
		#endregion 

        #region UIElementType

        internal override Type UIElementType
        {
            get { return typeof(ToolbarUIElement); }
        }

        #endregion //UIElementType

        #region AccessibilityNotifyClientsInternal
        internal override void AccessibilityNotifyClientsInternal(AccessibleEvents accEvent, int childID)
        {
            UltraToolbarsDockArea dockArea = this.DockArea;

            // The dock area raises the notification on this bar's behalf; with no dock area the
            // event is dropped.
            if (dockArea != null)
                dockArea.AccessibilityNotifyClientsInternal(accEvent, childID);
        }
        #endregion //AccessibilityNotifyClientsInternal

        #region Clone

        internal override UltraToolbarBase Clone() 
        {
            // this toolbar can not be cloned.
            throw new NotSupportedException();
        }

        #endregion Clone

        #region Navigate
        internal override AccessibleObject Navigate(AccessibleNavigation navdir)
        {
            UltraToolbarsDockArea dockArea = this.DockArea;

            // The dock area works out navigation relative to this bar; with no dock area there is
            // nothing to move to.
            if (dockArea != null)
                return dockArea.NavigateToolbar(this, navdir);

            return null;
        }
        #endregion //Navigate

        #region CloseWindowTool

        internal override SystemActionTool CloseWindowTool
        {
            get
            {
                // A manager with a system menu is required. Unlike restore and minimize, the close
                // tool does not depend on the active child's window state.
                if (this.ToolbarsManager == null)
                    return null;

                if (this.ToolbarsManager.SystemMenu == null)
                    return null;

                if (this.closeWindowTool == null)
                    this.closeWindowTool = new SystemActionTool("", this, NativeWindowMethods.SC_CLOSE, false, null);

                return this.closeWindowTool;
            }
        }
        #endregion CloseWindowTool	

        #region MinimizeWindowTool

        internal override SystemActionTool MinimizeWindowTool
        {
            get
            {
                if (this.ToolbarsManager == null)
                    return null;

                if (this.ToolbarsManager.SystemMenu == null)
                    return null;

                // The tool is offered only while an active MDI child exists, is maximized and
                // shows at least one of its minimize or maximize boxes. For example, a maximized
                // child with MinimizeBox false and MaximizeBox true still gets the tool. A child
                // in normal state, or one with both boxes off, gets null.
                if (this.ToolbarsManager.ActiveMdiChildForm == null ||
                    this.ToolbarsManager.ActiveMdiChildForm.WindowState != FormWindowState.Maximized ||
                    (!this.ToolbarsManager.ActiveMdiChildForm.MinimizeBox &&
                     !this.ToolbarsManager.ActiveMdiChildForm.MaximizeBox)
                    )
                    return null;
                
                if (this.minimizeWindowTool == null)
                    this.minimizeWindowTool = new SystemActionTool("", this, NativeWindowMethods.SC_MINIMIZE, false, null);

                return this.minimizeWindowTool;
            }
            
        }
        #endregion MinimizeWindowTool

        #region RestoreWindowTool

        internal override SystemActionTool RestoreWindowTool
        {
            get
            {
                if (this.ToolbarsManager == null)
                    return null;

                if (this.ToolbarsManager.SystemMenu == null)
                    return null;

                // Same gate as MinimizeWindowTool, so for a given child state the restore and
                // minimize tools are offered or withheld together.
                if (this.ToolbarsManager.ActiveMdiChildForm == null ||
                    this.ToolbarsManager.ActiveMdiChildForm.WindowState != FormWindowState.Maximized ||
                    (!this.ToolbarsManager.ActiveMdiChildForm.MinimizeBox &&
                     !this.ToolbarsManager.ActiveMdiChildForm.MaximizeBox)
                    )
                    return null;

                if (this.restoreWindowTool == null)
                    this.restoreWindowTool = new SystemActionTool("", this, NativeWindowMethods.SC_RESTORE, false, null);

                return this.restoreWindowTool;
            }
        }
        #endregion RestoreWindowTool	
			 
		#region ShowSystemMenu


		internal override bool ShowSystemMenu
		{
			get
			{
				// The system menu is hidden during customization and when no MDI child is active.
				if (this.ToolbarsManager == null || this.ToolbarsManager.Customizing || 
					this.ToolbarsManager.ActiveMdiChildForm == null)
					return false;

				// Only the toolbar the manager names as its system menu toolbar shows the menu.
				if ( this.ToolbarsManager.SystemMenuToolbar != this )
					return false;
															
				return this.ToolbarsManager.SystemMenu != null;
			}
		}
		#endregion

		#region SystemMenuToolSize

		internal override Size SystemMenuToolSize
		{
			get
			{
				// ShowSystemMenu has already confirmed that a manager and a system menu exist, so
				// the dereference below depends on this check coming first.
				if (!this.ShowSystemMenu)
					return Size.Empty;

                return this.ToolbarsManager.SystemMenu.CalculateLogicalSizeOfToolInstanceHelper();
			}
		}
		#endregion

        #region DockArea

        /// <summary>
        /// The dock area is read from the manager's ribbon as its container, not from any docking
        /// position held by this bar.
        /// </summary>
        internal UltraToolbarsDockArea DockArea
        {
            get { return this.toolbarsManager.Ribbon.RibbonContainer; }
        }
        #endregion //DockArea

    }


	#region MdiParentMainMenuBarSettings class
    /// <summary>
    /// Class that holds local settings for the parent toolbar that is not supported by <see cref="UltraToolbar"/> class.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    internal class MdiParentMainMenuBarSettings : ToolbarSettingsBase
	{
		internal MdiParentMainMenuBarSettings(MdiParentMainMenuBar toolbar) : base(toolbar)
		{ }	
	}
	#endregion MdiParentMainMenuBarSettings class

}
