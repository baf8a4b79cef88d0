using System;
using System.Text;

namespace Infragistics.Win.Misc
{
   using System.Drawing;
	using System.Drawing.Imaging;

	using Infragistics.Win.Misc.UltraWinDesktopAlert;
	using Infragistics.Shared;

	/// <summary>
	/// A button element that represents the drop down button of a Desktop Alert window.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// Clicking this element notifies the owning <see cref="UltraDesktopAlert"/> of a drop down button click for the <see cref="UltraDesktopAlertWindow"/> the element belongs to.
	/// </para>
	/// </remarks>
	/// <seealso cref="UltraDesktopAlert"/>
	/// <seealso cref="UltraDesktopAlertWindowUIElement"/>
    public class DropDownButtonUIElement : DesktopAlertButtonUIElementBase
    {
        /// <summary>
        /// Inherited constructor with a parent parameter.
        /// </summary>
        /// <param name="parentElement">A reference to the parent element.</param>
        public DropDownButtonUIElement(UIElement parentElement)
            : base(parentElement)
        {
        }

		#region DesktopAlertButtonType

		/// <summary>
		/// This value makes the base OnClick report a drop-down button click to the alert.
		/// </summary>
		internal override DesktopAlertButtonType DesktopAlertButtonType
		{
			get { return DesktopAlertButtonType.DropDownButton; }
		}

		#endregion //DesktopAlertButtonType

		#region ToolTipText

		internal override string ToolTipText
		{
			get { return SR.GetString("DesktopAlertDropDownButtonUIElement_ToolTipText"); }
		}

		#endregion //ToolTipText

		#region Methods

		#region InitAppearance
        /// <summary>
        /// Overridden. Determines the resolved context for the element.
        /// </summary>
        /// <seealso cref="UIElement.ResolveAppearance(ref AppearanceData,ref AppearancePropFlags)"/>
        /// <seealso cref="ResolveAppearanceContext"/>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraDesktopAlert uda = this.DesktopAlert;
            UltraDesktopAlertWindow udaWindow = this.DesktopAlertControl;
            if (uda != null && udaWindow != null)
                uda.AppearanceManager.ResolveStockButtonAppearance(ref appearance, ref requestedProps, this.State, DesktopAlertButtonType.DropDownButton);
        }
		#endregion //InitAppearance

		#region PositionChildElements

        /// <summary>
        /// Overridden. To draw an appropriate Down Arrow, it creates the image element, sets its colormaps and rectangle, and adds it to the childelements collection.
        /// </summary>
        protected override void PositionChildElements()
        {
            UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;

            if (windowInfo == null)
                return;

            UltraDesktopAlert da = this.DesktopAlert;

            UIElementsCollection childElements = this.ChildElements;

            // The collection is reset after the children are captured, so ExtractExistingElement
            // can hand back the previous image element.
            this.childElementsCollection = null;

            // Resolve image, if an image was not supplied this will return default from base class.
            //
            AppearanceData appData = new AppearanceData();           
            AppearancePropFlags flags = AppearancePropFlags.Image | AppearancePropFlags.ForeColor;
            this.InitAppearance(ref appData, ref flags);

            bool useDefaultImage = !(appData.Image is Image);
            Color resolvedColor = appData.ForeColor;

            // If the image was not specified as a property value and the foreground color is fully transparent,
            // don't even create the element.
            if (useDefaultImage && resolvedColor.A == 0)
                return;

            // The drop-down uses a single default bitmap, independent of style.
            Image image = useDefaultImage ? da.ImageManager.GetBitmap(UltraWinDesktopAlert.ImageName.DropDownButton) : appData.Image as Image;
            DesktopAlertImageUIElementBase imageUIElement = null;

            Size imageSize = image.Size;
            Size maxSize   = da.ButtonImageSizeResolved;
            // Each dimension is clamped separately to the alert's maximum button image size and
            // never enlarged.
            imageSize.Width  = Math.Min( imageSize.Width, maxSize.Width );
            imageSize.Height = Math.Min( imageSize.Height, maxSize.Height );

            // Reuse an existing image element if there is one.
            imageUIElement = UIElement.ExtractExistingElement(childElements, typeof(DesktopAlertImageUIElementBase), true) as DesktopAlertImageUIElementBase;

            if (imageUIElement == null)
                imageUIElement = new DesktopAlertImageUIElementBase(this, image, imageSize);
            else
                imageUIElement.Initialize(image, imageSize);            

            if (useDefaultImage)
            {
                // On the default arrow, white is made transparent and black takes the resolved
                // fore color. A custom image keeps its own colors.
                ColorMap colormap1 = new ColorMap();
                colormap1.OldColor = Color.White;
                colormap1.NewColor = Color.Transparent;

                ColorMap colormap2 = new ColorMap();
                colormap2.OldColor = Color.Black;
                colormap2.NewColor = resolvedColor;

                ColorMap[] colormaps = new ColorMap[] { colormap1, colormap2 };

                imageUIElement.ColorMaps = colormaps;
            }

            // Center the image within the button borders.
            Rectangle insideRect = this.RectInsideButtonBorders;
            Rectangle imageRect = insideRect;
            // Integer halving rounds down, so for odd differences the extra pixel falls on the
            // right and bottom.
            imageRect.X = insideRect.Left + (insideRect.Width / 2) - (imageSize.Width / 2);

            imageRect.Y = insideRect.Top + (insideRect.Height / 2) - (imageSize.Height / 2);
            imageRect.Size = imageSize;

            imageUIElement.Rect = imageRect;
            this.ChildElements.Add(imageUIElement);
        }

		#endregion //PositionChildElements

		#endregion //Methods
	}
}
