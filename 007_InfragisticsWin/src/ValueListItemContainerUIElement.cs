using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Infragistics.Win
{
    /// <summary>
    /// The UIElement for the UltraCombo's and UltraDropDown's item container.
    /// </summary>
    /// <remarks>
    /// <p class="body">This would be the parent of the UltraCombo's and UltraDropDown's item elements.</p>
    /// </remarks>
    public class ValueListItemContainerUIElement : UIElement
    {
        // Cache the drop down in local variable so we can avoid casting
        // over and over again.
        private ValueListDropDown valueListDropDown = null;

        #region Constructor

        /// <summary>
        /// Constructor. Creates a new instance of 
        /// <see cref="ValueListItemContainerUIElement"/> class.
        /// </summary>
        /// <param name="parent">
        /// The parent <see cref="ValueListDropDownUIElement"/>
        /// </param>
        public ValueListItemContainerUIElement( ValueListDropDownUIElement parent ) : base( parent )
        {
        }

        #endregion Constructor

        #region ValueList

        /// <summary>
        /// The <see cref="Infragistics.Win.ValueList"/> the item gets its properties from.
        /// </summary>
        public ValueList ValueList
        {
            get
            {
                return this.ValueListDropDown.ValueList;
            }
        }
        
	    #endregion // ValueList

        #region ValueListDropDown

        // Cache the drop down in local variable so we can avoid casting
        // over and over again.
        //
        internal ValueListDropDown ValueListDropDown
        {
            get
            {
                if ( null == this.valueListDropDown )
                    this.valueListDropDown = this.Control as ValueListDropDown;

                return this.valueListDropDown;
            }
        }

        #endregion // ValueListDropDown

        #region DrawValueListBackColor

        /// <summary>
        /// Overridden. Draws the back color for the ValueListItemContainerUIElement.
        /// </summary>
        protected override void DrawBackColor( ref UIElementDrawParams drawParams )
        {
            // The owner is used without a null check, so a drop-down must have a ValueListOwner
            // when it draws.
            IValueListOwner owner = this.ValueListDropDown.ValueListOwner;

            switch ( owner.DisplayStyle )
            {
                case EmbeddableElementDisplayStyle.Office2007:
                case EmbeddableElementDisplayStyle.ScenicRibbon:
                case EmbeddableElementDisplayStyle.Office2010:
                case EmbeddableElementDisplayStyle.Office2013:
                    // In these display styles no background is painted here, and whatever the
                    // parent drew shows through.
                    return;
            }
            
            base.DrawBackColor( ref drawParams );                                                       
        }

        #endregion // DrawValueListBackColor

        #region InitAppearance

        /// <summary>
        /// Overridden. Initializes appearance with the drop-down's background color.
        /// </summary>
        /// <param name="appearance"></param>
        /// <param name="requestedProps"></param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            ValueListDropDown dd = this.ValueListDropDown;
            ValueListDropDownAppearanceManager appearanceManager = dd.AppearanceManager;

            appearanceManager.ResolveValueListAppearance( ref appearance, requestedProps );

            // clear the requested props so that base class won't try to anymore
            requestedProps = AppearancePropFlags.None;
        }

        #endregion // InitAppearance

        #region PositionChildElements

        /// <summary>
        /// Overridden. Positions the child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            // Old children are kept so their elements can be reused. The collection is cleared by
            // nulling the field, and ChildElements then builds a new one.
            UIElementsCollection oldChildElements = this.ChildElements;

            childElementsCollection = null;

            ValueListDropDown dd = this.ValueListDropDown;
            ValueList valueList  = dd.ValueList;
            ValueListItemMetrics metrics = valueList.ItemMetrics;

            Rectangle rect = this.RectInsideBorders;
            int scrollPosition = dd.ScrollManager.ScrollPosition;
            
            ValueListDropDownItemsCollection itemsCollection = dd.Items;
            List<ValueListItem> mruItems = dd.MRUItems;
            int itemsCount = itemsCollection.Count;
            int mruItemsCount = mruItems.Count;

            Rectangle itemsRect = rect;

            // Layout starts at the scroll position. Items above it get no element.
            for ( int i = scrollPosition; i < itemsCount; i++ )
            {
                ValueListItem item = itemsCollection[i];

                // get the item height
                //
                Size itemSize = metrics.GetItemSize( item, i );
                
                // if the total height required by the items at this
                // point is greater than the available height break
                //
                // With very high display style, if the height of the value list item is
                // greater than the client height of the picture element, we were getting
                // cut off items to be visible. So added a line below to constrain the item
                // height.
                //
                itemSize.Height = Math.Min( itemSize.Height, rect.Height );

                // Only whole items are placed. The first item that would cross the bottom ends
                // layout.
                if ( itemsRect.Top + itemSize.Height > rect.Bottom )
                    break;

                // Determine whether this item should be an MRU item (based on whether its index
                // is less than the number of MRU items).
                //
                bool isMruItem = i < mruItemsCount;

                // We need to make a note of the last MRU item so we can draw the separator
                // (the horizontal line) after it.
                //
                bool isLastMruItem = i == mruItemsCount - 1;

                // create the item
                //
                ValueListItemUIElement valueListItemUIElement = 
                    UIElement.ExtractExistingElement( oldChildElements, typeof( ValueListItemUIElement ), true ) as ValueListItemUIElement;

                if ( null != valueListItemUIElement )
                {
                    valueListItemUIElement.Initialize( item, isMruItem, i );
                }
                else
                {
                    valueListItemUIElement = new ValueListItemUIElement(this, item, isMruItem, i );
                }

                itemsRect.Height = itemSize.Height;
                valueListItemUIElement.Rect = itemsRect;
                this.ChildElements.Add(valueListItemUIElement);

                itemsRect.Y += itemsRect.Height;


                // When we have MRU items, if the current item is the last MRU item then draw the separator
                // (the horizontal line) after it.
                //
                if ( isLastMruItem )
                {
                    ValueListDropDownMRUSeparatorUIElement sep = UIElement.ExtractExistingElement( 
                        oldChildElements, typeof( ValueListDropDownMRUSeparatorUIElement ), true ) as ValueListDropDownMRUSeparatorUIElement;

                    if ( null == sep )
                        sep = new ValueListDropDownMRUSeparatorUIElement( this );

                    Rectangle sepRect = itemsRect;
                    sepRect.Height = ValueListDropDownMRUSeparatorUIElement.defaultHeight;
                    sep.Rect = sepRect;
                    this.ChildElements.Add( sep );

                    // The separator's height is added to the running position, so following items
                    // start below it. It is not checked against the bottom, and it may extend past
                    // the container.
                    itemsRect.Y += sepRect.Height;
                }

                // if the next item is past the rect bottom then break
                //
                if ( itemsRect.Top > rect.Bottom )
                    break;
            }
        }

        #endregion // PositionChildElements
    }
}
