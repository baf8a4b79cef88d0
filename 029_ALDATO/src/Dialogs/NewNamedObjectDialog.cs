/*
 * Asks for a name; once ExistingNames is set, each edit checks the typed value for an exact match
 * and blocks OK on a duplicate.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

#endregion

namespace ALDATO.Dialogs
{
	public partial class NewNamedObjectDialog : Form
	{
		private IEnumerable<string> existingNames;
		public NewNamedObjectDialog()
		{
			InitializeComponent();
		}

		public string Description { 
			get { return lbDescription.Text; }
			set { lbDescription.Text = value; } 
		}

		public IEnumerable<string> ExistingNames {
			set { existingNames = value; } }

		private void tbNewName_ValueChanged(object sender, EventArgs e)
		{
			// Without ExistingNames, OK and the error label keep their designer state.
			if (existingNames != null)
			{
                if (existingNames.Where(s => s.Equals(tbNewName.Value)).Count()>0)
                {
                    // The assignment yields false, so OK is disabled while the error label shows.
                    lbError.Visible = !(btOK.Enabled = false);
                    return;
                }
                lbError.Visible = !(btOK.Enabled = true);
            }

		}
	}
}
