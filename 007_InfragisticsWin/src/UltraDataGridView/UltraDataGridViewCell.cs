using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Globalization;



namespace Infragistics.Win.UltraDataGridView
{
	/// <summary>
	/// Represents a cell whose display and input are handled by the editor of its owning <see cref="UltraColumnBase"/>.
	/// </summary>
	/// <seealso cref="UltraColumnBase.ColumnOwner"/>
	public class UltraDataGridViewCell : DataGridViewCell, IDataGridViewEditingCell
	{
		internal object editorContext;
		internal bool valueChanged;

		/// <summary>
		/// The <see cref="UltraDataGridView.UltraColumnBase"/> instance that is controlling the display and input of this cell.
		/// </summary>
		public UltraColumnBase Column
		{
			get
			{
				// Null while the cell is not in a grid; several members below dereference Column
				// without checking.
				if ( this.DataGridView == null )
					return null;

				return this.DataGridView.Columns[this.ColumnIndex] as UltraColumnBase; 
			}
		}

		internal bool EditorIsInEditMode
		{
			get
			{
				// True only when this exact cell owns the element being edited, since one editor
				// serves every cell in the column.
				EmbeddableEditorBase editor = this.Column.Editor;
				return editor.IsInEditMode && editor.ElementBeingEdited.OwnerContext == this;
			}
		}

		/// <summary>
		/// The default value for a new row.
		/// </summary>
		public override object DefaultNewRowValue
		{
			get
			{
				if ( this.Column == null )
					return DBNull.Value;

				return this.Column.DefaultNewRowValue; 
			}
		}

		/// <summary>
		/// Now relies on column owner for its type.
		/// </summary>
		public override Type EditType
		{
			get
			{
				// Null tells the grid not to create its own editing control; editing goes through
				// the column's embedded editor.
				return null;
			}
		}

		#region Paint
		protected override void Paint( Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts )
		{
			// The border is painted first so the editor, drawn into the inner rectangle, cannot
			// cover it.
			this.PaintBorder( graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle );

			Rectangle cellContentBounds = this.GetCellRectInsideBorders( cellBounds, advancedBorderStyle );

			// Draw using the content rect intersected with the clip bounds
			// to avoid graphical artifacts.
			this.Column.ControlUIElement.Draw( graphics, Rectangle.Intersect( cellContentBounds , clipBounds ),false, AlphaBlendMode.Optimized );

			Rectangle valueArea = this.Column.GetValueAreaRect( this );

			// The icon is placed from the value area rather than the cell bounds so it sits beside
			// the text inside the editor.
			this.PaintErrorIcon( graphics, clipBounds, valueArea, this.GetErrorText( this.RowIndex ) );
		}
		#endregion // Paint

		/// <summary>
		/// Notifies the column of the mouse down before the base processing.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseDown( DataGridViewCellMouseEventArgs e )
		{
			this.Column.OnCellMouseDown( e );

			base.OnMouseDown( e );
		}

		#region OnMouseUp
		/// <summary>
		/// Raises the MouseUp event.
		/// </summary>
		/// <param name="e">Provides information about the event.</param>
		protected override void OnMouseUp( DataGridViewCellMouseEventArgs e )
		{
			this.Column.OnCellMouseUp( e );

			base.OnMouseUp( e );
		}

		#endregion // OnMouseUp

		#region KeyEntersEditMode
		/// <summary>
		/// Identifies whether or not the key should cause the cell to go into edit mode.
		/// </summary>
		/// <param name="e">The <see cref="KeyEventArgs"/> instance containing the key information.</param>
		/// <returns>True if the key can start edit mode.</returns>
		public override bool KeyEntersEditMode( KeyEventArgs e )
		{
			return base.KeyEntersEditMode( e );
		}
		#endregion // KeyEntersEditMode

		#region OnKeyDown

