/*
 * Drop-down editor that lists the values of one property, read from every T node in the tree
 * holding the edited node. The property name is the name of the edited property descriptor and is
 * looked up on T; each non-null value becomes an entry labelled with its ToString text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Windows.Forms.Design;
using ALDATO.Visitors;
using ALDATO.TreeNodes;

namespace ALDATO.Design
{
    class StringListEditor<T> : gdml.Design.ObjectSelectorEditor
         where T : TN
    {
        public StringListEditor()
            : base()
        {
        }

        protected override void FillTreeWithData(Selector selector, System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider)
        {
            // Clearing first means every early return below leaves an empty list.
            selector.Clear();
            if (context == null || !(context.Instance is TN) || context.PropertyDescriptor == null)
                return;

            var tag = context.PropertyDescriptor.Name;

            // Find the node type for that property
            var prop = typeof(T).GetProperty(tag);
            // The edited property's name must also be a public property of T, or nothing is
            // offered.
            if (prop == null)
                return;

            // Find nodes of that node type
            TN r = context.Instance as TN;
            // Walks up to the root so the search covers the whole tree, not only the edited node's
            // subtree.
            while (r.ParentTreeNode != null)
                r = r.ParentTreeNode;
            var f = new VFind<T>();
            if (f.Apply(r))
            {
                foreach (var n in f.FoundNodes)
                {
                    // What is the property value for that node
                    var v = prop.GetValue(n);
                    // Null values are skipped; AddNode is called once per node, even when several
                    // nodes hold the same value.
                    if (v == null)
                        continue;
                    var sn = selector.AddNode(v.ToString(), v, null);
                }
            }
        }
    }
}
