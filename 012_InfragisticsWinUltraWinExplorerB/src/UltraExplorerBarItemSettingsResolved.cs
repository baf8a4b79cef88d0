using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinExplorerBar;




namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>
    /// An object which implements <see cref="ItemSettings"/>
    /// </summary>
    /// <remarks>
    /// The UltraExplorerBarItemSettingsResolved class is used by the ExplorerBar to resolve specific <see cref="ItemSettings"/> properties. 
    /// It will examine a specific item's settings as well as the ExplorerBar's and groups to resolve their settings. The resolved settings will
    /// take into account whether the settings are explicitly set or not.
    /// </remarks>
    public class UltraExplorerBarItemSettingsResolved
    {
		#region Private Members

		private UltraExplorerBarItem item;
        private Notifications.NotificationBadgeSettingsResolved notificationSettingsResolved;

		#endregion // Private Members		

        #region Constructor

        /// <summary>
        /// Creates an instance of the UltraExplorerBarItemSettingsResolved
        /// </summary>
        /// <param name="item">The associated <see cref="UltraExplorerBarItem"/></param>
        public UltraExplorerBarItemSettingsResolved(UltraExplorerBarItem item)
        {
            this.item = item;
        }
        #endregion //Constructor

        #region Public

		/// <summary>
        /// Resolved property return the specific <see cref="ItemDragStyle"/> for copy drag operations.
        /// If no value has been explicitly set the value will be resolved in the following order, where the first one that
        /// assigned takes precendence:
        /// <ol>
        /// <li>Items's AllowDragCopy setting "if specified"</li> 
        /// <li>Group0 AllowDragCopy setting "if specified"</li> 
        /// <li>Control's AllowDragCopy setting "if specified"</li> 
        /// <li>if the item is a Separator or Label then None is returned</li> 
        /// <li>WithinAndAcrossGroups otherwise</li> 
        /// </ol> 
        /// </summary>
        /// <remarks>
        /// The <b>AllowDragCopy</b> properties are used 
        /// to determine whether the <see cref="UltraExplorerBarItem"/> can be dragged in the ExplorerBar. This setting 
        /// determines if or how the item can be dragged in the control giving a copy drag operation. The items can be 
        /// dragged either within the group or across groups. The <see cref="UltraExplorerBar.ProcessItemDragDrop"/> method will
        /// need to be called in the control's DragDrop event for this feature to work.
        /// </remarks>
        public ItemDragStyle AllowDragCopy
		{
			get 
            {
				// Design mode always allows copy drag in both directions, before any item, group
				// or control setting is read, so designers can always rearrange items.
				if ( null != this.item.ExplorerBar && this.item.ExplorerBar.IsDesignMode )
					return ItemDragStyle.WithinAndAcrossGroups;

				ItemDragStyle val = this.item.Settings.AllowDragCopy;

				// Without a control there is no group or control setting to fall back on, so an
				// unset item value means WithinAndAcrossGroups; the label and separator rule below
				// is not applied here.
				if ( null == this.item.ExplorerBar )
					return ( ItemDragStyle.Default == val ) ? ItemDragStyle.WithinAndAcrossGroups : val;

				if ( ItemDragStyle.Default != val )	
					return val;

				// Reaching this line assumes the item has a group; unlike Enabled and Editor,
				// there is no null check on Group here.
				val = this.item.Group.ItemSettings.AllowDragCopy;
				if ( ItemDragStyle.Default != val )	
					return val;

				// Order is item, group, control, then the style-based default; the first value
				// that is not Default wins.
				val = this.item.ExplorerBar.ItemSettings.AllowDragCopy;
				if ( ItemDragStyle.Default != val )	
					return val;

				// Labels and separators are not allowed to be dragged by default.
				if ( ItemStyle.Label == this.Style || ItemStyle.Separator == this.Style )
					return ItemDragStyle.None;

				return ItemDragStyle.WithinAndAcrossGroups;
			}
		}

		/// <summary>
        /// Resolved property return the specific <see cref="ItemDragStyle"/> for move (cut & paste) drag operations.
        /// If no value has been explicitly set the value will be resolved in the following order, where the first one that
        /// assigned takes precendence:
        /// <ol>
        /// <li>Items's AllowDragMove setting "if specified"</li> 
        /// <li>Group0 AllowDragMove setting "if specified"</li> 
        /// <li>Control's AllowDragMove setting "if specified"</li> 
        /// <li>if the item is a Separator or Label then None is returned</li> 
        /// <li>WithinAndAcrossGroups otherwise</li> 
        /// </ol> 
        /// </summary>
        /// <remarks>
        /// The <b>AllowDragMove</b> properties are used 
        /// to determine whether the <see cref="UltraExplorerBarItem"/> can be dragged in the ExplorerBar. This setting 
        /// determines if or how the item can be dragged in the control giving a move drag operation. The items can be 
        /// dragged either within the group or across groups. The <see cref="UltraExplorerBar.ProcessItemDragDrop"/> method will
        /// need to be called in the control's DragDrop event for this feature to work.
        /// </remarks>
        public ItemDragStyle AllowDragMove
		{
			get 
            {
				// Same design-mode shortcut as AllowDragCopy: designers can always move items in
				// both directions.
				if ( null != this.item.ExplorerBar && this.item.ExplorerBar.IsDesignMode )
					return ItemDragStyle.WithinAndAcrossGroups;

				ItemDragStyle val = this.item.Settings.AllowDragMove;

				// No control: an unset move setting becomes WithinAndAcrossGroups, with no label
				// or separator check.
				if ( null == this.item.ExplorerBar )
					return ItemDragStyle.Default == val ? ItemDragStyle.WithinAndAcrossGroups : val;

				if ( ItemDragStyle.Default != val )	
					return val;

				// Assumes a group exists once the item belongs to a control.
				val = this.item.Group.ItemSettings.AllowDragMove;
				if ( ItemDragStyle.Default != val )	
					return val;

				val = this.item.ExplorerBar.ItemSettings.AllowDragMove;
				if ( ItemDragStyle.Default != val )	
					return val;

				// Labels and separators are not allowed to be dragged by default.
				if ( ItemStyle.Label == this.Style || ItemStyle.Separator == this.Style )
					return ItemDragStyle.None;

				return ItemDragStyle.WithinAndAcrossGroups;
			}
		}

		/// <summary>
		/// The resolved property to return what the enabled state of the item.
		/// If no value has been explicitly set the value will be resolved in the following order, where the first one that
		/// assigned takes precendence:
		/// <ol>
		/// <li>Items's enabled setting "if specified."</li> 
		/// <li>if the group is not enabled</li> 
		/// <li>Groups's enabled setting "if specified"</li> 
		/// <li>Control's enabled setting "if specified"</li> 
		/// </ol>
		/// </summary>
		public bool Enabled
		{
			get 
			{
				DefaultableBoolean val = this.item.Settings.Enabled;

				// With no control, only an explicit False disables the item; Default and True both
				// read as enabled.
				if ( null == this.item.ExplorerBar )
					return DefaultableBoolean.False == val ? false : true;
				else if ( this.item.ExplorerBar.IsDesignMode )
					return true;

				// If the item's group is not enabled, then just return false since the item shouldn't be enabled.
				if ( null != this.item.Group && false == this.item.Group.EnabledResolved )
					return false;

				// Only True and Default are expected once False has been handled by the default
				// branch; an explicit False returns false there through the assert path.
				switch ( val )
				{
					case DefaultableBoolean.True:
						return true;
					case DefaultableBoolean.Default:
						// Group setting first, then control setting, then true; any explicit group
						// or control value, including False, settles it.
						return UltraExplorerBarUtility.ResolveDefaultableBoolean(
							this.item.Group.ItemSettings.Enabled, 
							this.item.ExplorerBar.ItemSettings.Enabled, 
							true );
					default:
						// An item set explicitly to False arrives here, so this branch is the
						// normal path for a disabled item, not only for unexpected enum values.
						Debug.Assert( false );
						return false;
				}
			}
		}

		/// <summary>
		/// The resolved property to return the height of the item. If no value has been explicitly set the value will be resolved in the following order, where the first one that
		/// assigned takes precendence:
		/// <ol>
		/// <li>Items's Height setting "if specified."</li> 
		/// <li>Group's Height setting "if specified"</li> 
		/// <li>Control's Height setting "if specified"</li> 
		/// <li>Height that will accomodate the displayed image</li> 
		/// </ol>
		/// </summary>
		public int Height
		{
			get 
			{
				// When the item's style is Button or StateButton, the button part is made up of
				// the item's image. There is no header part that displays the item's render element.
				// Therefore in such cases we need to return the height accomodating the image.
				// 
				if ( this.item.IsDisplayingImagesOnly )
				{
					// If the style is button, state button... or vertical separator then 
					// the image takes up the entire item so return the height that will 
					// accommodate the image
					// 
					if ( this.item.SettingsResolved.Style == ItemStyle.Button ||
						this.item.SettingsResolved.Style == ItemStyle.StateButton ||
						( this.item.SettingsResolved.Style == ItemStyle.Separator && this.item.SettingsResolved.SeparatorStyle == SeparatorStyle.Vertical ) )
						return this.item.ExplorerBar.Metrics.Item.GetHeight( this.item );
				}

				// No control means no metrics to measure with, so the height is 0.
				if ( null == this.item.ExplorerBar )
					return 0;

				// A Height of 0 means not set at this level; any other value, including negative
				// ones, is taken as given.
				int val = this.item.Settings.Height;

				// -1 marks that no level has supplied a height yet.
				int retVal = -1;

				if ( 0 != val )
					retVal = val;

				// Each level below only applies while nothing has been found above it; later
				// levels never override an earlier nonzero value.
				val = this.item.Group.ItemSettings.Height;
				if ( -1 == retVal && 0 != val )
					retVal = val;

				val = this.item.ExplorerBar.ItemSettings.Height;
				if ( -1 == retVal && 0 != val )
					retVal = val;

				// Nothing set anywhere: use the measured height for the item's content.
				if ( -1 == retVal )
					return this.item.ExplorerBar.Metrics.Item.GetHeight( this.item );

				// If the text will require multiple lines, increase the height such that all
				// the lines can fit in.
				//
				int accomodatingHeight = this.item.ExplorerBar.Metrics.Item.GetHeight( this.item );
				// An explicit height can only be raised, never lowered: with MaxLines 2, wrapping
				// text, a set height of 20 and a measured height of 34, the result is 34. A set
				// height of 40 stays 40.
				if ( this.MaxLines > 1 && this.item.TextRequiresMultipleLines && retVal < accomodatingHeight )
					return accomodatingHeight;

				return retVal;
			}
		}

		/// <summary>
		/// The resolved property to return for the border style to be used when the item is in a hottracked state. If no border style is explicitly set the resolved value will be based on
		/// the explorer bar's <b>View Style</b> and the HotTrackStyle property of the item. 
		/// If no value has been explicitly set the value will be resolved in the following order, where the first one that
		/// assigned takes precendence:
		/// <ol>
		/// <li>Items's border style "if specified."</li> 
		/// <li>Group's border style "if specified"</li> 
		/// <li>Control's border style "if specified"</li> 
		/// <li>Item <b>IsSeparatorStyle</b> is Separator</li> 
		/// <li>Item <b>IsLabelStyle</b> is true</li> 
		/// <li>ExplorerBar style is OfficeXP, Office2003, Office2007 or Visual Studio 2005 Toolbox</li>
		/// <li>ExplorerBar style is ExplorerBar</li>
		/// <li>Item <b>IsStateButtonStyle</b> is true</li> 
		/// <li>Item <b>IsButtonStyle</b> is true</li> 
		/// <li>Item's <b>HotTrackStyle</b> is HighlightText</li>
		/// </ol>
		/// </summary>
		public UIElementBorderStyle HotTrackBorderStyle
		{
			get
			{
				// Passing false means a disabled item always gets no hot-track border.
				return GetHotTrackBorderStyle( false );
			}
		}

		/// <summary>
		/// The resolved property to return the style for this item to use when the item is in a hottracked state. If no value has been explicitly set the value will be resolved in the following order, where the first one that
		/// assigned takes precendence:
		/// <ol>
		/// <li>Items's hot track style "if specified."</li> 
		/// <li>Hot Track style based on item's <b>Style</b></li> 
		/// </ol>
		/// </summary>
		public ItemHotTrackStyle HotTrackStyle
		{
			get 
			{
				ItemHotTrackStyle val = this.item.Settings.HotTrackStyle;

				UltraExplorerBar expBar = this.item.ExplorerBar;

				// With no control, an unset style becomes NoHighlight.
				if ( null == expBar )
					return ItemHotTrackStyle.Default == val ? ItemHotTrackStyle.NoHighlight : val;

				// The application style's resolution order decides whether the role value is
				// checked before the item, group and control settings, after them, or not at all.
				Infragistics.Win.AppStyling.ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(expBar);

                // Allow the component role to provide the hottrack style
                //
				ItemHotTrackStyle roleStyle = ItemHotTrackStyle.Default;

				if (order.UseStyleBefore || order.UseStyleAfter)
				{
					// Only a value of the ItemHotTrackStyle type is used; anything else, including
					// null, leaves roleStyle as Default.
					object roleValue = expBar.ComponentRole.GetProperty("ItemHotTrackStyle");

					if (roleValue is ItemHotTrackStyle)
						roleStyle = (ItemHotTrackStyle)roleValue;
				}

				// Style before control: a role value wins over anything set on the item, group or
				// control.
				if (order.UseStyleBefore && roleStyle != ItemHotTrackStyle.Default)
					return roleStyle;

				// if the role had a value but we want the requester to take priority, we won't
				// use it unless they don't specify a value
				if (order.UseControlInfo)
				{
					// Item, group, then control; the first value that is not Default wins. Assumes
					// the item has a group.
					ItemHotTrackStyle itemHTS = this.item.Settings.HotTrackStyle;

					if (itemHTS == ItemHotTrackStyle.Default)
						itemHTS = this.item.Group.ItemSettings.HotTrackStyle;

					if (itemHTS == ItemHotTrackStyle.Default)
						itemHTS = expBar.ItemSettings.HotTrackStyle;

					if (itemHTS != ItemHotTrackStyle.Default)
						return itemHTS;
				}

				// Style after control: the role value is used only when no item, group or control
				// value was found.
				if (order.UseStyleAfter && roleStyle != ItemHotTrackStyle.Default)
					return roleStyle;

				// Reached when control info is not used; an explicit item value still beats the
				// built-in default here.
				if ( ItemHotTrackStyle.Default != val )
					return val;

				return UltraExplorerBarUtility.GetDefaultItemHotTrackStyle( this.item );
			}
		}

		/// <summary>
		/// The resolved property to return the number of pixels the item should be indented in the associated group
		/// If no value has been explicitly set the value will be resolved in the following order, where the first one that
		/// assigned takes precendence:
		/// <ol>
		/// <li>Items's indent setting "if specified."</li> 
		/// <li>Group's indent setting "if specified"</li> 
		/// <li>Control's indent setting "if specified"</li> 
		/// <li>Resolves based on metrics of the item</li> 
		/// </ol>
		/// </summary>
		public int Indent
		{
			get 
			{
				// For Indent, -1 means not set; 0 is a valid explicit indent.
				int val = this.item.Settings.Indent;

				// No control means no indent, even if the item has its own value.
				if ( null == this.item.ExplorerBar )
					return 0;

				if ( -1 != val )
					return val;

				val = this.item.Group.ItemSettings.Indent;
				if ( -1 != val )
					return val;

				val = this.item.ExplorerBar.ItemSettings.Indent;
				if ( -1 != val )
					return val;

				// Nothing set anywhere: the metrics supply an indent based on the item.
				return this.item.ExplorerBar.Metrics.Item.GetDefaultIndentation( this.item );
			}
		}

		/// <summary>
		/// Resolved property does notification badge settings resolution.
		/// </summary>
		internal Notifications.NotificationBadgeSettingsResolved NotificationBadgeSettingsResolved
		{
			get
			{
				// Created on first use and kept for the life of this object, so later reads share
				// the same instance and its defaults.
				if ( null == notificationSettingsResolved )
				{
					this.notificationSettingsResolved = new Notifications.NotificationBadgeSettingsResolved(this.item)
					{
						DefaultPreferredDisplayArea = Notifications.DisplayArea.TopRight,
                        DefaultUIRoleName = "ExplorerBarItemNotificationBadge"
					};
				}

				return this.notificationSettingsResolved;
			}
		}

		/// <summary>
		/// The resolved property to return the current <see cref="ItemStyle"/> for the item. 
		/// If no value has been explicitly set the value will be resolved in the following order, where the first one that
		/// assigned takes precendence:
		/// <ol>
		/// <li>Items's style setting "if specified."</li> 
		/// <li>Group's style setting "if specified"</li> 
		/// <li>Control's style setting "if specified"</li> 
		/// <li>Style is Button if the group's style is Outlook Bar else Style is SubItem</li> 
		/// </ol>
		/// </summary>
		/// <remarks>
		/// Depending on the <see cref="UltraExplorerBarItem"/>'s <b>Style</b> the item can
		/// be displayed as a extenstion of the explorer bar's presentation styles with the option to display a image or as a Label, Separator or SubItem.
		/// </remarks>
		public ItemStyle Style
		{
			get 
			{
				ItemStyle val = this.item.Settings.Style;

				// With no control, an unset style still goes to the computed default rather than a
				// fixed value.
				if ( null == this.item.ExplorerBar )
					return ItemStyle.Default == val ? UltraExplorerBarUtility.GetDefaultItemStyle( this.item ) : val;

				if ( ItemStyle.Default != val )
					return val;

				val = this.item.Group.ItemSettings.Style;
				if ( ItemStyle.Default != val )
					return val;

				val = this.item.ExplorerBar.ItemSettings.Style;
				if ( ItemStyle.Default != val )
					return val;

				// Nothing set anywhere: the default depends on the item, for example on its
				// group's style.
				return UltraExplorerBarUtility.GetDefaultItemStyle( this.item );
			}
		}

		/// <summary>
		/// The resolved property to return a value indicating whether the <b>Image</b> should be used when displaying the item. If no value has been explicitly set the value will be resolved in the following order, where the first one that
		/// assigned takes precendence:
		/// <ol>
		/// <li>Items's useDefaultimage setting "if specified."</li> 
		/// <li>Group's useDefaultimage setting "if specified"</li> 
		/// <li>Control's useDefaultimage setting "if specified"</li> 
		/// <li>Based on whether item is a label and Explorer Bar is in OfficeBar style</li> 
		/// <li>True otherwise indicating the Explorer Bar's <see cref="UltraExplorerBarItem.Image"/> is used</li> 
		/// </ol>
		/// </summary>
		public bool UseDefaultImage
		{
			get 
			{
				// With no control, only an explicit False turns the default image off.
				if ( null == this.item.ExplorerBar )
					return this.item.Settings.UseDefaultImage == DefaultableBoolean.False ? false : true;

				DefaultableBoolean val = this.item.Settings.UseDefaultImage;

				switch ( val )
				{
					case DefaultableBoolean.True:
						return true;

					case DefaultableBoolean.Default:
						// In the Outlook navigation pane style, labels default to no image; every
						// other item defaults to using it.
						bool defaultVal = this.item.ExplorerBar.IsOutlookNavigationPaneStyle && this.item.IsLabel ? false : true;

						// Group, then control, then defaultVal; the first value that is not
						// Default wins.
						return UltraExplorerBarUtility.ResolveDefaultableBoolean(
							this.item.Group.ItemSettings.UseDefaultImage, 
							this.item.ExplorerBar.ItemSettings.UseDefaultImage, 
							defaultVal );
					default:
						// An explicit False on the item arrives here, so this branch also serves
						// as the normal false path.
						Debug.Assert( false );
						return false;
				}
			}
		}

		/// <summary>
		/// The resolved property to return whether the separator is horizontal or vertical. If no value has been explicitly set the value will be resolved in the following order, where the first one that
		/// assigned takes precendence:
		/// <ol>
		/// <li>Item's <see cref="ItemSettings.SeparatorStyle"/> setting "if specified."</li> 
		/// <li>Group's <see cref="ItemSettings.SeparatorStyle"/> setting "if specified"</li> 
		/// <li>ExplorerBar's <see cref="ItemSettings.SeparatorStyle"/> setting "if specified"</li> 
		/// <li>The separator is vertical if the group <see cref="UltraExplorerBarGroup.SettingsResolved"/> Style is LargeImages or SmallImages other wise it's horizontal</li> 
		/// </ol>
		/// </summary>
		/// <remarks>
		/// This property determines whether the item is a horizontal or vertical separator. 
		/// </remarks>
		public SeparatorStyle SeparatorStyle
		{
			get 
			{
				SeparatorStyle val = this.item.Settings.SeparatorStyle;

				// With no control, an unset separator is horizontal.
				if ( null == this.item.ExplorerBar )
					return SeparatorStyle.Default == val ? SeparatorStyle.Horizontal : val;

				if ( SeparatorStyle.Default != val )
					return val;

				val = this.item.Group.ItemSettings.SeparatorStyle;
				if ( SeparatorStyle.Default != val )
					return val;

				val = this.item.ExplorerBar.ItemSettings.SeparatorStyle;
				if ( SeparatorStyle.Default != val )
					return val;

				// Deafult is Vertical if the group style is Large Images or Small Images, otherwise return Horizontal.
				// 
				if ( this.item.Group.SettingsResolved.Style == GroupStyle.LargeImages ||
					this.item.Group.SettingsResolved.Style == GroupStyle.SmallImages )
					return SeparatorStyle.Vertical;

				return SeparatorStyle.Horizontal;
			}
		}

		/// <summary>
		/// The resolved property to return true if the item should reserve space for the image when the image is displayed in a group whose style is one of the text styles. If no value has been explicitly set the value will be resolved in the following order, where the first one that
		/// assigned takes precendence:
		/// <ol>
		/// <li>Items's ReserveImageSpace setting "if specified."</li> 
		/// <li>Group's ReserveImageSpace setting "if specified"</li> 
		/// <li>Control's ReserveImageSpace setting "if specified"</li> 
		/// <li>Based on whether item is a label and Explorer Bar is in OfficeBar style</li> 
		/// <li>True otherwise indicating the Explorer Bar's <see cref="UltraExplorerBarItem.Image"/> is used</li> 
		/// </ol>
		/// </summary>
		public bool ReserveImageSpace
		{
			get 
			{
				// With no control, only an explicit False turns off the reserved space.
				if ( null == this.item.ExplorerBar )
					return this.item.Settings.ReserveImageSpace == DefaultableBoolean.False ? false : true;
				// only set the default for these 2 style
				if ( null != this.item.Group )
				{
					// The setting only matters in the two with-text image styles; in any other
					// group style space is always reserved, whatever the item, group or control
					// says.
					GroupStyle gStyle = this.item.Group.SettingsResolved.Style;
					if ( GroupStyle.LargeImagesWithText != gStyle && GroupStyle.SmallImagesWithText != gStyle )
						return true;
				}

				DefaultableBoolean val = this.item.Settings.ReserveImageSpace;

				switch ( val )
				{
					case DefaultableBoolean.True:
					return true;

					case DefaultableBoolean.Default:
					// In the Outlook navigation pane style, labels default to not reserving image
					// space.
					bool defaultVal = this.item.ExplorerBar.IsOutlookNavigationPaneStyle && this.item.IsLabel ? false : true;

					return UltraExplorerBarUtility.ResolveDefaultableBoolean(
						this.item.Group.ItemSettings.ReserveImageSpace, 
						this.item.ExplorerBar.ItemSettings.ReserveImageSpace, 
						defaultVal );
				}
				// Reached for an explicit False on the item, because the switch has no case for
				// it.
				Debug.Assert( false );
				return false;
			}
		}

		/// <summary>
		/// The resolved property to return the indication of whether the item is editable.
		/// If no value has been explicitly set the value will be resolved in the following order, where the first one that
		/// assigned takes precendence:
		/// <ol>
		/// <li>Items's allow edit setting "if specified."</li> 
		/// <li>Group's allow edit setting "if specified"</li> 
		/// <li>Control's allow edit setting "if specified"</li> 
		/// <li>Item is a label or separator</li> 
		/// <li>true otherwise indicating the item can be edited via LabelEdit</li> 
		/// </ol>
		/// </summary>
		public bool AllowEdit
		{
			get 
			{
				// With no control, only an explicit False blocks editing.
				if ( null == this.item.ExplorerBar )
					return this.item.Settings.AllowEdit == DefaultableBoolean.False ? false : true;

				DefaultableBoolean val = this.item.Settings.AllowEdit;

				switch ( val )
				{
					case DefaultableBoolean.True:
						return true;

					case DefaultableBoolean.Default:
						// A False at the group or control level falls into the inner default
						// branches and returns false.
						switch ( this.item.Group.ItemSettings.AllowEdit )
						{
							case DefaultableBoolean.True: 
								return true;

							case DefaultableBoolean.Default: 
							{
								switch ( this.item.ExplorerBar.ItemSettings.AllowEdit )
								{
									case DefaultableBoolean.True: 
										return true;

									case DefaultableBoolean.Default: 
									{
										// With nothing set anywhere, the ExplorerBar style,
										// separators and labels are not editable; every other item
										// is.
										if ( this.item.ExplorerBar.IsExplorerBarStyle ||
											ItemStyle.Separator == this.Style || 
											ItemStyle.Label == this.Style )
											return false;

										return true;
									}
									default:
										// The ExplorerBar level holds an explicit False.
										Debug.Assert( false );
										return false;
								}
							}
							default:
								// The group level holds an explicit False.
								Debug.Assert( false );
								return false;
						}
					default:
						// The item level holds an explicit False.
						Debug.Assert( false );
						return false;
				}
			}
		}

		/// <summary>
		/// The resolved property to return the <see cref="Infragistics.Win.EmbeddableEditorBase"/> to use for in-place editing.
		/// If no value has been explicitly set the value will be resolved in the following order, where the first one that
		/// assigned takes precendence:
		/// <ol>
		/// <li>Items's editor setting "if specified."</li> 
		/// <li>Group's editor setting "if specified"</li> 
		/// <li>Control's editor setting "if specified"</li> 
		/// <li>the control's <see cref="UltraExplorerBar.DefaultEditor"/></li> 
		/// </ol>
		/// </summary>
		/// <remarks>
		/// The Editor property of an <b>UltraExplorerBarItem</b> is used to specify the <see cref="Infragistics.Win.EmbeddableEditorBase">Editor</see> 
		/// to use when you allow an <b>UltraExplorerBarItem</b> to be edited with the UltraExplorerBar . To allow items to be edited in place, you need 
		/// to set the <see cref="ItemSettings.AllowEdit"/> property to True and also provide an <see cref="Infragistics.Win.EmbeddableEditorBase">EmbeddableEditor</see> 
		/// to use for the actual capturing of the edited data. In addition, you will need to write code to update the data being displayed by the 
		/// control.
		/// <p class="body">
		/// Note that if both Editor and <see cref="ItemSettings.EditorComponent"/> properties are set, the Editor is used.
		/// </p>
		/// <p class="body">
		/// Also note that if you have data-bound the items and you end up using the editor control to edit text of an item, 
		/// then you need to manually update the underlying data source by handling 
		/// the <see cref="UltraExplorerBar.BeforeLabelEdit"/> and/or <see cref="UltraExplorerBar.AfterLabelEdit"/> 
		/// event and updating the data source appropriately.
		/// </p>
		/// </remarks>
		public Infragistics.Win.EmbeddableEditorBase Editor
		{
			get
			{
				EmbeddableEditorBase val = this.item.Settings.Editor;

                // With no control, only an editor set directly on the item is used;
                // EditorComponent and the control default are ignored.
                if ( null == this.item.ExplorerBar )
					return val;

				// At each level Editor is checked before EditorComponent, so Editor wins when both
				// are set.
				if ( null != val )
					return val;

				// An EditorComponent that does not provide an embeddable editor is skipped, and
				// resolution moves on to the group.
				IProvidesEmbeddableEditor peEditor = this.item.Settings.EditorComponent as IProvidesEmbeddableEditor;
                if ( peEditor != null )
					return peEditor.Editor;

				// An item without a group gets no editor here, and never falls back to the
				// control's DefaultEditor.
				if ( null == this.item.Group )
					return val;

				val = this.item.Group.ItemSettings.Editor;
                if ( val != null )
					return val;

				peEditor = this.item.Group.ItemSettings.EditorComponent as IProvidesEmbeddableEditor;
				if ( null != peEditor )
					return peEditor.Editor;

				val = this.item.ExplorerBar.ItemSettings.Editor;
				if ( val != null )
					return val;

				peEditor = this.item.ExplorerBar.ItemSettings.EditorComponent as IProvidesEmbeddableEditor;
				if ( null != peEditor )
					return peEditor.Editor;

                // Nothing set anywhere: fall back to the control's own default editor.
                return this.item.ExplorerBar.DefaultEditor;
			}
		}

		

		/// <summary>
		/// The resolved property to return true if the the item allows hot tracking both visually and as live links. If no value has been explicitly set the value will be resolved in the following order, where the first one that
		/// assigned takes precendence:
		/// <ol>
		/// <li>Items's hot tracking setting "if specified."</li> 
		/// <li>Group's hot tracking setting "if specified"</li> 
		/// <li>Control's hot tracking setting "if specified"</li> 
		/// <li>Base on whether item is <b>Button</b> or <b>StateButton</b></li> 
		/// </ol>
		/// </summary>
		public bool HotTracking
		{
			get 
			{
				// With no control, only an explicit False turns hot tracking off.
				if ( null == this.item.ExplorerBar )
					return this.item.Settings.HotTracking == DefaultableBoolean.False ? false : true;

				DefaultableBoolean val = this.item.Settings.HotTracking;

				switch ( val )
				{
					case DefaultableBoolean.True:
						return true;
					case DefaultableBoolean.Default:
						// With nothing set anywhere, only Button and StateButton items hot-track
						// by default.
						bool defaultVal = Style == ItemStyle.Button ||
							Style == ItemStyle.StateButton ? true : false;

						return UltraExplorerBarUtility.ResolveDefaultableBoolean(
							this.item.Group.ItemSettings.HotTracking, 
							this.item.ExplorerBar.ItemSettings.HotTracking, 
							defaultVal );
					default:
						// An explicit False on the item arrives here.
						Debug.Assert( false );
						return false;
				}
			}
		}
		/// <summary>
		/// Returns the MaxLines property of the item or attempts to resolve to the group or explorer bar if an item is not assigned
		/// </summary>
		public int MaxLines
		{
			get
			{
				// For MaxLines, 0 means not set. With no control, the item's raw value, even 0, is
				// returned.
				int val = this.item.Settings.MaxLines;

				if ( null == this.item.ExplorerBar )
					return val;

				if ( 0 != val )
					return val;

				val = this.item.Group.ItemSettings.MaxLines;
				if ( 0 != val )
					return val;

				val = this.item.ExplorerBar.ItemSettings.MaxLines;
				if ( 0 != val )
					return val;

				// Nothing set anywhere: one line of text.
				return 1;
			}
		}

		/// <summary>
		/// The resolved property to return a value indicating whether tooltips are displayed"/> If no value has been explicitly set the value will be resolved in the following order, where the first one that
		/// assigned takes precendence:
		/// <ol>
		/// <li>Items's ShowToolTips setting "if specified."</li> 
		/// <li>Group's ShowToolTips setting "if specified"</li> 
		/// <li>Control's ShowToolTips setting "if specified"</li> 
		/// <li>True indicating tooltips are shown by default</li> 
		/// </ol>
		/// </summary>
		/// <remarks>
		/// <p class="body"><b>Note:</b> When the <see cref="UltraExplorerBar.ShowTooltips"/> property of the control is set to True, tooltips are shown when the  
		/// text of the item is cropped as a result of the display area being too small .</p>
		/// When this property is True tooltips are displayed regardless ShowTooltips property.
		/// </remarks>
		/// <seealso cref="UltraExplorerBar.ShowTooltips"/>
		public bool ShowToolTips
		{
			get 
			{
				// With no control, only an explicit False hides tooltips.
				if ( null == this.item.ExplorerBar )
					return this.item.Settings.ShowToolTips == DefaultableBoolean.False ? false : true;

				switch ( this.item.Settings.ShowToolTips )
				{
					case DefaultableBoolean.True:
						return true;

					case DefaultableBoolean.Default:
						return UltraExplorerBarUtility.ResolveDefaultableBoolean(
							this.item.Group.ItemSettings.ShowToolTips, 
							this.item.ExplorerBar.ItemSettings.ShowToolTips, 
							true );
					default:
						// An explicit False on the item arrives here.
						Debug.Assert( false );
						return false;
				}
			}
		}

		/// <summary>
		/// The resolved property to return a value indicating whether an ampersand in the item's text is interpreted as a mnemonic.
		/// If no value has been explicitly set the value will be resolved in the following order, where the first one that
		/// assigned takes precendence:
		/// <ol>
		/// <li>Items's UseMnemonics setting "if specified."</li> 
		/// <li>Group's UseMnemonics setting "if specified"</li> 
		/// <li>Control's UseMnemonics setting "if specified"</li> 
		/// <li>False otherwise</li> 
		/// </ol>
		/// </summary>
		public bool UseMnemonics
		{
			get 
			{
				// With no control, mnemonics are on unless explicitly False; with a control, the
				// fallback below is false.
				if ( null == this.item.ExplorerBar )
					return this.item.Settings.UseMnemonics == DefaultableBoolean.False ? false : true;

				switch ( this.item.Settings.UseMnemonics )
				{
					case DefaultableBoolean.True:
						return true;

					case DefaultableBoolean.Default:
						// Group, then control, then false.
						return UltraExplorerBarUtility.ResolveDefaultableBoolean(
							this.item.Group.ItemSettings.UseMnemonics, 
							this.item.ExplorerBar.ItemSettings.UseMnemonics, 
							false );
					default:
						// An explicit False on the item arrives here.
						Debug.Assert( false );
						return false;
				}
			}
		}

        /// <summary>
        /// Resolved property returns <see cref="HotTrackBorderStyle"/> IgnoreEnabledState specifies us if it should ignore the item's enabled state.
        /// </summary>
        ///<param name="ignoredEnabledState">IgnoreEnabledState specifies us if it should ignore the item's enabled state.</param>
        /// <returns>A UIElementBorderStyle representing the unchecked state of an item with ItemHotTrackStyle set to Highlight.</returns>
        internal UIElementBorderStyle GetHotTrackBorderStyle(bool ignoredEnabledState)
        {
            // A disabled item has no hot-track border unless the caller asks to ignore the enabled
            // state.
            if (!Enabled && !ignoredEnabledState)
                return UIElementBorderStyle.None;

            // Start by checking the border style on the item
            UIElementBorderStyle retVal = this.item.Settings.HotTrackBorderStyle;

            // With no control, an unset border is Solid.
            if (this.item.ExplorerBar == null)
            {
                if (retVal != UIElementBorderStyle.Default)
                    return retVal;

                return UIElementBorderStyle.Solid;
            }


            if (UIElementBorderStyle.Default != retVal)
                return retVal;

            // If none is set on the item then check the group
            // 
            retVal = this.item.Group.ItemSettings.HotTrackBorderStyle;
            if (UIElementBorderStyle.Default != retVal)
                return retVal;

            // Next check the border style on the explorer bar
            //
            retVal = this.item.ExplorerBar.ItemSettings.HotTrackBorderStyle;
            if (UIElementBorderStyle.Default != retVal)
                return retVal;

            // Separators and labels get no border unless some level sets one explicitly.
            if (this.item.IsSeparatorStyle ||
                this.item.IsLabelStyle)
                return UIElementBorderStyle.None;

            // These view styles always use a solid hot-track border; this check comes before the
            // button checks, so buttons in these styles are solid too.
            if (this.item.ExplorerBar.IsViewStyleXP ||
                this.item.ExplorerBar.IsViewStyleOffice2003 ||
                this.item.ExplorerBar.IsVisualStudio2005ToolboxStyle ||
                this.item.ExplorerBar.IsViewStyleOffice2007)
                return UIElementBorderStyle.Solid;

            // The ExplorerBar view style draws no hot-track border for any item.
            if (this.item.ExplorerBar.IsViewStyleExplorerBar)
                return UIElementBorderStyle.None;

            // if this is a checked state button or a button being pressed
            // while hot tracked, then return inset
            //
            bool hotTrackingButton = item.IsHotTracking && this.item.ExplorerBar.IsLeftMouseButtonDown;

            // A checked state button, or a button pressed while hot tracked, looks pushed in.
            if ((this.item.IsStateButtonStyle && this.item.Checked) ||
                (this.item.IsButtonStyle && hotTrackingButton))
                return UIElementBorderStyle.InsetSoft;

            // HighlightText with the ExplorerBar style gets no border; reading HotTrackStyle here
            // uses the full hot-track style resolution.
            if (this.HotTrackStyle == ItemHotTrackStyle.HighlightText &&
                this.item.ExplorerBar.Style == UltraExplorerBarStyle.ExplorerBar)
                return UIElementBorderStyle.None;

            // Any other item falls back to a raised border.
            return UIElementBorderStyle.RaisedSoft;
        }

		/// <summary>
		/// The resolved property return whether the ink button should be displayed for the item.
		/// </summary>
        /// <remarks>
        /// The default value for the property is Default. 
        /// In this case, the value is resolved in the following priorities:
        /// <ol>
        /// <li>UltraExplorerBarItem.Settings.ShowInkButton property value, if not Default.</li>
        /// <li>UltraExplorerBarGroup.ItemSettings.ShowInkButton property value, if not Default.</li>
        /// <li>UltraExplorerBar.ItemSettings.ShowInkButton property value, if not Default.</li>
        /// <li>ShowInkButton.Default.</li>
        /// </ol>
        /// </remarks>
        /// <seealso cref="ItemSettings.ShowInkButton"/>
        /// <seealso cref="UltraExplorerBarItem.Settings"/>
        /// <seealso cref="UltraExplorerBarGroup.ItemSettings"/>
		/// <seealso cref="UltraExplorerBar.ItemSettings"/>
		public ShowInkButton ShowInkButton
		{
			get
			{
				// With no control, an unset value becomes Never.
				if ( null == this.item.ExplorerBar )
					return (this.item.Settings.ShowInkButton != ShowInkButton.Default) ?
						this.item.Settings.ShowInkButton : ShowInkButton.Never;

				// item
				if(this.item.Settings.ShowInkButton != ShowInkButton.Default)
					return this.item.Settings.ShowInkButton;

				// group
				if (null != this.item.Group && this.item.Group.ItemSettings.ShowInkButton != ShowInkButton.Default)
					return this.item.Group.ItemSettings.ShowInkButton;

				// control
				if (this.item.ExplorerBar.ItemSettings.ShowInkButton != ShowInkButton.Default)
					return this.item.ExplorerBar.ItemSettings.ShowInkButton;

				// the default value
				return ShowInkButton.Default;
			}
		}
		#endregion // Public
	}
}
