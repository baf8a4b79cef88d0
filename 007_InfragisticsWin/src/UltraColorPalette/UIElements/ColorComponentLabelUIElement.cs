using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraColorPalette.UIElements
{
    /// <summary>
    /// Represents UIElement for the color component label area.
    /// </summary>
    public class ColorComponentLabelUIElement : TextUIElement
    {
        private ColorComponent colorComponent;
        private AppStyling.UIRoleCache roleCache;

        /// <summary>
        /// Initializes a new ColorComponentLabelUIElement.
        /// </summary>
        /// <param name="parent">Parent element.</param>
        /// <param name="colorComponent">Color component that this element corresponds to.</param>
        public ColorComponentLabelUIElement(UIElement parent, ColorComponent colorComponent)
            : base(parent, null)
        {
            this.colorComponent = colorComponent;
            // The component is the primary context, so layout can find and reuse this label for
            // the same component.
            this.PrimaryContext = colorComponent;
        }

        /// <summary>
        /// Gets the value that indicates whether the element draws background color.
        /// </summary>
        protected override bool DrawsBackColor
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Initializes the appearance of this ui element
        /// </summary>
        /// <param name="appearance">The appearance object to initialize with data.</param>
        /// <param name="requestedProps">The properties being requested.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraColorPalette uiHost = this.Control as UltraColorPalette;
            if (uiHost != null)
            {
                // Apply the appearance for the subcomponent label
                uiHost.ResolveLabelAppearance(ref appearance, ref requestedProps);
            }
            base.InitAppearance (ref appearance, ref requestedProps);
        }

        /// <summary>
        /// Represents the text of the element element.
        /// </summary>
        public override string Text
        {
            get
            {
                // With no text set, the label falls back to the component name's first letter and
                // a colon.
                if (String.IsNullOrEmpty(base.Text))
                {
                    // base.Text == null, returns "H", for example
                    return String.Format("{0}:", this.colorComponent.ToString().Substring(0, 1));
                }
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// Specifies the role whose properties define the appearance and behavior of this element.
        /// </summary>
        public override AppStyling.UIRole UIRole
        {
            get
            {
                if (this.roleCache.IsEmpty)
                {
                    this.roleCache = new AppStyling.UIRoleCache(this, "UltraColorPaletteLabel");
                }
                return this.roleCache.Role;
            }
        }
    }
}
