using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Class CellUIElement
	/// </summary>
	public class CellUIElement : CellUIElementBase
	{
		#region Private Members

		/// <summary>
		/// Set through SetMergedCellElement. When non-null and not disposed, this cell is covered
		/// by a merged cell and IsElementDrawn reports false.
		/// </summary>
		private UltraWinGrid.MergedCellUIElement mergedCellElem;
        /// <summary>
        /// Text area relative to the cell's own origin, so it stays valid when the cell moves.
        /// DrawForeground offsets it back by the cell's Rect location.
        /// </summary>
        private Rectangle relativeTextRect;

		#endregion //Private Members

		#region Constructor

		internal CellUIElement (UIElement parent) : base (parent)
		{
		}

		/// <summary>
		/// CellUIElement
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="column"></param>
		public CellUIElement(UIElement parent, UltraGridColumn column) : base(parent, column)
        {
        }

		#endregion //Constructor

		#region Base Class Overrides

        /// <summary>
        /// Text shown for the cell. A null from the row is replaced by the column's resolved null
        /// text, so callers never get null.
        /// </summary>
        internal string GetCellTextHelper()
        {
            UltraGridRow row = this.Row;
            UltraGridColumn column = this.Column;
            string text = row.GetCellText(column);

            if (text == null)
                return column.NullTextResolved;

            return text;
        }

        /// <summary>
		/// Draws the text of the cell.
		/// </summary>
		/// <param name="drawParams">DrawParam with everything you need to draw an UIElement</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
            // if we are going to return, then simply return. no point even checking everything else out
            if ( CellDisplayStyle.FullEditorDisplay == this.cellDisplayStyle)     
                return;

            EmbeddableEditorOwnerInfo ownerInfo = this.Column.EditorOwnerInfo;

            string text = GetCellTextHelper();

            Rectangle GridCellRect = this.Rect;	// in grid coords not the absolute - needs to be translated

            // The stored rect is cell-relative. Offsetting by the cell's location turns it into
            // grid coordinates before padding is removed.
            Rectangle rectInsideBorders = this.relativeTextRect;
            rectInsideBorders.Offset( GridCellRect.Location );

            Size padding = new Size(0, 0);
            ownerInfo.GetPadding(this, out padding);

            // Inflate by negative padding shrinks every side. With padding 2x1, a 100x20 rect
            // becomes 96x18.
            rectInsideBorders.Inflate(-padding.Width, -padding.Height);

            drawParams.DrawString(rectInsideBorders, text, ownerInfo.IsMultiLine(this), ownerInfo.WrapText(this));

		}

		/// <summary>
		/// Draws the background image of the specified UltraWinGrid element, if there is one.
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams object with everything you need to draw a UIElement</param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
            // we may need to not draw the image if this is the oen that has the fulleditor in it.
            if ( CellDisplayStyle.FullEditorDisplay != this.cellDisplayStyle)
            {
                base.DrawImageBackground(ref drawParams);
            }
            else if ( this.Column.IsColumnStyleButton( this.Row ))
            {
                // Button style is still painted by the RowUIElement
                //
                if (drawParams.UsesThemes)
                    return;

                base.DrawImageBackground( ref drawParams );
            }
        }
		/// <summary>
		/// Draws the BackColor of the specified UltraWinGrid element, if it has one.
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams object with everything you need to draw a UIElement</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
            // we may need to not draw the backcolor if this is the oen that has the fulleditor in it.
			if (CellDisplayStyle.FullEditorDisplay != this.cellDisplayStyle)
			{
				base.DrawBackColor(ref drawParams);
			}
		}

		/// <summary>
		/// Positions the various child elements of this object.
		/// </summary>
		internal override void PositionChildElementsHelper(UltraGridColumn column, UltraGridRow row, RowScrollRegion rsr, ColScrollRegion csr)
		{
            // The row prompt element is pulled out of the old children before they are cleared, so
            // it can be reused and added back after the other children are positioned.
            RowPromptUIElement extractedRowPromptElement;
			this.PositionChildElementsHelperHelper(column, row, rsr, csr, out extractedRowPromptElement);
			RowPromptUIElement.AddRowPromptElementHelper(row, this, null, extractedRowPromptElement );
		}

		/// <summary>
		/// Builds the child elements of the cell in a fixed order: data error icon, then button or
		/// edit button, then editor or image. Each step narrows textRect for the ones after it. Old
		/// children of known types are extracted first so they can be reused instead of recreated.
		/// </summary>
		private void PositionChildElementsHelperHelper(UltraGridColumn column, UltraGridRow row, RowScrollRegion rsr, ColScrollRegion csr, out RowPromptUIElement extractedRowPromptElement)
		{
			/* Re-initialize the editorLastUsed. We need to do this because (1) it may be out of date from the 
			 * last time the EmbeddableEditorBase.DrawImageBackground routine was called, and
			 * (2) we will need it during the mouse move (EnterEditMode) processing, which does not
			 * get guaranteed up-to-date information from DrawImageBackground. */
			this.embeddableEditorLastUsed = null;

			UltraGridCell cell = row.GetCellIfAllocated(column);

			EmbeddableUIElementBase embeddedEditorOwnerElement = null;
			CellButtonUIElement extractedCellButtonElement		= null;
			EditButtonUIElement extractedEditButtonElement		= null;
			DataErrorIconUIElement extractedDataErrorIconElement = null;
			extractedRowPromptElement		= null;

			// first try to get the buttonElement
			if ( this.childElementsCollection != null )
			{
				// The existing embeddable element is found before the collection is cleared, so
				// the editor can reuse it.
				embeddedEditorOwnerElement	= this.FindEmbeddableUIElement(true);

				// There could be row prompt uielement in this items collection.
				// 
				if ( this.childElementsCollection.Count > 0 )
				{
					extractedCellButtonElement = (CellButtonUIElement)Infragistics.Win.UIElement.ExtractExistingElement( this.childElementsCollection, typeof( CellButtonUIElement), true );
					extractedEditButtonElement = (EditButtonUIElement)Infragistics.Win.UIElement.ExtractExistingElement( this.childElementsCollection, typeof( EditButtonUIElement), true );
					extractedDataErrorIconElement = (DataErrorIconUIElement)Infragistics.Win.UIElement.ExtractExistingElement( this.childElementsCollection, typeof( DataErrorIconUIElement), true );				

					extractedRowPromptElement	= (RowPromptUIElement)Infragistics.Win.UIElement.ExtractExistingElement( this.childElementsCollection, typeof( RowPromptUIElement), true );
					// Clearing must follow the extractions, otherwise the reusable elements would
					// be lost along with the rest.
					this.childElementsCollection.Clear( );
				}
			}

            UltraGridLayout layout = row.Layout;					

			UltraGridBase grid = layout.Grid;

			// we only support the button styles for the UltraGrid
			//
			bool isGrid = grid is UltraGrid;

			Rectangle textRect = this.RectInsideBorders;

			// Position the data error icon if the cell has a data error.
			//
			if ( row.HasDataError( column ) )
				PositionDataErrorIcon( column, row, this, this.ChildElements, extractedDataErrorIconElement, ref textRect );

            // A non-default style on an allocated cell overrides the column style.
            ColumnStyle style = ( cell != null && cell.Style != ColumnStyle.Default ) ? cell.Style : column.Style;

			bool showButton = (ColumnStyle.Button == style );
			bool showEditButton = ( ColumnStyle.EditButton == style );

			// A cell with its own editor doesn't show the buttons of the column's style.
			//
			if ( ( showButton || showEditButton ) && null != cell && cell.Style == Infragistics.Win.UltraWinGrid.ColumnStyle.Default )
			{
				// Only reached when the cell style is Default, meaning the button came from the
				// column style. An editor set on the cell then suppresses the column's buttons.
				if ( null != cell.Editor || null != cell.EditorComponent )
					showButton = showEditButton = false;
			}

			if ( isGrid && showButton && column.ShouldBtnElementBeCreated( row, rsr, csr ) )
			{
                if (extractedCellButtonElement == null)
                {
                    extractedCellButtonElement = new CellButtonUIElement(this);
                }

                extractedCellButtonElement.Rect = textRect;
                this.ChildElements.Add(extractedCellButtonElement);

                // A button cell covers the whole text rect. No editor is added and this method
                // returns early, so relativeTextRect keeps its previous value.
                this.cellDisplayStyle = CellDisplayStyle.FullEditorDisplay;

                return;
            }

			// We only want to show the edit button if we are actually displaying a row of the
			// display layout, not in the filter row or the summaries rows.
			if ( isGrid && showEditButton && column.Layout.IsDisplayLayout )
			{
				// Reserve the space of the edit button even if the button itself isn't created,
				// so that the cells align the same way whether or not it is shown.
				//
				AppearanceData appearance = new AppearanceData( );
				// All flag bits set, so every appearance property gets resolved before deciding on
				// button space.
				AppearancePropFlags flags = AppearancePropFlags.AllRender;
				this.InitAppearance( ref appearance,ref flags );
				if ( column.ShouldBtnElementSpaceBeReserved( row, ref appearance, rsr, csr ) )
				{
					// A layout is normally present. The fallback width is used when it is not.
					int width = layout != null ? layout.EditButtonWidth : SystemInformation.VerticalScrollBarWidth;

					Rectangle btnRect = textRect;

					// Clamp so the button never starts left of the text area. With a 10-pixel-wide
					// text rect and a 17-pixel button, the button takes all 10 pixels and the text
					// width becomes 0.
					int leftEdge = Math.Max( textRect.Left, btnRect.Right - width );
					btnRect.Width -= leftEdge - btnRect.X;
					btnRect.X = leftEdge;

					textRect.Width = btnRect.Left - textRect.Left;

					if ( column.ShouldBtnElementBeCreated( row, rsr, csr ) )
					{
						if (null == extractedEditButtonElement)
						{
							extractedEditButtonElement = new EditButtonUIElement(this);
						}

						extractedEditButtonElement.Rect = btnRect;
						this.ChildElements.Add(extractedEditButtonElement);
					}
					else
					{
						// A placeholder takes the same rect when the button itself is not created,
						// so cell text lines up the same either way.
						EditButtonSpaceHolderUIElement spaceHolder = new EditButtonSpaceHolderUIElement( this );
						spaceHolder.Rect = btnRect;
						this.ChildElements.Add( spaceHolder );
					}
				}
			}

			// The value is fetched only when the column asks for an image check, which avoids
			// reading cell values for every cell.
			bool isImageTypeCell = column.ShouldCheckForImageCellValue ? row.GetCellValue(column) is Image : false;
			EmbeddableEditorBase editorToUse;
			if ( isImageTypeCell )
			{
				this.cellDisplayStyle = CellDisplayStyle.FullEditorDisplay;

				editorToUse = column.GetEditor(row);

				// if this is the case (possible for an unknown types - like System.Object) then go ahead and use the 
				// layout's image renderer to show it
				//
				if ( !( editorToUse is EmbeddableImageRenderer ) )
					editorToUse = layout.ImageRenderer;

				// Recorded so that edit-mode entry on mouse move knows which editor drew this
				// cell.
				this.embeddableEditorLastUsed = editorToUse;

				// pass in the embedded editor owner element, so that if we can continue to use
				// it, we will.
				embeddedEditorOwnerElement = editorToUse.GetEmbeddableElement(
					this, 
					column.EditorOwnerInfo, 
					this,
					false,
					false,
					false,
					// Pass in the existing element only if it belongs to the same editor.
					// 
					null == embeddedEditorOwnerElement || embeddedEditorOwnerElement.Editor == editorToUse
					? embeddedEditorOwnerElement : null );

                // The image path returns early, so relativeTextRect is not updated for image
                // cells.
                embeddedEditorOwnerElement.Rect = textRect;
                this.ChildElements.Add(embeddedEditorOwnerElement);
                return;
            }
			else 
			{
				embeddedEditorOwnerElement = this.GetEmbeddableEditorElementHelper(
					column, row, rsr, csr, cell, embeddedEditorOwnerElement );

				if ( null != embeddedEditorOwnerElement )
				{
					embeddedEditorOwnerElement.Rect = textRect;
					this.ChildElements.Add( embeddedEditorOwnerElement );
				}
            }

            // calculate the relative text rect
            Rectangle CellRect = this.Rect;
            // Stored relative to the cell so DrawForeground can re-offset it after the cell moves.
            this.relativeTextRect = textRect;
            this.relativeTextRect.Offset(-CellRect.X, -CellRect.Y);
        }

        // Positions the data error icon element and reduces the text rect by its width.
        //
        internal static void PositionDataErrorIcon( UltraGridColumn column, UltraGridRow row, UIElement parent, UIElementsCollection childElements, DataErrorIconUIElement dataErrorIconElement, ref Rectangle textRect )
        {
            AppearanceData appData;
            Image img = row.GetDataErrorImage( column, out appData );

            const int DataErrorIconAreaWidth = 16;
            const int BorderSize = 4;

            int width = DataErrorIconAreaWidth;
            if ( null != img )
            {
                // The scale is capped at 1.0, so images are only shrunk, never enlarged.
                width = BorderSize + (int)( img.Width * Math.Min( 1.0f, (float)( textRect.Height - BorderSize ) / (float)img.Height ) );
                width = Math.Min( width, Math.Max( textRect.Width / 3, DataErrorIconAreaWidth ) );
                width = Math.Min( width, textRect.Width );
            }

            Rectangle iconElementRect = textRect;
            iconElementRect.Width = width;
            if ( HAlign.Right == appData.ImageHAlign )
            {
                textRect.Width -= width;
                iconElementRect.X = textRect.Right; 
            }
            else
            {
                textRect.X += width;
                textRect.Width -= width;
            }

            if ( null == dataErrorIconElement )
                dataErrorIconElement = new DataErrorIconUIElement( parent );

            // Initialize the image appearance.
            //
            dataErrorIconElement.InitImageAppData( ref appData );
            dataErrorIconElement.Rect = iconElementRect;

            childElements.Add( dataErrorIconElement );
        }        

        /// <summary>
		/// Indicates whether or not this element supports Up/Down navigation/selection for the 
		/// specified <paramref locid="pt"/>
		/// </summary>
		/// <param name="point"><see cref="Point"/> that describes the point in the client area to test</param>
		public override bool SupportsUpDownAdjustmentsFromPoint(Point point)
		{
			if ( !base.SupportsUpDownAdjustmentsFromPoint( point ) )
				return false;

			// Within a merged cell, only the element of the merged cell's last row accepts up/down
			// adjustments.
			MergedCellUIElement mergedCellElem = this.MergedCellElement;
			MergedCell mergedCell = null != mergedCellElem ? mergedCellElem.MergedCell : null;
			if ( null != mergedCell && this.Row != mergedCell.EndRow )
				return false;

			return true;
		}
		#endregion // Base Class Overrides

		#region Internal Methods

		internal void SetMergedCellElement( MergedCellUIElement mergedCellElem )
		{
			this.mergedCellElem = mergedCellElem;
		}

		#endregion //Internal Methods

		#region Properties

		internal MergedCellUIElement MergedCellElement
		{ 
			get
			{
				// A disposed merged element is dropped here, so a stale reference never keeps the
				// cell from drawing.
				if ( null != this.mergedCellElem && this.mergedCellElem.Disposed )
					this.mergedCellElem = null;

				return this.mergedCellElem;
			}
		}		

		/// <summary>
		/// Returns false if there is a merged cell containing this element.
		/// </summary>
		public override bool IsElementDrawn
		{
			get
			{
				return null == this.MergedCellElement && base.IsElementDrawn;
			}
		}

		#endregion // Properties
	}
}
