using System;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Win;
using System.Runtime.Serialization;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Settings for the previous locations drop-down button of the navigation bar.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[LocalizedDescription("UltraNavigationBarPreviousLocationsSettings_ClassDescription")]
	[Serializable()]
	public class UltraNavigationBarPreviousLocationsSettings : ButtonAppearancesBase, ISerializable
	{
		#region Constants

		private const int DROPDOWNLISTAPPEARANCE_INDEX = 0;

		/// <summary>
		/// Number of appearance slots this class adds after those of the base class; only the
		/// drop-down list appearance.
		/// </summary>
		private const int MY_APPEARANCE_PROPERTY_COUNT = 1;

		/// <summary>
		/// Default number of entries shown in the drop-down list.
		/// </summary>
		internal const int defaultMaximumDropDownItems = 14;

		/// <summary>
		/// Default number of entries kept in the previous locations collection.
		/// </summary>
		internal const int defaultMaximumItems = 25;

		/// <summary>
		/// The default tooltip comes from the localized string resources, so it follows the current
		/// UI culture when the class is first loaded.
		/// </summary>
		internal static readonly string defaultDropDownButtonToolTipText = SR.GetString("UltraNavigationBar_PreviousLocationsDropDownButtonToolTipText");

		#endregion //Constants

		#region Member Variables

        /// <summary>
        /// A visible button is the resolved result when DropDownButtonVisible is left at Default.
        /// </summary>
        internal const bool defaultDropDownButtonVisible = true;
        private DefaultableBoolean	dropDownButtonVisible;

		private int	maximumDropDownItems = defaultMaximumDropDownItems;

		private int	maximumItems = defaultMaximumItems;

		private string	dropDownButtonToolTipText = UltraNavigationBarPreviousLocationsSettings.defaultDropDownButtonToolTipText;

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Only the owning control creates these settings; the owner receives every change
		/// notification.
		/// </summary>
		internal UltraNavigationBarPreviousLocationsSettings( Infragistics.Win.Misc.UltraWinNavigationBar.ISubObjectOwner owner ) : base( owner ) {}

		#endregion //Constructor

		#region Properties

		#region AppearanceHolder Related

		/// <summary>
		/// Property ids the base class uses when reporting changes to the drop-down button's
		/// normal, hot-tracked and pressed appearances.
		/// </summary>
		internal override NavigationBarPropertyIds AppearancePropId
		{
			get{ return NavigationBarPropertyIds.DropDownButtonAppearance; }
		}

		internal override NavigationBarPropertyIds HotTrackAppearancePropId
		{
			get{ return NavigationBarPropertyIds.DropDownButtonHotTrackAppearance; }
		}

		internal override NavigationBarPropertyIds PressedAppearancePropId
		{
			get{ return NavigationBarPropertyIds.DropDownButtonPressedAppearance; }
		}

		#endregion //AppearanceHolder Related

		#region DropDownButtonVisible

		/// <summary>
        /// Returns or sets the visibility of the drop-down button portion of the <see cref="Infragistics.Win.Misc.UltraNavigationBarPreviousLocationsSettings"/> instance.
		/// </summary>
		[LocalizedDescription("UltraNavigationBarPreviousLocationsSettings_P_DropDownButtonVisible")]
		[LocalizedCategory("LC_PreviousLocations")]
		public DefaultableBoolean DropDownButtonVisible
		{
			get
			{
				return this.dropDownButtonVisible;
			}
			set
			{
				// Setting the same value again raises no change notification.
				if ( value != this.dropDownButtonVisible )
				{
					this.dropDownButtonVisible = value;

					// raise the PropertyChanged event
					//
					this.NotifyPropChange( NavigationBarPropertyIds.DropDownButtonVisible );
				}
			}
		}

		/// <summary>
		/// Returns a boolean value indicating if the DropDownButtonVisible property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeDropDownButtonVisible()
		{
			// Only an explicit True or False is serialized; Default is the value a new instance
			// starts with.
			return this.dropDownButtonVisible != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the DropDownButtonVisible property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownButtonVisible()
		{
			this.DropDownButtonVisible = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Returns a boolean value indicating if the drop-down button portion 
        /// of the <see cref="Infragistics.Win.Misc.UltraNavigationBarPreviousLocationsSettings"/> instance is visible.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool DropDownButtonVisibleResolved
		{
			get
			{
				// if DropDownButtonVisible is default, the button is displayed
				// 
				DefaultableBoolean dropDownButtonVisible = this.DropDownButtonVisible;

				// Default resolves to a visible button, so a new instance shows the drop-down
				// button.
				if ( DefaultableBoolean.Default == dropDownButtonVisible )
				{	
					return true;
				}

				return DefaultableBoolean.True == dropDownButtonVisible;
			}
		}

		#endregion //DropDownButtonVisible

		#region MaximumDropDownItems

		/// <summary>
        /// Returns or sets the maximum number of entries that will be displayed in the drop-down button portion of the <see cref="Infragistics.Win.Misc.UltraNavigationBarPreviousLocationsSettings"/> instance.
		/// </summary>
		[LocalizedDescription("UltraNavigationBarPreviousLocationsSettings_P_MaximumDropDownItems")]
		[LocalizedCategory("LC_PreviousLocations")]
		public int MaximumDropDownItems
		{
			get 
			{
				return this.maximumDropDownItems; 
			}
			set
			{
				// Setting the same value again raises no change notification.
				if ( value != this.maximumDropDownItems )
				{
					this.maximumDropDownItems = value;

					// raise the PropertyChanged event
					//
					this.NotifyPropChange( NavigationBarPropertyIds.MaximumDropDownItems );
				}
			}
		}

		/// <summary>
		/// Returns a boolean value indicating if the MaximumDropDownItems property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeMaximumDropDownItems()
		{
			return this.maximumDropDownItems != defaultMaximumDropDownItems;
		}

		/// <summary>
		/// Resets the MaximumDropDownItems property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaximumDropDownItems()
		{
			this.MaximumDropDownItems = defaultMaximumDropDownItems;
		}

		/// <summary>
		/// Returns a boolean value indicating if the MaximumDropDownItems property is limited to a non-zero value.
		/// </summary>
		internal bool MaximumDropDownItemsLimited
		{
			get
			{
				// Zero means no limit on the number of entries shown in the drop-down; any other
				// value counts as a limit.
				return ( 0 != this.MaximumDropDownItems );
			}
		}

		#endregion //MaximumDropDownItems

		#region MaximumItems

		/// <summary>
        /// Returns or sets the maximum number of entries that are kept in the previous locations collection.
		/// </summary>
		[LocalizedDescription("UltraNavigationBarPreviousLocationsSettings_P_MaximumItems")]
		[LocalizedCategory("LC_PreviousLocations")]
		public int MaximumItems
		{
			get 
			{
				return this.maximumItems; 
			}
			set
			{
				if ( value != this.maximumItems )
				{
					// The new limit is stored before the collection is checked, because the
					// collection reads the limit back from these settings when trimming.
					this.maximumItems = value;

					// Control can be null while the settings are not attached to a navigation bar.
					UltraNavigationBar navBar = this.Control;
					NavigationBarPreviousLocationsCollection previousLocations = null != navBar ? navBar.PreviousLocations : null;

					// The collection is only checked when there is a control and it holds entries;
					// with no control or an empty collection there is nothing to trim.
					if ( null != previousLocations && previousLocations.Count > 0 )
						previousLocations.VerifyCollectionSize( );

					// raise the PropertyChanged event
					//
					this.NotifyPropChange( NavigationBarPropertyIds.MaximumItems );
				}
			}
		}

		/// <summary>
		/// Returns a boolean value indicating if the MaximumItems property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeMaximumItems()
		{
			return this.maximumItems != defaultMaximumItems;
		}

		/// <summary>
		/// Resets the MaximumItems property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaximumItems()
		{
			this.MaximumItems = defaultMaximumItems;
		}

		/// <summary>
		/// Returns a boolean value indicating if the MaximumItems property is limited to a non-zero value.
		/// </summary>
		internal bool MaximumItemsLimited
		{
			get
			{
				// Zero means no limit on the number of entries kept; any other value counts as a
				// limit.
				return ( 0 != this.MaximumItems );
			}
		}

		#endregion //MaximumItems

		#region DropDownButtonAppearance

		/// <summary>
		/// Get/set the appearance of the drop-down button
		/// </summary>
		[LocalizedDescription("UltraNavigationBarPreviousLocationsSettings_P_DropDownButtonAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase DropDownButtonAppearance
		{
			get
			{
				return base.GetAppearance( ButtonAppearancesBase.BUTTON_APPEARANCE_INDEX );
			}
			set
			{
				if ( base.SetAppearance( ButtonAppearancesBase.BUTTON_APPEARANCE_INDEX, value ) )
					this.NotifyPropChange( NavigationBarPropertyIds.Appearance );
			}
		}

		/// <summary>
		/// Returns a boolean value indicating if the DropDownButtonAppearance instance has been created.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasDropDownButtonAppearance
		{
			get
			{
				return base.GetHasAppearance( ButtonAppearancesBase.BUTTON_APPEARANCE_INDEX );
			}
		}

		/// <summary>
		/// Returns a boolean value indicating if the DropDownButtonAppearance property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeDropDownButtonAppearance()
		{
			return base.GetShouldSerializeAppearance( ButtonAppearancesBase.BUTTON_APPEARANCE_INDEX );
		}

		/// <summary>
		/// Resets the DropDownButtonAppearance property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownButtonAppearance()
		{
			base.ResetAppearance( ButtonAppearancesBase.BUTTON_APPEARANCE_INDEX );
		}

		#endregion //DropDownButtonAppearance

		#region DropDownButtonHotTrackAppearance

		/// <summary>
		/// Get/set the appearance of the buttons when they're hot tracked
		/// </summary>
		[LocalizedDescription("UltraNavigationBarPreviousLocationsSettings_P_DropDownButtonHotTrackAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase DropDownButtonHotTrackAppearance
		{
			get
			{
				return base.GetAppearance( ButtonAppearancesBase.BUTTON_HOTTRACK_APPEARANCE_INDEX );
			}
			set
			{
				if ( base.SetAppearance( ButtonAppearancesBase.BUTTON_HOTTRACK_APPEARANCE_INDEX, value ) )
					this.NotifyPropChange( NavigationBarPropertyIds.Appearance );
			}
		}

		/// <summary>
		/// Returns a boolean value indicating if the DropDownButtonHotTrackAppearance instance has been created.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasDropDownButtonHotTrackAppearance
		{
			get
			{
				return base.GetHasAppearance( ButtonAppearancesBase.BUTTON_HOTTRACK_APPEARANCE_INDEX );
			}
		}

		/// <summary>
		/// Returns a boolean value indicating if the DropDownButtonHotTrackAppearance property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeDropDownButtonHotTrackAppearance()
		{
			return base.GetShouldSerializeAppearance( ButtonAppearancesBase.BUTTON_HOTTRACK_APPEARANCE_INDEX );
		}

		/// <summary>
		/// Resets the DropDownButtonHotTrackAppearance property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownButtonHotTrackAppearance()
		{
			base.ResetAppearance( ButtonAppearancesBase.BUTTON_HOTTRACK_APPEARANCE_INDEX );
		}

		#endregion //DropDownButtonHotTrackAppearance

		#region DropDownButtonPressedAppearance

		/// <summary>
		/// Get/sets the appearance of the buttons when they're pressed
		/// </summary>
		[LocalizedDescription("UltraNavigationBarPreviousLocationsSettings_P_DropDownButtonPressedAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase DropDownButtonPressedAppearance
		{
			get
			{
				return base.GetAppearance( ButtonAppearancesBase.BUTTON_PRESSED_APPEARANCE_INDEX );
			}
			set
			{
				if ( base.SetAppearance( ButtonAppearancesBase.BUTTON_PRESSED_APPEARANCE_INDEX, value ) )
					this.NotifyPropChange( NavigationBarPropertyIds.Appearance );
			}
		}

		/// <summary>
		/// Returns a boolean value indicating if the DropDownButtonPressedAppearance instance has been created.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasDropDownButtonPressedAppearance
		{
			get
			{
				return base.GetHasAppearance( ButtonAppearancesBase.BUTTON_PRESSED_APPEARANCE_INDEX );
			}
		}

		/// <summary>
		/// Returns a boolean value indicating if the DropDownButtonPressedAppearance property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeDropDownButtonPressedAppearance()
		{
			return base.GetShouldSerializeAppearance( ButtonAppearancesBase.BUTTON_PRESSED_APPEARANCE_INDEX );
		}

		/// <summary>
		/// Resets the DropDownButtonPressedAppearance property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownButtonPressedAppearance()
		{
			base.ResetAppearance( ButtonAppearancesBase.BUTTON_PRESSED_APPEARANCE_INDEX );
		}

		#endregion //DropDownButtonPressedAppearance

		#region DropDownListAppearance

		/// <summary>
		/// Get/sets the appearance used for the drop down list
		/// </summary>
		[LocalizedDescription("UltraNavigationBarPreviousLocationsSettings_P_DropDownListAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase DropDownListAppearance
		{
			get
			{
				// Index equals the base class's appearance count, so it always addresses the one
				// extra slot this class adds on top of the button appearances.
				return base.GetAppearance( base.AppearancePropertyCount );
			}
			set
			{
				if ( base.SetAppearance( base.AppearancePropertyCount, value ) )
					this.NotifyPropChange( NavigationBarPropertyIds.DropDownListAppearance );
			}
		}

		/// <summary>
		/// Returns a boolean value indicating if the DropDownListAppearance instance has been created.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasDropDownListAppearance
		{
			get
			{
				int index = base.AppearancePropertyCount; 
				return base.GetHasAppearance( index );
			}
		}

		/// <summary>
		/// Returns a boolean value indicating if the DropDownListAppearance property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeDropDownListAppearance()
		{
			int index = base.AppearancePropertyCount; 
			return base.GetShouldSerializeAppearance( index );
		}

		/// <summary>
		/// Resets the DropDownListAppearance property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownListAppearance()
		{
			int index = base.AppearancePropertyCount; 
			base.ResetAppearance( index );
		}

		#endregion //DropDownListAppearance

		#region AppearancePropertyCount

		/// <summary>
		/// The number of appearance holders used by this object, including
		/// the one used for the drop down list appearance.
		/// </summary>
		protected internal override int AppearancePropertyCount
		{
			get
			{
				// Adds this class's single extra slot to the base count; the base class uses this
				// total to size the holder array, so the list appearance index stays in range.
				return base.AppearancePropertyCount + MY_APPEARANCE_PROPERTY_COUNT;
			}
		}

		#endregion //AppearancePropertyCount

		#region DropDownButtonToolTipText

		/// <summary>
		/// Returns or sets the tooltip text used on the drop-down button.
		/// </summary>
		[LocalizedDescription("UltraNavigationBarPreviousLocationsSettings_P_DropDownButtonToolTipText")]
		[LocalizedCategory("LC_PreviousLocations")]
		public string DropDownButtonToolTipText
		{
			get
			{
				// A null tooltip is reported as an empty string, so callers never receive null.
				return this.dropDownButtonToolTipText != null ? this.dropDownButtonToolTipText : String.Empty;
			}
			set
			{
				// Setting the same value again raises no change notification.
				if ( value != this.dropDownButtonToolTipText )
				{
					this.dropDownButtonToolTipText = value;

					// raise the PropertyChanged event
					//
					this.NotifyPropChange( NavigationBarPropertyIds.DropDownButtonToolTipText );
				}
			}
		}

		/// <summary>
		/// Returns a boolean value indicating if the DropDownButtonToolTipText property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeDropDownButtonToolTipText()
		{
			// Compares the stored field rather than the property, so a null tooltip differs from
			// the default and is serialized, while the property would have reported it as an empty
			// string.
			return this.dropDownButtonToolTipText != UltraNavigationBarPreviousLocationsSettings.defaultDropDownButtonToolTipText;
		}

		/// <summary>
		/// Resets the DropDownButtonToolTipText property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownButtonToolTipText()
		{
			this.DropDownButtonToolTipText = UltraNavigationBarPreviousLocationsSettings.defaultDropDownButtonToolTipText;
		}

		/// <summary>
		/// Returns a boolean indicating if tooltip text has been initialized
		/// </summary>
		internal bool HasDropDownButtonToolTipText
		{
			get
			{
				// Tooltip text counts as set only when it differs from the default text.
				return this.ShouldSerializeDropDownButtonToolTipText();
			}
		}

		#endregion //DropDownButtonToolTipText

		#endregion //Properties

		#region Methods

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a child object notifies its containing object of a change.  
		/// </summary>
		/// <param name="propChange">A PropChangeInfo object indicating what change took place in the object that called this method.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// call the base class implementation. This will notify the owner of 
			// the change via the NotifyPropChange call.
			// 
			base.OnSubObjectPropChanged(propChange);

			// Get the ID of the prop that was changed
			//
			NavigationBarPropertyIds propId = NavigationBarPropertyIds.Undefined;

			// The base count is used as the index because the list appearance is stored after all
			// the button appearances owned by the base class. For example, with three base slots
			// the list appearance is at index 3 and the array holds four.
			int dropDownListAppearanceIndex = base.AppearancePropertyCount;

			// check whether the drop down list appearance has changed
			//
			if( null != this.appearanceHolder && null != this.appearanceHolder[ dropDownListAppearanceIndex ] &&
				propChange.Source == this.appearanceHolder[ dropDownListAppearanceIndex ].RootAppearance )
			{
				propId = NavigationBarPropertyIds.DropDownListAppearance;
			}

			// for any recognized changes, call NotifyPropChange
			//
			if ( NavigationBarPropertyIds.Undefined != propId )
				this.NotifyPropChange( propId, propChange );
		}

		#endregion //OnSubObjectPropChanged

		#region OnDispose

		/// <summary>
		/// Called when this object is being disposed.
		/// </summary>
		protected override void OnDispose()
		{
			base.OnDispose();
		}

		#endregion //OnDispose

		#region Reset/ShouldSerialize

		/// <summary>
		/// Called by the control to reset this instance
		/// </summary>
		public void Reset()
		{
			// The base helper resets the button appearances first; the properties owned by this
			// class are then reset one by one.
			this.ResetHelper();

			this.ResetDropDownButtonToolTipText();	
			this.ResetDropDownButtonVisible();	
			// The list appearance lives in a slot the base helper does not cover, so it is reset
			// separately.
			this.ResetDropDownListAppearance();	
			this.ResetMaximumDropDownItems();	
			this.ResetMaximumItems();	
		}

		/// <summary>
		/// Returns a boolean value indicating if the settings should be serialized.
		/// </summary>
		public bool ShouldSerialize()
		{
			// The settings are serialized if anything differs from its default, including the base
			// class's button appearances.
			return
				this.ShouldSerializeHelper( ) ||
				this.ShouldSerializeDropDownButtonToolTipText( ) ||
				this.ShouldSerializeDropDownButtonVisible( ) ||
				this.ShouldSerializeMaximumDropDownItems( ) ||
				this.ShouldSerializeMaximumItems( ) ||
				this.ShouldSerializeDropDownListAppearance( );
		}

		#endregion //Reset/ShouldSerialize

		#region Serialization

		[SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter) ]	
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Object.base
			base.GetObjectDataHelper(info, context);

			// Object.derived
			//

			// Private members
			//
			int appearanceIndex = base.AppearancePropertyCount;

			// appearances
			//
			if ( this.ShouldSerializeDropDownListAppearance() )
				Shared.Serialization.Utils.SerializeProperty( info, "DropDownListAppearance", this.appearanceHolder[appearanceIndex] );

			// string properties
			//
			if ( this.ShouldSerializeDropDownButtonToolTipText() )
				Shared.Serialization.Utils.SerializeProperty( info, "DropDownButtonToolTipText", this.dropDownButtonToolTipText );

			// enum properties
			//
			if ( this.ShouldSerializeDropDownButtonVisible() )
				Shared.Serialization.Utils.SerializeProperty( info, "DropDownButtonVisible", this.dropDownButtonVisible );

			// int properties
			//
			if ( this.ShouldSerializeMaximumDropDownItems() )
				Shared.Serialization.Utils.SerializeProperty( info, "MaximumDropDownItems", this.maximumDropDownItems );

			// Only an explicit limit is written; the default of 25 is restored by the field
			// initializer on load.
			if ( this.ShouldSerializeMaximumItems() )
				Shared.Serialization.Utils.SerializeProperty( info, "MaximumItems", this.maximumItems );

		}

		// This constructor has to be protected for derived classes.
		//
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraNavigationBarPreviousLocationsSettings"/> class using the specified instances of <see cref="SerializationInfo"/> and <see cref="StreamingContext"/> classes.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> that contains information to deserialize the object from.</param>
		/// <param name="context">The <see cref="StreamingContext"/> that contains information about the deserialization.</param>
		protected UltraNavigationBarPreviousLocationsSettings(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// Private members
			//
			int appearanceIndex = this.AppearancePropertyCount;

			// The drop-down list appearance sits in the slot just past the base class's
			// appearances, so its index is the base count, while this.AppearancePropertyCount (one
			// more) is the array size to allocate. Swapping the two would index past the array or
			// size it one short.
			int myAppearanceIndex = base.AppearancePropertyCount;

			// appearances
			foreach( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{

					case "DropDownListAppearance":
					{
						// The holder array is created with room for every slot, including the list
						// slot, before that slot is filled, because no array may exist yet during
						// deserialization.
						this.CreateAppearanceHolderArray( appearanceIndex );
						this.appearanceHolder[myAppearanceIndex] = (AppearanceHolder)Shared.Serialization.Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null );
						break;
					}
					// string properties
					case "DropDownButtonToolTipText":
						// The current field value is passed as the fallback, so a failed read
						// keeps the default set by the field initializer.
						this.dropDownButtonToolTipText = (string)Shared.Serialization.Utils.DeserializeProperty( entry, typeof(string), this.dropDownButtonToolTipText );
						break;
					// enum properties
					case "DropDownButtonVisible":
						this.dropDownButtonVisible = (DefaultableBoolean)Shared.Serialization.Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.dropDownButtonVisible );
						break;


					// int properties
					case "MaximumDropDownItems":
						// As above, the initializer default is kept as the fallback.
						this.maximumDropDownItems = (int)Shared.Serialization.Utils.DeserializeProperty( entry, typeof(int), this.maximumDropDownItems );
						break;


					case "MaximumItems":
						this.maximumItems = (int)Shared.Serialization.Utils.DeserializeProperty( entry, typeof(int), this.maximumItems );
						break;

					// The button appearances are restored by the base deserialization constructor,
					// so these names are skipped here.
					case "Appearance": // Appearance Common
						break;
					case "HotTrackAppearance":	// Appearance Common
						break;
					case "PressedAppearance":	// Appearance Common
						break;

				}
			}
		}
		#endregion //Serialization		

		#endregion //Methods
	}
}
