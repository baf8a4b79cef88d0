using System;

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

		#endregion // Private Members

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
