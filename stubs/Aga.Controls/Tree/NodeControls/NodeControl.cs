// Stand-in for the TreeViewAdv control library (Aga.Controls), which no registry serves:
// the base of the node controls (the parts drawn side by side in each row of a TreeViewAdv),
// the bound control that reads its value from a property of the row's Tag, the editable
// control, and their event data.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Aga.Controls.Tree.NodeControls
{
	/// <summary>One part of a row: measured, drawn and clicked per row.</summary>
	[ToolboxItem(false), DesignTimeVisible(false)]
	public abstract class NodeControl : Component
	{
		private TreeColumn parentColumn;
		private int leftMargin;

		/// <summary>The tree this control is in.</summary>
		[Browsable(false)]
		public TreeViewAdv Parent { get; internal set; }

		/// <summary>The column the control is drawn in when the tree uses columns.</summary>
		[DefaultValue(null)]
		public TreeColumn ParentColumn
		{
			get { return parentColumn; }
			set { parentColumn = value; Parent?.OnLayoutChanged(); }
		}

		[DefaultValue(0)]
		public int LeftMargin
		{
			get { return leftMargin; }
			set { leftMargin = value; Parent?.OnLayoutChanged(); }
		}

		internal abstract Size MeasureSize(TreeNodeAdv node, DrawContext context);

		internal abstract void Draw(TreeNodeAdv node, DrawContext context);

		/// <summary>A mouse button went down on this control; set Handled to keep the tree from selecting.</summary>
		internal virtual void MouseDown(TreeNodeAdvMouseEventArgs args)
		{
		}
	}

	/// <summary>A node control that shows the property named <see cref="DataPropertyName"/> of the row's Tag.</summary>
	public abstract class BindableControl : NodeControl
	{
		private string dataPropertyName = "";

		[DefaultValue("")]
		public string DataPropertyName
		{
			get { return dataPropertyName; }
			set { dataPropertyName = value ?? ""; Parent?.OnLayoutChanged(); }
		}

		private PropertyInfo GetProperty(TreeNodeAdv node)
		{
			if (node?.Tag == null || dataPropertyName.Length == 0)
				return null;
			return node.Tag.GetType().GetProperty(dataPropertyName, BindingFlags.Public | BindingFlags.Instance);
		}

		/// <summary>The bound property's value, or null where the Tag has no such property.</summary>
		internal object GetValue(TreeNodeAdv node)
		{
			PropertyInfo property = GetProperty(node);
			return property != null && property.CanRead && property.GetIndexParameters().Length == 0 ? property.GetValue(node.Tag, null) : null;
		}

		/// <summary>Writes the bound property; a string is converted to the property's type.</summary>
		internal void SetValue(TreeNodeAdv node, object value)
		{
			PropertyInfo property = GetProperty(node);
			if (property == null || !property.CanWrite)
				return;
			if (value is string text && property.PropertyType != typeof(string) && property.PropertyType != typeof(object))
				value = TypeDescriptor.GetConverter(property.PropertyType).ConvertFromString(text);
			property.SetValue(node.Tag, value, null);
		}
	}

	/// <summary>A bound control whose value can be edited in place.</summary>
	public abstract class EditableControl : BindableControl
	{
		private Control editor;
		private TreeNodeAdv editNode;

		/// <summary>Asked each time whether a row may be edited; Value starts false and the handler sets it.</summary>
		public event EventHandler<NodeControlValueEventArgs> IsEditEnabledValueNeeded;
		/// <summary>Raised before the editor is made; cancel to keep the row from being edited.</summary>
		public event CancelEventHandler EditorShowing;
		/// <summary>Raised when the editor holds the current value, before it shows.</summary>
		public event EventHandler<EditEventArgs> EditBeginning;
		/// <summary>Raised after the editor closed, with ApplyChanges telling whether the value was written.</summary>
		public event EventHandler<EditEventArgs> EditEnded;

		[DefaultValue(true)]
		public bool EditEnabled { get; set; } = true;

		public bool IsEditEnabled(TreeNodeAdv node)
		{
			if (!EditEnabled || node == null)
				return false;
			if (IsEditEnabledValueNeeded == null)
				return true;
			var args = new NodeControlValueEventArgs(node) { Value = false };
			IsEditEnabledValueNeeded(this, args);
			return args.Value is bool enabled && enabled;
		}

		/// <summary>The editor while an edit is open, else null.</summary>
		protected Control CurrentEditor
		{
			get { return editor; }
		}

		/// <summary>Opens the editor on the tree's current row, if that row may be edited.</summary>
		public void BeginEdit()
		{
			TreeNodeAdv node = Parent?.CurrentNode ?? Parent?.SelectedNode;
			if (node == null || editor != null || !IsEditEnabled(node))
				return;
			Parent.EndEditing(true);
			var showing = new CancelEventArgs();
			EditorShowing?.Invoke(this, showing);
			if (showing.Cancel)
				return;
			editNode = node;
			editor = CreateEditor(node);
			EditBeginning?.Invoke(this, new EditEventArgs(node, editor));
			Parent.ShowEditor(this, editor, node);
		}

		/// <summary>Closes the editor; with <paramref name="applyChanges"/> its text is written to the bound property.</summary>
		public void EndEdit(bool applyChanges)
		{
			if (editor == null)
				return;
			Control closing = editor;
			TreeNodeAdv node = editNode;
			editor = null;
			editNode = null;
			try
			{
				if (applyChanges)
					ApplyChanges(node, closing);
			}
			finally
			{
				Parent?.HideEditor(closing);
			}
			EditEnded?.Invoke(this, new EditEventArgs(node, closing) { ApplyChanges = applyChanges });
		}

		/// <summary>Makes the editor, holding the row's current value.</summary>
		protected abstract Control CreateEditor(TreeNodeAdv node);

		/// <summary>Writes the editor's value to the row.</summary>
		protected abstract void ApplyChanges(TreeNodeAdv node, Control editor);

		/// <summary>Enter keeps, Escape drops what was typed.</summary>
		protected void EditorKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
			{
				e.Handled = e.SuppressKeyPress = true;
				EndEdit(e.KeyCode == Keys.Enter);
			}
		}
	}

	public class NodeControlValueEventArgs : EventArgs
	{
		public NodeControlValueEventArgs(TreeNodeAdv node)
		{
			Node = node;
		}

		public TreeNodeAdv Node { get; private set; }

		public object Value { get; set; }
	}

	public class EditEventArgs : EventArgs
	{
		public EditEventArgs(TreeNodeAdv node, Control editor)
		{
			TreeNode = node;
			Editor = editor;
		}

		public TreeNodeAdv TreeNode { get; private set; }

		public Control Editor { get; private set; }

		/// <summary>True when the edit ended by keeping the typed value.</summary>
		public bool ApplyChanges { get; internal set; }
	}

	/// <summary>How a text is drawn; a DrawText handler may change it.</summary>
	public class DrawEventArgs : EventArgs
	{
		public DrawEventArgs(TreeNodeAdv node, Font font, Color textColor)
		{
			Node = node;
			Font = font;
			TextColor = textColor;
		}

		public TreeNodeAdv Node { get; private set; }

		public Font Font { get; set; }

		public Color TextColor { get; set; }
	}
}
