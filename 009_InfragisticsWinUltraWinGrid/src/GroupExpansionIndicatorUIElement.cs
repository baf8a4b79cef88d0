using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// An element used to display the expansion indicator of a group.
    /// </summary>
    public class GroupExpansionIndicatorUIElement : ExpansionIndicatorUIElement
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">The parent for this UIElement</param>
        public GroupExpansionIndicatorUIElement(UIElement parent)
            : base(parent)
        {
        }

        /// <summary>
        /// Back pointer to the Group
        /// </summary>
        /// <value>
        /// <para class="body">
        /// The <see cref="Infragistics.Win.UltraWinGrid.UltraGridGroup"/> object with which this 
        /// expansion indicator is associated. 
        /// </para>
        /// </value> 
        public UltraGridGroup Group
        {
            get
            {
                GroupHeader groupHeader = this.Parent.GetContext(typeof(GroupHeader)) as GroupHeader;

                if (null == groupHeader)
                    return null;

                return groupHeader.Group;
            }
        }


        /// <summary>
        /// Indicates whether the group is expanded or not.
        /// </summary>
        public override bool IsOpen
        {
            get
            {
                UltraGridGroup group = this.Group;
                // Without a group header context the indicator shows as open.
                return null == group || group.Expanded;
            }
        }


        /// <summary>
        /// Handles the toggling of the group.
        /// </summary>
        protected override void Toggle()
        {
            UltraGridGroup group = this.Group;
            // Toggle reads the group without a null check, so the element must sit under a group
            // header.
            UltraGridLayout layout = group.Band.Layout;

            if (this.Enabled)
            {
                // Edit mode must be left before toggling; if it cannot be left, the group stays as
                // it is.
                if (!layout.ExitEditModeHelper(true, true))
                    return;

                group.Expanded = !group.Expanded;
            }
        }

        /// <summary>
        /// Initializes the appearance for the column or row header element.
        /// </summary>
        /// <param name="appearance">The AppearanceData structure to be initialized.</param>
        /// <param name="requestedProps">Define which of the AppearanceData structure's properties need to be initialized.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraGridGroup group = this.Group;
            UltraGridBand band = group.Band;
            UltraGridLayout layout = band.Layout;

            ResolutionOrderInfo roInfo = StyleUtils.GetResolutionOrder(layout);

            UIRole role = this.UIRole;

            if ( roInfo.UseStyleBefore || roInfo.UseStyleAfter )
            {
                if ( null != role )
                {
                    // When expanded, the Expanded role state is resolved before Normal, so it
                    // takes precedence for the properties it sets.
                    if ( this.IsOpen )
                        role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Expanded );

                    role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
                }
            }

            bool canExpand = this.CanExpand;

            if ((AppearancePropFlags.BackColor & requestedProps) != 0)
            {
                appearance.BackColor = canExpand ? SystemColors.Window : SystemColors.Control;
                // Each property set here has its request flag cleared with XOR, which is valid
                // only because the flag was just tested as set.
                requestedProps ^= AppearancePropFlags.BackColor;
            }

            if ((AppearancePropFlags.ForeColor & requestedProps) != 0)
            {
                appearance.ForeColor = canExpand ? SystemColors.WindowText : SystemColors.ControlDark;
                requestedProps ^= AppearancePropFlags.ForeColor;
            }

            RowConnectorStyle connectorStyle = layout.RowConnectorStyleResolved;
            // Inset and Raised connectors use a fixed dark border; other styles follow the
            // layout's connector color.
            if (connectorStyle == RowConnectorStyle.Inset || connectorStyle == RowConnectorStyle.Raised)
            {
                if ((AppearancePropFlags.BorderColor & requestedProps) != 0)
                {
                    appearance.BorderColor = SystemColors.ControlDark;
                    requestedProps ^= AppearancePropFlags.BorderColor;
                }
            }
            else if ((AppearancePropFlags.BorderColor & requestedProps) != 0)
            {
                appearance.BorderColor = layout.RowConnectorColorResolved;
                requestedProps ^= AppearancePropFlags.BorderColor;
            }
        }


        /// <summary>
        /// Gets the role that corresponds to the element.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get { return StyleUtils.GetRole(this.Group.Band, StyleUtils.Role.GroupExpansionIndicator); }
        }


        /// <summary>
        /// Returns the element's current border style depending on its association with either a row or column or neither.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                UltraGridBand band = this.Group.Band;

                object cachedValue;

                // The resolved border style is cached per band and computed only on the first
                // miss.
                if (!StyleUtils.GetCachedPropertyVal(band, StyleUtils.CachedProperty.BorderStyleGroupExpansionIndicator, out cachedValue))
                    cachedValue = StyleUtils.CacheBorderStylePropertyValue(band, StyleUtils.CachedProperty.BorderStyleGroupExpansionIndicator, StyleUtils.Role.GroupExpansionIndicator, UIElementBorderStyle.Default, base.BorderStyle);

                return (UIElementBorderStyle)cachedValue;
            }
        }

        #region Contains

        /// <summary>
        /// Indicates whether the element contains the specified <paramref name="point"/> 
        /// in client coordinates. 
        /// </summary>
        /// <param name="point">The point in client coordinates to test.</param>
        /// <param name="ignoreClipping">if true the clipping rectangle is ignored for hit testing.</param>
        /// <returns>True if the specified point is contained in the element.</returns>
        public override bool Contains(System.Drawing.Point point, bool ignoreClipping)
        {
            // With touch metrics, the hit area is a touch-sized rectangle centered on the
            // element's centre.
            if (this.AreTouchMetricsEnabled && ignoreClipping)
            {
                Size touchElementSize = Touch.TouchUtilities.GetTouchElementSize();
                Rectangle rect = this.Rect;
                Rectangle touchRect = new Rectangle(rect.X + rect.Width / 2 - touchElementSize.Width / 2,
                    rect.Y + rect.Height / 2 - touchElementSize.Height / 2, touchElementSize.Width, touchElementSize.Height);

                return touchRect.Contains(point);
            }
            return base.Contains(point, ignoreClipping);
        }

        #endregion Contains

        #region OnMouseDown

        /// <summary>
        /// Processes an OnMouseDown event. 
        /// </summary>
        /// <param name="e">MouseEventArgs</param>
        /// <param name="adjustableArea">If true the UIElement the mouse is over is are required to have been evaluated with AdjustableArea true.</param>
        /// <param name="captureMouseForElement">An element that should capture the mouse. If null no element has captured the mouse.</param>
        /// <returns>Returns a true value if the mouse event was handled, false if it was not.</returns>
        protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

            // The mouse down is always reported as handled, so it does not reach elements
            // underneath.
            return true;
        }

        #endregion OnMouseDown
    }
}
