using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Collections.Generic;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.Touch;
using Infragistics.Win.AppStyling;

#pragma warning disable 1591
#pragma warning disable 0414

namespace Infragistics.Win
{
	internal class ValueListItemMetrics
	{
		#region Constants

		internal const int textMeasurementErrorCorrection = 2;
		internal const string genericHeightMeasurementString = "Wj";
        internal static readonly Size imagePadding = new Size( 0, 1 );

		#endregion Constants
	
		#region Private Variables

		private ValueList valueList;
        private Hashtable valueListItemSizeCache;

        private Control cachedValueListOwnerControl;
        private EmbeddableElementDisplayStyle lastCachedDisplayStyle;
        private FontData lastOwnerFontData;
        private bool lastTouchModeEnabled;

        private Tuple<bool, int> cachedItemHeightInfo;


		#endregion Private Variables
		
		#region Constructors

		public ValueListItemMetrics( ValueList valueList )
		{
			if ( valueList == null )
				throw new ArgumentNullException ("valueList");

			this.valueList					= valueList;

            this.HookPropertyChanged( true );

            IValueListOwner owner = this.valueList.Owner;
            if (owner != null && owner.Control != null)
            {
                this.HookFontChanged(owner.Control, true);
            }
		}

        private void HookPropertyChanged(bool hook)
        {
            SubObjectPropChangeEventHandler handler = new SubObjectPropChangeEventHandler(this.valueList_SubObjectPropChanged);
            // Removing before adding keeps at most one subscription, however many times this is
            // called with true.
            this.valueList.SubObjectPropChanged -= handler;
            if (hook)
                this.valueList.SubObjectPropChanged += handler;

        }

        void valueList_SubObjectPropChanged(PropChangeInfo propChange)
        {
            // Any property change might change item heights, so the cached uniform-height result
            // is dropped.
            this.cachedItemHeightInfo = null;
        }


        internal void Dispose()
        {
            this.HookPropertyChanged(false);

            this.HookFontChanged(this.cachedValueListOwnerControl, false);
            IValueListOwner owner = this.valueList.Owner;
            if (owner != null)
                this.HookFontChanged(owner.Control, false);
        }

        private void HookFontChanged(Control control, bool hook)
        {
            if (control == null)
                return;

            if (hook)
                control.FontChanged += new EventHandler(this.OnValueListOwnerControlFontChanged);
            else
                control.FontChanged -= new EventHandler(this.OnValueListOwnerControlFontChanged);
        }

        #endregion Constructors

        #region Internal Methods

        /// <summary>
        /// Called when an item is added, remove or the contents of the items changes (e.g. recreated).
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="e">A <see cref="ValueListChangedEventArgs" /> instance containing details about the event.</param>
        internal void OnValueListItemsCollectionContentsChanged(object sender, ValueListChangedEventArgs e)
        {
            ValueListChangeType changeType = e.ChangeType;

            if (changeType == ValueListChangeType.ItemAdded || changeType == ValueListChangeType.ItemRemoved)
            {
                // When an item is added or removed just remove the item from the cache and the cached dropdown
                // positioning will take care of the rest. This way it will be much faster (in most cases).
                this.DirtyCachedValueListItemSize(e.ValueListItem);
            }
            else
            {
                // When the ValueListItem Collection changes,
                // then re-initialize the cache.
                // Then if the dropdown is down, close it.
                this.InitializeValueListItemsSizeCache(true);
                // After the collection is rebuilt, an open list shows stale entries, so it is
                // closed.
                if (  this.valueList.HasDropDownControlBeenCreated == true &&
                    ( this.valueList.DropDown.IsDroppedDown != false))
                {
                    this.valueList.DropDown.DoCloseUp();
                }  
            }
            

            // Runs for every change type so an open drop down re-lays out its items.
            if (this.valueList.HasDropDownControlBeenCreated && valueList.DropDown.IsDroppedDown)
            {
                this.valueList.DropDown.UIElement.DirtyChildElements();
            }
        }

        /// <summary>
        /// Invoked when the font of the value list owner changes.
        /// </summary>
        /// <param name="sender">Object that caused the event</param>
        /// <param name="e">Arguments associated with the event.</param>
        private void OnValueListOwnerControlFontChanged(object sender, EventArgs e)
        {
            // The cached height info must be cleared together with the sizes it was derived from.
            this.ResetCachedItemHeightInfo();
            this.InitializeValueListItemsSizeCache(false);
        }

        /// <summary>
        /// Called when a property that might affect the size changes.
        /// </summary>
        /// <param name="propChangeInfo">The propchange being propagated.</param>
        internal void OnValueListPropertyChanged( PropChangeInfo propChangeInfo )
        {
            ValueListItem valueListItem = propChangeInfo.FindSource( typeof( ValueListItem ) ) as ValueListItem;
            ValueList vl = propChangeInfo.FindSource( typeof( ValueList ) ) as ValueList;

            if ( valueListItem != null )
            {
                bool dataValueChanged = ( propChangeInfo.FindPropId( ValueListPropIds.DataValue )	!= null );
                bool displayTextChanged = ( propChangeInfo.FindPropId( ValueListPropIds.DisplayText )	!= null );
                bool fontDataChanged = ( propChangeInfo.FindPropId( AppearancePropIds.FontData	)  != null );

                if ( fontDataChanged || displayTextChanged || dataValueChanged )
                {
                    // Redimension borders.
                    this.DirtyCachedValueListItemSize( valueListItem );
                }
            }
            else if ( vl != null )
            {
                bool fontDataChanged	= ( propChangeInfo.FindPropId( AppearancePropIds.FontData )  != null );
                bool displayListChanged = ( propChangeInfo.FindPropId( ValueListPropIds.DisplayStyle	)  != null );

                if ( fontDataChanged || displayListChanged )
                {
                    this.InitializeValueListItemsSizeCache( false );
                }
            }
        }