		/// <summary>
		/// Raises the KeyDown event.
		/// </summary>
		/// <param name="e">Provides information about the event.</param>
		/// <param name="rowIndex">The associated row's index.</param>
		protected override void OnKeyDown(KeyEventArgs e, int rowIndex)
		{
			// The grid runs first; if it marks the key handled, the column never sees it.
			base.OnKeyDown (e, rowIndex);

			if (e.Handled)
				return;

			this.Column.OnCellKeyDown( e, rowIndex );
		}
		#endregion //OnKeyDown

		#region OnKeyPress

		/// <summary>
		/// Raises the key press event.
		/// </summary>
		/// <param name="e">The event args.</param>
		/// <param name="rowIndex">The associated row's index.</param>
		protected override void OnKeyPress(KeyPressEventArgs e, int rowIndex)
		{
			base.OnKeyPress (e, rowIndex);

			if (e.Handled)
				return;

			this.Column.OnCellKeyPress( e, rowIndex );
		}

		#endregion // OnKeyPress

		#region FormattedValueType
		public override Type FormattedValueType
		{
			get
			{
				return this.Column.FormattedValueType;
			}
		}

		#endregion FormattedValueType

		#region ParseFormattedValue
		public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
		{
			// The type converters supplied by the grid are ignored; the column parses the value
			// itself.
			return this.Column.ParseFormattedValue( formattedValue, cellStyle );
		}
		#endregion ParseFormattedValue

		#region GetPreferredSize

		protected override Size GetPreferredSize( Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex, Size constraintSize )
		{
			// Size is decided by the column per row; the graphics, style and constraint are not
			// used.
			return this.Column.GetPreferredCellSize( rowIndex );
		}

		protected override Rectangle GetContentBounds(Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex)
		{
			return base.GetContentBounds (graphics, cellStyle, rowIndex);
		}
		#endregion // GetPreferredSize

		#region GetErrorIconBounds

		protected override Rectangle GetErrorIconBounds( Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex )
		{
			// Empty when errors are hidden or the text is empty, so the grid draws no icon and
			// reserves no space.
			if ( this.DataGridView == null || rowIndex < 0 || this.Column == null || !this.DataGridView.ShowCellErrors || string.IsNullOrEmpty( this.GetErrorText( rowIndex ) ) )
				return Rectangle.Empty;

			Rectangle valueArea = this.Column.GetValueAreaRect( this );

			// if the area is too narrow/short then don't bother trying to draw the error icon
			if ( valueArea.Width < 20 || valueArea.Height < 13 )
				return Rectangle.Empty;

			// the value area is not based on the grid so we need to offset it to the coordinates based
			// on the cell
			Rectangle cellDisplayRectangle = this.DataGridView.GetCellDisplayRectangle( this.ColumnIndex, this.RowIndex, false );
			// The value area is in grid coordinates while the grid expects cell-relative bounds;
			// for example a value area at X 130 in a cell at X 100 becomes X 30.
			valueArea.X -= cellDisplayRectangle.X;
			valueArea.Y -= cellDisplayRectangle.Y;

			// leave 4 pixels to the right of the error icon
			Rectangle errorIconBounds = new Rectangle( valueArea.Right - 4 - 12, valueArea.Y +( valueArea.Height - 11 ) / 2, 12, 11 );

			return errorIconBounds;
		}

		#endregion // GetErrorIconBounds

		#region CreateAccessibilityInstance

		protected override AccessibleObject CreateAccessibilityInstance()
		{
			return base.CreateAccessibilityInstance();
		}

		#endregion //CreateAccessibilityInstance

		#region ToString

		public override string ToString()
		{
			return "UltraDataGridViewCell { ColumnIndex=" + this.ColumnIndex.ToString( CultureInfo.CurrentCulture ) + ", RowIndex=" + this.RowIndex.ToString( CultureInfo.CurrentCulture ) + " }";
		}

		#endregion // ToString

		#region ValueType

		public override Type ValueType
		{
			get
			{
				Type t = base.ValueType;
				if ( t != null )
					return t;

				// A column with no explicit value type falls back to its default; the cast throws
				// if the owning column is not an UltraColumnBase.
				return ((UltraColumnBase)this.OwningColumn).DefaultValueType;
			}
			set
			{
				base.ValueType = value;
			}
		}

