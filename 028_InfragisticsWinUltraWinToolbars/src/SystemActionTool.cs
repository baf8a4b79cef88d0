using System;
using System.Drawing;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;
using System.Security.Permissions;

using System.Runtime.InteropServices;

using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using SystemButtonId = Infragistics.Win.UltraWinForm.SystemButtonId;

namespace Infragistics.Win.UltraWinToolbars
{
	#region SystemActionTool Class

    /// <summary>
    /// Represents a System Action item tool (e.g. minimize window, restore window, etc.).
    /// NOTE: This tool will only ever be part of the system menu which is derived from PopupMenuTool.
    /// </summary>
    internal sealed class SystemActionTool : ButtonTool
    {
        #region Private Vars

        /// <summary>
        /// Either the SystemMenuTool this item was read from or another owner object; it is kept as
        /// given, copied into clones and exposed through ActualOwner.
        /// </summary>
        private object owner;

        /// <summary>
        /// The native system command ID (SC_*) read from the menu item's wID; it decides the
        /// caption cache slot, the image, the UI role, the enabled rule and the WM_SYSCOMMAND sent
        /// on click.
        /// </summary>
        private int menuID;

        private bool isChecked = false;
        
        /// <summary>
        /// Slot indexes into s_cachedWindowCaptions, so the four values must stay within 0..3 and
        /// distinct.
        /// </summary>
        private const int CLOSE_WINDOW		= 0;

		private const int RESTORE_WINDOW	= 1;

		private const int MINIMIZE_WINDOW	= 2;

		private const int MAXIMIZE_WINDOW	= 3;

		/// <summary>
		/// Shared by every instance and guarded by a lock on the type. A slot remains null until a
		/// non-empty caption for that command has been seen once.
		/// </summary>
		private static string[] s_cachedWindowCaptions = new string[4];

        private static string s_cachedCloseWindowTooltip = null;
        #endregion //Private Vars

        #region Constructor
        /// <summary>
        /// When caption is null or empty, the caption last cached for close, restore, minimize or
        /// maximize is used instead, so clones built with a null caption still show text.
        /// </summary>
        internal SystemActionTool(string key, object owner, int menuID,
            bool isChecked, string caption)
            : base(key)
        {
            this.owner = owner;
            this.menuID = menuID;
            this.isChecked = isChecked;

            if (null != caption && caption.Length > 0)
                this.SharedProps.Caption = caption;

            // Maintain the windows captions every time the menu is displayed.
            //
            switch (this.menuID)
            {
                // Any other command is not cached, and its caption is left at whatever the base
                // tool supplies.
                case NativeWindowMethods.SC_CLOSE:
                    this.MaintainCaptionCache(CLOSE_WINDOW, caption);
                    break;
                case NativeWindowMethods.SC_RESTORE:
                    this.MaintainCaptionCache(RESTORE_WINDOW, caption);
                    break;
                case NativeWindowMethods.SC_MINIMIZE:
                    this.MaintainCaptionCache(MINIMIZE_WINDOW, caption);
                    break;
                case NativeWindowMethods.SC_MAXIMIZE:
                    this.MaintainCaptionCache(MAXIMIZE_WINDOW, caption);
                    break;
                default:
                    break;
            }

            // initialize RootTool since this Tool was internally created
            this.SharedProps.InternalSetRootTool(this);
            
        }
        #endregion //Constructor

