using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// What the ContextMenuUltra extender property holds for one component: the key of the popup menu tool to show, and the context menu strip that opens it.
	/// </summary>
	internal class ContextMenuUltraData
	{
		private string key;
		private ContextMenuStrip menu;

		internal ContextMenuUltraData(string key, ContextMenuStrip menu)
		{
			this.key = key;
			this.menu = menu;
		}

		// The key of the popup menu tool.
		internal string Key
		{
			get { return this.key; }
			set { this.key = value; }
		}

		// The strip whose Opening shows the popup menu tool instead; null at design time.
		internal ContextMenuStrip Menu
		{
			get { return this.menu; }
		}
	}
}