        /// <summary>
        /// Initializes the value list items size cache.
        /// </summary>
        /// <param name="rebuild">If <b>false</b> will only mark the items to be recalculated. If <b>true</b> will rebuild the values list items.</param>
        internal void InitializeValueListItemsSizeCache( bool rebuild )
        {
            // rebuild = true: clear and rebuild
            // rebuild = false: clear image and text measurements

            ValueListItemsCollection valueListItems = this.valueList.ValueListItems;
            // Reads the field directly when it exists, because the property getter can call back
            // into this method.
            Hashtable itemSizeCache = (this.valueListItemSizeCache != null) ? this.valueListItemSizeCache : this.ValueListItemsSizeCache;
            
            if ( rebuild ) 
            {
                itemSizeCache.Clear();
            }

            for ( int i = 0, listCount = valueListItems.Count; i < listCount; i++ )
            {
                ValueListItem item = valueListItems[i];

                // 7.3 Performance
                itemSizeCache[ item ] = Size.Empty;
            }

            // Item sizes feed the scroll extent, so the scroll metrics are flagged for
            // recomputation.
            if ( this.valueList.HasDropDownControlBeenCreated )
            {
                this.valueList.DropDown.ScrollManager.IsDirty = true;
            }
        }

        /// <summary>
        /// Initializes metrics associated with a single item in the value list.
        /// </summary>
        /// <param name="item">Item to be measured</param>
        private void DirtyCachedValueListItemSize( ValueListItem item )
        {
            if ( item != null )
            {
                ValueListItemsCollection valueListItems = this.valueList.ValueListItems;
                Hashtable itemSizeCache = this.ValueListItemsSizeCache;
                ValueListItemsCollection itemCollection = item.ValueListItemsCollection;
                // An item whose collection is not this list's (for example, one that was removed)
                // must leave the cache, or the drop down keeps empty space where it was.
                bool wasOrIsInCollection = itemCollection != null && itemCollection == valueListItems;

                // 7.3 Performance
                bool isInSizeCache = itemSizeCache.Contains( item );

                // Items that were added but not in our collection were
                // still being added to the Hashtable. This then caused the
                // Dropdown to have spaces whre that item used to be located.
                if ( !wasOrIsInCollection && isInSizeCache )
                {
                    itemSizeCache.Remove( item );
                }
                else if ( wasOrIsInCollection && !isInSizeCache )
                {
                    itemSizeCache.Add( item, Size.Empty );
                }
                else if ( wasOrIsInCollection && isInSizeCache )
                {
                    itemSizeCache[item] = Size.Empty;
                }
            }

            if ( this.valueList.HasDropDownControlBeenCreated )
            {
                this.valueList.DropDown.ScrollManager.IsDirty = true;
            }
        }
        #endregion Internal Methods
        #region Public Methods

        public Size GetItemSize( ValueListItem valueListItem )
        {
            return this.GetItemSize(valueListItem, 0);
        }

