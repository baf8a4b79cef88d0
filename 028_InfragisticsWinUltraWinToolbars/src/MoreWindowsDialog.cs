/*
 * Builds a fixed-size modal dialog that lists the texts of the tool's list items and reports which
 * one the user picked. The list box is filled in the same order as ListToolItems, so a list box
 * index is also an index into the tool's items. Any selected tool item is preselected. OK stays
 * disabled until a row is selected. OK or a double-click stores the selection in IndexToActivate
 * and closes with DialogResult.OK. The caller reads IndexToActivate after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.AppStyling;
using Infragistics.Win.Misc;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The dialog that lists all the windows of an <see cref="MdiWindowListTool"/> and returns the one to activate.
	/// </summary>
	internal class MoreWindowsDialog : AppStyledDialogBase
	{
		#region Private Members

		private UltraButton cmdClose;
		private UltraButton cmdOK;
		private ListBox lstWindows;
		private MdiWindowListTool tool;
		/// <summary>
		/// Stays -1 unless cmdOK_Click accepts a selection, so closing with the Close button or
		/// Escape leaves it at -1.
		/// </summary>
		private int indexToActivate = -1;

		#endregion Private Members

		#region Constructor

		internal MoreWindowsDialog(UltraToolbarsManager manager, MdiWindowListTool tool)
		{
			this.tool = tool;

			this.cmdClose = new UltraButton();
			this.cmdOK = new UltraButton();
			this.lstWindows = new ListBox();

			this.cmdClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			// As the CancelButton, this button is also triggered by Escape. The dialog then closes
			// with Cancel and no index is recorded.
			this.cmdClose.DialogResult = DialogResult.Cancel;
			this.cmdClose.Location = new Point(208, 219);
			this.cmdClose.Size = new Size(80, 23);
			this.cmdClose.Text = Shared.SR.GetString("MoreItemsDlgClose");

			this.cmdOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			// Enabled only by lstWindows_SelectedIndexChanged. The preselection at the end of the
			// constructor raises that event, because the handler is attached before it, and so OK
			// starts enabled when a tool item is already selected.
			this.cmdOK.Enabled = false;
			this.cmdOK.Location = new Point(122, 219);
			this.cmdOK.Size = new Size(80, 23);
			this.cmdOK.Text = Shared.SR.GetString("MoreItemsDlgTitleOK");
			this.cmdOK.Click += new EventHandler(this.cmdOK_Click);

			this.lstWindows.IntegralHeight = false;
			this.lstWindows.Location = new Point(10, 12);
			this.lstWindows.Size = new Size(278, 197);
			this.lstWindows.SelectedIndexChanged += new EventHandler(this.lstWindows_SelectedIndexChanged);
			// A double-click reuses the OK handler. When no row is selected, its guard returns and
			// the dialog stays open.
			this.lstWindows.DoubleClick += new EventHandler(this.cmdOK_Click);

			// cmdOK has no DialogResult of its own, so Enter and clicks both go through
			// cmdOK_Click, which sets the result itself.
			this.AcceptButton = this.cmdOK;
			this.CancelButton = this.cmdClose;
			this.ClientSize = new Size(300, 254);
			this.Controls.Add(this.lstWindows);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdClose);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.Text = Shared.SR.GetString("MoreItemsDlgTitle");

			foreach (ListToolItem item in tool.ListToolItems)
				this.lstWindows.Items.Add(item.Text);

			// The range check skips out-of-range values such as -1. The list then starts with no
			// selection and OK stays disabled.
			if (tool.SelectedItemIndex >= 0 && tool.SelectedItemIndex < this.lstWindows.Items.Count)
				this.lstWindows.SelectedIndex = tool.SelectedItemIndex;
		}

		#endregion Constructor

		#region IndexToActivate

		/// <summary>
		/// The index of the window chosen in the dialog, or -1 when none was chosen.
		/// </summary>
		internal int IndexToActivate
		{
			get { return this.indexToActivate; }
		}

		#endregion IndexToActivate

		#region Event Handlers

		private void lstWindows_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.cmdOK.Enabled = this.lstWindows.SelectedIndex >= 0;
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			if (this.lstWindows.SelectedIndex < 0)
				return;

			// Example: if the user picks the third row, IndexToActivate is 2. That is the tool's
			// third list item, because of the matching fill order.
			this.indexToActivate = this.lstWindows.SelectedIndex;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		#endregion Event Handlers
	}
}
