namespace Infragistics.Win.Misc
{
    #region Infragistics Source Cleaner Generated - ignore on check-in using statements

    using System;
	using System.ComponentModel;
	using Infragistics.Win;
	using Infragistics.Shared.Serialization;
	using Infragistics.Shared;
	using System.Runtime.Serialization;
	using System.Security.Permissions;

	#endregion  Infragistics Source Cleaner Generated - ignore on check-in using statements

	/// <summary>
	/// <?xml version='1.0'?><target c:lang="c#">
	/// Contains all of the properties for configuring a navigation bar location.
	/// </target>
	/// </summary>
	[ TypeConverter(typeof(ExpandableObjectConverter)), 
		Serializable ]
    [Infragistics.Shared.LocalizedDescription("UltraNavigationBarLocationSettings_ClassDescription")]
	public class UltraNavigationBarLocationSettings
		: UltraNavigationBarButtonAppearances, ISerializable
	{
		#region Constants...

		private const int ACTIVEAPPEARANCE_INDEX			= 0;
		private const int SELECTEDAPPEARANCE_INDEX			= 1;
		private const int LOCATIONSDROPDOWNLISTAPPEARANCE_INDEX  = 2;
		private const int MY_APPEARANCE_PROPERTY_COUNT		= 3;
		internal const int defaultMaximumDropDownItems      = -1;
		#endregion // Constants...

		#region Member Variables...
		
		private int maximumDropDownItems = defaultMaximumDropDownItems;
		private int maximumTextButtonWidth;
		private TextButtonDisplayStyle textButtonDisplayStyle;
		private DropDownButtonVisible dropDownButtonVisible;

		#endregion // Member Variables...

		#region Constructors...

		internal UltraNavigationBarLocationSettings( 
			UltraWinNavigationBar.ISubObjectOwner owner) 
			: base (owner)
		{
		}

		#endregion // Constructors...

		#region Properties

		#region Appearances

		/// <summary>
		/// <?xml version='1.0'?><target c:lang="c#">
		/// Returns/sets a reference to that appearance object which contains the appearance settings to be applied to the active button in the buttons area.
		/// </target>
		/// <seealso cref="UltraNavigationBarLocationSettings.HasActiveAppearance"/>
		/// <seealso cref="UltraNavigationBarLocationSettings.ResetActiveAppearance"/>
		/// <seealso cref="UltraNavigationBar.ActiveLocationAppearance"/>
		/// <seealso cref="UltraNavigationBar.Appearance"/>
		/// <seealso cref="UltraNavigationBarLocationSettings.ShouldSerializeActiveAppearance()"/>
		/// </summary>
		[LocalizedDescription("UltraNavigationBarLocationSettings_P_ActiveAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public Infragistics.Win.AppearanceBase ActiveAppearance
		{
			get
			{
                // This class's three appearances sit after the base class's slots in the shared
                // holder array. With a base count of 4, Active uses slot 4, Selected slot 5 and
                // the dropdown list slot 6.
                int appearanceIndex = ACTIVEAPPEARANCE_INDEX + base.AppearancePropertyCount;
                return this.GetAppearance(appearanceIndex);
			}
			set
			{
                int appearanceIndex = ACTIVEAPPEARANCE_INDEX + base.AppearancePropertyCount;
                // The notification is raised only when SetAppearance reports that the stored
                // appearance actually changed.
                if (this.SetAppearance(appearanceIndex, value))
					this.NotifyPropChange( NavigationBarPropertyIds.ActiveAppearance);
			}
		}

		/// <summary>
		/// <?xml version='1.0'?><target c:lang="c#">
		/// Returns true if the ActiveAppearance property has been set.
		/// </target>
		/// <seealso cref="UltraNavigationBarLocationSettings.ActiveAppearance"/>
		/// <seealso cref="UltraNavigationBarLocationSettings.ResetActiveAppearance"/>
		/// <seealso cref="UltraNavigationBar.ActiveLocationAppearance"/>
		/// <seealso cref="UltraNavigationBar.Appearance"/>
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasActiveAppearance 
		{
			get
			{
                int appearanceIndex = ACTIVEAPPEARANCE_INDEX + base.AppearancePropertyCount;
                return base.GetHasAppearance( appearanceIndex );
			}
		}

		/// <summary>
		/// <?xml version='1.0'?><target c:lang="c#">
		/// Returns true if the property should be serialized.
		/// </target>
		/// <seealso cref="UltraNavigationBarLocationSettings.ActiveAppearance"/>
		/// <seealso cref="UltraNavigationBarLocationSettings.ResetActiveAppearance"/>
		/// <seealso cref="UltraNavigationBar.ActiveLocationAppearance"/>
		/// <seealso cref="UltraNavigationBar.Appearance"/>
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeActiveAppearance() 
		{
            int appearanceIndex = ACTIVEAPPEARANCE_INDEX + base.AppearancePropertyCount;
            return GetShouldSerializeAppearance( appearanceIndex );
		}

		/// <summary>
		/// <?xml version='1.0'?><target c:lang="c#">
		/// Resets the ActiveAppearance property to its default values.
		/// </target>
		/// <seealso cref="UltraNavigationBarLocationSettings.ActiveAppearance"/>
		/// <seealso cref="UltraNavigationBarLocationSettings.HasActiveAppearance"/>
		/// <seealso cref="UltraNavigationBar.ActiveLocationAppearance"/>
		/// <seealso cref="UltraNavigationBar.Appearance"/>
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetActiveAppearance() 
		{
            int appearanceIndex = ACTIVEAPPEARANCE_INDEX + base.AppearancePropertyCount;
            this.ResetAppearance( appearanceIndex );
		}

		/// <summary>
		/// <?xml version='1.0'?><target c:lang="c#">
		/// Returns/sets a reference to that appearance object which contains the appearance settings to be applied to the selected button in the buttons area.
		/// </target>
		/// <seealso cref="UltraNavigationBarLocationSettings.HasSelectedAppearance"/>
		/// <seealso cref="UltraNavigationBarLocationSettings.ResetSelectedAppearance"/>
		/// <seealso cref="UltraNavigationBar.SelectedLocationAppearance"/>
		/// <seealso cref="UltraNavigationBar.Appearance"/>
		/// </summary>
		[LocalizedDescription("UltraNavigationBarLocationSettings_P_SelectedAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public Infragistics.Win.AppearanceBase SelectedAppearance
		{
			get
			{
                int appearanceIndex = SELECTEDAPPEARANCE_INDEX + base.AppearancePropertyCount;
                return this.GetAppearance( appearanceIndex );
			}
			set
			{
                int appearanceIndex = SELECTEDAPPEARANCE_INDEX + base.AppearancePropertyCount;
                if ( this.SetAppearance( appearanceIndex, value ) )
					this.NotifyPropChange( NavigationBarPropertyIds.SelectedAppearance );
			}
		}

		/// <summary>
		/// <?xml version='1.0'?><target c:lang="c#">
		/// Returns true if the SelectedAppearance property has been set.
		/// </target>
		/// <seealso cref="UltraNavigationBarLocationSettings.SelectedAppearance"/>
		/// <seealso cref="UltraNavigationBarLocationSettings.ResetSelectedAppearance"/>
		/// <seealso cref="UltraNavigationBar.SelectedLocationAppearance"/>
		/// <seealso cref="UltraNavigationBar.Appearance"/>
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasSelectedAppearance 
		{
			get
			{
                int appearanceIndex = SELECTEDAPPEARANCE_INDEX + base.AppearancePropertyCount;
                return base.GetHasAppearance( appearanceIndex );
			}
		}

		/// <summary>
		/// <?xml version='1.0'?><target c:lang="c#">
		/// Returns true if the property should be serialized.
		/// </target>
		/// <seealso cref="UltraNavigationBarLocationSettings.SelectedAppearance"/>
		/// <seealso cref="UltraNavigationBarLocationSettings.ResetSelectedAppearance"/>
		/// <seealso cref="UltraNavigationBar.SelectedLocationAppearance"/>
		/// <seealso cref="UltraNavigationBar.Appearance"/>
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeSelectedAppearance() 
		{
            int appearanceIndex = SELECTEDAPPEARANCE_INDEX + base.AppearancePropertyCount;
            return GetShouldSerializeAppearance( appearanceIndex );
		}

		/// <summary>
		/// <?xml version='1.0'?><target c:lang="c#">
		/// Resets the SelectedAppearance property to its default values.
		/// </target>
		/// <seealso cref="UltraNavigationBarLocationSettings.SelectedAppearance"/>
		/// <seealso cref="UltraNavigationBarLocationSettings.HasSelectedAppearance"/>
		/// <seealso cref="UltraNavigationBar.SelectedLocationAppearance"/>
		/// <seealso cref="UltraNavigationBar.Appearance"/>
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetSelectedAppearance() 
		{
            int appearanceIndex = SELECTEDAPPEARANCE_INDEX + base.AppearancePropertyCount;
            this.ResetAppearance( appearanceIndex );
		}

		
		/// <summary>
		/// <?xml version='1.0'?><target c:lang="c#">
		/// Returns/sets a reference to that appearance object which contains the appearance settings to be applied to the locations dropdownlist.
		/// </target>
		/// <seealso cref="UltraNavigationBarLocationSettings.HasLocationsDropDownListAppearance"/>
		/// <seealso cref="UltraNavigationBarLocationSettings.ResetLocationsDropDownListAppearance"/>
		/// <seealso cref="UltraNavigationBar.LocationsDropDownListAppearance"/>
		/// <seealso cref="UltraNavigationBar.Appearance"/>
		/// </summary>
		[LocalizedDescription("UltraNavigationBarLocationSettings_P_LocationsDropDownListAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public Infragistics.Win.AppearanceBase LocationsDropDownListAppearance
		{
			get
			{
                int appearanceIndex = LOCATIONSDROPDOWNLISTAPPEARANCE_INDEX + base.AppearancePropertyCount;
				return this.GetAppearance( appearanceIndex );
			}
			set
			{
                int appearanceIndex = LOCATIONSDROPDOWNLISTAPPEARANCE_INDEX + base.AppearancePropertyCount;
                if ( this.SetAppearance( appearanceIndex, value ) )
					this.NotifyPropChange( NavigationBarPropertyIds.LocationsDropDownListAppearance );
			}
		}
		
		/// <summary>
		/// <?xml version='1.0'?><target c:lang="c#">
		/// Returns true if the LocationsDropDownListAppearance property has been set.
		/// </target>
		/// <seealso cref="UltraNavigationBarLocationSettings.LocationsDropDownListAppearance"/>
		/// <seealso cref="UltraNavigationBarLocationSettings.ResetLocationsDropDownListAppearance"/>
		/// <seealso cref="UltraNavigationBar.LocationsDropDownListAppearance"/>
		/// <seealso cref="UltraNavigationBar.Appearance"/>
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasLocationsDropDownListAppearance 
		{
			get
			{
                int appearanceIndex = LOCATIONSDROPDOWNLISTAPPEARANCE_INDEX + base.AppearancePropertyCount;
                return base.GetHasAppearance( appearanceIndex );
			}
		}

		/// <summary>
		/// <?xml version='1.0'?><target c:lang="c#">
		/// Returns true if the property should be serialized.
		/// </target>
		/// <seealso cref="UltraNavigationBarLocationSettings.LocationsDropDownListAppearance"/>
		/// <seealso cref="UltraNavigationBarLocationSettings.ResetLocationsDropDownListAppearance"/>
		/// <seealso cref="UltraNavigationBar.LocationsDropDownListAppearance"/>
		/// <seealso cref="UltraNavigationBar.Appearance"/>
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeLocationsDropDownListAppearance() 
		{
            int appearanceIndex = LOCATIONSDROPDOWNLISTAPPEARANCE_INDEX + base.AppearancePropertyCount;
            return this.GetShouldSerializeAppearance( appearanceIndex );
		}

		/// <summary>
		/// <?xml version='1.0'?><target c:lang="c#">
		/// Resets the LocationsDropDownListAppearance property to its default values.
		/// </target>
		/// <seealso cref="UltraNavigationBarLocationSettings.LocationsDropDownListAppearance"/>
		/// <seealso cref="UltraNavigationBarLocationSettings.HasLocationsDropDownListAppearance"/>
		/// <seealso cref="UltraNavigationBar.LocationsDropDownListAppearance"/>
		/// <seealso cref="UltraNavigationBar.Appearance"/>
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetLocationsDropDownListAppearance() 
		{
            int appearanceIndex = LOCATIONSDROPDOWNLISTAPPEARANCE_INDEX + base.AppearancePropertyCount;
            this.ResetAppearance( appearanceIndex );
		}

		/// <summary>
		/// <?xml version='1.0'?><target c:lang="c#">
		/// Returns the total number of appearances used by this object.
		/// </target>
		/// <seealso cref="UltraNavigationBarLocationSettings.AppearancePropertyCount"/>
		/// <seealso cref="UltraNavigationBar.Appearance"/>
		/// </summary>
		internal protected override int AppearancePropertyCount
		{
			get
			{
                // Any subclass appends its own slots after this total, the same way this class
                // appends after its base. With a base count of 4 this returns 7.
                return base.AppearancePropertyCount + MY_APPEARANCE_PROPERTY_COUNT;
			}
		}
		#endregion Appearances

		#region ButtonsAreaWidth
		/// <summary>
		/// <?xml version='1.0'?><target c:lang="c#">
		/// Returns/sets the maximum width of a button. 
		/// </target>
		/// </summary>
		/// <remarks>
		/// <?xml version='1.0'?><target c:lang="c#">
		/// When the width of a button exceeds the value defined by the MaximumTextButtonWidth property then button will be clipped with Ellipsis('...').
		/// For example the ellipsis would be applied to 'My Shortcuts' as follows - 'My Shortc...'. 
		/// When buttons are resized, the buttons maintian the maximum width until the buttons are really tiny at which point the text buttons will not be clipped.
		/// </target>
		/// </remarks>
		[LocalizedDescription("UltraNavigationBarLocationSettings_P_MaximumTextButtonWidth")]
		[LocalizedCategory("LC_Behavior")]
		public int MaximumTextButtonWidth
		{
			get
			{
				return this.maximumTextButtonWidth;
			}
			set
			{
				// An equal value returns early, so an invalid value equal to the current one is
				// never checked, and no dirtying or notification happens.
				if ( value != this.maximumTextButtonWidth )
				{
					// Zero is allowed and is the value restored by reset; only negatives are
					// rejected.
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( );
					
					this.maximumTextButtonWidth = value;

					// Cached button sizes depend on this width, so they are marked stale before
					// listeners hear of the change.
					this.Owner.DirtyLocationTextButtonMetrics();
							
					this.NotifyPropChange( NavigationBarPropertyIds.MaximumTextButtonWidth );
				}
			}
		}

		/// <summary>
		/// <?xml version='1.0'?><target c:lang="c#">
		/// Returns true if the property should be serialized.
		/// </target>
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeMaximumTextButtonWidth() 
		{
			// Zero is the reset value, so only a positive width is written out.
			return this.maximumTextButtonWidth > 0;
		}

		/// <summary>
		/// <?xml version='1.0'?><target c:lang="c#">
		/// Resets the MaximumTextButtonWidth property to its default values.
		/// </target>
		/// <seealso cref="UltraNavigationBar.MaximumTextButtonWidth"/>
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetMaximumTextButtonWidth() 
		{
			this.MaximumTextButtonWidth = 0;
		}

		#endregion ButtonsAreaWidth

		#region MaximumDropDownItems

		/// <summary>
		/// <?xml version='1.0'?><target c:lang="c#">
		/// Returns/sets the maximum number of locations or buttons that are displayed in a pop up menu. 
		/// </target>
		/// </summary>
		/// <remarks>
		/// <?xml version='1.0'?><target c:lang="c#">
		/// <p class="body">When the number of items exceeds the value specified in the MaximumDropDownItems, a scrollbar is placed in the pop up menu.
		/// The initial default value is -1.</p>
		/// </target>
		/// </remarks>
		[LocalizedDescription("UltraNavigationBarLocationSettings_P_MaximumDropDownItems")]
		[LocalizedCategory("LC_Behavior")]
		public int MaximumDropDownItems
		{
			get
			{
				return this.maximumDropDownItems;
			}
			set
			{
				if ( value != this.maximumDropDownItems )
				{
                    // -1 is the lowest accepted value and is also the default; -2 or below throws,
                    // while 0 and up are stored as given.
                    if (value < defaultMaximumDropDownItems)
                        throw new ArgumentOutOfRangeException("value", SR.GetString("UltraNavigationBarLocationSettings_Exception_MaximumDropDownItems"));

					this.maximumDropDownItems = value;
					this.NotifyPropChange( NavigationBarPropertyIds.MaximumDropDownItems );
				}
			}
		}

		/// <summary>
		/// <?xml version='1.0'?><target c:lang="c#">
		/// Returns true if the property should be serialized.
		/// </target>
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeMaximumDropDownItems() 
		{
            // Only values above the -1 default are written out, matching what reset restores.
            return this.maximumDropDownItems > defaultMaximumDropDownItems;
		}

		/// <summary>
		/// <?xml version='1.0'?><target c:lang="c#">
		/// Resets the MaximumDropDownItems property to its default values.
		/// </target>
		/// <seealso cref="UltraNavigationBar.MaximumDropDownItems"/>
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetMaximumDropDownItems() 
		{
            this.MaximumDropDownItems = defaultMaximumDropDownItems;
		}

		#endregion MaximumDropDownItems

		#region TextButtonDisplayStyle

		/// <summary>
		/// <?xml version='1.0'?><target c:lang="c#">
		/// Returns/sets the display style of buttons when ellipsis buttons are displayed.<br/>
		/// <ul class="body">
		/// <li>WhenLocationSelected - Ellipsis button is transparent and only text button is displayed when location is selected.</li> 
		/// <li>Always - Both ellipsis and text buttons are always visible.</li>
		/// </ul>
		/// </target>
		/// </summary>
		[LocalizedDescription("UltraNavigationBarLocationSettings_P_TextButtonDisplayStyle")]
		[LocalizedCategory("LC_Behavior")]
		public TextButtonDisplayStyle TextButtonDisplayStyle
		{
			get
			{
				return this.textButtonDisplayStyle;
			}
			set
			{
				if ( value != this.textButtonDisplayStyle )
				{
					this.textButtonDisplayStyle = value;
					this.NotifyPropChange( NavigationBarPropertyIds.TextButtonDisplayStyle );
				}
			}
		}

		/// <summary>
		/// <?xml version='1.0'?><target c:lang="c#">
		/// Returns true if the property should be serialized.
		/// </target>
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeTextButtonDisplayStyle() 
		{
			return this.textButtonDisplayStyle != TextButtonDisplayStyle.Default;
		}

		/// <summary>
		/// <?xml version='1.0'?><target c:lang="c#">
		/// Resets the TextButtonDisplayStyle property to its default values.
		/// </target>
		/// <seealso cref="UltraNavigationBar.TextButtonDisplayStyle"/>
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetTextButtonDisplayStyle() 
		{
			this.TextButtonDisplayStyle = TextButtonDisplayStyle.Default;
		}

		#endregion TextButtonDisplayStyle

		#region DropDownButtonVisible

		/// <summary>
		/// <?xml version='1.0'?><target c:lang="c#">
		/// Returns value which specifies when to display drop down buttons for locations.<br/>
		/// <ul class="body">
		/// <li>Always - Specifies that drop down buttons are always displayed for locations that have items that should be displayed in pop-up menu, e.g. there are locations that don't fit into the navigation bar area.</li>
		/// <li>WhenLocationSelected - Specifies that drop down buttons should be displayed only when location is selected.</li> 
		/// </ul>
		/// </target>
		/// </summary>
		[LocalizedDescription("UltraNavigationBarLocationSettings_P_DropDownButtonVisible")]
		[LocalizedCategory("LC_Behavior")]
		public DropDownButtonVisible DropDownButtonVisible
		{
			get
			{
				// When the owner is the root location the getter reports Always whatever the field
				// holds, so the root always shows its dropdown button.
				if ( this.Owner is UltraNavigationBarRootLocation )
					return DropDownButtonVisible.Always;

				return this.dropDownButtonVisible;
			}
			set
			{
				// The comparison uses the stored field, not the getter, so for a root owner the
				// field still decides whether the check below runs.
				if ( value != this.dropDownButtonVisible )
				{
					// A root owner accepts only Always; any other value throws before the field or
					// listeners are touched.
					if ( this.Owner is UltraNavigationBarRootLocation && value != DropDownButtonVisible.Always )
						throw new NotSupportedException( SR.GetString("UltraNavigationBarRootLocation_Exception_CannotSetDropDownButtonVisible") );

					this.dropDownButtonVisible = value;
					this.NotifyPropChange( NavigationBarPropertyIds.DropDownButtonVisible );
				}
			}
		}
		
		/// <summary>
		/// <?xml version='1.0'?><target c:lang="c#">
		/// Returns true if the property should be serialized.
		/// </target>
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeDropDownButtonVisible() 
		{
			// Checks the field, not the getter, so a root owner whose field is still Default
			// writes nothing even though the getter reports Always.
			return this.dropDownButtonVisible != DropDownButtonVisible.Default;
		}

		/// <summary>
		/// <?xml version='1.0'?><target c:lang="c#">
		/// Resets the DropDownButtonVisible property to its default values.
		/// </target>
		/// <seealso cref="UltraNavigationBar.DropDownButtonVisible"/>
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetDropDownButtonVisible() 
		{
			// On a root owner the field is cleared directly, since the setter accepts only Always
			// there and the getter reports Always regardless.
			if ( this.Owner is UltraNavigationBarRootLocation )
				this.dropDownButtonVisible = DropDownButtonVisible.Default;
			else
				this.DropDownButtonVisible = DropDownButtonVisible.Default;
		}

		#endregion DropDownButtonVisible

		#endregion //Properties

		#region Base Class Overrides

		#region OnSubObjectPropChanged
		
		/// <summary>
		/// <?xml version='1.0'?><target c:lang="c#">
		/// Overridden. Called when a change is made to the state of a sub object.
		/// </target>
		/// </summary>
		/// <param name="propChange">Indicates the type of change.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// call base class's method
			base.OnSubObjectPropChanged( propChange );

			// Stays Undefined when the change came from some other sub-object, in which case no
			// notification is forwarded.
			NavigationBarPropertyIds propId = NavigationBarPropertyIds.Undefined;
            int appearanceIndex = base.AppearancePropertyCount;
            int activeIndex = ACTIVEAPPEARANCE_INDEX + appearanceIndex;
            int selectedIndex = SELECTEDAPPEARANCE_INDEX + appearanceIndex;
            int dropDownListIndex = LOCATIONSDROPDOWNLISTAPPEARANCE_INDEX + appearanceIndex;

			// The holder array may not exist yet when no appearance has been set, so it is checked
			// before indexing.
			if (this.appearanceHolder != null)
			{

				// Matching is done against each holder's root appearance, so a change inside a
				// shared appearance maps back to the property that uses it.
				if (this.appearanceHolder[activeIndex] != null && propChange.Source == this.appearanceHolder[activeIndex].RootAppearance)
					propId = NavigationBarPropertyIds.ActiveAppearance;
				else if (this.appearanceHolder[selectedIndex] != null && propChange.Source == this.appearanceHolder[selectedIndex].RootAppearance)
					propId = NavigationBarPropertyIds.SelectedAppearance;
				else if ( this.appearanceHolder[dropDownListIndex] != null && propChange.Source == this.appearanceHolder[dropDownListIndex].RootAppearance )
					propId = NavigationBarPropertyIds.LocationsDropDownListAppearance;				
			}

			// notify owner
			if (propId != NavigationBarPropertyIds.Undefined)
				this.NotifyPropChange( propId, propChange );
		}

		#endregion    
	
		#region OnDispose
		/// <summary>
		/// <?xml version='1.0'?><target c:lang="c#">
		/// Called by base class' Dispose method when this instance is disposed.
		/// </target>
		/// </summary>
		protected override void OnDispose()
		{
            base.OnDispose();
		}
		#endregion OnDispose

		#endregion Base Class Overrides

		#region Reset/ShouldSerialize

		#region Reset
		/// <summary>
		/// <?xml version='1.0'?><target c:lang="c#">
		/// Resets all of the properties to their default values
		/// </target>
		/// </summary>
		public virtual void Reset() 
		{
			// The base helper runs first, then this class's own properties, so every level is
			// returned to its default.
			this.ResetHelper();

			this.ResetActiveAppearance();
			this.ResetSelectedAppearance();
			this.ResetLocationsDropDownListAppearance();
			this.ResetMaximumDropDownItems();
			this.ResetMaximumTextButtonWidth();
			this.ResetTag();
			this.ResetDropDownButtonVisible();
			this.ResetTextButtonDisplayStyle();
		}
		#endregion Reset
		#region Should Serialize
		/// <summary>
		/// <?xml version='1.0'?><target c:lang="c#">
		/// Returns true if any of the properties should be serialized.
		/// </target>
		/// </summary>
		public virtual bool ShouldSerialize() 
		{
			// Stops at the first true result; the order matters only for cost, not for the answer.
			return 
                this.ShouldSerializeHelper() ||
				this.ShouldSerializeActiveAppearance() ||
				this.ShouldSerializeSelectedAppearance() ||
				this.ShouldSerializeLocationsDropDownListAppearance() ||
				this.ShouldSerializeMaximumDropDownItems() ||
				this.ShouldSerializeMaximumTextButtonWidth() ||
				this.ShouldSerializeDropDownButtonVisible() ||
				this.ShouldSerializeTextButtonDisplayStyle() ||
				this.ShouldSerializeTag();
		}
		#endregion Should Serialize
		#endregion Reset/ShouldSerialize

		#region ISerializable implementation
		[SecurityPermissionAttribute(SecurityAction.Demand,Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// The same offsets as the property accessors are used, so saved holders come from the
			// slots the properties read.
			int appearanceIndex = base.AppearancePropertyCount;

            int activeIndex = ACTIVEAPPEARANCE_INDEX + appearanceIndex;
            int selectedIndex = SELECTEDAPPEARANCE_INDEX + appearanceIndex;
            int dropDownListIndex = LOCATIONSDROPDOWNLISTAPPEARANCE_INDEX + appearanceIndex;

			// Each value is written only when it differs from its default, so a reader must treat
			// any missing entry as the default.
			if ( this.ShouldSerializeActiveAppearance() )
                Utils.SerializeProperty(info, "ActiveAppearance", this.appearanceHolder[activeIndex]);

			if ( this.ShouldSerializeSelectedAppearance() )
                Utils.SerializeProperty(info, "SelectedAppearance", this.appearanceHolder[selectedIndex]);

			if ( this.ShouldSerializeLocationsDropDownListAppearance() )
                Utils.SerializeProperty(info, "LocationsDropDownListAppearance", this.appearanceHolder[dropDownListIndex]);

			if ( this.ShouldSerializeMaximumTextButtonWidth() )
				Utils.SerializeProperty(info, "MaximumTextButtonWidth", this.MaximumTextButtonWidth );

			if ( this.ShouldSerializeMaximumDropDownItems() )
				Utils.SerializeProperty(info, "MaximumDropDownItems", this.MaximumDropDownItems );

			if ( this.ShouldSerializeTextButtonDisplayStyle() )
				Utils.SerializeProperty(info, "TextButtonDisplayStyle", this.TextButtonDisplayStyle );

			if ( this.ShouldSerializeDropDownButtonVisible())
				Utils.SerializeProperty(info, "DropDownButtonVisible", this.DropDownButtonVisible );

			// call base tag serializer
			base.SerializeTag( info );
		}

		/// <summary>
		/// <?xml version='1.0'?><target c:lang="c#">
		/// Constructor used during deserialization.
		/// </target>
		/// </summary>
		protected UltraNavigationBarLocationSettings(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Full count including this class's three slots; used to size the holder array so
			// every offset below fits.
			int appearanceCount = this.AppearancePropertyCount;
			// Base class count only, which is where this class's own slots begin.
			int appearanceIndex = base.AppearancePropertyCount;

            int activeIndex = ACTIVEAPPEARANCE_INDEX + appearanceIndex;
            int selectedIndex = SELECTEDAPPEARANCE_INDEX + appearanceIndex;
            int dropDownListIndex = LOCATIONSDROPDOWNLISTAPPEARANCE_INDEX + appearanceIndex;


			// Loop through the serialized properties and set the member variables
			//
			foreach ( SerializationEntry deserializationEntry in info )
			{
				switch (deserializationEntry.Name)
				{
					case "ActiveAppearance":
                        // The array is created on demand because a settings object with no saved
                        // appearances may never need one; it is called for each appearance entry.
                        this.CreateAppearanceHolderArray(appearanceCount);
						this.appearanceHolder[activeIndex] = (AppearanceHolder)Utils.DeserializeProperty(deserializationEntry,typeof(AppearanceHolder), null);
						break;

					case "SelectedAppearance":
                        this.CreateAppearanceHolderArray(appearanceCount);
						this.appearanceHolder[selectedIndex] = (AppearanceHolder)Utils.DeserializeProperty(deserializationEntry,typeof(AppearanceHolder), null);
						break;

					case "LocationsDropDownListAppearance":
                        this.CreateAppearanceHolderArray(appearanceCount);
						this.appearanceHolder[dropDownListIndex] = (AppearanceHolder)Utils.DeserializeProperty(deserializationEntry,typeof(AppearanceHolder), null);
						break;

					case "MaximumTextButtonWidth":
						// Fields are assigned directly, skipping the setters, so no range checks,
						// metric dirtying or change notifications happen while restoring.
						this.maximumTextButtonWidth = (int)Utils.DeserializeProperty(deserializationEntry, typeof(int), this.maximumTextButtonWidth );
						break;

					case "MaximumDropDownItems":
                        this.maximumDropDownItems = (int)Utils.DeserializeProperty(deserializationEntry, typeof(int), this.maximumDropDownItems);
						break;

					case "TextButtonDisplayStyle":
                        this.textButtonDisplayStyle = (TextButtonDisplayStyle)Utils.DeserializeProperty(deserializationEntry, typeof(TextButtonDisplayStyle), this.textButtonDisplayStyle);
						break;

					case "DropDownButtonVisible":
                        this.dropDownButtonVisible = (DropDownButtonVisible)Utils.DeserializeProperty(deserializationEntry, typeof(DropDownButtonVisible), this.dropDownButtonVisible);
						break;

					// Entries with names not listed here are skipped without error.
					case "Tag":
						// call base tag de-serializer
						base.DeserializeTag( deserializationEntry );
						break;

				}
			}
		}
		#endregion ISerializable implementation
	}
}