        /// <summary>
        /// Returns the size of the valueListItem as it appears in the dropdown.
        /// </summary>
        /// <returns></returns>
        internal Size GetItemSize( ValueListItem valueListItem, int startIndex )
        {
			IValueListOwner valueListOwner = this.valueList.Owner;
			Control ownerControl = valueListOwner != null ? valueListOwner.Control : null;

			if ( ownerControl == null )
				return Size.Empty;

            bool isTouchModeEnabled = false;

            IUltraControlElement ultraControl = ownerControl as IUltraControlElement;
            // Check for non-null ultraControl since it could be null if the
            // owner is a designer preview control.
            if (ultraControl != null)
                isTouchModeEnabled = ultraControl.MainUIElement.AreTouchMetricsEnabled;

            // 7.3 Performance
            if ( this.valueListItemSizeCache != null )
            {
                // The cache needs to be refreshed if the the font or the display style have changed.
                bool needsRefresh = false;

                //Check if the font has changed.
                Font controlFont = ownerControl.Font;
                AppearancePropFlags propFlags = AppearancePropFlags.FontData;
                AppearanceData appData = ValueList.GetResolvedAppearance( null, this.valueList, propFlags );

                FontData valueListFontData = appData.HasFontData ? appData.FontData : null;

                // On the first call the font is only recorded; the cache was just built empty, so
                // there is nothing stale to refresh.
                if ( this.lastOwnerFontData == null )
                {
                    this.lastOwnerFontData = ( valueListFontData != null ) ? valueListFontData : FontData.FromFont( controlFont );
                }
                else
                {
                    if ( valueListFontData != null )
                    {
                        // Merges the control font into the resolved value list font so that only
                        // fully specified fonts are compared.
                        valueListFontData.MergeFont( controlFont, false );
                        needsRefresh = !this.lastOwnerFontData.IsSameFont(valueListFontData);
                    }
                    else
                    {
                        needsRefresh = !this.lastOwnerFontData.IsSameAs(controlFont);
                    }

                    if ( valueListFontData != null )
                    {
                        this.lastOwnerFontData = valueListFontData;
                    }
                    else
                    {
                        // Keeps the stored font in line with the control font for the comparison
                        // on the next call.
                        this.lastOwnerFontData.MergeFont( controlFont, true );
                    }
                }

                // A switch into or out of touch mode changes the minimum item size, so every
                // cached size becomes stale.
                needsRefresh = needsRefresh || (isTouchModeEnabled != this.lastTouchModeEnabled);
                this.lastTouchModeEnabled = isTouchModeEnabled;

                if ( needsRefresh )
                {
                    // Finally refresh the cache.
                    this.InitializeValueListItemsSizeCache( false );
                }
            }

            Hashtable itemSizeCache = this.ValueListItemsSizeCache;

            if ( valueListItem == null || itemSizeCache.Contains( valueListItem ) )
            {
                // A null item is measured as a generic empty row (no display text, default border
                // style) and its size is never cached.
                Size size = valueListItem != null ? ( Size )itemSizeCache[ valueListItem ] : Size.Empty; 

                // Size.Empty in the cache marks an entry that must be remeasured; each
                // invalidation path writes Size.Empty rather than removing the item.
                if ( size.IsEmpty)
                {
                    Graphics graphics = ownerControl.CreateGraphics();
                    Size textSize = Size.Empty;
                    
                    AppearancePropFlags propFlags = AppearancePropFlags.FontName | 
																AppearancePropFlags.Image	  |
                                                                ( AppearancePropFlags.FontBold | 
                                                                AppearancePropFlags.FontItalic | 
                                                                AppearancePropFlags.FontUnderline | 
                                                                AppearancePropFlags.FontStrikeout |
                                                                AppearancePropFlags.FontSize ); 

                    AppearanceData appData = ValueList.GetResolvedAppearance( valueListItem, this.valueList, propFlags );
                    Font font = null;

                    if ( this.valueList.DisplayStyle != ValueListDisplayStyle.Picture )
                    {
                        Font vlFont = null;
                        if ( valueListOwner != null )
                            vlFont = (ownerControl != null) ? ownerControl.Font : Control.DefaultFont;

                        if ( appData.HasFontData	)   
                        {
                            font = appData.CreateFont( vlFont );

                            if ( font != null )
                                vlFont = font;
                        }

                        string text = valueListItem != null ? valueListItem.DisplayString : string.Empty;

                        // Empty text would measure to zero height, so a sample string stands in to
                        // give a normal line height.
                        if ( text.Length == 0 )
                            // calculate the larger character possible in the font and use it when measuring the text
                            text = genericHeightMeasurementString;

						// Add some error correction when measuring the text since
						// it doesnt appear precise enough.
						//
                        try
                        {
                            // Measure the text with the same flags that are used
                            // when the text is drawn.
                            //
                            textSize = Size.Ceiling( DrawUtility.MeasureString( graphics, text, vlFont, DrawUtility.GetGdiDrawStringFlags( this.valueList.Owner ) ) );
                            // The measured width alone gets 2px extra, so measured text is not
                            // clipped when drawn.
                            textSize.Width += textMeasurementErrorCorrection;
                        }
						catch {}


                    }

                    // if displaying a picture, increase the initial opaque area size
                    if ( this.valueList.DisplayPicture )
                    {
                        Image image = appData.GetImage( this.valueList.Owner.ImageList );

                        Size imageSize = Size.Empty;
                        if ( image != null )
                        {
                            // The image is scaled against the text height measured above, so in
                            // Picture style (no text measured) the height passed is 0 and the
                            // image is not scaled.
                            imageSize = this.GetImageSize( textSize.Height, image.Size );
                        }

                        // 1px padding above and below is added even when there is no image, so
                        // picture-style rows are at least 2px tall.
                        imageSize.Height += imagePadding.Height * 2;

                        textSize.Width += imageSize.Width;
                        textSize.Height = Math.Max( textSize.Height, imageSize.Height );
                    }

                    // In Touch Mode the values list item's height should be large enough to have a centered finger tip with
                    // the specified minimuim distance (2.5mm).
                    // 
                    if ( isTouchModeEnabled )
                    {
                        Size touchElementSize = TouchUtilities.GetTouchElementSize( TouchElementSizes.InfrequentUse );
                        textSize.Width = Math.Max( textSize.Width, touchElementSize.Width );
                        textSize.Height = Math.Max( textSize.Height, touchElementSize.Height );
                    }

                    UIElementBorderStyle borderStyle = valueListItem != null ? valueListItem.BorderStyle : ValueListItem.GetBorderStyle( valueListOwner );
                    Border3DSide borderSides = ValueListItem.BorderSides; 
                    UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths( borderStyle, borderSides );

                    // 7.3 Performance
                    // textSize is a local variable and can be modified in place, because nobody else is using it.
                    textSize.Width += borderWidths.Left + borderWidths.Right;
                    textSize.Height += borderWidths.Top + borderWidths.Bottom;

                    // adjust height for checkbox
                    //
                    this.AdjustSizeForCheckBox( ref textSize );

                    // See if the item height was explicitly set. Note, only set it if the item height
                    // is greater than 0 since 0 will cause controls that cache intermediate values
                    // to fail (e.g. listbox and combobox).
                    //
                    int itemHeight = this.valueList.ItemHeight;
                    // Only a positive ItemHeight overrides; it replaces the measured height,
                    // including the border and check box additions.
                    if ( itemHeight > 0 )
                        textSize.Height = itemHeight;

                    // fire the measure event
                    if ( valueListItem != null )
                    {
                        // The search begins at startIndex, so callers iterating in order get the
                        // right index for items that appear more than once.
                        int index = this.valueList.ValueListItems.IndexOf( valueListItem, startIndex );

                        MeasureItemEventArgs measureArgs = new MeasureItemEventArgs( graphics, index, textSize.Height );
                        measureArgs.ItemWidth = textSize.Width;

                        MeasureValueListItemEventArgs eventArgs = new MeasureValueListItemEventArgs( measureArgs, valueListItem, appData );

                        this.valueList.FireMeasureValueListItem( eventArgs );

                        // The handler's values replace the default size entirely when default
                        // measuring is turned off.
                        if ( eventArgs.DoDefaultMeasuring == false )
                            textSize = new Size( eventArgs.MeasureItemEventArgs.ItemWidth, eventArgs.MeasureItemEventArgs.ItemHeight );
                    }

                    if ( font != null )
                    {
                        font.Dispose();
                    }
                    if ( graphics != null )
                    {
                        graphics.Dispose();
                    }

                    // store off the size
                    size = textSize;
                    if ( valueListItem != null )
                        itemSizeCache[ valueListItem ] = size;
                }

                return size;
            }

            return Size.Empty;
        }