		#endregion // ValueType

		#region GetCellRectInsideBorders (Size)

		/// <summary>
		/// Used when no advanced border style is available, such as during layout, so the widths
		/// come from the grid's CellBorderStyle.
		/// </summary>
		internal Rectangle GetCellRectInsideBorders()
		{
			Rectangle cellBounds = this.DataGridView.GetCellDisplayRectangle(this.ColumnIndex, this.RowIndex, false);

			Rectangle borderWidths = this.GetBorderWidthsWithoutAdvancedBorderStyle();

			// Width loses only Right, because X and Y shift the origin; for Single, (0, 0, 1, 1)
			// trims one pixel at the right and bottom.
			cellBounds.Offset( borderWidths.X, borderWidths.Y );
			cellBounds.Width -= borderWidths.Right;
			cellBounds.Height -= borderWidths.Bottom;

			return cellBounds;
		} 

		#endregion // GetCellRectInsideBorders (Size)

		#region GetCellRectInsideBorders (Size, AdvancedBorderStyle)
		internal Rectangle GetCellRectInsideBorders( Rectangle cellBounds, DataGridViewAdvancedBorderStyle advancedBorderStyle )
		{
			Rectangle borderWidths = this.BorderWidths( advancedBorderStyle );

			cellBounds.Offset( borderWidths.X, borderWidths.Y );
			cellBounds.Width -= borderWidths.Right;
			cellBounds.Height -= borderWidths.Bottom;

			return cellBounds;
		}

		#endregion //GetCellRectInsideBorders

        #region GetBorderWidthsWithoutAdvancedBorderStyle

		private Rectangle GetBorderWidthsWithoutAdvancedBorderStyle()
		{
			// Each rectangle holds left, top, right and bottom border widths, not a position and
			// size.
			switch (this.DataGridView.CellBorderStyle)
			{
				case DataGridViewCellBorderStyle.Raised:
				case DataGridViewCellBorderStyle.Sunken:
					return new Rectangle(1, 1, 1, 1);
				case DataGridViewCellBorderStyle.RaisedHorizontal:
				case DataGridViewCellBorderStyle.SunkenHorizontal:
					return new Rectangle( 0, 1, 0, 1 );
				case DataGridViewCellBorderStyle.RaisedVertical:
				case DataGridViewCellBorderStyle.SunkenVertical:
					return new Rectangle( 1, 0, 1, 0 );
				case DataGridViewCellBorderStyle.Single:
					return new Rectangle( 0, 0, 1, 1 );
				case DataGridViewCellBorderStyle.SingleHorizontal:
					return new Rectangle( 0, 0, 0, 1 );
				case DataGridViewCellBorderStyle.SingleVertical:
					return new Rectangle( 0, 0, 1, 0 );
				default:
					return new Rectangle( 0, 0, 0, 0 );
			}
		} 
		#endregion // GetBorderWidthsWithoutAdvancedBorderStyle

		#region Explicit implementation of IDataGridViewEditingCell

		object IDataGridViewEditingCell.EditingCellFormattedValue
		{
			get
			{
				// The formatted value comes from the column, since its editor holds the text being
				// edited.
				return this.Column.GetFormattedValue( DataGridViewDataErrorContexts.Formatting, this );
			}
			set
			{
				this.Column.FormattedValue = value;
			}
		}

		/// <summary>
		/// The column prepares its shared editor for this cell, so the editor must not be left
		/// editing another cell.
		/// </summary>
		void IDataGridViewEditingCell.PrepareEditingCellForEdit( bool selectAll )
		{
			this.Column.PrepareForEdit( selectAll, this );
		}

		bool IDataGridViewEditingCell.EditingCellValueChanged
		{
			get
			{
				return this.valueChanged;
			}
			set
			{
				this.valueChanged = value;
			}
		}

		object IDataGridViewEditingCell.GetEditingCellFormattedValue( DataGridViewDataErrorContexts context )
		{
			return this.Column.GetFormattedValue( context, this );
		}

		#endregion
	}
}
