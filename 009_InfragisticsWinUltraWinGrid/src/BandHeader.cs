#pragma warning disable 1591

namespace Infragistics.Win.UltraWinGrid
{
    using System;
    using System.Drawing;
	using System.Windows.Forms;
    using System.ComponentModel;
    using Infragistics.Win;
    using Infragistics.Shared;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
	using Infragistics.Win.UltraWinGrid.Design;    
    using System.ComponentModel.Design.Serialization;
		
    #region BandHeader
    //
    /// <summary>
    /// Represents the band header for a band in the Grid
    /// Introduced in version 3.0
    /// </summary>
    [ Serializable() ]
    public sealed class BandHeader : HeaderBase, ISerializable 
    {
        #region Private vars

        private 
            UltraGridBand band;

        #endregion Private vars

        internal BandHeader( UltraGridBand band )
        {
            this.band = band;
        }


        /// <summary>
        /// called from de-serialization routine to de-serialize the column object
        /// </summary>
        private BandHeader( SerializationInfo info, StreamingContext context )
        {
            // default in case it wasn't loaded from the deserialize below
            this.visiblePos = -1;

            this.DeserializeHelper( info, context );
        }		


        internal void InitBand( UltraGridBand band )
        {
            this.band = band;
            // The appearance holder is set up only after the band is attached, since it may rely
            // on the band.
            this.InitAppearanceHolder();
        }

        // since the ISerialized implementation is private in this instance 
        // it must be overridden in this class.
        // overridden in the derived class bandheader, and cellheader
        //
        [SecurityPermissionAttribute( SecurityAction.Demand, SerializationFormatter = true ) ]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The explicit interface member forwards to the base GetObjectData so serialization
            // uses the base implementation.
            this.GetObjectData( info, context );
        }
		
        internal override string DefaultHeaderCaption 
        {
            get	
            {
                // Without a caption set, the band header shows the band's Key.
                return this.Band.Key;
            }
        }

        internal override int Extent
        {
            get
            {
                return this.Band.GetExtent( BandOrigin.RowSelector );
            }
        }
		
        internal int GetExtent( ColScrollRegion csr )
        {
            if ( csr != null && csr.ExclusiveColScrollRegion != null )
            {
                // In an exclusive column scroll region the header spans that region's band extent
                // minus the area before the rows; otherwise it spans the whole band from the row
                // selector.
                return csr.GetBandExtent( this.Band ) - this.Band.PreRowAreaExtent;
            }

            return this.Extent;
        }

        internal override void InternalSetWidth( int newWidth, bool autofit )
        {
            // only subtract off the selector width if the row selectors are displayed.
            if ( this.FirstItem )
            {
                newWidth -= this.RowSelectorExtent;
            }

            this.Column.SetWidth( newWidth, true, true, true, true, true);
        }
        
        /// <summary>
        /// The band to which the header object belongs
        /// </summary>
        [Browsable(false)]
        public override UltraGridBand Band
        {
            get
            {
                return this.band;
            }
        }

        internal override int GetActualWidth(bool ignoreDraggingWidth)
        {
            return this.Band.GetActualWidth( ignoreDraggingWidth );
        }

        /// <summary>
        /// The height of the header
        /// </summary>
        public override int Height
        {
            get
            {				
                // Height always computes the measured height, even when the band hides its header,
                // so layout can size the header ahead of showing it.
                return this.GetBandHeaderHeight(true);
            }
        }		

        internal int GetBandHeaderHeight()
        {
            return this.GetBandHeaderHeight(false);
        }

