using System;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;

using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinExplorerBar
{
	#region UltraExplorerBarGroupSettings Class

    /// <summary>
    /// Group object for UltraExplorerBar.
    /// </summary>
	[ TypeConverter( typeof(ExpandableObjectConverter) ), Serializable()]
    public class UltraExplorerBarGroupSettings : UltraExplorerBarSettingsBase, ISerializable, Infragistics.Win.Notifications.INotificationBadgeSettingsOwner
	{
		#region Member Variables

		private DefaultableBoolean			allowDrag;
		private DefaultableBoolean			allowItemDrop;
		private DefaultableBoolean			allowItemUncheck;
		private UltraExplorerBarGroupAppearances appearancesSmall;
		private UltraExplorerBarGroupAppearances appearancesLarge;
		private UIElementButtonStyle		headerButtonStyle;
		private UIElementBorderStyle	    borderStyleItemArea;
		/// <summary>
		/// -1 means not set; it is the value Reset restores and the one that is not serialized.
		/// </summary>
		private int							containerHeight = -1;
		private DefaultableBoolean			headerVisible;
		private Margins						itemAreaOuterMargins;
		private Margins						itemAreaOuterMarginsResolved;
		private ItemSortType				itemSort;
		private System.Collections.IComparer itemSortComparer;
		private GroupStyle					style;
		private Margins						itemAreaInnerMargins;
		private Margins						itemAreaInnerMarginsResolved;
		private DefaultableBoolean			navigationAllowHide;
		private DefaultableBoolean			showExpansionIndicator;
		private string						navigationPaneCollapsedGroupAreaText;
		private Notifications.NotificationBadgeSettings notificationBadgeSettings;

		#endregion //Member Variables

		#region Constructors

		/// <summary>
		/// Initializes, a new instance of <see cref="UltraExplorerBarGroupSettings">UltraExplorerBarGroupSettings</see>.
		/// </summary>
		public UltraExplorerBarGroupSettings( object owner ) : base( owner )
		{
		}

		/// <summary>
		/// Initializes, a new instance of <see cref="UltraExplorerBarGroupSettings">UltraExplorerBarGroupSettings</see>.
		/// </summary>
		protected UltraExplorerBarGroupSettings( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			// Loop through the SerializationInfo object which was passed.
			SerializationInfoEnumerator e = info.GetEnumerator();
			// Entry names not listed below are ignored, so unknown or base-class entries pass
			// through without error; a missing entry leaves the field at its default.
			while ( e.MoveNext() ) 
			{				
				SerializationEntry val = e.Current;
				switch ( val.Name )
				{
					case "AllowDrag":
						this.allowDrag =  (DefaultableBoolean)Utils.DeserializeProperty( val, typeof( DefaultableBoolean ), this.allowDrag );
						break;
					case "AllowItemDrop":
						this.allowItemDrop =  (DefaultableBoolean)Utils.DeserializeProperty( val, typeof( DefaultableBoolean ), this.allowItemDrop );
						break;
					case "AllowItemUncheck":
						this.allowItemUncheck =  (DefaultableBoolean)Utils.DeserializeProperty( val, typeof( DefaultableBoolean ), this.allowItemUncheck );
						break;
					case "AppearancesLarge":
						// The deserialized appearances are hooked as the properties hook the ones
						// they create; Initialize passes this instance on to them.
						this.appearancesLarge = (UltraExplorerBarGroupAppearances)Utils.DeserializeProperty( val, typeof( UltraExplorerBarGroupAppearances ), this.appearancesLarge );
						if ( null != this.appearancesLarge )
							this.appearancesLarge.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
						break;
					case "AppearancesSmall":
						this.appearancesSmall = (UltraExplorerBarGroupAppearances)Utils.DeserializeProperty( val, typeof( UltraExplorerBarGroupAppearances ), this.appearancesSmall );
						if ( null != this.appearancesSmall )
							this.appearancesSmall.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
						break;
					case "ContainerHeight":
						this.containerHeight =  (int)Utils.DeserializeProperty( val, typeof( int ), this.containerHeight );
						break;
					case "HeaderButtonStyle":
						this.headerButtonStyle =  (UIElementButtonStyle)Utils.DeserializeProperty( val, typeof( UIElementButtonStyle ), this.headerButtonStyle );
						break;
					case "BorderStyleItemArea":
						this.borderStyleItemArea =  (UIElementBorderStyle)Utils.DeserializeProperty( val, typeof( UIElementBorderStyle ), this.borderStyleItemArea );
						break;
					case "HeaderVisible":
						this.headerVisible =  (DefaultableBoolean)Utils.DeserializeProperty( val, typeof( DefaultableBoolean ), this.headerVisible );
						break;
					case "ItemAreaOuterMargins":
						this.itemAreaOuterMargins = (Margins)Utils.DeserializeProperty( val, typeof( Margins ), this.itemAreaOuterMargins );
						break;
					case "ItemAreaInnerMargins":
						this.itemAreaInnerMargins = (Margins)Utils.DeserializeProperty( val, typeof( Margins ), this.itemAreaInnerMargins );
						break;
					case "ItemSort":
						this.itemSort =  (ItemSortType)Utils.DeserializeProperty( val, typeof( ItemSortType ), this.itemSort );
						break;
					case "NavigationAllowHide":
						this.navigationAllowHide =  (DefaultableBoolean)Utils.DeserializeProperty( val, typeof( DefaultableBoolean ), this.navigationAllowHide );
						break;
					case "NavigationPaneCollapsedGroupAreaText":
						this.navigationPaneCollapsedGroupAreaText = (string)Utils.DeserializeProperty( val, typeof( string ), this.navigationPaneCollapsedGroupAreaText );
						break;
					case "NotificationBadgeSettings":
						// Goes through the property setter, not the field, so the loaded badge
						// settings get the SubObjectPropChanged handler; the other sub-objects
						// loaded here are not hooked at this point.
						this.NotificationBadgeSettings = (Notifications.NotificationBadgeSettings)Utils.DeserializeProperty(val, typeof(Notifications.NotificationBadgeSettings), this.notificationBadgeSettings);
						break;
					case "ShowExpansionIndicator":
						this.showExpansionIndicator =  (DefaultableBoolean)Utils.DeserializeProperty( val, typeof( DefaultableBoolean ), this.showExpansionIndicator );
						break;
					case "Style":
						this.style =  (GroupStyle)Utils.DeserializeProperty( val, typeof( GroupStyle ), this.style );
						break;
				}
			}
		}
		#endregion //Constructors

		#region GetObjectData
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData( info, context );

			// Each value is written only when its ShouldSerialize check is true, so defaults leave
			// no entry and load back as field defaults.
			if ( this.ShouldSerializeAllowDrag() )
				Utils.SerializeProperty( info, "AllowDrag", this.allowDrag );

			if ( this.ShouldSerializeAllowItemDrop() )
				Utils.SerializeProperty( info, "AllowItemDrop", this.allowItemDrop );

			if ( this.ShouldSerializeAllowItemUncheck() )
				Utils.SerializeProperty( info, "AllowItemUncheck", this.allowItemUncheck );

			if ( this.ShouldSerializeAppearancesLarge() )
				Utils.SerializeProperty( info, "AppearancesLarge", this.appearancesLarge );

			if ( this.ShouldSerializeAppearancesSmall() )
				Utils.SerializeProperty( info, "AppearancesSmall", this.appearancesSmall );

			if ( this.ShouldSerializeContainerHeight() )
				Utils.SerializeProperty( info, "ContainerHeight", this.containerHeight );

			if ( this.ShouldSerializeHeaderButtonStyle() )
				Utils.SerializeProperty( info, "HeaderButtonStyle", this.headerButtonStyle );

			if ( this.ShouldSerializeBorderStyleItemArea() )
				Utils.SerializeProperty( info, "BorderStyleItemArea", this.borderStyleItemArea );

			if ( this.ShouldSerializeHeaderVisible() )
				Utils.SerializeProperty( info, "HeaderVisible", this.headerVisible );

			if ( this.ShouldSerializeItemAreaOuterMargins() )
				Utils.SerializeProperty( info, "ItemAreaOuterMargins", this.itemAreaOuterMargins );

			if ( this.ShouldSerializeItemAreaInnerMargins() )
				Utils.SerializeProperty(info, "ItemAreaInnerMargins", this.itemAreaInnerMargins);

			if ( this.ShouldSerializeItemSort() )
				Utils.SerializeProperty( info, "ItemSort", this.itemSort );

			if ( this.ShouldSerializeNavigationAllowHide() )
				Utils.SerializeProperty( info, "NavigationAllowHide", this.navigationAllowHide );
	
			if ( this.ShouldSerializeNavigationPaneCollapsedGroupAreaText() )
				Utils.SerializeProperty(info, "NavigationPaneCollapsedGroupAreaText", this.navigationPaneCollapsedGroupAreaText);
				
			// ItemSortComparer has no entry here and is never persisted by this method, although
			// ShouldSerialize counts it.
			if (this.ShouldSerializeNotificationBadgeSettings())
				Utils.SerializeProperty(info, "NotificationBadgeSettings", this.notificationBadgeSettings);

			if ( this.ShouldSerializeShowExpansionIndicator() )
				Utils.SerializeProperty( info, "ShowExpansionIndicator", this.showExpansionIndicator );

			if ( this.ShouldSerializeStyle() )
				Utils.SerializeProperty( info, "Style", this.style );

		}
		#endregion //GetObjectData

		#region Initialize

		/// <summary>
		/// Performs initialization.
		/// </summary>
		/// <param name="owner">Owner object</param>
		protected internal override void Initialize( object owner )
		{
			base.Initialize(owner);

			// Only appearances that already exist are initialized, so this does not create empty
			// appearance objects just to set them up.
			if ( this.HasAppearancesLarge )
				this.AppearancesLarge.Initialize( this );

			if ( this.HasAppearancesSmall )
				this.AppearancesSmall.Initialize( this );
		}

		#endregion //Initialize

		#region Dispose

		/// <summary>
		/// Called when the object is disposed.
		/// </summary>
		protected override void OnDispose()
		{
			if (this.notificationBadgeSettings != null)
			{
				// The handler is removed before Dispose so that changes raised during disposal are
				// not forwarded to this instance.
				this.notificationBadgeSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.notificationBadgeSettings.Dispose();
				this.notificationBadgeSettings = null;
			}

			base.OnDispose ();
		}

		#endregion //Dispose

		#region Properties

		#region AllowDrag

		/// <summary>
		/// Returns or sets a value indicating whether the user can drag a group from one location to another.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The AllowDrop and AllowDrag properties work in concert with each other.  The AllowDrag property determines if groups can be dragged
		/// within and from the parent ExplorerBar and the AllowDrop property determines if groups can be dropped into ExplorerBars.  Items and Groups can
		/// be dragged between ExplorerBars when AllowDrag is set in the source object and AllowDrop is set in the target object.
		/// </p>
		/// <p class="body">
		/// The AllowDrag is also supported for Items and has the identical semantics at the item level.
		/// </p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_AllowDrag") ]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean AllowDrag
		{
			get
			{
				return this.allowDrag;
			}
			set
			{
				if ( value != this.allowDrag )
				{
					this.allowDrag = value;					
					this.NotifyPropChange( PropertyIds.AllowDrag );
				}
			}
		}

		#endregion //AllowDrag

		#region AllowItemDrop

		/// <summary>
		/// Returns or sets a value that determines if the items in the explorer bar group can be dragged into other groups.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The AllowDrop and AllowDrag properties work in concert with each other.  The AllowDrag property determines if groups can be dragged
		/// within and from the parent ExplorerBar and the AllowDrop property determines if groups can be dropped into ExplorerBars.  Items and Groups can
		/// be dragged between ExplorerBars when AllowDrag is set in the source object and AllowDrop is set in the target object.
		/// </p>
		/// <p class="body">
		/// The AllowDrag is also supported for Items and has the identical semantics at the item level.
		/// </p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_AllowItemDrop") ]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean AllowItemDrop
		{
			get
			{
				return this.allowItemDrop;
			}
			set
			{
				if ( value != this.allowItemDrop )
				{
					this.allowItemDrop = value;					
					this.NotifyPropChange( PropertyIds.AllowItemDrop );
				}
			}
		}

		#endregion //AllowItemDrop

		#region AllowItemUncheck
		
		/// <summary>
		/// Returns or sets a value that determines if the checked state of an item in a group can be removed by clicking the item.
		/// </summary>
		/// <remarks>
		/// <p class="body">Specifies whether an item can be toggled off so that its <see cref="UltraExplorerBarItem.Checked">Checked</see> property is set to <b>false</b>. Making repeated clicks on the item after the initial click expands the item so that the Item area is visible. When AllowItemUncheck is true, the Item area does not expand.</p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_AllowItemUncheck") ]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean AllowItemUncheck
		{
			get
			{
				return this.allowItemUncheck;
			}
			set
			{
				if ( value != this.allowItemUncheck )
				{
					this.allowItemUncheck = value;					
					this.NotifyPropChange( PropertyIds.AllowItemUncheck );
				}
			}
		}

		#endregion // AllowItemUncheck

		#region AppearancesSmall

		/// <summary>
		/// Returns a value that contains references to each of the individual appearances properties for the bar in small images mode.
		/// </summary>
		/// <remarks>
		/// <seealso cref="AppearancesLarge"/>
		/// </remarks>
		[ LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_AppearancesSmall") ]
		[LocalizedCategory("LC_Appearance")]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraExplorerBarGroupAppearances AppearancesSmall
		{
			get
			{
				if ( null == this.appearancesSmall )
				{
					this.appearancesSmall = new UltraExplorerBarGroupAppearances( this );
					this.appearancesSmall.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);                    
				}

				return this.appearancesSmall;
			}
		}
		
		/// <summary>
		/// Indicates if there are any index-related Appearance properties that have been set and require serialization.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false) ]
		public bool HasAppearancesSmall
		{
			get { return this.appearancesSmall != null; }
		}

		#endregion //AppearancesSmall

		#region AppearancesLarge

		/// <summary>
		/// Returns a value that contains references to each of the individual appearances properties for the group in large images mode.
		/// </summary>
		/// <remarks><seealso cref="AppearancesSmall"/></remarks>
		[ LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_AppearancesLarge") ]
		[LocalizedCategory("LC_Appearance")]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
		public UltraExplorerBarGroupAppearances AppearancesLarge
		{
			get
			{
				if ( null == this.appearancesLarge )
				{
					this.appearancesLarge = new UltraExplorerBarGroupAppearances( this );
					this.appearancesLarge.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.appearancesLarge;
			}
		}

		/// <summary>
		/// Indicates if there are any index-related Appearance properties that have been set and require serialization.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false) ]
		public bool HasAppearancesLarge
		{
			get { return this.appearancesLarge != null; }
		}

		#endregion //AppearancesLarge

		#region ContainerHeight

		/// <summary>
		/// Returns or sets the height of the container that parents the group. Zero is auto-sizing.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_ContainerHeight")]
		[LocalizedCategory("LC_Appearance")]
		public int ContainerHeight
		{
			get
			{
				return this.containerHeight;
			}
			set
			{
				if( value != this.containerHeight )
				{
					// -1 is the unset value that ShouldSerializeContainerHeight and
					// ResetContainerHeight rely on; anything lower is rejected. The check sits
					// inside the change test, so setting the current value never throws.
					if (value < -1)
						throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_12" ) );

					this.containerHeight = value;	
		
					this.NotifyPropChange( PropertyIds.ContainerHeight );
				}
			}
		}

		#endregion //ContainerHeight

		#region HeaderButtonStyle

		/// <summary>
		/// Returns or sets the style of the headers. Applies only if the <see cref="UltraExplorerBarGroupSettings.HeaderVisible">HeaderVisible</see> is true.
		/// </summary>
		/// <remarks>
		/// <p class="body">Applies only if the <see cref="UltraExplorerBarGroupSettings.HeaderVisible">HeaderVisible</see> is true.</p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_HeaderButtonStyle") ]
		[LocalizedCategory("LC_Appearance")]
		public UIElementButtonStyle HeaderButtonStyle
		{
			get
			{
				return this.headerButtonStyle;
			}
			set
			{
				if ( value != this.headerButtonStyle )
				{
					this.headerButtonStyle = value;										
					this.NotifyPropChange( PropertyIds.HeaderButtonStyle );
				}
			}
		}

		#endregion //HeaderButtonStyle

		#region BorderStyleItemArea

		/// <summary>
		/// Returns or sets the border for the item area of the group.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_BorderStyleItemArea")]
		[LocalizedCategory("LC_Appearance")]	
		public UIElementBorderStyle BorderStyleItemArea 
		{
			get { return this.borderStyleItemArea; }
			set
			{
				if ( value != this.borderStyleItemArea )
				{
					this.borderStyleItemArea = value;					
					this.NotifyPropChange( PropertyIds.BorderStyleItemArea );
				}
			}
		}


		#endregion // BorderStyleItemArea

		#region HeaderVisible

		/// <summary>
		/// Returns or sets a value determining if the groups header is visible.
		/// </summary>
		[ LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_HeaderVisible") ]
		[LocalizedCategory("LC_Appearance")]
		public DefaultableBoolean HeaderVisible
		{
			get
			{
				return this.headerVisible;
			}
			set
			{
				if ( value != this.headerVisible )
				{
					this.headerVisible = value;
					this.NotifyPropChange( PropertyIds.HeaderVisible );
				}
			}
		}

		#endregion //HeaderVisible

		#region ItemAreaOuterMargins

		/// <summary>
		/// Retuns or sets the outer margins of objects of the item area.
		/// </summary>
		[ LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_ItemAreaOuterMargins") ]
		[LocalizedCategory("LC_Appearance")]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Margins ItemAreaOuterMargins
		{
			get
			{
				// initialize the value on demand using the IntialValue ctor
				if ( null == this.itemAreaOuterMargins )
				{
					// -1 on each side means not set; the resolved properties replace it with a
					// per-style default.
					this.itemAreaOuterMargins = new Margins( -1, -1, -1, -1, false );
					this.itemAreaOuterMargins.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.itemAreaOuterMargins;
			}
		}

		#endregion //ItemAreaOuterMargins

		#region ItemAreaInnerMargins

		/// <summary>
		/// Retuns or sets the inner margins of objects of the item area.
		/// </summary>
		[ LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_ItemAreaInnerMargins") ]
		[LocalizedCategory("LC_Appearance")]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Margins ItemAreaInnerMargins
		{
			get
			{
				// initialize the value on demand using the IntialValue ctor
				if ( null == this.itemAreaInnerMargins )
				{
					this.itemAreaInnerMargins = new Margins( -1, -1, -1, -1, false );
					this.itemAreaInnerMargins.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.itemAreaInnerMargins;
			}
		}

		#endregion //ItemAreaInnerMargins

		#region ItemAreaOuterMarginsResolved
		/// <summary>
		/// Returns the resolved margins of the ItemAreaOuterMargins. Will use the owning <see cref="UltraExplorerBar"/> to initialize
		/// defaults if are not explcititly set.
		/// </summary>
		/// <value>If the <see cref="UltraExplorerBar" /> is not set, a default initialized <see cref="Margins"/> object is returned.</value>
		/// <remarks>Will use the owning <see cref="UltraExplorerBar"/> to initialize
		/// defaults if are not explcititly set.</remarks>
		[ Browsable( false)]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Margins ItemAreaOuterMarginsResolved
		{
			get
			{
				// With no owning ExplorerBar there is no view style to resolve against, so all
				// sides are 0 and the stored margins are left untouched.
				if ( null == this.ExplorerBar )
					return new Margins(0,0,0,0,false);

				// A new Margins object is built on every read, so callers may change the result
				// freely, but each call allocates and the field only holds the latest result.
				this.itemAreaOuterMarginsResolved = new Margins(0, 0, 0, 0, false);

				// In the Office 2003 or 2007 navigation pane style an unset side (-1) resolves to
				// 0, except the bottom, which resolves to 1.
				if ( ( this.ExplorerBar.IsViewStyleOffice2003 || this.ExplorerBar.IsViewStyleOffice2007 ) && this.ExplorerBar.IsOutlookNavigationPaneStyle )
				{

					#region Office2003 or Office2007 Navigation Pane Style

					// Reading ItemAreaOuterMargins creates the stored margins on demand, so
					// resolving also makes HasX-style checks and serialization see a non-null
					// object, though ShouldSerialize still decides on its values.
					if ( this.ItemAreaOuterMargins.Left == -1 )
						this.itemAreaOuterMarginsResolved.Left = 0;
					else
						this.itemAreaOuterMarginsResolved.Left = this.ItemAreaOuterMargins.Left;

					if ( this.ItemAreaOuterMargins.Top == -1 )
						this.itemAreaOuterMarginsResolved.Top = 0;
					else
						this.itemAreaOuterMarginsResolved.Top = this.ItemAreaOuterMargins.Top;

					if ( this.ItemAreaOuterMargins.Right == -1 )
						this.itemAreaOuterMarginsResolved.Right = 0;
					else
						this.itemAreaOuterMarginsResolved.Right = this.ItemAreaOuterMargins.Right;

					if ( this.ItemAreaOuterMargins.Bottom == -1 )
						this.itemAreaOuterMarginsResolved.Bottom = 1;
					else
						this.itemAreaOuterMarginsResolved.Bottom = this.ItemAreaOuterMargins.Bottom;

					#endregion //Office2003 or Office2007 Navigation Pane Style
				}
				else
				{
					#region ExplorerBar and ListBar Style

					// Outside the navigation pane, unset sides resolve by view style: ExplorerBar
					// gives left 1, top 0, right 1, bottom 1; ListBar gives 5 on every side; any
					// other style gives 2 on every side.
					if ( this.ItemAreaOuterMargins.Left == -1 )
						this.itemAreaOuterMarginsResolved.Left = this.ExplorerBar.IsViewStyleExplorerBar ? 1 : this.ExplorerBar.IsListbarStyle ? 5 : 2;
					else
						this.itemAreaOuterMarginsResolved.Left = this.ItemAreaOuterMargins.Left;

					if ( this.ItemAreaOuterMargins.Top == -1 )
						this.itemAreaOuterMarginsResolved.Top = this.ExplorerBar.IsViewStyleExplorerBar ? 0 : this.ExplorerBar.IsListbarStyle ? 5 : 2;
					else
						this.itemAreaOuterMarginsResolved.Top = this.ItemAreaOuterMargins.Top;

					if ( this.ItemAreaOuterMargins.Right == -1 )
						this.itemAreaOuterMarginsResolved.Right = this.ExplorerBar.IsViewStyleExplorerBar ? 1 : this.ExplorerBar.IsListbarStyle ? 5 : 2;
					else
						this.itemAreaOuterMarginsResolved.Right = this.ItemAreaOuterMargins.Right;

					if ( this.ItemAreaOuterMargins.Bottom == -1 )
						this.itemAreaOuterMarginsResolved.Bottom = this.ExplorerBar.IsViewStyleExplorerBar ? 1 : this.ExplorerBar.IsListbarStyle ? 5 : 2;
					else
						this.itemAreaOuterMarginsResolved.Bottom = this.ItemAreaOuterMargins.Bottom;

					#endregion //ExplorerBar and ListBar Style
				}
				return this.itemAreaOuterMarginsResolved;

			}
		}
		#endregion ItemAreaOuterMarginsResolved

		#region ItemAreaInnerMarginsResolved
		/// <summary>
		/// Returns the resolved margins of the ItemAreaInnerMargins. Will use the owning <see cref="UltraExplorerBar"/> to initialize
		/// defaults if are not explcititly set.
		/// </summary>
		/// <value>Returns a initialized <see cref="Margins"/> object</value>
		/// <remarks>Will use the owning <see cref="UltraExplorerBar"/> to initialize
		/// defaults if are not explcititly set.</remarks>
		[ Browsable( false)]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Margins ItemAreaInnerMarginsResolved
		{
			get
			{
				if ( null == this.ExplorerBar )
					return new Margins(0,0,0,0,false);

				// As with the outer margins, a fresh object is returned per read.
				this.itemAreaInnerMarginsResolved = new Margins(0, 0, 0, 0, false);

				// Unset inner sides (-1) resolve to 12, 9, 5, 9 (left, top, right, bottom) in the
				// ExplorerBar view style and to 0 in every other style; explicit values, including
				// 0, pass through unchanged.
				if ( this.ItemAreaInnerMargins.Left == -1 )
					this.itemAreaInnerMarginsResolved.Left = this.ExplorerBar.IsViewStyleExplorerBar ? 12 : 0;
				else
					this.itemAreaInnerMarginsResolved.Left = this.ItemAreaInnerMargins.Left;

				if ( this.ItemAreaInnerMargins.Top == -1 )
					this.itemAreaInnerMarginsResolved.Top = this.ExplorerBar.IsViewStyleExplorerBar ? 9 : 0;
				else
					this.itemAreaInnerMarginsResolved.Top = this.ItemAreaInnerMargins.Top;

				if ( this.ItemAreaInnerMargins.Right == -1 )
					this.itemAreaInnerMarginsResolved.Right = this.ExplorerBar.IsViewStyleExplorerBar ? 5 : 0;
				else
					this.itemAreaInnerMarginsResolved.Right = this.ItemAreaInnerMargins.Right;

				if ( this.ItemAreaInnerMargins.Bottom == -1 )
					this.itemAreaInnerMarginsResolved.Bottom = this.ExplorerBar.IsViewStyleExplorerBar ? 9 : 0;
				else
					this.itemAreaInnerMarginsResolved.Bottom = this.ItemAreaInnerMargins.Bottom;

				return this.itemAreaInnerMarginsResolved;
			}
		}
		#endregion ItemAreaInnerMarginsResolved

		#region ItemSort

		/// <summary>
		/// Returns or sets a value determining how the items in a group are sorted.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_ItemSort")]
		[LocalizedCategory("LC_Behavior")]
		public ItemSortType ItemSort
		{
			get	{ return this.itemSort; }
			set
			{
				if (value != this.itemSort)
				{
					this.itemSort = value;					
					this.NotifyPropChange( PropertyIds.ItemSort );
				}
			}
		}
		#endregion ItemSort

		#region ItemSortComparer

		/// <summary>
		/// Returns or sets a comparer to be used for sorting the items in a group. To use the ItemSortComparer, the ItemSort property should be set to UserDefined.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public System.Collections.IComparer ItemSortComparer
		{
			get	{ return this.itemSortComparer; }
			set { if (value != this.itemSortComparer)
				{
					this.itemSortComparer = value;					
					this.NotifyPropChange( PropertyIds.ItemSortComparer );
				}
			}
		}
		#endregion ItemSortComparer

		#region NavigationAllowHide

		/// <summary>
		/// Returns or sets a value determining whether the 'Options>>' context menu displays in this group. This property only applies in <see cref="UltraExplorerBar.ViewStyle">Outlook</see> view style.
		/// </summary>
        /// <remarks><para class="body">If this property is set to <b>True</b> then the context menu for the 'Options>>' element will display, otherwise not. This context menu has options for reseting the order of the buttons on the navigation pane as well as the option to control how many pixels are allocated for the navigation buttons on the bar.</para></remarks>
		[ LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_NavigationAllowHide") ]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean NavigationAllowHide
		{
			get
			{
				return this.navigationAllowHide;
			}
			set
			{
				if (value != this.navigationAllowHide)
				{
					this.navigationAllowHide = value;
					
					this.NotifyPropChange( PropertyIds.NavigationAllowHide );
				}
			}
		}
		#endregion NavigationAllowHide

		#region ShouldSerializeNavigationAllowHide

		/// <summary>
		/// Returns if the NavigationAllowHide should be serialized
		/// </summary>
		protected bool ShouldSerializeNavigationAllowHide()
		{
			return ( DefaultableBoolean.Default != this.navigationAllowHide );
		}
		#endregion ShouldSerializeNavigationAllowHide

		#region ResetNavigationAllowHide

		/// <summary>
		/// Resets NavigationAllowHide to it's default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetNavigationAllowHide()
		{
			this.NavigationAllowHide = DefaultableBoolean.Default;
		}
		#endregion ResetNavigationAllowHide

		#region NavigationPaneCollapsedGroupAreaText
		/// <summary>
		/// Returns or sets a value that specifies the text to show in the header of the group in navigation pane in collapsed state.
		/// </summary>
		[ LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_NavigationPaneCollapsedGroupAreaText") ]
		[LocalizedCategory("LC_Behavior")]
		public string NavigationPaneCollapsedGroupAreaText
		{
			get
			{
				// A null field reads back as an empty string, so readers cannot tell unset from
				// empty; HasNavigationPaneCollapsedGroupAreaText and serialization use the field
				// to make that distinction.
				return ( this.navigationPaneCollapsedGroupAreaText == null ) ? string.Empty : this.navigationPaneCollapsedGroupAreaText;
			}
			set
			{
				if( value != this.navigationPaneCollapsedGroupAreaText )
				{
					this.navigationPaneCollapsedGroupAreaText = value;										
					this.NotifyPropChange( PropertyIds.NavigationPaneCollapsedGroupAreaText );
				}
			}
		}
		#endregion NavigationPaneCollapsedGroupAreaText
		#region ShouldSerializeNavigationPaneCollapsedGroupAreaText

		/// <summary>
		/// Returns if the NavigationPaneCollapsedGroupAreaText should be serialized
		/// </summary>
		protected bool ShouldSerializeNavigationPaneCollapsedGroupAreaText()
		{
			// Checks the field, not the property, since the property never returns null.
			return ( null != this.navigationPaneCollapsedGroupAreaText );
		}
		#endregion ShouldSerializeNavigationPaneCollapsedGroupAreaText

		#region ResetNavigationPaneCollapsedGroupAreaText

		/// <summary>
		/// Resets NavigationPaneCollapsedGroupAreaText to string.Empty.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetNavigationPaneCollapsedGroupAreaText()
		{
			// Reset stores an empty string, not null, so after a reset
			// ShouldSerializeNavigationPaneCollapsedGroupAreaText still returns true and an empty
			// entry is written.
			this.NavigationPaneCollapsedGroupAreaText = string.Empty;
		}
		#endregion ResetNavigationPaneCollapsedGroupAreaText

		/// <summary>
		/// Indicates whether the NavigationPaneCollapsedGroupAreaText has been modified from the default value.
		/// </summary>
		internal bool HasNavigationPaneCollapsedGroupAreaText
		{
			get { return this.navigationPaneCollapsedGroupAreaText != null; }
		}

		#region Style
		/// <summary>
		/// Returns or sets a value that determines the style of a group in an UltraExplorerBar.
		/// </summary>
		[ LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_Style") ]
		[LocalizedCategory("LC_Behavior")]
		public GroupStyle Style
		{
			get	{ return this.style; }
			set {
				if (value != this.style)
				{
					this.style = value;					
					this.NotifyPropChange( PropertyIds.Style );
				}
			}
		}
		#endregion Style

		#region ShowExpansionIndicator

		/// <summary>
		/// Returns or sets a value determining whether the Expansion Indicator shows in this group.
		/// </summary>
		[ LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_ShowExpansionIndicator") ]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean ShowExpansionIndicator
		{
			get	
			{ 
				return this.showExpansionIndicator; 
			}
			set	
			{
				if( value != this.showExpansionIndicator )
				{
					this.showExpansionIndicator = value;
					this.NotifyPropChange(PropertyIds.ShowExpansionIndicator);
				}
			}
		}

		#endregion //ShowExpansionIndicator show/hide expansion indicator

		#endregion //Properties

		#region Methods

		#region InternalSetStyle

		/// <summary>
		/// Sets the style member variable
		/// </summary>
		/// <param name="style"></param>
		internal void InternalSetStyle( GroupStyle style )
		{
			// Writes the field directly, so no property change notification is raised.
			this.style = style;
		}

		#endregion //InternalSetStyle

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property of a sub-object has changed and change notifications are being listened for.
		/// </summary>
		/// <remarks>Essentially, forwards the notification on</remarks>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Appearance shortcut object has changed...
			if ( propChange.Source == this.appearancesLarge )
			{
				this.NotifyPropChange( PropertyIds.AppearancesLarge, propChange );
			}
			else
				if ( propChange.Source == this.appearancesSmall )
			{
				this.NotifyPropChange( PropertyIds.AppearancesSmall, propChange );
			}
			else
				if ( propChange.Source == this.itemAreaOuterMargins )
			{
				this.NotifyPropChange( PropertyIds.ItemAreaOuterMargins, propChange );

			}
			else
				if (propChange.Source == this.itemAreaInnerMargins)
			{
				this.NotifyPropChange(PropertyIds.ItemAreaInnerMargins, propChange);
			}
			else if (this.notificationBadgeSettings != null && propChange.Source == this.notificationBadgeSettings)
			{
				this.NotifyPropChange(PropertyIds.NotificationBadgeSettings, propChange);
			}
		}

		#endregion //OnSubObjectPropChanged

		#region ToString

		/// <summary>
		/// Returns a string representation of the object
		/// </summary>
		/// <returns>A string</returns>
		public override string ToString()
		{
			// Returns an empty string in design mode so the designer shows no type name for this
			// expandable object.
			if ( null != this.ExplorerBar && this.ExplorerBar.IsDesignMode )
				return string.Empty;

			return base.ToString();
		}

		#endregion //ToString

		#region ShouldSerialize

		/// <summary>
		/// Returns true if any of the properties need to serialized.
		/// </summary>
		public override bool ShouldSerialize()
		{
			return  this.ShouldSerializeAllowDrag() ||
				this.ShouldSerializeAllowItemDrop() ||
				this.ShouldSerializeAllowItemUncheck() ||
				this.ShouldSerializeAppearancesLarge() ||
				this.ShouldSerializeAppearancesSmall() ||
				this.ShouldSerializeContainerHeight() ||
				this.ShouldSerializeHeaderButtonStyle() ||
                this.ShouldSerializeBorderStyleItemArea() ||
				this.ShouldSerializeHeaderVisible() ||
				this.ShouldSerializeItemSort() ||
				this.ShouldSerializeItemSortComparer() ||
				this.ShouldSerializeStyle()	||
				this.ShouldSerializeItemAreaOuterMargins()	||
				this.ShouldSerializeItemAreaInnerMargins() ||
				this.ShouldSerializeNavigationAllowHide() ||
				this.ShouldSerializeShowExpansionIndicator() ||
				this.ShouldSerializeNavigationPaneCollapsedGroupAreaText() ||
				this.ShouldSerializeNotificationBadgeSettings() ||
				base.ShouldSerialize();
		}

		/// <summary>
		/// Returns true if the AllowDrag property should be serialized
		/// </summary>
		public bool ShouldSerializeAllowDrag()
		{
			return ( this.allowDrag != DefaultableBoolean.Default );
		}

		/// <summary>
		/// Returns true if the AllowItemDrop property should be serialized.
		/// </summary>
		public bool ShouldSerializeAllowItemDrop()
		{
			return ( this.allowItemDrop != DefaultableBoolean.Default );
		}

		/// <summary>
		/// Returns true if the AllowItemUncheck property should be serialized.
		/// </summary>
		public bool ShouldSerializeAllowItemUncheck()
		{
			return ( this.allowItemUncheck != DefaultableBoolean.Default );
		}

		/// <summary>
		/// Returns true if the ContainerHeight property should be serialized.
		/// </summary>
		public bool ShouldSerializeContainerHeight()
		{
			return	(-1 != this.containerHeight);
		}

		/// <summary>
		/// Returns true if the HeaderButtonStyle property should be serialized.
		/// </summary>
		public bool ShouldSerializeHeaderButtonStyle()
		{
			return ( this.headerButtonStyle != UIElementButtonStyle.Default );
		}

        /// <summary>
        /// Returns true if the BorderStyleItemArea property should be serialized.
        /// </summary>
        public bool ShouldSerializeBorderStyleItemArea()
        {
            return (this.borderStyleItemArea != UIElementBorderStyle.Default);
        }

		/// <summary>
		/// Returns true if the HeaderVisible property should be serialized.
		/// </summary>
		public bool ShouldSerializeHeaderVisible()
		{
			return ( this.headerVisible != DefaultableBoolean.Default );
		}

		/// <summary>
		/// Returns true if the ItemAreaOuterMargins property should be serialized.
		/// </summary>
		public bool ShouldSerializeItemAreaOuterMargins()
		{
			return this.itemAreaOuterMargins != null && this.itemAreaOuterMargins.ShouldSerialize();
		}

		/// <summary>
		/// Returns true if the ItemAreaInnerMargins property should be serialized.
		/// </summary>
		public bool ShouldSerializeItemAreaInnerMargins()
		{
			return this.itemAreaInnerMargins != null && this.itemAreaInnerMargins.ShouldSerialize();
		}

		/// <summary>
		/// Returns true if the ItemSort property should be serialized.
		/// </summary>
		public bool ShouldSerializeItemSort()
		{
			return this.itemSort != ItemSortType.Default;
		}

		/// <summary>
		/// Returns true if the ItemSortComparer property should be serialized.
		/// </summary>
		public bool ShouldSerializeItemSortComparer()
		{
			return this.itemSortComparer != null;
		}

		/// <summary>
		/// Returns true if the Style property should be serialized.
		/// </summary>
		public bool ShouldSerializeStyle()
		{
			return this.style != GroupStyle.Default;
		}

		/// <summary>
		/// Returns true if the AppearancesSmall should be serialized
		/// </summary>
		protected bool ShouldSerializeAppearancesSmall()
		{
			return this.appearancesSmall != null && this.appearancesSmall.ShouldSerialize();
		}

		/// <summary>
		/// Returns true if the AppearancesLarge should be serialized
		/// </summary>
		protected bool ShouldSerializeAppearancesLarge()
		{
			return this.appearancesLarge != null && this.appearancesLarge.ShouldSerialize();
		}

		/// <summary>
		/// Returns if the ShowExpansionIndicator should be serialized
		/// </summary>
		public bool ShouldSerializeShowExpansionIndicator()
		{
			return DefaultableBoolean.Default != this.showExpansionIndicator ;
		}

		#endregion //ShouldSerialize

		#region Reset
		/// <summary>
		/// Reset all of the properties to their default value of Default
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Always ) ]
		public override void Reset()
		{
			this.ResetAllowDrag();
			this.ResetAllowItemDrop();
			this.ResetAllowItemUncheck();
			this.ResetAppearancesSmall();
			this.ResetAppearancesLarge();
			this.ResetContainerHeight();
			this.ResetHeaderButtonStyle();
            this.ResetBorderStyleItemArea();
			this.ResetHeaderVisible();
			this.ResetItemAreaOuterMargins();
			this.ResetItemAreaInnerMargins();
			this.ResetItemSort();
			this.ResetItemSortComparer();
			this.ResetNavigationAllowHide();
			// NavigationPaneCollapsedGroupAreaText is reset to an empty string here, so
			// ShouldSerialize still reports it after a full Reset.
			this.ResetShowExpansionIndicator();
			this.ResetNavigationPaneCollapsedGroupAreaText();
			this.ResetStyle();
			this.ResetNotificationBadgeSettings();
			base.Reset();
		}
		
		#region ResetAllowDrag

		/// <summary>
		/// Resets AllowDrag to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowDrag()
		{
			this.AllowDrag = DefaultableBoolean.Default; 
		}
		#endregion ResetAllowDrag

		#region ResetAllowItemDrop
		/// <summary>
		/// Resets AllowItemDrop to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowItemDrop() 
		{ 
			this.AllowItemDrop = DefaultableBoolean.Default; 
		}
		#endregion ResetAllowItemDrop

		#region ResetAllowItemUncheck
		
		/// <summary>
		/// Resets AllowItemUncheck to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowItemUncheck()
		{
			this.AllowItemUncheck = DefaultableBoolean.Default;
		}
		#endregion ResetAllowItemUncheck

		#region ResetContainerHeight
		/// <summary>
		/// Resets ContainerHeight to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetContainerHeight()
		{
			this.ContainerHeight = -1;
		}
		#endregion ResetContainerHeight

		#region ResetHeaderButtonStyle
		/// <summary>
		/// Resets HeaderButtonStyle to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHeaderButtonStyle()
		{
			this.HeaderButtonStyle = UIElementButtonStyle.Default;
		}
		#endregion ResetHeaderButtonStyle

		#region ResetBorderStyleItemArea
		/// <summary>
		/// Resets BorderStyleItemArea to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBorderStyleItemArea()
		{
			this.BorderStyleItemArea = UIElementBorderStyle.Default;
		}
		#endregion ResetBorderStyleItemArea

		#region ResetHeaderVisible
		/// <summary>
		/// Resets HeaderVisible to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHeaderVisible()
		{
			this.HeaderVisible = DefaultableBoolean.Default;
		}
		#endregion ResetHeaderVisible

		#region ResetItemAreaOuterMargins
		/// <summary>
		/// Reset ItemAreaOuterMargins to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetItemAreaOuterMargins()
		{
			// A new object replaces the old one instead of resetting it in place, so a caller
			// still holding the old Margins keeps its handler hook and its changes keep being
			// forwarded from it.
			this.itemAreaOuterMargins = new Margins( -1 , -1, -1, -1, false );
			this.itemAreaOuterMargins.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
		
			this.NotifyPropChange( PropertyIds.ItemAreaOuterMargins );
		}
		#endregion ResetItemAreaOuterMargins

		#region ResetItemAreaInnerMargins
		/// <summary>
		/// Reset ItemAreaInnerMargins to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetItemAreaInnerMargins()
		{
			this.itemAreaInnerMargins = new Margins( -1 , -1, -1, -1, false );
			this.itemAreaInnerMargins.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
		
			this.NotifyPropChange( PropertyIds.ItemAreaInnerMargins );
		}
		#endregion ResetItemAreaInnerMargins

		#region ResetItemSort
		/// <summary>
		/// Resets ItemSort to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetItemSort()
		{
			this.ItemSort = ItemSortType.Default;
		}
		#endregion ResetItemSort

		#region ResetItemSortComparer
		/// <summary>
		/// Resets ItemSortComparer to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetItemSortComparer()
		{
			this.ItemSortComparer = null;
		}
		#endregion ResetItemSortComparer

		#region ResetStyle
		/// <summary>
		/// Resets Style to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetStyle()
		{
			this.Style = GroupStyle.Default;
		}
		#endregion ResetStyle

		#region ResetAppearancesSmall
		/// <summary>
		/// Resets AppearancesSmall to their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearancesSmall()
		{
			// Nothing is created when the appearances were never used, and no notification is
			// raised in that case.
			if ( null != this.appearancesSmall )
			{
				this.appearancesSmall.Reset( );
				this.NotifyPropChange( PropertyIds.AppearancesSmall );
			}
		}
		#endregion ResetAppearancesSmall

		#region ResetAppearancesLarge
		/// <summary>
		/// Resets AppearancesLarge to their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearancesLarge()
		{
			if ( null != this.appearancesLarge )
			{
				this.appearancesLarge.Reset( );
				this.NotifyPropChange( PropertyIds.AppearancesLarge );
			}
		}
		#endregion ResetAppearancesLarge

		#region ResetShowExpansionIndicator
		/// <summary>
		/// Resets ShowExpansionIndicator to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetShowExpansionIndicator()
		{ 
			this.ShowExpansionIndicator = DefaultableBoolean.Default; 
		}
		#endregion ResetShowExpansionIndicator

		#endregion //Reset

		#region Tools

		#region Clone

		/// <summary>
		/// Creates a copy of this instance 
		/// </summary>
		/// <returns></returns>
		internal UltraExplorerBarGroupSettings Clone()
		{
			UltraExplorerBarGroupSettings newSettings = new UltraExplorerBarGroupSettings( this.Owner );

			newSettings.InitializeFrom( this );
			
			return newSettings;
		}

		#endregion //Clone

		#region InitializeFrom

		/// <summary>
		/// Initializes the properties on this instance to the values from the source instance.
		/// </summary>
		/// <param name="sourceGroupSettings"></param>
		protected internal override void InitializeFrom( UltraExplorerBarSettingsBase sourceGroupSettings )
		{
			base.InitializeFrom( sourceGroupSettings );
			// The cast is an 'as', so a source of another settings type makes source null and the
			// first field read throws; callers must pass an UltraExplorerBarGroupSettings.
			UltraExplorerBarGroupSettings source = sourceGroupSettings as UltraExplorerBarGroupSettings;
			this.allowDrag = source.allowDrag;
			this.allowItemDrop = source.allowItemDrop;
			this.allowItemUncheck = source.allowItemUncheck;
			// Reading the public properties creates the source's appearances objects on demand, so
			// after a copy the source reports HasAppearancesLarge and HasAppearancesSmall as true
			// even if it had none before.
			this.appearancesLarge = source.AppearancesLarge.Clone();
			// The clones get no SubObjectPropChanged handler from this instance, so appearance
			// edits on the copy are not forwarded until something else hooks them.
			this.appearancesSmall = source.AppearancesSmall.Clone();
			this.borderStyleItemArea = source.borderStyleItemArea;
			this.headerButtonStyle = source.headerButtonStyle;
			this.headerVisible = source.headerVisible;
			// The margins objects are copied from the source and hooked to this instance, so
			// margin edits on either instance stay separate and raise notifications.
			this.itemAreaInnerMargins = this.CopyMargins( source.itemAreaInnerMargins );
			this.itemAreaOuterMargins = this.CopyMargins( source.itemAreaOuterMargins );
			this.itemSort = source.itemSort;
			this.itemSortComparer = source.itemSortComparer;
			this.navigationAllowHide = source.navigationAllowHide;
			this.style = source.style;
			// Container height, collapsed-group text, expansion indicator and badge settings are
			// not copied here; a clone keeps its own values for those.
			this.tagValue = source.tagValue;
		}

		private Margins CopyMargins( Margins sourceMargins )
		{
			if ( null == sourceMargins )
				return null;

			Margins margins = (Margins)sourceMargins.Clone();
			margins.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			return margins;
		}

		#endregion //InitializeFrom

		#region Group


		internal UltraExplorerBarGroup Group
		{
			get
			{
				return this.Owner as UltraExplorerBarGroup;
			}
		}

		#endregion //Group

		#endregion //Tools

		#endregion //Methods

		#region NotificationBadgeSettings

		/// <summary>
		/// Gets/sets a value that determines how the <see cref="NotificationBadge"/> and <see cref="Notifications.NotificationIcon"/> appear.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_NotificationBadgeSettings")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Notifications.NotificationBadgeSettings NotificationBadgeSettings
		{
			get
			{
				if (this.notificationBadgeSettings == null)
				{
					this.notificationBadgeSettings = new Notifications.NotificationBadgeSettings();
					this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.notificationBadgeSettings;
			}
			set
			{
				if (this.notificationBadgeSettings != value)
				{
					// The handler moves from the old object to the new one so only the current
					// badge settings forward their changes.
					if (this.notificationBadgeSettings != null)
						this.notificationBadgeSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

					this.notificationBadgeSettings = value;

					if (this.notificationBadgeSettings != null)
						this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

					this.NotifyPropChange(PropertyIds.NotificationBadgeSettings);
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="NotificationBadgeSettings"/> property have been modified from the default value.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool HasNotificationBadgeSettings
		{
			get { return this.notificationBadgeSettings != null; }
		}

		/// <summary>
		/// Returns true if <see cref="NotificationBadgeSettings"/> needs to be serialized
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerializeNotificationBadgeSettings()
		{
			return this.notificationBadgeSettings != null && this.notificationBadgeSettings.ShouldSerialize();
		}

		/// <summary>
		/// Used to reset the <see cref="NotificationBadgeSettings"/> property to its default value.
		/// </summary>
		public void ResetNotificationBadgeSettings()
		{
			// Clears to null through the setter; the getter builds a fresh default object on the
			// next read.
			this.NotificationBadgeSettings = null;
		}
		#endregion NotificationBadgeSettings

		#region INotificationBadgeSettingsOwner Members

		Notifications.NotificationBadgeSettings Notifications.INotificationBadgeSettingsOwner.NotificationBadgeSettings
		{
			// Returns the field, not the property, so asking the interface does not create badge
			// settings.
			get { return this.notificationBadgeSettings; }
		}

		Notifications.INotificationBadgeSettingsOwner Notifications.INotificationBadgeSettingsOwner.Parent
		{
			get
			{
				// The parent chain runs group settings, then the bar's shared group settings if it
				// has any, else the bar itself; a group not yet on a bar has no parent.
				var group = this.Owner as UltraExplorerBarGroup;
				if (group != null)
				{
					if (group.ExplorerBar != null)
					{
						// HasGroupSettings is checked first so that reading GroupSettings does not
						// create an object just to answer this.
						if (group.ExplorerBar.HasGroupSettings)
							return group.ExplorerBar.GroupSettings;
						else
							return group.ExplorerBar;
					}
					else
						return null;
				}
				else
					return this.Owner as UltraExplorerBar;
			}
		}

		bool Notifications.INotificationBadgeSettingsOwner.HasNotificationBadgeSettings
		{
			get { return this.HasNotificationBadgeSettings; }
		}

		#endregion
	}

	#endregion //UltraExplorerBarGroupSettings Class
}
