namespace Infragistics.Win.Misc
{
	using System;
	using System.Runtime.Serialization;
	using Infragistics.Shared;
	using Infragistics.Win.Misc.UltraWinNavigationBar;
    using System.Drawing;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Reflection;
    using System.Security.Permissions;
    using System.Text;

    /// <summary>
    /// Identifies an UltraNavigationBar location.
    /// </summary>
    [Serializable]
    [LocalizedDescription("UltraNavigationBarLocation_ClassDescription")]
    [TypeConverter(typeof(UltraNavigationBarLocation.UltraNavigationBarLocationTypeConverter))]
    public class UltraNavigationBarLocation : KeyedSubObjectBase, ISerializable, ISubObjectOwner
	{
        #region UltraNavigationBarLocationTypeConverter

        /// <summary>
        /// Defines the type converter used when serializing an UltraNavigationBarLocation object at design time.  In addition ensures that expandable objects 
        /// are created correctly.
        /// </summary>
        public sealed class UltraNavigationBarLocationTypeConverter : TypeConverter
        {
            /// <summary>
            /// Determines if this converter can convert the object to the specified type.
            /// </summary>
            /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
            /// <param name="destinationType">A Type that represents the type you want to convert to.</param>
            /// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                if (destinationType == typeof(InstanceDescriptor))
                    return true;

                return base.CanConvertTo(context, destinationType);
            }


            /// <summary>
            /// Converts the given object to another type.  
            /// </summary>
            /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
            /// <param name="culture">A CultureInfo object. If a null reference (Nothing in Visual Basic) is passed, the current culture is assumed.</param>
            /// <param name="value">The Object to convert.</param>
            /// <param name="destinationType">The Type to convert the value parameter to.</param>
            /// <returns>The converted value.</returns>
            /// <exception cref="System.ArgumentNullException">The destinationType parameter is null.</exception>
            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == null)
                    throw new ArgumentNullException("destinationType");

                // Emits only the parameterless constructor and marks the description incomplete.
                // The designer therefore writes the properties as separate statements.
                if (destinationType == typeof(InstanceDescriptor) && value is UltraNavigationBarLocation)
                {
                    ConstructorInfo constructorInfo = value.GetType().GetConstructor(new Type[0]);
                    if (constructorInfo != null)
                        return new InstanceDescriptor(constructorInfo, new object[0], false);
                }

