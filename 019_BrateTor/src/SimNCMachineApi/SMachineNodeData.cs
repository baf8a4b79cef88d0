using System.Runtime.InteropServices;

using BrateTor.SimNCApiBasics;
using BrateTor.SimNCCoreApi;

namespace BrateTor.SimNCMachineApi
{
    /// <summary>
    /// This structure contains additional data for machine notifications.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SMachineNodeData
    {
        /// <summary>
        /// This constructor constructs an instance containing all members.
        /// </summary>
        /// <param name = "machineNode">see <see cref = "BrateTor.SimNCMachineApi.SMachineNodeData.machineNode"/>.</param>
        /// <param name = "toolPart">see <see cref = "BrateTor.SimNCMachineApi.SMachineNodeData.toolPart"/>.</param>
        public SMachineNodeData(MachineNodeBase machineNode, EToolPart toolPart)
        {
            // Both members are set explicitly, as a struct constructor must assign every field.
            this.machineNode = machineNode;
            this.toolPart = toolPart;
        }

        /// <summary>
        /// This constructor constructs an instance containing the node only.
        /// </summary>
        /// <param name = "machineNode">see <see cref = "BrateTor.SimNCMachineApi.SMachineNodeData.machineNode"/>.</param>
        public SMachineNodeData(MachineNodeBase machineNode)
        {
            this.machineNode = machineNode;
            // When no tool part is given, it defaults to CUTTER_SHANK.
            this.toolPart = EToolPart.CUTTER_SHANK;
        }

        /// <summary>
        /// This member refers to the node instance on which the machine notification occurs.
        /// </summary>
        public MachineNodeBase machineNode;

        /// <summary>
        /// This member refers to the tool part of the machine structure on which the machine notification occurs.
        /// </summary>
        public EToolPart toolPart;
    }
}
