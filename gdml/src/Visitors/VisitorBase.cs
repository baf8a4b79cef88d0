using System.Linq;
using gdml.Nodes;
using gdml.Nodes.V01_00;

namespace gdml.Visitors
{
    /// <summary>
    /// Walks a node tree: <see cref="__Node.Accept"/> calls the Visit method for the node's kind,
    /// and each Visit method passes on to the more general one, down to <see cref="Visit__Node"/>,
    /// which visits the children. Overrides call the base method to go on below the node.
    /// </summary>
    public class VisitorBase
    {
        /// <summary>Set to stop the walk.</summary>
        protected bool Break { get; set; }

        /// <summary>When set, the walk goes on into the machine components that component references were resolved to.</summary>
        protected bool FollowReferences { get; set; } = true;

        protected internal virtual void Visit__Node(__Node node)
        {
            var children = FollowReferences ? node.VisitedChildren : node.ChildNodes;
            foreach (var child in children.ToList())
            {
                if (Break) return;
                child.Accept(this);
            }
        }

        protected internal virtual void Visit_Node(_Node node) => Visit__Node(node);

        protected internal virtual void Visit_WorkpieceShape(_WorkpieceShape node) => Visit_Node(node);

        protected internal virtual void VisitComponentReference(ComponentReference node) => Visit_Node(node);
    }
}
