using System.Windows.Forms;

namespace Infragistics.Win
{
	public sealed partial class Margins
	{
		#region Inflate

		/// <summary>
		/// Adds the border widths of the specified sides to the margins.
		/// </summary>
		/// <param name="borderWidths">The widths of the borders.</param>
		/// <param name="sides">The sides whose widths are added.</param>
		public void Inflate( UIElementBorderWidths borderWidths, Border3DSide sides )
		{
			if ( 0 != ( sides & Border3DSide.Left ) )
				this.Left += borderWidths.Left;

			if ( 0 != ( sides & Border3DSide.Top ) )
				this.Top += borderWidths.Top;

			if ( 0 != ( sides & Border3DSide.Right ) )
				this.Right += borderWidths.Right;

			if ( 0 != ( sides & Border3DSide.Bottom ) )
				this.Bottom += borderWidths.Bottom;
		}

		#endregion Inflate
	}
}
