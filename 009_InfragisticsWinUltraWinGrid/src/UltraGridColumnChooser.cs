using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A control that lists the columns of a grid (its <see cref="SourceGrid"/>) with a check box each: unchecking
	/// a column hides it in the grid, and columns can be dragged between the list and the grid.
	/// </summary>
	[ ToolboxItem(true) ]
	public class UltraGridColumnChooser : ContainerControl
	{
		#region Member Variables

		private const string ValueColumnKey = "Value";
		private const string VisibleColumnKey = "Visible";

		private ColumnChooserGrid displayGrid;
		private UltraGridBase sourceGrid;
		private UltraGridBand currentBand;
		private MultipleBandSupport multipleBandSupport = MultipleBandSupport.AllowSelection;
		private bool multiSelectEnabled = true;
		private bool needsReinitialization = true;
		private bool initializing;

		/// <summary>
		/// True while the chooser has the focus, so its selected items draw as active.
		/// </summary>
		internal bool drawAsActive;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraGridColumnChooser"/>.
		/// </summary>
		public UltraGridColumnChooser( )
		{
			this.displayGrid = new ColumnChooserGrid( );
			this.displayGrid.Dock = DockStyle.Fill;
			this.displayGrid.CreationFilter = new ColumnChooserGridCreationFilter( this );
			this.displayGrid.DrawFilter = new ColumnChooserGridDrawFilter( this );
			this.Controls.Add( this.displayGrid );
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Returns the grid that lists the columns.
		/// </summary>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public ColumnChooserGrid DisplayGrid
		{
			get { return this.displayGrid; }
		}

		/// <summary>
		/// Returns or sets the grid whose columns are listed.
		/// </summary>
		[ LocalizedDescription("LD_UltraGridColumnChooser_P_SourceGrid") ]
		[ DefaultValue(null) ]
		public UltraGridBase SourceGrid
		{
			get { return this.sourceGrid; }
			set
			{
				if ( value == this.sourceGrid )
					return;

				if ( null != this.sourceGrid )
					this.sourceGrid.UnRegisterColumnChooser( this );

				this.sourceGrid = value;
				this.currentBand = null;

				if ( null != this.sourceGrid )
					this.sourceGrid.RegisterColumnChooser( this );

				this.SetNeedsReinitialization( );
			}
		}

		/// <summary>
		/// Returns or sets the band whose columns are listed; null lists the columns of all bands when
		/// several bands are supported.
		/// </summary>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public UltraGridBand CurrentBand
		{
			get { return this.currentBand; }
			set
			{
				if ( value != this.currentBand )
				{
					this.currentBand = value;
					this.SetNeedsReinitialization( );
				}
			}
		}

		/// <summary>
		/// Returns or sets whether the columns of several bands are listed.
		/// </summary>
		[ LocalizedDescription("LD_UltraGridColumnChooser_P_MultipleBandSupport") ]
		[ DefaultValue(MultipleBandSupport.AllowSelection) ]
		public MultipleBandSupport MultipleBandSupport
		{
			get { return this.multipleBandSupport; }
			set
			{
				if ( value != this.multipleBandSupport )
				{
					this.multipleBandSupport = value;
					this.SetNeedsReinitialization( );
				}
			}
		}

		/// <summary>
		/// Returns or sets whether several columns can be selected and checked together.
		/// </summary>
		[ LocalizedDescription("LD_UltraGridColumnChooser_P_MultiSelectEnabled") ]
		[ DefaultValue(true) ]
		public bool MultiSelectEnabled
		{
			get { return this.multiSelectEnabled; }
			set { this.multiSelectEnabled = value; }
		}

		/// <summary>
		/// True while columns are dragged out of this chooser: its list holds the mouse during the drag.
		/// </summary>
		internal bool IsDraggingFromThisColumnChooser
		{
			get { return null != this.displayGrid && this.displayGrid.Capture; }
		}

		#endregion Properties

		#region Methods

		#region Initialization

		/// <summary>
		/// Marks the list as out of date; it is built again before the chooser is drawn next.
		/// </summary>
		internal void SetNeedsReinitialization( )
		{
			this.needsReinitialization = true;

			if ( null != this.displayGrid && !this.displayGrid.IsDisposed )
				this.displayGrid.Invalidate( );
		}

		/// <summary>
		/// Builds the list of columns from the source grid when it is out of date.
		/// </summary>
		internal void VerifyInitialized( )
		{
			if ( !this.needsReinitialization || this.initializing )
				return;

			this.initializing = true;

			try
			{
				this.needsReinitialization = false;

				DataTable table = new DataTable( );
				table.Columns.Add( ValueColumnKey, typeof( ColumnBandHolder ) );
				table.Columns.Add( VisibleColumnKey, typeof( bool ) );

				if ( null != this.sourceGrid && null != this.sourceGrid.DisplayLayout )
				{
					foreach ( UltraGridBand band in this.sourceGrid.DisplayLayout.SortedBands )
					{
						if ( !this.IsBandListed( band ) )
							continue;

						foreach ( UltraGridColumn column in band.Columns )
						{
							if ( ExcludeFromColumnChooser.True == column.ExcludeFromColumnChooserResolved )
								continue;

							table.Rows.Add( new ColumnBandHolder( column ), !column.Hidden );
						}
					}
				}

				this.displayGrid.DataSource = table;
			}
			finally
			{
				this.initializing = false;
			}
		}

		private bool IsBandListed( UltraGridBand band )
		{
			if ( null != this.currentBand )
				return band == this.currentBand;

			// Without a current band, only the first band is listed unless several are supported.
			return MultipleBandSupport.AllowSelection == this.multipleBandSupport || 0 == band.Index;
		}

		/// <summary>
		/// Returns the size that shows the listed columns, scaled by the zoom factor.
		/// </summary>
		internal Size GetIdealSize( bool includeBorders, float zoomFactor )
		{
			this.VerifyInitialized( );

			int rowHeight = this.Font.Height + 6;
			int rowCount = Math.Max( 4, Math.Min( 15, this.displayGrid.Rows.Count ) );
			Size size = new Size( 180, rowCount * rowHeight + SystemInformation.HorizontalScrollBarHeight );

			if ( includeBorders )
				size += new Size( 4, 4 );

			return new Size( (int)( size.Width * zoomFactor ), (int)( size.Height * zoomFactor ) );
		}

		#endregion Initialization

		#region Visible check box

		/// <summary>
		/// Toggles the check box of a listed column and hides or shows the column in the source grid.
		/// </summary>
		internal static void ToggleVisibleCellCheckState( UltraGridCell visibleCell )
		{
			if ( null == visibleCell || null == visibleCell.Row )
				return;

			bool visible = !( visibleCell.Value is bool && (bool)visibleCell.Value );
			visibleCell.Value = visible;

			UltraGridColumn column = ColumnBandHolder.GetWrappedValue( visibleCell.Row.Cells[ValueColumnKey] ) as UltraGridColumn;

			if ( null != column )
				column.Hidden = !visible;
		}

		#endregion Visible check box

		#region Drag

		/// <summary>
		/// Returns the element of the column's header in the list, or null when it is not shown.
		/// </summary>
		internal UIElement GetHeaderUIElement( UltraGridColumn column )
		{
			UIElement root = null != this.displayGrid.DisplayLayout ? this.displayGrid.DisplayLayout.UIElement : null;

			if ( null == root || null == column )
				return null;

			return FindHeaderElement( root, column.Header );
		}

		private static UIElement FindHeaderElement( UIElement element, HeaderBase header )
		{
			ColumnChooserGridCreationFilter.GridHeaderElement headerElement = element as ColumnChooserGridCreationFilter.GridHeaderElement;

			if ( null != headerElement && headerElement.Header == header )
				return headerElement;

			foreach ( UIElement child in element.ChildElements )
			{
				UIElement found = FindHeaderElement( child, header );

				if ( null != found )
					return found;
			}

			return null;
		}

		/// <summary>
		/// Follows a column drag of the source grid; the chooser draws as a drop target while the mouse is over it.
		/// </summary>
		internal void OnDragMove( Point mousePosOnScreen )
		{
			bool over = this.ClientRectangle.Contains( this.PointToClient( mousePosOnScreen ) );

			if ( over != this.drawAsActive )
			{
				this.drawAsActive = over;
				this.displayGrid.Invalidate( );
			}
		}

		/// <summary>
		/// Ends a column drag: the list is built again since a column may have been hidden or shown.
		/// </summary>
		internal void OnDragEnd( )
		{
			this.drawAsActive = this.ContainsFocus;
			this.SetNeedsReinitialization( );
		}

		#endregion Drag

		#region Overrides

		/// <summary>
		/// Selected items draw as active while the chooser has the focus.
		/// </summary>
		protected override void OnEnter( EventArgs e )
		{
			this.drawAsActive = true;
			this.displayGrid.Invalidate( );
			base.OnEnter( e );
		}

		/// <summary>
		/// Selected items draw as inactive once the focus leaves.
		/// </summary>
		protected override void OnLeave( EventArgs e )
		{
			this.drawAsActive = false;
			this.displayGrid.Invalidate( );
			base.OnLeave( e );
		}

		/// <summary>
		/// Unregisters from the source grid.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && null != this.sourceGrid )
			{
				this.sourceGrid.UnRegisterColumnChooser( this );
				this.sourceGrid = null;
			}

			base.Dispose( disposing );
		}

		#endregion Overrides

		#endregion Methods

		#region ColumnBandHolder

		/// <summary>
		/// The value of a row of the list: the column (or band) the row stands for.
		/// </summary>
		internal class ColumnBandHolder
		{
			private readonly object value;

			internal ColumnBandHolder( object value )
			{
				this.value = value;
			}

			/// <summary>
			/// The column or band.
			/// </summary>
			internal object Value
			{
				get { return this.value; }
			}

			/// <summary>
			/// Returns the column or band held by the cell's value, or null.
			/// </summary>
			internal static object GetWrappedValue( UltraGridCell valueCell )
			{
				ColumnBandHolder holder = null != valueCell ? valueCell.Value as ColumnBandHolder : null;
				return null != holder ? holder.value : null;
			}

			/// <summary>
			/// The caption of the column or band, shown when the value is drawn as text.
			/// </summary>
			public override string ToString( )
			{
				UltraGridColumn column = this.value as UltraGridColumn;

				if ( null != column )
					return column.Header.Caption;

				UltraGridBand band = this.value as UltraGridBand;
				return null != band ? band.Key : string.Empty;
			}
		}

		#endregion ColumnBandHolder
	}
}