        /// <summary>
        /// The height of the header
        /// </summary>
        internal int GetBandHeaderHeight( bool ignoreHidden )
        {
            // GetBandHeaderHeight() without the flag reports 0 for a hidden header, so the header
            // takes no vertical space.
            if ( !ignoreHidden && !this.Band.HeaderVisible)
            {
                return 0;
            }

            int height = 0;
			
            int fontHeight = 0;


            //get app font data
            AppearanceData appData = new AppearanceData();
            AppearancePropFlags requestedProps = FontColorImageAppFlags;
                  
            // get the header app data
            this.ResolveAppearance( ref appData, requestedProps );	
			
            TextOrientationInfo textOrientation = this.Band.Header.TextOrientationResolved;
            // Rotated text has to be measured against a width; horizontal text needs only the font
            // height.
            if ( null != textOrientation && !object.Equals(textOrientation, TextOrientationInfo.Horizontal) )
            {
				int width;
				// Card view passes a very large width so rotated text is measured without
				// wrapping.
				if ( this.Band.CardView )
					width = 100000;
				else
					width = this.Band.GetExtent( BandOrigin.RowSelector );

                fontHeight = this.Band.Layout.CalculateFontSize(ref appData, this.Band.Header.Caption,  width, textOrientation).Height;
            }
            else // horizontal
            {
                fontHeight = (int)(this.Band.Layout.CalculateFontHeight( ref appData ));
            }

            Size imageSize = Size.Empty;

            if ( appData.Image != null )
            {
                Image image = appData.GetImage( this.Band.Layout.Grid.ImageList );
                if ( image != null )
                    imageSize = image.Size;
            }

            // get the max of the font height and icon height
            height = Math.Max( fontHeight, imageSize.Height );

            // add the header borders on to the height.
            height += ( 2 * this.Band.HeaderBorderThickness );

            height += 4;

            return height;
        }		

