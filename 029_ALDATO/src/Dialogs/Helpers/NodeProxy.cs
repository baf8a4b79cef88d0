/*
 * Holds one entry of a name tree that stands either for a real gdml node or, when only a name is
 * known, for a placeholder. Each constructor adds the new proxy to its parent's Children list, so
 * creating proxies from the top down builds the tree. FullName joins names up the parent chain and
 * TryGetChild finds a child by name. Equals and GetHashCode compare by the wrapped node, or by
 * name and alias for placeholders.
 */
using System;
using System.Collections.Generic;
using gdml.Nodes;
using System.Drawing;
using ALDATO.TreeNodes;
using ALDATO.Properties;
using BrateTor.SimNCMachineApi;
using gdml.Nodes.V01_00;

namespace ALDATO.Dialogs.Helpers
{
    internal class NodeProxy
    {
        NodeProxy parent = null;
        List<NodeProxy> children = new List<NodeProxy>();

        gdml.Nodes.__Node node = null;
        MachineNodeBase machineNode = null;
        string name = null;
        string alias = null;
        Image icon = null;
        bool nodeExists = false;
        string referencedComponent = null;
        string referencedFile = null;

        /// <summary>
        /// Wraps an existing node. ReferencedComponent and ReferencedFile are copied once here, so
        /// their setters later change only the proxy, while the Id setter writes straight through
        /// to the node.
        /// </summary>
        public NodeProxy(NodeProxy parent, gdml.Nodes.__Node node, string alias)
        {
            this.parent = parent;
            nodeExists = true;
            this.node = node;
            this.name = node.NodeName;
            this.alias = alias;
            icon = TN.GetImageForType(node.GetType(), false, false, false);
            if (node is ComponentReference)
            {
                ComponentReference cr = node as ComponentReference;
                referencedComponent = cr.ReferencedComponent;
                referencedFile = cr.ReferencedFile;
            }
            if (parent != null) parent.children.Add(this);
        }

        /// <summary>
        /// Creates a placeholder for a name with no node behind it. Node stays null, so ToString,
        /// Equals and GetHashCode fall back to name and alias.
        /// </summary>
        public NodeProxy(NodeProxy parent, string name, string alias)
        {
            this.parent = parent;
            nodeExists = false;
            this.node = null;
            this.name = name;
            this.alias = alias;
            icon = Resources.Unknown16;
            if (parent != null) parent.children.Add(this);
        }

        public override string ToString()
        {
            if (node is ComponentReference) return (node as ComponentReference).Id;
            else if (node is MachineComponent) return (node as MachineComponent).Id;
            else if (node == null) return name;
            else return node.FullNodeName;
        }

        public override bool Equals(object obj)
        {
            if (obj is NodeProxy)
            {
                NodeProxy npobj = obj as NodeProxy;
                // Placeholders are equal when both name and alias match. A node-backed proxy
                // defers to the node's Equals, so it equals another proxy only if that proxy wraps
                // an equal node.
                if (node == null)
                {
                    if (name == npobj.name && alias == npobj.alias) return true;
                    else return false;
                }
                else return node.Equals(npobj.node);
            }
            // An object that is not a NodeProxy falls back to object.Equals, which compares
            // references, so the result is false.
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // A null name or alias hashes as zero. With no node the hash uses name and alias, so
            // it changes when the alias is set.
            if (node != null) return node.GetHashCode();
            else return (name == null ? 0 : name.GetHashCode()) ^ (alias == null ? 0 : alias.GetHashCode());
        }

        public NodeProxy Parent
        {
            get { return parent; }
            // Setting Parent changes only this link; the Children lists of the old and the new
            // parent stay as they are.
            internal set { parent = value; }
        }

        public __Node Node
        {
            get { return node; }
        }

        public MachineNodeBase MachineNode
        {
            get { return machineNode; }
            set { machineNode = value; }
        }

        public Image Icon
        {
            get { return icon; }
        }

        public string Name
        {
            get { return name; }
        }

        public string Alias
        {
            get { return alias; }
            set { alias = value; }
        }

        public IList<NodeProxy> Children
        {
            get { return children; }
        }

        public bool NodeExists
        {
            get { return nodeExists; }
            // The node-backed constructor sets this to true and the placeholder constructor sets
            // it to false.
            set { nodeExists = value; }
        }

        public string FullName
        {
            get
            {
                // A parent with an empty or null name, such as a root with an empty name, ends the
                // recursion. So root → A → B gives "/A/B", and a proxy with no parent gives "/"
                // plus its own name.
                if (parent != null)
                {
                    if (!string.IsNullOrEmpty(parent.name)) return parent.FullName + '/' + name;
                }
                return '/' + name;
            }
        }

        public string Id
        {
            get
            {
                if(node is ComponentReference)
                {
                    return (node as ComponentReference).Id;
                }
                else return null;
            }
            set
            {
                // A proxy that does not wrap a ComponentReference ignores the set, and its Id
                // reads back as null.
                if (node is ComponentReference)
                {
                    (node as ComponentReference).Id = value;
                }
            }
        }

        public string ReferencedComponent
        {
            get { return referencedComponent;}
            set { referencedComponent = value; }
        }

        public string ReferencedFile
        {
            get { return referencedFile; }
            set { referencedFile = value; }
        }

        public bool TryGetChild(string name, out NodeProxy child)
        {
            // This is a linear search by exact, case-sensitive name, and with duplicate names the
            // first child added wins.
            foreach (NodeProxy np in children)
            {
                if (np.name == name)
                {
                    child = np;
                    return true;
                }
            }
            child = null;
            return false;
        }

    }

}
