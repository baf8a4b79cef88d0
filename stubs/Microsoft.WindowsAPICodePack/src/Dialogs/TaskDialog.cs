// Stand-in for Microsoft.WindowsAPICodePack.Dialogs.TaskDialog (Windows API Code Pack): a small
// WinForms form with the instruction, text, command links, footer and expandable details, which
// returns the result its command links close it with.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public class TaskDialog
    {
        private const int ContentWidth = 400;

        private readonly Collection<TaskDialogControl> controls = new Collection<TaskDialogControl>();
        private Form form;
        private TaskDialogResult result;
        private bool closeRequested;

        public IntPtr OwnerWindowHandle { get; set; }

        public string Caption { get; set; }

        /// <summary>Whether the dialog may be left with Escape or the close box, giving Cancel.</summary>
        public bool Cancelable { get; set; }

        public TaskDialogStandardIcon Icon { get; set; }

        public TaskDialogStandardIcon FooterIcon { get; set; }

        public string InstructionText { get; set; }

        public string Text { get; set; }

        public string FooterText { get; set; }

        public bool DetailsExpanded { get; set; }

        public string DetailsExpandedLabel { get; set; }

        public string DetailsCollapsedLabel { get; set; }

        public string DetailsExpandedText { get; set; }

        public TaskDialogExpandedDetailsLocation ExpansionMode { get; set; }

        /// <summary>
        /// This stub never reads StandardButtons, so no standard buttons appear under the command
        /// links, unlike the Code Pack dialog, which shows the buttons set here.
        /// </summary>
        public TaskDialogStandardButtons StandardButtons { get; set; }

        public Collection<TaskDialogControl> Controls
        {
            get { return controls; }
        }

        /// <summary>Shows the dialog modally and returns the result it was closed with.</summary>
        public TaskDialogResult Show()
        {
            result = TaskDialogResult.None;
            closeRequested = false;
            IWin32Window owner = OwnerWindow.FromHandle(OwnerWindowHandle);
            using (form = CreateForm(owner != null))
            {
                form.ShowDialog(owner);
            }
            form = null;
            return result;
        }

        /// <summary>Closes the dialog; Show returns the given result.</summary>
        public void Close(TaskDialogResult closingResult)
        {
            result = closingResult;
            closeRequested = true;
            if (form != null)
                form.Close();
        }

        /// <summary>
        /// Each Show builds a new WinForms form from these settings, where the Code Pack dialog
        /// shows the native Windows task dialog.
        /// </summary>
        private Form CreateForm(bool hasOwner)
        {
            var dialog = new Form
            {
                Text = Caption ?? string.Empty,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                StartPosition = hasOwner ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen,
                ControlBox = Cancelable,
                MinimizeBox = false,
                MaximizeBox = false,
                ShowInTaskbar = false,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                KeyPreview = true
            };
            var layout = new TableLayoutPanel
            {
                ColumnCount = 2,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                Padding = new Padding(10),
                Location = Point.Empty
            };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));

            AddRow(layout, IconBox(Icon), TextLabel(InstructionText, new Font(dialog.Font.FontFamily, dialog.Font.Size + 3, FontStyle.Bold), Color.DarkBlue));
            AddRow(layout, null, TextLabel(Text, dialog.Font, SystemColors.ControlText));
            foreach (TaskDialogControl control in controls)
            {
                control.HostingDialog = this;
                var commandLink = control as TaskDialogCommandLink;
                if (commandLink != null)
                    AddRow(layout, null, CommandLinkButton(commandLink, dialog.Font));
            }
            if (!string.IsNullOrEmpty(FooterText))
            {
                var separator = new Label { BorderStyle = BorderStyle.Fixed3D, AutoSize = false, Height = 2, Width = ContentWidth };
                AddRow(layout, null, separator);
                AddRow(layout, IconBox(FooterIcon), TextLabel(FooterText, dialog.Font, SystemColors.ControlText));
            }
            if (ExpansionMode != TaskDialogExpandedDetailsLocation.Hide && !string.IsNullOrEmpty(DetailsExpandedText))
            {
                Label details = TextLabel(DetailsExpandedText, dialog.Font, SystemColors.ControlText);
                var toggle = new LinkLabel { AutoSize = true };
                Action update = () =>
                {
                    details.Visible = DetailsExpanded;
                    toggle.Text = DetailsExpanded ? DetailsExpandedLabel ?? "Hide details" : DetailsCollapsedLabel ?? "Show details";
                };
                toggle.LinkClicked += (sender, e) =>
                {
                    DetailsExpanded = !DetailsExpanded;
                    update();
                };
                update();
                AddRow(layout, null, toggle);
                AddRow(layout, null, details);
            }

            dialog.Controls.Add(layout);
            dialog.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Escape && Cancelable)
                    Close(TaskDialogResult.Cancel);
            };
            dialog.FormClosing += (sender, e) =>
            {
                if (closeRequested)
                    return;
                if (Cancelable)
                    result = TaskDialogResult.Cancel;
                else
                    e.Cancel = true;
            };
            return dialog;
        }

        private static void AddRow(TableLayoutPanel layout, Control left, Control right)
        {
            if (right == null)
                return;
            int row = layout.RowCount++;
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            if (left != null)
                layout.Controls.Add(left, 0, row);
            layout.Controls.Add(right, 1, row);
        }

        private static PictureBox IconBox(TaskDialogStandardIcon icon)
        {
            if (icon != TaskDialogStandardIcon.Warning)
                return null;
            return new PictureBox { Image = SystemIcons.Warning.ToBitmap(), SizeMode = PictureBoxSizeMode.AutoSize };
        }

        private static Label TextLabel(string text, Font font, Color color)
        {
            if (string.IsNullOrEmpty(text))
                return null;
            return new Label
            {
                Text = text,
                Font = font,
                ForeColor = color,
                AutoSize = true,
                MaximumSize = new Size(ContentWidth, 0),
                Margin = new Padding(3, 3, 3, 6)
            };
        }

        /// <summary>A flat button showing the link's text over its instruction; a click raises the link's Click.</summary>
        private static Button CommandLinkButton(TaskDialogCommandLink commandLink, Font font)
        {
            // Each command link is drawn as a flat button whose text starts with an arrow
            // character and has the instruction on a second line, not as the native command-link
            // control of the Code Pack dialog.
            string text = "\u2192 " + commandLink.Text;
            if (!string.IsNullOrEmpty(commandLink.Instruction))
                text += Environment.NewLine + commandLink.Instruction;
            int height = TextRenderer.MeasureText(text, font, new Size(ContentWidth - 16, 0), TextFormatFlags.WordBreak).Height + 16;
            var button = new Button
            {
                Name = commandLink.Name,
                Text = text,
                TextAlign = ContentAlignment.MiddleLeft,
                FlatStyle = FlatStyle.Flat,
                ForeColor = Color.DarkBlue,
                Size = new Size(ContentWidth, height)
            };
            button.FlatAppearance.BorderSize = 0;
            button.Click += (sender, e) => commandLink.RaiseClick();
            return button;
        }
    }
}
