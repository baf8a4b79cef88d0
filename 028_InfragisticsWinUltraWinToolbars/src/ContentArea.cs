using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ContentArea class

    /// <summary>
    /// Represents the settings related to content area.
    /// </summary>
    [TypeConverter( typeof( ExpandableObjectConverter ) )]
	[Serializable()]
	public class ContentArea : Infragistics.Shared.SubObjectBase, ISerializable, IDeserializationCallback, IKeyTipContainer
	{
		/// <summary>
		/// Owning menu; set by the constructor or by Initialize, and cleared on dispose, so members
		/// that dereference BackStage must not run after disposal.
		/// </summary>
		private ApplicationMenu2010 backStage;
		private ContentAreaSettings settings;
		/// <summary>
		/// Created lazily by SettingsResolved and only dropped on dispose; it is never rebuilt when
		/// settings change.
		/// </summary>
		private ContentAreaSettingsResolved settingsResolved;
        /// <summary>
        /// Field initializers run in the deserialization constructor too, so a missing
        /// "DistanceFromTop" entry leaves the default of 20.
        /// </summary>
        private int distanceFromTop = DefaultDistanceFromTop;
        private int spaceBetweenColumns = DefaultSpaceBetweenColumns;

        private const int DefaultDistanceFromTop = 20;
        private const int DefaultSpaceBetweenColumns = 27;

		#region Constructor

		/// <summary>
		/// The owning menu must be non-null here, because the property setters dereference
		/// BackStage.BackStageManager.
		/// </summary>
		internal ContentArea( ApplicationMenu2010 backStage )
		{
			this.Initialize( backStage );
		}
		#endregion //Constructor

        #region Deserialization Constructor

        /// <summary>
        /// Initializes a new <see cref="ContentArea"/> 
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected ContentArea( SerializationInfo info, StreamingContext context )
        {
         	// Only entries that were written are present, because GetObjectData skips values still
         	// at their defaults. Unknown names are ignored.
         	foreach ( SerializationEntry entry in info )
            {
                switch ( entry.Name )
                {
					case "Settings":
                        // The handler is attached in OnDeserialization, not here, so no change
                        // notifications flow from the settings until that callback runs.
                        this.settings = (ContentAreaSettings)Utils.DeserializeProperty(entry, typeof(ContentAreaSettings), this.settings);
						break;
                    case "DistanceFromTop":
						this.distanceFromTop = (int)Utils.DeserializeProperty(entry, typeof(int), this.distanceFromTop);
						break;
					case "SpaceBetweenColumns":
						this.spaceBetweenColumns = (int)Utils.DeserializeProperty(entry, typeof(int), this.spaceBetweenColumns);
						break;
					case "Tag":
						base.DeserializeTag( entry );
						break;
                }
			}
        }
        #endregion //Deserialization Constructor

        #region OnDispose

        /// <summary>
		/// Called when the object is being disposed.
		/// </summary>
		protected override void OnDispose()
		{
			if ( this.settings != null )
			{
				// Unhook before disposing so that the settings' own teardown cannot call back into
				// this object.
				this.settings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.settings.Dispose();
				this.settings = null;
			}

			this.settingsResolved = null;
			this.backStage = null;
			base.OnDispose();
		}
		#endregion //OnDispose	
        
		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property of a sub-object has been changed.
		/// </summary>
		/// <param name="propChange">Encapsulates information regarding the property change.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			PropertyIds propId;

			// Only changes from the settings object get a known id; any other source is passed on
			// with -1 so listeners still hear of it.
			if ( propChange.Source == this.settings )
				propId = PropertyIds.MenuSettings;
			else
				propId = (PropertyIds)(-1);

			this.NotifyPropChange( propId, propChange );
		}
		#endregion //OnSubObjectPropChanged	
 
		#region ToString

		/// <summary>
		/// Returns a string representation of this object.
		/// </summary>
		/// <returns>An empty string.</returns>
		public override string ToString()
		{
			// Returns empty so the property grid shows a blank value next to the expandable node.
			return string.Empty;
        }
		#endregion //ToString

        #region DistanceFromTop
        
		/// <summary>
		/// Indicates how far the content area is from the top of the BackStageView.
		/// </summary>
		[LocalizedDescription( "LD_ContentArea_P_DistanceFromTop" )]
		[LocalizedCategory( "LC_Appearance" )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int DistanceFromTop
		{
			get
			{
				return this.distanceFromTop;
			}
			set
			{
				// Equal values return early, so range checks and notifications only happen on a
				// real change.
				if (this.distanceFromTop != value)
				{
                    // Zero is allowed; only negative values are rejected, and the field is left
                    // unchanged when they are.
                    if( value < 0 )
                        throw new ArgumentOutOfRangeException( SR.GetString( "ContentArea_MinimumDistanceFromTop_Exception" ) );

                    this.distanceFromTop = value;

                    // Dirtying the cached size makes the next BackStageSize read recalculate using
                    // the new offset, which is added to the height.
                    this.BackStage.BackStageManager.DirtyBackStageSize();

                    this.NotifyPropChange( PropertyIds.DistanceFromTop );
                }
			}
		}

        /// <summary>
        /// Resets <see cref="DistanceFromTop"/> back to the default 20 indicating that the content area is 20
        /// pixels from the top of the <see cref="BackStageView"/>.
        /// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDistanceFromTop()
		{
			// Goes through the setter, so resetting from a non-default value also dirties the size
			// and raises a change notification.
			this.DistanceFromTop = DefaultDistanceFromTop;
        }

        /// <summary>
        /// Specifies whether a value has been assigned to <see cref="DistanceFromTop"/>.
        /// </summary>
        /// <returns>This method returns true if the property value is not the default 20 and should be persisted</returns>
        protected bool ShouldSerializeDistanceFromTop()
        {
            return DefaultDistanceFromTop != this.distanceFromTop;
        }
		#endregion //DistanceFromTop

        #region Settings

        /// <summary>
		/// Returns a reference to the settings related to how the content area is displayed. (Read-Only)
		/// </summary>
		/// <value>
		/// Returns an object cache of settings that can be applied to content areas.
		/// </value>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		[ LocalizedDescription( "LD_ApplicationMenu2010ContentArea_P_Settings" ) ]
		[ LocalizedCategory( "LC_Appearance" ) ]
		public ContentAreaSettings Settings
		{
			get
			{
				// Created on first access, so merely reading Settings makes HasSettings true. Code
				// that only checks for values should use HasSettings.
				if ( this.settings == null )
				{
					this.settings = new ContentAreaSettings( this );
					this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.settings;
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="Settings"/> property has been initialized.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasSettings
		{
			get { return null != this.settings; }
		}

		/// <summary>
		/// Returns true if the <see cref="Settings"/> should be serialized.
		/// </summary>
		/// <returns>True if settings has a non-default value that should be persisted.</returns>
		public bool ShouldSerializeSettings()
		{
			// A settings object that exists but holds only defaults is not persisted.
			return this.settings != null && this.settings.ShouldSerialize();
		}

		/// <summary>
		/// Resets <see cref="Settings"/> back to default values.
		/// </summary>
		public void ResetSettings()
		{
			if (this.settings != null)
				this.settings.Reset();
		}
		#endregion //Settings

        #region SpaceBetweenColumns

        /// <summary>
        /// Space between the main content, and possibly the padding column.
        /// </summary>
        [LocalizedDescription("LD_ContentArea_P_SpaceBetweenColumns")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int SpaceBetweenColumns
        {
            get
            {
                return this.spaceBetweenColumns;
            }
            set
            {
                if (this.spaceBetweenColumns != value)
                {
                    // As with DistanceFromTop, zero is valid and negative values throw before any
                    // state changes.
                    if (value < 0)
                        throw new ArgumentOutOfRangeException(SR.GetString("ContentArea_MinimumSpaceBetweenColumns_Exception"));

                    this.spaceBetweenColumns = value;

                    // This spacing is multiplied by the number of menu columns plus one in the
                    // size calculation. For example, 2 menus at 27 add 81 pixels.
                    this.BackStage.BackStageManager.DirtyBackStageSize();

                    this.NotifyPropChange(PropertyIds.SpaceBetweenColumns);
                }
            }
        }

        /// <summary>
        /// Resets <see cref="SpaceBetweenColumns"/> to it's default value of 27.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetSpaceBetweenColumns()
        {
            this.SpaceBetweenColumns = DefaultSpaceBetweenColumns;
        }

        /// <summary>
        /// Specifies whether a value has been assigned to <see cref="SpaceBetweenColumns"/>.
        /// </summary>
        /// <returns>This method returns true if the property value is not the default 27 and should be persisted</returns>
        protected bool ShouldSerializeSpaceBetweenColumns()
        {
            return DefaultSpaceBetweenColumns != this.spaceBetweenColumns;
        }
        #endregion //SpaceBetweenColumns
        #region BackStage

        internal ApplicationMenu2010 BackStage
        {
            get { return this.backStage; }
        }
        #endregion //BackStage

        #region SettingsResolved
        /// <summary>
        /// The resolved settings used to control column area appearance.
        /// </summary>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        [ Browsable( false ) ]
        internal ContentAreaSettingsResolved SettingsResolved
        {
            get
            {
                if (null == this.settingsResolved)
                    this.settingsResolved = new ContentAreaSettingsResolved(this);

                return this.settingsResolved;
            }
        }
        #endregion // SettingsResolved


        #region ToolbarsManager

        // Returns null while the toolbars manager is initializing.
        internal UltraToolbarsManager ToolbarsManager
        {
            get
            {
                // While the manager is initializing this returns null, and style resolution then
                // receives a null manager.
                UltraToolbarsManager mgr = this.BackStage.Ribbon.ToolbarsManager;

                if (mgr.Initializing)
                    return null;

                // Reads the same chain again; the result matches mgr.
                return this.BackStage.Ribbon.ToolbarsManager;
            }
        }

        #endregion // ToolbarsManager

        /// <summary>
        /// Resets all properties and events back to their default settings.
        /// </summary>
		public void Reset()
		{
			// Each reset goes through its property's setter, so any value that changes raises its
			// own notification.
			this.ResetSettings();
            this.ResetSpaceBetweenColumns();
            this.ResetDistanceFromTop();
			this.ResetTag();
		}

		/// <summary>
		/// This member is for internal use only.
		/// </summary>
		/// <returns>Returns true if any instance properties it has should be serialized.</returns>
		public bool ShouldSerialize()
		{
			// Short-circuit order does not matter; the result is true if any one part is
			// non-default.
			return this.ShouldSerializeSettings() ||
                   this.ShouldSerializeSpaceBetweenColumns() ||
                   this.ShouldSerializeDistanceFromTop() ||
				   this.ShouldSerializeTag();
		}

		internal void Initialize( ApplicationMenu2010 backStage )
		{
			this.backStage = backStage;

			// Settings created before the owner was known are re-pointed at this instance.
			if ( this.settings != null )
				this.settings.Initialize( this);
		}

		#region ResolveAppearance

		/// <summary>
		/// Resolves this objects properties from the correct control-level object, or the default if one does not exist on the control.  Control-level appearances provide an alternative to using named styles.  We must use the same resolution that named styles use.  We are also responsible for applying the default properties if we do not manage to get a value.
		/// </summary>
		/// <param name="appearance">The AppearanceData structure whose unresolved properties will be updated according to the resolved values of this object.</param>
		/// <param name="requestedProps">The properties that are to be resolved.</param>
        /// <remarks>
        /// <para class="note"><b>Note:</b> After this call the AppearanceData structure will contain the resolved properties.</para>
        /// </remarks>
        internal void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The resolution order computed here is overwritten by the out parameter of GetRole on
            // the next line.
            ResolutionOrderInfo roi = StyleUtils.GetResolutionOrder(this.ToolbarsManager);

            UIRole role = StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.ApplicationMenu2010ContentArea, out roi);

            // Whichever of the before-style and after-style passes runs first wins, because
            // MergeData and role resolution only fill properties still requested.
            if (roi.UseStyleBefore && role != null)
            {
                // We don't have any pairs so just use the default state
                //
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
            }

            // HasSettings is checked first so that resolving appearance never creates a settings
            // object as a side effect.
            if (roi.UseControlInfo && this.HasSettings == true && this.Settings.HasAppearance)
            {
                this.Settings.Appearance.MergeData(ref appearance, ref requestedProps);
            }

            if (roi.UseStyleAfter && role != null)
            {
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
            }

            // Mark the appearance flags as resolved because we don't be asking the app. style to resolve and we want control to apply the defaults
            if ((requestedProps & AppearancePropFlags.BackColor) != 0)
            {
                if( this.BackStage.DisplayStyleResolved == ApplicationMenu2010DisplayStyle.Office2013 )
                    appearance.BackColor = Office2013ColorTable.Colors.ApplicationMenu2010ContentAreaBackGroundColor;
                else
                    appearance.BackColor = Office2010ColorTable.Colors.ApplicationMenu2010ContentAreaBackGroundColor;                    

                // XOR clears the flag; it is safe only because the enclosing check proved the bit
                // is set.
                requestedProps ^= AppearancePropFlags.BackColor;
            }

            if ((requestedProps & AppearancePropFlags.BackGradientAlignment) != 0)
            {
                appearance.BackGradientAlignment = GradientAlignment.Element;
                requestedProps ^= AppearancePropFlags.BackGradientAlignment;
            }
        }

		#endregion //ResolveAppearance

		#region Private Methods

		private UltraToolbarsManager GetToolbarsManager()
		{
            ApplicationMenu2010 backStage = this.backStage;

            if (backStage == null)
                return null;
            
			Ribbon ribbon = backStage.ribbon;

			if (ribbon == null)
				return null;

            return ribbon.ToolbarsManager;
        }

        #endregion //Private Methods	

        #region IDeserializationCallback Members

        /// <summary>
        /// Re-attaches the change handler that the deserialization constructor could not attach.
        /// </summary>
        void IDeserializationCallback.OnDeserialization(object sender)
        {
            if (null != this.settings)
                this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
        }

        #endregion // IDeserializationCallback Members

        #region IKeyTipContainer Members

        void IKeyTipContainer.Deactivate()
        {
        }

        IKeyTipProvider[] IKeyTipContainer.GetKeyTipProviders()
        {
            // GenerateMenuInfoList will have posted an invalidation if the 
            // menu to display changed but we need to ensure that the paint 
            // is done sooner so the keytips are properly located. We'll check 
            // to see if we are dealing with the backstage tool
            // and ensure that the element is validated early.
            BackStageViewControl bsc = this.BackStage.BackStageMenuAgent.PopupControl as BackStageViewControl;

            // Forces child elements to be built now, so key tip positions reflect the current menu
            // list rather than a pending invalidation.
            if (null != bsc)
                bsc.DockArea.ControlElement.VerifyChildElements(true);

            // Passing true includes the first menu column, so this container supplies every tip
            // and parent tips are not reused.
            return this.BackStage.BackStageManager.GetKeyTipProviders(true);
        }

        bool IKeyTipContainer.ReuseParentKeyTips
        {
            get
            {
                // this will be the last one in the chain
                return false;
            }
        }

        #endregion // IKeyTipContainer Members

        #region ISerializable Members

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand,Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
        {
            if (this.ShouldSerializeSettings())
				Utils.SerializeProperty( info, "Settings", this.settings );

            if (this.ShouldSerializeDistanceFromTop())
				Utils.SerializeProperty(info, "DistanceFromTop", this.distanceFromTop);

            if (this.ShouldSerializeSpaceBetweenColumns())
				Utils.SerializeProperty(info, "SpaceBetweenColumns", this.spaceBetweenColumns);

            base.SerializeTag( info );
        }
        #endregion // ISerializable Members
    }

	#endregion //ContentArea class
}