        public Size GetImageSize( int itemHeight, Size imageSize )
        {
            // If ScaleItemImage is ScaleImage.Never, then we won't scale it at all.
            Size scaledSize = imageSize;
            if ( this.valueList.ScaleItemImage == ScaleImage.Never )
                return scaledSize;

            // scale the width, if necessary
            //
            if (itemHeight > imagePadding.Height * 2)
            {
                // Images shorter than the usable height are scaled up only when ScaleItemImage is
                // Always.
                if ( scaledSize.Height > itemHeight - imagePadding.Height * 2 || this.valueList.ScaleItemImage == ScaleImage.Always )
                {
                    // this computation gives us a foating point number between 0 and 1. Multiply this
                    // float by the actual width to get the new width.
                    // 
                    scaledSize.Width = ( int )( scaledSize.Width * ( ( double )( itemHeight - imagePadding.Height * 2 ) / scaledSize.Height ) );

                    // this gives us a max height of itemHeight
                    // (the picture won't extend beyond the edge of the drop down by 1px on top and bottom)
                    scaledSize.Height = itemHeight - imagePadding.Height * 2;
                }
            }

            return scaledSize;
        }

        internal void GetItemHeightInfo( out bool fixedHeight, out int itemHeight )
        {
            // Added cachedItemHeightInfo.
            // 
            if ( null != this.cachedItemHeightInfo )
            {
                fixedHeight = this.cachedItemHeightInfo.Item1;
                itemHeight = this.cachedItemHeightInfo.Item2;
                return;
            }

            fixedHeight = false;
            itemHeight = 0;

            ValueListItemsCollection items = this.valueList.ValueListItems;
            int count = items.Count;

            // An empty list counts as fixed height, with a height of 0.
            if ( 0 == count )
            {
                fixedHeight = true;
            }
            else
            {
				int h = this.GetItemSize( items[ 0 ] ).Height;

				try
				{
					for ( int i = 1; i < count; i++ )
					{
						ValueListItem item = items[ i ];
						int itemHgt = this.GetItemSize( item, i ).Height;
						// Returning early still runs the finally block, so a mixed-height result
						// (false, 0) is cached too.
						if ( itemHgt != h )
							return;
					}

					fixedHeight = true;
					itemHeight = h;
				}
				finally
				{
					// Cache the height info only if the the owner is set i.e. valuelist may not be
					// correctly associated with a valueslist owner yet.
					// 
					if ( null != this.valueList.Owner )
					{
						this.cachedItemHeightInfo = new Tuple<bool, int>( fixedHeight, itemHeight );
					}
				}
            }
        }

        // Added overloads for ValueListDropDown. Replaced all this.DropDown references with control references.
        // 
        public static Size GetBorderSize( ValueListDropDown control )
        {
            Size size = Size.Empty;

            ValueListDropDownUIElement element = control != null ? control.UIElement : null;

            if (element != null)
            {
                UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths( element.BorderStyle );

                size.Width = borderWidths.Left + borderWidths.Right;
                size.Height = borderWidths.Top + borderWidths.Bottom;
            }

            return size;
        }

        public static int GetMruDividerHeight( ValueListDropDown control )
        {
            // Returns 0 when there is no control or no MRU items, so no divider space is reserved.
            if ( control == null || !control.HasMRUItems )
            {
                return 0;
            }

            // MRU divider is a fixed height
            return 5;
        }

        // Added overloads for ValueListDropDown. Replaced all this.DropDown references with control references.
        // 
        public static Size GetItemAreaSize( ValueListDropDown control )
        {
            Size size = Size.Empty;

            if (control != null)
            {
                size = control.Size;

                Size borderSize = GetBorderSize(control);
                int mruDividerLine = GetMruDividerHeight(control);

                int scrollBarWidth;
                ComponentRole role = control.ComponentRole;
                ValueListDropDownScrollManager scrollManager = control.ScrollManager;
                
                
                // Without a component role or scroll manager the system scroll bar width is used
                // instead of the styled one.
                if (scrollManager != null && role != null)
                {
                    ScrollBarLook scrollBarLook = scrollManager.HasVScrollBarInfo ?
                        scrollManager.VScrollBarInfo.GetScrollBarLookIfAllocated()
                        : null;

                    scrollBarWidth = ScrollBarLook.GetVerticalScrollBarWidthResolved( scrollBarLook, control.ComponentRole );
                }
                else
                    scrollBarWidth = SystemInformation.VerticalScrollBarWidth;
                
                // Whether a vertical scroll bar is subtracted depends on the full control height,
                // before borders and the MRU divider are removed.
                int vertScrollBarWidth = control.ScrollManager.NeedsVerticalScrollbar( size.Height ) ? scrollBarWidth : 0; 

                size.Width -= vertScrollBarWidth + borderSize.Width;
                size.Height -= borderSize.Height + mruDividerLine;
            }

            return size;
        }

        #endregion Public Methods

        #region Internal Methods
        // Since now this method is used more frequently (I believe in the drop down element
        // to overlay the check box element), and will also be used more in measuring the
        // item, instead of calculating this in the 3 or 4 different places the check box size
        // is included, I've added this method.
        //
        internal void AdjustSizeForCheckBox( ref Size size )
        {
            ValueListDropDown.CheckBoxInfo checkBoxInfo = this.valueList.CheckBoxInfo;
            if ( checkBoxInfo == null )
                return;

            if ( checkBoxInfo.Style == CheckStyle.None )
                return;

            VAlign vAlign = VAlign.Middle;
            HAlign hAlign = HAlign.Left;
            AppearanceData.HVAlignFromContentAlignment( checkBoxInfo.Alignment, out hAlign, out vAlign );

            // We don't support centered horz alignment for value list items check boxes. That will
            // be the size of the item if other check box horz alignments are in effect, which makes
            // sense.
            // 
            hAlign = ( hAlign == HAlign.Center ? HAlign.Left : hAlign );

            Margins margins = checkBoxInfo.Padding;
            Size checkBoxSize_ = checkBoxInfo.Size;
            checkBoxSize_.Width += margins.Width;
            checkBoxSize_.Height += margins.Height;

            size.Width += checkBoxSize_.Width;
            // The item grows in width by the padded check box and in height only when the check
            // box is taller.
            size.Height = Math.Max( size.Height, checkBoxSize_.Height );
        }

