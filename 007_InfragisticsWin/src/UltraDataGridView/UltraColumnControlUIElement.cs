using System;
using System.Windows.Forms;
using Infragistics.Shared;
using System.Drawing;



namespace Infragistics.Win.UltraDataGridView
{
	/// <summary>
	/// Represents the control container for attached editors.
	/// </summary>
	public class UltraColumnControlUIElement : ControlUIElementBase
	{
		#region Constant

		/// <summary>
		/// Only these control events are routed to the element; mouse down and up come separately
		/// through the internal methods below.
		/// </summary>
		private const ProcessEvent EVENTS_TO_PROCESS = ProcessEvent.Click |
			ProcessEvent.Disposed | ProcessEvent.DoubleClick | ProcessEvent.FontChanged |
			ProcessEvent.GotFocus | ProcessEvent.KeyDown | ProcessEvent.LostFocus |
			ProcessEvent.MouseEnter | ProcessEvent.MouseHover | ProcessEvent.MouseLeave |
			ProcessEvent.MouseMove | ProcessEvent.ParentChanged | ProcessEvent.Resize |
			ProcessEvent.VisibleChanged;

		#endregion // Constant

		#region Member Variables

		private DataGridView grid;
		private UltraColumnBase column;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes an instance of the <see cref="UltraColumnControlUIElement"/> class.
		/// </summary>
		/// <param name="grid">The DataGridView control containing the cell</param>
		/// <param name="ultraControl">The IUltraControl for the editor that is hosted in this element</param>
		public UltraColumnControlUIElement(DataGridView grid, IUltraControl ultraControl)
			: base(grid, ultraControl, EVENTS_TO_PROCESS)
		{
			this.grid = grid;
			// Null when the control is not an UltraColumnBase; PositionChildElements then fails on
			// this.column.Index.
			this.column = ultraControl as UltraColumnBase;
		}

		#endregion constructor

		internal UltraColumnBase lastColumnInEditMode;

		#region GetElementFromCell

		internal EmbeddableUIElementBase GetElementFromCell( UltraDataGridViewCell cell )
		{
			// The children are built on first lookup so cell queries work before any paint has
			// laid them out.
			if ( this.ChildElements.Count == 0 )
				this.VerifyChildElements( true );

			return this.GetElementFromCell( cell, this.ChildElements );
		}

		/// <summary>
		/// Attempts to retrieve the element associated with the specified cell in the specified collection.
		/// </summary>
		/// <param name="cell">The cell whose element we wish to retrieve.</param>
		/// <param name="elements">The collection of elements in which the element should be found.</param>
		/// <returns>The element associated with the specified cell in the specified collection, or null
		/// if no such element exists.</returns>
		public EmbeddableUIElementBase GetElementFromCell( UltraDataGridViewCell cell, UIElementsCollection elements )
		{
			// A linear search by owner context; only displayed rows have elements, so others
			// return null.
			foreach ( UIElement e in elements )
			{
				EmbeddableUIElementBase element = e as EmbeddableUIElementBase;

				if ( element != null && element.OwnerContext == cell )
					return element;
			}

			return null;
		} 

		#endregion // GetElementFromCell

		#region Internal (to assembly) Events

		internal void InternalProcessMouseDown( object sender, MouseEventArgs e )
		{
			this.ProcessMouseDown( sender, e );
		}

		internal void InternalProcessMouseUp( object sender, MouseEventArgs e )
		{
			this.ProcessMouseUp( sender, e );
		}

		#endregion //Internal (to assembly) Events		
    
		#region PositionChildElements

		/// <summary>
		/// Must be implemented to position the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// The old elements are kept so each cell can reuse its element instead of creating a
			// new one on every layout.
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			int column = this.column.Index;

			// A column that is scrolled out of view keeps an empty child list, so every cell
			// lookup returns null.
			if ( this.grid.GetColumnDisplayRectangle( column, false ).IsEmpty )
				return;

			// A grid with no displayed cell starts at -1, which skips the loop and leaves no
			// elements.
			int rowIndex = this.grid.FirstDisplayedCell == null ? -1 : this.grid.FirstDisplayedCell.RowIndex;

			while ( rowIndex >= 0 )
			{
				UltraDataGridViewCell cell = this.grid.Rows[rowIndex].Cells[this.column.Index] as UltraDataGridViewCell;

				// Passing the old element lets the editor reuse it for the same cell.
				UIElement element = cell.Column.Editor.GetEmbeddableElement( this, this.column.Owner, cell, this.GetElementFromCell( cell, oldElements ) );

				this.ChildElements.Add( element );

				Rectangle cellRect = cell.GetCellRectInsideBorders();

				element.Rect = cellRect;

				// GetNextRow returns -1 after the last displayed row, which ends the loop.
				rowIndex = this.grid.Rows.GetNextRow( rowIndex, DataGridViewElementStates.Displayed );
			}
		}

		#endregion // PositionChildElements
    }
}
