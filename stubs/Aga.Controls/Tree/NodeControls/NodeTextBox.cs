// Stand-in for the TreeViewAdv control library (Aga.Controls), which no registry serves:
// the text node controls: a text edited in a text box, in a combo box, or as a file name
// with select and clear buttons.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Aga.Controls.Tree.NodeControls
{
	/// <summary>Draws the bound value as text and writes edited text back.</summary>
	public abstract class BaseTextControl : EditableControl
	{
		/// <summary>Raised before each text is drawn, to change its font or colour.</summary>
		public event EventHandler<DrawEventArgs> DrawText;
		/// <summary>Raised with the edited text in Value before it is written; the handler may replace Value.</summary>
		public event EventHandler<NodeControlValueEventArgs> ConvertValue;
		/// <summary>Raised after an edited value was written, with the value it replaced in Value.</summary>
		public event EventHandler<NodeControlValueEventArgs> LabelChanged;

		public StringTrimming Trimming { get; set; } = StringTrimming.None;

		[DefaultValue(HorizontalAlignment.Left)]
		public HorizontalAlignment TextAlign { get; set; }

		/// <summary>Lets typing in the tree select the next row whose text starts with the letters typed.</summary>
		[DefaultValue(false)]
		public bool IncrementalSearchEnabled { get; set; }

		/// <summary>The text shown for a row.</summary>
		internal string GetLabel(TreeNodeAdv node)
		{
			object value = GetValue(node);
			return value == null ? "" : value.ToString();
		}

		/// <summary>The text on the row's one line: its line breaks are drawn as spaces.</summary>
		private string RowText(TreeNodeAdv node)
		{
			return GetLabel(node).Replace("\r\n", " ").Replace('\n', ' ');
		}

		internal override Size MeasureSize(TreeNodeAdv node, DrawContext context)
		{
			Size size = TextRenderer.MeasureText(context.Graphics, RowText(node), context.Font);
			return new Size(size.Width + 2, size.Height);
		}

		internal override void Draw(TreeNodeAdv node, DrawContext context)
		{
			Color color = context.IsSelected ? SystemColors.HighlightText : Parent.ForeColor;
			var args = new DrawEventArgs(node, context.Font, color);
			DrawText?.Invoke(this, args);
			using (var format = new StringFormat(StringFormatFlags.NoWrap) { Trimming = Trimming, LineAlignment = StringAlignment.Center })
			using (var brush = new SolidBrush(args.TextColor))
			{
				format.Alignment = TextAlign == HorizontalAlignment.Right ? StringAlignment.Far
					: TextAlign == HorizontalAlignment.Center ? StringAlignment.Center : StringAlignment.Near;
				context.Graphics.DrawString(RowText(node), args.Font ?? context.Font, brush, context.Bounds, format);
			}
		}

		protected override void ApplyChanges(TreeNodeAdv node, Control editor)
		{
			var args = new NodeControlValueEventArgs(node) { Value = editor.Text };
			ConvertValue?.Invoke(this, args);
			object old = GetValue(node);
			SetValue(node, args.Value);
			LabelChanged?.Invoke(this, new NodeControlValueEventArgs(node) { Value = old });
		}

		/// <summary>Closes the editor, keeping the text, when the focus goes elsewhere.</summary>
		protected void EditorLostFocus(object sender, EventArgs e)
		{
			if (sender == CurrentEditor && !(sender is ComboBox combo && combo.DroppedDown))
				EndEdit(true);
		}
	}

	/// <summary>A text edited in a text box.</summary>
	public class NodeTextBox : BaseTextControl
	{
		/// <summary>The text box while an edit is open, else null.</summary>
		[Browsable(false)]
		public TextBox EditorTextBox
		{
			get { return CurrentEditor as TextBox; }
		}

		protected override Control CreateEditor(TreeNodeAdv node)
		{
			var textBox = new TextBox { Text = GetLabel(node), BorderStyle = BorderStyle.FixedSingle, Font = Parent.Font };
			textBox.KeyDown += EditorKeyDown;
			textBox.LostFocus += EditorLostFocus;
			textBox.SelectAll();
			return textBox;
		}
	}

	/// <summary>A text edited in a combo box that lists <see cref="DropDownItems"/>.</summary>
	public class NodeComboBox : BaseTextControl
	{
		/// <summary>The items offered; an EditorShowing handler may fill them for the row.</summary>
		[Browsable(false)]
		public List<object> DropDownItems { get; set; } = new List<object>();

		protected override Control CreateEditor(TreeNodeAdv node)
		{
			var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown, Font = Parent.Font };
			foreach (object item in DropDownItems)
				combo.Items.Add(item);
			combo.Text = GetLabel(node);
			combo.KeyDown += EditorKeyDown;
			combo.LostFocus += EditorLostFocus;
			combo.SelectionChangeCommitted += (s, e) => BeginInvokeEndEdit(combo);
			return combo;
		}

		private void BeginInvokeEndEdit(ComboBox combo)
		{
			// The combo box sets its text after this event, so the edit ends afterwards.
			Parent.BeginInvoke(new Action(() =>
			{
				if (CurrentEditor == combo)
					EndEdit(true);
			}));
		}
	}

	/// <summary>A file name edited in a text box with a select button and a clear button.</summary>
	public class NodeFilename : BaseTextControl
	{
		/// <summary>The select button was clicked; the handler may fill the editor's text and end the edit.</summary>
		public event EventHandler<EditorContextEventArgs> SelectClick;
		/// <summary>The clear button was clicked; unless cancelled, the text is cleared and the edit ends with it.</summary>
		public event EventHandler<EditorContextCancelEventArgs> ClearClick;

		protected override Control CreateEditor(TreeNodeAdv node)
		{
			var textBox = new TextBox { Text = GetLabel(node), BorderStyle = BorderStyle.FixedSingle, Font = Parent.Font };
			var context = new EditorContext(node.Tag, textBox);
			var select = new EditorButton { Text = "...", Dock = DockStyle.Right, Width = 22 };
			var clear = new EditorButton { Text = "X", Dock = DockStyle.Right, Width = 22 };
			select.Click += (s, e) => SelectClick?.Invoke(this, new EditorContextEventArgs(context));
			clear.Click += (s, e) =>
			{
				var args = new EditorContextCancelEventArgs(context);
				ClearClick?.Invoke(this, args);
				if (!args.Cancel && CurrentEditor == textBox)
				{
					textBox.Text = "";
					EndEdit(true);
				}
			};
			textBox.Controls.Add(select);
			textBox.Controls.Add(clear);
			textBox.KeyDown += EditorKeyDown;
			textBox.LostFocus += EditorLostFocus;
			return textBox;
		}

		/// <summary>A button that takes no focus, so clicking it keeps the edit open.</summary>
		private sealed class EditorButton : Button
		{
			public EditorButton()
			{
				SetStyle(ControlStyles.Selectable, false);
			}
		}
	}

	/// <summary>The row object being edited and the editor showing it.</summary>
	public class EditorContext
	{
		public EditorContext(object currentNode, Control editor)
		{
			CurrentNode = currentNode;
			Editor = editor;
		}

		/// <summary>The Tag of the row being edited.</summary>
		public object CurrentNode { get; private set; }

		public Control Editor { get; private set; }
	}

	public class EditorContextEventArgs : EventArgs
	{
		public EditorContextEventArgs(EditorContext context)
		{
			EditorContext = context;
		}

		public EditorContext EditorContext { get; private set; }
	}

	public class EditorContextCancelEventArgs : CancelEventArgs
	{
		public EditorContextCancelEventArgs(EditorContext context)
		{
			EditorContext = context;
		}

		public EditorContext EditorContext { get; private set; }
	}
}