                return base.ConvertTo(context, culture, value, destinationType);
            }
        }

        #endregion // UltraNavigationBarLocationTypeConverter

        #region VersionNumberManager
		
		/// <summary>
		/// Each version records the bar-wide text size version that a cached measurement was taken
		/// against. Zero marks a measurement as stale.
		/// </summary>
		internal class VersionNumberManager
		{
			private const int dirtyNumber = 0;

			private int buttonTextSizeVersion;
			private int listItemTextSizeVersion;
			private int parentCollectionVersion;

			internal int ButtonTextSizeVersion
			{
				get { return this.buttonTextSizeVersion; }
			}

			internal int ListItemTextSizeVersion
			{
				get { return this.listItemTextSizeVersion; }
			}

			internal int ParentCollectionVersion
			{
				get { return this.parentCollectionVersion; }
			}

			internal void DirtyTextSizeVersions()
			{
				this.DirtyButtonTextSizeVersion();
				this.DirtyListItemTextSizeVersion();
			}

			internal void DirtyButtonTextSizeVersion()
			{
				this.buttonTextSizeVersion = dirtyNumber;
			}

			internal void SyncButtonTextSizeVersion(int value)
			{
				this.buttonTextSizeVersion = value;
			}

			internal void DirtyListItemTextSizeVersion()
			{
				this.listItemTextSizeVersion = dirtyNumber;
			}

			internal void SyncListItemTextSizeVersion(int value)
			{
				this.listItemTextSizeVersion = value;
			}

			internal void DirtyParentCollectionVersion()
			{
				this.parentCollectionVersion = dirtyNumber;
			}

			internal void SyncParentCollectionVersion(int value)
			{
				this.parentCollectionVersion = value;
			}
		}

		#endregion // VersionNumberManager

        #region Member Variables

        private bool includeTextInFullPath = defaultIncludeTextInFullPath;
		private int cachedIndex = -1;
		private bool visible = defaultVisible;
		private string text;
		private string displayText = String.Empty;
		private string toolTipText = String.Empty;

		private UltraNavigationBarLocationSettings settings;
		private NavigationBarLocationsCollection locations;

        private NavigationBarLocationsCollection parentCollection;

        // These VersionNumbers are here to improve performance if we have to frequently figure out the
        // button size for the location for painting.
        //
        private System.Drawing.Size cachedButtonTextSize = Size.Empty;
        private System.Drawing.Size cachedListItemTextSize = Size.Empty;
        private VersionNumberManager versionNumbers = new VersionNumberManager();
        private static readonly bool defaultIncludeTextInFullPath = true;
		private static readonly bool defaultVisible = true;

		private static readonly int minimumTextButtonWidth = 16;

        #endregion // Member Variables

        #region Constructors

        /// <summary>
        /// Initializes a new <b>UltraNavigationBarLocation</b> instance.
        /// </summary>
        public UltraNavigationBarLocation()
        {

		}

		/// <summary>
		/// Initializes a new <b>UltraNavigationBarLocation</b> instance.
		/// </summary>
		/// <param name="key">The key which identifies this location.</param>
		public UltraNavigationBarLocation(string key)
            : base(key)
        {
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraNavigationBarLocation"/> class. <see cref="Key"/> and <see cref="Text"/>.
        /// </summary>
        /// <param name="key">The key which identifies this location.</param>
        /// <param name="text">The <see cref="Text"/> for this location.</param>
        public UltraNavigationBarLocation(string key, string text)
            : base(key)
        {
            this.text = text;
        }

        #endregion // Constructors

        #region Properties

        #region Public Properties

		#region DisplayText

		/// <summary>
		/// Gets or sets the text that is used for comparison purposes only.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property gets or sets the text that is used for comparison purposes only. In addition to exact matches against the text, portions 
		/// of the navigation path can also be set using the <see cref="UltraNavigationBar.Path"/> property. When this is done the value specified in the path 
		/// will only match a needed location if the display text is not set or matches .</p>
		/// <p class="note">If the DisplayText is not set (zero length) then it has no effect on the comparisons.</p>
		/// <p class="body">For a location, the display text can be used for comparison purposes as follows.</p>
		/// <ol>
		/// <li>For any location where the DisplayText is zero-length, the display text is ignored and only the <b>Text</b> is used for comparisons and display.</li>
		/// <li>For any location where the DisplayText is not zero-length the default <b>Text</b> will be used in the navigation path. Only when the location is the selected location and when the 
		/// path is set (by code) to exclude that location or contain a different item at that location will the DisplayText be considered when making comparisons.</li>
		/// <li>A location will match if the current portion of the path matches the <b>DisplayText</b> or if the DisplayText is not set the <b>Text</b>.</li>
		/// </ol>
		/// <p class="body">In this fashion, the DisplayText is only used when the default display, i.e. Text, setting would be incorrect.</p>
		/// </remarks>
		/// <example>
		/// For example, consider a navigation bar with three levels of information.
		/// <list type="number">
		///	<item>Category</item>
		///	<item>Folder</item>
		///	<item>Document Name</item>
		/// </list>
		/// The user may be allowed to see all documents or filter them by document type. Rather than creating a pairing for all of the possibilities, the text for 
		/// the locations can be reused. The folder may be just us use the Document name and the document locations can set the display text to the document type 
		/// which helps ensure the user only sees the document version of the documents they are authorized to access.
		/// </example>
		[LocalizedDescription("UltraNavigationBarLocation_P_DisplayText")]
		[LocalizedCategory("LC_Behavior")]
        public string DisplayText
		{
			get
			{
				return this.displayText != null ? this.displayText : String.Empty;
			}
			set
			{
				if (value != this.displayText)
				{
					this.displayText = value;

					this.NotifyPropertyChange( NavigationBarPropertyIds.DisplayText );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="DisplayText"/> has been changed from its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeDisplayText()
		{
			return this.displayText != null && this.displayText.Length > 0;
		}

		/// <summary>
		/// Resets the <see cref="DisplayText"/> to its default value, zero-length.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDisplayText() 
		{ 
			// Null is stored, and the getter reports it as an empty string.
			this.DisplayText = null;
		}

		/// <summary>
		/// Returns the value of the <see cref="DisplayText"/> which should be used for comparison/display purposes.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property returns the comparison text of the location. For a location where the <see cref="DisplayText"/> is not zero-length that 
		/// value is returned otherwise the <see cref="Text"/> of the location is returned. If the value of the <b>Text</b> is zero-length the location's <see cref="Key"/> is returned.</p>
		/// </remarks>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string DisplayTextResolved
		{
			get
			{
				string value = this.DisplayText;

				if (value != null && value.Length > 0)
					return value;

				value = this.TextResolved;

				// DisplayText first, then Text, then Key. An empty Text falls through to Key here,
				// unlike in TextResolved.
				return value != null && value.Length > 0 ? value : this.Key;
			}
		}

		#endregion //DisplayText

		#region DropDownButtonVisibleResolved

		/// <summary>
		/// Returns the resolved value of the <see cref="DropDownButtonVisible"/> property.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property returns the resolved value of the <b>DropDownButtonVisible</b> property. If this property returns
		/// the <i>Default</i> value the value of the corresponding property on the owning UltraNavigationBar's <see cref="UltraNavigationBar.LocationSettings"/> 
		/// object is returned. If that value is also <i>Default</i> then the following rules are used to determine the value of this property.</p>
		/// <ol>
		/// <li>For root locations, the button is always displayed.</li>
		/// <li>For non-root locations, the button is displayed if there are child locations.</li>
		/// </ol>
		/// </remarks>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual DropDownButtonVisible DropDownButtonVisibleResolved
		{
			// A missing settings object contributes the enum's zero value. The order is the local
			// setting, then the bar's LocationSettings, then the built-in rule: root locations
			// always have the drop-down button, other locations only when they have children.
			get 
			{
				UltraNavigationBar navigationBar = this.NavigationBar;
				UltraNavigationBarLocationSettings localSettings = this.HasSettings ? this.settings : null;
				UltraNavigationBarLocationSettings globalSettings = navigationBar != null && navigationBar.HasLocationSettings ? navigationBar.LocationSettings : null;

				DropDownButtonVisible localValue = (DropDownButtonVisible)(localSettings != null ? localSettings.DropDownButtonVisible : 0);
				DropDownButtonVisible globalValue = (DropDownButtonVisible)(globalSettings != null ? globalSettings.DropDownButtonVisible : 0);

				if (localValue != DropDownButtonVisible.Default)
					return localValue;
				else
				if (globalValue != DropDownButtonVisible.Default)
					return globalValue;
	
				if (this.IsRootLocation == false)
					return DropDownButtonVisible.IfHasChildren;
				else
					return DropDownButtonVisible.Always;
			}
		}

		internal bool HasDropDownButton
		{
			get
			{
				// Any resolved value other than IfHasChildren and Always, such as Never, yields no
				// drop-down button.
				switch (this.DropDownButtonVisibleResolved)
				{
					case DropDownButtonVisible.IfHasChildren:
						return this.HasLocations;
					case DropDownButtonVisible.Always:
						return true;
				}

				return false;
			}
		}

		#endregion //DropDownButtonVisibleResolved	

        #region IncludeTextInFullPath

        /// <summary>
        /// Gets or sets a value indicating if the location's <see cref="Text"/> should be included when getting the navigation path for the location.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property determines if the current location's text will be included when getting the full path to the location.</p>
        /// </remarks>
		[LocalizedDescription("UltraNavigationBarLocation_P_IncludeTextInFullPath")]
		[LocalizedCategory("LC_Behavior")]
        public bool IncludeTextInFullPath
        {
            get
            {
                return this.includeTextInFullPath;
            }
            set
            {
                if (value != this.includeTextInFullPath)
                {
                    this.includeTextInFullPath = value;
	
					this.NotifyPropertyChange( NavigationBarPropertyIds.IncludeTextInFullPath );
                }
            }
        }

        /// <summary>
        /// Returns true if the <see cref="IncludeTextInFullPath"/> has been changed from its default value.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeIncludeTextInFullPath()
        {
            // Parses as (false == includeTextInFullPath) == default. With the default of true this
            // is true exactly when the value was set to false.
            return false == this.includeTextInFullPath == defaultIncludeTextInFullPath;
        }

        /// <summary>
        /// Resets the <see cref="IncludeTextInFullPath"/> to its default value, true.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetIncludeTextInFullPath() 
        { 
            this.IncludeTextInFullPath = defaultIncludeTextInFullPath;
        }

		/// <summary>
		/// Returns a value determining if the location's <see cref="Text"/> should be included when getting the navigation path for the location.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property returns a value determine if the location's <b>Text</b> should be included when getting the navigation path for the location. If the <see cref="IncludeTextInFullPath"/> is true and the <see cref="TextResolved"/> property returns a non-zero length string then <i>true</i> will be returned. If either conditions are not met <i>false</i> will be returned.</p>
		/// </remarks>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IncludeTextInFullPathResolved
		{
			get
			{
				// Uses TextResolved, so a location with no Text but a Key is still included.
				return this.includeTextInFullPath && this.TextResolved.Length > 0;
			}
		}
		#endregion //IncludeTextInFullPath	
    
		#region Location State Properties

        /// <summary>
        /// Gets a value indicating whether the mouse is currently over the button of this location, including when the dropdown button is showing.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsButtonActive
		{
			get 
			{
                LocationUIState status = this.State;
                
                return (status & LocationUIState.ButtonActive) == LocationUIState.ButtonActive;
            }
		}

		/// <summary>
		/// Gets a value indicating whether the mouse is currently over the list item button of this location, including when the dropdown button is showing.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsListItemActive
		{
			get 
			{
            LocationUIState status = this.State;

            return (status & LocationUIState.ListItemActive) == LocationUIState.ListItemActive;
			}
		}

        /// <summary>
        /// Gets a value indicating whether this location is <b>Hot Tracked</b>.
        /// </summary>
        /// <value><c>true</c> if the location is hot-tracked and it is over the text button though the dropdown button might be showing; <c>false</c> if it is not hot tracked.</value>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsTextButtonHotTracked
        {
            get
            {
                return (this.State & LocationUIState.TextButtonHotTracked) == LocationUIState.TextButtonHotTracked;
            }
        }

		/// <summary>
		/// Gets a value indicating whether the mouse is currently over the dropdown button of this location.
		/// </summary>
		/// <value><c>true</c> if the pointer is currently over the expansion button; otherwise <c>false</c>.</value>
		/// <remarks>
		/// <p class="body">This flag is only 
		/// applicable if the <see cref="UltraNavigationBarLocation.DropDownButtonVisibleResolved"/> property resolves to true for the location otherwise 
		/// there is no expansion button. If <b>IsDropDownButtonHotTracked</b> returns false and <see cref="UltraNavigationBarLocation.IsTextButtonHotTracked"/> returns true the mouse is over the text button portion of the location.</p>
        /// </remarks>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsDropDownButtonHotTracked
		{
			get 
            {
                return (this.State & LocationUIState.DropDownButtonHotTracked) == LocationUIState.DropDownButtonHotTracked;
            }
		}

		/// <summary>
		/// Gets a value indicating whether the mouse is currently over the list item of this location.
		/// </summary>
		/// <value><c>true</c> if the pointer is currently over the location's ListItem; otherwise <c>false</c>.</value>
		/// <remarks>
		/// <p class="body">Since a location can be displayed either as a button or a list item this property can be 
		/// used to determine if the location is hot tracked while being displayed as a list item.</p>
        /// </remarks>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsListItemHotTracked
		{
			get 
            {
                return (this.State & LocationUIState.ListItemHotTracked) == LocationUIState.ListItemHotTracked;
            }
		}

		/// <summary>
		/// Returns true if the location's list is currently displayed or gets a value indicating if the associated UltraNavigationBar <see cref="UltraNavigationBar.ExpandedLocation"/> is the location.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property returns a value determining if the location's list is currently displayed or when being set determines if the location is the current <see cref="UltraNavigationBar.ExpandedLocation"/>. Since <b>IsExpanded</b> and <b>ExpandedLocation</b> behave the same this can be used to determine if the location is the location whose list is currently being displayed.</p>
		/// </remarks>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsExpanded
		{
			get 
            {
                return (this.State & LocationUIState.Expanded) == LocationUIState.Expanded;
            }
			// Expanding needs a bar and throws without one. Collapsing a location that belongs to
			// no bar does nothing, and a false value clears the bar's expanded location whichever
			// location it was.
			set
			{
				UltraNavigationBar navigationBar = this.NavigationBar;

				if (value == true && navigationBar == null)
					throw new Exception( SR.GetString("UltraNavigationBarLocation_Exception_CannotExpand") );

				if (navigationBar != null)
					navigationBar.ExpandedLocation = value ? this : null;
			}
		}

		/// <summary>
		/// Gets a value determining if the location is currently in a pressed state.
		/// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsPressed
		{
			get 
            {
                return (this.State & LocationUIState.Pressed) == LocationUIState.Pressed;
            }
		}

		/// <summary>
		/// Returns true if the location is the selected location.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is used to determine whether a given location is currently selected.</p>
		/// <p class="note"><b>Note:</b> This property can be false of the location is selected if one of it's anscestors is not also selected. For example, if 
		/// the <see cref="UltraNavigationBar.SelectedLocation"/> is Folder5 of the Folders not all of the Folder locations are selected if the 
		/// <see cref="UltraNavigationBarLocation.Visible"/> property of Folder 1-4 is set to false as selection is maintained.</p>
		/// </remarks>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsSelected
		{
			get 
			{
                return (this.State & LocationUIState.Selected) == LocationUIState.Selected;
			}
		}

		#endregion //Location State Properties

		#region MaximumTextButtonWidthResolved

		/// <summary>
		/// Returns the resolved value of the <see cref="UltraNavigationBarLocationSettings.MaximumTextButtonWidth"/> property.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property returns the resolved value of the <b>MaximumTextButtonWidth</b> property. If the value of this property is zero the value specified on the 
		/// <see cref="UltraNavigationBar.LocationSettings"/> property of the <see cref="UltraNavigationBarLocation.NavigationBar"/> is check. If that value is zero as well the width of the 
		/// NavigationBar is used.</p>
		/// </remarks>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int MaximumTextButtonWidthResolved
		{
			// Local value first. The global value is read only when the local one is exactly 0. A
			// result of 0 or less falls back to the bar's width, or to 200 with no bar. Whatever
			// comes out is then raised to at least 16. For example, local 0 and global 150 give
			// 150, local 0 and global 0 on a bar 500 wide give 500, and local 10 gives 16.
			get 
			{
                int textButtonWidth = this.HasSettings ? this.Settings.MaximumTextButtonWidth : 0;

                UltraNavigationBar navigationBar = this.NavigationBar;

                int globalTextButtonWidth = (textButtonWidth == 0 && navigationBar != null && navigationBar.HasLocationSettings) ? navigationBar.LocationSettings.MaximumTextButtonWidth : 0;

				textButtonWidth = Math.Max(textButtonWidth, globalTextButtonWidth);

				if (textButtonWidth <= 0)
					textButtonWidth = navigationBar != null ? navigationBar.Width : 200;

				return Math.Max(textButtonWidth, minimumTextButtonWidth);
			}
		}

		#endregion //MaximumTextButtonWidthResolved	

		#region MaximumDropDownItemsResolved

        /// <summary>
        /// Gets the resolved maximum number of items that should be displayed when the dropdown is accessed for the location.
        /// </summary>
        /// <value>The resolved maximum number of items that should be displayed when the dropdown is accessed for the location.</value>
        /// <remarks>
        /// <p class="body">This property reports the resolved value of the <b>Settings</b> <see cref="UltraNavigationBarLocationSettings.MaximumDropDownItems"/> property. If the MaximumDropDownItems value specified at the 
        /// location level is -1 (indicating no value is specified) the value specified at the <see cref="UltraNavigationBar.LocationSettings"/> is used. 
        /// If any value <b>other than zero</b> was specified at the location or global location level that value is used. If <b>zero</b> is returned the 
        /// resolved value will be the number of visible items in the location. Finally, if no values are specified in either location then a default value 
        /// of 18 is used.</p>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int MaximumDropDownItemsResolved
        {
            // -1 means not set, so the global setting is read only then. A positive value is used
            // as is. Zero means show every visible child location. Anything below zero after
            // merging falls back to 18. For example, local -1 and global 0 give
            // Locations.VisibleCount, and local 5 gives 5.
            get
            {
                UltraNavigationBar navigationBar = this.NavigationBar;

                int maximumDropDownItems = this.HasSettings ? this.Settings.MaximumDropDownItems : -1;

                int globalMaximumDropDownItems = (maximumDropDownItems == -1 && navigationBar != null && navigationBar.HasLocationSettings) ? navigationBar.LocationSettings.MaximumDropDownItems : -1;

                maximumDropDownItems = Math.Max(maximumDropDownItems, globalMaximumDropDownItems);

                if (maximumDropDownItems > 0)
                    return maximumDropDownItems;
                else
                if (maximumDropDownItems == 0)
                    return this.Locations.VisibleCount;

                // default fallback
                return 18;
            }
        }

        #endregion //MaximumDropDownItemsResolved	
    
        #region NavigationBar

        /// <summary>
        /// Returns the associated UltraNavigationBar for this location.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property returns the UltraNavigationBar to which the root location of the location belongs. This property may 
        /// return null if the location have yet to be associated with an UltraNavigationBar i.e. it is yet to belong to an UltraNavigationBar.Locations collection.</p> 
        /// </remarks>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraNavigationBar NavigationBar
        {
            get
            {
                return this.GetNavigationBar();
            }
        }

        /// <summary>
        /// Ordinary locations have no bar of their own. The first ancestor that reports
        /// IsRootLocation decides, and a chain with no such ancestor yields null. Many resolved
        /// properties depend on this and fall back to defaults when it is null.
        /// </summary>
        internal virtual UltraNavigationBar GetNavigationBar()
        {
            for (UltraNavigationBarLocation parent = this.Parent; parent != null; parent = parent.Parent)
            {
                if (parent.IsRootLocation)
                    return parent.GetNavigationBar();
            }

            return null;
        }
        #endregion //NavigationBar	

        #region SelectedLocation

        /// <summary>
        /// Gets the selected location from the descendents of this location.
        /// </summary>
        /// <value>The selected location of the current branch, <see langword="null"/> if none of the descendents have been selected.</value>
        /// <remarks>
        /// <p class="body">This property returns the selected location from the locations that are children of this location. If none of the children 
        /// have been selected the return value is <see langword="null"/>.
        /// </p>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraNavigationBarLocation SelectedLocation
        {
            get
            {
                UltraNavigationBar navigationBar = this.NavigationBar;

                return navigationBar != null ? navigationBar.SelectedLocations.GetSelectedLocation(this) : null;
            }
        }
        #endregion //SelectedLocation	

		#region Locations

        /// <summary>
        /// Gets the collection sub-locations of this location.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public NavigationBarLocationsCollection Locations
		{
			get
			{
				// Created on first access and hooked so that changes inside the collection are
				// raised as a Locations change on this location. HasLocations therefore always
				// creates the collection.
				if (this.locations == null)
				{
					this.locations = new NavigationBarLocationsCollection(this);
					this.locations.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.locations;
			}
		}

        /// <summary>
        /// Gets a value determining if there are any <see cref="UltraNavigationBarLocation"/>s in the <see cref="Locations"/> collection.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasLocations
        {
            get
            {
                return this.Locations.Count >= 1;
            }
        }

        /// <summary>
        /// Returns true if the <see cref="Locations"/> collection should be serialized.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeLocations()
        {
            return this.locations != null && this.locations.ShouldSerialize();
        }

        /// <summary>
        /// Resets the <see cref="Locations"/> collection to its default state.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetLocations()
        {
			this.ResetLocations( false );
        }

		/// <summary>
		/// Resets the <see cref="Locations"/> collection to its default state.
		/// </summary>
		/// <param name="reInitialize">True if the values should be initialized after the reset is performed.</param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLocations(bool reInitialize )
		{
			if (this.locations != null)
			{
				this.locations.Reset( reInitialize );
			}
		}

        #endregion //Locations	
    
        #region IsRootLocation

        /// <summary>
        /// Returns a value determining if the location is a root location or not.
        /// </summary>
        /// <value><c>true</c> if the location is a root location; else <c>false</c> if this is a sub location. </value>
        /// <remarks>
        /// <p class="body">This property returns true if the current location does not have a parent otherwise returns false. </p>
        /// </remarks>
        internal virtual bool IsRootLocation
        {
            get
            {
                return false;
            }
        }

        internal bool IsRootLocationAndSelectedLocation
        {
            get
            {
                UltraNavigationBar uiLayout = this.NavigationBar;
                return this.IsRootLocation
                    && uiLayout != null && uiLayout.SelectedLocation == this;
            }
        }
        #endregion //IsRootLocation

        #region Parent

        /// <summary>
        /// Returns the <see cref="UltraNavigationBarLocation"/> that contains this location.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraNavigationBarLocation Parent
        {
            get
            {
                return this.parentCollection != null ? this.parentCollection.Parent : null;
            }
        }
        internal NavigationBarLocationsCollection ParentCollection
        {
            get
            {
                return this.parentCollection;
            }
        }

        internal void InitParentCollection(NavigationBarLocationsCollection parentCollection)
        {
            this.parentCollection = parentCollection;
        }
        #endregion //Parent	

        #region Index

        /// <summary>
        /// Returns the index within the <see cref="NavigationBarLocationsCollection"/> that contains this location.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property returns the zero-based index of the location in the <see cref="NavigationBarLocationsCollection"/> that contains this location. 
        /// If this property returns -1 this indicates that the location does not belong to a <b>NavigationBarLocationsCollection</b>.</p>
        /// </remarks>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), MergableProperty(false)]
        public int Index
        {
            // The index is cached and looked up again only when the parent collection's Version
            // changed or nothing is cached yet. A location absent from its collection caches -1
            // and is looked up again on every call. Without a parent collection the last cached
            // value is returned, and OnRemovedFromCollection sets that to -1.
            get
            {
                NavigationBarLocationsCollection parentCollection = this.parentCollection;

                if (null != parentCollection)
                {
                    // if the cached parent collection version is different or we haven't cached the index
                    // then ask the collection for the current index
                    //
                    if (this.versionNumbers.ParentCollectionVersion != parentCollection.Version || this.cachedIndex == -1)
                    {
                        this.versionNumbers.SyncParentCollectionVersion(parentCollection.Version);

                        this.cachedIndex = parentCollection.IndexOf(this);
                    }
                }

                return this.cachedIndex;
            }
        }
        #endregion //Index	
    
		#region Settings

        /// <summary>
        /// Returns the settings which are applied to this sub position.  
        /// </summary>
		[LocalizedDescription("UltraNavigationBarLocation_P_Settings")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraNavigationBarLocationSettings Settings
		{
			get
			{
				// Created on first access and hooked so that setting changes arrive as a Settings
				// change, which also invalidates the cached text sizes.
				if (this.settings == null)
				{
					this.settings = new UltraNavigationBarLocationSettings(this);
					this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.settings;
			}
		}

        /// <summary>
        /// Returns true if the <see cref="Settings"/> should be serialized.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeSettings()
        {
            return this.settings != null && this.settings.ShouldSerialize();
        }

        /// <summary>
        /// Resets the <see cref="Settings"/> to their default values.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetSettings()
        {
            if (this.settings != null)
                this.settings.Reset();
        }

        /// <summary>
        /// True only when the settings object exists and holds non-default values. Resolution code
        /// can ask this without creating settings through the Settings getter, and default settings
        /// count as none.
        /// </summary>
        internal bool HasSettings
        {
            get
            {
                return this.ShouldSerializeSettings();
            }
        }

		#endregion //Settings	
    
		#region Text

		/// <summary>
		/// The text for the location.
		/// </summary>
		[LocalizedDescription("UltraNavigationBarLocation_P_Text")]
		[LocalizedCategory("LC_Behavior")]
		public string Text
		{
			get
			{
                return this.text != null ? this.text : String.Empty;
			}
			set
			{
				if (value != this.text)
				{
					this.text = value;

					this.NotifyPropertyChange( NavigationBarPropertyIds.Text );
				}
			}
		}

        /// <summary>
        /// Returns true if the <see cref="Text"/> has been modified from its default.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeText()
        {
            // Any non-null Text is serialized, including an empty string. That keeps Text
            // explicitly set to empty apart from null, which makes TextResolved fall back to Key.
            return this.text != null;
        }

        /// <summary>
        /// Resets the <see cref="Text"/> to its default value.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetText()
        {
            this.Text = null;
        }

		/// <summary>
		/// Returns the value for the coresponding <see cref="Text"/> property.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property returns the actual value which should be used for the location's text when the value is required. If the <see cref="Text"/> has 
		/// been modified from its default value (null) then the value will be returned, otherwise the location's <see cref="Key"/> will be returned.</p>
		/// </remarks>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string TextResolved
		{
			get
			{
				// Only null falls back to Key. An empty Text stays empty, so the location then
				// shows no text.
				return this.text != null ? this.text : this.Key;
			}
		}
		#endregion //Text	
    
        #region TextButtonDisplayStyle

        /// <summary>
        /// Returns the resolved value of the <see cref="UltraNavigationBarLocationSettings.TextButtonDisplayStyle"/> property.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property returns the resolved value of the <b>LocationSettings.TextButtonDisplayStyle</b> property. If this property returns
        /// the <i>Default</i> value the value of the corresponding property on the owning UltraNavigationBar's <see cref="UltraNavigationBar.LocationSettings"/> 
        /// object is returned. If that value is also <i>Default</i> then the following rules are used to determine the value of this property.</p>
        /// <ol>
        /// <li>For root locations, the button is hidden unless it is the selected location in which case it is shown as <i>TextOnly</i>.</li>
        /// <li>For all other locations, it will display the text since that will be unrelated to any existing button text (the Root location will mirror the selected child location's text).</li>
        /// </ol>
        /// </remarks>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TextButtonDisplayStyle TextButtonDisplayStyleResolved
        {
			// Same resolution order as DropDownButtonVisibleResolved. By default a root location
			// hides its text button unless it is the bar's selected location and has non-empty
			// DisplayTextResolved. That falls back to Text and then Key, so it is empty only when
			// all three are. All other locations, and any location not on a bar, default to
			// TextOnly.
			get
			{
				UltraNavigationBar navigationBar = this.NavigationBar;
				UltraNavigationBarLocationSettings localSettings = this.HasSettings ? this.settings : null;
				UltraNavigationBarLocationSettings globalSettings = navigationBar != null && navigationBar.HasLocationSettings ? navigationBar.LocationSettings : null;

				TextButtonDisplayStyle localValue = (TextButtonDisplayStyle)(localSettings != null ? localSettings.TextButtonDisplayStyle : 0);
				TextButtonDisplayStyle globalValue = (TextButtonDisplayStyle)(globalSettings != null ? globalSettings.TextButtonDisplayStyle : 0);

				if (localValue != TextButtonDisplayStyle.Default)
					return localValue;
				else
				if (globalValue != TextButtonDisplayStyle.Default)
					return globalValue;
	
				if (navigationBar != null)
				{
					bool isRootLocation = this.IsRootLocation;
					bool isSelected = navigationBar.SelectedLocation == this;
					bool hasDisplayText = this.DisplayTextResolved.Length > 0;

					if ( isRootLocation == true )
					{
						if ( (isSelected && hasDisplayText ) == false )
							return TextButtonDisplayStyle.Hidden;
						else
							return TextButtonDisplayStyle.TextOnly;
					}
				}
				// only drop down area showing by default so text should be visible
				return TextButtonDisplayStyle.TextOnly;
			}
		}

		internal bool HasTextButton
		{
			get
			{
				bool hasTextButton;
				bool hasText;
				bool hasImage;

				this.GetTextButtonInfo(out hasTextButton, out hasText, out hasImage);

				return hasTextButton;
			}
		}

		internal bool HasText
		{
			get
			{
				bool hasTextButton;
				bool hasText;
				bool hasImage;

				this.GetTextButtonInfo(out hasTextButton, out hasText, out hasImage);

				return hasText;
			}
		}

		internal bool HasImage
		{
			get
			{
				bool hasTextButton;
				bool hasText;
				bool hasImage;

				this.GetTextButtonInfo(out hasTextButton, out hasText, out hasImage);

				return hasImage;
			}
		}

		/// <summary>
		/// Returns information about the text button area.
		/// </summary>
		/// <param name="hasTextButton">Returns true if the button area is visible to show the text or image.</param>
		/// <param name="hasText">Returns true if the button should display the text for the location.</param>
		/// <param name="hasImage">Returns true if the button should display the image associated with the location.</param>
		internal void GetTextButtonInfo(out bool hasTextButton, out bool hasText, out bool hasImage)
		{
			TextButtonDisplayStyle textButtonDisplayStyle = this.TextButtonDisplayStyleResolved;

			// Hidden is the only style with no text button. ImageAndText sets both hasImage and
			// hasText.
			hasTextButton = textButtonDisplayStyle != TextButtonDisplayStyle.Hidden;
			hasImage = textButtonDisplayStyle == TextButtonDisplayStyle.ImageAndText || textButtonDisplayStyle == TextButtonDisplayStyle.ImageOnly;
			hasText = textButtonDisplayStyle == TextButtonDisplayStyle.ImageAndText || textButtonDisplayStyle == TextButtonDisplayStyle.TextOnly;
		}
        #endregion //TextButtonDisplayStyle	

		#region ToolTipText

		/// <summary>
		/// A text string used to display additional information about the location, typically shown when the mouse pointer is over the location.
		/// </summary>
		[LocalizedDescription("UltraNavigationBarLocation_P_ToolTipText")]
		[LocalizedCategory("LC_Behavior")]
		public string ToolTipText
		{
			get
			{
                return this.toolTipText != null ? this.toolTipText : String.Empty;
			}
			set
			{
				if (value != this.toolTipText)
				{
					this.toolTipText = value;
	
					this.NotifyPropertyChange( NavigationBarPropertyIds.ToolTipText );
				}
			}
		}

        /// <summary>
        /// Returns true if the <see cref="ToolTipText"/> property was changed from its default value.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeToolTipText()
        {
            return this.toolTipText != null && this.toolTipText.Length > 0;
        }

        /// <summary>
        /// Resets the <see cref="ToolTipText"/> to its default value, <b>System.String.Empty</b>.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetToolTipText()
        {
            this.ToolTipText = null;
        }

		/// <summary>
		/// Empty and null tooltip text both count as none.
		/// </summary>
		internal bool HasToolTipText
		{
			get
			{
				return this.ShouldSerializeToolTipText();
			}
		}
		#endregion //ToolTipText	
    
		#region Visible

		/// <summary>
		/// Determines whether the location is visible.
		/// </summary>
		[LocalizedDescription("UltraNavigationBarLocation_P_Visible")]
		[LocalizedCategory("LC_Behavior")]
		public virtual bool Visible
		{
			get
			{
				return this.visible;
			}
			// Hidden locations can no longer stay selected. When the location is hidden, the
			// parent collection's visible members are reset first, so the selection check that
			// follows sees the change. Showing a location does not change the selection.
			set
			{
				if (value != this.visible)
				{
					this.visible = value;

					if (this.parentCollection != null)
						this.parentCollection.ResetVisibleMembers();

					// If this location was set to not visible, then
					// verify that it is not in the selected locations collection.
					UltraNavigationBar navigationBar = this.visible == false ? 
						this.NavigationBar : null;

					if (null != navigationBar)
						navigationBar.SelectedLocations.VerifyForVisibility();

					this.NotifyPropertyChange( NavigationBarPropertyIds.Visible );
				}
			}
		}

        /// <summary>
        /// Returns true if the <see cref="Visible"/> property was changed from its default value.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeVisible()
        {
            // Same pattern as ShouldSerializeIncludeTextInFullPath: true only when Visible has
            // been set to false.
            return false == this.visible == defaultVisible;
        }

        /// <summary>
        /// Resets the <see cref="Visible"/> property to its default value, true.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetVisible()
        {
            this.Visible = defaultVisible;
        }

		/// <summary>
		/// Returns the value of the <see cref="Visible"/> property considering the <see cref="Visible"/> of ancestor locations to this one.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property returns a value representing the visibility of the location. If the location has a parent and the <see cref="Visible"/> property of one of it's ancestors evaluates to false the return value will be false. If none of the ancestor locations have false <see cref="Visible"/> the return value will be true.</p>
		/// </remarks>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool VisibleResolved
		{
			get
			{
				// Checks this location and each ancestor that has a parent. The loop stops before
				// the top-most location, so that location's own Visible never affects the result.
				for (UltraNavigationBarLocation location = this; location.Parent != null; location = location.Parent)
				{
					if (false == location.Visible)
						return false;
				}

				return true;
			}
		}
        #endregion //Visible	

		#endregion //Public Properties	
    
        #region Private/Internal Properties

		/// <summary>
		/// Builds the strings a path segment is matched against. Text falls back to Key.
		/// DisplayText is added second when both are set, so matching either one is enough. When
		/// both text and key are empty, the raw displayText field is returned as is and may be null
		/// or empty. string.Equals in DoAnyStringsMatch and the IsNullOrEmpty check in
		/// VerifyTextAgainstPathSeparator both accept that.
		/// </summary>
		internal string[] ComparisonStrings
		{
			get
			{
				string text = this.TextResolved;
				text = text != null && text.Length > 0 ? text : this.Key;

				bool hasText					 = text.Length > 0;
				bool hasDisplayText				 = this.displayText != null && this.displayText.Length > 0;

				if ( !(hasText && hasDisplayText) )
				{
					if ( !hasText )
						return new string[] { this.displayText };

					return new string[] { text };
				}

				return new string[] { text, displayText };
			}
		}

		internal System.Drawing.Size Size
		{
			get
			{
				int textButtonWidth;
				int dropDownButtonWidth;

				return this.GetButtonSize(out textButtonWidth, out dropDownButtonWidth);
			}
		}

        /// <summary>
        /// A drop-down button draws its own left border, so the text button leaves out its right
        /// border to avoid a doubled line.
        /// </summary>
        internal bool TextButtonDrawsOuterRightBorder
        {
            get
            {
                // Right border of the text button won't draw if there is a drop down button 
                // portion to the drawn 
                //
                return !this.HasDropDownButton;
            }
        }
        #endregion //Private/Internal Properties

        #region Infrastructure

        #region UIElement

        /// <summary>
        /// Returns the LocationUIElement associated with this location or null if the line wasn't in view.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property returns LocationUIElement instance for this location if it was part of the current view. When the owning UltraNavigationBar 
        /// is dirty the view may not be accurate but it will be reestablished when the control is repainted.</p>
        /// </remarks>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LocationUIElement UIElement
        {
            get
            {
                UltraNavigationBar navigationBar = this.NavigationBar;

                UltraNavigationBarUIElement root = navigationBar != null ? navigationBar.UIElement : null;
                if (null == root)
                    return null;

                LocationUIElement uiElement = root.GetDescendant(typeof(LocationUIElement), this) as LocationUIElement;
                return uiElement;
            }
        }
        #endregion //UIElement	
    
        #region State

		/// <summary>
		/// Determines the state of the location with respect to the user interface.
		/// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public LocationUIState State
		{
			// Design mode, and locations that belong to no bar, always report Normal, so the
			// designer never paints hover or press states. The other flags are combined from the
			// UI element, the bar's active, expanded and selected locations, and the expansion
			// manager's hot item.
			get
			{
				LocationUIState state = LocationUIState.Normal;

				UltraNavigationBar navigationBar = this.NavigationBar;

				if (navigationBar == null || navigationBar.IsDesignMode)
					return state;

				LocationUIElement element = this.UIElement;

				if (element != null)
                {
					state |= element.HotTrackingState;
                    state |= element.PressedState;
                }

				if (navigationBar.ActiveLocation == this)
                    state |= (navigationBar.ExpandedLocation != null) ? LocationUIState.Active : LocationUIState.ActiveHighlight;

				UltraNavigationBarLocation expandedLocation = navigationBar.ExpandedLocation;

				if (expandedLocation != null)
				{
					if (this == expandedLocation)
						state |= LocationUIState.Expanded;
					else
					if (expandedLocation == this.Parent)
					{
						// make sure the mouse is over this location
						LocationListItemUIElement expansionManagerHitItem = LocationExpansionManager.hotTrackingItem;

						if (expansionManagerHitItem != null && expansionManagerHitItem.Location == this)
							state |= LocationUIState.ListItemHotTracked;
					}
				}

                if (navigationBar.SelectedLocations.IsSelected(this))
					state |= LocationUIState.Selected;

				return state;
			}
		}
        #endregion //State	
    
		#region Level

        /// <summary>
        /// Returns the current level of the item within the navigation bar.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// This property returns the index of the current location in the navigation bar. Location's are considered to belong to the navigation bar 
        /// if their top most parent is the <see cref="UltraNavigationBar.RootLocation"/>, i.e. the <see cref="UltraNavigationBarLocation.IsRootLocation"/> 
        /// returns true. If a location does not belong to the navigation bar -1 is returned. If the location is a child of the root location zero 
        /// is returned and 1 is returned for any children of those locations and so on.
        /// </p>
        /// </remarks>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Level
        {
            // A root location is level 0, and a location in no collection is -1. Otherwise each
            // step up to the root adds one, so a direct child of the root is 1.
            get
            {
                // ok if this is a root location then the level is zero
                if (this.IsRootLocation)
                    return 0;

                if (parentCollection == null)
                    return -1;

                int level = 0;
                // The loop ends at a location whose IsRootLocation is true, or when the chain runs out.
                UltraNavigationBarLocation parentLocation = this;
                for (; parentLocation != null && !parentLocation.IsRootLocation; parentLocation = parentLocation.Parent)
                    level++;

                return parentLocation != null ? level : -1;
            }
        }
        #endregion //Level	
    
		#region CanStartWithNetworkPrefix

		internal virtual bool CanStartWithNetworkPrefix
		{
			get
			{
				return false;
			}
		}

		#endregion //CanStartWithNetworkPrefix
	
		#endregion //Infrastructure

		#endregion //Properties	

		#region OnRemovedFromCollection

		/// <summary>
		/// If this location was the bar's active location, that is cleared first, while
		/// NavigationBar can still be reached through the parent collection. The link is cut only
		/// after that.
		/// </summary>
		internal void OnRemovedFromCollection()
		{
			UltraNavigationBar navigationBar = this.NavigationBar;

			if (navigationBar != null && navigationBar.ActiveLocation == this)
				navigationBar.SetActiveLocationHelper(null, true, true);

			this.parentCollection = null;
			// Resetting the cache keeps Index from reporting a stale position after removal.
			this.cachedIndex = -1;
		}
		#endregion //OnRemovedFromCollection
    
		#region Base Overrides

		#region OnSubObjectPropChanged

		/// <summary>
		/// Invoked when a sub component's property has changed.
		/// </summary>
		/// <param name="propChange">Provides information about what changed on the sub object.</param>
		/// <remarks><p class="body">This event is invoked when changes occur to a sub object's property or properties.</p><p class="body">The propChange structure contains contextual data about the change not the new value itself. A typical test is: </p><p class="code">if ( propChange.Source == <i>SubObjectInstance</i> )</p><p class="body">Typical implementations of this method are to re-<b>fetch</b> frequently used property values that are associated with the sub object. For example, the maximum value because there is no need asking the associated entity for its desired maximum value until the sub object notifies you that it has changed. Another typical implementation is to cause the layout of any user interfaces that rely on the sub objects state.</p></remarks>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Settings and Locations changes are forwarded under their own ids. Changes from any
			// other source are ignored here.
			if (propChange.Source == settings)
			{
				this.NotifyPropertyChange( NavigationBarPropertyIds.Settings, propChange );
				return;
			}

			if (propChange.Source == locations)
				this.NotifyPropertyChange( NavigationBarPropertyIds.Locations, propChange );
		}
		#endregion

		#region OnObjectPropChanged

		/// <summary>
		/// Invoked when a property has changed on the location
		/// </summary>
		/// <param name="propChange">Provides information about what changed on the object.</param>
		protected override void OnObjectPropChanged(PropChangeInfo propChange)
		{
			base.OnObjectPropChanged(propChange);

			// A parent layout change can attach the location to a different bar, whose separator
			// and fonts may differ. The text is therefore checked again against the bar it now
			// reaches, and the cached sizes are dropped.
			if (this.NavigationBar != null && propChange.PropId is SubObjectBase.NotifyId)
			{
				if ((SubObjectBase.NotifyId)propChange.PropId == Infragistics.Shared.SubObjectBase.NotifyId.ParentLayoutChanged)
				{
					this.OnTextRelatedPropertyChanged(true);
				}
			}
		}
		#endregion OnObjectPropChanged	
    
		#region NotifyPropertyChange

		private void NotifyPropertyChange(NavigationBarPropertyIds propId)
		{
			this.NotifyPropertyChange( propId, new PropChangeInfo( this, propId, null ) );
		}

		/// <summary>
		/// Text, DisplayText and Settings all feed the measured size, so those three run the
		/// text-related handling before the change is passed on. Every other id is only forwarded.
		/// </summary>
		private void NotifyPropertyChange(NavigationBarPropertyIds propId, PropChangeInfo trigger)
		{
			switch (propId)
			{
				case NavigationBarPropertyIds.DisplayText:
				case NavigationBarPropertyIds.Settings:
				case NavigationBarPropertyIds.Text:
				{
					bool verifyAgainstPathSeparator = propId == NavigationBarPropertyIds.Text || propId == NavigationBarPropertyIds.DisplayText;

					this.OnTextRelatedPropertyChanged(verifyAgainstPathSeparator);
					break;
				}
			}

			this.NotifyPropChange( propId, trigger );
		}

		/// <summary>
		/// Callers pass true only for Text and DisplayText changes, or when the location is
		/// re-parented; a Settings change skips the separator check. Both cached text sizes are
		/// always invalidated. The navigation path's fully-visible state is dirtied only when this
		/// location is selected, since only selected locations sit in the path.
		/// </summary>
		private void OnTextRelatedPropertyChanged(bool verifyAgainstPathSeparator)
		{
			UltraNavigationBar navigationBar = this.NavigationBar;

			if (verifyAgainstPathSeparator && navigationBar != null)
				this.VerifyTextAgainstPathSeparator(navigationBar);

            // Setting the versions to the dirty value makes the next GetButtonSize and
            // GetListItemSize call measure again, whatever the bar's current version is.
            this.versionNumbers.DirtyTextSizeVersions();

            // Only the size of this location changed, so only the fully visible state
            // of the navigation path needs to be dirtied.
            if ( navigationBar != null && this.IsSelected )
                navigationBar.Metrics.DirtyNavigationPathFullyVisible();
        }
		#endregion //NotifyPropertyChange	

		#region OnDispose

		/// <summary>
		/// Called when the object has been disposed.
		/// </summary>
		protected override void OnDispose()
		{
			// clean up the associated settings
			if (this.settings != null)
			{
				this.settings.Dispose();
				this.settings = null;
			}

			if (this.locations != null)
			{
				this.locations.Dispose();
				this.locations = null;
			}

			base.OnDispose();
		}
		#endregion //OnDispose

		#endregion //Base Overrides	
            
		#region Methods

		#region Public Methods

		#region GetFullPath

		/// <summary>
		/// Constructs the full path from the root of the location to the current location.
		/// </summary>
		/// <param name="format">Indicates the format of the path to be returned.</param>
		/// <returns>A string containing the full path to the location.</returns>
		/// <remarks>
		/// <p class="body">This method returns a string representing the navigation to the current location.</p>
		/// </remarks>
        public string GetFullPath(FullPathFormat format)
        {
			StringBuilder sb = new StringBuilder();

            this.GetFullPathHelper(sb, true, format == FullPathFormat.AllAncestors);

			return sb.ToString();
        }

        /// <summary>
        /// Walks from this location up towards the root, inserting each piece at the front of the
        /// builder so the text ends up ordered root first. The first call passes terminalLocation
        /// true, so the location the path is asked for never gets a trailing separator, and it is
        /// always added even when IncludeTextInFullPath is false. An ancestor that is skipped
        /// adds no text but still passes on to its parent, so only its own piece is left out. For
        /// example, with Root &gt; A &gt; B, where A has IncludeTextInFullPath false and the format
        /// is not AllAncestors, the path for B is "Root" + separator + "B". The bool result is not
        /// used by GetFullPath.
        /// </summary>
        private bool GetFullPathHelper(StringBuilder sb, bool terminalLocation, bool includeAllAncestors)
        {
			if (!includeAllAncestors && !terminalLocation && !this.IncludeTextInFullPathResolved)
				return this.Parent != null && this.Parent.GetFullPathHelper(sb, false, includeAllAncestors);

			UltraNavigationBar navigationBar = this.NavigationBar;

			// Only non-terminal pieces carry a separator. When no navigation bar is reachable, a
			// single backslash is used instead of the bar's PathSeparator.
			string separator = terminalLocation ? string.Empty : (navigationBar != null ? navigationBar.PathSeparator : "\\");
			string locationText = this.TextResolved;

			// Locations that resolve to empty text add nothing, not even a separator, so two
			// neighbours are never joined by an empty segment.
			string displayedText = locationText.Length > 0
				? locationText + separator
				: string.Empty;

			if (displayedText.Length > 0)
				sb.Insert(0, displayedText);

			UltraNavigationBarLocation parent = this.Parent;

			return parent != null && parent.GetFullPathHelper(sb, false, includeAllAncestors );
        }
		#endregion //GetFullPath	
    
		#region TextEquals

		internal bool TextEquals(string text)
		{
			// Compares case-insensitively under the current culture, and not recursively. It is
			// true only when this location's own comparison strings match.
			return this.LocationFromText(text, false) == this;
			
		}
		#endregion //TextEquals	
    
		#region LocationFromText

		/// <summary>
		/// Navigates the navigation bar looking for the location with the matching text.
		/// </summary>
		/// <param name="text">The text of the location.</param>
		/// <param name="recursive">Indicates whether the children of the current location should also be considered while looking for a match.</param>
		/// <returns>The first location whose text matches the specified value.</returns>
		internal UltraNavigationBarLocation LocationFromText(string text, bool recursive)
		{
			return this.LocationFromText(text, recursive, true);
		}

		private UltraNavigationBarLocation LocationFromText(string text, bool recursive, bool ignoreCase)
		{
			StringComparison comparison = ignoreCase ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture;

			string[] compareItems = this.ComparisonStrings;	

			if (UltraNavigationBarLocation.DoAnyStringsMatch(text, compareItems, comparison))
				return this;

			// A location that takes part in the full path and did not match ends the search here.
			// Its children are searched only when this location is left out of the path, so text
			// that skips an excluded level can still reach a descendant. The recursive flag alone
			// does not open up children that are part of the path.
			if (this.IncludeTextInFullPathResolved)
				return null;


			UltraNavigationBarLocation foundLocation = null;

			NavigationBarLocationsCollection children = recursive && this.HasLocations ? this.Locations : null;

			if (children != null)
			{
				// check each sub location
				for (int i = children.Count, f = 0; f < i; f++)
				{
					UltraNavigationBarLocation currentLocation = children[f];

					foundLocation = currentLocation.LocationFromText(text, true, ignoreCase);

					if (foundLocation != null)
						break;
				}
			}

			return foundLocation;
		}

		private static bool DoAnyStringsMatch(string text, string[] comparisonStrings, StringComparison stringComparison)
		{
			for (int i = 0; i < comparisonStrings.Length; i++)
			{
				string compareText = comparisonStrings[i];

				if (string.Equals(text, compareText, stringComparison))
					return true;
			}

			return false;
		}
		#endregion // LocationFromText

		#region GetButtonSize

		internal Size GetButtonSize(out int textButtonWidth, out int dropDownButtonWidth)
		{
			bool isTextFullyVisible = true;
			return this.GetButtonSize(out textButtonWidth, out dropDownButtonWidth, out isTextFullyVisible);
		}

		/// <summary>
		/// Works out the breadcrumb button's width and height, returning Size.Empty and all-zero
		/// outputs while the location belongs to no bar. The text part is measured text plus
		/// LocationButtonTextPadding, plus the padded image width when the style shows an image.
		/// That width is capped at MaximumTextButtonWidthResolved. It then gets the button borders,
		/// minus one pixel when there is no drop-down button. The drop-down part is 11 plus the
		/// border width. For example, with a 60-pixel text, padding width 8, no image, borders
		/// width 4, a drop-down button and a 200 cap, the result is a text part of 72 and a
		/// drop-down part of 15, so the button is 87 wide.
		/// </summary>
		internal Size GetButtonSize(out int textButtonWidth, out int dropDownButtonWidth, out bool isTextFullyVisible)
		{
			textButtonWidth = 0;
			dropDownButtonWidth = 0;
			isTextFullyVisible = false;

			UltraNavigationBar navigationBar = this.NavigationBar;

			// no size if not part of navigation bar
			if (navigationBar == null)
				return Size.Empty;

			bool hasTextButton;
			bool hasText;
			bool hasImage;

			this.GetTextButtonInfo(out hasTextButton, out hasText, out hasImage);

			int cachedLocationTextSizeVersion = this.versionNumbers.ButtonTextSizeVersion;
			int locationTextSizeVersion = navigationBar.versionManager.LocationTextSizeVersion;

			// dirty the cached version if we don't have one or the location text version is different
			bool needTextMetrics = this.cachedButtonTextSize.IsEmpty || cachedLocationTextSizeVersion != locationTextSizeVersion;

			// if the settings version or text metrics are dirty then recalc the text metrics
			if (needTextMetrics)
			{
				// The version is synced before measuring, so the cache is tagged with the version
				// the measurement was taken against.
				this.versionNumbers.SyncButtonTextSizeVersion(locationTextSizeVersion);
				this.cachedButtonTextSize = navigationBar.Metrics.GetLocationButtonTextSize(this);
			}

			Margins buttonTextPadding = NavigationBarMetrics.LocationButtonTextPadding;

			Size textMetrics = new Size(this.cachedButtonTextSize.Width + buttonTextPadding.Width, this.cachedButtonTextSize.Height + buttonTextPadding.Height);
			Size imageMetrics = navigationBar.ImageSizeResolved;

			Margins buttonImagePadding = NavigationBarMetrics.LocationButtonImagePadding;

			imageMetrics.Width += buttonImagePadding.Width;
			imageMetrics.Height += buttonImagePadding.Height;

			int textComponentWidth = hasImage ? imageMetrics.Width : 0;
			textButtonWidth = hasText ? textMetrics.Width : 0;
			textButtonWidth += textComponentWidth;

			int maximumTextButtonWidth = this.MaximumTextButtonWidthResolved;

			textButtonWidth = Math.Min(textButtonWidth, maximumTextButtonWidth);

			// Compares the padded text width, before the image is added, against the cap. Text
			// that only fits once the image is left out still counts as fully visible here.
			isTextFullyVisible = maximumTextButtonWidth == 0 || textMetrics.Width <= maximumTextButtonWidth;

			dropDownButtonWidth = this.HasDropDownButton ? 11 : 0;

			Size locationButtonBorders = NavigationBarMetrics.LocationButtonBorders;

			// always leave space for button adornment even if there is no text
			if (textButtonWidth > 0)
			{
				textButtonWidth += locationButtonBorders.Width;

                // Since the borders are drawn as part of the onscreen text button UIElement the 
                // sizing of text button needs to account for the adornment width.
                // Subtract one from the textButtonWidth if the text button draws its outer right
                // border. 
                // It will if there isn't the the dropdown button. The drawdown button UIElement 
                // draws its own left border so the text button should not draw it's outer border
                // that overlaps it.
                //
                textButtonWidth -= TextButtonDrawsOuterRightBorder ? 1 : 0;
			}

			if (dropDownButtonWidth > 0)
				dropDownButtonWidth += locationButtonBorders.Width;

			Size buttonSize = Size.Empty;

			buttonSize.Width = textButtonWidth + dropDownButtonWidth;
			// The height is the taller of the padded image and the padded text, even when the
			// style shows only one of them. Locations with different styles therefore keep the
			// same button height.
			buttonSize.Height = Math.Max(imageMetrics.Height, textMetrics.Height);

			buttonSize.Height += locationButtonBorders.Height;

			return buttonSize;
		}
		#endregion //GetButtonSize	


		#region GetListItemSize

		internal Size GetListItemSize()
		{
			int textAreaWidth;
			return this.GetListItemSize(out textAreaWidth);
		}

		/// <summary>
		/// Same scheme as GetButtonSize for an item in the drop-down list, but with its own cache
		/// and version. A list item always reserves room for both text and image and is not capped
		/// in width. textAreaWidth returns the raw measured text width, without padding.
		/// </summary>
		internal Size GetListItemSize(out int textAreaWidth)
		{
			textAreaWidth = 0;

			UltraNavigationBar navigationBar = this.NavigationBar;

			// no size if we have not been associated with the navigation bar
			if (navigationBar == null)
				return Size.Empty;
		
			int cachedLocationTextSizeVersion = this.versionNumbers.ListItemTextSizeVersion;
			int locationTextSizeVersion = navigationBar.versionManager.LocationTextSizeVersion;

			// dirty the cached version if we don't have one or the location text version is different
			bool needTextMetrics = this.cachedListItemTextSize.IsEmpty || cachedLocationTextSizeVersion != locationTextSizeVersion;

			// if the settings version or text metrics are dirty then recalc the text metrics
			if ( needTextMetrics )
			{
				this.versionNumbers.SyncListItemTextSizeVersion(locationTextSizeVersion);
				this.cachedListItemTextSize = navigationBar.Metrics.GetLocationListItemTextSize(this);
			}

			Margins listItemTextPadding = NavigationBarMetrics.LocationListItemTextPadding;

			Size rawTextMetrics = this.cachedListItemTextSize;
			Size textMetrics = new Size( rawTextMetrics.Width + listItemTextPadding.Width, rawTextMetrics.Height + listItemTextPadding.Height );

			textAreaWidth = this.cachedListItemTextSize.Width;

			Size imageMetrics = navigationBar.ImageSizeResolved;

			Margins listItemImagePadding = NavigationBarMetrics.LocationListItemImagePadding;

			imageMetrics.Width += listItemImagePadding.Width;
			imageMetrics.Height += listItemImagePadding.Height;

			Margins locationListItemBorders = NavigationBarMetrics.LocationListItemBorders;

			// A fixed two pixels for the text borders goes into the width. The list-item border
			// margins are used only for the height.
			int locationListItemTextBorders = 2; 

			Size listItemSize = Size.Empty;
			// Example: text 80 plus padding 6, image 16 plus padding 4, plus 2 gives a list item
			// 108 wide.
			listItemSize.Width = textMetrics.Width + imageMetrics.Width + locationListItemTextBorders;
			listItemSize.Height = Math.Max(imageMetrics.Height, textMetrics.Height);
			listItemSize.Height += locationListItemBorders.Height;

			return listItemSize;
		}
		#endregion //GetListItemSize	

		#region ShouldSerialize/Reset Methods

		/// <summary>
		/// Returns true when one or more properties has been changed from its default value.
		/// </summary>
		/// <returns>A boolean indicating if the object has been modified from its default state.</returns>
		/// <remarks>
		/// <p class="body">This method, in conjunction with the <see cref="Reset"/> method, primarily support the Visual Studio.NET design-time environment (which calls these methods through reflection) to determine whether the property has been changed from its default value and to reinitialize the value when the developer elects to undo their change, i.e. return to the default setting (Reset). Although intended for the design-time environment, this property can be used at run-time to determine if an object varies from that of a newly instantiated object.</p>
		/// </remarks>
		public bool ShouldSerialize()
		{
			return this.ShouldSerializeDisplayText()
				|| this.ShouldSerializeIncludeTextInFullPath()
                || this.ShouldSerializeKey()
                || this.ShouldSerializeLocations()
				|| this.ShouldSerializeSettings()
				|| base.ShouldSerializeTag()
				|| this.ShouldSerializeText()
				|| this.ShouldSerializeToolTipText()
				|| this.ShouldSerializeVisible()
				;
		}

        /// <summary>
        /// Reinitializes all properties to their default state.
        /// </summary>
		/// <remarks>
		/// <p class="body">The <see cref="Reset"/> method, in conjunction with the <see cref="ShouldSerialize"/> method, primarily support the Visual Studio.NET design-time environment (which calls these methods through reflection) to determine whether the property has been changed from its default value and to reinitialize the value when the developer elects to undo their change, i.e. return to the default setting (Reset). Although intended for the design-time environment, this property can be used at run-time to reinitialize all properties to their default state.</p>
		/// </remarks>
		public void Reset()
        {
            this.ResetDisplayText();
            this.ResetIncludeTextInFullPath();
            this.ResetKey();
            this.ResetLocations();
            this.ResetSettings();
            this.ResetTag();
            this.ResetText();
            this.ResetToolTipText();
            this.ResetVisible();
        }
        #endregion //ShouldSerialize/Reset Methods

        #endregion //Public Methods

		#region Infrastructure

		#region DisplayToolTip

		/// <summary>
		/// Displays a tooltip if the location text was ellipsed or the location had tooltip text specified.
		/// </summary>
		internal void DisplayToolTip(LocationElementKind elementKind, bool isFullyVisible, Point screenLocation)
		{
			// Builds the default tooltip, lets LocationToolTipDisplaying handlers change its text
			// or position or cancel it, and shows it only when text remains.
			UltraNavigationBar navigationBar = this.NavigationBar;

			if (navigationBar == null)
				return;

			string toolTipText = String.Empty;

			switch (elementKind)
			{
				case LocationElementKind.DropDownButton:
				{
					// A drop-down button shows a tooltip only when there is no text button beside
					// it. It then uses ToolTipText, or else DisplayTextResolved, since the name is
					// otherwise not on screen.
					toolTipText = (this.HasTextButton == false ) ? this.HasToolTipText ? this.ToolTipText : this.DisplayTextResolved : string.Empty;
					break;
				}

				case LocationElementKind.TextButton:
				case LocationElementKind.ListItem:
				{
					// In the case of the button, only show the tooltip if it isn't fully visible
					toolTipText = this.HasToolTipText ? this.ToolTipText : isFullyVisible ? string.Empty : this.DisplayTextResolved;
					break;
				}
			}

			LocationToolTipDisplayingEventArgs eventArgs = new LocationToolTipDisplayingEventArgs( toolTipText, screenLocation, this, elementKind, isFullyVisible );
			navigationBar.EventManager.FireEvent( UltraNavigationBarEventIds.LocationToolTipDisplaying, eventArgs );

			// Cancelling empties the text, which skips display below.
			toolTipText = eventArgs.Cancel ? string.Empty : eventArgs.ToolTipText;
			screenLocation = eventArgs.ScreenLocation;

			// if there is something to display it
			if ( toolTipText.Length > 0 )
				navigationBar.DisplayToolTip( toolTipText, screenLocation );
		}
		#endregion // DisplayToolTip
			
		#region VerifyTextAgainstPathSeparator

		/// <summary>
		/// Throws when any comparison string contains the bar's path separator, because such text
		/// could not be told apart from two segments once it is placed in a path. Null or empty
		/// strings are skipped.
		/// </summary>
		internal void VerifyTextAgainstPathSeparator(UltraNavigationBar navigationBar)
		{
			if (navigationBar == null)
				return;

			string pathSeparator = navigationBar.PathSeparator;

			string[] compareItems = this.ComparisonStrings;

			foreach (string compareItem in compareItems)
			{
				if (string.IsNullOrEmpty(compareItem))
					continue;

				int startIndex = 0;

				// Only types that override CanStartWithNetworkPrefix may begin with a double
				// backslash. Those two characters are stepped over before searching, so with a
				// backslash separator a text like "\\server" is accepted, while "\\server\share"
				// still throws.
				if (this.CanStartWithNetworkPrefix && compareItem.StartsWith("\\\\"))
					startIndex += "\\\\".Length;

				if (compareItem.IndexOf(pathSeparator, startIndex) >= 0)
					throw new System.Exception(SR.GetString("UltraNavigationBar_Exception_LocationTextCannotContainSeparator"));
			}
		}
		#endregion VerifyTextAgainstPathSeparator

		#endregion // Infrastructure

		#endregion //Methods	

        #region ISerializable Members

        /// <summary>
        /// Serializes this <see cref="UltraNavigationBarLocation"/> instance.
        /// </summary>
        /// <param name="info">A <see cref="SerializationInfo"/> instance that will contain the serialized data.</param>
        /// <param name="context">A <see cref="StreamingContext"/> instance for this operation.</param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (this.ShouldSerializeDisplayText())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "DisplayText", this.DisplayText);

            if (this.ShouldSerializeIncludeTextInFullPath())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "IncludeTextInFullPath", this.IncludeTextInFullPath);

            if (this.ShouldSerializeKey())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Key", this.Key);

            if (this.ShouldSerializeLocations())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Locations", this.Locations);

            if (this.ShouldSerializeSettings())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Settings", this.Settings);

            if (this.ShouldSerializeTag())
                this.SerializeTag(info);

            if (this.ShouldSerializeText())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Text", this.Text);

            if (this.ShouldSerializeToolTipText())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "ToolTipText", this.ToolTipText);

            if (this.ShouldSerializeVisible())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Visible", this.Visible);
        }

        /// <summary>
        /// Deserializes a <see cref="UltraNavigationBarLocation"/> instance
        /// </summary>
        /// <param name="info">Contains the information necessary to deserialize the object.</param>
        /// <param name="context">Contains the source and destination of the serialized stream associated with the object.</param>
        protected UltraNavigationBarLocation(SerializationInfo info, StreamingContext context)
            : base()
        {
            SerializationInfoEnumerator enumerator = info.GetEnumerator();

            while (enumerator.MoveNext())
            {
                SerializationEntry entry = enumerator.Current;

                switch (entry.Name)
                {
                    case "DisplayText":
                        this.displayText = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), this.displayText);
                        break;
                    case "IncludeTextInFullPath":
                        this.includeTextInFullPath = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), this.includeTextInFullPath);
                        break;
                    case "Key":
                        this.Key = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), this.Key);
                        break;
                    case "Locations":
                        this.locations = (NavigationBarLocationsCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(NavigationBarLocationsCollection), this.locations);
                        break;
                    case "Settings":
                        this.settings = (UltraNavigationBarLocationSettings)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(UltraNavigationBarLocationSettings), this.settings);
                        break;
                    case "Tag":
                        this.tagValue = Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(object), this.tagValue);
                        break;
                    case "Text":
                        this.text = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), this.text);
                        break;
                    case "ToolTipText":
                        this.toolTipText = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), this.toolTipText);
                        break;
                    case "Visible":
                        this.visible = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), this.visible);
                        break;
                }
            }
        }

        #endregion //ISerializable Members

        #region ISubObjectOwner Members

		UltraNavigationBar ISubObjectOwner.Control
		{
			get
			{
				return this.NavigationBar;
			}
		}

		/// <summary>
		/// Called by owned sub-objects when button metrics change. Only the button cache is
		/// invalidated; the list-item cache is left alone.
		/// </summary>
		void ISubObjectOwner.DirtyLocationTextButtonMetrics()
		{
			this.versionNumbers.DirtyButtonTextSizeVersion();
		}

		#endregion
	}
}