        #region ButtonStyle
        internal override UIElementButtonStyle ButtonStyle
		{
			get
			{
				UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

				// The system-action button styles only apply when the tool sits on a toolbar; on
				// menus and elsewhere the base style is used.
				if ( null != toolbarsManager && this.OwnerIsToolbarInternal )
				{
					ToolbarStyle resolveStyleToolbar = toolbarsManager.StyleResolved;

					if ( resolveStyleToolbar == ToolbarStyle.OfficeXP || 
						resolveStyleToolbar == ToolbarStyle.Office2003 )
						return UIElementButtonStyle.ToolbarItemSystemActionOffice2003;
                    else if (resolveStyleToolbar == ToolbarStyle.WindowsVista)
                        return UIElementButtonStyle.ToolbarItemSystemActionWindowsVistaOffice;
                    else if (resolveStyleToolbar == ToolbarStyle.Office2007)
                        return UIElementButtonStyle.ToolbarItemSystemActionOffice2007;
                    else if (resolveStyleToolbar == ToolbarStyle.VisualStudio2005)
                        return UIElementButtonStyle.ToolbarItemSystemActionVS2005;
					else if(resolveStyleToolbar == ToolbarStyle.ScenicRibbon)
						return UIElementButtonStyle.ToolbarItemSystemActionScenic;
                    else if (resolveStyleToolbar == ToolbarStyle.Office2010)
                        return UIElementButtonStyle.ToolbarItemSystemActionOffice2010;
                    else if (resolveStyleToolbar == ToolbarStyle.Office2013)
                        return UIElementButtonStyle.ToolbarItemSystemActionOffice2013;
					else 
						return UIElementButtonStyle.ToolbarItemSystemAction;

				}
				else
				{
					return base.ButtonStyle;
				}
			} 
		}
        #endregion //ButtonStyle

        #region CalculateLogicalSizeOfToolInstance
        /// <summary>
        /// Returns the logical size of the tool's button.
        /// </summary>
        /// <returns></returns>
        protected internal override Size CalculateLogicalSizeOfToolInstance()
        {
            // On menus and in the application menu area the tool is measured like an ordinary menu
            // item. Elsewhere it gets a fixed caption-button size.
            if (this.OwnerIsMenuInternal || this.OwnerIsApplicationMenuArea)
                return base.CalculateLogicalSizeOfToolInstance();

            // The ribbon tab row uses a larger square button than a plain toolbar does.
            if (this.Owner is RibbonTabItemToolbar)
                return new Size(22, 22);

            UltraToolbarsManager tbMgr = this.ToolbarsManager;
            // Office2000 uses a button 2 pixels shorter (16x14) than the other toolbar styles
            // (16x16).
            if ( null != tbMgr && tbMgr.StyleResolved == ToolbarStyle.Office2000 )
                return new Size(16, 14);

            return new Size(16, 16);
        }
        #endregion //CalculateLogicalSizeOfToolInstance

        #region Clone
        /// <summary>
        /// Clones the tool.
        /// </summary>
        /// <param name="cloneNewInstance">Indicates whether or not the tool
        /// returned by this method is to be used as the root for another 
        /// (e.g. a derived tool used in an existing implementation).</param>
        /// <returns>
        /// Clone of the tool.
        /// </returns>
        protected internal override ToolBase Clone(bool cloneNewInstance)
        {
            // A null caption makes the constructor take the caption from the static cache for the
            // four window commands, and InitializeFrom then copies the remaining settings.
            SystemActionTool cp =
                new SystemActionTool(this.Key, this.owner, this.menuID, this.isChecked, null);
            cp.InitializeFrom(this, cloneNewInstance);
            return cp;
        }
        #endregion //Clone

        #region GetColorRemapTable

        /// <summary>
        /// Returns the color remap table to use for mapping image colors.
        /// </summary>
        /// <param name="image">The smallImage or largeImage object whose colors are to be mapped (useful to apply per-instance mapping changes).</param>
        /// <param name="isOnToolbar">If true, the tool is being drawn on a toolbar rather than a menu</param>
        /// <param name="isHotTracked">If true, the tool is currently hot-tracked.</param>
        /// <returns>A list of colors to remap the image to. May be null.</returns>
        protected internal override ColorMap[] GetColorRemapTable(object image, bool isOnToolbar, bool isHotTracked)
        {
            // The caption button images for these four commands are drawn in Magenta, which is
            // mapped to the foreground colour for the current state. Other commands fall back to
            // the base table.
            switch (this.MenuID)
            {
                case NativeWindowMethods.SC_CLOSE:
                case NativeWindowMethods.SC_MINIMIZE:
                case NativeWindowMethods.SC_RESTORE:
                case NativeWindowMethods.SC_MAXIMIZE:
                    ColorMap[] colorMaps = new ColorMap[1];
                    colorMaps[0] = new ColorMap();
                    colorMaps[0].NewColor = this.GetImageMappingColor(isOnToolbar, false, isHotTracked, SystemColors.ControlText);
                    colorMaps[0].OldColor = Color.Magenta;
                    return colorMaps;

                default:
                    return base.GetColorRemapTable(image, isOnToolbar, isHotTracked);
            }
        }
        #endregion //GetColorRemapTable

