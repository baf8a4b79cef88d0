using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinListView
{
    /// <summary>
    /// Contains information about an item within a UltraListView
    /// </summary>
	[Serializable(), TypeConverter(typeof(UltraListViewItem.UltraListViewItemTypeConverter))]
	public class UltraListViewItem : UltraListViewItemBase, ISerializable, IDeserializationCallback, Infragistics.Shared.ISelectableItem, ICloneable, Infragistics.Win.Notifications.INotificationBadgeProvider, Infragistics.Win.Notifications.INotificationBadgeSettingsOwner
	{
		#region Private Variables

		internal static readonly CheckState defaultCheckState = CheckState.Unchecked;
		internal static readonly bool		defaultEnabled = true;
		private const   bool				defaultVisible = true;

		private CheckState				checkState;
		private bool					enabled = defaultEnabled;
		private UltraListViewItemsCollection parentCollection;
		private UltraListViewSubItemsCollection subItems;
		private UltraListViewGroup		group;
		private DefaultableBoolean		hotTracking;
		private bool					visible = defaultVisible;
		UltraListViewSubItem[]			deSerializedSubItems;

		private bool					isMeasuring;

		private int						cachedIndex;
		internal UltraListViewItemVersionNumbers versionNumbers = new UltraListViewItemVersionNumbers();

		private int						visibleIndex = -1;	// not serialized
		private int						visibleIndexInGroup = -1;
		private Size					textSizeIconic = Size.Empty;
		private Size					textSizeList = Size.Empty;

        // Item notification badges
        private string notificationBadgeText;
        private Infragistics.Win.Notifications.NotificationBadgeSettings notificationBadgeSettings;
        private Infragistics.Win.Notifications.NotificationBadgeSettingsResolved notificationBadgeSettingsResolved;

		private AccessibleObject		accessibilityObject;
		private AccessibleObject		editorAccessibilityObject;

		#endregion Private Variables

		#region Constructors

		/// <summary>
		/// Creates a new instance of the <see cref="UltraListViewItem"/> class.
		/// </summary>
		public UltraListViewItem() : base()
		{
		}

		/// <summary>
		/// Creates a new instance of the <see cref="UltraListViewItem"/> class.
		/// </summary>
		/// <param name="key">The string to use for the new Key</param>
		public UltraListViewItem(string key) : base(key)
		{
		}

		internal UltraListViewItem(UltraListViewItemsCollection parentCollection, string key) : base(key)
		{
			this.parentCollection = parentCollection;
		}

		internal UltraListViewItem(UltraListViewItemsCollection parentCollection, string key, object value) : base(key)
		{
			this.parentCollection = parentCollection;
			this.itemValue = value;
		}

		/// <summary>
		/// Creates a new instance of the <see cref="UltraListViewItem"/> class.
		/// </summary>
		/// <param name="itemValue">The initial Value for the item</param>
		/// <param name="subItems">The initial collection of SubItems</param>
		/// <param name="tag">The initial user defined Tag</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public UltraListViewItem(object itemValue, UltraListViewSubItem[] subItems, object tag)
		{
			this.Initialize(itemValue, subItems, tag);
		}

		/// <summary>
		/// Creates a new instance of the <see cref="UltraListViewItem"/> class.
		/// </summary>
		/// <param name="itemValue">The initial object.</param>
		/// <param name="subItemValues">The initial values of the SubItems</param>
		public UltraListViewItem(object itemValue, object[] subItemValues)
		{
			UltraListViewSubItem[] subItems = (subItemValues == null) ? null :
				new UltraListViewSubItem[subItemValues.Length];

			if (subItems != null)
			{
				for (int i = 0; i < subItems.Length; i++)
				{
					subItems[i] = new UltraListViewSubItem();
                    subItems[i].Value = subItemValues[i];
				}
			}

			this.Initialize(itemValue, subItems, null);
		}

		/// <summary>
		/// Creates a new instance of the <see cref="UltraListViewItem"/> class.
		/// </summary>
		/// <param name="itemValue">Initial object.</param>
		/// <param name="subItems">The initial SubItems</param>
		/// <remarks>
		/// <p class="body">The SubItems to exist in the SubItems collection of the ListViewItem.</p>
		/// </remarks>
		public UltraListViewItem(object itemValue, UltraListViewSubItem[] subItems)
		{
			this.Initialize(itemValue, subItems, null);
		}

		private void Initialize(object itemValue, UltraListViewSubItem[] subItems, object tagValue)
		{
			this.itemValue = itemValue;
			this.deSerializedSubItems = subItems;
			this.tagValue = tagValue;
		}

		#endregion Constructors

		#region Base Class Overrides

		#region IsSubItem

		/// <summary>
		/// Returns false since this object is an item, not a SubItem.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected internal override bool IsSubItem
		{
			get { return false; }
		}

		#endregion IsSubItem

		#region EditorOwner

		/// <summary>
		/// Returns the editor owner used by the item.
		/// </summary>
		protected internal override EmbeddableEditorOwnerBase EditorOwner
		{
			get
			{
				UltraListView uiContainer = this.Control;

				if (uiContainer == null)
					return null;

				return uiContainer.ItemSettings.EditorOwner;
			}
		}

		#endregion EditorOwner

		#region Key

		/// <summary>
		/// Returns or sets the key of the item.
		/// </summary>
		public override string Key
		{
			get { return base.Key; }
			set
			{
				string oldKey = base.Key;

				base.Key = value;

				// The collection re-registers the item under the new key, passing the old key so
				// the previous entry can be replaced.
				if (this.parentCollection != null)
					this.parentCollection.RegisterKey(value, oldKey, this);
			}
		}

		#endregion Key

		#region Reset

		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		public override void Reset()
		{
			base.Reset();

			this.ResetKey();
			this.ResetCheckState();
			this.ResetEnabled();
			this.ResetGroup();
			this.ResetHotTracking();
			this.ResetVisible();
			this.ResetSubItems();
			this.ResetNotificationBadgeText();
			this.ResetNotificationBadgeSettings();
		}

		#endregion Reset

		#region ShouldSerialize

		/// <summary>
		/// Returns true if any property needs to be serialized.
		/// </summary>
		/// <returns>True if any property is not set to its default</returns>
		public override bool ShouldSerialize()
		{
			return base.ShouldSerialize() ||
				this.ShouldSerializeCheckState() ||
				this.ShouldSerializeEnabled() ||
				this.ShouldSerializeGroup() ||
				this.ShouldSerializeHotTracking() ||
				this.ShouldSerializeNotificationBadgeText() ||
				this.ShouldSerializeNotificationBadgeSettings() ||
				this.ShouldSerializeVisible();
		}

		#endregion ShouldSerialize

		#endregion Base Class Overrides

        #region Public Properties


        #region CheckState

		/// <summary>
		/// Returns or sets the checked state of the item.
		/// </summary>
		[LocalizedDescription("UltraListViewItem_P_CheckState")]
		[LocalizedCategory("LC_Behavior")]
		public CheckState CheckState
		{
			get { return this.checkState; }
			set { this.SetCheckState(value, true); }
		}

		/// <summary>
		/// Returns true if the property needs to be serialized.
		/// </summary>
		/// <returns>True if property is not set to the default</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeCheckState( ) 
		{
			return this.checkState != defaultCheckState;
		}


		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetCheckState( ) 
		{
			this.ResetCheckState(true, true);
		}

		internal void ResetCheckState(bool notify, bool fireEvents)
		{
			SetCheckState(UltraListViewItem.defaultCheckState, notify, fireEvents);
		}

		internal bool SetCheckState(CheckState newValue, bool notify)
		{
			return this.SetCheckState(newValue, notify, true);
		}

		internal bool SetCheckState(CheckState newValue, bool notify, bool fireEvents)
		{
			bool retVal = false;

			CheckState oldValue = this.CheckState;

			if (newValue != oldValue)
			{
				UltraListView ultraListView = this.Control;

				if (null != ultraListView)
				{
					ItemCheckStateChangingEventArgs e = new ItemCheckStateChangingEventArgs(this, newValue);

					// With fireEvents false the Changing event is skipped, but e.Cancel stays
					// false, so the change still goes through unless a handler runs.
					if ( fireEvents )
						ultraListView.EventManager.FireEvent(UltraListViewEventIds.ItemCheckStateChanging, e);

					if (false == e.Cancel)
					{
						retVal = (e.NewValue != oldValue);

						if (retVal)
						{
							this.checkState = e.NewValue;

							// mark the checked item collection as dirty
							ultraListView.CheckedItems.IsDirty = true;

							// Notify about change in item state.
							ultraListView.AccessibilityNotifyClientsInternal( AccessibleEvents.StateChange, this.VisibleIndex );

							if ( fireEvents )
							{
								ItemCheckStateChangedEventArgs e1 = new ItemCheckStateChangedEventArgs(this);
								ultraListView.EventManager.FireEvent(UltraListViewEventIds.ItemCheckStateChanged, e1);
							}
						}
					}
					else
						retVal = false;
				}
				else
				{
					// With no owning control there is nobody to cancel or be told, so the value is
					// stored directly and always reported as changed.
					retVal = true;
					this.checkState = newValue;
				}
			}

			// Property change notification goes out only when the state really changed; a
			// cancelled or no-op set stays silent.
			if ( notify && retVal )
				this.NotifyPropChange(PropertyIds.CheckState);

			return retVal;
		}

		#endregion CheckState

		#region Control

		/// <summary>
		/// Returns the <see cref="Infragistics.Win.UltraWinListView.UltraListView"/> that contains the collection.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override UltraListView Control
		{
			get 
			{
				return (null == this.parentCollection) 
					? null 
					: this.parentCollection.Control;
			}
		}

		#endregion Control

		#region Enabled

		/// <summary>
		/// Returns or sets a value indicating whether the item is enabled or not.
		/// </summary>
		[LocalizedDescription("UltraListViewItem_P_Enabled")]
		[LocalizedCategory("LC_Behavior")]
		public bool Enabled 
		{ 
			get { return this.enabled; }
			set
			{
				if (value != this.enabled)
				{
					this.enabled = value;

					this.NotifyPropChange(PropertyIds.Enabled);
				}
			}
		}

		/// <summary>
		/// Returns true if the property needs to be serialized.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeEnabled( ) 
		{
			return this.enabled != UltraListViewItem.defaultEnabled;
		}


		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetEnabled( ) 
		{
			this.Enabled = UltraListViewItem.defaultEnabled;
		}

		#endregion Enabled

		#region Group

		/// <summary>
		/// Returns or sets the group to which the item belongs.
		/// </summary>
		[LocalizedDescription("UltraListViewItem_P_Group")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public UltraListViewGroup Group
		{
			get 
			{ 
				// A group that has lost its control has been removed from the groups collection,
				// so the stale reference is dropped lazily on read.
				if (this.group != null && this.group.Control == null)
					this.group = null;

				return this.group; 
			}
			set
			{
				if (value != this.group)
				{
					// A non-null group can only be assigned when both this item and the group
					// already belong to a control; null is always allowed.
					if (value != null)
					{
						if ( this.Control == null )
							throw new Exception(SR.GetString("LER_Exception_CannotAssignGroupWithNoItemsCollection"));
						
						if ( value.Control == null )
							throw new Exception( SR.GetString("LER_Exception_CannotAssignGroupWithNoGroupsCollection"));
					}

					// Both the old and the new group are dirtied so each rebuilds its own item
					// list.
					if ( this.group != null )
						this.group.DirtyItemsCollectionVersionNumber();

					this.group = value;

					if ( this.group != null )
						this.group.DirtyItemsCollectionVersionNumber();

					this.NotifyPropChange(PropertyIds.Group);
				}
			}
		}

		/// <summary>
		/// Returns true if the property needs to be serialized.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeGroup( ) 
		{
			return this.group != null;
		}


		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetGroup( ) 
		{
			this.Group = null;
		}

		#endregion Group

		#region HotTracking

		/// <summary>
		/// Returns or sets a value indicating whether the item will be hot tracked.
		/// </summary>
		[LocalizedDescription("UltraListViewItem_P_HotTracking")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean HotTracking
		{
			get { return this.hotTracking; }
			set
			{
				if (value != this.hotTracking)
				{
					this.hotTracking = value;

					this.NotifyPropChange(PropertyIds.HotTracking);
				}
			}
		}

		/// <summary>
		/// Returns true if the property needs to be serialized.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeHotTracking( ) 
		{
			return this.hotTracking != DefaultableBoolean.Default;
		}


		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetHotTracking( ) 
		{
			this.HotTracking = DefaultableBoolean.Default;
		}

		#endregion HotTracking

		#region Index

		/// <summary>
		/// Gets the position of the item within the <see cref="UltraListViewItemsCollection"/> that contains it.
		/// </summary>
		[Browsable(false)]
		[MergableProperty(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_P_UltraListViewItem_Index")]
		[LocalizedCategory("LC_Data")]
		public int Index
		{
			get 
			{ 
				UltraListViewItemsCollection collection = this.parentCollection;

				// If we're not in the collection (anymore), we don't have an index
				if (collection == null)
					return -1;

				// Since cachedIndex may not be valid at all time, validate it by comparing the cachedIndex item with this item in the
				// collection and updating cachedIndex to refer to the correct position if the item is not there in cachedIndex position.
				// 
				collection.VerifySort( );

				// A different sort version means the collection was reordered, so the cached
				// position is thrown away before it can be trusted.
				if ( this.versionNumbers.SortedVersion != collection.SortedVersion )
				{
					this.versionNumbers.SortedVersion = collection.SortedVersion;
					this.cachedIndex = -1;
				}

				// The cached index is used only when it is in range and still points at this item;
				// otherwise a linear IndexOf refreshes it, which can return -1.
				if ( 0 <= this.cachedIndex 
					&& this.cachedIndex < collection.Count
					&& collection[ this.cachedIndex ] == this )
				{
					return this.cachedIndex;
				}

				this.cachedIndex = collection.IndexOf( this );
				return this.cachedIndex;
			}
		}

		#endregion Index

		#region IsHotTracking

		/// <summary>
		/// Returns true if the item is hot tracked
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsHotTracking
		{
			get 
			{ 
				UltraListView uiContainer = this.Control;

				if (uiContainer == null)
					return false;

				if (!uiContainer.ItemSettingsResolved.CanHotTrack(this))
					return false;

				UltraListViewItemUIElement uiItem = this.UIElement;

				return uiItem != null && uiItem.IsHotTracking;
			}
		}

		#endregion IsHotTracking

		#region IsActive
		/// <summary>
		/// Returns true if the item is active
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsActive
		{
			get 
			{ 
				return (this.Control != null && this.Control.ActiveItem == this);
			}
		}

		#endregion IsActive

		#region IsInEditMode

		/// <summary>
		/// Returns true if the item is in edit mode
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsInEditMode
		{
			get 
			{ 
				return (this.Control != null && 
					this.Control.EmbeddableEditorManager.EditModeItem == this);
			}
		}

		#endregion IsInEditMode

		#region IsSelected

		/// <summary>
		/// Returns true if this item is selected.
		/// </summary>
		/// <value>
		/// <p class="body">Returns true if the item is in the SelectedItems collection of the associated <see cref="Infragistics.Win.UltraWinListView.UltraListView"/> control.</p>
		/// </value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsSelected
		{
			get 
			{
				UltraListView listViewControl = this.Control;
				if (null == listViewControl)
					return false;

				return (listViewControl.SelectedItems.Contains(this) == true);
			}
		}

		internal UltraListViewItemsCollection ItemsCollection
		{
			get { return this.parentCollection; }
		}

		internal bool ShouldDrawSelected
		{
			get
			{
				UltraListView uiContainer = this.Control;

				if (uiContainer == null)
					return false;

				// The item is selected and the hide selection setting is off.
				//
				return this.IsSelected == true && uiContainer.ItemSettingsResolved.HideSelection == false;
			}
		}

		#endregion IsSelected

		#region SubItems

		/// <summary>
		/// Returns a collection of SubItems.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraListViewSubItemsCollection SubItems
		{
			get
			{
				if (this.subItems == null)
				{
					this.subItems = new UltraListViewSubItemsCollection(this);
					this.subItems.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.subItems;
			}
		}

		/// <summary>
		/// Returns true if the property needs to be serialized.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeSubItems( ) 
		{
			return this.subItems != null && this.subItems.ShouldSerialize();
		}


		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		private void ResetSubItems( ) 
		{
			if (this.subItems != null)
			{
				this.subItems.Reset();

				this.subItems.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.subItems = null;
			}
		}

		#endregion SubItems

		#region UIElement

		/// <summary>
		/// Returns the associated <see cref="UltraListViewUIElementBase"/> (Read Only)
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraListViewItemUIElement UIElement
		{
			get 
			{ 
				UltraListView uiControl = this.Control;

				if (uiControl == null)
					return null;

				UIElement controlElement = uiControl.UIElement;

				if (controlElement == null)
					return null;

				return controlElement.GetDescendant( typeof( UltraListViewItemUIElement ), this ) as UltraListViewItemUIElement;
			}
		}

		#endregion UIElement

		#region Visible
		/// <summary>
		/// Returns or sets a value indicating whether the item is visible or not.
		/// </summary>
		[LocalizedDescription("UltraListViewItem_P_Visible")]
		[LocalizedCategory("LC_Behavior")]
		public bool Visible
		{
			get { return this.visible; }
			set 
			{ 
				if (value != this.visible)
				{
					this.visible = value;

					this.NotifyPropChange(PropertyIds.Visible);
				}
			}
		}

		/// <summary>
		/// Returns true if the property needs to be serialized.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeVisible( ) 
		{
			return this.visible != UltraListViewItem.defaultVisible;
		}


		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetVisible( ) 
		{
			this.Visible = UltraListViewItem.defaultVisible;
		}

		internal int VisibleIndex
		{
			get 
			{
				UltraListView uiContainer = this.Control;

				VisibleItemsCollection visibleItems = uiContainer != null ? uiContainer.VisibleItems : null;

				// The stored visibleIndex is written by the visible items collection during
				// verification, so a dirty collection is rebuilt first; without a control the last
				// stored value, -1 by default, is returned.
				if (visibleItems != null && visibleItems.IsDirty)
					visibleItems.VerifyCollection();

				return this.visibleIndex;
			}
		}

		internal void SetVisibleIndex(int value)
		{
			this.visibleIndex = value;
		}

		internal int VisibleIndexInGroup
		{
			get 
			{
				// An item that is not visible, or has no group, has no position within a group.
				if (this.VisibleIndex < 0 || this.Group == null)
					return -1;

				return this.visibleIndexInGroup;
			}
		}

		internal void SetVisibleIndexInGroup(int value)
		{
			this.visibleIndexInGroup = value;
		}

		internal Size TextSizeIconic
		{
			get 
			{
				UltraListView uiContainer = this.Control;

				// The iconic text size is remeasured only when the control's text size version
				// moves past the one cached on this item.
				if (uiContainer != null)
					if ( uiContainer.versionNumberManager.ItemTextSizeVersion != this.versionNumbers.TextSizeVersion)
					{
						this.versionNumbers.TextSizeVersion = uiContainer.versionNumberManager.ItemTextSizeVersion;
						this.textSizeIconic = uiContainer.ItemMetrics.GetItemIconicTextSize( this );

						// Width and height are floored, e.g. a measured 10x8 text with a 12 pixel
						// control text height becomes at least minimumTextWidth wide and 12 high.
						this.textSizeIconic.Width = Math.Max(this.textSizeIconic.Width, ItemMetrics.minimumTextWidth);

						// If the item is being displayed in iconic view, the font used
						// for measurment doesn't take into consideration the actual font
						// of the item. During Design-Time events such as when a new column
						// is added, the measurements are performed in the main view mode
						// - which make take place before the item's font has changed.
						// As a result, the size of the item's text will not be recalculated.
						// Here we guarantee that the height for the font of the item's text
						// is at least enough to accomodate the height for the font used
						// by the control.
						// 
						this.textSizeIconic.Height = Math.Max(this.textSizeIconic.Height, uiContainer.ItemMetrics.ItemTextHeight);
					}

				// If the editor is a ControlContainerEditor, the height of the item is the height of the
				// editor's control. The returned string from ControlContainerEditor probably won't be
				// correct.
				// 
				EmbeddableEditorBase editor = uiContainer != null ? uiContainer.ItemSettingsResolved.Editor : null;
				// The control container size is capped by the cached text size, so it never
				// exceeds the measured text area.
				if ( editor is ControlContainerEditor )
				{
					EmbeddableEditorOwnerBase editorOwner = uiContainer.ItemSettings.EditorOwner;

					Size ctrlSize = editor.GetSize(editorOwner, this, false, true, false );
					ctrlSize.Width	= Math.Min( this.textSizeIconic.Width, ctrlSize.Width );
					ctrlSize.Height = Math.Min(this.textSizeIconic.Height, ctrlSize.Height);

					return ctrlSize;
				}

				return this.textSizeIconic;
			}
		}

		internal Size TextSizeList
		{
			get 
			{ 
				UltraListView uiContainer = this.Control;

				if (uiContainer != null)
				{
					EmbeddableEditorBase editor = uiContainer.ItemSettingsResolved.Editor;

					// If the editor is a ControlContainerEditor, the height of the item is the height of the
					// editor's control. The returned string from ControlContainerEditor probably won't be
					// correct.
					// 
					if ( editor is ControlContainerEditor )
					{
						ControlContainerEditor ccEditor = (ControlContainerEditor)editor;
						EmbeddableEditorOwnerBase editorOwner = uiContainer.ItemSettings.EditorOwner;

						return ccEditor.GetSize(editorOwner, this, false, true, false);
					}

					if ( uiContainer.versionNumberManager.ItemTextSizeVersion != versionNumbers.TextSizeVersion)
					{
						this.versionNumbers.TextSizeVersion = uiContainer.versionNumberManager.ItemTextSizeVersion;
						try
						{
							// isMeasuring is raised around the measurement so other code can tell
							// a layout probe from a real display; finally clears it even if
							// GetSize throws.
							this.isMeasuring = true;
							EmbeddableEditorOwnerBase editorOwner = uiContainer.ItemSettings.EditorOwner;
                            this.textSizeList = editor.GetSize(editorOwner, this, false, true, false);
						}
						finally
						{
							this.isMeasuring = false;
						}

						ItemStates itemState = this.GetItemState(false);
						// Active, selected or hot tracked items may be drawn bold, which needs 3
						// extra pixels of width so the text is not clipped.
						if ((itemState & ItemStates.Active) == ItemStates.Active ||
							(itemState & ItemStates.Selected) == ItemStates.Selected ||
							(itemState & ItemStates.HotTracking) == ItemStates.HotTracking)
						{
							AppearanceData appData		= new AppearanceData();
							AppearancePropFlags propFlags	= AppearancePropFlags.FontData;
							uiContainer.ItemSettingsResolved.AppearanceManager.ResolveItemAppearanceHelper( this, ref appData, ref propFlags, itemState, ItemAppearanceResolutionContext.TextArea );

							if (appData.FontData.Bold == DefaultableBoolean.True)
								textSizeList.Width = textSizeList.Width + 3;
						}

						this.textSizeList.Width = Math.Max(this.textSizeList.Width, ItemMetrics.minimumTextWidth);
						this.textSizeList.Height = Math.Max(this.textSizeList.Height, uiContainer.ItemMetrics.ItemTextHeight);
					}
				}

				return this.textSizeList;
			}
		}

		internal bool IsMeasuring
		{
			get { return this.isMeasuring; }
		}

		#endregion Visible

		#endregion Public Properties

		#region Public Methods

		/// <summary>
		/// Scrolls the item into view.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <see cref="UltraListView.ScrollManager"/> is used to bring the item into view.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public void BringIntoView()
		{
			UltraListView listView = this.Control;

			if (listView == null)
				return;

			ItemNavigator navigator = new ItemNavigator( this );

			Point itemLocation = navigator.Location;
			Orientation flow = Orientation.Vertical;

			// Multi-column lists and aligned iconic views lay items out left to right, so
			// scrolling is done horizontally.
			if (listView.ItemSettingsResolved.IsMultiColumnList || (listView.IsViewIconic && listView.ItemSettingsResolved.Alignment != ItemAlignment.LeftToRight))
				flow = Orientation.Horizontal;

			// Item size.
			//
			Size  itemSize = listView.ItemSettingsResolved.ItemSize;

			// Current viewable area.
			//
			Point scrollPosition = listView.ScrollManager.ScrollPosition;

			Rectangle itemRect = new Rectangle(itemLocation, itemSize);
			Size   viewableArea = listView.Metrics.ItemViewableAreaSize;

			Point newScrollPosition = scrollPosition;

			if (flow == Orientation.Vertical)
			{
				// If the item extends belong the viewable area.
				//
				if (itemRect.Bottom > scrollPosition.Y + viewableArea.Height)
				{
					// Calculate the offset which is size difference between viewable size and item size.
					//
					int offset = Math.Max(viewableArea.Height - itemRect.Height, 0);

					// Adjust the offset.
					//
					newScrollPosition.Y = (itemRect.Top - offset);
				}
				else if (itemRect.Top < scrollPosition.Y)
				{
					newScrollPosition.Y = itemRect.Top;
				}
			}
			else
			{
				// If the item extends belong the viewable area.
				//
				if (itemRect.Right > scrollPosition.X + viewableArea.Width)
				{
					if (listView.ItemSettingsResolved.IsMultiColumnList)
					{
						// In a multi-column list whole columns are scrolled, leaving the item in
						// the last column that fits, e.g. width 300 and column width 100 give 3
						// columns so X = left - 200, never below 0.
						int itemWidth = listView.ItemSettingsResolved.ColumnWidthList;
						// At least one column is assumed even when the view is narrower than a
						// column.
						int itemsInViewableArea = Math.Max(viewableArea.Width / itemWidth, 1);

						newScrollPosition.X = itemRect.Left - ((itemsInViewableArea - 1) * itemWidth);
						newScrollPosition.X = Math.Max(newScrollPosition.X, 0);
					}
					else
					{
						// Calculate the offset which is size difference between viewable size and item size.
						//
						int offset = Math.Max(viewableArea.Width - itemRect.Width, 0);

						// Adjust the offset.
						//
						newScrollPosition.X = (itemRect.Left - offset);
					}
				}
				else if (itemRect.Left < scrollPosition.X)
				{
					newScrollPosition.X = itemRect.Left;
				}
			}

			// A position is applied only when that scrollbar is needed and the value lies in its
			// range; otherwise that axis is left unchanged.
			if (listView.Metrics.NeedsScrollbarHorizontal && 
				newScrollPosition.X >= listView.ScrollManager.HScrollBarInfo.Minimum &&
				newScrollPosition.X <= listView.ScrollManager.HScrollBarInfo.MaximumDragValue)
			{
				listView.ScrollManager.HScrollBarInfo.Value = newScrollPosition.X;
			}

			if (listView.Metrics.NeedsScrollbarVertical && 
				newScrollPosition.Y >= listView.ScrollManager.VScrollBarInfo.Minimum &&
				newScrollPosition.Y <= listView.ScrollManager.VScrollBarInfo.MaximumDragValue)
			{
				listView.ScrollManager.VScrollBarInfo.Value = newScrollPosition.Y;
			}
		}

		/// <summary>
		/// Activates this item.
		/// </summary>
		/// <remarks>
		/// <p class="body">Sets the Item as the to be the <see cref="UltraListView.ActiveItem"/>.</p>
		/// </remarks>
		/// <returns>True if the Item has been made active, False otherwise.</returns>
		public bool Activate()
		{
			UltraListView ultraListView = this.Control;

			if (null == ultraListView)
				return false;

			if (ultraListView.ActiveItem == this)
				return true;

			ultraListView.ActiveItem = this;
			// Setting ActiveItem may be refused by the control, so success is checked by reading
			// it back.
			return (this == ultraListView.ActiveItem);
		}

		/// <summary>
		/// Puts the item into edit mode.
		/// </summary>
		/// <returns>True if the item entered edit mode, False otherwise.</returns>
        public bool BeginEdit()
		{
			return this.BeginEditHelper( false );
		}
		#endregion Public Methods

		#region Internal Methods

		#region BeginEditHelper

		internal bool BeginEditHelper( bool observeAllowEdit )
		{
			UltraListView uiContainer = this.Control;

			if (uiContainer == null)
				return false;		// should probably throw an exception

			if ( !uiContainer.ItemSettingsResolved.CanEditItem(this, observeAllowEdit))
				return false;

			bool rc = false;

			// Check if already in edit mode
			UltraListViewEmbeddableEditorManager editorManager = uiContainer.EmbeddableEditorManager;
			if (editorManager.IsInEditMode )
			{

                UltraListViewItem editItem = editorManager.EditModeItem; 

				if (editItem == this)
					return true;

				// Another item being edited must leave edit mode first; if it refuses, this item
				// does not enter edit mode.
				if (editItem != null && 
					editItem.EndEdit(false) == false)
					return false;		// Stay in edit mode
			}

			// In order to edit an item, it must be active !
			//
			rc = this.Activate();
			if (!rc)
				return rc;

			// Make sure to verify the elements before attempting to get the edit element.
			//
			UIElement uiElement = uiContainer.UIElement;
			if ( null != uiElement )
				uiElement.VerifyChildElements();

			// Get the associated item UI element.
			//
			UltraListViewItemUIElement itemUIElement = this.UIElement;
			if (itemUIElement == null)
				return false;

			EmbeddableEditorBase itemEditor = uiContainer.ItemSettingsResolved.Editor;
			EmbeddableUIElementBase itemEmbeddableUI = itemUIElement.ItemEmbeddableElement;
			if (itemEmbeddableUI == null)
				return false;

			rc = itemEditor.EnterEditMode( itemEmbeddableUI );
			( uiContainer.UIElement as UIElement ).DirtyChildElements( true );
			return rc;
		}

		#endregion // BeginEditHelper
		
		#region EndEdit

		/// <summary>
		/// Ends edit mode
		/// </summary>
		/// <param name="cancel">True to Cancel editing</param>
        public bool EndEdit(bool cancel)
		{
			UltraListView uiContainer = this.Control;

			if (uiContainer == null ||
				uiContainer.EmbeddableEditorManager.EditModeItem != this)
			{
				// An item that is not being edited counts as having ended edit successfully.
				return true;
			}

			EmbeddableEditorBase itemEditor = uiContainer.ItemSettingsResolved.Editor;
			
			// The second argument is the inverse of cancel: true commits the edited value.
			bool rc = itemEditor.ExitEditMode(false, !cancel);

			if ( rc && false == uiContainer.Focused )
				uiContainer.Focus();

			return rc;
		}

		#endregion EndEdit

		#region ToString

		/// <summary>
		/// Returns a string that represents the <see cref="UltraListViewItem"/>.
		/// </summary>
		/// <returns>A string that represents the <see cref="UltraListViewItem"/>.</returns>
		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder( );
			sb.Append( "ListViewItem: {" );
			sb.AppendFormat( "Key[{0}], Text[{1}]", this.Key, this.Text );
			if ( !this.Visible )
				sb.Append( ", [Hidden]" );
			sb.Append( "}" );

			return sb.ToString( );
		}

		#endregion ToString

		#endregion Internal Methods

		#region Internal Methods

		#region InitCollection

		internal void InitCollection(UltraListViewItemsCollection parentCollection)
		{
			this.parentCollection = parentCollection;
		}

		#endregion InitCollection

		#region SubItem Initialization

		internal void InitializeSubItemReferences()
		{
			UltraListView uiContainer = this.Control;

			if (uiContainer == null)
				return;

			ArrayList subItemList = this.SubItems.GetList();
			UltraListViewSubItemColumnsCollection subItemColumns = uiContainer.SubItemColumns;

			// Sub-items are paired with columns by position, so the list must not hold more
			// entries than there are columns.
			for (int i = 0; i < subItemList.Count; i++)
			{
				UltraListViewSubItem subItem = subItemList[i] as UltraListViewSubItem;
				subItem.Initialize(this, subItemColumns[i]);
			}
		}

		internal object GetSubItemValue(UltraListViewSubItemColumn column)
		{
			object value = null;

			if (this.SubItems.HasSubItem(column))
				value = this.SubItems[column].Value;

			return value;
		}

		internal void InitializeSubItems()
		{
			if (this.deSerializedSubItems == null || this.deSerializedSubItems.Length == 0)
				return;

			UltraListView uiContainer = this.Control;

			if (uiContainer == null)
				return;

			// Only as many stored sub-items as there are columns are applied; extras are ignored
			// and null entries skipped.
			int count = Math.Min(this.deSerializedSubItems.Length, uiContainer.SubItemColumns.Count);

			for (int i = 0; i < count; i++)
			{
				UltraListViewSubItemColumn column = uiContainer.SubItemColumns[i];
				UltraListViewSubItem subItem = this.deSerializedSubItems[i];

				if (subItem != null)
				{
					subItem.Initialize(this, column);
					this.SubItems.AddHelper(subItem, column, false);
				}
			}
		}

		#endregion SubItem Initialization

		#region ClearGroup

		internal void ClearGroup()
		{
			this.group = null;
		}

		#endregion ClearGroup

		#region GetItemState

		internal static ItemStates GetItemState(bool isInEditMode, bool isHotTracking, bool isActive, bool isSelected)
		{
			ItemStates state = ItemStates.None;

			state |= isInEditMode ? ItemStates.InEditMode : ItemStates.None;
			state |= isHotTracking? ItemStates.HotTracking: ItemStates.None;
			state |= isActive	  ? ItemStates.Active	  : ItemStates.None;
			state |= isSelected   ? ItemStates.Selected   : ItemStates.None;

			return state;
		}

		internal ItemStates GetItemState(bool drawing)
		{
			ItemStates state = ItemStates.None;

			if (this.IsInEditMode)
				state |= ItemStates.InEditMode;

			if (this.IsHotTracking)
				state |= ItemStates.HotTracking;

			if (this.IsActive)
				state |= ItemStates.Active;

			// When drawing, a selected item counts as selected only if the control does not hide
			// the selection.
			bool isSelected = drawing ? this.ShouldDrawSelected : this.IsSelected;
			if (isSelected)
				state |= ItemStates.Selected;

			return state;
		}

		#endregion GetItemState

		#region OnRemoved

		internal void OnRemoved()
		{
			UltraListView uiContainer = this.Control;

			if (uiContainer != null)
			{
				// Remove from selected items collection
				//
				if (uiContainer.SelectedItems.Contains(this))
				{
					// When removing items from the records collection, don't
					// notify the selection manager to deselect the items as 
					// the selection manager will then end up removing them one
					// by one from the collection. Instead don't notify the 
					// selection manager and instead let the UltraListView's
					// OnItemRemoved deal with removing the item from the 
					// selections collection which is much more efficient.
					//
                    uiContainer.SelectionManager.DeselectItem(this, false);
				}

				// Remove from checked items collection
				//
				if (uiContainer.CheckedItems.Contains(this))
				{
					// Checks are cleared without notification or events because the item is
					// leaving its collection.
					this.ResetCheckState(false, false);
				}

				// Remove from active item
				//
				if (this.IsActive)
					uiContainer.ActiveItem = null;

			}

			// If disposing the collection, the collection starts up removing from one level up. This
			// means that the items will be removed when the parentCollection will be null and when
			// parentCollection is not null indicating single remove.
			//
			if (null != parentCollection && !parentCollection.Disposed)
			{
				// Remove SubItems
				//
				this.RemoveSubItems();
			}

			this.parentCollection = null;
		}

		private void RemoveSubItems()
		{
			if (this.subItems != null)
			{
				int count = this.subItems.Count;
				// The current sub-items are stored so that adding the item to a control again
				// restores them through InitializeSubItems.
				this.deSerializedSubItems = new UltraListViewSubItem[count];

				for (int i = 0; i < count; i++)
				{
					this.deSerializedSubItems[i] = this.subItems.GetItem(i) as UltraListViewSubItem;
				}

				// Remove all SubItems
				//
				this.subItems.Reset();
			}
		}

		#endregion OnRemoved

		#endregion Internal Methods

		#region ICloneable Implementation

		object ICloneable.Clone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Returns a copy of this instance.
		/// </summary>
		/// <returns>A copy of this instance.</returns>
		/// <remarks>
		/// <p class="body">This creates a copy of the item, excluding SubItems.</p>
		/// </remarks>
		public UltraListViewItem Clone()
		{
			return Clone( false );
		}

		/// <summary>
		/// Returns a copy of this instance.
		/// </summary>
		/// <param name="includeSubItems">True to include SubItems.</param>
		/// <returns>A copy of this instance.</returns>
		public UltraListViewItem Clone( bool includeSubItems )
		{
			UltraListViewItem cloatedItem = new UltraListViewItem();

			cloatedItem.InitializeFrom(this, includeSubItems);

			return cloatedItem;
		}

		/// <summary>
		/// Initializes this instance from an existing instance.
		/// </summary>
		/// <param name="source">The existing instance of <see cref="UltraListViewItem"/> to use as a source for initialization.</param>
		protected void InitializeFrom(UltraListViewItem source)
		{
			this.InitializeFrom(source, false);
		}

		/// <summary>
		/// Initializes this instance from an existing instance.
		/// </summary>
		/// <param name="source">The existing instance of <see cref="UltraListViewItem"/> to use as a source for initialization.</param>
		/// <param name="includeSubItems">Indicates whether to copy SubItems as well.</param>
		/// <exception cref="System.ArgumentNullException">Thrown when <paramref name="source"/> is null.</exception>
		protected virtual void InitializeFrom(UltraListViewItem source, bool includeSubItems)
		{
			if (source == null)
				throw new ArgumentNullException("source");

			// Reset all state first.
			//
			this.Reset();

			base.InitializeFrom(source);

			this.Key = source.Key;
			this.checkState = source.checkState;
			this.enabled = source.enabled;
			this.hotTracking = source.hotTracking;
			this.visible = source.visible;

			// A clone belongs to no collection or group and has no cached layout, so it has to be
			// added to a control before it is shown.
			this.group = null;
			this.parentCollection = null;
			this.visibleIndex = -1;
			this.visibleIndexInGroup = -1;
			this.textSizeIconic = Size.Empty;
			this.textSizeList = Size.Empty;
			this.versionNumbers = new UltraListViewItemVersionNumbers();

			// Clone SubItems
			//
			this.deSerializedSubItems = null;

			// Sub-items are copied only when the source is in a control, since they are matched by
			// its columns; a column without a value stays null.
			if (includeSubItems)
			{
				UltraListView listViewControl = source.Control;
				if (null != listViewControl)
				{
					UltraListViewSubItemColumnsCollection subItemColumns = listViewControl.SubItemColumns;
					UltraListViewSubItemsCollection       sourceSubItems = source.subItems; 

					this.deSerializedSubItems = new UltraListViewSubItem[subItemColumns.Count];

					for (int i = 0; i < subItemColumns.Count; i++)
					{
						UltraListViewSubItemColumn column = subItemColumns[i];

						UltraListViewSubItem cloatedSubItem = null;
						if ( sourceSubItems != null && sourceSubItems.HasSubItem(column) )
						{
							cloatedSubItem = new UltraListViewSubItem();
							cloatedSubItem.InitializeFromInternal(sourceSubItems[column]);
						}

						this.deSerializedSubItems[i] = cloatedSubItem;
					}
				}
			}
		}

		#endregion ICloneable Implementation

		#region ISerializable Members

		[SecurityPermissionAttribute(SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			// Reset is called in the constructor, so no need to assign the defaults here.
			//

			// Key.
			//
			if (this.ShouldSerializeKey())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Key", this.Key);

			// CheckState
			//
			if (this.ShouldSerializeCheckState())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "CheckState", this.CheckState);

			// Enabled
			//
			if (this.ShouldSerializeEnabled())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Enabled", this.Enabled);

			// Group
			//
			if (this.ShouldSerializeGroup())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Group", this.Group);

			// HotTracking
			//
			if (this.ShouldSerializeHotTracking())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "HotTracking", this.HotTracking);

			// SubItems.
			//
			if (this.ShouldSerializeSubItems())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "SubItems", this.SubItems);

			// Visible
			//
			if (this.ShouldSerializeVisible())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Visible", this.Visible);

			// Item notification badges
			if (this.ShouldSerializeNotificationBadgeText())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "NotificationBadgeText", this.NotificationBadgeText);

			if (this.ShouldSerializeNotificationBadgeSettings())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "NotificationBadgeSettings", this.notificationBadgeSettings);
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraListViewItem"/> class.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> from which the information in the instance is being deserialized.</param>
		/// <param name="context">The <see cref="StreamingContext"/> from which the instance is being deserialized.</param>
		protected UltraListViewItem( SerializationInfo info, StreamingContext context ) : base ( info, context )
		{
			this.Reset( false );

			SerializationInfoEnumerator	e = info.GetEnumerator();
			while(e.MoveNext())
			{
				SerializationEntry entry = e.Current;

				switch(entry.Name)
				{
					// Key
					//
					case "Key":
						this.Key = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), this.Key);
						break;

					// CheckState
					//
					case "CheckState":
						this.checkState = (CheckState)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(CheckState), this.checkState);
						break;

					// Enabled
					//
					case "Enabled":
						this.enabled = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), this.enabled);
						break;

					// Group
					//
					case "Group":
						this.group = (UltraListViewGroup)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(UltraListViewGroup), this.group);
						break;

					// HotTracking
					//
					case "HotTracking":
						this.hotTracking = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.hotTracking);
						break;
						
					// SubItems
					//
					case "SubItems":
						this.subItems = (UltraListViewSubItemsCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(UltraListViewSubItemsCollection), this.subItems);
						break;

					// Visible
					//
					case "Visible":
						this.visible = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), this.visible);
						break;

					// Item notification badges
					case "NotificationBadgeText":
						this.notificationBadgeText = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), this.notificationBadgeText);
						break;
					case "NotificationBadgeSettings":
						// The property setter is used here rather than the field so the change
						// handler is hooked to the settings.
						this.NotificationBadgeSettings = (Notifications.NotificationBadgeSettings)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(Notifications.NotificationBadgeSettings), this.notificationBadgeSettings);
						break;

					// The Appearance, Value & Tag properties are stored in the base object, so there's no
					// need to read these here.
					//
					case "Appearance":
						break;
					case "Value":
						break;
					case "Tag":
						break;
                }
            }
        }
		#endregion ISerializable Members

		#region IDeserializationCallback Members

		void IDeserializationCallback.OnDeserialization(object sender)
		{
			if (null != this.subItems)
			{
				// Deserialized sub-items do not know their parent yet and have no handler
				// attached, so both are restored here.
				this.subItems.InitParentItem( this );

				// Attach event handlers
				//
				this.subItems.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			// All cached versions are dirtied so sizes and indices are recomputed against the
			// control the item now joins.
			this.versionNumbers.DirtyAll();

			base.OnDeserialization( sender );
		}

		#endregion IDeserializationCallback Members

		#region ISelectableItem Members

		bool ISelectableItem.IsDraggable
		{
			get { return true; }
		}

		bool ISelectableItem.IsSelectable
		{
			get { return this.Control != null && this.Control.ItemSettingsResolved.IsEnabled(this); }
		}

		bool ISelectableItem.IsSelected
		{
			get { return this.IsSelected; }
		}

		bool ISelectableItem.IsTabStop
		{
			// An item is a tab stop exactly when it is selectable.
			get { return ( this as ISelectableItem ).IsSelectable; }
		}
		#endregion ISelectableItem Members

		#region Disposal

		/// <summary>
		/// virtual method for derived types to dispose up any unmanaged resources
		/// and any resources that implement IDispose. This method will be called from Dispose and
		/// from the Finalizer.
		/// </summary>
		protected override void OnDispose()
		{
			base.OnDispose();

			if ( this.deSerializedSubItems != null )
				this.deSerializedSubItems = null;

			if ( this.subItems != null )
			{
				this.subItems.Dispose();
				this.subItems.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.subItems = null;
			}

            if ( this.notificationBadgeSettings != null )
            {
                this.notificationBadgeSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.notificationBadgeSettings.Dispose();
                this.notificationBadgeSettings = null;
            }
            if ( this.notificationBadgeSettingsResolved != null )
            {
                this.notificationBadgeSettingsResolved.Dispose();
                this.notificationBadgeSettingsResolved = null;
            }
        }

		#endregion Disposal

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a sub object is changed.
		/// </summary>
		/// <param name="propChange">Change Infomation.</param>
		protected override void OnSubObjectPropChanged( Infragistics.Shared.PropChangeInfo propChange )
		{
 			PropertyIds propId = PropertyIds.Unused;

            if (this.notificationBadgeSettings != null && propChange.Source == this.notificationBadgeSettings)
                propId = PropertyIds.NotificationBadgeSettings;

			if ( PropertyIds.Unused != propId )
				this.NotifyPropChange( propId, propChange );

			base.OnSubObjectPropChanged( propChange );
		}

		#endregion OnSubObjectPropChanged

		#region Accessibility

		/// <summary>
		/// Returns the accessible object representing the item.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AccessibleObject AccessibilityObject
		{
			get
			{
				if (this.accessibilityObject == null)
				{
					UltraListView uiContainer = this.Control;

					if (uiContainer != null)
						this.accessibilityObject = uiContainer.CreateAccessibilityInstance(this);
				}

				return this.accessibilityObject;
			}
		}

		internal AccessibleObject EditorAccessibilityObject
		{
			get
			{
				// Created lazily once; the item must belong to a control, since Control is read
				// without a null check.
				if (this.Control.MainColumn.Editor != null && this.editorAccessibilityObject == null)
					this.editorAccessibilityObject = this.Control.MainColumn.Editor.CreateAccessibilityInstance(this.AccessibilityObject, this.EditorOwner, this);

				return this.editorAccessibilityObject;
			}
		}

		#endregion Accessibility

		#region ListViewItemAccessibleObject

		/// <summary>
		/// Provides information for the control's accessibility client apps.
		/// </summary>
		public class ListViewItemAccessibleObject : AccessibleObjectWrapper
		{
			private UltraListViewItem listViewItem;

			// Constructors.
			public ListViewItemAccessibleObject(UltraListViewItem listViewItem)
			{
				if ( listViewItem == null )
					throw new ArgumentNullException("listViewItem");

				this.listViewItem = listViewItem;
			}

			private int GetItemIndex()
			{
				// Visible column headers come before items among the control's accessible
				// children, so their count is added to the item's index.
				int index = this.ListViewItem.Control.VisibleItems.IndexOf( this.ListViewItem );

				// This is a simple solution to the issue of LVI not working
				// for Accessibility Navigation because the UIElements for
				// the headers never get created in the VisibilePositions
				// collection if the grid is scrolled. Since the UIElements
				// for the headers are created, they are available as accessible
				// child objects, however. Simply offset the index with the
				// number of headers that are visible, which will get the
				// grid working correctly.
				// 
				index += this.ListViewItem.Control.GetVisibleColumnHeaderCount();

				return index;
			}

			// Properties.
			public override Rectangle Bounds
			{
				get
				{
					Rectangle r = Rectangle.Empty;

					UIElement uiElement = this.listViewItem.UIElement;

					if ( uiElement != null )
						r = uiElement.Rect;

					Control control = this.ListViewItem.Control;

					if ( control != null )
						r = control.RectangleToScreen( r );

					return r;
				}
			}

			public override string DefaultAction
			{
                get { return SR.GetString("Accessibility_UltraListItem_DefaultAction"); }
			}

			public override string Description
			{
				get
				{
					System.Text.StringBuilder sb = new System.Text.StringBuilder();

					for ( int i = 0; i < this.ListViewItem.Control.VisibleColumns.Count; i++ )
					{
						UltraListViewColumnBase column = this.ListViewItem.Control.VisibleColumns[i];

						if ( column is UltraListViewSubItemColumn )
						{
							if ( sb.Length > 0 )
								sb.Append(", ");

							sb.Append( column.TextResolved );
							sb.Append( ": " );
							// Sub-item text is looked up by column key, so each visible sub-item
							// column needs a matching sub-item.
							sb.Append( this.ListViewItem.SubItems[column.Key].Text );

						}
					}
					return sb.ToString();
				}
			}

			public override void DoDefaultAction()
			{
				this.listViewItem.Control.ActiveItem = this.ListViewItem;
				this.ListViewItem.Control.PerformAction( UltraListViewAction.EnterEditMode, false, false );
			}

			public override AccessibleObject GetChild( int index )
			{
				if ( this.ListViewItem.IsInEditMode && index == 0 )
					return this.ListViewItem.EditorAccessibilityObject;

				return null;
			}

			public override int GetChildCount()
			{
				if ( this.listViewItem.IsInEditMode )
					return 1;

				return 0;
			}

			public override AccessibleObject GetFocused()
			{
				if ( (this.State & AccessibleStates.Focused) != AccessibleStates.Focused )
					return null;

				if ( this.listViewItem.IsInEditMode )
				{
					AccessibleObject editor = this.listViewItem.EditorAccessibilityObject.GetFocused();

					if ( editor != null )
						return editor;
				}

				return this.AccessibleObject;
			}

			protected override System.Windows.Forms.Control GetMarshallingControl()
			{
				return this.listViewItem.Control;
			}

			public override AccessibleObject GetSelected()
			{
				if ( this.listViewItem.IsInEditMode )
				{
					AccessibleObject editor = this.listViewItem.EditorAccessibilityObject.GetSelected();

					if ( editor != null )
						return editor;
				}

				if ( (this.State & AccessibleStates.Selected) != AccessibleStates.Selected )
					return null;

				return this.AccessibleObject;
			}

			public override string Name
			{
				get
				{
					string baseName = base.Name;
					if (baseName != null && baseName.Length > 0)
						return baseName;

					return this.ListViewItem.Text;
				}
				set
				{
					base.Name = value;
				}
			}

			public override AccessibleObject Navigate( AccessibleNavigation navdir )
			{
				switch ( navdir )
				{
					case AccessibleNavigation.FirstChild:
					{
						if (this.GetChildCount() > 0 )
							return this.GetChild( 0 );
						else
							return null;
					}
	                           
					case AccessibleNavigation.LastChild:
					{
						int count = this.GetChildCount();

						if (count > 0)
							return this.GetChild( count - 1 );
						else
							return null;
					}
					case AccessibleNavigation.Up:
					case AccessibleNavigation.Down:
					case AccessibleNavigation.Left:	
					case AccessibleNavigation.Right: 
					{
						// Directional moves go through the item's UI element, which has to exist.
						AccessibleObject nextElement = this.ListViewItem.UIElement.Navigate( navdir );
	                                    
						return nextElement;
					}
	                    
					case AccessibleNavigation.Next:
					{
						// Start with the current item ...
						int index = this.GetItemIndex();
	
						// ... jump to the next one ...
						index++;

						// Next and Previous step through the parent's children using the
						// header-offset index from GetItemIndex.
						return this.Parent.GetChild( index );
					}
					case AccessibleNavigation.Previous:
					{
						// Start with the current item ...
						int index = this.GetItemIndex();
	
						// ... jump to the previous one ...
						index--;

						return this.Parent.GetChild( index );
					}
				}
	
				return null;
			}

			public override AccessibleObject Parent
			{
				get
				{
					return ((Control)this.listViewItem.Control).AccessibilityObject;
				}
			}

			public override AccessibleRole Role
			{
				get
				{
					UltraListView uiContainer = this.listViewItem.Control;

					// the item acts like a button if it is part of a uiContainer that has checkboxes displayed and enabled
					if ( uiContainer != null && uiContainer.HasCheckboxesVisibleResolved )
						return	AccessibleRole.CheckButton;
					else
						return	AccessibleRole.ListItem;
				}
			}

			public override void Select( AccessibleSelection flags )
			{
				// Exit if the item is disbaled.
				//
				if ( ! listViewItem.Enabled)
					return;

				// Get a UltraListViewItem.
				//
				UltraListViewItem item = this.ListViewItem;
				UltraListView control = item.Control;
				ISelectionManager selManager = (ISelectionManager)this.ListViewItem.Control;

				// If the AccessibleSelection.RemoveSelection flag is set, the item is
				// removed from the selection.
				bool	deselectItem = (AccessibleSelection.RemoveSelection == (AccessibleSelection.RemoveSelection & flags));
				if (deselectItem)
					control.SelectedItems.Remove( item );

				// If the AccessibleSelection.TakeSelection flag is set, the currently selectable
				// item specified by pvarID is selected. The selected item becomes the start and
				// end point for the selection. All other selected items are deselected. The item
				// with the input focus and the current selection anchor are made the same as the
				// selected item. The object is also notified that it will become the foreground
				// object in the container.
				bool	takeItem = (AccessibleSelection.TakeSelection == (AccessibleSelection.TakeSelection & flags));
				if (takeItem)
				{
					control.SelectedItems.Clear();
					control.SelectedItems.Add( item );
					selManager.SetPivotItem( item, false );
				}

				// If the AccessibleSelection.AddSelection flag is set, the currently selectable
				// item specified by pvarID is added to the selection. If it is the first
				// selectable child to be added to the selection, it becomes the start and end
				// point for the selection.
				bool	addTolectionItem = (AccessibleSelection.AddSelection == (AccessibleSelection.AddSelection & flags));
				if (addTolectionItem)
					control.SelectedItems.Add( item );

				// If the AccessibleSelection.ExtendSelection flag is set, all selectable items
				// from the one with the current focus to the one specified by pvarID are selected or
				// added to the selection if they are not already included.
				bool	extendItem = (AccessibleSelection.ExtendSelection == (AccessibleSelection.ExtendSelection & flags));
				if (extendItem)
					selManager.SelectRange( item, false );

				// Make the item active.
				//
				bool	setItemActive = (AccessibleSelection.TakeFocus == (AccessibleSelection.TakeFocus & flags));
				// TakeFocus activates the item unless it is already active.
				if (setItemActive && !listViewItem.IsActive )
					this.listViewItem.Control.ActiveItem = item;
			}

			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = AccessibleStates.None;

					if ( ! listViewItem.Enabled )
						state |= AccessibleStates.Unavailable;
					else
					{
						if ( listViewItem.Visible )
						{
							state |= AccessibleStates.Selectable;
							state |= AccessibleStates.Focusable;

							if ( listViewItem.IsHotTracking )
								state |= AccessibleStates.HotTracked;

							if ( listViewItem.IsActive )
							{
								state |= AccessibleStates.Selected;

								if ( this.listViewItem.Control.Focused )
									state |= AccessibleStates.Focused;
							}

							if ( this.Role == AccessibleRole.CheckButton )
							{
								if ( listViewItem.CheckState == CheckState.Checked )
									state |= AccessibleStates.Checked;
								else if ( listViewItem.CheckState == CheckState.Indeterminate )
									state |= AccessibleStates.Mixed;
							}
						}
						else
							state |= AccessibleStates.Invisible;
					}

					// off screen support
					//
					if ( this.Bounds.IsEmpty )
						state |= AccessibleStates.Offscreen;


					return state;
				}
			}	

			public override string Value
			{
				get
				{
					return listViewItem.Text;
				}

				set
				{
				}
			}

			// Public ListViewItem property to allow external access to private field
			//
			public UltraListViewItem ListViewItem
			{
				get { return this.listViewItem; }
			}
		}

		#endregion ListViewItemAccessibleObject

		#region UltraListViewItemTypeConverter

		/// <summary>
		/// Provides assistance in serializing, deserializing and displaying the UltraListViewItem object.
		/// </summary>
		public sealed class UltraListViewItemTypeConverter : TypeConverter
		{
			/// <summary>
			/// Returns whether this converter can convert the object to the specified type, using the specified context.
			/// </summary>
			/// <param name="context">A formatter context. This object can be used to get additional information about the environment this conversion is being called from. This may be null, which means that no additional context is present.</param>
			/// <param name="destinationType">A Type that represents the proposed type the object will be converted in to.</param>
			/// <returns>True if this converter can perform the conversion, otherwise false.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
					return true;

				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Converts the given object to another type. The most common types to convert are to string and InstanceDescriptor.
			/// </summary>
			/// <param name="context">A formatter context. This object can be used to get additional information about the environment this conversion is being called from. This may be null, which means that no additional context is present.</param>
			/// <param name="culture">A CultureInfo class. If null is passed, then the current culture is assumed.</param>
			/// <param name="value">The object to convert.</param>
			/// <param name="destinationType">The type to convert the object to.</param>
			/// <returns>An InstanceDescriptor for an UltraListViewItem, otherwise the result of the base conversion.</returns>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == null)
					throw new ArgumentNullException(SR.GetString("LE_V2_Exception_13"));

				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) && value is UltraListViewItem)
				{

					// The descriptor uses the public constructor taking value, sub-items and tag,
					// so a designer can rebuild the item from those three.
					System.Reflection.ConstructorInfo constructor = value.GetType().GetConstructor(new Type[] {
						typeof(object), typeof(UltraListViewSubItem[]), typeof(object)});

					if (constructor != null)
					{
						UltraListViewItem item = (UltraListViewItem)value;
						UltraListViewSubItem[] subItems = null;

						// No sub-items are passed as null rather than an empty array.
						if (item.SubItems.Count > 0)
						{
							subItems = new UltraListViewSubItem[item.SubItems.Count];
							item.SubItems.CopyTo( subItems, 0);
						}

						return new System.ComponentModel.Design.Serialization.InstanceDescriptor(constructor,
							new object[]{item.Value, subItems, item.Tag}, false);
					}
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
		}

		#endregion UltraListViewItemTypeConverter

		#region Item Notification Badges

        #region NotificationBadgeText

        /// <summary>
        /// Specifies the text/number to display in the item's notification badge.
        /// </summary>
        [Localizable(true)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("UltraListViewItem_P_NotificationBadgeText")]
        public string NotificationBadgeText
        {
            get { return this.notificationBadgeText; }
            set
            {
                if (this.NotificationBadgeText != value)
                {
                    this.notificationBadgeText = value;

                    this.NotifyPropChange(PropertyIds.NotificationBadgeText);
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected internal bool ShouldSerializeNotificationBadgeText()
        {
            // Null and empty badge text both count as the default and are not serialized.
            return this.notificationBadgeText != null &&
                this.notificationBadgeText.Length > 0;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetNotificationBadgeText()
        {
            this.NotificationBadgeText = null;
        }

        #endregion NotificationBadgeText

        #region NotificationBadgeSettings

        /// <summary>
        /// Returns an object that can be used to specify characteristics of the item's notification badge.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("UltraListViewItem_P_NotificationBadgeSettings")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Infragistics.Win.Notifications.NotificationBadgeSettings NotificationBadgeSettings
        {
            get 
            {
                if (this.notificationBadgeSettings == null)
                {
                    this.notificationBadgeSettings = new Infragistics.Win.Notifications.NotificationBadgeSettings();
                    this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.notificationBadgeSettings;
            }
            set
            {
                if (this.notificationBadgeSettings != value)
                {
                    if (this.notificationBadgeSettings != null)
                    {
                        this.notificationBadgeSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    }

                    this.notificationBadgeSettings = value;

                    if (this.notificationBadgeSettings != null)
                    {
                        this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    NotifyPropChange(PropertyIds.NotificationBadgeSettings);
                }
            }
        }

        /// <summary>
        /// Returns true if the item has an associated <see cref="NotificationBadgeSettings"/> - and the settings have been initialized
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasNotificationBadgeSettings
        {
            get { return this.notificationBadgeSettings != null; }
        }

        public bool ShouldSerializeNotificationBadgeSettings()
        {
            return this.notificationBadgeSettings != null && this.notificationBadgeSettings.ShouldSerialize();
        }

        public void ResetNotificationBadgeSettings()
        {
            this.NotificationBadgeSettings = null;
        }

		/// <summary>
		/// Virtual method that can be overriden to determine the bounds of the item's notification badge.
		/// </summary>
		/// <returns>The bounds of the item's notification badge.</returns>
		protected virtual Rectangle GetNotificationBadgeBounds()
		{
			UltraListViewItemUIElement uiElement = this.UIElement;

			if (null == uiElement)
				return Rectangle.Empty;

			Rectangle notificationBadgeBounds = uiElement.Rect;

			// Child elements are verified so the image and text elements exist before they are
			// looked up.
			uiElement.VerifyChildElements();		// To ensure that the text area element is created

			// Use the area within which the content is displayed as the bounds of the notification badge,
			// if the image/text area exists.
			Notifications.DisplayArea PreferredDisplayArea = ((Notifications.INotificationBadgeProvider)this).NotificationBadgeSettingsResolved.PreferredDisplayArea;
			switch (PreferredDisplayArea)
			{
				// By default the badge covers the image, falls back to the text, and otherwise
				// covers the whole item.
				case Notifications.DisplayArea.Default:
				case Notifications.DisplayArea.Image:
					Rectangle imageArea = GetImageArea();
					if (imageArea != Rectangle.Empty)
						notificationBadgeBounds = imageArea;
					else
					{
						Rectangle textArea = GetTextArea();
						if (textArea != Rectangle.Empty)
							notificationBadgeBounds = textArea;
					}
					break;

				case Notifications.DisplayArea.Text:
					Rectangle textArea2 = GetTextArea();
					if (textArea2 != Rectangle.Empty)
						notificationBadgeBounds = textArea2;
					break;
			}

			return notificationBadgeBounds;
		}

		private Rectangle GetImageArea()
		{
			UltraListViewItemUIElement uiElement = this.UIElement;

			if (null == uiElement)
				return Rectangle.Empty;

			UIElement textArea = uiElement.GetDescendant(typeof(ImageUIElement));
			if (textArea != null)
				return textArea.Rect;

			return Rectangle.Empty;
		}

		private Rectangle GetTextArea()
		{
			UltraListViewItemUIElement uiElement = this.UIElement;

			if (null == uiElement)
				return Rectangle.Empty;

			UIElement textArea = uiElement.GetDescendant(typeof(TextUIElement));
			if (textArea != null)
				return textArea.Rect;

			return Rectangle.Empty;
		}

		#endregion NotificationBadgeSettings

		#region INotificaitonBadgeProvider Implementation

		Infragistics.Win.AppStyling.ComponentRole Notifications.INotificationBadgeProvider.ComponentRole
		{
			get
			{
				UltraListView control = this.Control;

				if (control != null)
					return control.ComponentRole;

				return null;
			}
		}

		Rectangle Infragistics.Win.Notifications.INotificationBadgeProvider.GetNotificationBadgeBounds()
		{
			return this.GetNotificationBadgeBounds();
		}

		Notifications.INotificationBadgeSettingsOwner Infragistics.Win.Notifications.INotificationBadgeProvider.NotificationBadgeOwner
		{
			get { return this; }
		}

		string Infragistics.Win.Notifications.INotificationBadgeProvider.NotificationBadgeText
		{
			get { return this.NotificationBadgeText; }
		}

		Infragistics.Win.Notifications.NotificationBadgeSettingsResolved Infragistics.Win.Notifications.INotificationBadgeProvider.NotificationBadgeSettingsResolved
		{
			get 
			{
				if (this.notificationBadgeSettingsResolved == null)
				{
					this.notificationBadgeSettingsResolved = new ItemNotificationBadgeSettingsResolved(this);

					// Set the default ui role.
					this.notificationBadgeSettingsResolved.DefaultUIRoleName = UltraListViewRoleInfo.ToName(UltraListViewApplicationStylingRole.ListViewItemNotificationBadge);
				}

				return this.notificationBadgeSettingsResolved;
			}
		}

		#endregion INotificaitonBadgeProvider Implementation

		#region INotificationBadgeSettingsOwner Implementation

		Notifications.NotificationBadgeSettings Infragistics.Win.Notifications.INotificationBadgeSettingsOwner.NotificationBadgeSettings
		{
			get { return this.notificationBadgeSettings; }
		}

		Notifications.INotificationBadgeSettingsOwner Infragistics.Win.Notifications.INotificationBadgeSettingsOwner.Parent
		{
			get 
			{
				UltraListView control = this.Control;

				if (control != null)
				{
					// Badge settings are inherited from the control's item settings only when
					// those hold non-default values; otherwise from the control itself.
					if (control.ShouldSerializeItemSettings())
						return control.ItemSettings;
					
					return control;
				}

				return null;
			}
		}

		bool Infragistics.Win.Notifications.INotificationBadgeSettingsOwner.HasNotificationBadgeSettings
		{
			get { return this.HasNotificationBadgeSettings; }
		}

		#endregion INotificationBadgeSettingsOwner Implementation

		#endregion Item Notification Badges
	}
}
