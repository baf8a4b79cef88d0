using System.Collections.Generic;
using System.Windows.Controls;
using Aga.Controls.Tree;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCMachineApi;
using gdml.Nodes;
using Infragistics.Win.UltraWinToolbars;
using ALDATO.Design;
namespace ALDATO
{
    /// <summary>
    /// Provides functions and properties used by views and trees
    /// </summary>
    public interface IGdmlView : IVirtualALDATOView
    {
        void SetRenderProperties();
        bool GetShowWire(TreeNodes.V01_00.TN_CutterShape wireMaster);
        void SetShowWire(TreeNodes.V01_00.TN_CutterShape wireMaster, bool value);

        /// <summary>
        /// Returns the view's specific tree node 
        /// NOT for a specific node
        /// </summary>
        TreeNodes.TN TNFromGdmlNode(__Node gdmlNode);
        void TNRegister(TreeNodes.TN tn);
        void TNUnregister(TreeNodes.TN tn);
        TreeNodes.TN TreeNode { get; }
        void SelectNode(TreeNodes.TN node);
        void SelectNode(string fullNodeName);
        TreeViewAdv OverviewTree { get; }

        IList<MachineNodeBase> CurrentNodes { get; }
        IDictionary<MachineNodeBase, SColor> Highlight { get; }

        ToolBase GetTool(string key);

        /// <summary>
        /// Returns the <see cref="GdmlDocument"/> to which this view belongs
        /// </summary>
        GdmlDocument GdmlDocument { get; }
        MachineNodeBase RootMachineNode { get; }

        /// <summary>
        /// Try pattern: returns false when no node with that name is of type T.
        /// </summary>
        bool TryGetNodeByName<T>(
            string nodeName, out T node) where T : MachineNodeBase;

        void ZoomToBBox(SPoint3 ptMin, SPoint3 ptMax);
        /// <summary>
        /// Receives the new state as a parameter, unlike the parameterless event of the same name
        /// on IGdmlDocument.
        /// </summary>
        void VerificationStateChanged(VerificationState verificationState);
    }
}
