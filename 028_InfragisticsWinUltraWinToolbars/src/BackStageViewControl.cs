using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Shared;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UltraWinDock;
using ScrollProperties = Infragistics.Win.Misc.ScrollProperties;

namespace Infragistics.Win.UltraWinToolbars
{
    #region BackStageViewControl Class

    /// <summary>
    /// Embedding host for a BackStage View
    /// </summary>
    [ToolboxItem(false)]
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Visible", Justification = "Following precedence of UltraPopupControlContainer")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Following style of UltraPopupControlContainer")]
    [CLSCompliant(false)]
    internal class BackStageViewControl : PopupControlBase, IDockingArea, IDockingAreaEx
    {
        #region Private Members

        private UltraToolbarsDockArea dockArea;
        private ApplicationMenu2010 fileMenu;
        private BackStageViewControlUIElement mainElement;
        private PanelWithoutFocusScrolling scrollPanel;

        #endregion //Private Members

        #region Constructor

        internal BackStageViewControl(BackStageMenuAgent menuAgent)
            : base(menuAgent)
        {
            this.fileMenu = menuAgent.ApplicationMenu2010;
        }


        #endregion //Constructor

        #region Create
		
		/// <summary>
		/// Create an instance of the control
		/// </summary>
		/// <returns>BackStageViewControl instance</returns>
		internal static BackStageViewControl Create(BackStageMenuAgent menuAgent)
		{
			// Any failure falls through to the plain control, which lacks the dialog key handling
			// of the trusted subclass.
			try
			{
				// The trusted control is only created if the application has
				// permission to access all windows. Otherwise we fall back to the default control.
				UIPermission permission1 = new UIPermission( UIPermissionWindow.AllWindows );
				ToolbarsManagerUtilities.VerifyPermission( permission1 );

				// Client has permission, so create the trusted subclass
				return CreateControlFull(menuAgent);
			}
			catch (System.Security.SecurityException)
			{ }
			catch (Exception)
			{
				// Other exceptions are not expected; they assert in debug builds but still fall
				// back to the plain control.
				Debug.Assert(false);
			}

			// We don't have the permissions, so create a default instance
			return new BackStageViewControl(menuAgent);
		}


		private static BackStageViewControl CreateControlFull(BackStageMenuAgent menuAgent)
		{
			try
			{
				return new BackStageViewControlTrusted(menuAgent);
			}
			catch(Exception)
			{
				Debug.Assert(false);
			}
			return new BackStageViewControl(menuAgent);
		}

        #endregion //Create

        #region Base Overrides

        #region Dispose
		/// <summary>
		/// Dispose override.
		/// </summary>
		/// <param name="disposing"></param>
		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Visible", Justification = "Following precedence of UltraPopupControlContainer")]
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (this.dockArea != null)
				{
					this.dockArea.Dispose();
					this.dockArea = null;
				}

				if (this.scrollPanel != null)
				{
					// Handlers are removed before disposing so the panel no longer holds
					// references back to this control.
					this.scrollPanel.ClientArea.MouseWheel -= new MouseEventHandler(this.OnScrollPanelMouseWheel);
					this.scrollPanel.Scroll -= new ScrollEventHandler(this.OnScrollPanelScroll);
					this.scrollPanel.SizeChanged -= new EventHandler(this.OnScrollPanelSizeChanged);

					this.scrollPanel.Dispose();
					this.scrollPanel = null;
				}
			}

			base.Dispose( disposing );
		}
        #endregion Dispose

        #region GetControlUIElement
		/// <summary>
		/// Returns the UIElement that represents the control.
		/// </summary>
		/// <returns>UIElement that represents the control</returns>
		protected internal override ControlUIElementBase GetControlUIElement()
		{
			if (this.mainElement == null)
			{
				this.mainElement = new BackStageViewControlUIElement(this);
			}

			return this.mainElement;
		}
        #endregion GetControlUIElement

        #region OnCreateControl
		/// <summary>
		/// Raises the CreateControl event.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			// then create the real stuff
			this.ScrollPanel.ClientArea.Controls.Add(this.DockArea);
		}
        #endregion OnCreateControl

		#region OnResize

		/// <summary>
		/// Raises the <see cref="E:Resize"/> event.
		/// </summary>
		/// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
        }
		#endregion //OnResize
        #endregion //Base Overrides

        #region Properties

        #region ScrollPanel

		internal PanelWithoutFocusScrolling ScrollPanel
		{
			get
			{
				if (this.scrollPanel == null)
				{
					this.scrollPanel = new PanelWithoutFocusScrolling();

					// The panel sits below the header and fills the rest of the height, less the
					// borders.
					int headerHeight = this.BackStage.BackStageHeaderHeight;
					bool office2010 = this.fileMenu.DisplayStyleResolved == ApplicationMenu2010DisplayStyle.Office2010;
					// In Office2010 style the control draws a one pixel solid border, so the panel
					// is shifted by one pixel to sit inside it.
					int headerVerticalOffset = office2010 ? 1 : 0;

					// offset to account for the border of the control
					UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths(office2010 ? UIElementBorderStyle.Solid : UIElementBorderStyle.None);

					this.scrollPanel.Size = new Size(this.Width - (borderWidths.Left + borderWidths.Right),
						this.Height - headerHeight - (borderWidths.Top + borderWidths.Bottom));

					// The header draws its background so the panel is positioned below the header.
					//
					this.scrollPanel.Location = new Point(headerVerticalOffset, headerHeight + headerVerticalOffset);

					// AutoScroll together with the AutoScrollMinSize set in ResizeDockArea shows
					// scroll bars when the backstage is larger than the panel.
					this.scrollPanel.AutoScroll = true;

					this.scrollPanel.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom | AnchorStyles.Top;

					this.scrollPanel.ClientArea.MouseWheel += new MouseEventHandler(this.OnScrollPanelMouseWheel);
					this.scrollPanel.Scroll += new ScrollEventHandler(this.OnScrollPanelScroll);
					this.scrollPanel.SizeChanged += new EventHandler(this.OnScrollPanelSizeChanged);
					
					this.Controls.Add(this.scrollPanel);
				}

				return this.scrollPanel;
			}
		}

		#endregion //ScrollPanel

		#region BackStage

		internal ApplicationMenu2010 BackStage
		{
			get { return this.fileMenu; }
		}

		#endregion //BackStage

        #region DockArea

		internal UltraToolbarsDockArea DockArea
		{
			get
			{
				if (this.dockArea == null)
				{
					// we need this property here, as the areas are initialized before they're parented
					this.dockArea = new UltraToolbarsDockArea(this.MenuAgent, true);
					Size clientSize = this.ScrollPanel.ClientArea.Size;
					Size backStageSize = this.BackStage.BackStageManager.BackStageSize;
					// The dock area is at least as large as the visible client area and never
					// smaller than the backstage size.
					this.dockArea.Size = new Size(Math.Max(clientSize.Width, backStageSize.Width), Math.Max(clientSize.Height, backStageSize.Height));
					this.dockArea.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom | AnchorStyles.Top;
					// ResizeDockArea reads the scrollPanel field directly; the ScrollPanel getter
					// two lines up has already created it.
					this.ResizeDockArea();
					this.dockArea.Name = "BackStage";
					this.dockArea.ToolbarsManager = this.MenuAgent.ToolbarsManager;
				}

				return this.dockArea;
			}
		}

        #endregion //DockArea

		#region ScrollPosition

		internal int ScrollPosition
		{
			get { return this.ScrollPanel.HorizontalScrollProperties.Value; }
		}

		#endregion //ScrollPosition
        #endregion //Properties

        #region Methods

        internal void DirtyChildElements()
        {
            if (this.mainElement != null)
            {
                ((UIElement)this.mainElement).DirtyChildElements();

                if (this.scrollPanel != null)
                {
                    ((UIElement)((IUltraControlElement)this.scrollPanel).MainUIElement).DirtyChildElements();

                    if (this.dockArea != null)
                        this.dockArea.DirtyChildElements();
                }
            }
        }

		internal void BringIntoView(ToolBase tool)
		{
			if (tool == null || tool.UIElement == null)
				return;

			Rectangle toolRect = tool.UIElement.Rect;

			// For the first tool, keep everything from the top of the area down to the tool in view.
			//
			if (tool.Index == 0)
				toolRect = new Rectangle(toolRect.X, 0, toolRect.Width, toolRect.Bottom);

			Size offset = IsInView(toolRect);

			// An empty offset means the tool is already fully visible.
			if (offset.IsEmpty == true)
				return;

			try
			{
				int newHScrollValue = this.ScrollPanel.HorizontalScrollProperties.Value;
				int newVScrollValue = this.ScrollPanel.VerticalScrollProperties.Value;

				// Each new value is clamped to the range 0 to Maximum.
				newHScrollValue = Math.Max(0, Math.Min(this.ScrollPanel.HorizontalScrollProperties.Maximum, newHScrollValue + offset.Width));
				newVScrollValue = Math.Max(0, Math.Min(this.ScrollPanel.VerticalScrollProperties.Maximum, newVScrollValue + offset.Height));

				// prevent the layout logic from getting called being called twice (once for each scroll adjustment)
				this.ScrollPanel.SuspendLayout();
				this.ScrollPanel.HorizontalScrollProperties.Value = newHScrollValue;
				// This uses the field, not the property; the property has already created it a few
				// lines up.
				this.scrollPanel.VerticalScrollProperties.Value = newVScrollValue;

				// immediately resume layout and force the logic which is deferred
				this.ScrollPanel.ResumeLayout();
			}
            catch
            {
            }
		}
		/// <summary>
		/// This returns how far each scroll bar must move to show the rect; 0 on an axis means no
		/// move, or that the scroll bar is hidden.
		/// </summary>
		private Size IsInView(Rectangle toolRect)
		{
			int horizontalDifference = 0;
			int verticalDifference = 0;

            Size visibleBounds = this.ScrollPanel.ClientArea.ClientRectangle.Size;
			ScrollProperties props = this.ScrollPanel.HorizontalScrollProperties;

			if (props.Visible == true)
			{
				if (toolRect.Left < props.Value)
				{
					// move the scrollbar left
					horizontalDifference = toolRect.Left - props.Value;
				}
				else if (toolRect.Right > props.Value + visibleBounds.Width)
				{
					// move the scrollbar right
					horizontalDifference = toolRect.Right - (props.Value + visibleBounds.Width);
				}
			}

			// check the vertical scrollbar
			props = this.ScrollPanel.VerticalScrollProperties;

			if (props.Visible == true)
			{
				if (toolRect.Top < props.Value)
				{
					// move the scrollbar up
					verticalDifference = toolRect.Top - props.Value;
				}
				else if (toolRect.Bottom > props.Value + visibleBounds.Height)
				{
					// move the scrollbar down by the difference between the end of the visible area and the end of the tool rect
					verticalDifference = toolRect.Bottom - (props.Value + visibleBounds.Height) + 1;
				}
			}

			return new Size(horizontalDifference, verticalDifference);
		}

		internal void DrawContainedControl(Control controlToDraw, Graphics graphics, Rectangle rect, Rectangle clipRect, float opacity)
		{
			this.DrawControl(controlToDraw, graphics, rect, clipRect, opacity);
		}

        internal IntPtr OnMessageForwarded(Message msg, Point point)
        {
            Control hwndControl = this;
            Control control = this;

            // This walks down to the deepest child under the screen point and sends the message to
            // that window.
            while (control != null)
            {
                hwndControl = control;
                control = hwndControl.GetChildAtPoint(hwndControl.PointToClient(point));
            }

            return NativeWindowMethods.SendMessageApi(hwndControl.Handle, msg.Msg, msg.WParam, msg.LParam);
        }

		#region ResizeDockArea
		internal void ResizeDockArea()
		{
			// The dock area's scroll range always follows the current BackStageSize.
			this.scrollPanel.AutoScrollMinSize = this.BackStage.BackStageManager.BackStageSize;
		}
		#endregion //ResizeDockArea

        #endregion Methods

        #region Event Handlers

        #region OnScrollPanelMouseWheel
        private void OnScrollPanelMouseWheel(object sender, MouseEventArgs e)
		{
			UltraToolbarsManager manager = this.ToolbarsManager;

			// hide the keytips
			if (manager != null)
				manager.Ribbon.KeyTipManager.HideKeyTips();
		} 
        #endregion //OnScrollPanelMouseWheel

		#region OnScrollPanelScroll
		private void OnScrollPanelScroll(object sender, ScrollEventArgs e)
		{
			UltraToolbarsManager manager = this.ToolbarsManager;

			if (manager != null)
			{
				// hide the keytips
				manager.Ribbon.KeyTipManager.HideKeyTips();

                // redraw the ribbon
                manager.Ribbon.UIElement.Invalidate(true);
            }

		}
		#endregion //OnScrollPanelScroll

		#region OnScrollPanelSizeChanged
		internal void OnScrollPanelSizeChanged(object sender, EventArgs e)
		{
			this.ResizeDockArea();
		}
		#endregion //OnScrollPanelSizeChanged
        #endregion //Event Handlers

        #region IDockingArea Members

        /// <summary>
        /// Gets the type of position occupied by this docking area.
        /// </summary>
        DockingAreaPosition IDockingAreaEx.Position
        {
            get { return DockingAreaPosition.Top; }
        }

        int IDockingArea.PriorityLevel
        {
            get { return 550; }
        }

        #endregion

        #region CreateUIAutomationProvider
        /// <summary>
        /// To be overriden by derived-classes in order to create their own corresponding provider fragment.
        /// </summary>
        /// <param name="context">The context corresponding to the provider being requested.</param>
        protected override System.Windows.Automation.Provider.IRawElementProviderFragment CreateUIAutomationProvider(object context)
        {
            // Returning null means no provider is created for this control at this level.
            return null;
        }
        #endregion //CreateUIAutomationProvider

        #region BackStageViewControlUIElementUiaProviderStub Class

        /// <summary>
        /// A stub for BackStageViewControl.
        /// </summary>
        protected class BackStageViewControlUIAutomationProviderStub : PopupControlBaseUIAutomationProviderStub
        {
            #region Constructor
            internal BackStageViewControlUIAutomationProviderStub(BackStageViewControl backStageViewControl)
                : base(backStageViewControl)
            {
            }
            #endregion //Constructor

            #region Base Overrides

            #region CreateAutomationId
            /// <summary>
            /// Creates and returns the automation id to use for the BackStage view.
            /// </summary>
            protected override string CreateAutomationId()
            {
                return "BackStage View";
            }
            #endregion //CreateAutomationId

            #region GetDefaultName
            /// <summary>
            /// Returns the value to be returned as the default name. This is generally the name of the element's type.
            /// </summary>
            protected internal override string GetDefaultName()
            {
                return "BackStage View";
            }
            #endregion //GetDefaultName
            #endregion //Base Overrides

            #region Helpers
            private BackStageViewControl BackStageViewControl
            {
                get { return this.UltraControl as BackStageViewControl; }
            }

            private UltraToolbarsManager UltraToolbarsManager
            {
                get { return this.BackStageViewControl.ToolbarsManager; }
            }
            #endregion //Helpers
        }
        #endregion //BackStageViewControlUIElementUiaProviderStub Class
    }

    #endregion //BackStageViewControl Class

    #region BackStageViewControlFull Class

    /// <summary>
    /// Embedding host for a BackStage View
    /// </summary>
    [ToolboxItem(false)]
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Visible", Justification = "Following precedence of UltraPopupControlContainer")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Following style of UltraPopupControlContainer")]
    [CLSCompliant(false)]
    internal class BackStageViewControlTrusted : BackStageViewControl
    {
        internal BackStageViewControlTrusted(BackStageMenuAgent menuAgent) : base(menuAgent)
        {
        }
		

        #region ProcessDialogKey
        /// <summary>
        /// Method called when a dialog key is processed
        /// </summary>
        /// <param name="keyData">Key being processed</param>
        /// <returns>True to stop further identification of the key; False if the key was not consumed.</returns>
        [UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Modifiers are stripped so that, for example, Shift+Up is handled the same as Up.
            Keys key = keyData & ~(Keys.Shift | Keys.Control | Keys.Alt);

            // Escape closes the menu while Enter and the directional keys are used for navigation.
            //
            switch (key)
            {
                case Keys.Escape:
                    // When the menu is closed, Escape falls through to the base handling.
                    if (this.MenuAgent.IsOpen == true)
                        return this.MenuAgent.ToolbarsManager.ProcessEscapeKey(false);
                    break;

                case Keys.Enter:
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                    // Navigation keys always go to the toolbars manager here and are never passed
                    // on to the base handler.
                    return this.MenuAgent.ToolbarsManager.ProcessNavigationKey(key, false);
            }

            return base.ProcessDialogKey(keyData);
        }
        #endregion ProcessDialogKey
    }

    #endregion //BackStageViewControlFull Class

    #region PanelWithoutFocusScrolling Class

    // We can't do the normal ScrollControlToView because it will always 
    // adjust the current scroll position. This panel will prevent scrolling
    // into view based on focus.
    //
    internal class PanelWithoutFocusScrolling : UltraPanel
    {
        /// <summary>
        /// Scrolls the specified child control into view.
        /// </summary>
        /// <param name="activeControl">The Control to scroll into view.</param>
        /// <returns>The value of <see cref="P:Infragistics.Win.Misc.CommonControls.AutoScrollContainerPanel.AutoScrollPosition"/> unchanged.</returns>
        protected override Point ScrollToControl(Control activeControl)
        {
            // A dock area parented on the backstage is not scrolled into view.
            //
            UltraToolbarsDockArea dockArea = activeControl as UltraToolbarsDockArea;

            if (dockArea != null &&
                dockArea.IsParentedOnBackStage)
            {
                // The current position is returned unchanged, so focusing the dock area does not
                // scroll the panel.
                return this.ClientArea.AutoScrollPosition;
            }

            EmbeddableTextBox editor = activeControl as EmbeddableTextBox;

            if (editor != null)
            {
                // if the editor is part of a popup then don't scroll. we can't look at the containing popup
                // because the editors are embedded in popups. Instead we'll do a simple check to see if 
                // the bounds is empty
                if (editor.Bounds.IsEmpty)
                {
                    return this.ClientArea.AutoScrollPosition;
                }
            }

            return base.ScrollToControl(activeControl);
        }
    }

    #endregion //PanelWithoutFocusScrolling
}
