/*
 * Shows one saved view as a picture button with a title box beneath it, and turns user actions
 * into string commands for the host. Clicking the picture raises SET, and the title box's two
 * editor buttons raise REPLACE or REMOVE. Assigning View fills the title and allows editing only
 * when a view is present. Typed titles stay in the text box until the host calls UpdateName to
 * copy them into the view. The text is saved on entering edit mode so that Escape can put it back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

namespace ALDATO.Dialogs
{
    public partial class CustomViewButton : UserControl
    {
        private gdml.Nodes.V01_00.View view;
        private string savedTitle;

        public CustomViewButton()
        {
            InitializeComponent();
            // Marks the user control as selectable so it can take focus like a normal input
            // control.
            SetStyle(ControlStyles.Selectable, true);
        }

        #region Events

        /// <summary>
        /// Carries the command word raised by this control: SET, REPLACE or REMOVE.
        /// </summary>
        public class CommandArgs : EventArgs
        {
            private string cmd;
            public CommandArgs(string cmd)
            {
                this.cmd = cmd;
            }

            public string Cmd { get { return cmd; } }
        }
        public event EventHandler<CommandArgs> Command;
        private void OnCommand(string cmd)
        {
            // Copying the delegate to a local first means a handler that unsubscribes between the
            // null check and the call cannot leave a null to invoke.
            EventHandler<CommandArgs> evt = Command;
            if (evt != null)
            {
                evt(this, new CommandArgs(cmd));
            }
        }

        #endregion

        private void tbTitle_EditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            // The editor button's designer key, "UpdateView" or "DeleteView", is raised as the
            // view's REPLACE or REMOVE command before edit mode is left.
            OnCommand(e.Button.Key == "UpdateView" ? "REPLACE" : "REMOVE");
            bool exited = tbTitle.Editor.ExitEditMode(true, false);
        }

        private void btSelect_Click(object sender, EventArgs e)
        {
            // Selecting sets the view.
            OnCommand("SET");
        }
        
        #region Properties

        public Image Image
        {
            get
            {
                // The as-cast yields null when the appearance holds no image or an object that is
                // not an Image.
                return btSelect.Appearance.Image as Image;
            }
            set
            {
                btSelect.Appearance.Image = value;
            }
        }

        public gdml.Nodes.V01_00.View View
        {
            get
            {
                return view;
            }
            set
            {
                view = value;
                // With no view there is nothing to rename, so the title is cleared and locked.
                if (view == null)
                {
                    tbTitle.Value = null;
                    tbTitle.ReadOnly = true;
                }
                else
                {
                    tbTitle.Value = view.ViewName;
                    tbTitle.ReadOnly = false;
                }
            }
        }
#endregion

        /// <summary>
        /// Writes the edited title back only when it differs, so a view named "Top" with "Front"
        /// typed becomes "Front" and returns true. No view or an unchanged title returns false.
        /// </summary>
        public bool UpdateName()
        {
            if (view != null)
            {
                if (tbTitle.Text != view.ViewName)
                {
                    view.ViewName = tbTitle.Text;
                    return true;
                }
            }
            return false;
        }

        private void tbTitle_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                bool exited = tbTitle.Editor.ExitEditMode(false, true);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                bool exited = tbTitle.Editor.ExitEditMode(false, false);
                // Restores the text captured in tbTitle_BeforeEnterEditMode, undoing the edit made
                // in this session.
                tbTitle.Text = savedTitle;
                e.Handled = true;
            }
        }

        private void tbTitle_BeforeEnterEditMode(object sender, CancelEventArgs e)
        {
            savedTitle = tbTitle.Text;
        }
    }
}