        ///
        /// <summary>
        /// Position of the band (read-only)
        /// </summary>
        [ EditorBrowsable(EditorBrowsableState.Never) ]
        [ Browsable( false ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public override int VisiblePosition 
        {
            get 
            {				
                return base.VisiblePosition;
            }

            set 
            {
                // A band header's position follows its band, so setting it is always refused;
                // ShouldSerializeVisiblePosition keeps it out of designer code as well.
                throw new NotSupportedException(SR.GetString("LE_NotSupportedException_21"));
            }			
        }

        /// 		
        /// <summary>
        /// Returns whether to serialize the column position
        /// </summary>
        protected override bool ShouldSerializeVisiblePosition()
        {
            return false;
        }

        internal override SelectChange SelectChangeType 
        { 
            get 
            {
                return SelectChange.Band;
            }
        }

        internal override bool Hidden
        {
            get
            {
                return !this.Band.HeaderVisible;
            }
        }
		
        internal override bool PivotOnRowScrollRegion
        {
            get
            {
                return false;
            }
        }
		
        internal override bool PivotOnColScrollRegion
        {
            get
            {
                return false;
            }
        }	
		

        /// <summary>
        /// This is a special case we we override this method. If the colum is a
        /// band header, we want to try to pick a header within the same csr if
        /// possible. Otherwise, just let the next band do the work.
        /// </summary>
        internal override UltraGridColumn GetRelatedVisibleCol(
            UltraGridColumn column, NavigateType navType, bool includeNonActivateable )
        {			
            // Without ordered headers there is nothing to navigate and the result is null.
            HeadersCollection headers =  this.Band.OrderedHeaders;
            if ( null == headers )
                return null;

            // start off with the header we are on
            //
            UltraGridGroup group = column.GroupResolved;
            UltraGridColumn retVal = null;

			// save off the csr we're in
            //
            ColScrollRegion csr = column.Header.ExclusiveColScrollRegion;
            bool foundIt = false;
            // Vertical moves are answered by the column's group header, or by the column header
            // itself, rather than by this sequential scan.
            if ( NavigateType.Above == navType || NavigateType.Below  == navType ||
                NavigateType.Topmost == navType || NavigateType.Bottommost  == navType  )
            {
				// The related col should either be the related col for the group or column
				// not take those related cols and pass it through the band-header-related
				// col lookup process again which should pick the first/last active col...
				//
                if (group != null)
                    return group.Header.GetRelatedVisibleCol(column, navType, includeNonActivateable);
                else
                    return column.Header.GetRelatedVisibleCol(column, navType, includeNonActivateable);
			}

			// unroll the loop by getting the next header only when we need it (dont call
            // get next visible)
            //
            foreach(HeaderBase header in headers)
            {
                // only concern ourselves with headers in the same csr
                if ( header.Hidden || header.ExclusiveColScrollRegion != csr )
                    continue;

                // if we're doing the first (or last) -- return the first (last, respectively) header immedatly
                if ( NavigateType.First == navType )
                {
                    if ((retVal = header.GetFirstVisibleCol(includeNonActivateable)) != null)
                        break; // breaks the loop
                    else
                        continue; // reloops
                }
                else if ( ( navType == NavigateType.Next ) && foundIt )
                {
                    if ((retVal = header.GetFirstVisibleCol(includeNonActivateable)) != null)
                        break;
                }

                // if we already have our current heade or group
                if ( ( null != group && (object)group.Header == (object)header ) ||
                        (object)column.Header == (object)header )
                {
                    foundIt = true;

                    // A column found later within the current header itself wins over moving to
                    // the next header.
                    if ( NavigateType.Next == navType ) 
                    {
						if ( null != ( retVal = header.GetNextVisibleCol( column, includeNonActivateable ) as UltraGridColumn ) )
							break;
                        else
                            continue; // reloops
                    }
                    else if (NavigateType.Prev == navType)
                    {
						// A previous column within the current header wins; if there is none, the
						// retVal left from earlier headers is used, which is the last column
						// before this one.
						UltraGridColumn prevCol = header.GetPrevVisibleCol( column, includeNonActivateable ) as UltraGridColumn;
						if ( null != prevCol )
							retVal = prevCol;

						break; // breaks the loop
                    }
                }

                // For Prev this keeps tracking the last column of each header before the current
                // one, so when the loop stops retVal is the closest preceding column.
                if ( NavigateType.Last == navType  || NavigateType.Prev == navType ) // get the last one each time thru
                {
                    UltraGridColumn lastCol = header.GetLastVisibleCol(includeNonActivateable);
                    if ( null != lastCol )
                        retVal = lastCol;
				}                
            }

            return retVal;  // if neither cond above were satisified - then pass it back
        }
		
        internal BandHeader Clone()
        {

            // MemberwiseClone is shallow, so the copy shares the same band and other reference
            // fields.
            BandHeader retVal = (BandHeader)this.MemberwiseClone();
			if ( retVal == null )
				return null;

            return retVal;
        }

        internal override Activation ActivationResolvedInternal
        {
            get
            {
                UltraGridBand band = this.Band;

                // A missing or disabled band header turns into Disabled; otherwise the header can
                // be activated but never selected.
                if ( null == band.Header || ! band.Header.Enabled )
                    return Activation.Disabled;

                return Activation.ActivateOnly; // bandheader is never selectable (i.e allowselection) only activateable
            }
        }

        internal override ISelectionStrategy SelectionStrategyDefault
        {
            get
            {
                return null; // band headers are not selectable
            }
        }

        internal override bool IsValidDropArea( DropLocationInfo dropLocationInfo, Point point )
        {
            return false;			
        }

		internal override void CalcSelectionRange(Selected newSelection, bool clearExistingSelection, bool select, Selected initialSelection)
		{
		}

        /// <summary>
        /// The resolved size of the header
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size SizeResolved
        {
            get
            {
                UltraGridBand band = this.Band;
                if ( null == band )
                    return Size.Empty;

                // Width spans the band from the row selector; height is the full measured height
                // even while the header is hidden.
                return new Size(band.GetExtent(BandOrigin.RowSelector), this.Height);
            }
        }

        #region Fixed

        /// <summary>
        /// Indicates whether the header is fixed
        /// </summary>
        [Browsable( false )]
        public override bool Fixed 
        { 
            get
            {
                return base.Fixed;
            }
            set
            {
                // Band headers cannot be fixed; reading the value still works, but setting it
                // always throws, and the resets below do nothing.
                throw new NotSupportedException("Fixed property is not supported on BandHeaders.");
            }
        }

        /// <summary>
        /// Determines how a fixed header is indicated in the user interface.
        /// </summary>
        [Browsable( false )]
        public override FixedHeaderIndicator FixedHeaderIndicator 
        { 
            get
            {
                return base.FixedHeaderIndicator;
            }
            set
            {
                throw new NotSupportedException("FixedHeaderIndicator property is not supported on BandHeaders.");
            }
        }

        /// <summary>
        /// Resets the Fixed proeprty to the default value.
        /// </summary>
        public override void ResetFixed() 
        {
        }

        /// <summary>
        /// Resets the FixedHeaderIndicator proeprty to the default value.
        /// </summary>
        public override void ResetFixedHeaderIndicator() 
        {
        }
        #endregion // Fixed

        internal override TextOrientationInfo DefaultTextOrientation
        {
            get 
            { 
                // We dont support text orientation with band headers
                return null;
            }
        }		
        
        #region BandHeaderAccessibleObject

        /// <summary>
        /// A class representing an Ultrawingrid band header accessible object. This class extends the <see cref="HeaderAccessibleObjectBase"/> class.
        /// </summary>
        public class BandHeaderAccessibleObject : HeaderBase.HeaderAccessibleObjectBase 
        {
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="bandHeader">BandHeader</param>
            /// <param name="parent">Parent <see cref="HeadersCollection.HeadersAccessibleObject">HeadersAccessibleObject</see></param>
            public BandHeaderAccessibleObject( BandHeader bandHeader, HeadersCollection.HeadersAccessibleObject parent ) : base( bandHeader, parent ) { }

            /// <summary>
            /// Gets the location and size of the accessible object.  
            /// </summary>
            /// <returns>A <see cref="Rectangle"/> that represents the bounding rectangle of the accessible object.</returns>
            public override Rectangle Bounds
            {
                get
                {                    
                    UIElement parentElement = this.ParentInternal.UIElement;

                    if ( null == parentElement )
						return Rectangle.Empty;

                    //see if there is any child element that is the band header element
					// Use foreach to get the enumerator directly.
					//
					bool found = false;
					// BandHeadersUIElement is skipped so the bounds come from the element of this
					// header alone rather than from the container of all band headers.
					foreach( UIElement child in parentElement.ChildElements )
					{
						if ( child != null &&
							child.GetType() != typeof(BandHeadersUIElement) &&
							child.HasContext( this.Header, false ) )
						{
							parentElement = child;
							found = true;
							break;
						}
					}

                    // With no matching element, for example when the header is scrolled out of
                    // view, empty bounds are returned instead of the parent's rectangle.
                    if ( !found || parentElement == null )
                        return Rectangle.Empty;

                    Control parent = parentElement.Control;
                    if ( parent == null )
                        return Rectangle.Empty;
            
                    // ClipRect is in the control's client coordinates; accessibility clients
                    // expect screen coordinates.
                    return parent.RectangleToScreen( parentElement.ClipRect );
                }
            }

            /// <summary>
            /// Navigates to another accessible object.  
            /// </summary>
            /// <param name="navdir">One of the <see cref="AccessibleNavigation"/> values.</param>
            /// <returns>An <see cref="AccessibleObject"/> relative to the current <see cref="AccessibleObject"/>; or null if there is no <see cref="AccessibleObject"/> in the requested direction.</returns>
            public override AccessibleObject Navigate( AccessibleNavigation navdir )
            {
                // A band header has no children; Down and Next lead to the first visible header of
                // the band, and every other direction returns null.
                switch ( navdir )
                {
                    case AccessibleNavigation.FirstChild:
                    case AccessibleNavigation.LastChild:
                        return null;

                    case AccessibleNavigation.Down:
                    case AccessibleNavigation.Next:
                    {
                        // In a row layout the first header is picked from the layout-ordered
                        // column headers, since the plain ordered headers do not follow layout
                        // positions.
                        if ( this.Band.UseRowLayoutResolved )
						{
							ColumnHeader firstVisibleHeader = (ColumnHeader)this.Band.LayoutOrderedVisibleColumnHeaders.FirstVisibleHeader;
							return this.ParentInternal.GetAccessibleObjectFor( firstVisibleHeader );
						}
						else
						{
							HeaderBase firstVisibleHeader = this.Band.OrderedHeaders.FirstVisibleHeader;
							return this.ParentInternal.GetAccessibleObjectFor( firstVisibleHeader );
						}
                    }    
                }
            
                return null;
            }

            /// <summary>
            /// Gets the role of this accessible object.  
            /// </summary>
            /// <returns>One of the <see cref="AccessibleRole"/> values.</returns>    
            public override AccessibleRole Role
            {
                get
                {
                    return AccessibleRole.StaticText;
                }
            }

            /// <summary>
            /// Gets the state of this accessible object.  
            /// </summary>
            /// <returns>One of the <see cref="AccessibleStates"/> values.</returns>    
            public override AccessibleStates State
            {
                get
                {
                    // A hidden header reports only Invisible, not Invisible together with
                    // ReadOnly.
                    if ( this.HiddenResolved )
                        return AccessibleStates.Invisible;
            
                    return AccessibleStates.ReadOnly;
                }
            }

            /// <summary>
            /// Gets the parent <see cref="UltraGridBand"/> for this header's header
            /// </summary>
            public UltraGridBand Band
            {
                get
                {
                    return ((BandHeader)this.Header).Band;
                }
            }
        }
        #endregion BandHeaderAccessibleObject
    }
    #endregion // BandHeader
}
