using Infragistics.Win;

namespace Infragistics.Win.AppStyling
{
	#region UIRole

	/// <summary>
	/// A read-only class that encapsulates visual properties and AppearanceData objects for different states (RoleState)
	/// of a "Role".
	/// </summary>
	/// <remarks>
	/// <p class="body">Do not create an instance of this class directly in code as it is created by the StyleManager and will be returned from <see cref="StyleLibrary.GetRole(string)"/> 
	/// and <see cref="StyleLibrary.Roles"/>. This class is used to retrieve style properties from a role node or set of nodes 
	/// from a style library. Roles are how NetAdvantage&#174; controls derive their look and feel.</p>
	/// </remarks>
	public sealed class UIRole
	{
		#region Member Variables

		private string      name;
		private StyleManager manager;
		private StyleInfo    info;
		/// <summary>
		/// Starts at -1 so the first VerifyCache fetches the style info, as long as the manager's
		/// StyleVersion is not -1.
		/// </summary>
		private int         managerVersion = -1;
		private short       flags = 0;
		private const short HasRoleSpecificAppearanceFlag = 0x1;

		#endregion Member Variables

		#region Constructors

		internal UIRole( string name, StyleManager manager )
		{
			// Both null and empty collapse to the single string.Empty instance. IsEmpty depends on
			// that through a reference check.
			if ( string.IsNullOrEmpty( name ) )
			{
				this.name = string.Empty;
			}
			else
			{
				this.name = name;
			}
			this.manager = manager;
		}

		#endregion Constructors

		#region Public Properties

		#region Name

		/// <summary>
		/// Returns the name of the role.
		/// </summary>
		public string Name
		{
			get
			{
				return this.name;
			}
		}

		#endregion Name

		#region BorderStyle

		/// <summary>
		/// Returns the border style of the role.
		/// </summary>
		public UIElementBorderStyle BorderStyle
		{
			get
			{
				// The cache must be refreshed before the NoVerify members are read, because they
				// do no checking of their own.
				this.VerifyCache();
                if ((info.PropertyFlagsNoVerify & StyleProperty.BorderStyle) != 0)
                {                
                    // The value slot is located from the property flags through IndexOfBit.
                    // Default is returned when the flag bit is not set.
                    return (UIElementBorderStyle)this.info.PropertyValuesNoVerify[StyleUtilities.IndexOfBit( 1, (int)this.info.PropertyFlagsNoVerify)]; 
                }
                return UIElementBorderStyle.Default;                
			}
		}
		#endregion BorderStyle

		#region StyleManager

		private StyleManager StyleManager
		{
			get
			{
				return this.manager;
			}
		}
		#endregion StyleManager

		#region IsEmpty

		internal bool IsEmpty
		{
			get
			{
				// If this reference check ever changes be sure to verify that
				// the StyleManagerVersion is being checked in the corresponding 
				// methods.
				return object.ReferenceEquals( this.name, string.Empty );
			}
		}
	    #endregion IsEmpty

        #region HasRoleSpecificAppearance

        internal bool HasRoleSpecificAppearance
        {
            get
            {
                this.VerifyCache( );
                // Only bit 0x1 of flags carries this value.
                return 0 != ( this.flags & HasRoleSpecificAppearanceFlag );
            }
            set
            {
                // Only this bit changes. All other bits in flags are kept.
                this.InitializeFlag( HasRoleSpecificAppearanceFlag, value );
            }
        }

        #endregion // HasRoleSpecificAppearance

        #endregion Public Properties

        #region Public Methods

        #region UIElementButtonStyle

		/// <summary>
		/// Returns the button style of the role.
		/// </summary>
        /// <param name="component">Component role of the component that would be using this
        /// role</param>
		public UIElementButtonStyle GetButtonStyle( ComponentRole component )
		{
			this.VerifyCache();
            UIElementButtonStyle retValue = UIElementButtonStyle.Default;
            if ((info.PropertyFlagsNoVerify & StyleProperty.ButtonStyle) != 0)
            {
                retValue = (UIElementButtonStyle)this.info.PropertyValuesNoVerify[StyleUtilities.IndexOfBit(2, (int)this.info.PropertyFlagsNoVerify)];
            }

			// Use the component's button style if not specifically set
			if( component != null && retValue == UIElementButtonStyle.Default )
				retValue = component.ButtonStyle;

			return retValue;
		}
		#endregion UIElementButtonStyle

        #region HasAppearance

        /// <summary>
        /// Indicates if the role has an appearance setting for state specific state.
        /// </summary>
        /// <param name="state">State flags to resolve appearance for</param>
        public bool HasAppearance( RoleState state )
        {
            this.VerifyCache();
			// True if any of the requested state bits has an appearance. A zero state always gives
			// false.
			return ( info.StateFlagsNoVerify & state ) != 0;
        }

        /// <summary>
        /// Indicates if the specified appearance property has been set explicitly. Returns false
        /// if the property is not part of the appearance data currently.
        /// </summary>
        /// <param name="state">Role state</param>
        /// <param name="property">Appearance property ot query</param>
        public bool HasAppearancePropertyBeenSet( RoleState state, AppearancePropFlags property )
        {
            bool retValue = this.HasAppearance( state );
            if ( retValue )
            {
                StateInfo stateInfo = this.info.GetStateNoVerify( state );
                // True only when every requested property bit was set for that state.
                retValue = property == ( property & stateInfo.AppearanceFlags );
            }
            return retValue;
        }

        #endregion HasAppearance

        #region InitializeFlag

        /// <summary>
        /// The result of ~ on a short is an int, so it has to be cast back before masking.
        /// </summary>
        private void InitializeFlag( short flag, bool value )
        {
            if ( value )
                this.flags |= flag;
            else
                this.flags &= (short)( ~flag );
        }

        #endregion // InitializeFlag

		#region UpdateCache

