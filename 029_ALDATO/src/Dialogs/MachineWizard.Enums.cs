/*
 * Declares the nested enums the machine wizard uses to describe a machine: axis letters and their
 * linear or rotary kind, machine and turret type, holder orientation and rotation direction.
 */
using ALDATO.Dialogs.Helpers;
using Infragistics.Win.UltraWinTree;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinDock;
using System.Drawing.Design;
using System.IO.Compression;
using static ALDATO.Dialogs.Helpers.MachineData;

namespace ALDATO.Dialogs
{
    public partial class MachineWizard : Form
    {
        internal enum AxisType : int
        {
            X,
            Y,
            Z,
            A,
            B,
            C
        }

        internal enum MachineType : uint
        {
            Milling,
            Turning
        }

        internal enum HolderOrientation : uint
        {
            Radial,
            Axial
        }


        internal enum AxisKind : int
        {
            Linear,
            Rotary
        }

        internal enum Direction : int
        {
            /// <summary>
            /// Casting to int gives +1 or -1, usable as a sign; an unassigned Direction defaults to
            /// 0, which matches neither member.
            /// </summary>
            CCW = 1,
            CW = -1
        }

        internal enum TurretType : uint
        {
            Indexable,
            BAxis
        }
    }
}
