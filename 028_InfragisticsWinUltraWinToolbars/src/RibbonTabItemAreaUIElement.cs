using System;
using System.ComponentModel;
using Infragistics.Win;
using System.Drawing;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.AppStyling;
using RibbonStyle = Infragistics.Win.UltraWinForm.RibbonStyle;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A UIElement for the area of a <see cref="Ribbon"/> that contains the tab items.
	/// </summary>
	/// <remarks>
	/// <para class="body">Offspring of this element can be obtained by calling <see cref="Control.GetUIElement()">GetUIElement</see> on the Ribbon control and then enumerating the
	/// Child elements of the resulting element.</para>
	/// </remarks>
	public class RibbonTabItemAreaUIElement : TabGroupUIElement, IElementSupportsGlass
	{
		private Ribbon ribbon;

        internal RibbonTabItemAreaUIElement(UIElement parent, Ribbon ribbon) : base(parent, ribbon.TabManager)
		{
			this.ribbon = ribbon;
		}

        protected override TabRowUIElement CreateTabRowUIElement()
		{
            return new RibbonTabRowUIElement(this);
		}

		/// <summary>
		/// Returns the <see cref="Ribbon"/> with which this element is associated
		/// </summary>
		public Ribbon Ribbon
		{
			get { return this.ribbon; }
		}

		internal void Initialize(Ribbon ribbon)
		{
			this.ribbon = ribbon;
		}


        /// <summary>
        /// Returns the role whose properties should be used for drawing this element.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                UltraToolbarsManager manager  = this.ribbon.ToolbarsManager;
                return null == manager ? null : StyleUtils.GetRole(manager, StyleUtils.Role.RibbonTabItemArea);
            }
        }

        bool IElementSupportsGlass.ShouldDrawTextWithGlow
        {
            get { return false; }
        }

        bool IElementSupportsGlass.SupportsGlass
        {
            get
            {
                Ribbon ribbon = this.Ribbon;
                // Glass is used only at run time and only when the Ribbon sits over the glass
                // area; Fluent, Scenic and Office 2013 styles then opt out.
                bool supportsGlass = !ribbon.IsDesignMode && ribbon.IsOnGlassArea;

                if (supportsGlass)
                {
                    switch (ribbon.Style)
                    {
                        case RibbonStyle.Fluent:
                        case RibbonStyle.Scenic:
                        case RibbonStyle.Office2013:
                            supportsGlass = false;
                            break;
                    }
                }

                return supportsGlass;
            }
        }

        /// <summary>
        /// Returns the non-client hit test code for the specified point.
        /// </summary>
        /// <param name="point">The point to test.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override int GetNonClientHitTestCode(Point point)
        {
            UltraToolbarsManager manager = this.ribbon.ToolbarsManager;

            if (manager != null &&
                (manager.StyleResolved == ToolbarStyle.Office2010 || manager.StyleResolved == ToolbarStyle.Office2013))
            {
                if (this.RectInsideBorders.Contains(point))
                {
                    int tabsRight = this.RectInsideBorders.Left;

                    // find the element of the last visible tab item that is displayed
                    ITabItem tabItem = this.TabManager.LastVisibleTabItem;
                    TabItemUIElement tabItemElement = this.GetDescendant(typeof(TabItemUIElement), tabItem) as TabItemUIElement;

                    // The last visible tab may have no element, for instance when it is scrolled
                    // out, so earlier tabs are tried until one has an element or none remain.
                    while (tabItemElement == null)
                    {
                        tabItem = this.TabManager.GetPreviousVisibleTabItem(tabItem);

                        if (tabItem == null)
                            break;

                        tabItemElement = this.GetDescendant(typeof(TabItemUIElement), tabItem) as TabItemUIElement;
                    }

                    if (tabItemElement != null)
                        tabsRight = Math.Max(tabItemElement.Rect.Right, tabsRight);

                    // the empty area after the tabs acts as the caption
                    if (point.X > tabsRight)
                        return 2; // HTCAPTION
                }
            }

            return base.GetNonClientHitTestCode(point);
        }
	}
}