        #region IsVisibleOnRibbonGroup
        /// <summary>
        /// Returns false.
        /// </summary>
        protected internal override bool IsVisibleOnRibbonGroup
        {
            get
            {
                return false;
            }
        }
        #endregion // IsVisibleOnRibbonGroup

        #region OnShortcutKeyPressed

        /// <summary>
        /// Called when the shortcut key is pressed.
        /// </summary>
        protected internal override void OnShortcutKeyPressed()
        {
            // A shortcut runs the command at once with shortcutKeyPressed set, whereas a click
            // goes through BeginInvoke. The flag turns into lParam -1 for next-window and close.
            this.OnClickPosted(true);
        }

        #endregion // OnShortcutKeyPressed

        #region OnToolClick
        /// <summary>
        /// Called when the tool is clicked.
        /// </summary>
        protected internal override void OnToolClick()
        {
            // The command is posted back to the host form so it runs after the click has finished
            // being processed. If no form is found, the click does nothing.
            Form hostForm = this.ToolbarsManager.FindForm();

            if ( null == hostForm )
				return;

			hostForm.BeginInvoke( new DeferredToolClickHandler( this.OnClickPosted ), new object[] { false } );
		}

		private delegate void DeferredToolClickHandler( bool shortcutKeyPressed );	

		private void OnClickPosted( bool shortcutKeyPressed )
		{
			// The target is the docking form or the active MDI child, not necessarily the host
			// form; if either one is missing nothing happens.
			Form form = this.Form;

			if ( null == form )
				return;

			Form rootForm = this.ToolbarsManager.FindForm();
			if ( null == rootForm )
				return;

			bool mdi = form.IsMdiChild;
            try
            {
                // Every command except next-window and close is passed straight to the target
                // window as WM_SYSCOMMAND, and it skips the MDI repaint below.
                if (this.menuID != NativeWindowMethods.SC_NEXTWINDOW &&
                    this.menuID != NativeWindowMethods.SC_CLOSE)
                {
					NativeWindowMethods.SendMessageApi( form.Handle, 
                        NativeWindowMethods.WM_SYSCOMMAND, 
                        new IntPtr(this.menuID), IntPtr.Zero);

                    return;
                }

                if (this.menuID == NativeWindowMethods.SC_NEXTWINDOW)
                {
                    // Next-window only means something for an MDI child, and it does nothing
                    // unless at least two MDI children are visible.
                    if (!mdi)
                        return;

                    System.Diagnostics.Debug.Assert(form.MdiParent != null,
                        "Form.MdiParent is null!");

                    Form parentForm = form.MdiParent;
                    int countChildrenVis = 0;
                    foreach (Form childForm in parentForm.MdiChildren)
                    {
                        if (childForm.Visible)
                            countChildrenVis++;
                    }
                    if (countChildrenVis < 2)
                        return;
                }
                 
                // For a shortcut, lParam is -1 rather than zero.
                NativeWindowMethods.SendMessageApi(form.Handle, NativeWindowMethods.WM_SYSCOMMAND,
					new IntPtr(this.menuID), 
					shortcutKeyPressed ? new IntPtr( -1 ) : IntPtr.Zero );

                // After an MDI close or switch, the manager re-checks which child is active, and
                // the whole parent frame, including child windows, is repainted at once.
                if (mdi)
                {
                    this.ToolbarsManager.VerifyActiveMdiChildHasChanged(form);

                    if ( null != rootForm )
                        NativeWindowMethods.SendMessageApi( rootForm.Handle,
                            NativeWindowMethods.WM_SETREDRAW, NativeWindowMethods.TRUE, IntPtr.Zero );

                    NativeWindowMethods.RedrawWindowApi( rootForm.Handle, 
                        IntPtr.Zero, IntPtr.Zero,
                        NativeWindowMethods.RDW_FRAME | NativeWindowMethods.RDW_INVALIDATE |
						NativeWindowMethods.RDW_ALLCHILDREN | NativeWindowMethods.RDW_ERASENOW | 
                        NativeWindowMethods.RDW_ERASE | NativeWindowMethods.RDW_INTERNALPAINT );
                }
            }
            catch (Exception)
            {
                // If sending the message throws, the same result is produced through the Form API.
                // Next-window and the other commands have no fallback.
                switch (this.menuID)
                {
                    case NativeWindowMethods.SC_CLOSE:
                        if (mdi)
                        {
                            // For an MDI child the menus are restored before the form is closed,
                            // and the active child is checked again afterwards.
                            this.ToolbarsManager.RestoreMenus();
                            form.Close();
                            this.ToolbarsManager.VerifyActiveMdiChildHasChanged(form);
                        }
                        else 
                        {
                            form.Close();
                        }
                        break;
                    case NativeWindowMethods.SC_RESTORE:
                        form.WindowState = FormWindowState.Normal;
                        break;
                    case NativeWindowMethods.SC_MINIMIZE:
                        form.WindowState = FormWindowState.Minimized;
                        break;
                    case NativeWindowMethods.SC_MAXIMIZE:
                        form.WindowState = FormWindowState.Maximized;
                        break;
                }
            }

            // Only reached when no exception escapes. The early returns above leave this flag as
            // it was.
            this.ToolbarsManager.ProcessingSysCommand = false;
        }
        #endregion //OnToolClick