        internal bool HasDisplayStyleChanged(EmbeddableElementDisplayStyle currentValue)
        {
            return this.lastCachedDisplayStyle != currentValue;
        }

        // Added cachedItemHeightInfo.
        // 
        internal void ResetCachedItemHeightInfo()
        {
            this.cachedItemHeightInfo = null;
        }
        #endregion Internal Methods

        #region Private Methods

        #region GetCheckBoxRect

        internal Rectangle GetCheckBoxRect( ref Rectangle containingRect )
        {
            ValueListDropDown.CheckBoxInfo checkBoxInfo = this.valueList.CheckBoxInfo;
            if ( checkBoxInfo == null )
                return Rectangle.Empty;

            if ( checkBoxInfo.Style == CheckStyle.None )
                return Rectangle.Empty;

            Rectangle checkBoxRect = Rectangle.Empty;
            Rectangle workingRect  = Rectangle.Empty;

            Margins margins = checkBoxInfo.Padding;
            Size checkBoxSize_ = checkBoxInfo.Size;
            checkBoxSize_.Width += margins.Width;
            checkBoxSize_.Height += margins.Height;

            // adjust the checkbox size and the working rect
            //
            workingRect = containingRect;

            VAlign vAlign = VAlign.Middle;
            HAlign hAlign = HAlign.Left;
            AppearanceData.HVAlignFromContentAlignment( checkBoxInfo.Alignment, out hAlign, out vAlign );

            // We don't support centered horz alignment for value list items check boxes. That will
            // be the size of the item if other check box horz alignments are in effect, which makes
            // sense.
            // 
            hAlign = ( hAlign == HAlign.Center ? HAlign.Left : hAlign );

            switch ( hAlign )
            {
                case HAlign.Left:
                case HAlign.Center:
                    workingRect.X = containingRect.X;

                    // Left and Center both put the check box at the left edge and give its width
                    // up from the content rect; Center was already folded into Left above.
                    containingRect.X += checkBoxSize_.Width;
                    containingRect.Width -= checkBoxSize_.Width;
                    break;
                case HAlign.Right:
                    workingRect.X = containingRect.Right - checkBoxSize_.Width;

                    containingRect.Width -= checkBoxSize_.Width;
                    break;        
            }
            
            switch ( vAlign )
            {
                case VAlign.Middle:
                    // Centres the padded box on the remaining height; odd differences round toward
                    // the top.
                    workingRect.Y += ( containingRect.Height / 2 ) - ( checkBoxSize_.Height / 2 );

                    break;
                case VAlign.Top:
                    workingRect.Y = containingRect.Y;                    
                    break;
                case VAlign.Bottom:
                    workingRect.Y = containingRect.Bottom - checkBoxSize_.Height;                    
                    break;
            }


            workingRect.Size = checkBoxSize_;
            checkBoxRect = workingRect;
            // The returned rect is the unpadded check box, offset by the leading padding inside
            // the padded cell.
            checkBoxRect.Size = checkBoxInfo.Size;

            checkBoxRect.X += margins.Left;
            checkBoxRect.Y += margins.Top;

            return checkBoxRect;
        }
        #endregion GetCheckBoxRect
        
        #region ValueListItemsSizeCache

        public Hashtable ValueListItemsSizeCache
        {
            get 
            {
                // since this method can be called before the ValueListDropDown exists
                // we can't just look for a control associated with
                // it. additionally, since it can be called before the valuelist has been set
                // we'll need to go back ot the resolved owner to get the parent control
                // and who it is parented to
                if (this.valueListItemSizeCache == null)
                {
                    // Create the cache with room for the items and add the items to it in the
                    // InitializeValueListItemsSizeCache method.
                    // 
                    this.valueListItemSizeCache = new Hashtable( this.valueList.ValueListItems.Count );

                    // The fields used by the change checks below are still unset at this point, so
                    // the first access also marks every entry dirty again.
                    this.InitializeValueListItemsSizeCache( true );
                }

                // When the control's font changes we need to dirty the cache. This is because the GetItemSize 
                // method doesn't meature the string if the item is in the cache. Also we need to terrify the
                // TextSizeCache because now we invalidate the strings in the DrawUtility when the font of the
                // control changes for some reason. That will need to result in the text being remeasured. 
                // And since this affects the preferred size and the height of the items, we need to clear the
                // valann items size cache to dirty the cached sizes.
                // 
                bool zapCache = false;

                
                IValueListOwner valueListOwner = this.valueList.Owner;
                Control ownerControl = null != valueListOwner ? valueListOwner.Control : null;
                bool ownerControlChanged = ownerControl != this.cachedValueListOwnerControl;                

                // The first owner control seen is recorded here; font events for it were hooked in
                // the constructor only if it already existed then.
                if ( null == this.cachedValueListOwnerControl && null != ownerControl )
                    this.cachedValueListOwnerControl = ownerControl;

                // Moving font change handling to a new owner control requires unhooking the old
                // one, so events from a control no longer used are not received.
                if ( null != this.cachedValueListOwnerControl && null != ownerControl && ownerControlChanged )
                {
                    this.HookFontChanged( this.cachedValueListOwnerControl, false );
                    this.cachedValueListOwnerControl = ownerControl;
                    this.HookFontChanged( this.cachedValueListOwnerControl, true );

                    zapCache = true;
                }

                // Without an owner the display style falls back to 0.
                EmbeddableElementDisplayStyle displayStyle = ( EmbeddableElementDisplayStyle )( null != valueListOwner ? valueListOwner.DisplayStyle : 0 );
                if ( this.lastCachedDisplayStyle != displayStyle )
                {
                    zapCache = true;
                    this.lastCachedDisplayStyle = displayStyle;
                }

                if ( zapCache )
                {
                    this.InitializeValueListItemsSizeCache( false );
                }
                
                return this.valueListItemSizeCache;
            }
        }
        #endregion ValueListItemsSizeCache
        #endregion Private Methods
    }

	
	/// <summary>
    /// Manages drop-down region scrolling within the value.
	/// </summary>
	internal class ValueListDropDownScrollManager
	{
		#region Constants

