using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing.Design;

namespace Infragistics.Win.IGControls
{
    /// <summary>
    /// This class exists only to allow access to the ProcessMnemonic method.
    /// This class should never be used outside of an Ultra* Windows Forms control.
    /// </summary>
	[System.ComponentModel.ToolboxItem(false)]
    public class IGCheckBox : System.Windows.Forms.CheckBox 
    {
        /// <summary>
        /// A check box that cannot be selected, such as one that is disabled or hidden, never takes
        /// its mnemonic, so other controls can handle the key.
        /// </summary>
        [UIPermissionAttribute( SecurityAction.LinkDemand, Window=UIPermissionWindow.AllWindows )]
        protected override bool ProcessMnemonic(char ch)
        {
            if (!this.CanSelect)
                return false;

            return base.ProcessMnemonic(ch);
        }
	}
}
