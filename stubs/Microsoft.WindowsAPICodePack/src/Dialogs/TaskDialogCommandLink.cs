// Stand-in for Microsoft.WindowsAPICodePack.Dialogs.TaskDialogCommandLink (Windows API Code Pack):
// a large button on a task dialog with a text and an explaining instruction.
using System;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public class TaskDialogCommandLink : TaskDialogControl
    {
        public TaskDialogCommandLink(string name, string text)
            : this(name, text, null)
        {
        }

        public TaskDialogCommandLink(string name, string text, string instruction)
            : base(name)
        {
            Text = text;
            Instruction = instruction;
        }

        public string Text { get; set; }

        public string Instruction { get; set; }

        /// <summary>Raised with this link as sender; the handler closes the dialog with its result.</summary>
        public event EventHandler Click;

        internal void RaiseClick()
        {
            EventHandler handler = Click;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
