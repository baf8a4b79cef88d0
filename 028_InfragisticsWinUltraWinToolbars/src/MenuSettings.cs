using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Runtime.Serialization;
using Infragistics.Win.Design;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using static Infragistics.Shared.Resources;
using Infragistics.Win;
using System.Security.Permissions;
using System.ComponentModel.Design.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Class to control the the various visual aspects and behavior of a <see cref="MenuTool"/> or <see cref="PopupMenuTool"/>.
	/// </summary>
	[Serializable()]
	[TypeConverter( typeof( ExpandableObjectConverter ) )]    
	public class MenuSettings : SettingsBase, ISerializable
	{
		private AppearanceHolder sideStripAppearanceHolder;
		private AppearanceHolder iconAreaAppearanceHolder;
		private AppearanceHolder iconAreaExpandedAppearanceHolder;
		private PopupStyle popupStyle;
		private Infragistics.Win.DefaultableBoolean isSideStripVisible;
		private string sideStripText;
		private int sideStripWidth;

		// -1 means the value is taken from the toolbars manager. -2 means no padding.
		//
		private int sideStripImagePadding = -1;
		private LabelMenuDisplayStyle labelDisplayStyle;

		private MultiMonitorDropDownBehavior multiMonitorDropDownBehavior = MultiMonitorDropDownBehavior.Default;

		/// <summary>
		/// Constructor.
		/// </summary>
		internal MenuSettings( object owner ) : base( owner ) 
		{
		}

		#region Serialization Stuff

		// --------------------------------------------------------------------
		#region Constructor & Serializable Methods


		/// <summary> 
		/// Constructor used for deserializeation
		/// </summary>
		protected MenuSettings( SerializationInfo info, StreamingContext context )
			: base( info, context ) 
		{
			// Loop through all the items that are to be deserialized and set the
			// corresponding memeber variables
			//
			SerializationInfoEnumerator enumerator = info.GetEnumerator( );
			// Entries can arrive in any order. Names that are not listed are ignored, and fields
			// without an entry keep their field defaults.
			while ( enumerator.MoveNext() )
			{
				SerializationEntry entry = enumerator.Current;
				string entryName = entry.Name;

				// Switch on the entry name and deserialize the matching property
				//
				switch (entryName)
				{					
					case "IconAreaAppearance":
						
						this.iconAreaAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.iconAreaAppearanceHolder );
						break;
					case "IconAreaExpandedAppearance":
						
						this.iconAreaExpandedAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.iconAreaExpandedAppearanceHolder );
						break;
					case "IsSideStripVisible":
						
						this.isSideStripVisible = (Infragistics.Win.DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( Infragistics.Win.DefaultableBoolean ), this.isSideStripVisible );
						break;
					case "LabelDisplayStyle":
						
						this.labelDisplayStyle = (LabelMenuDisplayStyle)Utils.DeserializeProperty( entry, typeof( LabelMenuDisplayStyle ), this.labelDisplayStyle );
						break;
					case "PopupStyle":
						
						this.popupStyle = (PopupStyle)Utils.DeserializeProperty( entry, typeof( PopupStyle ), this.popupStyle );
						break;
					case "SideStripAppearance":
						
						this.sideStripAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.sideStripAppearanceHolder );
						break;
					case "SideStripImagePadding":
						
						// A missing entry leaves the field initializer's -1, which means the
						// padding comes from the toolbars manager.
						this.sideStripImagePadding = (int)Utils.DeserializeProperty( entry, typeof( int ), this.sideStripImagePadding );
						break;
					case "SideStripText":
						
						this.sideStripText = (string)Utils.DeserializeProperty( entry, typeof( string ), this.sideStripText );
						break;
					case "SideStripWidth":
						
						this.sideStripWidth = (int)Utils.DeserializeProperty( entry, typeof( int ), this.sideStripWidth );
						break;

					case "Tag":
						// Tag deserialization is left to the base class's helper.
						this.DeserializeTag( entry );
						break;

					case "MultiMonitorDropDownBehavior":
						
						this.multiMonitorDropDownBehavior = (MultiMonitorDropDownBehavior)Utils.DeserializeProperty( entry, typeof( MultiMonitorDropDownBehavior ), this.multiMonitorDropDownBehavior );
						break;
				}
			}
		}

		/// <summary> 
		/// Used for custom serialization.
		/// </summary>
		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// The base data is written first, then only the values that differ from their
			// defaults. The deserializing constructor falls back to field defaults for anything
			// left out.
			base.GetObjectData( info, context );

			// Serialize only the propertis with non default values
			//						
			if( this.ShouldSerializeIconAreaAppearance() )
				Utils.SerializeProperty( info, "IconAreaAppearance", this.iconAreaAppearanceHolder );

			if( this.ShouldSerializeIconAreaExpandedAppearance() )
				Utils.SerializeProperty( info, "IconAreaExpandedAppearance", this.iconAreaExpandedAppearanceHolder );

			if( this.ShouldSerializeLabelDisplayStyle() )
				Utils.SerializeProperty( info, "LabelDisplayStyle", this.labelDisplayStyle );

			if( this.ShouldSerializeIsSideStripVisible() )
				Utils.SerializeProperty( info, "IsSideStripVisible", this.isSideStripVisible );

			if( this.ShouldSerializePopupStyle() )
				Utils.SerializeProperty( info, "PopupStyle", this.popupStyle );

			if( this.ShouldSerializeSideStripAppearance() )
				Utils.SerializeProperty( info, "SideStripAppearance", this.sideStripAppearanceHolder );

			if( this.ShouldSerializeSideStripImagePadding() )
				Utils.SerializeProperty( info, "SideStripImagePadding", this.sideStripImagePadding );

			if( this.ShouldSerializeSideStripText() )
				Utils.SerializeProperty( info, "SideStripText", this.sideStripText );

			if( this.ShouldSerializeSideStripWidth() )
				Utils.SerializeProperty( info, "SideStripWidth", this.sideStripWidth );

			// This goes through the property, which returns the same field that the other entries
			// read directly.
			if( this.ShouldSerializeMultiMonitorDropDownBehavior() )
				Utils.SerializeProperty( info, "MultiMonitorDropDownBehavior", this.MultiMonitorDropDownBehavior );
		}

		#region Moved From ISerializable Methods

		internal override SettingsBase Clone( object newOwner )
		{
			// The clone starts from a fresh object owned by newOwner, and every value is then
			// copied from this one.
			MenuSettings newSettings = new MenuSettings( newOwner );
			newSettings.InitializeFrom( this );

			return newSettings;
		}

		internal override void InitializeFrom( SettingsBase settings )
		{
			base.InitializeFrom( settings );

			MenuSettings sourceSettings = settings as MenuSettings;

			// The base settings are copied first, so a source of another SettingsBase type copies
			// only what the base class holds.
			if ( sourceSettings == null )
				return;

			// Appearances are cloned rather than shared, so later edits to the copy leave the
			// source untouched. An unset source appearance is skipped, which leaves this object's
			// existing appearance in place.
			if ( sourceSettings.HasIconAreaAppearance )
				this.IconAreaAppearance = (AppearanceBase)sourceSettings.IconAreaAppearance.Clone( );

			if ( sourceSettings.HasIconAreaExpandedAppearance )
				this.IconAreaExpandedAppearance = (AppearanceBase)sourceSettings.IconAreaExpandedAppearance.Clone( );

			// Plain values are copied through the fields, bypassing the setters' validation and
			// change notifications.
			this.isSideStripVisible = sourceSettings.isSideStripVisible;
			this.labelDisplayStyle = sourceSettings.labelDisplayStyle;
			this.popupStyle = sourceSettings.popupStyle;

			if ( sourceSettings.HasSideStripAppearance )
				this.SideStripAppearance = (AppearanceBase)sourceSettings.SideStripAppearance.Clone( );

			this.sideStripImagePadding = sourceSettings.sideStripImagePadding;
			this.sideStripText = sourceSettings.sideStripText;
			this.sideStripWidth = sourceSettings.sideStripWidth;
			this.multiMonitorDropDownBehavior = sourceSettings.multiMonitorDropDownBehavior;
		}

		#endregion Moved From ISerializable Methods

		#endregion Constructor & Serializable Methods
		// --------------------------------------------------------------------

		#endregion Serialization Stuff

		#region Base Overrides
       
		#region OnDispose

		/// <summary>
		/// Called when the object is being disposed.
		/// </summary>
		protected override void OnDispose( )
		{
			// Each holder is unhooked before it is dropped, so it can no longer raise change
			// events into this object after disposal.
			if ( null != sideStripAppearanceHolder )
			{
				sideStripAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				sideStripAppearanceHolder = null;
			}

			if ( null != iconAreaAppearanceHolder )
			{
				iconAreaAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				iconAreaAppearanceHolder = null;
			}

			if ( null != iconAreaExpandedAppearanceHolder )
			{
				iconAreaExpandedAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				iconAreaExpandedAppearanceHolder = null;
			}

			// The base cleanup runs last, after this object's own handlers are removed.
			base.OnDispose( );
		}

		#endregion OnDispose

		#endregion Base Overrides

		#region Public Properties
		// --------------------------------------------------------------------

		#region IconAreaAppearance

		/// <summary>
		/// Gets or sets the icon area appearance settings.
		/// </summary>
		[LocalizedDescription("LD_MenuSettings_P_IconAreaAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase IconAreaAppearance
		{
			get
			{
				// The holder is created on first read, so reading this property alone makes a
				// holder exist. HasIconAreaAppearance stays false until an appearance is actually
				// held.
				if ( null == this.iconAreaAppearanceHolder )
				{
					this.iconAreaAppearanceHolder = new AppearanceHolder();
					this.iconAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				// The holder is pointed at the manager's appearance collection on every read, so a
				// holder created before the manager existed is wired up once it does.
				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.iconAreaAppearanceHolder, this.ToolbarsManager );
				return this.iconAreaAppearanceHolder.Appearance;
			}

			set
			{
				// The assignment goes through when there is no holder yet, when the holder has no
				// appearance, or when the value is a different object. Assigning the same
				// appearance again is a no-op and raises no notification.
				if ( null == this.iconAreaAppearanceHolder || 
					!this.iconAreaAppearanceHolder.HasAppearance || value != this.iconAreaAppearanceHolder.Appearance )
				{
					if ( null == this.iconAreaAppearanceHolder )
					{
						this.iconAreaAppearanceHolder = new AppearanceHolder();
						this.iconAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.iconAreaAppearanceHolder, this.ToolbarsManager );
					this.iconAreaAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.IconAreaAppearance );
				}
			}
		}

		#region ShouldSerializeIconAreaAppearance

		/// <summary>
		/// Returns true if an appearance has been assigned to the IconAreaAppearance property.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasIconAreaAppearance
		{
			get
			{
				// This reads the fields directly so asking never creates a holder, unlike the
				// IconAreaAppearance getter.
				return null != this.iconAreaAppearanceHolder && 
					this.iconAreaAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if you need to serialize.
		/// </summary>
		protected bool ShouldSerializeIconAreaAppearance( )
		{
			// Both checks are needed: an assigned appearance may still hold nothing worth saving.
			return this.HasIconAreaAppearance && this.iconAreaAppearanceHolder.ShouldSerialize( );
		}

		#endregion ShouldSerializeIconAreaAppearance

		/// <summary>
		/// Resets the IconAreaAppearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetIconAreaAppearance()
		{
			// When nothing is assigned, the reset does nothing and raises no change notification.
			if ( this.HasIconAreaAppearance )
			{
				this.iconAreaAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.IconAreaAppearance );
			}
		}

		#endregion IconAreaAppearance
		// --------------------------------------------------------------------

		#region IconAreaExpandedAppearance

		/// <summary>
		/// Gets or sets the icon area expanded appearance.
		/// </summary>
		[LocalizedDescription("LD_MenuSettings_P_IconAreaExpandedAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase IconAreaExpandedAppearance
		{
			get
			{
				if ( null == this.iconAreaExpandedAppearanceHolder )
				{
					this.iconAreaExpandedAppearanceHolder = new AppearanceHolder();
					this.iconAreaExpandedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.iconAreaExpandedAppearanceHolder, this.ToolbarsManager );
				return this.iconAreaExpandedAppearanceHolder.Appearance;
			}

			set
			{
				if ( null == this.iconAreaExpandedAppearanceHolder || 
					!this.iconAreaExpandedAppearanceHolder.HasAppearance || value != this.iconAreaExpandedAppearanceHolder.Appearance )
				{
					if ( null == this.iconAreaExpandedAppearanceHolder )
					{
						this.iconAreaExpandedAppearanceHolder = new AppearanceHolder();
						this.iconAreaExpandedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.iconAreaExpandedAppearanceHolder, this.ToolbarsManager );
					this.iconAreaExpandedAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.IconAreaExpandedAppearance );
				}
			}
		}

		#region ShouldSerializeIconAreaExpandedAppearance

		/// <summary>
		/// Returns true if an appearance has been assigned to the IconAreaExpandedAppearance property.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasIconAreaExpandedAppearance
		{
			get
			{
				return null != this.iconAreaExpandedAppearanceHolder && 
					this.iconAreaExpandedAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if you need to serialize.
		/// </summary>
		protected bool ShouldSerializeIconAreaExpandedAppearance( )
		{
			return this.HasIconAreaExpandedAppearance && this.iconAreaExpandedAppearanceHolder.ShouldSerialize( );
		}

		#endregion ShouldSerializeIconAreaExpandedAppearance

		/// <summary>
		/// Resets the IconAreaExpandedAppearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetIconAreaExpandedAppearance()
		{
			if ( this.HasIconAreaExpandedAppearance )
			{
				this.iconAreaExpandedAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.IconAreaExpandedAppearance );
			}
		}

		#endregion IconAreaExpandedAppearance

		#region IsSideStripVisible

		/// <summary>
		/// Gets or sets whether the side strip is visible.
		/// </summary>
		/// <value>
		/// Possible values are:
		/// <p class="body">True - The side strip is visible</p>
		/// <p class="body">False - The side strip is not visible</p>
		/// <p class="body">NotSet/Default - The side strip is visible if The <see cref="MenuSettings.SideStripText"/>, <see cref="MenuSettings.SideStripWidth"/> or <see cref="MenuSettings.SideStripAppearance"/> properties are set.</p>
		/// </value>
		[LocalizedDescription("LD_MenuSettings_P_IsSideStripVisible")]
		[LocalizedCategory("LC_Appearance")]
		public DefaultableBoolean IsSideStripVisible 
		{
			get
			{
				return this.isSideStripVisible;
			}

			set
			{
				if ( value != this.isSideStripVisible )
				{
					isSideStripVisible = value;
					this.NotifyPropChange( PropertyIds.IsSideStripVisible );
				}
			}
		}

		#region ShouldSerializeIsSideStripVisible

		/// <summary>
		/// Returns true if you need to serialize.
		/// </summary>
		protected bool ShouldSerializeIsSideStripVisible( )
		{
			// Default means the strip's visibility follows whether its text, width or appearance
			// is set, so only True or False is saved.
			return DefaultableBoolean.Default != this.isSideStripVisible;
		}

		#endregion ShouldSerializeIsSideStripVisible

		/// <summary>
		/// Resets the IsSideStripVisible property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetIsSideStripVisible( )
		{
			// This goes through the setter, so a notification fires only if the value actually
			// changes.
			this.IsSideStripVisible = DefaultableBoolean.Default;
		} 

		#endregion IsSideStripVisible

		#region LabelDisplayStyle

		/// <summary>
		/// Gets/sets the style that labels are displayed in menus.
		/// </summary>
		/// <value>The default is LabelMenuDisplayStyle.Default. See <see cref="LabelMenuDisplayStyle"/> for descriptions of the settings.</value>
		/// <exception cref="System.ComponentModel.InvalidEnumArgumentException">The value assigned is not one of the Label MenuDisplayStyleType values.</exception>
		[LocalizedDescription("LD_MenuSettings_P_LabelDisplayStyle")]
		[LocalizedCategory("LC_Appearance")]
		public LabelMenuDisplayStyle LabelDisplayStyle
		{
			get
			{
				return this.labelDisplayStyle;
			}
			set
			{
				if ( value != this.labelDisplayStyle )
				{
					// The value is checked only after it is known to differ, so assigning the
					// current value never throws.
					if ( !Enum.IsDefined( typeof(LabelMenuDisplayStyle), value ) )
					{
						throw new InvalidEnumArgumentException( Shared.SR.GetString("LE_V2_Exception_128") );
					}

					this.labelDisplayStyle = value;
					this.NotifyPropChange( PropertyIds.LabelDisplayStyle );
				}
			}
		}

		#region ShouldSerializeLabelDisplayStyle

		/// <summary>
		/// Returns true if you need to serialize.
		/// </summary>
		protected internal bool ShouldSerializeLabelDisplayStyle( )
		{
			// Only non-default values are saved; Default is what a missing entry deserializes to.
			return LabelMenuDisplayStyle.Default != this.labelDisplayStyle;
		}

		#endregion ShouldSerializeLabelDisplayStyle

		/// <summary>
		/// Resets the LabelDisplayStyle property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLabelDisplayStyle()
		{
			this.LabelDisplayStyle = LabelMenuDisplayStyle.Default;
		} 

		#endregion LabelDisplayStyle

		#region MultiMonitorDropDownBehavior

		/// <summary>
		/// Returns or sets the behavior of the dropdowns when they are displayed while working with multiple monitors.
		/// </summary>
		/// <value>The default value is <b>Default</b>. See <see cref="MultiMonitorDropDownBehavior"/> for more details on the possible value sets.</value>
		/// <exception cref="System.ComponentModel.InvalidEnumArgumentException">The value specified is not one of the defined values for this enum.</exception>
		[LocalizedDescription( "LD_MenuSettings_P_MultiMonitorDropDownBehavior" )]
		[LocalizedCategory( "LC_Behavior" )]
		public MultiMonitorDropDownBehavior MultiMonitorDropDownBehavior
		{
			get
			{
				return this.multiMonitorDropDownBehavior;
			}
			set
			{
				if ( value != this.multiMonitorDropDownBehavior )
				{
					// An undefined value throws before any state changes, and the field keeps its
					// old value.
					if ( !Enum.IsDefined( typeof( MultiMonitorDropDownBehavior ), value ) )
					{
						throw new InvalidEnumArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_129" ) );
					}

					this.multiMonitorDropDownBehavior = value;
					this.NotifyPropChange( PropertyIds.MultiMonitorDropDownBehavior );
				}
			}
		}

		#region ShouldSerializeMultiMonitorDropDownBehavior

		/// <summary>
		/// Determines whether the serializer should serialize the <see cref="MultiMonitorDropDownBehavior"/> property.
		/// </summary>
		/// <returns>True if the property should be serialized, false otherwise.</returns>
		protected bool ShouldSerializeMultiMonitorDropDownBehavior()
		{
			// Only non-default values are saved; Default is what a missing entry deserializes to.
			return MultiMonitorDropDownBehavior.Default != this.multiMonitorDropDownBehavior;
		}

		#endregion //ShouldSerializeMultiMonitorDropDownBehavior

		#region ResetMultiMonitorDropDownBehavior

		/// <summary>
		/// Resets the <see cref="MultiMonitorDropDownBehavior"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetMultiMonitorDropDownBehavior()
		{
			// This goes through the setter, so resetting an already-default value raises no
			// notification.
			this.MultiMonitorDropDownBehavior = MultiMonitorDropDownBehavior.Default;
		}

		#endregion //ResetMultiMonitorDropDownBehavior

		#endregion //MultiMonitorDropDownBehavior

		#region PopupStyle

		/// <summary>
		/// Returns or sets the style of the popup for menus
		/// </summary>
		/// <value>The default value is PopupStyle.Default. See <see cref="PopupStyle"/> for more details.</value>
		/// <exception cref="System.ComponentModel.InvalidEnumArgumentException">The value assigned is not one of the PopupStyle values.</exception>
		[LocalizedDescription("LD_MenuSettings_P_PopupStyle")]
		[LocalizedCategory("LC_Appearance")]
		public PopupStyle PopupStyle
		{
			get
			{
				return this.popupStyle;
			}
			set
			{
				if ( value != this.popupStyle )
				{
					if ( !Enum.IsDefined( typeof( PopupStyle ), value) )
					{
						throw new InvalidEnumArgumentException( Shared.SR.GetString("LE_V2_Exception_31") );
					}

					// Only a PopupMenuTool owner can veto a style; for any other owner every
					// defined PopupStyle value is accepted.
					PopupMenuTool popupMenu = this.Owner as PopupMenuTool;
					if ( null != popupMenu )
					{
						// This check runs after the enum check, so an undefined value gives
						// InvalidEnumArgumentException and a defined but disallowed one gives
						// InvalidOperationException.
						if ( !popupMenu.AllowPopupStyle(value) )
							throw new InvalidOperationException( Shared.SR.GetString( "InvalidPopupStyleForMenu" ) );
					}

					this.popupStyle = value;
					this.NotifyPropChange( PropertyIds.PopupStyle );
				}
			}
		}

		#region ShouldSerializePopupStyle

		/// <summary>
		/// Returns true if you need to serialize.
		/// </summary>
		protected internal bool ShouldSerializePopupStyle( )
		{
			// Only non-default values are saved; Default is what a missing entry deserializes to.
			return PopupStyle.Default != this.popupStyle;
		}

		#endregion ShouldSerializePopupStyle
		
		/// <summary>
		/// Resets the PopupStyle property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetPopupStyle()
		{
			this.PopupStyle = PopupStyle.Default;
		} 

		#endregion PopupStyle
		// --------------------------------------------------------------------

		#region SideStripAppearance
		
		/// <summary>
		/// Gets or sets the side strip appearance settings.
		/// </summary>
		[LocalizedDescription("LD_MenuSettings_P_SideStripAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase SideStripAppearance
		{
			get
			{
				if ( null == this.sideStripAppearanceHolder )
				{
					this.sideStripAppearanceHolder = new AppearanceHolder();
					this.sideStripAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.sideStripAppearanceHolder, this.ToolbarsManager );
				return this.sideStripAppearanceHolder.Appearance;
			}

			set
			{
				if ( null == this.sideStripAppearanceHolder || 
					!this.sideStripAppearanceHolder.HasAppearance || value != this.sideStripAppearanceHolder.Appearance )
				{
					if ( null == this.sideStripAppearanceHolder )
					{
						this.sideStripAppearanceHolder = new AppearanceHolder();
						this.sideStripAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.sideStripAppearanceHolder, this.ToolbarsManager );
					this.sideStripAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.SideStripAppearance );
				}
			}
		}

		#region ShouldSerializeSideStripAppearance

		/// <summary>
		/// Returns true if an appearance has been assigned to the SideStripAppearance property.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasSideStripAppearance
		{
			get
			{
				return null != this.sideStripAppearanceHolder && 
					this.sideStripAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if you need to serialize.
		/// </summary>
		protected bool ShouldSerializeSideStripAppearance( )
		{
			return this.HasSideStripAppearance && this.sideStripAppearanceHolder.ShouldSerialize( );
		}

		#endregion ShouldSerializeSideStripAppearance

		/// <summary>
		/// Resets the SideStripAppearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSideStripAppearance()
		{
			if ( this.HasSideStripAppearance )
			{
				this.sideStripAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.SideStripAppearance );
			}
		} 

		#endregion SideStripAppearance

		#region SideStripImagePadding

		/// <summary>
		/// Gets or sets the side strip image padding. Set to -1 to get the padding from the tools manager. Set to -2 for no padding.
		/// </summary>
		[LocalizedDescription("LD_MenuSettings_P_SideStripImagePadding")]
		[LocalizedCategory("LC_Appearance")]
		public int SideStripImagePadding
		{
			get
			{
				return this.sideStripImagePadding;
			}
			set
			{
				// Any int is accepted here. Only -1 and -2 carry the special meanings described in
				// the field comment.
				if (value != this.sideStripImagePadding)
				{
					this.sideStripImagePadding = value;
					this.NotifyPropChange(PropertyIds.SideStripImagePadding);
				}
			}
		}

		#region ShouldSerializeSideStripImagePadding
		
		/// <summary>
		/// Returns true if you need to serialize.
		/// </summary>
		protected internal bool ShouldSerializeSideStripImagePadding( )
		{
			// -1 is the default, meaning the padding comes from the toolbars manager. -2, meaning
			// no padding, and every other value is saved.
			return -1 != this.sideStripImagePadding;
		}

		#endregion ShouldSerializeSideStripImagePadding

		/// <summary>
		/// Resets the SideStripImagePadding property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSideStripImagePadding()
		{
			// -1 restores the default of taking the padding from the toolbars manager.
			this.SideStripImagePadding = -1;
		} 

		#endregion SideStripImagePadding

		#region SideStripText

		/// <summary>
		/// Gets or sets the caption text of the side strip. Defaults to null.
		/// </summary>
		[LocalizedDescription("LD_MenuSettings_P_SideStripText")]
		[LocalizedCategory("LC_Appearance")]
		[Localizable(true)]
		public string SideStripText
		{
			get
			{
				return this.sideStripText;
			}
			set
			{
				if ( value != this.sideStripText )
				{
					this.sideStripText = value;
					this.NotifyPropChange( PropertyIds.SideStripText );
				}
			}
		}

		#region ShouldSerializeSideStripText

		/// <summary>
		/// Returns true if you need to serialize.
		/// </summary>
		protected internal bool ShouldSerializeSideStripText( )
		{
			// Null and the empty string both count as unset, so ResetSideStripText's empty string
			// is not saved.
			return null != this.sideStripText && this.sideStripText.Length > 0;
		}

		#endregion ShouldSerializeSideStripText

		/// <summary>
		/// Resets the SideStripText property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSideStripText()
		{
			// This resets to the empty string, which ShouldSerializeSideStripText treats the same
			// as null.
			this.SideStripText = string.Empty;
		} 

		#endregion SideStripText

		#region SideStripWidth

		/// <summary>
		/// Gets or sets the width of the side strip for menus.
		/// </summary>
		[LocalizedDescription("LD_MenuSettings_P_SideStripWidth")]
		[LocalizedCategory("LC_Appearance")]
		public int SideStripWidth
		{
			get
			{
				return this.sideStripWidth;
			}
			set
			{
				if ( value != this.sideStripWidth )
				{
					this.sideStripWidth = value;
					this.NotifyPropChange( PropertyIds.SideStripWidth );
				}
			}
		}

		#region ShouldSerializeSideStripWidth

		/// <summary>
		/// Returns true if you need to serialize.
		/// </summary>
		protected internal bool ShouldSerializeSideStripWidth( )
		{
			// 0 is the default width and is not saved.
			return 0 != this.sideStripWidth;
		}

		#endregion ShouldSerializeSideStripWidth

		/// <summary>
		/// Resets the SideStripWidth property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSideStripWidth()
		{
			this.SideStripWidth = 0;
		} 

		#endregion SideStripWidth
		// --------------------------------------------------------------------

		#endregion Public Properties

		#region Methods

		#region Reset

		/// <summary>
		/// Resets the object to it's default values
		/// </summary>
		public override void Reset()
		{
			// The base values are reset first, then each property here. Each reset raises a
			// notification only if something actually changes.
			base.Reset();

			this.ResetIconAreaAppearance();
			this.ResetIconAreaExpandedAppearance();
			this.ResetIsSideStripVisible();
			this.ResetLabelDisplayStyle();
			this.ResetPopupStyle();
			this.ResetSideStripAppearance();
			this.ResetSideStripText();
			this.ResetSideStripWidth();
			this.ResetSideStripImagePadding();
			this.ResetMultiMonitorDropDownBehavior();
		}

		#endregion Reset

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a sub object's property has changed.
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			#region SideStripAppearance

			// A change from a sub-object is reported under the first appearance whose root is its
			// source, and the search stops there. Changes from any other source go to the base
			// class.
			if ( this.HasSideStripAppearance && this.sideStripAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.SideStripAppearance, propChange );
				return;
			}
			#endregion SideStripAppearance

			#region IconAreaAppearance
			
			if( this.HasIconAreaAppearance && this.iconAreaAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.IconAreaAppearance, propChange );
				return;
			}

			#endregion IconAreaAppearance

			#region IconAreaExpandedAppearance

			if ( this.HasIconAreaExpandedAppearance && this.iconAreaExpandedAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.IconAreaExpandedAppearance, propChange );
				return;
			}

			#endregion IconAreaExpandedAppearance

			base.OnSubObjectPropChanged( propChange );
		}

		#endregion OnSubObjectPropChanged

		// Sets the appearance collections of the appearance holders once the
		// toolbars manager becomes available.
		//
		#region Initialize

		internal protected override void Initialize( object owner )
		{
			// The toolbars manager is sampled before the base call so the holders are wired up
			// only on the call that first makes it available, not on every later Initialize.
			bool tmInitialized = null != this.ToolbarsManager;
			
			base.Initialize( owner );
				
			// Holders created before the manager existed have no appearance collection yet; this
			// points them at the manager's Appearances once it appears.
			if ( !tmInitialized && null != this.ToolbarsManager )
			{
				if ( null != this.iconAreaAppearanceHolder )
				{
					this.iconAreaAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
					this.iconAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				
				if ( null != this.iconAreaExpandedAppearanceHolder )
				{
					this.iconAreaExpandedAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
					this.iconAreaExpandedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.sideStripAppearanceHolder )
				{
					this.sideStripAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
					this.sideStripAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}
		}

		#endregion Initialize

		#region ShouldSerialize

		internal protected override bool ShouldSerialize( )
		{			
			// The object needs saving if the base class or any single property here holds a
			// non-default value.
			return base.ShouldSerialize( ) 
				|| this.ShouldSerializeIconAreaAppearance( )
				|| this.ShouldSerializeIconAreaExpandedAppearance( )
				|| this.ShouldSerializeIsSideStripVisible( )
				|| this.ShouldSerializeLabelDisplayStyle( )
				|| this.ShouldSerializePopupStyle( )
				|| this.ShouldSerializeSideStripAppearance( )
				|| this.ShouldSerializeSideStripImagePadding( )
				|| this.ShouldSerializeSideStripText( )
				|| this.ShouldSerializeSideStripWidth( )
				|| this.ShouldSerializeMultiMonitorDropDownBehavior();
		}

		#endregion ShouldSerialize

		#endregion Methods
	}
}
