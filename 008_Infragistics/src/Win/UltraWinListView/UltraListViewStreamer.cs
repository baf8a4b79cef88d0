/*
 * Carries an UltraListView's state in and out of .NET runtime serialization. The constructor that
 * takes a list view is used for writing: GetObjectData hands the whole write to that control's
 * SerializationHelper, and the streamer stores nothing of its own. The SerializationInfo
 * constructor is used for reading: it copies each recognised named entry into one of the internal
 * fields. A field whose entry is missing keeps its initializer value, so other code can read these
 * fields afterwards to restore a control.
 */
using System;
using System.Runtime.Serialization;

using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.Notifications;

using System.ComponentModel;
using System.Drawing;

namespace Infragistics.Win.UltraWinListView
{
	#region UltraListViewStreamerHelper

	/// <summary>
	/// UltraListViewStreamer used to support serialization/deserialization
	/// </summary>
	[Serializable]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public sealed class UltraListViewStreamer : ISerializable
	{
		/// <summary>
		/// Only the list-view constructor sets this. The deserializing constructor leaves it null,
		/// so an instance built from a stream writes nothing if it is serialized again.
		/// </summary>
		internal UltraListView listView = null;
		internal Color imageTransparentColor = System.Drawing.Color.Transparent;

		internal AppearanceHolder appearanceHolder = null;
		internal AppearancesCollection appearances = null;
		internal AppearanceHolder groupAppearanceHolder = null;
		internal UltraListViewGroupsCollection groups = null;
		internal UltraListViewItemsCollection items = null;
		internal UltraListViewItemSettings itemSettings = null;

		internal UltraListViewMainColumn mainColumn = null;
		internal UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;

		/// <summary>
		/// These defaults come from UltraListView's own constants. A stream without the matching
		/// entry therefore leaves the same value the control starts with.
		/// </summary>
		internal bool showGroups = UltraListView.defaultShowGroups;
		internal UltraListViewStyle view = UltraListViewStyle.Icons;
		
		internal int scrollbarSmallChangeVertical = UltraListView.defaultScrollbarChange;
		internal int scrollbarSmallChangeHorizontal = UltraListView.defaultScrollbarChange;

		internal Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook = null;

		internal UltraListViewSubItemColumnsCollection subItemColumns = null;

		/// <summary>
		/// There is one settings object per view style. Each one stays null unless its own entry is
		/// in the stream, so anyone reading these fields must check for null.
		/// </summary>
		internal UltraListViewDetailsSettings viewSettingsDetails = null;
		internal UltraListViewListSettings viewSettingsList = null;
		internal UltraListViewIconsSettings viewSettingsIcons = null;
		internal UltraListViewTilesSettings viewSettingsTiles = null;
		internal UltraListViewThumbnailsSettings viewSettingsThumbnails = null;

		/// <summary>
		/// These fields have no initializer, so they hold their type's default value until a
		/// matching entry is read.
		/// </summary>
		internal Margins groupHeaderMargins;
		internal DefaultableBoolean groupHeadersVisible;

		/// <summary>
		/// The item and group badge settings are separate fields filled from separate entries, even
		/// though they share a type.
		/// </summary>
		internal NotificationBadgeSettings notificationBadgeSettings;
		internal NotificationBadgeSettings groupNotificationBadgeSettings;

		internal UltraListViewStreamer(UltraListView listView)
		{
			this.listView = listView;
		}

		/// <summary>
		/// Entries are visited in stream order and matched by exact, case-sensitive name. A name
		/// that matches no case is skipped without error. If a name appears twice, the later entry
		/// overwrites the earlier one. The fields are independent, so order never matters.
		/// </summary>
		internal UltraListViewStreamer(SerializationInfo info, StreamingContext context)
		{
			SerializationInfoEnumerator e = info.GetEnumerator();

			while (e.MoveNext())
			{
				SerializationEntry entry = e.Current;

				switch (entry.Name)
				{
					case "Appearance":
						// Reference-type entries pass null as the third argument. Value-type
						// entries, such as BorderStyle below, pass the field's current value
						// instead.
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "Appearances":
						this.appearances = (AppearancesCollection)Utils.DeserializeProperty(entry, typeof(AppearancesCollection), null);
						break;
					case "BorderStyle":
						this.borderStyle = (UIElementBorderStyle)Utils.DeserializeProperty(entry, typeof(UIElementBorderStyle), this.borderStyle);
						break;
					case "GroupAppearance":
						this.groupAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "Groups":
						this.groups = (UltraListViewGroupsCollection)Utils.DeserializeProperty(entry, typeof(UltraListViewGroupsCollection), null);
						break;
					case "GroupHeaderMargins":
						this.groupHeaderMargins = (Margins)Utils.DeserializeProperty(entry, typeof(Margins), this.groupHeaderMargins);
						break;
					case "GroupHeadersVisible":
						this.groupHeadersVisible = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.groupHeadersVisible);
						break;
					case "ImageTransparentColor":
						this.imageTransparentColor = (Color)Utils.DeserializeProperty(entry, typeof(Color), this.imageTransparentColor);
						break;
					case "Items":
						this.items = (UltraListViewItemsCollection)Utils.DeserializeProperty(entry, typeof(UltraListViewItemsCollection), null);
						break;
					case "ItemSettings":
						this.itemSettings = (UltraListViewItemSettings)Utils.DeserializeProperty(entry, typeof(UltraListViewItemSettings), null);
						break;
					case "MainColumn":
						this.mainColumn = (UltraListViewMainColumn)Utils.DeserializeProperty(entry, typeof(UltraListViewMainColumn), null);
						break;
					case "ScrollBarLook":
						this.scrollBarLook = (ScrollBarLook)Utils.DeserializeProperty(entry, typeof(ScrollBarLook), null);
						break;
					case "ScrollbarSmallChangeVertical":
						// Both scrollbar step values start at
						// UltraListView.defaultScrollbarChange. Each one changes only when its own
						// named entry is present.
						this.scrollbarSmallChangeVertical = (int)Utils.DeserializeProperty(entry, typeof(int), this.scrollbarSmallChangeVertical);
						break;
					case "ScrollbarSmallChangeHorizontal":
						this.scrollbarSmallChangeHorizontal = (int)Utils.DeserializeProperty(entry, typeof(int), this.scrollbarSmallChangeHorizontal);
						break;
					case "ShowGroups":
						this.showGroups = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.showGroups);
						break;
					case "View":
						this.view = (UltraListViewStyle)Utils.DeserializeProperty(entry, typeof(UltraListViewStyle), this.view);
						break;
					case "SubItemColumns":
						this.subItemColumns = (UltraListViewSubItemColumnsCollection)Utils.DeserializeProperty(entry, typeof(UltraListViewSubItemColumnsCollection), null);
						break;
					case "ViewSettingsDetails":
						this.viewSettingsDetails = (UltraListViewDetailsSettings)Utils.DeserializeProperty(entry, typeof(UltraListViewDetailsSettings), null);
						break;
					case "ViewSettingsIcons":
						this.viewSettingsIcons = (UltraListViewIconsSettings)Utils.DeserializeProperty(entry, typeof(UltraListViewIconsSettings), null);
						break;
					case "ViewSettingsList":
						this.viewSettingsList = (UltraListViewListSettings)Utils.DeserializeProperty(entry, typeof(UltraListViewListSettings), null);
						break;
					case "ViewSettingsTiles":
						this.viewSettingsTiles = (UltraListViewTilesSettings)Utils.DeserializeProperty(entry, typeof(UltraListViewTilesSettings), null);
						break;
					case "ViewSettingsThumbnails":
						this.viewSettingsThumbnails = (UltraListViewThumbnailsSettings)Utils.DeserializeProperty(entry, typeof(UltraListViewThumbnailsSettings), null);
						break;
					case "NotificationBadgeSettings":
						this.notificationBadgeSettings = (NotificationBadgeSettings)Utils.DeserializeProperty(entry, typeof(NotificationBadgeSettings), this.notificationBadgeSettings);
						break;
					case "GroupNotificationBadgeSettings":
						this.groupNotificationBadgeSettings = (NotificationBadgeSettings)Utils.DeserializeProperty(entry, typeof(NotificationBadgeSettings), this.groupNotificationBadgeSettings);
						break;
				}
			}
		}

		#region ISerializable implementation

		/// <summary>
		/// The runtime checks the SerializationFormatter permission before this method runs.
		/// </summary>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// An instance built by the deserializing constructor has no list view, so it returns
			// here and adds no entries to info.
			if (this.listView == null)
				return;

			// The control writes its entries itself. For round-tripping to work, the names it
			// writes must match the case labels above.
			this.listView.SerializationHelper(info, context);
		}

		#endregion ISerializable implementation
	}

	#endregion UltraListViewStreamerHelper
}
