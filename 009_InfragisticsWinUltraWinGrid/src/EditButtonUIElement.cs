using System;
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The "..." button at the right of a cell of a column whose style is EditButton.
	/// </summary>
	public class EditButtonUIElement : ButtonUIElement
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent element, the cell element</param>
		public EditButtonUIElement( UIElement parent ) : base( parent )
		{
			this.Text = "...";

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
		/// Returns the band's resolved cell edit button style.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				UltraGridColumn column = this.Column;
				return null != column
					? column.Band.GetButtonStyleResolved( StyleUtils.Role.CellEditButton, StyleUtils.CachedProperty.ButtonStyleCellEditButton )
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
		/// Returns information about the UI role for the element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraGridColumn column = this.Column;
				return null != column ? StyleUtils.GetRole( column, StyleUtils.Role.CellEditButton ) : null;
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
