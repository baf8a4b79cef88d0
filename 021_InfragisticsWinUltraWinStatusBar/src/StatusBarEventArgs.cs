#region Using directives

using System;
using System.Drawing.Design;
using Infragistics.Shared;
using Infragistics.Win;
using System.ComponentModel;
using System.Windows.Forms;

#endregion Using directives

namespace Infragistics.Win.UltraWinStatusBar
{
    #region PanelEventArgs

    /// <summary>
    /// Event arguments used in the PanelClick event
    /// </summary>
    public class PanelEventArgs : EventArgs
    {
        private UltraStatusPanel panel;

        /// <summary>
        /// The panel is stored as given; null is not checked.
        /// </summary>
        public PanelEventArgs(UltraStatusPanel panel) : base()
        {
            this.panel = panel;
        }

        /// <summary>
        /// Returns the panel associated with this event.
        /// </summary>
        public UltraStatusPanel Panel
        {
            get { return this.panel; }
        }
    }

    #endregion PanelEventArgs

    #region CancelablePanelEventArgs

    /// <summary>
    /// Event arguments used in the BeforePanelLocationChange and BeforePanelSizeChange
    /// </summary>
    public class CancelablePanelEventArgs : CancelEventArgs
    {
        private UltraStatusPanel panel;

        /// <summary>
        /// Cancel starts as false, as set by CancelEventArgs. A handler sets it to true to block
        /// the location or size change.
        /// </summary>
        public CancelablePanelEventArgs(UltraStatusPanel panel) : base()
        {
            this.panel = panel;
        }

        /// <summary>
        /// Returns the panel associated with this event.
        /// </summary>
        public UltraStatusPanel Panel
        {
            get { return this.panel; }
        }
    }
    #endregion CancelablePanelEventArgs

    #region PanelClikcEventArgs
    /// <summary>
    /// Mouse arguments for a click on a panel. The wheel delta is always passed as zero.
    /// </summary>
    public class PanelClickEventArgs : MouseEventArgs
    {
        private UltraStatusPanel panel;

        /// <summary>
        /// The x and y values are passed on unchanged; the constructor does not convert them.
        /// </summary>
        public PanelClickEventArgs( UltraStatusPanel panel, MouseButtons button, int clicks, int x, int y )
            : base( button, clicks, x, y, 0 )
        {
            this.panel = panel;
        }

        public UltraStatusPanel Panel
        {
            get {
                return this.panel;
            }
        }
    }
    #endregion PanelClickEventArgs
}
