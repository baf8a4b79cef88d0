namespace Infragistics.Win.UltraWinGrid
{
	using System.Drawing;
	using System.Windows.Forms;
	using Infragistics.Win;

	#region ButtonConnectorUIElement

	/// <summary>
	/// The line that joins two buttons of the AddNew box or the group-by box: its left and bottom
	/// borders run from under one button to the next, so a flat rect draws a single line.
	/// </summary>
	public class ButtonConnectorUIElement : UIElement
	{
		internal ButtonConnectorUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// The group-by box's connector style, Solid when it is Default or the box is the AddNew
		/// box.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				GroupByBox groupByBox = (GroupByBox)this.GetContext( typeof( GroupByBox ), true );
				UIElementBorderStyle borderStyle = null != groupByBox ? groupByBox.ButtonConnectorStyle : UIElementBorderStyle.Default;

				return UIElementBorderStyle.Default != borderStyle ? borderStyle : UIElementBorderStyle.Solid;
			}
		}

		/// <summary>
		/// The left and bottom sides.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get { return Border3DSide.Left | Border3DSide.Bottom; }
		}

		/// <summary>
		/// The connector is drawn in a dark control color.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) )
			{
				appearance.BorderColor = SystemColors.ControlDarkDark;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
		}

		/// <summary>
		/// Draws no background: only the connecting line shows.
		/// </summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}
	}

	#endregion // ButtonConnectorUIElement
}