		/// <summary>
		/// Fetches the associated styleinfo and caches it
		/// </summary>
		private void UpdateCache()
		{
			// manager must be non-null. VerifyCache and this method dereference it without a
			// check.
			this.info = this.manager.CreateStyleInfo( this );
			this.managerVersion = this.manager.StyleVersion;
		}
		#endregion UpdateCache

		#region UsesSameStyleInfo

		/// <summary>
		/// Determines whether the two style libraries will result in the same style info.
		/// This will allow for caching code that relies on StyleInfo and the associated role
		/// properties to update when the StyleManaer changes. 
		/// </summary>
		/// <returns>A value of true is returned if the two style libraries would result
		/// in the same style info, otherwise a value false is returned.</returns>
        /// <param name="component">Component role of the component that would be using this
        /// role</param>
		public bool UsesSameStyleInfo( ComponentRole component )
		{
			// A null component always gives false, which makes UIRoleCache.Role refetch the role.
			if( component != null )
			{
				// Reuse needs the same manager instance and an unchanged StyleVersion. An empty
				// role is reused only while the manager is empty too.
				StyleManager sm = component.StyleManager;

				// An empty role is only reused while the style manager is empty as well
				return this.StyleManager == sm && sm.StyleVersion == this.managerVersion && ( !this.IsEmpty || sm.IsEmpty );
			}
			return false;
		}
		#endregion UsesSameStyleInfo

		#region VerifyCache
		/// <summary>
		/// Verifies that the associated state info is up-to-date and if it's not, updates it.
		/// </summary>
		private void VerifyCache()
		{
			// check if the style manager was changed or if it's version number was updated
			if ( this.managerVersion != this.manager.StyleVersion )
			{
				// update the styleinfo 
				this.UpdateCache();
			}
		}
		#endregion VerifyCache

		#region GetAppearance

		/// <summary>
		/// Resolves an apperance based on the state parameter.
		/// </summary>
		/// <param name="appearance">Initial value that will have the properties specified in the requestedProps
		/// parameter set to the localized property values for the specified state flags.</param>
		/// <param name="requestedProps">Specifies which appearance properties should be resolved. Values
		/// that are not requested are left in their default state.</param>
		/// <param name="state">The roles state</param>
        public void ResolveAppearance( 
            ref AppearanceData appearance, 
            ref AppearancePropFlags requestedProps, 
            RoleState state )
        {
			this.VerifyCache();

			// A null state info leaves both appearance and requestedProps untouched.
			StateInfo stateInfo = info.GetStateNoVerify( state );

			if ( stateInfo != null )
			{
				stateInfo.MergeData( ref appearance, ref requestedProps );
			}
        }

        /// <summary>
        /// Filters a certain set of props and resolves the values from the role, requested props are
        /// changed to reflect the changes. The values of the filter flags are kept in the requested
        /// flags, even if they were not set in the role.
        /// </summary>
        /// <param name="appearance">The Appearance that will be changed based on what is specified in the role.</param>
        /// <param name="requestedProps">Input output parameter, contains the props that are requested and the values are stored
        /// in the appearance parameter. The props that are resolved are filtered out leaving the props that were
        /// not resolved in the requested props.</param>
        /// <param name="state">The role state that we are resolving against.</param>
        /// <param name="filterProps">The props that will be removed from the requested props and set using the role.</param>
        public void ResolveAppearance( 
            ref AppearanceData appearance, 
            ref AppearancePropFlags requestedProps, 
            RoleState state, 
            AppearancePropFlags filterProps )
        {
            // Only the requested bits that are also in the filter are handled. When none overlap,
            // nothing changes.
            AppearancePropFlags filteredProps = filterProps & requestedProps;
            if ( filteredProps == 0 )
                return;

            AppearancePropFlags local = filteredProps;
            // A local copy goes to MergeData. Afterwards the filtered bits are removed from
            // requestedProps and whatever remains in local is added back. For example, with
            // requested A|B|C and filter B|C, A stays and the final B and C bits come from local.
            // The casts to long are there for the ~ operation.
            this.ResolveAppearance( ref appearance, ref local, state );

            // Resolved flags are removed from the requested props
            requestedProps = (AppearancePropFlags)( (long)requestedProps & ~((long)filteredProps) );

            // the resolved values always get returned even if they are not set in the role
            requestedProps |= local;
        }
		#endregion GetAppearance

		#endregion Public Methods
	}
	#endregion UIRole

	#region UIRoleCache

	/// <summary>
	/// A struct helpful for caching UIRole instances.
	/// </summary>
	/// <remarks>
	/// <p class="body">This class is used internally to cache Role instances for controls while taking into account when these instances may become invalid.</p>
    /// <p></p>
    /// <seealso cref="UIRole"/>
    /// <seealso cref="ComponentRole"/>
	/// </remarks>
	public struct UIRoleCache
	{
		#region Member Variables

		private ComponentRole component;
		private UIRole        role;
		private bool          isSet;      
		private string        roleName;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// The struct's constructor
		/// </summary>
        /// <param name="component">The component</param>
        /// <param name="roleName">The role name</param>
		public UIRoleCache( ComponentRole component, string roleName )
		{
			this.component = component;
			this.roleName = roleName;

            // A null component leaves role null. Role then keeps returning null and never
            // refetches.
            this.role = component == null ? null : component.GetRole( roleName );
            // Marked as set even when the role resolved to null. IsEmpty reflects only whether a
            // constructor ran.
            this.isSet = true;
        }

        /// <summary>
        /// Initializes a new <see cref="UIRoleCache"/> struct.
        /// </summary>
        /// <param name="element"><see cref="UIElement"/> using this instance.</param>
        /// <param name="roleName">The role name.</param>
        public UIRoleCache( UIElement element, string roleName )
            : this( element.GetComponentRole( ), roleName )
        {
        }                

		#endregion Constructor

		#region Public Properties

		#region Role

