using System;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A control that stands for a grid cell outside the grid, for example on a row edit
	/// template. It is styled through its own <see cref="UltraGridCellProxyRole"/>.
	/// </summary>
	public class UltraGridCellProxy : UltraControlBase
	{
		#region Private Members

		private UltraGridCellProxyUIElement controlElement;
		private string columnKey;

		#endregion // Private Members

		#region ColumnKey

		/// <summary>
		/// Returns or sets the key of the column whose cell the proxy stands for.
		/// </summary>
		public string ColumnKey
		{
			get { return this.columnKey; }
			set { this.columnKey = value; }
		}

		#endregion // ColumnKey

		#region Cell

		/// <summary>
		/// Returns the cell of the proxy's column in the row that the containing row edit
		/// template shows, or null when there is none.
		/// </summary>
		public UltraGridCell Cell
		{
			get
			{
				Control parent = this.Parent;

				while ( null != parent && !( parent is UltraGridRowEditTemplate ) )
					parent = parent.Parent;

				UltraGridRow row = null != parent ? ( (UltraGridRowEditTemplate)parent ).Row : null;

				if ( null == row || null == this.columnKey || !row.Band.Columns.Exists( this.columnKey ) )
					return null;

				return row.Cells[ this.columnKey ];
			}
		}

		#endregion // Cell

		#region ControlUIElement

		/// <summary>
		/// Returns the main element of the control.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new UltraGridCellProxyUIElement( this );

				return this.controlElement;
			}
		}

		#endregion // ControlUIElement

		#region CreateComponentRole

		/// <summary>
		/// Creates the role the control is styled by.
		/// </summary>
		protected override ComponentRole CreateComponentRole( )
		{
			return new UltraGridCellProxyRole( this );
		}

		#endregion // CreateComponentRole

		#region Dispose

		/// <summary>
		/// Disposes the control's element.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && null != this.controlElement )
			{
				this.controlElement.Dispose( );
				this.controlElement = null;
			}

			base.Dispose( disposing );
		}

		#endregion // Dispose
	}

	/// <summary>
	/// The main element of an <see cref="UltraGridCellProxy"/>.
	/// </summary>
	public class UltraGridCellProxyUIElement : ControlUIElementBase
	{
		/// <summary>
		/// Creates the element of the proxy.
		/// </summary>
		public UltraGridCellProxyUIElement( UltraGridCellProxy proxy ) : base( proxy, proxy )
		{
		}
	}
}