        internal const int dragScrollTimerInterval = 250;
        
        #endregion Constants

		#region Member Variables

        private ValueListDropDown control;
        private ScrollBarInfo vScrollBar;
        private ScrollBarViewStyle viewStyle = ScrollBarViewStyle.Standard;
        private int scrollPosition;
        
        private Timer dragScrollTimer;
        
        private int dragScrollLines;
        private int dragScrollInterval;
        
        private Nullable<Size> cachedScrollExtent;

        private bool isDirty = true;

		#endregion Member Variables

		#region Constructor

		/// <summary>
        /// Creates a ValueListScrollManager instance.
		/// </summary>
		/// <param name="control">The dropdown control.</param>
		internal ValueListDropDownScrollManager ( ValueListDropDown control)
        {
            this.control = control;
            
            // hook the ValueList.SubObjectPropChanged for cache invalidation
            ValueList valueList = (this.control != null ) ? this.control.ValueList : null;

            if (valueList != null)
                valueList.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.valueList_SubObjectPropChanged);
        }
		
		#endregion Constructor

		#region Internal Methods

		/// <summary>
		/// Returns the ScrollBarInfo for the vscrollbar.
		/// </summary>
		internal ScrollBarInfo VScrollBarInfo
		{
			get
			{
				if ( this.vScrollBar == null )
				{
					this.vScrollBar = new ScrollBarInfo( this.control, Orientation.Vertical, null );

                    // hook scroll events
                    this.vScrollBar.Scroll += new ScrollEventHandler(OnScroll);
                    this.vScrollBar.ValueChanged += new EventHandler(OnScrollValueChanged);

                    this.vScrollBar.SetFocusOnClick = false;
                    this.vScrollBar.ViewStyle = this.viewStyle;
				}

                // Metrics are recomputed lazily on the next access after IsDirty is set by the
                // item metrics.
                if (this.isDirty)
                    this.RecalculateMetrics();

				return this.vScrollBar;
			}
		}

        internal int ScrollPosition
        {
            get
            {
                this.VerifyScrollPosition();
                return this.scrollPosition;
            }
        }

        internal void SetScrollPosition(int newValue)
        {
            // The raw value is stored first and then clamped, so the scroll bar only ever receives
            // an in-range value.
            this.scrollPosition = newValue;
            this.VerifyScrollPosition();
            this.VScrollBarInfo.Value = this.scrollPosition;
        }

        internal void VerifyScrollPosition()
        {
            // if all of the items can be displayed there should be no scroll position
            // and when the size changes we should reset it
            // 
            if ( null != this.control && this.ScrollExtent.Height <= this.control.GetDropDownHeight( 0, false, true ) )
            {
                this.scrollPosition = 0;
                return;
            }

            // otherwise check ot see if the position is some valid value
            int originalValue = this.scrollPosition;

            // Clamped to [Minimum, MaximumDragValue]; MaximumDragValue is used rather than Maximum
            // so the last page stays full.
            this.scrollPosition = Math.Min( originalValue, this.VScrollBarInfo.MaximumDragValue );
            this.scrollPosition = Math.Max( this.scrollPosition, this.VScrollBarInfo.Minimum);
        }

        /// <summary>
        /// Invoked when the user scrolls using the ScrollBarInfo that is associated with this scroll manager.
        /// </summary>
        /// <param name="sender">Object that caused the event.</param>
        /// <param name="e">Arguments associated with the event.</param>
        private void OnScroll(object sender, ScrollEventArgs e)
        {
            // ignore scroll events from scrollbars we didn't create
            if (sender != this.vScrollBar)
                return;
            
            // MaximumDragValue is the last first visible item until it is resolved.
            // with newvalue using maximumvalue if resolved otherwise using 
            // the maximumdrag value we get a value larger then the maximum
            // first visible item when unresolved. also, if we dont cache the
            // maximum drag value first, the scroll occurs on the object and 
            // not the fake plus button causing the plus button to stay at
            // the original location.
            //
            int newValue = Math.Min(e.NewValue, this.VScrollBarInfo.MaximumDragValue);
            this.scrollPosition = newValue;
            this.control.UIElement.DirtyChildElements(true);
        }

        /// <summary>
        /// Invoked when the value property of the ScrollBarInfo associated with this manager changes.
        /// </summary>
        /// <param name="sender">Object that caused the event.</param>
        /// <param name="args">Arguments associated with the event.</param>
        private void OnScrollValueChanged(object sender, EventArgs args)
        {
            // validate the scroll position
            this.VerifyScrollValue();

            // ignore changes from scrollbars we didn't create
            if (sender == this.VScrollBarInfo)
                this.scrollPosition = this.VScrollBarInfo.Value;

            this.control.UIElement.DirtyChildElements();
            this.control.InternalNotifyAccessibleClients(System.Windows.Forms.AccessibleEvents.Reorder, -1);
        }
        private void VerifyScrollValue()
        {
            ScrollBarInfo scrollInfo = this.VScrollBarInfo;

            // Writing Value here raises ValueChanged again; the second pass finds it in range and
            // does not recurse further.
            if (scrollInfo.Value > scrollInfo.MaximumDragValue)
                scrollInfo.Value = scrollInfo.MaximumDragValue;
        }

