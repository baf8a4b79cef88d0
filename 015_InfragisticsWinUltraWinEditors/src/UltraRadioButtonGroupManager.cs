using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization;

using Infragistics;
using Infragistics.Shared;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// A Component that manages how UltraRadioButtons behave in groups and allows the developer to choose how
    /// UltraRadioButtonGroupManager behave.
    /// </summary>	

    [ToolboxBitmap( typeof( Infragistics.Win.UltraWinEditors.UltraTextEditor ), "ToolboxBitmaps.CLR2.UltraRadioButtonGroupManager.png" )]
    [LicenseProvider( typeof( UltraLicenseProvider ) ), UltraLicense( "UltraRadioButtonGroupManager")]
    [Designer( "Infragistics.Win.UltraColorPalette.Design.UltraRadioButtonGroupManagerDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( IDesigner ) )]
    [LocalizedDescription( "LD_UltraRadioButtonGroupManager" )]
    [ToolboxItemFilter( "System.Windows.Forms" )]
	public class UltraRadioButtonGroupManager : UltraComponentBase, IUltraLicensedComponent, System.ComponentModel.ISupportInitialize, IDeserializationCallback
	{
        /// <summary>
        /// Keys the SelectionChanged delegate in the component's shared event list; a private
        /// object instance cannot collide with keys used by other components.
        /// </summary>
        private static readonly object EVENT_SELECTIONCHANGED = new object();

        /// <summary>
        /// Ids index the appearances held by the appearances manager, so their order must match the
        /// order of AppearancesManagerPropIds.
        /// </summary>
        private enum AppearanceIds
        {
            Appearance,

            HotTrackingAppearance,

            CheckedAppearance,
        }

        #region FIELDS

        private UltraLicense license;
        private System.ComponentModel.IContainer container;
        private UltraRadioButtonGroupManagerEventManager eventManager = null;
        private Infragistics.Win.AppearancesManager appearancesManager;
        /// <summary>
        /// When true, the group may end with no button checked; when false, unchecking the selected
        /// button leaves it recorded as selected.
        /// </summary>
        private bool allowAllUp;

        /// <summary>
        /// Created lazily by RadioButtons; a set, so registering the same button twice keeps one
        /// entry.
        /// </summary>
        private HashSet<UltraRadioButton> radioButtons;
        /// <summary>
        /// Null until some registered button becomes checked, and null again only when AllowAllUp
        /// lets the selected button be unchecked.
        /// </summary>
        private UltraRadioButton selectedRadioButton;


        #endregion //Fields

        #region Constructor


        public UltraRadioButtonGroupManager()
        {
			// A missing license file is swallowed, so the component still constructs with a null
			// license.
			try
			{
				// licensing
				// 
                this.license = LicenseManager.Validate(typeof(UltraRadioButtonGroupManager), this) as UltraLicense;

			} 
			catch (System.IO.FileNotFoundException)
			{
				
			}

        }


        /// <summary>
        /// Adding to the container ties this component's disposal to the container's disposal.
        /// </summary>
        public UltraRadioButtonGroupManager( System.ComponentModel.IContainer container ) : this()
        {
            this.container = container;
            if (this.container != null)
                this.container.Add(this);
        }
        #endregion //Constructor

        #region Properties


        #region About (Design)

        /// <summary>
        /// Returns the control about info.
        /// </summary>		
        [DesignOnly(true), LocalizedDescription("LD_UltraRadioButtonGroupManager_P_About")]
        [LocalizedCategory("LC_Design")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ParenthesizePropertyName(true)]
        [Editor(typeof(AboutDialogEditor), typeof(UITypeEditor))]
		public object About
		{
			// Always null; the property exists only so the designer can show the about editor.
			get{ return null; }
		}

		#endregion		//About

		#region IUltraLicensedComponent.License

		UltraLicense IUltraLicensedComponent.License
		{
			get{ return this.license; }
		}

        #endregion		//IUltraLicensedComponent.License

        #endregion // Properties

        #region Base class overrides

        protected override void Dispose(bool disposing)
        {
            // Base disposal runs first; the appearances manager is disposed afterwards only if it
            // was ever created, so disposing never forces its creation.
            base.Dispose(disposing);


            // clean up the appearances manager.
            //
            if ( this.appearancesManager != null )
            {
                this.appearancesManager.Dispose(); 
            }			
			
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
        }


        #endregion Base class overrides

        #region Properties

        #region AllowAllUp

        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraRadioButtonGroupManager_P_AllowUp")]
        public bool AllowAllUp
        {
            get { return this.allowAllUp; }
            set
            {
                if ( this.allowAllUp == value )
                    return;

                this.allowAllUp = value;

                // Only a real change reaches here, because setting the same value returns early
                // above.
                this.NotifyPropChange( RadioButtonGroupManagerPropertyIds.AllowAllUp );
            }
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeAllowAllUp()
        {
            // Serialized only when true, because false is the default restored by ResetAllowAllUp.
            return this.allowAllUp;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetAllowAllUp()
        {
            this.AllowAllUp = false;
        }

        #endregion // AllowAllUp

        #region Appearance

        /// <summary>
        /// A value that controls the background appearance.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraRadioButtonGroupManager_P_Appearance")]
        public Infragistics.Win.AppearanceBase Appearance
        {
            get
            {
                // Reading the appearance creates the appearances manager on first use.
                return this.AppearancesManager.GetAppearance( (int)AppearanceIds.Appearance );
            }

            set
            {
                this.AppearancesManager.SetAppearance((int)AppearanceIds.Appearance, value);
            }
        }

        /// <summary>
        /// Returns a value indicating if the object has an appearance instance.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasAppearance
        {
            get
            {
                return this.AppearancesManager.HasAppearance( (int)AppearanceIds.Appearance );
            }
        }

        /// <summary>
        /// Returns true if the properties on the object require serialization
        /// </summary>
        /// <returns>True if serialization is required</returns>
        protected bool ShouldSerializeAppearance()
        {
            return this.AppearancesManager.ShouldSerializeAppearance( (int)AppearanceIds.Appearance);
        }

        /// <summary>
        /// Resets all properties to their default values.
        /// </summary>
        public void ResetAppearance()
        {
            this.AppearancesManager.ResetAppearance((int)AppearanceIds.Appearance);
        }

        #endregion //Appearance

        #region HotTrackingAppearance

        /// <summary>
        /// A value that controls the background appearance.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraRadioButtonGroupManager_P_HotTrackingAppearance")]
        public Infragistics.Win.AppearanceBase HotTrackingAppearance
        {
            get
            {
                return this.AppearancesManager.GetAppearance((int)AppearanceIds.HotTrackingAppearance);
            }

            set
            {
                this.AppearancesManager.SetAppearance((int)AppearanceIds.HotTrackingAppearance, value);
            }
        }

        /// <summary>
        /// Returns a value indicating if the object has an appearance instance.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasHotTrackingAppearance
        {
            get
            {
                return this.AppearancesManager.HasAppearance((int)AppearanceIds.HotTrackingAppearance);
            }
        }

        /// <summary>
        /// Returns true if the properties on the object require serialization
        /// </summary>
        /// <returns>True if serialization is required</returns>
        protected bool ShouldSerializeHotTrackingAppearance()
        {
            return this.AppearancesManager.ShouldSerializeAppearance((int)AppearanceIds.HotTrackingAppearance);
        }

        /// <summary>
        /// Resets all properties to their default values.
        /// </summary>
        public void ResetHotTrackingAppearance()
        {
            this.AppearancesManager.ResetAppearance((int)AppearanceIds.HotTrackingAppearance);
        }

        #endregion //HotTrackingAppearance

        #region CheckedAppearance

        /// <summary>
        /// A value that controls the background appearance.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraRadioButtonGroupManager_P_CheckedAppearance")]
        public Infragistics.Win.AppearanceBase CheckedAppearance
        {
            get
            {
                return this.AppearancesManager.GetAppearance((int)AppearanceIds.CheckedAppearance);
            }

            set
            {
                this.AppearancesManager.SetAppearance((int)AppearanceIds.CheckedAppearance, value);
            }
        }

        /// <summary>
        /// Returns a value indicating if the object has an appearance instance.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasCheckedAppearance
        {
            get
            {
                return this.AppearancesManager.HasAppearance((int)AppearanceIds.CheckedAppearance);
            }
        }

        /// <summary>
        /// Returns true if the properties on the object require serialization
        /// </summary>
        /// <returns>True if serialization is required</returns>
        protected bool ShouldSerializeCheckedAppearance()
        {
            return this.AppearancesManager.ShouldSerializeAppearance((int)AppearanceIds.CheckedAppearance);
        }

        /// <summary>
        /// Resets all properties to their default values.
        /// </summary>
        public void ResetCheckedAppearance()
        {
            this.AppearancesManager.ResetAppearance((int)AppearanceIds.CheckedAppearance);
        }

        #endregion //CheckedAppearance

        #region EventManager
        /// <summary>
        /// Gets the object that exposes functionality for controlling the   
        /// events that are fired by this object.
        /// </summary>
        /// <remarks>The EventManager allows the user to see which events 
        /// are in progress and also allows them to suspend and resume the 
        /// firing of events.</remarks>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public UltraRadioButtonGroupManagerEventManager EventManager
        {
            get
            {
                // Created on first access so components that never touch events don't allocate a
                // manager.
                if (this.eventManager == null)
				    this.eventManager = new UltraRadioButtonGroupManagerEventManager( this );

				return this.eventManager;
            }
        }
		#endregion EventManager

        #region SelectedRadioButton

        /// <summary>
        /// Get which RadioButton is currently selected. Setting it to an unregisterer Radio Button does not go past registering it.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraRadioButtonGroupManager_P_SelectedRadioButton")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable( false )]
        public UltraRadioButton SelectedRadioButton
        {
            get { return this.selectedRadioButton; }
        }

        #endregion // SelectedRadioButton

        #endregion //Properties

        #region Methods

        /// <summary>
        /// Raises the event only when it is enabled in the event manager and the id is a defined
        /// enum value, and counts it as in progress while handlers run.
        /// </summary>
        internal void FireEvent(UltraRadioButtonGroupManagerEventIds id, EventArgs e)
        {
            if (!this.EventManager.CanFireEvent(id))
                return;

            if (!Enum.IsDefined(typeof(UltraRadioButtonGroupManagerEventIds), id))
                return;

            // The in-progress count is decremented in finally, so a throwing handler cannot leave
            // the event marked as running.
            this.EventManager.IncrementInProgress(id);
            try
            {
                if (id == UltraRadioButtonGroupManagerEventIds.SelectionChanged)
                    this.OnSelectionChanged(e as RadioButtonGroupManagerSelectionChangedEventArgs);
            }
            finally
            {
                this.EventManager.DecrementInProgress(id);
            }
        }

        #endregion //Methods

        #region Event Raising Infrastructure

        #region SelectionChanged

        /// <summary>
        /// Event is fired when the selection changes for the group manager.
        /// </summary>
        [LocalizedDescription( "LD_UltraRadioButtonGroupManager_E_SelectionChanged" )]
        public event EventHandler<RadioButtonGroupManagerSelectionChangedEventArgs> SelectionChanged
        {
            add
            {
                base.Events.AddHandler(EVENT_SELECTIONCHANGED, value);
            }
            remove
            {
                base.Events.RemoveHandler(EVENT_SELECTIONCHANGED, value);
            }
        }

        /// <summary>
        /// Called when SelectionChanged is fired.
        /// </summary>
        /// <param name="e">Event Args</param>
        protected internal virtual void OnSelectionChanged(RadioButtonGroupManagerSelectionChangedEventArgs e)
        {
            // Null arguments are rejected even when no handler is attached.
            if (e == null)
                throw new ArgumentNullException("e");

            EventHandler<RadioButtonGroupManagerSelectionChangedEventArgs> handler = (EventHandler<RadioButtonGroupManagerSelectionChangedEventArgs>)base.Events[EVENT_SELECTIONCHANGED];
            
            if (handler != null)
                handler(this, e);
        }

        #endregion

        #endregion //Event Raising Infrastructure

        #region PrivateInterfaceMethods

        /// <summary>
        /// The button's current state is checked before hooking events, so a button that is already
        /// checked becomes the selection on registration. The Disposed hook unregisters it
        /// automatically.
        /// </summary>
        internal void Register( UltraRadioButton ultraRadioButton )
        {
            this.VerifySelectedRadioButton( ultraRadioButton );
            ultraRadioButton.CheckedChanged += new EventHandler(UltraRadioButton_CheckedChanged);
            ultraRadioButton.Disposed       += new EventHandler(UltraRadioButton_Disposed);
            RadioButtons.Add( ultraRadioButton );
        }

        /// <summary>
        /// Unregistering a button that is not in the group does nothing. The selection is left as
        /// is, even when the removed button was the selected one.
        /// </summary>
        internal void Unregister( UltraRadioButton ultraRadioButton ) 
        {
            if ( this.RadioButtons.Contains( ultraRadioButton ) )
            {
                // Removing a new delegate works because delegates to the same method on the same
                // target compare equal.
                ultraRadioButton.CheckedChanged -= new EventHandler(UltraRadioButton_CheckedChanged);
                ultraRadioButton.Disposed       -= new EventHandler( UltraRadioButton_Disposed );
                this.RadioButtons.Remove( ultraRadioButton );
            }
        }

        /// <summary>
        /// Gets All the RadioButtons to see what they are.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<UltraRadioButton> GetAllRadioButtonsInGroup()
        {
            // Passing null excludes nothing, so this returns every registered button.
            return this.GetAllRadioButtonsInGroup( null );
        }

        /// <summary>
        /// Gets all the RadioButtons in the group specified while you exclude the one RadioButton.
        /// </summary>
        /// <param name="excludedUltraRadioButton">This RadioButton will be excluded from the returned collection if it exists.</param>
        /// <returns></returns>
        internal IEnumerable<UltraRadioButton> GetAllRadioButtonsInGroup( UltraRadioButton excludedUltraRadioButton )
        {
            // Returns a copy, so callers may enumerate it while buttons register or unregister.
            HashSet<UltraRadioButton> returnHashset = new HashSet<UltraRadioButton>( this.RadioButtons );
            if ( excludedUltraRadioButton != null && returnHashset.Contains( excludedUltraRadioButton ) )
                returnHashset.Remove( excludedUltraRadioButton );

            return returnHashset;
        }

        /// <summary>
        /// Performs a full reset on all properties in the control.
        /// </summary>
        public void Reset()
        {
            // Reset all properties.
            //
            this.ResetAllowAllUp();
            this.ResetAppearance();
            this.ResetHotTrackingAppearance();
            this.ResetCheckedAppearance();
        }

        private void CreateAppearancesManager()
        {
            // Order here must match AppearanceIds, since appearances are accessed by casting those
            // ids to int.
            System.Enum[] enums = AppearancesManagerPropIds;
            this.appearancesManager = new Infragistics.Win.AppearancesManager(enums);
            this.appearancesManager.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(OnSubObjectPropChanged);
        }

        /// <summary>
        /// Returns the AppearancesManager which is used to resolve appearances for a single empty.
        /// </summary>
        private Infragistics.Win.AppearancesManager AppearancesManager
        {
            get
            {
                if (this.appearancesManager == null)
                    this.CreateAppearancesManager();

                return this.appearancesManager;
            }
        }
        private static System.Enum[] AppearancesManagerPropIds
        {
            get
            {
                // A new array is built on every read, so changes to the result don't affect later
                // reads.
                return new System.Enum[]
                    {
                        RadioButtonGroupManagerPropertyIds.Appearance,
                        RadioButtonGroupManagerPropertyIds.HotTrackingAppearance,
                        RadioButtonGroupManagerPropertyIds.CheckedAppearance
                    };
            }
        }
        /// <summary>
        /// Called when a Sub Object Tracked by this class has a change.
        /// </summary>
        /// <param name="propChange"></param>
        protected virtual void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // Changes from this component's own appearances go out under their own property id.
            // Any other sub-object change is reported as a GroupManager change that wraps the
            // original info.
            if (this.appearancesManager != null &&
                propChange.Source == this.appearancesManager)
            {
                // We should let the change propogate rather than stop everything.
                // 
                this.NotifyPropChange( propChange.PropId );
                return;
            }

            this.NotifyPropChange(RadioButtonPropertyIds.GroupManager, propChange);
        }

        private HashSet<UltraRadioButton> RadioButtons
        {
            get
            {
                if ( this.radioButtons == null )
                    this.radioButtons = new HashSet<UltraRadioButton>();

                return this.radioButtons;
            }
        }

        private void Initialize()
        {
        }

        #endregion //PrivateInterfaceMethods

        #region PrivateMethods
        
        private void VerifySelectedRadioButton(UltraRadioButton ultraRadioButton)
        {
            // Acts in two cases: a button other than the selected one became checked, or, with
            // AllowAllUp on, the selected button was unchecked. In any other case there is no
            // change and no event.
            if (!((this.selectedRadioButton != ultraRadioButton && ultraRadioButton.Checked) ||
                  (this.allowAllUp && this.selectedRadioButton == ultraRadioButton && !ultraRadioButton.Checked)))

                return;

            // Only a checked button becomes the selection. Otherwise the group ends up with no
            // selection, which is reachable only through the AllowAllUp case.
            UltraRadioButton newSelectedRadioButton = ( ultraRadioButton.Checked ) ? ultraRadioButton : null;
            // The args are built before the field is overwritten so they keep the previous
            // selection.
            RadioButtonGroupManagerSelectionChangedEventArgs args = new RadioButtonGroupManagerSelectionChangedEventArgs( this.selectedRadioButton, newSelectedRadioButton );
            this.selectedRadioButton = newSelectedRadioButton;

			// The field is already updated when handlers run, so reading SelectedRadioButton
			// inside a handler returns the new button.
			this.FireEvent(UltraRadioButtonGroupManagerEventIds.SelectionChanged, args);
        }

        #region UltraRadioButtonEventHandlers

        private void UltraRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            UltraRadioButton ultraRadioButton = (UltraRadioButton)sender;
            this.VerifySelectedRadioButton( ultraRadioButton );    
        }

        private void UltraRadioButton_Disposed( object sender, EventArgs e )
        {
            UltraRadioButton ultraRadioButton = (UltraRadioButton)sender;
            this.Unregister( ultraRadioButton );
        }

        #endregion //UltraRadioButtonEventHandlers

        #endregion //PrivateMethods
        
        #region ISupportInitialize Members

        /// <summary>
        /// Called after the control has been created but before it has been displayed.
        /// </summary>
        protected virtual void OnBeginInit()
        {
        }

        /// <summary>
        /// Called after the control has been created and displayed.
        /// </summary>
        protected virtual void OnEndInit()
        {
        }

        #region ISupportInitialize.BeginInit

        void System.ComponentModel.ISupportInitialize.BeginInit()
        {
            this.OnBeginInit();
        }

        #endregion ISupportInitialize.BeginInit

        #region ISupportInitialize.EndInit

        void System.ComponentModel.ISupportInitialize.EndInit()
        {
            this.OnEndInit();
        }

        #endregion ISupportInitialize.EndInit

        #endregion //ISupportInitialize Members

        #region IDeserializationCallback

        /// <summary>
        /// Called after the object is created by the deserialization mechanism.
        /// </summary>
        protected virtual void OnDeserialization()
        {
        }

        void IDeserializationCallback.OnDeserialization(object sender)
        {
            this.OnDeserialization();
        }

        #endregion IDeserializationCallback
    }

    #region EventManager
    /// <summary>
    /// Object used to manage events on a UltraRadioButtonGroupManager
    /// </summary>
    public class UltraRadioButtonGroupManagerEventManager : EventManagerBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="paletteInfo">The owner.</param>
        public UltraRadioButtonGroupManagerEventManager(UltraRadioButtonGroupManager paletteInfo)
            : base(1)
        {
        }

        #region EventManager Methods
        /// <summary>
        /// Returns true if the specified event is currently in progress (i.e. 
        /// its associated delegate is currently executing).
        /// </summary>
        /// <param name="eventid">The UltraRadioButtonGroupManagerEventIds value for the event.</param>
        /// <returns></returns>
        public bool InProgress(UltraRadioButtonGroupManagerEventIds eventid)
        {
            return base.InProgress((int)eventid);
        }

        /// <summary>
        /// Returns true if the specified event is enabled.
        /// </summary>
        /// <param name="eventid">The UltraRadioButtonGroupManagerEventIds value for the event.</param>
        public bool IsEnabled(UltraRadioButtonGroupManagerEventIds eventid)
        {
            return base.IsEnabled((int)eventid);
        }

        /// <summary>
        /// Sets the enable state for a specified event.
        /// </summary>
        /// <param name="eventid">The UltraRadioButtonGroupManagerEventIds value for the event.</param>
        /// <param name="enabled">If true, the event will be fired when it occurs. Otherwise it will not.</param>
        public void SetEnabled(UltraRadioButtonGroupManagerEventIds eventid, bool enabled)
        {
            base.SetEnabled((int)eventid, enabled);
        }

        /// <summary>
        /// Returns true if ALL of the events in the UltraRadioButtonGroupManagerEventGroups group is currently enabled.
        /// </summary>
        /// <param name="group">The UltraRadioButtonGroupManager group.</param>
        /// <returns></returns>
        public bool IsEnabled(UltraRadioButtonGroupManagerEventGroups group)
        {
            // Only the AllEvents group is recognized; every other group reports false.
            if ((group == UltraRadioButtonGroupManagerEventGroups.AllEvents) && this.AllEventsEnabled)
                return true;

            return false;
        }

        /// <summary>
        /// Enables or disables all of the related events (i.e. in the specified group).
        /// </summary>
        /// <param name="group">The UltraRadioButtonGroupManager group.</param>
        /// <param name="enabled">Desired state of all the grouped events</param>
        public void SetEnabled(UltraRadioButtonGroupManagerEventGroups group, bool enabled)
        {
            // Groups other than AllEvents are ignored.
            if (group == UltraRadioButtonGroupManagerEventGroups.AllEvents)
                this.AllEventsEnabled = enabled;
        }
        #endregion EventManager Methods

        #region Internal Event Firing Methods

        internal void IncrementInProgress(UltraRadioButtonGroupManagerEventIds eventid)
        {
            base.IncrementInProgress((int)eventid);
        }
        internal void DecrementInProgress(UltraRadioButtonGroupManagerEventIds eventid)
        {
            base.DecrementInProgress((int)eventid);
        }

        /// <summary>
        /// Firing depends only on the enabled state; an event already in progress can still be
        /// raised again.
        /// </summary>
        internal bool CanFireEvent(UltraRadioButtonGroupManagerEventIds eventid)
        {
            return this.IsEnabled(eventid);
        }
        #endregion Internal Event Firing Methods
    }  
    #endregion EventManager
}
