#region Using directives
using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Security.Permissions;


using Infragistics.Shared.Serialization;
using Infragistics.Shared;
using Infragistics.Win;

#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	#region InstanceProps Class

    /// <summary>
    /// Represents an instance of a tool.
    /// </summary>
    /// <remarks>
    /// <para class="body">The <b>InstanceProps</b> object represents a particular instance of a <b>Tool</b> object within a <b>ToolbarBase</b> derived object. For example, the <b>ButtonToolInstanceProps</b> object contains information about a specific instance of a tool such as the location on the tool on the toolbar. In addition, you can use instance properties to specify the properties of a tool for a specific <b>ToolbarBase</b> derived object such as hiding text on a tool but visible text when the tool is on a different <b>ToolbarBase</b> derived object.</para>
    /// <para class="body">Each <b>Tool</b> object may have multiple instances each of which maintains display properties about which toolbar the tool is on. For more information see the help topics for the <b>InstanceProps</b> derived objects.</para>
    /// </remarks>
    [ TypeConverter(typeof(ExpandableObjectConverter)) ]
    [ Serializable() ]
	public sealed class InstanceProps : ToolPropsBase, ISerializable
	{
		#region Member Variables

		// Reference to associated tool
		private ToolBase					    tool;
		/// <summary>
		/// Holds the tool's DefaultIsFirstInGroup until set; ShouldSerializeIsFirstInGroup compares
		/// against that default, so only a differing value is saved.
		/// </summary>
		private bool						    isFirstInGroup;
		private DefaultableBoolean			    visible;
        private DefaultableBoolean              spring;
        /// <summary>
        /// True once IsFirstInGroup was set by the property or read from a stream. Initialize then
        /// keeps it instead of overwriting it with the tool's default.
        /// </summary>
        private bool                            isFirstInGroupInitialized; // do we always serialize IsFirstInGroup
        private RibbonToolSize                  preferredSizeOnRibbon;
        private RibbonToolSize                  minimumSizeOnRibbon;
        /// <summary>
        /// Defaults to true, so only a false value is serialized and Reset restores true.
        /// </summary>
        private bool                            recentlyUsed = true;
        /// <summary>
        /// Never null: the setter maps null to String.Empty, so callers can read Length without a
        /// null check.
        /// </summary>
        private string                          buttonGroup = String.Empty;

		#endregion Member Variables

		#region Constructors

		/// <summary>
		/// The tool may be null; then isFirstInGroup stays false, which
		/// ShouldSerializeIsFirstInGroup treats as the default.
		/// </summary>
		internal InstanceProps(ToolBase tool)
		{
			this.tool = tool;

			// Initialize the default values.
			//
			if ( tool != null )
			{
				this.isFirstInGroup = tool.DefaultIsFirstInGroup;
			}
        }

        #region Serialization Constructor

        /// <summary>
        /// Constructor used during deserialization.
        /// </summary>
        /// <param name="info">Serialized data.</param>
        /// <param name="context">Streaming context.</param>
        private InstanceProps( SerializationInfo info, StreamingContext context ) :
            base( info, context )
        {
            // Entries are matched by name, so unknown names are ignored and missing ones keep
            // their field initializers. For example, RecentlyUsed stays true and ButtonGroup stays
            // empty.
            foreach( SerializationEntry sEntry in info )
            {
                switch ( sEntry.Name )
                {
                    // Marks the value as loaded so the later Initialize call does not replace it
                    // with the tool's default.
                    case "IsFirstInGroup":
                        this.isFirstInGroup = (bool)Utils.DeserializeProperty( sEntry, typeof(bool), this.isFirstInGroup );
                        this.isFirstInGroupInitialized = true;
                        break;
                    case "RecentlyUsed":
                        this.recentlyUsed = (bool)Utils.DeserializeProperty( sEntry, typeof(bool), this.recentlyUsed );
                        break;
                    case "Spring":
                        this.spring = (DefaultableBoolean)Utils.DeserializeProperty( sEntry, typeof(DefaultableBoolean), this.spring );
                        break;
                    case "Visible":
                        this.visible = (DefaultableBoolean)Utils.DeserializeProperty( sEntry, typeof(DefaultableBoolean), this.visible );
                        break;
                    case "PreferredSizeOnRibbon":
                        this.preferredSizeOnRibbon = (RibbonToolSize)Utils.DeserializeProperty( sEntry, typeof(RibbonToolSize), this.preferredSizeOnRibbon );
                        break;
                    case "MinimumSizeOnRibbon":
                        this.minimumSizeOnRibbon = (RibbonToolSize)Utils.DeserializeProperty( sEntry, typeof(RibbonToolSize), this.minimumSizeOnRibbon );
                        break;

                    case "ButtonGroup":
                        this.buttonGroup = (string)Utils.DeserializeProperty( sEntry, typeof(string), this.buttonGroup );
                        break;
                }
            }
        }
        #endregion Serialization Constructor

		#endregion Constructors

        #region ISerializable Members

        /// <summary>
        /// Called when the object is being serialized.
        /// </summary>
        /// <param name="info">Serialized data.</param>
        /// <param name="context">Streaming context.</param>
        [ SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
        void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
        {
            // The base data is written first, then only the values that differ from their
            // defaults. A value that is not written is restored to its default when read back.
            base.GetObjectData( info, context );

            // When the tool is null this writes only a true value; otherwise it writes any value
            // that differs from the tool's default.
            if ( this.ShouldSerializeIsFirstInGroup() )
                Utils.SerializeProperty( info, "IsFirstInGroup", this.isFirstInGroup );

            if ( this.ShouldSerializeRecentlyUsed() )
                Utils.SerializeProperty( info, "RecentlyUsed", this.recentlyUsed );

            if ( this.ShouldSerializeSpring() )
                Utils.SerializeProperty( info, "Spring", this.spring );

            if ( this.ShouldSerializeVisible() )
                Utils.SerializeProperty( info, "Visible", this.visible );

            if ( this.ShouldSerializePreferredSizeOnRibbon() )
                Utils.SerializeProperty( info, "PreferredSizeOnRibbon", this.preferredSizeOnRibbon );

            if ( this.ShouldSerializeMinimumSizeOnRibbon() )
                Utils.SerializeProperty( info, "MinimumSizeOnRibbon", this.minimumSizeOnRibbon );

            if ( this.ShouldSerializeButtonGroup() )
                Utils.SerializeProperty( info, "ButtonGroup", this.buttonGroup );
        }
        #endregion ISerializable Members

		#region Base Class Overrides
	
		#region Initialize
		
		/// <summary>
		/// Called once the owning tool is known, for instance after deserialization. The tool
		/// reference must be set before the default is applied and before the base initializes.
		/// </summary>
		internal override void Initialize(ToolBase tool)
		{
			// Adjust the tool reference in case
			// we're serializing it.
			//
			this.tool = tool;

			// Adjust the defaults incase it changed.
            // If we are deserializing the InstanceProps, we should not set to be the default until after deserialization
            // is finished.
            if ( tool != null && !this.isFirstInGroupInitialized )
            {
				// Only runs if IsFirstInGroup was neither deserialized nor set, so a stored or
				// user-chosen value is never lost.
				this.isFirstInGroup = tool.DefaultIsFirstInGroup;
            }

			// Runs after the tool field is assigned, so the ToolbarsManager override resolves
			// through the new tool.
			base.Initialize( tool );
		}		

		#endregion Initialize

			#endregion Base Class Overrides

		#region Instance Properties

        #region ButtonGroup

        /// <summary>
        /// Returns/sets a value that uniquely identifies the group of buttons that should be treated as an exclusive group on a Ribbon (defaults to an empty string).
        /// </summary>
        /// <remarks>
        /// <p class="body">The <b>ButtonGroup</b> property of a ButtonToolInstanceProps object is used to make a group of ButtonTools behave like mutually exclusive checkable controls on the ribbon. Buttons which have the same value for their ButtonGroup property will be treated as a exclusive group. When any such button is pressed the button's IsChecked property will be set to true and all other buttons in the same ButtonGroup will have their IsChecked set to false. On a popup or QuickAccessToolbar these buttons will behave like any other ButtonTool.</p>
        /// <b>Note:</b>
        /// <br />A null string and an empty string are treated identically. Before comparing ButtonGroup values the UltraToolbarsManager will first trim their values.
        /// <b>Note:</b>
        /// <br />If setting the ButtonGroupProperty to empty string or null results in only a single button being in the given group then that button will no longer behave as part of a group and therefore would behave normally when checked. For example, consider the following levels of groups on ribbons where null represents a button with null ButtonGroup:
        /// <b>Note:</b>
        /// <br />Button 1: null (null group)
        /// Button 2: g1
        /// Button 3: g1
        /// Button 4: g2
        /// Button 5: NULL (null group)
        /// <b>Note:</b>
        /// <br />Arrows denote the action performed to yield the next level of groups.
        /// <b>Note:</b>
        /// <br />=&gt; change button 3 to null group.
        /// Button 1: null group
        /// Button 2: g1
        /// Button 3: null group (reset to null)
        /// Button 4: g2
        /// Button 5: null group (reset to null)
        /// button 2 is not in a group anymore
        /// => change button 5 to null group
        /// Button 1: null group
        /// Button 2: g1
        /// Button 3: g1
        /// Button 4: g2
        /// Button 5: null group (reset to null)
        /// => change button 1 to null group
        /// Button 1: null group (reset to null)
        /// VALID GROUPS
        /// Button 2: g1
        /// Button 3: g1
        /// no longer valid groups
        /// Button 4: g2
        /// Button 1: null group (reset to null)
        /// Button 5: null group (reset to null)
        /// Button 4 is not in a group anymore
        /// </remarks>
        [LocalizedDescription("LD_InstanceProps_P_ButtonGroup")]
		[LocalizedCategory("LC_Behavior")]
        public string ButtonGroup
        {
            get
            {
                return this.buttonGroup;
            }
            set
            {
                // Null and empty string are stored the same way, so setting null on an empty group
                // does not raise a change notification.
                if (value == null)
                    value = string.Empty;

                if (value != this.buttonGroup)
                {
                    // Checked only when the value actually changes; assigning the current value
                    // never throws.
                    this.VerifyCanBeModified();

                    this.buttonGroup = value;

                    this.NotifyPropChange(PropertyIds.ButtonGroup);
                }
            }
        }

        /// <summary>
        /// Returns true if the ButtonGroup property should be serialized. Used by the PropertySerializer object.
        /// </summary>
        /// <returns>True if the ButtonGroup property should be serialized.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeButtonGroup()
        {
            // Any non-empty text is serialized, including text of only spaces.
            return this.buttonGroup != null && this.buttonGroup.Length > 0;
        }

        /// <summary>
        /// Resets the ButtonGroup property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetButtonGroup()
        {
            this.ButtonGroup = String.Empty;
        }
        #endregion //ButtonGroup

        #region IsFirstInGroup

		/// <summary>
		/// Specifies whether the tool should be displayed as the first item in a contiguous group of tools (defaults to False).
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>IsFirstInGroup</b> property of a <b>ToolInstanceProps</b> object is used to determine whether the associated tool will be displayed as the first item in a contiguous group of tools. If this property is set to <b>True</b> the tool will be drawn with a separating line dividing the tool from the preceding tool if the preceding tool is not also the first one in a group.</p>
		/// </remarks>
		[LocalizedDescription("LD_InstanceProps_P_IsFirstInGroup")]
		[LocalizedCategory("LC_Behavior")]
		public bool IsFirstInGroup
		{
			get
			{
				return this.isFirstInGroup;
			}
			set
			{
				if (value != this.isFirstInGroup)
				{
					this.VerifyCanBeModified();

					this.isFirstInGroup = value;
					this.isFirstInGroupInitialized = true;

					this.NotifyPropChange(PropertyIds.IsFirstInGroup);
				}
			}
		}

        /// <summary>
        /// Returns true if the IsFirstInGroup property should be serialized. Used by the PropertySerializer object.
        /// </summary>
        /// <returns>True if the IsFirstInGroup property should be serialized.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeIsFirstInGroup()
        {
			// The default follows the tool. If the tool's DefaultIsFirstInGroup is true, a false
			// value is the one that gets serialized.
			if (this.tool != null)
				return this.isFirstInGroup != this.tool.DefaultIsFirstInGroup;
			else
				return this.isFirstInGroup;
        }

        /// <summary>
        /// Resets the IsFirstInGroup property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetIsFirstInGroup()
        {
            // This resets to the tool's DefaultIsFirstInGroup, or to false when there is no tool,
            // so the result is not serialized. It also sets isFirstInGroupInitialized through the
            // setter, but only if the value changes.
            this.IsFirstInGroup = this.tool != null ? this.tool.DefaultIsFirstInGroup : false;
        }
		#endregion IsFirstInGroup

        #region MinimumSizeOnRibbon

        /// <summary>
        /// Returns/sets the smallest the tool is allowed to be when displayed on a ribbon. Defaults to PreferredSizeOnRibbon.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <b>MinimumSizeOnRibbon</b> specifies the smallest that the tool is allowed to be when displayed on a <b>RibbonTab</b>'s <b>RibbonGroup</b> object. Only tools that can be resized will be affected by this property. Specifying a value of 'Default' or setting it to be greater than <see cref="PreferredSizeOnRibbon"/> will cause it to use its PreferredSizeOnRibbon value.</p>
        /// </remarks>
        /// <seealso cref="PreferredSizeOnRibbon"/>
        [LocalizedDescription("LD_InstanceProps_P_MinimumSizeOnRibbon")]
        [LocalizedCategory("LC_Behavior")]
        public RibbonToolSize MinimumSizeOnRibbon
        {
            get
            {
                return this.minimumSizeOnRibbon;
            }
            set
            {
                // VerifyCanBeModified and the enum check run only on a change. An undefined value
                // that equals the stored one is ignored without throwing.
                if (value != this.minimumSizeOnRibbon)
                {
                    this.VerifyCanBeModified();

                    // A cast integer outside RibbonToolSize is rejected, and the stored value
                    // stays unchanged.
                    if (!Enum.IsDefined(typeof(RibbonToolSize), value))
                        throw new InvalidEnumArgumentException("value", (int)value, typeof(RibbonToolSize));

                    this.minimumSizeOnRibbon = value;

                    this.NotifyPropChange(PropertyIds.MinimumSizeOnRibbon);
                }
            }
        }

        /// <summary>
        /// Returns true if the MinimumSizeOnRibbon property should be serialized. Used by the PropertySerializer object.
        /// </summary>
        /// <returns>True if the MinimumSizeOnRibbon property should be serialized.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeMinimumSizeOnRibbon()
        {
            // Default means "use PreferredSizeOnRibbon", so only explicit sizes are stored.
            return this.minimumSizeOnRibbon != RibbonToolSize.Default;
        }

        /// <summary>
        /// Resets the MinimumSizeOnRibbon property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMinimumSizeOnRibbon()
        {
            this.MinimumSizeOnRibbon = RibbonToolSize.Default;
        }
        #endregion //MinimumSizeOnRibbon

        #region PreferredSizeOnRibbon

        /// <summary>
        /// Returns/sets the size the tool should use on a ribbon when no adjusting is being performed. Defaults to the PreferredSizeOnRibbon value of the tool.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <b>PreferredSizeOnRibbon</b> property specifies the size that this tool should occupy in the <see cref="Infragistics.Win.UltraWinToolbars.RibbonGroup"/> that is currently displaying it. A setting of <see cref="Infragistics.Win.UltraWinToolbars.RibbonToolSize.Default"/> indicates that the value of the <see cref="Infragistics.Win.UltraWinToolbars.ToolBase.PreferredSizeOnRibbon"/> on the tool shared by this InstanceProps should be used instead.</p>
        /// </remarks>
        /// <seealso cref="RibbonGroup"/>
        /// <seealso cref="Infragistics.Win.UltraWinToolbars.InstanceProps.MinimumSizeOnRibbon"/>
        /// <seealso cref="Infragistics.Win.UltraWinToolbars.RibbonToolSize"/>
        [LocalizedDescription("LD_InstanceProps_P_PreferredSizeOnRibbon")]
        [LocalizedCategory("LC_Behavior")]
        public RibbonToolSize PreferredSizeOnRibbon
        {
            get
            {
                return this.preferredSizeOnRibbon;
            }
            set
            {
                if (value != this.preferredSizeOnRibbon)
                {
                    this.VerifyCanBeModified();

                    if (!Enum.IsDefined(typeof(RibbonToolSize), value))
                        throw new InvalidEnumArgumentException("value", (int)value, typeof(RibbonToolSize));

                    this.preferredSizeOnRibbon = value;

                    this.NotifyPropChange(PropertyIds.PreferredSizeOnRibbon);
                }
            }
        }

        /// <summary>
        /// Returns true if the PreferredSizeOnRibbon property should be serialized. Used by the PropertySerializer object.
        /// </summary>
        /// <returns>True if the PreferredSizeOnRibbon property should be serialized.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializePreferredSizeOnRibbon()
        {
            // Default means the tool's own PreferredSizeOnRibbon applies, so it is not stored.
            return this.preferredSizeOnRibbon != RibbonToolSize.Default;
        }

        /// <summary>
        /// Resets the PreferredSizeOnRibbon property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetPreferredSizeOnRibbon()
        {
            this.PreferredSizeOnRibbon = RibbonToolSize.Default;
        }
        #endregion //PreferredSizeOnRibbon

        #region RecentlyUsed
        /// <summary>
        /// Returns/sets whether this instance of a tool should be considered recently used (defaults to True).
        /// </summary>
        /// <remarks>
        /// <p class="body">When a tool, with its <b>Tool.RecentlyUsedTools</b> property set to true, is placed on a <see cref="RecentlyUsedToolsMenuTool"/> is it placed in the recently used tools menu. All instances of the tool will share that one time expanded copy. This property allows you to specify that a particular instance should not be placed in the recently used tools menu.</p>
        /// </remarks>
        /// <seealso cref="RecentlyUsedToolsMenuTool"/>
        /// <seealso cref="RecentlyUsedToolsMenuTool.DisplayRecentlyUsedList"/>
        /// <seealso cref="RecentlyUsedToolsMenuTool.MaxRecentlyUsedToolDisplayCount"/>
        [LocalizedDescription("LD_InstanceProps_P_RecentlyUsed")]
        [LocalizedCategory("LC_Appearance")]
        public bool RecentlyUsed
        {
            get
            {
                return this.recentlyUsed;
            }
            set
            {
                if (value != this.recentlyUsed)
                {
                    this.VerifyCanBeModified();

                    this.recentlyUsed = value;

                    this.NotifyPropChange(PropertyIds.RecentlyUsed);
                }
            }
        }

        /// <summary>
        /// Returns true if the RecentlyUsed property should be serialized. Used by the PropertySerializer object.
        /// </summary>
        /// <returns>True if the RecentlyUsed property should be serialized.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeRecentlyUsed()
        {
            // Only false is stored, because true is the field's initial value.
            return !this.recentlyUsed;
        }

        /// <summary>
        /// Resets the RecentlyUsed property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetRecentlyUsed()
        {
            this.RecentlyUsed = true;
        }
        #endregion RecentlyUsed

        #region Spring
        
		/// <summary>
		/// Returns or sets a value that determines if the tool should occupy the extra space on the toolbar or not ( defaults to false ).
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>Spring</b> property of a <b>ToolInstanceProps</b> object is used to determine if the related tool instance should occupy the extra space on the <b>ToolbarBase</b> object. If more than one tool in a row has been designated as a spring tool the extra space on the toolbar is equally distributed between those tools although leaving a minimum space between tools on different toolbars (determined by the <b>ToolbarGroupSpacingLength</b> property of the <b>UltraToolbarsManager</b>).</p>
		/// <p class="body">Note that the <b>Spring</b> property is associated with a normally hidden spring button. It is possible to change the visible property of spring to make the spring actually visible. This will generally yield unpredictable results however, and is not recommended. Use the spring button as directed and it should work as intended.</p>
		/// </remarks>
		[LocalizedDescription("LD_InstanceProps_P_Spring")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean Spring
		{
			get
			{
				return this.spring;
			}
			set
			{
				if (value != this.spring)
				{
					this.VerifyCanBeModified();

					// DefaultableBoolean is validated here, unlike the boolean properties, since
					// integer casts can yield undefined values.
					if (!Enum.IsDefined(typeof(DefaultableBoolean), value))
						throw new InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_9"));

					this.spring = value;

					this.NotifyPropChange(PropertyIds.Spring);
				}
			}
		}

        /// <summary>
        /// Returns true if the Spring property should be serialized. Used by the PropertySerializer object.
        /// </summary>
        /// <returns>True if the Spring property should be serialized.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeSpring()
        {
            // Default is the unset state and is not stored.
            return this.spring != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Resets the Spring property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetSpring()
        {
            this.Spring = DefaultableBoolean.Default;
        }
		#endregion Spring

		#region Tool

		/// <summary>
		/// The <see cref="ToolBase"/> this object represents an instance of.
		/// </summary>
		/// <remarks>
		/// <p class="body">This read-only property returns a reference to the associated <b>Tool</b> object.</p>
		/// </remarks>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		protected internal override ToolBase Tool
		{
			get
			{
				return this.tool;
			}
		}

		#endregion Tool

        #region Visible

		/// <summary>
		/// Returns or sets a value that determines whether the tool is visible or not on the associated <b>ToolbarBase</b> object (defaults to visible).
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>Visible</b> property of a <b>ToolInstanceProps</b> object is used to determine if the corresponding associated tool is visible or not on the associated <b>ToolbarBase</b> object.</p>
		/// </remarks>
		[LocalizedDescription("LD_InstanceProps_P_Visible")]
		[LocalizedCategory("LC_Appearance")]
		public DefaultableBoolean Visible
		{
			get
			{
				return this.visible;
			}
			set
			{
				if (value != this.visible)
				{
					this.VerifyCanBeModified();

					if (!Enum.IsDefined(typeof(DefaultableBoolean), value))
						throw new InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_10"));

					this.visible = value;

					this.NotifyPropChange(PropertyIds.Visible);
				}
			}
		}

        /// <summary>
        /// Returns true if the Visible property should be serialized. Used by the PropertySerializer object.
        /// </summary>
        /// <returns>True if the Visible property should be serialized.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeVisible()
        {
            // Default is the unset state and is not stored.
            return this.visible != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Resets the Visible property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetVisible()
        {
            this.Visible = DefaultableBoolean.Default;
		}
		#endregion Visible

		#endregion Instance Properties

		#region Methods

		#region ResolveToolbarsManager

		// Resolves the ToolbarsManager through the tool,
		// since there may be no tool to resolve it from.
		//
		internal protected override UltraToolbarsManager ToolbarsManager
		{
			get
			{
				// An instance with no tool has no manager, so callers must handle null.
				if (this.tool != null)
					return this.tool.ToolbarsManager;

				return null;
			}
		}
		#endregion ResolveToolbarsManager

		#region Reset
        /// <summary>
        /// Used to reset the properties of a <b>ToolInstanceProps</b> object to their default values.
        /// </summary>
        public override void Reset()
        {
            // The base properties are reset first. Each Reset call below goes through its setter,
            // so a change raises its own notification and may throw from VerifyCanBeModified.
            base.Reset( );

            this.ResetIsFirstInGroup( );
            this.ResetRecentlyUsed( );
            this.ResetSpring( );
            this.ResetVisible( );
            this.ResetPreferredSizeOnRibbon( );
            this.ResetMinimumSizeOnRibbon( );
            this.ResetButtonGroup();
        }
		#endregion Reset

		#region Clone
        /// <summary>
        /// Creates a copy of the InstanceProps
        /// </summary>
        /// <param name="owningTool">The tool that owns the new props</param>
        /// <returns>An InstanceProps object.</returns>
        internal InstanceProps Clone(ToolBase owningTool)
		{
			// The new props get owningTool's default for IsFirstInGroup, which InitializeFrom then
			// overwrites with the source value.
			InstanceProps newProps = new InstanceProps(owningTool);

			// InitializeFrom copies isFirstInGroup but not isFirstInGroupInitialized, so a later
			// Initialize may replace the cloned value with the tool's default.
			newProps.InitializeFrom(this);
			return newProps;
		}
		#endregion // Clone

			#region CopyMergeProps

			/// <summary>
            /// Only copies a subset of the instance properties, typically those changed via customization 
			/// </summary>
			/// <param name="props"></param>
			internal void CopyMergeProps(InstanceProps props)
			{
				// A null source leaves this object unchanged.
				if (props == null)
					return;

                // The fields are written directly, without VerifyCanBeModified or change
                // notifications. Callers must refresh the display themselves.
                this.buttonGroup = props.buttonGroup;
                this.preferredSizeOnRibbon = props.preferredSizeOnRibbon;
                this.minimumSizeOnRibbon = props.minimumSizeOnRibbon;
			}
			#endregion // CopyMergeProps 
        
		#region InitializeFrom

        /// <summary>
        /// Intializes the source properties from the given ToolInstanceProps
        /// </summary>
        /// <param name="sourceProps">The ToolInstanceProps object the source properties should be copied from</param>
		internal void InitializeFrom(InstanceProps sourceProps)
		{
			// Requires a non-null source; it is dereferenced without a check.
			base.InitializeFrom(sourceProps);

			this.isFirstInGroup = sourceProps.isFirstInGroup;
			this.recentlyUsed = sourceProps.RecentlyUsed;
			this.spring = sourceProps.Spring;
			this.visible = sourceProps.Visible;
			// The Tag value is copied by reference.
			this.tagValue = sourceProps.Tag;
			this.preferredSizeOnRibbon = sourceProps.preferredSizeOnRibbon;
			this.minimumSizeOnRibbon = sourceProps.minimumSizeOnRibbon;
            this.buttonGroup = sourceProps.buttonGroup;
		}

		#endregion InitializeFrom

        #region ShouldSerialize
        /// <summary>
        /// Returns a boolean indicating if serialization is necessary
        /// </summary>
        /// <returns></returns>
        protected internal override bool ShouldSerialize()
        {
            // Evaluation stops at the first true term, so the order of the checks does not change
            // the result.
            return base.ShouldSerialize() ||
                this.ShouldSerializeIsFirstInGroup() ||
                this.ShouldSerializeRecentlyUsed() ||
                this.ShouldSerializeSpring() ||
                this.ShouldSerializePreferredSizeOnRibbon() ||
				this.ShouldSerializeMinimumSizeOnRibbon() ||
				this.ShouldSerializeButtonGroup() ||
                this.ShouldSerializeVisible();
        }
        #endregion
            
		#endregion Methods
    }

    #endregion InstanceProps Class    
}
