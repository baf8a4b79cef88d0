using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Specifies the settings for a group.
	/// </summary>
	[TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter ) )]
	[Serializable()]
	public class GroupSettings : SubObjectBase, ISerializable, IDeserializationCallback
	{
		#region Private Members

		// The instance of the UltraDockManager this object is associated with.
		private UltraDockManager manager;

		/// <summary>
		/// Each enum field starts at its zero value, which is taken as the default state.
		/// Serialization, ShouldSerialize and Reset all compare against the Default members, so an
		/// instance that is never set writes nothing.
		/// </summary>
		private Location captionLocation;
		private CloseButtonBehavior closeButtonBehavior;
		private PinButtonBehavior pinButtonBehavior;
		private UIElementButtonStyle slidingGroupButtonStyle;
		private DefaultableOrientation slidingGroupOrientation;
		private AppearanceHolder tabAreaAppearanceHolder;
		private Location tabLocation;
		private TabSizing tabSizing;
		private TabStyle tabStyle;
		private CloseButtonLocation closeButtonLocation;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="GroupSettings"/> class.
		/// </summary>
		public GroupSettings( )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GroupSettings"/> class from serialized data.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> required to serialize the object.</param>
		/// <param name="context">The <see cref="StreamingContext"/> required to serialize the object.</param>
		protected GroupSettings( SerializationInfo info, StreamingContext context )
		{
			// Entries are read by name rather than fetched by key, so a stream that lacks an entry
			// keeps the field's current value, and unknown names are ignored.
			SerializationInfoEnumerator infoEnum = info.GetEnumerator( );

			while ( infoEnum.MoveNext( ) )
			{
				SerializationEntry entry = infoEnum.Current;

				switch ( entry.Name )
				{
					case "CaptionLocation":
						// The current field value is passed as the fallback, so an entry that
						// cannot be converted leaves the default in place.
						this.captionLocation = (Location)Utils.DeserializeProperty( entry, typeof(Location), this.captionLocation );
						break;
					case "CloseButtonBehavior":
						this.closeButtonBehavior = (CloseButtonBehavior)Utils.DeserializeProperty( entry, typeof(CloseButtonBehavior), this.closeButtonBehavior );
						break;
					case "PinButtonBehavior":
						this.pinButtonBehavior = (PinButtonBehavior)Utils.DeserializeProperty( entry, typeof(PinButtonBehavior), this.pinButtonBehavior );
						break;
					case "TabAreaAppearance":
						// The holder is restored without its change handler.
						// IDeserializationCallback.OnDeserialization attaches the handler once the
						// whole graph is complete.
						this.tabAreaAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), this.tabAreaAppearanceHolder );
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
					// The key here is "SlidingButtonGroupStyle", not the property name.
					// GetObjectData writes the same key, so the two must be changed together.
					case "SlidingButtonGroupStyle":
						this.slidingGroupButtonStyle = (UIElementButtonStyle)Utils.DeserializeProperty( entry, typeof(UIElementButtonStyle), this.slidingGroupButtonStyle );
						break;
					case "SlidingGroupOrientation":
						this.slidingGroupOrientation = (DefaultableOrientation)Utils.DeserializeProperty( entry, typeof(DefaultableOrientation), this.slidingGroupOrientation );
						break;

					case "TabLocation":
						this.tabLocation = (Location)Utils.DeserializeProperty( entry, typeof(Location), this.tabLocation );
						break;
					case "TabSizing":
						this.tabSizing = (TabSizing)Utils.DeserializeProperty( entry, typeof(TabSizing), this.tabSizing );
						break;

					case "TabStyle":
						this.tabStyle = (TabStyle)Utils.DeserializeProperty( entry, typeof(TabStyle), this.tabStyle );
						break;
					case "CloseButtonLocation":
						this.closeButtonLocation = (CloseButtonLocation)Utils.DeserializeProperty( entry, typeof(CloseButtonLocation), this.closeButtonLocation );
						break;
				}
			}
		}

		#endregion Constructor

        #region ISerializable.GetObjectData

        /// <summary>
        /// Only non-default values are written. This keeps the stream small and lets the
        /// deserializing constructor fall back to defaults for absent entries.
        /// </summary>
        [SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter )]
        void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
        {
            if ( this.captionLocation != Location.Default )
                Utils.SerializeProperty( info, "CaptionLocation", this.captionLocation );

            if ( this.closeButtonBehavior != CloseButtonBehavior.Default )
                Utils.SerializeProperty( info, "CloseButtonBehavior", this.closeButtonBehavior );

            if ( this.pinButtonBehavior != PinButtonBehavior.Default )
                Utils.SerializeProperty( info, "PinButtonBehavior", this.pinButtonBehavior );

            if ( this.ShouldSerializeTabAreaAppearance( ) )
                Utils.SerializeProperty( info, "TabAreaAppearance", this.tabAreaAppearanceHolder );

            // The tag is always handed to SerializeTag, without a default check here.
            this.SerializeTag( info );

            // The key must match the "SlidingButtonGroupStyle" case in the deserializing
            // constructor.
            if ( this.slidingGroupButtonStyle != UIElementButtonStyle.Default )
                Utils.SerializeProperty( info, "SlidingButtonGroupStyle", slidingGroupButtonStyle );

            if ( this.slidingGroupOrientation != DefaultableOrientation.Default )
                Utils.SerializeProperty( info, "SlidingGroupOrientation", slidingGroupOrientation );

            if ( this.tabLocation != Location.Default )
                Utils.SerializeProperty( info, "TabLocation", this.tabLocation );

            if ( this.tabSizing != TabSizing.Default )
                Utils.SerializeProperty( info, "TabSizing", this.tabSizing );

            if ( this.tabStyle != TabStyle.Default )
                Utils.SerializeProperty( info, "TabStyle", this.tabStyle );

            if ( this.closeButtonLocation != CloseButtonLocation.Default )
                Utils.SerializeProperty( info, "CloseButtonLocation", this.closeButtonLocation );

			// End of serialization 
			this.GetObjectData( info, context );
        }

        #endregion ISerializable.GetObjectData

		/// <summary>
		/// Clones the group settings.
		/// </summary>
		public object Clone( )
		{
			// A fresh instance has no manager. The copy therefore resolves its appearance holder's
			// collection only after InitControl is called on it.
			GroupSettings ret = new GroupSettings( );

			ret.InitializeFrom( this );

			return ret;
		}

		#region Public Properties

		#region CaptionLocation

		/// <summary>
		/// Determines the location of the group caption.
		/// </summary>
		[LocalizedDescription("LD_GroupSettings_P_CaptionLocation")]
		[LocalizedCategory( "LC_Appearance" )]
		[DefaultValue(Location.Default)]
		public Location CaptionLocation
		{
			get
			{
				return this.captionLocation;
			}
			set
			{
				if ( this.captionLocation != value )
				{
					// The check runs only when the value actually changes, so an invalid value
					// equal to the current one never throws.
					if ( !Enum.IsDefined(typeof(Location), value) )
						throw new InvalidEnumArgumentException("value",(int)value,typeof(Location));

					this.captionLocation = value;
					this.NotifyPropChange( PropertyIds.CaptionLocation );
				}
			}
		}
		#endregion CaptionLocation
	
		#region CloseButtonBehavior

		/// <summary>
		/// Determines the behavior of the close button.
		/// </summary>
		[LocalizedDescription("LD_GroupSettings_P_CloseButtonBehavior")]
		[LocalizedCategory( "LC_Behavior" )]
		[DefaultValue(  CloseButtonBehavior.Default )]
		public CloseButtonBehavior CloseButtonBehavior
		{
			get
			{
				return this.closeButtonBehavior;
			}
			set
			{
				if ( this.closeButtonBehavior != value )
				{
					if ( !Enum.IsDefined(typeof(CloseButtonBehavior), value) )
						throw new InvalidEnumArgumentException("value",(int)value,typeof(CloseButtonBehavior));

					this.closeButtonBehavior = value;
					this.NotifyPropChange( PropertyIds.CloseButtonBehavior );
				}
			}
		}

		#endregion CloseButtonBehavior

		/// <summary>
		/// Used to force serialization of the control. This is only allowed for the <see cref="UltraDockManager.DefaultGroupSettings"/> object.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]		
		[Browsable( false )]
		[DefaultValue( false )]
		public bool ForceSerialization
		{
			get
			{
				// The field is read into a local once, so the null check and every later use see
				// the same reference.
				UltraDockManager manager = this.manager;

				// This only applies to the manager's DefaultGroupSettings at design time, and only
				// when the manager is inherited (see the next check). In that case it returns true
				// when every setting is at its default. That gives the designer a non-default
				// value to write, so the object is still emitted.
				if ( null != manager && manager.IsDesignMode && this == manager.DefaultGroupSettings )
				{
					InheritanceAttribute ia = Infragistics.Win.Utilities.GetInheritanceAttribute( manager );
					if ( null != ia && ia.InheritanceLevel == System.ComponentModel.InheritanceLevel.Inherited )
						return !this.ShouldSerialize( );
				}

				return false;
			}
			// The setter is empty on purpose: the value is always computed. The setter exists so
			// designer serialization can round-trip the property.
			set
			{
			}
		}

		#region PinButtonBehavior

		/// <summary>
		/// Determines the behavior of the pin button.
		/// </summary>
		[LocalizedDescription("LD_GroupSettings_P_PinButtonBehavior")]
		[LocalizedCategory( "LC_Behavior" )]
		[DefaultValue ( PinButtonBehavior.Default )]
		public PinButtonBehavior PinButtonBehavior
		{
			get
			{
				return this.pinButtonBehavior;
			}
			set
			{
				if ( this.pinButtonBehavior != value )
				{
					if ( !Enum.IsDefined(typeof(PinButtonBehavior), value) )
						throw new InvalidEnumArgumentException("value",(int)value,typeof(PinButtonBehavior));

					this.pinButtonBehavior = value;
					this.NotifyPropChange( PropertyIds.PinButtonBehavior );
				}
			}
		}

		#endregion PinButtonBehavior

		#region SlidingGroupButtonStyle

		/// <summary>
		/// Specifies the <see cref="Infragistics.Win.UIElementButtonStyle"/> used for the sliding group button in an auto-hide scrollbar.
		/// </summary>
		[LocalizedDescription( "LD_GroupSettings_P_SlidingGroupButtonStyle" )]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( Infragistics.Win.UIElementButtonStyle.Default )]
		public UIElementButtonStyle SlidingGroupButtonStyle
		{
			get
			{
				return this.slidingGroupButtonStyle;
			}
			set
			{
				if ( this.slidingGroupButtonStyle != value )
				{
					if ( !Enum.IsDefined( typeof( UIElementButtonStyle ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( UIElementButtonStyle ) );

					this.slidingGroupButtonStyle = value;
					this.NotifyPropChange( PropertyIds.SlidingGroupButtonStyle );
				}
			}
		}
		#endregion SlidingGroupButtonStyle

		#region SlidingGroupOrientation

		/// <summary>
		/// Determines the <see cref="Infragistics.Win.UltraWinTabs.Orientation"/> of the pane area in a sliding group.
		/// </summary>
		[LocalizedDescription( "LD_GroupSettings_P_SlidingGroupOrientation" )]
		[LocalizedCategory( "LC_Appearance" )]
		[DefaultValue( Infragistics.Win.DefaultableOrientation.Default )]
		public DefaultableOrientation SlidingGroupOrientation
		{
			get
			{
				return this.slidingGroupOrientation;
			}
			set
			{
				if ( this.slidingGroupOrientation != value )
				{
					if ( !Enum.IsDefined( typeof( DefaultableOrientation ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( DefaultableOrientation ) );

					this.slidingGroupOrientation = value;
					this.NotifyPropChange( PropertyIds.SlidingGroupOrientation );
				}
			}
		}

		#endregion SlidingGroupOrientation

		#region TabAreaAppearance

		/// <summary>
		/// Returns or sets a <see cref="AppearanceBase"/> that stores the visual settings for the tab area in a group.
		/// </summary>
		[LocalizedDescription("LD_GroupSettings_P_TabAreaAppearance")]
		[LocalizedCategory( "LC_Appearance" )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase TabAreaAppearance
		{
			get
			{
				// The holder is created lazily on first read. Even a read-only access allocates
				// it, which is what InitializeFrom relies on.
				if ( null == this.tabAreaAppearanceHolder )
				{
					this.tabAreaAppearanceHolder = new AppearanceHolder();

					// Hook into notifications only when the appearance is first created.
					//
					this.tabAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
                
                // The collection is re-pointed on every access so that a holder created before
                // InitControl still picks up the manager's Appearances.
                if ( null != this.manager )
                    this.tabAreaAppearanceHolder.Collection = this.manager.Appearances;
                
                return this.tabAreaAppearanceHolder.Appearance;
			}
			set
			{
				// The setter proceeds even when the same appearance is assigned to a holder that
				// has none yet. This lets the holder record it and raise a change.
				if ( null == this.tabAreaAppearanceHolder ||
					 !this.tabAreaAppearanceHolder.HasAppearance ||
					 value != this.tabAreaAppearanceHolder.Appearance )
				{
					if ( null == this.tabAreaAppearanceHolder )
					{
						this.tabAreaAppearanceHolder = new AppearanceHolder();

						// Hook into notifications only when the appearance is first created.
						//
						this.tabAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
                
                    if ( null != this.manager )
                        this.tabAreaAppearanceHolder.Collection = this.manager.Appearances;
                
                    this.tabAreaAppearanceHolder.Appearance = value;
					NotifyPropChange( PropertyIds.TabAreaAppearance );
				}
			}
		}

        /// <summary>
		/// Indicates whether the <see cref="TabAreaAppearance"/>  property is set.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
		public bool HasTabAreaAppearance
		{
			get
			{
				// This is false both when the holder was never created and when it exists without
				// an appearance.
				return null != this.tabAreaAppearanceHolder && this.tabAreaAppearanceHolder.HasAppearance; 
			}
		}

		/// <summary>
		/// Returns true if the object has been modified and needs serialization.
		/// </summary>
		protected bool ShouldSerializeTabAreaAppearance()
		{
			// The holder's own ShouldSerialize decides whether an appearance that is set but
			// unchanged is still written.
			return this.HasTabAreaAppearance && this.tabAreaAppearanceHolder.ShouldSerialize();
		}

        /// <summary>
		/// Resets the <see cref="TabAreaAppearance"/> property to its default value. 
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTabAreaAppearance()
		{
			// The setter only notifies when an appearance is set. Resetting an untouched object
			// therefore raises no change.
			if ( this.HasTabAreaAppearance )
			{
				this.tabAreaAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.TabAreaAppearance );
			}
		}
		#endregion TabAreaAppearance

		#region TabLocation

		/// <summary>
		/// Determines the location of the tabs contained in the group.
		/// </summary>
		[LocalizedDescription("LD_GroupSettings_P_TabLocation")]
		[LocalizedCategory( "LC_Appearance" )]
		[DefaultValue( Location.Default )]
		public Location TabLocation
		{
			get
			{
				return this.tabLocation;
			}
			set
			{
				if ( this.tabLocation != value )
				{
					if ( !Enum.IsDefined(typeof(Location), value) )
						throw new InvalidEnumArgumentException("value",(int)value,typeof(Location));

					this.tabLocation = value;
					this.NotifyPropChange( PropertyIds.TabLocation );
				}
			}
		}
		#endregion TabLocation

		#region TabSizing

		/// <summary>
		/// Determines the sizing options for the pane tabs in a group.
		/// </summary>
		[LocalizedDescription("LD_GroupSettings_P_TabSizing")]
		[LocalizedCategory( "LC_Appearance" )]
		[DefaultValue( TabSizing.Default )]
		public TabSizing TabSizing
		{
			get
			{
				return this.tabSizing;
			}
			set
			{
				if ( this.tabSizing != value )
				{
					if ( !Enum.IsDefined( typeof( TabSizing ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( TabSizing ) );

					this.tabSizing = value;
					this.NotifyPropChange( PropertyIds.TabSizing );
				}
			}
		}
		#endregion TabSizing

		#region TabStyle

		/// <summary>
		/// Specifies the tab style of the tabs associated with the pane.
		/// </summary>
		[LocalizedDescription("LD_GroupSettings_P_TabStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( TabStyle.Default )]
		public TabStyle TabStyle
		{
			get
			{
				return this.tabStyle;
			}
			set
			{
				if ( this.tabStyle != value )
				{
					if ( !Enum.IsDefined( typeof( TabStyle ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( TabStyle ) );

					this.tabStyle = value;
					this.NotifyPropChange( PropertyIds.TabStyle );
				}
			}
		}
		#endregion TabStyle

		#region CloseButtonLocation

		/// <summary>
		/// Determines the location of the close button.
		/// </summary>
		[LocalizedDescription( "LD_GroupSettings_P_CloseButtonLocation" )]
		[LocalizedCategory( "LC_Behavior" )]
		[Editor(typeof(Infragistics.Win.Design.DefaultableFlagsEnumerationUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public CloseButtonLocation CloseButtonLocation
		{
			// Unlike the other enum properties, this one does no Enum.IsDefined check. The Editor
			// attribute treats it as a flags enumeration, where combined values would not be
			// defined members.
			get { return this.closeButtonLocation; }
			set
			{
				if (this.closeButtonLocation == value)
					return;

				
				this.closeButtonLocation = value;

				this.NotifyPropChange( PropertyIds.CloseButtonLocation);
			}
		}

		/// <summary>
		/// Called during serialization to determine if the <see cref="CloseButtonLocation"/> property has been modified.
		/// </summary>
		protected bool ShouldSerializeCloseButtonLocation()
		{
			// Zero is compared as a raw value rather than against CloseButtonLocation.Default.
			// These agree only while Default is zero.
			return (uint)this.CloseButtonLocation != 0;
		}

		/// <summary>
		/// Resets the <see cref="CloseButtonLocation"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCloseButtonLocation()
		{
			this.CloseButtonLocation = CloseButtonLocation.Default;
		}

		#endregion //CloseButtonLocation

		#endregion Public Properties

		#region Public Methods

		#region ShouldSerialize

		/// <summary>
		/// Returns true if the object has been modified and needs serialization.
		/// </summary>
		public bool ShouldSerialize()
		{
			// This must list the same properties that Reset and GetObjectData handle.
			// ForceSerialization depends on its result for the inherited design-time case.
			return this.CaptionLocation != Location.Default
				|| this.CloseButtonBehavior != CloseButtonBehavior.Default
				|| this.PinButtonBehavior != PinButtonBehavior.Default
				|| this.SlidingGroupButtonStyle != UIElementButtonStyle.Default
				|| this.TabLocation != Location.Default
				|| this.TabSizing != TabSizing.Default
				|| this.ShouldSerializeTabAreaAppearance( ) 
				|| this.SlidingGroupOrientation != DefaultableOrientation.Default
                || this.TabStyle != TabStyle.Default
				|| this.ShouldSerializeCloseButtonLocation();
		}

		#endregion ShouldSerialize

		#region Reset

		/// <summary>
		/// Resets all of the properties to their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void Reset()
		{
			// Each setter below notifies only when its value actually changes. A reset of an
			// object that is already at its defaults is therefore silent.
			this.ResetTabAreaAppearance();

			this.ResetTag();
			this.CaptionLocation = Location.Default;
			this.CloseButtonBehavior = CloseButtonBehavior.Default;
			this.PinButtonBehavior = PinButtonBehavior.Default;
			this.SlidingGroupButtonStyle = UIElementButtonStyle.Default;
			this.SlidingGroupOrientation = DefaultableOrientation.Default;
			this.TabLocation = Location.Default;
			this.TabSizing = TabSizing.Default;
            this.TabStyle = TabStyle.Default;

			this.ResetCloseButtonLocation();
		}
		#endregion Reset

		#endregion Public Methods
	
		#region Internal Methods

		/// <summary>
		/// A manager that is already attached is not reassigned. Passing null detaches, and the
		/// appearance collection is then no longer refreshed.
		/// </summary>
		internal void InitControl( UltraDockManager manager )
		{
			if ( manager == this.manager )
				return;

			this.manager = manager;
		}

		#endregion Internal Methods	
	
		#region Protected Methods

		#region InitializeFrom

		/// <summary>
		/// Initialize from another <see cref="GroupSettings"/> instance.
		/// </summary>
        /// <param name="source"><see cref="GroupSettings"/> object</param>
		protected internal void InitializeFrom(GroupSettings source)
		{
			// Reset runs first, so a null source leaves this object at its defaults rather than
			// unchanged.
			this.Reset();

			if ( null == source )
				return;

			// Reading TabAreaAppearance allocates the holder and hooks its change handler before
			// the copy. tabAreaAppearanceHolder is then guaranteed non-null.
			if ( source.HasTabAreaAppearance )
			{
				// Force allocation of appearance holder object
				//
				AppearanceBase appearance = this.TabAreaAppearance;

				// Copy the appearance from other objects
				//
				this.tabAreaAppearanceHolder.InitializeFrom( source.tabAreaAppearanceHolder );
			}
			else if ( this.HasTabAreaAppearance )
				// Appearance not set on source, reset on this object too
				//
				this.tabAreaAppearanceHolder.Reset( );

			// Fields are assigned directly rather than through the setters. This skips both the
			// enum validation and the per-property change notifications.
			this.captionLocation = source.CaptionLocation;
			this.closeButtonBehavior = source.CloseButtonBehavior;
			this.closeButtonLocation = source.CloseButtonLocation;
			this.pinButtonBehavior = source.PinButtonBehavior;
			this.slidingGroupButtonStyle = source.SlidingGroupButtonStyle;
			this.slidingGroupOrientation = source.SlidingGroupOrientation;
			this.tabLocation = source.TabLocation;
			this.tabSizing = source.TabSizing;
			this.tabStyle = source.TabStyle;

			// The tag is copied only when the source has one. Otherwise this keeps the tag that
			// Reset cleared.
			if ( source.ShouldSerializeTag( ) )
				this.tagValue = source.Tag;
		}

		#endregion InitializeFrom  

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a sub object notifies of a property change.
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Only changes coming from the tab-area root appearance are forwarded. Other
			// sub-object notifications are dropped here.
			if ( this.HasTabAreaAppearance && 
				 propChange.Source == this.tabAreaAppearanceHolder.RootAppearance )
			{
				// Notify the sub-object's change and idicate that we're notifying
				// the change for appearance.
				// 
				this.NotifyPropChange( PropertyIds.TabAreaAppearance, propChange );
			}
		}

		#endregion OnSubObjectPropChanged

		#region OnDispose

		/// <summary>
		/// Called when the object is about to be disposed.
		/// </summary>
		protected override void OnDispose()
		{
			// Clear back pointers
			//
			this.manager = null;

			// Reset and unhook appearance holder events
			//
			if ( null != this.tabAreaAppearanceHolder )
			{
				// The handler is removed before Reset so that resetting the holder does not notify
				// this object while it is being disposed.
				this.tabAreaAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.tabAreaAppearanceHolder.Reset();
				this.tabAreaAppearanceHolder = null;
			}

			base.OnDispose();
		}

		/// <summary>
		/// Called by <b>GetObjectData</b> thus allowing derived classes to add values to the SerializationInfo.
		/// </summary>
		/// <param name="info">The <b>SerializationInfo</b> object passed into GetObjectData.</param>
		/// <param name="context">The <b>StreamingContext</b> passed into GetObjectData.</param>
		[SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter )]
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
		}

		protected virtual void OnDeserialization( object sender )
		{
		}
		#endregion OnDispose

		#endregion Protected Methods	
    
		#region IDeserialization

        /// <summary>
        /// Handlers are not carried through serialization, so the holder restored by the
        /// constructor is hooked up here.
        /// </summary>
        void IDeserializationCallback.OnDeserialization(object sender)
        {
			if ( null != this.tabAreaAppearanceHolder )
			{
				this.tabAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			// The virtual overload runs last, so derived classes see the holder already hooked.
			this.OnDeserialization( sender );
        }

		#endregion IDeserialization
	}
}