        /// <summary>
        /// Gets or sets a value indicating whether a recalculation of scroll metrics is needed.
        /// </summary>
        internal bool IsDirty
        {
            get { return this.isDirty; }
            set
            {
                this.isDirty = value;

                if (this.isDirty)
                {
                    // Marking dirty also drops the cached extent, so the scroll range and extent
                    // are rebuilt together.
                    this.cachedScrollExtent = null;
                }
            }
        }

        /// <summary>
        /// Recalculates scrolling extent information.
        /// </summary>
        internal void RecalculateMetrics()
        {
            if (this.isDirty)
            {
                // Cleared before reading VScrollBarInfo, whose getter calls back into this method
                // while isDirty is set; clearing it first stops that re-entry.
                this.isDirty = false;

                int count = this.control.Items.Count;
                // Maximum is at least 1 even for zero or one item, so the scroll bar never gets a
                // zero-width range.
                int max = Math.Max(count - 1, 1);

                ScrollBarInfo vScrollInfo = this.VScrollBarInfo;

                vScrollInfo.SmallChange = 1;

                // This needs to be based on the item height.
                //
                ValueList valueList = this.control.ValueList;
                int maxDropDownItems = this.MaxDropDownItemsResolved;

                if (valueList.DrawMode == DrawMode.OwnerDrawVariable)
                {
                    // Use a utility method for determing if the item height is same, which is
                    // cached so that it can be used in various places.
                    //
                    bool fixedHeight = false;
                    int itemHeight = 0;

                    valueList.ItemMetrics.GetItemHeightInfo( out fixedHeight, out itemHeight );

                    // With variable-height items of differing heights, paging by more than one
                    // item could skip items, so a page is one item.
                    if ( !fixedHeight )
                        maxDropDownItems = 1;
                }

                vScrollInfo.LargeChange = maxDropDownItems;
                vScrollInfo.Minimum = 0;
                vScrollInfo.Maximum = max;
            }
        }

        public System.Drawing.Size ScrollExtent
        {
            get
            {

                bool isFilterInEffect = false; 
                ValueListDropDownItemsCollection items = this.control.GetItems(out isFilterInEffect);

                // A filtered item list differs from the full list, so its extent is never served
                // from cache; it is recomputed and not stored in the cache.
                if ( !isFilterInEffect && this.cachedScrollExtent != null )
                {
                    return (Size)this.cachedScrollExtent;
                }

                ValueList valueList = this.control.ValueList;

				// 7.3 Performance
				// Moved from the for loop.
				int count = items.Count;
				
				ValueListItem valueListItem;
				Size itemSize;
				ValueListItemMetrics vlItemMetrics = valueList.ItemMetrics;

                Size extent = Size.Empty;
                for ( int i = 0; i < count; i++ )
                {
					valueListItem = items[i];
					itemSize = vlItemMetrics.GetItemSize(valueListItem, i);

					// largest width
                    extent.Width = Math.Max(extent.Width, itemSize.Width);

					// add to height
					extent.Height += itemSize.Height;
                }

                // 5 pixels for the MRU divider
                if (control.HasMRUItems)
                {
                    // Same fixed 5px as GetMruDividerHeight; the two must stay in step or the
                    // scroll bar test disagrees with the item area.
                    extent.Height += 5;
                }

                if ( !isFilterInEffect )
                    this.cachedScrollExtent = extent;

                return extent;
            }
        }

        /// <summary>
        /// Returns true if there will be a vertical scrollbar for the current contents of the ValueList.
        /// </summary>
        /// <param name="viewableAreaHeight"></param>
        /// <returns></returns>
        public bool NeedsVerticalScrollbar(int viewableAreaHeight)
        {
            Size scrollExtent = this.ScrollExtent;

            return viewableAreaHeight < scrollExtent.Height;
        }


		#endregion Internal Methods

        #region Drag-scroll Support

        /// <summary>
        /// Returns (and creates if necessary) the Timer used to scroll the dropdown while dragging.
        /// If created, it is set to tick every 250ms.
        /// </summary>
        internal Timer DragScrollTimer
        {
            get
            {
                if (this.dragScrollTimer == null)
                {
                    this.dragScrollTimer = Utilities.CreateTimer();
                    // The timer is created stopped; OnDragScrollPositionChanged starts it.
                    this.dragScrollTimer.Enabled = false;
                    this.dragScrollTimer.Interval = dragScrollTimerInterval;
                    this.dragScrollTimer.Tick += new EventHandler(this.OnDragScrollTimerTick);
                }

                return this.dragScrollTimer;
            }
        }

        /// <summary>
        /// Kills the drag-scroll timer.
        /// </summary>
        /// <param name="destroy">Specifies whether to destroy the timer object.</param>
        internal void KillDragScrollTimer( bool destroy )
        {
            if (this.dragScrollTimer != null)
            {
                dragScrollTimer.Stop();

                if (destroy)
                {
                    this.dragScrollTimer.Tick -= new EventHandler(this.OnDragScrollTimerTick);
                    this.dragScrollTimer.Dispose();
                    this.dragScrollTimer = null;
                }
            }
        }

        /// <summary>
        /// Invoked when the timer fires
        /// </summary>
        private void OnDragScrollTimerTick(object sender, EventArgs e)
        {
            // in case it was destroyed between the tick and the event
            if (this.dragScrollTimer == null)
                return;

            if ( this.dragScrollLines != 0)
                this.DoDragScroll( this.dragScrollLines );

            // set the interval for the next tick
            this.dragScrollTimer.Interval = this.dragScrollInterval;
        }

