using System;
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The button that fills a cell of a column whose style is Button; it shows the cell's text,
	/// which moves with the button when it is pressed.
	/// </summary>
	public class CellButtonUIElement : ButtonUIElementBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent element, the cell element</param>
		public CellButtonUIElement( UIElement parent ) : base( parent )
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

		internal UltraGridRow Row
		{
			get { return (UltraGridRow)this.GetContext( typeof( UltraGridRow ), true ); }
		}

		internal UltraGridColumn Column
		{
			get { return (UltraGridColumn)this.GetContext( typeof( UltraGridColumn ), true ); }
		}

		/// <summary>
		/// Returns the band's resolved cell button style.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				UltraGridColumn column = this.Column;
				return null != column
					? column.Band.GetButtonStyleResolved( StyleUtils.Role.CellButton, StyleUtils.CachedProperty.ButtonStyleCellButton )
					: base.ButtonStyle;
			}
		}

		/// <summary>
		/// Takes the cell's, column's and band's cell button appearances.
		/// </summary>
		/// <param name="appData"><see cref="AppearanceData"/> structure to which resolved values are added</param>
		/// <param name="flags">Flags indicating the properties that still need to be resolved</param>
		protected override void InitializeDefaultAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			UltraGridRow row = this.Row;
			if ( null != row )
				row.ResolveCellButtonAppearance( this.Column, ref appData, ref flags );

			base.InitializeDefaultAppearance( ref appData, ref flags );
		}

		/// <summary>
		/// Positions the cell's text inside the button; the row provides the text.
		/// </summary>
		protected override void PositionChildElements( )
		{
			UltraGridRow row = this.Row;

			DependentTextUIElement textElement = (DependentTextUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof( DependentTextUIElement ), true );

			if ( null != this.childElementsCollection )
				this.childElementsCollection.Clear( );

			if ( null == row )
				return;

			if ( null == textElement )
				textElement = new DependentTextUIElement( this, row );

			textElement.Rect = this.RectInsideButtonBorders;
			this.ChildElements.Add( textElement );
		}

		/// <summary>
		/// Returns information about the UI role for the element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraGridColumn column = this.Column;
				return null != column ? StyleUtils.GetRole( column, StyleUtils.Role.CellButton ) : null;
			}
		}

		// The button makes its cell the active cell.
		private void LeftClick( object sender, UIElementEventArgs e )
		{
			UltraGridRow row = this.Row;
			UltraGridColumn column = this.Column;

			if ( null != row && null != column )
				row.Cells[ column ].Activate( );
		}
	}
}
