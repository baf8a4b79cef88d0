namespace ALDATO
{
    /// <summary>
    /// Update codes that the controller document sends to its views (GdmlView_CD.OnUpdate).
    /// </summary>
    internal static class UvMsg
    {
        /// <summary>The example machine changed: the machine part of the view is reloaded.</summary>
        public const int SHOW_VIEW = 1;
        /// <summary>The configuration changed: render and machine trees are rebuilt.</summary>
        public const int CONFIGURATION_CHANGED = 2;
        /// <summary>A node's tree entry is refreshed (data: the node).</summary>
        public const int UPDATE_CTRL_COUNTERS = 3;
        /// <summary>An action runs on the tree nodes that the last refresh created (data: Action&lt;TreeNodeAdv&gt;).</summary>
        public const int INVOKE_TREE_NODE_ACTION = 3;
        /// <summary>A component is marked invalid (data: component, message type, message, arguments).</summary>
        public const int ADD_MESSAGE = 4;
        /// <summary>A component's invalid mark is cleared (data: component).</summary>
        public const int INVALIDATE = 5;
        /// <summary>Nodes are shown under a parent in the tree, read-only (data: nodes, parent).</summary>
        public const int OPVIEW_UPDATE_KIN_TREE = 6;
    }
}
