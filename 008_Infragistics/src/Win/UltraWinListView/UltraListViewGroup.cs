using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Notifications;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// Encapsulates the information necessary to display and manage a group of items in an <see cref="UltraListView"/>.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(UltraListViewGroupTypeConverter))]
	public class UltraListViewGroup : KeyedSubObjectBase, ISerializable, IDeserializationCallback, INotificationBadgeProvider, INotificationBadgeSettingsOwner
	{
		#region Member Variables

		// enabled sub-object-property defaults
		private const bool defaultEnabled = true;

		// visible sub-object-property defaults
		private const bool defaultVisible = true;

		// headerVisible sub-object-property defaults
		private const bool defaultHeaderVisible = true;

		// private variables
		private UltraListViewGroupsCollection parentCollection;
		private bool enabled = defaultEnabled;
		private AppearanceHolder appearanceHolder;
		private bool visible = defaultVisible;
		private string text = string.Empty;
		/// <summary>
		/// Starts at int.MinValue so the first dirty moves it away from the starting value; the
		/// wrap in DirtyVersionNumber returns it to int.MinValue after int.MaxValue.
		/// </summary>
		private int itemsCollectionVersion = int.MinValue;
		private int itemsSortCollectionVersion = int.MinValue;
		/// <summary>
		/// Created lazily by Items and re-verified on every read, so callers always see contents
		/// that match the current version numbers.
		/// </summary>
		private UltraListViewItemsSubsetCollection itemsCollection;
		private bool headerVisible = defaultHeaderVisible;
		/// <summary>
		/// Marked dirty whenever either version number changes, and rebuilt only on the next
		/// VisibleItems read.
		/// </summary>
		private GroupVisibleItemsCollection visibleItemsCollection;
		/// <summary>
		/// Null until HeaderMargins is read; ShouldSerializeHeaderMargins and ResetHeaderMargins
		/// treat null as the default state.
		/// </summary>
		private Margins headerMargins;
		private string notificationBadgeText;
		private NotificationBadgeSettings notificationBadgeSettings;
		/// <summary>
		/// Cached on first access through INotificationBadgeProvider and disposed in OnDispose.
		/// </summary>
		private NotificationBadgeSettingsResolved notificationBadgeSettingsResolved;
		/// <summary>
		/// Stays null while the group has no control, so the getter tries again on each access
		/// until a control exists.
		/// </summary>
		private AccessibleObject headerAccessibilityObject;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <b>UltraListViewGroup</b>.
		/// </summary>
		public UltraListViewGroup()
		{
		}

		/// <summary>
		/// Uses a null key; the key is then supplied by the base class and feeds TextResolved when
		/// Text is empty.
		/// </summary>
		internal UltraListViewGroup(UltraListViewGroupsCollection parentCollection)
			: base(null)
		{
			this.parentCollection = parentCollection;
		}

		internal UltraListViewGroup(UltraListViewGroupsCollection parentCollection, string key)
			: base(key)
		{
			this.parentCollection = parentCollection;
		}

		/// <summary>
		/// Text is stored directly without NotifyPropChange, because no listener can be attached
		/// yet during construction.
		/// </summary>
		internal UltraListViewGroup(UltraListViewGroupsCollection parentCollection, string key, string text)
			: base(key)
		{
			this.parentCollection = parentCollection;
			this.text = text;
		}

		#endregion //Constructor

		#region Public Properties

		#region Appearance

		/// <summary>
		/// Returns or sets an <see cref="AppearanceData"/> object that contains the visual appearance settings for this <see cref="UltraListViewGroup"/>.
		/// </summary>
		/// <remarks>
		/// <para><b>Render Order:</b></para>
		/// <para>These are the objects that affect the appearance in a UltraListViewGroup as well as the resolution order for the this element.  In the
		/// lists below, the objects are ordered from lowest to highest priority, and, for control objects and appearance settings, higher priority
		/// settings will override lower priority settings (e.g. a UltraListViewItem-level setting will override a similar UltraListView-level setting).</para>
		/// <para>Note that some appearance settings (noted below) only take effect when the current application theme is from AppStyling. Such setting will
		/// be resolved as transparent unless AppStyling themes are in use.</para>
		/// <para>1) Appearance settings for the text area of the UltraListViewGroup in this order:</para>
		/// <para> a. Appearance for the <see cref="UltraListViewApplicationStylingRole.ListViewGroupItemArea"/>, if found</para>
		/// <para> b. Appearance for the <see cref="UltraListViewGroup"/></para>
		/// <para> c. Appearance for the <see cref="UltraListView"/> </para>
		/// <para>2) System Colors defined by the Control class or Appearance for the <see cref="UltraListViewGroup"/>, if found</para>
		/// <para>3) Appearance data for the UltraListView </para>
		/// <para>4) Appearance data for <see cref="UltraListViewApplicationStylingRole.ListViewGroupItemArea"/>, if found</para>
		/// </remarks>
		[LocalizedDescription("UltraListViewGroup_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase Appearance
		{
			get
			{
				// create the appearance holder if it has yet to be created
				if (this.appearanceHolder == null)
				{
					this.appearanceHolder = new AppearanceHolder();
					// The handler is hooked exactly once, when the holder is created, so later
					// changes to the appearance bubble up through OnSubObjectPropChanged.
					appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// assign an appearance collection if an owning control has yet to be found
				if (this.appearanceHolder.Collection == null && null != this.Control)
				{
					this.appearanceHolder.Collection = this.Control.Appearances;
				}

				// return the holders appearance data object
				return this.appearanceHolder.Appearance;
			}
			set
			{
				// create the appearance holder if it has yet to be created
				if (this.appearanceHolder == null)
				{
					this.appearanceHolder = new AppearanceHolder();
					appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// assign an appearance collection if an owning control has yet to be found
				if (this.appearanceHolder.Collection == null && null != this.Control)
				{
					this.appearanceHolder.Collection = this.Control.Appearances;
				}

				// set the appearance value
				if (value != this.appearanceHolder.Appearance)
				{
					this.appearanceHolder.Appearance = value;
					this.NotifyPropChange(PropertyIds.Appearance);
				}
			}
		}
		/// <summary>
		/// Returns true if the <see cref="Appearance"/> property is set.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Use this property to determine if the <see cref="Appearance"/> is in it's default state.
		/// </para>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get
			{
				return (null != this.appearanceHolder && this.appearanceHolder.HasAppearance);
			}
		}

		/// <summary>
		/// Returns true if the Appearance property should be serialized
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Determines if the <see cref="Appearance"/> property has been set.
		/// It's "ShouldSerialize" method is checked to determine if properties
		/// on the appearance object should be serialized.
		/// </p>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeAppearance()
		{
			// Checks HasAppearance first because appearanceHolder may be null.
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Appearance to it's default state.
		/// </summary>
		/// <remarks>
		/// <para class="body">Calling this method will trigger the <see cref="ISubObject.SubObjectPropChanged"/> event if <see cref="Appearance"/> is set before calling this method.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			// Skipped when no appearance is set, so resetting an untouched group raises no
			// notification.
			if (this.HasAppearance)
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.Appearance);
			}
		} 
		#endregion Appearance

		#region Control

		/// <summary>
		/// Gets the associated control.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraListView Control
		{
			get
			{
				if (this.parentCollection == null)
					return null;
				else
					return this.parentCollection.Control;
			}
		} 
		#endregion //Control

		#region Enabled

		/// <summary>
		/// Returns or sets a value indicating if the items in the <b>UltraListViewGroup</b> are enabled.
		/// </summary>
		[LocalizedDescription("UltraListViewGroup_P_Enabled")]
		[LocalizedCategory("LC_Behavior")]
		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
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
		/// Returns true if <see cref="Enabled"/> should be persisted.
		/// </summary>
		/// <remarks>
		/// <para class="body">This method is used by the property browser associated with the <see cref="Enabled"/> property determine if the property is set.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeEnabled()
		{
			return this.enabled != UltraListViewGroup.defaultEnabled;
		}

		/// <summary>
		/// Resets the <see cref="Enabled"/> property to its default value.
		/// </summary>
		/// <remarks>
		/// <para class="body">Resetting <see cref="Enabled"/> triggers the <see cref="ISubObject.SubObjectPropChanged"/> event if <see cref="Enabled"/> is set before calling this method.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetEnabled()
		{
			this.Enabled = UltraListViewGroup.defaultEnabled;
		}

		internal bool EnabledResolved
		{
			get
			{
				// The group is disabled when either it or the owning control is disabled; with no
				// control, only the group's own flag counts.
				if ( false == this.Enabled )
					return false;

				UltraListView ctl = this.Control;
				if ( ctl != null && ctl.Enabled == false )
					return false;

				return true;
			}
		}

		#endregion //Enabled

		#region HeaderVisible

		/// <summary>
		/// Returns or sets a value indicating if the group header is visible.
		/// </summary>
		[LocalizedDescription("UltraListViewGroup_P_HeaderVisible")]
		[LocalizedCategory("LC_Behavior")]
		public bool HeaderVisible
		{
			get
			{
				return this.headerVisible;
			}
			set
			{
				if (value != this.headerVisible)
				{
					this.headerVisible = value;
					this.NotifyPropChange(PropertyIds.HeaderVisible);
				}
			}
		}

		/// <summary>
		/// Returns true if <see cref="HeaderVisible"/> should be persisted.
		/// </summary>
		/// <remarks>
		/// <para class="body">This method is used by the property browser associated with the <see cref="HeaderVisible"/> property determine if the property is set.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeHeaderVisible()
		{
			return this.headerVisible != UltraListViewGroup.defaultHeaderVisible;
		}

		/// <summary>
		/// Resets the <see cref="HeaderVisible"/> property to its default value.
		/// </summary>
		/// <remarks>
		/// <para class="body">Resetting <see cref="HeaderVisible"/> triggers the <see cref="ISubObject.SubObjectPropChanged"/> event if <see cref="HeaderVisible"/> is set before calling this method.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHeaderVisible()
		{
			this.HeaderVisible = UltraListViewGroup.defaultHeaderVisible;
		}

		/// <summary>
		/// Returns true if the group header should be displayed.
		/// </summary>
		internal bool HeaderVisibleResolved
		{
			get
			{
				UltraListView ctl = this.Control;
				// Only an explicit False on the control hides headers; Default and True both leave
				// the group's own HeaderVisible in charge.
				return
					this.HeaderVisible &&
					(ctl == null || ctl.GroupHeadersVisible != DefaultableBoolean.False);
			}
		}

		#endregion //HeaderVisible

		#region HeaderMargins

		/// <summary>
		/// Gets a reference to the <see cref="Margins"/> object whose properties
		/// are used by this <see cref="UltraListViewGroup"/> to get margins surrounding the
		/// drawing of the header.
		/// </summary>
		/// <remarks>
		/// <para class="body"> This property is exposed to allow runtime access to the <see cref="Margins"/> object.  Users may set properties of the Margins object directly without the property being exposed by the UltraListViewGroup. If the <see cref="Margins"/> object has not been created it will be via this property get. </para>
		/// <para class="body">
		/// The negative (-1) <b>int</b> values in this <see cref="Margins"/> object are used to
		/// to indicate that they should be resolved. For example, the
		/// <see cref="Margins.Left">Margins.Left</see> value is resolved using the
		/// <see cref="UltraListView.GroupHeaderMargins"/> 
		/// <see cref="Margins.Left">Margins.Left</see> property value. Setting the applicable
		/// <see cref="Margins"/> property to -1 will cause the associated resolution logic to
		/// be used.  For example, setting 
		/// HeaderMargins.Left to -1 will cause the GroupHeaderMargins to be used 
		/// to resolve the value.</para>
		/// </remarks>
		[LocalizedDescription("UltraListViewGroup_P_HeaderMargins")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Margins HeaderMargins
		{
			get
			{
				if (this.headerMargins == null)
				{
					// All four sides start at -1, meaning unset, so each side is resolved from the
					// control's GroupHeaderMargins until it is set explicitly.
					this.headerMargins = new Margins(-1, -1, -1, -1, false);
					this.headerMargins.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.headerMargins;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="HeaderMargins"/> property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeHeaderMargins()
		{
			return null != this.headerMargins && this.headerMargins.ShouldSerialize();
		}

		/// <summary>
		/// Resets the HeaderMargins to the default values.  In this case they will go
		/// back to using the Margins object assigned to the UltraListView.GroupHeaderMargins
		/// property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHeaderMargins()
		{
			// A reset with no margins object does nothing and does not create one.
			if (null != this.headerMargins)
				this.headerMargins.Reset();
		}

		/// <summary>
		/// Returns a <see cref="Margins"/> object with all members having non-negative,
		/// resolved values. Members whose values were -1
		/// in the <see cref="HeaderMargins"/> object will be resolved via
		/// the <see cref="UltraListView.GroupHeaderMargins"/> object.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Margins HeaderMarginsResolved
		{
			get
			{
				UltraListView ctl = this.Control;
				Margins gm = this.HeaderMargins;
				// Without a control, zeros stand in for the control-level margins.
				Margins ulvgm = ctl != null ?
					ctl.GroupHeaderMargins :
					new Margins(0, 0, 0, 0, false);

				// Each side comes from the group when the group has set it, otherwise from the
				// control.
				int left = gm.ShouldSerializeLeft() ? gm.Left : ulvgm.Left;
				int top = gm.ShouldSerializeTop() ? gm.Top : ulvgm.Top;
				int right = gm.ShouldSerializeRight() ? gm.Right : ulvgm.Right;
				int bottom = gm.ShouldSerializeBottom() ? gm.Bottom : ulvgm.Bottom;

				// Any side that is still negative falls back: left to the default horizontal
				// spacing, bottom to the default vertical spacing, and top and right to 0. For
				// example, group (-1,5,-1,-1) with control (-1,-1,3,-1) gives
				// (defaultHorizontalHeaderSpacing,5,3,defaultVerticalHeaderSpacing).
				left = left >= 0 ? left : GroupMetrics.defaultHorizontalHeaderSpacing;
				top = top >= 0 ? top : 0;
				right = right >= 0 ? right : 0;
				bottom = bottom >= 0 ? bottom : GroupMetrics.defaultVerticalHeaderSpacing;

				return new Margins(left, top, right, bottom, false);
			}
		}

		internal int HeaderMarginsTotalHeightResolved
		{
			get
			{
				Margins m = this.HeaderMarginsResolved;
				// Uses resolved values, so the sum is never negative; with top 5 and bottom 4 this
				// returns 9.
				return m.Top + m.Bottom;
			}
		}

		#endregion //HeaderMargins

		#region HeaderUIElement

		/// <summary>
		/// Returns the <see cref="UltraListViewGroupHeaderUIElement"/> associated with this
		/// group or null if no such element exists.
		/// </summary>
		public UltraListViewGroupHeaderUIElement HeaderUIElement
		{
			get
			{
				UltraListView ctl = this.Control;
				if (ctl == null)
					return null;

				UIElement uiElement = ctl.UIElement;
				if (uiElement == null)
					return null;

				// Finds the header element by searching the control's element tree for one whose
				// context is this group; returns null when no such element exists, for example
				// while the header is hidden.
				return uiElement.GetDescendant(typeof(UltraListViewGroupHeaderUIElement), this) as UltraListViewGroupHeaderUIElement;
			}
		}

		#endregion //HeaderUIElement

		#region Index

		/// <summary>
		/// Gets the index of the group in the collection.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[MergableProperty(false)]
		public int Index
		{
			get 
			{
				if (this.parentCollection == null)
					return -1;

				return this.parentCollection.IndexOf(this);
			}
		} 
		#endregion //Index

		#region Items

		/// <summary>
		/// Gets the <see cref="UltraListViewItemsSubsetCollection"/> associated with the <b>UltraListViewGroup</b>
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraListViewItemsSubsetCollection Items
		{
			get 
			{
				// Created lazily, but VerifyCollection runs on every access so the subset matches
				// the control's current items.
				if (this.itemsCollection == null)
					this.itemsCollection = new UltraListViewItemsSubsetCollection(this);

				this.itemsCollection.VerifyCollection();
				return this.itemsCollection;
			}
		} 

		
		/// <summary>
		/// Gets the internal version number for the items collection.
		/// </summary>
		internal int ItemsCollectionVersion
		{
			get
			{
				return this.itemsCollectionVersion;
			}
		}
		/// <summary>
		/// Gets the internal version number for the sorted items collection.
		/// </summary>
		internal int ItemsSortCollectionVersion
		{
			get
			{
				return this.itemsSortCollectionVersion;
			}
		}

		/// <summary>
		/// Used to dirty the version number for the items collection.
		/// </summary>
		internal void DirtyItemsCollectionVersionNumber()
		{
			this.DirtyVersionNumber(ref this.itemsCollectionVersion);
		}

		/// <summary>
		/// Used to dirty the version number for the items sort collection.
		/// </summary>
		internal void DirtyItemsSortCollectionVersionNumber()
		{
			this.DirtyVersionNumber(ref this.itemsSortCollectionVersion);
		}

		/// <summary>
		/// Marks the visible-items cache stale together with the version bump, so VisibleItems
		/// rebuilds on its next read.
		/// </summary>
		private void DirtyVersionNumber(ref int versionNumber)
		{
			if (this.visibleItemsCollection != null)
				this.visibleItemsCollection.IsDirty = true;

			// Wraps from int.MaxValue to int.MinValue instead of overflowing, so the version keeps
			// cycling.
			if (versionNumber == int.MaxValue)
				versionNumber = int.MinValue;
			else
				versionNumber++;
		}

		/// <summary>
		/// Copies the control-wide version into this group; it does nothing while the group has no
		/// control.
		/// </summary>
		internal void SynchronizeItemsCollectionVersionNumber()
		{
			UltraListView ctl = this.Control;
			if (ctl != null)
				this.itemsCollectionVersion = ctl.versionNumberManager.GroupItemsCollectionVersion;
		}

		internal void SynchronizeItemsSortCollectionVersionNumber()
		{
			UltraListView ctl = this.Control;
			if (ctl != null)
				this.itemsSortCollectionVersion = ctl.versionNumberManager.GroupItemsSortCollectionVersion;
		}

		#endregion // Items

		#region GroupsCollection
			
		/// <summary>
		/// Gets the collection that the group is in.
		/// </summary>
		internal UltraListViewGroupsCollection GroupsCollection
		{
			get
			{
				return this.parentCollection;
			}
		}

		#endregion //GroupsCollection

		#region Text

		/// <summary>
		/// Returns or sets a text string associated with the group.
		/// </summary>
		[LocalizedDescription("UltraListViewGroup_P_Text")]
		[LocalizedCategory("LC_Behavior")]
		public string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				if (value != this.text)
				{
					this.text = value;
					this.NotifyPropChange(PropertyIds.Text);
				}
			}
		}

		/// <summary>
		/// Returns true if <see cref="Text"/> should be persisted.
		/// </summary>
		/// <remarks>
		/// <para class="body">This method is used by the property browser associated with the <see cref="Text"/> property determine if the property is set.</para> 
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeText()
		{
			// Null counts as a set value here, since only string.Empty is treated as the default.
			return this.text != string.Empty;
		}

		/// <summary>
		/// Resets the <see cref="Text"/> property to its default value.
		/// </summary>
		/// <remarks>
		/// <para class="body">Resetting <see cref="Text"/> triggers the <see cref="ISubObject.SubObjectPropChanged"/> event if <see cref="Text"/> is set before calling this method.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetText()
		{
			this.Text = string.Empty;
		}
		
		internal string TextResolved
		{
			get
			{
				// Falls back to the key when text is null or empty, and to string.Empty when both
				// are empty; the accessibility name and value use this result.
				if ( this.text != null && this.text.Length > 0 )
					return this.text;

				string key = this.Key;
				if ( key != null && key.Length > 0 )
					return key;

				return string.Empty;
			}
		}

		#endregion //Text
		
		#region Visible

		/// <summary>
		/// Returns or sets a value indicating whether the group is visible.
		/// </summary>
		[LocalizedDescription("UltraListViewGroup_P_Visible")]
		[LocalizedCategory("LC_Behavior")]
		public bool Visible
		{
			get
			{
				return this.visible;
			}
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
		/// Returns true if <see cref="Visible"/> should be persisted.
		/// </summary>
		/// <remarks>
		/// <para class="body">This method is used by the property browser associated with the <see cref="Visible"/> property determine if the property is set.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeVisible()
		{
			return this.visible != UltraListViewGroup.defaultVisible;
		}

		/// <summary>
		/// Resets the <see cref="Visible"/> property to its default value.
		/// </summary>
		/// <remarks>
		/// <para class="body">Resetting <see cref="Visible"/> triggers the <see cref="ISubObject.SubObjectPropChanged"/> event if <see cref="Visible"/> is set before calling this method.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetVisible()
		{
			this.Visible = UltraListViewGroup.defaultVisible;
		}

		internal bool VisibleResolved
		{
			get
			{
				// A group with no items is never shown, even when Visible is true; reading Items
				// here also re-verifies the item subset.
				if ( false == this.Visible || this.Items.Count == 0 )
					return false;

				return true;
			}
		}

		#endregion //Visible

		#region VisibleItems

		/// <summary>
		/// Gets the collection of currently visible items in the group.
		/// </summary>
		/// <remarks>
		/// <para class="body">We will internally monitor the collection for need to update and return the 
		/// updated collection object to the caller.</para>
		/// </remarks>
		internal GroupVisibleItemsCollection VisibleItems
		{
			get
			{
				// create the collection it it doesn't exist
				if (this.visibleItemsCollection == null)
					this.visibleItemsCollection = new GroupVisibleItemsCollection(this);

				// verify the collection contents if they are dirty
				if (this.visibleItemsCollection.IsDirty)
					this.visibleItemsCollection.VerifyCollection();

				return this.visibleItemsCollection;
			}
		}
			
		#endregion //VisibleItems

		#endregion //Public Properties

		#region Reset

		/// <summary>
		/// Resets the properties of the <see cref="UltraListViewGroup"/> object to
		/// their default values. This method will not affect the Key or <see cref="ISubObject"/>
		/// objects assigned to this group. Those must be reset individually.
		/// </summary>
		public void Reset()
		{
			// Key and any custom ISubObject values are left as they are; each step notifies only
			// when its value actually changes.
			this.ResetAppearance();
			this.ResetEnabled();
			this.ResetHeaderVisible();
			this.ResetHeaderMargins();
			this.ResetText();
			this.ResetVisible();
			this.ResetNotificationBadgeText();
			this.ResetNotificationBadgeSettings();
		}
		#endregion //Reset	
			
		#region ShouldSerialize

		/// <summary>
		/// Returns true if the <see cref="UltraListViewGroup"/> object has a member variable whose
		/// value has been set to something other than its default value.
		/// </summary>
		public bool ShouldSerialize()
		{
			// Returns true as soon as any single property differs from its default.
			return
				this.ShouldSerializeAppearance() ||
				this.ShouldSerializeEnabled() ||
				this.ShouldSerializeHeaderVisible() ||
				this.ShouldSerializeHeaderMargins() ||
				this.ShouldSerializeText() ||
				this.ShouldSerializeNotificationBadgeText() ||
				this.ShouldSerializeNotificationBadgeSettings() ||
				this.ShouldSerializeVisible();
		}
		#endregion //ShouldSerialize


		/// <summary>
		/// Initializes the parentCollection (GroupsCollection) for a created <see cref="UltraListViewGroup"/>.
		/// </summary>
		/// <param name="parentCollection">The parent collection the group will be part of.</param>
		internal void InitCollection(UltraListViewGroupsCollection parentCollection)
		{
			this.parentCollection = parentCollection;
		}

		/// <summary>
		/// Returns the resolved BackColor, ImageBackColor, BorderColor, and BorderColor2 for an item area
		/// of the <see cref="UltraListViewGroup"/>.
		/// </summary>
		internal void ResolveItemAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) 
		{
			// Filter out requests for appearence properties we aren't interested in
			requestedProps = requestedProps & (UltraListViewItemAppearanceManager.BackgroundProperties | 
				UltraListViewItemAppearanceManager.ImageBackgroundProperties);

			// Nothing left to resolve after filtering.
			if (requestedProps == 0)
				return;

			// Verify the control and component role
			UltraListView ctl = this.Control;
			UltraListViewRole role = ctl != null ? ctl.ComponentRole as UltraListViewRole : null;
			// With no role, resolution runs as SchemaLast, so control settings win over the
			// styling role.
			ResolutionOrderInfo roInfo = role != null ?
				role.GetResolutionOrderInfo() :
				new ResolutionOrderInfo(ResolutionOrder.SchemaLast);

			UIRole uiRole = role != null ? role.GetRole(UltraListViewRoleInfo.ToInteger(UltraListViewApplicationStylingRole.ListViewGroupItemArea)) : null;
			RoleState state = RoleState.Normal;

			if ( roInfo.UseStyleBefore )
				ApplicationStylingUtilities.ResolveAppearance(uiRole, state, ref appearance, ref requestedProps);

			if (roInfo.UseControlInfo)
			{
				// Group appearance merges before the control's GroupAppearance, so group-level
				// values take priority; MergeData clears each flag it satisfies.
				if (this.HasAppearance && Appearance.HavePropertiesBeenSet(requestedProps))
					Appearance.MergeData(ref appearance, ref requestedProps);

				if (ctl != null && ctl.HasGroupAppearance)
					ctl.GroupAppearance.MergeData(ref appearance, ref requestedProps);
			}

			if ( roInfo.UseStyleAfter )
				ApplicationStylingUtilities.ResolveAppearance(uiRole, state, ref appearance, ref requestedProps);

			// Resolve any remaining properties
			if (null != ctl)
				ctl.ResolveGroupAppearanceUltimateDefaults(ref appearance, ref requestedProps);
		}


		/// <summary>
		/// Returns the resolved Appearance for the specified part of the UltraListViewGroup.
		/// </summary>
		internal void ResolveHeaderAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (requestedProps == 0)
				return;

			// Verify the control and component role
			UltraListView ctl = this.Control;
			UltraListViewRole role = ctl != null ? ctl.ComponentRole as UltraListViewRole : null;
			ResolutionOrderInfo roInfo = role != null ?
				role.GetResolutionOrderInfo() :
				new ResolutionOrderInfo(ResolutionOrder.SchemaLast);

			UIRole uiRole = role != null ? role.GetRole(UltraListViewRoleInfo.ToInteger(UltraListViewApplicationStylingRole.ListViewGroupHeader)) : null;
			RoleState state = RoleState.Normal;

			if ( roInfo.UseStyleBefore )
				ApplicationStylingUtilities.ResolveAppearance(uiRole, state, ref appearance, ref requestedProps);

			// The requested flags are captured before control info clears them, so the style-after
			// pass can ask for them again.
			bool isBackColorRequested = ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor;
			bool isImageBackgroundRequested = ( requestedProps & AppearancePropFlags.ImageBackground ) == AppearancePropFlags.ImageBackground;

			if ( roInfo.UseControlInfo )
			{
				// Since the header element is rendered using the item-area element then
				// we want to handle our legacy behavior in which the header element would
				// by default use the color of the owning control. Otherwise the item-area
				// and header elements would render using different colors, unless they
				// were explicitly set.
				if ( isBackColorRequested )
				{
					// The header's control-level background is forced to transparent so the item
					// area behind it shows through, unless the style-after pass supplies one.
					appearance.BackColor = Color.Transparent;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if ( isImageBackgroundRequested )
				{
					appearance.ImageBackground = null;
					requestedProps &= ~AppearancePropFlags.ImageBackground;
				}

				if (this.HasAppearance && Appearance.HavePropertiesBeenSet(requestedProps))
					Appearance.MergeData(ref appearance, ref requestedProps);

				if (ctl != null && ctl.HasGroupAppearance)
					ctl.GroupAppearance.MergeData(ref appearance, ref requestedProps);
			}

			if (roInfo.UseStyleAfter)
			{
				// Flags cleared during the control pass are requested again, so the styling role
				// may still provide a header background.
				if (isBackColorRequested)
					requestedProps |= AppearancePropFlags.BackColor;

				if (isImageBackgroundRequested)
					requestedProps |= AppearancePropFlags.ImageBackground;

				ApplicationStylingUtilities.ResolveAppearance(uiRole, state, ref appearance, ref requestedProps);
			}

			#region Set-Transparent-If-Not-Resolved

			// A background still unresolved after styling becomes transparent here, so the
			// control's defaults never paint the header background.
			AppearancePropFlags appearanceFlags = AppearancePropFlags.BackColor;
			if ( ( requestedProps & appearanceFlags ) == appearanceFlags && false == appearance.HasPropertyBeenSet( appearanceFlags ) )
			{
				appearance.BackColor = Color.Transparent;
				requestedProps &= ~appearanceFlags;
			}

			appearanceFlags = AppearancePropFlags.ImageBackground;
			if ( ( requestedProps & appearanceFlags ) == appearanceFlags && false == appearance.HasPropertyBeenSet( appearanceFlags ) )
			{
				appearance.ImageBackground = null;
				requestedProps &= ~appearanceFlags;
			}

			#endregion // Set-Transparent-If-Not-Resolved

			if (null != ctl)
				ctl.ResolveGroupAppearanceUltimateDefaults(ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Invoked when sub objects are modified.
		/// </summary>
		/// <param name="propChangeInfo"></param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{			
			// Group is only a fallback id for changes from sources not matched below.
			PropertyIds ids = PropertyIds.Group; // use this property as fallthrough since its not relevent
			
			if (this.headerMargins != null && propChangeInfo.Source == this.headerMargins)
				ids = PropertyIds.HeaderMargins;
			else if (this.notificationBadgeSettings != null && propChangeInfo.Source == this.notificationBadgeSettings)
				base.NotifyPropChange(PropertyIds.NotificationBadgeSettings, propChangeInfo);
			else if (this.appearanceHolder != null && propChangeInfo.Source == this.appearanceHolder.RootAppearance)
				ids = PropertyIds.Appearance;

			this.NotifyPropChange(ids, propChangeInfo);
		}

		#region ISerializable Interface Method

		/// <summary>
		/// Only values that differ from their defaults are written, matching the ShouldSerialize
		/// checks, so a default group produces an empty entry list.
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if ( this.ShouldSerializeAppearance() )
				Utils.SerializeProperty(info, "Appearance", this.appearanceHolder);

			if ( this.ShouldSerializeEnabled() )
				Utils.SerializeProperty(info, "Enabled", this.Enabled);

			if ( this.ShouldSerializeHeaderVisible() )
				Utils.SerializeProperty(info, "HeaderVisible", this.HeaderVisible);

			if ( this.ShouldSerializeHeaderMargins() )
				Utils.SerializeProperty(info, "HeaderMargins", this.HeaderMargins);

			if ( this.ShouldSerializeText() )
				Utils.SerializeProperty(info, "Text", this.Text);

			if (this.ShouldSerializeVisible())
				Utils.SerializeProperty(info, "Visible", this.Visible);

			if (this.ShouldSerializeNotificationBadgeText())
				Utils.SerializeProperty(info, "NotificationBadgeText", this.NotificationBadgeText);

			if (this.ShouldSerializeNotificationBadgeSettings())
				Utils.SerializeProperty(info, "NotificationBadgeSettings", this.notificationBadgeSettings);
		}

		/// <summary>
		/// Initialized a new <see cref="UltraListViewGroup"/> from serialized data.
		/// </summary>
		/// <param name="info">Serialization data.</param>
		/// <param name="context">Streaming contxt.</param>
		protected UltraListViewGroup(SerializationInfo info, StreamingContext context)
		{
			// Resets first so that any property missing from the stream keeps its default value.
			this.Reset();

			SerializationInfoEnumerator en = info.GetEnumerator();

			while (en.MoveNext())
			{
				SerializationEntry entry = en.Current;

				switch (entry.Name)
				{
					case "Appearance":
						// The appearance holder is not hooked here; OnDeserialization attaches the
						// handler after the object graph is complete.
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), this.appearanceHolder);
						break;

					case "Enabled":
						this.enabled = (bool)Utils.DeserializeProperty(entry, typeof(bool), enabled);
						break;

					case "HeaderVisible":
						this.headerVisible = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.headerVisible);
						break;

					case "HeaderMargins":
						this.headerMargins = (Margins)Utils.DeserializeProperty(entry, typeof(Margins), this.headerMargins);
						break;
						
					case "Text":
						this.text = (string)Utils.DeserializeProperty(entry, typeof(string), this.text);
						break;

					case "Visible":
						this.visible = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.visible);
						break;
					
					// Notification Badge
					case "NotificationBadgeText":
						this.notificationBadgeText = (string)Utils.DeserializeProperty(entry, typeof(string), this.notificationBadgeText);
						break;

					// Notification Badge
					case "NotificationBadgeSettings":
						// Assigns through the property, so badge settings get their change handler
						// right away, unlike appearance and margins.
						this.NotificationBadgeSettings = (NotificationBadgeSettings)Utils.DeserializeProperty(entry, typeof(NotificationBadgeSettings), this.notificationBadgeSettings);
						break;
				}
			}
		} 

		#endregion //ISerializable Interface Method

		#region IDeserializationCallback Method

		void IDeserializationCallback.OnDeserialization(object sender)
		{
			// Hooks handlers that the deserializing constructor skipped for the appearance holder
			// and the margins.
			if (null != this.appearanceHolder)
				this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if (this.headerMargins != null)
				this.headerMargins.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.OnDeserialization(sender);
		}

		/// <summary>
		/// Invoked after deserialization has occurred.
		/// </summary>
		protected virtual void OnDeserialization(object sender)
		{
		}

		#endregion //IDeserializationCallback Method

		#region NotificationBadgeText

		/// <summary>
		/// Provides text that typically overrides the element's own displayed text. The amount of text to display is usually defined by <see cref="NotificationBadgeSettings.MaximumTextLength"/>.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("UltraListViewGroup_P_NotificationBadgeText")]
		[Localizable(true)]
		public string NotificationBadgeText
		{
			get
			{
				return this.notificationBadgeText;
			}
			set
			{
				// Null and empty are distinct values here, so switching between them still raises
				// a notification.
				if (this.NotificationBadgeText != value)
				{
					this.notificationBadgeText = value;
					this.NotifyPropChange(PropertyIds.NotificationBadgeText);
				}
			}
		}

		/// <summary>
		/// Determines if the <see cref="NotificationBadgeText"/> property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected internal bool ShouldSerializeNotificationBadgeText()
		{
			// Null and empty both count as unset.
			return !string.IsNullOrEmpty(this.notificationBadgeText);
		}

		/// <summary>
		/// Resets the <see cref="NotificationBadgeText"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNotificationBadgeText()
		{
			this.NotificationBadgeText = null;
		}
		
		#endregion NotificationBadgeText

		#region NotificationBadgeSettings

		/// <summary>
		/// Provides the settings used to control the display of the notification badge for the <see cref="UltraListViewGroup"/>.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("UltraListViewGroup_P_NotificationBadgeSettings")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NotificationBadgeSettings NotificationBadgeSettings
		{
			get
			{
				if (this.notificationBadgeSettings == null)
				{
					this.notificationBadgeSettings = new NotificationBadgeSettings();
					notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.notificationBadgeSettings;
			}
			set
			{
				// The handler moves from the old settings object to the new one, so a replaced
				// instance no longer raises change events on this group.
				if (this.notificationBadgeSettings != value)
				{
					if (this.notificationBadgeSettings != null)
						notificationBadgeSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

					this.notificationBadgeSettings = value;

					if (this.notificationBadgeSettings != null)
						notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

					this.NotifyPropChange(PropertyIds.NotificationBadgeSettings);
				}
			}
		}

		/// <summary>
		/// Gets a boolean value indicating whether the NotificationBadgeSettings property has been set and is not null.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool HasNotificationBadgeSettings
		{
			get
			{
				return this.notificationBadgeSettings != null;
			}
		}

		/// <summary>
		/// Determines if the <see cref="NotificationBadgeSettings"/> property should be serialized.
		/// </summary>
		public bool ShouldSerializeNotificationBadgeSettings()
		{
			return this.notificationBadgeSettings != null &&
				this.notificationBadgeSettings.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="NotificationBadgeSettings"/> property to its default value.
		/// </summary>
		public void ResetNotificationBadgeSettings()
		{
			// Sets to null rather than to defaults; the getter creates a fresh instance on the
			// next read.
			this.NotificationBadgeSettings = null;
		}

		#endregion NotificationBadgeSettings

		#region Misc

		/// <summary>
		/// Returns the bounds within which the notification badge is displayed.
		/// </summary>
		protected virtual Rectangle GetNotificationBadgeBounds()
		{
			// Returns empty when there is no header element, meaning no badge is shown.
			UltraListViewGroupHeaderUIElement groupHeader = this.HeaderUIElement;

			if (groupHeader == null)
				return Rectangle.Empty;

			Rectangle bounds = groupHeader.Rect;

			// Child elements are verified first so the image and text descendants searched below
			// have current bounds.
			groupHeader.VerifyChildElements();

			DisplayArea displayArea = ((INotificationBadgeProvider)this).NotificationBadgeSettingsResolved.PreferredDisplayArea;

			switch (displayArea)
			{
				// Whole and Auto prefer the image area, then the text area, then the whole header
				// rectangle; any other display area keeps the whole header.
				case DisplayArea.Whole:
				case DisplayArea.Auto:
					Rectangle imageArea = this.GetImageArea();

					if (imageArea != Rectangle.Empty)
						bounds = imageArea;
					else
					{
						Rectangle textArea = this.GetTextArea();

						if (textArea != Rectangle.Empty)
							bounds = textArea;
					}
					break;

				case DisplayArea.Text:
					Rectangle area = this.GetTextArea();

					if (area != Rectangle.Empty)
						bounds = area;
					break;
			}

			return bounds;
		}

		private Rectangle GetImageArea()
		{
			UltraListViewGroupHeaderUIElement groupHeader = this.HeaderUIElement;

			if (groupHeader == null)
				return Rectangle.Empty;

			UIElement imageElement = groupHeader.GetDescendant(typeof(ImageUIElement));

			if (imageElement != null)
				return imageElement.Rect;

			return Rectangle.Empty;
		}

		private Rectangle GetTextArea()
		{
			UltraListViewGroupHeaderUIElement groupHeader = this.HeaderUIElement;

			if (groupHeader == null)
				return Rectangle.Empty;

			UIElement textElement = groupHeader.GetDescendant(typeof(TextUIElement));

			if (textElement != null)
				return textElement.Rect;

			return Rectangle.Empty;
		}
		#endregion Misc

		#region INotificationBadgeProvider Members

		ComponentRole INotificationBadgeProvider.ComponentRole
		{
			get
			{
				UltraListView control = this.Control;

				return control != null ? control.ComponentRole : null;
			}
		}

		Rectangle INotificationBadgeProvider.GetNotificationBadgeBounds()
		{
			return this.GetNotificationBadgeBounds();
		}

		INotificationBadgeSettingsOwner INotificationBadgeProvider.NotificationBadgeOwner
		{
			get { return this; }
		}

		string INotificationBadgeProvider.NotificationBadgeText
		{
			get
			{
				return this.NotificationBadgeText;
			}
		}

		NotificationBadgeSettingsResolved INotificationBadgeProvider.NotificationBadgeSettingsResolved
		{
			get
			{
				// Created once; its UI role name defaults to the group-badge styling role.
				if (this.notificationBadgeSettingsResolved == null)
					this.notificationBadgeSettingsResolved = new NotificationBadgeSettingsResolved(this) 
					{ 
						DefaultUIRoleName = UltraListViewRoleInfo.ToName(UltraListViewApplicationStylingRole.ListViewGroupNotificationBadge) 
					};
				
				return this.notificationBadgeSettingsResolved;
			}
		}

		NotificationBadgeSettings INotificationBadgeSettingsOwner.NotificationBadgeSettings
		{
			// Returns the raw field, which may be null, so the getter does not create settings
			// just for resolution.
			get { return this.notificationBadgeSettings; }
		}

		INotificationBadgeSettingsOwner INotificationBadgeSettingsOwner.Parent
		{
			get
			{
				UltraListView control = this.Control;

				// Unset badge settings resolve through the control's group-level proxy; with no
				// control there is no parent.
				return control != null ? control.GroupNotificationSettingsProxy : null;
			}
		}

		bool INotificationBadgeSettingsOwner.HasNotificationBadgeSettings
		{
			get
			{
				return this.HasNotificationBadgeSettings;
			}
		}
		#endregion
		
		/// <summary>
		/// Performs the work of disposable the receiver.
		/// </summary>
		protected override void OnDispose()
		{
			// Each handler is detached before release, so disposed sub-objects can no longer raise
			// events on this group.
			if (this.appearanceHolder != null)
			{
				appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolder = null;
			}

			if (this.headerMargins != null)
			{
				headerMargins.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				// Margins and badge settings are disposed, while the appearance holder is only
				// unhooked and dropped.
				this.headerMargins.Dispose();
				this.headerMargins = null;
			}

			if (this.notificationBadgeSettings != null)
			{
				notificationBadgeSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.notificationBadgeSettings.Dispose();
				this.notificationBadgeSettings = null;
			}

			if (this.notificationBadgeSettingsResolved != null)
			{
				this.notificationBadgeSettingsResolved.Dispose();
				this.notificationBadgeSettingsResolved = null;
			}

			base.OnDispose();
		}

		#region HeaderAccessibilityObject

		/// <summary>
		/// Returns the accessible object representing the header of the group.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AccessibleObject HeaderAccessibilityObject
		{
			get
			{
				if (this.headerAccessibilityObject == null)
				{
					UltraListView ctl = this.Control;
					if (ctl != null)
						this.headerAccessibilityObject = ctl.CreateAccessibilityInstance(this);
				}

				return this.headerAccessibilityObject;
			}
		}

		#endregion //HeaderAccessibilityObject

		#region UltraListViewGroupTypeConverter Class

		/// <summary>
		/// TypeConverter for UltraListViewGroupTypeConverter so that it can be serialized as source by the release code generator.
		/// </summary>
		public sealed class UltraListViewGroupTypeConverter : TypeConverter
		{
			#region CanConvertTo
			/// <summary>
			/// Returns whether this converter can convert the object to the specified type, using the specified context.
			/// </summary>
			/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
			/// <param name="destinationType">A <b>Type</b> that represents the type to convert to.</param>
			/// <returns>true if this converter can perform the conversion.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				// We can convert to an InstanceDescriptor.
				if (destinationType == typeof(InstanceDescriptor))
					return true;

				// All other destination types fall back to the default TypeConverter behavior.
				return base.CanConvertTo(context, destinationType);
			}
			#endregion //CanConvertTo

			#region ConvertTo
			/// <summary>
			/// Converts the given value object to the specified type, using the specified context and culture information.
			/// </summary>
			/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
			/// <param name="culture">A <see cref="CultureInfo"/>. If <b>null</b> the current culture is assumed.</param>
			/// <param name="value">The <b>Object</b> to convert.</param>
			/// <param name="destinationType">A <b>Type</b> that represents the type to convert the value to.</param>
			/// <exception cref="ArgumentNullException">If the destinationType paramater is <b>null</b>.</exception>
			/// <exception cref="NotSupportedException">If the conversion cannot be performed.</exception>
			/// <returns>A <b>System.Object</b> that represents the converted value.</returns>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == null)
					throw new ArgumentNullException(Infragistics.Shared.SR.GetString("LE_V2_Exception_13"));

				// The instance is described through the parameterless constructor with an
				// incomplete descriptor, so property values are written separately.
				if (destinationType == typeof(InstanceDescriptor) && value is UltraListViewGroup)
				{
					// Produce an instance descriptor using the parameterless constructor:
					ConstructorInfo ci = value.GetType().GetConstructor(new Type[] { });

					if (ci != null)
						return new InstanceDescriptor(ci, new object[] { }, false);
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
			#endregion //ConvertTo
		}

		#endregion UltraListViewGroupTypeConverter Class

		#region HeaderAccessibleObject

		/// <summary>
		/// Provides support for accessibility of the <see cref="UltraListViewGroup"/> class.
		/// </summary>
		public class HeaderAccessibleObject : AccessibleObjectWrapper
		{
			#region Private Members
			private UltraListViewGroup group;
			#endregion //Private Members

			#region Constructor
			/// <summary>
			/// Creates an instance of the <see cref="HeaderAccessibleObject"/> class.
			/// </summary>
			/// <param name="group">The <see cref="UltraListViewGroup"/> with which the object is associated.</param>
			public HeaderAccessibleObject(UltraListViewGroup group)
			{
				// Every member reads the group, so a null group is rejected up front.
				if (group == null)
					throw new ArgumentNullException("group");

				this.group = group;
			}
			#endregion //Constructor

			#region Base Class Overrides

			#region Bounds
			/// <summary>
			/// Gets the location and size of the accessible object.
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					Rectangle rect = Rectangle.Empty;
					UIElement groupUIElement = this.group.HeaderUIElement;

					if (groupUIElement != null)
						rect = groupUIElement.Rect;

					// Converts the header's client rectangle to screen coordinates; with no header
					// element the empty rectangle is still converted.
					Control ctrl = this.group.Control;

					if (ctrl != null)
						rect = ctrl.RectangleToScreen(rect);

					return rect;
				}
			}
			#endregion //Bounds	
    
			#region GetChild
			/// <summary>
			/// Gets the child <see cref="UltraListViewItem"/> object corresponding to the specified index.
			/// </summary>
			/// <param name="index">The zero - based index to be applied.</param>
			/// <returns>An accessible <see cref="UltraListViewItem"/> object.</returns>
			public override AccessibleObject GetChild(int index)
			{
				// The header exposes no children, in line with GetChildCount returning 0.
				return null;
			}
			#endregion //GetChild

			#region GetChildCount
			/// <summary>
			/// Gets the number of children belonging to an accessible <see cref="UltraListViewGroup"/> object.
			/// </summary>
			/// <returns>The number of children belonging to an accessible object.</returns>
			public override int GetChildCount()
			{
				return 0;
			}
			#endregion //GetChildCount
    
			#region GetMarshallingControl
			/// <summary>
			/// Called to get the control for which to invoke items on the thread that created it. Accessibility notification should be sent on it's owners thread.
			/// </summary>
			/// <returns>The <see cref="UltraListView"/> the object is associated with.</returns>
			protected override Control GetMarshallingControl()
			{
				return this.group.Control;
			}
			#endregion //GetMarshallingControl

			#region Name
			/// <summary>
			/// Gets or sets the accessible name.
			/// </summary>
			public override string Name
			{
				get
				{
					// A name set explicitly wins over the group text.
					string name = base.Name;

					if (name != null && name.Length > 0)
						return name;

					// If no name is explicitly set then we should use 
					// the text for the group header as the accessible name.
					return this.group.TextResolved;
				}
				set
				{
					base.Name = value;
				}
			}
			#endregion //Name

			#region Navigate
			/// <summary>
			/// Navigates to another accessible object.
			/// </summary>
			/// <param name="navdir">One of the <see cref="AccessibleNavigation"/> values.</param>
			/// <returns>An accessible object.</returns>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				switch (navdir)
				{

					//Items don't contain child elements. 
					case AccessibleNavigation.FirstChild:
					case AccessibleNavigation.LastChild:
						return null;

					case AccessibleNavigation.Down:
					case AccessibleNavigation.Up:
					case AccessibleNavigation.Right:
					case AccessibleNavigation.Left:
						// Directional moves are delegated to the header UI element, and return
						// null when the header is not displayed.
						UltraListViewGroupHeaderUIElement headerElement = this.group.HeaderUIElement;
						return headerElement != null ? headerElement.Navigate(navdir) : null;

					//Header elements don't allow navigation to their sibling elements
					case AccessibleNavigation.Next:
					case AccessibleNavigation.Previous:
						return null;
				}

				return base.Navigate(navdir);
			}


			#endregion //Navigate
    
			#region Parent
			/// <summary>
			/// Gets the parent of an accessible object.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					// Assumes the group belongs to a control; Control is null when it does not.
					return this.group.Control.AccessibilityObject;
				}
			}
			#endregion //Parent

			#region Role
			/// <summary>
			/// Gets the role of this accessible object.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.Grouping;
				}
			}
			#endregion //Role
    
			#region State
			/// <summary>
			/// Gets the state of this accessible object.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{

					AccessibleStates state = AccessibleStates.None;

					// An empty rectangle, as when there is no header element, is reported as
					// Offscreen.
					if ( this.Bounds.IsEmpty )
						state |= AccessibleStates.Offscreen;

					return state;
				}
			}
			#endregion //State

			#region Value
			/// <summary>
			/// Gets or sets the value of and accessible object. 
			/// </summary>
			public override string Value
			{
				get
				{
					// Reads the resolved text, which falls back to the key, but writes Text
					// directly.
					return this.group.TextResolved;
				}
				set
				{
					this.group.Text = value;
				}
			}
			#endregion //Value

			#endregion //Base Class Overrides

			#region Public Methods

			#region Group
			/// <summary>
			/// Returns the associated <see cref="UltraListViewGroup"/> that this <b>AccessibleObject</b> is associated with.
			/// </summary>
			public UltraListViewGroup Group
			{
				get
				{
					return this.group;
				}
			}		
			#endregion //Group

			#endregion //Public Methods
		}
		#endregion //HeaderAccessibleObject
	}
}
