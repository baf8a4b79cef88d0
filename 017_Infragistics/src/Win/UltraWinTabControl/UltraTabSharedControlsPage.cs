using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;


namespace Infragistics.Win.UltraWinTabControl
{	
	/// <summary>
	/// Shared controls page is a special page. Any controls that are in the
	/// shared controls page are also visible in all the other tab pages.
	/// </summary>
	[ToolboxItem(false)]
	public class UltraTabSharedControlsPage : UltraTabPageControl
	{
		/// <summary>
		/// Not Exposed
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new bool Enabled
		{
			// Hidden from the designer and property browser; the value simply passes through to
			// the base page.
			get { return base.Enabled; }
			set { base.Enabled = value; }
		}
	}
}
