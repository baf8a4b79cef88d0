namespace ALDATO
{
    /// <summary>
    /// Keys of the context-menu tools that the tree nodes make on first use (Program.GetButton);
    /// each key is its own name.
    /// </summary>
    internal static class Tag
    {
        internal const string mM_newproject = "mM_newproject";
        internal const string md_resolveMachineRef = "md_resolveMachineRef";
        internal const string mPc_ToggleRef = "mPc_ToggleRef";
        internal const string mPc_ResolveRef = "mPc_ResolveRef";
    }

    /// <summary>
    /// Keys of the tree nodes' context-menu tools shared by the machine and controller views; the
    /// automatic kinematics' start, end and verify tools are the keys the controller overview
    /// panel's tool click handles.
    /// </summary>
    internal static class UIKeys
    {
        internal const string cmdInsertAutomaticStartNode = "AutomaticSetStart";
        internal const string cmdInsertAutomaticEndNode = "AutomaticSetEnd";
        internal const string cmdInsertMenu = "cmdInsertMenu";
        internal const string cmdVerify = "VerifyController";
    }
}

namespace GdmlNodeEditor
{
    /// <summary>The tag under which the node editor's messages stand in the output panel.</summary>
    internal static class GdmlNodeEditor
    {
        internal const string PLUGIN_GUID = "GdmlNodeEditor";
    }
}
