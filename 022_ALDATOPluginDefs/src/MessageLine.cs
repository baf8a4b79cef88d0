/*
 * Models one line in the output panel's message tree: a severity with its icon, message text, up
 * to two displayed objects and a list of child lines. Each object's icon, display name and link
 * flag come from the line's ISelectItem handler, or from ToString when there is no handler. Adding
 * a child raises this line's severity to the child's if it is higher, and selecting a line first
 * selects its ancestors. The static default handlers treat a FilePosition item as a file: they
 * show its icon and name, and open it in the text editor configured in the output panel.
 */
using ALDATO.PluginDefs.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ALDATO.PluginDefs
{
    /// <summary>
    /// 
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// Information about a successful operation
        /// </summary>
        Success,

        /// <summary>
        /// Information message
        /// </summary>
        Information,

        /// <summary>
        /// Warning message
        /// </summary>
        Warning,

        /// <summary>
        /// Error message
        /// </summary>
        Error,
    }

    /// <summary>
    /// 
    /// </summary>
    public class MessageLine : ICollection<MessageLine>
    {
        public IOutputPanel OutputPanel { get { return outputPanel; } }

        /// <summary>
        /// Used by Remove to report structure changes and by DefaultSelectItem to read the editor
        /// command, so it must be non-null for those paths.
        /// </summary>
        private IOutputPanel outputPanel;
        private string tag = string.Empty;
        private ISelectItem selectItem;
        private List<MessageLine> list = new List<MessageLine>();
        private MessageType messageType;
        /// <summary>
        /// Only the MessageType setter assigns this, so it always follows the current severity.
        /// </summary>
        private Image messageTypeIcon;
        private object node1;
        private Image nodeIcon1;
        private string nodeName1;
        /// <summary>
        /// True when the handler's GetObjectUI reports that double-clicking node1 does something.
        /// </summary>
        private bool link1;
        private object node2;
        private Image nodeIcon2;
        private string nodeName2;
        private bool link2;

        private string message;
        /// <summary>
        /// The line that holds this one in its child list; Add refuses a line whose owner is
        /// already set, so a line has at most one parent.
        /// </summary>
        private MessageLine owner;

        public MessageLine(IOutputPanel outputPanel, string tag, ISelectItem selectItem, MessageType messageType, object node1, object node2, string message, params object[] args)
        {
            this.outputPanel = outputPanel;
            this.tag = tag;

            this.MessageType = messageType;
            // Called after the tag and type are set, because GetObjectUI receives this line and
            // may read them.
            SetUI(selectItem, node1, node2);

            // Formatting only happens when arguments are given, so a message with literal braces
            // and no arguments is kept as is.
            if (args.Length > 0)
                Message = string.Format(message, args);
            else
                Message = message;
        }

        public void SetUI(ISelectItem selectItem, object node1, object node2)
        {
            this.selectItem = selectItem;
            this.node1 = node1;
            if (node1 != null && selectItem != null)
            {
                // The node is passed by ref, so the handler may replace the stored object as well
                // as supply its icon and name.
                link1 = selectItem.GetObjectUI(this, ref this.node1, out nodeIcon1, out nodeName1);
            }
            else
            {
                nodeIcon1 = null;
                // Without a handler or node there is no icon, and the name is the node's ToString
                // or null.
                nodeName1 = node1 == null ? null : node1.ToString();
            }

            this.node2 = node2;
            if (node2 != null && selectItem != null)
            {
                link2 = selectItem.GetObjectUI(this, ref this.node2, out nodeIcon2, out nodeName2);
            }
            else
            {
                nodeIcon2 = null;
                nodeName2 = node2 == null ? null : node2.ToString();
            }
        }

        public MessageLine Parent
        {
            get { return owner; }
            set { owner = value; }
        }
        
        public MessageType MessageType
        {
            get
            {
                return messageType;
            }
            set
            {
                messageType = value;
                // For a value outside the declared members the previous icon is kept.
                switch (value)
                {
                    default:
                        break;

                    case MessageType.Information:
                        messageTypeIcon = Resources.Information16;
                        break;

                    case MessageType.Success:
                        messageTypeIcon = Resources.Success16;
                        break;

                    case MessageType.Warning:
                        messageTypeIcon = Resources.Warning16;
                        break;

                    case MessageType.Error:
                        messageTypeIcon = Resources.Error16;
                        break;
                }
            }
        }

        /// <summary>
        /// Relies on the enum's declaration order Success &lt; Information &lt; Warning &lt; Error.
        /// For example, an Information line receiving a Warning child becomes Warning; a later
        /// Success child leaves it at Warning. Severity only rises here and is not passed on to
        /// this line's own parent.
        /// </summary>
        private void IncreaseSeverity(MessageType messageType)
        {
            if (messageType > this.messageType)
                this.MessageType = messageType;
        }

        /// <summary>
        /// Unlike SetUI, this setter also resets link1 to false when no handler can resolve the
        /// node.
        /// </summary>
        public object Node1
        {
            get { return node1; }
            set
            {
                node1 = value;
                if (node1 != null && selectItem != null)
                {
                    link1 = selectItem.GetObjectUI(this, ref node1, out nodeIcon1, out nodeName1);
                }
                else
                {
                    nodeIcon1 = null;
                    nodeName1 = node1 == null ? null : node1.ToString();
                    link1 = false;
                }
            }
        }

        public bool Link1 { get { return link1; } }
        public bool Link2 { get { return link2; } }

        public object Node2
        {
            get { return node2; }
            set
            {
                node2 = value;
                if (node2 != null && selectItem != null)
                {
                    link2 = selectItem.GetObjectUI(this, ref node2, out nodeIcon2, out nodeName2);
                }
                else
                {
                    nodeIcon2 = null;
                    nodeName2 = node2 == null ? null : node2.ToString();
                    link2 = false;
                }
            }
        }

        public string Tag
        {
            get { return tag; }
        }

        public Image MessageTypeIcon
        {
            get { return messageTypeIcon; }
        }

        public Image NodeIcon1
        {
            get { return nodeIcon1; }
        }

        public string NodeName1
        {
            get { return nodeName1; }
        }

        public Image NodeIcon2
        {
            get { return nodeIcon2; }
        }

        public string NodeName2
        {
            get { return nodeName2; }
        }

        public string Message
        {
            get
            {
                return message;
            }
            set
            {
                message = value;
            }
        }

        /// <summary>
        /// Adding does not notify the output panel, unlike Remove. A child added to a line that is
        /// already attached raises only that line's severity, not its ancestors'.
        /// </summary>
        public void Add(MessageLine item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            else if (item.owner != null)
                throw new InvalidOperationException("This line already has an owner.");
            else
            {
                list.Add(item);
                item.owner = this;
                IncreaseSeverity(item.MessageType);
            }
        }

        public void AddRange(IEnumerable<MessageLine> items)
        {
            foreach (var item in items)
                Add(item);
        }

        /// <summary>
        /// Detaching the children lets them be added to another line later. This line's severity is
        /// not lowered and the panel is not notified.
        /// </summary>
        public void Clear()
        {
            foreach (var item in list)
                item.owner = null;
            list.Clear();
        }

        public bool Contains(MessageLine item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            return list.Contains(item);
        }

        public void CopyTo(MessageLine[] array, int arrayIndex)
        {
            list.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return list.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Only a successful removal clears the child's owner and calls OnStructureChanged on the
        /// panel.
        /// </summary>
        public bool Remove(MessageLine item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            else if (list.Remove(item))
            {
                item.owner = null;
                outputPanel.OnStructureChanged();
                return true;
            }
            return false;
        }

        public IEnumerator<MessageLine> GetEnumerator()
        {
            return list.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return list.GetEnumerator();
        }

        /// <summary>
        /// Recursion runs up the parent chain before this line's handler runs, so the outermost
        /// ancestor's nodes are selected first and this line's items last.
        /// </summary>
        public void Select(object item1, object item2)
        {
            if (Parent != null)
                Parent.Select(Parent.node1, Parent.node2);
            if (selectItem != null && item1 != null)
                selectItem.SelectItem(this, item1);
            if (selectItem != null && item2 != null)
                selectItem.SelectItem(this, item2);
        }

        /// <summary>
        /// Selects one item with this line's handler only, without touching ancestors.
        /// </summary>
        public void Select(object item)
        {
            if (selectItem != null)
                selectItem.SelectItem(this, item);
        }

        public void ContextMenu(MessageLine[] messageLines, object item)
        {
            if (selectItem != null)
                selectItem.OpenContextMenu(messageLines, item);
        }
        
        #region Tags
        /// <summary>
        /// Tag values for grouping lines so they can later be found with GetMessageLine or removed
        /// with RemoveMessagesByTag.
        /// </summary>
        public const string tagMachineVerification = "MachineVerification";
        public const string tagMachineComponentVerification = "MachineComponentVerification";
        public const string tagControllerVerification = "ControllerVerification";
        public const string tagCollisions = "Collisions";
        public const string tagProjectValidation = "ProjectValidation";
        public const string tagFaceMeshUpdate = "FaceMeshUpdate";

        #endregion

        #region FilePosition definition helper class
        /// <summary>
        /// A null LineNumber or LinePosition means unknown; DefaultSelectItem then uses 1 for it,
        /// and DefaultGetObjectUI leaves it out of the name.
        /// </summary>
        public class FilePosition
        {
            public FilePosition(string filename)
            {
                Filename = filename;
                LinePosition = LineNumber = null;
            }

            public string Filename { get; set; }
            public int? LineNumber { get; set; }
            public int? LinePosition { get; set; }

        }
        #endregion

        #region Plug-In delegate default Handlers

        public static void DefaultSelectItem(MessageLine messageLine, object item)
        {
            if (item is FilePosition)
            {
                var filePosition = item as FilePosition;
                var editor = messageLine.OutputPanel.GetTextEditor();
                if (string.IsNullOrEmpty(editor))
                    return;
                string program, text;
                // Environment variables are expanded before splitting, so a program path written
                // with a variable is resolved.
                SplitCommandLine(Environment.ExpandEnvironmentVariables(editor), out program, out text);
                if (string.IsNullOrEmpty(program))
                    return;
                if (!text.Contains("%f"))
                    text += " \"" + filePosition.Filename + "\"";
                else
                {
                    text = text.Replace("%f", filePosition.Filename);
                    var line = filePosition.LineNumber.HasValue ? filePosition.LineNumber.Value : 1;
                    text = text.Replace("%l", line.ToString());
                    var col = filePosition.LinePosition.HasValue ? filePosition.LinePosition.Value : 1;
                    text = text.Replace("%c", col.ToString());
                }
                // With UseShellExecute off, the program must name an executable that can be
                // started directly, not a document.
                Process.Start(new ProcessStartInfo(program)
                {
                    Arguments = text.Trim(),
                    UseShellExecute = false,
                    CreateNoWindow = true
                });
            }
        }

        /// <summary>
        /// Splits off the first token as the program. Example: `"my ed.exe" -x` finds the closing
        /// quote at index 10, takes `my ed.exe` as fileName and leaves `-x` as arguments. With no
        /// closing quote, the whole rest is the fileName and arguments are empty. An unquoted
        /// command splits at the first space or tab.
        /// </summary>
        private static void SplitCommandLine(string commandLine, out string fileName, out string arguments)
        {
            commandLine = commandLine.TrimStart();
            int end;
            if (commandLine.StartsWith("\""))
            {
                end = commandLine.IndexOf('"', 1);
                if (end < 0)
                    end = commandLine.Length;
                fileName = commandLine.Substring(1, end - 1);
                end = Math.Min(end + 1, commandLine.Length);
            }
            else
            {
                end = commandLine.IndexOfAny(new[] { ' ', '\t' });
                if (end < 0)
                    end = commandLine.Length;
                fileName = commandLine.Substring(0, end);
            }
            arguments = commandLine.Substring(end).TrimStart();
        }

        /// <summary>
        /// The default shows no context menu.
        /// </summary>
        public static void DefaultOpenContextMenu(MessageLine[] messageLines, object item)
        {

        }

        /// <summary>
        /// For a FilePosition, returns the file's shell thumbnail as a 16x16 icon and a name such
        /// as "a.txt (12,5)"; the column appears only when a line is present. It returns true so
        /// the item acts as a link, and false with null outputs for any other item.
        /// </summary>
        public static bool DefaultGetObjectUI(MessageLine messageLine, object item, out Image icon, out string friendlyName)
        {
            icon = null;
            friendlyName = null;
            if (item is FilePosition)
            {
                var fp = item as FilePosition;
                var shellObject = Microsoft.WindowsAPICodePack.Shell.ShellFile.FromFilePath(fp.Filename);
                if (shellObject.Thumbnail.SmallBitmap != null)
                {
                    // Scales the thumbnail to 16 by 16 so it matches the other 16-pixel icons in
                    // the panel.
                    var bitmap = new Bitmap(shellObject.Thumbnail.SmallBitmap, 16, 16);
                    using (var g = Graphics.FromImage(bitmap))
                    {
                        g.DrawImage(shellObject.Thumbnail.SmallBitmap, 0, 0, 16, 16);
                    }

                    icon = bitmap;
                }
                friendlyName = Path.GetFileName(fp.Filename);
                if (fp.LineNumber.HasValue)
                {
                    friendlyName += " (" + fp.LineNumber.Value;
                    if (fp.LinePosition.HasValue)
                        friendlyName += "," + fp.LinePosition.Value;
                    friendlyName += ")";
                }
                return true;
            }
            return false;
        }
        #endregion
    }
}
