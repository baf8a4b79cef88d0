using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Notifications;

namespace Infragistics.Win.UltraWinListView
{
    /// <summary>
    /// Group header UI element
    /// </summary>
    public class UltraListViewGroupHeaderUIElement : UIElement
    {
        #region Constructor

        /// <summary>
        /// Initializes item UI element
        /// </summary>
        /// <param name="parent">Parent of this UI element</param>
        public UltraListViewGroupHeaderUIElement(UltraListViewGroupUIElement parent)
            : base(parent)
        {
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Looked up through GetAncestor on every read, not cached.
        /// </summary>
        private UltraListViewGroupUIElement GroupElement
        {
            get
            {
                return GetAncestor(typeof(UltraListViewGroupUIElement)) as UltraListViewGroupUIElement;
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Returns group
        /// </summary>
        public UltraListViewGroup Group
        {
            get
            {
                // Group and ListView are null when this element is not under a group element.
                if (this.GroupElement == null)
                    return null;
                return this.GroupElement.Group;
            }
        }

        /// <summary>
        /// Returns the list view control this UI element relates to
        /// </summary>
        public UltraListView ListView
        {
            get
            {
                if (this.GroupElement == null)
                    return null;
                return this.GroupElement.ListView;
            }
        }
        #endregion // Public Properties

        #region Base Class Overrides

        #region UIRole

        /// <summary>
        /// Returns the UIRole for the element. 
        /// </summary>
        /// <remarks><para class="body">
        /// This property is provided to allow a special role to be applied to certain elements.
        /// </para></remarks>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraListView listView = this.ListView;
                UltraListViewRole role = listView != null ? listView.ComponentRole as UltraListViewRole : null;

                return role != null ? role.GetRole(UltraListViewRoleInfo.ToInteger(UltraListViewApplicationStylingRole.ListViewGroupHeader)) : null;
            }
        }

        #endregion // UIRole

        #region InitAppearance

        /// <summary>
        /// Initializes the appearance for the element.
        /// </summary>
        /// <param name="appearance">The AppearanceData to be resolved.</param>
        /// <param name="requestedProps">The properties to be resolved.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Requires this element to sit under a group element; Group is not checked for null
            // here.
            this.Group.ResolveHeaderAppearance(ref appearance, ref requestedProps);
        }
        #endregion // InitAppearance

        #region PositionChildElements

        /// <summary>
        /// Responsible for positioning child elements.
        /// Each derived element needs to add certain child elements
        /// using calls to this.ChildElements.Add
        /// </summary>
        protected override void PositionChildElements()
        {
            // Old children are kept for reuse through ExtractExistingElement; clearing the field
            // starts a new child collection.
            UIElementsCollection oldElements = this.ChildElements;
            childElementsCollection = null;

            UltraListViewGroup group = this.Group;
            UltraListView listView = this.ListView;
            Rectangle rectInsideBorders = this.RectInsideBorders;

            // The text height also sets both sides of the image box and the text indent below.
            int height = listView.GroupMetrics.GroupHeaderTextHeight;
            int rowHeight = listView.GroupMetrics.GroupHeaderTextHeightWithPadding;
            int textHPadding = GroupMetrics.headerTextPadding.Width;

            // Create text element
            //
            string text = group.TextResolved;
            TextUIElement textElement = UIElement.ExtractExistingElement(oldElements, typeof(TextUIElement), true) as TextUIElement;
            if (textElement == null)
            {
                textElement = new TextUIElement(this, text);
            }
            else
            {
                textElement.Text = text;
            }

            // Create Image element
            //
            AppearanceData appData = new AppearanceData();
            // Only the image and alignment properties are requested, so the resolved data carries
            // nothing else.
            AppearancePropFlags flags = AppearancePropFlags.Image | AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign |
                AppearancePropFlags.ImageAlpha | AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign;
            group.ResolveHeaderAppearance(ref appData, ref flags);

            Image image = appData.GetImage(null);
            if (image != null)
            {
                // Create child image element.
                // The image is scaled as necessary so that it fits the height of the header text.
                //
                ImageUIElement imageElement = UIElement.ExtractExistingElement(oldElements, typeof(ImageUIElement), true) as ImageUIElement;
                if (imageElement == null)
                {
                    imageElement = new ImageUIElement(this, image);
                }
                else
                {
                    imageElement.Image = image;
                }

                // The image box is a square with the text height as its side, aligned within the
                // inner rect less the padding on each side. E.g. height 16 gives a 16x16 box.
                Rectangle imageRect = rectInsideBorders;
                imageRect.Height = height;
                imageRect.Width = height;

                Rectangle imageClientRect = rectInsideBorders;
                imageClientRect.X += textHPadding;
                imageClientRect.Width -= (textHPadding * 2);

                UltraListViewItemUIElement.AdjustRectHorizontal(imageClientRect, ref imageRect, appData.ImageHAlign);
                UltraListViewItemUIElement.AdjustRectVertical(imageClientRect, ref imageRect, appData.ImageVAlign);

                // Scaled is set only when the image exceeds the box in either dimension; smaller
                // images are not set to scale.
                if (image.Width > imageRect.Width || image.Height > imageRect.Height)
                    imageElement.Scaled = true;

                UltraListViewItemAppearanceManager.MapImageTransparentColor(imageElement, listView.ImageTransparentColorResolved);

                imageElement.Rect = imageRect;
                this.ChildElements.Add(imageElement);
            }

            Rectangle textRect = rectInsideBorders;
            // The text always starts after an image-sized slot plus padding, whether or not an
            // image is shown. The width loses that amount twice: inner width 200, height 16 and
            // padding 4 give X + 20 and width 160.
            textRect.X += height + textHPadding;
            textRect.Width -= (height + textHPadding) * 2;
            // Of the resolved alignments only TextHAlign is applied to the text element.
            textElement.TextHAlign = appData.TextHAlign;
            textElement.Rect = textRect;
            this.ChildElements.Add(textElement);
        }

        #endregion // PositionChildElements

        /// <summary>
        /// Returns the accessible object
        /// </summary>
        public override AccessibleObject AccessibilityInstance
        {
            get
            {
                // Get the accessible object from the group
                // We don't want to create an accessible object for each group header UIElement
                return this.Group.HeaderAccessibilityObject;
            }
        }

        /// <summary>
        /// Returns true if the element is accessible
        /// </summary>
        public override bool IsAccessibleElement
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The <see cref="INotificationBadgeProvider"/> associated with the element.
        /// </summary>
        protected override INotificationBadgeProvider NotificationBadgeProvider
        {
            get
            {
                // The group itself supplies the notification badge.
                return Group;
            }
        }

        #endregion // Base Class Overrides
    }
}
