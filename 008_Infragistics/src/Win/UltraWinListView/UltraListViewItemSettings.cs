using System;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Infragistics.Shared;
using System.ComponentModel;
using Infragistics.Shared.Serialization;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Notifications;

namespace Infragistics.Win.UltraWinListView
{
	#region UltraListViewItemSettings Class
	/// <summary>
	/// Settings that define the default characteristics of items of an <see cref="UltraListView"/>.
	/// </summary>
	/// <seealso cref="UltraListView.ItemSettings"/>
	[Serializable()]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class UltraListViewItemSettings : SubObjectBase, ISerializable, IDeserializationCallback, INotificationBadgeSettingsOwner
	{
		#region Constructor
		internal UltraListViewItemSettings(UltraListView control)
		{
			// The control may be null here; it can be set later through InitControl.
			this.control = control;
		}

		#endregion	// Constructor

		#region Private Fields

		private UltraListView control = null;

		private AppearanceHolder activeAppearanceHolder;
		private AppearanceHolder appearanceHolder;

		/// <summary>
		/// These defaults are what ShouldSerialize* and Reset* compare against. Changing one alters
		/// both what a designer saves and what a Reset restores.
		/// </summary>
		private static readonly bool defaultHideSelection = true;
		private static readonly SelectionType defaultSelectionType = SelectionType.Extended;
		private static readonly ItemTipStyle defaultTipStyle = ItemTipStyle.Automatic;
		private static readonly bool defaultHotTracking = false;

		private bool hideSelection = defaultHideSelection;
		private bool hotTracking = defaultHotTracking;
		private AppearanceHolder hotTrackingAppearanceHolder;
		/// <summary>
		/// A const rather than static readonly, unlike the other defaults; it is used the same way
		/// for serialization and Reset.
		/// </summary>
		private const LassoSelectMode defaultLassoSelectMode = LassoSelectMode.None;

		private AppearanceHolder selectedAppearanceHolder;
		private SelectionType selectionType = defaultSelectionType;
		/// <summary>
		/// Internal so that other types can share the same default.
		/// </summary>
		internal static readonly bool defaultSubItemsVisibleInToolTipByDefault = false;
		private bool subItemsVisibleInToolTipByDefault = defaultSubItemsVisibleInToolTipByDefault;
		private ItemTipStyle tipStyle = defaultTipStyle;

		private DefaultableBoolean allowEdit = DefaultableBoolean.Default;
		private System.Drawing.Image defaultImage = null;
		private ItemEditorOwner editorOwner;
		private LassoSelectMode lassoSelectMode = defaultLassoSelectMode;

		#endregion	// Private Fields

		#region Public Properties

		#region ActiveAppearance

		/// <summary>
		/// Determines the appearance settings for items when they are in an 'Active' state.
		/// </summary>
		/// <remarks>
		/// <para class="body">The appearance settings specified in this property are only used if <i>all</i> the following conditions are met:
		/// <ol>
		/// <li>The item, which needs to get the settings is 'Active'. The value returned by <see cref="UltraListViewItem.Active"/> must be true.<br /></li>
		/// <li>The value of <see cref="HotTracking"/> of the item doesn't need to be applied. i.e. ItemSettings.GetHotTracking(item, control) == false.<br /></li>
		/// <li>The item doesn't have <see cref="HasActiveAppearance"/> set.<br /></li>
		/// <li><see cref="UltraListView.CheckedItemSettings"/>' <see cref="HasActiveAppearance"/> is not set.<br/></li>
		/// <li><see cref="UltraListView.ItemSettings"/>' <see cref="HasActiveAppearance"/> is not set.<br/></li>
		/// <li>The item isn't selected. <see cref="UltraListViewItem.Selected"/> must be false.</li>
		/// </ol></para>
		/// </remarks>
		/// <seealso cref="UltraListViewItemSettings.HotTracking"/>
		/// <seealso cref="UltraListViewItem.Selected"/>
		/// <seealso cref="UltraListView.HideSelection"/>
		/// <seealso cref="SelectedAppearance"/>
		/// <seealso cref="UltraListViewAppearance"/>
		/// <seealso cref="UltraListView.CheckedItemSettings"/>
		/// <seealso cref="UltraListView.ItemSettings"/>
		[LocalizedDescription("UltraListViewItemSettings_P_ActiveAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase ActiveAppearance
		{
			get
			{
				if (null == this.activeAppearanceHolder)
				{
					// Holders are created lazily, and subscribed to the change handler at
					// creation, so that edits inside the appearance reach OnSubObjectPropChanged.
					this.activeAppearanceHolder = new AppearanceHolder();
					this.activeAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The holder is created with no collection, so it is bound to the control's
				// Appearances as soon as a control exists. If the settings were created or
				// deserialized before InitControl, the first access after that still binds it.
				if (this.activeAppearanceHolder.Collection == null && null != this.Control)
					this.activeAppearanceHolder.Collection = this.Control.Appearances;

				return this.activeAppearanceHolder.Appearance;
			}
			set
			{
				if (null == this.activeAppearanceHolder)
				{
					this.activeAppearanceHolder = new AppearanceHolder();
					this.activeAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if (this.activeAppearanceHolder.Collection == null && null != this.Control)
					this.activeAppearanceHolder.Collection = this.Control.Appearances;

				// The setter does the same lazy creation and binding as the getter, so the
				// comparison with the current appearance is always made against a live holder. A
				// notification is only sent when the instance actually changes.
				if (value != this.activeAppearanceHolder.Appearance)
				{
					this.activeAppearanceHolder.Appearance = value;
					this.NotifyPropChange(PropertyIds.ActiveAppearance);
				}
			}
		}

		/// <summary>
		/// Indicates if the <see cref="ActiveAppearance"/> property has been set and 
		/// holds an <see cref="Appearance"/> instance.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasActiveAppearance
		{
			get
			{
				// False when the holder was never created, so reading HasActiveAppearance never
				// allocates a holder the way the ActiveAppearance getter does.
				return this.activeAppearanceHolder != null && this.activeAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the ActiveAppearance property needs to be serialized.
		/// </summary>
		/// <seealso cref="HasActiveAppearance"/>
		/// <seealso cref="ActiveAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeActiveAppearance()
		{
			// A holder can exist with an appearance that has nothing worth saving, so both checks
			// are needed.
			return this.HasActiveAppearance && this.activeAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the ActiveAppearance property to it's default value.
		/// </summary>
		/// <seealso cref="HasActiveAppearance"/>
		/// <seealso cref="ActiveAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetActiveAppearance()
		{
			// Nothing happens when no appearance is set, so Reset raises no notification for an
			// appearance that was never touched.
			if (this.HasActiveAppearance)
			{
				this.activeAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.ActiveAppearance);
			}
		}
		#endregion ActiveAppearance

		#region Appearance

		/// <summary>
		/// Determines the default appearance of <see cref="UltraListViewItem"/> in the control.
		/// </summary>
		/// <remarks>
		/// <para class="body">This appearance settings are only used if the items aren't using <see cref="ActiveAppearance"/> or <see cref="SelectedAppearance"/>.</para>
		/// <para class="note"><b>Note: </b>Any appearance data settings are ignored unless either <see cref="AppearanceBase.BackColorDisabled"/> or <see cref="AppearanceBase.BackGradientStyle"/> has a valid value.</para>
		/// </remarks>
		/// <seealso cref="SelectedAppearance"/>
		/// <seealso cref="ActiveAppearance"/>
		/// <seealso cref="UltraListViewAppearance"/>
		[LocalizedDescription("UltraListViewItemSettings_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase Appearance
		{
			get
			{
				if (null == this.appearanceHolder)
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if (this.appearanceHolder.Collection == null && null != this.Control)
					this.appearanceHolder.Collection = this.Control.Appearances;

				return this.appearanceHolder.Appearance;
			}
			set
			{
				if (null == this.appearanceHolder)
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if (this.appearanceHolder.Collection == null && null != this.Control)
					this.appearanceHolder.Collection = this.Control.Appearances;

				if (value != this.appearanceHolder.Appearance)
				{
					this.appearanceHolder.Appearance = value;
					this.NotifyPropChange(PropertyIds.Appearance);
				}
			}
		}

		/// <summary>
		/// Indicates if the <see cref="Appearance"/> property has been set and 
		/// holds an <see cref="Appearance"/> instance.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get
			{
				return this.appearanceHolder != null && this.appearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the Appearance property needs to be serialized.
		/// </summary>
		/// <seealso cref="HasAppearance"/>
		/// <seealso cref="Appearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Appearance property to it's default value.
		/// </summary>
		/// <seealso cref="HasAppearance"/>
		/// <seealso cref="Appearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			if (this.HasAppearance)
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.Appearance);
			}
		}
		#endregion Appearance

		#region AllowEdit

		/// <summary>
		/// Determines if the Text of the items can be edited interactively at run-time.
		/// </summary>
		/// <remarks>
		/// <para class="body">This value will be used if <see cref="UltraListViewItem.AllowEdit"/> is set to default.</para>
		/// </remarks>
		/// <seealso cref="UltraListViewItem.AllowEdit"/>
		[LocalizedDescription("UltraListViewItemSettings_P_AllowEdit")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean AllowEdit
		{
			get
			{
				return this.allowEdit;
			}
			set
			{
				if (value != this.allowEdit)
				{
					this.allowEdit = value;
					this.NotifyPropChange(PropertyIds.AllowEdit);
				}
			}
		}

		/// <summary>
		/// Returns true if the AllowEdit property needs to be serialized.
		/// </summary>
		/// <seealso cref="AllowEdit"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeAllowEdit()
		{
			// Default means items fall back to other settings, so only an explicit True or False
			// is saved.
			return this.allowEdit != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the AllowEdit property to its default value.
		/// </summary>
		/// <seealso cref="AllowEdit"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowEdit()
		{
			this.AllowEdit = DefaultableBoolean.Default;
		}
		#endregion AllowEdit

		#region Control

		[Browsable(false)]
		internal UltraListView Control
		{
			get { return this.control; }
		}

		#endregion Control

		#region DefaultImage
		/// <summary>
		/// Determines the default item image of <see cref="UltraListViewItem"/>s in the control.
		/// </summary>
		/// <seealso cref="UltraListViewItem.Image"/>
		/// <seealso cref="UltraListViewItemSettings"/>
		/// <seealso cref="UltraListView.ImageList"/>
		[LocalizedDescription("UltraListViewItemSettings_P_DefaultImage")]
		[LocalizedCategory("LC_Behavior")]
		public System.Drawing.Image DefaultImage
		{
			get
			{
				return this.defaultImage;
			}
			set
			{
				if (value != this.defaultImage)
				{
					this.defaultImage = value;
					this.NotifyPropChange(PropertyIds.DefaultImage);
				}
			}
		}

		/// <summary>
		/// Returns true if the property needs to be serialized.
		/// </summary>
		/// <seealso cref="DefaultImage"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeDefaultImage()
		{
			// Only a non-null image is saved; null is the default.
			return null != this.defaultImage;
		}

		/// <summary>
		/// Resets the DefaultImage property to its default value.
		/// </summary>
		/// <seealso cref="DefaultImage"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDefaultImage()
		{
			this.DefaultImage = null;
		}

		#endregion DefaultImage

		#region EditorOwner Property
		internal ItemEditorOwner EditorOwner
		{
			get
			{
				// Created on first use and then kept for the life of this object.
				if (this.editorOwner == null)
					this.editorOwner = new ItemEditorOwner(this);

				return this.editorOwner;
			}
		}
		#endregion EditorOwner Property

		#region HideSelection

		/// <summary>
		/// Determines if selected items are shown with selected appearance formatting when <see cref="UltraListView"/> doesn't have input focus.
		/// </summary>
		/// <seealso cref="UltraListView.HideSelection"/>
		[LocalizedDescription("UltraListViewItemSettings_P_HideSelection")]
		[LocalizedCategory("LC_Behavior")]
		public bool HideSelection
		{
			get
			{
				return this.hideSelection;
			}
			set
			{
				if (value != this.hideSelection)
				{
					this.hideSelection = value;
					this.NotifyPropChange(PropertyIds.HideSelection);
				}
			}
		}

		/// <summary>
		/// Returns true if the HideSelection property needs to be serialized.
		/// </summary>
		/// <seealso cref="HideSelection"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeHideSelection()
		{
			return (this.hideSelection != defaultHideSelection);
		}

		/// <summary>
		/// Resets the HideSelection property to its default value.
		/// </summary>
		/// <seealso cref="HideSelection"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHideSelection()
		{
			this.HideSelection = defaultHideSelection;
		}

		#endregion HideSelection

		#region HotTracking

		/// <summary>
		/// Determines if items are hot tracked.
		/// </summary>
		/// <remarks>
		/// <para class="body">If <see cref="UltraListViewItem.HotTracking"/> is Default then the value of this property is used. If this property is true then items are highlighted with <see cref="HotTrackingAppearance"/> on mouse over.</para>
		/// <para class="note"><b>Note: </b>The hot tracking will only occur when <see cref="UltraListView.View"/> is <see cref="UltraListViewStyle.Icons"/>, <see cref="UltraListViewStyle.SmallIcons"/> or <see cref="UltraListViewStyle.List"/>. In <see cref="UltraListViewStyle.Details"/> view, the items hot tracking will take effect only if <see cref="UltraListViewItem.CheckBoxVisibility"/> is <see cref="System.Windows.Forms.CheckBoxVisibility.Visible"/>.</para>
		/// </remarks>
		/// <seealso cref="UltraListView.View"/>
		/// <seealso cref="UltraListViewItem.CheckBoxVisibility"/>
		/// <seealso cref="UltraListViewItem.HotTracking"/>
		/// <seealso cref="HotTrackingAppearance"/>
		[LocalizedDescription("UltraListViewItemSettings_P_HotTracking")]
		[LocalizedCategory("LC_Behavior")]
		public bool HotTracking
		{
			get
			{
				return this.hotTracking;
			}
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
		/// Returns true if the HotTracking property needs to be serialized.
		/// </summary>
		/// <seealso cref="HotTracking"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeHotTracking()
		{
			return (this.hotTracking != defaultHotTracking);
		}

		/// <summary>
		/// Resets the HotTracking property to its default value.
		/// </summary>
		/// <seealso cref="HotTracking"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTracking()
		{
			this.HotTracking = defaultHotTracking;
		}

		/// <summary>
		/// Determines the hot tracking appearance settings for items when they are in a 'Hot' state.
		/// </summary>
		/// <remarks>
		/// <para class="body">The appearance settings specified in this property are only used if <i>all</i> the following conditions are met:
		/// <ol>
		/// <li>The value returned by <see cref="UltraListViewItemSettings.GetHotTracking(UltraListViewItem)"/> is true for the item, which needs to get the hot tracking settings.<br /></li>
		/// <li>The item doesn't have <see cref="HasHotTrackingAppearance"/> set.<br /></li>
		/// <li><see cref="UltraListView.ItemSettings"/>' <see cref="HasHotTrackingAppearance"/> is not set or the item's HotTrackingAppearance is not set.<br/></li>
		/// </ol></para>
		/// </remarks>
		/// <seealso cref="HotTracking"/>
		/// <seealso cref="UltraListView.ItemSettings"/>
		[LocalizedDescription("UltraListViewItemSettings_P_HotTrackingAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase HotTrackingAppearance
		{
			get
			{
				if (null == this.hotTrackingAppearanceHolder)
				{
					this.hotTrackingAppearanceHolder = new AppearanceHolder();
					this.hotTrackingAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if (this.hotTrackingAppearanceHolder.Collection == null && null != this.Control)
					this.hotTrackingAppearanceHolder.Collection = this.Control.Appearances;

				return this.hotTrackingAppearanceHolder.Appearance;
			}
			set
			{
				if (null == this.hotTrackingAppearanceHolder)
				{
					this.hotTrackingAppearanceHolder = new AppearanceHolder();
					this.hotTrackingAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if (this.hotTrackingAppearanceHolder.Collection == null && null != this.Control)
					this.hotTrackingAppearanceHolder.Collection = this.Control.Appearances;

				if (value != this.hotTrackingAppearanceHolder.Appearance)
				{
					this.hotTrackingAppearanceHolder.Appearance = value;
					this.NotifyPropChange(PropertyIds.HotTrackingAppearance);
				}
			}
		}

		/// <summary>
		/// Indicates if the <see cref="HotTrackingAppearance"/> property has been set and 
		/// holds an <see cref="Appearance"/> instance.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHotTrackingAppearance
		{
			get
			{
				return this.hotTrackingAppearanceHolder != null && this.hotTrackingAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the HotTrackingAppearance property needs to be serialized.
		/// </summary>
		/// <seealso cref="HasHotTrackingAppearance"/>
		/// <seealso cref="HotTrackingAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeHotTrackingAppearance()
		{
			return this.HasHotTrackingAppearance && this.hotTrackingAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the HotTrackingAppearance property to it's default value.
		/// </summary>
		/// <seealso cref="HasHotTrackingAppearance"/>
		/// <seealso cref="HotTrackingAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTrackingAppearance()
		{
			if (this.HasHotTrackingAppearance)
			{
				this.hotTrackingAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.HotTrackingAppearance);
			}
		}
		#endregion HotTracking

		#region LassoSelectMode 

		/// <summary>
		/// Determines the selection modes using which a lasso selection of items using mouse is supported, if any.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// For an item to be considered by the lasso selection the following conditions must be satisfied:
		/// <ul>
		/// <li>The item must be completely enclosed by the lasso selection rectangle.</li>
		/// <li>The item must not already be selected.</li>
		/// <li>The item must be enabled.</li>
		/// </ul>
		/// In addition to these requirements, depending on the <see cref="LassoSelectMode"/>, items that are within the blank areas of the control can also be selected as decribed below:
		/// <table border="1" class="uig">
		/// <tr class="clr-table-h">
		/// <th>View</th>
		/// <th>Semantics of Blank Item Space</th>
		/// </tr>
		/// <tr>
		/// <td valign="top">Icons</td>
		/// <td>Depending on the <strong>Bounds</strong>-<em>width</em> of the items, icons view can automatically some blank or empty space between the items in an icons row. 
		/// </td>
		/// </tr>
		/// <tr>
		/// <td valign="top">Tile</td>
		/// <td>If <strong>TileSettings.ItemDimensions.DimensionMode</strong>-<em>TileDimensionMode.ExactItemSize</em>, then <strong>UltraListView.Bounds</strong>-<em>width</em> determines the number tiles that are visible in each column and the blank space between the tiles, if any. If <strong>TileSettings.ItemDimensions.DimensionMode</strong>-<em>TileDimensionMode.ExactNumberPerColumn</em>, then the <strong>TileSettings.ItemDimensions.NumberPerColumn</strong> determines the number of tiles visible in each column.</td>
		/// </tr>
		/// <tr>
		/// <td valign="top">Small icons</td>
		/// <td>Depending on the <strong>Bounds</strong>-<em>width</em> of the items, small icons view can automatically add some blank or empty space between the items in a small icons row. 
		/// </td>
		/// </tr>
		/// </table>
		/// </para>
		/// <para class="note">
		/// <p class="body"><b>Note:</b>Lasso selects don't apply in vertical list and details view mode.</p>
		/// </para>
		/// </remarks>
		/// <seealso cref="UltraListViewItemSettings.SelectionType"/>
		/// <seealso cref="UltraListView.ItemSettings"/>
		/// <seealso cref="UltraListView.CheckBoxStyle"/>
		/// <seealso cref="UltraListViewItem.Enabled"/>
		/// <seealso cref="UltraListViewItem.Selected"/>
		[LocalizedDescription("UltraListViewItemSettings_P_LassoSelectMode")]
		[LocalizedCategory("LC_Behavior")]
		public LassoSelectMode LassoSelectMode
		{
			get
			{
				return this.lassoSelectMode;
			}
			set
			{
				if (value != this.lassoSelectMode)
				{
					this.lassoSelectMode = value;
					this.NotifyPropChange(PropertyIds.LassoSelectMode);
				}
			}
		}

		/// <summary>
		/// Returns true if the LassoSelectMode property needs to be serialized.
		/// </summary>
		/// <seealso cref="LassoSelectMode"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeLassoSelectMode()
		{
			return (this.lassoSelectMode != defaultLassoSelectMode);
		}

		/// <summary>
		/// Resets the LassoSelectMode property to its default value.
		/// </summary>
		/// <seealso cref="LassoSelectMode"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLassoSelectMode()
		{
			this.LassoSelectMode = defaultLassoSelectMode;
		}

		#endregion LassoSelectMode

		#region SelectedAppearance
		
		/// <summary>
		/// Determines the appearance settings for items when they are selected.
		/// </summary>
		/// <remarks>
		/// <para class="body">The appearance settings specified in this property are only used if <i>all</i> the following conditions are met:
		/// <ol>
		/// <li>The item, which needs to get the settings is 'Selected'. The value returned by <see cref="UltraListViewItem.Selected"/> must be true.<br /></li>
		/// <li>The item doesn't have <see cref="HasSelectedAppearance"/> set.<br /></li>
		/// <li><see cref="CheckedItemSettings"/>' <see cref="HasSelectedAppearance"/> is not set.<br/></li>
		/// <li><see cref="ItemSettings"/>' <see cref="HasSelectedAppearance"/> is not set.<br/></li>
		/// <li>Either :-
		/// <ul>
		/// <li><see cref="UltraListView.HideSelection"/> is false</li>
		/// <li>or the control is focused and item has the focus. i.e. <see cref="UltraListView.Focused"/> is true and <see cref="UltraListViewItem.Focused"/> is true.</li>
		/// </ul>
		/// </li>
		/// </ol></para>
		/// </remarks>
		/// <seealso cref="UltraListView.HideSelection"/>
		/// <seealso cref="UltraListViewItem.Selected"/>
		/// <seealso cref="ActiveAppearance"/>
		/// <seealso cref="UltraListViewAppearance"/>
		/// <seealso cref="CheckedItemSettings"/>
		/// <seealso cref="ItemSettings"/>
		/// <seealso cref="UltraListView.Focused"/>
		/// <seealso cref="UltraListViewItem.Focused"/>
		[LocalizedDescription("UltraListViewItemSettings_P_SelectedAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase SelectedAppearance
		{
			get
			{
				if (null == this.selectedAppearanceHolder)
				{
					this.selectedAppearanceHolder = new AppearanceHolder();
					this.selectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if (this.selectedAppearanceHolder.Collection == null && null != this.Control)
					this.selectedAppearanceHolder.Collection = this.Control.Appearances;

				return this.selectedAppearanceHolder.Appearance;
			}
			set
			{
				if (null == this.selectedAppearanceHolder)
				{
					this.selectedAppearanceHolder = new AppearanceHolder();
					this.selectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if (this.selectedAppearanceHolder.Collection == null && null != this.Control)
					this.selectedAppearanceHolder.Collection = this.Control.Appearances;

				if (value != this.selectedAppearanceHolder.Appearance)
				{
					this.selectedAppearanceHolder.Appearance = value;
					this.NotifyPropChange(PropertyIds.SelectedAppearance);
				}
			}
		}

		/// <summary>
		/// Indicates if the <see cref="SelectedAppearance"/> property has been set and 
		/// holds an <see cref="Appearance"/> instance.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasSelectedAppearance
		{
			get
			{
				return this.selectedAppearanceHolder != null && this.selectedAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the SelectedAppearance property needs to be serialized.
		/// </summary>
		/// <seealso cref="HasSelectedAppearance"/>
		/// <seealso cref="SelectedAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeSelectedAppearance()
		{
			return this.HasSelectedAppearance && this.selectedAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the SelectedAppearance property to it's default value.
		/// </summary>
		/// <seealso cref="HasSelectedAppearance"/>
		/// <seealso cref="SelectedAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSelectedAppearance()
		{
			if (this.HasSelectedAppearance)
			{
				this.selectedAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.SelectedAppearance);
			}
		}
		#endregion SelectedAppearance

		#region SelectionType

		/// <summary>
		/// Determines the type of selection that is allowed for items.
		/// </summary>
		/// <seealso cref="SelectionType"/>
		/// <seealso cref="UltraListView.SelectedItems"/>
		[LocalizedDescription("UltraListViewItemSettings_P_SelectionType")]
		[LocalizedCategory("LC_Behavior")]
		public SelectionType SelectionType
		{
			get
			{
				return this.selectionType;
			}
			set
			{
				if (value != this.selectionType)
				{
					this.selectionType = value;
					this.NotifyPropChange(PropertyIds.SelectionType);
				}
			}
		}

		/// <summary>
		/// Returns true if the SelectionType property needs to be serialized.
		/// </summary>
		/// <seealso cref="SelectionType"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeSelectionType()
		{
			return (this.selectionType != defaultSelectionType);
		}

		/// <summary>
		/// Resets the SelectionType property to its default value.
		/// </summary>
		/// <seealso cref="SelectionType"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSelectionType()
		{
			this.SelectionType = defaultSelectionType;
		}

		internal ItemSettingsResolved SettingsResolved
		{
			get
			{
				// Uses the field directly, so this throws if it is read before a control has been
				// assigned.
				return this.control.ItemSettingsResolved;
			}
		}

		#endregion SelectionType

		#region SubItemsVisibleInToolTipByDefault

		/// <summary>
		/// Indicates if sub items should be shown in tooltips of the control or individual items.
		/// </summary>
		/// <seealso cref="SubItemSettings.VisibleInToolTip"/>
		/// <seealso cref="UltraListViewItem.ToolTipText"/>
		/// <seealso cref="UltraListView.DefaultItemToolTipText"/>
		/// <seealso cref="Control.ToolTipText"/>
		/// <seealso cref="UltraListView.ToolTipTextUsed"/>
		[LocalizedDescription("UltraListViewItemSettings_P_SubItemsVisibleInToolTipByDefault")]
		[LocalizedCategory("LC_Behavior")]
		public bool SubItemsVisibleInToolTipByDefault
		{
			get
			{
				return this.subItemsVisibleInToolTipByDefault;
			}
			set
			{
				if (value != this.subItemsVisibleInToolTipByDefault)
				{
					this.subItemsVisibleInToolTipByDefault = value;
					this.NotifyPropChange(PropertyIds.SubItemsVisibleInToolTipByDefault);
				}
			}
		}

		/// <summary>
		/// Returns true if the SubItemsVisibleInToolTipByDefault property needs to be serialized.
		/// </summary>
		/// <seealso cref="SubItemsVisibleInToolTipByDefault"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeSubItemsVisibleInToolTipByDefault()
		{
			return (this.subItemsVisibleInToolTipByDefault != defaultSubItemsVisibleInToolTipByDefault);
		}

		/// <summary>
		/// Resets the SubItemsVisibleInToolTipByDefault property to its default value.
		/// </summary>
		/// <seealso cref="SubItemsVisibleInToolTipByDefault"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSubItemsVisibleInToolTipByDefault()
		{
			this.SubItemsVisibleInToolTipByDefault = defaultSubItemsVisibleInToolTipByDefault;
		}

		#endregion SubItemsVisibleInToolTipByDefault

		#region TipStyle

		/// <summary>
		/// Determines what the tool tip for the item should be.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This property can be used to eliminate the duplicate tooltip that sometimes comes up when hovering 
		/// over truncated items. By setting this property to 'ShowOnlyWhenTruncated' the control will only 
		/// show the tool tip of the item when the item is not fully shown. e.g. displaying tooltip for the 
		/// entire row when the item text is truncated i.e. '...'. It is <b>false</b> by default.
		/// </p>
		/// <p class="body">
		/// If you are using the <see cref="DefaultItemToolTipText"/> at the control level then you can handle 
		/// the <see cref="UltraListView.GetItemToolTipText"/> event and decide what the tooltip text should 
		/// be there on an individual item level.
		/// </p>
		/// </remarks>
		/// <seealso cref="ItemTipStyle"/>
		/// <seealso cref="UltraListViewItem.ToolTipText"/>
		/// <seealso cref="UltraListView.DefaultItemToolTipText"/>
		/// <seealso cref="UltraListView.GetItemToolTipText"/>
		[LocalizedDescription("UltraListViewItemSettings_P_TipStyle")]
		[LocalizedCategory("LC_Behavior")]
		public ItemTipStyle TipStyle
		{
			get
			{
				return this.tipStyle;
			}
			set
			{
				if (value != this.tipStyle)
				{
					this.tipStyle = value;
					this.NotifyPropChange(PropertyIds.TipStyle);
				}
			}
		}

		/// <summary>
		/// Returns true if the TipStyle property needs to be serialized.
		/// </summary>
		/// <seealso cref="TipStyle"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeTipStyle()
		{
			return (this.tipStyle != defaultTipStyle);
		}

		/// <summary>
		/// Resets the TipStyle property to its default value.
		/// </summary>
		/// <seealso cref="TipStyle"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTipStyle()
		{
			this.TipStyle = defaultTipStyle;
		}

		#endregion TipStyle

		#endregion	// Public Properties

		#region Methods

		#region Reset

		/// <summary>
		/// Resets all the properties.
		/// </summary>
		public void Reset()
		{
			// Each Reset call goes through the public setter or holder reset, so it raises a
			// notification only for a property that actually changed.
			this.ResetActiveAppearance();
			this.ResetAppearance();
			this.ResetAllowEdit();
			this.ResetDefaultImage();
			this.ResetHideSelection();
			this.ResetHotTracking();
			this.ResetHotTrackingAppearance();
			this.ResetLassoSelectMode( );
			this.ResetSelectedAppearance();
			this.ResetSelectionType();
			this.ResetSubItemsVisibleInToolTipByDefault();
			this.ResetTipStyle();
			this.ResetNotificationBadgeSettings();
		}
		#endregion Reset

		#region ShouldSerialize

		/// <summary>
		/// Returns true if any of the properties need to be serialized.
		/// </summary>
		/// <returns>True if a property needs to be serialized.</returns>
		public bool ShouldSerialize()
		{
			// True as soon as any single property differs from its default; the remaining checks
			// are then short-circuited.
			return this.ShouldSerializeActiveAppearance() ||
				this.ShouldSerializeAppearance() ||
				this.ShouldSerializeAllowEdit() ||
				this.ShouldSerializeDefaultImage() ||
				this.ShouldSerializeHideSelection() ||
				this.ShouldSerializeHotTracking() ||
				this.ShouldSerializeHotTrackingAppearance() ||
				this.ShouldSerializeLassoSelectMode() ||
				this.ShouldSerializeSelectedAppearance() ||
				this.ShouldSerializeSelectionType() ||
				this.ShouldSerializeSubItemsVisibleInToolTipByDefault() ||
				this.ShouldSerializeNotificationBadgeSettings() ||
				this.ShouldSerializeTipStyle();
		}

		#endregion ShouldSerialize

		#region InitControl
		/// <summary>
		/// Replaces the owning control. Appearance holders that already have a collection keep it;
		/// only holders still lacking one are bound, the next time they are accessed.
		/// </summary>
		internal void InitControl(UltraListView control)
		{
			this.control = control;
		}

		#endregion	// InitControl

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property of a sub object changes.
		/// </summary>
		/// <param name="propChange">Property change information which includes the object whose property has changed as well as what the property is.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			PropertyIds propId = PropertyIds.Unused;

			// Map the change source back to the property that owns it. The four appearance checks
			// come before the generic PropId fallback, so a change inside an appearance is
			// reported as ActiveAppearance, Appearance and so on, and not as the sub-object's own
			// property id.
			if (propChange.Source is AppearanceBase && this.HasActiveAppearance && propChange.Source == this.activeAppearanceHolder.RootAppearance)
				propId = PropertyIds.ActiveAppearance;
			else if (propChange.Source is AppearanceBase && this.HasAppearance && propChange.Source == this.appearanceHolder.RootAppearance)
				propId = PropertyIds.Appearance;
			else if (propChange.Source is AppearanceBase && this.HasHotTrackingAppearance && propChange.Source == this.hotTrackingAppearanceHolder.RootAppearance)
				propId = PropertyIds.HotTrackingAppearance;
			else if (propChange.Source is AppearanceBase && this.HasSelectedAppearance && propChange.Source == this.selectedAppearanceHolder.RootAppearance)
				propId = PropertyIds.SelectedAppearance;
			else if ( null != notificationBadgeSettings && propChange.Source == notificationBadgeSettings)
				propId = PropertyIds.NotificationBadgeSettings;
			else if (propChange.PropId is PropertyIds)
				propId = (PropertyIds)propChange.PropId;

			// Unused means the change could not be attributed, so no change notification is sent
			// to listeners of this object; the base handler still runs either way.
			if (propId != PropertyIds.Unused)
				this.NotifyPropChange(propId, propChange);

			base.OnSubObjectPropChanged(propChange);
		}
		#endregion OnSubObjectPropChanged	

		#region ISerializable Members

#pragma warning disable 618,612

		/// <summary>
		/// Method of ISerializable, serializes this object instance
		/// </summary>
		/// <param name="info">SerializationInfo contain all information necessary to serialize this object</param>
		/// <param name="context">Streaming context</param>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Only non-default values are written. The deserializing constructor relies on Reset
			// to fill in anything that is missing from the stream.
			if (this.ShouldSerializeActiveAppearance())
				Utils.SerializeProperty(info, "ActiveAppearance", this.activeAppearanceHolder);
			if (this.ShouldSerializeAppearance())
				Utils.SerializeProperty(info, "Appearance", this.appearanceHolder);
			if (this.ShouldSerializeAllowEdit())
				Utils.SerializeProperty(info, "AllowEdit", this.AllowEdit);
			if (this.ShouldSerializeDefaultImage())
				Utils.SerializeProperty(info, "DefaultImage", this.DefaultImage);
			if (this.ShouldSerializeHideSelection())
				Utils.SerializeProperty(info, "HideSelection", this.HideSelection);
			if (this.ShouldSerializeHotTracking())
				Utils.SerializeProperty(info, "HotTracking", this.HotTracking);
			if (this.ShouldSerializeHotTrackingAppearance())
				Utils.SerializeProperty(info, "HotTrackingAppearance", this.hotTrackingAppearanceHolder);
			if (this.ShouldSerializeLassoSelectMode())
				Utils.SerializeProperty(info, "LassoSelectMode", this.LassoSelectMode);
			if (this.ShouldSerializeSelectedAppearance())
				Utils.SerializeProperty(info, "SelectedAppearance", this.selectedAppearanceHolder);
			if (this.ShouldSerializeSelectionType())
				Utils.SerializeProperty(info, "SelectionType", this.selectionType);
			if (this.ShouldSerializeSubItemsVisibleInToolTipByDefault())
				Utils.SerializeProperty(info, "SubItemsVisibleInToolTipByDefault", this.subItemsVisibleInToolTipByDefault);
			if (this.ShouldSerializeTipStyle())
				Utils.SerializeProperty(info, "TipStyle", this.tipStyle);
			if (this.ShouldSerializeNotificationBadgeSettings())
				Utils.SerializeProperty(info, "NotificationBadgeSettings", this.notificationBadgeSettings);
		}

		/// <summary>
		/// Called when an object is being constructed from a serialization stream
		/// </summary>
		/// <param name="info">SerializationInfo contain all information necessary to de-serialize this object</param>
		/// <param name="context">Streaming context</param>
		protected UltraListViewItemSettings(SerializationInfo info, StreamingContext context)
		{
			// Reset first so every property starts at its default; only entries present in the
			// stream overwrite it, so a stream missing a key leaves that property at its default
			// rather than unset.
			this.Reset();

			for (SerializationInfoEnumerator e = info.GetEnumerator(); e.MoveNext(); )
			{
				SerializationEntry entry = e.Current;

				switch (entry.Name)
				{
					case "ActiveAppearance":
						// Deserialized holders are not wired to SubObjectPropChangeHandler here;
						// the wiring happens in IDeserializationCallback.OnDeserialization, after
						// the whole graph is rebuilt. Until then, changes inside these appearances
						// are not reported to the owner.
						this.activeAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "Appearance":
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "AllowEdit":
						this.allowEdit = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.allowEdit);
						break;
					case "DefaultImage":
						this.defaultImage = (Image)Utils.DeserializeProperty(entry, typeof(Image), this.defaultImage);
						break;
					case "HideSelection":
						this.hideSelection = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.hideSelection);
						break;
					case "HotTracking":
						this.hotTracking = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.hotTracking);
						break;
					case "HotTrackingAppearance":
						this.hotTrackingAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "LassoSelectMode":
						this.lassoSelectMode = (LassoSelectMode)Utils.DeserializeProperty(entry, typeof(LassoSelectMode), this.lassoSelectMode);
						break;
					case "SelectedAppearance":
						this.selectedAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "SelectionType":
						this.selectionType = (SelectionType)Utils.DeserializeProperty(entry, typeof(SelectionType), this.selectionType);
						break;
					case "SubItemsVisibleInToolTipByDefault":
						this.subItemsVisibleInToolTipByDefault = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.subItemsVisibleInToolTipByDefault);
						break;
					case "TipStyle":
						this.tipStyle = (ItemTipStyle)Utils.DeserializeProperty(entry, typeof(ItemTipStyle), this.tipStyle);
						break;
					case "NotificationBadgeSettings":
						// Unlike the appearance holders, this goes through the property setter, so
						// the badge settings get wired to the change handler immediately and a
						// NotificationBadgeSettings change notification is raised during
						// construction.
						this.NotificationBadgeSettings = (Infragistics.Win.Notifications.NotificationBadgeSettings)Utils.DeserializeProperty(entry, typeof(Infragistics.Win.Notifications.NotificationBadgeSettings), this.notificationBadgeSettings);
						break;
				}
			}
		}

		#region OnDeserialization
		/// <summary>
		/// Runs after the whole object graph has been deserialized. It hooks each restored
		/// appearance holder to the change handler, because the deserializing constructor assigned
		/// the fields directly and skipped the lazy getters that normally do the wiring.
		/// </summary>
		void IDeserializationCallback.OnDeserialization(Object sender)
		{
			if (this.activeAppearanceHolder != null)
			{
				this.activeAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if (this.appearanceHolder != null)
			{
				this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if (this.hotTrackingAppearanceHolder != null)
			{
				this.hotTrackingAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if (this.selectedAppearanceHolder != null)
			{
				this.selectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			// Subclasses hook in here. It is called after the base wiring, so a subclass sees
			// holders that already report their changes.
			this.OnDeserialization(sender);
		}

		/// <summary>
		/// This method is called when the object instance is deserialized. If you 
		/// create customized subclass of this object then use this method to perform any
		/// custom initializations in the subclass of this object.
		/// </summary>
		/// <param name="sender">
		/// Sender can contain the de-serializing (i.e. DataSet), or it can be null
		/// </param>
		protected virtual void OnDeserialization(Object sender)
		{
		}

		#endregion //OnDeserialization

#pragma warning restore 618,612

		#endregion ISerializable Members

		#region OnDispose
		/// <summary>
		/// Disposes of the object.
		/// </summary>
		protected override void OnDispose()
		{
			// Unwire any subscribers from the child events.
			if (this.activeAppearanceHolder != null)
			{
				// Unsubscribe before dropping the reference. Otherwise the holder keeps a delegate
				// back to this disposed object and keeps reporting changes to it.
				this.activeAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.activeAppearanceHolder = null;
			}

			if (this.appearanceHolder != null)
			{
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolder = null;
			}

			if (this.hotTrackingAppearanceHolder != null)
			{
				this.hotTrackingAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.hotTrackingAppearanceHolder = null;
			}

			if (this.selectedAppearanceHolder != null)
			{
				this.selectedAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.selectedAppearanceHolder = null;
			}

			// The badge settings are both unhooked and disposed here, because this object owns
			// them. The appearance holders are only unhooked.
			if (null != this.notificationBadgeSettings)
			{
				((SubObjectBase)this.notificationBadgeSettings).SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.notificationBadgeSettings.Dispose( );

				this.notificationBadgeSettings = null;
			}
			
			// The base cleanup runs last, after every child has been detached.
			base.OnDispose();
		}
		#endregion	// OnDispose

		#region ToString

		/// <summary>
		/// Returns the string representation of the object.
		/// </summary>
		/// <returns>An empty string.</returns>
		public override string ToString()
		{
			// An empty string keeps the property grid from showing a type name next to the
			// expandable node.
			return string.Empty;
		}
		#endregion	// ToString

		#endregion Methods

		#region NotificationBadgeSettings

		private NotificationBadgeSettings notificationBadgeSettings;

		/// <summary>
		/// Use this property to access and modify the NotificationBadgeSettings.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("UltraListViewItemSettings_P_NotificationBadgeSettings")]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public NotificationBadgeSettings NotificationBadgeSettings
		{
			get
			{
				if ( null == this.notificationBadgeSettings )
				{
					// Created on first access and hooked to the change handler, so reading the
					// property always returns a live object and never null.
					this.notificationBadgeSettings = new NotificationBadgeSettings( );
					((SubObjectBase)this.notificationBadgeSettings).SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.notificationBadgeSettings;
			}
			set
			{
				// Unhook the old instance before the swap and hook the new one after it, so
				// exactly one instance reports changes at a time. Assigning null leaves nothing
				// hooked.
				if ( this.notificationBadgeSettings != value )
				{
					if (null != this.notificationBadgeSettings)
					{
						((SubObjectBase)this.notificationBadgeSettings).SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					}

					this.notificationBadgeSettings = value;

					if (null != this.notificationBadgeSettings)
					{
						((SubObjectBase)this.notificationBadgeSettings).SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.NotifyPropChange( PropertyIds.NotificationBadgeSettings );
				}
			}
		}

		/// <summary>
		/// Returns whether the  <see cref="NotificationBadgeSettings"/> property has been set.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ), Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasNotificationBadgeSettings
		{
			get
			{
				return (null != this.notificationBadgeSettings);
			}
		}

		/// <summary>
		/// Returns true if the NotificationBadgeSettings property needs to be serialized.
		/// </summary>
		public bool ShouldSerializeNotificationBadgeSettings()
		{
			// Reads the field rather than the property so that the check never creates badge
			// settings just to answer false.
			return null != this.notificationBadgeSettings && this.notificationBadgeSettings.ShouldSerialize();
		}

		/// <summary>
		/// Resets the NotificationBadgeSettings to its default value.
		/// </summary>
		public void ResetNotificationBadgeSettings()
		{
			// Setting null drops the instance and raises a change notification when one was set.
			// The next read of the public property creates a fresh default instance.
			this.NotificationBadgeSettings = null;
		}

		/// <summary>
		/// The interface version returns the raw field, which may be null, so the interface
		/// consumer never causes lazy creation.
		/// </summary>
		NotificationBadgeSettings INotificationBadgeSettingsOwner.NotificationBadgeSettings
		{
			get
			{
				return this.notificationBadgeSettings;
			}
		}

		INotificationBadgeSettingsOwner INotificationBadgeSettingsOwner.Parent
		{
			get
			{
				// The control is the next owner in the chain of settings lookups. It may be null
				// before InitControl has been called.
				return this.Control;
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
	}
	#endregion	// UltraListViewItemSettings Class
}