        #region ResolveAppearancePhase

		/// <summary>
        /// Resolves the appearance for a particular phase.
        /// </summary>
        /// <param name="phaseInfo">Phase info.</param>
        /// <param name="appearance">Appearance object where the resolved values are put.</param>
        /// <param name="requestedProps">Optimization. Only resolve these properties.</param>
        protected override void ResolveAppearancePhase(ref ResolveAppearancePhaseInfo phaseInfo,
                                                           ref AppearanceData appearance,
                                                           ref AppearancePropFlags requestedProps)
        {
            // The menu ID is cast straight to SystemButtonId, which assumes the SC_* values line
            // up with it.
            ResolveCaptionButtonAppearancePhaseInfo pi = ResolveCaptionButtonAppearancePhaseInfo.FromResolveAppearancePhaseInfo( phaseInfo, true, (SystemButtonId)this.MenuID, 
                this.ButtonStyle );

			// A button that is hot-tracked while pressed resolves the pressed look first and then
			// the hot-track look. The phase is put back to HotTrack before the second call.
			if ( AppearanceResolutionPhase.HotTrack == phaseInfo.Phase && phaseInfo.DrawAsPressed )
			{
                // Set the phase info to pressed and resolve the pressed appearance.
				pi.SetPhase( CaptionButtonAppearanceResolutionPhase.Pressed );

				this.ToolbarsManager.Ribbon.ResolveCaptionButtonAppearancePhase( ref pi, ref appearance, ref requestedProps, false );

                // Reset the phase info.
				pi.SetPhase( CaptionButtonAppearanceResolutionPhase.HotTrack );
			}

			this.ToolbarsManager.Ribbon.ResolveCaptionButtonAppearancePhase( ref pi, ref appearance, ref requestedProps, false );

			base.ResolveAppearancePhase(ref phaseInfo, ref appearance, ref requestedProps);
        }
		#endregion //ResolveAppearancePhase

