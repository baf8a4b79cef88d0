using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

using System.Windows.Automation.Provider;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Base class for UI elements representing cells in the grid.
    /// </summary>
    /// <remarks>
    /// <para class="body">The CellUIElementBase object represents the base clas for all visual elements in the grid that represent 
    /// a cell.</para>
    /// <para class="body">For a list of available structural elements in the UltraWebGrid UI, <see cref="UltraGrid"/> </para>
    /// </remarks>
    /// <seealso cref="UltraGridCell"/>
    /// <seealso cref="CellDisplayStyle"/>
    /// <seealso cref="CellClickAction"/>
    /// <seealso cref="DefaultableBoolean"/>
    /// <seealso cref="CellClickActionResolved"/>
    /// <seealso cref="AllowUpdate"/>
    /// <seealso cref="UltraGridBand.CellClickAction"/> 
    /// <seealso cref="UltraGridBand.CellActivation"/> 
    /// <seealso cref="UltraGridBand.CellDisplayStyle"/> 
    /// <seealso cref="UltraGridBand.SelectTypeCell"/> 
    /// <seealso cref="UltraGridBand.SelectTypeRow"/>
    /// <seealso cref="UltraGridBand.SelectTypeCol"/>  
	public abstract class CellUIElementBase : AdjustableUIElement
    {
		/// <summary>
		/// If this value doesn't match that in the Column, the child elements need to be updated.
		/// </summary>
		private int cellChildElementsCacheVersion = 0;

		/// <summary>
		/// Specifies how a cell should display an editor
		/// </summary>
		internal CellDisplayStyle cellDisplayStyle;

		/// <summary>
		/// Keeps track of whether the mouse has entered this element
		/// </summary>
		internal bool isMouseOverCell = false;

		/// <summary>
		/// Keeps track of the last editor that was used by the editor 
		/// element.
		/// </summary>
		internal EmbeddableEditorBase embeddableEditorLastUsed = null;

		// This is a cached reference to its row.  This row-related functionality was
		// taken out of the relation with the parent UIElement so that UIElement
		// instances can be reused between rows whenever possible.  The row reference
		// only needs to continue to exist for as long as we have a hard reference to
		// this UIElement.
		/// <summary>
		/// The cell's row.
		/// </summary>
		private UltraGridRow row;

		/// <summary>
		/// The cell's column.
		/// </summary>
		private UltraGridColumn column = null;

        internal UIElementBorderStyle borderStyle = UIElementBorderStyle.None;

		private Border3DSide borderSides = Border3DSide.All;

		private Rectangle clipSelfRect = Rectangle.Empty;

		private bool wasShowingSpanCursor = false;

		internal CellUIElementBase(UIElement parent)
			: base(parent, true, true)
		{

		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		/// <param name="column">The column of the cell.</param>
		public CellUIElementBase(UIElement parent, UltraGridColumn column ) : this( parent )
		{
			this.InitializeCell( column, null );
		}

        internal void InitializeCell(UltraGridColumn column, UltraGridRow row)
        {
            // store for future reference
            this.PrimaryContext = column;
            this.row = row;

            this.column = column;
			this.clipSelfRect = Rectangle.Empty;
        }

		internal int VerifiedCellChildElementsCacheVersion
		{
			get 
			{
				return this.cellChildElementsCacheVersion;
			}
		}
	
		/// <summary>
		/// The UltraGridRow that corresponds to this cell.
		/// </summary>
		public UltraGridRow Row
		{
			get
			{
                if (null != this.row)
                    return this.row;

                // The row cached by InitializeCell wins. Otherwise the row is taken from the
                // parent's context, so this can be null when neither is set.
                return (UltraGridRow)this.Parent.GetContext(typeof(UltraGridRow));
			}
		}	

		/// <summary>
		/// The UltraGridColumn that corresponds to this cell.
		/// </summary>
		public UltraGridColumn Column
		{
			get
			{
				return this.column;
			}
		}
        
		/// <summary>
		/// Returns whether the focus rect should be shown
		/// </summary>
		protected override bool DrawsFocusRect
		{
			get
			{
				UltraGridRow row = this.Row;

				if (row.IsActiveRowInternal == false)
					return false;

				UltraGridCell cell = row.GetCellIfAllocated(this.Column);
				if (cell == null || !cell.IsActiveCell)
					return false;

				if (this.Column.IsColumnStyleButton(this.Row))
					return false;

				IValueList valueList = cell.ValueListResolved;

				// While editing, the editor draws its own focus. The exception is a closed
				// drop-down list with a value list, or a check editor, where the cell still draws
				// the focus rect.
				if (cell.IsInEditMode &&
					(cell.StyleResolved != ColumnStyle.DropDownList || valueList == null || valueList.IsDroppedDown) &&
					!(cell.EditorResolved is CheckEditor))
				{
					return false;
				}

				// Get these from the context instead of the active scroll region, since they may
				// not be the same.
				RowScrollRegion rowScrollRegion = this.GetContext(typeof(RowScrollRegion)) as RowScrollRegion;
				ColScrollRegion colScrollRegion = this.GetContext(typeof(ColScrollRegion)) as ColScrollRegion;
				return rowScrollRegion == cell.Layout.Grid.ActiveRowScrollRegion &&
					colScrollRegion == cell.Layout.Grid.ActiveColScrollRegion;
			}
		}

		/// <summary>
		/// Determines if the element represents an allocated cell.
		/// </summary>
		public bool HasCell
		{
			get
			{
				Debug.Assert( this.Row != null );
				return this.Row.HasCell( this.Column );
			}
		}

		internal bool IsInEditMode
		{
			get
			{
				UltraGridCell cell = null != this.Row ? this.Row.GetCellIfAllocated( this.Column ) : null;

				// make sure the cell is in edit mode and this is the appropriate element
				return cell != null && cell.IsInEditMode && GridUtils.IsElemFromActiveRsrCsr( this );
			}
		}


		/// <summary>
		/// The UltraGridCell that corresponds to this cell.
		/// </summary>
		public UltraGridCell Cell
		{
			get
			{
				// Any failure while getting the cell, such as a null row or a column the row does
				// not have, is turned into null.
				try
				{
                    return this.Row.Cells[this.Column];
				}
				catch
				{
					return null;
				}
			}
		}

		// Override this version of GetContext so we can validate the cell is the correct type
		#region GetContext

		/// <summary>
		/// Returns an object of the specified type that is asociated with this UIElement or a parent UIElement 
		/// instance.
		/// </summary>
		/// <param name="type">Type of object being requested</param>
		/// <param name="checkParentElementContexts">True to continue searching the parent chain</param>
		/// <returns>A context associated with the element or null if not found</returns>
		public override object GetContext(Type type, bool checkParentElementContexts)
		{
			// make sure they are asking for a cell and the context is the cell for this element
			if (GridUtils.IsObjectOfType(type, typeof(UltraGridCell)) &&
				UIElement.IsContextOfType(this.Cell, type))
				return this.Cell;

			// call the base
			return base.GetContext(type, checkParentElementContexts);
		}

		#endregion GetContext
	
        #region ContinueDescendantSearch
            
		/// <summary>
		/// Used to indicate whether this element should search its descendants for contexts.
		/// </summary>
		/// <param name="type">Specifies the type being requested.</param>
        /// <param name="contexts">Specifies an array of contexts to be compared against. If null, then match any.</param>
		/// <returns>True to continue the search within the element's descendants.</returns>
        protected override bool ContinueDescendantSearch(Type type, object[] contexts)
		{
            // if there are contexts to compare against...
            if ( contexts != null )
            {
                UltraGridRow elementRow = this.Row;
                UltraGridColumn column = this.Column;

                for ( int i = 0; i < contexts.Length; ++i )
                {
                    object context = contexts[i];

                    if (context != null)
                    {                    
                        UltraGridCell cell = context as UltraGridCell;

                        // The first non-null cell or column context decides the result. A context
                        // of any other type is skipped, and when nothing matches the search goes
                        // on.
                        if (cell != null)
                            return cell.Row == elementRow &&
                                cell.Column == column;
                        else if (context is UltraGridColumn)
                            return column == context;
                    }
                }
            }

			return true;
		}

		#endregion //ContinueDescendantSearch

		internal EmbeddableUIElementBase FindEmbeddableUIElement()
		{
			return this.FindEmbeddableUIElement(false);
		}

		internal EmbeddableUIElementBase FindEmbeddableUIElement(bool extract)
		{
			return FindEmbeddableUIElement( this.childElementsCollection, extract );
		}

		internal static EmbeddableUIElementBase FindEmbeddableUIElement(UIElementsCollection childElementsCollection, bool extract)
		{
			if ( null != childElementsCollection )
			{
				int count = childElementsCollection.Count;

				for( int i = 0; i < count; i++ )
				{
					EmbeddableUIElementBase embeddableElement = childElementsCollection[i] as EmbeddableUIElementBase;

					if ( embeddableElement != null )
					{
						if ( extract )
						{
							// Extracting removes the editor element from the children so the
							// caller can reuse it. With a single child the whole collection is
							// cleared; otherwise only that slot is nulled, so the indexes of the
							// other children stay the same.
							if ( 1 == count )
								childElementsCollection.Clear();
							else
								childElementsCollection[i] = null;
						}

						return embeddableElement;
					}
				}
			}

			return null;
		}


                
        /// <summary>
        /// Used to specify only a rectangular part of the cell's rect to be clipped
        /// </summary>
        /// <remarks>
        /// <p class="body">The <b>ClipSelfRect</b> property can be used to specify only a porition of a <see cref="UltraGridCell"/>'s rect to be clipped when drawing each cell. All other parts of its rect will not be clipped when the IU is drawn. This means that if, while in edit mode, the embeddable ui element didn't fit inside the cell's rect, part of it would be lopped off as it was drawn.</p>
        /// </remarks>
        public Rectangle ClipSelfRect
        {
            get
            {
                return this.clipSelfRect;
            }
			set
			{
				this.clipSelfRect = value;
			}
        }

		/// <summary>
		/// Offsets the <see cref="UIElement"/> by the specified amounts.
		/// </summary>
		/// <param name="deltaX">Horizontal value to be added to the current <see cref="UIElement.Left"/> property value.</param>
		/// <param name="deltaY">Vertical value to be added to the current <see cref="UIElement.Top"/> property value.</param>
		/// <param name="recursive"><b>True</b> if the offset should be recursively applied to child elements, <b>False</b> if only to the current element.</param>
		/// <remarks>
		/// <p class="body">The offsets are applied to the current values of the element <see cref="UIElement.Left"/> 
		/// and <see cref="UIElement.Top"/> properties.</p>
		/// </remarks>
		public override void Offset(int deltaX, int deltaY, bool recursive)
		{
			// If it has been set, offset it, too.
			//
			if (!this.clipSelfRect.IsEmpty)
			{
				this.clipSelfRect.Offset(deltaX, deltaY);
			}

			base.Offset(deltaX, deltaY, recursive);
		}

        internal void OnEmbeddableElementMouseDown(object sender, EmbeddableMouseDownEventArgs e)
        {
			// The row layout designer ignores clicks on the editor.
			if (this.RowLayoutDesignerElement)
				return;

			// get references to our cell,column and row			
			UltraGridCell cell      = this.Cell;
			UltraGridColumn column  = this.Column;
			UltraGridRow   row      = this.Row;

			// if any are null then bail out
			if ( null == row || null == column || null == cell )
				return;

            // check for mouse down
			if ( e.MouseArgs.Button == MouseButtons.Left )
			{
				// handle check state toggling via SHIFT or CTRL 
				Keys keysPressed = Control.ModifierKeys;

				// With Shift or Control held, the click is left to selection handling. A checkbox
				// still gets the message when the cell is not editing, so it can toggle several
				// cells at once.
				if ( ( keysPressed & Keys.Control ) == Keys.Control ||
					 ( keysPressed & Keys.Shift   ) == Keys.Shift   )
				{
					// allow super toggling via SHIFT or CTRL 
					// if the cell is not in edit mode.
					//
					if ( e.ElementType == EmbeddableClickEventArgs.EmbeddableElementType.CheckBox )
					{
						if (! cell.IsInEditMode )
							e.EatMessage = false;
					}

					return;
				}

				// allow instant click action for these types of conditions
				if ( e.IsButton && cell.EditorResolved != null && cell.EditorResolved.SupportsDropDown ||
					 e.ElementType == EmbeddableClickEventArgs.EmbeddableElementType.CheckBox				||
					 CellClickAction.Edit == cell.CellClickActionResolved			||
					 CellClickAction.EditAndSelectText == cell.CellClickActionResolved )
				{
					if (!cell.IsInEditMode)
					{
						bool cellCanBecomeActive = cell.CanEnterEditMode;
						if (cellCanBecomeActive)
						{
							cell.SetFocusAndActivate(true, true);

							// call a private method that will determine if the focus should
							// go to the edit control
							//
							EnsureEditControlFocused();

							// eat the mouse down message to prevent this control from
							// getting the mouse down as well
							//
							e.EatMessage = true;
						}
						else if (e.ElementType == EmbeddableClickEventArgs.EmbeddableElementType.CheckBox)
						{
							bool eatMessage = false;

							// A checkbox that cannot enter edit mode still activates the cell and
							// clears the grid selection, unless the cell is disabled. In that case
							// the click goes to the parent instead.
							if (cell.ActivationResolvedInternal != Activation.Disabled && this.Grid != null)
							{
								// The grid still needs to clear its selection even if the CheckEditor did not enter edit mode.
								UltraGrid grid = cell.Layout == null ? null : cell.Layout.Grid as UltraGrid;
								if (grid != null)
									grid.ClearAllSelected();

								cell.SetFocusAndActivate(true, false);

								if (cell.IsActiveCell)
									eatMessage = true;

								e.NotifyParentElement = false;
							}
							else
								e.NotifyParentElement = true;

							// eat the mouse down message to prevent the checkbox
							// from showing a pressed appearance
							e.EatMessage = eatMessage;
						}
						
						// Indicate that the cell was clicked.
						//
						if ( e.EatMessage && !e.NotifyParentElement ) 
						{
							this.OnClick();
							return;
						}
					}
					else
					{
						e.EatMessage = true;
						return;
					}
				}
			}
            else
            {
                // Store the active cell and verify after calling the exitEdit whether
                // we should be notifying our parent element.
                UltraGridCell currentActiveCell = Column.Layout.ActiveCell;

				// A right or middle click on the cell being edited keeps editing and the focus. A
				// click anywhere else ends the current edit first.
				if (currentActiveCell == cell && cell.IsInEditMode)
				{
					EnsureEditControlFocused();
					e.EatMessage = true;
					return;
				}

				Column.Layout.ExitEditModeHelper(true, true);

                // The parent is notified only when nothing is left in edit mode, because exiting
                // edit mode can be cancelled.
                if (null == currentActiveCell || currentActiveCell.IsInEditMode == false)
                    e.NotifyParentElement = true;
            }
        }

		internal static void PositionImageElement( Image image, ImageUIElement imageElem, Rectangle workRect, HAlign hAlign, VAlign vAlign )
        {
            Size imageSize = image.Size;

            // only assign an image that has a non empty size
            //
            if ( imageSize.Height > 0 && imageSize.Width > 0 && workRect.Height > 0 && workRect.Width > 0 )
            {
                // start by inflating the work rect
                //
                if ( workRect.Height > 4 && workRect.Width > 4 )
                    workRect.Inflate( -1, -1 );
					
                double widthRatio   = ((double)workRect.Width)  / (double)imageSize.Width;
                double heightRatio  = ((double)workRect.Height) / (double)imageSize.Height;
                double ratio        = Math.Min( widthRatio, heightRatio );

                // Images are only ever shrunk, never enlarged. For example, an image of 32x16 in
                // an area of 16x16 has a ratio of 0.5 and becomes 16x8. Each dimension is at least
                // 1.
                if ( ratio < 1 )	// will need to shrink the image
                {
                    // adjust image size to match the ratio
                    //
                    imageSize.Width   = Math.Max( 1, (int)(ratio * imageSize.Width ) );
                    imageSize.Height  = Math.Max( 1, (int)(ratio * imageSize.Height ) );
                }

                // create a rect based on the image size
                Rectangle imageRect = new Rectangle( workRect.Location, imageSize );

                // default the alignments if necessary
                if ( hAlign == HAlign.Default )
                    hAlign = HAlign.Center;

                if ( vAlign == VAlign.Default )
                    vAlign = VAlign.Middle;

                DrawUtility.AdjustHAlign( hAlign, ref imageRect, workRect );
                DrawUtility.AdjustVAlign( vAlign, ref imageRect, workRect );

                imageElem.Image   = image;
                imageElem.Scaled  = true;
                imageElem.Rect    = imageRect;
            }
        }

		/// <summary>
		/// Indicates whether a clipping region will be used when drawing this element.
		/// </summary>
		/// <value>True for data row elements that will need to be clipped when necessary.</value>
		protected override bool ClipSelf
		{
			get
			{
				return !this.clipSelfRect.IsEmpty;
			}
		}

		/// <summary>
		/// Applies the region to the graphics region.
		/// </summary>
		/// <value>Either the proposed clip region or Rectangle.Empty which means do not clip.</value>
		/// <remarks>By default, if the value of the ClipSelf property is true, then the ClipRect is returned; otherwise Rectangle.Empty is returned.
		/// You can override this default behavior by overriding the ClipSelf property or by overriding the getter of this property and return a different Rectangle.</remarks>
		public override Region Region
		{
			get
			{
				// A new Region is created on every call whenever a clip rect is set.
				if ( this.clipSelfRect.IsEmpty )
					return base.Region;
				else
					return new Region( this.clipSelfRect );
			}
		}

		/// <summary>
		/// Returns the area that must be invalidated based upon the element changing.
		/// </summary>
		/// <param name="invalidRect"></param>
		/// <param name="rightToLeftOffset"></param>
		/// <param name="zoomFactor"></param>
		/// <returns>Returns a rectangle representing the dirty area for the element.</returns>
		protected override Rectangle IntersectInvalidRect(Rectangle invalidRect, int rightToLeftOffset, float zoomFactor)
		{
			if ( this.clipSelfRect.IsEmpty )
				return base.IntersectInvalidRect(invalidRect, rightToLeftOffset, zoomFactor);

			Rectangle rect = this.clipSelfRect;

			// The clip rect is stored unmirrored, so it is mirrored into this element's rect
			// before it is offset and zoomed.
			if ( this.RightToLeftResolved )
				UIElementDrawParams.MirrorRect( this.rectValue, ref rect, false );

			rect.Offset( rightToLeftOffset, 0 );

			return Rectangle.Intersect( Utilities.GetRectangleForZoomFactor( rect, zoomFactor, false ), invalidRect );
		}

		/// <summary>
		/// Determines if a particular point is within the element
		/// </summary>
		/// <param name="point">Point to check</param>
		/// <param name="ignoreClipping">Flag as to whether to account for clipping</param>
		/// <returns></returns>
		public override bool Contains( Point point, bool ignoreClipping )
		{
			Rectangle rect = this.clipSelfRect;
			
			// A point outside the clip rect misses this element even if it lies within the
			// element's full rect.
			if (!rect.IsEmpty)
			{
				rect = this.AdjustRectForRightToLeft(rect);
				if ( !rect.Contains( point ) )
					return false;
			}

			return base.Contains( point, ignoreClipping );
		}

		internal void InternalSetClipSelfRegion(Rectangle clipSelfRect)
		{
			this.clipSelfRect = clipSelfRect;
		}


		/// <summary>
		/// Positions the child elements of the toplevel element.
		/// </summary>
		protected override void PositionChildElements()
		{
            UltraGridColumn column = this.Column;
			UltraGridRow    row    = this.Row;

			// Take note of the current cache version for the column. Each time the UIElementCache is cleared, the column's
			// cache version is incremented.
			//
			this.cellChildElementsCacheVersion = column.CellChildElementsCacheVersion;

			RowScrollRegion rsr = null;
			ColScrollRegion csr = null;

			RowColRegionIntersectionUIElement riElem = (RowColRegionIntersectionUIElement)
			   this.Parent.GetAncestor(typeof(RowColRegionIntersectionUIElement));

			if ( null != riElem )
			{
				rsr = riElem.RowScrollRegion;
				csr = riElem.ColScrollRegion;
			}
			else
			{
				rsr = this.Parent.GetContext( typeof(RowScrollRegion ) ) as RowScrollRegion;
				csr = this.Parent.GetContext( typeof(ColScrollRegion ) ) as ColScrollRegion;
			}
		
			// Calculate the border sides before calling PositionChildElementsHelper
			// so the element can be positioned knowing what sides will be visible.
			this.CalcBorderSides(csr);

			this.PositionChildElementsHelper( column, row, rsr, csr );

			// The tooltip item is a single shared instance; the tooltip text itself is computed
			// when it is requested.
			if ( TipStyle.Show == column.TipStyleCellResolved( row ) )
				this.ToolTipItem = CellUIElementBase.CellElementToolTipItem.VALUE;
			else
				this.ToolTipItem = null;
		}

		internal abstract void PositionChildElementsHelper( UltraGridColumn column,
			UltraGridRow row,
			RowScrollRegion rsr,
			ColScrollRegion csr);

		internal EmbeddableUIElementBase GetEmbeddableEditorElementHelper(UltraGridColumn column, 
 														 UltraGridRow row, 
														 RowScrollRegion rsr, 
														 ColScrollRegion csr, 
														 UltraGridCell cell, 
														 EmbeddableUIElementBase embeddableUIElement)
		{
			UltraGridLayout layout = row.Layout;
			UltraGridBase grid = layout.Grid;
			bool isUltraGrid = grid is UltraGrid;
			bool cellIsActive = cell != null && cell.IsActiveCell;

			RowScrollRegion activeRowScrollRegion = layout.ActiveRowScrollRegion;
			ColScrollRegion activeColScrollRegion = layout.ActiveColScrollRegion;

			this.cellDisplayStyle = row.IsFilterRow ? CellDisplayStyle.PlainText : column.GetCellDisplayStyleResolved(cell);            

			// Cells without the full editor display get an editor element only while they are in
			// edit mode, or entering it, in the active row and column scroll regions. Everywhere
			// else, null is returned and no editor is created.
			if (this.cellDisplayStyle != CellDisplayStyle.FullEditorDisplay)
			{
				// If the cell is not in edit mode and is not the cell currently entering edit
				// mode then do not create the editor.
				//
				if (cell == null || ((cell.IsInEditMode == false &&
					cell != layout.CellGoingIntoEditMode )	|| 
                    activeRowScrollRegion != rsr ||
                    activeColScrollRegion != csr ) ) 
					return null;

			}

			// Get the editor for this cell/column			
			EmbeddableEditorBase editor = column.GetEditor( row );

			// keep a reference of the editor being used by this UIElement
			// so that OnDrawCell method can call the editor's PerformDraw.
			this.embeddableEditorLastUsed = editor;

			if ( editor != null )
			{
				bool isVisibleWhenSelected		= false;
				bool isVisibleWhenFocusedOnly	= false;

				if ( isUltraGrid && !grid.DesignMode )
				{
					// This cell is active if it's an active row, an active column and the only one that's selected.
					if ( cellIsActive && csr == activeColScrollRegion && 
						rsr == activeRowScrollRegion )
					{
						if ( ButtonDisplayStyle.Always == column.ButtonDisplayStyle)
							isVisibleWhenSelected = isVisibleWhenFocusedOnly = true;
						else if(cell.IsInEditMode || cell.CanEnterEditMode)
						{
							isVisibleWhenSelected = cell.CanBeModified;
							isVisibleWhenFocusedOnly = isVisibleWhenSelected;
						}
					}
					else
					{
						switch (column.ButtonDisplayStyle)
						{
							case ButtonDisplayStyle.Always:
								isVisibleWhenSelected = true;
								isVisibleWhenFocusedOnly = true;
								break;
							case ButtonDisplayStyle.OnRowActivate:
								if (row.IsActiveRow)
								{
									isVisibleWhenSelected = true;
									isVisibleWhenFocusedOnly = true;
								}
								break;
							case ButtonDisplayStyle.OnCellActivate:
								if (cellIsActive)
								{
									isVisibleWhenSelected = true;
									isVisibleWhenFocusedOnly = true;
								}
								break;
							case ButtonDisplayStyle.OnMouseEnter:
								if (this.isMouseOverCell)
								{
									isVisibleWhenSelected = true;
									isVisibleWhenFocusedOnly = true;
								}
								break;
						}

						// Cell editors should not be visible if the cell can't be edited.
						isVisibleWhenSelected = isVisibleWhenSelected &&
							(ButtonDisplayStyle.Always == column.ButtonDisplayStyle || column.CanCellEnterEditMode(row) && column.CanBeModified(row));
						isVisibleWhenFocusedOnly = isVisibleWhenSelected;
					}
				}

				// if the UltraGrid has this object in its 
				// RegisterForPositivioning collection pass it 
				// back into the GetEmbeddableElement 
				// method. this prevents us from thrashing about
				// between embeddables that resided here and ones 
				// that reside in the DataAreaUIElement
				//
				if ( ( csr == layout.EmbeddableElementBeingEdited_ColScrollRegion ) && 
					(rsr == layout.EmbeddableElementBeingEdited_RowScrollRegion ) )
				{
					if ( cellIsActive && cell.IsInEditMode )
					{
						if ( layout.EmbeddableElementBeingEdited != null )
						{
							embeddableUIElement = layout.EmbeddableElementBeingEdited;
						}
					}
					else if ( layout.EmbeddableElementBeingEdited != null && 
						embeddableUIElement == layout.EmbeddableElementBeingEdited )
					{
						// Don't remove the element from the cache if the cell is in the process of
						// entering editmode.
						//
						if ( null == embeddableUIElement.Editor ||
							! embeddableUIElement.Editor.IsEnteringEditMode )
						{
							// We should only preserve the cell being edited if
							// it is the cell going into edit mode.
							//
							if (cell == null || cell != layout.CellGoingIntoEditMode)
							{
								embeddableUIElement = null;
							}
						}
					}
				}

				// An element that belongs to a different editor cannot be reused.
				if ( embeddableUIElement != null &&
					 embeddableUIElement.Editor != editor )
					embeddableUIElement = null;

				embeddableUIElement = editor.GetEmbeddableElement(this,
					row.GetEditorOwnerInfo(column),
					GridEmbeddableEditorOwnerInfoBase.GetOwnerContext(this),
					isVisibleWhenSelected,
					isVisibleWhenSelected || isVisibleWhenFocusedOnly,
					false,
					embeddableUIElement);

				return embeddableUIElement;
			}
		
			return null;
		}

		/// <summary>
		/// Initializes the appearance of the cell.
		/// </summary>
		/// <param name="appearance">The appearance structure to initialize.</param>
		/// <param name="requestedProps">The properties that are needed.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.InternalInitAppearance( ref appearance, ref requestedProps );
		}

		internal void InternalInitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraGridRow row = this.Row;

			bool hotTracking = GridUtils.IsRowHotTracking( this );
			bool isMouseOverCell = hotTracking && GridUtils.IsHotTracking( this, this.isMouseOverCell );

			row.Layout.ResolvedCachedCellAppearance(row, this.Column, ref appearance, ref requestedProps, isMouseOverCell, hotTracking );
		}

        /// <summary>
        /// Resets the cached graphics
        /// </summary>
        protected override void OnBeforeDraw()
        {
            base.OnBeforeDraw();

            // If we get here when the element has never been initialized
            // (i.e. not positioned), then column will be null.
            //
            if ( null != this.Column )
                this.Column.Layout.DirtyCachedCellAppearanceData(); 
        }

        /// <summary>
        /// Releases the cached graphics
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void OnAfterDraw(ref UIElementDrawParams drawParams)
        {
            base.OnAfterDraw (ref drawParams);

            // If we get here when the element has never been initialized
            // (i.e. not positioned), then column will be null.
            //
            if ( null != this.Column )
                this.Column.Layout.DirtyCachedCellAppearanceData(); 
        }

        /// <summary>
		/// Determines the border style of this item.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
		}


		internal RowCellAreaUIElementBase RowCellAreaElement
        {
            get
            {
                RowCellAreaUIElementBase rowElem = this.parentElement as RowCellAreaUIElementBase;

                if ( null == rowElem )
                    rowElem = (RowCellAreaUIElementBase)this.Parent.GetAncestor( typeof(RowCellAreaUIElementBase) );

                return rowElem;
            }
        }

		private void CalcBorderSides(ColScrollRegion csr)
        {
			this.borderSides = Border3DSide.All;

			UltraGridColumn column				= this.Column;
			RowCellAreaUIElementBase rowCellAreaElem = this.RowCellAreaElement;

            // set the default border style from the RowCellArea
            //
            this.borderStyle = rowCellAreaElem.cellBorderStyle;

            // An earlier clip rect is kept only for fixed-header areas outside row layout;
            // otherwise it is cleared before the child elements are placed.
            if (!rowCellAreaElem.usingFixedHeaders || column.Band.UseRowLayoutResolved)
                this.clipSelfRect = Rectangle.Empty;

			// Borders are merged only when cells have no spacing between them.
			if ( 0 == rowCellAreaElem.cellSpacingResolved )
			{
				UltraGridBand   band   = column.Band;
				UltraGridLayout layout = band.Layout;

				// Check if merging of adjacent borders of the same width and same border style is enabled.
				// If so then don't draw certain sides if the adjacent cell has the same border style
				// as this cell.
				//
				if ( layout.CanMergeAdjacentBorders(this.borderStyle)		&& 
					 ! band.UseRowLayoutResolved							&& 
					 layout.CanMergeAdjacentBorders(rowCellAreaElem.BorderStyle) )
				{
					// If an edge of the cell lies just inside the RowCellArea's border, 
					// don't draw that side since the RowCellArea's border takes care of it.
					//
					Rectangle rowCellAreaRect = rowCellAreaElem.Rect;
					Rectangle cellRect = this.Rect;

					// XOR clears a side only because borderSides was just set to All. Each side is
					// tested once, so no side is toggled twice.
					if (rowCellAreaRect.Top + 1 == cellRect.Top)
						this.borderSides ^= Border3DSide.Top;

					if (rowCellAreaRect.Bottom - 1 == cellRect.Bottom)
						this.borderSides ^= Border3DSide.Bottom;

					if (rowCellAreaRect.Left + 1 == cellRect.Left)
						this.borderSides ^= Border3DSide.Left;

					if (rowCellAreaRect.Right - 1 == cellRect.Right)
						this.borderSides ^= Border3DSide.Right;

				}
			}
		}

		/// <summary>
		/// Returns the sides of the element that should be drawn with a border.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				return this.borderSides;
			}
		}



		/// <summary>
		/// Handles the MouseUp event.
		/// </summary>
		/// <param name="e"></param>
		/// <returns>Boolean indicating whether the message has been handled</returns>
		protected internal override bool OnMouseUp(MouseEventArgs e)
		{
			return base.OnMouseUp( e );
		}

		private void EnsureEditControlFocused()
		{
			// Give focus to the edit control after a cell is clicked.
			//
			UltraGrid grid = this.Column.Layout.Grid as UltraGrid;
			UltraGridCell activeCell = grid != null ? grid.ActiveCell : null;
			UltraGridCell cell = grid != null ? this.Cell : null;

			if (null != activeCell && activeCell == cell && cell.IsInEditMode && grid.Focused)
			{
				EmbeddableEditorBase editor = this.Column.GetEditor( this.Row );

				if ( null != editor && editor.CanFocus && editor.IsInEditMode )
				{
					// This is a best attempt at ensuring the control is focused.
					//
					try
					{
						editor.Focus();
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// Called when this element has been clicked. Fires cell's Click method.
		/// </summary>
		protected internal override void OnClick()
		{
			UltraGrid grid = this.Grid;
			UltraGridCell cell = this.Cell;

			// Only fire the event the first time.
			//
			if ( null != grid && null != cell && ! grid.hasFiredCellClick )
			{
				grid.hasFiredCellClick = true;
				this.Grid.FireEvent( GridEventIds.ClickCell, new ClickCellEventArgs( cell ) );

			}
		}

        private bool RowLayoutDesignerElement
        {
            get
            {
                DataAreaUIElement dataAreaElement = (DataAreaUIElement)this.GetAncestor(typeof(DataAreaUIElement));

                return dataAreaElement != null && dataAreaElement.RowLayoutDesignerElement;
            }
        }

		/// <summary>
		/// Handler for mouse down
		/// </summary>
		/// <param name="e"></param>
		/// <param name="adjustableArea"></param>
		/// <param name="captureMouseForElement"></param>
		/// <returns></returns>
		protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool	adjustableArea, ref UIElement captureMouseForElement)
		{
            // Don't want to activate the cell if the mouse is pressed while over it in the RowLayout designer.
            if (this.RowLayoutDesignerElement)
                return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

			bool retVal = base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);

			UltraGridCell	cell = this.Cell;

			// We need to give the child elements the first crack at the mouse down.
            EmbeddableUIElementBase embeddable = this.FindEmbeddableUIElement(false);

			if ( null != embeddable )
			{
				// let the child elements have at it first if the mouse is within their rect
				if ( embeddable.Rect.Contains( e.X, e.Y ) )
					return retVal;
			}

			// if we are in the non-adjustable area then take action on the mouse down
			// otherwise allow default processing
			//
			if ( false == adjustableArea && e.Button == MouseButtons.Left ) 
			{
				// fire our script event
				//
				this.OnClick();

				// Control+click is kept for selection and does not enter edit mode.
				if ( ( Control.ModifierKeys & Keys.Control ) == Keys.Control)
					return false;

				if (this.Cell.CellClickActionResolved == CellClickAction.Edit || 
					this.Cell.CellClickActionResolved == CellClickAction.EditAndSelectText)
				{
					cell.SetFocusAndActivate(true, true);

					EnsureEditControlFocused();

					return true;
				}

				return false;
			}

			// We need to exit the current cell if we get a mouse down on another 
			// cell.
			//
			UltraGridCell ac = this.Column.Layout.ActiveCell;

			if ( ac == cell && cell.IsInEditMode )
				this.EnsureEditControlFocused();
			else
				Column.Layout.ExitEditModeHelper( true, true );

			return retVal;
		}

		/// <summary>
		/// Overriden. Returns the corresponding grid item.
		/// </summary>
		public override ISelectableItem SelectableItem
		{
			get 
			{
                UltraGridBase grid = this.Control as UltraGridBase;

                if (null != grid)
                {
                    ISelectableItem overrideSelectableItem = grid.OverrideSelectableItem(this);

                    if (null != overrideSelectableItem)
                        return overrideSelectableItem;
                }

				// check the cellClickAction
				//
				if  ( this.Cell.CellClickActionResolved == CellClickAction.RowSelect )
					return this.Row; 

				return this.Cell; 
			}
		}

		/// <summary>
		/// Overriden. Releases allocated resouces.
		/// </summary>
		protected override void OnDispose()
		{
			// Exit edit mode if we get a dispose while in edit mode.
			//
			UltraGridCell cell = null != this.Row &&
				null != this.Column && ! this.Column.Disposed
				? this.Row.GetCellIfAllocated( this.Column ) : null;

			// While disposing, the Layout can be disposed, so check for that as well.
			if (cell != null && cell.IsInEditMode && cell.Layout != null && cell.Layout.Disposed == false)
				cell.ExitEditMode(false, true);

			base.OnDispose();
		}

		/// <summary>
		/// Indicates whether this element is adjustable or not.
		/// </summary>
		public override bool Adjustable
		{
			get
			{
				UltraGridBand band = null != this.Row ? this.Row.Band : null;

                if (null != band && null != this.Column)            
				{
					if (band.UseRowLayoutResolved)
					{
						// In row layout, cell sizing settings decide adjustability. Otherwise,
						// column sizing must be allowed from the cells area.
						return ! (RowLayoutSizing.None == this.Column.RowLayoutColumnInfo.AllowCellSizingResolved );
					}
					else if (ColumnSizingArea.CellsOnly == band.ColumnSizingAreaResolved ||
						ColumnSizingArea.EntireColumn == band.ColumnSizingAreaResolved)
					{
						if (band.AllowColSizingResolved != Infragistics.Win.UltraWinGrid.AllowColSizing.None)
							return true;
					}
				}

				return false;
			}
		}


		/// <summary>
		/// Method for applying the adjustment on this element. The caller will verify whether the
		/// element Adjustable.
		/// </summary>
		/// <param name="delta"></param>
		public override void ApplyAdjustment(Point delta)
		{
			if (!this.Adjustable)
				return;

			// Use the active Cell's band to deal with row layout issues in regards to the header 
			// element matching.
			//
			UltraGridBand band = this.Column.Band;

			// Exit edit mode before modifying our rows.
			//
			UltraGridLayout layout = band.Layout;

			// Resizing changes the rows, so edit mode must end first. If the cell is still in edit
			// mode afterwards, because exiting was cancelled or failed, the adjustment is
			// abandoned.
			if ( null != layout.ActiveCell && layout.ActiveCell.IsInEditMode )
			{
				layout.ExitEditModeHelper( true, true );

				if ( null != layout.ActiveCell && layout.ActiveCell.IsInEditMode )
					return;
			}

			if ( band.UseRowLayoutResolved )
			{
				// A span resize drag in progress takes over. It finishes at the current mouse
				// position instead of applying a delta resize.
				if (null != this.Grid && this.Grid.gridBagLayoutDragStrategy != null)
				{
					Point mousePos = this.Grid.EditorContainerControl.PointToClient(Control.MousePosition);
					this.Grid.DragSpanEnd(mousePos, this, this.Column.Header, this.Column);
					return;
				}

				band.ResizeLayoutItem( this, Column, this.GetLayoutContainerSize(), delta );
            }
			else
                HeaderUIElement.ApplyAdjustmentNonRowLayoutMode(this.Column.Header, this.Column.Header.Extent + delta.X);
        }
        

        /// <summary>
		/// Returns the range of motion allowed for adjustment for this element.
		/// </summary>
		/// <param name="point">Specifies the point within the element</param>
		/// <param name="range">Output parameter that gets filled with range.</param>
		public override void GetAdjustmentRange( Point point, out UIElementAdjustmentRangeParams range )
		{
			// Initialize the output parameter.
			//
			base.GetAdjustmentRange( point, out range );

			UltraGridBand band = this.Row.Band;

			if ( null == band )
				return;

			Rectangle rect = this.Rect;
			rect.Inflate( band.CellSpacingResolved, band.CellSpacingResolved );

			UIElement riElement = this.GetAncestor( typeof(RowColRegionIntersectionUIElement));

			Rectangle riRect = null != riElement ? riElement.Rect : this.Grid.GridClientAreaRectangle;

			// Determine the deltas available for resizing.
			//
			Rectangle workRect =new Rectangle( rect.Right - 1, rect.Top + rect.Width/2, 1, 1);
			workRect = this.Control.RectangleToScreen( workRect );

			Rectangle workAreaRect = GetDeskTopWorkArea( workRect );

            int minimumExtent = 0;
            int maximumExtent = 0;

            int minimumExtent2 = 0;
            int maximumExtent2 = 0;

            // See if we are in row layout mode
            //
            if (band.UseRowLayoutResolved)
            {
                band.GetLayoutItemResizeRange(this, this.Column, this.GetLayoutContainerSize(), ref minimumExtent, ref maximumExtent, ref minimumExtent2, ref maximumExtent2);
            }
            else
            {
                this.Column.Header.GetResizeRange(ref minimumExtent, ref maximumExtent);

                // The header can be wider than the cell because of border differences. The
                // header's resize range is shifted by that amount so it applies to the cell. For
                // example, with header extent 102, column extent 100 and range 20..300, the range
                // becomes 18..298. A bound is shifted only while it exceeds the difference, so it
                // never goes to zero or below.
                int deltaDueToBorderDifference = this.Column.Header.Extent - this.Column.Extent;

                if (minimumExtent > deltaDueToBorderDifference)
                    minimumExtent -= deltaDueToBorderDifference;

                if (maximumExtent > deltaDueToBorderDifference)
                    maximumExtent -= deltaDueToBorderDifference;
            }

			// Added support for New Element band and Special Row Layout functionality
			DataAreaUIElement dataArea = (DataAreaUIElement)this.GetAncestor( typeof(DataAreaUIElement));

			Rectangle insideBordRect = this.ControlElement.Rect;
			Rectangle ctrlElemRect = System.Drawing.Rectangle.Intersect(insideBordRect, 
				null != dataArea ? dataArea.RectInsideBorders : insideBordRect);

			// Depending of the point specified, determine the ranges on either or
			// both the dimensions.
			//
			if ( this.SupportsLeftRightAdjustmentsFromPoint( point ) )
			{
				// The left drag limit is zero or negative. For a 100-wide cell with a minimum of
				// 20, it is -80, so the cell can shrink to the minimum but never grow leftward.
				range.maxDeltaLeft = Math.Min( 0, rect.Left + minimumExtent - rect.Right );

				Rectangle t = this.Control.RectangleToScreen( rect );

                if (maximumExtent > 0)
                {
                    // The right drag limit is capped both by the remaining allowed width and by
                    // the screen work area. Math.Max keeps it from going negative when the cell
                    // already extends past either limit.
                    range.maxDeltaRight = Math.Max(0, Math.Min(maximumExtent - rect.Width, workAreaRect.Right - t.Right));
                }
                else
                    range.maxDeltaRight = Math.Max(0, workAreaRect.Right - t.Right);
                range.leftRightAdjustmentBar.Y = ctrlElemRect.Top;
                range.leftRightAdjustmentBar.Height = ctrlElemRect.Bottom - ctrlElemRect.Top;
			}
			
			if ( this.SupportsUpDownAdjustmentsFromPoint( point ) )
			{
				range.maxDeltaUp = Math.Min( 0, rect.Top  + minimumExtent2 - rect.Bottom );

                if (maximumExtent2 > 0)
                {
                    // The down drag limit is bounded by the bottom of the scroll region
                    // intersection, or by the grid client area when there is no intersection.
                    range.maxDeltaDown = Math.Max(0, Math.Min(maximumExtent2 - rect.Height, riRect.Bottom - rect.Bottom));
                }
                else
                    range.maxDeltaDown = Math.Max(0, riRect.Bottom - rect.Bottom);
                range.upDownAdjustmentBar.X = ctrlElemRect.Left;
                range.upDownAdjustmentBar.Width = ctrlElemRect.Right - ctrlElemRect.Left;
			}

		}

		/// <summary>
		/// Returns a boolean indicating whether this element supports left/right adjustments from
		/// the specified point. 
		/// </summary>
		/// <param name="point">Point corrdinate relative to the associated element.</param>
		/// <returns>True of the element supports left/right adjustment from the specified point.</returns>
		public override bool SupportsLeftRightAdjustmentsFromPoint( Point point )
		{
			if ( !base.SupportsLeftRightAdjustmentsFromPoint(point) )
				return false;

			if ( ! this.Adjustable )
				return false;

            UltraGridBand band = this.Row.Band;

			if ( null == band )
				return false;

			if ( false == band.UseRowLayoutResolved )
			{
                int minimumExtent = 0;
                int maximumExtent = 0;

                this.Column.Header.GetResizeRange(ref minimumExtent, ref maximumExtent);

                // With no minimum, or with a minimum equal to the maximum, the column has no real
                // range, so the edge is adjustable only while the cell is wider than the minimum.
                // Any other range always allows left/right adjustment.
                return (0 == minimumExtent || minimumExtent == maximumExtent)
						? this.Rect.Width > minimumExtent : true;
			}
			else
			{
				if ( RowLayoutSizing.Horizontal != this.Column.RowLayoutColumnInfo.AllowCellSizingResolved &&
					 RowLayoutSizing.Both		!= this.Column.RowLayoutColumnInfo.AllowCellSizingResolved )
					return false;

				if (this.RowLayoutDesignerElement && Keys.Control == Control.ModifierKeys)
				{
						return false;
				}

				// Calc the resize range when in grid bag layout mode. If the items 
				// can't be resized, then don't mark us as supporting it.
				//
                int minimumExtent = 0, maximumExtent = 0,
					 minimumExtent2 = 0, maximumExtent2 = 0;

				band.GetLayoutItemResizeRange( this, this.Column, this.GetLayoutContainerSize(), 
					ref minimumExtent, ref maximumExtent,
					ref minimumExtent2, ref maximumExtent2 );

				// In row layout mode a nonzero range collapsed to a single value refuses horizontal
				// adjustment, while zero values or a real range allow it.
				if ( minimumExtent != 0 && maximumExtent != 0 && minimumExtent == maximumExtent)
					return false;
			}

			return true;
		}

        /// <summary>
        /// Returns a boolean indicating whether this element supports up/down adjustments from
        /// the specified point. 
        /// </summary>
        /// <param name="point">Point corrdinate relative to the associated element.</param>
        /// <returns>True of the element supports up/down adjustment from the specified point.</returns>
        public override bool SupportsUpDownAdjustmentsFromPoint(Point point)
        {
            if ( !base.SupportsUpDownAdjustmentsFromPoint( point ) )
                return false;

            if ( ! this.Adjustable )
				return false;

            UltraGridBand band = this.Row.Band;

			if ( null == band )
				return false;
		               
			if ( false == band.UseRowLayoutResolved )
				return false;
			else
			{
				if ( RowLayoutSizing.Vertical != this.Column.RowLayoutColumnInfo.AllowCellSizingResolved &&
					 RowLayoutSizing.Both	  != this.Column.RowLayoutColumnInfo.AllowCellSizingResolved )
					return false;

				if (this.RowLayoutDesignerElement && Keys.Control == Control.ModifierKeys)
				{
						return false;
				}

				// Calc the resize range when in grid bag layout mode. If the items 
				// can't be resized, then don't mark us as supporting it.
				//
				int minimumExtent = 0, maximumExtent = 0,
                    minimumExtent2 = 0, maximumExtent2 = 0;

				band.GetLayoutItemResizeRange( this, this.Column, this.GetLayoutContainerSize(), 
					ref minimumExtent, ref maximumExtent,
					ref minimumExtent2, ref maximumExtent2 );

				// Vertical adjustment is refused only when the vertical range is nonzero and
				// collapsed to a single value.
				if ( maximumExtent2 != 0 && minimumExtent2 == maximumExtent2)
					return false;
			}

			return true;
        }

		/// <summary>
		/// Returns the size of the layout item - either the size of the container or the preferred size
		/// </summary>
		/// <returns></returns>
		private Size GetLayoutContainerSize()
		{
            RowCellAreaUIElement ri = (RowCellAreaUIElement)this.GetAncestor(typeof(RowCellAreaUIElement));

			if ( null != ri )
				return ri.GetLayoutContainerSize();

			return Size.Empty;
		}

		private bool SupportsAutoSizing
		{
			get
			{
				// Can't use Column here without checking it. It's null if the UIElement is not positioned.
				return this.Column != null && Adjustable && !this.Column.Band.CardView && !this.Column.Layout.Grid.DesignMode && this.Column.AutoSizeModeResolved != ColumnAutoSizeMode.None;
			}
		}

		/// <summary>
		/// Returns the cursor for adjusting this element. Normally this method is called instead of
		/// calling the UIElement.AdjustableCursor because there is no cursor defined for this control
		/// and the element needs to return the appropriate cursor based on the given point.
		/// </summary>
		/// <param name="point">Point</param>
		/// <returns>Cursor if the control has one assigned, will return one of the default cursors.</returns>
		public override Cursor GetAdjustableCursor( Point point )
		{
			if (GridUtils.IsControlKeyDown && this.SupportsSpanSizing)
			{
				if (this.SupportsLeftRightSpanSizingFromPoint(point))
				{
					this.wasShowingSpanCursor = true;
					return this.SpanResizeCursorHoriz;
				}

				if (this.SupportsUpDownSpanSizingFromPoint(point))
				{
					this.wasShowingSpanCursor = true;
					return this.SpanResizeCursorVert;
				}
			}

			this.wasShowingSpanCursor = false;
			if ( this.SupportsAutoSizing && 
				 this.SupportsLeftRightAdjustmentsFromPoint( point ) &&
				 ! this.SupportsUpDownAdjustmentsFromPoint( point ) )
			{
				// The auto-size cursor is shown only for a pure left/right edge, not at a corner
				// that also allows vertical adjustment.
				Cursor cursor = this.Band.Layout.AutoSizeCursor;

				if ( cursor != null )
					return cursor;
			}
			
			return base.GetAdjustableCursor (point);
		}

		/// <summary>
		/// Called when the cell was double clicked upon.
		/// </summary>
		/// <param name="adjustableArea">True if the double-click were on the non-adjustable area of the element, false otherwise.</param>
		protected internal override void OnDoubleClick( bool adjustableArea )
		{
            UltraGridRow row = this.Row;
            UltraGridBand band = null != row ? row.Band : null;

            // Auto-Fit the column on double click within the seperator if auto-fit is supported
            //
			if ( adjustableArea && null != band && this.SupportsAutoSizing && 
				 null != this.Control && 
				 this.SupportsLeftRightAdjustmentsFromPoint( this.Control.PointToClient(Control.MousePosition) ) )
            {

				if ( ! band.UseRowLayoutResolved )
                {
                    HeaderUIElement.AutoResizeNonRowLayoutMode(this.Column.Header, this);
					
                }
                else
				{
                    // Pass the layout container's size into the
                    // AutoResizeLayoutItem method to avoid redundant calcs in
                    // called routines
					band.AutoResizeLayoutItem( this.Column,
						row.ParentCollection, this.GetLayoutContainerSize(), this );
				}
			}

			if ( null != this.Grid && null != this.Cell )
				this.Grid.FireEvent( GridEventIds.DoubleClickCell, new DoubleClickCellEventArgs( this.Cell ) );

			base.OnDoubleClick (adjustableArea);
		}

		#region IsAccessibleElement

		/// <summary>
		/// Gets a value indicating wether the element can be accessed
		/// </summary>
		public override bool IsAccessibleElement
		{
			get
			{
				RowColRegionIntersectionUIElement rowColRegion = this.GetAncestor(typeof(RowColRegionIntersectionUIElement)) as RowColRegionIntersectionUIElement;
				// Only the copy in the active row and column scroll regions is exposed to
				// accessibility, so each cell is reported once.
				if (rowColRegion != null && rowColRegion.RowScrollRegion == this.Column.Layout.ActiveRowScrollRegion && rowColRegion.ColScrollRegion == this.Column.Layout.ActiveColScrollRegion)
				{
					return true;
				}

				return false;
			}
		}

		#endregion IsAccessibleElement

		#region AccessibilityInstance

		/// <summary>
		/// Gets a value as to whether the element can be accessed
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				return this.Cell.AccessibilityObject;
			}
		}

		#endregion AccessibilityInstance

		private UltraGridBand Band
		{
			get
			{
				if ( null == this.Column )
					return null;

				return this.Column.Band;
			}
		}

		private UltraGrid Grid
		{
			get
			{
				if ( null == this.Column || null == this.Column.Layout )
					return null;

                return this.Column.Layout.Grid as UltraGrid;
			}
		}

		private Cursor SpanResizeCursorVert
		{
			get
			{
				UltraGrid grid = this.Grid;

				if (grid == null)
					return null;

				return grid.SpanResizeCursorVert;
			}
		}

		private Cursor SpanResizeCursorHoriz
		{
			get
			{
				UltraGrid grid = this.Grid;

				if (grid == null)
					return null;

				return grid.SpanResizeCursorHoriz;
			}
		}

		private bool SupportsSpanSizing
		{
			get
			{
				// Span sizing needs the Control key held and row layout mode.
				if (!GridUtils.IsControlKeyDown)
					return false;

				if ( !this.Band.UseRowLayoutResolved  )
					return false;

				return true;
			}
		}

		internal bool SupportsLeftRightSpanSizingFromPoint(Point point)
		{
			if (!base.SupportsLeftRightAdjustmentsFromPoint(point))
				return false;

			if (this.Band == null)
				return false;

			GridBagLayoutAllowSpanSizing allowSpanSizing = this.Band.AllowRowLayoutCellSpanSizingResolved;

			return (allowSpanSizing == GridBagLayoutAllowSpanSizing.All ||
					allowSpanSizing == GridBagLayoutAllowSpanSizing.Horizontal);
		}

		internal bool SupportsUpDownSpanSizingFromPoint(Point point)
		{
			if (!base.SupportsUpDownAdjustmentsFromPoint(point))
				return false;

			if (this.Band == null)
				return false;

			GridBagLayoutAllowSpanSizing allowSpanSizing = this.Band.AllowRowLayoutCellSpanSizingResolved;

			return (allowSpanSizing == GridBagLayoutAllowSpanSizing.All ||
					allowSpanSizing == GridBagLayoutAllowSpanSizing.Vertical);
		}

		internal void OnKeyToggled()
		{
			if (this.Grid != null &&
				this.Band != null &&
				this.Band.UseRowLayoutResolved)
			{
				if (!this.Grid.IsHandleCreated)
					return;

				Point mousePos = this.Grid.EditorContainerControl.PointToClient(Control.MousePosition);

				// The cursor is refreshed only when the span-cursor state would change. Re-setting
				// the cursor position makes the control ask for the cursor again. Outside row
				// layout, or with no band or grid, the refresh always happens.
				if (this.wasShowingSpanCursor == this.WillShowSpanCursor(mousePos))
					return;
			}

			// Setting the cursor to its current position raises a mouse move, so the new cursor is
			// picked up without the mouse moving.
			GridUtils.SetCursorPosition(Cursor.Position);
		}
		
		private bool WillShowSpanCursor(Point point)
		{
			if (GridUtils.IsControlKeyDown && this.SupportsSpanSizing)
			{
				if (this.SupportsLeftRightSpanSizingFromPoint(point) ||
					this.SupportsUpDownSpanSizingFromPoint(point))
					return true;
			}

			return false;
		}

		/// <summary>
		/// Called by the UIElement.MouseDown when left button is pressed over the adjustable area
		/// in order to determine whether to activate the adjustment operation (left/right or up/down).
		/// </summary>
		/// <param name="e">Mouse event arguments.</param>
		/// <returns>True if adjustment (left/right or up/down) is to be activated.</returns>
		protected override bool CanStartAdjustment(MouseEventArgs e)
		{
			Point point = new Point(e.X, e.Y);

			if (this.Grid != null && this.SupportsSpanSizing)
			{
				if (this.SupportsLeftRightSpanSizingFromPoint(point) ||
					this.SupportsUpDownSpanSizingFromPoint(point))
				{
					// A span drag is vertical when horizontal adjustment is supported from the
					// point; the horizontal flag is always passed as false.
					bool isVertical = this.SupportsLeftRightAdjustmentsFromPoint(point);
					bool isHorizonal = false;

					return this.Grid.StartRowLayoutSpanResizeDrag(this.Column, isVertical, isHorizonal);
				}
			}

			return base.CanStartAdjustment(e);
		}

		/// <summary>
		/// Called when we need to resize the element in the horizontal direction.
		/// </summary>
		/// <param name="newDeltaX"></param>
		protected override void OnNewDeltaX(int newDeltaX)
		{
			if (this.Grid != null && this.Grid.gridBagLayoutDragStrategy != null)
			{
				Point mousePos = this.Grid.EditorContainerControl.PointToClient(Control.MousePosition);

				// The drag strategy tracks its own delta, which is expected to match the one
				// passed in here.
				Debug.Assert((this.Grid.gridBagLayoutDragStrategy.CurrentDeltaX == newDeltaX),
					"x not matching up");
                this.Grid.DragSpanMove(mousePos, this, this.Column.Header, this.Column);
				return;
			}

			base.OnNewDeltaX(newDeltaX);
		}


		/// <summary>
		/// Called when we need to resize the element in the vertical direction.
		/// </summary>
		/// <param name="newDeltaY"></param>
		protected override void OnNewDeltaY(int newDeltaY)
		{
			if (this.Grid != null && this.Grid.gridBagLayoutDragStrategy != null)
			{
				Point mousePos = this.Grid.EditorContainerControl.PointToClient(Control.MousePosition);

				Debug.Assert((this.Grid.gridBagLayoutDragStrategy.CurrentDeltaY == newDeltaY),
					"x not matching up");
                this.Grid.DragSpanMove(mousePos, this, this.Column.Header, this.Column);
				return;
			}

			base.OnNewDeltaY(newDeltaY);
		}

		/// <summary>
		/// Specifies whether the adjustment bar is drawn during sizing or not.
		/// </summary>
		protected override bool DrawAdjustmentBarWhileSizing
		{
			get
			{
				if (this.Grid != null && this.Grid.gridBagLayoutDragStrategy != null)
					return false;

				return base.DrawAdjustmentBarWhileSizing;
			}
		}


		/// <summary>
		/// Called when element's adjustment operation is aborted.
		/// </summary>
		public override void OnElementAdjustmentAborted()
		{
			if (this.Grid == null)
				return;

			this.Grid.ResetGridBagLayoutDragStrategy();
		}

		#region MouseEnter/MouseLeave

		/// <summary>
		/// Called when the mouse enters or exits this element.
		/// </summary>
		/// <param name="enter"></param>
		internal void OnMouseEnterLeave(bool enter)
		{
			this.isMouseOverCell = enter;

			UltraGridRow row = this.Row;
			UltraGridLayout layout = row != null ? row.Layout : null;
			CellHottrackInvalidationStyle cellHottrackInvalidationStyle = layout != null ?
				layout.CellHottrackInvalidationStyleResolved :
				CellHottrackInvalidationStyle.Default;

			if (cellHottrackInvalidationStyle != CellHottrackInvalidationStyle.Never)
			{
				if (cellHottrackInvalidationStyle == CellHottrackInvalidationStyle.Always)
				{
					this.DirtyChildElements();
				}

				if (row != null)
				{
					if (row.HasRowHotTrackingAppearances || row.HasCellHotTrackingAppearances(this.Column))
					{
						this.DirtyChildElements();

						CellUIElement cell = this as CellUIElement;
						MergedCellUIElement mergedCell = cell != null ? cell.MergedCellElement : null;

						if (mergedCell != null)
							mergedCell.DirtyChildElements();
					}
				}
			}
		}

		/// <summary>
		/// Called when the mouse enters this element.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			this.OnMouseEnterLeave(true);
		}

		#endregion MouseEnter/MouseLeave

		#region SL8 Cell ToolTips

		private class CellElementToolTipItem : IToolTipItem
		{
			ToolTipInfo IToolTipItem.GetToolTipInfo(Point mousePosition, UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfoDefault)
			{
				CellUIElementBase cell = element as CellUIElementBase;
				
				if ( cell != null )
					cell.CellToolTipHelper(ref toolTipInfoDefault);

				// A value of -1 is passed as the auto-pop delay for every cell tooltip.
				toolTipInfoDefault.AutoPopDelay = -1;

				return toolTipInfoDefault;
			}

			static internal CellUIElementBase.CellElementToolTipItem VALUE = new CellUIElementBase.CellElementToolTipItem();
		}
				
		private void CellToolTipHelper(ref ToolTipInfo toolTipInfo)
		{			
			UltraGridRow row = this.Row;
			UltraGridColumn column = this.Column;
			UltraGridCell cell = null != row && null != column ? row.GetCellIfAllocated(column) : null;
			
			UltraGridLayout layout = null != row ? row.Layout : null;
			UltraGridBase grid = null != layout ? layout.Grid : null;

			if (null == row || null == column || null == grid )
				return;

			EmbeddableUIElementBase embeddableUIElement = this.FindEmbeddableUIElement(false);
			EmbeddableEditorBase editor = null;
			EmbeddableEditorOwnerBase owner = null;

			object ownerContext = null;

			string toolTipText = null;

			bool assignRect = true;

			if (TipStyle.Hide != column.TipStyleCellResolved(cell))
			{
				if (!(null != cell && cell.IsInEditMode))
				{
					EmbeddableEditorOwnerBase editorOwner = row.GetEditorOwnerInfo(column);

					// Explicit tooltip text is shown at the default tooltip location, not over the
					// cell.
					if (null != cell && null != cell.ToolTipTextResolved && cell.ToolTipTextResolved.Length > 0)
					{
						toolTipText = cell.ToolTipTextResolved;

						assignRect = false;
					}
					else if (row is UltraGridFilterRow)
					{
						UltraGridFilterRow filtertRow = (UltraGridFilterRow)row;
						toolTipText = filtertRow.GetCellTooltip(this.Column);
					}
					else if (null != embeddableUIElement)
					{
						// A cut-off editor renders its own tooltip content through the editor,
						// owner and context.
						if (embeddableUIElement.IsDataFullyVisible == false)
						{
							editor = embeddableUIElement.Editor;
							owner = embeddableUIElement.Owner;
							ownerContext = new ToolTipOwnerContext(embeddableUIElement.OwnerContext);
						}
					}
					else
					{
						// check the text elem. first, then draw text with calculated (already!!) properties. 
						DependentTextUIElement textElem = (DependentTextUIElement)this.GetDescendant(typeof(DependentTextUIElement));
						UltraGridBand band = Column.Band;

						if (null != textElem && null != band)
						{
							AppearanceData appData = new AppearanceData();
							Rectangle metric = Rectangle.Empty;
							Row.GetCellRect(Column, ref metric, ref appData);

							// visible rect width.
							Rectangle rcIntersect = this.ClipRect;
							rcIntersect.Intersect(textElem.Rect);
							int visibilewidth = rcIntersect.Width;
							int visibleHeight = rcIntersect.Height;

							Rectangle textRect = GetTextSize(textElem);

							if (false == textRect.IsEmpty)
							{
								// The measured text rect is shrunk slightly before being compared
								// with the visible area. The tooltip appears when the text extends
								// past either side, is at least as wide as the visible area, or is
								// taller than it.
								textRect.Inflate(-1, -2);
								textRect.Width += 1;

								if (textRect.Left < rcIntersect.Left ||
									textRect.Right > rcIntersect.Right ||
									textRect.Width >= visibilewidth ||
									textRect.Height > visibleHeight)
								{
									toolTipText = textElem.Text;
								}
							}
						}
						else if (CellDisplayStyle.FullEditorDisplay != cellDisplayStyle)
						{
							AppearanceData appData = new AppearanceData();
							// Fixed set of appearance properties requested before measuring the
							// cell text. The font built from the result is disposed in the finally
							// block, so a font is never left behind even if measuring throws.
							AppearancePropFlags flags = AppearancePropFlags.FontData;
							Rectangle rectMetric = Rectangle.Empty;
							this.InitAppearance(ref appData, ref flags);

							Font layoutFont = grid.Font;
							Font fontNew = appData.CreateFont(layoutFont);

							if (fontNew != null)
								layoutFont = fontNew;

							try
							{
								toolTipInfo.Font = layoutFont;

								Graphics graphics = this.Column.Layout.GetCachedGraphics();

								string text = this is CellUIElement ? (this as CellUIElement).GetCellTextHelper() : string.Empty;

								if (graphics != null)
								{
									Size textSize = layout.MeasureString(graphics, text, layoutFont,
										editorOwner.IsMultiLine(this) ? this.RectInsideBorders.Width : 0);

									Rectangle visibleRect = this.ClipRect;
									Rectangle insideBorder = this.RectInsideBorders;
									visibleRect = Rectangle.Intersect(visibleRect, insideBorder);
									if (visibleRect.Width < textSize.Width || visibleRect.Height < textSize.Height)
									{
										toolTipText = text;
									}

									this.Column.Layout.ReleaseCachedGraphics(graphics);
									graphics = null;
								}
							}
							finally
							{
								if (fontNew != null)
									fontNew.Dispose();
							}
						}
					}
				}
			}

			if (null != editor && null != owner)
			{
				toolTipInfo.Editor = editor;
				toolTipInfo.EditorOwner = owner;
				toolTipInfo.EditorOwnerContext = ownerContext;
			}
			else
				toolTipInfo.ToolTipText = toolTipText;

			if (toolTipInfo.HasToolTip && assignRect)
			{
				// The tooltip is placed exactly over the cell, so it covers the cut-off text.
				Rectangle toolTipRect = this.Control.RectangleToScreen(this.DrawingRect);
				toolTipInfo.Location = toolTipRect.Location;
				toolTipInfo.Size = toolTipRect.Size;
			}
		}

		private Rectangle GetTextSize(DependentTextUIElement textElement)
		{
			UltraGridColumn column = this.Column;

			if (null != column)
			{
				string text = column.GetCellText(this.Row);

				if (null == text)
					text = string.Empty;

				if (text.Length >= 1)
				{
					AppearanceData appData = new AppearanceData();
					Rectangle metric = Rectangle.Empty;
					this.Row.GetCellRect(this.Column, ref metric, ref appData);

					Rectangle rcPaint = textElement.RectInsideBorders;

					if (rcPaint.IsEmpty)
						return Rectangle.Empty;

					Font layoutFont = this.Column.Layout.Grid.Font;

					Font fontNew = null;
					if (appData.HasFontData)
					{
						fontNew = appData.CreateFont(layoutFont);

						if (fontNew != null)
							layoutFont = fontNew;
					}

					// Get the string format.

					StringFormatFlags stringFormatFlags = 0;

					if (textElement.MultiLine == false)
						stringFormatFlags = StringFormatFlags.NoWrap;

					if (textElement.Vertical)
					{
						stringFormatFlags |= StringFormatFlags.DirectionVertical;
					}

					StringFormat stringFormat = new StringFormat(stringFormatFlags);

					switch (appData.TextHAlign)
					{
						case HAlign.Left:
							stringFormat.Alignment = StringAlignment.Near;
							break;
						case HAlign.Right:
							stringFormat.Alignment = StringAlignment.Far;
							break;
						case HAlign.Center:
							stringFormat.Alignment = StringAlignment.Center;
							break;
					}
					switch (appData.TextVAlign)
					{
						case VAlign.Top:
							stringFormat.LineAlignment = StringAlignment.Near;
							break;
						case VAlign.Bottom:
							stringFormat.LineAlignment = StringAlignment.Far;
							break;
						case VAlign.Middle:
							stringFormat.LineAlignment = StringAlignment.Center;
							break;
					}
					Graphics graphics = column.Layout.GetCachedGraphics();

					Size textSize = column.Layout.MeasureString(graphics, text, layoutFont, stringFormat);

					column.Layout.ReleaseCachedGraphics(graphics);

					if (fontNew != null)
						fontNew.Dispose();

					// Only the measured size is used. It is then aligned inside the element with a
					// 2-pixel margin for left and right alignment; a vertical position is not
					// computed here.
					rcPaint.Size = textSize;

					switch (appData.TextHAlign)
					{
						case HAlign.Left:
							rcPaint.Offset(2, 0);
							break;
						case HAlign.Right:
							rcPaint.X = this.Rect.Right - rcPaint.Width - 2;
							break;
						case HAlign.Center:
							int widthofText = rcPaint.Width;
							int widthofCell = this.Rect.Width;
							rcPaint.X += (widthofCell - widthofText) / 2;
							break;
					}

					return rcPaint;
				}
			}

			return Rectangle.Empty;
		}

		#endregion //SL8 Cell ToolTips

		#region OnMouseLeave
		/// <summary>
		/// Called when the mouse leaves this element.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			this.OnMouseEnterLeave(false);
		}

		#endregion OnMouseLeave

		/// <summary>
		/// Invalidates the element if it's hottracked
		/// </summary>
		internal bool InvalidateIfHotTracked()
		{
			if (this.isMouseOverCell)
			{
				UltraGridRow row = this.Row;
				UltraGridColumn column = this.Column;

				if (row != null && column != null && row.HasCellHotTrackingAppearances(column))
					this.DirtyChildElements();

				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Gets the <see cref="UIRole"/>.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override UIRole UIRole
		{
			get { return StyleUtils.GetRole(this.Band, StyleUtils.Role.Cell); }
		}

		#region MergeAdjacentBorders

		/// <summary>
		/// Used only when merging borders
		/// </summary>
		/// <param name="borderSide"></param>
		/// <returns></returns>
		internal bool CanMergeBorderSide(Border3DSide borderSide)
		{
			UltraGridColumn column = this.column;

			if (column == null)
				return false;

			UIElementBorderStyle borderStyle = column.Band.BorderStyleCellResolved;

			bool isValidBorderStyle = column.Layout.CanMergeAdjacentBorders(borderStyle);

			if (!isValidBorderStyle)
				return false;

			// Merging applies only to sides that are still drawn and only for border styles that
			// can merge.
			return (this.BorderSides & borderSide) == borderSide;
		}

		/// <summary>
		/// Gets the clip rect after resolving any clipping. The drawing rect doesn't respect any clipping
		/// necessary to handle multi-row cells. This method determines what area of the element can be
		/// painted as part of the current draw operation.
		/// </summary>
		/// <returns></returns>
		internal Rectangle GetResolvedClipSelfRect()
		{
			// get the original clip rect which is already clipped to the bounds of the parent 
			// rowcellarea element. it is important that we include this into the clip parameters
			Rectangle clipRect = this.ClipRect;

			// start off by using the clip self rect from the cell element while we are clipping on a non 
			// allocated cell area and if we have a clip rect
			Rectangle clipSelfRect = this.ClipSelfRect;

			if (!clipSelfRect.IsEmpty)
				clipRect = Rectangle.Intersect(clipRect, clipSelfRect);

			RowUIElementBase rowElement = this.GetAncestor(typeof(RowUIElementBase)) as RowUIElementBase;

			if (rowElement != null)
			{
				// The clip is narrowed further by the row's own clip, so cells never draw past a
				// clipped row.
				Rectangle rowClipSelfRect = rowElement.GetResolvedClipSelfRect();
				clipRect.Intersect(rowClipSelfRect);
			}

			return clipRect;
		}

		/// <summary>
		/// Ensures a rectangle to be used in drawing is within the clipping region
		/// </summary>
		/// <param name="rect"></param>
		/// <returns></returns>
		internal Rectangle AdjustRectForClipping(Rectangle rect)
		{
			Rectangle adjustedRect = rect;

			Rectangle drawingRect = this.Rect;
			Rectangle clipSelfRect = this.GetResolvedClipSelfRect();

			int deltaLeft = (clipSelfRect.X - this.Rect.X);
			int deltaTop = (clipSelfRect.Y - this.Rect.Y);
			int deltaRight = (this.Rect.Right - clipSelfRect.Right);
			int deltaBottom = (this.Rect.Bottom - clipSelfRect.Bottom);

			int leftEdgeWidth = (this.CanMergeBorderSide(Border3DSide.Left) ? 1 : 0);
			int topEdgeWidth = (this.CanMergeBorderSide(Border3DSide.Top) ? 1 : 0);


			// if the elements left border is clipped off then adjust the rect to begin at the 
			// next visible content
			if (deltaLeft > leftEdgeWidth)
			{
				int positionOffset = clipSelfRect.X - rect.X;
				adjustedRect.X += positionOffset;
				adjustedRect.Width -= positionOffset;
			}

			if (deltaTop > topEdgeWidth)
			{
				int positionOffset = clipSelfRect.Y - rect.Y;
				adjustedRect.Y += positionOffset;
				adjustedRect.Height -= positionOffset;
			}

			if (deltaRight > 0)
			{
				adjustedRect.Width -= rect.Right - clipSelfRect.Right;
			}

			if (deltaBottom > 0)
			{
				adjustedRect.Height -= rect.Bottom - clipSelfRect.Bottom;
			}

			return adjustedRect;
		}

		internal UltraGridCell[] GetAllCellsFromPosition(bool right)
		{
			UIElement containerElement = this.parentElement;

			if (this.parentElement == null)
				return null;

			List<UltraGridCell> cells = new List<UltraGridCell>();

			// Only cells that overlap this cell vertically and lie further right, or left, are
			// collected. Rects that touch at an edge count as vertically touching when the other
			// cell is above.
			foreach (UIElement child in containerElement.ChildElements)
			{
				if (child == this)
					continue;

				CellUIElementBase cell = child as CellUIElementBase;
				if (child == null)
					continue;

				Rectangle rect = child.Rect;

				// first exclude all cells that are on the left/right depending upon which side we are checking
				bool isPositionedAppropriately = right
					? rect.X > this.Rect.X
					: rect.Right < this.Rect.Right;

				if (!isPositionedAppropriately)
					continue;

				bool isVerticallyTouching = false;

				if (rect.Y < Rect.Y)
					isVerticallyTouching = (rect.Bottom >= Rect.Top);
				else if (rect.Y < Rect.Bottom)
					isVerticallyTouching = true;


				if (isVerticallyTouching == false)
					continue;

				// now get the cell, and make sure it is not null
				UltraGridCell childCell = child.GetContext(typeof(UltraGridCell)) as UltraGridCell;

				if (childCell != null)
					cells.Add(childCell);
			}

			return cells.ToArray();
		}
		#endregion //MergeAdjacentBorders

        #region UIAep helper methods

        protected override IRawElementProviderFragment CreateUIAutomationProvider()
        {
            RowColRegionIntersectionUIElement rowColRegion = this.GetAncestor(typeof(RowColRegionIntersectionUIElement)) as RowColRegionIntersectionUIElement;
            
            if (rowColRegion != null)
            {
                RowColRegionIntersectionUIElement.RowUiaProviderStub rowStub =
                    (RowColRegionIntersectionUIElement.RowUiaProviderStub)rowColRegion.GetRowUiaProviderStub(this.Row);

                if (rowStub != null)
                {
                    // The provider comes from the row's stub in the scroll region intersection, so
                    // a cell has one provider no matter which element asks. Outside an
                    // intersection, or when there is no stub, the result is null.
                    return rowStub.GetCellUiaProviderStub(this.Cell).Provider;
                }
            }

            return null;
        }

        public override IRawElementProviderFragment UIAutomationProvider
        {
            get
            {
                // A provider is looked up on every read; nothing is cached here.
                return this.CreateUIAutomationProvider();
            }
        }

        public override bool IsUiaElement
        {
            get
            {
                return true;
            }
        }

        #endregion
	}
}
