/*
 * Provides a drop-down combo tool for the toolbars manager, built on the text box tool. Its
 * settings are auto-complete, drop-down style, value list, value and vertical display style. They
 * live in one props object that is stored after the base class's extra shared props, so every
 * instance of the tool shares the root tool's copy. Deserialized settings wait in a private holder
 * until Initialize moves them into that shared object. Value and SelectedIndex go through the
 * manager's combo editor while this tool is in edit mode; otherwise they map the value through the
 * value list to set the text. Text changes come back through OnSubObjectPropChanged, which maps
 * text back to a data value.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	[Serializable]
	[TypeConverter(typeof(ComboBoxTool.ComboBoxToolConverter))]
	public class ComboBoxTool : TextBoxTool, ISerializable
	{
		/// <summary>
		/// Holds the settings read by the deserialization constructor until Initialize copies them
		/// into the shared props. It is null once they are copied, and stays null for tools that
		/// were not deserialized.
		/// </summary>
		private ComboBoxToolExtraSharedProps serializedProps;

		/// <summary>
		/// Width returned by DefaultSize when the tool is on a horizontal toolbar.
		/// </summary>
		internal const int DEFAULT_COMBOBOX_WIDTH = 100;
		/// <summary>
		/// Width of the drop-down arrow. It is added to the measured size (after touch-mode
		/// adjustment) and to MinimumSize (without adjustment).
		/// </summary>
		internal const int DROPDOWN_ARROW_WIDTH = 12;

		public ComboBoxTool(string key) : base(key)
		{
			// Hooks the tool's own change event to the base handler; OnDispose removes this same
			// subscription.
			base.SubObjectPropChanged += base.SubObjectPropChangeHandler;
		}

		/// <summary>
		/// Writes each known entry into SerializedProps, a holder bound to this tool, and ignores
		/// entry names it does not know. Initialize later copies the holder into the shared props.
		/// For most entries the holder's current value is passed as the fallback; for ValueList the
		/// fallback is null.
		/// </summary>
		protected ComboBoxTool(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "AutoComplete":
						// The lowercase fields are assigned directly, which skips the setters'
						// VerifyCanBeModified call and their change notifications.
						SerializedProps.autoComplete = (bool)Utils.DeserializeProperty(entry, typeof(bool), SerializedProps.AutoComplete);
						break;
					case "DropDownStyle":
						SerializedProps.dropDownStyle = (DropDownStyle)Utils.DeserializeProperty(entry, typeof(DropDownStyle), SerializedProps.DropDownStyle);
						break;
					case "ValueList":
						SerializedProps.valueList = (ValueList)Utils.DeserializeProperty(entry, typeof(ValueList), null);
						break;
					case "Value":
						SerializedProps.toolValue = Utils.DeserializeObjectProperty(entry);
						break;
					case "VerticalDisplayStyle":
						SerializedProps.verticalDisplayStyle = (VerticalDisplayStyle)Utils.DeserializeProperty(entry, typeof(VerticalDisplayStyle), SerializedProps.VerticalDisplayStyle);
						break;
				}
			}
		}

		[LocalizedDescription("LD_ComboBoxTool_P_AutoComplete")]
		[LocalizedCategory("LC_Behavior")]
		public bool AutoComplete
		{
			get { return ExtraSharedProps.AutoComplete; }
			set { ExtraSharedProps.AutoComplete = value; }
		}

		protected internal virtual bool ShouldSerializeAutoComplete()
		{
			// Only the root tool writes these settings, because the other instances read the same
			// shared props.
			return IsRootTool && AutoComplete != AutoCompleteDefaultValue;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAutoComplete()
		{
			AutoComplete = AutoCompleteDefaultValue;
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Size DefaultSize
		{
			get
			{
				// On vertical toolbars the tool is drawn as a button, so the base size applies;
				// otherwise the size is 100 by 16.
				if (IsVertical)
					return base.DefaultSize;

				return new Size(DEFAULT_COMBOBOX_WIDTH, 16);
			}
		}

		[LocalizedDescription("LD_ComboBoxTool_P_DropDownStyle")]
		[LocalizedCategory("LC_Appearance")]
		public DropDownStyle DropDownStyle
		{
			get { return ExtraSharedProps.DropDownStyle; }
			set { ExtraSharedProps.DropDownStyle = value; }
		}

		protected internal bool ShouldSerializeDropDownStyle()
		{
			return IsRootTool && this.DropDownStyle != DefaultDropDownStyle;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownStyle()
		{
			this.DropDownStyle = DefaultDropDownStyle;
		}

		/// <summary>
		/// On vertical toolbars the combo shows as a button, or is hidden with Hide.
		/// </summary>
		[LocalizedDescription("LD_ComboBoxTool_P_VerticalDisplayStyle")]
		[LocalizedCategory("LC_Behavior")]
		public VerticalDisplayStyle VerticalDisplayStyle
		{
			get { return ExtraSharedProps.VerticalDisplayStyle; }
			set { ExtraSharedProps.VerticalDisplayStyle = value; }
		}

		protected internal bool ShouldSerializeVerticalDisplayStyle()
		{
			// ShowAsButton counts as the default because it matches the field initializer in the
			// props class.
			return IsRootTool && this.VerticalDisplayStyle != VerticalDisplayStyle.ShowAsButton;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetVerticalDisplayStyle()
		{
			this.VerticalDisplayStyle = VerticalDisplayStyle.ShowAsButton;
		}

		protected internal override bool IsVisibleOnVerticalToolbars
		{
			get
			{
				// Hide removes the tool from vertical toolbars whatever the base class would
				// report.
				if (ExtraSharedProps.VerticalDisplayStyle == VerticalDisplayStyle.Hide)
					return false;

				return base.IsVisibleOnVerticalToolbars;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectedIndex
		{
			get
			{
				// While the shared combo editor is editing this tool, the editor's own index is
				// used.
				EditorWithCombo comboEditor = Editor as EditorWithCombo;
				if (comboEditor != null && comboEditor.IsInEditMode && IsInEditMode)
					return comboEditor.SelectedIndex;

				// Otherwise, a null EditValue gives -1. If not null, the start index is the
				// EditorContext stored by the setter when it is an int, else the list's selected
				// index. That index is passed by ref to GetText, which may change it to match
				// EditValue.
				int index = -1;
				if (EditValue != null)
				{
					index = EditorContext is int ? (int)EditorContext : ((IValueList)this.ValueList).SelectedItemIndex;
					((IValueList)this.ValueList).GetText(EditValue, ref index);
				}
				return index;
			}
			set
			{
				// Unchanged values return early; this comparison runs the getter, which can query
				// the value list.
				if (value == SelectedIndex)
					return;

				EditorWithCombo comboEditor = Editor as EditorWithCombo;
				if (comboEditor != null && comboEditor.IsInEditMode && IsInEditMode)
				{
					comboEditor.SelectedIndex = value;
					base.NotifyPropChange(PropertyIds.SelectedIndex);
					return;
				}

				// A negative value clears both the context and the value. Any other value stores
				// the index as the context and sets EditValue, and therefore Value, to the list's
				// value at that index. For example, setting 2 stores 2 and the value of item 2.
				if (value < 0)
				{
					EditorContext = null;
					EditValue = null;
				}
				else
				{
					EditorContext = value;
					EditValue = ((IValueList)this.ValueList).GetValue(value);
				}
				base.NotifyPropChange(PropertyIds.SelectedIndex);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSelectedIndex()
		{
			SelectedIndex = -1;
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object SelectedItem
		{
			get
			{
				// An index at or past the item count, such as 5 in a list of 3, returns null
				// instead of throwing.
				if (SelectedIndex == -1)
					return null;

				if (SelectedIndex < this.ValueList.ValueListItems.Count)
					return this.ValueList.ValueListItems[SelectedIndex];

				return null;
			}
			set
			{
				// This is a reference comparison. Null clears the selection. An object that is not
				// a ValueListItem, or an item that is not in this list, throws ArgumentException.
				if (value == SelectedItem)
					return;

				if (value == null)
				{
					SelectedIndex = -1;
					return;
				}

				if (!(value is ValueListItem))
					throw new ArgumentException(Infragistics.Shared.SR.GetString("LE_V2_Exception_116"));

				int index = this.ValueList.ValueListItems.IndexOf(value);
				if (index < 0)
					throw new ArgumentException(Infragistics.Shared.SR.GetString("LE_V2_Exception_117"));

				SelectedIndex = index;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Value
		{
			get
			{
				// In edit mode, except while edit mode is being entered, the editor's value is
				// used, or null when the editor reports it invalid. Otherwise the shared stored
				// value is returned.
				if (IsInEditMode && !Editor.IsEnteringEditMode)
				{
					if (Editor.IsValid)
						return Editor.Value;

					return null;
				}
				return ExtraSharedProps.Value;
			}
			set
			{
				// This quick check compares references only. SetValue repeats the check with
				// object.Equals before it stores anything or raises the event.
				if (ExtraSharedProps.Value == value)
					return;

				if (!IsInEditMode)
				{
					// Outside edit mode the shown text is derived from the value. GetText starts
					// at index 0 and returns the display text and an index. If the index is inside
					// the items, that text is shown; otherwise the value's own string form is
					// shown.
					int index = 0;
					string text = ((IValueList)this.ValueList).GetText(value, ref index);
					if (index >= 0 && index < this.ValueList.ValueListItems.Count)
						InternalSetText(text);
					else
						InternalSetText(Utils.ConvertToString(value, true));
				}
				else
				{
					// In edit mode the value goes to the editor, and the text is not set here.
					Editor.Value = value;
				}

				// Stores the value in the shared props; ToolValueChanged fires only when the value
				// really changed.
				ExtraSharedProps.SetValue(value, this);

				// Marks every instance's element dirty, since all instances show the same shared
				// value.
				if (this.SharedProps != null)
				{
					foreach (ToolBase instance in this.SharedProps.ToolInstances)
					{
						UIElement element = instance.UIElement;
						if (element != null)
							element.DirtyChildElements();
					}
				}
			}
		}

		protected bool ShouldSerializeValue()
		{
			return IsRootTool && ExtraSharedProps.ShouldSerializeValue();
		}

		[LocalizedDescription("LD_ComboBoxTool_P_ValueList")]
		[LocalizedCategory("LC_Data")]
		public virtual ValueList ValueList
		{
			get { return ExtraSharedProps.ValueList; }
			set { ExtraSharedProps.ValueList = value; }
		}

		protected bool ShouldSerializeValueList()
		{
			return IsRootTool && ExtraSharedProps.ShouldSerializeValueList();
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetValueList()
		{
			this.ValueList = null;
		}

		/// <summary>
		/// When true, InitializeFrom copies the source's list items into the new tool; a derived
		/// tool can turn this off.
		/// </summary>
		protected internal virtual bool CloneValueListItems
		{
			get { return true; }
		}

		/// <summary>
		/// Default for AutoComplete; the props constructor and ResetAutoComplete both use it.
		/// </summary>
		protected internal virtual bool AutoCompleteDefaultValue
		{
			get { return false; }
		}

		/// <summary>
		/// Default drop-down style; it drives ShouldSerializeDropDownStyle, ResetDropDownStyle and
		/// the props constructor.
		/// </summary>
		protected internal virtual DropDownStyle DefaultDropDownStyle
		{
			get { return DropDownStyle.DropDownList; }
		}

		protected internal override EmbeddableEditorBase Editor
		{
			get
			{
				// All combo tools of a manager share one editor. When the manager is MDI-merged,
				// the parent manager's editor is used. Without a manager the result is null.
				UltraToolbarsManager manager = ToolbarsManager;
				if (manager == null)
					return null;

				if (manager.MdiParentManagerInternal != null && manager.IsMdiMerged)
					return manager.MdiParentManagerInternal.ComboEditor;

				return manager.ComboEditor;
			}
		}

		/// <summary>
		/// Makes the base editing code read and write the same Value that users see.
		/// </summary>
		protected internal override object EditValue
		{
			get { return Value; }
			set { Value = value; }
		}

		protected internal override Type EditType
		{
			get { return typeof(object); }
		}

		/// <summary>
		/// Created on first use during deserialization and bound to this tool, not to a root tool.
		/// </summary>
		private ComboBoxToolExtraSharedProps SerializedProps
		{
			get
			{
				if (serializedProps == null)
					serializedProps = new ComboBoxToolExtraSharedProps(this);

				return serializedProps;
			}
		}

		public override void Reset()
		{
			// The shared settings are reset only on the root tool; the other instances would
			// otherwise reset the same shared data.
			if (IsRootTool)
			{
				ResetAutoComplete();
				ResetDropDownStyle();
				ResetValueList();
				ResetVerticalDisplayStyle();
			}
			base.Reset();
		}

		protected internal override UIElement GetRibbonToolUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
		{
			return GetToolUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);
		}

		protected internal override Type GetRibbonToolUIElementType()
		{
			return typeof(ComboBoxToolUIElement);
		}

		protected internal override UIElement GetToolbarUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
		{
			// Vertical toolbars get a button element. Horizontal toolbars need an owning toolbar,
			// or an InvalidOperationException is thrown.
			if (IsVertical)
				return GetToolbarButtonUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);

			UltraToolbarBase toolbar = OwningToolbarInternal;
			if (toolbar == null)
				throw new InvalidOperationException(Infragistics.Shared.SR.GetString("LE_V2_Exception_1"));

			return GetToolUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);
		}

		private static UIElement GetToolUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
		{
			ComboBoxToolUIElement element = null;
			// The previous element is reused only when it has exactly this type and the same
			// parent; otherwise a new element is made.
			if (previousElement != null && previousElement.GetType() == typeof(ComboBoxToolUIElement))
				element = previousElement as ComboBoxToolUIElement;

			if (element == null || element.Parent != parentElement)
				element = new ComboBoxToolUIElement(parentElement, tool);
			else
				element.InitializeElement(tool);

			return element;
		}

		protected internal override Type GetToolbarUIElementType()
		{
			if (IsVertical)
				return typeof(ButtonToolUIElement);

			return typeof(ComboBoxToolUIElement);
		}

		/// <summary>
		/// Vertical toolbars use the button size. Otherwise the arrow width is added to the text
		/// box size; for example, if the manager leaves the 12 unchanged, a base width of 100
		/// becomes 112.
		/// </summary>
		protected internal override Size CalculateLogicalSizeOfToolInstance()
		{
			if (IsVertical)
				return CalculateLogicalSizeOfToolInstanceAsButton();

			Size size = base.CalculateLogicalSizeOfToolInstance();
			int arrowWidth = DROPDOWN_ARROW_WIDTH;
			UltraToolbarsManager manager = ToolbarsManager;
			if (manager != null)
				arrowWidth = manager.AdjustWidthForTouchMode(arrowWidth, false);

			size.Width += arrowWidth;
			return size;
		}

		protected internal override ToolBase Clone(bool cloneNewInstance)
		{
			// The clone keeps the key, and InitializeFrom copies the rest.
			ComboBoxTool tool = new ComboBoxTool(Key);
			tool.InitializeFrom(this, cloneNewInstance);
			return tool;
		}

		protected override System.Windows.Forms.AccessibleRole DefaultAccessibleRole
		{
			get
			{
				// Only DropDownList reports the DropList role; all other styles report ComboBox.
				if (this.DropDownStyle == DropDownStyle.DropDownList)
					return System.Windows.Forms.AccessibleRole.DropList;

				return System.Windows.Forms.AccessibleRole.ComboBox;
			}
		}

		protected override string DefaultAction
		{
			get
			{
				if (!EnabledResolved)
					return null;

				if (IsInEditMode && Editor.IsDroppedDown)
					return Infragistics.Shared.SR.GetString("DefaultAction_Popup_Opened");

				return Infragistics.Shared.SR.GetString("DefaultAction_Popup_Closed");
			}
		}

		protected override void DoDefaultAction()
		{
			if (!EnabledResolved)
				return;

			// Acts as a toggle: an open list is closed. Otherwise the list opens only when the
			// owning toolbar, ribbon group, application menu or menu is visible or open.
			if (Editor.IsDroppedDown)
			{
				Editor.CloseUp();
				return;
			}

			if ((OwnerIsToolbarInternal && OwningToolbarInternal.VisibleResolved) ||
				(OwnerIsRibbonGroup && OwningRibbonGroup.IsInView(this)) ||
				(OwnerIsApplicationMenuArea && OwningApplicationMenuArea.ApplicationMenu.IsOpen) ||
				(OwnerIsMenuInternal && OwningMenuInternal.IsOpen))
			{
				IsInEditMode = true;
				// Checked again because setting IsInEditMode may not take effect, and dropping
				// down requires edit mode.
				if (IsInEditMode)
					Editor.DropDown();
			}
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(info, context);
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Each setting is written only when its ShouldSerialize method agrees, so instances
			// that are not the root add nothing. The entry names match the cases in the
			// deserialization constructor.
			base.GetObjectData(info, context);

			if (ShouldSerializeAutoComplete())
				Utils.SerializeProperty(info, "AutoComplete", AutoComplete);

			if (ShouldSerializeDropDownStyle())
				Utils.SerializeProperty(info, "DropDownStyle", this.DropDownStyle);

			if (ShouldSerializeValueList())
				Utils.SerializeProperty(info, "ValueList", this.ValueList);

			// The value is written only when it is not null and its type is serializable.
			if (ShouldSerializeValue())
				Utils.SerializeObjectProperty(info, "Value", Value);

			if (ShouldSerializeVerticalDisplayStyle())
				Utils.SerializeProperty(info, "VerticalDisplayStyle", this.VerticalDisplayStyle);
		}

		protected internal override void Initialize(ToolsCollectionBase parentCollection)
		{
			base.Initialize(parentCollection);

			// Runs after base.Initialize and copies the deserialized settings into the shared
			// props once, then drops the holder. A deserialized list is hooked to the base change
			// handler; when there is none, the shared list is left as it is.
			if (serializedProps == null)
				return;

			ExtraSharedProps.autoComplete = serializedProps.autoComplete;
			ExtraSharedProps.dropDownStyle = serializedProps.dropDownStyle;
			ExtraSharedProps.toolValue = serializedProps.toolValue;
			ExtraSharedProps.verticalDisplayStyle = serializedProps.verticalDisplayStyle;

			if (serializedProps.valueList != null)
			{
				ExtraSharedProps.valueList = serializedProps.valueList;
				ExtraSharedProps.valueList.SubObjectPropChanged += base.SubObjectPropChangeHandler;
			}

			serializedProps = null;
		}

		protected internal override void InitializeFrom(ToolBase sourceTool, bool cloneNewInstance)
		{
			base.InitializeFrom(sourceTool, cloneNewInstance);

			// For a non-combo source, or when cloneNewInstance is true, only the base settings are
			// copied.
			ComboBoxTool source = sourceTool as ComboBoxTool;
			if (source == null || cloneNewInstance)
				return;

			ExtraSharedProps.autoComplete = source.ExtraSharedProps.AutoComplete;
			ExtraSharedProps.dropDownStyle = source.ExtraSharedProps.DropDownStyle;
			ExtraSharedProps.toolValue = source.ExtraSharedProps.toolValue;
			ExtraSharedProps.verticalDisplayStyle = source.ExtraSharedProps.VerticalDisplayStyle;

			// These settings go onto this tool's own list, which the getter creates if needed. The
			// appearance is cloned rather than shared.
			ExtraSharedProps.ValueList.Appearance = (AppearanceBase)source.ValueList.Appearance.Clone();
			ExtraSharedProps.ValueList.DisplayStyle = source.ValueList.DisplayStyle;
			ExtraSharedProps.ValueList.DrawMode = source.ValueList.DrawMode;
			ExtraSharedProps.ValueList.DropDownListAlignment = source.ValueList.DropDownListAlignment;
			ExtraSharedProps.ValueList.DropDownListWidth = source.ValueList.DropDownListWidth;
			ExtraSharedProps.ValueList.MaxDropDownItems = source.ValueList.MaxDropDownItems;
			ExtraSharedProps.ValueList.SortStyle = source.ValueList.SortStyle;

			// Items are appended without clearing the list first. Data values that implement
			// ICloneable are cloned; other values are shared by reference.
			if (CloneValueListItems)
			{
				foreach (ValueListItem item in source.ExtraSharedProps.ValueList.ValueListItems)
				{
					ICloneable cloneable = item.DataValue as ICloneable;
					if (cloneable != null)
						ExtraSharedProps.ValueList.ValueListItems.Add(cloneable.Clone(), item.DisplayText);
					else
						ExtraSharedProps.ValueList.ValueListItems.Add(item.DataValue, item.DisplayText);
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Size MinimumSize
		{
			get
			{
				// The fixed arrow width is added here without touch-mode scaling. Vertical tools
				// keep the base minimum.
				Size size = base.MinimumSize;
				if (!IsVertical)
					size.Width += DROPDOWN_ARROW_WIDTH;

				return size;
			}
		}

		protected override void OnDispose()
		{
			// Removes the subscription made in the public constructor before the base class
			// disposes.
			base.SubObjectPropChanged -= base.SubObjectPropChangeHandler;
			base.OnDispose();
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Of the changes raised by the tool itself, only Text is handled. In edit mode, text
			// that matches a list value pushes that data value to the editor. Unmatched text goes
			// to the editor only for the DropDown style or when there is no list, so DropDownList
			// leaves the editor unchanged.
			if (propChange.Source == this)
			{
				if (propChange.PropId is PropertyIds && (PropertyIds)propChange.PropId == PropertyIds.Text)
				{
					if (IsInEditMode)
					{
						string text = Text;
						if (this.ValueList != null)
						{
							IValueList valueList = this.ValueList;
							int index = this.ValueList.SelectedIndex;
							object dataValue = valueList.GetValue(text, ref index);
							if (dataValue != null)
							{
								Editor.Value = dataValue;
								return;
							}

							if (this.DropDownStyle == DropDownStyle.DropDown)
							{
								Editor.Value = text;
								return;
							}
						}
						else
						{
							Editor.Value = text;
							return;
						}
					}
					else
					{
						// Outside edit mode, the field is written directly, so ToolValueChanged
						// does not fire. A matching data value is stored; in both other branches
						// the field ends up null.
						string text = Text;
						if (this.ValueList != null)
						{
							IValueList valueList = this.ValueList;
							int index = this.ValueList.SelectedIndex;
							object dataValue = valueList.GetValue(text, ref index);
							if (dataValue != null)
							{
								if (ExtraSharedProps != null)
									ExtraSharedProps.toolValue = dataValue;
							}
							else if (this.DropDownStyle == DropDownStyle.DropDown)
							{
								if (ExtraSharedProps != null)
									ExtraSharedProps.toolValue = dataValue;
							}
							else if (ExtraSharedProps != null)
							{
								ExtraSharedProps.toolValue = null;
							}
						}

						// Forces every instance to redraw with the updated text and value.
						if (this.SharedProps != null)
						{
							foreach (ToolBase instance in this.SharedProps.ToolInstances)
							{
								UIElement element = instance.UIElement;
								if (element != null)
									element.DirtyChildElements();
							}
						}
					}
				}
				return;
			}

			// Changes coming from the shared value list are passed on as a ValueList change that
			// wraps the original change.
			if (propChange.Source == ExtraSharedProps.valueList)
			{
				base.NotifyPropChange(PropertyIds.ValueList, propChange);
				return;
			}

			base.OnSubObjectPropChanged(propChange);
		}

		internal override void OnToolbarManagerDisposing()
		{
			// Disposes the shared list and unhooks it when the manager is disposed.
			ExtraSharedProps.DisposeValueList();
			base.OnToolbarManagerDisposing();
		}

		public override UIRole UIRoleForEditArea
		{
			get { return StyleUtils.GetRole(ToolbarsManagerInControl, StyleUtils.Role.ToolbarEditAreaComboBox); }
		}

		public override UIRole UIRoleOnMenus
		{
			get { return StyleUtils.GetRole(ToolbarsManagerInControl, StyleUtils.Role.MenuItemComboBox); }
		}

		public override UIRole UIRoleOnRibbonGroups
		{
			get
			{
				UltraToolbarsManager manager = ToolbarsManagerInControl;
				if (manager == null)
					return null;

				return StyleUtils.GetRole(manager, StyleUtils.Role.RibbonGroupItemComboBox);
			}
		}

		public override UIRole UIRoleOnToolbars
		{
			get
			{
				return StyleUtils.GetRole(ToolbarsManagerInControl,
					StyleUtils.Role.ToolbarItemComboBox);
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override int ExtraSharedPropsCount
		{
			// Reserves one slot past the base class's slots; ExtraSharedProps uses the base count
			// as the index of that slot.
			get { return base.ExtraSharedPropsCount + 1; }
		}

		private ComboBoxToolExtraSharedProps ExtraSharedProps
		{
			get
			{
				// Looks up this tool's slot. On first access it creates the props, bound to the
				// root tool when there is one so all instances share them, and stores them in the
				// slot.
				ComboBoxToolExtraSharedProps props = GetExtraSharedProps(base.ExtraSharedPropsCount) as ComboBoxToolExtraSharedProps;
				if (props == null)
				{
					if (this.SharedProps.RootTool != null)
						props = new ComboBoxToolExtraSharedProps(this.SharedProps.RootTool as ComboBoxTool);
					else
						props = new ComboBoxToolExtraSharedProps(this);

					SetExtraSharedProps(props, base.ExtraSharedPropsCount);
				}
				return props;
			}
		}

		/// <summary>
		/// Lets designer code generation rebuild a tool from its key alone.
		/// </summary>
		public class ComboBoxToolConverter : ExpandableObjectConverter
		{
			public ComboBoxToolConverter()
			{
			}

			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor))
					return true;

				return base.CanConvertTo(context, destinationType);
			}

			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor))
				{
					ConstructorInfo constructor = typeof(ComboBoxTool).GetConstructor(new Type[] { typeof(string) });
					ComboBoxTool tool = (ComboBoxTool)value;
					// The descriptor is marked incomplete, so the designer serializer also emits
					// the other property settings after the constructor call.
					return new InstanceDescriptor(constructor, new object[] { tool.Key }, false);
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
		}

		/// <summary>
		/// One settings object per root tool. Its setters check that the tool can be modified,
		/// validate enum values and notify through the owning tool; the lowercase fields allow
		/// writes that skip all of this.
		/// </summary>
		private class ComboBoxToolExtraSharedProps : SubObjectBase
		{
			private ComboBoxTool owningTool;
			internal ValueList valueList;
			internal DropDownStyle dropDownStyle;
			internal object toolValue;
			internal bool autoComplete;
			internal VerticalDisplayStyle verticalDisplayStyle = VerticalDisplayStyle.ShowAsButton;

			/// <summary>
			/// Defaults come from the owning tool's virtual hooks, so a derived tool sets its own
			/// starting values.
			/// </summary>
			internal ComboBoxToolExtraSharedProps(ComboBoxTool owningTool)
			{
				this.owningTool = owningTool;
				dropDownStyle = owningTool.DefaultDropDownStyle;
				autoComplete = this.owningTool.AutoCompleteDefaultValue;
			}

			protected override void OnDispose()
			{
				DisposeValueList();
				base.OnDispose();
			}

			/// <summary>
			/// Unhooks and disposes the list. A second call does nothing because the field is
			/// cleared.
			/// </summary>
			internal void DisposeValueList()
			{
				if (valueList != null)
				{
					valueList.SubObjectPropChanged -= base.SubObjectPropChangeHandler;
					valueList.Dispose();
					valueList = null;
				}
			}

			internal bool AutoComplete
			{
				get { return autoComplete; }
				set
				{
					if (value != autoComplete)
					{
						owningTool.VerifyCanBeModified();
						autoComplete = value;
						owningTool.CallNotifyPropChange(PropertyIds.AutoComplete);
					}
				}
			}

			internal DropDownStyle DropDownStyle
			{
				get { return dropDownStyle; }
				set
				{
					if (value != dropDownStyle)
					{
						owningTool.VerifyCanBeModified();

						// Validation runs only after the equality check and VerifyCanBeModified,
						// so an undefined value that equals the current one never throws.
						if (!Enum.IsDefined(typeof(DropDownStyle), value))
							throw new InvalidEnumArgumentException(Infragistics.Shared.SR.GetString("LE_V2_Exception_2"));

						dropDownStyle = value;
						owningTool.CallNotifyPropChange(PropertyIds.DropDownStyle);
					}
				}
			}

			internal VerticalDisplayStyle VerticalDisplayStyle
			{
				get { return verticalDisplayStyle; }
				set
				{
					if (value != verticalDisplayStyle)
					{
						owningTool.VerifyCanBeModified();

						if (!Enum.IsDefined(typeof(VerticalDisplayStyle), value))
							throw new InvalidEnumArgumentException(Infragistics.Shared.SR.GetString("LE_V2_Exception_2"));

						verticalDisplayStyle = value;
						owningTool.CallNotifyPropChange(PropertyIds.VerticalDisplayStyle);
					}
				}
			}

			internal ValueList ValueList
			{
				get
				{
					// The list is created on demand. Appearances are initialized from the manager
					// the first time a manager exists, so later reads keep trying until one is
					// available.
					if (valueList == null)
					{
						valueList = new ValueList();
						valueList.SubObjectPropChanged += owningTool.GetSubObjectPropChangeHandler();
					}

					UltraToolbarsManager manager = owningTool.ToolbarsManager;
					if (valueList.Appearances == null && manager != null)
						valueList.InitAppearances(manager.Appearances);

					return valueList;
				}
				set
				{
					// Moves the change subscription from the old list to the new one, and
					// initializes the new list's appearances when a manager is available.
					if (value != valueList)
					{
						owningTool.VerifyCanBeModified();

						if (valueList != null)
							valueList.SubObjectPropChanged -= owningTool.GetSubObjectPropChangeHandler();

						valueList = value;

						if (valueList != null)
							valueList.SubObjectPropChanged += owningTool.GetSubObjectPropChangeHandler();

						UltraToolbarsManager manager = owningTool.ToolbarsManager;
						if (valueList != null && valueList.Appearances == null && manager != null)
							valueList.InitAppearances(manager.Appearances);

						owningTool.CallNotifyPropChange(PropertyIds.ValueList);
					}
				}
			}

			protected internal bool ShouldSerializeValueList()
			{
				// A list that has only been created on demand still counts as set and is
				// serialized.
				return valueList != null;
			}

			internal object Value
			{
				get { return toolValue; }
			}

			internal void SetValue(object value, ComboBoxTool tool)
			{
				// object.Equals treats equal boxed values as unchanged, so assigning them again
				// raises no event.
				if (object.Equals(value, toolValue))
					return;

				owningTool.VerifyCanBeModified();
				toolValue = value;

				UltraToolbarsManager manager = owningTool.ToolbarsManager;
				if (manager != null)
					manager.FireEvent(ToolbarEventIds.ToolValueChanged, new ToolEventArgs(tool));
			}

			internal bool ShouldSerializeValue()
			{
				return toolValue != null && toolValue.GetType().IsSerializable;
			}
		}
	}

	/// <summary>
	/// The element used for combo tools on both toolbars and ribbon groups; it adds nothing to the
	/// text box element.
	/// </summary>
	public class ComboBoxToolUIElement : TextBoxToolUIElement
	{
		public ComboBoxToolUIElement(UIElement parent, ToolBase tool) : base(parent, tool)
		{
		}
	}
}
