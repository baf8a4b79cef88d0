using System;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// An entry of the customize dialog's tool lists: a tool, or the separator line shown before a tool that begins a group.
	/// </summary>
	internal class ToolWrapper
	{
		private ToolBase tool;
		private bool isSeparator;

		internal ToolWrapper(ToolBase tool) : this(tool, false)
		{
		}

		internal ToolWrapper(ToolBase tool, bool isSeparator)
		{
			this.tool = tool;
			this.isSeparator = isSeparator;
		}

		internal ToolBase Tool
		{
			get { return this.tool; }
		}

		internal bool IsSeparator
		{
			get { return this.isSeparator; }
		}

		// The editor an editor tool draws beside its caption in the list.
		internal EmbeddableEditorBase Editor
		{
			get { return this.isSeparator || this.tool == null ? null : this.tool.Editor; }
		}

		public override string ToString()
		{
			if (this.isSeparator || this.tool == null)
				return string.Empty;

			string caption = this.tool.SharedProps.Caption;
			return caption == null || caption.Length == 0 ? this.tool.Key : caption.Replace("&", string.Empty);
		}
	}

	/// <summary>
	/// An entry of the customize dialog's category list.
	/// </summary>
	internal class CategoryWrapper
	{
		private string text;
		private CategoryType type;

		internal CategoryWrapper(string text, CategoryType type)
		{
			this.text = text;
			this.type = type;
		}

		internal string Text
		{
			get { return this.text; }
		}

		internal CategoryType Type
		{
			get { return this.type; }
		}

		public override string ToString()
		{
			return this.text;
		}
	}

	/// <summary>
	/// An entry of the customize dialog's toolbar list.
	/// </summary>
	internal class ToolbarListWrapper
	{
		private UltraToolbar toolbar;

		internal ToolbarListWrapper(UltraToolbar toolbar)
		{
			this.toolbar = toolbar;
		}

		internal UltraToolbar Toolbar
		{
			get { return this.toolbar; }
		}

		public override string ToString()
		{
			return this.toolbar.Text;
		}
	}

	/// <summary>
	/// An entry of the customize dialog's shortcut list.
	/// </summary>
	internal class ShortcutWrapper
	{
		private System.Windows.Forms.Shortcut shortcut;

		internal ShortcutWrapper(System.Windows.Forms.Shortcut shortcut)
		{
			this.shortcut = shortcut;
		}

		internal System.Windows.Forms.Shortcut Shortcut
		{
			get { return this.shortcut; }
		}

		public override string ToString()
		{
			if (this.shortcut == System.Windows.Forms.Shortcut.None)
				return Infragistics.Shared.SR.GetString("CustomizeShortcutNone");

			return System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Forms.Keys)).ConvertToString((System.Windows.Forms.Keys)this.shortcut);
		}
	}
}
