using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinListView
{
    #region UltraListViewItemUIElement
    /// <summary>
    /// Represents the user-interface element of a <see cref="UltraListViewItem"/>.
    /// </summary>
    /// <remarks>
    /// <b>UltraListViewItemUIElement</b> is the class of the user-interface element that 
    /// manages drawing the item of an <see cref="UltraListView"/> control. It serves as a parent
    /// for both the <see cref="UltraListViewIconicImageAreaUIElement"/> and the <see cref="UltraListViewIconicTextAreaUIElement"/>, 
    /// which are the elements which display the image and text of the item, respectively.
    /// <para><seealso cref="UltraListView.UIElement"/></para>
    /// </remarks>
    public class UltraListViewItemUIElement : UIElement
    {
        private UltraListViewItem item;
        private UltraListView listView;
        private bool isMouseOver;

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraListViewItemUIElement"/> class.
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="item"></param>
        public UltraListViewItemUIElement(UltraListViewItemContainerUIElement parent, UltraListViewItem item) : base(parent)
        {
            this.Initialize(item);
        }

        #region Initialize
        /// <summary>
        /// Initializes the element.
        /// </summary>
        /// <param name="item"></param>
        public void Initialize(UltraListViewItem item)
        {
            this.item = item;

            this.PrimaryContext = this.item;

            this.Enabled = this.ListView.ItemSettingsResolved.IsEnabled(this.item);
        }
        #endregion //Initialize

        #region Item
        /// <summary>
        /// Returns the associated item.
        /// </summary>
        public UltraListViewItem Item
        {
            get { return this.item; }
        }
        #endregion // Item

        #region ListView
        /// <summary>
        /// Gets a reference to the <see cref="UltraListView"/> to which this UI element belongs .
        /// </summary>
        public UltraListView ListView
        {
            get
            {
                if (this.listView == null)
                    this.listView = this.Control as UltraListView;

                return this.listView;
            }
        }
        #endregion // ListView

        #region IconicTextAreaSize
        /// <summary>
        /// Width is the widest of the caption and the detail lines, and height is their sum. For
        /// example, a 60x15 caption with detail lines of 80x13 and 40x13 gives 80x41.
        /// </summary>
        private System.Drawing.Size IconicTextAreaSize 
        {
            get 
            {
                UltraListViewItem item = this.Item;
                UltraListView listView = this.ListView;
                ItemMetrics metrics = listView.ItemMetrics;

                VisibleColumnsCollection columns = this.ListView.VisibleColumns;
                bool isInEditMode = item.IsInEditMode;
                // While editing, the caption size is measured fresh from the metrics instead of
                // using the item's stored iconic text size.
                System.Drawing.Size size = isInEditMode ? metrics.GetItemIconicTextSize(item, true) : item.TextSizeIconic;

                int subItemsHeight = 0, subItemsWidth = 0;

                // Detail lines are added only in Tiles view and never while the item is being
                // edited, which matches the layout in the text area element.
                if (listView.View == UltraListViewStyle.Tiles && 
                    !isInEditMode)
                {
                    for (int i = 0; i < columns.Count; i++)
                    {
                        UltraListViewSubItemColumn subItemColumn = columns[i] as UltraListViewSubItemColumn;

                        if (subItemColumn == null)
                            continue;

                        // A column with no value is skipped unless it has NullText to show, so
                        // empty values take up no space.
                        if (!(item.GetSubItemValue(subItemColumn) != null ||
                                subItemColumn.SettingsResolved.NullText.Length != 0))
                            continue;

                        System.Drawing.Size subItemSize = metrics.GetSubItemIconicTextSize(item, subItemColumn);
                        subItemsWidth = Math.Max(subItemSize.Width, subItemsWidth);
                        subItemsHeight += subItemSize.Height;
                    }
                }

                size.Width = Math.Max(size.Width, subItemsWidth);
                size.Height += subItemsHeight;

                return size;
            }	    
        }
        #endregion // IconicTextAreaSize

        #region IsHotTracking
        /// <summary>
        /// Indicates whether the corresponding <see cref="UltraListViewItem"/> is currently in HotTracking state.
        /// </summary>
        internal bool IsHotTracking
        {
            get
            {
                // Hot tracking is tracked by a single static item shared across the whole control,
                // so at most one item is hot at a time.
                return this.Item == UltraListView.LastHotTrackingItem;
            }
        }
        #endregion // IsHotTracking

        #region Infrastructure

        #region ItemEmbeddableElement
        internal EmbeddableUIElementBase ItemEmbeddableElement
        {
            get
            {
                UltraListView listView = this.ListView;

                if (listView == null)
                    return null;

                return this.GetEmbeddableElement(listView.MainColumn, this.ChildElements);
            }
        }
        #endregion //ItemEmbeddableElement

        #region GetSubItemEmbeddableElement
        private EmbeddableUIElementBase GetSubItemEmbeddableElement(UltraListViewSubItemColumn subItemColumn)
        {
            return this.GetEmbeddableElement(subItemColumn, this.ChildElements);
        }
        #endregion //GetSubItemEmbeddableElement	

        #region GetEmbeddableElement
        /// <summary>
        /// Searches depth first through the child tree. The main column matches an element owned by
        /// an ItemEditorOwner, and a sub item column matches a SubItemEditorOwner for the same
        /// column. Returns null when nothing matches or when the collection is null or empty.
        /// </summary>
        internal EmbeddableUIElementBase GetEmbeddableElement(UltraListViewColumnBase column, UIElementsCollection childElements)
        {

            if (childElements == null || childElements.Count == 0)
                return null;

            for ( int i = 0; i < childElements.Count; ++i )
            {
                EmbeddableUIElementBase testEmbeddableElem = null;
                UIElement child = childElements[i];

                // convert to embedded if possible
                testEmbeddableElem = child as EmbeddableUIElementBase;

                // if it was non-null figure out if we need the sub item element or
                // the item element.
                if ( testEmbeddableElem != null )
                {
                    // if the column is the main column and the owner's main object
                    // is the item then return the embeddable element
                    if ( column is UltraListViewMainColumn &&
                        testEmbeddableElem.Owner is ItemEditorOwner )
                        return testEmbeddableElem;

                    // if the column is a sub item column see if the owner is a sub item owner
                    if ( column is UltraListViewSubItemColumn )
                    {
                        SubItemEditorOwner checkSubItemOwner = testEmbeddableElem.Owner as SubItemEditorOwner;

                        // if the owner was non-null and the columns are the same return the element
                        if ( checkSubItemOwner != null && column == checkSubItemOwner.Column )
                            return testEmbeddableElem;
                    }
                }

                // Check if this child element itself has descendants which need to be checked.
                testEmbeddableElem = this.GetEmbeddableElement(column, child.ChildElements);
                if (null != testEmbeddableElem)
                    return testEmbeddableElem;

            }

            return null;

            
        }
        #endregion //GetEmbeddableElement
        #endregion //Infrastructure

        #region UIRole

        /// <summary>
        /// Returns the role of the element used for application styling.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
                UltraListView listView = this.ListView;
                UltraListViewRole listViewRole = listView != null ? listView.ComponentRole as UltraListViewRole : null;

                if (listViewRole == null)
                    return null;

				return listViewRole.GetRole( UltraListViewRoleInfo.ToInteger( UltraListViewApplicationStylingRole.ListViewItem ) );
			}
		}

		#endregion UIRole

        #region BorderStyle
        /// <summary>
        /// Returns the border style of the element.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                UltraListView listView = this.ListView;

                return listView != null && listView.ItemSettingsResolved.FullRowSelect
                    ? listView.ItemSettingsResolved.BorderStyle
                    : UIElementBorderStyle.None;
            }
            // The border style is always derived from the settings, so setting it is not
            // supported.
            set { throw new System.NotSupportedException(); }

        }
        #endregion //BorderStyle

        #region SelectableItem
        /// <summary>
        /// Returns an object associated with the element that supports
        /// selection or null if one isn't.
        /// </summary>
        public override Infragistics.Shared.ISelectableItem SelectableItem
        {
            get 
            { 
                UltraListView listView = this.ListView;
                // The whole item takes part in selection only when FullRowSelect is on. Otherwise
                // selection comes from the child elements.
                return listView != null && listView.ItemSettingsResolved.FullRowSelect
                    ? this.Item
                    : null;
            }
        }
        #endregion //SelectableItem

        #region InitAppearance
        /// <summary>
        /// Initializes the appearance used to draw the element.
        /// </summary>
        /// <param name="appearance">AppearanceData passed by reference to which property settings are applied based on their flag settings</param>
        /// <param name="requestedProps">Bit flags representing properties which should be resolved. May be updated to indicate which properties were not resolved.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraListView listView = this.ListView;
            UltraListViewItem item = this.Item;

            ItemSettingsResolved settings = listView.ItemSettingsResolved;

            // The selected or hot state is cleared when FullRowSelect is off, so the item area
            // never shows selection colours and only the text area does.
            ItemStates itemState = item.GetItemState(true);

            // Don't draw the selected state if FullRowSelect is off.
            if (!settings.FullRowSelect)
                itemState = ItemStates.None;

            settings.AppearanceManager.ResolveItemAppearanceHelper(
                item,
                ref appearance,
                ref requestedProps,
                itemState,
                ItemAppearanceResolutionContext.ItemArea);
        }
        #endregion //InitAppearance

        #region PositionChildElements
        /// <summary>
        /// Prepares the element's child elements by positioning them.
        /// </summary>
        protected override void PositionChildElements()
        {
            // The old children are kept so that PositionChildElements can reuse matching elements
            // through ExtractExistingElement. Clearing the collection first means each layout
            // starts empty.
            UIElementsCollection oldElements = this.ChildElements;

			this.childElementsCollection = null;

            UltraListView listView = this.ListView;

            // Any view not listed here leaves the item with no children.
            switch (listView.View)
            {
                case (UltraListViewStyle.Icons):
				case (UltraListViewStyle.Tiles):
				case (UltraListViewStyle.Thumbnails):
                    this.PositionChildElementsIconic(oldElements);
                    break;

                case (UltraListViewStyle.Details):
				case (UltraListViewStyle.List):
                    this.PositionChildElementsList(oldElements);
                    break;
            }
        }
        #endregion //PositionChildElements

        #region PositionChildElementsIconic
        /// <summary>
        /// Lays out the caption area (r1), the picture area (r2) and the gap between them (r4),
        /// according to TextAreaAlignment. With None, the caption area is measured but never added.
        /// </summary>
        private void PositionChildElementsIconic(UIElementsCollection oldElements)
        {
            UltraListView listView = this.ListView;
            UltraListViewItem item = this.Item;

            System.Drawing.Rectangle rectInsideBorders = this.RectInsideBorders;

            UltraListViewMainColumn mainColumn = listView.MainColumn;
            EmbeddableEditorBase editor = mainColumn.SettingsResolved.Editor;
            UltraListViewItemSettings viewSettingsResolved = listView.ItemSettings;
            ItemSettingsResolved itemSettingsResolved = viewSettingsResolved.SettingsResolved;
            System.Drawing.Size imageSize = itemSettingsResolved.ImageSize;
            System.Drawing.Size imagePadding = itemSettingsResolved.ImagePadding;
            int spaceBetweenTextAndImage = ItemMetrics.spaceBetweenTextAndImageIconic;
            TextAreaAlignment alignment = itemSettingsResolved.TextAreaAlignment;
            System.Drawing.Size sizeTextArea = this.IconicTextAreaSize;

            System.Drawing.Rectangle r1 = System.Drawing.Rectangle.Empty, r2 = System.Drawing.Rectangle.Empty,
                r3 = System.Drawing.Rectangle.Empty, r4 = System.Drawing.Rectangle.Empty;
            System.Drawing.Point centerPoint = new System.Drawing.Point(rectInsideBorders.X + rectInsideBorders.Width / 2,
                rectInsideBorders.Y + rectInsideBorders.Height / 2);

            // take into account the padding when measuring the image size
            imageSize.Width += imagePadding.Width * 2;
            imageSize.Height += imagePadding.Height * 2;

           // determine the image size - hightlight size is the proper size for the image
            r2.Width = imageSize.Width;
            r2.Height = imageSize.Height;

            // we need to determine the appearance to use with inherited appearances
            // let's use the same flags TextAlign would take ( image and text align
            // do the same thing when in iconic mode)
            AppearanceData appearance = new AppearanceData();
            // In iconic views, TextHAlign and TextVAlign also place the caption area as a block
            // inside the item, not only the text within it.
            AppearancePropFlags requestedProps = AppearancePropFlags.TextHAlign|AppearancePropFlags.TextVAlign;
            this.InitAppearance(ref appearance, ref requestedProps);

            // Layout the text and image areas based on the text area alignment selected by the user
            //
            switch ( alignment )
            {
                case TextAreaAlignment.Top:
                    r1 = new Rectangle( rectInsideBorders.Location, sizeTextArea );

                    // adjust the text area to the alignment value
                    AdjustRectHorizontal( rectInsideBorders, ref r1,
                        appearance.TextHAlign );

                    // The picture is centred horizontally below the caption. The gap r4 fills the
                    // space between the caption's bottom and the picture's top.
                    r2 = new System.Drawing.Rectangle(
                        centerPoint.X - imageSize.Width / 2,
                        r1.Bottom + spaceBetweenTextAndImage,
                        imageSize.Width, imageSize.Height);
                    r4 = r2;
                    r4.Y -= spaceBetweenTextAndImage;
                    r4.Height = spaceBetweenTextAndImage;
                    break;

                case TextAreaAlignment.Bottom:
                case TextAreaAlignment.None:
                    // The caption starts below the picture plus the gap. None uses the same
                    // geometry as Bottom.
                    r1 = new System.Drawing.Rectangle(
                        rectInsideBorders.Left, rectInsideBorders.Top + spaceBetweenTextAndImage + imageSize.Height,
                        sizeTextArea.Width, sizeTextArea.Height);

                    // adjust the text area to the alignment value
                    AdjustRectHorizontal( rectInsideBorders, ref r1,
                        appearance.TextHAlign );

                    r2 = new System.Drawing.Rectangle(
                        centerPoint.X - imageSize.Width / 2,
                        rectInsideBorders.Top,
                        imageSize.Width, imageSize.Height);
                    r4 = r2;
                    r4.Y = r2.Bottom;
                    r4.Height = spaceBetweenTextAndImage;
                    break;

                case TextAreaAlignment.Left:
                    // The picture sits against the right edge and is centred vertically. The
                    // caption is aligned within the full item height.
                    r2 = new System.Drawing.Rectangle(
                        rectInsideBorders.Right - imageSize.Width,
                        centerPoint.Y - imageSize.Height / 2,
                        imageSize.Width, imageSize.Height);
                    r1 = new System.Drawing.Rectangle(
                        rectInsideBorders.Left, rectInsideBorders.Top,
                        sizeTextArea.Width, sizeTextArea.Height);

                    // adjust the text area to the alignment value
                    AdjustRectVertical( rectInsideBorders, ref r1,
                        appearance.TextVAlign );

                    r4 = r2;
                    r4.X -= spaceBetweenTextAndImage;
                    r4.Width = spaceBetweenTextAndImage;
                    break;

                case TextAreaAlignment.Right:
                    r2 = new System.Drawing.Rectangle(
                        rectInsideBorders.Left,
                        centerPoint.Y - imageSize.Height / 2,
                        imageSize.Width, imageSize.Height);
                    r1 = new System.Drawing.Rectangle(
                        rectInsideBorders.Left + spaceBetweenTextAndImage + imageSize.Width,
                        rectInsideBorders.Top,
                        sizeTextArea.Width, sizeTextArea.Height);

                    // adjust the text area to the alignment value
                    AdjustRectVertical( rectInsideBorders, ref r1,
                        appearance.TextVAlign );

                    r4 = r2;
                    r4.X = r2.Right;
                    r4.Width = spaceBetweenTextAndImage;
                    break;
            }

            // position the text area
            if ( alignment != TextAreaAlignment.None )
            {
                UltraListViewIconicTextAreaUIElement textArea = UIElement.ExtractExistingElement(oldElements, typeof(UltraListViewIconicTextAreaUIElement), true) as UltraListViewIconicTextAreaUIElement;

                if (textArea == null)
                {
                    textArea = new UltraListViewIconicTextAreaUIElement(this);
                }
                else
                {
                    // A reused text area is reset here so that it takes up the current item state.
                    textArea.Initialize(null);
                }

                textArea.Rect = r1;

                this.ChildElements.Add(textArea);
            }

            Image image = null;

            appearance = new AppearanceData();
            requestedProps = AppearancePropFlags.Image;
            // The picture is resolved with the unselected state, so selection does not swap the
            // image.
            ItemStates state = item.GetItemState(false);
            itemSettingsResolved.AppearanceManager.ResolveItemAppearanceHelper(item, ref appearance, ref requestedProps, state, ItemAppearanceResolutionContext.Image);

            image = appearance.GetImage( listView.ViewSettings.ImageList );

            UltraListViewIconicImageAreaUIElement listViewIconicImageAreaUIElement = UIElement.ExtractExistingElement(oldElements, typeof(UltraListViewIconicImageAreaUIElement), true) as UltraListViewIconicImageAreaUIElement;

            if (listViewIconicImageAreaUIElement == null)
            {
                listViewIconicImageAreaUIElement = new UltraListViewIconicImageAreaUIElement(this, image);
            }
            else
            {
                listViewIconicImageAreaUIElement.Initialize(image);
            }

            // position the element
            listViewIconicImageAreaUIElement.Rect = r2;

            // add it it us
            this.ChildElements.Add(listViewIconicImageAreaUIElement);

            // The gap element exists only when there is a caption, so that hover over the gap
            // counts as hover over the item.
            if (alignment != TextAreaAlignment.None)
            {
                UltraListViewIconicSpaceUIElement spaceUIElement = UIElement.ExtractExistingElement(oldElements, typeof(UltraListViewIconicSpaceUIElement), true) as UltraListViewIconicSpaceUIElement;

                if (spaceUIElement == null)
                {
                    spaceUIElement = new UltraListViewIconicSpaceUIElement(this);
                }
                else
                {
                    spaceUIElement.Initialize(null);
                }

                spaceUIElement.Rect = r4;

                this.ChildElements.Add(spaceUIElement);
            }
        }
        #endregion //PositionChildElementsIconic

        #region PositionChildElementsList
        /// <summary>
        /// Details and List views: an optional tick box at the left, with the editor area filling
        /// the rest of the row.
        /// </summary>
        private void PositionChildElementsList(UIElementsCollection oldElements)
        {
            UltraListView listView = this.ListView;
            UltraListViewStyle style = listView.View;
            UltraListViewItem item = this.Item;

            UltraListViewItemSettings viewSettingsResolved = listView.ItemSettings;
            ItemSettingsResolved itemSettingsResolved = viewSettingsResolved.SettingsResolved;
            System.Drawing.Rectangle rectInsideBorders = this.RectInsideBorders;
            System.Drawing.Rectangle textAreaRect = rectInsideBorders;
            System.Drawing.Point scrollPos = listView.ScrollManager.ScrollPosition;
            System.Drawing.Rectangle rectInsideControlBorders = this.ControlElement.RectInsideBorders;
            bool isDetails = style == UltraListViewStyle.Details;
            bool checkboxesVisible = listView.HasCheckboxesVisibleResolved;

            // start by figuring out if the item has a checkbox, its padding, and set
            // the rectangle for that area from within the item's rect
            //
            if (checkboxesVisible)
            {
                System.Windows.Forms.CheckState checkState = item.CheckState;
                UltraListViewItemCheckBoxUIElement checkBoxElem = UIElement.ExtractExistingElement(oldElements, typeof(UltraListViewItemCheckBoxUIElement), true) as UltraListViewItemCheckBoxUIElement;

                if (checkBoxElem == null)
                {
                    checkBoxElem = new UltraListViewItemCheckBoxUIElement(this, checkState);
                }
                else
                {
                    checkBoxElem.Initialize(checkState);
                }
                System.Drawing.Size size = UIElementDrawParams.GetGlyphSize(GlyphType.CheckBox, this);
                System.Drawing.Size padding = ItemMetrics.checkBoxPadding;

                // Touch mode can enlarge the glyph, so padding and centring use the adjusted size.
                size = listView.AdjustForTouchMode(size);
        
                checkBoxElem.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
                System.Drawing.Size paddedSize = new System.Drawing.Size(size.Width + padding.Width * 2, size.Height + padding.Height * 2);
                System.Drawing.Rectangle checkBoxRect =  textAreaRect;

                // The box is centred vertically only when it fits. Otherwise it stays at the top
                // and may overflow.
                if (size.Height < textAreaRect.Height)
                    checkBoxRect.Y += (textAreaRect.Height - size.Height) / 2;

                checkBoxRect.X += padding.Width;
                checkBoxRect.Size = size;

                checkBoxElem.Rect = checkBoxRect;
                this.ChildElements.Add(checkBoxElem);

                // The text area gives up the padded box width on both sides of the padding. For
                // example, a 13px glyph with 2px padding shifts the text by 17px.
                textAreaRect.Width -= paddedSize.Width;
                textAreaRect.X += paddedSize.Width;
            }


            // next create the user interface element for editing the item's data
            UltraListViewItemEditorAreaUIElement textElem = UIElement.ExtractExistingElement(oldElements, typeof(UltraListViewItemEditorAreaUIElement), true) as UltraListViewItemEditorAreaUIElement;

            if (textElem == null)
            {
                textElem = new UltraListViewItemEditorAreaUIElement(this);
            }
            else
            {
                textElem.Initialize(this.Item);
            }

            textElem.Rect = textAreaRect;
            this.ChildElements.Add(textElem);
        }
        #endregion //PositionChildElementsList

        #region GetDescendant
        /// <summary>
        /// Returns the descendant associated with the specified type and parameters.
        /// </summary>
        /// <param name="type">The type of descendant.</param>
        /// <param name="contexts">Parameter array useful in constructing the result based on parameters. May be empty.</param>
        public override UIElement GetDescendant(System.Type type, object[] contexts)
        {
            // custom descendants
            if ( type != null &&
                ( type == typeof(EmbeddableUIElementBase) ||
                    type.IsSubclassOf(typeof(EmbeddableUIElementBase)) ))
            {
                // Only a non-empty contexts array is examined, so contexts[0] is always
                // present.
                if ( contexts != null &&
                    contexts.Length > 0)
                {
                    // if the first contexts is an item or a sub item then return the item elements
                    if ( contexts[0] is UltraListViewItem)
                    {
                        UltraListViewItem checkItem = contexts[0] as UltraListViewItem;

                        // For the item itself, this element is returned rather than an embeddable
                        // child.
                        if ( checkItem == this.Item )
                            return this;
                    }
                    else if ( contexts[0] is UltraListViewSubItemColumn ||
                              contexts[0] is UltraListViewSubItem)
                    {
                        // A sub item is turned into its column, because elements are matched by
                        // column.
                        UltraListViewSubItemColumn subItemColumn = contexts[0] as UltraListViewSubItemColumn;

                        if ( subItemColumn == null )
                        {
                            UltraListViewSubItem checkSubItem = contexts[0] as UltraListViewSubItem;
                            subItemColumn = checkSubItem.Column;
                        }

                        return this.GetSubItemEmbeddableElement(subItemColumn);
                    }
                }
            }

            return base.GetDescendant (type, contexts);
        }
        #endregion //GetDescendant	

        #region AdjustRectHorizontal
        /// <summary>
        /// Aligns innerRect inside outerRect only when it is narrower. A wider or equal rectangle
        /// keeps its X. For example, outer X=0 W=100 and inner W=40 centred gives X=30.
        /// </summary>
        internal static void AdjustRectHorizontal(System.Drawing.Rectangle outerRect, ref System.Drawing.Rectangle innerRect, HAlign hAlign)
        {
            int innerWidth = innerRect.Width;
            if (innerWidth >= outerRect.Width)
                return;

            switch (hAlign)
            {
                case HAlign.Left:
                    innerRect.X = outerRect.X;
                    break;
                case HAlign.Center:
                    int outerCenterX = outerRect.Left + outerRect.Width / 2;
                    innerRect.X = outerCenterX - innerWidth / 2;
                    break;
                case HAlign.Right:
                    innerRect.X = outerRect.Right - innerWidth;
                    break;
            }
        }
        #endregion //AdjustRectHorizontal	
    
        #region AdjustRectVertical
        /// <summary>
        /// Same as AdjustRectHorizontal on the Y axis. Inner rectangles that are as tall or taller
        /// than outer are left unchanged.
        /// </summary>
        internal static void AdjustRectVertical(System.Drawing.Rectangle outerRect, ref System.Drawing.Rectangle innerRect, VAlign vAlign)
        {
            int innerHeight = innerRect.Height;
            if (innerHeight >= outerRect.Height)
                return;

            switch (vAlign)
            {
                case VAlign.Top:
                    innerRect.Y = outerRect.Y;
                    break;
                case VAlign.Middle:
                    int outerCenterY = outerRect.Top + outerRect.Height / 2;
                    innerRect.Y = outerCenterY - innerHeight / 2;
                    break;
                case VAlign.Bottom:
                    innerRect.Y = outerRect.Bottom - innerHeight;
                    break;
            }
        }
        #endregion //AdjustRectVertical

        #region OnMouseEnterOrLeave
        /// <summary>
        /// Decides whether the mouse is over the part of the item that counts for hot tracking. In
        /// iconic views that part is the picture, caption or gap. With full row select it is the
        /// whole row. Otherwise it is only the main text. Repaints happen only when the state
        /// flips.
        /// </summary>
        internal void OnMouseEnterOrLeave()
        {
            UltraListView listView = this.ListView;
            ItemSettingsResolved itemSettings = listView.ItemSettingsResolved;

            // first see if this item should be hottracked
            if (!itemSettings.CanHotTrack(this.Item))
                return;

            bool isMouseOver = false;

            if (listView.IsViewIconic)
            {
                UltraListViewIconicImageAreaUIElement imageUIElement =
                    this.GetDescendant(typeof(UltraListViewIconicImageAreaUIElement))
                    as UltraListViewIconicImageAreaUIElement;

                UltraListViewIconicTextAreaUIElement textUIElement =
                    this.GetDescendant(typeof(UltraListViewIconicTextAreaUIElement))
                    as UltraListViewIconicTextAreaUIElement;

                UltraListViewIconicSpaceUIElement spaceUIElement =
                    this.GetDescendant(typeof(UltraListViewIconicSpaceUIElement))
                    as UltraListViewIconicSpaceUIElement;

                if (imageUIElement != null && imageUIElement.IsMouseOver ||
                     textUIElement != null && textUIElement.IsMouseOver ||
                     spaceUIElement != null && spaceUIElement.IsMouseOver)
                {
                    isMouseOver = true;
                }
            }
            else if (itemSettings.FullRowSelect)
            {
                isMouseOver = this.IsMouseOver;
            }
            else
            {
                UltraListViewMainItemTextAreaUIElement textUIElement =
                    this.GetDescendant(typeof(UltraListViewMainItemTextAreaUIElement))
                    as UltraListViewMainItemTextAreaUIElement;

                isMouseOver = textUIElement != null && textUIElement.IsMouseOver;
            }

            bool needsRepaint = isMouseOver != this.IsHotTracking;

            // Written even when there is no change, so leaving the item clears the shared hot
            // item.
            UltraListView.LastHotTrackingItem = isMouseOver ? this.Item : null;

            if (needsRepaint)
                this.parentElement.DirtyChildElements(true);
        }
        #endregion //OnMouseEnterOrLeave

        #region DrawBackColor
        /// <summary>
        /// Draws the background color of the element.
        /// </summary>
        /// <param name="drawParams">Draw parameters that contain information about where and how to draw</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            base.DrawBackColor(ref drawParams);
        }
        #endregion DrawBackColor 

        /// <summary>
        /// Draws the background image of the element when FullRowSelect is on.
        /// </summary>
        /// <param name="drawParams">Draw parameters that contain information about where and how to draw</param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            // Uses the cached field, which is filled only after the ListView getter has run at
            // least once.
            if (this.listView.ItemSettingsResolved.FullRowSelect)
            {
                base.DrawImageBackground(ref drawParams);
            }
           
        }

        #region OnMouseHover

        /// <summary>
        /// Invoked when the mouse hovers over the element.
        /// </summary>
        protected internal override void OnMouseHover()
        {
            base.OnMouseHover();

            UltraListView control = this.ListView;

            if (null == control)
                return;

            if (control.IsViewIconic && this.IsMouseOver)
            {
                System.Drawing.Point p = Control.MousePosition;
                // The tip is shifted down by the cursor height so that the cursor does not hide
                // it.
                p.Y = p.Y + SystemInformation.CursorSize.Height;
                string tooltipText = control.TooltipManager.GetToolTipText(this.ItemEmbeddableElement);
                control.TooltipManager.ShowToolTip(tooltipText, p, this.Item, null);
            }
        }
        #endregion OnMouseHover

        #region WantsMouseHoverNotification

        /// <summary>
        /// Specifies whether the element requests notification of mouse hovering.
        /// </summary>
        protected override bool WantsMouseHoverNotification
        {
            get { return true; }
        }
        #endregion WantsMouseHoverNotification 

        #region OnMouseEnter
        /// <summary>
        /// Invoked when the mouse first enters the bounds of the element.
        /// </summary>
        protected internal override void OnMouseEnter()
        {
            base.OnMouseEnter();

			// The flag is set before hot tracking is checked, because OnMouseEnterOrLeave reads
			// IsMouseOver when FullRowSelect is on.
			this.isMouseOver = true;

            if (this.ListView.ItemSettingsResolved.FullRowSelect)
                this.OnMouseEnterOrLeave();
        }
        #endregion OnMouseEnter	
        
        #region OnMouseLeave
        /// <summary>
        /// Invoked when the mouse leaves the bounds of the element.
        /// </summary>
		protected internal override void OnMouseLeave()
        {
			// The flag is cleared before the base call and before the recheck, so the item is seen
			// as no longer under the mouse.
			this.isMouseOver = false;
            
			base.OnMouseLeave();

            if (this.ListView.ItemSettingsResolved.FullRowSelect)
                this.OnMouseEnterOrLeave();
        }
        #endregion //OnMouseLeave

        #region IsMouseOver
        internal bool IsMouseOver
        {
            get { return isMouseOver; }
        } 
        #endregion IsMouseOver

        #region AccessibilityInstance
        /// <summary>
        /// Accessibility object for this element
        /// </summary>
        public override AccessibleObject AccessibilityInstance
        {
            get { return this.Item.AccessibilityObject; }
        }

		#endregion //AccessibilityInstance

        #region IsAccessibleElement

		/// <summary>
		/// Overriden. Returns whether this element represents an Accessible object such as a button, cell, etc. or is just a non-accessible layout element.
		/// </summary>
		public override bool IsAccessibleElement
		{
			get
			{
                return true;
			}
		}

		#endregion //IsAccessibleElement	

        #region NotificationBadgeProvider

        /// <summary>
        /// Returns the object which can provide notification badges for the specified element.
        /// </summary>
        protected override Notifications.INotificationBadgeProvider NotificationBadgeProvider
        {
            get { return this.Item; }
        }

        #endregion //NotificationBadgeProvider	

    }
    #endregion //UltraListViewItemUIElement

}
