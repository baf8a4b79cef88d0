using System;
using System.ComponentModel;
using System.Diagnostics;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinEditors
{
	#region TickmarkSettingsBase Class

	
	/// <summary>
	/// Tickmark settings object exposed through the TickmarkMajor, 
	/// TickMarkMinor and TickMarkMidpoint properties of UltraTrackBar.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class TickmarkSettingsBase : SubObjectBase
	{
		#region Constants

		/// <summary>
		/// Default value of the Thickness property.
		/// </summary>
		public const int DefaultThickness = 1;
		
		/// <summary>
		/// Default value of the track offset for the major tickmarks.
		/// </summary>
		public const int DefaultTrackOffset = 11;

		/// <summary>
		/// Default value of the Extent property for the major tickmarks.
		/// </summary>
		public const int DefaultMajorExtent = 5;

		/// <summary>
		/// Default value of the Extent property for the minor tickmarks.
		/// </summary>
		public const int DefaultMinorExtent = 3;

		/// <summary>
		/// Default value of the Extent property for the midpoint tickmark.
		/// </summary>
		public const int DefaultMidpointExtent = 8;

		// Ids of the style properties used to resolve the tickmark settings.
		private const int StylePropMajorExtent = 1;
		private const int StylePropMajorLocation = 2;
		private const int StylePropMajorThickness = 3;
		private const int StylePropMidpointExtent = 4;
		private const int StylePropMidpointLocation = 5;
		private const int StylePropMidpointThickness = 6;
		private const int StylePropMinorExtent = 7;
		private const int StylePropMinorLocation = 8;
		private const int StylePropMinorThickness = 9;

		#endregion // Constants

		/// <summary>
		/// Default extent for the type of the tickmark.
		/// </summary>
		protected int defaultExtent;
		private int extent;
		// Variables for storing the the offset from the starting edge of the 
		// trackbar that tickmarks should start from.
		private int trackOffset;
		private int defaultOffset;
		private int thickness = 1; /* DefaultThickness */
		private TickmarkType tickmarkType;
		private DefaultableBoolean visible;
		private TickmarkLocation tickmarkLocation;
		private TrackBarEditor trackBarEditor;
		// Appearance holder for tickmarks.
		//
		private AppearanceHolder appearanceHolder;
		
		internal TickmarkSettingsBase( TrackBarEditor trackBarEditor, TickmarkType tickmarkType )
		{
			// The default extent depends on the type: 5 for Major, 3 for Minor and 8 for Midpoint;
			// any other type gets the minor default.
			switch ( tickmarkType )
			{
				// Constants for default extents.
				//
				case TickmarkType.Major:
				{
					this.defaultExtent = DefaultMajorExtent;
					break;
				}
				case TickmarkType.Minor:
				{
					this.defaultExtent = DefaultMinorExtent;
					break;
				}
				case TickmarkType.Midpoint:
				{
					this.defaultExtent = DefaultMidpointExtent;
					break;
				}

				default:
				{
					this.defaultExtent = DefaultMinorExtent;
					break;
				}
			}

			// Tickmark offset from the track.
			//
			// --------------------------------------------------------------------------
			switch ( tickmarkType )
			{
				case TickmarkType.Major:
				{
					this.defaultOffset = TickmarkSettingsBase.DefaultTrackOffset;
					break;
				}
				case TickmarkType.Minor:
				{
					this.defaultOffset = TickmarkSettingsBase.DefaultTrackOffset;
					break;
				}
				case TickmarkType.Midpoint:
				{
					this.defaultOffset = 0;
					break;
				}
				default:
				{
					break;
				}
			}
			// ------------------------------------------------------------------------

			this.extent = this.defaultExtent;
			this.trackOffset = this.defaultOffset;

			this.tickmarkType = tickmarkType;
			this.trackBarEditor = trackBarEditor;
		}	

		#region Appearance

		/// <summary>
		/// The appearance object used by tickmarks.
		/// </summary>
		[LocalizedCategory( "LC_Appearance" ),
		LocalizedDescription("LD_TickmarkSettings_P_Appearance")]
		public AppearanceBase Appearance
		{
			get
			{
				// Reading Appearance creates the holder, so use HasAppearance to test for an
				// appearance without creating one.
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder( );
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearanceHolder.Appearance;
			}
			set
			{
				// The holder is created lazily and its change event is hooked once on creation, so
				// appearance edits reach this object through OnSubObjectPropChanged.
				if ( null == this.appearanceHolder || !this.appearanceHolder.HasAppearance || (object)value != (object)this.appearanceHolder.Appearance )
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder( );
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Appearance = value;
					// Raised only when the assigned appearance differs from the current one or
					// none was set, so assigning the same instance raises no notification.
					this.NotifyPropChange( TrackBarPropertyIds.TickmarkAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates if the object has an appearance reference.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get
			{
				// False when the holder was never created, which lets serialization checks run
				// without allocating it.
				return null != this.appearanceHolder && this.appearanceHolder.HasAppearance;	
			}
		}

		/// <summary>
		/// Returns true if Appearance object has been modified.
		/// </summary>
		/// <returns>Returns true if object needs to be serialized</returns>
		protected bool ShouldSerializeAppearance( )
		{
			// HasAppearance is checked first, so the holder is only queried when it exists.
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the Appearance property to defaults.
		/// </summary>
		public void ResetAppearance( )
		{
			// Nothing is reset or announced when no appearance was ever set.
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset( );
				this.NotifyPropChange( TrackBarPropertyIds.TickmarkAppearance );
			}
		}

		#endregion // Appearance

		/// <summary>
		/// Gets/sets the extent (length) of the tickmark.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TickmarkSettings_P_Extent")]
		public int Extent
		{
			get
			{
				return this.extent;
			}

			set
			{
				if ( this.extent == value )
					return;

				// Setting the extent to 0 for a tickmark object effectively disables it.
				//
				if ( value < 0 )
					throw new System.ArgumentOutOfRangeException( "Extent", SR.GetString( "LE_ArgumentOutOfRangeException_111" ) );

				this.extent = value;

				// Cached resolved values are computed from the extent, so they are cleared here;
				// otherwise ExtentResolved would keep returning the old value.
				this.TrackBarEditor.StylePropertyCache.ClearCachedPropertyValues( );

				this.NotifyPropChange( TrackBarPropertyIds.TickmarkExtent );
			}
		}


		/// <summary>
		/// Gets a value that represents the resolved value of the <see cref="Extent"/> property.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The ExtentResolved property is read-only and returns a value that will be used at run-time as a function of the <b>Extent</b> property and the application style settings.
		/// </p>
		/// </remarks>
		/// <seealso cref="TrackOffset"/>		
		/// <seealso cref="Extent"/>
		[ Browsable(false), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public int ExtentResolved
		{
			get
			{
				// With no element being edited there is no owner to resolve styles against, so the
				// raw Extent is returned and no cache is touched.
				if ( null == this.trackBarEditor.ElementBeingEdited )
					return this.Extent;

				int styleProp;

				switch ( this.tickmarkType )
				{
					case TickmarkType.Major:
						styleProp = StylePropMajorExtent;
						break;
					case TickmarkType.Minor:
						styleProp = StylePropMinorExtent;
						break;
					case TickmarkType.Midpoint:
						styleProp = StylePropMidpointExtent;
						break;
					default:
						return this.Extent;
				}

				object val;

				// A cached value is reused when present; otherwise the style value is computed
				// from Extent, with defaultExtent passed both as the value meaning unset and as
				// the fallback, and stored for later reads.
				if ( !this.TrackBarEditor.StylePropertyCache.GetCachedProperty( this.TrackBarEditor.ElementBeingEdited.Owner, 
                    this.TrackBarEditor.ElementBeingEdited.OwnerContext, styleProp, out val ) )
					val = this.TrackBarEditor.StylePropertyCache.CachePropertyValue( this.TrackBarEditor.ElementBeingEdited.Owner, 
                        this.TrackBarEditor.ElementBeingEdited.OwnerContext, styleProp, this.extent, this.defaultExtent, this.defaultExtent );

				// The cache is keyed by owner, owner context and the style property id, so each
				// tickmark type reads its own entry.
				return (int)val;
			}
		}


		/// <summary>
		/// Returns true if Extent property has non-default value.
		/// </summary>
		/// <returns>Returns true if Extent property has non-default value.</returns>
		protected bool ShouldSerializeExtent()
		{
			// Compared with the type's default extent, so a Major tickmark with extent 5 is not
			// serialized but a Minor one with extent 5 is.
			return this.extent != this.defaultExtent;
		}

		/// <summary>
		/// Resets the extent of the Tickmark.
		/// </summary>
		/// <seealso cref="Extent"/>		
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetExtent()
		{
			this.Extent = this.defaultExtent;
		}



		// --------------------------------------------------------------------------
		/// <summary>
		/// Gets or sets a value indicating the location of the tickmarks relative to the track.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TickmarkSettings_P_Location")]
		public TickmarkLocation Location
		{
			get
			{
				return this.tickmarkLocation;
			}
			set
			{
				if ( value == this.tickmarkLocation )
					return;

				// Rejects integer values cast to TickmarkLocation that are not named members of
				// the enum.
				if ( ! Enum.IsDefined( typeof( TickmarkLocation ), value ) )
					throw new InvalidEnumArgumentException( "value", (int)value, typeof( TickmarkLocation ) );

				this.tickmarkLocation = value;

				// Cached resolved values depend on the location, so they are cleared before the
				// change is announced; otherwise LocationResolved would return a stale value.
				this.TrackBarEditor.StylePropertyCache.ClearCachedPropertyValues( );

				this.NotifyPropChange( TrackBarPropertyIds.TickmarkLocation );
			}
		}

		/// <summary>
		/// Gets a value that represents the resolved value of the <see cref="Location"/> property.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The LocationResolved property is read-only and returns a value that will be used at run-time as a function of the <b>Location</b> property, the type of the tickmark and the application style settings.
		/// </p>
		/// </remarks>
		/// <seealso cref="Location"/>
		[ Browsable(false), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public TickmarkLocation LocationResolved
		{
			get
			{
				int styleProp;
				TickmarkLocation defaultLocation;

				// Major and Minor default to BottomOrRight and Midpoint defaults to Center; any
				// other type is treated as Minor.
				switch ( this.tickmarkType )
				{
					case TickmarkType.Major:
						defaultLocation = TickmarkLocation.BottomOrRight;
						styleProp = StylePropMajorLocation;
						break;
					case TickmarkType.Midpoint:
						defaultLocation = TickmarkLocation.Center;
						styleProp = StylePropMidpointLocation;
						break;
					case TickmarkType.Minor:
					default:
						defaultLocation = TickmarkLocation.BottomOrRight;
						styleProp = StylePropMinorLocation;
						break;
				}

				// Without an element being edited, Default is mapped to the type's default
				// location; for example a Midpoint with Location left at Default yields Center.
				if ( null == this.trackBarEditor.ElementBeingEdited )
				{
					return this.Location == TickmarkLocation.Default
						? defaultLocation
						: this.Location;
				}

                object val;
                if (!this.trackBarEditor.StylePropertyCache.GetCachedProperty(this.trackBarEditor.ElementBeingEdited.Owner,                         
                    this.trackBarEditor.ElementBeingEdited.OwnerContext, styleProp, out val))
                {
                    // Default is passed as the value meaning unset, and the type's default
                    // location is the fallback when neither the property nor the style supplies
                    // one.
                    val = this.TrackBarEditor.StylePropertyCache.CachePropertyValue(this.trackBarEditor.ElementBeingEdited.Owner,
                        this.trackBarEditor.ElementBeingEdited.OwnerContext, styleProp, this.Location,
                        TickmarkLocation.Default, defaultLocation);
                }

				return (TickmarkLocation)val;
			}
		}


		/// <summary>
		/// Returns true if Location property has non-default value.
		/// </summary>
		/// <returns>Returns true if Location property has non-default value.</returns>
		protected bool ShouldSerializeLocation()
		{
			return TickmarkLocation.Default != this.tickmarkLocation;
		}


		/// <summary>
		/// Resets the location property to its default value.
		/// </summary>
		public void ResetLocation()
		{
			this.Location = TickmarkLocation.Default;
		}

		// --------------------------------------------------------------------------

		/// <summary>
		/// Gets or sets a value indicating the width of the tickmark.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TickmarkSettings_P_Thickness")]
		public int Thickness
		{
			get
			{
				return this.thickness;
			}
			set
			{
				if ( this.thickness == value )
					return;

				// Zero is accepted; only negative thicknesses are rejected.
				if ( value < 0 )
					throw new System.ArgumentOutOfRangeException( "Thickness", SR.GetString("LE_ArgumentOutOfRangeException_111") );

				this.thickness = value;

				// Cached resolved values depend on the thickness, so they are cleared here;
				// otherwise ThicknessResolved would keep the old value.
				this.TrackBarEditor.StylePropertyCache.ClearCachedPropertyValues( );

				this.NotifyPropChange( TrackBarPropertyIds.TickmarkThickness );
			}
		}
		
		/// <summary>
		/// Gets a value that represents the resolved value of the <see cref="Thickness"/> property.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The <b>ThicknessResolved</b> property is read-only and returns a value that will be used at run-time as a function of the <b>Thickness</b> property and the application style settings.
		/// </p>
		/// </remarks>
		/// <seealso cref="Thickness"/>
		[ Browsable(false), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public int ThicknessResolved
		{
			get
			{
				if ( null == this.trackBarEditor.ElementBeingEdited )
					return this.Thickness;

				int styleProp;

				switch ( this.tickmarkType )
				{
					case TickmarkType.Major:
						styleProp = StylePropMajorThickness;
						break;
					case TickmarkType.Minor:
						styleProp = StylePropMinorThickness;
						break;
					case TickmarkType.Midpoint:
						styleProp = StylePropMidpointThickness;
						break;
					default:
						return this.Thickness;
				}

				object val;

				if ( !this.TrackBarEditor.StylePropertyCache.GetCachedProperty( this.TrackBarEditor.ElementBeingEdited.Owner,
                    this.TrackBarEditor.ElementBeingEdited.OwnerContext, styleProp, out val ) )
					val = this.TrackBarEditor.StylePropertyCache.CachePropertyValue( this.TrackBarEditor.ElementBeingEdited.Owner,
                        this.TrackBarEditor.ElementBeingEdited.OwnerContext, styleProp, this.thickness, TickmarkSettingsBase.DefaultThickness,
                        TickmarkSettingsBase.DefaultThickness );

				return (int)val;
			}
		}

		/// <summary>
		/// Returns true if Thickness property has non-default value.
		/// </summary>
		/// <returns>Returns true if Thickness property has non-default value.</returns>
		protected bool ShouldSerializeThickness() 
		{ 
			return this.thickness != TickmarkSettingsBase.DefaultThickness; 
		}

		/// <summary>
		/// Resets the Thickness property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public
			void ResetThickness() 
		{ 
			this.Thickness = TickmarkSettingsBase.DefaultThickness; 
		}
		
		/// <summary>
		/// Returns a reference to the tracbar editor.
		/// </summary>
		protected TrackBarEditor TrackBarEditor
		{
			get
			{
				return this.trackBarEditor;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating the distance that the tickmark is placed away from edge of the single or top track.
		/// </summary>
		/// <remarks>
		/// <p class="body">You can use this member to modify the distance that the <see cref="UltraTrackBar"/> <b>Tickmarks</b> are placed from the edge of the single or top track.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TickmarkSettings_P_TrackOffset")]
		public int TrackOffset
		{
			get
			{
				return this.trackOffset;
			}
			set
			{
				if ( this.trackOffset == value )
					return;

				// Zero is accepted; only negative offsets are rejected.
				if ( value < 0 )
					throw new System.ArgumentOutOfRangeException( "TrackOffset", SR.GetString( "LE_ArgumentOutOfRangeException_111" ) );

				// Unlike Extent, Location and Thickness, no resolved value is derived from the
				// offset here, so the style cache is left as is.
				this.trackOffset = value;

				this.NotifyPropChange( TrackBarPropertyIds.TrackOffset );
			}
		}

		/// <summary>
		/// Returns true if TrackOffset property has non-default value.
		/// </summary>
		/// <returns>Returns true if TrackOffset property has non-default value.</returns>
		protected bool ShouldSerializeTrackOffset( )
		{
			// Compared with the type's default offset, so 11 is not serialized for Major or Minor
			// but is for the midpoint.
			return this.trackOffset != this.defaultOffset;
		}

		/// <summary>
		/// Resets the TrackOffset property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetTrackOffset()
		{
			this.TrackOffset = this.defaultOffset;
		}

		
		/// <summary>
		/// Gets a value indicating the type of the object
		/// </summary>
		/// <seealso cref="TickmarkType"/>
		protected TickmarkType Type
		{
			get
			{
				return this.tickmarkType;
			}
		}

		// --------------------------------------------------------------------------
		/// <summary>
		/// Gets or sets a value that determines whether the TrackBar displays tickmarks. Setting it to 'True' forces the TrackBar to display tickmarks, setting it to 'False' disables display of tickmarks, and setting it to 'Default' results in default behavior that depends on the view style.
		/// </summary>
		/// <remarks>
		/// <p class="body">You can use this member to determine if tickmarks are displayed on the <b>UltraTrackBar</b>.</p> 
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TickmarkSettings_P_Visible")]
		public DefaultableBoolean Visible
		{
			get
			{
				return this.visible;
			}
			set
			{
				if ( value != this.visible )
				{
					// Rejects integer values cast to DefaultableBoolean that are not named members
					// of the enum.
					if ( ! Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException( "Visible", (int)value, typeof( DefaultableBoolean ) );

					this.visible = value;

					this.NotifyPropChange( TrackBarPropertyIds.TickmarkVisible );
				}
			}
		}

		/// <summary>
		/// Gets a value that represents the resolved value of the <see cref="Visible"/> property.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>VisibleResolved</b> property is read-only and returns a value that will be used at run-time as a function of the <b>Visible</b> property, the resolved view style and the <see cref="TickmarkType"/> being referenced.</p>
		/// </remarks>		
		[ Browsable(false), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public bool VisibleResolved
		{
			get
			{
				// An explicit True or False always wins over the view style.
				if ( DefaultableBoolean.Default != this.visible )
					return DefaultableBoolean.True == this.visible;

				// For Default the view style decides: Office2007 shows only the midpoint, Standard
				// shows only minor tickmarks, and Vista shows none.
				switch ( this.trackBarEditor.ViewStyleResolved )
				{
					case TrackBarViewStyle.Office2007:
						return TickmarkType.Midpoint == this.Type;
					case TrackBarViewStyle.Standard:
						return TickmarkType.Minor == this.Type;
					case TrackBarViewStyle.Vista:
						return false;
					default:
						// Asserts in debug builds only; release builds fall through and hide the
						// tickmark.
						Debug.Fail( "Unknown view style." );
						return false;
                }
			}
		}

		/// <summary>
		/// Returns true if Visible property has non-default value.
		/// </summary>
		/// <returns>Returns true if Visible property has non-default value.</returns>
		protected bool ShouldSerializeVisible()
		{
			return DefaultableBoolean.Default != this.visible;
		}

		/// <summary>
		/// Resets the visible property to default.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetVisible()
		{
			this.Visible = DefaultableBoolean.Default;
		}

		
		/// <summary>
		/// Resets the appearance, extent, location, thickness, track offset and visibility to default values.
		/// </summary>
		/// <seealso cref="Extent"/>
		/// <seealso cref="Thickness"/>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public virtual void Reset()
		{
			// Each reset goes through its property setter, so every changed property raises its
			// own notification and unchanged ones raise none.
			this.ResetAppearance( );
			this.ResetExtent();

			this.ResetLocation( );
			this.ResetThickness();

			this.ResetTrackOffset( );

			this.ResetVisible( );
		}

		/// <summary>
		/// Returns true if this object has been modified.
		/// </summary>
		/// <returns>Returns true if object needs to be serialized</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public virtual bool ShouldSerialize()
		{
			// True when any single property differs from its default.
			return	this.ShouldSerializeAppearance() ||
				this.ShouldSerializeExtent() ||
				this.ShouldSerializeLocation() ||
				this.ShouldSerializeThickness() ||
				this.ShouldSerializeTrackOffset() ||
				this.ShouldSerializeVisible();
		}

		/// <summary>
		/// Called when object is disposed of.
		/// </summary>
		protected override void OnDispose( )
		{
			// The holder is reset and dropped only when it holds an appearance.
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset( );
				this.appearanceHolder = null;
			}

			base.OnDispose( );
		}

		/// <summary>
		/// Overriden. Called when a property of the sub object has changed. The sub object calls it's owner's NotifyPropChange with the appropriate clientdata.
		/// </summary>
		/// <param name="propChange">Information about the property change.</param>
		protected override  void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Appearance changes are forwarded under the TickmarkAppearance id before the base
			// class handles the change.
			if ( this.HasAppearance && propChange.Source == this.appearanceHolder.RootAppearance )
			{
				this.NotifyPropChange( TrackBarPropertyIds.TickmarkAppearance );		
			}

			base.OnSubObjectPropChanged( propChange );
		}

		/// <summary>
		/// Overridden. Returns or sets the object that contains data about the TrackBarEditor.
		/// </summary>
		/// <remarks>
		/// You can use this property for custom information about the tickmarks.
		/// </remarks>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override object Tag
		{
			get { return base.Tag;  }
			set { base.Tag = value; }
		}

		#region Overrides

		/// <summary>
		/// Overridden. See <see cref="Object.ToString()"/> for more info.
		/// </summary>
		/// <returns>An empty string.</returns>
		public override string ToString( )
		{
			// Returns an empty string so the expandable property row in a property grid shows no
			// summary text.
			return string.Empty;
		}

		#endregion // Overrides
	}

	#endregion // TickmarkSettingsBase Class

	#region TickmarkSettings Class

	/// <summary>
	/// A tickmark object.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// An object that represents a Tickmark in the <see cref="UltraTrackBar"/>
	/// </p>
	/// </remarks>
	public class TickmarkSettings : TickmarkSettingsBase, ICloneable
	{
		/// <summary>
		/// -1 requests automatic frequency; it is also the lowest accepted value.
		/// </summary>
		private const int DefaultFrequency = -1;

		private int frequency = DefaultFrequency;
		
		internal TickmarkSettings( TrackBarEditor trackBarEditor, TickmarkType tickmarkType )
            : base( trackBarEditor, tickmarkType )
		{
		}

		/// <summary>
		/// Determines the Frequency with which major or minor tickmarks will be displayed with respect to Tick Scale Increment.
		/// </summary>
		/// <remarks>
		/// <p class="header">A value of -1 causes auto-frequency.</p>
		/// <p class="body">Major Tickmarks are always displayed at the end of the Tick Scale and Start of the Tick Scale.</p>
		/// <p class="body">You can use the frequency property to control the intervals that the major and minor tickmarks are displayed with respect to the range of the <b>UltraTrackBar</b>. So, for example, given a <see cref="UltraTrackBar"/> with the <b>Minimum</b> property set to 0, the <b>Maximum</b> set to 100, and the <b>TickScaleIncrement</b> set to 10 and where the <b>Major</b> frequency is set to 2 and the <b>Minor</b> frequency is set to 1, the <b>TrackBar</b> will render a major tickmark for the start and the end of the Tick Scale and a major tickmark every 20 <b>TickScaleIncrement</b> units and minor tickmarks for the remaining tickmarks.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TickmarkSettings_P_Frequency")]
		public int Frequency
		{
			get
			{
				return this.frequency;
			}
			set
			{
				if ( this.frequency == value )
					return;

				// Values below -1 are rejected; -1 and every non-negative value are accepted.
				if ( value < DefaultFrequency )
					throw new System.ArgumentOutOfRangeException( "Frequency", SR.GetString( "LE_ArgumentOutOfRangeException_186" ) );

				this.frequency = value;

				this.NotifyPropChange( TrackBarPropertyIds.TickmarkFrequency );
			}
		}
		
		/// <summary>
		/// Returns true if Frequency property has non-default value.
		/// </summary>
		/// <returns>Returns true if Frequency property has non-default value.</returns>
		protected bool ShouldSerializeFrequency( )
		{
			return this.frequency != DefaultFrequency;
		}

		/// <summary>
		/// Resets the frequency property to its default value.
		/// </summary>
		/// <seealso cref="Frequency"/>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetFrequency()
		{
			this.Frequency = DefaultFrequency;
		}
		
		/// <summary>
		/// Resets the Appearance, Extent, Frequency and Thickness properties to default values.
		/// </summary>
		/// <seealso cref="TickmarkSettingsBase.Appearance"/>
		/// <seealso cref="TickmarkSettingsBase.Extent"/>
		/// <seealso cref="Frequency"/>
		/// <seealso cref="TickmarkSettingsBase.Thickness"/>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public override void Reset()
		{
			base.Reset();
			this.ResetFrequency();		
		}
		
		    /// <summary>
		    /// Returns true if this object has been modified.
		    /// </summary>
		    /// <returns>Returns true if object needs to be serialized</returns>
		    [EditorBrowsable(EditorBrowsableState.Advanced)]
		    public override bool ShouldSerialize( )
		    {
			    return base.ShouldSerialize() || this.ShouldSerializeFrequency();
		    }

		#region ICloneable Members

		/// <summary>
		/// Returns a clone copy of this object.
		/// </summary>
		/// <returns>A clone copy of this object.</returns>
		public object Clone( )
		{
			// The constructor sets defaults for the type, and the properties are then copied
			// through their setters, so each copied value is validated and announced on the clone.
			TickmarkSettings s = new TickmarkSettings( this.TrackBarEditor, this.Type );

			// The default extent is copied before Extent so that the clone's serialization check
			// compares against the same default as this object.
			s.defaultExtent = this.defaultExtent;

			s.Extent = this.Extent;
			s.Frequency = this.Frequency;

			s.Location = this.Location;
			
			s.Thickness = this.Thickness;

			s.TrackOffset = this.TrackOffset;

			s.Visible = this.Visible;

			return s;   	
		}
		
		#endregion // ICloneable Members
	}

	#endregion // TickmarkSettings Class

    #region MidpoitnSettings Class

    /// <summary>
	/// The MidpointSettings class defines properties for the midpoint tickmark.
	/// </summary>
    public class MidpointSettings : TickmarkSettingsBase, ICloneable
	{
		private int? value;

		internal MidpointSettings( TrackBarEditor trackBarEditor )
            : base( trackBarEditor, TickmarkType.Midpoint )
		{
		}

		/// <summary>
		/// Gets/sets the value that the midpoint represents.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The value that indicates where the midpoint is drawn.
		/// </p>
		/// <p class="body">
		/// If this is null then the midpoint is exactly in the middle of the <see cref="UltraTrackBar.Minimum" />
		/// and the <see cref="UltraTrackBar.Maximum" />. So, if the <see cref="UltraTrackBar.Minimum" /> is 0 and the
		/// <see cref="UltraTrackBar.Maximum" /> is 100, the midpoint will be 50.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TrackBarMidpointSettings_P_Value")]
		public int? Value
		{
			get
			{
				return this.value;
			}
			set
			{
				if ( this.value == value )
					return;

				// A null value is always accepted; a non-null value must be in the range the
				// editor accepts.
				if ( value.HasValue && !this.TrackBarEditor.IsValueInValidRange( value.Value ) )
					throw new ArgumentOutOfRangeException( "Value", SR.GetString( "LE_ArgumentOutOfRangeException_107" ) );

				this.value = value;

				this.NotifyPropChange( TrackBarPropertyIds.MidpointValue );
			}
		}
		
		/// <summary>
		/// Returns true if Value property has non-default value.
		/// </summary>
		/// <returns>Returns true if Value property has non-default value.</returns>
		protected bool ShouldSerializeValue( )
		{
			// Any non-null value is serialized, since null means the midpoint is halfway between
			// Minimum and Maximum.
			return this.value.HasValue;
		}

		/// <summary>
		/// Resets the Value property to default.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetValue( )
		{
			// Assigns through the property, so a change notification is raised when a value was set.
			this.Value = null;
		}

		/// <summary>
		/// Resets the object to its default state.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public override void Reset()
		{
			base.Reset();

			// Runs after the base reset, so the midpoint value is cleared after the shared
			// tickmark settings.
			this.ResetValue( );
		}

        /// <summary>
        /// Returns true if this object has been modified.
        /// </summary>
        /// <returns>Returns true if object needs to be serialized</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public override bool ShouldSerialize()
        {
            return base.ShouldSerialize() || ShouldSerializeValue();
        }

		#region ICloneable Members

		/// <summary>
		/// Returns a clone copy of this object.
		/// </summary>
		/// <returns>A clone copy of this object.</returns>
		public object Clone( )
		{
			// The clone is created for the same editor, so it shares that editor's style cache.
			MidpointSettings s = new MidpointSettings( this.TrackBarEditor );

			s.defaultExtent = this.defaultExtent;

			s.Extent = this.Extent;

			// Assigned to the field directly, so the range check in the Value setter is not
			// repeated for the clone.
			s.value = this.Value;

            s.Location = this.Location;

			s.Thickness = this.Thickness;

			s.TrackOffset = this.TrackOffset;

			s.Visible = this.Visible;

			return s;   	
		}
		
		#endregion // ICloneable Members
	}

	#endregion // MidpoitnSettings Class
}
