using System;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace ALDATO.Properties
{
    /// <summary>
    /// The tree nodes stored in MainForm.resx (the "New" tree). Mono's TreeNode reads a serialized
    /// node's text, images and children but not its Name, which MainForm uses to pick the
    /// template; this node reads the Name as well.
    /// </summary>
    [Serializable]
    internal class NamedTreeNode : TreeNode
    {
        protected NamedTreeNode(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Name = info.GetString("Name");
        }
    }
}
