#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

#endregion // Using directives

namespace Infragistics.Win.UltraWinGrid
{
	#region UltraGridEmptyMessageRow

	/// <summary>
	/// Represents a special row that is not associated with a row of data in the <see cref="UltraGrid.DataSource"/>.
	/// </summary>
	/// <remarks>
	/// <p class="body">The grid uses an instance of this class to display a message when a band has no rows or when no rows are visible.</p>
	/// </remarks>
	public class UltraGridEmptyMessageRow : UltraGridSpecialRowBase
	{

		#region Private Vars

		/// <summary>
		/// Chooses the message text, role, appearance and border style. Only NoRows and
		/// NoVisibleRows have appearance resolution on this row.
		/// </summary>
		private EmptyMessageUIElement.EmptyMessageType emptyMessageType;

		#endregion  // Private Vars 

		#region Constructors

		internal UltraGridEmptyMessageRow( UltraGridBand band, 
										   RowsCollection	parentCollection, 
										   EmptyMessageUIElement.EmptyMessageType emptyMessageType )
			: base( parentCollection )
		{
            this.emptyMessageType = emptyMessageType;
		}

		#endregion // Constructors

        #region ActivationResolvedInternal

		/// <summary>
		/// Read-only. Returns the resolved activation of the row.
		/// </summary>
		/// <value>Always returns <c>Disabled</c>.</value>
		internal override Activation ActivationResolvedInternal
		{
			get 
			{ 
				// The message row can never be activated or edited.
				return Activation.Disabled;
				
			}
		}

        #endregion // ActivationResolvedInternal

        #region BaseHeight

		internal override int BaseHeight
		{
			get
			{
				return this.GetEmptyMessageRowHeight();
			}
		}
		#endregion // BaseHeight

        #region CreateRowUIElement

        // Override CreateRowUIElement to create an appropriate row UIelement
        // (as determined by the layout)
        //
        internal override UIElement CreateRowUIElement(UIElement parent)
        {
			// In card view, inside a scroll region intersection, the row is drawn through a card
			// area element instead of a row element. HasSameContext and IsUIElementCompatible
			// apply the same test and must stay in step with this one.
			if (this.IsCard && parent is RowColRegionIntersectionUIElement)
				return new CardAreaUIElement(parent);

            return new EmptyMessageRowUIElement(parent, this);
		}
        #endregion // CreateRowUIElement

		#region HasSameContext

		/// <summary>
		/// Determines if the existing element can be used
		/// if its context object is this row
		/// </summary>
		/// <param name="parent">The parent element that will contain the element</param>
		/// <param name="elem">An existing element</param>
		/// <returns>True if the element can be used, otherwise false</returns>
		internal override bool HasSameContext(UIElement parent, UIElement elem)
		{
            if (this.IsCard && parent is RowColRegionIntersectionUIElement)
            {
                CardAreaUIElement cardAreaElem = elem as CardAreaUIElement;

                // A card area is shared by the whole rows collection, so it matches by collection
                // instead of by row.
                return null != cardAreaElem && this.ParentCollection == cardAreaElem.Rows;
            }

			EmptyMessageRowUIElement emptyMessageRowElem = elem as EmptyMessageRowUIElement;

			return null != emptyMessageRowElem && this == emptyMessageRowElem.contextRow;
		}
		#endregion // HasSameContext

        #region HiddenResolved

        /// <summary>
		/// Returns false.
        /// </summary>
        public override bool HiddenResolved
		{
			get
			{
				// Never hidden, so the message stays visible even when filters hide every data
				// row.
				return false;
			}
        }
        #endregion // HiddenResolved

		#region IsEmptyMessageRow


		/// <summary>
		/// Returns true if the row represents an empty message row
		/// </summary>
		public override bool IsEmptyMessageRow
		{
			get{ return true; }
		}
		#endregion // IsEmptyMessageRow

		#region IsUIElementCompatible

		/// <summary>
		/// Indicates whether the specified uiElement can be re-used, as-is, without its context changing.
		/// </summary>
		/// <param name="parent">The UIElement to test.</param>
		/// <param name="elem">The element with which to test.</param>
		/// <returns></returns>
		internal override bool IsUIElementCompatible(UIElement parent, UIElement elem)
		{
            if (this.IsCard && parent is RowColRegionIntersectionUIElement)
                return elem is CardAreaUIElement;

            return elem is EmptyMessageRowUIElement;
		}
        #endregion // IsUIElementCompatible

        #region RowSelectorExtentResolved

        /// <summary>
		/// Returns 0.
        /// </summary>
        internal override int RowSelectorExtentResolved
		{
			get
			{
                // No row selector is drawn, matching the null selector element created by
                // EmptyMessageRowUIElement.
                return 0;
			}
		}
        #endregion // RowSelectorExtentResolved

		#region GetAppearanceFontHeight

