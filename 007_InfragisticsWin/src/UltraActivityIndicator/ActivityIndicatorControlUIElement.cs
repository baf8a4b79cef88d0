/*
 * Lays out the control's client area as one marquee indicator element plus, when not themed and
 * text is present, a text element. Each layout pass takes the previous child collection aside,
 * reuses matching elements from it, and builds a fresh collection. One info object is shared
 * between this element and its marquee child: the first marquee created supplies it, and later
 * ones are built around it. Reading ActivityIndicatorInfo before any layout forces a layout pass
 * so the info exists. Appearance comes from the info only when OS themes are not in effect, and
 * disposal releases the info.
 */
using System;
using System.Windows.Forms;

using Infragistics.Win.AppStyling;
using Infragistics.Shared;

namespace Infragistics.Win.UltraActivityIndicator
{
    /// <summary>
    /// UI element for <see cref="UltraActivityIndicator"/> control.
    /// </summary>
    public class ActivityIndicatorControlUIElement : ControlUIElementBase
    {
        #region Constructor
        /// <summary>
        /// Constructor for the <see cref="ActivityIndicatorControlUIElement"/> class.
        /// </summary>
        /// <param name="control">Control parent owner.</param>
        /// <param name="ultraControl">IUltraControl parent owner.</param>
        public ActivityIndicatorControlUIElement(Control control, IUltraControl ultraControl)
            : base(control, ultraControl)
        {
        }  
        #endregion

        #region Private/Internal Members
        /// <summary>
        /// Shared with the marquee child element and disposed here in OnDispose.
        /// </summary>
        private ActivityIndicatorInfoBase activityIndicatorInfo;
        /// <summary>
        /// Filled on first use of UIRole and then reused.
        /// </summary>
        private UIRoleCache roleCache;
        #endregion

        #region Overrides
        /// <summary>
        /// Gets the appearance for this element using current state.
        /// </summary>
        /// <param name="appearance">AppearanceData structure to fill.</param>        
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // When themed, the info's appearance resolution is skipped, so only the base
            // resolution applies.
            if (!this.ActivityIndicatorInfo.IsUsingThemes)
                this.ActivityIndicatorInfo.ResolveAppearance(ref appearance, ref requestedProps);

            base.InitAppearance(ref appearance, ref requestedProps);
        }

        /// <summary>
        /// Disposes resources.
        /// </summary>
        protected override void OnDispose()
        {
            if (this.activityIndicatorInfo != null)
            {
                this.activityIndicatorInfo.Dispose();
                this.activityIndicatorInfo = null;
            }

            base.OnDispose();
        }

        /// <summary>
        /// Positions the child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            // The element always fills the control's client area.
            this.rectValue = this.Control.ClientRectangle;

            // Looking for an existing marquee indicator element.
            ActivityIndicatorUIElementBase marqueeUIElement = null;
            UIElementsCollection childElements = this.ChildElements;
            // The old collection is kept in the local so its elements can still be pulled out for
            // reuse after the fresh collection is started.
            this.childElementsCollection = null;

            marqueeUIElement = ActivityIndicatorControlUIElement.ExtractExistingElement(childElements, typeof(MarqueeIndicatorUIElement), true) as ActivityIndicatorUIElementBase;

            if (marqueeUIElement == null)
            {
                // On the first pass the new element creates its own info, and this element adopts
                // it. On later passes the existing info is handed in, so the animation state
                // carries over.
                if (this.activityIndicatorInfo == null)
                {
                    marqueeUIElement = new MarqueeIndicatorUIElement(this);
                    this.ActivityIndicatorInfo = marqueeUIElement.ActivityIndicatorInfo;
                }
                else
                    marqueeUIElement = new MarqueeIndicatorUIElement(this.activityIndicatorInfo as MarqueeActivityIndicatorInfo, this);
            }


            marqueeUIElement.Rect = rectValue;
            this.ChildElements.Add(marqueeUIElement);

            // When themed, no text element is created.
            if (!this.ActivityIndicatorInfo.IsUsingThemes)
            {
                string text = this.UltraActivityIndicator.TextResolved;

                // A null or empty resolved text leaves out the text element, so only the marquee
                // is shown.
                if (!string.IsNullOrEmpty(text))
                {
                    // Create a text element and add to collection.
                    TextUIElement textElement = ActivityIndicatorControlUIElement.ExtractExistingElement(childElements, typeof(TextUIElement), true) as TextUIElement;

                    // An existing text element is reused and only its text is updated.
                    if (textElement == null)
                        textElement = new TextUIElement(this, text);
                    else
                        textElement.Text = text;

                    // The text sits inside the borders, while the marquee covers the full
                    // rectangle.
                    textElement.Rect = RectInsideBorders;
                    ChildElements.Add(textElement);
                }
            }
        }

        #endregion

        #region Sub-Object Access
        /// <summary>
        /// Gets the ActivityIndicatorInfoBase.
        /// </summary>
        internal ActivityIndicatorInfoBase ActivityIndicatorInfo
        {
            get
            {
                // Verifying child elements can run PositionChildElements, which creates the info
                // and assigns it through the setter. So after this call the field is normally set.
                if (this.activityIndicatorInfo == null)
                    this.VerifyChildElements();

                return this.activityIndicatorInfo;
            }

            set
            {
                this.activityIndicatorInfo = value;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the <see cref="Infragistics.Win.AppStyling.UIRole"/> role.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                // The role is looked up under the fixed name "ActivityIndicator" the first time,
                // then the cached role is returned.
                if (this.roleCache.IsEmpty)
                    this.roleCache = new UIRoleCache(this, "ActivityIndicator");

                return this.roleCache.Role;
            }
        }
        #endregion

        #region Internal Convenience Property
        internal UltraActivityIndicator UltraActivityIndicator
        {
            // This is null when the hosting control is not an UltraActivityIndicator.
            get { return this.Control as UltraActivityIndicator; }
        }

        #endregion
    }
}
