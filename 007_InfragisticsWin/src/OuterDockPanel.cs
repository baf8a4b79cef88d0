/*
 * Panel that docks automatically and, when used as a docking area, reports a fixed priority level.
 * It is hidden from the toolbox and has no behavior beyond the interface member.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace Infragistics.Win
{
    #region System.Windows.Forms
    #region ToolBox for .NET Framework

    #region OuterDockPanel

    /// <summary>
    /// Toolbox用のDockPanel
    /// </summary>
    [ToolboxItem(false)]
    [Docking(DockingBehavior.AutoDock)]
    public class OuterDockPanel : Panel, Infragistics.Win.UltraWinDock.IDockingArea
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public OuterDockPanel()
        {

        }

        #endregion Constructor

        #region IDockingArea メンバ

        /// <summary>
        /// Same constant 600 for every instance, with no dependence on panel state.
        /// </summary>
        int Infragistics.Win.UltraWinDock.IDockingArea.PriorityLevel
        {
            get
            {
                return 600;
            }
        }

        #endregion

    }

    #endregion OuterDockPanel

    #endregion ToolBox for .NET Framework
    #endregion System.Windows.Forms
}
