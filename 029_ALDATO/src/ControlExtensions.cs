using System.Windows.Forms;

namespace ALDATO.Utilities
{
    public static class ControlExtensions
    {
        /// <summary>
        /// The innermost control that has the focus, found through the active controls of the
        /// containers; null when no control is active.
        /// </summary>
        public static Control FindFocusedControl(this Control control)
        {
            var container = control as IContainerControl;
            while (container != null)
            {
                control = container.ActiveControl;
                container = control as IContainerControl;
            }
            return control;
        }
    }
}
