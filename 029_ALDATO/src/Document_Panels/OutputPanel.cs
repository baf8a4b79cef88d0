using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using ALDATO.PluginDefs;
using BrateTor;

namespace ALDATO.Document_Panels
{
    /// <summary>
    /// A document's messages (verification, validation, engine results) as a tree of message
    /// lines: each top line groups the lines of one tag. Double-clicking a line selects its
    /// object through the line's select item. The main window shows the panel in its "output" pane.
    /// </summary>
    public class OutputPanel : UserControl, IOutputPanel, ITreeModel
    {
        private readonly TreeViewAdv treeView;
        private readonly List<MessageLine> lines = new List<MessageLine>();

        public OutputPanel()
        {
            treeView = new TreeViewAdv { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None, FullRowSelect = true, Name = "treeView" };
            treeView.NodeControls.Add(new NodeIcon { DataPropertyName = "MessageTypeIcon", LeftMargin = 1 });
            treeView.NodeControls.Add(new NodeIcon { DataPropertyName = "NodeIcon1", LeftMargin = 3 });
            treeView.NodeControls.Add(new NodeTextBox { DataPropertyName = "NodeName1", LeftMargin = 3 });
            treeView.NodeControls.Add(new NodeIcon { DataPropertyName = "NodeIcon2", LeftMargin = 3 });
            treeView.NodeControls.Add(new NodeTextBox { DataPropertyName = "NodeName2", LeftMargin = 3 });
            treeView.NodeControls.Add(new NodeTextBox { DataPropertyName = "Message", LeftMargin = 3 });
            treeView.NodeMouseDoubleClick += TreeView_NodeMouseDoubleClick;
            treeView.MouseUp += TreeView_MouseUp;
            treeView.Model = this;
            Controls.Add(treeView);
            Name = "OutputPanel";
        }

        /// <summary>The machine document whose messages the panel shows.</summary>
        public GdmlDocument Document { get; set; }

        /// <summary>Whether a new warning or error brings the output pane forward.</summary>
        public bool AutoActivate { get; set; } = true;

        /// <summary>All message lines, at every level.</summary>
        public int MessageCount => All(lines).Count();

        public bool HasWarnings => All(lines).Any(l => l.MessageType == MessageType.Warning);

        public bool HasErrors => All(lines).Any(l => l.MessageType == MessageType.Error);

        private static IEnumerable<MessageLine> All(IEnumerable<MessageLine> list)
        {
            foreach (var line in list)
            {
                yield return line;
                foreach (var child in All(line))
                    yield return child;
            }
        }

        /// <summary>The document's idle pass: the message tree is redrawn.</summary>
        public void OnIdle()
        {
            if (Visible)
                treeView.Invalidate();
        }

        /// <summary>Brings the main window's output pane forward.</summary>
        public void Activate()
        {
            var pane = Program.mainForm?.mainDockManager.PaneFromKey("output");
            if (pane != null)
            {
                pane.Show();
                pane.Activate();
            }
        }

        #region IOutputPanel

        public MessageLine AddMessage(string tag, ISelectItem selectItem, MessageLine parent, MessageType messageType, object node1, object node2 = null, string message = null, params object[] args)
        {
            var line = new MessageLine(this, tag, selectItem, messageType, node1, node2, message, args);
            AddMessage(parent, line);
            return line;
        }

        public MessageLine AddMessage(string tag, MessageLine parent, MessageType messageType, string message, string aliasName = null, string nodeName = null)
        {
            return AddMessage(tag, null, parent, messageType, aliasName, nodeName, message);
        }

        public void AddMessage(MessageLine parent, MessageLine line)
        {
            if (parent == null)
                lines.Add(line);
            else
                parent.Add(line);
            OnStructureChanged();
            if (AutoActivate && (line.MessageType == MessageType.Warning || line.MessageType == MessageType.Error))
                Activate();
        }

        /// <summary>Adds one line under the tag's top line for each line of the engine's result.</summary>
        public void AddSimNCMessage(string tag, ISelectItem selectItem, BSInfo info, object node1, object node2 = null)
        {
            var parent = GetMessageLine(tag);
            if (info.Count == 0)
            {
                AddMessage(tag, selectItem, parent, info.Failed ? MessageType.Error : info.WithWarning ? MessageType.Warning : MessageType.Information, node1, node2, info.Text);
                return;
            }
            foreach (var infoLine in info)
            {
                var type = infoLine.IsError ? MessageType.Error : infoLine.IsWarning ? MessageType.Warning : MessageType.Information;
                AddMessage(tag, selectItem, parent, type, node1, node2, infoLine.MessageText);
            }
        }

        /// <summary>Removes the lines of the tag at every level, as a collision's line under its group.</summary>
        public void RemoveMessagesByTag(string tag)
        {
            var found = All(lines).Where(l => l.Tag == tag).ToList();
            foreach (var line in found)
                if (line.Parent == null)
                    lines.Remove(line);
                else
                    line.Parent.Remove(line);
            if (found.Count > 0)
                OnStructureChanged();
        }

        /// <summary>The top line of the tag, made when there is none; a given type or message replaces its own.</summary>
        public MessageLine GetMessageLine(string tag, MessageType? messageType = null, string message = null, params object[] args)
        {
            var line = lines.FirstOrDefault(l => l.Tag == tag);
            if (line == null)
            {
                line = new MessageLine(this, tag, null, messageType ?? MessageType.Information, null, null, message, args);
                lines.Add(line);
                OnStructureChanged();
                return line;
            }
            if (messageType.HasValue)
                line.MessageType = messageType.Value;
            if (message != null)
                line.Message = args.Length > 0 ? string.Format(message, args) : message;
            return line;
        }

        public void Clear()
        {
            lines.Clear();
            OnStructureChanged();
        }

        public void OnStructureChanged()
        {
            StructureChanged?.Invoke(this, new TreePathEventArgs(new TreePath()));
        }

        public string GetTextEditor() => Properties.Settings.Default.TextEditor;

        public void SetDocumentModified() => Program.AddUpdateActions(UpdateActions.DocumentModified);

        #endregion

        #region ITreeModel

        public IEnumerable GetChildren(TreePath treePath)
        {
            return treePath.LastNode is MessageLine line ? (IEnumerable)line : lines;
        }

        public bool IsLeaf(TreePath treePath)
        {
            return treePath.LastNode is MessageLine line && line.Count == 0;
        }

        public event EventHandler<TreeModelEventArgs> NodesChanged;
        public event EventHandler<TreeModelEventArgs> NodesInserted;
        public event EventHandler<TreeModelEventArgs> NodesRemoved;
        public event EventHandler<TreePathEventArgs> StructureChanged;

        #endregion

        private void TreeView_NodeMouseDoubleClick(object sender, TreeNodeAdvMouseEventArgs e)
        {
            var line = e.Node.Tag as MessageLine;
            line?.Select(line.Node1, line.Node2);
        }

        /// <summary>
        /// A right click opens the line owner's menu for the selected lines, on the item of the
        /// column clicked.
        /// </summary>
        private void TreeView_MouseUp(object sender, MouseEventArgs e)
        {
            var info = treeView.GetNodeControlInfoAt(e.Location);
            if (e.Button != MouseButtons.Right || !(info.Node?.Tag is MessageLine line))
                return;
            var item = (info.Control as BindableControl)?.DataPropertyName.EndsWith("2") == true ? line.Node2 : line.Node1;
            line.ContextMenu(treeView.SelectedNodes.Select(n => n.Tag).OfType<MessageLine>().ToArray(), item);
        }
    }
}
