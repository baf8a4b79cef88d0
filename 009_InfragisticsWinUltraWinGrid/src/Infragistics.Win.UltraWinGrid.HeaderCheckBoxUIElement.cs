#region Using directives



using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.Layout;
#endregion // Using directives

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// A specialized checkbox UIElement that acts as a column header checkbox.
    /// </summary>
    public class HeaderCheckBoxUIElement : Infragistics.Win.CheckBoxUIElement
    {
		#region Constants

		/// <summary>
		/// Padding, in pixels, kept around the checkbox inside the header.
		/// </summary>
		internal const int HEADERCHECKBOXPADDING = 3;

		#endregion Constants

		/// <summary>
        /// Initializes a new <see cref="HeaderCheckBoxUIElement"/>.
        /// </summary>
        /// <param name="parent">The parent UIElement.</param>
        public HeaderCheckBoxUIElement( Infragistics.Win.UIElement parent )
            : base( parent )
        {
        }

		#region Column
        /// <summary>
        /// Gets the <see cref="UltraGridColumn"/> that the <see cref="HeaderCheckBoxUIElement"/> belongs to.
        /// </summary>
		public UltraGridColumn Column
		{
			get
			{
				return (UltraGridColumn)this.GetContext(typeof(UltraGridColumn));
			}
		}
		#endregion Column

		#region Rows
        /// <summary>
        /// Gets the <see cref="RowsCollection"/> that the column is located in.
        /// </summary>
		public RowsCollection Rows
		{
			get
			{
				return (RowsCollection)this.GetContext(typeof(RowsCollection));
			}
		}
		#endregion Rows

		#region Header
        /// <summary>
        /// Gets the <see cref="ColumnHeader"/> that the <see cref="HeaderCheckBoxUIElement"/> belongs to.
        /// </summary>
		public ColumnHeader Header
		{
			get
			{
				return (ColumnHeader)this.GetContext(typeof(ColumnHeader));
			}
		}
		#endregion Header

		#region Grid
		/// <summary>
        /// Gets the <see cref="UltraGridBase"/> that the <see cref="HeaderCheckBoxUIElement"/> belongs to.
        /// </summary>
		public UltraGridBase Grid
		{
			get
			{
				return (UltraGridBase)this.GetContext(typeof(UltraGridBase));
			}
		}
		#endregion Grid

		#region DrawBackColor

		/// <summary>
		/// Draws the back color unless touch metrics are enabled.
		/// </summary>
		/// <param name="drawParams">The draw parameters.</param>
		protected override void DrawBackColor( ref Infragistics.Win.UIElementDrawParams drawParams )
		{
			// With touch metrics on, no back color is drawn, so the header's own background shows
			// behind the larger box.
			if ( this.AreTouchMetricsEnabled )
				return;

			base.DrawBackColor( ref drawParams );
		} 
		#endregion DrawBackColor

		#region OnClick
		/// <summary>
		/// Called when the element is clicked.
		/// </summary>
		protected internal override void OnClick() 
		{
			// The action runs only when the press began on this element, so a drag that ends here
			// from elsewhere does not toggle. The flag is cleared either way, so each press yields
			// at most one click.
			if ( this.leftButtonDown )
				this.DoClick( );

			this.leftButtonDown = false;
		}
		#endregion //OnClick;
	
		#region DoClick
		private void DoClick() 
		{
			UltraGridColumn column = this.Column;

			// A null column gives a null grid, so this test also stops clicks on an element with
			// no column. Design-time clicks are ignored so that cell values are never changed in
			// the designer.
			UltraGridBase grid = null != column ? column.GetGrid() : null;
			if ( null == grid || grid.DesignMode )
				return;

			RowsCollection rows = this.Rows;

			// The base click toggles the check state first. The state read below is therefore the
			// new one.
			base.OnClick( );

			if ( null != column )
				switch ( column.HeaderCheckBoxSynchronizationResolved )
				{
					// Band synchronization passes null in place of a rows collection, so the new
					// state applies to the band as a whole rather than to one rows collection.
					case HeaderCheckBoxSynchronization.Band:
						column.SetHeaderCheckedState( null, this.CheckState );
						break;
					default:
						// Other modes need the rows collection from the element's context. Without
						// it the click only changes the checkbox.
						if ( null != rows )
							column.SetHeaderCheckedState( rows, this.CheckState );
						break;
				}
		}
		#endregion // DoClick
	}
}
