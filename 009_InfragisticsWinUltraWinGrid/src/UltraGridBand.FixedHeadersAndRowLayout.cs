using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Win;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Layout;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Object that defines the display and behavior characteristics for a set of
	/// rows (or records) in the grid.
	/// </summary>
	/// <remarks>
	/// <p class="body">The <b>UltraWinGrid</b> will have 
	/// at least one band, band 0 (also referred to as the root band), and 
	/// will have a band for each set of rows contained in the grid. If hierarchical
	/// data has been loaded into the grid, the grid can have multiple bands. Each
	/// band displays a separate set of rows from a different level in the hierarchy. 
	/// Bands have the following properties that can be accessed through their <see cref="UltraGridBand">UltraGridBand</see> object:</p>
	/// <ul>
	/// <li>columns and groups</li>
	/// <li>summary rows</li>
	/// <li>expansion properties for hierarchies</li>
	/// <li>column and header behaviors</li>
	/// <li>sort/group by columns</li>
	/// <li>visual appearance</li>
	/// </ul>
	/// <p class="body">There are numerous properties on the various objects accessible via the UltraGridBand object.  However, all of them 
	/// can be divided into the following 3 categories:</p>
	/// <ul>
	/// <li>general - affect general look and behavior, similar in nature to that of Windows Explorer</li>
	/// <li>data - affect manipulation and display of the data (sorting, summaries, etc.)</li>
	/// <li>hierarchical - affect relationships between bands and hierarchical data</li>
	/// </ul>
	/// </remarks>
    public partial class UltraGridBand : KeyedSubObjectBase, ISelectionStrategyProvider, ISerializable, ILayoutGroup
    {
		#region Private/Internal Methods
		#region VerifyFixedHeadersVersion

		internal void VerifyFixedHeadersVersion( )
		{
			// Both cached arrays must exist before the version check can skip the rebuild.
			// Otherwise the first call, or a call after the caches were cleared, would return null
			// arrays even when the versions match.
			if ( this.verifiedFixedHeadersVersion == this.FixedHeadersVerifyVersion 
				&& null != this.leftFixedHeadersCached && null != this.rightFixedHeadersCached )
				return;

			// The version is recorded before the rebuild, so the next call with the same version
			// reuses these arrays.
			this.verifiedFixedHeadersVersion = this.FixedHeadersVerifyVersion;

			HeadersCollection bandHeaders = this.OrderedHeaders;

			List<HeaderBase> left		= new List<HeaderBase>( bandHeaders.Count );

			int i = 0;

			for( ; i < bandHeaders.Count; i++ )
			{
				HeaderBase header = bandHeaders[ i ];
			
				if ( header.Hidden )	
					continue;

				// stop at the first visible header that is not fixed on the left
				if ( !header.FixedResolved || header.FixOnRightResolved )
					break;

				left.Add( header );
			}

			// skip ahead to the first right fixed header
			for( ; i < bandHeaders.Count; i++ )
			{
				if ( bandHeaders[ i ].FixedResolved && bandHeaders[ i ].FixOnRightResolved )
					break;
			}

			List<HeaderBase> fixedRight = new List<HeaderBase>( bandHeaders.Count );

			// all visible headers from there on are right fixed headers
			for( ; i < bandHeaders.Count; i++ )
			{
				HeaderBase headerProcess = bandHeaders[ i ];
						
				if ( !headerProcess.Hidden )
					fixedRight.Add( headerProcess );
			}
                        
			this.leftFixedHeadersCached		= left.ToArray();
			this.rightFixedHeadersCached	= fixedRight.ToArray();
		}

		#endregion // VerifyFixedHeadersVersion

		#region OnHeadersDropped

		internal void OnHeadersDropped( HeaderBase[] cloneHeaders )
		{
			if ( !this.UseFixedHeaders )
				return;

			HeadersCollection headers = this.OrderedHeaders;

			List<HeaderBase> fixThese	 = new List<HeaderBase>( );
			List<HeaderBase> fixTheseRight = new List<HeaderBase>( );
			List<HeaderBase> unfixThese  = new List<HeaderBase>( );

			int i;

			for ( i = 0; i < headers.Count; i++ )
			{
				bool copyFlagFixed = false;
				bool shouldSerialize = false;
				bool copyFlagFixedRight = false;

				UltraGridColumn headerColumn = headers[ i ].Column;
				UltraGridGroup headerGroup = headers[ i ].Group;

				// A dropped clone is matched to a band header by the same column or group, by its
				// header, or by the column or group it was cloned from. The first clone that
				// matches decides the fixed state.
				for ( int j = 0; j < cloneHeaders.Length; j++ )
				{
					UltraGridColumn cloneHeaderColumn = cloneHeaders[ j ].Column;

					if ( cloneHeaderColumn != null )
					{
						if ( cloneHeaderColumn == headerColumn ||
							 cloneHeaderColumn.Header == headers[ i ] ||
							 cloneHeaderColumn.ClonedFromColumn == headerColumn )
						{
							shouldSerialize = true;

							copyFlagFixed = cloneHeaders[ j ].Fixed;
							copyFlagFixedRight = cloneHeaders[j].FixOnRightResolved;

							break;
						}
					}

					UltraGridGroup cloneHeaderGroup = cloneHeaders[j].Group;
					if ( cloneHeaderGroup != null )
					{
						if (cloneHeaderGroup == headerGroup
							|| cloneHeaderGroup.Header == headers[i]
							|| cloneHeaderGroup.GetClonedFromGroup() == headerGroup)
						{
							shouldSerialize = true;

							copyFlagFixed = cloneHeaders[j].Fixed;
							copyFlagFixedRight = cloneHeaders[j].FixOnRightResolved;

							break;
						}
					}
				}

				// A header fixed on the other side is moved as well. For example, a right fixed
				// header dropped as left fixed is added to fixThese, and then gets FixOnRight set
				// to False.
				if ( shouldSerialize && copyFlagFixed )
				{
					bool headerIsFixed = headers[i].Fixed;

					if (copyFlagFixedRight)
					{
						// The header is added unless it is already fixed and resolves to the right
						// side.
						if (!(headerIsFixed & headers[i].FixOnRightResolved))
							fixTheseRight.Add(headers[i]);
					}
					else
					{
						if ( !headerIsFixed || headers[i].FixOnRightResolved )
							fixThese.Add( headers[i] );
					}
				}
				else if ( shouldSerialize && !copyFlagFixed && headers[ i ].Fixed )
					unfixThese.Add( headers[ i ] );
			}

			for ( i = 0; i < fixThese.Count; i++ )
			{
				fixThese[i].Fixed				= true;
				fixThese[i].FixOnRight			= DefaultableBoolean.False;
			}

			for ( i = 0; i < unfixThese.Count; i++ )
				unfixThese[i].Fixed = false;

			for (i = 0; i < fixTheseRight.Count; i++)
			{
				fixTheseRight[i].Fixed			= true;
				fixTheseRight[i].FixOnRight		= DefaultableBoolean.True;
			}

			// The regrouping must happen before the visible positions are rewritten. Otherwise the
			// positions would store the pre-drop order, with fixed and scrollable headers mixed
			// together.
			UltraGridBand.EnsureFixedHeadersBeforeNonFixed( headers );

			// Set the consistent visible positions so that the user doesn't see all scrunched up headers.
			//
			UltraGridBand.SetVisiblePositionsToActual( headers );
		}

		#endregion // OnHeadersDropped

		#region EnsureFixedHeadersBeforeNonFixed 

		internal void EnsureFixedHeadersBeforeNonFixed( )
		{
			if ( !this.UseFixedHeaders )
				return;

			HeadersCollection headers = this.OrderedHeaders;

			if ( null != headers )
				UltraGridBand.EnsureFixedHeadersBeforeNonFixed( headers );
		}

		/// <summary>
		/// The list is rebuilt only when its order is wrong. A correct order is left fixed, then
		/// scrollable, then right fixed, with chaptered columns allowed after the right fixed
		/// headers. When the list is rebuilt, chaptered columns always go last.
		/// </summary>
		internal static void EnsureFixedHeadersBeforeNonFixed( HeadersCollection headers )
		{
			if ( null == headers )
				return;

			bool nonFixedFound = false;
			bool fixedLeftFound = false;
			bool fixedRightFound = false;

			// Chaptered columns always appear at the end of the list regardless
			// of their fixed/fixedRight settings.

			int i;

			for ( i = 0; i < headers.Count; i++ )
			{
				HeaderBase header = headers[i];

				if ( header.FixedResolved )
				{
					if (header.FixOnRightResolved)
					{
						fixedRightFound = true;
					}
					else
					{
						// A left fixed header that follows any scrollable or right fixed header
						// breaks the order.
						if ((fixedLeftFound || fixedRightFound))
						{
							nonFixedFound = true;
							break;
						}
					}
				}
				else // non fixed
				{
					// A scrollable header after a right fixed one breaks the order, except for
					// chaptered columns, which belong at the end.
					if ( fixedRightFound )
					{
						// Chaptered columns belong after the right fixed headers.
						//
						if (header.Column != null && header.Column.IsChaptered)
							continue;

						nonFixedFound = true;
                        break;
					}
					
					// From here on this flag means that a scrollable header has been seen. Any
					// later left fixed header then triggers the rebuild.
					fixedLeftFound = true;
				}
			}

			if ( nonFixedFound )
			{
				// Chaptered columns are collected separately because they are always placed
				// at the very end of the list.
				//

				List<HeaderBase> left		= new List<HeaderBase>( headers.Count );
				List<HeaderBase> right		= new List<HeaderBase>( headers.Count );		
				List<HeaderBase> nonFixed	= new List<HeaderBase>( headers.Count );
				List<HeaderBase> chapters = new List<HeaderBase>( headers.Count );
			
				for ( i = 0; i < headers.Count; i++ )
				{
					HeaderBase header = headers[i];

					if (header.Column != null && header.Column.IsChaptered)
						chapters.Add(header);
					else if ( header.FixedResolved )
					{
						if ( header.FixOnRightResolved )
							right.Add( header );
						else
							left.Add( header );
					}
					else
						nonFixed.Add( header );
				}

				// The four groups together contain every header exactly once, so overwriting the
				// list in place from index 0 fills it completely. Within each group the headers
				// keep their relative order.
				int index = 0;

				for ( i = 0; i < left.Count; i++ )
					headers[ index++ ] = left[i];

				for ( i = 0; i < nonFixed.Count; i++ )
					headers[ index++ ] = nonFixed[i];

				for ( i = 0; i < right.Count; i++ )
					headers[ index++ ] = right[i];

				// Append the chaptered columns to the end of the list.
				//
				for (i = 0; i < chapters.Count; i++)
					headers[index++] = chapters[i];
			}
		}

		#endregion // EnsureFixedHeadersBeforeNonFixed 
        
		#region SetVisiblePositionsToActual

		internal void SetVisiblePositionsToActual( )
		{
			UltraGridBand.SetVisiblePositionsToActual( this.OrderedHeaders );
		}
		
        internal static void SetVisiblePositionsToActual(HeadersCollection headers)
		{
			// Each visible position becomes the header's current index, so the positions are
			// consecutive from 0 with no gaps or duplicates.
			if ( null != headers )
				for( int i = 0; i < headers.Count; i++ )
					headers[ i ].InternalSetVisiblePosValue( i );
		}

		#endregion // SetVisiblePositionsToActual

		#region FixedHeadersVerifyVersion
		internal int FixedHeadersVerifyVersion
		{
			get
			{
				return this.fixedHeadersVerifyVersion;
			}
		}
		#endregion

		#region UseFixedHeaders
		internal bool UseFixedHeaders
		{
			get
			{
				// Fixed headers are never used in card view or without a layout.
				return null != this.layout && this.layout.UseFixedHeaders && !this.CardView;
			}
		}
		#endregion
        
		#region AreFixedHeadersAllowed
		
		internal bool AreFixedHeadersAllowed( ColScrollRegion csr )
		{
			// Row layout mode and layouts other than the display layout never allow fixed headers,
			// even when UseFixedHeaders is true.
			return this.UseFixedHeadersResolved( csr ) && !this.UseRowLayoutResolved && this.layout.IsDisplayLayout;
		}

		#endregion // AreFixedHeadersAllowed

		#region AddSwapDropdownFixUnfixItem
		// Adds the fix or unfix item to the swap dropdown.
		//
		internal void AddSwapDropdownFixUnfixItem( Infragistics.Win.ValueList swapDropDown, HeaderBase header )
		{
			ColScrollRegion csr = null != this.Layout ? this.Layout.ActiveColScrollRegion : null;

			// The items are added only when the header's indicator resolves to the swap dropdown
			// and an active column scroll region exists. Empty or missing resource strings add no
			// item.
			if ( null != swapDropDown && null != csr && this.AreFixedHeadersAllowed( csr ) && FixedHeaderIndicator.InSwapDropDown == header.FixedHeaderIndicatorResolved )
			{
				// Add the fixed headers item
				//
				string val = null;
				if ( !this.IsHeaderFixed( csr, header ) )
				{
					val = SR.GetString( "FixedHeaders_FixHeaderSwapItem" );

					if ( null != val && val.Length > 0 )
						swapDropDown.ValueListItems.Add( UltraGridBand.SWAP_DROPDOWN_ITEM_FIX_HEADER, val );
				}
				else
				{
					val = SR.GetString( "FixedHeaders_UnfixHeaderSwapItem" );

					if ( null != val && val.Length > 0 )
						swapDropDown.ValueListItems.Add( UltraGridBand.SWAP_DROPDOWN_ITEM_UNFIX_HEADER, val );
				}

				if ( this.HasFixedHeaders( csr ) )
				{
					val = SR.GetString( "FixedHeaders_UnfixAllHeadersSwapItem" );

					if ( null != val && val.Length > 0 )
						swapDropDown.ValueListItems.Add( UltraGridBand.SWAP_DROPDOWN_ITEM_UNFIX_ALL_HEADERS, val );
				}
			}
			
		}

		#endregion // AddSwapDropdownFixUnfixItem
		
		#region HasFixedHeaders

		internal bool HasFixedHeaders( ColScrollRegion csr )
		{
			return this.HasFixedHeaders( csr, false ) || this.HasFixedHeaders( csr, true );
		}

		private bool HasFixedHeaders( ColScrollRegion csr, bool checkRightFixedHeaders )
		{
			HeaderBase[] left = this.GetFixedHeaders( csr, checkRightFixedHeaders );
			return null != left && 0 != left.Length;
		}
		#endregion

		#region UseFixedHeadersResolved
		
		internal bool UseFixedHeadersResolved( ColScrollRegion csr )
		{
			// A column scroll region with exclusive items turns off fixed headers for that region.
			return this.UseFixedHeaders && null != csr && !csr.HasExclusiveItems;
		}

		#endregion // UseFixedHeadersResolved

		#region GetFixedHeaders_ExtentDelta

		internal int GetFixedHeaders_ExtentDelta( ColScrollRegion csr )
		{
			// This is 0 because if the headers are not set to be scrolled under the fixed headers we don't
			// want to take these into account.
			//
			if (!this.UseFixedHeadersResolved( csr ))
				return 0;

            if ( !layout.IsDisplayLayout )
                return 0;

			// When using horizontal view style with multirow tiers, special calculations need to be
			// performed to accurately determine the effect of nested bands on the origins.
			//
			if ( this.Layout.ViewStyleImpl.HasMultiRowTiers )
			{
				if ( null == this.ParentBand )
				{
					// The delta is capped at the scrollable part of the band, which is the cell
					// area extent minus the fixed headers extent. For example, with position 500,
					// a cell area of 800 and fixed headers of 400, the result is min(500, 400) =
					// 400.
					return Math.Min( csr.Position, this.GetExtent( BandOrigin.RowCellArea ) - this.GetFixedHeadersExtent( csr ) );										
				}
				else
				{
					int visOrigin = csr.Position;
					int scrollableOrigin, tierExtent;

					// In child bands the position is first reduced by what ancestor bands
					// absorbed. The out values are not used here.
					UltraGridBand.GetBandOriginExtent_HorizontalViewStyle( this.ParentBand, csr, ref visOrigin,
						out scrollableOrigin, out tierExtent );

					return Math.Min( visOrigin, this.GetExtent( BandOrigin.RowCellArea ) - this.GetFixedHeadersExtent( csr ) );
				}
			}
			else
			{
				return Math.Min( csr.Position, 
						this.GetExtent( BandOrigin.RowCellArea ) - this.GetFixedHeadersExtent( csr ) );
			} 

		}

		#endregion GetFixedHeaders_ExtentDelta

        #region GetFixedHeaders_BandHeader_SummaryFooter_RightDelta

        internal int GetFixedHeaders_BandHeader_SummaryFooter_RightDelta( ColScrollRegion csr )
        {
            // This applies only when fixed headers are in use but none are actually fixed. A
            // non-negative difference yields 0, so only a negative shift is ever returned.
            if ( null != csr && this.UseFixedHeadersResolved( csr ) && !this.HasFixedHeaders( csr ) && this.layout.IsDisplayLayout )
            {
                int scrollableOrigin = csr.Position;
                if ( null != this.ParentBand && this.Layout.ViewStyleImpl.HasMultiRowTiers )
                {
                    int visOrigin = csr.Position;
                    int tierExtent;

                    UltraGridBand.GetBandOriginExtent_HorizontalViewStyle( this.ParentBand, csr, ref visOrigin,
                        out scrollableOrigin, out tierExtent );
                    // The visible origin after ancestor adjustment replaces the scrollable origin
                    // returned by the call.
                    scrollableOrigin = visOrigin;
                }

                // This is negative when the position scrolls past the band's scrollable extent.
                // For example, a capped delta of 400 and a scrollableOrigin of 500 give -100.
                int ret = this.GetFixedHeaders_ExtentDelta( csr ) - scrollableOrigin;
                if ( ret < 0 )
                    return ret;
            }

            return 0;
        }

        #endregion // GetFixedHeaders_BandHeader_SummaryFooter_RightDelta

		#region GetFixedHeaders_OriginDelta

		internal int GetFixedHeaders_OriginDelta( ColScrollRegion csr )
		{
			if (!this.UseFixedHeadersResolved( csr ))
				return 0;

            if ( !layout.IsDisplayLayout )
                return 0;

			// When using horizontal view style with multirow tiers, special calculations need to be
			// performed to accurately determine the effect of nested bands on the origins.
			//
			if ( this.Layout.ViewStyleImpl.HasMultiRowTiers )
			{
				// For single band, we don't have to perform any special calcs since the cell area regions are
				// horizontally stacked on top of each other. The delta may be less than 0.
				//
				if ( null == this.ParentBand )
					return csr.Position;
				else
				{
					int visOrigin = csr.Position;
					int scrollableOrigin, tierExtent;

					UltraGridBand.GetBandOriginExtent_HorizontalViewStyle( this.ParentBand, csr, ref visOrigin,
						out scrollableOrigin, out tierExtent );

					return visOrigin;
				}
			}
			else
			{
				return csr.Position;
			}            
		}

		#endregion // GetFixedHeaders_OriginDelta

		#region GetRightFixedHeaders_OriginDelta

		internal int GetRightFixedHeaders_OriginDelta(ColScrollRegion csr)
		{
			if (!this.UseFixedHeadersResolved(csr))
				return 0;

			if (!this.layout.IsDisplayLayout)
				return 0;

			if (this.Layout.ViewStyleImpl.HasMultiRowTiers)
			{
				if (null == this.ParentBand)
				{
					// This is the distance that is still scrollable to the right, measured from
					// the current position to the end of the range.
					return csr.Range - csr.Position;
				}
				else
				{
					int visOrigin = csr.Position;
					int scrollableOrigin, tierExtent;

					UltraGridBand.GetBandOriginExtent_HorizontalViewStyle(this.ParentBand, csr, ref visOrigin,
						out scrollableOrigin, out tierExtent);

					return visOrigin;
				}
			}
			else
			{
				return csr.Range - csr.Position;
			}
		}
		#endregion // GetRightFixedHeaders_OriginDelta


        #region GetBandOriginExtent_HorizontalViewStyle
		/// <param name="band">The band whose origin and extent are retrieved.</param>
		/// <param name="csr">The column scroll region.</param>
		/// <param name="scrollDelta">This should be negative of the delta (which will be -csr.Position). This method adjusts
		/// this on its way back.</param>
		/// <param name="origin">Out parameter. Retrieves the actual scrollable origin.</param>
		/// <param name="extent">Out parameter. Retrieves the extent of the region.</param>
		internal static void GetBandOriginExtent_HorizontalViewStyle( 
			UltraGridBand band, ColScrollRegion csr, ref int scrollDelta, out int origin, out int extent )
		{
			origin = 0;
			extent = 0;

			int parentOrigin = 0;
			int parentExtent = 0;

			// Ancestor bands are resolved first, from the root down, because each level adjusts
			// scrollDelta before its child uses it.
			if ( null != band.ParentBand )
				UltraGridBand.GetBandOriginExtent_HorizontalViewStyle( band.ParentBand, csr, ref scrollDelta, out parentOrigin, out parentExtent );

			int neededExtent = band.PreRowAreaExtent + band.RowSelectorExtent + band.GetFixedHeadersExtent( csr );

			int availExtent = csr.GetBandExtent( band );

			origin = csr.GetBandOrigin( band );

			// The band never shrinks below what its pre-row area, row selectors and fixed headers
			// need. Subtracting a negative scrollDelta widens the band by the amount scrolled.
			extent = Math.Max( neededExtent, availExtent - scrollDelta );

			// Shifts the band origin by the part of the scroll position that ancestor bands have
			// not already absorbed through scrollDelta.
			origin = origin - ( csr.Position - scrollDelta );

			// The part of the available extent this band did not use is passed on to its child
			// bands. For example, availExtent 300, scrollDelta -50 and neededExtent 200 give
			// extent 350 and a new scrollDelta of -50 - (300 - 350) = 0.
			scrollDelta = scrollDelta - ( availExtent - extent );
		}

		#endregion // GetBandOriginExtent_HorizontalViewStyle

		#region GetFixedHeaders

		internal HeaderBase[] GetFixedHeaders( ColScrollRegion csr, bool getRightFixedHeaders )
		{
			if ( !this.AreFixedHeadersAllowed( csr ) )
				return null;

			// Both cached arrays are rebuilt when the fixed headers version has changed. Callers
			// get the shared cached arrays, not copies.
			this.VerifyFixedHeadersVersion( );

			if ( !getRightFixedHeaders ) 
				return this.leftFixedHeadersCached;
			
			return this.rightFixedHeadersCached;
		}

		#endregion // GetFixedHeaders

		#region GetFirstNonFixedHeader
		
		/// <summary>
		/// The first visible header that is not fixed may lie after right fixed headers only if the
		/// order rules are broken. Otherwise it is the first scrollable header.
		/// </summary>
		internal HeaderBase GetFirstNonFixedHeader( ColScrollRegion csr )
		{
			if (!this.UseFixedHeadersResolved(csr))
				return null;

			this.VerifyFixedHeadersVersion();

			HeadersCollection bandHeaders = this.OrderedHeaders;
			for (int i = 0; i < bandHeaders.Count; i++)
			{
				HeaderBase header = bandHeaders[i];

				if ( !header.Hidden && !header.FixedResolved )
					return header;
			}
            
			return null;
		}

		#endregion // GetFirstNonFixedHeader

		#region GetFirstRightFixedHeader

		internal HeaderBase GetFirstRightFixedHeader( ColScrollRegion csr )
		{
			HeaderBase[] fixedHeaders = this.GetFixedHeaders( csr, true );
			if ( null == fixedHeaders || fixedHeaders.Length == 0 )
				return null;

			// Right fixed headers are stored in display order, so index 0 is the leftmost one.
			return fixedHeaders[0];
		}

		#endregion // GetFirstRightFixedHeader

		#region GetLastLeftFixedHeader

		internal HeaderBase GetLastLeftFixedHeader( ColScrollRegion csr )
		{
			HeaderBase[] fixedHeaders = this.GetFixedHeaders( csr, false );
			if ( null == fixedHeaders || 0 == fixedHeaders.Length )
				return null;

			return fixedHeaders[ fixedHeaders.Length - 1 ];
		}

		#endregion // GetLastLeftFixedHeader

		#region GetFixedHeadersExtent

		internal int GetFixedHeadersExtent( ColScrollRegion csr )
		{
			return this.GetFixedHeadersExtent( csr, false ) + this.GetFixedHeadersExtent( csr, true );
		}

		internal int GetFixedHeadersExtent( ColScrollRegion csr, bool getRightExtent )
		{
			HeaderBase[] fixedHeaders = this.GetFixedHeaders( csr, getRightExtent );

			if (null == fixedHeaders )
				return 0;

			int fixedExtent = 0;

			for ( int i = 0; i < fixedHeaders.Length; i ++ )
			{
				HeaderBase header = fixedHeaders[i];
				// The row selector extent is taken out of each fixed header's extent, so the total
				// covers only cell area widths.
				fixedExtent += header.Extent - header.RowSelectorExtent;
			}

			return fixedExtent;
		}

		#endregion // GetFixedHeadersExtent

		#region IsHeaderFixed
		internal bool IsHeaderFixed( ColScrollRegion csr, HeaderBase testHeader )
		{
			return this.IsHeaderFixed( csr, testHeader, false ) 
				|| this.IsHeaderFixed( csr, testHeader, true );
		}

		private bool IsHeaderFixed( ColScrollRegion csr, HeaderBase testHeader, bool checkRightColumns )
		{
			HeaderBase[] headers = this.GetFixedHeaders( csr, checkRightColumns );
			if ( null != headers && null != testHeader )
			{
				for ( int i = 0; i < headers.Length; i++ )
				{
					HeaderBase testFixedHeader = headers[i];
					if ( testFixedHeader == testHeader )
						return true;
					else if ( testFixedHeader is GroupHeader && 
						testHeader is ColumnHeader && testFixedHeader.Group == testHeader.Column.GroupResolved )
						return true;
				}
			}

			return false;
		}
		#endregion // IsHeaderFixed

		#region GetLeftFixedHeadersAreaRight

		internal int GetLeftFixedHeadersAreaRight( ColScrollRegion csr )
		{
			// This is the right edge of the left fixed area, relative to the visible region. The
			// origin delta cancels the scroll position in the simple case, which keeps the area
			// pinned.
			int right = this.GetOrigin( BandOrigin.RowCellArea ) + this.GetFixedHeadersExtent( csr, false ) 
				- csr.Position + this.GetFixedHeaders_OriginDelta( csr );

			return right;
		}

		#endregion // GetLeftFixedHeadersAreaRight

		#region GetRightFixedHeadersAreaLeft

		internal int GetRightFixedHeadersAreaLeft( ColScrollRegion csr )
		{
			HeaderBase[] rightFixedHeaders = this.GetFixedHeaders( csr, true );
			if ( null == rightFixedHeaders || 0 == rightFixedHeaders.Length )
				return 0x7FFF8000;

			return rightFixedHeaders[0].GetOnScreenOrigin( csr, true );
		}

		#endregion // GetRightFixedHeadersAreaLeft

		#region IsHeaderScrolledUnderFixedHeaders

		internal bool IsHeaderScrolledUnderFixedHeaders( ColScrollRegion csr, HeaderBase header, bool considerLeftFixedHeaders = true, bool considerRightFixedHeaders = true )
		{
			if ( this.IsHeaderFixed(csr,  header ) )
				return false;
			
			int scrollableOrigin = 0;
			int extent = 0;

			header.GetDimensions( PositionDimensions.InsideRowSelectors, DimOriginBase.Relative, 
				ref scrollableOrigin, ref extent, csr );

			if ( considerLeftFixedHeaders )
			{
				int left = this.GetLeftFixedHeadersAreaRight( csr );                
				
				// if the scrollableOrigin of a header is < the right of the left fixed headers area it
				// means that it is underneath the left fixed header area...
				if ( scrollableOrigin < left )
					return true;
			}

			if ( considerRightFixedHeaders )
			{
				int leftFixedRightHeaderOrigin = header.Band.GetRightFixedHeadersAreaLeft( csr );
				if ( scrollableOrigin + extent > leftFixedRightHeaderOrigin )
					return true;
			}

			return false;
		}
		#endregion // IsHeaderScrolledUnderFixedHeaders

		#region IsHeaderScrolledUnderFixedHeadersLeft

		internal bool IsHeaderScrolledUnderFixedHeadersLeft( ColScrollRegion csr, HeaderBase header )
		{
			return this.IsHeaderScrolledUnderFixedHeaders( csr, header, true, false );
		}

		#endregion // IsHeaderScrolledUnderFixedHeadersLeft

		#region IsHeaderScrolledUnderFixedHeadersRight

		internal bool IsHeaderScrolledUnderFixedHeadersRight( ColScrollRegion csr, HeaderBase header )
		{
			return this.IsHeaderScrolledUnderFixedHeaders( csr, header, false, true );
		}

		#endregion // IsHeaderScrolledUnderFixedHeadersRight

		#region AreNonFixedHeadersScrolledUnderneathFixedHeaders

		internal bool AreNonFixedHeadersScrolledUnderneathFixedHeaders( ColScrollRegion csr
			, bool considerLeftFixedHeaders = true, bool considerRightFixedHeaders = true )
		{
			if (this.UseFixedHeadersResolved( csr ))
			{
				// check left
				if ( considerLeftFixedHeaders	)
				{
					// A non-zero capped delta means the region has scrolled past the start of the
					// band, so scrollable headers sit under the left fixed area.
					int headersDelta = this.GetFixedHeaders_ExtentDelta( csr );

					// if the deltaHeaders is not 0 it means that there  headers scrolled
					// underneath the fixed headers
					// 
					if ( headersDelta != 0 )
						return true;
				}
			

				// check right
				if ( considerRightFixedHeaders )
				{
					// There is no need to do any calcs if the band extent is not greater than
					// the scroll region's safe extent.
					//
					if (this.GetExtent(BandOrigin.RowCellArea) <= csr.SafeExtent)
						return false;

					// Headers are scrolled under the right fixed headers as long as the
					// region can still be scrolled further.
					// 
					if (csr.Position < csr.Range)
						return true;
				}
			}

			return false;
		}

		#endregion // AreNonFixedHeadersScrolledUnderneathFixedHeaders

		#region AreNonFixedHeadersScrolledUnderneathFixedHeadersLeft/Right

		internal bool AreNonFixedHeadersScrolledUnderneathFixedHeadersLeft( ColScrollRegion csr )
		{
			return this.AreNonFixedHeadersScrolledUnderneathFixedHeaders( csr, true, false );
		}

		internal bool AreNonFixedHeadersScrolledUnderneathFixedHeadersRight( ColScrollRegion csr )
		{
			return this.AreNonFixedHeadersScrolledUnderneathFixedHeaders( csr, false, true );
		}

		#endregion // AreNonFixedHeadersScrolledUnderneathFixedHeaders

		/// <summary>
		/// The band override is used if it is set. Otherwise the layout default is used. The
		/// resolved value is cached through StyleUtils, so it is read from the cache on later
		/// calls.
		/// </summary>
		internal Color FixedCellSeparatorColorResolved
		{
			get
			{
				object propVal = null;
                
                if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.FixedCellSeparatorColor, out propVal))
				{
					Color propResolved = Color.Gray;

					// determine value to return for this object
					//
					if ( this.HasOverride && this.overrideObj.ShouldSerializeFixedCellSeparatorColor( ) ) 
						propResolved = this.overrideObj.FixedCellSeparatorColor;
					else
						propResolved = this.layout.FixedCellSeparatorColorDefault;

					// the property value was not previously cached,
					// so cache it now
					//
					propVal = StyleUtils.CachePropertyValue(this, StyleUtils.CustomProperty.FixedCellSeparatorColor, propResolved, Color.Gray, Color.Gray);
				}

				return (Color)propVal;
			}
		}

		#region TotalHeaderHeight

		// EditorBrowsable attribute added as per FxCop requirement.
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int TotalHeaderHeight 
		{ 
			get
			{
				return this.GetTotalHeaderHeight();
			}
		}

		#endregion // TotalHeaderHeight

		#region UseRowLayout

		/// <summary>
		/// Returns or sets a value indiciating whether data is displayed in a fixed or customizable layout.
		/// </summary>
		[LocalizedDescription("LDR_UltraGridBand_P_UseRowLayout")]
		[Obsolete("This property is obsolete. Use RowLayoutStyle, instead")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool UseRowLayout 
		{ 
			get
			{
				return RowLayoutStyle.None != this.RowLayoutStyle;
			}
			set
			{
				// Setting true keeps an existing non-None row layout style. ColumnLayout is used
				// only when the style was None.
				if ( this.UseRowLayout != value )
				{
					if ( value )
					{
						if ( RowLayoutStyle.None == this.RowLayoutStyle )
							this.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
					}
					else
						this.RowLayoutStyle = RowLayoutStyle.None;

					this.NotifyPropChange( PropertyIds.UseRowLayout );
				}
			}
		}
		#endregion

		#region RowLayouts
		
		/// <summary>
		/// Returns a collection of layout strings that define the placement of items in the Row Layout area.
		/// </summary>
		[LocalizedDescription("LDR_UltraGridBand_P_RowLayouts")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]  
		public RowLayoutsCollection RowLayouts 
		{ 
			get
			{
				// The collection is created lazily, and its change notifications are routed to the
				// band once at creation.
				if ( null == this.rowLayouts )
				{
					this.rowLayouts = new RowLayoutsCollection( this );
					this.rowLayouts.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}
				
				return this.rowLayouts;
			}
		}	
		#endregion

		#region RowLayoutLabelPosition

		/// <summary>
		/// Returns or sets a value that determines where the row layout labels appear.
		/// </summary>
		[LocalizedDescription("LDR_UltraGridBand_P_RowLayoutLabelPosition")]
		public LabelPosition RowLayoutLabelPosition
		{
			get
			{
				return this.rowLayoutLabelPosition;
			}
			set
			{
				if ( this.rowLayoutLabelPosition != value )
				{
					// The value is validated only when it differs, so setting the current value
					// never throws.
					if ( !Enum.IsDefined( typeof( LabelPosition ), value ) )
						throw new InvalidEnumArgumentException( "RowLayoutLabelPosition", (int)value, typeof( LabelPosition ) );

					this.rowLayoutLabelPosition = value;

					// Label position changes the row layout, so the cached layout information must
					// be rebuilt.
					this.DirtyRowLayoutCachedInfo( );

					this.NotifyPropChange( PropertyIds.LabelPosition );
				}
			}
		}
		#endregion

		#region RowLayoutLabelStyle

		/// <summary>
		/// Returns or sets a value that determines whether row layout labels displayed separately, or in-line with edit areas.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_RowLayoutLabelStyle")]
		public RowLayoutLabelStyle RowLayoutLabelStyle
		{
			get
			{
				return this.rowLayoutLabelStyle;
			}
			set
			{
				if ( this.rowLayoutLabelStyle != value )
				{
					if ( !Enum.IsDefined( typeof( RowLayoutLabelStyle ), value ) )
						throw new InvalidEnumArgumentException( "RowLayoutLabelStyle", (int)value, typeof( RowLayoutLabelStyle ) );

					this.rowLayoutLabelStyle = value;

					this.DirtyRowLayoutCachedInfo();

					// The label style affects whether check boxes sit above or below the cells, so
					// that cached flag is cleared too.
					this.DirtyCachedContainsCheckboxOnTopOrBottom( );

					this.NotifyPropChange( PropertyIds.RowLayoutLabelStyle );
				}
			}
		}
		#endregion

        #region ResetUseRowLayout

        /// <summary>
		/// Resets the UseRowLayout property to the default value (<b>false</b>).
		/// </summary>		
		public void ResetUseRowLayout() 
        {
            this.SetUseRowLayoutNoWarning(false);
        }
        #endregion

        #region ResetRowLayouts

        /// <summary>
		/// Resets the RowLayout property to its default value (empty).
		/// </summary>		
		public void ResetRowLayouts()
        {
			if ( this.rowLayouts != null )
                this.rowLayouts.Clear();
        }
        #endregion

		#region ResetRowLayoutLabelStyle

		/// <summary>
		/// Resets the RowLayoutLabelStyle property to its default value.
		/// </summary>		
		public void ResetRowLayoutLabelStyle()
		{
			this.RowLayoutLabelStyle = RowLayoutLabelStyle.Separate;
		}
		#endregion

		#region ResetRowLayoutLabelPosition

		/// <summary>
		/// Resets the RowLayoutLabelPosition property to its default value.
		/// </summary>		
		public void ResetRowLayoutLabelPosition()
		{
			this.RowLayoutLabelPosition = LabelPosition.Default;
		}
		#endregion

        #region ShouldSerializeRowLayouts

        /// <summary>
		/// Returns true if the RowLayout property needs to be serialized.
		/// </summary>
		/// <returns>True if the RowLayout property should be serialized.</returns>
		protected bool ShouldSerializeRowLayouts () 
        {	
			return this.rowLayouts != null && this.rowLayouts.Count > 0;
        }
        #endregion

		#region ShouldSerializeRowLayoutLabelPosition

		/// <summary>
		/// Returns true if the RowLayoutLabelPosition property needs to be serialized.
		/// </summary>
		/// <returns>True if the RowLayoutLabelPosition property should be serialized.</returns>
		protected bool ShouldSerializeRowLayoutLabelPosition () 
		{	
			return LabelPosition.Default != this.rowLayoutLabelPosition;
		}
		#endregion

		#region ShouldSerializeRowLayoutLabelStyle

		/// <summary>
		/// Returns true if the RowLayoutLabelStyle property needs to be serialized.
		/// </summary>
		/// <returns>True if the RowLayoutLabelStyle property should be serialized.</returns>
		protected bool ShouldSerializeRowLayoutLabelStyle () 
		{	
			return RowLayoutLabelStyle.Separate != this.rowLayoutLabelStyle;
		}
		#endregion

        #region ShouldSerializeUseRowLayout

        /// <summary>
		/// Returns true if the UseRowLayout property needs to be serialized.
		/// </summary>
		/// <returns>True if the UseRowLayout property should be serialized.</returns>
		protected bool ShouldSerializeUseRowLayout () 
        {	
            // This always returns false because UseRowLayout is derived from RowLayoutStyle and is
            // never serialized separately.
            return false;
        }
        #endregion

        #region UseRowLayoutResolved
		internal bool UseRowLayoutResolved
		{
			get
			{
				return this.UseRowLayout;
			}
		}
		#endregion

		#region GetRowLayoutLabelPositionResolved

		internal LabelPosition GetRowLayoutLabelPositionResolved( RowLayoutColumnInfoContext contextType )
		{
			// An explicit position wins over the rules below. Default falls back to None when the
			// matching headers are hidden, to Left in card view, and to Top otherwise.
			if ( LabelPosition.Default != this.RowLayoutLabelPosition )
				return this.RowLayoutLabelPosition;

			// See if the grid header is visible in relation to the context type.
			//
			switch ( contextType )
			{
				case RowLayoutColumnInfoContext.Column:
					if ( !this.ColHeadersVisible )
						return LabelPosition.None;
					break;

				case RowLayoutColumnInfoContext.Group:
					if ( !this.GroupHeadersVisible )
						return LabelPosition.None;
					break;
			}

			// Check if the style is card-view.
			//
			if ( !this.CardView )
				return LabelPosition.Top;

			return LabelPosition.Left;
		}
		#endregion

		#region AllowRowLayoutCellSizingResolved

		internal RowLayoutSizing AllowRowLayoutCellSizingResolved
		{
			get
			{
				// Values set on the band override come first, then the layout override, and only
				// then the value derived from column and row sizing.
				if ( this.HasOverride && this.overrideObj.ShouldSerializeAllowRowLayoutCellSizing() )
					return this.overrideObj.AllowRowLayoutCellSizing;

				if ( this.Layout.HasOverride && this.Layout.Override.ShouldSerializeAllowRowLayoutCellSizing( ) )
					return this.Layout.Override.AllowRowLayoutCellSizing;
				
				AllowColSizing allowColSizing = this.AllowColSizingResolved;

				// None of the sizing options can be turned on because column sizing is turned off completely.
				//
				if ( AllowColSizing.None == allowColSizing )
					return RowLayoutSizing.None;

				RowSizing rowSizing = this.RowSizingResolved;

				// Columns are sized through the headers only, so the cells can at most be sized vertically.
				//
				if ( ColumnSizingArea.HeadersOnly == this.ColumnSizingAreaResolvedDefault )
				{
					if ( RowSizing.Fixed == rowSizing ||
						 RowSizing.AutoFixed == rowSizing )
						return RowLayoutSizing.None;
					else
						return RowLayoutSizing.Vertical;
				}

				// If the rows are not sizable then only allow horizontal sizing.
				//
				if ( RowSizing.Fixed == rowSizing ||
					 RowSizing.AutoFixed == rowSizing )
					return RowLayoutSizing.Horizontal;

				return RowLayoutSizing.Both;
			}
		}
		#endregion

		#region AllowRowLayoutLabelSizingResolved

		internal RowLayoutSizing AllowRowLayoutLabelSizingResolved
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeAllowRowLayoutLabelSizing() )
					return this.overrideObj.AllowRowLayoutLabelSizing;

				if ( this.Layout.HasOverride && this.Layout.Override.ShouldSerializeAllowRowLayoutLabelSizing( ) )
					return this.Layout.Override.AllowRowLayoutLabelSizing;
				
				AllowColSizing allowColSizing = this.AllowColSizingResolved;

				// None of the sizing options can be turned on because column sizing is turned off completely.
				//
				if ( AllowColSizing.None == allowColSizing )
					return RowLayoutSizing.None;

				// When columns can be sized only through cells, labels may be sized only
				// vertically.
				if ( ColumnSizingArea.CellsOnly == this.ColumnSizingAreaResolvedDefault )
					return RowLayoutSizing.Vertical;

				return RowLayoutSizing.Both;
			}
		}
		#endregion

		#region RowLayoutManager

		internal Infragistics.Win.Layout.LayoutManagerBase RowLayoutManager
		{
			get
			{
				this.VerifyRowLayoutCache();
				return this.gridBagRowLayoutManager;
			}
		}
		#endregion

		#region HeaderLayoutManager

		internal Infragistics.Win.Layout.LayoutManagerBase HeaderLayoutManager
		{
			get
			{
				this.VerifyRowLayoutCache();
				return this.gridBagHeaderLayoutManager;
			}
		}
		#endregion

		#region PreferredRowLayoutSize

		internal System.Drawing.Size PreferredRowLayoutSize
		{
			get
			{
				this.VerifyRowLayoutCache();
				return this.preferredRowLayoutSize;
			}
		}
		#endregion

		#region PreferredHeaderLayoutSize

		internal System.Drawing.Size PreferredHeaderLayoutSize
		{
			get
			{
				this.VerifyRowLayoutCache();
				return this.preferredHeaderLayoutSize;
			}
		}
		#endregion

		#region MinimumRowLayoutSize

		internal System.Drawing.Size MinimumRowLayoutSize
		{
			get
			{
				this.VerifyRowLayoutCache();
				return this.minimumRowLayoutSize;
			}
		}
		#endregion

		#region MinimumHeaderLayoutSize

		internal System.Drawing.Size MinimumHeaderLayoutSize
		{
			get
			{
				this.VerifyRowLayoutCache();
				return this.minimumHeaderLayoutSize;
			}
		}
		#endregion

		#region AreColumnHeadersInSeparateLayoutArea

		internal bool AreColumnHeadersInSeparateLayoutArea
		{
			get
			{
				if ( this.CardView )
				{
					// Merged labels are displayed in a separate area.
					if ( CardStyle.MergedLabels == this.CardSettings.StyleResolved )
						return true;
				}
				else
				{
                    if ( RowLayoutLabelStyle.Separate == this.RowLayoutLabelStyle )
						return true;
				}

				return false;
			}
		}
		#endregion
		
		#region LayoutItemDimensions

		internal Infragistics.Win.Layout.GridBagLayoutItemDimensionsCollection LayoutItemDimensions
		{
			get
			{
				this.VerifyRowLayoutCache();
				return this.layoutItemDimensions;
			}
		}
		#endregion
		
		#region LayoutItemDimensionsHeaderArea
		internal Infragistics.Win.Layout.GridBagLayoutItemDimensionsCollection LayoutItemDimensionsHeaderArea
		{
			get
			{
				this.VerifyRowLayoutCache();
				return this.layoutItemDimensionsHeaderArea;
			}
		}
		#endregion

		#region LayoutItemDimensionsCellArea
		internal Infragistics.Win.Layout.GridBagLayoutItemDimensionsCollection LayoutItemDimensionsCellArea 
		{
			get
			{
				this.VerifyRowLayoutCache();
				return this.layoutItemDimensionsCellArea;
			}
		}
		#endregion
		
        #region RowLayoutCacheVersion
		internal int RowLayoutCacheVersion
		{
			get
			{
                // The band and layout versions are added, so a change to either one invalidates
                // the row layout cache.
                return this.rowLayoutCacheVersion + ( null != this.layout ? this.layout.RowLayoutVersion : 0 );
			}
		}
		#endregion
        
		#region RowLayoutCacheVersionForLayoutItems
        internal int RowLayoutCacheVersionForLayoutItems
		{
			get
			{
                // Layout item caches are also invalidated by their own version, on top of the row
                // layout version.
                return  this.RowLayoutCacheVersion + this.rowLayoutItemCacheVersion;
			}
		}
		#endregion
        
		
		#region SummaryLayoutManager

		/// <summary>
		/// Returns the layout manager of the summary area, or null if the band has no summaries.
		/// </summary>
		internal Infragistics.Win.Layout.LayoutManagerBase SummaryLayoutManager
		{
			get 
			{ 
				// Null is returned without building the cache when the band has no summaries.
				if ( ! this.HasSummaries )
					return null;

				this.VerifyRowLayoutCache();
				return this.gridBagSummaryLayoutManager; 
			}
		}
		#endregion

		#region GetSummaryLayoutManagerCacheIndex
		private static int GetSummaryLayoutManagerCacheIndex( SummaryDisplayAreaContext context )
		{
			if ( null == context )
				return -1;

			int displayArea = (int)context.DisplayArea;

			int i;

			// The index is the position of the lowest set bit in the display area flags. For
			// example, a value of 12 (binary 1100) gives 2. Values with no bit set inside the
			// cache length return -1.
			for ( i = 0; i < UltraGridBand.SUMMARY_LAYOUT_MANAGER_CACHE_LENGTH; i++ )
			{
				if ( 1 == ( ( displayArea >> i ) & 1 ) )
					break;
			}

			if ( i >= UltraGridBand.SUMMARY_LAYOUT_MANAGER_CACHE_LENGTH )
				return -1;

			return i;
		}
		#endregion

		#endregion // Private/Internal Methods
    }
}