		/// <summary>
		/// Returns 0 when no grid can be reached. When the appearance creates its own font, that
		/// font is disposed here, and the cached graphics are always released.
		/// </summary>
		internal int GetAppearanceFontHeight( ref AppearanceData appData )
		{
			UltraGridBase grid = null;

			if ( null != this.Band && null != this.Band.Layout )
				grid = this.Band.Layout.Grid;

			if ( null == grid )
				return 0;

			// create a font and determine its height
			//
			Font font = grid.Font;

			Font myFont = appData.CreateFont( font );

			if ( myFont != null )
				font = myFont;

			Graphics cachedGraphics = this.Band.Layout.GetCachedGraphics( );
			// Measures a sample string that has an ascender and a descender. When no cached
			// graphics are available, the font's nominal height is used instead.
			int fontHeight = cachedGraphics != null ? this.Band.Layout.MeasureString( cachedGraphics, "ghW", font ).Height : font.Height;

			if ( myFont != null )
			{
				myFont.Dispose( );
				myFont = null;
			}

			if ( cachedGraphics != null )
			{
				this.Band.Layout.ReleaseCachedGraphics( cachedGraphics );
				cachedGraphics = null;
			}

			return fontHeight;
		}

		#endregion // GetAppearanceFontHeight

		#region GetEmptyRowRowHeight

		/// <summary>
		/// Height is the text height plus the border on the top and the bottom. For example, a
		/// border of 1 and a text height of 15 give 2 * 1 + 15 = 17.
		/// </summary>
		internal int GetEmptyMessageRowHeight()
		{
			if ( null == this.Band )
				return 0;

			// get appearance settings for the empty message row.
			//			
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.FontData;

			// the border width comes from the resolved border style of the empty message row

			int borderThickness = this.Band.Layout.GetBorderThickness( this.Band.GetBorderStyleEmptyMessageRowResolved( emptyMessageType ) );

			this.ResolveEmptyMessageRowAppearance( ref appData, ref flags );

			return ( 2 * borderThickness ) + this.GetAppearanceFontHeight( ref appData );
		}

		#endregion // GetEmptyRowRowHeight

		#region InitializeUIElement

		/// <summary>
		/// Initializes the specified UIElement so it can display the data associated with this row.
		/// </summary>
		/// <param name="elem">The element to be initialized.</param>
		internal override void InitializeUIElement( UIElement elem )
		{
			EmptyMessageRowUIElement emptyMessageRowElem = elem as EmptyMessageRowUIElement;

			if ( null != emptyMessageRowElem )
				emptyMessageRowElem.InitializeRow( this );
			else
			{
				CardAreaUIElement cardAreaElem = elem as CardAreaUIElement;

				if ( null != cardAreaElem )
					cardAreaElem.InitializeRow( this );
			}
		}

		#endregion // InitializeUIElement

		#region ResolveSpecialRowAppearance

		/// <summary>
		/// Resolves the appearance of the empty message row.
		/// </summary>
		/// <param name="appData">The appdata to resolve into.</param>
		/// <param name="propFlags">What appdata props need to be resolved.</param>
		public void ResolveEmptyMessageRowAppearance( ref AppearanceData appData, ref AppearancePropFlags propFlags )
		{
			UltraGridBand band = this.Band;

			if ( null != band )
			{
				UltraGridLayout layout = band.Layout;

				ResolveAppearanceContext context = new ResolveAppearanceContext( typeof( UltraGridLayout ), propFlags );
				

				// NoDataSource is not handled here and leaves appData unresolved.
				// EmptyMessageUIElement resolves that case against the layout.
				if ( this.emptyMessageType == EmptyMessageUIElement.EmptyMessageType.NoRows )
				{
					context.IsNoRowsInDataSourceMessageText = true;
					context.Role = StyleUtils.GetRole(layout, StyleUtils.Role.NoRowsMessage, out context.ResolutionOrder);
				
					this.Band.ResolveAppearance( ref appData, ref context );		
				}
				else if ( this.emptyMessageType == EmptyMessageUIElement.EmptyMessageType.NoVisibleRows )
				{
					context.IsNoVisibleRowsMessageText = true;
					context.Role = StyleUtils.GetRole(layout, StyleUtils.Role.NoVisibleRowsMessage, out context.ResolutionOrder);
				
					this.Band.ResolveAppearance( ref appData, ref context );		
				}
			}
		}
		#endregion // ResolveSpecialRowAppearance

		#region EmptyMessageType

		/// <summary>
		/// Type of the message shown in the row
		/// </summary>
		public EmptyMessageUIElement.EmptyMessageType EmptyMessageType
		{
			get
			{ 
				return this.emptyMessageType;
			}
			set
			{
				// Assigning the value does not trigger any relayout or repaint.
				if ( emptyMessageType != value )
				{
					this.emptyMessageType = value;
				}
			}
		}

		#endregion // EmptyMessageType

	}

	#endregion // UltraGridEmptyMessageRow
}
