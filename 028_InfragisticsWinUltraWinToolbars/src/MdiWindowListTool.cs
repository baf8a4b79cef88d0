using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A list tool that lists the MDI child forms of the form the toolbars manager is on, with commands that arrange, minimize and close them.
	/// </summary>
	[Serializable]
	public class MdiWindowListTool : ListTool, ISerializable
	{
		#region Member Variables

		private MdiWindowListCommandDisplayStyle displayArrangeIconsCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
		private MdiWindowListCommandDisplayStyle displayCascadeCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
		private MdiWindowListCommandDisplayStyle displayCloseWindowsCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
		private MdiWindowListCommandDisplayStyle displayMinimizeCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
		private MdiWindowListCommandDisplayStyle displayTileHorizontalCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
		private MdiWindowListCommandDisplayStyle displayTileVerticalCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;

		#endregion Member Variables

		#region Constructors

		/// <summary>
		/// Initializes a new <see cref="MdiWindowListTool"/> instance.
		/// </summary>
		/// <param name="key">The key of the tool.</param>
		public MdiWindowListTool(string key) : base(key)
		{
		}

		/// <summary>
		/// Called when a class derived from this class is constructed by the framework during serialization.
		/// </summary>
		protected MdiWindowListTool(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "DisplayArrangeIconsCommand":
						this.displayArrangeIconsCommand = (MdiWindowListCommandDisplayStyle)Utils.DeserializeProperty(entry, typeof(MdiWindowListCommandDisplayStyle), this.displayArrangeIconsCommand);
						break;
					case "DisplayCascadeCommand":
						this.displayCascadeCommand = (MdiWindowListCommandDisplayStyle)Utils.DeserializeProperty(entry, typeof(MdiWindowListCommandDisplayStyle), this.displayCascadeCommand);
						break;
					case "DisplayCloseWindowsCommand":
						this.displayCloseWindowsCommand = (MdiWindowListCommandDisplayStyle)Utils.DeserializeProperty(entry, typeof(MdiWindowListCommandDisplayStyle), this.displayCloseWindowsCommand);
						break;
					case "DisplayMinimizeCommand":
						this.displayMinimizeCommand = (MdiWindowListCommandDisplayStyle)Utils.DeserializeProperty(entry, typeof(MdiWindowListCommandDisplayStyle), this.displayMinimizeCommand);
						break;
					case "DisplayTileHorizontalCommand":
						this.displayTileHorizontalCommand = (MdiWindowListCommandDisplayStyle)Utils.DeserializeProperty(entry, typeof(MdiWindowListCommandDisplayStyle), this.displayTileHorizontalCommand);
						break;
					case "DisplayTileVerticalCommand":
						this.displayTileVerticalCommand = (MdiWindowListCommandDisplayStyle)Utils.DeserializeProperty(entry, typeof(MdiWindowListCommandDisplayStyle), this.displayTileVerticalCommand);
						break;
				}
			}
		}

		#endregion Constructors

		#region ISerializable.GetObjectData

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		/// <summary>
		/// Serializes the tool and the command settings that differ from their defaults.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			SerializeCommand(info, "DisplayArrangeIconsCommand", this.displayArrangeIconsCommand);
			SerializeCommand(info, "DisplayCascadeCommand", this.displayCascadeCommand);
			SerializeCommand(info, "DisplayCloseWindowsCommand", this.displayCloseWindowsCommand);
			SerializeCommand(info, "DisplayMinimizeCommand", this.displayMinimizeCommand);
			SerializeCommand(info, "DisplayTileHorizontalCommand", this.displayTileHorizontalCommand);
			SerializeCommand(info, "DisplayTileVerticalCommand", this.displayTileVerticalCommand);
		}

		private static void SerializeCommand(SerializationInfo info, string name, MdiWindowListCommandDisplayStyle value)
		{
			if (value != MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog)
				Utils.SerializeProperty(info, name, value);
		}

		#endregion ISerializable.GetObjectData

		#region Public Properties

		/// <summary>
		/// Returns or sets where the Arrange Icons command is shown.
		/// </summary>
		[LocalizedCategory("LC_Display")]
		[DefaultValue(MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog)]
		public MdiWindowListCommandDisplayStyle DisplayArrangeIconsCommand
		{
			get { return this.Root.displayArrangeIconsCommand; }
			set { this.Root.SetCommand(ref this.Root.displayArrangeIconsCommand, value); }
		}

		/// <summary>
		/// Returns or sets where the Cascade command is shown.
		/// </summary>
		[LocalizedCategory("LC_Display")]
		[DefaultValue(MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog)]
		public MdiWindowListCommandDisplayStyle DisplayCascadeCommand
		{
			get { return this.Root.displayCascadeCommand; }
			set { this.Root.SetCommand(ref this.Root.displayCascadeCommand, value); }
		}

		/// <summary>
		/// Returns or sets where the Close Windows command is shown.
		/// </summary>
		[LocalizedCategory("LC_Display")]
		[DefaultValue(MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog)]
		public MdiWindowListCommandDisplayStyle DisplayCloseWindowsCommand
		{
			get { return this.Root.displayCloseWindowsCommand; }
			set { this.Root.SetCommand(ref this.Root.displayCloseWindowsCommand, value); }
		}

		/// <summary>
		/// Returns or sets where the Minimize Windows command is shown.
		/// </summary>
		[LocalizedCategory("LC_Display")]
		[DefaultValue(MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog)]
		public MdiWindowListCommandDisplayStyle DisplayMinimizeCommand
		{
			get { return this.Root.displayMinimizeCommand; }
			set { this.Root.SetCommand(ref this.Root.displayMinimizeCommand, value); }
		}

		/// <summary>
		/// Returns or sets where the Tile Horizontally command is shown.
		/// </summary>
		[LocalizedCategory("LC_Display")]
		[DefaultValue(MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog)]
		public MdiWindowListCommandDisplayStyle DisplayTileHorizontalCommand
		{
			get { return this.Root.displayTileHorizontalCommand; }
			set { this.Root.SetCommand(ref this.Root.displayTileHorizontalCommand, value); }
		}

		/// <summary>
		/// Returns or sets where the Tile Vertically command is shown.
		/// </summary>
		[LocalizedCategory("LC_Display")]
		[DefaultValue(MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog)]
		public MdiWindowListCommandDisplayStyle DisplayTileVerticalCommand
		{
			get { return this.Root.displayTileVerticalCommand; }
			set { this.Root.SetCommand(ref this.Root.displayTileVerticalCommand, value); }
		}

		#endregion Public Properties

		#region Internal Properties

		// True when at least one window command is shown on the menu.
		internal bool HasVisibleMenuCommands
		{
			get
			{
				return IsOnMenu(this.DisplayArrangeIconsCommand) || IsOnMenu(this.DisplayCascadeCommand) ||
					IsOnMenu(this.DisplayCloseWindowsCommand) || IsOnMenu(this.DisplayMinimizeCommand) ||
					IsOnMenu(this.DisplayTileHorizontalCommand) || IsOnMenu(this.DisplayTileVerticalCommand);
			}
		}

		// The MDI parent form whose children are listed.
		internal Form MdiParentForm
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				Form form = manager == null ? null : manager.FindForm();

				if (form != null && !form.IsMdiContainer && form.MdiParent != null)
					form = form.MdiParent;

				return form != null && form.IsMdiContainer ? form : null;
			}
		}

		#endregion Internal Properties

		#region Window Commands

		/// <summary>
		/// Arranges the icons of the minimized MDI child forms.
		/// </summary>
		public void ArrangeIcons()
		{
			this.LayoutMdi(MdiLayout.ArrangeIcons);
		}

		/// <summary>
		/// Cascades the MDI child forms.
		/// </summary>
		public void CascadeWindows()
		{
			this.LayoutMdi(MdiLayout.Cascade);
		}

		/// <summary>
		/// Tiles the MDI child forms horizontally.
		/// </summary>
		public void TileWindowsHorizontally()
		{
			this.LayoutMdi(MdiLayout.TileHorizontal);
		}

		/// <summary>
		/// Tiles the MDI child forms vertically.
		/// </summary>
		public void TileWindowsVertically()
		{
			this.LayoutMdi(MdiLayout.TileVertical);
		}

		/// <summary>
		/// Minimizes every MDI child form.
		/// </summary>
		public void MinimizeAllWindows()
		{
			Form parent = this.MdiParentForm;
			if (parent == null)
				return;

			foreach (Form child in parent.MdiChildren)
				child.WindowState = FormWindowState.Minimized;
		}

		/// <summary>
		/// Closes every MDI child form; a form that cancels its closing stays open.
		/// </summary>
		public void CloseAllWindows()
		{
			Form parent = this.MdiParentForm;
			if (parent == null)
				return;

			foreach (Form child in parent.MdiChildren)
				child.Close();
		}

		#endregion Window Commands

		#region RefreshWindowList

		/// <summary>
		/// Rebuilds the list items from the visible MDI child forms; the active child is checked.
		/// </summary>
		internal void RefreshWindowList()
		{
			ListToolItemsCollection items = this.ListToolItems;
			items.Clear();

			Form parent = this.MdiParentForm;
			if (parent == null)
				return;

			Form active = parent.ActiveMdiChild;
			foreach (Form child in parent.MdiChildren)
			{
				if (!child.Visible)
					continue;

				ListToolItem item = items.Add(string.Empty, child.Text, child == active);
				item.Value = child;
			}
		}

		#endregion RefreshWindowList

		#region Base Overrides

		protected internal override ToolBase Clone(bool cloneNewInstance)
		{
			MdiWindowListTool tool = new MdiWindowListTool(this.Key);
			tool.InitializeFrom(this, cloneNewInstance);
			return tool;
		}

		protected internal override void InitializeFrom(ToolBase sourceTool, bool cloneNewInstance)
		{
			base.InitializeFrom(sourceTool, cloneNewInstance);

			MdiWindowListTool source = sourceTool as MdiWindowListTool;
			if (source == null)
				return;

			this.displayArrangeIconsCommand = source.DisplayArrangeIconsCommand;
			this.displayCascadeCommand = source.DisplayCascadeCommand;
			this.displayCloseWindowsCommand = source.DisplayCloseWindowsCommand;
			this.displayMinimizeCommand = source.DisplayMinimizeCommand;
			this.displayTileHorizontalCommand = source.DisplayTileHorizontalCommand;
			this.displayTileVerticalCommand = source.DisplayTileVerticalCommand;
		}

		// Choosing a window in the list activates it.
		internal override void DoDefaultActionForItem(int itemIndex)
		{
			base.DoDefaultActionForItem(itemIndex);

			if (itemIndex < 0 || itemIndex >= this.ListToolItems.Count)
				return;

			Form child = this.ListToolItems[itemIndex].Value as Form;
			if (child == null || child.IsDisposed)
				return;

			if (child.WindowState == FormWindowState.Minimized)
				child.WindowState = FormWindowState.Normal;

			child.Activate();
		}

		#endregion Base Overrides

		#region Private Methods

		// The root tool holds the settings that all instances show.
		private MdiWindowListTool Root
		{
			get
			{
				MdiWindowListTool root = this.SharedProps == null ? null : this.SharedProps.RootTool as MdiWindowListTool;
				return root == null ? this : root;
			}
		}

		private void SetCommand(ref MdiWindowListCommandDisplayStyle field, MdiWindowListCommandDisplayStyle value)
		{
			if (field == value)
				return;

			if (!Enum.IsDefined(typeof(MdiWindowListCommandDisplayStyle), value))
				throw new InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_44"));

			this.VerifyCanBeModified();
			field = value;
		}

		private static bool IsOnMenu(MdiWindowListCommandDisplayStyle style)
		{
			return style == MdiWindowListCommandDisplayStyle.DisplayOnMenu || style == MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
		}

		private void LayoutMdi(MdiLayout layout)
		{
			Form parent = this.MdiParentForm;
			if (parent != null)
				parent.LayoutMdi(layout);
		}

		#endregion Private Methods
	}
}
