using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace gdml.Design
{
    /// <summary>
    /// A property-grid editor that drops down a tree of values to pick one from; subclasses fill
    /// the tree in FillTreeWithData.
    /// </summary>
    public abstract class ObjectSelectorEditor : UITypeEditor
    {
        /// <summary>The values sit under group nodes, which are not chosen themselves.</summary>
        public bool SubObjectSelector;

        /// <summary>The value chosen in the open drop-down, and the value it opened with.</summary>
        protected object currValue, prevValue;

        private Selector selector;

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Drops the tree down through the grid's editor service and returns the chosen node's
        /// value, or the given value when none was chosen.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            var edSvc = provider?.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            if (edSvc == null)
                return value;
            if (selector == null)
                selector = new Selector(this);
            prevValue = currValue = value;
            FillTreeWithData(selector, context, provider);
            selector.Start(edSvc);
            edSvc.DropDownControl(selector);
            selector.Start(null);
            return currValue != prevValue ? currValue : value;
        }

        /// <summary>Takes the value of the chosen node.</summary>
        public virtual void SetValue(object value)
        {
            currValue = value;
        }

        protected virtual void FillTreeWithData(Selector selector, ITypeDescriptorContext context, IServiceProvider provider)
        {
            selector.Clear();
        }

        /// <summary>The drop-down tree: a click on a node, or Enter, chooses it; Escape closes it.</summary>
        public class Selector : TreeView
        {
            private readonly ObjectSelectorEditor editor;
            private IWindowsFormsEditorService edSvc;

            public Selector(ObjectSelectorEditor editor)
            {
                this.editor = editor;
                BorderStyle = BorderStyle.None;
                FullRowSelect = true;
                HideSelection = false;
                ShowLines = false;
            }

            public SelectorNode AddNode(string label, object value, SelectorNode parent)
            {
                var node = new SelectorNode(label, value);
                (parent == null ? Nodes : parent.Nodes).Add(node);
                return node;
            }

            public void Clear()
            {
                Nodes.Clear();
            }

            internal void Start(IWindowsFormsEditorService edSvc)
            {
                this.edSvc = edSvc;
                if (edSvc != null && editor.SubObjectSelector)
                    ExpandAll();
            }

            private void Choose(TreeNode node)
            {
                var selectorNode = node as SelectorNode;
                if (selectorNode == null || edSvc == null || (editor.SubObjectSelector && node.Nodes.Count > 0))
                    return;
                editor.SetValue(selectorNode.value);
                edSvc.CloseDropDown();
            }

            protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
            {
                base.OnNodeMouseClick(e);
                if (e.Button == MouseButtons.Left)
                    Choose(e.Node);
            }

            protected override bool ProcessDialogKey(Keys keyData)
            {
                if (keyData == Keys.Enter && SelectedNode != null)
                    Choose(SelectedNode);
                else if (keyData == Keys.Escape && edSvc != null)
                    edSvc.CloseDropDown();
                else
                    return base.ProcessDialogKey(keyData);
                return true;
            }
        }

        /// <summary>A node of the drop-down tree and the value it stands for.</summary>
        public class SelectorNode : TreeNode
        {
            public object value;

            public SelectorNode(string label, object value) : base(label)
            {
                this.value = value;
            }
        }
    }
}
