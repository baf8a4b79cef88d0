/*
 * Element for the area beneath the ribbon tabs that hosts a tab's group elements. It paints no
 * background and hands child layout to a RibbonTabPageLayoutItem: the one passed to Initialize
 * when given, otherwise the tab's own layout. Its inner rectangle is inset horizontally by the tab
 * page border widths unless the layout has a group menu agent, in which case the tab page paints
 * those borders. For UI Automation it exposes a custom, non-focusable, delegating provider with a
 * fixed id whose first and last child are both the tab groups' provider.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// UIElement for the area under the ribbon tabs.
	/// </summary>
    public class RibbonGroupAreaUIElement : UIElement
    {
        private RibbonTab tab;
        /// <summary>
        /// Optional explicit layout; null means the tab's Layout is used.
        /// </summary>
        private RibbonTabPageLayoutItem layout;

        #region Constructor

        internal RibbonGroupAreaUIElement(UIElement parent, RibbonTab tab)
            : base(parent)
        {
            // Goes through the one-argument Initialize, so a new element starts with no explicit
            // layout.
            this.Initialize(tab);
        }
        #endregion //Constructor

        #region Tab

        internal RibbonTab Tab
        {
            get
            {
                return this.tab;
            }
        }
        #endregion //Tab

        #region Initialize

        internal void Initialize(RibbonTab tab)
        {
            // Resets the explicit layout to null, so a re-initialized element falls back to the
            // tab's layout.
            this.Initialize(tab, null);
        }

        internal void Initialize(RibbonTab tab, RibbonTabPageLayoutItem layout)
        {
            this.tab = tab;
            this.layout = layout;
        }
        #endregion //Initialize

        #region DrawBackColor
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // No background needed, will be drawn by the RibbonTabPageUIElement
        }
        #endregion //DrawBackColor

        #region PositionChildElements
        protected override void PositionChildElements()
        {
            // The current child list is detached and passed to LayoutContainer, which receives the
            // previous elements while the collection is rebuilt.
            ArrayList chilren = this.childElementsCollection;
            this.childElementsCollection = null;

            RibbonTabPageLayoutItem layout = this.layout != null
                ? this.layout
                : (this.tab != null ? this.tab.Layout : null);

            // With neither an explicit layout nor a tab, nothing is positioned and the element is
            // left without children.
            if (layout != null)
                layout.LayoutContainer(this.RectInsideBorders, this, chilren);
        }
        #endregion //PositionChildElements

        #region RectInsideBorders
        public override System.Drawing.Rectangle RectInsideBorders
        {
            get
            {
                System.Drawing.Rectangle r = this.Rect;

                // Without a tab or ribbon the rectangle is returned uninset.
                Ribbon ribbon = this.tab != null ? this.tab.Ribbon : null;
                if (ribbon != null)
                {
                    // When this is used as the tab page element (which is known from the layout),
                    // the borders are painted on the tab page, so the rect is not inset.
                    // Otherwise, inset the rect by the border widths.
                    if (this.layout == null || this.layout.GroupMenuAgent == null)
                    {
                        // Only the left and right sides are inset; for example X=0, Width=200 with
                        // borders of 1 on each side gives X=1, Width=198, while top and height
                        // stay unchanged.
                        UIElementBorderWidths w = this.Tab.Ribbon.CalculateBorderWidths(ribbon.Metrics.TabPageBorderStyle);
                        r.X += w.Left;
                        r.Width -= (w.Left + w.Right);
                    }
                }

                return r;
            }
        }
        #endregion //RectInsideBorders

        #region AutomationProvider

        /// <summary>
        /// Creates an AutomationProvider.
        /// </summary>
        /// <returns>the created IRawElementProviderFragment.</returns>
        protected override IRawElementProviderFragment CreateUIAutomationProvider()
        {
            // The stub is cast to FragmentUIAProviderStub to reach its Provider.
            return ((FragmentUIAProviderStub)new RibbonGroupAreaUIElementUiaProviderStub(this)).Provider;
        }

        #endregion //AutomationProvider

        #region IsUiaElement
        /// <summary>
        /// Gets a Boolean value indicating whether this UIElement should be represented in the AutomationPeer hierarchy.
        /// </summary>
        public override bool IsUiaElement
		{
            get { return true; }
		}
        #endregion //IsUiaElement

        #region RibbonGroupAreaUIElementUiaProviderStub
        /// <summary>
        /// Stub class for RibbonGroupAreaUIElement's automation peer.
        /// </summary>
        /// <seealso cref="Infragistics.Win.UIElement.UIElementUIAProviderStub" />
        public class RibbonGroupAreaUIElementUiaProviderStub : UIElementUIAProviderStub
        {
            #region Constructor
            internal RibbonGroupAreaUIElementUiaProviderStub(UIElement ribbonGroupAreaUIElement
                ) : base(ribbonGroupAreaUIElement)
            { }
            #endregion //Constructor

            #region CreateAutomationId
            /// <summary>
            /// Creates the Automation id for the element.
            /// </summary>
            /// <returns>Returns the Automation id for the element.</returns>
            protected override string CreateAutomationId()
            {
                // A constant id, identical for every tab's group area.
                return "Ribbon Groups";
            }
            #endregion //CreateAutomationId

            #region GetControlType
            public override ControlType GetControlType()
            {
                return ControlType.Custom;
            }
            #endregion //GetControlType

            #region GetFirstChild
            public override IRawElementProviderFragment GetFirstChild()
            {
                // First and last child are the same provider, so the tab's groups collection is
                // this node's single automation child.
                return this.RibbonTab.Groups.AutomationProviderStub.Provider;
            }
            #endregion //GetFirstChild

            #region GetIsKeyboardFocusable
            protected override bool GetIsKeyboardFocusable()
            {

                // The area itself never takes keyboard focus.
                return false;
            }
            #endregion //GetIsKeyboardFocusable

            #region GetLastChild
            public override IRawElementProviderFragment GetLastChild()
            {
                return this.RibbonTab.Groups.AutomationProviderStub.Provider;
            }
            #endregion //GetLastChild

            #region IsDelegatingProvider
            public override bool IsDelegatingProvider
            {
                get { return true; }
            }
            #endregion //IsDelegatingProvider

            #region Private Properties

            #region RibbonTab
            private RibbonTab RibbonTab
            {
                get
                {
                    // Looks up the tab from the element's context rather than from the element's
                    // field, and is null when no RibbonTab is in that context.
                    return this.UIElement.GetContext(typeof(RibbonTab)) as RibbonTab;
                }
            }
            #endregion //RibbonTab

            #endregion //Private Properties
            }
        #endregion RibbonGroupAreaUIElementUiaProviderStub
    }
}
