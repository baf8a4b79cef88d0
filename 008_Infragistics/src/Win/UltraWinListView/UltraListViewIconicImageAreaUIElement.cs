/*
 * Lays out and paints the image region of a list view item. PositionChildElements reuses or
 * creates a single image child, insets the area by a view-dependent border width, sizes the child
 * to the resolved image size and aligns it using the item's resolved image alignment.
 * DrawBackColor fills a selected background only in Icons view when the text area alignment is
 * None. DrawBorders and BorderStyle give the element solid borders only in Thumbnails view.
 * Initialize stores the image that layout later hands to the child, so a reused element must be
 * re-initialized with the current image.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Security.Permissions;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinListView
{
    /// <summary>
    /// UI Element for the image area of an <see cref="UltraListViewItemUIElement"/>.
    /// </summary>
    /// <seealso cref="UltraListView.UIElement"/>
    public class UltraListViewIconicImageAreaUIElement : UltraListViewItemConstituentUIElementBase
    {
        #region Member Variables

        /// <summary>
        /// Image passed to the child image element on each layout; it may be null, in which case
        /// the measured image size is empty.
        /// </summary>
        private Image image;

        #endregion //Member Variables

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the UltraListViewIconicImageAreaUIElement
        /// </summary>
        /// <param name="parent">Parent element</param>
        /// <param name="image">The image</param>
        public UltraListViewIconicImageAreaUIElement(UltraListViewItemUIElement parent, Image image) : base(parent)
        {
            this.Initialize(image);
        } 
        #endregion //Constructor

        #region Initialize
        /// <summary>
        /// Initializes the element.
        /// </summary>
        /// <param name="image"></param>
        public void Initialize(Image image)
        {
            this.image = image;
            base.Initialize(null);
        }
        #endregion //Initialize

        #region PositionChildElements
        /// <summary>
        /// Prepares the element's child elements by positioning them.
        /// </summary>
        protected override void PositionChildElements()
        {
            UltraListView listView = this.ListView;

            // Rectangle is a struct, so the Inflate below changes only this local copy and not the
            // element's bounds.
            Rectangle rectInsideBorders = this.RectInsideBorders;

            UltraListViewItemSettings viewSettingsResolved = listView.ItemSettings;
            ItemSettingsResolved itemSettingsResolved = viewSettingsResolved.SettingsResolved;
            Size imageSize = itemSettingsResolved.ImageSize;
            Size imagePadding = itemSettingsResolved.ImagePadding;

            Point centerPoint = new Point(rectInsideBorders.X + rectInsideBorders.Width / 2,
                                            rectInsideBorders.Y + rectInsideBorders.Height / 2);

            // The old collection is kept so its image element can be extracted and reused; the
            // field is cleared so that the children added below form the new set.
            UIElementsCollection oldElements = this.ChildElements;

            this.childElementsCollection = null;
            UltraListViewImageUIElement imageUIElement = UIElement.ExtractExistingElement(oldElements, typeof(UltraListViewImageUIElement), true) as UltraListViewImageUIElement;

            Size smallImageSize = image != null ? image.Size : Size.Empty;

            // The scale flag is true whenever the image's own size differs from the resolved
            // ImageSize. For example, a 16x16 image with a 32x32 ImageSize is scaled, and a null
            // image is flagged unless ImageSize is also empty.
            if (imageUIElement == null)
            {
                imageUIElement = new UltraListViewImageUIElement(this, image, smallImageSize != imageSize);

            }
            else
            {
                imageUIElement.Initialize(image, smallImageSize != imageSize);
            }

            bool isThumbnails = listView != null && listView.View == UltraListViewStyle.Thumbnails;

            // In Thumbnails view the inset matches the selected border width that DrawBorders
            // paints, so the image stays inside those rings. Other views inset by 1, turning
            // (0,0,40,40) into (1,1,38,38).
            int spaceToRemove = isThumbnails ? ItemMetrics.borderWidthThumbnailsSelected : 1;
            rectInsideBorders.Inflate(spaceToRemove * -1, spaceToRemove * -1);

            Rectangle imageRect = rectInsideBorders;

            // The image rect starts at the top-left of the inset area with exactly the resolved
            // size; the two alignment calls below then move it.
            imageRect.Size = imageSize;

            AppearanceData appearance = new AppearanceData();
            AppearancePropFlags requestedProps = AppearancePropFlags.ImageHAlign |
                AppearancePropFlags.ImageVAlign;

            // Only the horizontal and vertical image alignment are requested, because they are all
            // this layout uses.
            itemSettingsResolved.AppearanceManager.ResolveItemAppearance(this.Item, ref appearance, ref requestedProps);

            // If the image is at least as wide as the area, the rect is left where it is.
            // Otherwise, with Center, an area at X=1 and width 38 and an image 20 wide give a
            // center of 1+19=20 and X=20-10=10.
            UltraListViewItemUIElement.AdjustRectHorizontal(rectInsideBorders, ref imageRect,
                            appearance.ImageHAlign);

            UltraListViewItemUIElement.AdjustRectVertical(rectInsideBorders, ref imageRect,
                            appearance.ImageVAlign);

            imageUIElement.Rect = imageRect;

            this.ChildElements.Add(imageUIElement);
        }
        #endregion //PositionChildElements

        #region DrawBackColor
        /// <summary>
        /// Draws the background color of the element.
        /// </summary>
        /// <param name="drawParams">Draw parameters that contain information about where and how to draw.</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            UltraListView listView = this.ListView;
            UltraListViewItem item = this.Item;
            UltraListViewItemSettings viewSettingsResolved = listView.ItemSettings;
            ItemSettingsResolved itemSettingsResolved = viewSettingsResolved.SettingsResolved;

            // In Icons view with no text area, nothing is painted unless the item draws as
            // selected. All other views use the base background.
            if ((listView.View == UltraListViewStyle.Icons) &&
                (listView.ViewSettingsIcons.TextAreaAlignment == TextAreaAlignment.None))
            {
                bool drawSelected = item.ShouldDrawSelected;

                if (drawSelected)
                {

                    // The selected fill reuses the thumbnail border color rather than the regular
                    // back color.
                    drawParams.AppearanceData.BackColor = itemSettingsResolved.AppearanceManager.GetImageAreaBorderColorThumbnail(item, drawSelected);

                    // The fill extends 1 pixel wider and 2 pixels taller than the element's own
                    // rect.
                    Rectangle rect = new Rectangle(this.Rect.X, this.Rect.Y,
                                           this.Rect.Width + 1, this.Rect.Height + 2);

                    drawParams.DrawBackColor(ref drawParams.AppearanceData,
                        rect, rect, true);
                }
            }
            else
                base.DrawBackColor(ref drawParams);
        }
        #endregion //DrawBackColor	
    
        #region DrawBorders
        /// <summary>
        /// Draws the borders of the element.
        /// </summary>
        /// <param name="drawParams">Draw parameters that contain information about where and how to draw.</param>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            UltraListView listView = this.ListView;
            UltraListViewItem item = this.Item;
            UltraListViewItemSettings viewSettingsResolved = listView.ItemSettings;
            ItemSettingsResolved itemSettingsResolved = viewSettingsResolved.SettingsResolved;

            if (listView.View == UltraListViewStyle.Thumbnails)
            {
                bool drawSelected = item.ShouldDrawSelected;
                Color color = itemSettingsResolved.AppearanceManager.GetImageAreaBorderColorThumbnail(item, drawSelected);

                // push the outer and inner rects
                //
                Rectangle outerRect = this.Rect;

                Rectangle clipRect = this.ClipRect;

                if (drawSelected)
                {
                    // Selected thumbnails get borderWidthThumbnailsSelected nested one-pixel
                    // rings, each shrunk by 1 on every side. With a width of 3 on a 100x100 rect,
                    // the rings are 100, 98 and 96 pixels square.
                    for (int i = 0; i < ItemMetrics.borderWidthThumbnailsSelected; i++)
                    {
                        drawParams.DrawBorders(UIElementBorderStyle.Solid,
                            Border3DSide.All,
                            color, 
                            outerRect, outerRect);

                        outerRect.Inflate(-1, -1);
                    }
                }
                else
                {
                    // An unselected thumbnail gets a single ring clipped to ClipRect, whereas the
                    // selected rings are clipped only to their own rect.
                    drawParams.DrawBorders(UIElementBorderStyle.Solid,
                        Border3DSide.All,
                        color, 
                        outerRect, clipRect);
                }

            }
            else
                base.DrawBorders(ref drawParams);
        } 
        #endregion // DrawBorders	
  
        #region BorderStyle

        /// <summary>
        /// Returns the element's border style
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                UltraListView listView = this.ListView;

                // This agrees with DrawBorders, which paints borders only in Thumbnails view.
                if ( listView.View != UltraListViewStyle.Thumbnails )
                    return UIElementBorderStyle.None;

                return UIElementBorderStyle.Solid;
            }
        }
        #endregion //BorderStyle
    }
}
