using System;
using System.Windows.Forms;
using System.Windows.Automation.Provider;
using System.Drawing;
using Infragistics.Shared;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Automation;

using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;

using Infragistics.Win.Notifications;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Represents an item in an UltraExplorerBar.
	/// </summary>
	[TypeConverter(typeof(UltraExplorerBarItem.UltraExplorerBarItemTypeConverter))]
	[Serializable()]
	[System.ComponentModel.Design.Serialization.DesignerSerializer("Infragistics.Win.Design.SubObjectCodeDomSerializer`1[Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem], Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
	"System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"
	)]
	public class UltraExplorerBarItem : KeyedSubObjectBase, ISerializable,
		ISelectableItem, Notifications.INotificationBadgeProvider
	{
		#region Private Members

		private UltraExplorerBarItemSettings settings;
		private UltraExplorerBarItemSettingsResolved settingsResolved;
		private int cachedHeight;
		private uint cachedHeightVersion;
		private bool isChecked;
		private Padding? imagePaddingSmall;
		private bool isBeingRepositioned;
		private bool isInResolveAppearanceHelper;
		private AccessibleObject accessibilityObject;
		private AccessibleObject editorAccessibilityObject;
		private string notificationBadgeText;
		private ItemUiaProviderStub itemUiaProviderStub;
		private const string ITEM_PREFIX = "[Item] ";
		private bool cachedHeightDirty = true;
		private string text = SR.GetString("DefaultItemName");
		private string toolTipText = string.Empty;
		private bool visible = true;
		private int cachedIndex = -1;
		private Rectangle virtualRect = Rectangle.Empty;
		private int visibleIndex = -1;
		private int activateableIndex = -1;
		private int virtualRow = -1;
		private int virtualColumn = -1;

		#endregion // Private Members

		#region Constructors

		/// <summary>
		/// Creates a new UltraExplorerBarItem instance.
		/// </summary>
		public UltraExplorerBarItem()
		{
		}

		/// <summary>
		/// Creates a new UltraExplorerBarItem instance with the specified key.
		/// </summary>
		/// <param name="key">The key of the new UltraExplorerBarItem.</param>
		public UltraExplorerBarItem(string key)
		{
			base.Key = key;
		}

		#endregion // Constructors

		#region Serialization Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraExplorerBarItem"/> instance.
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Streaming context</param>
		protected UltraExplorerBarItem(SerializationInfo info, StreamingContext context)
		{
			// The saved entries are read by name, so their order and any unknown names do not
			// matter. A missing entry keeps the field's initial value, for example the default
			// item name for Text.
			SerializationInfoEnumerator e = info.GetEnumerator();
			while (e.MoveNext())
			{
				SerializationEntry entry = e.Current;

				switch (entry.Name)
				{
					case "Checked":
						this.isChecked = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), this.isChecked);
						break;
					case "Key":
						// The Key setter calls VerifyCanBeModified. At this point the item has no
						// group, so that check does nothing.
						this.Key = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), this.Key);
						break;
					case "NotificationBadgeText":
						this.notificationBadgeText = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry,typeof(string), this.notificationBadgeText);
						break;
					case "Settings":
						// The deserialized settings are not hooked to this item here. Initialize
						// does that once the item joins a collection.
						this.settings = (UltraExplorerBarItemSettings)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(UltraExplorerBarItemSettings), this.settings);
						break;
					case "Text":
						this.text = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), this.text);
						break;
					case "ToolTipText":
						this.toolTipText = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), this.toolTipText);
						break;
					case "Tag":
						base.DeserializeTag(entry);
						break;
					case "Visible":
						this.visible = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), this.visible);
						break;
				}
			}
		}

		#endregion Serialization Constructor

		#region Implementation of ISerializable

		/// <summary>
		/// Returns an object containing the data neccessary to serialize this instance.
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Streaming context</param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Each property is written only when it differs from its default. This keeps saved
			// data small, and the loading constructor restores the defaults for anything left out.
			if (this.ShouldSerializeChecked())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Checked", this.isChecked);
			if (this.ShouldSerializeSettings())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Settings", this.settings);
			if (this.ShouldSerializeText())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Text", this.text);
			if (this.ShouldSerializeToolTipText())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "ToolTipText", this.toolTipText);
			if (this.ShouldSerializeVisible())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Visible", this.visible);
			if (this.ShouldSerializeKey())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Key", this.Key);
			if (this.ShouldSerializeNotificationBadgeText())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "NotificationBadgeText", this.NotificationBadgeText);
			base.SerializeTag(info);
			// Derived classes add their own data after the base fields through the virtual
			// GetObjectData.
			this.GetObjectData(info, context);
		}

		#endregion Implementation of ISerializable

		#region Properties

		#region Public Properties

		#region ForceApplyResources

		/// <summary>
		/// Names the sub-objects to which the designer applies localized resources; the designer code sets it, and it changes nothing at run time.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DefaultValue("")]
		public string ForceApplyResources
		{
			get { return this.forceApplyResources; }
			set { this.forceApplyResources = value == null ? string.Empty : value; }
		}

		private string forceApplyResources = string.Empty;

		#endregion ForceApplyResources

		#region Active

		/// <summary>
		/// Gets or sets a value indicating if the item is the selected item in the explorer bar.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Active
		{
			// An item with no explorer bar is never active, and setting Active on it does nothing.
			get { return this.ExplorerBar != null && this == (UltraExplorerBarItem)this.ExplorerBar.ActiveItem; }
			set
			{
				if (this.ExplorerBar == null)
					return;

				// if the item was already the selected item and it's being unselected then set 
				// the active item to null
				if (this == (UltraExplorerBarItem)this.ExplorerBar.ActiveItem && value == false)
				{
					this.ExplorerBar.ActiveItem = null;
					this.NotifyPropChange(PropertyIds.Active);
				}
					// if the item was not already the active item and it's being set to active 
					// then set it to be the active item
				else if (this != (UltraExplorerBarItem)this.ExplorerBar.ActiveItem && value == true)
				{
					this.ExplorerBar.ActiveItem = this;
					this.NotifyPropChange(PropertyIds.Active);
				}
			}
		}

		#endregion Active

		#region Checked

		/// <summary>
		/// Gets or sets a value indicating if the item is checked.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraExplorerBarItem_P_Checked")]
		public bool Checked
		{
			get { return this.isChecked; }
			set
			{
				this.VerifyCanBeModified();

				// While attached, checking goes through the explorer bar so that it can apply its
				// group-wide rules and raise its events. A detached item only stores the flag.
				if (value != this.isChecked)
				{
					if (this.ExplorerBar != null)
					{
						this.ExplorerBar.CheckItem(this, value, true);
					}
					else
					{
						this.isChecked = value;
						this.NotifyPropChange(PropertyIds.Checked);
					}
				}
			}
		}

		/// <summary>
		/// Indicates whether the property should be serialized.
		/// </summary>
		/// <returns>True if the property should be serialized.</returns>
		protected bool ShouldSerializeChecked()
		{
			// Only true is written when saving, because false is the default.
			return this.isChecked == true;
		}

		/// <summary>
		/// Resets the Checked property to its default value of false.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetChecked()
		{
			this.Checked = false;
		}
		#endregion Checked

		#region ExplorerBar

		/// <summary>
		/// Returns the <see cref="UltraExplorerBar"/> associated with the item or null if it is not in an explorer bar.
		/// </summary>
		[Browsable(false)]
		public UltraExplorerBar ExplorerBar
		{
			get
			{
				return this.Group != null ? this.Group.ExplorerBar : null;
			}
		}
		#endregion ExplorerBar

		#region Group

		/// <summary>
		/// Returns the <see cref="UltraExplorerBarGroup"/> associated with the item or null if it is not in a explorer bar.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public UltraExplorerBarGroup Group
		{
			get
			{
				return this.ParentCollection != null ? this.ParentCollection.Group : null;
			}
		}
		#endregion Group

		#region Index

		/// <summary>
		/// Returns the index of the item in its <see cref="UltraExplorerBarItemsCollection"/> object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int Index
		{
			get
			{
				UltraExplorerBarItemsCollection items = this.ParentCollection;

				if (items != null)
				{
					// The cached index is reused only after checking that the collection still
					// holds this item at that position. Inserting or removing other items
					// therefore falls back to IndexOf and does not return a stale index.
					if (this.cachedIndex != -1 && this.cachedIndex < items.Count && items[this.cachedIndex] == this)
						return this.cachedIndex;

					this.cachedIndex = items.IndexOf(this);
					return this.cachedIndex;
				}
				else
					return -1;
			}
		}
		#endregion Index

		#region IsInView

		/// <summary>
		/// Indicates whether the associated area is viewable.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool IsInView
		{
			get
			{
				if (this.Group == null || this.ExplorerBar == null)
					return false;

				ItemUIElement itemElem = this.ExplorerBar.UIElement.GetDescendant(typeof(ItemUIElement), this) as ItemUIElement;

				if (itemElem == null)
					return false;

				UIElement scrollAreaUIElement = this.ExplorerBar.UIElement;

				if (!itemElem.Rect.IntersectsWith(scrollAreaUIElement.Rect))
					return false;

				return true;
			}
		}
		#endregion IsInView

		#region ParentCollection

		/// <summary>
		/// Returns the <see cref="UltraExplorerBarItemsCollection"/> object to which the <see cref="UltraExplorerBarItem"/> belongs.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public UltraExplorerBarItemsCollection ParentCollection
		{
			get
			{
				return this.PrimaryCollection as UltraExplorerBarItemsCollection;
			}
		}
		#endregion ParentCollection

		#region Settings
		/// <summary>
		/// Returns the item's settings.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraExplorerBarItem_P_Settings")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraExplorerBarItemSettings Settings
		{
			get
			{
				// The settings object is created on first access and hooked up, so that changes to
				// it dirty this item's layout. ShouldSerializeSettings and ResetSettings read the
				// field directly, so they do not create it.
				if (this.settings == null)
				{
					this.settings = new UltraExplorerBarItemSettings(this);
					this.settings.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.settings;
			}
		}


		/// <summary>
		/// Indicates whether the settings (or any of the appearances for that settings) should be serialized.
		/// </summary>
		/// <returns>True if the settings (or any of the appearances for that settings) should be serialized.</returns>
		protected bool ShouldSerializeSettings()
		{
			return this.settings != null && this.settings.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Settings (and its child appearances) properties to their default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSettings()
		{
			if (this.settings != null)
				this.settings.Reset();
		}
		#endregion Settings

		#region SettingsResolved
		/// <summary>
		/// Returns an object with the resolved settings from the item.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public UltraExplorerBarItemSettingsResolved SettingsResolved
		{
			get
			{
				if (this.settingsResolved == null)
					this.settingsResolved = new UltraExplorerBarItemSettingsResolved(this);

				return this.settingsResolved;
			}
		}
		#endregion SettingsResolved

		#region Text
		/// <summary>
		/// Gets or sets the text of the item.
		/// </summary>
		[Localizable(true)]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraExplorerBarItem_P_Text")]
		public string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				this.VerifyCanBeModified();

				if (value != this.text)
				{
					this.text = value;
					this.NotifyPropChange(PropertyIds.Text);
				}
			}
		}

		/// <summary>
		/// Indicates whether the property should be serialized.
		/// </summary>
		/// <returns>True if the property should be serialized.</returns>
		protected bool ShouldSerializeText()
		{
			// The text is always written out, because the default name is a localized string and
			// cannot be trusted to match when loaded on another culture.
			return true;
		}

		/// <summary>
		/// Resets the Text property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetText()
		{
			this.Text = SR.GetString("DefaultItemName");
		}
		#endregion Text

		#region ToolTipText
		/// <summary>
		/// Gets or sets the item's tooltip text.
		/// </summary>
		[Localizable(true)]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraExplorerBarItem_P_ToolTipText")]
		public string ToolTipText
		{
			get
			{
				// A null tooltip is read back as empty, so ShouldSerializeToolTipText can test its
				// length without checking for null.
				return this.toolTipText != null ? this.toolTipText : string.Empty;
			}
			set
			{
				this.VerifyCanBeModified();

				if (value != this.toolTipText)
				{
					this.toolTipText = value;
					this.NotifyPropChange(PropertyIds.ToolTipText);
				}
			}
		}

		/// <summary>
		/// Indicates whether the property should be serialized.
		/// </summary>
		/// <returns>True if the property should be serialized.</returns>
		protected bool ShouldSerializeToolTipText()
		{
			return this.ToolTipText.Length > 0;
		}

		/// <summary>
		/// Resets the ToolTipText property to its default value of an empty string.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetToolTipText()
		{
			this.ToolTipText = string.Empty;
		}
		#endregion ToolTipText

		#region UIElement

		/// <summary>
		/// Gets the UI element that represents the item or null if the element doesn't exist.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ItemUIElementBase UIElement
		{
			get
			{
				UltraExplorerBar explorerBar = this.ExplorerBar;
				// When the navigation pane is collapsed, the item's element lives in the flyout
				// container and not under the explorer bar element, so the search has to start
				// there.
				UltraExplorerBarUIElement explorerBarElement = explorerBar?.UIElement;

				if (explorerBarElement == null)
					return null;

				// if the explorer bar is collapsed, then the UIElement is stored
				// in the flyout element and not the explorer bar element
				UIElement controlElement = null;
				if (explorerBar.IsNavigationPaneCollapsed)
					controlElement = explorerBar.NavigationPaneExpansionManager.FlyoutContainerControlElement;
				else
					controlElement = explorerBarElement;

				// descendants are verified in the method so no need to verify 
				// them before performing the GetDescendant
				if (controlElement == null)
					return null;

				return controlElement.GetDescendant(typeof(ItemUIElementBase), this) as ItemUIElementBase;
			}
		}
		#endregion UIElement

		#region Visible
		/// <summary>
		/// Gets or sets whether the item will be visible in collapsed groups.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraExplorerBarItem_P_Visible")]
		public bool Visible
		{
			get
			{
				return this.visible;
			}
			set
			{
				this.VerifyCanBeModified();

				if (value != this.visible)
				{
					this.visible = value;
					this.NotifyPropChange(PropertyIds.Visible);
				}
			}
		}

		/// <summary>
		/// Indicates whether the property should be serialized.
		/// </summary>
		/// <returns>True if the property should be serialized.</returns>
		protected bool ShouldSerializeVisible()
		{
			return !this.visible;
		}

		/// <summary>
		/// Resets the Visible property to its default value of true.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetVisible()
		{
			this.Visible = true;
		}
		#endregion Visible

        #endregion Public Properties

        #region Internal Properties

        #region ActivateableIndex
        /// <summary>
        /// The backing field is filled in by the group's visible items manager. Reading it makes
        /// the manager rebuild the list of activateable items first, so the value is current even
        /// if no item has had focus yet. It requires a group and does not check for null.
        /// </summary>
        internal int ActivateableIndex
		{
			// this property's backing field is verified in the group
			get
			{
				// We should verify the collection of activateable (focusable) items
				// since it may not be verified if there was no focus.
				//
				this.Group.VisibleItemsManager.VerifyActivateableItems();

				return this.activateableIndex;
			}
			set
			{
				this.activateableIndex = value;
			}
		}
		#endregion ActivateableIndex

		#region Height
		/// <summary>
		/// The item height is cached. It is recomputed when the cache is dirtied or when the
		/// explorer bar bumps its item height version, which happens for every change to an item's
		/// settings (see OnSubObjectPropChanged). Touch mode scaling is applied after resolving, so
		/// the cached value is already scaled.
		/// </summary>
		internal int Height
		{
			get
			{
				if (this.ExplorerBar == null)
					return 0;
				else
				{
					// The cached height is reused until it is dirtied or the explorer bar's
					// item height version changes.
					//
					if ( false == this.cachedHeightDirty && this.cachedHeightVersion == this.ExplorerBar.ItemHeightVersion)
						return this.cachedHeight;

					this.cachedHeightDirty = false;
					this.cachedHeight = this.SettingsResolved.Height;
					this.cachedHeight = this.ExplorerBar.AdjustForTouchMode(this.cachedHeight, false, 0);

					if (this.cachedHeightVersion != this.ExplorerBar.ItemHeightVersion)
						this.cachedHeightVersion = this.ExplorerBar.ItemHeightVersion;

					return this.cachedHeight;
				}
			}
		}
		#endregion Height

		#region ImageSize
		internal Size ImageSize
		{
			get
			{
				if (this.IsDisplayingLargeImages)
					return this.ExplorerBar != null ? this.ExplorerBar.ImageSizeLarge : new Size(0, 0);
				else
					return this.ExplorerBar != null ? this.ExplorerBar.ImageSizeSmall : new Size(0, 0);
			}
		}
		#endregion ImageSize

		#region ImagePadding

		internal Padding ImagePadding
		{
			get
			{
				if (this.IsDisplayingLargeImages)
					return this.ExplorerBar != null ? this.ExplorerBar.Metrics.Item.ImagePaddingLarge : new Padding(0, 0, 0, 0);
				else
					return this.ImagePaddingSmall;
			}
		}

		#endregion //ImagePadding

		#region IsActivateable
		/// <summary>
		/// Decides whether the item can become the active item. Labels and separators can be active
		/// only at design time, so they can be repositioned in the designer. Beyond that, the rule
		/// depends on the style: explorer bar style needs the group expanded, the toolbox style
		/// needs the group and the item visible, and the other styles need the group selected. In
		/// all cases the item must be enabled.
		/// </summary>
		internal bool IsActivateable
		{
			get
			{
				if (this.ExplorerBar == null)
					return false;

				// add a special exception for items in design mode so that even hidden groups can be repositioned
				if (this.ExplorerBar.IsDesignMode == false)
				{
					// don't allow labels or separators to be active in non-design mode
					if (this.SettingsResolved.Style == ItemStyle.Label || this.SettingsResolved.Style == ItemStyle.Separator)
						return false;
				}

				if (this.ExplorerBar.IsExplorerBarStyle)
					return this.SettingsResolved.Enabled && this.Group.Expanded;
				else if (this.ExplorerBar.IsVisualStudio2005ToolboxStyle)
					return this.SettingsResolved.Enabled && this.Group.GetVisibleResolved(true) && this.Visible;
				else
					return this.SettingsResolved.Enabled && this.Group.Selected;
			}
		}
		#endregion IsActivateable

		#region IsButtonStyle
		internal bool IsButtonStyle
		{
			get { return this.SettingsResolved.Style == ItemStyle.Button; }
		}
		#endregion IsButtonStyle

		#region IsDisplayingLargeImages
		internal bool IsDisplayingLargeImages
		{
			get { return this.Group != null ? this.Group.IsDisplayingLargeImages : false; }
		}
		#endregion IsDisplayingLargeImages

		#region IsHotTracking
		/// <summary>
		/// An item counts as hot tracked only when it is the explorer bar's last hot-tracked item
		/// and it currently has an element. Hot tracking is suppressed while editing, dragging or
		/// at design time, and for disabled items or items with hot tracking turned off.
		/// </summary>
		internal bool IsHotTracking
		{
			get
			{
				if (this.ExplorerBar == null || this.Group == null)
					return false;

				if (this.ExplorerBar.IsInEditMode ||
					this.ExplorerBar.isInDragOperation ||
					this.ExplorerBar.IsDesignMode)
				{
					return false;
				}

				if (this.SettingsResolved.Enabled == false)
					return false;

				if (this.SettingsResolved.HotTracking == false)
					return false;

				ItemUIElementBase itemElem = this.UIElement;

				if (itemElem == null)
					return false;

				if (this.ExplorerBar.LastHotTrackItem != this)
					return false;

				return true;
			}
		}
		#endregion IsHotTracking

		#region IsLabelStyle
		internal bool IsLabelStyle
		{
			get { return this.SettingsResolved.Style == ItemStyle.Label; }
		}
		#endregion IsLabelStyle

		#region IsInEditMode
		internal bool IsInEditMode
		{
			get
			{
				if (this.ExplorerBar == null)
					return false;

				UltraExplorerBarItem itemInEditMode = this.ExplorerBar.ItemInEditMode;

				return itemInEditMode != null && itemInEditMode == this;
			}
		}
		#endregion IsInEditMode

		#region IsSeparatorStyle
		internal bool IsSeparatorStyle
		{
			get { return this.SettingsResolved.Style == ItemStyle.Separator; }
		}
		#endregion IsSeparatorStyle

		#region IsStateButtonStyle
		internal bool IsStateButtonStyle
		{
			get { return this.SettingsResolved.Style == ItemStyle.StateButton; }
		}
		#endregion IsStateButtonStyle

		#region VirtualRect
		/// <summary>
		/// The virtual position and row and column are written by the explorer bar's visible groups
		/// manager. Reading any of them verifies the visible groups first. All three require an
		/// explorer bar and do not check for null.
		/// </summary>
		internal Rectangle VirtualRect
		{
			get
			{
				this.ExplorerBar.VisibleGroupsManager.VerifyVisibleGroups();
				return this.virtualRect;
			}
			set { this.virtualRect = value; }
		}
		#endregion VirtualRect

		#region RowHeight
		/// <summary>
		/// The height of one row in the group's layout. When text is shown, it is the item height
		/// plus the spacing between icons. In image-only groups, it is the image width plus its
		/// left and right padding plus the same spacing, so icons occupy square cells.
		/// </summary>
		internal int RowHeight
		{
			get
			{
				if (this.ExplorerBar == null || this.Group == null)
					return 0;

				if (this.Group.SettingsResolved.Style == GroupStyle.ControlContainer)
					return 0;

				if (this.Group.IsDisplayingItemText)
					return this.Height + UltraExplorerBarGroup.VERTICAL_SPACING_BETWEEN_ITEM_ICONS;
				else
				{
					return (this.ImageSize.Width
						+ this.ImagePadding.Left
						+ this.ImagePadding.Right
						+ UltraExplorerBarGroup.VERTICAL_SPACING_BETWEEN_ITEM_ICONS);
				}
			}
		}

		#endregion RowHeight

		#region VirtualRow
		internal int VirtualRow
		{
			get
			{
				this.ExplorerBar.VisibleGroupsManager.VerifyVisibleGroups();
				return this.virtualRow;
			}
			set { this.virtualRow = value; }
		}
		#endregion VirtualRow

		#region VirtualColumn
		internal int VirtualColumn
		{
			get
			{
				this.ExplorerBar.VisibleGroupsManager.VerifyVisibleGroups();
				return this.virtualColumn;
			}
			set { this.virtualColumn = value; }
		}
		#endregion VirtualColumn

		#region VisibleIndex
		/// <summary>
		/// Like ActivateableIndex, this is filled in by the group's visible items manager, which is
		/// verified on every read. It requires a group.
		/// </summary>
		internal int VisibleIndex
		{
			// this property's backing field is verified in the group
			get
			{
				this.Group.VisibleItemsManager.VerifyVisibleItems();
				return this.visibleIndex;
			}
			set
			{
				this.visibleIndex = value;
			}
		}
		#endregion VisibleIndex

		#region Predicates

		#region IsDisplayingImagesOnly
		internal bool IsDisplayingImagesOnly
		{
			get
			{
				if (this.Group == null)
					return false;

				if (this.SettingsResolved.Style == ItemStyle.Label)
					return false;

				return this.Group.SettingsResolved.Style == GroupStyle.LargeImages ||
					this.Group.SettingsResolved.Style == GroupStyle.SmallImages;
			}
		}
		#endregion IsDisplayingImagesOnly

		#region IsDisplayingImage
		/// <summary>
		/// The checks run from cheapest to most expensive. Resolving the Image appearance is done
		/// last, and only when no group style or setting already decides the answer.
		/// </summary>
		internal bool IsDisplayingImage
		{
			get
			{
				if (this.SettingsResolved.Style == ItemStyle.Separator)
					return false;

				if (this.Group != null &&
					this.IsLabel == false &&
					(this.Group.SettingsResolved.Style == GroupStyle.LargeImages ||
					 this.Group.SettingsResolved.Style == GroupStyle.SmallImages ||
					 this.Group.SettingsResolved.Style == GroupStyle.LargeImagesWithTextBelow
					))
				{
					return true;
				}

				if (this.SettingsResolved.ReserveImageSpace)
					return true;

				if (this.SettingsResolved.UseDefaultImage)
					return true;

				AppearanceData appData = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.Image;
				this.ResolveAppearance(ref appData, ref flags);

				if (appData.HasPropertyBeenSet(AppearancePropFlags.Image))
					return true;

				return false;
			}
		}
		#endregion IsDisplayingImage

		#region IsHorizontalSeparator
		internal bool IsHorizontalSeparator
		{
			get
			{
				return this.SettingsResolved.Style == ItemStyle.Separator &&
					this.SettingsResolved.SeparatorStyle == SeparatorStyle.Horizontal;
			}
		}
		#endregion IsHorizontalSeparator

		#region IsVerticalSeparator
		internal bool IsVerticalSeparator
		{
			get
			{
				return this.SettingsResolved.Style == ItemStyle.Separator &&
					this.SettingsResolved.SeparatorStyle == SeparatorStyle.Vertical;
			}
		}
		#endregion IsVerticalSeparator

		#region IsLabel
		internal bool IsLabel
		{
			get { return this.SettingsResolved.Style == ItemStyle.Label; }
		}
		#endregion IsLabel

		#region IsDropHighlightItem

		internal bool IsDropHighlightItem
		{
			get
			{
				return this.ExplorerBar != null &&
					this.ExplorerBar.isInDragOperation &&
					this.ExplorerBar.ItemDragDropInfo.AllowDrop &&
					this.ExplorerBar.ItemDragDropInfo.DropItem == this;
			}
		}

		#endregion IsDropHighlightItem

		#region ToolTipTextResolved
		/// <summary>
		/// While dragging, no tooltip is shown. The item does not need an element for this, so a
		/// tooltip can be resolved for a point. An empty ToolTipText falls back to the item text.
		/// </summary>
		internal string ToolTipTextResolved
		{
			get
			{
				// we may need to get a tooltip for a point so don't require that the 
				// element exists
				//
				if (this.ExplorerBar != null && this.ExplorerBar.IsDragging)
					return string.Empty;

				if (this.SettingsResolved.ShowToolTips == false ||
					this.SettingsResolved.Enabled == false ||
					this.IsInEditMode == true)
				{
					return string.Empty;
				}

				if (this.ToolTipText != null &&
					this.ToolTipText != string.Empty)
				{
					return this.ToolTipText;
				}

				return this.Text;
			}
		}
		#endregion ToolTipTextResolved

		#region BorderStyleItemArea
		/// <summary>
		/// The border for the whole item area. Labels get a solid border in the Office 2003 and
		/// 2007 view styles. In the Visual Studio 2005 view style, checked or hot-tracked items are
		/// decided before the general hot-track rule. A checked state button gets a border that
		/// looks pressed. Otherwise the hot-track border is used only when hot tracking highlights
		/// the entire item.
		/// </summary>
		internal UIElementBorderStyle BorderStyleItemArea
		{
			get
			{
				if (this.IsLabel)
				{
					if (this.ExplorerBar.IsViewStyleOffice2003 || this.ExplorerBar.IsViewStyleOffice2007)
						return UIElementBorderStyle.Solid;
				}

				// The hot tracking in vs2005 only applies to the entire item area of items (not images or text separately)
				// so we need to exit before checking the independent hottrack setting.
				//
				if (this.ExplorerBar != null && this.ExplorerBar.IsViewStyleVisualStudio2005)
				{
					// it should show a solid border when checked and not hot tracked
					if (this.CheckedResolved || this.IsHotTracking)
					{
						if (this.IsHotTracking)
						{
							if (this.SettingsResolved.HotTrackStyle != ItemHotTrackStyle.HighlightEntireItem)
								return UIElementBorderStyle.None;

							return this.SettingsResolved.HotTrackBorderStyle;
						}

						return UIElementBorderStyle.Solid;
					}
				}

				// A state button that is checked uses a solid or raised border so
				// that it appears to be pressed.
				//
				if (this.CheckedResolved && this.IsStateButtonStyle)
				{
					if (this.ExplorerBar.IsViewStyleXP || this.ExplorerBar.IsViewStyleOffice2003 || this.ExplorerBar.IsViewStyleOffice2007)
						return UIElementBorderStyle.Solid;

					return UIElementBorderStyle.Raised;
				}

				if (this.SettingsResolved.HotTrackStyle == ItemHotTrackStyle.HighlightEntireItem)
					return this.SettingsResolved.HotTrackBorderStyle;

				return UIElementBorderStyle.None;
			}
		}
		#endregion //BorderStyleItemArea
	
		#region BorderStyleItemTextArea
		internal UIElementBorderStyle BorderStyleItemTextArea
		{
			get
			{
				if (this.IsInEditMode)
					return UIElementBorderStyle.Solid;

				if (this.SettingsResolved.HotTrackStyle == ItemHotTrackStyle.HighlightText)
					return this.SettingsResolved.HotTrackBorderStyle;

				return UIElementBorderStyle.None;
			}
		}
		#endregion BorderStyleItemTextArea

		#region BorderStyleItemImageArea
		internal UIElementBorderStyle BorderStyleItemImageArea
		{
			get
			{
				if (this.SettingsResolved.HotTrackStyle == ItemHotTrackStyle.HighlightImage)
					return this.SettingsResolved.HotTrackBorderStyle;

				return UIElementBorderStyle.None;
			}
		}
		#endregion BorderStyleItemImageArea
	
		#region CheckedResolved

		/// <summary>
		/// Checked is stored for every item, but only a state button counts as checked for drawing,
		/// borders and appearance.
		/// </summary>
		internal bool CheckedResolved
		{
			get
			{
				// Only a state button is considered to be checked.
				//
				return this.Checked && this.IsStateButtonStyle;
			}
		}
		#endregion // CheckedResolved
	
		#region ImagePaddingSmall
		/// <summary>
		/// The small image padding is computed once and cached. It is 5 for image-only groups, 3 in
		/// the XP view style and 2 otherwise. ResetImagePaddingSmall must be called when the group
		/// style or view style changes, or the old padding stays in use.
		/// </summary>
		internal Padding ImagePaddingSmall
		{
			get
			{
				if (this.imagePaddingSmall == null)
				{
					if (this.IsDisplayingImagesOnly)
					{
						this.imagePaddingSmall = ItemMetrics.ItemSmallImagePaddingFive;
					}
					else if (this.ExplorerBar != null && this.ExplorerBar.IsViewStyleXP)
					{
						this.imagePaddingSmall = ItemMetrics.ItemSmallImagePaddingThree;
					}
					else
					{
						this.imagePaddingSmall = ItemMetrics.ItemSmallImagePaddingTwo;
					}
				}

				return this.imagePaddingSmall;
			}
		}

		internal void ResetImagePaddingSmall()
		{
			this.imagePaddingSmall = null;
		}

		#endregion ImagePaddingSmall

		#region VisibleResolved
		/// <summary>
		/// At design time every item attached to a group counts as visible, so hidden items can
		/// still be selected and moved in the designer.
		/// </summary>
		internal bool VisibleResolved
		{
			get
			{
				if (this.ExplorerBar == null || this.Group == null)
					return false;

				if (this.ExplorerBar.IsDesignMode)
					return true;

				return this.Group.Visible && this.Visible;
			}
		}
		#endregion VisibleResolved

		#region TextRequiresMultipleLines
		/// <summary>
		/// Resolves only the alignment, image and font properties, because those are all the text
		/// measurements depend on.
		/// </summary>
		internal bool TextRequiresMultipleLines
		{
			get
			{
				AppearanceData appData = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.TextHAlign |
					AppearancePropFlags.TextVAlign |
					AppearancePropFlags.ImageHAlign |
					AppearancePropFlags.ImageVAlign |
					AppearancePropFlags.Image |
					AppearancePropFlags.FontData |
					AppearancePropFlags.FontName;

				this.ResolveAppearance(ref appData, ref flags);
				int widthAvalable = UltraExplorerBarUtility.GetWidthAvailableForItemText(this, ref appData);
				int width = UltraExplorerBarUtility.GetSingleLineItemTextSize(this, ref appData).Width;

				// The text needs multiple lines when it doesn't fit on a single line.
				return width > widthAvalable;
			}
		}
		#endregion TextRequiresMultipleLines

		#region IsBeingRepositioned
		internal bool IsBeingRepositioned
		{
			get { return this.isBeingRepositioned; }
			set { this.isBeingRepositioned = value; }
		}
		#endregion IsBeingRepositioned

		#region HasCustomEditor
		internal bool HasCustomEditor
		{
			get
			{
                EmbeddableEditorBase editor = this.SettingsResolved.Editor;

				// The editor counts as custom when it is not the explorer bar's default editor.
				// Without an explorer bar, the result is false.
				return this.ExplorerBar != null && editor != this.ExplorerBar.DefaultEditor;
			}
		}
		#endregion HasCustomEditor

		#region IsDisplayingInkButton

		internal bool IsDisplayingInkButton
		{
			get
			{
				if (this.ExplorerBar == null || this.Group == null)
					return false;

				IInkProvider inkProvider = InkProviderManager.GetInkProvider(this.ExplorerBar);

				if (inkProvider == null)
					return false;

				EmbeddableEditorBase editor = this.SettingsResolved.Editor;

				return editor.ResolveShowInkButton(inkProvider, this.ExplorerBar.EditorOwner, this);
			}
		}
		#endregion //IsDisplayingInkButton

		#endregion // Predicates
		#endregion // Internal Properties

		#endregion // Properties
		
		#region Methods

		#region Public Methods
		#region EnsureItemInView

		/// <summary>
		/// Scrolls the specified item into view.
		/// </summary>
		public void EnsureItemInView()
		{
			this.EnsureItemInView(true);
		}

		/// <summary>
		/// Scrolls the specified item into view.
		/// </summary>
		/// <param name="expandGroup">Expand group</param>
		public void EnsureItemInView(bool expandGroup)
		{
			if (this.ExplorerBar == null || this.Group == null)
				return;

			// ensure the elements exist...
			if (this.ExplorerBar.UIElement != null)
				this.ExplorerBar.UIElement.VerifyChildElements();

			// The row-based styles scroll the group's item area by row index. The other styles
			// scroll the whole control by pixels, using the item's virtual rectangle.
			if (this.ExplorerBar.IsListbarStyle || this.ExplorerBar.IsToolboxStyle ||
				this.ExplorerBar.IsOutlookNavigationPaneStyle)
			{
				if (this.IsFullyVisible(this.Group.ItemScrollPosition))
					return;

				// The first task is to make this item's group the active group (if it isn't already).
				if (!this.Group.Selected)
					this.Group.Selected = true;

				// If this item is below the scroll position, find the first scroll position from which it is fully visible.
				if (this.VirtualRow > this.Group.ItemScrollPosition)
				{
					for (int i = 0; i < this.Group.VisibleItemsManager.RowHeights.Count; i++)
						if (this.IsFullyVisible(i))
						{
							// The child elements are dirtied and verified after modifying the item
							// scroll position so that the rects of the items are updated with
							// respect to the new scroll position.
							// 
							this.Group.ItemScrollPosition = i;
							// The elements are rebuilt straight away so that item rectangles
							// reflect the new scroll position before any caller reads them.
							this.ExplorerBar.UIElement.DirtyChildElements(false);
							this.ExplorerBar.UIElement.VerifyChildElements(true);

							return;
						}
				}

				// If we have not found a new scroll position, this item is the new one.
				this.Group.ItemScrollPosition = this.VirtualRow;
			}
			else
			{
				if (this.ExplorerBar.UIElement == null)
					return;

				// An empty virtual rectangle means the item has not been positioned yet, so there
				// is nothing to scroll to.
				if (this.VirtualRect == Rectangle.Empty)
					return;

				if (expandGroup && this.Group != null && this.Group.Expanded == false)
                    this.Group.Expanded = true;

				Rectangle barRect = this.ExplorerBar.UIElement.RectInsideBorders;

				GroupAreaUIElement groupAreaUIElement = this.ExplorerBar.UIElement.GetDescendant(typeof(GroupAreaUIElement))
					as GroupAreaUIElement;

				if (groupAreaUIElement == null)
					return;

				Rectangle scrollArea = groupAreaUIElement.RectInsideBorders;

				// The margins of the explorer bar are taken into account when calculating 
				// the item's rect so that the item is displayed entirely.
				// 
				scrollArea.Offset( 0, this.ExplorerBar.MarginsResolved.Top );

				// determine the groups virtual rect within the scrollarea's virtual space
				Rectangle groupVirtRect = this.Group.VirtualRect;
				// The group's virtual rectangle is translated into the scroll area's coordinates.
				// Adding the header height and inner top margin then gives the item's top in the
				// same space. For example, a group starting at 0 with a scroll area top of 10, a
				// top margin of 4, a header of 25 and an inner margin of 3 puts the items' origin
				// at 42.
				groupVirtRect.Offset(0, scrollArea.Top + this.ExplorerBar.MarginsResolved.Top );

				// determine the virtual rect for the item
				Rectangle virtRect = this.virtualRect;

				// offset that by the group, border, and margins
				int offset = groupVirtRect.Top + this.Group.HeaderHeight + this.Group.SettingsResolved.ItemAreaInnerMargins.Top;
				virtRect.Offset(0, offset);

				// then determine if it's in view, if not scroll it
				if (virtRect.Top - this.ExplorerBar.ScrollPosition - this.ExplorerBar.MarginsResolved.Top < scrollArea.Top )
				{
					// The scrollbar metrics are reset before the scroll position is set, so the
					// new position is checked against the current layout and not a stale range.
					this.ExplorerBar.ResetScrollbarMetrics();
					this.ExplorerBar.ScrollPosition = virtRect.Top - scrollArea.Top;
				}
				else if (virtRect.Bottom - this.ExplorerBar.ScrollPosition - this.ExplorerBar.MarginsResolved.Top > barRect.Bottom)
				{
					this.ExplorerBar.ResetScrollbarMetrics();
					this.ExplorerBar.ScrollPosition = virtRect.Bottom - scrollArea.Bottom;
				}
			}
		}

		#endregion EnsureItemInView

		#region Clone

		/// <summary>
		/// Clones an item.
		/// </summary>
		/// <returns>A cloned UltraExplorerBarItem.</returns>
		public UltraExplorerBarItem Clone()
		{
			// The copy shares the key and the Tag object, and gets its own copy of the settings.
			// It is not in any collection, so it has no group until it is added.
			UltraExplorerBarItem newItem = new UltraExplorerBarItem(this.Key);

			newItem.isChecked = this.isChecked;

			if (this.settings != null)
			{
				newItem.settings = this.settings.Clone();
				// The new settings are hooked to the new item, so changes to them dirty the copy's
				// layout and not this item's.
				newItem.settings.SubObjectPropChanged += new SubObjectPropChangeEventHandler(newItem.SubObjectPropChangeHandler);
			}

			newItem.text = this.text;
			newItem.toolTipText = this.toolTipText;
			newItem.visible = this.visible;
			newItem.tagValue = this.tagValue;

			return newItem;
		}
		#endregion Clone

		#region Rename
		/// <summary>
		/// Places the item in in-place edit mode.
		/// </summary>
		public void Rename()
		{
			// Renaming needs an activateable, non-separator item that is part of an explorer bar.
			if (this.ExplorerBar == null || this.IsActivateable == false)
				return;

			if (this.SettingsResolved.Style == ItemStyle.Separator)
				return;

			// exit edit mode
			if (this.ExplorerBar.IsInEditMode)
				this.ExplorerBar.ExitEditMode();

			// Because editing is not allowed in largeImage style groups, we need to switch
			// to largeImagesWithText style, if the current style is largeImages.
			if (this.ExplorerBar.IsToolboxStyle && this.SettingsResolved.Style != ItemStyle.Label)
			{
				if (this.Group.SettingsResolved.Style == GroupStyle.LargeImages ||
					this.Group.SettingsResolved.Style == GroupStyle.SmallImages)
				{
					// cache the group style as it may change if we are setting it
					GroupStyle groupStyle = this.Group.SettingsResolved.Style;

					if (groupStyle == GroupStyle.LargeImages)
						this.Group.Settings.Style = GroupStyle.LargeImagesWithText;
					else if (groupStyle == GroupStyle.SmallImages)
						this.Group.Settings.Style = GroupStyle.SmallImagesWithText;

					//	force the layout
					this.ExplorerBar.Update();
				}
			}

			EmbeddableEditorBase editor = this.SettingsResolved.Editor;

			// ensure that the item is completely in view before attempting to set it into edit mode
			this.EnsureItemInView();

			// get an element to represent the item so it can be placed into edit mode
			if (this.UIElement == null)
				return;

			// Editing needs the item's embeddable text element. Without it, for example in an
			// image-only group style, the method returns without entering edit mode.
			EmbeddableUIElementBase textUIElement = this.UIElement.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;

			if (textUIElement == null)
				return;

			// set the active item to this item
			this.ExplorerBar.ActiveItem = this;

			// hook into the editor so that we can react to events (i.e. dropdown editor popups) that might close an item's editor 
			// unexpectedly
			this.ExplorerBar.HookIntoEditorEvents(editor);

			// place the item into edit mode with the editor
			editor.EnterEditMode(textUIElement);

			if (this.UIElement != null)
			{
				// The elements are rebuilt so that the text area draws with the edit border and
				// editor.
				this.UIElement.DirtyChildElements(false);
				this.UIElement.VerifyChildElements(true);
			}
		}
		#endregion Rename

		#region Reposition (UltraExplorerBarGroup)

		/// <summary>
		/// Moves the item to the end of the specified group.
		/// </summary>
		/// <param name="group">The group to move the item to.</param>
		public void Reposition(UltraExplorerBarGroup group)
		{
			if (this.Group == null || group == null)
				return;

			// The flag stays set while the item is taken out of one collection and added to
			// another. Collection code can use it to tell a move apart from a real removal. The
			// finally block clears it even if Add throws.
			try
			{
				this.isBeingRepositioned = true;
				this.Group.Items.Remove(this);
				group.Items.Add(this);
			}
			finally
			{
				this.isBeingRepositioned = false;
			}
		}

		#endregion Reposition (UltraExplorerBarGroup)

        #region Reposition (UltraExplorerBarItem,ItemPosition)

        /// <summary>
		/// Moves the item to a specific position relative to another item.
		/// </summary>
		/// <param name="targetItem">An <see cref="UltraExplorerBarItem"/> that represents the reference item.</param>
		/// <param name="relativePosition">
		/// <para class="body">Specify where the item is to be moved.</para>
		/// <para class="body">It can be one of the following values:
		/// <ol>
		/// <li><b>First</b> Moves the item to the first position in the target item's group.</li>
		/// <li><b>Last</b> Moves the item to the last position in the target item's group.</li>
		/// <li><b>Previous</b> Moves the item relative to the targetItem. i.e. One item before the targetItem.</li>
		/// <li><b>Next</b> Moves the item after the targetItem.</li>
		/// </ol>
		/// </para>
		/// </param>
        public void Reposition(UltraExplorerBarItem targetItem, ItemPosition relativePosition)
		{
			try
			{
				this.isBeingRepositioned = true;

				// The target item must be in a group. If it is not, the method returns before
				// removing this item, so the item stays where it was.
				UltraExplorerBarGroup group = targetItem.Group;

				if (group == null)
					return;

				// The item is removed first, so the target's index below is read after the
				// removal. When both items are in the same group and this item came before the
				// target, the target's index has already shifted down by one.
				if (this.Group != null)
					this.Group.Items.Remove(this);

				if (relativePosition == ItemPosition.First ||
					relativePosition == ItemPosition.Last)
				{
					if (relativePosition == ItemPosition.First)
						group.Items.Insert(0, this);
					else
						group.Items.Add(this);

					return;
				}

				int index = targetItem.Index;
				if (relativePosition == ItemPosition.Next)
				{
					// Next inserts after the target. When the target is last, Add is used, because
					// inserting at Count would do the same.
					if (index == group.Items.Count - 1)
						group.Items.Add(this);
					else
						group.Items.Insert(index + 1, this);
				}
				else if (relativePosition == ItemPosition.Previous)
				{
					group.Items.Insert(index, this);
				}
			}
			finally
			{
				this.isBeingRepositioned = false;
			}
		}
        #endregion Reposition (UltraExplorerBarItem,ItemPosition)

        #region ResolveAppearance

        #region By IsEditing/IsHotTracking/IsActive

        /// <summary>
        /// Resolves the appearance based on an item's resolved appearance.
        /// Item's resolved appearance values take precedence over the control's (even though
        /// the control's appearance is largely used to resolve the item's appearance). The 
        /// item appearance properties (Appearance,HotTrackAppearance,etc.) take precedence over 
        /// the control's appearance properties.
        /// 
        /// The order of precedence is the following ( from highest to lowest ):
        /// item's settings Appearance,HotTrackAppearance,etc.
        /// group's settings Appearance,HotTrackAppearance,etc.
        /// control's ItemSettings resolved appearance
        /// control's resolved appearance (by HotTrack/Edit states)
        /// </summary>
        /// <param name="appearance">Receives the resolved appearance. The HasPropertyBeenSet flags of 
        /// the contained appearance data structure determines which properties were actually resolved to the value.
        /// Not resolved properties remain unset, so you could use them in a subsequent call to ResolveAppearance 
        /// but with a different parent.</param>
        /// <param name="requestedProps">Determines which appearance properties are requested. This is important as 
        /// resolving all properties each time is expensive. Pass AppearancePropFlags.AllRenderingRelated if you need to 
        /// resolve the most commonly used app. properties. Note that empty('Emp.') string constant gets replaced 
        /// with string.Empty.</param>
        /// <param name="isEditing">Indicates whether this item is in edit mode.</param>
        /// <param name="isHotTracking">Indicates whether this item is currently hot tracked.</param>
        /// <param name="isActive">Indicates whether this item is currently active.</param>
        /// <param name="isChecked">Indicates whether this item is currently checked (which only applies to state buttons).</param>
        /// <param name="largeImages">Indicates whether this item is considered to be using large images when <see cref="UltraExplorerBar.AllowLargeImages"/> is set to an <b>Allow</b> value.</param>
        public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isEditing, bool isHotTracking, bool isActive, bool isChecked, bool largeImages ) 
		{
			this.ResolveAppearanceHelper(ref appearance, ref requestedProps, isEditing, isHotTracking, isActive, isChecked, largeImages);
		}

		/// <summary>
		/// Resolves the appearance based on an item's resolved appearance.
		/// Item's resolved appearance values take precedence over the control's (even though
		/// the control's appearance is largely used to resolve the item's appearance). The 
		/// item appearance properties (Appearance,HotTrackAppearance,etc.) take precedence over 
		/// the control's appearance properties.
		/// 
		/// The order of precedence is the following ( from highest to lowest ):
		/// item's settings Appearance,HotTrackAppearance,etc.
		/// group's settings Appearance,HotTrackAppearance,etc.
		/// control's ItemSettings resolved appearance
		/// control's resolved appearance (by HotTrack/Edit states)
		/// </summary>
		/// <param name="appearance">Receives the resolved appearance. The HasPropertyBeenSet flags of 
		/// the contained appearance data structure determines which properties were actually resolved to the value.
		/// Not resolved properties remain unset, so you could use them in a subsequent call to ResolveAppearance 
		/// but with a different parent.</param>
		/// <param name="requestedProps">Determines which appearance properties are requested. This is important as 
		/// resolving all properties each time is expensive. Pass AppearancePropFlags.AllRenderingRelated if you need to 
		/// resolve the most commonly used app. properties. Note that empty('Emp.') string constant gets replaced 
		/// with string.Empty.</param>
        /// <param name="isEditing">Indicates whether this item is in edit mode.</param>
        /// <param name="isHotTracking">Indicates whether this item is currently hot tracked.</param>
        /// <param name="isActive">Indicates whether this item is currently active.</param>
        /// <param name="isChecked">Indicates whether this item is currently checked (which only applies to state buttons.</param>
        public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isEditing, bool isHotTracking, bool isActive, bool isChecked) 
		{
			this.ResolveAppearanceHelper(ref appearance, ref requestedProps, isEditing, isHotTracking, isActive, isChecked, this.IsDisplayingLargeImages);
		}

		/// <summary>
		/// Resolves the appearance based on an item's resolved appearance.
		/// Item's resolved appearance values take precedence over the control's (even though
		/// the control's appearance is largely used to resolve the item's appearance). The 
		/// item appearance properties (Appearance,HotTrackAppearance,etc.) take precedence over 
		/// the control's appearance properties.
		/// 
		/// The order of precedence is the following ( from highest to lowest ):
		/// item's settings Appearance,HotTrackAppearance,etc.
		/// group's settings Appearance,HotTrackAppearance,etc.
		/// control's ItemSettings resolved appearance
		/// control's resolved appearance (by HotTrack/Edit states)
		/// </summary>
		/// <param name="appearance">Receives the resolved appearance. The HasPropertyBeenSet flags of 
		/// the contained appearance data structure determines which properties were actually resolved to the value.
		/// Not resolved properties remain unset, so you could use them in a subsequent call to ResolveAppearance 
		/// but with a different parent.</param>
		/// <param name="requestedProps">Determines which appearance properties are requested. This is important as 
		/// resolving all properties each time is expensive. Pass AppearancePropFlags.AllRenderingRelated if you need to 
		/// resolve the most commonly used app. properties. Note that empty('Emp.') string constant gets replaced 
		/// with string.Empty.</param>
		/// <param name="isEditing">Indicates whether this item is in edit mode.</param>
		/// <param name="isHotTracking">Indicates whether this item is currently hot tracked.</param>
		/// <param name="isActive">Indicates whether this item is currently active.</param>
		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isEditing, bool isHotTracking, bool isActive) 
		{
			this.ResolveAppearanceHelper(ref appearance, ref requestedProps, isEditing, isHotTracking, isActive, this.CheckedResolved, this.IsDisplayingLargeImages);
		}

		/// <summary>
		/// Resolves the appearance based on an item's resolved appearance.
		/// Item's resolved appearance values take precedence over the control's (even though
		/// the control's appearance is largely used to resolve the item's appearance). The 
		/// item appearance properties (Appearance,HotTrackAppearance,etc.) take precedence over 
		/// the control's appearance properties.
		/// 
		/// The order of precedence is the following ( from highest to lowest ):
		/// item's settings Appearance,HotTrackAppearance,etc.
		/// group's settings Appearance,HotTrackAppearance,etc.
		/// control's ItemSettings resolved appearance
		/// control's resolved appearance (by HotTrack/Edit states)
		/// </summary>
		/// <param name="appearance">Receives the resolved appearance. The HasPropertyBeenSet flags of 
		/// the contained appearance data structure determines which properties were actually resolved to the value.
		/// Not resolved properties remain unset, so you could use them in a subsequent call to ResolveAppearance 
		/// but with a different parent.</param>
		/// <param name="requestedProps">Determines which appearance properties are requested. This is important as 
		/// resolving all properties each time is expensive. Pass AppearancePropFlags.AllRenderingRelated if you need to 
		/// resolve the most commonly used app. properties. Note that empty('Emp.') string constant gets replaced 
		/// with string.Empty.</param>
		/// <param name="isEditing">Indicates whether this item is in edit mode.</param>
		/// <param name="isHotTracking">Indicates whether this item is currently hot tracked.</param>
		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isEditing, bool isHotTracking) 
		{
			this.ResolveAppearanceHelper(ref appearance, ref requestedProps, isEditing, isHotTracking, this.Active, this.CheckedResolved, this.IsDisplayingLargeImages);
		}

		/// <summary>
		/// Resolves the appearance based on an item's resolved appearance.
		/// Item's resolved appearance values take precedence over the control's (even though
		/// the control's appearance is largely used to resolve the item's appearance). The 
		/// item appearance properties (Appearance,HotTrackAppearance,etc.) take precedence over 
		/// the control's appearance properties.
		/// 
		/// The order of precedence is the following ( from highest to lowest ):
		/// item's settings Appearance,HotTrackAppearance,etc.
		/// group's settings Appearance,HotTrackAppearance,etc.
		/// control's ItemSettings resolved appearance
		/// control's resolved appearance (by HotTrack/Edit states)
		/// </summary>
		/// <param name="appearance">Receives the resolved appearance. The HasPropertyBeenSet flags of 
		/// the contained appearance data structure determines which properties were actually resolved to the value.
		/// Not resolved properties remain unset, so you could use them in a subsequent call to ResolveAppearance 
		/// but with a different parent.</param>
		/// <param name="requestedProps">Determines which appearance properties are requested. This is important as 
		/// resolving all properties each time is expensive. Pass AppearancePropFlags.AllRenderingRelated if you need to 
		/// resolve the most commonly used app. properties. Note that empty('Emp.') string constant gets replaced 
		/// with string.Empty.</param>
		/// <param name="isEditing">Indicates whether this item is in edit mode.</param>
		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isEditing) 
		{
			this.ResolveAppearanceHelper(ref appearance, ref requestedProps, isEditing, this.IsHotTracking, this.Active, this.CheckedResolved, this.IsDisplayingLargeImages);
		}

		/// <summary>
		/// Resolves the appearance based on an item's resolved appearance.
		/// Item's resolved appearance values take precedence over the control's (even though
		/// the control's appearance is largely used to resolve the item's appearance). The 
		/// item appearance properties (Appearance,HotTrackAppearance,etc.) take precedence over 
		/// the control's appearance properties.
		/// 
		/// The order of precedence is the following ( from highest to lowest ):
		/// item's settings Appearance,HotTrackAppearance,etc.
		/// group's settings Appearance,HotTrackAppearance,etc.
		/// control's ItemSettings resolved appearance
		/// control's resolved appearance (by HotTrack/Edit states)
		/// </summary>
		/// <param name="appearance">Receives the resolved appearance. The HasPropertyBeenSet flags of 
		/// the contained appearance data structure determines which properties were actually resolved to the value.
		/// Not resolved properties remain unset, so you could use them in a subsequent call to ResolveAppearance 
		/// but with a different parent.</param>
		/// <param name="requestedProps">Determines which appearance properties are requested. This is important as 
		/// resolving all properties each time is expensive. Pass AppearancePropFlags.AllRenderingRelated if you need to 
		/// resolve the most commonly used app. properties. Note that empty('Emp.') string constant gets replaced 
		/// with string.Empty.</param>
		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) 
		{
			this.ResolveAppearanceHelper(ref appearance, ref requestedProps, this.IsInEditMode, this.IsHotTracking, this.Active, this.CheckedResolved, this.IsDisplayingLargeImages);
		}
		#endregion // By IsEditing/IsHotTracking/IsActive
		#endregion //ResolveAppearance
		#endregion // Public Methods

		#region Internal Methods
		#region GetWidth

		// Returns the width of the item based on the group's style. For items in image-only
		// groups the width is the image width plus the image padding; label items and
		// horizontal separators use the full width.
		//
		internal int GetWidth( int defaultWidth )
		{
			// GetWidth needs both an explorer bar and a group, and does not check for null.
			int width;

			UltraExplorerBar explorerBar = this.ExplorerBar;
			Padding imagePadding = explorerBar.Metrics.Item.GetImagePadding( this );

			switch ( this.Group.SettingsResolved.Style )
			{
				// In image-only groups, horizontal separators and labels keep the full default
				// width, while other items are only as wide as their padded image. For example, a
				// 32-pixel large image with 5 pixels of padding on each side gives a width of 42.
				case GroupStyle.LargeImages:
					// Don't do any width calculations on horizontal separators and label items.
					width = this.IsHorizontalSeparator || this.IsLabel ? defaultWidth 
						: explorerBar.ImageSizeLarge.Width + imagePadding.Left + imagePadding.Right;

					break;
				case GroupStyle.SmallImages:
					// Don't do any width calculations on horizontal separators and label items.
					width = this.IsHorizontalSeparator || this.IsLabel ? defaultWidth 
						: explorerBar.ImageSizeSmall.Width + imagePadding.Left + imagePadding.Right;

					break;
				case GroupStyle.SmallImagesWithText:
				case GroupStyle.LargeImagesWithText:
				case GroupStyle.LargeImagesWithTextBelow:
					width = defaultWidth;
					break;
				default:
					width = defaultWidth;
					break;
			}

            // Touch mode scaling is applied to every result, including the default width.
            width = explorerBar.AdjustForTouchMode(width);

            return width;
		}

		
		#endregion // GetWidth

		#region Initialize
		internal void Initialize(UltraExplorerBarItemsCollection items)
		{
			// The collection becomes the owner, which is what makes Group and ExplorerBar resolve.
			// Settings that came from deserialization are tied to this item and hooked for change
			// notification here.
			this.PrimaryCollection = items;

			if (this.settings != null)
			{
				this.settings.Initialize(this);
				this.settings.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			}
		}
		#endregion Initialize

		#region InternalSetSettings
		/// <summary>
		/// The settings are copied, so later changes to the source do not reach this item. The copy
		/// is not hooked for change notification here.
		/// </summary>
		internal void InternalSetSettings(UltraExplorerBarItemSettings settings)
		{
			this.settings = settings.Clone();
		}
		#endregion InternalSetSettings

		#region Reset
		/// <summary>
		/// Resets every stored property through its public reset, so change notifications fire and
		/// the group's modify check applies.
		/// </summary>
		internal void Reset()
		{
			this.ResetChecked();
			this.ResetKey();
            this.ResetNotificationBadgeText();
			this.ResetSettings();
			this.ResetTag();
			this.ResetText();
			this.ResetToolTipText();
			this.ResetVisible();
		}
		#endregion Reset

		#region ShouldSerialize
		/// <summary>
		/// True when any stored property differs from its default. Text is always written, so this
		/// is always true as written.
		/// </summary>
		internal bool ShouldSerialize()
		{
			return this.ShouldSerializeChecked()
                || this.ShouldSerializeKey() 
                || this.ShouldSerializeNotificationBadgeText() 
                || this.ShouldSerializeSettings()
				|| this.ShouldSerializeTag()
				|| this.ShouldSerializeText()
				|| this.ShouldSerializeToolTipText()
				|| this.ShouldSerializeVisible();
		}
		#endregion ShouldSerialize

        #region ResolveAppearanceHelper

        /// <summary>
        /// Resolves the appearance in fixed phases, from most specific to least: edit, hot track,
        /// active, checked, the item's own settings, the group's item settings, the control's item
        /// settings, and then the built-in defaults. Each phase merges only the properties still
        /// set in requestedProps and clears the ones it supplies, so an earlier phase always wins
        /// over a later one. Moving a phase changes which setting takes precedence.
        /// </summary>
        internal void ResolveAppearanceHelper(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isEditing, bool isHotTracking, bool isActive, bool isChecked, bool largeImages) 
		{
			// Guard against infinite recursion.
			// 
			if ( this.isInResolveAppearanceHelper )
				return;

			this.isInResolveAppearanceHelper = true;

			try
			{
				// Items in a LargeImagesWithTextBelow group always place the image
				// above the text.
				//
				if (this.Group != null && this.Group.SettingsResolved.Style == GroupStyle.LargeImagesWithTextBelow )
				{
					if ( (requestedProps & AppearancePropFlags.ImageVAlign) != 0 )
					{
						requestedProps &= ~AppearancePropFlags.ImageVAlign; 
						
						appearance.ImageVAlign = VAlign.Top;
					}

					if ( (requestedProps & AppearancePropFlags.TextVAlign) != 0 )
					{
						requestedProps &= ~AppearancePropFlags.TextVAlign; 
						
						appearance.TextVAlign = VAlign.Bottom;
					}
				}

				// The resolution order is read once and passed to every phase. It decides whether
				// the application style is merged before or after the control's own appearances,
				// and whether those appearances are used at all.
				Infragistics.Win.AppStyling.ResolutionOrderInfo roi = StyleUtils.GetResolutionOrder(this.ExplorerBar);

				if ( requestedProps != 0 &&
					isEditing )
				{
					this.ResolveAppearancePhase( ItemAppearanceResolutionPhase.Edit,
						ref appearance, ref requestedProps, this.Settings, isEditing, isHotTracking, isActive, isChecked, largeImages, roi );
				}

				if ( requestedProps != 0 &&
					isHotTracking )
				{
					this.ResolveAppearancePhase( ItemAppearanceResolutionPhase.HotTrack,
						ref appearance, ref requestedProps, this.Settings, isEditing, isHotTracking, isActive, isChecked, largeImages, roi );
				}


				if ( requestedProps != 0 &&
					isActive )
				{
					this.ResolveAppearancePhase( ItemAppearanceResolutionPhase.Active,
						ref appearance, ref requestedProps, this.Settings, isEditing, isHotTracking, isActive, isChecked, largeImages, roi );
				}

				if ( requestedProps != 0 &&
					isChecked )
				{
					this.ResolveAppearancePhase( ItemAppearanceResolutionPhase.Checked,
						ref appearance, ref requestedProps, this.Settings, isEditing, isHotTracking, isActive, isChecked, largeImages, roi );
				}

				if ( requestedProps != 0 )
				{
					this.ResolveAppearancePhase( ItemAppearanceResolutionPhase.Item, 
						ref appearance, ref requestedProps, this.Settings, isEditing, isHotTracking, isActive, isChecked, largeImages, roi );
				}

				if ( requestedProps != 0 &&
					this.Group != null )
				{
					this.ResolveAppearancePhase(ItemAppearanceResolutionPhase.Group, 
						ref appearance, ref requestedProps, this.Group.ItemSettings, isEditing, isHotTracking, isActive, isChecked, largeImages, roi);
				}

				if ( requestedProps != 0 &&
					this.ExplorerBar != null )
				{
					this.ResolveAppearancePhase( ItemAppearanceResolutionPhase.Control,
						ref appearance, ref requestedProps, this.ExplorerBar.ItemSettings, isEditing, isHotTracking, isActive, isChecked, largeImages, roi );
				}

				if ( requestedProps != 0 )
				{
					this.ResolveAppearancePhase( ItemAppearanceResolutionPhase.Final, 
						ref appearance, ref requestedProps, null, isEditing, isHotTracking, isActive, isChecked, largeImages, roi );
				}
			}
			finally
			{
				this.isInResolveAppearanceHelper = false;
			}
		}

		/// <summary>
		/// Overload used when hot tracking should change only the foreground. With
		/// resolveBackgroundAndBorderAsHotTracking false and the item hot tracked, the resolution
		/// runs in two passes. For example, with BackColor and ForeColor requested, the first pass
		/// resolves BackColor as if the item were not hot tracked, and the second pass resolves
		/// ForeColor with hot tracking on.
		/// </summary>
		internal void ResolveAppearanceHelper(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isEditing, bool isHotTracking, bool isActive, bool isChecked, bool largeImages, bool resolveBackgroundAndBorderAsHotTracking)
		{
			if ((resolveBackgroundAndBorderAsHotTracking == true) || (isHotTracking == false))
			{
				this.ResolveAppearanceHelper(ref appearance, ref requestedProps, isEditing, isHotTracking, isActive, isChecked, largeImages);
			}
			else
			{
				//	The background and border props are resolved first as if the item were not hot tracked,
				//	then the remaining properties are resolved with the item hot tracked.
				AppearancePropFlags backgroundAndBorderFlags = AppearancePropFlags.BackColor |
					AppearancePropFlags.BorderColor | AppearancePropFlags.BackColorAlpha |
					AppearancePropFlags.BorderAlpha | AppearancePropFlags.BackColorDisabled |
					AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientAlignment |
					AppearancePropFlags.BackGradientStyle | AppearancePropFlags.BackHatchStyle;

				// Only the background and border flags that the caller actually asked for are
				// resolved in the first pass, so no property that was not requested gets filled
				// in.
				AppearancePropFlags operativeBackgroundAndBorderFlags = backgroundAndBorderFlags & requestedProps;

				this.ResolveAppearanceHelper(ref appearance, ref operativeBackgroundAndBorderFlags, isEditing, false, isActive, isChecked, largeImages);

				//	Mask out the flags for background and border and get the next set of appearance properties.
				requestedProps = requestedProps & ~backgroundAndBorderFlags;

				this.ResolveAppearanceHelper(ref appearance, ref requestedProps, isEditing, true, isActive, isChecked, largeImages);
				requestedProps |= operativeBackgroundAndBorderFlags;
			}
		}

		/// <summary>
		/// Resolves one phase. The settings argument chooses which settings object (item, group or
		/// control) supplies the appearances. largeImages chooses the large or the small appearance
		/// set. When largeImages is true, any property still unresolved is tried again through a
		/// recursive call with largeImages set to false, so the small appearances act as a fallback
		/// for the large ones.
		/// </summary>
		internal void ResolveAppearancePhase( ItemAppearanceResolutionPhase phase, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, 
			UltraExplorerBarItemSettings settings,
			bool isEditing, bool isHotTracking, bool isActive, bool isChecked, bool largeImages, 
			Infragistics.Win.AppStyling.ResolutionOrderInfo roi )
		{
			// isLargeImagesSet starts out true when small images are in use. When large images are
			// in use, it becomes true only once the small-image fallback has run. The Final phase
			// applies the built-in defaults only when it is true, so the defaults are applied
			// once, in the small-image pass.
			bool isLargeImagesSet = ! largeImages;

			UltraExplorerBarItemAppearances itemAppearances = null;

			// With no settings object, which is the case in the Final phase, itemAppearances stays
			// null. Only the Final branch runs then, and it never reads itemAppearances.
			if ( null != settings )
				itemAppearances = largeImages ? settings.AppearancesLarge : settings.AppearancesSmall;            

			// The item-level phases merge the application style's item role in the matching role
			// state. The Group, Control and Final phases do not merge it here.
			bool useItemAppearance =
				phase == ItemAppearanceResolutionPhase.Active ||
				phase == ItemAppearanceResolutionPhase.HotTrack ||
				phase == ItemAppearanceResolutionPhase.Edit ||
				phase == ItemAppearanceResolutionPhase.Checked ||
				phase == ItemAppearanceResolutionPhase.Item;

			// the application style role state that corresponds to the phase
			Infragistics.Win.AppStyling.RoleState roleState;
			switch ( phase )
			{
				case ItemAppearanceResolutionPhase.Active:
					roleState = Infragistics.Win.AppStyling.RoleState.Active;
					break;
				case ItemAppearanceResolutionPhase.HotTrack:
					roleState = Infragistics.Win.AppStyling.RoleState.Hot;
					break;
				case ItemAppearanceResolutionPhase.Checked:
					roleState = Infragistics.Win.AppStyling.RoleState.Checked;
					break;
				case ItemAppearanceResolutionPhase.Edit:
					roleState = Infragistics.Win.AppStyling.RoleState.Edit;
					break;
				default:
					roleState = Infragistics.Win.AppStyling.RoleState.Normal;
					break;
			}

			// When the resolution order puts the application style first, the style's values claim
			// their properties before the control's own appearances can.
			if ( roi.UseStyleBefore && useItemAppearance )
				StyleUtils.MergeAppearanceFromApplication( this.ExplorerBar, ref appearance, ref requestedProps, StyleUtils.Role.Item, roleState );

            switch (phase)
			{
				case ItemAppearanceResolutionPhase.Edit:

					if ( roi.UseControlInfo &&
						isEditing &&
						itemAppearances.HasEditAppearance &&
						requestedProps != 0 )
					{
						itemAppearances.EditAppearance.MergeData( ref appearance, ref requestedProps );
					}

					break;

				case ItemAppearanceResolutionPhase.HotTrack:

					if ( roi.UseControlInfo &&
						isHotTracking &&
						itemAppearances.HasHotTrackAppearance &&
						requestedProps != 0 )
					{
						itemAppearances.HotTrackAppearance.MergeData( ref appearance, ref requestedProps );
					}

					break;

				case ItemAppearanceResolutionPhase.Active:

					if ( roi.UseControlInfo &&
						isActive &&
						itemAppearances.HasActiveAppearance &&
						requestedProps != 0 )
					{
						itemAppearances.ActiveAppearance.MergeData(ref appearance, ref requestedProps);
					}

					break;

				case ItemAppearanceResolutionPhase.Checked:

					if ( roi.UseControlInfo &&
						isChecked &&
						itemAppearances.HasCheckedAppearance &&
						requestedProps != 0 )
					{
						itemAppearances.CheckedAppearance.MergeData(ref appearance, ref requestedProps);
					}

					break;

				case ItemAppearanceResolutionPhase.Item:

					if ( roi.UseControlInfo &&
						 requestedProps != 0 &&
						 itemAppearances.HasAppearance )
					{
						itemAppearances.Appearance.MergeData( ref appearance, ref requestedProps );
					}

					break;

				// The Group and Control phases run the same state sequence as the item phases
				// (edit, hot track, active, checked, then plain appearance) against the group's or
				// control's item settings. After each state, the small-image appearances are tried
				// for anything still unresolved. That is why these two phases are excluded from
				// the generic fallback near the end of this method.
				case ItemAppearanceResolutionPhase.Group:
				case ItemAppearanceResolutionPhase.Control:

					if ( roi.UseControlInfo )
					{
						// tmpSettings is the settings object passed to the small-image recursion.
						// It is the same object the caller passed for these phases.
						UltraExplorerBarItemSettings tmpSettings = phase == ItemAppearanceResolutionPhase.Group
							? this.Group.ItemSettings
							: this.ExplorerBar.ItemSettings;

						if ( null != settings ) 
							itemAppearances = largeImages ? settings.AppearancesLarge : settings.AppearancesSmall;
						
						if ( isEditing )
						{
							if ( itemAppearances.HasEditAppearance && requestedProps != 0 )
								itemAppearances.EditAppearance.MergeData( ref appearance, ref requestedProps );

							if ( largeImages && requestedProps != 0 )
							{
								isLargeImagesSet = true;

								this.ResolveAppearancePhase( phase, ref appearance, ref requestedProps, 
									tmpSettings, isEditing, isHotTracking, isActive, isChecked, false, roi );
							}
						}

						if ( isHotTracking )
						{
							if ( itemAppearances.HasHotTrackAppearance && requestedProps != 0 )
								itemAppearances.HotTrackAppearance.MergeData( ref appearance, ref requestedProps );

							if ( largeImages && requestedProps != 0 )
							{
								isLargeImagesSet = true;

								this.ResolveAppearancePhase( phase, ref appearance, ref requestedProps, 
									tmpSettings, isEditing, isHotTracking, isActive, isChecked, false, roi );
							}
						}

						if ( isActive )
						{
							if ( itemAppearances.HasActiveAppearance && requestedProps != 0 )
								itemAppearances.ActiveAppearance.MergeData( ref appearance, ref requestedProps );

							if ( largeImages && requestedProps != 0 )
							{
								isLargeImagesSet = true;

								this.ResolveAppearancePhase( phase, ref appearance, ref requestedProps, 
									tmpSettings, isEditing, isHotTracking, isActive, isChecked, false, roi );
							}
						}

						if ( isChecked )
						{
							if ( itemAppearances.HasCheckedAppearance && requestedProps != 0 )
								itemAppearances.CheckedAppearance.MergeData( ref appearance, ref requestedProps );

							if ( largeImages && requestedProps != 0 )
							{
								isLargeImagesSet = true;

								this.ResolveAppearancePhase( phase, ref appearance, ref requestedProps, 
									tmpSettings, isEditing, isHotTracking, isActive, isChecked, false, roi );
							}
						}

						if ( itemAppearances.HasAppearance && requestedProps != 0 )
							itemAppearances.Appearance.MergeData( ref appearance, ref requestedProps );

						if ( largeImages && requestedProps != 0 )
						{
							isLargeImagesSet = true;

							this.ResolveAppearancePhase( phase, ref appearance, ref requestedProps, 
								tmpSettings, isEditing, isHotTracking, isActive, isChecked, false, roi );
						}

						// Only the Control phase falls back to the explorer bar's own Appearance,
						// and only for the rendering, background-image, overlay and cursor
						// properties. The group phase never reads it.
						if ( phase == ItemAppearanceResolutionPhase.Control && null != this.ExplorerBar )
							UltraExplorerBarUtility.MergeAppearance( this.ExplorerBar.Appearance, ref appearance, ref requestedProps,
								AppearancePropFlags.AllRender | AppearancePropFlags.AllImageBackgroundProps | AppearancePropFlags.Cursor );
					}

					break;

				// The Final phase supplies hard-coded defaults for each theme and state. It runs
				// only after every user and style source has been tried, and each setter fills
				// only properties that are still requested and not yet set.
				case ItemAppearanceResolutionPhase.Final:

					// we want to apply our resolved appearance last so that if the user sets properties we 
					// don't clobber them.  We also don't want to do it before the others since we would need to 
					// check for each of the properties - i.e. backcolor already set etc.
					//
					if ( isLargeImagesSet )
					{
						// When the style is applied after the control, the item role in its Normal
						// state is merged here, ahead of the built-in defaults.
						if ( roi.UseStyleAfter )
							StyleUtils.MergeAppearanceFromApplication( this.ExplorerBar, ref appearance, ref requestedProps, StyleUtils.Role.Item 
								, Infragistics.Win.AppStyling.RoleState.Normal );

						if ( isEditing )
						{
							UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, System.Drawing.SystemColors.Window );
							UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, System.Drawing.SystemColors.ControlText );
						
							// The edit-mode cursor is an I-beam only when the item is enabled. A
							// disabled item gets the default cursor so it does not look editable.
							if ( 0 != ( AppearancePropFlags.Cursor & requestedProps ) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.Cursor ) )
							{
								if ( this.SettingsResolved.Enabled )
									appearance.Cursor = System.Windows.Forms.Cursors.IBeam;
								else
									appearance.Cursor = System.Windows.Forms.Cursors.Default;

								requestedProps &= ~AppearancePropFlags.Cursor;
							}

							if ( 0 != ( AppearancePropFlags.FontUnderline & requestedProps )
								&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.FontUnderline ) )
							{
								appearance.FontData.Underline = DefaultableBoolean.False; 
								// XOR clears the flag here only because the enclosing check has
								// already confirmed that the flag is set.
								requestedProps ^= AppearancePropFlags.FontUnderline;
							}
							
						}

						if ( isHotTracking )
						{
							UltraExplorerBar ownerExplorerBar = this.ExplorerBar;

							if ( ownerExplorerBar != null )
							{
								if ( ownerExplorerBar.IsViewStyleXP && ! this.IsSeparatorStyle && ! this.IsLabelStyle )
								{
									// Pressing the mouse on a hot-tracked item, or checking it,
									// gives it the pressed highlight colour instead of the hover
									// colour. Separators and labels are excluded because they are
									// not clickable.
									bool isMouseButtonDown = this.ExplorerBar.IsLeftMouseButtonDown;
									Color itemColor = ( isChecked || isMouseButtonDown ) ? Infragistics.Shared.XPItemColor.HighlightMouseDown : Infragistics.Shared.XPItemColor.HighlightMouseOver;

									UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps,	AppearancePropFlags.BackColor, itemColor );
									UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor, Infragistics.Shared.XPItemColor.HighlightBorder );
									UltraExplorerBarUtility.SetAppearanceAlpha( ref appearance, ref requestedProps, AppearancePropFlags.BackColorAlpha, Alpha.Opaque );
								}

								if ( ownerExplorerBar.IsViewStyleOffice2003 && ! this.IsSeparatorStyle && ! this.IsLabelStyle )
								{
									// In this theme, only items showing an image get the gradient
									// highlight. Items without an image are shown hot tracked by
									// an underline instead.
									if ( this.IsDisplayingImage )
									{
										bool isMouseButtonDown = this.ExplorerBar.IsLeftMouseButtonDown;
										Color colorFrom = ( isChecked || isMouseButtonDown ) ? Office2003Colors.HighlightPressedGradientDark : Office2003Colors.HighlightNotPressedGradientLight;
										Color colorTo = ( isChecked || isMouseButtonDown ) ? Office2003Colors.HighlightPressedGradientLight : Office2003Colors.HighlightNotPressedGradientDark;

										UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, colorFrom );
										UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps,	AppearancePropFlags.BackColor2, colorTo );
										UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor, Office2003Colors.PopupMenuBorder );
										UltraExplorerBarUtility.SetAppearanceAlpha( ref appearance, ref requestedProps,	AppearancePropFlags.BackColorAlpha, Alpha.Opaque );

										if ((AppearancePropFlags.BackGradientStyle & requestedProps) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
										{
											appearance.BackGradientStyle = GradientStyle.Vertical;
											requestedProps &= ~AppearancePropFlags.BackGradientStyle;
										}
									}
									else if ( 0 != ( AppearancePropFlags.FontUnderline & requestedProps )
											&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.FontUnderline ) )
									{
										appearance.FontData.Underline = DefaultableBoolean.True; 
										requestedProps ^= AppearancePropFlags.FontUnderline;
									}
                                    
									if ( 0 != ( AppearancePropFlags.Cursor & requestedProps ) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.Cursor ) )
									{
										appearance.Cursor = System.Windows.Forms.Cursors.Hand; 
										requestedProps &= ~AppearancePropFlags.Cursor;
									}


								}

                                if(ownerExplorerBar.IsViewStyleVisualStudio2005 && !this.IsSeparatorStyle && ! this.IsLabelStyle)
                                {
                                    
                                    bool isMouseButtonDown = this.ExplorerBar.IsLeftMouseButtonDown;
									Color itemColor = ( isChecked || isMouseButtonDown ) ? VisualStudio2005ColorTable.Colors.ToolboxItemHotTrackingAndCheckedBackColor : VisualStudio2005ColorTable.Colors.ToolboxItemHotTrackingBackColor;

									UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps,	AppearancePropFlags.BackColor, itemColor );
									UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor, VisualStudio2005ColorTable.Colors.ToolboxItemBorderColor );
									UltraExplorerBarUtility.SetAppearanceAlpha( ref appearance, ref requestedProps, AppearancePropFlags.BackColorAlpha, Alpha.Opaque );
                                }

								if ( ownerExplorerBar.IsViewStyleOffice2007 && ! this.IsSeparatorStyle && ! this.IsLabelStyle )
								{
									if ( this.IsDisplayingImage )
									{
										bool isMouseButtonDown = this.ExplorerBar.IsLeftMouseButtonDown;
										Color colorFrom = (isChecked || isMouseButtonDown) ? Office2007ColorTable.Colors.HighlightPressedGradientDark : Office2007ColorTable.Colors.HighlightPressedGradientLight;
										Color colorTo = (isChecked || isMouseButtonDown) ? Office2007ColorTable.Colors.HighlightPressedGradientLight : Office2007ColorTable.Colors.HighlightPressedGradientDark;

										UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, colorFrom );
										UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, colorTo );
										UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor, Office2003Colors.PopupMenuBorder );
										UltraExplorerBarUtility.SetAppearanceAlpha( ref appearance, ref requestedProps, AppearancePropFlags.BackColorAlpha, Alpha.Opaque );

										if ((AppearancePropFlags.BackGradientStyle & requestedProps) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
										{
											appearance.BackGradientStyle = GradientStyle.GlassTop37;
											requestedProps &= ~AppearancePropFlags.BackGradientStyle;
										}
									}
									else if ( 0 != ( AppearancePropFlags.FontUnderline & requestedProps )
											&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.FontUnderline ) )
									{
										appearance.FontData.Underline = DefaultableBoolean.True; 
										requestedProps ^= AppearancePropFlags.FontUnderline;
									}
                                    
									if ( 0 != ( AppearancePropFlags.Cursor & requestedProps ) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.Cursor ) )
									{
										appearance.Cursor = System.Windows.Forms.Cursors.Hand; 
										requestedProps &= ~AppearancePropFlags.Cursor;
									}

								}
							}

							// A null owner is treated the same as the explorer bar view style, so
							// a detached item still resolves its hot-tracked foreground.
							bool isOutlookToolbar = ( null == ownerExplorerBar || ownerExplorerBar.IsViewStyleExplorerBar );

							// When this ExplorerBar uses the explorer bar view style, use different forecolor properties.
							if ( isOutlookToolbar )
							{
								UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, UltraExplorerBarUtility.GetThemedActiveGroupItemColor(this.ExplorerBar)); 
							
                                // Only use the hand cursor for items that are enabled.
                                //
								if ( 0 != ( AppearancePropFlags.Cursor & requestedProps ) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.Cursor ) )
								{
									if ( this.SettingsResolved.Enabled )
										appearance.Cursor = System.Windows.Forms.Cursors.Hand;
									else
										appearance.Cursor = System.Windows.Forms.Cursors.Default;
									
									requestedProps &= ~AppearancePropFlags.Cursor;
								}

								// The underline on hover is added only for enabled items, which
								// matches the rule for the hand cursor above.
								if ( this.SettingsResolved.Enabled && 0 != ( AppearancePropFlags.FontUnderline & requestedProps ) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.FontUnderline ) )
								{ 
									appearance.FontData.Underline = DefaultableBoolean.True; 
									requestedProps ^= AppearancePropFlags.FontUnderline;
								}
							}
						}

						// In each theme, a checked state button gets a pressed background so it
						// reads as toggled on. In most themes this applies only when the button is
						// not hot tracked, because the hot-track branch above has already set a
						// pressed colour.
						if ( this.IsStateButtonStyle && isChecked && null != this.ExplorerBar )
						{
							if ( this.ExplorerBar.IsViewStyleOffice2000 )
							{
								if ( isHotTracking )
								{
									UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, System.Drawing.SystemColors.Control );
									UltraExplorerBarUtility.SetAppearanceAlpha( ref appearance, ref requestedProps, AppearancePropFlags.BackColorAlpha, Alpha.Opaque );
								}
								else
								{
									UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, System.Drawing.SystemColors.ControlLight );
									UltraExplorerBarUtility.SetAppearanceAlpha( ref appearance, ref requestedProps, AppearancePropFlags.BackColorAlpha, Alpha.Opaque );
								}
							}
							else if ( this.ExplorerBar.IsViewStyleXP )
							{
								if ( ! isHotTracking )
								{
									UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, XPItemColor.HighlightStateToolPressed );
									UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor, XPItemColor.HighlightBorder );
									UltraExplorerBarUtility.SetAppearanceAlpha( ref appearance, ref requestedProps, AppearancePropFlags.BackColorAlpha, Alpha.Opaque );
								}
							}
							else if ( this.ExplorerBar.IsViewStyleOffice2003 )
							{
								if ( ! isHotTracking && this.IsDisplayingImage )
								{
									UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2003Colors.PressedGradientLight );
									UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps,	AppearancePropFlags.BackColor2, Office2003Colors.PressedGradientDark );
									UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor, Office2003Colors.PopupMenuBorder );
									UltraExplorerBarUtility.SetAppearanceAlpha( ref appearance, ref requestedProps, AppearancePropFlags.BackColorAlpha, Alpha.Opaque );

									if ((AppearancePropFlags.BackGradientStyle & requestedProps) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
									{
										appearance.BackGradientStyle = GradientStyle.Vertical;
										requestedProps &= ~AppearancePropFlags.BackGradientStyle;
									}
								}
							}
                            else if ( this.ExplorerBar.IsViewStyleVisualStudio2005 )
							{
                                UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, VisualStudio2005ColorTable.Colors.ToolboxItemCheckedBackColor );
                            }
						}


						// When the item is neither hot tracked nor checked, its border colours are
						// made transparent, so a plain item draws no visible border even if a
						// border style is resolved.
						if ( ! isHotTracking && ! isChecked )
						{
							UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor, Color.Transparent );
							UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor3DBase, Color.Transparent );
							UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor2, Color.Transparent );
						}

                        // Each view style adds its own defaults first.
                        // ResolveRemainingAppearanceDefaults_All then fills in whatever is still
                        // requested, so the theme-specific values take priority over the shared
                        // ones.
                        if (null != this.ExplorerBar)
                        {
                            switch (this.ExplorerBar.ViewStyleResolved)
                            {
                                case UltraExplorerBarViewStyle.XPExplorerBar:
                                    this.ResolveRemainingAppearanceDefaults_XPExplorerBar(ref appearance, ref requestedProps);
                                    break;
                                case UltraExplorerBarViewStyle.XP:
                                    this.ResolveRemainingAppearanceDefaults_XP(ref appearance, ref requestedProps);
                                    break;
                                case UltraExplorerBarViewStyle.Office2000:
                                    this.ResolveRemainingAppearanceDefaults_Office2000(ref appearance, ref requestedProps);
                                    break;
                                case UltraExplorerBarViewStyle.Office2003:
                                    this.ResolveRemainingAppearanceDefaults_Office2003(ref appearance, ref requestedProps);
                                    break;
                                case UltraExplorerBarViewStyle.VisualStudio2005:
                                    this.ResolveRemainingAppearanceDefaults_VisualStudio2005(ref appearance, ref requestedProps);
                                    break;
                                case UltraExplorerBarViewStyle.Office2007:
                                    this.ResolveRemainingAppearanceDefaults_Office2007(ref appearance, ref requestedProps);
                                    break;
                            }

                        }

						this.ResolveRemainingAppearanceDefaults_All( ref appearance, ref requestedProps );
					}
					break;
			} // switch ( phase )

			// This is the generic small-image fallback for the item-level phases and Final. The
			// Group and Control phases do the same thing inline after each state.
			if ( roi.UseControlInfo &&
				 phase != ItemAppearanceResolutionPhase.Group &&
				 phase != ItemAppearanceResolutionPhase.Control )
			{
				// Properties not resolved from the large image appearances are tried on the
				// small image appearances.
				// 
				if ( largeImages && requestedProps != 0 )
				{
					isLargeImagesSet = true;

					this.ResolveAppearancePhase( phase, ref appearance, ref requestedProps, 
						settings, isEditing, isHotTracking, isActive, isChecked, false, roi );
				}
			}

			// When the resolution order puts the application style last, it only fills properties
			// that nothing earlier in this phase resolved.
			if (roi.UseStyleAfter && useItemAppearance)
			{
				StyleUtils.MergeAppearanceFromApplication(this.ExplorerBar, ref appearance, ref requestedProps,
					StyleUtils.Role.Item, roleState);
			}
		}

        internal void ResolveRemainingAppearanceDefaults_XPExplorerBar(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) 
		{
			if ( requestedProps == 0 )
				return;

			if ( 0 != ( AppearancePropFlags.ForeColor & requestedProps ) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = UltraExplorerBarUtility.GetThemedGroupItemColor( this.ExplorerBar );
                requestedProps &= ~AppearancePropFlags.ForeColor; 
			}
    
			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Color.Transparent );

		}

		internal void ResolveRemainingAppearanceDefaults_XP(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) 
		{
			if ( requestedProps == 0 )
				return;

			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Color.Transparent );
		}

		internal void ResolveRemainingAppearanceDefaults_Office2000(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) 
		{
			if ( requestedProps == 0 )
				return;

			Color currentBackColor = SystemColors.Control;
			if ( appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				currentBackColor = appearance.BackColor;

			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor2, currentBackColor );

			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Color.Transparent );
		}

		/// <summary>
		/// These are the shared defaults for every view style. The background alpha depends on
		/// whether a back colour was resolved: if none was, the background is transparent instead
		/// of being painted with the default colour.
		/// </summary>
		internal void ResolveRemainingAppearanceDefaults_All(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) 
		{
			if ( requestedProps == 0 )
				return;

			if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				UltraExplorerBarUtility.SetAppearanceAlpha( ref appearance, ref requestedProps, AppearancePropFlags.BackColorAlpha, Alpha.Transparent );
			}
			else
				UltraExplorerBarUtility.SetAppearanceAlpha( ref appearance, ref requestedProps, AppearancePropFlags.BackColorAlpha, Alpha.Opaque );

			if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.ImageBackground ) )
			{
				UltraExplorerBarUtility.SetAppearanceAlpha( ref appearance, ref requestedProps, AppearancePropFlags.ImageBackgroundAlpha, Alpha.Transparent );
			}
			else
				UltraExplorerBarUtility.SetAppearanceAlpha( ref appearance, ref requestedProps, AppearancePropFlags.ImageBackgroundAlpha, Alpha.Opaque );

			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor2, SystemColors.Control );
			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColorDisabled, SystemColors.GrayText );
			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColorDisabled, Color.Transparent );

			// support TrimText, if not specified, use Ellipsis
			if (0 != (AppearancePropFlags.TextTrimming & requestedProps)
				&& !appearance.HasPropertyBeenSet(AppearancePropFlags.TextTrimming))
			{
				appearance.TextTrimming = TextTrimming.EllipsisCharacter;
				requestedProps ^= AppearancePropFlags.TextTrimming;
			}

			// A separator takes its line colour from the group header colour, which is themed in
			// the explorer bar view style, so it matches the headers around it.
			if ( this.SettingsResolved.Style == ItemStyle.Separator )
			{
				Color groupHeaderColor = SystemColors.ControlDark;
				if (this.ExplorerBar != null && this.ExplorerBar.IsViewStyleExplorerBar )
					groupHeaderColor = UltraExplorerBarUtility.GetThemedGroupHeaderColor( this.ExplorerBar );
			

				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, groupHeaderColor ); 
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColorDisabled, groupHeaderColor );
			}

			// Items in a control container group are not laid out as text and image, so they skip
			// the alignment defaults.
			if ( null == this.Group || this.Group.SettingsResolved.Style == GroupStyle.ControlContainer )
				return;

			// Items with text beside the image, and labels, align text and image left and
			// vertically centred. Items in LargeImagesWithTextBelow groups centre both
			// horizontally, with the image at the top and the text at the bottom.
			if ( this.Group.SettingsResolved.Style == GroupStyle.LargeImagesWithText || 
				this.Group.SettingsResolved.Style == GroupStyle.SmallImagesWithText || this.IsLabel )
			{
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, SystemColors.ControlText );
				UltraExplorerBarUtility.SetAppearanceHAlign( ref appearance, ref requestedProps, AppearancePropFlags.TextHAlign, HAlign.Left );
				UltraExplorerBarUtility.SetAppearanceVAlign( ref appearance, ref requestedProps, AppearancePropFlags.TextVAlign, VAlign.Middle );
				UltraExplorerBarUtility.SetAppearanceHAlign( ref appearance, ref requestedProps, AppearancePropFlags.ImageHAlign, HAlign.Left );
				UltraExplorerBarUtility.SetAppearanceVAlign( ref appearance, ref requestedProps, AppearancePropFlags.ImageVAlign, VAlign.Middle );
			}
			else if ( this.Group.SettingsResolved.Style == GroupStyle.LargeImagesWithTextBelow )
			{
				UltraExplorerBarUtility.SetAppearanceHAlign(ref appearance, ref requestedProps, AppearancePropFlags.ImageHAlign, HAlign.Center);
				UltraExplorerBarUtility.SetAppearanceVAlign(ref appearance, ref requestedProps, AppearancePropFlags.ImageVAlign, VAlign.Top);
				UltraExplorerBarUtility.SetAppearanceHAlign(ref appearance, ref requestedProps, AppearancePropFlags.TextHAlign, HAlign.Center);
				UltraExplorerBarUtility.SetAppearanceVAlign(ref appearance, ref requestedProps, AppearancePropFlags.TextVAlign, VAlign.Bottom);
			}
		}

        internal void ResolveRemainingAppearanceDefaults_Office2003(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) 
		{
			if ( requestedProps == 0 )
				return;

			// Outlook NavPane
			//
			if ( this.IsLabelStyle )
			{
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, SystemColors.WindowText );
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2003Colors.OutlookNavPaneLabelItemGradientLight );
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, Office2003Colors.OutlookNavPaneLabelItemGradientDark );

				if ((AppearancePropFlags.BackGradientStyle & requestedProps) != 0 &&
					!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
				{
					appearance.BackGradientStyle = GradientStyle.Vertical;
					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}

				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor, Office2003Colors.OutlookNavPaneBorder );

			}
			else if ( this.IsSeparatorStyle )
			{
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, Office2003Colors.OutlookNavPaneGroupHeaderGradientDark ); 
			}

			if ( this.IsDisplayingImage )
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, SystemColors.WindowText ); 
			else
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, Office2003Colors.OutlookNavPaneItemWithNoImageForeColor ); 
			
		}

        internal void ResolveRemainingAppearanceDefaults_VisualStudio2005( ref AppearanceData appearance, ref AppearancePropFlags requestedProps ) 
        {
            if ( requestedProps == 0 )
				return;

            VisualStudio2005ColorTable colorTable = VisualStudio2005ColorTable.Colors;

			if ( CheckedResolved )
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor, colorTable.ToolboxItemBorderColor );

			// In this theme, the size and font name are defaults for when no font is set. A font
			// size of 8 points or a font name set anywhere earlier is kept.
			if ( 0 != ( AppearancePropFlags.FontSize & requestedProps ) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.FontSize  ) )
			{
				appearance.FontData.SizeInPoints = 8.0f; 
				requestedProps ^= AppearancePropFlags.FontSize;
			}

			if ( 0 != ( AppearancePropFlags.FontName & requestedProps ) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.FontName ) )
			{
				appearance.FontData.Name = "Tahoma"; 
				requestedProps ^= AppearancePropFlags.FontName;
			}
        }

        internal void ResolveRemainingAppearanceDefaults_Office2007(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) 
		{
			if ( requestedProps == 0 )
				return;

			// Outlook NavPane
			//
			if ( this.IsLabelStyle )
			{
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, SystemColors.WindowText );
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2007ColorTable.Colors.OutlookNavPaneLabelItemGradientDark );
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, Office2007ColorTable.Colors.OutlookNavPaneLabelItemGradientLight );

				if ((AppearancePropFlags.BackGradientStyle & requestedProps) != 0 &&
					!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
				{
					appearance.BackGradientStyle = GradientStyle.Vertical;
					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}

				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor, Office2007ColorTable.Colors.OutlookNavPaneBorder );
			}
			else if ( this.IsSeparatorStyle )
			{
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, Office2007ColorTable.Colors.OutlookNavPaneGroupHeaderGradientDark ); 
			}

			Color foreColor = SystemColors.WindowText;

			// In high contrast, a hot-tracked item that highlights its text or whole area is drawn
			// on the highlight colour. The text therefore uses the highlight text colour so it
			// stays readable.
			if (Utilities.IsHighContrast && this.IsHotTracking)
			{
				// We are going to be drawing a highlight colored background so change the
				// forecolor to highlight text to make sure the text is visible.
				//
				if (this.SettingsResolved.HotTrackStyle == ItemHotTrackStyle.HighlightText ||
					this.SettingsResolved.HotTrackStyle == ItemHotTrackStyle.HighlightEntireItem)
				{
					foreColor = SystemColors.HighlightText;
				}
			}

			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, foreColor );
			
		}
        #endregion // ResolveAppearanceHelper

        /// <summary>
        /// Sets the flag without any notification or group rules. The explorer bar uses this when
        /// it manages checked state across items.
        /// </summary>
        internal void InternalSetChecked(bool newValue)
		{
			this.isChecked = newValue;
		}
		#region IsFullyVisible
		/// <summary>
		/// Reports whether the item's whole row fits in the group's item area when scrolling starts
		/// at scrollPosition, a row index. It adds up the row heights from scrollPosition through
		/// this item's row. For example, with row heights 20, 20 and 24, an item in row 2 and
		/// scrollPosition 0 need 64 pixels, so it is fully visible only when ItemAreaHeight is at
		/// least 64.
		/// </summary>
		internal bool IsFullyVisible(int scrollPosition)
		{
			if (this.ExplorerBar == null ||
				UltraExplorerBarUtility.GetGroupUIElement(this.Group) == null)
				return false;

			// The explorer bar style scrolls by pixels, not by rows, so this row-based test never
			// applies to it. EnsureItemInView uses virtual rectangles for that style instead.
			if (this.ExplorerBar.IsExplorerBarStyle == true)
				return false;

			// A row above the scroll position is scrolled out of view, so it is never fully
			// visible.
			if (scrollPosition > this.VirtualRow)
				return false;

			int height = 0;
			// A scroll position outside the range of row heights has no rows to add up and counts
			// as not visible. This also protects the index into RowHeights.
			if (scrollPosition < 0 || scrollPosition >= this.Group.VisibleItemsManager.RowHeights.Count)
				return false;

			for (int i = scrollPosition; i < this.Group.VisibleItemsManager.RowHeights.Count; i++)
			{
				height += (int)this.Group.VisibleItemsManager.RowHeights[i];

				if (i == this.VirtualRow)
					break;
			}

			if (height > this.Group.ItemAreaHeight)
				return false;

			return true;
		}
		#endregion IsFullyVisible

		#region CanBeMovedToGroup
		/// <summary>
		/// A move is allowed only when the target group accepts drops and the item's move style
		/// permits it. WithinGroupOnly allows only the item's own group.
		/// </summary>
		internal bool CanBeMovedToGroup(UltraExplorerBarGroup group)
		{
			if (group.SettingsResolved.AllowItemDrop == false ||
				 this.SettingsResolved.AllowDragMove == ItemDragStyle.None )
				return false;

			if (this.SettingsResolved.AllowDragMove == ItemDragStyle.WithinAndAcrossGroups)
				return true;

			if (this.SettingsResolved.AllowDragMove == ItemDragStyle.WithinGroupOnly &&
				this.Group == group)
				return true;

			return false;
		}
		#endregion CanBeMovedToGroup

		#region CanBeCopiedToGroup
		/// <summary>
		/// The same rule as for moving, applied to the copy style.
		/// </summary>
		internal bool CanBeCopiedToGroup(UltraExplorerBarGroup group)
		{
			if (group.SettingsResolved.AllowItemDrop == false ||
				this.SettingsResolved.AllowDragCopy == ItemDragStyle.None )
				return false;

			if (this.SettingsResolved.AllowDragCopy == ItemDragStyle.WithinAndAcrossGroups)
				return true;

			if (this.SettingsResolved.AllowDragCopy == ItemDragStyle.WithinGroupOnly &&
				this.Group == group)
				return true;

			return false;
		}
		#endregion CanBeCopiedToGroup

		#region DragOperationType
		/// <summary>
		/// A move is the default. The drag becomes a copy when only copying is allowed, or when
		/// copying is allowed and Control is held down.
		/// </summary>
		internal ItemDragOperation DragOperationType
		{
			get
			{
				// DragOperationType requires an explorer bar and does not check for null.
				if (this.ExplorerBar.isInDragOperation == false)
					return ItemDragOperation.NotDragging;

				if (this.SettingsResolved.AllowDragMove == ItemDragStyle.None &&
					this.SettingsResolved.AllowDragCopy == ItemDragStyle.None)
					return ItemDragOperation.NotDragging;

				if (this.SettingsResolved.AllowDragMove == ItemDragStyle.None &&
					this.SettingsResolved.AllowDragCopy != ItemDragStyle.None)
					return ItemDragOperation.Copy;

				if (this.SettingsResolved.AllowDragCopy != ItemDragStyle.None &&
					UltraExplorerBarUtility.IsControlKeyDown)
					return ItemDragOperation.Copy;

				return ItemDragOperation.Move;
			}
		}
		#endregion DragOperationType
	
		#region DoClick (UltraExplorerBarItem)
		/// <summary>
		/// State buttons raise no click event here. Their change is reported through the checked
		/// state.
		/// </summary>
		internal void DoClick()
		{
			// Don't fire the click for disabled items.
			// 
			if ( ! this.SettingsResolved.Enabled )
				return;

			if (this.SettingsResolved.Style != ItemStyle.StateButton)
				this.ExplorerBar.FireEvent(UltraExplorerBarEventIds.ItemClick, new ItemEventArgs(this));
		}
		#endregion DoClick (UltraExplorerBarItem)

		#region DoMouseDown (Control, DoMouseDown)

		internal void DoMouseDown( System.Windows.Forms.MouseEventArgs e )
		{
			if ( null == this.ExplorerBar )
				return;

			// Don't allow disabled items to click.
			// 
			if ( ! this.SettingsResolved.Enabled )
				return;

			if ( e.Button == MouseButtons.Left )
			{
				// A non-hottrackable but checked item should become the active item which 
				// would then make it and its group hottrackable.
				// 
				if ( this.IsActivateable )
					this.ExplorerBar.ActiveItem = this;


				if (this.IsStateButtonStyle)
				{
					if ( ! this.ExplorerBar.IsVisualStudio2005ToolboxStyle || this.ExplorerBar.ActiveItem == this )
					{
						// When the group does not allow unchecking, a click can only check the
						// item. Unchecking is then left to the explorer bar's group rules.
						if ( this.Group.SettingsResolved.AllowItemUncheck )
							this.Checked = !this.Checked;
						else if ( ! this.Checked )
							this.Checked = true;
					}
				}

				// Verify the reference to the UIElement property before accessing it.
				// 
				if ( null != this.UIElement )
					this.UIElement.DirtyChildElements( true );
			}
		}

		#endregion //DoMouseDown (Control, DoMouseDown)

		#region IsPointInClickArea

		internal bool IsPointInClickArea()
		{
			if ( null == this.ExplorerBar )
				return false;

			// The mouse position is in screen coordinates and must be converted to the explorer
			// bar's client coordinates before hit testing.
			Point clientPoint = Control.MousePosition;
			clientPoint = this.ExplorerBar.PointToClient( clientPoint );

			return this.IsPointInClickArea( clientPoint );
		}

		internal bool IsPointInClickArea( Point clientPoint )
		{
			ItemUIElementBase itemElem = this.UIElement;

			// First check if the given point is inside the item elem.
			bool pointInItem =  null != itemElem && itemElem.DrawingRect.Contains( clientPoint );
			if ( ! pointInItem )
				return false;

			// State button and separator style items use the whole item as the hit area.
			// Separator style items don't have a text or image area elements.
			//
			if ( this.SettingsResolved.Style == ItemStyle.Separator
				|| this.SettingsResolved.Style == ItemStyle.StateButton )
			{
				return true;
			}

			if ( this.SettingsResolved.HotTracking && ItemHotTrackStyle.HighlightEntireItem == this.SettingsResolved.HotTrackStyle )
				return true;
			
			// Toolbox style has the whole item as the hit area.
			//
			if ( this.ExplorerBar.IsToolboxStyle )
				return true;

			ItemTextAreaUIElement itemTextAreaUIElem = 
				itemElem.GetDescendant( typeof( ItemTextAreaUIElement ) ) as ItemTextAreaUIElement;
            
			ItemImageAreaUIElement itemImageAreaUIElem = 
				itemElem.GetDescendant( typeof( ItemImageAreaUIElement ) ) as ItemImageAreaUIElement;
			
            BetweenTextAndImageUIElement betweenTextAndImageUIElem = 
				itemElem.GetDescendant( typeof( BetweenTextAndImageUIElement ) ) as BetweenTextAndImageUIElement;
			
			if ( null != itemImageAreaUIElem && itemImageAreaUIElem.DrawingRect.Contains( clientPoint )
				|| null != itemTextAreaUIElem && itemTextAreaUIElem.DrawingRect.Contains( clientPoint )
				|| null != betweenTextAndImageUIElem && betweenTextAndImageUIElem.DrawingRect.Contains( clientPoint ) )
				return true;

			return false;
		}

		#endregion // IsPointInClickArea

        #region OnSubObjectPropChanged

        /// <summary>
        /// Called when the OnSubObjectPropChanged event is fired on the object. This method invalidates the layout for the container of the item then notifies objects that are listening for the object changed event.
        /// </summary>
        /// <param name="propChange">Object that encapsulates the details of the changes</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // Any settings change can alter sizes, so the group's item positions are dirtied and
            // the item height version is bumped. Bumping the version makes every item's cached
            // Height recompute, not just this one.
            if (this.Group != null)
            {
                this.Group.VisibleItemsManager.ItemPositionsDirty = true;

                if (this.Group.ExplorerBar != null)
                {
                    this.Group.ExplorerBar.BumpItemHeightVersion();

                    if (this.Group.ExplorerBar.UIElement != null)
                        this.Group.ExplorerBar.UIElement.DirtyChildElements(true);
                }
            }


            // Only changes that come from this item's own settings are passed on to listeners, as
            // Settings changes.
            if (propChange.Source == this.settings)
                this.NotifyPropChange(PropertyIds.Settings, propChange);
        }

        #endregion//OnSubObjectPropChanged

        #region GetObjectData

        /// <summary>
		/// Adds additional data to the serialization info in derived classes.
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Streaming context</param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, SerializationFormatter=true)]
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		 
		}
		#endregion GetObjectData

		#region VerifyCanBeModified

		/// <summary>
		/// Verifies that the item can be modified.
		/// </summary>
		protected internal void VerifyCanBeModified()
		{
			if ( this.Group != null )
				this.Group.VerifyCanBeModified();
		}
		#endregion VerifyCanBeModified

		#endregion Internal Methods

		#endregion Methods

        
        #region ISelectableItem Members

        /// <summary>
        /// Separators can be selected even though they cannot be activated, so that the toolbox's
        /// arrow keys can land on them.
        /// </summary>
        bool ISelectableItem.IsSelectable
        {
            get
            {
                // Separators are not really item but we need to return true
                // for here to ensure their behavior in some cases (e.g. in a
                // toolbox, the up/down arrows actually select a separator item
                // and for that we need to return true here).
                // 
                if ( this.IsSeparatorStyle && this.Visible && this.SettingsResolved.Enabled )
                    return true;

                return this.IsActivateable;
            }
        }


        bool ISelectableItem.IsSelected
        {
            get
            {
                ISelectableItem thisAsSelectable = this as ISelectableItem;
                return thisAsSelectable.IsSelectable;
            }
        }

        bool ISelectableItem.IsDraggable
        {
            get
            {
                if ( this.SettingsResolved.AllowDragCopy == ItemDragStyle.None
                     && this.SettingsResolved.AllowDragMove == ItemDragStyle.None )
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Items are never tab stops, because navigating to one would move focus to the control.
        /// </summary>
        bool ISelectableItem.IsTabStop
        {
            get
            {
                // We always want to return false since when we navigate to items, the control ends up
                // getting focus and we don't want that.
                // 
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Object unique identifier.
        /// </summary>
        /// <remarks>
        /// <p class="body">The Key property of an <see cref="UltraExplorerBarItem"/> 
        /// can be set to associate the item with a string value of your choosing. 
        /// This key enables an item to be accessed via the Items Collection properties.</p>
        /// </remarks>
        /// <seealso cref="UltraExplorerBarGroup.Items"/>
		public string Key
		{
			get
			{
				return base.Key;
			}
			set
			{
				// Key and Tag check with the group before changing, as the other stored properties
				// do.
				this.VerifyCanBeModified();

				base.Key = value;
			}
		}

		/// <summary>
		/// Gets or sets an object that contains data associated with the item.
		/// </summary>
		public override System.Object Tag
		{
			get
			{
				return base.Tag;
			}
			set
			{
				this.VerifyCanBeModified();

				base.Tag = value;
			}
		}

        /// <summary>
        /// Description of the item.
        /// </summary>
        /// <returns>
        /// <p class="body">Returns a string containing the <b>text</b> of the item.</p>
        /// <p class="body">The contents of the string can be set with the Text property in code.</p>
        /// </returns>
        /// <seealso cref="UltraExplorerBarItem.Text"/>
		public override string ToString()
		{
			return this.Text;
		}

		#region AccessibilityObject

		/// <summary>
		/// The accessible object instance used for accessibility support.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AccessibleObject AccessibilityObject
		{
			get
			{
				// The accessible object is created only once the item is in an explorer bar. Until
				// then this returns null and keeps trying on later reads.
				if (this.accessibilityObject == null)
				{
					UltraExplorerBar ownerExplorerBar = this.ExplorerBar;

					if (ownerExplorerBar != null)
						this.accessibilityObject = ownerExplorerBar.CreateExplorerBarItemAccessibilityInstance(this);
				}

				return this.accessibilityObject;
			}
		}

		#endregion //AccessibilityObject

		#region EditorAccessibilityObject

		internal AccessibleObject EditorAccessibilityObject
		{
			get
			{
				if (this.editorAccessibilityObject == null)
				{
                    // Requires SettingsResolved.Editor and an explorer bar. It is reached only
                    // while the item is in edit mode.
                    this.editorAccessibilityObject = this.SettingsResolved.Editor.CreateAccessibilityInstance(
						this.AccessibilityObject,
						this.ExplorerBar.EditorOwner,
						this);
				}

				return this.editorAccessibilityObject;
			}
		}

		#endregion //EditorAccessibilityObject

		#region UltraExplorerBarItemTypeConverter

		/// <summary>
		/// Type converter for the <see cref="UltraExplorerBarItem"/> class.
		/// </summary>
		public sealed class UltraExplorerBarItemTypeConverter : TypeConverter  
		{
			/// <summary>
			/// Returns whether the converter can convert the object to the specified type.
			/// </summary>
			/// <param name="context">The format context.</param>
			/// <param name="destinationType">The type to convert to.</param>
			/// <returns>True if the conversion is supported.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
			{
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) 
				{
					return true;
				}

				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Converts the given value object to the specified type.
			/// </summary>
			/// <param name="context">The format context.</param>
			/// <param name="culture">The culture to use.</param>
			/// <param name="value">The object to convert.</param>
			/// <param name="destinationType">The type to convert to.</param>
			/// <returns>The converted value.</returns>
			public override Object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == null)
				{
					throw new ArgumentNullException(SR.GetString("LE_V2_Exception_13"));
				}

				// The designer recreates the item through its parameterless constructor. The
				// properties are then written separately by the designer serializer.
				if (destinationType == typeof(InstanceDescriptor) && value is UltraExplorerBarItem) 
				{
					ConstructorInfo customCtor = value.GetType().GetConstructor( new Type[] { } );
					if ( null != customCtor )
						return new InstanceDescriptor( customCtor, new object[] { }, false );
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
		}

		#endregion //UltraExplorerBarItemTypeConverter

        #region ExplorerBarItemAccessibleObject

        /// <summary>
        /// The AccessibleObject instance used for accessibility support.
        /// </summary>
        public class ExplorerBarItemAccessibleObject : AccessibleObjectWrapper
        {
            #region Private Vars

            private UltraExplorerBarItem item;

            #endregion //Private Vars	
    
            #region Constructor

            /// <summary>
            /// Creates a new accessible object for the specified item.
            /// </summary>
            /// <param name="item">The item the accessible object represents.</param>
            public ExplorerBarItemAccessibleObject(UltraExplorerBarItem item)
            {
                if (item == null)
                    throw new ArgumentNullException("item");

                this.item = item;
            }

            #endregion //Constructor
			
            #region Base Class Overrides

            #region Bounds

            public override Rectangle Bounds
            {
                get
                {
					UIElement itemUIElement = item.UIElement;
					if (itemUIElement == null)
						return Rectangle.Empty;

					Control itemElementControl = itemUIElement.Control;
					if (itemElementControl != null && itemElementControl.IsHandleCreated)
						return itemElementControl.RectangleToScreen(itemUIElement.ClipRect);

					return Rectangle.Empty;
                }
            }

            #endregion //Bounds

            #region DefaultAction

	        public override string DefaultAction
	        {
		        get 
		        { 
			        switch(this.item.SettingsResolved.Style)
			        {
				        case ItemStyle.Button:
				        case ItemStyle.StateButton:
                            return SR.GetString("DefaultAction_Press");

				        case ItemStyle.Label:
				        case ItemStyle.Separator:
				        default:
                            return string.Empty;
			        }			
			
		        }
	        }

            #endregion //DefaultAction

            #region Description

			public override string Description
			{
				get 
				{ 
					return null; 
				}
			}

            #endregion //Description

            #region DoDefaultAction

            public override void DoDefaultAction()
            {
                // Mirrors the state button toggle in DoMouseDown, so an accessibility client gets
                // the same checking rules as a mouse click.
                if (this.Item.IsStateButtonStyle)
                {
                    if (this.Item.Group.SettingsResolved.AllowItemUncheck)
                        this.Item.Checked = !this.Item.Checked;
                    else if (!this.Item.Checked)
                        this.Item.Checked = true;
                }
				
				this.item.DoClick();
            }
            #endregion //DoDefaultAction

            #region GetChild

            public override AccessibleObject GetChild(int index)
            {
				// The only child is the editor's accessible object, and only while this item is
				// active and being edited.
				if (index == 0 && this.item.Active && this.item.IsInEditMode)
					return item.EditorAccessibilityObject;

				return null;
            }

            #endregion //GetChild
			
            #region GetChildCount

            public override int GetChildCount()
            {
				if (item.IsInEditMode == false)
					return 0;

				return 1;
            }

            #endregion //GetChildCount
			
            #region GetFocused

            public override AccessibleObject GetFocused()
            {
                // The focused descendant is returned only when this item reports itself as
                // focused. While editing, the editor's focused part takes priority.
                if ((State & AccessibleStates.Focused) != AccessibleStates.Focused)
                    return null;

				if (item.IsInEditMode)
				{
					AccessibleObject editor = item.EditorAccessibilityObject.GetFocused();

					if (editor != null)
						return editor;
				}

                return base.AccessibleObject;
            }

            #endregion //GetFocused

            #region GetMarshallingControl

            protected override Control GetMarshallingControl()
            {
                return this.item.ExplorerBar;
            }

            #endregion //GetMarshallingControl
			
            #region GetSelected

            public override AccessibleObject GetSelected()
            {
				if (Item.IsInEditMode)
				{
					AccessibleObject editor = item.EditorAccessibilityObject.GetSelected();

					if (editor != null)
						return editor;
				}

                if ((State & AccessibleStates.Selected) != AccessibleStates.Selected)
                    return null;

                return base.AccessibleObject;
            }

            #endregion //GetSelected

            #region Help

			public override string Help
			{
				get { return null; }
			}

            #endregion //Help

            #region HitTest

            public override AccessibleObject HitTest(int x, int y)
            {
                return base.HitTest(x, y);
            }

            #endregion //HitTest

            #region Name

            public override string Name
            {
				get
				{
					// A name set by the client takes priority. Otherwise the name falls back to
					// the item text.
					string name = base.Name;

					if (name != null && name.Length > 0)
						return name;

					return this.item.Text;
				}
				set
				{
					base.Name = value;
				}
            }

            #endregion //Name

            #region Navigate

            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                UltraExplorerBar ultraExplorerBar = this.Item.ExplorerBar;
                bool isOutlookStyle = ultraExplorerBar.Style == UltraExplorerBarStyle.OutlookNavigationPane;
                AccessibleObject returnVal = null;
                switch (navdir)
                {
                    case AccessibleNavigation.Down:
                    case AccessibleNavigation.Next:
                        if (this.Item.Group != null)
                        {
                            // Next and Down step through visible items by visible index. After the
                            // last item, navigation moves to the splitter bar in the navigation
                            // pane style, or to the next visible group. It returns null after the
                            // last group.
                            if (!this.IsLastVisibleItem())
                                return this.Item.Group.VisibleItems[this.Item.VisibleIndex + 1].AccessibilityObject;

                            if (isOutlookStyle)
                                returnVal = ultraExplorerBar.SplitterBarAccessibleObject;
                            else if (!ultraExplorerBar.IsLastVisibleGroup(this.Item.Group))
                                returnVal = ultraExplorerBar.GetNextVisibleGroup(this.Item.Group).AccessibilityObject;
                        }

                        break;
                    case AccessibleNavigation.Up:
                    case AccessibleNavigation.Previous:
                        if (this.Item.Group != null)
                        {
                            // Previous and Up from the first visible item go to the group header.
                            // In the navigation pane style that header has its own accessible
                            // object.
                            if (!this.IsFirstVisibleItem())
                                return this.Item.Group.VisibleItems[this.Item.VisibleIndex - 1].AccessibilityObject;

                            if (isOutlookStyle)
                                returnVal = this.Item.Group.NavigationPaneHeaderAccesibleObject;
                            else
                                returnVal = this.Item.Group.AccessibilityObject;
                        }

                        break;
                }

                return returnVal;
            }

            #endregion //Navigate

            #region Parent

            public override AccessibleObject Parent
            {
                get
                {
                    return this.item.ExplorerBar.AccessibilityObject;
                }
            }

            #endregion //Parent
			
            #region Role

            public override AccessibleRole Role
            {
                get
                {
					switch (this.item.SettingsResolved.Style)
					{
						case ItemStyle.Button:
							return AccessibleRole.PushButton;
						case ItemStyle.Label:
							return AccessibleRole.StaticText;
						case ItemStyle.Separator:
							return AccessibleRole.Separator;
						case ItemStyle.StateButton:
							return AccessibleRole.CheckButton;
                        default:
                            return AccessibleRole.None;
                    }
                }
            }

            #endregion //Role
			
            #region Select

            public override void Select(AccessibleSelection flags)
            {
                UltraExplorerBar ultraExplorerBar = this.Item.ExplorerBar;

                if(ultraExplorerBar == null)
                    return;

                //If the TakeFocus flag is set then make the item the active item
                if( (flags & AccessibleSelection.TakeFocus) == AccessibleSelection.TakeFocus
					&& ultraExplorerBar.AcceptsFocusResolved
					&& this.Item.SettingsResolved.Style != ItemStyle.Separator
					&& this.Item.SettingsResolved.Enabled
					&& this.Item != this.Item.ExplorerBar.ActiveItem)
                {
                    ultraExplorerBar.ActiveItem = item;
                }
            }

            #endregion //Select
			
            #region State

            public override AccessibleStates State
            {
                get
                {
                    AccessibleStates returnState = AccessibleStates.None;

					if (this.item.SettingsResolved.Enabled == false)
						returnState |= AccessibleStates.Unavailable;
					else
					{
						if (this.item.VisibleResolved)
						{
							if (this.item.ExplorerBar.AcceptsFocusResolved && this.item.SettingsResolved.Style != ItemStyle.Separator)
								returnState |= AccessibleStates.Focusable;

							if (this.item.IsHotTracking)
								returnState |= AccessibleStates.HotTracked;

							if (this.item.ExplorerBar.Focused && this.item.Active)
								returnState |= AccessibleStates.Focused;

							switch (this.item.SettingsResolved.Style)
							{
								case ItemStyle.Label:
									returnState |= AccessibleStates.ReadOnly;
									break;
								case ItemStyle.StateButton:
									if ( this.item.Checked)
										returnState |= AccessibleStates.Checked;
									break;
							}
						}
						else
							returnState |= AccessibleStates.Invisible;
					}

					// An item without an element or a handle has empty bounds, so it is reported
					// as offscreen whatever its other states are.
					if (this.Bounds.IsEmpty)
						returnState |= AccessibleStates.Offscreen;

                    return returnState;
                }
			}

            #endregion //State
			
            #region Value

            public override string Value
			{
				get 
				{ 
					return string.Empty;
				}
				set
				{
				}
			}

            #endregion //Value

            #endregion //Base Class Overrides
	
            #region Properties

            /// <summary>
            /// Returns the item the accessible object represents.
            /// </summary>
            public UltraExplorerBarItem Item
            {
                get{ return this.item; }
            }

            #endregion //Properties

            #region Methods

			#region IsLastVisibleItem
			private bool IsLastVisibleItem()
			{
				if (this.Item.VisibleIndex == this.Item.Group.VisibleItems.Count - 1)
					return true;

				return false;
			}
			#endregion IsLastVisibleItem
			#region IsFirstVisibleItem
			private bool IsFirstVisibleItem()
			{
                return this.Item.VisibleIndex == 0;
			}
			#endregion IsFirstVisibleItem

            #endregion //Methods


        }

        #endregion //ExplorerBarItemAccessibleObject

        #region INotificationBadgeProvider

        /// <summary>
        /// Gets or sets a string that is displayed as an alert above the item.
        /// </summary>
        [Localizable(true)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraExplorerBarItem_P_NotificationBadgeText")]
        public string NotificationBadgeText
        {
            get
            {
                return this.notificationBadgeText;
            }
            set
            {
                // The modify check runs only when the value actually changes, so assigning the
                // same value is always allowed.
                if (this.NotificationBadgeText != value)
                {
                    this.VerifyCanBeModified();
                    this.notificationBadgeText = value;

                    this.NotifyPropChange(PropertyIds.NotificationBadgeText);
                }
            }
        }

        // Added so the designer can control serialization.
        //
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal protected bool ShouldSerializeNotificationBadgeText()
        {
            // Both null and empty count as the default, so neither is saved.
            return !string.IsNullOrEmpty(this.notificationBadgeText);
        }

        /// <summary>
        /// Resets the NotificationBadgeText property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetNotificationBadgeText()
        {
            this.NotificationBadgeText = null;
        }

        /// <summary>
        /// Returns the area to use relative to the item for drawing the notification badge.
        /// The badge will be aligned based on its resolved alignment within the area.
        /// </summary>
        /// <returns>The area to use for drawing the badge.</returns>
        /// <seealso cref="Infragistics.Win.Notifications.NotificationBadgeSettingsResolved.PreferredDisplayArea"/>
        /// <seealso cref="Infragistics.Win.Notifications.NotificationBadgeSettingsResolved.HorizontalAlign"/>
        /// <seealso cref="Infragistics.Win.Notifications.NotificationBadgeSettingsResolved.VerticalAlign"/>
        protected virtual Rectangle GetNotificationBadgeBounds()
        {
            ItemUIElementBase item = this.UIElement;

            if (item == null)
                return Rectangle.Empty;

            // The child elements are verified before the image and text areas are looked up, so
            // those rectangles match the current layout.
            Rectangle rect = item.Rect;
			item.VerifyChildElements();

            DisplayArea preferredDisplayArea = ((INotificationBadgeProvider)this).NotificationBadgeSettingsResolved.PreferredDisplayArea;
            switch (preferredDisplayArea)
            {
                // The default area is the image. When the item has no image, the text area is
                // used, and with neither, the whole item.
                case Infragistics.Win.Notifications.DisplayArea.Default:
                case Infragistics.Win.Notifications.DisplayArea.ImageArea:
                    Rectangle imgRect = this.GetImageArea();

                    if (imgRect != Rectangle.Empty)
                    {
                        rect = imgRect;
                    }
                    else
                    {
                        Rectangle textRect = this.GetTextArea();

                        if (textRect != Rectangle.Empty)
                            rect = textRect;
                    }
                    break;
                case Infragistics.Win.Notifications.DisplayArea.TextArea:
                    Rectangle textRectangle = this.GetTextArea();

                    if (textRectangle != Rectangle.Empty)
                        rect = textRectangle;
                    break;
            }

            return rect;
        }

        /// <summary>
        /// Returns the bounds of the image area.
        /// </summary>
        private Rectangle GetImageArea()
        {
            ItemUIElementBase element = this.UIElement;

            if (element == null)
                return Rectangle.Empty;

			UIElement imgElement = element.GetDescendant(typeof(ImageUIElement));

            if (imgElement != null)
                return imgElement.Rect;

            return Rectangle.Empty;
        }

        /// <summary>
        /// Returns the bounds of the text area.
        /// </summary>
        private Rectangle GetTextArea()
        {
            ItemUIElementBase element = this.UIElement;

            if (element == null)
                return Rectangle.Empty;

			UIElement textElement = element.GetDescendant(typeof(TextUIElement));

            if (textElement != null)
                return textElement.Rect;

            return Rectangle.Empty;
        }

        /// <summary>
        /// The badge uses the explorer bar's style role. A detached item returns null.
        /// </summary>
        AppStyling.ComponentRole INotificationBadgeProvider.ComponentRole
        {
            get 
            { 
                UltraExplorerBar exp = this.ExplorerBar;

                if (exp != null)
                    return exp.ComponentRole;

                return null;
            }
        }

        Rectangle INotificationBadgeProvider.GetNotificationBadgeBounds()
        {
            return this.GetNotificationBadgeBounds();
        }

        Notifications.INotificationBadgeSettingsOwner INotificationBadgeProvider.NotificationBadgeOwner
        {
            get { return this.Settings; }
        }

        string INotificationBadgeProvider.NotificationBadgeText
        {
            get { return this.NotificationBadgeText; }
        }

        NotificationBadgeSettingsResolved INotificationBadgeProvider.NotificationBadgeSettingsResolved
        {
            get { return this.SettingsResolved.NotificationBadgeSettingsResolved; }
        }


        #endregion //INotificationBadgeProvider

        #region GetUiaProviderStub

        internal ItemUiaProviderStub GetUiaProviderStub( )
        {
            return this.GetUiaProviderStub( true );
        }

        internal ItemUiaProviderStub GetUiaProviderStub( bool createIfNeeded )
        {
            this.VerifyItemUiaProviderStub( );

            if ( null == this.itemUiaProviderStub && createIfNeeded )
                this.itemUiaProviderStub = new ItemUiaProviderStub( this );

            return this.itemUiaProviderStub;
        }

        /// <summary>
        /// The automation id includes the item's index, so a stub created before the item moved
        /// would report an id that no longer matches. Such a stub is dropped and a new one is
        /// created on request.
        /// </summary>
        private void VerifyItemUiaProviderStub( )
        {
            if ( null != this.itemUiaProviderStub )
            {
                if ( ITEM_PREFIX + this.Index.ToString() != this.itemUiaProviderStub.GetAutomationIDInternal() )
                    this.itemUiaProviderStub = null;
            }
        }

        #endregion // GetUiaProviderStub

        #region ItemUiaProviderStub

        internal class ItemUiaProviderStub : FragmentUIAProviderStub,
			System.Windows.Automation.Provider.IScrollItemProvider
        {
            #region Constructor

            internal ItemUiaProviderStub( UltraExplorerBarItem item ) : base( item )
            {
            }

            #endregion // Constructor

            #region ItemUIElement Property

            private ItemUIElementBase ItemUIElement
            {
                get
                {
                    return this.Item.UIElement;
                }
            }

            #endregion // ItemUIElement Property

            #region Item Property

            /// <summary>
            /// Item this object is associated with.
            /// </summary>
            public UltraExplorerBarItem Item
            {
                get
                {
                    return this.Context as UltraExplorerBarItem;
                }
            }
			
            #endregion // Item Property

            #region GetAutomationIDInternal

            internal string GetAutomationIDInternal( )
            {
                return this.GetAutomationId( );
            }

            #endregion // GetAutomationIDInternal

            #region CreateAutomationId / GetAutomationId

            /// <summary>
            /// Returns unique id of the item.
            /// </summary>
            /// <returns></returns>
            protected override string CreateAutomationId()
            {
                // Ids take the form "[Item] " followed by the index, for example "[Item] 3". They
                // are unique within a collection but change when items are reordered.
                return UltraExplorerBarItem.ITEM_PREFIX + this.Item.Index.ToString( );
            }

            #endregion // CreateAutomationId / GetAutomationId

            #region GetBoundingRectangle

            /// <summary>
            /// Overridden. Returns the bounding rectangle (in screen coordinates) of this fragment.
            /// </summary>
            /// <returns>Returns the bounding rectangle (in screen coordinates) of this fragment.</returns>
            public override Rectangle GetBoundingRectangle( )
            {
                UIElement itemElem = this.ItemUIElement;

                if ( null != itemElem )
                {
                    Control control = itemElem.Control;

                    // The control is checked for disposal before converting coordinates, because
                    // automation clients can query after the control has been torn down.
                    if ( null != control && ! control.Disposing && ! control.IsDisposed )
                    {
                        Rectangle itemElemRect = itemElem.Rect;

                        return control.RectangleToScreen( itemElemRect );
                    }
                }

                return Rectangle.Empty;
            }

            #endregion // GetBoundingRectangle

            #region GetControlType

            public override System.Windows.Automation.ControlType GetControlType( )
            {
                return System.Windows.Automation.ControlType.DataItem;
            }

            #endregion // GetControlType

            #region GetDefaultName

            /// <summary>
            /// Returns the name that is associated with the element if the element does not have a name specified.
            /// </summary>
            /// <returns></returns>
            protected internal override string GetDefaultName()
            {
                return GetDefaultName( this.Item );
            }
            internal static string GetDefaultName( UltraExplorerBarItem item )
            {
                return item.Text;
            }
			
            #endregion // GetDefaultName

            #region GetFirstChild

            /// <summary>
            /// Gets the first child of the element.
            /// </summary>
            /// <returns></returns>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetFirstChild()
            {
                return null;
            }

            #endregion // GetFirstChild

            #region GetLastChild

            /// <summary>
            /// Gets the last child of the element.
            /// </summary>
            /// <returns></returns>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetLastChild( )
            {
                return null;
            }

            #endregion // GetLastChild
			
            #region GetFragmentRoot

            /// <summary>
            /// Overridden. Returns the root of the fragment.
            /// </summary>
            /// <returns>Returns the root.</returns>
            public override System.Windows.Automation.Provider.IRawElementProviderFragmentRoot GetFragmentRoot()
            {
                UltraExplorerBar explorerBar = this.Item.ExplorerBar;

                if ( null == explorerBar )
                    return null;

                return Infragistics.Win.UIAutomation.Utilities.GetFragmentRootFromUIElement( explorerBar.UIElement );
            }

            #endregion // GetFragmentRoot

            #region GetIsEnabled

            protected override bool GetIsEnabled()
            {
                return this.Item.SettingsResolved.Enabled;
            }

            #endregion // GetIsEnabled
			
            #region GetIsKeyboardFocusable

            /// <summary>
            /// Gets a value that indicates if the element can receive keyboard focus.
            /// </summary>
            /// <returns></returns>
            protected override bool GetIsKeyboardFocusable()
            {
                return true;
            }

            #endregion // GetIsKeyboardFocusable
			
            #region GetMarshallingControl

            /// <summary>
            /// Returns the control to use for automation support.
            /// </summary>
            /// <returns></returns>
            protected override Control GetMarshallingControl()
            {
                return this.Item.ExplorerBar;
            }

            #endregion // GetMarshallingControl

            #region GetParent

            /// <summary>
            /// Gets the parent of the element.
            /// </summary>
            /// <returns></returns>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetParent()
            {
                // Requires the item to be in a collection. The parent in the automation tree is
                // the collection's stub, not the group.
                return this.Item.ParentCollection.GetUiaProviderStub().Provider;
            }

            #endregion // GetParent
			
            #region GetPatternProvider

            public override object GetPatternProvider( AutomationPatternIds patternId )
            {
                return base.GetPatternProvider( patternId );
            }

            #endregion // GetPatternProvider
			
            #region NavigateChildren

            public override System.Windows.Automation.Provider.IRawElementProviderFragment NavigateChildren( FragmentUIAProviderStub childStub, bool forward )
            {
                return null;
            }

            #endregion // NavigateChildren

            #region IScrollItemProvider implementation

            void System.Windows.Automation.Provider.IScrollItemProvider.ScrollIntoView()
            {
                // Scrolling through automation also expands a collapsed group, as the
                // parameterless EnsureItemInView does.
                this.Item.EnsureItemInView( true );
            }

            #endregion // IScrollItemProvider implementation
        }

        #endregion // ItemUiaProviderStub
    }
}
