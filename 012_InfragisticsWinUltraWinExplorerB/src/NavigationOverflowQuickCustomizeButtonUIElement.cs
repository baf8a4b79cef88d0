using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UIAutomation;
using System.Windows.Automation.Provider;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>
    /// Element which for the button in the overflow button area of an <see cref="NavigationPane"/> which allows you to configure the buttons (quick custom).
    /// </summary>
    public class NavigationOverflowQuickCustomizeButtonUIElement : NavigationOverflowButtonUIElement
	{
        /// <summary>
        /// Creates a new instance of the <see cref="NavigationOverflowQuickCustomizeButtonUIElement"/>.
        /// </summary>
        /// <param name="parent">The parent element.</param>
        public NavigationOverflowQuickCustomizeButtonUIElement(UIElement parent) : base ( parent, null )
        {
        }

        #region DrawsFocusRect

        /// <summary>
        /// Indicates whether this element or one of its descendants should 
        /// draw the focus rectangle.
        /// </summary>
        protected override bool DrawsFocusRect
        {
            get
            {
                // Focus shows only while the bar reports the customize button as active,
                // regardless of which group is active.
                if (this.ExplorerBar == null)
                    return false;

                if (this.ExplorerBar.IsQuickCustomizeButtonActive)
                    return true;

                return false;
            }
        }

        #endregion // DrawsFocusRect

		#region InitAppearance
		/// <summary>
		/// Called to initialize an appearance object.
		/// </summary>
		/// <param name="appearance">The appearance object that is getting initialized.</param>
		/// <param name="requestedProps">The requested appearance properties that need to be initialized.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            // The hover state is passed so the bar can return a different look while the pointer
            // is over the button.
            this.ExplorerBar.ResolveNavigationOverflowQuickCustomizeButtonAppearance(ref appearance, ref requestedProps, this.IsMouseOver);
		}
		#endregion // InitAppearance
		#region DoButtonClickProcessing
		/// <summary>
		/// Does default processing for clicks.
		/// </summary>
		protected internal override void OnClick()
		{
            // A click opens the customize menu instead of activating a group as the base class
            // does.
            this.ExplorerBar.ShowNavigationOverflowButtonAreaQuickCustomizeMenu();
		}
		#endregion // DoButtonClickProcessing
		#region OnMouseDown
        /// <summary>
        /// Called when a mouse down occurs on this element.
        /// </summary>
        /// <param name="e">Mouse event args</param>
        /// <param name="adjustableArea">Adjustable area.</param>
        /// <param name="captureMouseForElement">An UIElement</param>
        /// <returns>True if down was processed, false otherwise.</returns>
        protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            // The button is marked active before the base handler runs; the base skips group
            // activation since this button has no group, but still captures the mouse.
            if ( ( e.Button & MouseButtons.Left ) == MouseButtons.Left )
                this.ExplorerBar.IsQuickCustomizeButtonActive = true;

            // otherwise, invoke the base implementation which does default dragging and such
            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }
        #endregion //OnMouseDown
        #region OnMouseUp
        /// <summary>
        /// Called when a mouse up occurs on this element.
        /// </summary>
        /// <param name="e">Mouse event args</param>
        /// <returns>True if up was processed, false otherwise.</returns>
        protected internal override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e) 
        {
            // This automatically comes in when the user presses the context key on the keyboard
            // He probably would not expect to see another context menu appear after this so 
            // let's not show if we have an explorer bar that is not in design mode.
            //
            if ( ( e.Button & MouseButtons.Right ) == MouseButtons.Right &&
                 this.ExplorerBar.IsDesignMode == false )
                return true;

            return base.OnMouseUp(e); 
        }
        #endregion //OnMouseUp

        #region UIRole

        /// <summary>
        /// Returns the assigned UIRole for the element (read-only)
        /// </summary>
        /// <value>
        /// <p class="body"><b>UltraExplorerBar's</b> UI Element's UIRole property return values' purpose is to just enforce validation within the UIRole collection editor.</p>
        /// </value>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get { return StyleUtils.GetRole(this.ExplorerBar, StyleUtils.Role.NavigationOverflowQuickCustomizeButton); }
        }
        #endregion //UIRole

        #region HasAssociatedGroup
        internal override bool HasAssociatedGroup
        {
            // With no group, OnMouseLeave in the base does not bail out on a missing group.
            get { return false; }
        }
        #endregion // HasAssociatedGroup

        #region IsAccessibleElement
        /// <summary>
        /// Returns a boolean indicating if this <see cref="UIElement"/> has a corresponding accessible object (read-only)
        /// </summary>
        /// <remarks>
        /// <p class="body">Returns <b>true</b> since this element represents an accessible object which will be exposed to the system</p></remarks>
        public override bool IsAccessibleElement
        {
            get { return true; }
        }
        #endregion //IsAccessibleElement

        #region AccessibilityInstance
        /// <summary>
        /// Retrieves the associated AccessibleObject.
        /// </summary>
        public override AccessibleObject AccessibilityInstance
        {
            get
            {
                // Unlike the base, this checks the bar so a detached button gives no accessible
                // object instead of failing.
                if (this.ExplorerBar == null)
                    return null;

                return this.ExplorerBar.QuickCustomizeButtonAccessibleObject;
            }
        }
        #endregion //AccessibilityInstance

        #region CreateUIAutomationProvider

        /// <summary>
        /// Returns an instance of a <see cref="System.Windows.Automation.Provider.IRawElementProviderFragment"/>
        /// </summary>
        /// <returns></returns>
        protected override IRawElementProviderFragment CreateUIAutomationProvider()
        {
            // The customize button maps to the bar-level configure buttons stub instead of a
            // per-group stub.
            return ((UltraExplorerBar.UltraExplorerBarUIAProviderStub)UIAutomation.Utilities.GetStub(this.ExplorerBar.UIAutomationProvider)).GetConfigureButtonsUiaProviderStub().Provider;
        }

        #endregion //CreateUIAutomationProvider

        #region UIAutomationProvider

        /// <summary>
        /// Returns an instance of a <see cref="System.Windows.Automation.Provider.IRawElementProviderFragment"/>
        /// </summary>
        public override System.Windows.Automation.Provider.IRawElementProviderFragment UIAutomationProvider
        {
            get { return this.CreateUIAutomationProvider(); }
        }

        #endregion //UIAutomationProvider

        #region IsUiaElement

        /// <summary>
        /// Returns true since this element represents an element defined within the Element Provider Model.
        /// </summary>
        public override bool IsUiaElement
        {
            get { return true; }
        }

        #endregion //IsUiaElement
    }
}
