using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Reflection;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;

namespace Infragistics.Win.UltraWinDock
{
    #region PaneSettings

    /// <summary>
    /// Provides Appearance and behavior settings for individual UltraDockPanes and for all UltraDockPanes in an UltraDockManager.
    /// </summary>
    [ TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter ) ) ]
    [Serializable()]
    public class PaneSettings : Infragistics.Shared.SubObjectBase, System.Runtime.Serialization.ISerializable, System.Runtime.Serialization.IDeserializationCallback
    {
        private Infragistics.Win.AppearanceHolder appearanceHolder;

        private Infragistics.Win.AppearanceHolder activeCaptionAppearanceHolder;
        private Infragistics.Win.AppearanceHolder activePaneAppearanceHolder;
        private Infragistics.Win.AppearanceHolder activeTabAppearanceHolder;

        private Infragistics.Win.DefaultableBoolean allowPin;

        private Infragistics.Win.DefaultableBoolean allowDragging;
        private Infragistics.Win.DefaultableBoolean allowDockLeft;
        private Infragistics.Win.DefaultableBoolean allowDockTop;
        private Infragistics.Win.DefaultableBoolean allowDockRight;
        private Infragistics.Win.DefaultableBoolean allowDockBottom;

        private Infragistics.Win.DefaultableBoolean allowClose;

        private Infragistics.Win.DefaultableBoolean allowFloating;
        private Infragistics.Win.DefaultableBoolean allowMaximize;
        private Infragistics.Win.DefaultableBoolean allowMinimize;
        private Infragistics.Win.DefaultableBoolean allowResize;

        private Infragistics.Win.UIElementBorderStyle borderStylePane;
        private Infragistics.Win.UIElementBorderStyle borderStyleCaption;

        private Infragistics.Win.AppearanceHolder captionAppearanceHolder;
        private Infragistics.Win.AppearanceHolder hotTrackingCaptionAppearanceHolder;
        private Infragistics.Win.AppearanceHolder hotTrackingTabAppearanceHolder;

        private Infragistics.Win.DefaultableBoolean showCaption;

        /// <summary>
        /// -1 marks padding as unset; it is also the lowest value the setters accept.
        /// </summary>
        internal const int PaddingDefault = -1;
        private const int PaddingMinimum = -1;

        private Infragistics.Win.AppearanceHolder paneAppearanceHolder;
        private Infragistics.Win.AppearanceHolder tabAppearanceHolder;

        /// <summary>
        /// -1 marks the tab width as unset; it is also the lowest value the setter accepts.
        /// </summary>
        internal const int TabWidthDefault = -1;
        private const int TabWidthMinimum = -1;

        private Infragistics.Win.AppearanceHolder activeSlidingGroupAppearanceHolder;
        private Infragistics.Win.AppearanceHolder hotTrackingSlidingGroupAppearanceHolder;
        private Infragistics.Win.AppearanceHolder slidingGroupAppearanceHolder;

        private PaneDoubleClickAction doubleClickAction;

        private Infragistics.Win.DefaultableBoolean canDisplayAsMdiChild;
        private Infragistics.Win.AppearanceHolder selectedTabAppearanceHolder;
        private Infragistics.Win.DefaultableBoolean allowDockAsTab;
        private Infragistics.Win.AppearanceHolder selectedSlidingGroupAppearanceHolder;

        private CaptionGrabHandleStyle grabHandleStyle;
        private AppearanceHolder horizontalCaptionGrabHandleAppearanceHolder;
        private AppearanceHolder verticalCaptionGrabHandleAppearanceHolder;

        private int paddingLeft = PaneSettings.PaddingDefault;
        private int paddingRight = PaneSettings.PaddingDefault;
        private int paddingTop = PaneSettings.PaddingDefault;
        private int paddingBottom = PaneSettings.PaddingDefault;
        private int tabWidth = PaneSettings.TabWidthDefault;

        /// <summary>
        /// Set through InitControl; while it is null, the appearance holders are not attached to
        /// any appearance collection.
        /// </summary>
        private UltraDockManager manager;

        /// <summary>
        /// Creates a new PaneSettings object.
        /// </summary>
        public PaneSettings( ) 
		{
		}

		#region ISerializable Members

        #region Constructor

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
		protected PaneSettings( SerializationInfo info, StreamingContext context ) 
		{
            // The entries are read in whatever order they were written; each known name fills its
            // field and any name not listed here is ignored, so older or newer data still loads.
            SerializationInfoEnumerator e = info.GetEnumerator();
            
            while ( e.MoveNext() )
            {
                SerializationEntry serEntry = e.Current;

				{
					// These names must match the ones written in GetObjectData exactly, including
					// the "AllowDocking..." spelling for the left, right and top docking settings;
					// renaming one side alone would silently drop that value on load.
					switch ( serEntry.Name ) 
					{
						case "Appearance":
							// The holder created here has no change handler yet;
							// IDeserializationCallback.OnDeserialization hooks the handlers once
							// the whole graph has been read.
							this.appearanceHolder = (Infragistics.Win.AppearanceHolder)Utils.DeserializeProperty( serEntry, typeof( Infragistics.Win.AppearanceHolder ), this.appearanceHolder );
							break;
						case "ActiveCaptionAppearance":
							this.activeCaptionAppearanceHolder = (Infragistics.Win.AppearanceHolder)Utils.DeserializeProperty( serEntry, typeof( Infragistics.Win.AppearanceHolder ), this.activeCaptionAppearanceHolder );
							break;
						case "ActivePaneAppearance":
							this.activePaneAppearanceHolder = (Infragistics.Win.AppearanceHolder)Utils.DeserializeProperty( serEntry, typeof( Infragistics.Win.AppearanceHolder ), this.activePaneAppearanceHolder );
							break;
						case "ActiveTabAppearance":
							this.activeTabAppearanceHolder = (Infragistics.Win.AppearanceHolder)Utils.DeserializeProperty( serEntry, typeof( Infragistics.Win.AppearanceHolder ), this.activeTabAppearanceHolder );
							break;
						case "CaptionAppearance":
							this.captionAppearanceHolder = (Infragistics.Win.AppearanceHolder)Utils.DeserializeProperty( serEntry, typeof( Infragistics.Win.AppearanceHolder ), this.captionAppearanceHolder );
							break;
						case "HotTrackingCaptionAppearance":
							this.hotTrackingCaptionAppearanceHolder = (Infragistics.Win.AppearanceHolder)Utils.DeserializeProperty( serEntry, typeof( Infragistics.Win.AppearanceHolder ), this.hotTrackingCaptionAppearanceHolder );
							break;
						case "HotTrackingTabAppearance":
							this.hotTrackingTabAppearanceHolder = (Infragistics.Win.AppearanceHolder)Utils.DeserializeProperty( serEntry, typeof( Infragistics.Win.AppearanceHolder ), this.hotTrackingTabAppearanceHolder );
							break;
						case "PaneAppearance":
							this.paneAppearanceHolder = (Infragistics.Win.AppearanceHolder)Utils.DeserializeProperty( serEntry, typeof( Infragistics.Win.AppearanceHolder ), this.paneAppearanceHolder );
							break;
						case "TabAppearance":
							this.tabAppearanceHolder = (Infragistics.Win.AppearanceHolder)Utils.DeserializeProperty( serEntry, typeof( Infragistics.Win.AppearanceHolder ), this.tabAppearanceHolder );
							break;
						case "HorizontalCaptionGrabHandleAppearance":
							this.horizontalCaptionGrabHandleAppearanceHolder = (Infragistics.Win.AppearanceHolder)Utils.DeserializeProperty( serEntry, typeof( Infragistics.Win.AppearanceHolder ), this.horizontalCaptionGrabHandleAppearanceHolder );
							break;
						case "VerticalCaptionGrabHandleAppearance":
							this.verticalCaptionGrabHandleAppearanceHolder = (Infragistics.Win.AppearanceHolder)Utils.DeserializeProperty( serEntry, typeof( Infragistics.Win.AppearanceHolder ), this.verticalCaptionGrabHandleAppearanceHolder );
							break;
						case "Tag":
							// The tag is handled by the base class so that its own storage format
							// stays in one place.
							this.DeserializeTag( serEntry );
							break;
						case "AllowClose":
							this.allowClose = (Infragistics.Win.DefaultableBoolean)Utils.DeserializeProperty( serEntry, typeof( Infragistics.Win.DefaultableBoolean ),	this.allowClose );
							break;
						case "AllowDockBottom":
							this.allowDockBottom = (Infragistics.Win.DefaultableBoolean)Utils.DeserializeProperty( serEntry, typeof( Infragistics.Win.DefaultableBoolean ), this.allowDockBottom );
							break;
						case "AllowDockingLeft":
							this.allowDockLeft = (Infragistics.Win.DefaultableBoolean)Utils.DeserializeProperty( serEntry, typeof( Infragistics.Win.DefaultableBoolean ), this.allowDockLeft );
							break;
						case "AllowDockingRight":
							this.allowDockRight = (Infragistics.Win.DefaultableBoolean)Utils.DeserializeProperty( serEntry, typeof( Infragistics.Win.DefaultableBoolean ), this.allowDockRight );
							break;
						case "AllowDockingTop":
							this.allowDockTop = (Infragistics.Win.DefaultableBoolean)Utils.DeserializeProperty( serEntry, typeof( Infragistics.Win.DefaultableBoolean ), this.allowDockTop );
							break;
						case "AllowMinimize":
							this.allowMinimize = (Infragistics.Win.DefaultableBoolean)Utils.DeserializeProperty( serEntry, typeof( Infragistics.Win.DefaultableBoolean ), this.allowMinimize );
							break;
						case "AllowMaximize":
							this.allowMaximize = (Infragistics.Win.DefaultableBoolean)Utils.DeserializeProperty( serEntry, typeof( Infragistics.Win.DefaultableBoolean ), this.allowMaximize );
							break;
						case "AllowPin":
							this.allowPin = (Infragistics.Win.DefaultableBoolean)Utils.DeserializeProperty(serEntry, typeof(Infragistics.Win.DefaultableBoolean), this.allowPin);
							break;
						case "AllowDragging":
							this.allowDragging = (Infragistics.Win.DefaultableBoolean)Utils.DeserializeProperty( serEntry, typeof( Infragistics.Win.DefaultableBoolean ),	this.allowDragging );
							break;
						case "AllowFloating":
							this.allowFloating = (Infragistics.Win.DefaultableBoolean)Utils.DeserializeProperty( serEntry, typeof( Infragistics.Win.DefaultableBoolean ), this.allowFloating );
							break;
						case "AllowResize":
							this.allowResize = (Infragistics.Win.DefaultableBoolean)Utils.DeserializeProperty( serEntry, typeof( Infragistics.Win.DefaultableBoolean ), this.allowResize );
							break;
						case "ShowCaption":
							this.showCaption = (Infragistics.Win.DefaultableBoolean)Utils.DeserializeProperty( serEntry, typeof( Infragistics.Win.DefaultableBoolean ), this.showCaption );
							break;
						case "BorderStyleCaption":
							this.borderStyleCaption = (Infragistics.Win.UIElementBorderStyle)Utils.DeserializeProperty( serEntry, typeof( Infragistics.Win.UIElementBorderStyle ), this.borderStyleCaption );
							break;
						case "BorderStylePane":
							this.borderStylePane = (Infragistics.Win.UIElementBorderStyle)Utils.DeserializeProperty( serEntry, typeof( Infragistics.Win.UIElementBorderStyle ), this.borderStylePane );
							break;
						case "PaddingBottom":
							// The value is stored straight into the field, so the minimum checked
							// by the property setter is not applied to loaded data.
							this.paddingBottom = (int)Utils.DeserializeProperty( serEntry, typeof( int ),	this.paddingBottom );
							break;
						case "PaddingLeft":
							this.paddingLeft = (int)Utils.DeserializeProperty( serEntry, typeof( int ),	this.paddingLeft );
							break;
						case "PaddingRight":
							this.paddingRight = (int)Utils.DeserializeProperty( serEntry, typeof( int ),	this.paddingRight );
							break;
						case "PaddingTop":
							this.paddingTop = (int)Utils.DeserializeProperty( serEntry, typeof( int ),	this.paddingTop );
							break;
						case "TabWidth":
							this.tabWidth = (int)Utils.DeserializeProperty( serEntry, typeof( int ),	this.tabWidth );
							break;
						case "ActiveSlidingGroupAppearance":
							this.activeSlidingGroupAppearanceHolder = (Infragistics.Win.AppearanceHolder)Utils.DeserializeProperty( serEntry, typeof( Infragistics.Win.AppearanceHolder ), this.activeSlidingGroupAppearanceHolder );
							break;
						case "HotTrackingSlidingGroupAppearance":
							this.hotTrackingSlidingGroupAppearanceHolder = (Infragistics.Win.AppearanceHolder)Utils.DeserializeProperty( serEntry, typeof( Infragistics.Win.AppearanceHolder ), this.hotTrackingSlidingGroupAppearanceHolder);
							break;
						case "SlidingGroupAppearance":
							this.slidingGroupAppearanceHolder = (Infragistics.Win.AppearanceHolder)Utils.DeserializeProperty( serEntry, typeof( Infragistics.Win.AppearanceHolder ), this.slidingGroupAppearanceHolder);
							break;
						case "DoubleClickAction":
							this.doubleClickAction = (PaneDoubleClickAction)Utils.DeserializeProperty( serEntry, typeof( PaneDoubleClickAction ), this.doubleClickAction );
							break;
						case "CanDisplayAsMdiChild":
							this.canDisplayAsMdiChild = (DefaultableBoolean)Utils.DeserializeProperty( serEntry, typeof( DefaultableBoolean ), this.canDisplayAsMdiChild );
							break;
						case "SelectedSlidingGroupAppearance":
							this.selectedSlidingGroupAppearanceHolder = (Infragistics.Win.AppearanceHolder)Utils.DeserializeProperty( serEntry, typeof( Infragistics.Win.AppearanceHolder ), this.selectedSlidingGroupAppearanceHolder );
							break;
						case "SelectedTabAppearance":
							this.selectedTabAppearanceHolder = (Infragistics.Win.AppearanceHolder)Utils.DeserializeProperty( serEntry, typeof( Infragistics.Win.AppearanceHolder ), this.selectedTabAppearanceHolder );
							break;
						case "AllowDockAsTab":
							this.allowDockAsTab = (Infragistics.Win.DefaultableBoolean)Utils.DeserializeProperty( serEntry, typeof( Infragistics.Win.DefaultableBoolean ), this.allowDockAsTab );
							break;
						case "GrabHandleStyle":
							this.grabHandleStyle = (CaptionGrabHandleStyle)Utils.DeserializeProperty( serEntry, typeof( CaptionGrabHandleStyle ), this.grabHandleStyle );
							break;
					}
				}
            }

        }

        /// <summary>
        /// Used for serializing the object.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
        {
			// Only settings that differ from their defaults are written, which keeps the saved
			// data small and lets a missing entry mean "default" on load.
			if ( this.ShouldSerializeAppearance( ) )
				Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );
        
			if ( this.ShouldSerializeActiveCaptionAppearance( ) )
				Utils.SerializeProperty( info, "ActiveCaptionAppearance", this.activeCaptionAppearanceHolder );
        
			if ( this.ShouldSerializeActivePaneAppearance( ) )
				Utils.SerializeProperty( info, "ActivePaneAppearance", this.activePaneAppearanceHolder );
        
			if ( this.ShouldSerializeActiveTabAppearance( ) )
				Utils.SerializeProperty( info, "ActiveTabAppearance", this.activeTabAppearanceHolder );
        
			if ( this.ShouldSerializeCaptionAppearance( ) )
				Utils.SerializeProperty( info, "CaptionAppearance", this.captionAppearanceHolder );
        
			if ( this.ShouldSerializeHotTrackingCaptionAppearance( ) )
				Utils.SerializeProperty( info, "HotTrackingCaptionAppearance", this.hotTrackingCaptionAppearanceHolder );
        
			if ( this.ShouldSerializeHotTrackingTabAppearance( ) )
				Utils.SerializeProperty( info, "HotTrackingTabAppearance", this.hotTrackingTabAppearanceHolder );
        
			if ( this.ShouldSerializePaneAppearance( ) )
				Utils.SerializeProperty( info, "PaneAppearance", this.paneAppearanceHolder );
        
			if ( this.ShouldSerializeTabAppearance( ) )
				Utils.SerializeProperty( info, "TabAppearance", this.tabAppearanceHolder );

			if ( this.ShouldSerializeHorizontalCaptionGrabHandleAppearance( ) )
				Utils.SerializeProperty( info, "HorizontalCaptionGrabHandleAppearance", this.horizontalCaptionGrabHandleAppearanceHolder );
        
			if ( this.ShouldSerializeVerticalCaptionGrabHandleAppearance( ) )
				Utils.SerializeProperty( info, "VerticalCaptionGrabHandleAppearance", this.verticalCaptionGrabHandleAppearanceHolder );
        
			// The base class decides whether the tag is written.
			this.SerializeTag( info );

			if( AllowClose != DefaultableBoolean.Default )
				Utils.SerializeProperty( info, "AllowClose", this.AllowClose );
        
			if( AllowDockBottom != DefaultableBoolean.Default )
				Utils.SerializeProperty( info, "AllowDockBottom", this.AllowDockBottom );
        
			// The key reads "AllowDockingLeft" rather than the property name; the constructor
			// reads the same key.
			if( AllowDockLeft != DefaultableBoolean.Default )
				Utils.SerializeProperty( info, "AllowDockingLeft", this.AllowDockLeft );
        
			if( AllowDockRight != DefaultableBoolean.Default )
				Utils.SerializeProperty( info, "AllowDockingRight", this.AllowDockRight );
        
			if( AllowDockTop != DefaultableBoolean.Default )
				Utils.SerializeProperty( info, "AllowDockingTop", this.AllowDockTop );
        
			if( AllowMinimize != DefaultableBoolean.Default )
				Utils.SerializeProperty( info, "AllowMinimize", this.AllowMinimize );
        
			if( AllowMaximize != DefaultableBoolean.Default )
				Utils.SerializeProperty( info, "AllowMaximize", this.AllowMaximize );
        
			if( AllowPin != DefaultableBoolean.Default )
				Utils.SerializeProperty( info, "AllowPin", this.AllowPin );
        
			if( AllowDragging != DefaultableBoolean.Default )
				Utils.SerializeProperty( info, "AllowDragging", this.AllowDragging );
        
			if( AllowFloating != DefaultableBoolean.Default )
				Utils.SerializeProperty( info, "AllowFloating", this.AllowFloating );
        
			if( AllowResize != DefaultableBoolean.Default )
				Utils.SerializeProperty( info, "AllowResize", this.AllowResize );
        
			if( ShowCaption != DefaultableBoolean.Default )
				Utils.SerializeProperty( info, "ShowCaption", this.ShowCaption );
        
			// default(UIElementBorderStyle) is compared here, while ShouldSerialize compares with
			// UIElementBorderStyle.Default; both must mean the unset value for the two checks to
			// agree.
			if( BorderStyleCaption != default( UIElementBorderStyle ) )
				Utils.SerializeProperty( info, "BorderStyleCaption", this.BorderStyleCaption );
        
			if( BorderStylePane != default( UIElementBorderStyle ) )
				Utils.SerializeProperty( info, "BorderStylePane", this.BorderStylePane );
        
			// -1 is the unset value for padding, so only a padding of 0 or more is written.
			if( PaddingBottom != PaneSettings.PaddingDefault )
				Utils.SerializeProperty( info, "PaddingBottom", this.PaddingBottom );
        
			if( PaddingLeft != PaneSettings.PaddingDefault )
				Utils.SerializeProperty( info, "PaddingLeft", this.PaddingLeft );
        
			if( PaddingRight != PaneSettings.PaddingDefault )
				Utils.SerializeProperty( info, "PaddingRight", this.PaddingRight );
        
			if( PaddingTop != PaneSettings.PaddingDefault )
				Utils.SerializeProperty( info, "PaddingTop", this.PaddingTop );
        
			if( TabWidth != PaneSettings.TabWidthDefault )
				Utils.SerializeProperty( info, "TabWidth", this.TabWidth );
        
			if ( this.ShouldSerializeActiveSlidingGroupAppearance( ) )
				Utils.SerializeProperty( info, "ActiveSlidingGroupAppearance", this.activeSlidingGroupAppearanceHolder );
        
			if ( this.ShouldSerializeHotTrackingSlidingGroupAppearance( ) )
				Utils.SerializeProperty( info, "HotTrackingSlidingGroupAppearance", this.hotTrackingSlidingGroupAppearanceHolder );
        
			if ( this.ShouldSerializeSlidingGroupAppearance( ) )
				Utils.SerializeProperty( info, "SlidingGroupAppearance", this.slidingGroupAppearanceHolder );
        
			if ( PaneDoubleClickAction.Default != this.DoubleClickAction )
				Utils.SerializeProperty( info, "DoubleClickAction", this.DoubleClickAction );

			if( CanDisplayAsMdiChild != DefaultableBoolean.Default )
				Utils.SerializeProperty( info, "CanDisplayAsMdiChild", canDisplayAsMdiChild );

			if ( this.ShouldSerializeSelectedSlidingGroupAppearance( ) )
				Utils.SerializeProperty( info, "SelectedSlidingGroupAppearance", this.selectedSlidingGroupAppearanceHolder );
        
			if ( this.ShouldSerializeSelectedTabAppearance( ) )
				Utils.SerializeProperty( info, "SelectedTabAppearance", this.selectedTabAppearanceHolder );
        
			if( AllowDockAsTab != DefaultableBoolean.Default )
				Utils.SerializeProperty( info, "AllowDockAsTab", this.AllowDockAsTab );

			if ( CaptionGrabHandleStyle.Default != this.GrabHandleStyle )
				Utils.SerializeProperty( info, "GrabHandleStyle", this.GrabHandleStyle );

			// Gives derived classes a place to add their own entries after all of this class's
			// entries are written.
			this.GetObjectData( info, context );
        }
        #endregion //Constructor

        #region Clone

        /// <summary>
        /// Creates a copy of this object.
        /// </summary>
        /// <returns>Returns a new PaneSettings object that is a copy of the this object.</returns>
		public System.Object Clone( )
        {
			// A fresh instance has no manager, so the copy is not attached to any appearance
			// collection until it is initialised with a manager.
			PaneSettings pane = new PaneSettings( );

			// InitializeFrom resets the new object first and then copies the appearances and the
			// plain settings across.
			pane.InitializeFrom( this );

			return pane;
        }
        #endregion //Clone
        #endregion	//ISerializable Members
        
        #region Public Interface

        #region Appearance

		/// <summary>
		/// Returns or sets appearance setting object that control the appearance of panes in the group.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ),
			LocalizedDescription("LD_PaneSettings_P_Appearance"),
			LocalizedCategory("LC_Appearance") ]
		public Infragistics.Win.AppearanceBase Appearance
		{
			get
			{
				// The holder is created on first read so that an untouched appearance costs
				// nothing and is not saved.
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The manager's collection is attached on every read because the manager can be
				// set after the holder was created.
				if ( null != this.manager )
					this.appearanceHolder.Collection = this.manager.Appearances;

				return this.appearanceHolder.Appearance;
			}

			set
			{
				// The assignment is skipped only when a holder with an appearance already holds
				// this same value; in every other case the value is applied and a notification
				// raised.
				if ( null == this.appearanceHolder
					|| !this.appearanceHolder.HasAppearance
					|| value != this.appearanceHolder.Appearance )
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new Infragistics.Win.AppearanceHolder( );
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( null != this.manager )
						this.appearanceHolder.Collection = this.manager.Appearances;

					this.appearanceHolder.Appearance = value;

					// Notification follows the assignment so that listeners see the new value.
					this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Returns true/false indicating if there are any properties that have been set on this appearance object.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Returns true/false indicating if there are any properties that have been set on the <see cref="Appearance"/> object. When an appearance object has no properties set on it, the control will look up at the appearance property in the container control's appearance (Control.Appearance).
		/// </p>
		/// </remarks>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		  , System.ComponentModel.Browsable( false )
		 ]
		public bool HasAppearance
		{
			get
			{
				// False both when no holder exists yet and when the holder has nothing set, so
				// callers need not create the holder just to ask.
				return null != this.appearanceHolder && this.appearanceHolder.HasAppearance;
			}
		}

		protected bool ShouldSerializeAppearance( )
		{
			// The Has check guards against a null holder before the holder's own test is asked.
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// ResetAppearance resets the object to unitialized (empty) state. 
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The ResetAppearance method resets the underlying appearance object to unitialized state, in which it's Object property is null. In the current implementation, uninitialized state means that there is no underlying appearance object. Reading any of the properties of an unitialized AppearanceHolderobject results in the return of default values for the properties.
		/// </p>
		/// <p class="body">
		/// An AppearanceHolder object is unitialized state when it does not have any underlying appearance object. Consequently, reading any of the properties of the AppearanceHolderobject returns the default values for those properties. As soon as any property is set, AppearanceHolder creates a new underlying appearance object and the AppearanceHolder object ceases to be in unitialized state.
		/// </p>
		/// <p class="body">
		/// Note that ResetAppearance does not initialize the object to default uninitialized state. For example, if the underlying appearance object comes from some associated appearance collection, AppearanceHolder retains the reference to it.
		/// </p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAppearance( )
		{
			// Nothing happens, and no notification is raised, when the appearance was never set.
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset( );

				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}

        #endregion //Appearance

        #region ActiveCaptionAppearance

		/// <summary>
		/// Returns or sets appearance settings object that control the appearance of panes in their caption state when captions are painted using active look.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ),
			LocalizedDescription("LD_PaneSettings_P_ActiveCaptionAppearance"),
			LocalizedCategory("LC_Appearance") ]
		public Infragistics.Win.AppearanceBase ActiveCaptionAppearance
		{
			get
			{
				if ( null == this.activeCaptionAppearanceHolder )
				{
					this.activeCaptionAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.activeCaptionAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.manager )
					this.activeCaptionAppearanceHolder.Collection = this.manager.Appearances;

				return this.activeCaptionAppearanceHolder.Appearance;
			}

			set
			{
				if ( null == this.activeCaptionAppearanceHolder
					|| !this.activeCaptionAppearanceHolder.HasAppearance
					|| value != this.activeCaptionAppearanceHolder.Appearance )
				{
					if ( null == this.activeCaptionAppearanceHolder )
					{
						this.activeCaptionAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
						this.activeCaptionAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( null != this.manager )
						this.activeCaptionAppearanceHolder.Collection = this.manager.Appearances;

					this.activeCaptionAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.ActiveCaptionAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true/false indicating if there are any properties that have been set on this appearance object.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Returns true/false indicating if there are any properties that have been set on the <see cref="ActiveCaptionAppearance"/> object. When an appearance object has no properties set on it, the control will look up at the appearance property in the container control's appearance (Control.Appearance).
		/// </p>
		/// </remarks>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		  , System.ComponentModel.Browsable( false )
		 ]
		public bool HasActiveCaptionAppearance
		{
			get
			{
				return null != this.activeCaptionAppearanceHolder && this.activeCaptionAppearanceHolder.HasAppearance;
			}
		}

		protected bool ShouldSerializeActiveCaptionAppearance( )
		{
			return this.HasActiveCaptionAppearance && this.activeCaptionAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// ResetActiveCaptionAppearance resets the object to unitialized (empty) state. 
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The ResetActiveCaptionAppearance method resets the underlying appearance object to unitialized state, in which it's Object property is null. In the current implementation, uninitialized state means that there is no underlying appearance object. Reading any of the properties of an unitialized AppearanceHolderobject results in the return of default values for the properties.
		/// </p>
		/// <p class="body">
		/// An AppearanceHolder object is unitialized state when it does not have any underlying appearance object. Consequently, reading any of the properties of the AppearanceHolderobject returns the default values for those properties. As soon as any property is set, AppearanceHolder creates a new underlying appearance object and the AppearanceHolder object ceases to be in unitialized state.
		/// </p>
		/// <p class="body">
		/// Note that ResetActiveCaptionAppearance does not initialize the object to default uninitialized state. For example, if the underlying appearance object comes from some associated appearance collection, AppearanceHolder retains the reference to it.
		/// </p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetActiveCaptionAppearance( )
		{
			if ( this.HasActiveCaptionAppearance )
			{
				this.activeCaptionAppearanceHolder.Reset( );

				this.NotifyPropChange( PropertyIds.ActiveCaptionAppearance );
			}
		}

        #endregion //ActiveCaptionAppearance

        #region ActivePaneAppearance

		/// <summary>
		/// Returns or sets appearance setting object that control the appearance of panes when they are active.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ),
			LocalizedDescription("LD_PaneSettings_P_ActivePaneAppearance"),
			LocalizedCategory("LC_Appearance") ]
		public Infragistics.Win.AppearanceBase ActivePaneAppearance
		{
			get
			{
				if ( null == this.activePaneAppearanceHolder )
				{
					this.activePaneAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.activePaneAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.manager )
					this.activePaneAppearanceHolder.Collection = this.manager.Appearances;

				return this.activePaneAppearanceHolder.Appearance;
			}

			set
			{
				if ( null == this.activePaneAppearanceHolder
					|| !this.activePaneAppearanceHolder.HasAppearance
					|| value != this.activePaneAppearanceHolder.Appearance )
				{
					if ( null == this.activePaneAppearanceHolder )
					{
						this.activePaneAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
						this.activePaneAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( null != this.manager )
						this.activePaneAppearanceHolder.Collection = this.manager.Appearances;

					this.activePaneAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.ActivePaneAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true/false indicating if there are any properties that have been set on this appearance object.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Returns true/false indicating if there are any properties that have been set on the <see cref="ActivePaneAppearance"/> object. When an appearance object has no properties set on it, the control will look up at the appearance property in the container control's appearance (Control.Appearance).
		/// </p>
		/// </remarks>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		  , System.ComponentModel.Browsable( false )
		 ]
		public bool HasActivePaneAppearance
		{
			get
			{
				return null != this.activePaneAppearanceHolder && this.activePaneAppearanceHolder.HasAppearance;
			}
		}

		protected bool ShouldSerializeActivePaneAppearance( )
		{
			return this.HasActivePaneAppearance && this.activePaneAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// ResetActivePaneAppearance resets the object to unitialized (empty) state. 
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The ResetActivePaneAppearance method resets the underlying appearance object to unitialized state, in which it's Object property is null. In the current implementation, uninitialized state means that there is no underlying appearance object. Reading any of the properties of an unitialized AppearanceHolderobject results in the return of default values for the properties.
		/// </p>
		/// <p class="body">
		/// An AppearanceHolder object is unitialized state when it does not have any underlying appearance object. Consequently, reading any of the properties of the AppearanceHolderobject returns the default values for those properties. As soon as any property is set, AppearanceHolder creates a new underlying appearance object and the AppearanceHolder object ceases to be in unitialized state.
		/// </p>
		/// <p class="body">
		/// Note that ResetActivePaneAppearance does not initialize the object to default uninitialized state. For example, if the underlying appearance object comes from some associated appearance collection, AppearanceHolder retains the reference to it.
		/// </p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetActivePaneAppearance( )
		{
			if ( this.HasActivePaneAppearance )
			{
				this.activePaneAppearanceHolder.Reset( );

				this.NotifyPropChange( PropertyIds.ActivePaneAppearance );
			}
		}

        #endregion //ActivePaneAppearance

        #region ActiveTabAppearance

		/// <summary>
		/// Returns or sets appearance setting object that control the appearance of panes in the group in case tabs are painted using active look.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ),
			LocalizedDescription("LD_PaneSettings_P_ActiveTabAppearance"),
			LocalizedCategory("LC_Appearance") ]
		public Infragistics.Win.AppearanceBase ActiveTabAppearance
		{
			get
			{
				if ( null == this.activeTabAppearanceHolder )
				{
					this.activeTabAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.activeTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.manager )
					this.activeTabAppearanceHolder.Collection = this.manager.Appearances;

				return this.activeTabAppearanceHolder.Appearance;
			}

			set
			{
				if ( null == this.activeTabAppearanceHolder
					|| !this.activeTabAppearanceHolder.HasAppearance
					|| value != this.activeTabAppearanceHolder.Appearance )
				{
					if ( null == this.activeTabAppearanceHolder )
					{
						this.activeTabAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
						this.activeTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( null != this.manager )
						this.activeTabAppearanceHolder.Collection = this.manager.Appearances;

					this.activeTabAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.ActiveTabAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true/false indicating if there are any properties that have been set on this appearance object.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Returns true/false indicating if there are any properties that have been set on the <see cref="ActiveTabAppearance"/> object. When an appearance object has no properties set on it, the control will look up at the appearance property in the container control's appearance (Control.Appearance).
		/// </p>
		/// </remarks>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		  , System.ComponentModel.Browsable( false )
		 ]
		public bool HasActiveTabAppearance
		{
			get
			{
				return null != this.activeTabAppearanceHolder && this.activeTabAppearanceHolder.HasAppearance;
			}
		}

		protected bool ShouldSerializeActiveTabAppearance( )
		{
			return this.HasActiveTabAppearance && this.activeTabAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// ResetActiveTabAppearance resets the object to unitialized (empty) state. 
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The ResetActiveTabAppearance method resets the underlying appearance object to unitialized state, in which it's Object property is null. In the current implementation, uninitialized state means that there is no underlying appearance object. Reading any of the properties of an unitialized AppearanceHolderobject results in the return of default values for the properties.
		/// </p>
		/// <p class="body">
		/// An AppearanceHolder object is unitialized state when it does not have any underlying appearance object. Consequently, reading any of the properties of the AppearanceHolderobject returns the default values for those properties. As soon as any property is set, AppearanceHolder creates a new underlying appearance object and the AppearanceHolder object ceases to be in unitialized state.
		/// </p>
		/// <p class="body">
		/// Note that ResetActiveTabAppearance does not initialize the object to default uninitialized state. For example, if the underlying appearance object comes from some associated appearance collection, AppearanceHolder retains the reference to it.
		/// </p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetActiveTabAppearance( )
		{
			if ( this.HasActiveTabAppearance )
			{
				this.activeTabAppearanceHolder.Reset( );

				this.NotifyPropChange( PropertyIds.ActiveTabAppearance );
			}
		}

        #endregion //ActiveTabAppearance

        #region CaptionAppearance

		/// <summary>
		/// Returns or sets appearance setting object that control the appearance of panes' captions.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ),
			LocalizedDescription("LD_PaneSettings_P_CaptionAppearance"),
			LocalizedCategory("LC_Appearance") ]
		public Infragistics.Win.AppearanceBase CaptionAppearance
		{
			get
			{
				if ( null == this.captionAppearanceHolder )
				{
					this.captionAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.captionAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.manager )
					this.captionAppearanceHolder.Collection = this.manager.Appearances;

				return this.captionAppearanceHolder.Appearance;
			}

			set
			{
				if ( null == this.captionAppearanceHolder
					|| !this.captionAppearanceHolder.HasAppearance
					|| value != this.captionAppearanceHolder.Appearance )
				{
					if ( null == this.captionAppearanceHolder )
					{
						this.captionAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
						this.captionAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( null != this.manager )
						this.captionAppearanceHolder.Collection = this.manager.Appearances;

					this.captionAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.CaptionAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true/false indicating if there are any properties that have been set on this appearance object.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Returns true/false indicating if there are any properties that have been set on the <see cref="CaptionAppearance"/> object. When an appearance object has no properties set on it, the control will look up at the appearance property in the container control's appearance (Control.Appearance).
		/// </p>
		/// </remarks>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		  , System.ComponentModel.Browsable( false )
		 ]
		public bool HasCaptionAppearance
		{
			get
			{
				return null != this.captionAppearanceHolder && this.captionAppearanceHolder.HasAppearance;
			}
		}

		protected bool ShouldSerializeCaptionAppearance( )
		{
			return this.HasCaptionAppearance && this.captionAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// ResetCaptionAppearance resets the object to unitialized (empty) state. 
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The ResetCaptionAppearance method resets the underlying appearance object to unitialized state, in which it's Object property is null. In the current implementation, uninitialized state means that there is no underlying appearance object. Reading any of the properties of an unitialized AppearanceHolderobject results in the return of default values for the properties.
		/// </p>
		/// <p class="body">
		/// An AppearanceHolder object is unitialized state when it does not have any underlying appearance object. Consequently, reading any of the properties of the AppearanceHolderobject returns the default values for those properties. As soon as any property is set, AppearanceHolder creates a new underlying appearance object and the AppearanceHolder object ceases to be in unitialized state.
		/// </p>
		/// <p class="body">
		/// Note that ResetCaptionAppearance does not initialize the object to default uninitialized state. For example, if the underlying appearance object comes from some associated appearance collection, AppearanceHolder retains the reference to it.
		/// </p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetCaptionAppearance( )
		{
			if ( this.HasCaptionAppearance )
			{
				this.captionAppearanceHolder.Reset( );

				this.NotifyPropChange( PropertyIds.CaptionAppearance );
			}
		}

        #endregion //CaptionAppearance	
	
        #region HorizontalCaptionGrabHandleAppearance

		/// <summary>
		/// Returns or sets the appearance of the grab handle in the caption when it's horizontally oriented.
		/// </summary>
		/// <remarks>
		/// <seealso cref="GrabHandleStyle"/>
		/// </remarks>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ),
			LocalizedDescription("LD_PaneSettings_P_HorizontalCaptionGrabHandleAppearance"),
			LocalizedCategory("LC_Appearance") ]
		public Infragistics.Win.AppearanceBase HorizontalCaptionGrabHandleAppearance
		{
			get
			{
				if ( null == this.horizontalCaptionGrabHandleAppearanceHolder )
				{
					this.horizontalCaptionGrabHandleAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.horizontalCaptionGrabHandleAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.manager )
					this.horizontalCaptionGrabHandleAppearanceHolder.Collection = this.manager.Appearances;

				return this.horizontalCaptionGrabHandleAppearanceHolder.Appearance;
			}

			set
			{
				if ( null == this.horizontalCaptionGrabHandleAppearanceHolder
					|| !this.horizontalCaptionGrabHandleAppearanceHolder.HasAppearance
					|| value != this.horizontalCaptionGrabHandleAppearanceHolder.Appearance )
				{
					if ( null == this.horizontalCaptionGrabHandleAppearanceHolder )
					{
						this.horizontalCaptionGrabHandleAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
						this.horizontalCaptionGrabHandleAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( null != this.manager )
						this.horizontalCaptionGrabHandleAppearanceHolder.Collection = this.manager.Appearances;

					this.horizontalCaptionGrabHandleAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.HorizontalCaptionGrabHandleAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true/false indicating if there are any properties that have been set on this appearance object.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Returns true/false indicating if there are any properties that have been set on the <see cref="HorizontalCaptionGrabHandleAppearance"/> object. When an appearance object has no properties set on it, the control will look up at the appearance property in the container control's appearance (Control.Appearance).
		/// </p>
		/// </remarks>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		  , System.ComponentModel.Browsable( false )
		 ]
		public bool HasHorizontalCaptionGrabHandleAppearance
		{
			get
			{
				return null != this.horizontalCaptionGrabHandleAppearanceHolder && this.horizontalCaptionGrabHandleAppearanceHolder.HasAppearance;
			}
		}

		protected bool ShouldSerializeHorizontalCaptionGrabHandleAppearance( )
		{
			return this.HasHorizontalCaptionGrabHandleAppearance && this.horizontalCaptionGrabHandleAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// ResetHorizontalCaptionGrabHandleAppearance resets the object to unitialized (empty) state. 
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The ResetHorizontalCaptionGrabHandleAppearance method resets the underlying appearance object to unitialized state, in which it's Object property is null. In the current implementation, uninitialized state means that there is no underlying appearance object. Reading any of the properties of an unitialized AppearanceHolderobject results in the return of default values for the properties.
		/// </p>
		/// <p class="body">
		/// An AppearanceHolder object is unitialized state when it does not have any underlying appearance object. Consequently, reading any of the properties of the AppearanceHolderobject returns the default values for those properties. As soon as any property is set, AppearanceHolder creates a new underlying appearance object and the AppearanceHolder object ceases to be in unitialized state.
		/// </p>
		/// <p class="body">
		/// Note that ResetHorizontalCaptionGrabHandleAppearance does not initialize the object to default uninitialized state. For example, if the underlying appearance object comes from some associated appearance collection, AppearanceHolder retains the reference to it.
		/// </p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetHorizontalCaptionGrabHandleAppearance( )
		{
			if ( this.HasHorizontalCaptionGrabHandleAppearance )
			{
				this.horizontalCaptionGrabHandleAppearanceHolder.Reset( );

				this.NotifyPropChange( PropertyIds.HorizontalCaptionGrabHandleAppearance );
			}
		}

        #endregion //HorizontalCaptionGrabHandleAppearance

        #region HotTrackingCaptionAppearance

		/// <summary>
		/// Returns or sets the appearnace for caption when mouse is hovering over it in hot tracking mode.
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns or sets the appearnace for caption when mouse is hovering over it in hot tracking mode.</p>
		/// </remarks>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ),
			LocalizedDescription("LD_PaneSettings_P_HotTrackingCaptionAppearance"),
			LocalizedCategory("LC_Appearance") ]
		public Infragistics.Win.AppearanceBase HotTrackingCaptionAppearance
		{
			get
			{
				if ( null == this.hotTrackingCaptionAppearanceHolder )
				{
					this.hotTrackingCaptionAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.hotTrackingCaptionAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.manager )
					this.hotTrackingCaptionAppearanceHolder.Collection = this.manager.Appearances;

				return this.hotTrackingCaptionAppearanceHolder.Appearance;
			}

			set
			{
				if ( null == this.hotTrackingCaptionAppearanceHolder
					|| !this.hotTrackingCaptionAppearanceHolder.HasAppearance
					|| value != this.hotTrackingCaptionAppearanceHolder.Appearance )
				{
					if ( null == this.hotTrackingCaptionAppearanceHolder )
					{
						this.hotTrackingCaptionAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
						this.hotTrackingCaptionAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( null != this.manager )
						this.hotTrackingCaptionAppearanceHolder.Collection = this.manager.Appearances;

					this.hotTrackingCaptionAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.HotTrackingCaptionAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true/false indicating if there are any properties that have been set on this appearance object.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Returns true/false indicating if there are any properties that have been set on the <see cref="HotTrackingCaptionAppearance"/> object. When an appearance object has no properties set on it, the control will look up at the appearance property in the container control's appearance (Control.Appearance).
		/// </p>
		/// </remarks>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		  , System.ComponentModel.Browsable( false )
		 ]
		public bool HasHotTrackingCaptionAppearance
		{
			get
			{
				return null != this.hotTrackingCaptionAppearanceHolder && this.hotTrackingCaptionAppearanceHolder.HasAppearance;
			}
		}

		protected bool ShouldSerializeHotTrackingCaptionAppearance( )
		{
			return this.HasHotTrackingCaptionAppearance && this.hotTrackingCaptionAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// ResetHotTrackingCaptionAppearance resets the object to unitialized (empty) state. 
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The ResetHotTrackingCaptionAppearance method resets the underlying appearance object to unitialized state, in which it's Object property is null. In the current implementation, uninitialized state means that there is no underlying appearance object. Reading any of the properties of an unitialized AppearanceHolderobject results in the return of default values for the properties.
		/// </p>
		/// <p class="body">
		/// An AppearanceHolder object is unitialized state when it does not have any underlying appearance object. Consequently, reading any of the properties of the AppearanceHolderobject returns the default values for those properties. As soon as any property is set, AppearanceHolder creates a new underlying appearance object and the AppearanceHolder object ceases to be in unitialized state.
		/// </p>
		/// <p class="body">
		/// Note that ResetHotTrackingCaptionAppearance does not initialize the object to default uninitialized state. For example, if the underlying appearance object comes from some associated appearance collection, AppearanceHolder retains the reference to it.
		/// </p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetHotTrackingCaptionAppearance( )
		{
			if ( this.HasHotTrackingCaptionAppearance )
			{
				this.hotTrackingCaptionAppearanceHolder.Reset( );

				this.NotifyPropChange( PropertyIds.HotTrackingCaptionAppearance );
			}
		}

        #endregion //HotTrackingCaptionAppearance

        #region HotTrackingTabAppearance

		/// <summary>
		/// Returns or sets the appearance setting for a tab when mouse is hovering over it in hot tracking mode.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ),
			LocalizedDescription("LD_PaneSettings_P_HotTrackingTabAppearance"),
			LocalizedCategory("LC_Appearance") ]
		public Infragistics.Win.AppearanceBase HotTrackingTabAppearance
		{
			get
			{
				if ( null == this.hotTrackingTabAppearanceHolder )
				{
					this.hotTrackingTabAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.hotTrackingTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.manager )
					this.hotTrackingTabAppearanceHolder.Collection = this.manager.Appearances;

				return this.hotTrackingTabAppearanceHolder.Appearance;
			}

			set
			{
				if ( null == this.hotTrackingTabAppearanceHolder
					|| !this.hotTrackingTabAppearanceHolder.HasAppearance
					|| value != this.hotTrackingTabAppearanceHolder.Appearance )
				{
					if ( null == this.hotTrackingTabAppearanceHolder )
					{
						this.hotTrackingTabAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
						this.hotTrackingTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( null != this.manager )
						this.hotTrackingTabAppearanceHolder.Collection = this.manager.Appearances;

					this.hotTrackingTabAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.HotTrackingTabAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true/false indicating if there are any properties that have been set on this appearance object.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Returns true/false indicating if there are any properties that have been set on the <see cref="HotTrackingTabAppearance"/> object. When an appearance object has no properties set on it, the control will look up at the appearance property in the container control's appearance (Control.Appearance).
		/// </p>
		/// </remarks>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		  , System.ComponentModel.Browsable( false )
		 ]
		public bool HasHotTrackingTabAppearance
		{
			get
			{
				return null != this.hotTrackingTabAppearanceHolder && this.hotTrackingTabAppearanceHolder.HasAppearance;
			}
		}

		protected bool ShouldSerializeHotTrackingTabAppearance( )
		{
			return this.HasHotTrackingTabAppearance && this.hotTrackingTabAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// ResetHotTrackingTabAppearance resets the object to unitialized (empty) state. 
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The ResetHotTrackingTabAppearance method resets the underlying appearance object to unitialized state, in which it's Object property is null. In the current implementation, uninitialized state means that there is no underlying appearance object. Reading any of the properties of an unitialized AppearanceHolderobject results in the return of default values for the properties.
		/// </p>
		/// <p class="body">
		/// An AppearanceHolder object is unitialized state when it does not have any underlying appearance object. Consequently, reading any of the properties of the AppearanceHolderobject returns the default values for those properties. As soon as any property is set, AppearanceHolder creates a new underlying appearance object and the AppearanceHolder object ceases to be in unitialized state.
		/// </p>
		/// <p class="body">
		/// Note that ResetHotTrackingTabAppearance does not initialize the object to default uninitialized state. For example, if the underlying appearance object comes from some associated appearance collection, AppearanceHolder retains the reference to it.
		/// </p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetHotTrackingTabAppearance( )
		{
			if ( this.HasHotTrackingTabAppearance )
			{
				this.hotTrackingTabAppearanceHolder.Reset( );

				this.NotifyPropChange( PropertyIds.HotTrackingTabAppearance );
			}
		}

        #endregion //HotTrackingTabAppearance

        #region PaneAppearance

		/// <summary>
		/// Returns or sets the appearance for panes.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ),
			LocalizedDescription("LD_PaneSettings_P_PaneAppearance"),
			LocalizedCategory("LC_Appearance") ]
		public Infragistics.Win.AppearanceBase PaneAppearance
		{
			get
			{
				if ( null == this.paneAppearanceHolder )
				{
					this.paneAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.paneAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.manager )
					this.paneAppearanceHolder.Collection = this.manager.Appearances;

				return this.paneAppearanceHolder.Appearance;
			}

			set
			{
				if ( null == this.paneAppearanceHolder
					|| !this.paneAppearanceHolder.HasAppearance
					|| value != this.paneAppearanceHolder.Appearance )
				{
					if ( null == this.paneAppearanceHolder )
					{
						this.paneAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
						this.paneAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( null != this.manager )
						this.paneAppearanceHolder.Collection = this.manager.Appearances;

					this.paneAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.PaneAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true/false indicating if there are any properties that have been set on this appearance object.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Returns true/false indicating if there are any properties that have been set on the <see cref="PaneAppearance"/> object. When an appearance object has no properties set on it, the control will look up at the appearance property in the container control's appearance (Control.Appearance).
		/// </p>
		/// </remarks>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		  , System.ComponentModel.Browsable( false )
		 ]
		public bool HasPaneAppearance
		{
			get
			{
				return null != this.paneAppearanceHolder && this.paneAppearanceHolder.HasAppearance;
			}
		}

		protected bool ShouldSerializePaneAppearance( )
		{
			return this.HasPaneAppearance && this.paneAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// ResetPaneAppearance resets the object to unitialized (empty) state. 
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The ResetPaneAppearance method resets the underlying appearance object to unitialized state, in which it's Object property is null. In the current implementation, uninitialized state means that there is no underlying appearance object. Reading any of the properties of an unitialized AppearanceHolderobject results in the return of default values for the properties.
		/// </p>
		/// <p class="body">
		/// An AppearanceHolder object is unitialized state when it does not have any underlying appearance object. Consequently, reading any of the properties of the AppearanceHolderobject returns the default values for those properties. As soon as any property is set, AppearanceHolder creates a new underlying appearance object and the AppearanceHolder object ceases to be in unitialized state.
		/// </p>
		/// <p class="body">
		/// Note that ResetPaneAppearance does not initialize the object to default uninitialized state. For example, if the underlying appearance object comes from some associated appearance collection, AppearanceHolder retains the reference to it.
		/// </p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetPaneAppearance( )
		{
			if ( this.HasPaneAppearance )
			{
				this.paneAppearanceHolder.Reset( );

				this.NotifyPropChange( PropertyIds.PaneAppearance );
			}
		}

        #endregion //PaneAppearance

        #region TabAppearance

		/// <summary>
		/// Returns or sets the appearance for pane tabs.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ),
			LocalizedDescription("LD_PaneSettings_P_TabAppearance"),
			LocalizedCategory("LC_Appearance") ]
		public Infragistics.Win.AppearanceBase TabAppearance
		{
			get
			{
				if ( null == this.tabAppearanceHolder )
				{
					this.tabAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.tabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.manager )
					this.tabAppearanceHolder.Collection = this.manager.Appearances;

				return this.tabAppearanceHolder.Appearance;
			}

			set
			{
				if ( null == this.tabAppearanceHolder
					|| !this.tabAppearanceHolder.HasAppearance
					|| value != this.tabAppearanceHolder.Appearance )
				{
					if ( null == this.tabAppearanceHolder )
					{
						this.tabAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
						this.tabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( null != this.manager )
						this.tabAppearanceHolder.Collection = this.manager.Appearances;

					this.tabAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.TabAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true/false indicating if there are any properties that have been set on this appearance object.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Returns true/false indicating if there are any properties that have been set on the <see cref="TabAppearance"/> object. When an appearance object has no properties set on it, the control will look up at the appearance property in the container control's appearance (Control.Appearance).
		/// </p>
		/// </remarks>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		  , System.ComponentModel.Browsable( false )
		 ]
		public bool HasTabAppearance
		{
			get
			{
				return null != this.tabAppearanceHolder && this.tabAppearanceHolder.HasAppearance;
			}
		}

		protected bool ShouldSerializeTabAppearance( )
		{
			return this.HasTabAppearance && this.tabAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// ResetTabAppearance resets the object to unitialized (empty) state. 
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The ResetTabAppearance method resets the underlying appearance object to unitialized state, in which it's Object property is null. In the current implementation, uninitialized state means that there is no underlying appearance object. Reading any of the properties of an unitialized AppearanceHolderobject results in the return of default values for the properties.
		/// </p>
		/// <p class="body">
		/// An AppearanceHolder object is unitialized state when it does not have any underlying appearance object. Consequently, reading any of the properties of the AppearanceHolderobject returns the default values for those properties. As soon as any property is set, AppearanceHolder creates a new underlying appearance object and the AppearanceHolder object ceases to be in unitialized state.
		/// </p>
		/// <p class="body">
		/// Note that ResetTabAppearance does not initialize the object to default uninitialized state. For example, if the underlying appearance object comes from some associated appearance collection, AppearanceHolder retains the reference to it.
		/// </p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetTabAppearance( )
		{
			if ( this.HasTabAppearance )
			{
				this.tabAppearanceHolder.Reset( );

				this.NotifyPropChange( PropertyIds.TabAppearance );
			}
		}

        #endregion //TabAppearance

        #region ActiveSlidingGroupAppearance

		/// <summary>
		/// Returns or sets appearance for the groups within the sliding panes in the sliding region (sliding docking introduced in UWD 3).
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ),
			LocalizedDescription("LD_PaneSettings_P_ActiveSlidingGroupAppearance"),
			LocalizedCategory("LC_Appearance") ]
		public Infragistics.Win.AppearanceBase ActiveSlidingGroupAppearance
		{
			get
			{
				if ( null == this.activeSlidingGroupAppearanceHolder )
				{
					this.activeSlidingGroupAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.activeSlidingGroupAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.manager )
					this.activeSlidingGroupAppearanceHolder.Collection = this.manager.Appearances;

				return this.activeSlidingGroupAppearanceHolder.Appearance;
			}

			set
			{
				if ( null == this.activeSlidingGroupAppearanceHolder
					|| !this.activeSlidingGroupAppearanceHolder.HasAppearance
					|| value != this.activeSlidingGroupAppearanceHolder.Appearance )
				{
					if ( null == this.activeSlidingGroupAppearanceHolder )
					{
						this.activeSlidingGroupAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
						this.activeSlidingGroupAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( null != this.manager )
						this.activeSlidingGroupAppearanceHolder.Collection = this.manager.Appearances;

					this.activeSlidingGroupAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.ActiveSlidingGroupAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true/false indicating if there are any properties that have been set on this appearance object.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Returns true/false indicating if there are any properties that have been set on the <see cref="ActiveSlidingGroupAppearance"/> object. When an appearance object has no properties set on it, the control will look up at the appearance property in the container control's appearance (Control.Appearance).
		/// </p>
		/// </remarks>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		  , System.ComponentModel.Browsable( false )
		 ]
		public bool HasActiveSlidingGroupAppearance
		{
			get
			{
				return null != this.activeSlidingGroupAppearanceHolder && this.activeSlidingGroupAppearanceHolder.HasAppearance;
			}
		}

		protected bool ShouldSerializeActiveSlidingGroupAppearance( )
		{
			return this.HasActiveSlidingGroupAppearance && this.activeSlidingGroupAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// ResetActiveSlidingGroupAppearance resets the object to unitialized (empty) state. 
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The ResetActiveSlidingGroupAppearance method resets the underlying appearance object to unitialized state, in which it's Object property is null. In the current implementation, uninitialized state means that there is no underlying appearance object. Reading any of the properties of an unitialized AppearanceHolderobject results in the return of default values for the properties.
		/// </p>
		/// <p class="body">
		/// An AppearanceHolder object is unitialized state when it does not have any underlying appearance object. Consequently, reading any of the properties of the AppearanceHolderobject returns the default values for those properties. As soon as any property is set, AppearanceHolder creates a new underlying appearance object and the AppearanceHolder object ceases to be in unitialized state.
		/// </p>
		/// <p class="body">
		/// Note that ResetActiveSlidingGroupAppearance does not initialize the object to default uninitialized state. For example, if the underlying appearance object comes from some associated appearance collection, AppearanceHolder retains the reference to it.
		/// </p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetActiveSlidingGroupAppearance( )
		{
			if ( this.HasActiveSlidingGroupAppearance )
			{
				this.activeSlidingGroupAppearanceHolder.Reset( );

				this.NotifyPropChange( PropertyIds.ActiveSlidingGroupAppearance );
			}
		}

        #endregion  //ActiveSlidingGroupAppearance

        #region HotTrackingSlidingGroupAppearance

		/// <summary>
		/// Returns or sets the hot tracking appearance for the sliding panes in the pane sliding tabs group.
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns or sets the hot tracking appearance for the sliding panes in the pane sliding tabs group.</p>
		/// </remarks>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ),
			LocalizedDescription("LD_PaneSettings_P_HotTrackingSlidingGroupAppearance"),
			LocalizedCategory("LC_Appearance") ]
		public Infragistics.Win.AppearanceBase HotTrackingSlidingGroupAppearance
		{
			get
			{
				if ( null == this.hotTrackingSlidingGroupAppearanceHolder )
				{
					this.hotTrackingSlidingGroupAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.hotTrackingSlidingGroupAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.manager )
					this.hotTrackingSlidingGroupAppearanceHolder.Collection = this.manager.Appearances;

				return this.hotTrackingSlidingGroupAppearanceHolder.Appearance;
			}

			set
			{
				if ( null == this.hotTrackingSlidingGroupAppearanceHolder
					|| !this.hotTrackingSlidingGroupAppearanceHolder.HasAppearance
					|| value != this.hotTrackingSlidingGroupAppearanceHolder.Appearance )
				{
					if ( null == this.hotTrackingSlidingGroupAppearanceHolder )
					{
						this.hotTrackingSlidingGroupAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
						this.hotTrackingSlidingGroupAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( null != this.manager )
						this.hotTrackingSlidingGroupAppearanceHolder.Collection = this.manager.Appearances;

					this.hotTrackingSlidingGroupAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.HotTrackingSlidingGroupAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true/false indicating if there are any properties that have been set on this appearance object.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Returns true/false indicating if there are any properties that have been set on the <see cref="HotTrackingSlidingGroupAppearance"/> object. When an appearance object has no properties set on it, the control will look up at the appearance property in the container control's appearance (Control.Appearance).
		/// </p>
		/// </remarks>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		  , System.ComponentModel.Browsable( false )
		 ]
		public bool HasHotTrackingSlidingGroupAppearance
		{
			get
			{
				return null != this.hotTrackingSlidingGroupAppearanceHolder && this.hotTrackingSlidingGroupAppearanceHolder.HasAppearance;
			}
		}

		protected bool ShouldSerializeHotTrackingSlidingGroupAppearance( )
		{
			return this.HasHotTrackingSlidingGroupAppearance && this.hotTrackingSlidingGroupAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// ResetHotTrackingSlidingGroupAppearance resets the object to unitialized (empty) state. 
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The ResetHotTrackingSlidingGroupAppearance method resets the underlying appearance object to unitialized state, in which it's Object property is null. In the current implementation, uninitialized state means that there is no underlying appearance object. Reading any of the properties of an unitialized AppearanceHolderobject results in the return of default values for the properties.
		/// </p>
		/// <p class="body">
		/// An AppearanceHolder object is unitialized state when it does not have any underlying appearance object. Consequently, reading any of the properties of the AppearanceHolderobject returns the default values for those properties. As soon as any property is set, AppearanceHolder creates a new underlying appearance object and the AppearanceHolder object ceases to be in unitialized state.
		/// </p>
		/// <p class="body">
		/// Note that ResetHotTrackingSlidingGroupAppearance does not initialize the object to default uninitialized state. For example, if the underlying appearance object comes from some associated appearance collection, AppearanceHolder retains the reference to it.
		/// </p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetHotTrackingSlidingGroupAppearance( )
		{
			if ( this.HasHotTrackingSlidingGroupAppearance )
			{
				this.hotTrackingSlidingGroupAppearanceHolder.Reset( );

				this.NotifyPropChange( PropertyIds.HotTrackingSlidingGroupAppearance );
			}
		}

        #endregion //HotTrackingSlidingGroupAppearance

        #region SlidingGroupAppearance

		/// <summary>
		/// Returns or sets the appearance for the sliding panes tab group (sliding docking introduced in UWD 3).
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ),
			LocalizedDescription("LD_PaneSettings_P_SlidingGroupAppearance"),
			LocalizedCategory("LC_Appearance") ]
		public Infragistics.Win.AppearanceBase SlidingGroupAppearance
		{
			get
			{
				if ( null == this.slidingGroupAppearanceHolder )
				{
					this.slidingGroupAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.slidingGroupAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.manager )
					this.slidingGroupAppearanceHolder.Collection = this.manager.Appearances;

				return this.slidingGroupAppearanceHolder.Appearance;
			}

			set
			{
				if ( null == this.slidingGroupAppearanceHolder
					|| !this.slidingGroupAppearanceHolder.HasAppearance
					|| value != this.slidingGroupAppearanceHolder.Appearance )
				{
					if ( null == this.slidingGroupAppearanceHolder )
					{
						this.slidingGroupAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
						this.slidingGroupAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( null != this.manager )
						this.slidingGroupAppearanceHolder.Collection = this.manager.Appearances;

					this.slidingGroupAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.SlidingGroupAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true/false indicating if there are any properties that have been set on this appearance object.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Returns true/false indicating if there are any properties that have been set on the <see cref="SlidingGroupAppearance"/> object. When an appearance object has no properties set on it, the control will look up at the appearance property in the container control's appearance (Control.Appearance).
		/// </p>
		/// </remarks>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		  , System.ComponentModel.Browsable( false )
		 ]
		public bool HasSlidingGroupAppearance
		{
			get
			{
				return null != this.slidingGroupAppearanceHolder && this.slidingGroupAppearanceHolder.HasAppearance;
			}
		}

		protected bool ShouldSerializeSlidingGroupAppearance( )
		{
			return this.HasSlidingGroupAppearance && this.slidingGroupAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// ResetSlidingGroupAppearance resets the object to unitialized (empty) state. 
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The ResetSlidingGroupAppearance method resets the underlying appearance object to unitialized state, in which it's Object property is null. In the current implementation, uninitialized state means that there is no underlying appearance object. Reading any of the properties of an unitialized AppearanceHolderobject results in the return of default values for the properties.
		/// </p>
		/// <p class="body">
		/// An AppearanceHolder object is unitialized state when it does not have any underlying appearance object. Consequently, reading any of the properties of the AppearanceHolderobject returns the default values for those properties. As soon as any property is set, AppearanceHolder creates a new underlying appearance object and the AppearanceHolder object ceases to be in unitialized state.
		/// </p>
		/// <p class="body">
		/// Note that ResetSlidingGroupAppearance does not initialize the object to default uninitialized state. For example, if the underlying appearance object comes from some associated appearance collection, AppearanceHolder retains the reference to it.
		/// </p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetSlidingGroupAppearance( )
		{
			if ( this.HasSlidingGroupAppearance )
			{
				this.slidingGroupAppearanceHolder.Reset( );

				this.NotifyPropChange( PropertyIds.SlidingGroupAppearance );
			}
		}

        #endregion //SlidingGroupAppearance

		#region SelectedTabAppearance

		/// <summary>
		/// Returns or sets appearance setting object that control the appearance of the selected (visible) pane's tab.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ),
			LocalizedDescription("LD_PaneSettings_P_SelectedTabAppearance"),
			LocalizedCategory("LC_Appearance") ]
		public Infragistics.Win.AppearanceBase SelectedTabAppearance
		{
			get
			{
				if ( null == this.selectedTabAppearanceHolder )
				{
					this.selectedTabAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.selectedTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.manager )
					this.selectedTabAppearanceHolder.Collection = this.manager.Appearances;

				return this.selectedTabAppearanceHolder.Appearance;
			}

			set
			{
				if ( null == this.selectedTabAppearanceHolder
					|| !this.selectedTabAppearanceHolder.HasAppearance
					|| value != this.selectedTabAppearanceHolder.Appearance )
				{
					if ( null == this.selectedTabAppearanceHolder )
					{
						this.selectedTabAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
						this.selectedTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( null != this.manager )
						this.selectedTabAppearanceHolder.Collection = this.manager.Appearances;

					this.selectedTabAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.SelectedTabAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true/false indicating if there are any properties that have been set on this appearance object.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Returns true/false indicating if there are any properties that have been set on the <see cref="SelectedTabAppearance"/> object. When an appearance object has no properties set on it, the control will look up at the appearance property in the container control's appearance (Control.Appearance).
		/// </p>
		/// </remarks>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		  , System.ComponentModel.Browsable( false )
		 ]
		public bool HasSelectedTabAppearance
		{
			get
			{
				return null != this.selectedTabAppearanceHolder && this.selectedTabAppearanceHolder.HasAppearance;
			}
		}

		protected bool ShouldSerializeSelectedTabAppearance( )
		{
			return this.HasSelectedTabAppearance && this.selectedTabAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// ResetSelectedTabAppearance resets the object to unitialized (empty) state. 
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The ResetSelectedTabAppearance method resets the underlying appearance object to unitialized state, in which it's Object property is null. In the current implementation, uninitialized state means that there is no underlying appearance object. Reading any of the properties of an unitialized AppearanceHolderobject results in the return of default values for the properties.
		/// </p>
		/// <p class="body">
		/// An AppearanceHolder object is unitialized state when it does not have any underlying appearance object. Consequently, reading any of the properties of the AppearanceHolderobject returns the default values for those properties. As soon as any property is set, AppearanceHolder creates a new underlying appearance object and the AppearanceHolder object ceases to be in unitialized state.
		/// </p>
		/// <p class="body">
		/// Note that ResetSelectedTabAppearance does not initialize the object to default uninitialized state. For example, if the underlying appearance object comes from some associated appearance collection, AppearanceHolder retains the reference to it.
		/// </p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetSelectedTabAppearance( )
		{
			if ( this.HasSelectedTabAppearance )
			{
				this.selectedTabAppearanceHolder.Reset( );

				this.NotifyPropChange( PropertyIds.SelectedTabAppearance );
			}
		}
        
		#endregion // SelectedTabAppearance

        #region SelectedSlidingGroupAppearance

		/// <summary>
		/// Returns or sets appearance setting object that control the appearance of the selected (visible) sliding pane in the pane tabs group.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ),
			LocalizedDescription("LD_PaneSettings_P_SelectedSlidingGroupAppearance"),
			LocalizedCategory("LC_Appearance") ]
		public Infragistics.Win.AppearanceBase SelectedSlidingGroupAppearance
		{
			get
			{
				if ( null == this.selectedSlidingGroupAppearanceHolder )
				{
					this.selectedSlidingGroupAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.selectedSlidingGroupAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.manager )
					this.selectedSlidingGroupAppearanceHolder.Collection = this.manager.Appearances;

				return this.selectedSlidingGroupAppearanceHolder.Appearance;
			}

			set
			{
				if ( null == this.selectedSlidingGroupAppearanceHolder
					|| !this.selectedSlidingGroupAppearanceHolder.HasAppearance
					|| value != this.selectedSlidingGroupAppearanceHolder.Appearance )
				{
					if ( null == this.selectedSlidingGroupAppearanceHolder )
					{
						this.selectedSlidingGroupAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
						this.selectedSlidingGroupAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( null != this.manager )
						this.selectedSlidingGroupAppearanceHolder.Collection = this.manager.Appearances;

					this.selectedSlidingGroupAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.SelectedSlidingGroupAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true/false indicating if there are any properties that have been set on this appearance object.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Returns true/false indicating if there are any properties that have been set on the <see cref="SelectedSlidingGroupAppearance"/> object. When an appearance object has no properties set on it, the control will look up at the appearance property in the container control's appearance (Control.Appearance).
		/// </p>
		/// </remarks>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		  , System.ComponentModel.Browsable( false )
		 ]
		public bool HasSelectedSlidingGroupAppearance
		{
			get
			{
				return null != this.selectedSlidingGroupAppearanceHolder && this.selectedSlidingGroupAppearanceHolder.HasAppearance;
			}
		}

		protected bool ShouldSerializeSelectedSlidingGroupAppearance( )
		{
			return this.HasSelectedSlidingGroupAppearance && this.selectedSlidingGroupAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// ResetSelectedSlidingGroupAppearance resets the object to unitialized (empty) state. 
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The ResetSelectedSlidingGroupAppearance method resets the underlying appearance object to unitialized state, in which it's Object property is null. In the current implementation, uninitialized state means that there is no underlying appearance object. Reading any of the properties of an unitialized AppearanceHolderobject results in the return of default values for the properties.
		/// </p>
		/// <p class="body">
		/// An AppearanceHolder object is unitialized state when it does not have any underlying appearance object. Consequently, reading any of the properties of the AppearanceHolderobject returns the default values for those properties. As soon as any property is set, AppearanceHolder creates a new underlying appearance object and the AppearanceHolder object ceases to be in unitialized state.
		/// </p>
		/// <p class="body">
		/// Note that ResetSelectedSlidingGroupAppearance does not initialize the object to default uninitialized state. For example, if the underlying appearance object comes from some associated appearance collection, AppearanceHolder retains the reference to it.
		/// </p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetSelectedSlidingGroupAppearance( )
		{
			if ( this.HasSelectedSlidingGroupAppearance )
			{
				this.selectedSlidingGroupAppearanceHolder.Reset( );

				this.NotifyPropChange( PropertyIds.SelectedSlidingGroupAppearance );
			}
		}
        
		#endregion // SelectedSlidingGroupAppearance

        #region VerticalCaptionGrabHandleAppearance

		/// <summary>
		/// Returns or sets the appearance for the grab handle in the caption when it's vertically oriented.
		/// </summary>
		/// <remarks>
		/// <seealso cref="GrabHandleStyle"/>
		/// </remarks>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ),
			LocalizedDescription("LD_PaneSettings_P_VerticalCaptionGrabHandleAppearance"),
			LocalizedCategory("LC_Appearance") ]
		public Infragistics.Win.AppearanceBase VerticalCaptionGrabHandleAppearance
		{
			get
			{
				if ( null == this.verticalCaptionGrabHandleAppearanceHolder )
				{
					this.verticalCaptionGrabHandleAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.verticalCaptionGrabHandleAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.manager )
					this.verticalCaptionGrabHandleAppearanceHolder.Collection = this.manager.Appearances;

				return this.verticalCaptionGrabHandleAppearanceHolder.Appearance;
			}

			set
			{
				if ( null == this.verticalCaptionGrabHandleAppearanceHolder
					|| !this.verticalCaptionGrabHandleAppearanceHolder.HasAppearance
					|| value != this.verticalCaptionGrabHandleAppearanceHolder.Appearance )
				{
					if ( null == this.verticalCaptionGrabHandleAppearanceHolder )
					{
						this.verticalCaptionGrabHandleAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
						this.verticalCaptionGrabHandleAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( null != this.manager )
						this.verticalCaptionGrabHandleAppearanceHolder.Collection = this.manager.Appearances;

					this.verticalCaptionGrabHandleAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.VerticalCaptionGrabHandleAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true/false indicating if there are any properties that have been set on this appearance object.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Returns true/false indicating if there are any properties that have been set on the <see cref="VerticalCaptionGrabHandleAppearance"/> object. When an appearance object has no properties set on it, the control will look up at the appearance property in the container control's appearance (Control.Appearance).
		/// </p>
		/// </remarks>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		  , System.ComponentModel.Browsable( false )
		 ]
		public bool HasVerticalCaptionGrabHandleAppearance
		{
			get
			{
				return null != this.verticalCaptionGrabHandleAppearanceHolder && this.verticalCaptionGrabHandleAppearanceHolder.HasAppearance;
			}
		}

		protected bool ShouldSerializeVerticalCaptionGrabHandleAppearance( )
		{
			return this.HasVerticalCaptionGrabHandleAppearance && this.verticalCaptionGrabHandleAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// ResetVerticalCaptionGrabHandleAppearance resets the object to unitialized (empty) state. 
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The ResetVerticalCaptionGrabHandleAppearance method resets the underlying appearance object to unitialized state, in which it's Object property is null. In the current implementation, uninitialized state means that there is no underlying appearance object. Reading any of the properties of an unitialized AppearanceHolderobject results in the return of default values for the properties.
		/// </p>
		/// <p class="body">
		/// An AppearanceHolder object is unitialized state when it does not have any underlying appearance object. Consequently, reading any of the properties of the AppearanceHolderobject returns the default values for those properties. As soon as any property is set, AppearanceHolder creates a new underlying appearance object and the AppearanceHolder object ceases to be in unitialized state.
		/// </p>
		/// <p class="body">
		/// Note that ResetVerticalCaptionGrabHandleAppearance does not initialize the object to default uninitialized state. For example, if the underlying appearance object comes from some associated appearance collection, AppearanceHolder retains the reference to it.
		/// </p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetVerticalCaptionGrabHandleAppearance( )
		{
			if ( this.HasVerticalCaptionGrabHandleAppearance )
			{
				this.verticalCaptionGrabHandleAppearanceHolder.Reset( );

				this.NotifyPropChange( PropertyIds.VerticalCaptionGrabHandleAppearance );
			}
		}

        #endregion  //VerticalCaptionGrabHandleAppearance

        #region AllowPin

        /// <summary>
        /// Returns or sets whether the pane can be pinned. 
        /// </summary>
        [LocalizedDescription("LD_PaneSettings_P_AllowPin")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(DefaultableBoolean.Default)]
        public DefaultableBoolean AllowPin
        {
            get
            {
                return this.allowPin;
            }

            set
            {
                if (this.allowPin != value)
                {
                    // The value is validated only when it differs from the current one, so setting
                    // the current value never throws.
                    if (!Enum.IsDefined(typeof(DefaultableBoolean), value))
                        throw new InvalidEnumArgumentException("value", (int)value, typeof(DefaultableBoolean));

                    this.allowPin = value;

                    this.NotifyPropChange(PropertyIds.AllowPin);
                }
            }
        }

        #endregion //AllowPin

        #region AllowDragging

		/// <summary>
		/// Returns or sets whether the user can drag the pane around with the mouse. 
		/// </summary>
		[ LocalizedDescription("LD_PaneSettings_P_AllowDragging")]
		[ LocalizedCategory("LC_Behavior")]
		[ DefaultValue( DefaultableBoolean.Default)]
		public DefaultableBoolean AllowDragging
		{
			get
			{
				return allowDragging;
			}
		
			set
			{
				if ( allowDragging != value )
				{
					if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( DefaultableBoolean ) );

					allowDragging = value;

					NotifyPropChange( PropertyIds.AllowDragging );
				}
			}
		}

        #endregion //AllowDragging

        #region AllowDockLeft

		/// <summary>
		/// Returns or sets whether the control supports docking to the left.
		/// </summary>
		[ LocalizedDescription("LD_PaneSettings_P_AllowDockLeft")]
		[ LocalizedCategory("LC_Behavior")]
		[ DefaultValue( DefaultableBoolean.Default)]
		public DefaultableBoolean AllowDockLeft
		{
			get
			{
				return allowDockLeft;
			}
		
			set
			{
				if ( allowDockLeft != value )
				{
					if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( DefaultableBoolean ) );

					allowDockLeft = value;

					NotifyPropChange( PropertyIds.AllowDockLeft );
				}
			}
		}

        #endregion //AllowDockLeft

        #region AllowDockTop

		/// <summary>
		/// Returns or sets whether the control supports docking to the top.
		/// </summary>
		[ LocalizedDescription("LD_PaneSettings_P_AllowDockTop")]
		[ LocalizedCategory("LC_Behavior")]
		[ DefaultValue( DefaultableBoolean.Default)]
		public DefaultableBoolean AllowDockTop
		{
			get
			{
				return allowDockTop;
			}
		
			set
			{
				if ( allowDockTop != value )
				{
					if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( DefaultableBoolean ) );

					allowDockTop = value;

					NotifyPropChange( PropertyIds.AllowDockTop ) ;
				}
			}
		}

        #endregion //AllowDockTop

        #region AllowDockRight

		/// <summary>
		/// Returns or sets whether the control supports docking to the right.
		/// </summary>
		[ LocalizedDescription("LD_PaneSettings_P_AllowDockRight")]
		[ LocalizedCategory("LC_Behavior")]
		[ DefaultValue( DefaultableBoolean.Default)]
		public DefaultableBoolean AllowDockRight
		{
			get
			{
				return allowDockRight;
			}
		
			set
			{
				if ( allowDockRight != value )
				{
					if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( DefaultableBoolean ) );

					allowDockRight = value;

					NotifyPropChange( PropertyIds.AllowDockRight );
				}
			}
		}

        #endregion //AllowDockRight

        #region AllowDockBottom

		/// <summary>
		/// Returns or sets whether the control supports docking to the bottom.
		/// </summary>
		[ LocalizedDescription("LD_PaneSettings_P_AllowDockBottom")]
		[ LocalizedCategory("LC_Behavior")]
		[ DefaultValue( DefaultableBoolean.Default)]
		public DefaultableBoolean AllowDockBottom
		{
			get
			{
				return allowDockBottom;
			}
		
			set
			{
				if ( allowDockBottom != value )
				{
					if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( DefaultableBoolean ) );

					allowDockBottom = value;

					NotifyPropChange( PropertyIds.AllowDockBottom );
				}
			}
		}

        #endregion //AllowDockBottom

        #region AllowClose

		/// <summary>
		/// Returns or sets whether the user can close the pane by clicking the 'X' button.
		/// </summary>
		[ LocalizedDescription("LD_PaneSettings_P_AllowClose")]
		[ LocalizedCategory("LC_Behavior")]
		[ DefaultValue( DefaultableBoolean.Default)]
		public DefaultableBoolean AllowClose
		{
			get
			{
				return allowClose;
			}
		
			set
			{
				if ( allowClose != value )
				{
					if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( DefaultableBoolean ) );

					allowClose = value;

					NotifyPropChange( PropertyIds.AllowClose );
				}
			}
		}

        #endregion //AllowClose

        #region AllowFloating

		/// <summary>
		/// Returns or sets whether the pane can be floated.
		/// </summary>
		[ LocalizedDescription("LD_PaneSettings_P_AllowFloating")]
		[ LocalizedCategory("LC_Behavior")]
		[ DefaultValue( DefaultableBoolean.Default)]
		public DefaultableBoolean AllowFloating
		{
			get
			{
				return allowFloating;
			}
		
			set
			{
				if ( allowFloating != value )
				{
					if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( DefaultableBoolean ) );

					allowFloating = value;

					NotifyPropChange( PropertyIds.AllowFloating );
				}
			}
		}

        #endregion //AllowFloating

        #region AllowMaximize

		/// <summary>
		/// Returns or sets whether the user can maximize the pane.
		/// </summary>
		[ LocalizedDescription("LD_PaneSettings_P_AllowMaximize")]
		[ LocalizedCategory("LC_Behavior")]
		[ DefaultValue( DefaultableBoolean.Default)]
		public DefaultableBoolean AllowMaximize
		{
			get 
			{
				return allowMaximize;
			}
		
			set
			{
				if ( allowMaximize != value )
				{
					if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( DefaultableBoolean ) );

					allowMaximize = value;

					NotifyPropChange( PropertyIds.AllowMaximize ) ;
				}
			}
		}

        #endregion //AllowMaximize

        #region AllowMinimize

		/// <summary>
		/// Returns or sets whether the user can minimize the pane.
		/// </summary>
		[ LocalizedDescription("LD_PaneSettings_P_AllowMinimize")]
		[ LocalizedCategory("LC_Behavior")]
		[ DefaultValue( DefaultableBoolean.Default)]
		public DefaultableBoolean AllowMinimize
		{
			get
			{
				return allowMinimize;
			}
		
			set
			{
				if ( allowMinimize != value )
				{
					if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( DefaultableBoolean ) );

					allowMinimize = value;

					NotifyPropChange( PropertyIds.AllowMinimize );
				}
			}
		}

        #endregion //AllowMinimize

        #region AllowResize
		
		/// <summary>
		/// Returns or sets whether the user can resize docked pane by dragging the splitter bars.
		/// </summary>
		[ LocalizedDescription("LD_PaneSettings_P_AllowResize")]
		[ LocalizedCategory("LC_Behavior")]
		[ DefaultValue( DefaultableBoolean.Default)]
		public DefaultableBoolean AllowResize
		{
			get 
			{
				return allowResize;
			}
		
			set
			{
				if ( allowResize != value )
				{
					if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( DefaultableBoolean ) );

					allowResize = value;

					NotifyPropChange( PropertyIds.AllowResize ) ;
				}
			}
		}

        #endregion //AllowResize

        #region CanDisplayAsMdiChild

		/// <summary>
		/// Returns or sets whether a pane may be displayed as an MDI child.
		/// </summary>
		[ LocalizedDescription("LD_PaneSettings_P_CanDisplayAsMdiChild")]
		[ LocalizedCategory("LC_Behavior")]
		[ DefaultValue( DefaultableBoolean.Default)]
		public DefaultableBoolean CanDisplayAsMdiChild
		{
			get 
			{
				return canDisplayAsMdiChild;
			}
		
			set
			{
				if ( canDisplayAsMdiChild != value )
				{
					if ( ! Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( "value", ( int )value, typeof( DefaultableBoolean ) );

					canDisplayAsMdiChild = value;

					NotifyPropChange( PropertyIds.CanDisplayAsMdiChild );
				}
			}
		}

        #endregion //CanDisplayAsMdiChild

        #region AllowDockAsTab
		
        /// <summary>
        /// Returns or sets a value indicating whether the pane allows being docked with one or more of the other panes in a tab.
        /// </summary>
        [ LocalizedDescription("LD_PaneSettings_P_AllowDockAsTab")]
		[ LocalizedCategory("LC_Behavior")]
		[ DefaultValue( DefaultableBoolean.Default)]
		public DefaultableBoolean AllowDockAsTab
		{
			get 
			{
				return allowDockAsTab;
			}
		
			set
			{
				if ( allowDockAsTab != value )
				{
					if ( ! Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( "value", ( int )value, typeof( DefaultableBoolean ) );

					allowDockAsTab = value;

					NotifyPropChange( PropertyIds.AllowDockAsTab );
				}
			}
		}

        #endregion //AllowDockAsTab

		#region ForceSerialization

		/// <summary>
		/// Used internally. Forces UltraDockManager's DefaultPaneSettings to serialize even when
		/// the object does not contain any state.
		/// </summary>
		[ 
		EditorBrowsable( EditorBrowsableState.Never ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ),
		DefaultValue( false )
		]
		[ Browsable(false) ]
		public bool ForceSerialization
		{
			// The value is true only in design mode, only for the manager's DefaultPaneSettings,
			// and only when the manager is inherited; in every other case it is false and adds
			// nothing to serialization.
			get 
			{
				if ( null != this.manager
					&& this.manager.IsDesignMode && this.manager.DefaultPaneSettings == this )
				{
					InheritanceAttribute inheritance = Infragistics.Win.Utilities.GetInheritanceAttribute( this.manager );
					if ( null != inheritance && System.ComponentModel.InheritanceLevel.Inherited == inheritance.InheritanceLevel )
					{
						// If it's inherited, serialize only if it doesn't contain any state.
						//
						return !this.ShouldSerialize( );
					}
				}

				return false;
			}
			// The setter does nothing; it exists so the designer can write and read the property
			// back without error.
			set 
			{ 
			}
		}

		#endregion // ForceSerialization

		#region ShowCaption

		/// <summary>
		/// Returns or sets a value determining whether caption will be shown initially or not.
		/// </summary>
		[ LocalizedDescription("LD_PaneSettings_P_ShowCaption")]
		[ LocalizedCategory("LC_Appearance")]
		[ DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean ShowCaption
		{
			get 
			{
				return showCaption;
			}
		
			set
			{
				if ( showCaption != value )
				{
					if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( DefaultableBoolean ) );

					showCaption = value;

					NotifyPropChange( PropertyIds.ShowCaption );
				}
			}
		}

        #endregion //ShowCaption

        #region BorderStylePane
        
		/// <summary>
        /// Returns or sets border style for the pane. 
        /// </summary>
        /// <remarks>
		/// <seealso cref="UIElementBorderStyle"/>
        /// </remarks>
        [LocalizedDescription("LD_PaneSettings_P_BorderStylePane")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( UIElementBorderStyle.Default )]
		public UIElementBorderStyle BorderStylePane
		{
			get 
			{
				return borderStylePane;
			}
		
			set	
			{
				if ( value != borderStylePane )
				{
					// An undefined enum value, such as one cast from an arbitrary integer, is
					// rejected before it is stored.
					if ( !Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( UIElementBorderStyle ) );


					borderStylePane = value;

					NotifyPropChange( PropertyIds.BorderStylePane );
				}
			}
		}

        #endregion //BorderStylePane

        #region BorderStyleCaption
        
		/// <summary>
		/// Returns or sets border style for the caption 
		/// </summary>
		/// <remarks>
		/// <seealso cref="UIElementBorderStyle"/>
		/// </remarks>
        [LocalizedDescription("LD_PaneSettings_P_BorderStyleCaption")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( UIElementBorderStyle.Default )]
		public UIElementBorderStyle BorderStyleCaption
		{
			get 
			{
				return borderStyleCaption;
			}
		
			set	
			{
				if ( value != borderStyleCaption )
				{
					if ( !Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( UIElementBorderStyle ) );

					borderStyleCaption = value;

					NotifyPropChange( PropertyIds.BorderStyleCaption );
				}
			}
		}

        #endregion //BorderStyleCaption

        #region PaddingLeft

		/// <summary>
		/// Returns or sets the amount of pixels by which to pad area to the left of docked panel.
		/// </summary>
		[ LocalizedDescription("LD_PaneSettings_P_PaddingLeft")]
		[ LocalizedCategory("LC_Appearance")]
		[ DefaultValue( -1 ) ]
		public int PaddingLeft
		{
			get
			{
				return this.paddingLeft;
			}

			set 
			{
				if ( this.paddingLeft != value )
				{
					// -1 means the padding is left at its default; anything below -1 throws.
					if ( value < PaneSettings.PaddingMinimum )
						throw new ArgumentOutOfRangeException( string.Format( Shared.SR.GetString("LE_V2_Exception_38"), PaneSettings.PaddingMinimum ) );
                       
					this.paddingLeft = value;

					this.NotifyPropChange( PropertyIds.PaddingLeft );
				}
			}
		}

        #endregion //PaddingLeft

        #region PaddingRight

		/// <summary>
		/// Returns or sets the amount of pixels by which to pad area to the right of docked panel.
		/// </summary>
		[ LocalizedDescription("LD_PaneSettings_P_PaddingRight")]
		[ LocalizedCategory("LC_Appearance")]
		[ DefaultValue( -1 ) ]
		public int PaddingRight
		{
			get
			{
				return this.paddingRight;
			}
			
			set
			{
				if ( this.paddingRight != value )
				{
					if ( value < PaneSettings.PaddingMinimum )
						throw new ArgumentOutOfRangeException( string.Format( Shared.SR.GetString("LE_V2_Exception_38"), PaneSettings.PaddingMinimum ) );
                                            
					this.paddingRight = value;

					this.NotifyPropChange( PropertyIds.PaddingRight );
				}
			}
		}

        #endregion //PaddingRight
            
        #region PaddingTop

		/// <summary>
		/// Returns or sets the amount of pixels by which to pad area on the top of docked panel.
		/// </summary>
		[ LocalizedDescription("LD_PaneSettings_P_PaddingTop")]
		[ LocalizedCategory("LC_Appearance")]
		[ DefaultValue( -1 ) ]
		public int PaddingTop
		{
			get
			{
				return this.paddingTop;
			}

			set
			{
				if ( this.paddingTop != value )
				{
					if ( value < PaneSettings.PaddingMinimum )
						throw new ArgumentOutOfRangeException( string.Format( Shared.SR.GetString("LE_V2_Exception_38"), PaneSettings.PaddingMinimum ) );

					this.paddingTop = value;

					this.NotifyPropChange( PropertyIds.PaddingTop );
				}
			}
		}

        #endregion //PaddingTop

        #region PaddingBottom

		/// <summary>
		/// Returns or sets the amount of pixels by which to pad area on the bottom of docked panel.
		/// </summary>
		[ LocalizedDescription("LD_PaneSettings_P_PaddingBottom")]
		[ LocalizedCategory("LC_Appearance")]
		[ DefaultValue( -1 ) ]
		public int PaddingBottom
		{
			get
			{
				return this.paddingBottom;
			}

			set
			{
				if ( this.paddingBottom != value )
				{
					if ( value < PaneSettings.PaddingMinimum )
						throw new ArgumentOutOfRangeException( string.Format( Shared.SR.GetString("LE_V2_Exception_38"), PaneSettings.PaddingMinimum ) );
                       
					this.paddingBottom = value;

					this.NotifyPropChange( PropertyIds.PaddingBottom );
				}
			}
		}

        #endregion //PaddingBottom
   
        #region TabWidth

		/// <summary>
		/// Returns or sets tab width.
		/// </summary>
		/// <remarks>
		/// Use to set a maximum width for the tabs. The tab will be the width of its caption up to
		/// this maximum.
		/// </remarks>
		[ LocalizedDescription("LD_PaneSettings_P_TabWidth")]
		[ LocalizedCategory("LC_Appearance")]
		[ DefaultValue( -1 ) ]
		public int TabWidth
		{
			get
			{
				return this.tabWidth;
			}

			set
			{
				if ( value != this.tabWidth )
				{
					// -1 means the tab width is left at its default; anything below -1 throws. For
					// example 0 and 120 are accepted, -2 is not.
					if ( value < PaneSettings.TabWidthMinimum )
						throw new ArgumentOutOfRangeException( string.Format( Shared.SR.GetString("LE_V2_Exception_38"), PaneSettings.TabWidthMinimum ) );

					this.tabWidth = value;

					this.NotifyPropChange( PropertyIds.TabWidth );
				}
			}
		}

        #endregion //TabWidth
            
        #region DoubleClickAction

		/// <summary>
		/// Determines the action to take when user double clicks on a pane (currently supported by panes in tab groups and sliding tab groups).
		/// </summary>
		[ LocalizedDescription("LD_PaneSettings_P_DoubleClickAction")]
		[ LocalizedCategory("LC_Behavior") ]
		[ DefaultValue( PaneDoubleClickAction.Default ) ]
		public PaneDoubleClickAction DoubleClickAction
		{
			get
			{
				return this.doubleClickAction;
			}
			
			set
			{
				if ( this.doubleClickAction != value )
				{
					if ( !Enum.IsDefined( typeof( PaneDoubleClickAction ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( PaneDoubleClickAction ) );

					this.doubleClickAction = value;

					this.NotifyPropChange( PropertyIds.DoubleClickAction );
				}
			}
		}

        #endregion //DoubleClickAction

		#region GrabHandleStyle

		/// <summary>
		/// Returns or sets the style of grab handle in the caption.
		/// </summary>
		[ LocalizedDescription("LD_PaneSettings_P_GrabHandleStyle")]
		[ LocalizedCategory("LC_Behavior") ]
		[ DefaultValue( CaptionGrabHandleStyle.Default ) ]
		public CaptionGrabHandleStyle GrabHandleStyle
		{
			get
			{
				return this.grabHandleStyle;
			}
			
			set
			{
				if ( this.grabHandleStyle != value )
				{
					if ( !Enum.IsDefined( typeof( CaptionGrabHandleStyle ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( CaptionGrabHandleStyle ) );

					this.grabHandleStyle = value;

					this.NotifyPropChange( PropertyIds.GrabHandleStyle );
				}
			}
		}
        #endregion // GrabHandleStyle

        #region ShouldSerialize / Reset

		/// <summary>
		/// Returns true if any of the settings differ from their defaults.
		/// </summary>
		public bool ShouldSerialize( )
		{
			// The serializable state is the tag, every plain setting that differs from its
			// default, and every appearance holder that has something to save; this must list the
			// same members that GetObjectData writes.
			return ShouldSerializeTag( ) 
				|| DefaultableBoolean.Default != this.allowClose
				|| DefaultableBoolean.Default != this.allowDockBottom
				|| DefaultableBoolean.Default != this.allowDockLeft
				|| DefaultableBoolean.Default != this.allowDockRight
				|| DefaultableBoolean.Default != this.allowDockTop
				|| DefaultableBoolean.Default != this.allowDragging
				|| DefaultableBoolean.Default != this.allowFloating
				|| DefaultableBoolean.Default != this.allowMaximize
				|| DefaultableBoolean.Default != this.allowMinimize
				|| DefaultableBoolean.Default != this.allowResize
				|| DefaultableBoolean.Default != this.allowPin
				|| UIElementBorderStyle.Default != this.borderStyleCaption
				|| UIElementBorderStyle.Default != this.borderStylePane
				|| PaneSettings.PaddingDefault != this.paddingBottom
				|| PaneSettings.PaddingDefault != this.paddingLeft
				|| PaneSettings.PaddingDefault != this.paddingRight
				|| PaneSettings.PaddingDefault != this.paddingTop
				|| PaneSettings.TabWidthDefault != this.tabWidth
				|| DefaultableBoolean.Default != this.showCaption
				|| PaneDoubleClickAction.Default != this.doubleClickAction
				|| DefaultableBoolean.Default != this.canDisplayAsMdiChild
				|| DefaultableBoolean.Default != this.allowDockAsTab
				|| CaptionGrabHandleStyle.Default != this.grabHandleStyle

				|| this.ShouldSerializeActiveCaptionAppearance( )
				|| this.ShouldSerializeActivePaneAppearance( )
				|| this.ShouldSerializeActiveTabAppearance( )
				|| this.ShouldSerializeCaptionAppearance( )
				|| this.ShouldSerializeHotTrackingCaptionAppearance( )
				|| this.ShouldSerializeHotTrackingTabAppearance( )
				|| this.ShouldSerializePaneAppearance( )
				|| this.ShouldSerializeTabAppearance( )
				|| this.ShouldSerializeActiveSlidingGroupAppearance( )
				|| this.ShouldSerializeHotTrackingSlidingGroupAppearance( )
				|| this.ShouldSerializeSlidingGroupAppearance( )
				|| this.ShouldSerializeSelectedSlidingGroupAppearance( )
				|| this.ShouldSerializeSelectedTabAppearance( )
				|| this.ShouldSerializeHorizontalCaptionGrabHandleAppearance( )
				|| this.ShouldSerializeVerticalCaptionGrabHandleAppearance( )
				|| this.ShouldSerializeAppearance( )
				;
		}

		/// <summary>
		/// Resets the pane settings to the default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void Reset( )
		{
			// Appearances.
			//
			this.ResetAppearance( );
            // Each Reset call raises a change notification only when that appearance had been set.
            this.ResetActiveCaptionAppearance( );
            this.ResetActivePaneAppearance( );
            this.ResetActiveTabAppearance( );
            this.ResetCaptionAppearance( );
            this.ResetHotTrackingCaptionAppearance( );
            this.ResetHotTrackingTabAppearance( );
            this.ResetPaneAppearance( );
            this.ResetTabAppearance( );
            this.ResetActiveSlidingGroupAppearance( );
            this.ResetHotTrackingSlidingGroupAppearance( );
            this.ResetSlidingGroupAppearance( );
            // The tag is reset together with the appearances.
            this.ResetTag( );

			this.ResetHorizontalCaptionGrabHandleAppearance( );
			this.ResetVerticalCaptionGrabHandleAppearance( );

			//  Non-appearances.
			//
			this.AllowClose = DefaultableBoolean.Default;
            // Going through the setters means a notification is raised only for values that
            // actually change from non-default to default.
            this.AllowDockBottom = DefaultableBoolean.Default;
            this.AllowDockLeft = DefaultableBoolean.Default;
            this.AllowDockRight = DefaultableBoolean.Default;
            this.AllowDockTop = DefaultableBoolean.Default;
            this.AllowDragging = DefaultableBoolean.Default;
            this.AllowFloating = DefaultableBoolean.Default;
            this.AllowMaximize = DefaultableBoolean.Default;
            this.AllowMinimize = DefaultableBoolean.Default;
            this.AllowPin = DefaultableBoolean.Default;
			this.AllowResize = DefaultableBoolean.Default;
            this.ShowCaption = DefaultableBoolean.Default;

            this.AllowDockAsTab = DefaultableBoolean.Default;
            this.CanDisplayAsMdiChild = DefaultableBoolean.Default;
            this.BorderStyleCaption = UIElementBorderStyle.Default;
            this.BorderStylePane = UIElementBorderStyle.Default;
            // -1 is both the default and the minimum the setters accept, so these assignments
            // never throw.
            this.PaddingBottom = PaneSettings.PaddingDefault;
            this.PaddingTop = PaneSettings.PaddingDefault;
            this.PaddingLeft = PaneSettings.PaddingDefault;
            this.PaddingRight = PaneSettings.PaddingDefault;
            this.TabWidth = PaneSettings.TabWidthDefault;
            this.DoubleClickAction = PaneDoubleClickAction.Default;
            this.GrabHandleStyle = CaptionGrabHandleStyle.Default;

            // The selected-tab and selected-sliding-group appearances are reset last; the order
            // does not affect the result since each reset is independent.
            this.ResetSelectedSlidingGroupAppearance( );
            this.ResetSelectedTabAppearance( );
		}

		#endregion	//ShouldSerialize / Reset

        #endregion //Public Interface

        #region Private Interface

        #region InitControl

        /// <summary>
        /// Attaching the same manager again is a no-op. The appearance properties pick up the
        /// manager's Appearances collection the next time they are read or set.
        /// </summary>
        internal void InitControl( UltraDockManager manager )
        {
            if ( manager == this.manager )
                return;

            this.manager = manager;
        }

        #endregion //InitControl

        #region InitializeFrom

		/// <summary>
		/// Initializes the object from another pane settings object.
		/// </summary>
		/// <param name="source">Source object to get the initial state from.</param>
		protected internal void InitializeFrom( PaneSettings source ) 
		{
			// Reset comes first so that every setting the source leaves at its default ends up at
			// its default here, and so that a null source leaves this object fully reset.
			this.Reset( );

			// A null source is allowed and simply yields a reset object.
			if ( null == source )
				return;

			// Appearances.
			//
			if ( source.HasAppearance )
			{
				AppearanceBase app = this.Appearance;
				// Reading the Appearance property into a local is what creates the holder, hooks
				// its change handler and attaches the manager's collection; without that read,
				// appearanceHolder could still be null here and InitializeFrom would fail.
				this.appearanceHolder.InitializeFrom( source.appearanceHolder );
			}
			else if ( this.HasAppearance )
				this.appearanceHolder.Reset( );

			if ( source.HasActiveCaptionAppearance )
			{
			    // Reading the property into a local makes sure the holder exists and is hooked
			    // before it is filled from the source.
			    AppearanceBase app = this.ActiveCaptionAppearance;
			    this.activeCaptionAppearanceHolder.InitializeFrom( source.activeCaptionAppearanceHolder );
			}
			else if ( this.HasActiveCaptionAppearance )
			    this.activeCaptionAppearanceHolder.Reset( );
			
			if ( source.HasActivePaneAppearance )
			{
			    // Reading the property into a local makes sure the holder exists and is hooked
			    // before it is filled from the source.
			    AppearanceBase app = this.ActivePaneAppearance;
			    this.activePaneAppearanceHolder.InitializeFrom( source.activePaneAppearanceHolder );
			}
			else if ( this.HasActivePaneAppearance )
			    this.activePaneAppearanceHolder.Reset( );
			
			if ( source.HasActiveSlidingGroupAppearance )
			{
			    // Reading the property into a local makes sure the holder exists and is hooked
			    // before it is filled from the source.
			    AppearanceBase app = this.ActiveSlidingGroupAppearance;
			    this.activeSlidingGroupAppearanceHolder.InitializeFrom( source.activeSlidingGroupAppearanceHolder );
			}
			else if ( this.HasActiveSlidingGroupAppearance )
			    this.activeSlidingGroupAppearanceHolder.Reset( );
			
			if ( source.HasActiveTabAppearance )
			{
			    // Reading the property into a local makes sure the holder exists and is hooked
			    // before it is filled from the source.
			    AppearanceBase app = this.ActiveTabAppearance;
			    this.activeTabAppearanceHolder.InitializeFrom( source.activeTabAppearanceHolder );
			}
			else if ( this.HasActiveTabAppearance )
			    this.activeTabAppearanceHolder.Reset( );
			
			if ( source.HasCaptionAppearance )
			{
			    // Reading the property into a local makes sure the holder exists and is hooked
			    // before it is filled from the source.
			    AppearanceBase app = this.CaptionAppearance;
			    this.captionAppearanceHolder.InitializeFrom( source.captionAppearanceHolder );
			}
			else if ( this.HasCaptionAppearance )
			    this.captionAppearanceHolder.Reset( );
			
			if ( source.HasHotTrackingCaptionAppearance )
			{
			    // Reading the property into a local makes sure the holder exists and is hooked
			    // before it is filled from the source.
			    AppearanceBase app = this.HotTrackingCaptionAppearance;
			    this.hotTrackingCaptionAppearanceHolder.InitializeFrom( source.hotTrackingCaptionAppearanceHolder );
			}
			else if ( this.HasHotTrackingCaptionAppearance )
			    this.hotTrackingCaptionAppearanceHolder.Reset( );

			if ( source.HasHotTrackingSlidingGroupAppearance )
			{
			    // Reading the property into a local makes sure the holder exists and is hooked
			    // before it is filled from the source.
			    AppearanceBase app = this.HotTrackingSlidingGroupAppearance;
			    this.hotTrackingSlidingGroupAppearanceHolder.InitializeFrom( source.hotTrackingSlidingGroupAppearanceHolder );
			}
			else if ( this.HasHotTrackingSlidingGroupAppearance )
			    this.hotTrackingSlidingGroupAppearanceHolder.Reset( );
			
			if ( source.HasHotTrackingTabAppearance )
			{
			    // Reading the property into a local makes sure the holder exists and is hooked
			    // before it is filled from the source.
			    AppearanceBase app = this.HotTrackingTabAppearance;
			    this.hotTrackingTabAppearanceHolder.InitializeFrom( source.hotTrackingTabAppearanceHolder );
			}
			else if ( this.HasHotTrackingTabAppearance )
			    this.hotTrackingTabAppearanceHolder.Reset( );
			
			if ( source.HasPaneAppearance )
			{
			    // Reading the property into a local makes sure the holder exists and is hooked
			    // before it is filled from the source.
			    AppearanceBase app = this.PaneAppearance;
			    this.paneAppearanceHolder.InitializeFrom( source.paneAppearanceHolder );
			}
			else if ( this.HasPaneAppearance )
			    this.paneAppearanceHolder.Reset( );
			
			if ( source.HasSlidingGroupAppearance )
			{
			    // Reading the property into a local makes sure the holder exists and is hooked
			    // before it is filled from the source.
			    AppearanceBase app = this.SlidingGroupAppearance;
			    this.slidingGroupAppearanceHolder.InitializeFrom( source.slidingGroupAppearanceHolder );
			}
			else if ( this.HasSlidingGroupAppearance )
			    this.slidingGroupAppearanceHolder.Reset( );
			
			if ( source.HasTabAppearance )
			{
			    // Reading the property into a local makes sure the holder exists and is hooked
			    // before it is filled from the source.
			    AppearanceBase app = this.TabAppearance;
			    this.tabAppearanceHolder.InitializeFrom( source.tabAppearanceHolder );
			}
			else if ( this.HasTabAppearance )
			    this.tabAppearanceHolder.Reset( );
			
			if ( source.HasSelectedSlidingGroupAppearance )
			{
			    // Reading the property into a local makes sure the holder exists and is hooked
			    // before it is filled from the source.
			    AppearanceBase app = this.SelectedSlidingGroupAppearance;
			    this.selectedSlidingGroupAppearanceHolder.InitializeFrom( source.selectedSlidingGroupAppearanceHolder );
			}
			else if ( this.HasSelectedSlidingGroupAppearance )
			    this.selectedSlidingGroupAppearanceHolder.Reset( );
			
			if ( source.HasSelectedTabAppearance )
			{
			    // Reading the property into a local makes sure the holder exists and is hooked
			    // before it is filled from the source.
			    AppearanceBase app = this.SelectedTabAppearance;
			    this.selectedTabAppearanceHolder.InitializeFrom( source.selectedTabAppearanceHolder );
			}
			else if ( this.HasSelectedTabAppearance )
			    this.selectedTabAppearanceHolder.Reset( );

			if ( source.HasHorizontalCaptionGrabHandleAppearance )
			{
				// Reading the property into a local makes sure the holder exists and is hooked
				// before it is filled from the source.
				AppearanceBase app = this.HorizontalCaptionGrabHandleAppearance;
				this.horizontalCaptionGrabHandleAppearanceHolder.InitializeFrom( source.horizontalCaptionGrabHandleAppearanceHolder );
			}
			else if ( this.HasHorizontalCaptionGrabHandleAppearance )
				this.horizontalCaptionGrabHandleAppearanceHolder.Reset( );
			
			if ( source.HasVerticalCaptionGrabHandleAppearance )
			{
				// Reading the property into a local makes sure the holder exists and is hooked
				// before it is filled from the source.
				AppearanceBase app = this.VerticalCaptionGrabHandleAppearance;
				this.verticalCaptionGrabHandleAppearanceHolder.InitializeFrom( source.verticalCaptionGrabHandleAppearanceHolder );
			}
			else if ( this.HasVerticalCaptionGrabHandleAppearance )
				this.verticalCaptionGrabHandleAppearanceHolder.Reset( );


			//  Non-appearances
			//
			this.allowClose = source.AllowClose;
			this.allowPin = source.AllowPin;
			this.allowDragging = source.AllowDragging;
			this.allowFloating = source.AllowFloating;
			this.allowMaximize = source.AllowMaximize;
			this.allowMinimize = source.AllowMinimize;
			this.allowResize = source.AllowResize;
            this.allowDockBottom = source.AllowDockBottom;
            this.allowDockLeft = source.AllowDockLeft;
            this.allowDockRight = source.AllowDockRight;
            this.allowDockTop = source.AllowDockTop;
            this.showCaption = source.ShowCaption;
			this.borderStyleCaption = source.BorderStyleCaption;
			this.borderStylePane = source.BorderStylePane;
			this.paddingBottom = source.PaddingBottom;
			this.paddingLeft = source.PaddingLeft;
			this.paddingTop = source.PaddingTop;
			this.paddingRight = source.PaddingRight;
			this.tabWidth = source.TabWidth;
			this.doubleClickAction = source.DoubleClickAction;
			this.canDisplayAsMdiChild = source.canDisplayAsMdiChild;
            this.grabHandleStyle = source.grabHandleStyle;
			// This one goes through the property setter, so it validates the value and raises a
			// change notification, unlike the field copies above.
			this.AllowDockAsTab = source.AllowDockAsTab;

			// The tag is copied only when the source has one to save; otherwise the reset value
			// from Reset stays in place.
			if ( source.ShouldSerializeTag( ) )
                this.tagValue = source.Tag;
		}

		#endregion //InitializeFrom

        #region OnSubObjectPropChanged

		/// <summary>
		/// Notifications that a property on one of the sub objects i.e. appearance, tooltip has
		/// changed.
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged( Infragistics.Shared.PropChangeInfo propChange )
		{
			// Each change is forwarded under the id of the appearance it came from; the Has...
			// check comes first so that a holder which is null or unset is never dereferenced.
			if ( this.HasAppearance && propChange.Source == this.appearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.Appearance, propChange );
            
			else if ( this.HasActiveCaptionAppearance && propChange.Source == this.activeCaptionAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.ActiveCaptionAppearance, propChange );
            
			else if ( this.HasActivePaneAppearance && propChange.Source == this.activePaneAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.ActivePaneAppearance, propChange );
            
			else if ( this.HasActiveTabAppearance && propChange.Source == this.activeTabAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.ActiveTabAppearance, propChange );
            
			else if ( this.HasCaptionAppearance && propChange.Source == this.captionAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.CaptionAppearance, propChange );
            
			else if ( this.HasHotTrackingCaptionAppearance && propChange.Source == this.hotTrackingCaptionAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.HotTrackingCaptionAppearance, propChange );
            
			else if ( this.HasHotTrackingTabAppearance && propChange.Source == this.hotTrackingTabAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.HotTrackingTabAppearance, propChange );
            
			else if ( this.HasTabAppearance && propChange.Source == this.tabAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.TabAppearance, propChange );
            
			else if ( this.HasPaneAppearance && propChange.Source == this.paneAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.PaneAppearance, propChange );
            
			else if ( this.HasActiveSlidingGroupAppearance && propChange.Source == this.activeSlidingGroupAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.ActiveSlidingGroupAppearance, propChange );
            
			else if ( this.HasHotTrackingSlidingGroupAppearance && propChange.Source == this.hotTrackingSlidingGroupAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.HotTrackingSlidingGroupAppearance, propChange );
            
			else if ( this.HasSlidingGroupAppearance && propChange.Source == this.slidingGroupAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.SlidingGroupAppearance, propChange );
            
			else if ( this.HasHorizontalCaptionGrabHandleAppearance && propChange.Source == this.horizontalCaptionGrabHandleAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.HorizontalCaptionGrabHandleAppearance, propChange );
            
			else if ( this.HasVerticalCaptionGrabHandleAppearance && propChange.Source == this.verticalCaptionGrabHandleAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.VerticalCaptionGrabHandleAppearance, propChange );
            
			else if ( this.HasSelectedTabAppearance && propChange.Source == this.selectedTabAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.SelectedTabAppearance, propChange );
            
			else if ( this.HasSelectedSlidingGroupAppearance && propChange.Source == this.selectedSlidingGroupAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.SelectedSlidingGroupAppearance, propChange );

			// The base class is always called, whether or not one of the appearances above
			// matched.
			base.OnSubObjectPropChanged( propChange );
		}

        #endregion //OnSubObjectPropChanged

        #region OnDispose
		/// <summary>
		/// Called immediately before the object is disposed. Only code relevant for the actual instance (i.e. do not process any collections or members here).
		/// </summary>
		protected override void OnDispose()
		{
			// Context references.
			//
			this.manager = null;

			// Appearances.
			//
			if ( null != this.activeCaptionAppearanceHolder )
			{
				this.activeCaptionAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.activeCaptionAppearanceHolder.Reset( );
				this.activeCaptionAppearanceHolder = null;
			}

			if ( null != this.activePaneAppearanceHolder )
			{
				this.activePaneAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.activePaneAppearanceHolder.Reset( );
				this.activePaneAppearanceHolder = null;
			}

			if ( null != this.activeTabAppearanceHolder )
			{
				this.activeTabAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.activeTabAppearanceHolder.Reset( );
				this.activeTabAppearanceHolder = null;
			}

			if ( null != this.captionAppearanceHolder )
			{
				this.captionAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.captionAppearanceHolder.Reset( );
				this.captionAppearanceHolder = null;
			}

			if ( null != this.hotTrackingCaptionAppearanceHolder )
			{
				this.hotTrackingCaptionAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.hotTrackingCaptionAppearanceHolder.Reset( );
				this.hotTrackingCaptionAppearanceHolder = null;
			}

			if ( null != this.hotTrackingTabAppearanceHolder )
			{
				this.hotTrackingTabAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.hotTrackingTabAppearanceHolder.Reset( );
				this.hotTrackingTabAppearanceHolder = null;
			}

			if ( null != this.paneAppearanceHolder )
			{
				this.paneAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.paneAppearanceHolder.Reset( );
				this.paneAppearanceHolder = null;
			}
			
			if ( null != this.tabAppearanceHolder )
			{
				this.tabAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.tabAppearanceHolder.Reset( );
				this.tabAppearanceHolder = null;
			}

			if ( null != this.slidingGroupAppearanceHolder )
			{
				this.slidingGroupAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.slidingGroupAppearanceHolder.Reset( );
				this.slidingGroupAppearanceHolder = null;
			}
			
			if ( null != this.activeSlidingGroupAppearanceHolder )
			{
				this.activeSlidingGroupAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.activeSlidingGroupAppearanceHolder.Reset( );
				this.activeSlidingGroupAppearanceHolder = null;
			}

			if ( null != this.hotTrackingSlidingGroupAppearanceHolder )
			{
				this.hotTrackingSlidingGroupAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.hotTrackingSlidingGroupAppearanceHolder.Reset( );
				this.hotTrackingSlidingGroupAppearanceHolder = null;
			}
			
			// These three go through the helper, which does the same unhook, reset and clear as
			// the blocks above.
			this.DisposeAppearanceHolder( ref this.horizontalCaptionGrabHandleAppearanceHolder );
			this.DisposeAppearanceHolder( ref this.verticalCaptionGrabHandleAppearanceHolder );
			this.DisposeAppearanceHolder( ref this.appearanceHolder );
         
            base.OnDispose();
		}

        #endregion // OnDispose

		#region DisposeAppearanceHolder

		/// <summary>
		/// Taking the field by ref lets the helper clear the caller's field itself, not just a
		/// local copy.
		/// </summary>
		private void DisposeAppearanceHolder( ref AppearanceHolder appearanceHolder ) 
		{
			if ( null != appearanceHolder )
			{
				// Unhooking comes before Reset so that the reset does not notify this object.
				appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				appearanceHolder.Reset( );
				appearanceHolder = null;
			}
		}

		#endregion // DisposeAppearanceHolder
        #region ISerializable Members

		/// <summary>
		/// Used for serializing the object.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
		}

		/// <summary>
		/// Called when the object has been deserialized. Subclasses should override it and perform any post deserialization steps.
		/// </summary>
		protected virtual void OnDeserialization( object sender ) 
		{
		}

		/// <summary>
		/// Handlers are hooked here rather than in the deserialization constructor, after the
		/// formatter has finished rebuilding the object graph, so change notifications from the
		/// loaded holders reach this object.
		/// </summary>
		void System.Runtime.Serialization.IDeserializationCallback.OnDeserialization(System.Object sender)
		{
			if ( null != this.activeCaptionAppearanceHolder )
				this.activeCaptionAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.activePaneAppearanceHolder )
				this.activePaneAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.activeTabAppearanceHolder )
				this.activeTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.captionAppearanceHolder )
				this.captionAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.hotTrackingCaptionAppearanceHolder )
				this.hotTrackingCaptionAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.hotTrackingTabAppearanceHolder )
				this.hotTrackingTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.paneAppearanceHolder )
				this.paneAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			
			if ( null != this.tabAppearanceHolder )
				this.tabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.slidingGroupAppearanceHolder )
				this.slidingGroupAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			
			if ( null != this.activeSlidingGroupAppearanceHolder )
				this.activeSlidingGroupAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.hotTrackingSlidingGroupAppearanceHolder )
				this.hotTrackingSlidingGroupAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			
			if ( null != this.appearanceHolder )
				this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.selectedSlidingGroupAppearanceHolder )
				this.selectedSlidingGroupAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.selectedTabAppearanceHolder )
				this.selectedTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.horizontalCaptionGrabHandleAppearanceHolder )
				this.horizontalCaptionGrabHandleAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.verticalCaptionGrabHandleAppearanceHolder )
				this.verticalCaptionGrabHandleAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			// Derived classes get their post-load step only after every holder here has been
			// hooked.
			this.OnDeserialization( sender );
		}

        #endregion //ISerializable Members
        #endregion //Private Interface
    }
	#endregion PaneSettings
}
