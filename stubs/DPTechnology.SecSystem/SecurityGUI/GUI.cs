// Stand-in for the licence library's licence-manager window. No licence server can be had here,
// so it only tells the user that no licence can be activated.
using System.Windows.Forms;

namespace DPTechnology.SecurityGUI
{
  public class GUI
  {
    public void OpenClientLicenseManagerModal(int lcid)
    {
      MessageBox.Show("No licence server is reachable: no licence can be activated.", "Licence manager",
        MessageBoxButtons.OK, MessageBoxIcon.Information);
    }
  }
}
