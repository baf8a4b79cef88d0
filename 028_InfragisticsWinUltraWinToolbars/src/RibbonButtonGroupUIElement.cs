/*
 * Draws one button group inside a ribbon group and lays out its tools, using a layout item that
 * supplies the group name and positions the child elements. Every styling decision starts from the
 * toolbars manager, reached through the control element, and from its resolved style. That style
 * picks the border shape, clipping, hit region, default colours and extra separator lines.
 * InitAppearance fills per-style defaults into the resolved appearance, and DrawBorders later
 * reads the border colours back from that appearance. GetContext exposes the group name as a
 * string context, and ContinueDescendantSearch uses it to stop element searches for tools that
 * belong to other groups.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

using Infragistics.Win.UltraWinToolbars;
using Microsoft.Win32;
using Infragistics.Win.Design;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.Layout;
using Infragistics.Win.AppStyling;


namespace Infragistics.Win.UltraWinToolbars
{
    #region RibbonButtonGroupUIElement

    /// <summary>
    /// Represents button groups in the RibbonGroup UI.
    /// </summary>
    public class RibbonButtonGroupUIElement : UIElement
    {
        #region Member Variables

        /// <summary>
        /// Set by the constructor or by Initialize. HasOnlyButtons and GetContext allow it to be
        /// null; ButtonGroup and PositionChildElements read through it directly.
        /// </summary>
        private ButtonGroupLayoutItem layoutItem;
        #endregion //Member Variables

        #region Constructor/Initialization

        internal RibbonButtonGroupUIElement(
            UIElement parent,
            ButtonGroupLayoutItem layoutItem)
            : base(parent)
        {
            this.Initialize(layoutItem);
        }

        /// <summary>
        /// Only swaps the layout item and resets nothing else, so after a call every property and
        /// the next layout pass read from the new item.
        /// </summary>
        internal void Initialize(ButtonGroupLayoutItem layoutItem)
        {
            this.layoutItem = layoutItem;
        }

        #endregion Constructor/Initialization 

        #region Properties

        #region Public

        #region ButtonGroup

        /// <summary>
        /// Retrieves the the ButtonGroup that the items belong to.
        /// </summary>
        public string ButtonGroup
        {
            get { return this.layoutItem.ButtonGroup; }
        }
        #endregion // ButtonGroup

        #region ColorTable

        /// <summary>
        /// Null when no toolbars manager is reachable; InitAppearance then falls back to black for
        /// the border.
        /// </summary>
        private MicrosoftColorTable ColorTable
        {
            get
            {
                UltraToolbarsManager tbm = this.ToolbarsManager;

                if (null == tbm)
                    return null;

                return tbm.MSColors;
            }
        }
        #endregion // ColorTable

        #region HasOnlyButtons

        internal bool HasOnlyButtons
        {
            get
            {
                // With no layout item the group is treated as holding only buttons.
                return this.layoutItem == null ? true : this.layoutItem.HasOnlyButtons;
            }
        }

        #endregion //HasOnlyButtons

        #region IsOffice2007
        internal bool IsOffice2007
        {
            get
            {
                UltraToolbarsManager tbm = this.ToolbarsManager;
                if (tbm == null)
                    return false;

                return tbm.StyleResolved == ToolbarStyle.Office2007;
            }
        }
        #endregion // IsOffice2007

        #region ShouldDrawRoundedBorders

        /// <summary>
        /// High contrast overrides every style. Only Office2007, ScenicRibbon and Office2010 return
        /// true; WindowsVista, Office2013 and any other style reach the default and return false.
        /// The result drives BorderStyle, ClipSelf, Region and part of DrawBorders.
        /// </summary>
        private bool ShouldDrawRoundedBorders
        {
            get
            {
                if (Utilities.IsHighContrast)
                    return false;

                UltraToolbarsManager tbm = this.ToolbarsManager;
                if (tbm == null)
                    return false;

                switch (tbm.StyleResolved)
                {
                    case ToolbarStyle.Office2007:
                    case ToolbarStyle.ScenicRibbon:
                    case ToolbarStyle.Office2010:
                        return true;
                    case ToolbarStyle.WindowsVista:
                    default:
                        return false;

                }
            }
        }

        #endregion //ShouldDrawRoundedBorders

        #region ToolbarsManager

        private UltraToolbarsManager ToolbarsManager
        {
            get
            {
                // Null when the element is not attached to a control element, or when that
                // element's control is not an UltraToolbarsManager.
                return this.ControlElement == null ? null : this.ControlElement.UltraControl as UltraToolbarsManager;
            }
        }
        #endregion //ToolbarsManager

        #endregion //Public

        #endregion //Properties

        #region Overrides

        #region BorderStyle

        /// <summary>
        /// Override. Returns or sets the border style.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                // Getter only: the border follows the resolved style and cannot be set on this
                // element.
                return this.ShouldDrawRoundedBorders ? UIElementBorderStyle.Rounded1 : UIElementBorderStyle.Solid;
            }
        }
        #endregion //BorderStyle

        #region ClipSelf

        /// <summary>
        /// Overridden. Returns true if the contols within this element should be clipped by this element's rect.
        /// </summary>
        protected override bool ClipSelf
        {
            get
            {
                // Rounded styles force clipping on, matching the rounded region returned by
                // Region; square styles keep the base behaviour.
                return this.ShouldDrawRoundedBorders ? true : base.ClipSelf;
            }
        }
        #endregion //ClipSelf

        #region ContinueDescendantSearch

        /// <summary>
        /// Overriden. Determines whether the descendant search continues thru the specified element.
        /// </summary>
        /// <param name="type">Type of element whose existence we are looking for in the element's tree</param>
        /// <param name="contexts">Array of context(s) we are trying to find</param>
        /// <returns>True if the descendant search should be continued thru the specified element</returns>
        protected override bool ContinueDescendantSearch(Type type, object[] contexts)
        {
            // Defensive coding against null
            if (contexts != null)
            {
                // Only ToolBase contexts are checked, so a null or empty contexts array or one
                // with no tools lets the search continue. One tool from another group is enough to
                // stop it; for example, a search for a tool in group "Font" stops at the element
                // for group "Paragraph".
                for (int i = 0; i < contexts.Length; i++)
                {
                    if (contexts[i] is ToolBase)
                    {
                        ToolBase tool = (ToolBase)contexts[i];

                        // A tool without instance properties counts as belonging to no group, so
                        // the search never descends here for it. String != in C# compares values,
                        // not references.
                        if (!tool.HasInstanceProps || tool.InstanceProps.ButtonGroup != this.ButtonGroup)
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }
        #endregion //ContinueDescendantSearch

        #region DrawBorders

        /// <summary>
        /// Draws the border for this UI element.
        /// </summary>
        /// <param name="drawParams">Reference to a UIElementDrawParams structure containing the data needed to render the element.</param>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            // Rounded borders are implied by Office2007 unless high contrast is on, so Office2007
            // in high contrast takes the solid-border branch below.
            if (this.IsOffice2007 && this.ShouldDrawRoundedBorders)
            {
                // The border colors come from the resolved appearance which was
                // set in InitAppearance.
                Color borderColor1 = drawParams.AppearanceData.BorderColor;
                Color borderColor2 = drawParams.AppearanceData.BorderColor2;
                // The inner border colour is fixed by the Office2007 table and is not overridable
                // through the appearance.
                Color innerBorderColor = Office2007ColorTable.Colors.ButtonGroupBorderInner;

                DrawUtility.DrawOffice2007RibbonButtonBorders(ref drawParams, Corners.All,
                    borderColor1,
                    borderColor2,
                    innerBorderColor);
            }
            else
                drawParams.DrawBorders(this.BorderStyle, Border3DSide.All);

            // Runs after the base border has been drawn, for the two styles that add a light line
            // inside the group.
            UltraToolbarsManager tbm = this.ToolbarsManager;

            if (null != tbm)
            {
                if (tbm.StyleResolved == ToolbarStyle.ScenicRibbon)
                {
                    // DrawRectangle covers Width+1 by Height+1 pixels, so this inset stays inside
                    // the outer border. For Rect (0,0,20,10), r is (1,1,17,7); the pen covers x
                    // 1..18 and y 1..8, leaving column 19 and row 9 to the border.
                    Rectangle r = new Rectangle(this.Rect.X + 1, this.Rect.Y + 1,
                        this.Rect.Width - 3, this.Rect.Height - 3);
                    Pen pen = drawParams.GetPen(DrawCache.PenType.Solid, ScenicRibbonColorTable.Colors.ButtonGroupSeparatorLight);
                    drawParams.Graphics.DrawRectangle(pen, r);

                }
                else if (tbm.StyleResolved == ToolbarStyle.Office2010)
                {
                    // Here the rectangle starts at the element's corner and keeps the full height,
                    // so it overlaps the top and left border. For Rect (0,0,20,10), r is
                    // (0,0,17,10) and its right edge falls at x 17, two pixels inside the
                    // element's right edge.
                    Rectangle r = new Rectangle(this.Rect.X, this.Rect.Y,
                        this.Rect.Width - 3, this.Rect.Height);
                    Pen pen = drawParams.GetPen(DrawCache.PenType.Solid, Office2010ColorTable.Colors.ButtonGroupSeparatorLight);
                    drawParams.Graphics.DrawRectangle(pen, r);

                }
            }
        }
        #endregion //DrawBorders 

        #region GetContext

        /// <summary>
        /// Returns the context associated with the uielement.
        /// Used to qualify the search for an element in the UIElement tree.
        /// </summary>
        /// <param name="type">The type of context requested.</param>
        /// <param name="checkParentElementContexts">If true, the parent element context's are also checked till a match is found.</param>
        /// <returns>A context object. Returns null if the specified type is not present.</returns>
        /// <remarks>
        /// <para class="body">
        /// A UIElement can have multiple contexts. Context is mechanism the UIElement tree uses to ask the element whether it represents
        /// the object being looked for.
        /// </para>
        /// </remarks>
        public override object GetContext(Type type, bool checkParentElementContexts)
        {
            // IsAssignableFrom(typeof(string)) is true for string and also for object and the
            // interfaces string implements. A request for any of those types therefore returns the
            // group name rather than a base context.
            if (type != null && null != this.layoutItem && type.IsAssignableFrom(typeof(string)))
            {
                return this.layoutItem.ButtonGroup;
            }

            return base.GetContext(type, checkParentElementContexts);
        }
        #endregion //GetContext

        #region InitAppearance


        /// <summary>
        /// Called to resolve the object's appearance
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Without a manager there is no style and no role to consult, so only the base
            // resolution runs.
            UltraToolbarsManager tbm = this.ToolbarsManager;

            if (null == tbm)
            {
                base.InitAppearance(ref appearance, ref requestedProps);

                return;
            }

            // The app-style role is applied only when the resolution order uses styles before or
            // after. It runs first, so any property it sets counts as already set and the
            // per-style defaults below leave it alone.
            ResolutionOrderInfo orderInfo = StyleUtils.GetResolutionOrder(tbm);
            UIRole role = this.UIRole;
            if (null != role)
            {
                if (orderInfo.UseStyleBefore || orderInfo.UseStyleAfter)
                {
                    role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

                }
            }

            // Each block follows one pattern: a property gets a default only if it was requested
            // and is still unset. Its flag is then cleared so the base call at the end does not
            // resolve it again. Office2007 is the only style that also sets BorderColor2, which
            // DrawBorders passes to the rounded border drawing.
            if (tbm.StyleResolved == ToolbarStyle.Office2007)
            {
                if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                    {
                        appearance.BackColor = Office2007ColorTable.Colors.ButtonGroupGradientDark;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }

                if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                    {
                        appearance.BackColor2 = Office2007ColorTable.Colors.ButtonGroupGradientLight;
                        requestedProps &= ~AppearancePropFlags.BackColor2;
                    }

                if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                    {
                        // Office2007 and ScenicRibbon use a glass gradient; Office2010 and
                        // Office2013 below use a plain vertical gradient.
                        appearance.BackGradientStyle = GradientStyle.GlassTop50;
                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                    }

                if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                    {
                        appearance.BorderColor = Office2007ColorTable.Colors.ButtonGroupBorderColor;
                        requestedProps &= ~AppearancePropFlags.BorderColor;
                    }

                if ((requestedProps & AppearancePropFlags.BorderColor2) != 0)
                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
                    {
                        appearance.BorderColor2 = Office2007ColorTable.Colors.ButtonGroupBorderColor2;
                        requestedProps &= ~AppearancePropFlags.BorderColor2;
                    }
            }
            else if (tbm.StyleResolved == ToolbarStyle.ScenicRibbon)
            {
                if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                    {
                        appearance.BackColor = ScenicRibbonColorTable.Colors.ButtonGroupGradientDark;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }

                if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                    {
                        appearance.BackColor2 = ScenicRibbonColorTable.Colors.ButtonGroupGradientLight;
                        requestedProps &= ~AppearancePropFlags.BackColor2;
                    }

                if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                    {
                        appearance.BackGradientStyle = GradientStyle.GlassTop50;
                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                    }

                if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                    {
                        appearance.BorderColor = ScenicRibbonColorTable.Colors.ButtonGroupBorderColor;
                        requestedProps &= ~AppearancePropFlags.BorderColor;
                    }

            }
            else if (tbm.StyleResolved == ToolbarStyle.Office2010)
            {
                if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                    {
                        appearance.BackColor = Office2010ColorTable.Colors.ButtonGroupGradientDark;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }

                if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                    {
                        appearance.BackColor2 = Office2010ColorTable.Colors.ButtonGroupGradientLight;
                        requestedProps &= ~AppearancePropFlags.BackColor2;
                    }

                if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                    {
                        appearance.BackGradientStyle = GradientStyle.Vertical;
                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                    }

                if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                    {
                        appearance.BorderColor = Office2010ColorTable.Colors.ButtonGroupBorderColor;
                        requestedProps &= ~AppearancePropFlags.BorderColor;
                    }

            }
            else if (tbm.StyleResolved == ToolbarStyle.Office2013)
            {
                if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                    {
                        appearance.BackColor = Office2013ColorTable.Colors.ButtonGroupGradientDark;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }

                if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                    {
                        appearance.BackColor2 = Office2013ColorTable.Colors.ButtonGroupGradientLight;
                        requestedProps &= ~AppearancePropFlags.BackColor2;
                    }

                if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                    {
                        appearance.BackGradientStyle = GradientStyle.Vertical;
                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                    }

                if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                    {
                        appearance.BorderColor = Office2013ColorTable.Colors.ButtonGroupBorderColor;
                        requestedProps &= ~AppearancePropFlags.BorderColor;
                    }

            }
            else
            {
                // Styles not matched above get only a border colour default; back colours are left
                // entirely to the base resolution.
                MicrosoftColorTable colorTable = this.ColorTable;

                if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                    {
                        appearance.BorderColor = null != colorTable ? colorTable.ToolBorder : Color.Black;
                        requestedProps &= ~AppearancePropFlags.BorderColor;
                    }
            }

            // Receives whatever flags are still requested after the role and the style defaults
            // have run.
            base.InitAppearance(ref appearance, ref requestedProps);
        }


        #endregion //InitAppearance

        #region PositionChildElements

        /// <summary>
        /// Override. Called to position the child elements
        /// </summary>
        protected override void PositionChildElements()
        {
            //	Copy the child element collection, clear it, then pass it into LayoutContainer for working.
            //	If elements have been added since we last positioned the child elements,
            //	this can save a lot of computation when attempting to take pre-existing elements and prepare
            //	them for new use.
            ArrayList oldChildElements = this.childElementsCollection;
            // Nulling the collection before the call means the element keeps only the children
            // that LayoutContainer builds during this pass.
            this.childElementsCollection = null;

            // The full element rectangle, border included, is passed on; any inset for the border
            // is left to the layout item.
            Rectangle rect = this.Rect;

            this.layoutItem.LayoutContainer(rect, this, oldChildElements);
        }
        #endregion //PositionChildElements

        #region Region

        /// <summary>
        /// Returns the region in the client area occupied by this element
        /// </summary>
        public override Region Region
        {
            get
            {
                // With rounded borders, BorderStyle here is Rounded1, so the region follows the
                // rounded outline and matches the clipping forced by ClipSelf.
                if (this.ShouldDrawRoundedBorders)
                {
                    Rectangle r = this.Rect;

                    return DrawUtility.CreateBorderRegion(r, this.BorderStyle);
                }
                else
                    return base.Region;
            }
        }
        #endregion //Region

        #region UIRole

        /// <summary>
        /// Returns the form UIRole, if any, for this element
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraToolbarsManager tbm = this.ToolbarsManager;

                // Without a manager there is no role, and InitAppearance then skips role
                // resolution.
                return tbm == null ? null : StyleUtils.GetRole(tbm, StyleUtils.Role.RibbonGroupItemButtonGroup);
            }
        }
        #endregion //UIRole

        #endregion //Overrides		
    }
    #endregion //RibbonButtonGroupUIElement

}