        #region ResolveAppearancePhaseDefaults

        internal override void ResolveAppearancePhaseDefaults( ref ResolveAppearancePhaseInfo phaseInfo,
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// In the final phase use the caption button image unless an image has been set explicitly.
			// 
			if ( phaseInfo.Phase == AppearanceResolutionPhase.Final
				&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.Image ) && ( 0 != ( AppearancePropFlags.Image & requestedProps ) )
				)
            {
				System.Drawing.Image buttonImage = null;
				switch ( this.MenuID )
				{
					case NativeWindowMethods.SC_CLOSE:
					case NativeWindowMethods.SC_MINIMIZE:
					case NativeWindowMethods.SC_MAXIMIZE:
					case NativeWindowMethods.SC_RESTORE:
					case NativeWindowMethods.SC_CONTEXTHELP:
						// The last argument picks the ribbon variant of the image when the tool
						// sits in the ribbon tab row.
						buttonImage = this.ToolbarsManager.GetCaptionButtonImage( (SystemButtonId)this.MenuID, true, this.Owner is RibbonTabItemToolbar );
						break;
				}

				if ( null != buttonImage )
				{
					appearance.Image = buttonImage;

					// The image has been resolved so remove it from the requested properties.
					// 
					requestedProps = requestedProps ^ AppearancePropFlags.Image;
				}
			}

			// The Vista style sets its ToolOwner-phase defaults itself and skips the base defaults
			// for that phase.
			if ( ButtonStyle == UIElementButtonStyle.ToolbarItemSystemActionWindowsVistaOffice)
			{
				if (phaseInfo.Phase == ToolBase.AppearanceResolutionPhase.ToolOwner)
				{
					ButtonUIElementBase.ResolveWindowsVistaButtonAppearance(ref appearance,
						ref requestedProps,
						this.Enabled,
						phaseInfo.DrawAsPressed,
						false, // IsStale
						false, // IsPressedAndStale
						phaseInfo.DrawAsActive);

					return;
				}
			}

