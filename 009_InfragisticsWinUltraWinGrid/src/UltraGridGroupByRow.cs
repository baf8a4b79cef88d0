using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	#region UltraGridGroupByRow Class

	/// <summary>
	/// A row that groups the rows of a band that have the same value in a group-by column.
	/// </summary>
	/// <remarks>
	/// <p class="body">Group-by rows are made by the rows collection when the band has group-by
	/// columns. The rows of the group are the rows of its <see cref="Rows"/> collection: data rows,
	/// or the group-by rows of the next group-by column.</p>
	/// </remarks>
	public class UltraGridGroupByRow : UltraGridRow
	{
		#region Member Variables

		private UltraGridColumn column;
		private object value;
		private object editorContext;
		private string description;
		private UltraGridSummaryRow summaryRow;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Creates the group-by row of the column's value in the rows collection.
		/// </summary>
		internal UltraGridGroupByRow( RowsCollection parentCollection, UltraGridColumn column, object value )
			: base( parentCollection.Band, parentCollection )
		{
			this.column = column;
			this.value = value;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Returns the group-by column whose value the rows of the group share.
		/// </summary>
		public UltraGridColumn Column
		{
			get { return this.column; }
		}

		/// <summary>
		/// Returns the value the rows of the group share.
		/// </summary>
		public object Value
		{
			get { return this.value; }
		}

		internal void InternalSetValue( object value )
		{
			this.value = value;
			this.description = null;
		}

		/// <summary>
		/// Returns the rows of the group.
		/// </summary>
		public RowsCollection Rows
		{
			get { return this.ChildBands[this.Band].Rows; }
		}

		/// <summary>
		/// Returns the level of the group-by row: 0 for the first group-by column.
		/// </summary>
		public int GroupByRowLevel
		{
			get { return this.Band.SortedColumns.IndexOf( this.column ); }
		}

		/// <summary>
		/// Returns or sets the text the group-by row shows; by default the resolved description mask with the column's caption, the value and the number of rows.
		/// </summary>
		public override string Description
		{
			get
			{
				if ( null != this.description )
					return this.description;

				string caption = null != this.column ? this.column.Header.Caption : string.Empty;
				string valueText = null == this.value || DBNull.Value == this.value ? string.Empty : this.value.ToString( );
				return this.Band.GroupByRowDescriptionMaskResolved.Replace( "[caption]", caption ).Replace( "[value]", valueText ).Replace( "[count]", this.Rows.Count.ToString( ) );
			}
			set
			{
				if ( this.description != value )
				{
					this.description = value;
					this.NotifyPropChange( PropertyIds.Description );
				}
			}
		}

		/// <summary>
		/// Returns true: the row is a group-by row.
		/// </summary>
		public override bool IsGroupByRow
		{
			get { return true; }
		}

		/// <summary>
		/// Returns true when the group has rows.
		/// </summary>
		public override bool IsExpandable
		{
			get { return this.Rows.Count > 0; }
		}

		internal override bool ShowAsExpanded
		{
			get { return this.Expanded; }
		}

		/// <summary>
		/// Returns or sets whether the group shows its rows; always true where the band's group-by rows are always expanded.
		/// </summary>
		public override bool Expanded
		{
			get { return base.Expanded || GroupByRowExpansionStyle.AlwaysExpanded == this.Band.GroupByRowExpansionStyleResolved; }
			set { base.Expanded = value; }
		}

		internal object EditorContext
		{
			get { return this.editorContext; }
			set { this.editorContext = value; }
		}

		/// <summary>
		/// Group-by rows have no cells.
		/// </summary>
		internal override bool SupportsCells
		{
			get { return false; }
		}

		internal override UIElementBorderStyle BorderStyleResolved
		{
			get { return this.Band.BorderStyleRowResolved; }
		}

		internal UltraGridSummaryRow SummaryRow
		{
			get
			{
				if ( null == this.summaryRow )
					this.summaryRow = new UltraGridSummaryRow( this.Rows, SummaryDisplayAreaContext.GetInGroupByRowsSummariesContext( this ) );
				return this.summaryRow;
			}
		}

		#endregion // Properties

		#region UI elements

		internal override UIElement CreateRowUIElement( UIElement parent )
		{
			return new GroupByRowUIElement( parent, this );
		}

		internal override void InitializeUIElement( UIElement elem )
		{
			( (GroupByRowUIElement)elem ).InitializeRow( this );
		}

		internal override bool IsUIElementCompatible( UIElement parent, UIElement elem )
		{
			return elem is GroupByRowUIElement;
		}

		internal override bool HasSameContext( UIElement parent, UIElement elem )
		{
			GroupByRowUIElement groupByRowElem = elem as GroupByRowUIElement;
			return null != groupByRowElem && this == groupByRowElem.GroupByRow;
		}

		#endregion // UI elements

		#region Methods

		internal void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool hotTracking )
		{
			this.ResolveAppearance( ref appData, ref requestedProps, false, hotTracking, false );
		}

		/// <summary>
		/// Returns the first data row of the group, looking into nested groups.
		/// </summary>
		internal UltraGridRow FindFirstRegularRow( )
		{
			foreach ( UltraGridRow row in this.Rows )
			{
				UltraGridGroupByRow groupByRow = row as UltraGridGroupByRow;
				UltraGridRow regularRow = null != groupByRow ? groupByRow.FindFirstRegularRow( ) : row;
				if ( null != regularRow )
					return regularRow;
			}
			return null;
		}

		/// <summary>
		/// Returns the size of the description text in the group-by row's font.
		/// </summary>
		internal Size GetDescriptionSize( bool singleLine )
		{
			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags flags = AppearancePropFlags.FontData;
			this.ResolveAppearance( ref appData, ref flags, false, false, false );

			UltraGridBase grid = this.Layout.Grid;
			Font baseFont = null != grid ? grid.Font : Control.DefaultFont;
			Font font = appData.CreateFont( baseFont ) ?? baseFont;
			try
			{
				TextFormatFlags format = singleLine ? TextFormatFlags.SingleLine : TextFormatFlags.WordBreak;
				return TextRenderer.MeasureText( this.Description ?? string.Empty, font, new Size( int.MaxValue, int.MaxValue ), format );
			}
			finally
			{
				if ( font != baseFont )
					font.Dispose( );
			}
		}

		/// <summary>
		/// A right click on the group-by row activates it.
		/// </summary>
		internal void ClickRight( )
		{
			if ( null != this.Layout && null != this.Layout.Grid && !this.IsActiveRow )
				this.Layout.Grid.ActiveRow = this;
		}

		#endregion // Methods

		#region UseCellDataAsImage

		/// <summary>
		/// Set as the image of a group-by row's appearance to show the group's cell value as its image.
		/// </summary>
		public class UseCellDataAsImage
		{
		}

		#endregion // UseCellDataAsImage
	}

	#endregion // UltraGridGroupByRow Class
}