        /// <summary>
        /// Starts the timer if scrolling is needed, stops it if not. 
        /// </summary>
        /// <param name="magnitude"></param>
        /// <param name="sign"></param>
        public void OnDragScrollPositionChanged( int magnitude, int sign )
        {
            if (magnitude == 0)
            {
                this.dragScrollLines = 0;
                this.DragScrollTimer.Stop();
                return;
            }

            // The sign is inverted so that a positive sign scrolls toward lower positions, one
            // line per tick.
            this.dragScrollLines = sign * -1;

            this.dragScrollInterval = GetDragScrollTimerInterval(magnitude);

            this.DragScrollTimer.Start();
        }

        /// <summary>
        /// Calculates the interval rate based on how far away from the dropdown the mouse is.
        /// </summary>
        /// <param name="distance"></param>
        /// <returns></returns>
        private static int GetDragScrollTimerInterval( int distance )
        {
            int interval = dragScrollTimerInterval;
            int minInterval = 5;

            // Integer division: 250 / 5 = 50, so the exponent base is ln(50).
            double anExponent = Math.Log(interval
                                / (minInterval));

            // working space height
            double workingSpace = 0.2 * Utilities.GetPrimaryScreen().WorkingArea.Height;

            // relative distance
            double relativeDistance = distance / workingSpace;

            // negative exponent to use 1/e to be inverse
            anExponent = Math.Abs(anExponent * relativeDistance);

            // Interval falls exponentially with distance: interval = 250 / e^(ln(50) * d / W),
            // where W is 20% of the screen working height. At d = 0 it is 250ms; at d = W it is
            // 250 / 50 = 5ms; beyond W it keeps shrinking.
            int timeInterval = ((int)((interval) / Math.Pow(Math.E, anExponent)));

            // Non-zero (positive)
            timeInterval = Math.Max(timeInterval, 1);

            return timeInterval;
        }

        /// <summary>
        /// Scrolls by the specified number of lines.
        /// </summary>
        public void DoDragScroll(int lines)
        {
            // scroll lines is based on the current scroll position
            int origScrollPosition = this.ScrollPosition;

            // adjust scrollposition by mouse scroll amount
            origScrollPosition = origScrollPosition + lines;

            // set our new scroll position
            SetScrollPosition(origScrollPosition);
        }

        #endregion Drag-scroll Support

        /// <summary>
        /// Disposes of the object.
        /// </summary>
        public void Dispose()
        {
            this.KillDragScrollTimer(true);

            if (this.vScrollBar != null)
            {
                // unhook scroll events
                this.vScrollBar.Scroll -= new ScrollEventHandler(this.OnScroll);
                this.vScrollBar.ValueChanged -= new EventHandler(this.OnScrollValueChanged);

                // The scroll bar field is not nulled after disposal, so the manager must not be
                // used after Dispose.
                this.vScrollBar.Dispose();
            }

            ValueList valueList = (this.control != null) ? this.control.ValueList : null;

            if (valueList != null)
                valueList.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.valueList_SubObjectPropChanged);
        }

        #region ScrollBarLook & ViewStyle

        /// <summary>
        /// Returns or sets the ScrollBarLook to be used by this scroll manager.
        /// </summary>
        public ScrollBarLook ScrollBarLook
        {
            get { return this.VScrollBarInfo.ScrollBarLook; }
            set { this.VScrollBarInfo.ScrollBarLook = value; }
        }

        /// <summary>
        /// Returns or sets the ViewStyle to be used by this scroll manager.
        /// </summary>
        public ScrollBarViewStyle ViewStyle
        {
            get { return this.VScrollBarInfo.ViewStyle; }
            set { this.VScrollBarInfo.ViewStyle = value; }
        }

        #endregion ScrollBarLook & ViewStyle

        public int MaxDropDownItemsResolved
        {
            get
            {
                // A drop down without a resize handle keeps its full item count while it
                // isn't sized yet or while all of its items fit.
                // 
                bool dondtShrink = DropDownResizeHandleStyle.None != this.control.ValueList.DropDownResizeHandleStyleResolved;

                // Without a resize handle, a drop down that has no height yet or is hidden cannot
                // be measured, so the configured count is returned unchanged.
                if ( !dondtShrink && ( this.control.Height == 0 || !this.control.Visible ) )
                    return this.control.MaxDropDownItems;

                // This should be based on the size of the dropdown area not TheDropDown.
                // since we cannot rely on the drop down being created or that it is sized
                // correctly, we'll calculate the size
                //

                // get the size of the dropdown area
                Size dropDownAreaSize = ValueListItemMetrics.GetItemAreaSize( this.control );

                // get the height
                int maxHeight = Infragistics.Win.Utilities.GetZoomedValue( dropDownAreaSize.Height, (UltraControlBase)this.control, true );
  
                int maxDropDownItems = this.control.MaxDropDownItems;

                // get the size of an item
                int itemHeight = this.control.GetItemHeight();

                // get the total height
                int totalHeight = itemHeight * maxDropDownItems;

                // Check if the drop down doesn't need shrinking then return the maxDropDownItems.
                // 
                if ( !dondtShrink && totalHeight <= maxHeight )
                    return maxDropDownItems;

                // calc the new number of items that will fit given they are
                // the same size
                //
                int difference = totalHeight - maxHeight;

                // Rounds up so the reduced count always fits; e.g. a 50px overflow with 20px items
                // gives ceil(2.5) = 3 items dropped, not 2.
                int diffItems = (int)Math.Ceiling( (double)difference / (double)itemHeight );

                // At least one item is always reported, even when the item area is shorter than a
                // single item.
                maxDropDownItems = Math.Max( maxDropDownItems - diffItems, 1 );

                return maxDropDownItems;
            }
        } // MaxDropDownItems

        #region HasVScrollBarInfo

        internal bool HasVScrollBarInfo
        {
            get { return this.vScrollBar != null; }
        }

        #endregion HasVScrollBarInfo

        private void valueList_SubObjectPropChanged( PropChangeInfo propChange )
        {
            // Any value list property change may change item sizes, so the summed extent is
            // dropped.
            this.cachedScrollExtent = null;
        }
	}
}
