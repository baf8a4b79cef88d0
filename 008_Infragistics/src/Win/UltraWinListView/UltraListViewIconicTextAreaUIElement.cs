using System.Drawing;

namespace Infragistics.Win.UltraWinListView
{
    /// <summary>
    /// Represents the UI Element for the iconic text area of a <see cref="UltraListViewItemUIElement"/>.
    /// </summary>
    /// <seealso cref="UltraListView.UIElement"/>
    public class UltraListViewIconicTextAreaUIElement : UltraListViewItemTextAreaUIElementBase
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="UltraListViewIconicTextAreaUIElement"/> class.
        /// </summary>
        /// <param name="parent"></param>
        public UltraListViewIconicTextAreaUIElement(UltraListViewItemUIElement parent) 
            : base(parent)
        {
        } 
        #endregion //Constructor	

        #region InitAppearance
        /// <summary>
        /// Initializes the appearance used to draw the element.
        /// </summary>
        /// <param name="appearance">AppearanceData passed by reference to which property settings are applied based on their flag settings.</param>
        /// <param name="requestedProps">Bit flags representing properties which should be resolved. May be updated to indicate which properties were not resolved.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // exclude the image glpyh from the request since we don't
            // need it here
            requestedProps &= ~(AppearancePropFlags.CheckedImage |
                AppearancePropFlags.Image);

            base.InitAppearance(ref appearance, ref requestedProps);
        } 
        #endregion //InitAppearance

        #region PositionChildElements
        /// <summary>
        /// Populates the columns in each row with elements capable of displaying and editing cell values.
        /// </summary>
        protected override void PositionChildElements()
        {
            UltraListView listView = this.ListView;
            UltraListViewItem item = this.Item;
            Rectangle rectInsideBorders = this.RectInsideBorders;

            UltraListViewMainColumn mainColumn = listView.MainColumn;
            EmbeddableEditorBase editor = mainColumn.SettingsResolved.Editor;
            UltraListViewItemSettings viewSettingsResolved = listView.ItemSettings;
            ItemSettingsResolved itemSettingsResolved = viewSettingsResolved.SettingsResolved;
            Point centerPoint = new Point(rectInsideBorders.X + rectInsideBorders.Width / 2,
                rectInsideBorders.Y + rectInsideBorders.Height / 2);

            UIElementsCollection oldElements = this.ChildElements;
            // Layout is rebuilt from empty each time, reusing the old editor elements where they
            // exist.
            this.childElementsCollection = null;

            // The main caption may be editable. Detail lines are always created read-only.
            bool allowEdit = itemSettingsResolved.CanEditItem(item, true);
            EmbeddableUIElementBase textElem = (EmbeddableUIElementBase)UIElement.ExtractExistingElement(oldElements, editor.GetEmbeddableElementType(), true);
            textElem = editor.GetEmbeddableElement(this, viewSettingsResolved.EditorOwner, item,
                allowEdit, allowEdit, false, textElem);

            bool isInEditMode = item.IsInEditMode;
            // While editing, the editor fills the whole area. Otherwise it uses the stored iconic
            // caption size.
            Size textSize = isInEditMode ? 
                rectInsideBorders.Size : 
                item.TextSizeIconic;

            Rectangle r1 = new Rectangle(rectInsideBorders.Location, textSize);

            textElem.Rect = r1;

            this.ChildElements.Add(textElem);

            // Detail lines are stacked directly under the caption, and each one uses up its own
            // height from the remaining space.
            Rectangle subItemsRect = rectInsideBorders;
            subItemsRect.Y += textSize.Height;
            subItemsRect.Height -= textSize.Height;

            if (listView.View == UltraListViewStyle.Tiles &&
                !isInEditMode)
            {
                VisibleColumnsCollection columns = listView.VisibleColumns;
                int headerCount = columns.Count;

                for (int i = 0; i < headerCount; i++)
                {
                     UltraListViewSubItemColumn subItemColumn = columns[i] as UltraListViewSubItemColumn;

                     if ( subItemColumn == null )
                         continue;

                    Size subItemTextSize = listView.ItemMetrics.GetSubItemIconicTextSize(item, subItemColumn);

                    // Empty measured sizes are skipped so that lines with no value take up no
                    // room, in line with IconicTextAreaSize.
                    if ( subItemTextSize.IsEmpty )
                        continue;

                    EmbeddableEditorBase subItemEditor = subItemColumn.SettingsResolved.Editor;
                    textElem = (EmbeddableUIElementBase)UIElement.ExtractExistingElement(oldElements, subItemEditor.GetEmbeddableElementType(), true);
                    textElem = subItemEditor.GetEmbeddableElement(this, subItemColumn.EditorOwner, item,
                                                 false, false, false, textElem);
                    textElem.Rect = new System.Drawing.Rectangle(subItemsRect.Location, subItemTextSize);

                    this.ChildElements.Add(textElem);

                    subItemsRect.Y += subItemTextSize.Height;
                    subItemsRect.Height -= subItemTextSize.Height;
                }
            }
        } 
        #endregion //PositionChildElements

        #region DrawBackColor
        /// <summary>
        /// Draws the background color of the element.
        /// </summary>
        /// <param name="drawParams">Draw parameters that contain information about where and how to draw</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            UltraListViewItem item = this.Item;
            ItemStates states = item.GetItemState(true);

            // don't pay attention to FullRowSelect in this case since
            // selection is constrained to the text area itself
            //
            if (states != ItemStates.None)
            {
                base.DrawBackColor(ref drawParams);
            }
        } 
        #endregion //DrawBackColor

        #region DrawsFocusRect

        /// <summary>
        /// Specifies whether the element draws its focus rect.
        /// </summary>
        protected override bool DrawsFocusRect
        {
            get
            {
                UltraListViewItem item = this.Item;
                // No focus rectangle is drawn while editing, so it does not overlap the editor.
                return item.IsActive && !item.IsInEditMode;
            }
        }
        #endregion DrawsFocusRect	

    }
}