			base.ResolveAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps);

		}
        #endregion // ResolveAppearancePhaseDefaults

        #region UIRoleOnMenus

        /// <summary>
        /// Returns the UIRole associated with this tool when shown on a menu 
        /// (e.g. when its OwnerKind is MenuInternal).
        /// </summary>
        public override UIRole UIRoleOnMenus
        {
            get
            {
                return StyleUtils.GetRole(ToolbarsManagerInControl, StyleUtils.Role.MenuItemSystemAction);
            }
        }
		#endregion // UIRoleOnMenus

		#region UIRoleOnToolbars

        /// <summary>
        /// Returns the UIRole associated with this tool when shown on toolbars (e.g.
        /// when its OwnerKind is ToolbarInternal). Note: this is also returned for
        /// the Ribbon (which is a special case of a toolbar).
        /// </summary>
        public override UIRole UIRoleOnToolbars
        {
            get
            {
                StyleUtils.Role role;

                // Only close, minimize and restore have their own toolbar roles. Maximize and
                // every other command return null.
                switch (this.menuID)
                {
                    case NativeWindowMethods.SC_CLOSE:
                        role = StyleUtils.Role.ToolbarItemSystemActionClose;
                        break;
                    case NativeWindowMethods.SC_MINIMIZE:
                        role = StyleUtils.Role.ToolbarItemSystemActionMinimize;
                        break;
                    case NativeWindowMethods.SC_RESTORE:
                        role = StyleUtils.Role.ToolbarItemSystemActionRestore;
                        break;
                    default:
                        return null;
                }

                return StyleUtils.GetRole(ToolbarsManagerInControl, role);
            }
        }
		#endregion // UIRoleOnToolbars

		#region CachedCloseWindowTooltip
		/// <summary>
		/// Indicates that the ToolTipText for the last tool that was used as the CloseWindow tool.  
		/// </summary>
		internal static string CachedCloseWindowTooltip
		{
			get
			{
				// Read under the same type lock that MaintainCaptionCache uses when writing it.
				lock (typeof(SystemActionTool))
				{
					return SystemActionTool.s_cachedCloseWindowTooltip;
				}
			}
		}
		#endregion //CachedCloseWindowTooltip

		#region Enabled

		internal bool Enabled
		{
			get
			{
				// Items inside a SystemMenuTool use the enabled state taken from the native menu.
				// Caption buttons work out their state from the target form.
				if (this.Owner is SystemMenuTool)
					return this.SharedProps.Enabled;

				Form form = this.Form;
				if (form == null)
					return false;
				switch (this.menuID)
				{
					case NativeWindowMethods.SC_CLOSE:
						return form.ControlBox;
					case NativeWindowMethods.SC_RESTORE:
						//Restore.  Making it not enabled if the form is
						//full screen and is not an MDI child because otherwise it will
						//not be able to be restored to its normal state because you
						//can't travel way off in the corner to press the restore button.
						if (!form.IsMdiChild && form.WindowState == FormWindowState.Maximized && !form.MaximizeBox)
							return false;
						// Restore is enabled for a minimized form and for a maximized one, except
						// in the case above.
						return form.WindowState != FormWindowState.Normal;
					case NativeWindowMethods.SC_MINIMIZE:
						// Minimize and maximize need their box enabled on the form and are
						// disabled when the form is already in that state.
						return form.MinimizeBox && form.WindowState != FormWindowState.Minimized;
					case NativeWindowMethods.SC_MAXIMIZE:
						return form.MaximizeBox && form.WindowState != FormWindowState.Maximized;
					default:
						return this.SharedProps.Enabled;
				}
			}
		}

		#endregion //Enabled

		#region Form

		private Form Form
		{
			get
			{
				UltraToolbarsManager ultraToolbarsManager = this.ToolbarsManager;

				// If this.Owner is SystemMenuTool then we need to be looking at the owner
				// SystemMenuTool's MenuSource.
                //
                SystemMenuTool systemMenuToolOwner = this.Owner as SystemMenuTool;
				// A menu read from the docking form acts on that form. Every other case acts on
				// the active MDI child, which can be null.
				if ( null != systemMenuToolOwner && systemMenuToolOwner.MenuSource == SystemMenuSource.DockWithinContainerForm )
					return ultraToolbarsManager.DockWithinContainer as Form;
				
				return ultraToolbarsManager.ActiveMdiChildForm;
			}
		}

		#endregion //Form

		#region MenuID

		internal int MenuID
		{
			get
			{
				return this.menuID;
			}
		}

		#endregion //MenuID

		#region IsChecked

		internal bool IsChecked
		{
			get
			{
				return isChecked;
			}
		}

		#endregion //IsChecked

		#region ActualOwner
		/// <summary>
		/// The actual owner of the object.
		/// </summary>
		internal object ActualOwner
		{
			get
			{
				return this.owner;
			}
		}
		#endregion //ActualOwner

		#region MaintainCaptionCache
		private void MaintainCaptionCache(int index, string caption)
		{
			// Called from the constructor. The lock makes the cache read or update and the tooltip
			// update happen as one step across instances.
			lock (typeof(SystemActionTool))
			{
				// If a new caption was passed in update the cache
				if (null == caption || caption.Length < 1)
				{
					if (s_cachedWindowCaptions[index] != null)
						this.SharedProps.Caption = s_cachedWindowCaptions[index];
				}
				else
				{
					// A non-empty caption replaces the cached one. For close, the resolved tooltip
					// is stored at the same moment so CachedCloseWindowTooltip follows the latest
					// close caption.
					s_cachedWindowCaptions[index] = caption;
					if (index == CLOSE_WINDOW)
					{
						s_cachedCloseWindowTooltip = this.ToolTipTextResolved;
					}
				}
			}
		}
		#endregion //MaintainCaptionCache	

    }

    #endregion //SystemActionTool Class

} // namespace Infragistics.Win.UltraWinToolbars
