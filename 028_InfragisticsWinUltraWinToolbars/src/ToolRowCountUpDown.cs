/*
 * Numeric spinner for the designer's tool row count; its focus-loss override only forwards to
 * NumericUpDown.
 */
#region Using directives

using System;
using System.Windows.Forms;

#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
    internal class ToolRowCountUpDown : NumericUpDown
    {
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
        }
    }
}
