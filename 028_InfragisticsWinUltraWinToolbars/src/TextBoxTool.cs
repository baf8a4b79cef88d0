using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents a tool that edits a text value.
	/// </summary>
	[Serializable]
	public class TextBoxTool : TextEditorToolBase, ISerializable
	{
		#region Member Variables

		internal const int DEFAULT_TEXTBOX_WIDTH = 100;

		// The text read by the deserialization constructor, copied into the shared props by Initialize.
		private string serializedText;

		#endregion Member Variables

		#region Constructors

		/// <summary>
		/// Initializes a new <see cref="TextBoxTool"/> instance.
		/// </summary>
		/// <param name="key">The key of the tool.</param>
		public TextBoxTool(string key) : base(key) { }

		/// <summary>
		/// Called when a class derived from this class is constructed by the framework during serialization.
		/// </summary>
		protected TextBoxTool(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			foreach (SerializationEntry entry in info)
			{
				if (entry.Name == "Text")
					this.serializedText = (string)Utils.DeserializeProperty(entry, typeof(string), null);
			}
		}

		#endregion Constructors

		#region ISerializable.GetObjectData

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		/// <summary>
		/// Serializes the tool and its text.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			if (this.ShouldSerializeText())
				Utils.SerializeProperty(info, "Text", this.Text);
		}

		#endregion ISerializable.GetObjectData

		#region Public Properties

		#region Text

		/// <summary>
		/// Returns or sets the text of the tool. All instances of the tool share it.
		/// </summary>
		[LocalizedDescription("LD_TextBoxTool_P_Text")]
		[LocalizedCategory("LC_Data")]
		public string Text
		{
			get
			{
				// While the tool is edited, the editor holds the current text.
				if (this.IsInEditMode && this.Editor != null && this.Editor.CurrentEditText != null)
					return this.Editor.CurrentEditText;

				string text = this.ExtraSharedProps.text;
				return text == null ? string.Empty : text;
			}
			set
			{
				if (value == null)
					value = string.Empty;

				if (value == this.Text)
					return;

				this.VerifyCanBeModified();

				if (this.IsInEditMode && this.Editor != null)
					this.Editor.Value = value;

				this.InternalSetText(value);

				if (this.ToolbarsManager != null)
					this.ToolbarsManager.FireEvent(ToolbarEventIds.ToolValueChanged, new ToolEventArgs(this));
			}
		}

		/// <summary>
		/// Returns a boolean indicating whether property value needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeText()
		{
			return this.IsRootTool && !ToolbarsManagerUtilities.IsNullOrEmpty(this.ExtraSharedProps.text);
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetText()
		{
			this.Text = string.Empty;
		}

		#endregion Text

		#endregion Public Properties

		#region Internal Methods

		// Stores the text shared by all instances and repaints them, without raising ToolValueChanged.
		internal void InternalSetText(string text)
		{
			if (text == this.ExtraSharedProps.text)
				return;

			this.ExtraSharedProps.text = text;
			this.CallNotifyPropChange(PropertyIds.Text);

			if (this.SharedProps != null)
			{
				foreach (ToolBase instance in this.SharedProps.ToolInstances)
					instance.DirtyOwnerElements();
			}
		}

		#endregion Internal Methods

		#region Base Overrides

		/// <summary>
		/// Returns the default size of the tool.
		/// </summary>
		public override Size DefaultSize
		{
			get { return new Size(DEFAULT_TEXTBOX_WIDTH, base.DefaultSize.Height); }
		}

		protected internal override EmbeddableEditorBase Editor
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				if (manager == null)
					return null;

				// Merged into an MDI parent, the parent manager owns the visible editor.
				if (manager.MdiParentManagerInternal != null && manager.IsMdiMerged)
					return manager.MdiParentManagerInternal.TextEditor;

				return manager.TextEditor;
			}
		}

		protected internal override object EditValue
		{
			get { return this.Text; }
			set { this.Text = value == null ? string.Empty : Utils.ConvertToString(value, true); }
		}

		protected internal override ToolBase Clone(bool cloneNewInstance)
		{
			TextBoxTool tool = new TextBoxTool(this.Key);
			tool.InitializeFrom(this, cloneNewInstance);
			return tool;
		}

		protected override int ExtraSharedPropsCount
		{
			get { return base.ExtraSharedPropsCount + 1; }
		}

		protected internal override UIElement GetRibbonToolUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
		{
			return this.GetToolbarUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);
		}

		protected internal override Type GetRibbonToolUIElementType()
		{
			return typeof(TextBoxToolUIElement);
		}

		protected internal override UIElement GetToolbarUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
		{
			if (this.IsVertical)
				return this.GetToolbarButtonUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);

			TextBoxToolUIElement element = null;
			if (previousElement != null && previousElement.GetType() == typeof(TextBoxToolUIElement))
				element = (TextBoxToolUIElement)previousElement;

			if (element == null || element.Parent != parentElement)
				element = new TextBoxToolUIElement(parentElement, tool);
			else
				element.InitializeElement(tool);

			return element;
		}

		protected internal override Type GetToolbarUIElementType()
		{
			return this.IsVertical ? typeof(ButtonToolUIElement) : typeof(TextBoxToolUIElement);
		}

		protected internal override void Initialize(ToolsCollectionBase parentCollection)
		{
			base.Initialize(parentCollection);

			if (this.serializedText != null)
			{
				this.ExtraSharedProps.text = this.serializedText;
				this.serializedText = null;
			}
		}

		protected internal override void InitializeFrom(ToolBase sourceTool, bool cloneNewInstance)
		{
			base.InitializeFrom(sourceTool, cloneNewInstance);

			TextBoxTool source = sourceTool as TextBoxTool;
			if (source != null && !cloneNewInstance)
				this.ExtraSharedProps.text = source.ExtraSharedProps.text;
		}

		public override UIRole UIRoleForEditArea
		{
			get { return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.ToolbarEditAreaTextBox); }
		}

		public override UIRole UIRoleOnMenus
		{
			get { return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.MenuItemTextBox); }
		}

		public override UIRole UIRoleOnRibbonGroups
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManagerInControl;
				if (manager == null)
					return null;

				return StyleUtils.GetRole(manager, StyleUtils.Role.RibbonGroupItemTextBox);
			}
		}

		public override UIRole UIRoleOnToolbars
		{
			get { return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.ToolbarItemTextBox); }
		}

		#endregion Base Overrides

		#region ExtraSharedProps

		private TextBoxToolExtraSharedProps ExtraSharedProps
		{
			get
			{
				// The slot just after the base class's slots; derived tools use the next one.
				TextBoxToolExtraSharedProps props = this.GetExtraSharedProps(base.ExtraSharedPropsCount) as TextBoxToolExtraSharedProps;
				if (props == null)
				{
					props = new TextBoxToolExtraSharedProps();
					this.SetExtraSharedProps(props, base.ExtraSharedPropsCount);
				}

				return props;
			}
		}

		// The text shared by all instances of one tool.
		private class TextBoxToolExtraSharedProps : SubObjectBase
		{
			internal string text;
		}

		#endregion ExtraSharedProps
	}

	/// <summary>
	/// The element of a <see cref="TextBoxTool"/> on a toolbar.
	/// </summary>
	public class TextBoxToolUIElement : EditorToolBaseUIElement
	{
		/// <summary>
		/// Initializes a new <see cref="TextBoxToolUIElement"/>.
		/// </summary>
		public TextBoxToolUIElement(UIElement parent, ToolBase tool) : base(parent, tool)
		{
		}
	}
}
