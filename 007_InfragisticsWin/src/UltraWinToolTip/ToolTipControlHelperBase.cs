using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolTip
{
	/// <summary>
	/// Shows a tooltip for each element of a control through an <see cref="UltraToolTipManager"/>:
	/// a derived class says which element lies under a point and fills the tooltip for it, and the
	/// tooltip follows the mouse from element to element.
	/// </summary>
	public abstract class ToolTipControlHelperBase
	{
		private readonly Control control;
		private readonly UltraToolTipManager toolTipManager;
		private object currentElement;

		/// <summary>
		/// Watches the mouse over <paramref name="control"/> and shows the tooltips through
		/// <paramref name="toolTipManager"/>.
		/// </summary>
		protected ToolTipControlHelperBase( Control control, UltraToolTipManager toolTipManager )
		{
			this.control = control;
			this.toolTipManager = toolTipManager;
			control.MouseMove += this.OnControlMouseMove;
			control.MouseLeave += this.OnControlMouseLeave;
		}

		/// <summary>
		/// The control whose elements get tooltips.
		/// </summary>
		protected Control Control
		{
			get { return this.control; }
		}

		/// <summary>
		/// The element under <paramref name="point"/> (control coordinates), or null for none.
		/// </summary>
		protected abstract object ElementFromPoint( Point point );

		/// <summary>
		/// Fills <paramref name="toolTipInfo"/> for <paramref name="element"/>; returns false when
		/// the element shows no tooltip.
		/// </summary>
		protected abstract bool PrepareToolTip( object element, UltraToolTipManager toolTipManager, UltraToolTipInfo toolTipInfo );

		private void OnControlMouseMove( object sender, MouseEventArgs e )
		{
			object element = this.ElementFromPoint( e.Location );
			if ( object.Equals( element, this.currentElement ) )
				return;

			this.currentElement = element;
			this.toolTipManager.HideToolTip( );
			if ( element == null )
				return;

			UltraToolTipInfo info = new UltraToolTipInfo( );
			if ( !this.PrepareToolTip( element, this.toolTipManager, info ) )
				return;

			this.toolTipManager.SetUltraToolTip( this.control, info );
			this.toolTipManager.ShowToolTip( this.control );
		}

		private void OnControlMouseLeave( object sender, EventArgs e )
		{
			this.currentElement = null;
			this.toolTipManager.HideToolTip( );
		}
	}
}
