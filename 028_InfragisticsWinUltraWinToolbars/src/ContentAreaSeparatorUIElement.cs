using System;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
    /// Represents the portion of the ApplicationMenu2010 that is a 1px wide column
	/// </summary>
	public class ContentAreaSeparatorUIElement : Infragistics.Win.UIElement
	{
        #region Member Variables

        internal const int DefaultWidth = 1;
        #endregion //Member Variables	
    
        #region Constructor
        public ContentAreaSeparatorUIElement(Infragistics.Win.UIElement parent)
            : base(parent)
        {
        }
        #endregion //Constructor
        
        #region InitAppearance

        /// <summary>
        /// Allows the UIElement to provide default property settings to the start of the resolution method.
        /// </summary>
        /// <param name="appearance">The AppearanceData structure whose unresolved properties will be updated according to the resolved values of this object.</param>
        /// <param name="requestedProps">Flags structure specifying which properties are being requested from resolution.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if ((requestedProps & AppearancePropFlags.BackColor) != 0)
            {
                // Only values the caller has not already set are defaulted, so explicit
                // appearances take precedence.
                if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                {
                    // The element is over another element painted with similar colors, so use
                    // transparent to avoid flickering.
                    appearance.BackColor = System.Drawing.Color.Transparent;

                    // Clearing the flag stops base resolution from overriding this default.
                    requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                }
            }

            if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
            {
                if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                {
                    // Used as the second gradient colour; the rule draws from transparent to this
                    // colour in a radial blend.
                    appearance.BackColor2 = System.Drawing.Color.FromArgb(215, 215, 215);

                    requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
                }
            }

            if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
            {
                if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                {
                    appearance.BackGradientStyle = GradientStyle.Radial;

                    requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
                }
            }

            base.InitAppearance(ref appearance, ref requestedProps);
        }
		#endregion // InitAppearance	

        #region SetParentInternal
        /// <summary>
        /// Exposes SetParent so the owner can re-parent an existing separator instead of building a
        /// new one.
        /// </summary>
        internal void SetParentInternal(Infragistics.Win.UIElement parent)
        {
            base.SetParent(parent);
        }
        #endregion //SetParentInternal
    }
}
