using System;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Permissions;

using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

using Infragistics.Shared;

using MenuAPI = Infragistics.Win.UltraWinToolbars.ToolbarsManagerUtilities;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Agent object for popup menu tools.
    /// </summary>
    internal class PopupControlContainerAgent : PopupToolAgentBase
    {
		#region Data

		private ToolBase parentTool;
		private PopupControlContainerToolBase popupControlTool;

		#endregion // Data

        #region Constructors
        /// <summary>
        /// Initializes a new <see cref="PopupControlContainerAgent"/>.
        /// </summary>
        /// <param name="tool">The associated tool.</param>
		public PopupControlContainerAgent(ToolBase tool)
			: base(tool.PopupTool)
        {
			// The popup tool and the underlying tool can be different objects. The agent keeps
			// both and attaches to the underlying tool before using it.
			this.parentTool = tool;
			this.popupControlTool = tool.UnderlyingTool as PopupControlContainerToolBase;
			tool.AttachToUnderlyingTool();
        }
        #endregion //Constructors

		#region Base Class Overrides

			#region AfterDropDown

		/// <summary>
		/// Called after the popup appears.
		/// </summary>
		protected internal override void AfterDropDown()
		{
			this.ToolbarsManager.FireEvent(ToolbarEventIds.AfterToolDropdown, 
				new ToolDropdownEventArgs(this.PopupControlTool, this.SourceControl));

			base.AfterDropDown();
		}

			#endregion // AfterDropDown

            #region AllowTearaway

        /// <summary>
        /// Returns true if the popup can be torn away.
        /// </summary>
        protected internal override bool AllowTearaway
        {
            get
            {
                return this.PopupControlTool.AllowTearawayResolved && null != this.TearawayTool;
            }
        }
            #endregion // AllowTearaway

			#region BeforeDropDown

		/// <summary>
		/// Called to determine if the dropdown should be canceled.
		/// </summary>
		/// <param name="cancel">If sets to true dropdown will be canceled.</param>
		protected internal override void BeforeDropDown(ref bool cancel)
		{
			// The agent attaches to the underlying tool again because the parent tool may have
			// changed since the agent was built.
			this.parentTool.AttachToUnderlyingTool();

			BeforeToolDropdownEventArgs ea = new BeforeToolDropdownEventArgs(this.PopupControlTool, (Control)this.SourceControl);
			this.ToolbarsManager.FireEvent(ToolbarEventIds.BeforeToolDropdown, ea);

			// Users may not cancel the dropdown if EnforceOffice2007Resolution is true
			// and the item is on the application menu.
			if ( !this.parentTool.OwnerIsApplicationMenuArea || ! this.ToolbarsManager.EnforceOffice2007Resolution )
				cancel = ea.Cancel;

			base.BeforeDropDown(ref cancel);
		}

			#endregion // BeforeDropDown

			#region CalculateRequiredDropDownSize

		internal override void CalculateRequiredDropDownSize(
			out Size minSize,
			out Size preferredMinSize,
			out Size preferredSize,
			out Size maxSize)
		{
			Size requiredDropDownSize;

			// Only a popup that already exists gives a real size. On the backstage, the docked
			// size is used in preference to the control's own bounds. Otherwise a fixed 8x8 is
			// used.
			if (null != this.PopupControl)
				requiredDropDownSize = this.PopupControl.Size;
			else
			{
				if ( this.IsOnBackStage && null != this.ContainedControl )
				{
					PopupControlContainerTool popupControlContainerTool;

					Rectangle newContainedControlBounds = this.ContainedControl.Bounds;
					requiredDropDownSize = newContainedControlBounds.Size;

					popupControlContainerTool = this.PopupTool as PopupControlContainerTool;
					if ( null != popupControlContainerTool )
					{
						System.Nullable<System.Drawing.Size> dockedSize = popupControlContainerTool.GetDockedSize( );
						if ( dockedSize.HasValue )
							requiredDropDownSize = dockedSize.Value;
					}
				}
				else
					requiredDropDownSize = new Size( 8, 8 );
			}

			// All four sizes are the same, so the dropdown has a fixed size; this matches
			// CanResize returning false.
			minSize = preferredMinSize = preferredSize = maxSize = requiredDropDownSize;
			return;
		}

			#endregion // CalculateRequiredDropDownSize

			#region CanResize

		/// <summary>
		/// Indicates whether the control can be resized.
		/// </summary>
		protected internal override bool CanResize
		{
			get { return false; }
		}

			#endregion // CanResize

			#region ContainedControl

		/// <summary>
		/// Returns the contained control.
		/// </summary>
		protected internal override Control ContainedControl
		{
			get { return this.PopupControlTool.Control; }
		}

			#endregion // ContainedControl
			
			#region DropDownFailed

		/// <summary>
		/// Called if the attempt to drop down the tool failed.
		/// </summary>
		protected override void DropDownFailed()
		{
			base.DropDownFailed();

			// The contained control is released here as well as on close, so a failed dropdown
			// does not leave the control attached to the popup toolbar tool.
			this.ReleaseContainedControl();
		}

			#endregion // DropDownFailed

			#region GetPopupControl

		/// <summary>
		/// Returns the popup control.
		/// </summary>
		protected internal override PopupControlBase GetPopupControl()
		{
			Control container = this.PopupControlTool.Control;

			UltraToolbarsDockArea dockArea = new UltraToolbarsDockArea(DockStyle.None);
			dockArea.ToolbarsManager = this.ToolbarsManager;
			dockArea.AddToolbar(this.PopupControlTool.PopupToolbar, 0, 0);
			dockArea.Name = "DockArea";

			Size containerSize;
			if ( container != null )
			{
				// make sure the handle is created before we get the size
				if ( !container.IsDisposed && !container.Disposing && !container.IsHandleCreated )
				{
					// Reading Handle forces the handle to be created, so the Bounds read below
					// reflect the control's real size.
					IntPtr ptr = container.Handle;
				}

				Control oldParent = null;
				bool reparent = false;

				// we only need to temporarily reparent it if it is not breakable
				if ( !this.PopupTool.IsControlContainer || this.PopupTool.IsContainedControlShared )
				{
					try
					{
						UIPermission allWindows = new UIPermission(UIPermissionWindow.AllWindows);

						if ( Utilities.CanAssert )
							allWindows.Assert();

						oldParent = container.Parent;

						reparent = true;
					}
					catch ( System.Security.SecurityException )
					{
					}
				}

				if ( reparent )
					ToolbarsManagerUtilities.SetParent(container, dockArea);

				containerSize = container.Bounds.Size;

				if ( reparent )
					ToolbarsManagerUtilities.SetParent(container, oldParent);
			}
			else
			{
				// When there is no control, a fixed 10x20 size is used instead.
				containerSize = new Size(10, 20);
			}

			dockArea.Size = containerSize;

			this.PopupControlTool.PopupToolbar.InternalSetFloatingSize(containerSize);

			PopupMenuControl popupControl = PopupMenuControl.Create(this, dockArea);

			// Normalize the sizes here. Otherwise the dock area can end
			// up being too big if the PopupMenuControl is not at the right size
			// when its Controls.Add method gets called.
			Size popupMenuControlSize = containerSize;
			// The popup adds a menu border on both sides. With a border of 1 and a 100x50 control,
			// the popup is 102x52.
			popupMenuControlSize.Height += 2 * this.ToolbarsManager.Metrics.MenuBorderThickness;
			popupMenuControlSize.Width += 2 * this.ToolbarsManager.Metrics.MenuBorderThickness;

			if ( this.AllowTearaway )
			{
				int tearawayStripHeight = this.ToolbarsManager.Metrics.TearawayStripHeight;
				// A tearaway strip and its padding are added above the control, and the dock area
				// is moved down by the same amount.
				popupMenuControlSize.Height += tearawayStripHeight + this.ToolbarsManager.Metrics.PaddingAroundMenuitem;

				popupControl.Size = popupMenuControlSize;
				dockArea.Location = new Point(
					this.ToolbarsManager.Metrics.MenuBorderThickness,
					tearawayStripHeight + this.ToolbarsManager.Metrics.PaddingAroundMenuitem + this.ToolbarsManager.Metrics.MenuBorderThickness);
			}
			else
			{
				popupControl.Size = popupMenuControlSize;
				dockArea.Location = new Point(
					this.ToolbarsManager.Metrics.MenuBorderThickness,
					this.ToolbarsManager.Metrics.MenuBorderThickness);
			}

			popupControl.Controls.Add(dockArea);
			// Only an owned control that is not shared is placed permanently inside the dock area.
			if (this.PopupTool.IsControlContainer && !this.PopupTool.IsContainedControlShared)
				dockArea.Controls.Add(this.PopupTool.Control);

			return popupControl;
		}

			#endregion // GetPopupControl

			#region IsControlContainer

		/// <summary>
		/// Indicates whether the popup should display a contained control.
		/// </summary>
		protected internal override bool IsControlContainer
		{
			get { return true; }
		}

			#endregion // IsControlContainer

			#region IsMenuAnimationActive

		/// <summary>
		/// Indicates if an animation is currently in progress.
		/// </summary>
		protected internal override bool IsMenuAnimationActive
		{
			get { return false; }
			set { }
		}

			#endregion // IsMenuAnimationActive

			#region IsSideStripVisible

		/// <summary>
		/// Indicates whether the side strip is visible.
		/// </summary>
		protected internal override bool IsSideStripVisible
		{
			get { return false; }
		}

			#endregion // IsSideStripVisible

			#region OkToDropDown

		/// <summary>
		/// Indicates whether the popup can be displayed.
		/// </summary>
		protected internal override bool OkToDropDown
        {
			// Dropdown is refused when the tool is disabled or its control cannot be created, for
			// example when there is no manager.
			get { return this.popupControlTool.EnabledResolved &&
						this.popupControlTool.Control != null; }
        }
			#endregion // OkToDropDown

			#region OnPopupClosed

		/// <summary>
		/// Called when the popup is closed.
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event arguments.</param>
		protected internal override void OnPopupClosed(object sender, EventArgs e)
		{
			// The control is released before the closeup event, so handlers see the tool already
			// detached from the popup.
			this.ReleaseContainedControl();

			this.ToolbarsManager.FireEvent(ToolbarEventIds.AfterToolCloseup, 
				new ToolDropdownEventArgs(this.PopupControlTool, this.SourceControl));

			if (null != this.PopupTool)
			{
				UIElement pareantToolUIElement = parentTool.UIElement;

				// When the tool has no UI element, it is always deactivated. Otherwise it is
				// deactivated only when the mouse is outside it.
				if ( null == pareantToolUIElement )
				{
					parentTool.ToolbarsManager.InternalSetActiveTool( parentTool, false, true );
				}
				else
				{
					// If the parentTool is the active tool, we need to make it normal 
					// after the popup closes up if the mouse is not over the tool.
					if ( parentTool.ToolbarsManager.ActiveTool == parentTool )
                    {
                        // If the control is disposed, we don't want to use it in reference to the mouse position.
                        Control control = pareantToolUIElement.Control;
                        if ( control != null && 
                            control.IsDisposed == false && control.Disposing == false )
                        {
                            Point relativeMousePosition = control.PointToClient( Control.MousePosition );
						    if ( pareantToolUIElement.Rect.Contains( relativeMousePosition ) == false )
							{
								parentTool.ToolbarsManager.InternalSetActiveTool( parentTool, false, true );
							}
						}
					}
				}
			}

			base.OnPopupClosed(sender, e);
		}

			#endregion // OnPopupClosed

			#region PopupStyle

        /// <summary>
        /// Returns the style of popup required for this tool. If null, then the tool will define its own popup
        /// style.
        /// </summary>
        protected internal override Infragistics.Win.UltraWinToolbars.PopupStyle PopupStyle
        {
            get
            {
                return Infragistics.Win.UltraWinToolbars.PopupStyle.Toolbar;
            }
        }
			#endregion // PopupStyle

			#region SideStripWidth

        /// <summary>
        /// Returns the width of the menu's side strip. Assumes small images.  If there are no side strip images, returns 0.
        /// </summary>
        protected internal override int SideStripWidth
        {
            get { return 0; }
        }

			#endregion // SideStripWidth

            #region SideStripText

        /// <summary>
        /// Returns the string for the side strip. Used if there are no images in the strip.
        /// </summary>
        protected internal override string SideStripText
        {
            get { return String.Empty; }
        }
            #endregion // SideStripText

            #region TearawayTool

        /// <summary>
        /// Returns the tool to use for the tear-off.
        /// </summary>
        protected internal override TearawayToolBase TearawayTool
        {
            get 
            { 
                this.parentTool.AttachToUnderlyingTool();
                return this.popupControlTool; 
            }
        }
        #endregion //TearawayTool

			#region UIRole

		/// <summary>
		/// Returns the <see cref="UIRole"/> which defines the behavior of the popup.
		/// </summary>
		internal override UIRole UIRole
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;

				return null == manager
					? null
					: StyleUtils.GetRole(manager, StyleUtils.Role.PopupControlContainer);
			}
		}

			#endregion // UIRole

		#endregion // Base Class Overrides

		#region InvalidateParentMenuItem
		// Redraws the menu item of the popup tool, e.g. when the mouse comes back to it from the
		// popup.
		internal void InvalidateParentMenuItem()
		{
			ToolBase tool = this.PopupControlTool;

			if ( null != tool && null != tool.UIElement )
				tool.UIElement.Invalidate();
		}

		#endregion // InvalidateParentMenuItem

		#region Properties

			#region PopupControlTool

		internal PopupControlContainerToolBase PopupControlTool
		{
			get { return this.popupControlTool; }
		}

			#endregion //PopupControlTool

		#endregion // Properties

		#region Methods

			#region VerifyParentTool

		/// <summary>
		/// Associates a new parent tool with the agent.
		/// </summary>
		/// <param name="tool">The new [i]parent[/i] tool.</param>
		internal void VerifyParentTool(ToolBase tool)
		{
			this.parentTool = tool;
			this.popupControlTool = tool.UnderlyingTool as PopupControlContainerToolBase;
			tool.AttachToUnderlyingTool();
		}

			#endregion // VerifyParentTool

		#endregion // Methods
		
		#region Private Methods

			#region ReleaseContainedControl

		private void ReleaseContainedControl()
		{
			PopupControlContainerToolBase popupControlTool = this.PopupControlTool;

			if (popupControlTool != null)
			{
				// The popup toolbar's first tool gives up the control only if it is the one
				// currently holding it. An open tearaway toolbar then takes the control back into
				// its own dock area.
				if (popupControlTool.PopupToolbar.Tools.Count > 0 &&
					popupControlTool.ToolWithContainedControl == popupControlTool.PopupToolbar.Tools[0])
				{
					popupControlTool.PopupToolbar.Tools[0].SetToolWithContainedControl(false, null);
				}

				if (popupControlTool.IsTearawayToolbarCreated &&
					popupControlTool.TearawayToolbar.Tools.Count > 0)
				{
					popupControlTool.TearawayToolbar.Tools[0].SetToolWithContainedControl(true, this.ToolbarsManager.GetToolbarDockArea(popupControlTool.TearawayToolbar));
				}

				if ( popupControlTool.IsOnBackStage )
				{
					popupControlTool.SetToolWithContainedControl( false, null );

					// On the backstage, a control that is not shared is disposed rather than kept,
					// so the next dropdown creates a new one.
					if ( ! popupControlTool.IsContainedControlShared && null == popupControlTool.ToolWithContainedControl )
						popupControlTool.Control.Dispose( );
				}
			}
		}

			#endregion //ReleaseContainedControl

		#endregion // Private Methods
    }
}
