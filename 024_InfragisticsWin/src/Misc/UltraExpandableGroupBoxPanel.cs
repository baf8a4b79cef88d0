using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// The panel of an <see cref="UltraExpandableGroupBox"/> that holds its controls; it is hidden
	/// while the group box is collapsed. It is transparent, so the group box's content area shows
	/// through.
	/// </summary>
	[ToolboxItem(false)]
	public class UltraExpandableGroupBoxPanel : Panel
	{
		/// <summary>
		/// Initializes a new <see cref="UltraExpandableGroupBoxPanel"/>.
		/// </summary>
		public UltraExpandableGroupBoxPanel()
		{
			this.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
			this.BackColor = Color.Transparent;
		}
	}
}