		/// <summary>
		/// Returns the cached UIRole instance. Will create a new instance if this cached role
		/// is stale.
		/// </summary>
		public UIRole Role
		{
			get
			{
				// This is a struct, so the refreshed role is stored only in the copy the getter
				// runs on. Reading Role through a copy or a readonly field repeats the refetch
				// every time.
				if ( this.role != null )
				{
					// A stale role is reacquired by name from the stored component.
					if ( !this.role.UsesSameStyleInfo( component ) )
					{
						// we store the roleName instead of the actual role in this struct
						// so we can reaquire the role
						this.role = this.component.GetRole( this.roleName );
					}
				}

				return this.role;
			}
		}
		#endregion Role

		#region Component

		/// <summary>
		/// Returns the component associated with the role
		/// </summary>
		public ComponentRole Component
		{
			get
			{
				return this.component;
			}
		}
		#endregion Component

		#region IsEmpty

		/// <summary>
		/// Returns true if a role cache has been set.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				return !this.isSet;
			}
		}
		#endregion IsEmpty

		#endregion Public Properties

		#region Public Methods

		#region Reset

		/// <summary>
		/// Clears the role cache.
		/// </summary>
		public void Reset()
		{
			// A default(UIRoleCache) also reports IsEmpty, the same as a reset one.
			this.isSet = false;
			this.role = null;

			// Clear the component as well. It would be possible that a control
			// could get a valid uiroleinfo instance, and then get moved 
			// to a completely different tree from which it would be possible
			// to get an unresolved component.
			this.component = null;
		}

		#endregion Reset

		#endregion Public Methods
	}
	#endregion UIRoleCache

	#region UIRoleNames

	/// <summary>
	/// Contains public constants for all of the UI role names.
	/// </summary>
	public class UIRoleNames
	{
		/// <summary>
		/// The private constructor prevents instances. The class only holds constants and a static
		/// helper.
		/// </summary>
		private UIRoleNames() {}

		/// <summary>
		/// Base role, this role is base object for all other roles. No appearance information is actually stored for this object
		/// but UIRole object allows adopters to navigate to the Base UIRole. This can be useful when passing the owner up the UIRole 
		/// call chain. For example, in the PaintElement method of a UIElement you may pass the component from the UIElement itself
		/// through your UIRole ResolveAppearance call chain in order to allow app styling to only reaquire appearance information when 
		/// the styling component has changed. Then, if you need context specific appearance that is based on the UIElement itself you
		/// may get the "Base" role from the component and resolve based onthe UIElement. Since the "Base" role supports all UIElement appearances
		/// this can be a useful way to implement context specific appearance information without implementing a custom UIElement implementation.
		/// </summary>
		public const string Base						= "Base";	

		/// <summary>
		/// A node role that represents all of the attributes associated with a header UIElement.
		/// </summary>
		public const string Header						= "Header";

		/// <summary>
		/// A node role that represents all of the attributes associated with a cell UIElement.
		/// </summary>
		public const string Cell						= "Cell";

		/// <summary>
		/// A node role that represents all of the attributes associated with a row UIElement.
		/// </summary>
		public const string Row							= "Row";

		/// <summary>
		/// A node role that represents all of the attributes associated with a button UIElement.
		/// </summary>
		public const string Button						= "Button";
		
		/// <summary>
		/// A node role that represents all of the attributes associated with a SplitterBarUIElement.
		/// </summary>
		public const string SplitterBar					= "SplitterBar";

		/// <summary>
		/// A node role that represents all of the attributes associated with a SplitterBarIntersectionUIElement.		
		/// </summary>
		public const string SplitterBarIntersection		= "SplitterBarIntersection";

		/// <summary>
		/// A node role that represents all of the attributes associated with a SplitBoxUIElement.
		/// </summary>
		public const string SplitBox					= "SplitBox";

		/// <summary>
		/// A node role that represents all of the attributes associated with a ControlAreaUIElement.
		/// </summary>
		public const string ControlArea					= "ControlArea";

		/// <summary>
        /// A node role that represents all of the attributes associated with a ExpansionIndicatorUIElement.
		/// </summary>
		public const string ExpansionIndicator			= "ExpansionIndicator";

		/// <summary>
        /// A node role that represents all of the attributes associated with a ToolTip.
		/// </summary>
		public const string ToolTip						= "ToolTip";	
		
		/// <summary>
		/// A node role that represents all of the attributes associated with a Title area of a ToolTip.
		/// </summary>
		public const string ToolTipTitle				= "ToolTipTitle";		

		/// <summary>
        /// A node role that represents all of the attributes associated with a Balloon ToolTip.
		/// </summary>
		public const string ToolTipBalloon				= "ToolTipBalloon";

		/// <summary>
        /// A node role that represents all of the attributes associated with a title area of a Balloon ToolTip.
		/// </summary>
		public const string ToolTipBalloonTitle			= "ToolTipBalloonTitle";

		/// <summary>
        /// A node role that represents all of the attributes associated with an Editor.
		/// </summary>
		public const string Editor = "Editor";

		/// <summary>
		/// Node role that represents the text portion of an editor.
		/// </summary>
		public const string EditorControl = "EditorControl";

		/// <summary>
		/// Node role that represents the ProgressBar editor fill portion of an editor.
		/// </summary>
		public const string ProgressBarEditor = "ProgressBarEditor";

		/// <summary>
		/// Node role that represents the ProgressBar editor control.
		/// </summary>
		public const string UltraProgressBar = "UltraProgressBar";

		/// <summary>
		/// Node role that represents the fill portion of an ultra progress bar control.
		/// </summary>
		public const string ProgressBarFill = "ProgressBarFill";

		/// <summary>
		/// Node role that represents the characters that are the actual mask but can't be edited.
		/// </summary>
		public const string MaskLiteralChar = "MaskLiteralChar";

		/// <summary>
		/// Node role that provides style applied to the prompt characters in the Mask editor.
		/// </summary>
		public const string MaskPromptChar = "MaskPromptChar";

		/// <summary>
		/// Node role that provides style applied to the Null Text in the Mask editor.
		/// </summary>
		public const string NullText = "NullText";

		/// <summary>
		/// Node role that represents the date picker within a DotNetDropDown
		/// </summary>
		public const string DotNetMonthDropDown = "DotNetMonthDropDown";

		/// <summary>
		/// Node role that represents the title area of a date picker
		/// </summary>
		public const string DotNetMonthDropDownTitle = "DotNetMonthDropDownTitle";

        /// <summary>
        /// Node role that represents the ComboValueListDropDown class area of a ComboValueListDropDown
        /// </summary>
        public const string ComboValueListDropDown = "ComboValueListDropDown";

		/// <summary>
		/// Node role that represents the value list of a combo or DDL.
		/// </summary>
		public const string ValueList = "ValueList";

		/// <summary>
		/// Node role that provides style applied to the items in the value list of a combo or DDL.
		/// </summary>
		public const string ValueListItem = "ValueListItem";

        // Value list role names.
        // 
        /// <summary>
        /// Node role that represents the dropdown button of the ValueListDropDown class.
        /// </summary>
        public const string DropDownButton = "DropDownButton";

		/// <summary>
		/// Node role that represents the dropdown button of a combo.
		/// </summary>
		public const string ComboDropDownButton = "ComboDropDownButton";

		/// <summary>
		/// Node role that represents the open pen button of a combo.
		/// </summary>
		public const string InkEditorPopupButton = "InkEditorPopupButton";

		/// <summary>
		/// Node role that represents the Link Label Normal State.
		/// </summary>
		public const string Link = "Link";

		/// <summary>
		/// Node Role that represents the base text appearance of a CheckEditor.
		/// </summary>
		public const string CheckEditorBase = "CheckEditorBase";

		/// <summary>
		/// Node Role that represents the checked and unchecked appearance of a CheckEditor when checked state is not indeterminate.
		/// </summary>
		public const string CheckEditor = "CheckEditor";

		/// <summary>
		/// Node role that provides style to an UltraCheckEditor that displays a button as the type of check.
		/// </summary>
		public const string CheckEditorWithButton = "CheckEditorWithButton";

		/// <summary>
		/// Node role that provides style for the Toogle style of an UltraCheckEditor. 
		/// </summary>
		public const string ToggleButton = "ToggleButton";

		/// <summary>
		/// Node role that provides style for an UltraCheckEditor with a button style and CustomRadioButtonStyle Set to Checked and 
		/// CustomRadioButtonStyle.CheckMark is being drawn.
		/// </summary>
		public const string CheckEditorCustomToggleButton = "CheckEditorCustomToggleButton";

		/// <summary>
		/// Node role that provides style for the option set editor in the ItemStyle cell renderer style.
		/// </summary>
		public const string OptionSetEditorItem = "OptionSetEditorItem";

		/// <summary>
		/// Node role that provides style for the spin button in the up.down style cell renderer.
		/// </summary>
		public const string SpinButton = "SpinButton";

		/// <summary>
		/// Node role that provides style for the spin button control when orientation is horizontal in SpinEditors, Cell and ToggleSwitch UI elements.
		/// </summary>
		public const string SpinButtonHorizontal = "SpinButtonHorizontal";

		/// <summary>
		/// Node role that provides a appearance for the left side of a horizontal spin button.
		/// </summary>
		public const string SpinButtonLeft = "SpinButtonLeft";

		/// <summary>
		/// Node role that provides appearance for the left hand part of the horizontal spin button when the PreviousItemButtonVisible is True
		/// </summary>
		public const string SpinButtonLeftPrevItem  = "SpinButtonLeftPrevItem";

		/// <summary>
		/// Node role that provides appearance for the left hand part of the horizontal spin button when the PreviousPageButtonVisible is True
		/// </summary>
		public const string SpinButtonLeftPrevPage  = "SpinButtonLeftPrevPage";
		/// <summary>
		/// Node role that provides appearance for the left hand part of the horizontal spin button when the MinValueButtonVisible is True
		/// </summary>
		public const string SpinButtonLeftMinValue  = "SpinButtonLeftMinValue";

		/// <summary>
		/// Node role that provides appearance for the right side of a horizontal spin button.
		/// </summary>
		public const string SpinButtonRight  = "SpinButtonRight";
		
		/// <summary>
		/// Node role that provides appearance for the right hand part of the horizontal spin button when the NextItemButtonVisible is True
		/// </summary>
		public const string SpinButtonRightNextItem = "SpinButtonRightNextItem";
		
		/// <summary>
		/// Node role that provides appearance for the right hand part of the horizontal spin button when the NextPageButtonVisible is True
		/// </summary>
		public const string SpinButtonRightNextPage = "SpinButtonRightNextPage";
		
		/// <summary>
		/// Node role that provides appearance for the right hand part of the horizontal spin button when the MaxValueButtonVisible is True
		/// </summary>
		public const string SpinButtonRightMaxValue = "SpinButtonRightMaxValue";

		/// <summary>
		/// Node role that provides style for the spin button control when orientation is vertical in SpinEditors, Cell and ToggleSwitch UI elements.
		/// </summary>
		public const string SpinButtonVertical = "SpinButtonVertical";

		/// <summary>
		/// Node role that provides a appearance for the upper side of a vertical spin button.
		/// </summary>
		public const string SpinButtonUp = "SpinButtonUp";

		/// <summary>
		/// Node role that provides appearance for the upper hand part of the vertical spin button when the PreviousItemButtonVisible is True
		/// </summary>
		public const string SpinButtonUpPrevItem = "SpinButtonUpPrevItem";
		
		/// <summary>
		/// Node role that provides appearance for the upper hand part of the vertical spin button when the PreviousPageButtonVisible is True
		/// </summary>
		public const string SpinButtonUpPrevPage = "SpinButtonUpPrevPage";
		
		/// <summary>
		/// Node role that provides appearance for the upper hand part of the vertical spin button when the MinValueButtonVisible is True
		/// </summary>
		public const string SpinButtonUpMinValue = "SpinButtonUpMinValue";

		/// <summary>
		/// Node role that provides a appearance for the lower side of a vertical spin button.
		/// </summary>		
		public const string SpinButtonDown = "SpinButtonDown";

		/// <summary>
		/// Node role that provides appearance for the lower hand part of the vertical spin button when the NextItemButtonVisible is True
		/// </summary>
		public const string SpinButtonDownNextItem = "SpinButtonDownNextItem";
		
		/// <summary>
		/// Node role that provides appearance for the lower hand part of the vertical spin button when the NextPageButtonVisible is True
		/// </summary>
		public const string SpinButtonDownNextPage = "SpinButtonDownNextPage";
		
		/// <summary>
		/// Node role that provides appearance for the lower hand part of the vertical spin button when the MaxValueButtonVisible is True
		/// </summary>
		public const string SpinButtonDownMaxValue = "SpinButtonDownMaxValue";

		/// <summary>
		/// Node role that provides style for the actual editor button
		/// </summary>
		public const string EditorButton = "EditorButton";

		/// <summary>
		/// The DropDownEditorButton of a EditorWithCombo.
		/// </summary>
		public const string DropDownEditorButton = "DropDownEditorButton";

		/// <summary>
		/// Used for the auto-repeat editor buttons.
		/// </summary>
		public const string AutoRepeatEditorButton = "AutoRepeatEditorButton";

		/// <summary>
		/// Node role that provides style for the vertical button in and UltraEditorWithSpin
		/// </summary>
		public const string SpinEditorButton = "SpinEditorButton";

		/// <summary>
		/// Node role that provides style for the horizontal and vertical  padlock button in an UltraEditorWithStateButton and UltraEditorsWithMask
		/// </summary>
		public const string StateEditorButton = "StateEditorButton";

		/// <summary>
		/// Node role that provides style for the pin and close editor buttons in the captions of dockable panes
		/// </summary>
		public const string PaneCaptionEditorButton = "PaneCaptionEditorButton";

		/// <summary>
		/// Node role for TrackBar's track
		/// </summary>
		public const string TrackBarTrack = "TrackBarTrack";

		/// <summary>
		/// Node role for horizontal TrackBar's track
		/// </summary>
		public const string TrackBarTrackHorizontal = "TrackBarTrackHorizontal";

		/// <summary>
		/// Node role for vertical TrackBar's track
		/// </summary>
		public const string TrackBarTrackVertical = "TrackBarTrackVertical";

		/// <summary>
		/// Node role for TrackBar's thumb
		/// </summary>
		public const string TrackBarThumb = "TrackBarThumb";

		/// <summary>
		/// Node role for horizontal TrackBar's thumb
		/// </summary>
		public const string TrackBarThumbHorizontal = "TrackBarThumbHorizontal";

		/// <summary>
		/// Node role for vertical TrackBar's thumb
		/// </summary>
		public const string TrackBarThumbVertical = "TrackBarThumbVertical";

		/// <summary>
		/// Node role for TrackBar's button which includes increment and decrement buttons. Note that
		/// setting this property also overrides the state specific setting that come from the 
		/// TrackBarDecrementButton, TrackBarDecrementButtonHorizontal, TrackBarDecrementButtonVertical,
		/// and TrackBarIncrementButton properties which correspond to the buttons at the end of the track (by default
		/// the ones with the up and down arrows).
		/// </summary>
		public const string TrackBarButton = "TrackBarButton";

		/// <summary>
		/// Node role for TrackBar's decrement button which is the one at the start of the track which causes the
		/// scroll position to change by the SmallChange amount.
		/// </summary>
		public const string TrackBarDecrementButton = "TrackBarDecrementButton";

		/// <summary>
		/// Node role for horizontal TrackBar's decrement button which is the one at the left side of the control.
		/// </summary>
		public const string TrackBarDecrementButtonHorizontal = "TrackBarDecrementButtonHorizontal";

		/// <summary>
		/// Node role for vertical TrackBar's decrement button which is the one at the top side of the control.
		/// </summary>
		public const string TrackBarDecrementButtonVertical = "TrackBarDecrementButtonVertical";

		/// <summary>
		/// Node role for TrackBar's increment button which is the one at the end of the track which causes the
		/// scroll position to change by the SmallChange amount.
		/// </summary>
		public const string TrackBarIncrementButton = "TrackBarIncrementButton";

		/// <summary>
		/// Node role for horizontal TrackBar's increment button which is the one at the right side of the control.
		/// </summary>
		public const string TrackBarIncrementButtonHorizontal = "TrackBarIncrementButtonHorizontal";

		/// <summary>
		/// Node role for vertical TrackBar's increment button which is the one at the bottom side of the control.
		/// </summary>
		public const string TrackBarIncrementButtonVertical = "TrackBarIncrementButtonVertical";

		/// <summary>
		/// Node role for maximum TrackBar's button which is the thumb button which is positioned at the 
		/// maximum scroll position.
		/// </summary>
		public const string TrackBarMaxButton = "TrackBarMaxButton";

		/// <summary>
		/// Node role for horizontal TrackBar's maximum button which is the thumb button which is positioned at the 
		/// maximum scroll position.
		/// </summary>
		public const string TrackBarMaxButtonHorizontal = "TrackBarMaxButtonHorizontal";

		/// <summary>
		/// Node role for vertical TrackBar's maximum button which is the thumb button which is positioned at the 
		/// maximum scroll position.
		/// </summary>
		public const string TrackBarMaxButtonVertical = "TrackBarMaxButtonVertical";

		/// <summary>
		/// Node role for minimum TrackBar's button which is the thumb button which is positioned at the 
		/// minimum scroll position.
		/// </summary>
		public const string TrackBarMinButton = "TrackBarMinButton";

		/// <summary>
		/// Node role for horizontal TrackBar's minimum button which is the thumb button which is positioned at the 
		/// minimum scroll position.
		/// </summary>
		public const string TrackBarMinButtonHorizontal = "TrackBarMinButtonHorizontal";

		/// <summary>
		/// Node role for vertical TrackBar's minimum button which is the thumb button which is positioned at the 
		/// minimum scroll position.
		/// </summary>
		public const string TrackBarMinButtonVertical = "TrackBarMinButtonVertical";

		/// <summary>
		/// Node role for TrackBar's ticks which represent the minor ticks.
		/// </summary>
		public const string TrackBarTickmarks = "TrackBarTickmarks";

		/// <summary>
		/// Node role for TrackBar's major ticks which are the ticks along with the point labels.
		/// </summary>
		public const string TrackBarMajorTickmarks = "TrackBarMajorTickmarks";

		/// <summary>
		/// Node role for TrackBar's minor ticks which are the empty ticks other than the major points.
		/// </summary>
		public const string TrackBarMinorTickmarks = "TrackBarMinorTickmarks";

		/// <summary>
		/// Node role for TrackBar's midpoint ticks which are the ticks midway between the major ticks.
		/// </summary>
		public const string TrackBarMidpointTickmarks = "TrackBarMidpointTickmarks";

        public const string ValueListItemAutoSuggestHighlight = "ValueListItemAutoSuggestHighlight";

        // Role names used by the RadioButton editor
        /// <summary>
        /// Node role for a radio button editor
        /// </summary>
        public const string RadioButtonEditor = "RadioButtonEditor";

        /// <summary>
        /// Node role for a radio button editor when the CustomRadioButtonStyle is set to CheckMark
        /// </summary>
        public const string RadioButtonEditorCustomToggleButton = "RadioButtonEditorCustomToggleButton";

        /// <summary>
        /// Node role for a radio button editor when the UIElementButtonStyle is set to ButtonStyle
        /// </summary>
        public const string RadioButtonEditorWithButton = "RadioButtonEditorWithButton";

        /// <summary>
        /// Node role for a radio button editor when the UIElementButtonStyle is set to ButtonStyle
        /// </summary>
        public const string RadioButtonEditorBase = "RadioButtonEditorBase";

		/// <summary>
		/// The common parent role for above roles: ScrollBarIntersection, ScrollBar, ScrollBarTrack, 
		/// ScrollBarTrackSection, ScrollBarButton, ScrollBarThumb, ScrollBarArrow, ScrollBarMinMax
		/// and the directional derivites of all the above (vertical, horizontal).
		/// </summary>
		public const string ScrollBarIntersection		= "ScrollBarIntersection";

		/// <summary>
		/// Node role that provides style applied to the ScrollBar.
		/// </summary>
		public const string ScrollBar					= "ScrollBar";

		/// <summary>
		/// Node role that provides style applied to the track of the scrollbar.
		/// </summary>
		public const string ScrollBarTrack				= "ScrollBarTrack";

		/// <summary>
		/// Node role that provides style applied to track section (part of the ScrollBarTrack that the thumb is totally on not the thumb itself).
		/// </summary>
		public const string ScrollBarTrackSection		= "ScrollBarTrackSection";

		/// <summary>
		/// Node role that provides style applied to non-thumb and arrow buttons.
		/// </summary>
		public const string ScrollBarButton				= "ScrollBarButton";

		/// <summary>
		/// Node role that provides style applied to the moveable part of the ScrollBar.
		/// </summary>
		public const string ScrollBarThumb				= "ScrollBarThumb";

		/// <summary>
		/// Node role that provides style applied to the drawn arrows.
		/// </summary>
		public const string ScrollBarArrow				= "ScrollBarArrow";

		/// <summary>
		/// Node role that provides style applied to the min and max buttons.
		/// </summary>
		public const string ScrollBarMinMax				= "ScrollBarMinMax";

		/// <summary>
		/// Node role that provides style applied to the vertical Scrollbar.
		/// </summary>
		public const string ScrollBarVertical			= "ScrollBarVertical"; 

		/// <summary>
		/// Node role that provides style applied to the vertical scrollbar's track.
		/// </summary>
		public const string ScrollBarTrackVertical		= "ScrollBarTrackVertical";

		/// <summary>
		/// Node role that provides style applied to the vertical scrollbar's track section.
		/// </summary>
		public const string ScrollBarTrackSectionVertical = "ScrollBarTrackSectionVertical";

		/// <summary>
		/// Node role that provides style applied to the vertical scrollbar's track section above the thumb, the top half.
		/// </summary>
		public const string ScrollBarTrackSectionTop	=	"ScrollBarTrackSectionTop";

		/// <summary>
		/// Node role that provides style applied to the vertical scrollbar's track section below the thumb, the bottom half.
		/// </summary>
		public const string ScrollBarTrackSectionBottom	=	"ScrollBarTrackSectionBottom";

		/// <summary>
		/// Node role that provides style applied to the vertical scrollbar's thumb.
		/// </summary>
		public const string ScrollBarThumbVertical		=	"ScrollBarThumbVertical";

		/// <summary>
		/// Node role that provides style applied to the vertical scrollbar's min and max buttons.
		/// </summary>
		public const string ScrollBarMinMaxVertical		=	"ScrollBarMinMaxVertical";

		/// <summary>
		/// Node role that provides style applied to the vertical scrollbar's min button.
		/// </summary>
		public const string ScrollBarMinButtonVertical	=	"ScrollBarMinButtonVertical";

		/// <summary>
		/// Node role that provides style applied to the vertical scrollbar's max button.
		/// </summary>
		public const string ScrollBarMaxButtonVertical	=	"ScrollBarMaxButtonVertical";

		/// <summary>
		/// Node role that provides style applied to the vertical scrollbar's up or down arrow buttons and arrows or marks drawn on them.
		/// </summary>
		public const string ScrollBarArrowVertical		=	"ScrollBarArrowVertical";

		/// <summary>
		/// Node role that provides style applied to the vertical scrollbar's up arrow button and arrow drawn on the button.
		/// </summary>
		public const string ScrollBarArrowUp			=	"ScrollBarArrowUp";

		/// <summary>
		/// Node role that provides style applied to the vertical scrollbar's down arrow button and arrow drawn on the button.
		/// </summary>
		public const string ScrollBarArrowDown			=	"ScrollBarArrowDown";

		/// <summary>
		/// Node role that provides style applied to the horizontal ScrollBar.
		/// </summary>
		public const string ScrollBarHorizontal			=	"ScrollBarHorizontal";
		
		/// <summary>
		/// Node role that provides style applied to the horizontal scrollbar's track.
		/// </summary>
		public const string ScrollBarTrackHorizontal	=	"ScrollBarTrackHorizontal";
		
		/// <summary>
		/// Node role that provides style applied to the horizontal scrollbar's track section.
		/// </summary>
		public const string ScrollBarTrackSectionHorizontal =	"ScrollBarTrackSectionHorizontal";

		/// <summary>
		/// Node role that provides style applied to the horizontal scrollbar's track section left of the thumb, the left half.
		/// </summary>
		public const string ScrollBarTrackSectionLeft = "ScrollBarTrackSectionLeft";

		/// <summary>
		/// Node role that provides style applied to the horizontal scrollbar's track section right of the thumb, the right half.
		/// </summary>
		public const string ScrollBarTrackSectionRight = "ScrollBarTrackSectionRight";

		/// <summary>
		/// Node role that provides style applied to the horizontal scrollbar's thumb.
		/// </summary>
		public const string ScrollBarThumbHorizontal	=	"ScrollBarThumbHorizontal";

		/// <summary>
		/// Node role that provides style applied to the horizontal scrollbar's min and max buttons.
		/// </summary>
		public const string ScrollBarMinMaxHorizontal	=	"ScrollBarMinMaxHorizontal";

		/// <summary>
		/// Node role that provides style applied to the horizontal scrollbar's min button.
		/// </summary>
		public const string ScrollBarMinButtonHorizontal=	"ScrollBarMinButtonHorizontal";

		/// <summary>
		/// Node role that provides style applied to the horizontal scrollbar's max button.
		/// </summary>
		public const string ScrollBarMaxButtonHorizontal=	"ScrollBarMaxButtonHorizontal";

		/// <summary>
		/// Node role that provides style applied to the horizontal scrollbar's left or right arrow buttons and arrows or marks drawn on them.
		/// </summary>
		public const string ScrollBarArrowHorizontal	=	"ScrollBarArrowHorizontal";

		/// <summary>
		/// Node role that provides style applied to the horizontal scrollbar's left arrow button and arrow drawn on the button.
		/// </summary>
		public const string ScrollBarArrowLeft			=	"ScrollBarArrowLeft";

		/// <summary>
		/// Node role that provides style applied to the horizontal scrollbar's right arrow button and arrow drawn on the button.
		/// </summary>
		public const string ScrollBarArrowRight			=	"ScrollBarArrowRight";


		/// <summary>
		/// Node role that provides style applied to the common parent of tab item roles and the generic tab item.
		/// </summary>
		public const string TabItem						=	"TabItem";

		/// <summary>
		/// Node role that provides style applied to the generic horizontal tab item.
		/// </summary>
		public const string TabItemHorizontal			=	"TabItemHorizontal";

		/// <summary>
		/// Node role that provides style applied to the generic horizontal tab item when the  tabs are at the top.
		/// </summary>
		public const string TabItemHorizontalTop		=	"TabItemHorizontalTop";
		
		/// <summary>
		/// Node role that provides style applied to the generic horizontal tab item when the  tabs are at the bottom.
		/// </summary>
		public const string TabItemHorizontalBottom		=	"TabItemHorizontalBottom";

		/// <summary>
		/// Node role that provides style applied to the generic vertical tab item.
		/// </summary>
		public const string TabItemVertical				=	"TabItemVertical";

		/// <summary>
		/// Node role that provides style applied to the generic vertical tab item when the tabs are on the left.
		/// </summary>
		public const string TabItemVerticalLeft			=	"TabItemVerticalLeft";
		
		/// <summary>
		/// Node role that provides style applied to the generic vertical tab item when the tabs are on the right.
		/// </summary>
		public const string TabItemVerticalRight		=	"TabItemVerticalRight";

		/// <summary>
		/// Node role that provides style applied to the common parent of all tab area roles and the generic tab area.
		/// </summary>
		public const string TabItemArea					=	"TabItemArea";

		/// <summary>
		/// Node role that provides style applied to the generic vertical tab area (vertical tab colum).
		/// </summary>
		public const string TabItemAreaVertical			=	"TabItemAreaVertical";

		/// <summary>
		/// Node role that provides style applied to the generic vertical tab area when the vertical tabs are on the left (vertical tab colum).
		/// </summary>
		public const string TabItemAreaVerticalLeft		=	"TabItemAreaVerticalLeft";

		/// <summary>
		/// Node role that provides style applied to the generic vertical tab area when the vertical tabs are on the right (vertical tab colum).
		/// </summary>
		public const string TabItemAreaVerticalRight	=	"TabItemAreaVerticalRight";

		/// <summary>
		/// Node role that provides style applied to the generic horizontal tab area (horizontal tabs row).
		/// </summary>
		public const string TabItemAreaHorizontal		=	"TabItemAreaHorizontal";

		/// <summary>
		/// Node role that provides style applied to the generic horizontal tab area when the horizontal tabs are at the top (horizontal tabs row).
		/// </summary>
		public const string TabItemAreaHorizontalTop	=	"TabItemAreaHorizontalTop";

		/// <summary>
		/// Node role that provides style applied to the generic horizontal tab area when the horizontal tabs are at the bottom (horizontal tabs row).
		/// </summary>
		public const string TabItemAreaHorizontalBottom	=	"TabItemAreaHorizontalBottom";

		/// <summary>
		/// Node role that provides style applied to the common parent of all client area roles and the generic client area.
		/// </summary>
		public const string TabClientArea				=	"TabClientArea";

		/// <summary>
		/// Node role that provides style applied to the generic vertical tab client area.
		/// </summary>
		public const string TabClientAreaVertical		=	"TabClientAreaVertical";

		/// <summary>
		/// Node role that provides style applied to the generic horizontal tab client area.
		/// </summary>
		public const string TabClientAreaHorizontal		=	"TabClientAreaHorizontal";

		/// <summary>
		/// Node role that provides style applied to tab drop down and scroll buttons.
		/// </summary>
		public const string TabButton					=	"TabButton";

		/// <summary>	
		/// Node role that provides style applied to tab close buttons.
		/// </summary>
		public const string TabCloseButton				=	"TabCloseButton";

		/// <summary>
		/// Node role that provides style applied to a tab list drop down button.
		/// </summary>
		public const string TabListButton				=	"TabListButton";

		/// <summary>
		/// Node role that provides style applied to the new tab button.
		/// </summary>
		public const string NewTabButton				= "NewTabButton";


		/// <summary>
		/// Defines the common parent role for all the below message box roles: MessageBoxHeader, MessageBoxContentArea
		/// MessageBoxFooter, MessageBoxButton.
		/// </summary>
		public const string MessageBox				=	"MessageBox";

		/// <summary>
		/// Node role that provides style applied to the header of the message box.
		/// </summary>
		public const string MessageBoxHeader		=	"MessageBoxHeader";

		/// <summary>
		/// Node role that provides style applied to the content area of the message box.
		/// </summary>
		public const string MessageBoxContentArea	=	"MessageBoxContentArea";

		/// <summary>
		/// Node role that provides style used with message boxes that have buttons and also support the FooterCheckBoxChecked and FooterCheckBoxText properties.
		/// </summary>
		public const string MessageBoxFooter		=	"MessageBoxFooter";

		/// <summary>
		/// Node role that provides style applied to the button area of the message box.
		/// </summary>
		public const string MessageBoxButtonArea	=	"MessageBoxButtonArea";

		/// <summary>
		/// Node role that provides style applied to the buttons within a mesage box.
		/// </summary>
		public const string MessageBoxButton		=	"MessageBoxButton";

		#region ActivityIndicator RoleNames
		/// <summary>
		/// Node role that provides style applied to the progress bar drawn portion of the checkmark.
		/// </summary>
		public const string ActivityIndicator = "ActivityIndicator";

		/// <summary>
		/// Node role that provides style applied to the fill area of the indicator for marquee enhancement
		/// </summary>
		public const string ActivityIndicator_MarqueeFill = "ActivityIndicator_MarqueeFill";

		/// <summary>
		/// Node role that provides style applied to the resize handle of the dropdown. This applies to all dropdowns, grid, calendar, combo and 
		/// DDL dropdowns.
		/// </summary>
		public const string DropDownResizeHandle = "DropDownResizeHandle";
		#endregion //ActivityIndicator RoleNames

        // ValueListDropDownResizeHandle and DropDownEditorButtonDropDownResizeHandle
        // are the roles for borders and resize handles of ValueListDropDown and the
        // DropDownEditorButton used by combo boxes.
        // 
        /// <summary>
        /// Node role that provides style applied to the resize handle of the dropdown. This applies to ValueListDropDown class of dropdowns.
        /// </summary>
        public const string ValueListDropDownResizeHandle = "ValueListDropDownResizeHandle";

        /// <summary>
        /// Node role that provides style applied to the resize handle of the DropDownEditorButton of EditorWithCombo classes. For instance,
        /// combos have a DropDownEditorButton embedded editor. Setting border style and resize handle on this role will have it applied
        /// on combos. This role only applies to things like combos etc... that use the DropDownEditorButton editor. It doesn't apply to 
        /// grid, calendar or ValueListDropDown based dropdowns.
        /// </summary>
        public const string DropDownEditorButtonDropDownResizeHandle = "DropDownEditorButtonDropDownResizeHandle";

        /// <summary>
        /// Node role that provides style applied to the glyphs.
        /// </summary>
        public const string PressAndHoldGestureIndicator = "PressAndHoldGestureIndicator";

		/// <summary>
		/// Node role that provides style applied to the drag selection rectangle.
		/// </summary>
		public const string PanGestureDragSelectionRectangle = "PanGestureDragSelectionRectangle";

		#region NotificationBadge RoleNames

		/// <summary>
		/// Node role that provides style applied to the notification badge
		/// </summary>
		public const string NotificationBadge = "NotificationBadge";

		#endregion NotificationBadgeRoleNames

		#region ColorPicker RoleNames

		/// <summary>
		/// Node role that provides style applied to the color palette.
		/// </summary>
		public const string UltraColorPalette = "UltraColorPalette";

		/// <summary>
		/// Node role that provides style applied to the color palette prompt area.
		/// </summary>        
		public const string UltraColorPaletteLabel = "UltraColorPaletteLabel";

		/// <summary>
		/// Node role that provides style applied to the color palette text box.
		/// </summary>
		public const string UltraColorPaletteTextBox = "UltraColorPaletteTextBox";

		/// <summary>
		/// Node role that provides style applied to the color palette custom palette.
		/// </summary>
		public const string UltraColorPaletteCustomPalette = "UltraColorPaletteCustomPalette";

		#endregion ColorPicker RoleNames

		#region Peek RoleNames

		/// <summary>
		/// Node role that provides style applied to the Peek control.
		/// </summary>
		public const string PeekControl = "PeekControl";

		/// <summary>
		/// Node role that provides style applied to the Peek control caption.
		/// </summary>
		public const string PeekCaption = "PeekCaption";

		#endregion Peek RoleNames


		/// <summary>
		/// Node role that provides style applied to the SpinButtonUI elemnts buttons.
		/// </summary>
		/// <param name="buttonTypes">The spin button types.</param>
		/// <returns>The role names for the specified spin button types.</returns>
		public static string[] GetSpinButtonRoles( SpinButtonTypes buttonTypes )
		{
			// Delegates entirely to SpinScrollButtonUIElement, so the names returned depend on
			// that method.
			return SpinScrollButtonUIElement.GetSpinButtonRoles( buttonTypes );
		}
	}

	#endregion UIRoleNames
}
