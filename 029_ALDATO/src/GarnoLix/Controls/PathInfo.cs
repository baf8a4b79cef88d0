/*
 * One Canvas profile: geometry, FunctionType colour index, direction deciding valid rendering, and
 * per-segment message types for warnings.
 */
using GarnoLix.Controls;
using System.Collections.Generic;
using System.Drawing.Drawing2D;

namespace GarnoLix.Controls
{
    public class PathInfo
    {
        public GraphicsPath gp;
        public ALDATO.PluginDefs.FunctionType type;
        public gdml.Nodes.ArcDirection direction;
        public List<ALDATO.PluginDefs.MessageType> elementTypes;
    }
}
