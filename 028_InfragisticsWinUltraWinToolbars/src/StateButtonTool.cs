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
	/// Represents a button tool that keeps a checked state. State buttons that share an <see cref="OptionSet"/> behave like radio buttons.
	/// </summary>
	[TypeConverter(typeof(ButtonTool.ButtonToolConverter))]
	[Serializable()]
	public class StateButtonTool : ToolBase, ISerializable
	{
		#region Member Variables

		// Values read by the deserialization constructor, copied into the shared props by Initialize.
		private StateButtonToolExtraSharedProps serializedProps;

		// The option set key given to the constructor, applied when the tool joins a collection.
		private string initialOptionSetKey;

		#endregion Member Variables

		#region Constructors

		/// <summary>
		/// Initializes a new <see cref="StateButtonTool"/> instance.
		/// </summary>
		/// <param name="key">The key of the tool.</param>
		public StateButtonTool(string key)
			: this(key, string.Empty)
		{
		}

		/// <summary>
		/// Initializes a new <see cref="StateButtonTool"/> instance that belongs to the option set with the specified key.
		/// </summary>
		/// <param name="key">The key of the tool.</param>
		/// <param name="optionSetKey">The key of the <see cref="OptionSet"/> the tool joins, or an empty string.</param>
		public StateButtonTool(string key, string optionSetKey)
			: base(key)
		{
			this.initialOptionSetKey = optionSetKey == null ? string.Empty : optionSetKey;
		}

		/// <summary>
		/// Called when a class derived from this class is constructed by the framework during serialization.
		/// </summary>
		/// <param name="info">Deserialization info object.</param>
		/// <param name="context">Streaming context</param>
		protected StateButtonTool(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "Checked":
						this.SerializedProps.isChecked = (bool)Utils.DeserializeProperty(entry, typeof(bool), false);
						break;
					case "OptionSetKey":
						this.SerializedProps.optionSetKey = (string)Utils.DeserializeProperty(entry, typeof(string), string.Empty);
						break;
					case "MenuDisplayStyle":
						this.SerializedProps.menuDisplayStyle = (StateButtonMenuDisplayStyle)Utils.DeserializeProperty(entry, typeof(StateButtonMenuDisplayStyle), StateButtonMenuDisplayStyle.Default);
						break;
					case "ToolbarDisplayStyle":
						this.SerializedProps.toolbarDisplayStyle = (StateButtonToolbarDisplayStyle)Utils.DeserializeProperty(entry, typeof(StateButtonToolbarDisplayStyle), StateButtonToolbarDisplayStyle.Button);
						break;
				}
			}
		}

		#endregion Constructors

		#region ISerializable.GetObjectData

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		/// <summary>
		/// Serializes the tool, adding the state button's own settings that differ from their defaults.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			if (this.ShouldSerializeChecked())
				Utils.SerializeProperty(info, "Checked", this.Checked);

			if (this.ShouldSerializeOptionSetKey())
				Utils.SerializeProperty(info, "OptionSetKey", this.OptionSetKey);

			if (this.ShouldSerializeMenuDisplayStyle())
				Utils.SerializeProperty(info, "MenuDisplayStyle", this.MenuDisplayStyle);

			if (this.ShouldSerializeToolbarDisplayStyle())
				Utils.SerializeProperty(info, "ToolbarDisplayStyle", this.ToolbarDisplayStyle);
		}

		#endregion ISerializable.GetObjectData

		#region GlyphSize

		// The size of the check box or option glyph the tool draws in its checked display styles.
		internal Size GlyphSize
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				return null != manager ? manager.CheckMarkElementSize : new Size( 13, 13 );
			}
		}

		#endregion GlyphSize

		#region Public Properties

		#region Checked

		/// <summary>
		/// Returns or sets whether the tool is checked. Checking a tool of an <see cref="OptionSet"/> unchecks the other tools of the set.
		/// </summary>
		[LocalizedDescription("LD_StateButtonTool_P_Checked")]
		[LocalizedCategory("LC_Data")]
		public bool Checked
		{
			get
			{
				// Every instance reports the checked state of the root tool, held in the shared props.
				ToolBase underlyingTool = this.UnderlyingToolRaw;
				if (underlyingTool is StateButtonTool && underlyingTool != this)
					return ((StateButtonTool)underlyingTool).Checked;

				return this.ExtraSharedProps.isChecked;
			}
			set
			{
				ToolBase underlyingTool = this.UnderlyingToolRaw;
				if (underlyingTool is StateButtonTool && underlyingTool != this)
				{
					((StateButtonTool)underlyingTool).Checked = value;
					return;
				}

				if (this.ExtraSharedProps.isChecked == value)
					return;

				// A checked tool of a set that does not allow all up stays checked until another
				// tool of the set is checked.
				OptionSet optionSet = this.OptionSet;
				if (!value && optionSet != null && !optionSet.AllowAllUp)
					return;

				this.VerifyCanBeModified();
				this.ExtraSharedProps.isChecked = value;
				this.CallNotifyPropChange(PropertyIds.Checked);

				// The option set unchecks the other tools when it is notified above; when the tool
				// is not in the set's collection yet, that is done here.
				if (value && optionSet != null && !optionSet.Tools.Contains(this))
				{
					foreach (ToolBase tool in optionSet.Tools)
					{
						StateButtonTool button = tool as StateButtonTool;
						if (button != null && button != this)
							button.CheckedInternal = false;
					}
				}

				this.DirtyOwnerElements();

				// Changing the state is the click of a state button; ToolClick is not raised while
				// the manager is loading.
				UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
				if (toolbarsManager != null && toolbarsManager.Initialized && this.ExtraSharedProps.isChecked == value)
					toolbarsManager.FireEvent(ToolbarEventIds.ToolClick, new ToolClickEventArgs(this, null));
			}
		}

		/// <summary>
		/// Returns a boolean indicating whether property value needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeChecked()
		{
			return this.IsRootTool && this.Checked;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetChecked()
		{
			this.CheckedInternal = false;
		}

		#endregion Checked

		#region InitializeChecked

		/// <summary>
		/// Sets the checked state without firing the ToolClick event, as the popup tools' method of that name does.
		/// </summary>
		/// <param name="isChecked">true or false to set the checked state of the tool.</param>
		public void InitializeChecked( bool isChecked )
		{
			this.CheckedInternal = isChecked;
		}

		#endregion InitializeChecked

		#region MenuDisplayStyle

		/// <summary>
		/// Returns or sets how the checked state is shown when the tool is on a menu.
		/// </summary>
		[LocalizedDescription("LD_StateButtonTool_P_MenuDisplayStyle")]
		[LocalizedCategory("LC_Appearance")]
		public StateButtonMenuDisplayStyle MenuDisplayStyle
		{
			get { return this.ExtraSharedProps.menuDisplayStyle; }
			set
			{
				if (value == this.ExtraSharedProps.menuDisplayStyle)
					return;

				if (!Enum.IsDefined(typeof(StateButtonMenuDisplayStyle), value))
					throw new InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_44"));

				this.VerifyCanBeModified();
				this.ExtraSharedProps.menuDisplayStyle = value;
				this.CallNotifyPropChange(PropertyIds.MenuDisplayStyle);
			}
		}

		/// <summary>
		/// Returns a boolean indicating whether property value needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeMenuDisplayStyle()
		{
			return this.IsRootTool && this.MenuDisplayStyle != StateButtonMenuDisplayStyle.Default;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMenuDisplayStyle()
		{
			this.MenuDisplayStyle = StateButtonMenuDisplayStyle.Default;
		}

		#endregion MenuDisplayStyle

		#region OptionSet

		/// <summary>
		/// Returns the <see cref="OptionSet"/> named by <see cref="OptionSetKey"/>, or null.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public OptionSet OptionSet
		{
			get
			{
				string key = this.OptionSetKey;
				UltraToolbarsManager manager = this.ToolbarsManager;

				if (manager == null || ToolbarsManagerUtilities.IsNullOrEmpty(key) || !manager.OptionSets.Exists(key))
					return null;

				return manager.OptionSets[key];
			}
		}

		#endregion OptionSet

		#region OptionSetKey

		/// <summary>
		/// Returns or sets the key of the <see cref="OptionSet"/> the tool belongs to.
		/// </summary>
		[LocalizedDescription("LD_StateButtonTool_P_OptionSetKey")]
		[LocalizedCategory("LC_Behavior")]
		public string OptionSetKey
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingToolRaw;
				if (underlyingTool is StateButtonTool && underlyingTool != this)
					return ((StateButtonTool)underlyingTool).OptionSetKey;

				return this.ExtraSharedProps.optionSetKey;
			}
			set
			{
				if (value == null)
					value = string.Empty;

				ToolBase underlyingTool = this.UnderlyingToolRaw;
				if (underlyingTool is StateButtonTool && underlyingTool != this)
				{
					((StateButtonTool)underlyingTool).OptionSetKey = value;
					return;
				}

				if (string.Compare(value, this.ExtraSharedProps.optionSetKey, true) == 0)
					return;

				// The tool leaves its old set before the key changes; the set clears the key when
				// the tool is removed, so it is assigned again afterwards.
				OptionSet oldSet = this.OptionSet;
				if (oldSet != null && oldSet.Tools.Contains(this))
					oldSet.Tools.Remove(this);

				this.ExtraSharedProps.optionSetKey = value;
				this.JoinOptionSet();
				this.CallNotifyPropChange(PropertyIds.OptionSetKey);
			}
		}

		/// <summary>
		/// Returns a boolean indicating whether property value needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeOptionSetKey()
		{
			return this.IsRootTool && !ToolbarsManagerUtilities.IsNullOrEmpty(this.OptionSetKey);
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetOptionSetKey()
		{
			this.OptionSetKey = string.Empty;
		}

		#endregion OptionSetKey

		#region ToolbarDisplayStyle

		/// <summary>
		/// Returns or sets whether the tool is shown as a pressed button or as a check glyph on a toolbar.
		/// </summary>
		[LocalizedDescription("LD_StateButtonTool_P_ToolbarDisplayStyle")]
		[LocalizedCategory("LC_Appearance")]
		public StateButtonToolbarDisplayStyle ToolbarDisplayStyle
		{
			get { return this.ExtraSharedProps.toolbarDisplayStyle; }
			set
			{
				if (value == this.ExtraSharedProps.toolbarDisplayStyle)
					return;

				if (!Enum.IsDefined(typeof(StateButtonToolbarDisplayStyle), value))
					throw new InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_44"));

				this.VerifyCanBeModified();
				this.ExtraSharedProps.toolbarDisplayStyle = value;
				this.CallNotifyPropChange(PropertyIds.ToolbarDisplayStyle);
			}
		}

		/// <summary>
		/// Returns a boolean indicating whether property value needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeToolbarDisplayStyle()
		{
			return this.IsRootTool && this.ToolbarDisplayStyle != StateButtonToolbarDisplayStyle.Button;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetToolbarDisplayStyle()
		{
			this.ToolbarDisplayStyle = StateButtonToolbarDisplayStyle.Button;
		}

		#endregion ToolbarDisplayStyle

		#endregion Public Properties

		#region Internal Properties

		/// <summary>
		/// Sets the checked state without the change notification, so an option set can uncheck its other tools without re-entering its handler.
		/// </summary>
		internal bool CheckedInternal
		{
			get { return this.Checked; }
			set
			{
				ToolBase underlyingTool = this.UnderlyingToolRaw;
				StateButtonTool root = underlyingTool is StateButtonTool ? (StateButtonTool)underlyingTool : this;

				if (root.ExtraSharedProps.isChecked == value)
					return;

				root.ExtraSharedProps.isChecked = value;
				root.DirtyOwnerElements();
			}
		}

		#endregion Internal Properties

		#region Base Overrides

		#region CalculateLogicalSizeOfToolInstance
		/// <summary>
		/// Returns the logical size of the tool instance in a toolbars window.
		/// </summary>
		protected internal override Size CalculateLogicalSizeOfToolInstance()
		{
			return ButtonTool.CalculateLogicalSizeOfToolInstanceHelper(this);
		}
		#endregion CalculateLogicalSizeOfToolInstance

		#region ButtonStyle
		internal override UIElementButtonStyle ButtonStyle
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManagerInControl;
				return ButtonTool.GetDefaultButtonStyle(manager == null ? ToolbarStyle.Default : manager.Style);
			}
		}
		#endregion ButtonStyle

		#region CanSetDisplayStyle
		/// <summary>
		/// Returns a boolean indicating whether the style can be modified.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected internal override bool CanSetDisplayStyle
		{
			get { return true; }
		}
		#endregion CanSetDisplayStyle

		#region Clone
		/// <summary>
		/// Returns a clone of the tool with the same key, checked state and option set.
		/// </summary>
		/// <param name="cloneNewInstance">True to give the clone new resolved properties.</param>
		protected internal override ToolBase Clone(bool cloneNewInstance)
		{
			StateButtonTool newTool = new StateButtonTool(this.Key);
			newTool.InitializeFrom(this, cloneNewInstance);
			return newTool;
		}
		#endregion Clone

		#region DefaultAccessibleRole
		/// <summary>
		/// For internal use only.
		/// </summary>
		protected override AccessibleRole DefaultAccessibleRole
		{
			get
			{
				if (this.OwnerIsMenuInternal || this.OwnerIsApplicationMenuArea)
					return AccessibleRole.MenuItem;

				return this.OptionSet != null ? AccessibleRole.RadioButton : AccessibleRole.CheckButton;
			}
		}
		#endregion DefaultAccessibleRole

		#region DefaultAction
		/// <summary>
		/// Returns the default accessible action of the tool.
		/// </summary>
		protected override string DefaultAction
		{
			get
			{
				if (!this.EnabledResolved)
					return null;

				if (this.OwnerIsMenuInternal || this.OwnerIsApplicationMenuArea)
					return SR.GetString("DefaultAction_Item_On_Menu");

				return SR.GetString("DefaultAction_ButtonTool_On_Toolbar");
			}
		}
		#endregion DefaultAction

		#region DoDefaultAction
		/// <summary>
		/// Carries out the default accessible action of the tool.
		/// </summary>
		protected override void DoDefaultAction()
		{
			if (!this.EnabledResolved)
				return;

			this.OnShortcutKeyPressed();
		}
		#endregion DoDefaultAction

		#region ExtraSharedPropsCount
		/// <summary>
		/// Returns the number of extra shared props objects supported by the tool.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override int ExtraSharedPropsCount
		{
			get { return base.ExtraSharedPropsCount + 1; }
		}
		#endregion ExtraSharedPropsCount

		#region GetRibbonToolUIElement
		protected internal override UIElement GetRibbonToolUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
		{
			return this.GetToolbarButtonUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);
		}

		protected internal override Type GetRibbonToolUIElementType()
		{
			return typeof(ButtonToolUIElement);
		}
		#endregion GetRibbonToolUIElement

		#region GetToolbarUIElement
		protected internal override UIElement GetToolbarUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
		{
			if (null == this.OwningToolbarInternal)
				throw new InvalidOperationException(SR.GetString("LE_V2_Exception_1"));

			// A glyph-style state button draws its check glyph instead of a pressed button.
			if (this.ToolbarDisplayStyle == StateButtonToolbarDisplayStyle.Glyph)
			{
				// A tool merged into an MDI parent's toolbar comes as its placeholder; the glyph
				// then shows this, the state button it stands for.
				StateButtonTool stateTool = tool as StateButtonTool ?? this;
				GlyphToolUIElement element = previousElement as GlyphToolUIElement;
				if (element == null || element.GetContext(typeof(StateButtonTool)) != stateTool)
					element = new GlyphToolUIElement(parentElement, stateTool);

				return element;
			}

			return this.GetToolbarButtonUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);
		}

		protected internal override Type GetToolbarUIElementType()
		{
			return this.ToolbarDisplayStyle == StateButtonToolbarDisplayStyle.Glyph ? typeof(GlyphToolUIElement) : typeof(ButtonToolUIElement);
		}
		#endregion GetToolbarUIElement

		#region Initialize
		protected internal override void Initialize(ToolsCollectionBase parentCollection)
		{
			base.Initialize(parentCollection);

			// Values read while loading are copied once the shared props can be reached.
			if (this.initialOptionSetKey != null && this.IsRootTool)
			{
				if (ToolbarsManagerUtilities.IsNullOrEmpty(this.ExtraSharedProps.optionSetKey))
					this.ExtraSharedProps.optionSetKey = this.initialOptionSetKey;

				this.initialOptionSetKey = null;
			}

			if (this.serializedProps != null && this.IsRootTool)
			{
				StateButtonToolExtraSharedProps props = this.ExtraSharedProps;
				props.isChecked = this.serializedProps.isChecked;
				props.optionSetKey = this.serializedProps.optionSetKey;
				props.menuDisplayStyle = this.serializedProps.menuDisplayStyle;
				props.toolbarDisplayStyle = this.serializedProps.toolbarDisplayStyle;
				this.serializedProps = null;
			}

			this.JoinOptionSet();
		}
		#endregion Initialize

		#region OnAddedToCollection
		// A root tool added to the manager's tools, as the designer code adds it, joins the option
		// set its key names.
		protected override void OnAddedToCollection(KeyedSubObjectsCollectionBase collection)
		{
			base.OnAddedToCollection(collection);
			this.JoinOptionSet();
		}
		#endregion OnAddedToCollection

		#region InitializeFrom
		protected internal override void InitializeFrom(ToolBase sourceTool, bool cloneNewInstance)
		{
			base.InitializeFrom(sourceTool, cloneNewInstance);

			StateButtonTool source = sourceTool as StateButtonTool;
			if (source == null || cloneNewInstance)
				return;

			this.ExtraSharedProps.isChecked = source.Checked;
			this.ExtraSharedProps.optionSetKey = source.OptionSetKey;
			this.ExtraSharedProps.menuDisplayStyle = source.MenuDisplayStyle;
			this.ExtraSharedProps.toolbarDisplayStyle = source.ToolbarDisplayStyle;
		}
		#endregion InitializeFrom

		#region IsVisibleOnRibbonGroup
		protected internal override bool IsVisibleOnRibbonGroup
		{
			get { return true; }
		}
		#endregion IsVisibleOnRibbonGroup

		#region OnEnterKeyPressed
		protected internal override bool OnEnterKeyPressed()
		{
			this.OnToolClick();
			return true;
		}
		#endregion OnEnterKeyPressed

		#region OnToolClick
		/// <summary>
		/// Toggles the checked state; the change raises the ToolClick event.
		/// </summary>
		protected internal override void OnToolClick()
		{
			if (this.IsMdiMergeTool && null != this.UnderlyingToolRaw && this.UnderlyingToolRaw != this)
			{
				base.OnToolClick();
				return;
			}

			bool wasChecked = this.Checked;
			this.Checked = !wasChecked;

			// A checked tool of a set without all up stays checked; the click is still reported.
			if (this.Checked == wasChecked)
				base.OnToolClick();
		}
		#endregion OnToolClick

		#region Reset
		/// <summary>
		/// Resets the tool's properties to their defaults.
		/// </summary>
		public override void Reset()
		{
			if (this.IsRootTool)
			{
				this.ResetMenuDisplayStyle();
				this.ResetToolbarDisplayStyle();
			}

			base.Reset();
		}
		#endregion Reset

		#region UIRoles
		public override UIRole UIRoleOnMenus
		{
			get { return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.MenuItemButton); }
		}

		public override UIRole UIRoleOnRibbonGroups
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManagerInControl;
				if (manager == null)
					return null;

				return StyleUtils.GetRole(manager, StyleUtils.Role.RibbonGroupItemButton);
			}
		}

		public override UIRole UIRoleOnToolbars
		{
			get
			{
				StyleUtils.Role role = this.IsVertical ? StyleUtils.Role.ToolbarItemButtonVertical : StyleUtils.Role.ToolbarItemButton;
				return StyleUtils.GetRole(this.ToolbarsManagerInControl, role);
			}
		}
		#endregion UIRoles

		#endregion Base Overrides

		#region Private Methods

		#region ExtraSharedProps
		private StateButtonToolExtraSharedProps ExtraSharedProps
		{
			get
			{
				StateButtonToolExtraSharedProps props = this.GetExtraSharedProps(base.ExtraSharedPropsCount) as StateButtonToolExtraSharedProps;
				if (props == null)
				{
					props = new StateButtonToolExtraSharedProps();
					this.SetExtraSharedProps(props, base.ExtraSharedPropsCount);
				}

				return props;
			}
		}
		#endregion ExtraSharedProps

		#region SerializedProps
		private StateButtonToolExtraSharedProps SerializedProps
		{
			get
			{
				if (this.serializedProps == null)
					this.serializedProps = new StateButtonToolExtraSharedProps();

				return this.serializedProps;
			}
		}
		#endregion SerializedProps

		#region JoinOptionSet
		// Adds the root tool to the tools of its option set once it belongs to a manager.
		private void JoinOptionSet()
		{
			if (!this.IsRootTool)
				return;

			OptionSet optionSet = this.OptionSet;
			if (optionSet != null && !optionSet.Tools.Contains(this))
			{
				bool isChecked = this.ExtraSharedProps.isChecked;
				optionSet.Tools.Add(this);

				// Joining keeps the checked state; the set leaves only one tool checked.
				if (isChecked)
					optionSet.SelectedTool = this;
			}
		}
		#endregion JoinOptionSet

		#endregion Private Methods

		#region StateButtonToolExtraSharedProps class
		// The state shared by all instances of one state button tool.
		private class StateButtonToolExtraSharedProps : SubObjectBase
		{
			internal bool isChecked;
			internal string optionSetKey = string.Empty;
			internal StateButtonMenuDisplayStyle menuDisplayStyle = StateButtonMenuDisplayStyle.Default;
			internal StateButtonToolbarDisplayStyle toolbarDisplayStyle = StateButtonToolbarDisplayStyle.Button;
		}
		#endregion StateButtonToolExtraSharedProps class
	}
}
