/*
 * Abstract tree-node base for kinematics elements that wraps a gdml node. It offers the inherited
 * context menu only when MayEdit is set. Subclasses can ask a parent V01_00 kinematics definition
 * to invalidate its chain, and callers can replace the node-info icon.
 */
using System.Drawing;
using System.Windows.Media.Media3D;
using Infragistics.Win.UltraWinToolbars;
using gdml;
using gdml.Nodes.V01_00;
using ALDATO.API;

namespace ALDATO.TreeNodes
{
    /// <summary>
    /// _KinematicsElement
    /// 
    /// Rotary-Axis
    /// Linear-Axis
    /// Tool-Node
    /// Tool-Connection
    /// Work-Node
    /// 
    /// </summary>
    abstract class TN__KinematicsElement : TN
    {
        Image nodeInfoIcon = null;

        public TN__KinematicsElement(gdml.Nodes.__Node gdmlNode, TN parentTreeNode)
            : base(gdmlNode, parentTreeNode)
        {
        }

        internal _KinematicsElement _KinematicsElement      // v1 only
        {
            get
            {
                return GdmlNode as _KinematicsElement;
            }
        }

        internal override void FillContextMenu(PopupMenuTool contextMenu, UltraToolbarsManager tbm)
        {
            if (this.MayEdit)
                base.FillContextMenu(contextMenu, tbm);
        }

        protected void InvalidateKinematicChain()
        {
            // Only a parent of the V01_00 kinematics-definition type is told; under any other
            // parent this call does nothing.
            var tnkd = ParentTreeNode as V01_00.TN_KinematicsDefinition;
            if (tnkd != null)
                tnkd.InvalidateChain();

        }

        public Image NodeInfoIcon
        {
            set { this.nodeInfoIcon = value; }
        }

        public override Image nc_NodeInfoIcon
        {
            // While no icon has been set, or after null is set, the base class icon is shown.
            get { return nodeInfoIcon ?? base.nc_NodeInfoIcon; }
        }
    }
}
