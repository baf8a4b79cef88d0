using System;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The button that clears filters in the filter row: in the row selector it clears the filters
	/// of all the columns, in a filter cell those of the cell's column.
	/// </summary>
	public class FilterClearButtonUIElement : ButtonUIElement
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent element</param>
		public FilterClearButtonUIElement( UIElement parent ) : base( parent )
		{
			// Subscribed once here and removed in OnDispose.
			this.ElementClick += new UIElementEventHandler( this.LeftClick );
		}

		/// <summary>
		/// Overridden. Called when this UIElement is about to be disposed.
		/// </summary>
		protected override void OnDispose( )
		{
			this.ElementClick -= new UIElementEventHandler( this.LeftClick );

			base.OnDispose( );
		}

		private UltraGridFilterRow FilterRow
		{
			get { return this.GetContext( typeof( UltraGridRow ), true ) as UltraGridFilterRow; }
		}

		// The column of the filter cell the button is in; null in the row selector.
		private UltraGridColumn Column
		{
			get { return (UltraGridColumn)this.GetContext( typeof( UltraGridColumn ), true ); }
		}

		/// <summary>
		/// Takes the band's filter clear button appearance: its image, centered.
		/// </summary>
		/// <param name="appData"><see cref="AppearanceData"/> structure to which resolved values are added</param>
		/// <param name="flags">Flags indicating the properties that still need to be resolved</param>
		protected override void InitializeDefaultAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			UltraGridFilterRow filterRow = this.FilterRow;
			if ( null != filterRow )
				filterRow.Band.ResolveFilterClearButtonAppearance( ref appData, ref flags );

			base.InitializeDefaultAppearance( ref appData, ref flags );
		}

		private void LeftClick( object sender, UIElementEventArgs e )
		{
			UltraGridFilterRow filterRow = this.FilterRow;
			if ( null != filterRow )
				filterRow.OnFilterClearButtonClicked( this.Column );
		}
	}
}
