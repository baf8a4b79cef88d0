using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.FormattedLinkLabel
{
    /// <summary>
    /// A UI element that displays an image.
    /// </summary>
    public class ImageSectionUIElement : SectionUIElement
    {
        ImageUIElement imgElem;

        /// <summary>
        /// Initializes a new <see cref="ImageSectionUIElement"/>
        /// </summary>
        /// <param name="parent"></param>
        public ImageSectionUIElement(UIElement parent) : base(parent)
        {
        }

        /// <summary>
        /// Positions the child elements of this element.
        /// </summary>
        protected override void PositionChildElements()
        {
            // The cast throws if the node is not a NodeImage.
            NodeImage nodeImg = (NodeImage)this.Node;
            Image img = nodeImg.Image;
            StyleInfo style = nodeImg.StyleIfAllocated;

            // The child element is created once and then reused. The image and flags below are
            // refreshed on every layout.
            if (null == imgElem)
                imgElem = new ImageUIElement(this, img);

            imgElem.Image = img;
            imgElem.Shadowed = (DefaultableBoolean.True == nodeImg.Shadow);
            imgElem.Scaled = true;

            Rectangle imgRect = this.RectInsideBorders;

            // A null style or null padding is passed to Deflate as null.
            StyleInfo.MarginsInfo padding = (null == style) ? null : style.PaddingNonAlloc;
            StyleInfo.MarginsInfo.Deflate(ref imgRect, padding);
            imgElem.Rect = imgRect;

            // The cached element is the only child after each layout.
            this.ChildElements.Clear();
            this.ChildElements.Add(imgElem);

            base.PositionChildElements();
        }

		/// <summary>
		/// Processes a phase of drawing the element.
		/// </summary>
		/// <param name="drawParams">Contains information about the UI element to make drawing decisions.</param>
		protected override void OnAfterDraw(ref UIElementDrawParams drawParams)
		{
			// We need to draw the focus/selected appearance last to ensure that it will not be overdrawn
			// by borders/backcolor extending beyond the bounds of the element.
			DrawSelectedRectHelper(ref drawParams, true);
		}

		// ******************************************************************************************
		#region ShouldDrawSelectedBackColor

		/// <summary>
		/// Returns true if the element should draw with the selected backcolor.
		/// </summary>
		internal override bool ShouldDrawSelectedBackColor
		{
			get
			{
				// The selected appearance is drawn in OnAfterDraw instead. Drawing the base
				// element version here would cover up the border of the element.
				return false;
			}
		}

		#endregion ShouldDrawSelectedBackColor
		// ******************************************************************************************
	}
}
