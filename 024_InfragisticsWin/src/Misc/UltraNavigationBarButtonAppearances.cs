namespace Infragistics.Win.Misc
{
    using System;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using Infragistics.Win;
    using Infragistics.Shared;

    #region UltraNavigationBarButtonAppearances

    /// <summary>
    /// This type defines a set of appearances that are exposed by the ActionButtonSettings and  the NavigationButtonSettings classes.
    /// </summary>
    public abstract class UltraNavigationBarButtonAppearances : ButtonAppearancesBase, ISerializable
    {
        #region Constructor

        /// <summary>
        /// The owner receives property change notifications through NotifyPropChange.
        /// </summary>
        internal UltraNavigationBarButtonAppearances(UltraWinNavigationBar.ISubObjectOwner owner)
            : base(owner)
        {
        }

        #endregion // Constructor

        #region Appearance

        /// <summary>
        /// Returns or sets a AppearanceBase object that is used to customize the look of buttons when they are in the Normal state.
        /// </summary>
        [LocalizedDescription("UltraNavigationBarButtonAppearances_P_Appearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase Appearance
        {
            get
            {
                // Each state's appearance sits in its own slot of the base class, chosen by an
                // index constant.
                return this.GetAppearance(BUTTON_APPEARANCE_INDEX);
            }
            set
            {
                // Listeners are notified only when the base reports a real change, so assigning
                // the same appearance again raises no notification.
                bool changed = this.SetAppearance(BUTTON_APPEARANCE_INDEX, value);

                if (changed)
                    this.NotifyPropChange(NavigationBarPropertyIds.Appearance);
            }
        }

        /// <summary>
        /// Indicates if the <see cref="Appearance"/> has been set.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasAppearance
        {
            get
            {
                int appIndex = BUTTON_APPEARANCE_INDEX;
                return this.GetHasAppearance(appIndex);
            }
        }

        /// <summary>
        /// Method used by the designer to determine if the <see cref="Appearance"/> should be persisted.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeAppearance()
        {
            int appIndex = BUTTON_APPEARANCE_INDEX;
            return this.GetShouldSerializeAppearance(appIndex);
        }

        /// <summary>
        /// Resets the <see cref="Appearance"/> to its default (unset) value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAppearance()
        {
            int appIndex = BUTTON_APPEARANCE_INDEX;
            this.ResetAppearance(appIndex);
        }
        #endregion //  Appearance

        #region HotTrackAppearance
	
        /// <summary>
        /// Returns or sets a AppearanceBase object that is used to customize the look of buttons when they are in the HotTrack state.
        /// </summary>
		[LocalizedDescription("UltraNavigationBarButtonAppearances_P_HotTrackAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase HotTrackAppearance
		{
			get
			{
                return this.GetAppearance(UltraNavigationBarButtonAppearances.BUTTON_HOTTRACK_APPEARANCE_INDEX);
			}
			set
			{
                // Setting the hot-track appearance notifies its own property id, so listeners can
                // tell which state's look changed.
                bool changed = this.SetAppearance(UltraNavigationBarButtonAppearances.BUTTON_HOTTRACK_APPEARANCE_INDEX, value);

                if (changed)
                    this.NotifyPropChange(NavigationBarPropertyIds.HotTrackAppearance);
            }
		}

        /// <summary>
        /// Indicates if the <see cref="HotTrackAppearance"/> has been set.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasHotTrackAppearance
        {
            get
            {
                int appIndex = UltraNavigationBarButtonAppearances.BUTTON_HOTTRACK_APPEARANCE_INDEX;
                return this.GetHasAppearance(appIndex);
            }
        }

        /// <summary>
        /// Method used by the designer to determine if the <see cref="HotTrackAppearance"/> should be persisted.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeHotTrackAppearance()
        {
            int appIndex = UltraNavigationBarButtonAppearances.BUTTON_HOTTRACK_APPEARANCE_INDEX;
            return this.GetShouldSerializeAppearance(appIndex);
        }

        /// <summary>
        /// Resets the <see cref="HotTrackAppearance"/> to its default (unset) value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetHotTrackAppearance()
        {
            int appIndex = UltraNavigationBarButtonAppearances.BUTTON_HOTTRACK_APPEARANCE_INDEX;
            this.ResetAppearance(appIndex);
        }
		#endregion //HotTrackAppearance
	
		#region PressedAppearance

        /// <summary>
        /// Returns or sets a AppearanceBase object that is used to customize the look of buttons when they are in the Pressed state.
        /// </summary>
		[LocalizedDescription("UltraNavigationBarButtonAppearances_P_PressedAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase PressedAppearance
		{
			get
			{
                return this.GetAppearance(UltraNavigationBarButtonAppearances.BUTTON_PRESSED_APPEARANCE_INDEX);
			}
			set
			{
                // Setting the pressed appearance notifies its own property id, separate from the
                // normal and hot-track ids.
                bool changed = this.SetAppearance(UltraNavigationBarButtonAppearances.BUTTON_PRESSED_APPEARANCE_INDEX, value);

                if (changed)
                    this.NotifyPropChange(NavigationBarPropertyIds.PressedAppearance);
            }
		}

        /// <summary>
        /// Indicates if the <see cref="PressedAppearance"/> has been set.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasPressedAppearance
        {
            get
            {
                int appIndex = UltraNavigationBarButtonAppearances.BUTTON_PRESSED_APPEARANCE_INDEX;
                return this.GetHasAppearance(appIndex);
            }
        }

        /// <summary>
        /// Method used by the designer to determine if the <see cref="PressedAppearance"/> should be persisted.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializePressedAppearance()
        {
            int appIndex = UltraNavigationBarButtonAppearances.BUTTON_PRESSED_APPEARANCE_INDEX;
            return this.GetShouldSerializeAppearance(appIndex);
        }

        /// <summary>
        /// Resets the <see cref="PressedAppearance"/> to its default (unset) value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetPressedAppearance()
        {
            int appIndex = UltraNavigationBarButtonAppearances.BUTTON_PRESSED_APPEARANCE_INDEX;
            this.ResetAppearance(appIndex);
        }
		#endregion //PressedAppearance

        #region OnDispose 

        /// <summary>
        /// Function for performing cleanup within a derived object's Dispose method.
        /// </summary>
        protected override void OnDispose()
        {
            // Releases all appearance slots held by the base class.
            this.DisposeAppearances();
        }

        #endregion

        #region GetObjectData

        /// <summary>
        /// Serializer data for the control.
        /// </summary>
        /// <remarks>
        /// This method is called when the Form is being serialized. The control's data is serialized and then deserialized 
        /// and a copy of the control is copied onto the clone of the form.
        /// </remarks>		
        /// <param name="info">Serialization information</param>
        /// <param name="context">Streaming context</param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Serialization is delegated to the base helper, so the appearance data saved here
            // matches what the deserialization constructor reads back.
            this.GetObjectDataHelper(info, context);
        }

        #endregion //GetObjectData
	
	    #region Constructor (Deserialization)

        /// <summary>
		/// Initializes a new <see cref="UltraNavigationBarButtonAppearances"/>
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected UltraNavigationBarButtonAppearances( SerializationInfo info, StreamingContext context ) : base(info,context)
        {
        }

		#endregion //Constructor (Deserialization)
	
    }
	#endregion //UltraNavigationBarButtonAppearances

	#region UltraNavigationBarActionButtonSettings

    /// <summary>
    /// This class contains the settings that are used by the UltraWinNavigationBar's ActionButton objects. 
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [LocalizedDescription("UltraNavigationBarActionButtonSettings_ClassDescription")]
    [Serializable()]
    public class UltraNavigationBarActionButtonSettings : UltraNavigationBarButtonAppearances, ISerializable
    {
		#region Constructor

		/// <summary>
		///  Initializes a new <see cref="UltraNavigationBarActionButtonSettings"/>
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected UltraNavigationBarActionButtonSettings( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context ) : base(info,context)
		{
		}

        /// <summary>
        /// Created with the navigation bar's sub-object owner, which receives this settings
        /// object's change notifications.
        /// </summary>
        internal UltraNavigationBarActionButtonSettings(UltraWinNavigationBar.ISubObjectOwner owner)
            : base(owner)
        {
        }

		#endregion //Constructor

		#region Overrides

        /// <summary>
        /// Function for performing cleanup within a derived object's Dispose method.
        /// </summary>
        protected override void OnDispose()
        {
            // dispose of the base class
            //
            base.OnDispose();
        }

            /// <summary>
            /// Serializer data for the control.
            /// </summary>
            /// <remarks>
            /// This method is called when the Form is being serialized. The control's data is serialized and then deserialized 
            /// and a copy of the control is copied onto the clone of the form.
            /// </remarks>		
            /// <param name="info">Serialization information</param>
            /// <param name="context">Streaming context</param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The interface is implemented again so this serializable subclass explicitly routes
            // serialization through the shared helper.
            this.GetObjectDataHelper(info, context);
        }

		#endregion //Overrides

    }
	#endregion //UltraNavigationBarActionButtonSettings
}
