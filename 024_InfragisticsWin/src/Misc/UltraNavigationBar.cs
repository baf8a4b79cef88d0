using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.IO;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win.Misc
{
	using Infragistics.Shared;
	using Infragistics.Win;
	using Infragistics.Win.Misc.UltraWinNavigationBar;

	/// <summary>
	/// 	<para class="body">The UltraNavigationBar user control provides a sophisticated file browser-like hierarchical tree view with persistent and customizable visual elements that can be used to navigate through or activate actions.</para>
	/// </summary>
	/// <remarks>
	/// 	<para class="body">The <b>UltraNavigationBar</b> control provides a visual navigation scheme for a collection of locations that are joined together hierarchically. Each parent location can have any number of child locations and each child location can have any number of child locations of its own for creating an infinitely deep tree of locations. Locations are discretely addressable within the navigation bar via a concise string based path scheme similar to directories on hard drives, making navigation simple.</para>
	/// 	<para class="body">One of the primary design features of the navigation bar is that regardless of how deep in the navigation hierarchy a user is currently navigated to, he/she is always able to see the complete current navigation path semantically rendered and is able to navigate to any locations that are part of the current path by simply clicking on the appropriate locations' semantic location buttons.</para>
	/// 	<para class="body">The control's appearance is completely customizable via the control's extensive collection of appearance properties which can be applied on an element-by-element basis and can be changed at any time. In addition, other aspects of behavior such as metrics, image sizes and locations, etc., can also be changed at any time during the life of the control.</para>
	/// 	<para class="body">The control is based upon the control model, the multiple element appearance rendering model, the metrics engine and the appearance engine that are all part of a larger Infragistics platform to maintain aesthetic and behavior consistency with all other Infragistics visual controls that are based on control model such as the Grid and the Editors.</para>
	/// 	<para class="body">Designer features, such as Smart tags and about boxes have also been made available to make it simple and fast to use at design-time.</para>
	/// </remarks>
	[ToolboxBitmap(typeof(ControlBase), "ToolboxBitmaps.CLR2.UltraNavigationBar.png")]
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[Infragistics.Shared.UltraLicense("UltraNavigationBar")]
	[DefaultEvent("SelectedLocationChanged")]
	[DefaultProperty("RootLocation")]
	[Designer("Infragistics.Win.Misc.UltraWinNavigationBar.Design.UltraNavigationBarDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
	[LocalizedDescription("UltraNavigationBar_ClassDescription")]
	public class UltraNavigationBar : UltraControlBase, ISupportInitialize, IUltraLicensedComponent, ISubObjectOwner
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraNavigationBar"/> class.
		/// </summary>
		public UltraNavigationBar()
		{
			// The license is checked when the control is constructed and kept for the
			// IUltraLicensedComponent.License property.
			this.license = Utilities.ValidateLicense(typeof(UltraNavigationBar), this);
		}

		#endregion //Constructor	
	
		#region Events

		/// <summary>
		/// Occurs when an action button is clicked.
		/// </summary>
		[LocalizedDescription("UltraNavigationBar_E_ActionButtonClicked")]
		public event ActionButtonClickedHandler ActionButtonClicked
		{
			add	{ base.Events.AddHandler(UltraNavigationBarEventManager.EVENT_ACTIONBUTTONCLICKED, value); }
			remove	{ base.Events.RemoveHandler(UltraNavigationBarEventManager.EVENT_ACTIONBUTTONCLICKED, value); }
		}

		/// <summary>
		/// Occurs just before the root location's button enters edit mode.
		/// </summary>
		[LocalizedDescription("UltraNavigationBar_E_EnteringEditMode")]
		public event EnteringEditModeHandler EnteringEditMode
		{
			add	{ base.Events.AddHandler(UltraNavigationBarEventManager.EVENT_ENTERINGEDITMODE, value); }
			remove	{ base.Events.RemoveHandler(UltraNavigationBarEventManager.EVENT_ENTERINGEDITMODE, value); }
		}

		/// <summary>
		/// Occurs after the root location's button enters edit mode.
		/// </summary>
		[LocalizedDescription("UltraNavigationBar_E_EnteredEditMode")]
		public event EnteredEditModeHandler EnteredEditMode
		{
			add	{ base.Events.AddHandler(UltraNavigationBarEventManager.EVENT_ENTEREDEDITMODE, value); }
			remove	{ base.Events.RemoveHandler(UltraNavigationBarEventManager.EVENT_ENTEREDEDITMODE, value); }
		}

		/// <summary>
		/// Occurs just before the root location's button exits edit mode.
		/// </summary>
		[LocalizedDescription("UltraNavigationBar_E_ExitingEditMode")]
		public event ExitingEditModeHandler ExitingEditMode
		{
			add	{ base.Events.AddHandler(UltraNavigationBarEventManager.EVENT_EXITINGEDITMODE, value); }
			remove	{ base.Events.RemoveHandler(UltraNavigationBarEventManager.EVENT_EXITINGEDITMODE, value); }
		}

		/// <summary>
		/// Occurs after the root location's button exits edit mode.
		/// </summary>
		[LocalizedDescription("UltraNavigationBar_E_ExitedEditMode")]
		public event ExitedEditModeHandler ExitedEditMode
		{
			add	{ base.Events.AddHandler(UltraNavigationBarEventManager.EVENT_EXITEDEDITMODE, value); }
			remove	{ base.Events.RemoveHandler(UltraNavigationBarEventManager.EVENT_EXITEDEDITMODE, value); }
		}

		/// <summary>
		/// Occurs once if no <see cref="RootLocation"/> is present when initializing the locations' overall collection.
		/// </summary>
		[LocalizedDescription("UltraNavigationBar_E_InitializeLocations")]
		public event InitializeLocationsHandler InitializeLocations
		{
			add	{ base.Events.AddHandler(UltraNavigationBarEventManager.EVENT_INITIALIZELOCATIONS, value); }
			remove	{ base.Events.RemoveHandler(UltraNavigationBarEventManager.EVENT_INITIALIZELOCATIONS, value); }
		}

		/// <summary>
		/// Occurs when the active location is about to change.
		/// </summary>
		[LocalizedDescription("UltraNavigationBar_E_ActiveLocationChanging")]
		public event ActiveLocationChangingHandler ActiveLocationChanging
		{
			add	{ base.Events.AddHandler(UltraNavigationBarEventManager.EVENT_LOCATIONACTIVELOCATIONCHANGING, value); }
			remove	{ base.Events.RemoveHandler(UltraNavigationBarEventManager.EVENT_LOCATIONACTIVELOCATIONCHANGING, value); }
		}

		/// <summary>
		/// Occurs when the active location has changed.
		/// </summary>
		[LocalizedDescription("UltraNavigationBar_E_ActiveLocationChanged")]
		public event ActiveLocationChangedHandler ActiveLocationChanged
		{
			add	{ base.Events.AddHandler(UltraNavigationBarEventManager.EVENT_LOCATIONACTIVELOCATIONCHANGED, value); }
			remove	{ base.Events.RemoveHandler(UltraNavigationBarEventManager.EVENT_LOCATIONACTIVELOCATIONCHANGED, value); }
		}

		/// <summary>
		/// Occurs before a location is expanded.
		/// </summary>
		[LocalizedDescription("UltraNavigationBar_E_LocationExpanding")]
		public event LocationExpandingHandler LocationExpanding
		{
			add	{ base.Events.AddHandler(UltraNavigationBarEventManager.EVENT_LOCATIONEXPANDING, value); }
			remove	{ base.Events.RemoveHandler(UltraNavigationBarEventManager.EVENT_LOCATIONEXPANDING, value); }
		}

		/// <summary>
		/// Occurs after a location has been expanded.
		/// </summary>
		[LocalizedDescription("UltraNavigationBar_E_LocationExpanded")]
		public event LocationExpandedHandler LocationExpanded
		{
			add	{ base.Events.AddHandler(UltraNavigationBarEventManager.EVENT_LOCATIONEXPANDED, value); }
			remove	{ base.Events.RemoveHandler(UltraNavigationBarEventManager.EVENT_LOCATIONEXPANDED, value); }
		}

		/// <summary>
		/// Occurs when the selected location is about to change.
		/// </summary>
		[LocalizedDescription("UltraNavigationBar_E_SelectedLocationChanging")]
		public event SelectedLocationChangingHandler SelectedLocationChanging
		{
			add	{ base.Events.AddHandler(UltraNavigationBarEventManager.EVENT_SELECTEDLOCATIONCHANGING, value); }
			remove	{ base.Events.RemoveHandler(UltraNavigationBarEventManager.EVENT_SELECTEDLOCATIONCHANGING, value); }
		}

		/// <summary>
		/// Occurs when the selected location has changed.
		/// </summary>
		[LocalizedDescription("UltraNavigationBar_E_SelectedLocationChanged")]
		public event SelectedLocationChangedHandler SelectedLocationChanged
		{
			add	{ base.Events.AddHandler(UltraNavigationBarEventManager.EVENT_SELECTEDLOCATIONCHANGED, value); }
			remove	{ base.Events.RemoveHandler(UltraNavigationBarEventManager.EVENT_SELECTEDLOCATIONCHANGED, value); }
		}

		/// <summary>
		/// Occurs when an error is encountered while parsing a navigation (full) path specified in a string.
		/// </summary>
		[LocalizedDescription("UltraNavigationBar_E_NavigationPathParseError")]
		public event NavigationPathParseErrorHandler NavigationPathParseError
		{
			add	{ base.Events.AddHandler(UltraNavigationBarEventManager.EVENT_NAVIGATIONPATHPARSEERROR, value); }
			remove	{ base.Events.RemoveHandler(UltraNavigationBarEventManager.EVENT_NAVIGATIONPATHPARSEERROR, value); }
		}

		/// <summary>
		/// Occurs after a location has been collapsed.
		/// </summary>
		[LocalizedDescription("UltraNavigationBar_E_LocationCollapsed")]
		public event LocationCollapsedHandler LocationCollapsed
		{
			add	{ base.Events.AddHandler(UltraNavigationBarEventManager.EVENT_LOCATIONCOLLAPSED, value); }
			remove	{ base.Events.RemoveHandler(UltraNavigationBarEventManager.EVENT_LOCATIONCOLLAPSED, value); }
		}

		/// <summary>
		/// Occurs when the tooltip for a location is about to be displayed.
		/// </summary>
		[LocalizedDescription("UltraNavigationBar_E_LocationToolTipDisplaying")]
		public event LocationToolTipDisplayingHandler LocationToolTipDisplaying
		{
			add	{ base.Events.AddHandler(UltraNavigationBarEventManager.EVENT_LOCATIONTOOLTIPDISPLAYING, value); }
			remove	{ base.Events.RemoveHandler(UltraNavigationBarEventManager.EVENT_LOCATIONTOOLTIPDISPLAYING, value); }
		}

		/// <summary>
		/// Occurs when the tooltip for an action button is about to be displayed.
		/// </summary>
		[LocalizedDescription("UltraNavigationBar_E_ActionButtonToolTipDisplaying")]
		public event ActionButtonToolTipDisplayingHandler ActionButtonToolTipDisplaying
		{
			add	{ base.Events.AddHandler(UltraNavigationBarEventManager.EVENT_ACTIONBUTTONTOOLTIPDISPLAYING, value); }
			remove	{ base.Events.RemoveHandler(UltraNavigationBarEventManager.EVENT_ACTIONBUTTONTOOLTIPDISPLAYING, value); }
		}
        
		/// <summary>
		/// Occurs when the tooltip for the previous locations drop down button is about to be displayed.
		/// </summary>
		[LocalizedDescription("UltraNavigationBar_E_PreviousLocationsDropDownButtonToolTipDisplaying")]
		public event ToolTipDisplayingHandler PreviousLocationsDropDownButtonToolTipDisplaying
		{
			add	{ base.Events.AddHandler(UltraNavigationBarEventManager.EVENT_PREVIOUSLOCATIONSDROPDOWNBUTTONTOOLTIPDISPLAYING, value); }
			remove	{ base.Events.RemoveHandler(UltraNavigationBarEventManager.EVENT_PREVIOUSLOCATIONSDROPDOWNBUTTONTOOLTIPDISPLAYING, value); }
		}
		
		#endregion //Events

		#region Constants

		/// <summary>
		/// The default path separator; PathSeparator falls back to this value on reset.
		/// </summary>
		internal const string defaultPathSeparator = "\\";

		/// <summary>
		/// A leading double separator in a path marks a network-style first segment.
		/// FromFullPathHelper keeps it joined to that segment.
		/// </summary>
		internal const string NetworkPrefix = "\\\\";

		private static readonly System.Drawing.Size defaultImageSizeActual = new System.Drawing.Size( 16, 16 );

		#endregion //Constants

		#region Variables

		private const int APPEARANCE_PROPERTY_COUNT = 3;
		private const int APPEARANCE_INDEX = 0;
		private const int HOTTRACKAPPEARANCE_INDEX = 1;
		private const int EDITMODEAPPEARANCE_INDEX = 2;

		private AppearanceHolder[] appearanceHolder;
		private NavigationBarActionButtonsCollection actionButtons;
		private UltraNavigationBarActionButtonSettings actionButtonSettings;
		private UltraNavigationBarLocation activeLocation;
		private AppearancesCollection appearances;
		private UltraNavigationBarLocationSettings locationSettings;
		private System.Drawing.Size imageSize = System.Drawing.Size.Empty;
		private DefaultableBoolean drawsFocusRect = DefaultableBoolean.Default;
		private DefaultableBoolean selectedLocationImageVisible = DefaultableBoolean.Default;

		private UltraNavigationBarRootLocation rootLocation;

		private string pathSeparator = defaultPathSeparator;
		private const bool defaultAutoSize = true;

		Infragistics.Shared.SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		private ControlUIElementBase mainElement;
		private bool isInitializing;

		private UltraNavigationBarEventManager eventManager;
		
		private SelectedLocationsList selectedLocations;
		private NavigationBarPreviousLocationsCollection previousLocations;
		private UltraNavigationBarPreviousLocationsSettings previousLocationsSettings;

		private NavigationBarAppearanceManager appearanceManager;
		private NavigationBarImageManager imageManager;

		private VistaColorization vistaColorization;
		private VistaColorScheme defaultColorScheme;

		private NavigationBarMetrics metrics;

		internal VersionManager versionManager = new VersionManager( );

		private NavigationBarEditorOwner editorOwner;
		private UltraLocationsDropDownListControl locationsDropDownListControl;
		private LocationExpansionManager locationExpansionManager;

		private _KeyActionManager keyActionManager;
		private UltraNavigationBarKeyActionMappings keyActionMappings;

		private ToolTip toolTip;

		private bool autoSize = defaultAutoSize;
		private int nonAutoSizeHeight = 24;

		#endregion // Variables

		#region ActionButtons

		/// <summary>
		/// Collection containing user-defined action buttons available in the navigation bar.
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>ActionButtons</b> collection of the navigation bar is a <see cref="NavigationBarActionButtonsCollection"/> collection that contains the <see cref="UltraNavigationBarActionButton"/> instances defining each action button available in the navigation bar. Action buttons are <see cref="UIElement"/> instances that can be fully customized by the user. They can allow users to invoke commands or can be decorative in purpose. The behavior of each action button can be changed via the <see cref="UltraNavigationBarActionButton.ActionButtonClicked"/> event.</para>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription( "UltraNavigationBar_P_ActionButtons" )]
		public NavigationBarActionButtonsCollection ActionButtons
		{
			get
			{
				if ( null == this.actionButtons )
				{
					this.actionButtons = new NavigationBarActionButtonsCollection( this );
					((SubObjectBase)this.actionButtons).SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.actionButtons;
			}
		}

		/// <summary>
		/// Returns a value that determines whether the <see cref="ActionButtons"/> property should be serialized.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeActionButtons( )
		{
			return null != this.actionButtons && this.actionButtons.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the <see cref="ActionButtons"/> property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetActionButtons( )
		{
			if ( null != this.actionButtons )
				this.actionButtons.Reset( );
		}

		#endregion // ActionButtons

		#region ActionButtonSettings

		/// <summary>
		/// Contains various settings related to the control's <see cref="UltraNavigationBar.ActionButtons"/>.
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>ActionButtonSettings</b> property of the navigation bar is a <see cref="UltraNavigationBarActionButtonSettings"/> instance that contains information related to the management and aesthetics of the control's <see cref="UltraNavigationBar.ActionButtons"/>.</para>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription( "UltraNavigationBar_P_ActionButtonSettings" )]
		[LocalizedCategory( "LC_Behavior" )]
		public UltraNavigationBarActionButtonSettings ActionButtonSettings
		{
			get
			{
				if ( null == this.actionButtonSettings )
				{
					this.actionButtonSettings = new UltraNavigationBarActionButtonSettings( this );
					this.actionButtonSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.actionButtonSettings;
			}
		}

		/// <summary>
		/// Returns a value that determines whether the <see cref="ActionButtonSettings"/> property should be serialized.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeActionButtonSettings( )
		{
			return null != this.actionButtonSettings && this.actionButtonSettings.ShouldSerializeHelper( );
		}

		/// <summary>
		/// Resets the <see cref="ActionButtonSettings"/> property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetActionButtonSettings( )
		{
			if ( null != this.actionButtonSettings )
				this.actionButtonSettings.ResetHelper( );
		}

		internal bool HasActionButtonSettings
		{
			get{ return null != this.actionButtonSettings && this.actionButtonSettings.ShouldSerializeHelper( ); }
		}
		#endregion //ActionButtonSettings
		
		#region Appearances

		#region Appearance Properties


		/// <summary>
		/// Contains the appearances used to render the navigation bar user interface.
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>Appearances</b> property of the navigation bar is an <see cref="AppearancesCollection"/> instance containing <see cref="AppearanceBase"/> instances that are each aggregated by the navigation bar at a different level to control or overide the different aspects of the appearance of the entire control and each of its elements.</para>
		/// <para class="body">The appearances in the collection include the control's <see cref="UltraNavigationBar.Appearance"/>, <see cref="UltraNavigationBar.HotTrackAppearance"/> and <see cref="UltraNavigationBar.EditModeAppearance"/> which affects the appearance of the control overall and a few of its individual elements where specified.</para>
		/// </remarks>
		[LocalizedDescription("UltraNavigationBar_P_Appearances")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearancesCollection Appearances
		{
			get
			{
				if (this.appearances == null)
				{
					this.appearances = new AppearancesCollection(null);
					((SubObjectBase)this.appearances).SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearances;
			}
		}

		/// <summary>
		/// Returns a value that determines whether the <see cref="Appearances"/> property should be serialized.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeAppearances( )
		{
			// An empty collection is not serialized.
			return ( null != this.appearances ) && ( this.appearances.Count > 0 );
		}

		/// <summary>
		/// Resets the <see cref="Appearances"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetAppearances ( )
		{
			if ( null != this.appearances )
			{
				((SubObjectBase)this.appearances).SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				// Dropping the collection lets the Appearances getter build a fresh empty one on
				// the next access.
				this.appearances = null;
			}
		}

		/// <summary>
		/// Controls the general appearance of the navigation bar.
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>Appearance</b> property of the navigation bar is an <see cref="AppearanceBase"/> instance which controls the appearance of the entire control. This appearance is resolved just after resolving the appearance of the control specified in the <see cref="UltraNavigationBar.Appearances"/> collection of the navigation bar as emptypropflags.</para>
		/// </remarks>
		[LocalizedDescription("UltraNavigationBar_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase Appearance
		{
			get
			{
				return this.GetAppearance( APPEARANCE_INDEX );
			}

			set
			{
				bool dirty = this.SetAppearance( APPEARANCE_INDEX, value );
                
				if ( dirty )
					this.NotifyPropChange( NavigationBarPropertyIds.Appearance );
			}
		}

		/// <summary>
		/// Returns/sets whether the <see cref="Appearance"/> property contains a valid appearance.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasAppearance
		{
			get
			{
				int index = APPEARANCE_INDEX;
				return this.GetHasAppearance( index );
			}
		}

		/// <summary>
		/// Returns a value that determines whether the <see cref="Appearance"/> property should be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeAppearance( )
		{
			int index = APPEARANCE_INDEX;
			return this.GetShouldSerializeAppearance( index );
		}

		/// <summary>
		/// Resets the <see cref="Appearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearance( )
		{
			int index = APPEARANCE_INDEX;
			this.ResetAppearance( index );
		}

		#endregion // Appearance Properties


        #region AutoSize

		#region AutoSize

		/// <summary>
		/// Determines whether the control will resize itself automatically to accommodate the contents.
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>AutoSize</b> property allows you to specify whether the navigation bar should automatically resize itself to accommodate the taller of the images or text in any of its locations' semantic text or image textbuttons. One of the most frequent scenarios of this feature is to allow the control to resize itself when changing the font used by the navigation bar's locations.</para>
		/// </remarks>
        [LocalizedDescription("UltraNavigationBar_P_AutoSize")]
        [LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[ Browsable( true ) ]
        [DefaultValue(true)]
		public override bool AutoSize
		{
			get
			{
				return this.autoSize;
			}

			set
			{
				if ( value != this.autoSize )
				{
					this.autoSize = value;

					if ( this.autoSize )
					{
						// FixedHeight stops the user from resizing the height while auto-sizing is
						// on.
						this.SetStyle( ControlStyles.FixedHeight, true );
						// Before turning on AutoSize, preserve the old height.
						// 
						this.NonAutoSizeHeight = base.Height;
						base.Height = this.CalculateAutoSizeHeight( );
					}
					else
					{
						this.SetStyle( ControlStyles.FixedHeight, false );
						// Restores the stored height. Its default is 24 if the height was never
						// captured.
						base.Height = this.NonAutoSizeHeight;
					}

					this.NotifyPropChange( NavigationBarPropertyIds.AutoSize );
					this.OnAutoSizeChanged( EventArgs.Empty );
				}
			}
		}

		/// <summary>
		/// Returns a value that determines whether the <see cref="AutoSize"/> property should be serialized.
		/// </summary>
		protected bool ShouldSerializeAutoSize( )
		{
			return ! this.autoSize;
		}

		/// <summary>
		/// Resets the <see cref="AutoSize"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAutoSize( )
		{
            this.AutoSize = true;
		}
		#endregion // AutoSize

		#region CalculateAutoSizeHeight
		/// <summary>
		/// Calculates the auto-sized height.
		/// </summary>
		/// <returns></returns>
		private int CalculateAutoSizeHeight( )
		{
			// The auto height is the taller of the text row and the image row, plus the control
			// borders. For example, with text 13 and paddings and borders adding 8, the text row
			// is 21; a 16 pixel image with 4 of padding gives 20; the result is 21 plus the
			// control border height.
			int height = this.Metrics.LocationButtonTextHeight;
			height += NavigationBarMetrics.LocationButtonTextPadding.Height;
			height += NavigationBarMetrics.LocationButtonBorders.Height;

			int imageHeight = this.ImageSizeResolved.Height;
			// Include image button padding.
			// 
			imageHeight += Math.Max( NavigationBarMetrics.ImagePadding.Height, NavigationBarMetrics.LocationButtonImagePadding.Height );

			int onlyTextHeight = Math.Max( height, imageHeight );
			onlyTextHeight += NavigationBarMetrics.ControlBorders.Height;
			
			return onlyTextHeight;
		}
		#endregion // CalculateAutoSizeHeight

		#region NonAutoSizeHeight
		/// <summary>
		/// Gets or sets the height to revert to when <see cref="AutoSize"/> is false.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public int NonAutoSizeHeight
		{
			get
			{
				return this.nonAutoSizeHeight;
			}
			set
			{
				// Negative heights are rejected; zero is accepted.
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( );

				this.nonAutoSizeHeight = value;

				this.NotifyPropChange( NavigationBarPropertyIds.AutoSize );
			}
		}

		/// <summary>
		/// Returns a value that determines whether the <see cref="NonAutoSizeHeight"/> property should be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeNonAutoSizeHeight( )
		{
			// Always serialized, so the height to restore when AutoSize is turned off survives a
			// designer round trip even while AutoSize is on.
			return true;
		} 
		#endregion // NonAutoSizeHeight

		#region DefaultSize
		/// <summary>
		/// Returns the default size of the control.
		/// </summary>
		protected override System.Drawing.Size DefaultSize
		{
			get
			{
				// The default height follows the current font and image size, so a new control
				// already has its auto-sized height.
				return new Size( 400, this.CalculateAutoSizeHeight( ) );
			}
		}
		#endregion // DefaultSize

        #endregion // AutoSize


		#region EditModeAppearance

		/// <summary>
		/// Controls the appearance of the edit text box portion of the navigation bar when in <i>edit</i> mode.
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>EditModeAppearance</b> property of the navigation bar is an <see cref="AppearanceBase"/> instance which controls the appearance of the editor text box portion of the editor portion of the navigation bar - the client area on the right side of the root location button if <see cref="IsInEditMode"/> is true.</para>
		/// </remarks>
		[LocalizedDescription("UltraNavigationBar_P_EditModeAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase EditModeAppearance
		{
			get
			{
				return this.GetAppearance( EDITMODEAPPEARANCE_INDEX );
			}

			set
			{
				bool dirty = this.SetAppearance( EDITMODEAPPEARANCE_INDEX, value );

				if ( dirty )
					this.NotifyPropChange( NavigationBarPropertyIds.EditModeAppearance );
			}
		}

		/// <summary>
		/// Returns/sets whether the <see cref="EditModeAppearance"/> property contains a valid appearance.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasEditModeAppearance
		{
			get
			{
				int index = EDITMODEAPPEARANCE_INDEX;
				return this.GetHasAppearance( index );
			}
		}

		/// <summary>
		/// Returns a value that determines whether the <see cref="EditModeAppearance"/> property should be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeEditModeAppearance( )
		{
			int index = EDITMODEAPPEARANCE_INDEX;
			return this.GetShouldSerializeAppearance( index );
		}

		/// <summary>
		/// Resets the <see cref="EditModeAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetEditModeAppearance( )
		{
			int index = EDITMODEAPPEARANCE_INDEX;
			this.ResetAppearance( index );
		}

		#endregion //EditModeAppearance

		#region HotTrackAppearance

		/// <summary>
		/// Controls the appearances of the hot tracked locations in the navigation bar.
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>HotTrackAppearance</b> property of the navigation bar is an <see cref="AppearanceBase"/> instance which controls the appearance of any locations that are being hot-tracked in the navigation bar overall.</para>
		/// </remarks>
		[LocalizedDescription("UltraNavigationBar_P_HotTrackAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase HotTrackAppearance
		{
			get
			{
				return this.GetAppearance( HOTTRACKAPPEARANCE_INDEX );
			}
            
			set
			{
				bool dirty = this.SetAppearance( HOTTRACKAPPEARANCE_INDEX, value );

				if ( dirty )
					this.NotifyPropChange( NavigationBarPropertyIds.HotTrackAppearance );
			}
		}

		/// <summary>
		/// Returns/sets whether the <see cref="HotTrackAppearance"/> property contains a valid appearance.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasHotTrackAppearance
		{
			get
			{
				int index = HOTTRACKAPPEARANCE_INDEX;
				return this.GetHasAppearance( index );
			}
		}

		/// <summary>
		/// Returns a value that determines whether the <see cref="HotTrackAppearance"/> property should be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeHotTrackAppearance( )
		{
			int index = HOTTRACKAPPEARANCE_INDEX;
			return this.GetShouldSerializeAppearance( index );
		}

		/// <summary>
		/// Resets the <see cref="HotTrackAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetHotTrackAppearance( )
		{
			int index = HOTTRACKAPPEARANCE_INDEX;
			this.ResetAppearance( index );
		}

		#endregion // HotTrackAppearance

		#endregion //Appearances

		#region ActiveLocation

		/// <summary>
		/// Returns or sets the current active location.
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>ActiveLocation</b> property of the navigation bar returns the <see cref="UltraNavigationBarLocation"/> instance that is used to format the navigation bar using the active elemental appearance. The active element appearance influences the hot tracking appearance when the active location is hot tracked, but the hot track appearance takes precedence when both <see cref="ActiveLocation"/> and <see cref="UltraNavigationBarLocation.HotTracked"/> are true.</para>
		/// </remarks>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraNavigationBarLocation ActiveLocation
		{
			get
			{
				return this.activeLocation;
			}

			set
			{
				this.SetActiveLocationHelper( value, true, true );
			}
		}

		internal bool SetActiveLocationHelper( UltraNavigationBarLocation location, bool fireEvents, bool notifyPropChange )
		{
			return this.SetActiveLocationHelper( location, fireEvents, notifyPropChange, LocationElementKind.TextButton );
		}

		internal bool SetActiveLocationHelper( UltraNavigationBarLocation location, bool fireEvents, bool notifyPropChange, LocationElementKind elementKind )
		{
			return this.SetActiveLocationHelper( location, fireEvents, notifyPropChange, elementKind, false );
		}

		internal bool SetActiveLocationHelper( UltraNavigationBarLocation location, bool fireEvents, bool notifyPropChange, LocationElementKind elementKind, bool byKeyboard )
		{
			// A location from another navigation bar is rejected. Null is allowed and clears the
			// active location.
			if ( null != location && location.NavigationBar != this )
			{
				throw new Exception( SR.GetString( "UltraNavigationBar_Exception_MustBeAssociatedWithThisControl" ) );
			}

			// Setting the same location again returns true without firing any events.
			if ( location == this.activeLocation )
				return true;

			bool cancel = false;
			// When fireEvents is false, the null event manager suppresses both the changing and
			// changed events; a cancel therefore cannot happen.
			UltraNavigationBarEventManager eventManager = fireEvents ? this.EventManager : null;

			if ( null != eventManager )
			{
				ActiveLocationChangingEventArgs changingArgs = new ActiveLocationChangingEventArgs( location );

				eventManager.FireEvent( UltraNavigationBarEventIds.ActiveLocationChanging, changingArgs );
				cancel = changingArgs.Cancel;
			}

			if ( cancel )
				return false;

			// List items belong to the drop-down of an expanded location. Activating one must not
			// re-select the path, or the selection would change while the user is only moving
			// through the list.
			bool isTreeSelect = elementKind == LocationElementKind.ListItem;
			if ( null != location && ! isTreeSelect )
				this.SelectedLocations.SelectIfNotInPath( location );

			UltraNavigationBarLocation oldLocation = this.activeLocation;
			this.activeLocation = location;

			if ( null != eventManager )
			{
				ActiveLocationChangedEventArgs changedArgs = new ActiveLocationChangedEventArgs( location );
				eventManager.FireEvent( UltraNavigationBarEventIds.ActiveLocationChanged, changedArgs );
			}

			// Keyboard navigation clears the static hot-tracking references, so that an element
			// under a stationary mouse does not look active alongside the keyboard-active one.
			if ( byKeyboard )
			{
				LocationUIElement.hotTrackingButton = null;
				LocationExpansionManager.hotTrackingItem = null;
			}

			UIElement oldElement = null != oldLocation ? oldLocation.UIElement : null;
			UIElement newElement = null != this.activeLocation ? this.activeLocation.UIElement : null;

			// Both the old and the new location elements are dirtied so each one redraws its
			// active or inactive look. OnPropertyChanged relies on this and skips the full redraw
			// for ActiveLocation.
			if ( null != oldElement )
				oldElement.DirtyChildElements( true );
			if ( null != newElement )
				newElement.DirtyChildElements( true );

			if ( notifyPropChange )
				this.NotifyPropChange( NavigationBarPropertyIds.ActiveLocation );

			// Fire automation notifications when the active location changes.
			// 
			if ( null != this.activeLocation )
			{
				UIElement element = null;
				// For list items, the accessible element lives in the drop-down list control, not
				// in this control's element tree.
				if ( elementKind == LocationElementKind.ListItem )
				{
					// Get the element for the location. We need to fire the notification
					// on that element. 
					// 
					UltraLocationsDropDownListControl ddlControl = this.LocationsDropDownListControl;
					UltraLocationsDropDownListControlUIElement ddlControlUIElement = null != ddlControl ? ddlControl.UIElement : null;
					// Accessibility notifications are sent only when the element is found in this
					// control's AccessibleElements; an index of -1 sends nothing.
					element = ddlControlUIElement.GetDescendant( typeof( LocationListItemUIElement ), this.activeLocation );
				}
				else if ( null != newElement )
				{
					element = newElement.GetDescendant( typeof( LocationTextButtonUIElement ) ) as LocationTextButtonUIElement;
					// Falls back to the drop-down button when the location has no text button
					// element.
					element = null == element ? newElement.GetDescendant( typeof( LocationDropDownButtonUIElement ) ) as LocationDropDownButtonUIElement : element;
				}

				UltraNavigationBarUIElement navBarUIElem = this.UIElement;
				List<UIElement> accElems = null != navBarUIElem ? navBarUIElem.AccessibleElements : null;
				int focusedIndex = null != accElems ? accElems.IndexOf( element ) : -1;
				if ( focusedIndex >= 0 )
				{
					// Focus comes before Selection. AccessibilityNotifyClientsInternal drops the
					// Focus event when neither this control nor the drop-down list holds focus.
					this.AccessibilityNotifyClientsInternal( AccessibleEvents.Focus, focusedIndex );
					this.AccessibilityNotifyClientsInternal( AccessibleEvents.Selection, focusedIndex );
				}
			}

			return true;
		}
		#endregion //ActiveLocation

		#region DrawsFocusRect

		/// <summary>
		/// Indicates whether the a focus rect should be drawn around a location's text or not.
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>DrawsFocusRect</b> of the navigation bar is a <see cref="DefaultableBoolean"/> value that determines whether the user interface element's focus rectangle (rectangle around a semantic text box to indicate focus) is displayed or not. This setting applies to all parts of the navigation bar (regardless of whether they can actually receive focus or not - such as the text button of a non-root locations since those buttons simply display the location click action while root locations can be put into edit mode).</para>
		/// </remarks>
		[LocalizedDescription("UltraNavigationBar_P_DrawsFocusRect")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean DrawsFocusRect
		{
			get
			{
				return this.drawsFocusRect;
			}

			set
			{
				if ( value != this.drawsFocusRect )
				{
					this.drawsFocusRect = value;
					
					this.NotifyPropChange( NavigationBarPropertyIds.DrawsFocusRect );
				}
			}
		}

		/// <summary>
		/// Returns a value that determines whether the <see cref="DrawsFocusRect"/> property should be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeDrawsFocusRect( )
		{
			return DefaultableBoolean.Default != this.drawsFocusRect;
		}

		/// <summary>
		/// Resets the <see cref="DrawsFocusRect"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDrawsFocusRect( )
		{
            this.DrawsFocusRect = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Returns the resolved <see cref="DrawsFocusRect"/>.
		/// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool DrawsFocusRectResolved
		{
			get
			{
				switch ( this.DrawsFocusRect )
				{
					case DefaultableBoolean.True:
						return true;
					// Default resolves to no focus rectangle. Every value other than True gives
					// false.
					case DefaultableBoolean.Default:
						return false;
				}

				return false;
			}
		} 
		#endregion //DrawsFocusRect

		#region ExpandedLocation
		/// <summary>
		/// Returns or sets the currently active location whose child locations are displayed via the locations drop down.
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>ExpandedLocation</b> property of the navigation bar represents a <see cref="UltraNavigationBarLocation"/> instance which identifies the location whose child locations are displayed in the popup window showing down the navigation bar (NOTE: the child locations of the root location are never displayed there since those locations are navigatable via the LocationDropDown on the root location's text button). If the value is set to null (nothing) then no locations are visible currently in the popup window and the current expanded location is null. Please note that the property returns null even if the popup isn't currently displayed but the <see cref="ActiveLocation"/> is set to a non-root location.</para>
		/// </remarks>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraNavigationBarLocation ExpandedLocation
		{
			get
			{
				// Reports null whenever the drop-down is not open, even if the expansion manager
				// still remembers a location.
				return null != this.locationExpansionManager && this.locationExpansionManager.IsExpanded( ) 
					? this.locationExpansionManager.ExpandedLocation
					: null;
			}

			set
			{
				UltraNavigationBarLocation oldExpandedLocation = this.ExpandedLocation;
				if ( value != oldExpandedLocation )
				{
					if ( null == value )
						this.ExpansionManager.Collapse( );
					else
					{
						// Only locations owned by this control can be expanded. Null is handled
						// above as a collapse.
						if ( null == value.NavigationBar || value.NavigationBar != this )
						{
							throw new Exception( SR.GetString( "UltraNavigationBar_Exception_ExpandedLocation" ) );
						}

						this.ExpansionManager.ExpandLocation( value );
					}
				}
			}
		}

		internal void NotifyExpandedLocationChanged( )
		{
			this.NotifyPropChange( NavigationBarPropertyIds.ExpandedLocation );
		} 
		#endregion //ExpandedLocation

		#region ImageSize
		/// <summary>
		/// Returns or sets the size of the images used in the navigation bar.
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>ImageSize</b> property on the navigation bar allows control over all the images displayed on the control. There are no separate size settings for each image - all images in the navigation bar must be the same size. In order to load image sizes in the control, the navigation bar must specify the <see cref="UltraNavigationBarLocation.Image"/> property on each location for that location's image using a .NET image index, image key and/or image index in the collection of images contained in the <see cref="UltraNavigationBarRootLocation.Images"/> collection for the control as a whole.</para>
		/// </remarks>
		[LocalizedDescription("UltraNavigationBar_P_ImageSize")]
		[LocalizedCategory("LC_Behavior")]
		public System.Drawing.Size ImageSize
		{
			get
			{
				return this.imageSize;
			}

			set
			{
				if ( value != this.imageSize )
				{
					this.imageSize = value;

					this.NotifyPropChange( NavigationBarPropertyIds.ImageSize );
				}
			}
		}

		/// <summary>
		/// Returns a value that determines whether the <see cref="ImageSize"/> property should be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeImageSize( )
		{
			// Only an explicitly set size is serialized. Size.Empty is the unset state.
			return ! this.imageSize.IsEmpty;
		}

		/// <summary>
		/// Resets the <see cref="ImageSize"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetImageSize( )
		{
			this.ImageSize = System.Drawing.Size.Empty;
		}


        /// <summary>
        /// Returns the resolved <see cref="ImageSize"/>.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public System.Drawing.Size ImageSizeResolved
		{
			get
			{
				System.Drawing.Size imageSize = this.ImageSize;

				// An empty size means the default of 16 by 16 is used.
				if ( imageSize.IsEmpty )
					return defaultImageSizeActual;

				return imageSize;
			}
		}
		#endregion // ImageSize

		#region PathSeparator
		/// <summary>
		/// Returns or sets a string value that is used when displaying and navigating locations within the navigation bar as an absolute path.
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>PathSeparator</b> property of the navigation bar allows you to change the character string value that is used in display and navigation of locations within the control via absolute path. If the display of the navigation path as well as navigation to specific locations at will is desired, an absolute path can be used using a special character foir example, "\" to specify the path). In addition, if this mechanism is used, the <see cref="UltraNavigationBarLocation.FullPath"/> property on a particular location will return a string containing an absolute path indicating that location including all of the ancestor locations joined by the special character. This would look like file paths on your local hard drive - for example "D:\NortWind\Cust". The PathSeparator indicates the character that separates ancestor locations in the full path therefore in this example the PathSeparator would be "\". If you wish to change the character to another string value you can simply specify the desired value here.</para>
		/// </remarks>
		[LocalizedDescription("UltraNavigationBar_P_PathSeparator")]
		[LocalizedCategory("LC_Behavior")]
		public string PathSeparator
		{
			get
			{
				return ( null != this.pathSeparator )
					? this.pathSeparator
					: string.Empty;
			}
			set
			{
				if ( value != this.pathSeparator )
				{
					// An empty separator is rejected because splitting a path on it would have no
					// meaning.
					if ( null == value || 0 == value.Length )
						throw new Exception( SR.GetString( "UltraNavigationBar_Exception_PathSeparatorCannotBeEmpty" ) );

					// The new separator is stored before the location texts are checked against
					// it. If the check fails, the exception is thrown with the separator already
					// assigned.
					this.pathSeparator = value;

					// Make sure that the locations' text doesn't contain the path separator.
					// 
					try
					{
						// Any location text that contains the separator would split into extra
						// segments when the path is parsed, so any failure is rethrown as a
						// separator error.
						NavigationBarLocationsCollection.VerifyAgainstPathSeparator( this.RootLocation, this );
					}
					catch
					{
						throw new Exception( SR.GetString( "UltraNavigationBar_Exception_PathSeparator", value ) );
					}

					this.NotifyPropChange( NavigationBarPropertyIds.PathSeparator );
				}
			}
		}

		/// <summary>
		/// Returns a value that determines whether the <see cref="PathSeparator"/> property should be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializePathSeparator( )
		{
			// Compared by value, since string inequality compares contents; only a separator other
			// than a single backslash is serialized.
			return defaultPathSeparator != this.pathSeparator;
		}

		/// <summary>
		/// Resets the <see cref="PathSeparator"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetPathSeparator( )
		{
			this.PathSeparator = defaultPathSeparator;
		} 
		#endregion //PathSeparator

		#region LocationSettings

		/// <summary>
		/// Contains various settings related to the navigation bar's locations.
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>LocationSettings</b> property of the navigation bar is a <see cref="UltraNavigationBarLocationSettings"/> instance that contains information related to the management and aesthetics of the control's locations, which represent semantic text button and semantic images buttons on the navigation bar.</para>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription( "UltraNavigationBar_P_LocationSettings" )]
		[LocalizedCategory( "LC_Behavior" )]
		public UltraNavigationBarLocationSettings LocationSettings
		{
			get
			{
				if ( null == this.locationSettings )
				{
					this.locationSettings = new UltraNavigationBarLocationSettings( this );
					this.locationSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.locationSettings;
			}
		}

		/// <summary>
		/// Returns a value that determines whether the <see cref="LocationSettings"/> property should be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeLocationSettings( )
		{
			return null != this.locationSettings && this.locationSettings.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the <see cref="LocationSettings"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetLocationSettings( )
		{
			if ( null != this.locationSettings )
				this.locationSettings.Reset( );
		}

		internal bool HasLocationSettings
		{
			get{ return this.ShouldSerializeLocationSettings( ); }
		}

		#endregion //LocationSettings

		#region SubObjectPropChangeHandler
		
		/// <summary>
		/// Returns the event handler responsible for handling changes in sub-objects
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
				{
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );
				}

				return this.subObjectPropChangeHandler;
			}
		}
		
		#endregion //SubObjectPropChangeHandler

		#region PreviousLocations

		#region PreviousLocations

		/// <summary>
		/// A collection of previously selected locations.
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>PreviousLocations</b> collection of the navigation bar is a <see cref="NavigationBarPreviousLocationsCollection"/> collection that contains the <see cref="UltraNavigationBarLocation"/> instances each representing a location previously selected as the control's <see cref="UltraNavigationBar.SelectedLocation"/>. When the <see cref="UltraNavigationBar.SelectedLocation"/> is changed the previously selected location is added to the collection (or moved to the top of the list if already present), thus keeping track of the previously rendered selected locations - typically thought of as the previously navigated locations.</para>
		/// <para class="body">The collection however is limited to a <see cref="PreviousLocationsSettings"/>.<see cref="UltraNavigationBarPreviousLocationsSettings.MaximumItems"/> locations in which case the last location referenced is invalidated to make room for the new (no more than this count of previously selected locations can be kept track of even if this count of locations are only ever selected once each). The reason for this property existing is so that a list of previously navigated locations can be accessed through the <see cref="UltraNavigationBar.PreviousLocationsDropDown"/> of the navigation bay.</para>
		/// </remarks>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public NavigationBarPreviousLocationsCollection PreviousLocations
		{
			get
			{
				if ( null == this.previousLocations )
				{
					this.previousLocations = new NavigationBarPreviousLocationsCollection( this );
					((SubObjectBase)this.previousLocations).SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.previousLocations;
			}
		}

		/// <summary>
		/// Returns a value that determines whether the <see cref="PreviousLocations"/> property should be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializePreviousLocations( )
		{
			return null != this.previousLocations && this.previousLocations.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the <see cref="PreviousLocations"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetPreviousLocations( )
		{
			if ( null != this.previousLocations )
				this.previousLocations.Clear( );
		} 
		#endregion //PreviousLocations

		#region PreviousLocationsSettings

		/// <summary>
		/// Contains various settings related to the navigation bar's previous locations.
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>PreviousLocationsSettings</b> property of the navigation bar is a <see cref="UltraNavigationBarPreviousLocationsSettings"/> instance that contains information related to the management and aesthetics of the control's previously visited locations, which represent the previous locations' drop down button and the control's dropdown tied to that button.</para>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription( "UltraNavigationBar_P_PreviousLocationsSettings" )]
		[LocalizedCategory( "LC_PreviousLocations" )]
		public UltraNavigationBarPreviousLocationsSettings PreviousLocationsSettings
		{
			get
			{
				if ( null == this.previousLocationsSettings )
				{
					this.previousLocationsSettings = new UltraNavigationBarPreviousLocationsSettings( this );
					this.previousLocationsSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.previousLocationsSettings;
			}
		}

		/// <summary>
		/// Returns a value that determines whether the <see cref="PreviousLocationsSettings"/> property should be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializePreviousLocationsSettings( )
		{
			return null != this.previousLocationsSettings && this.previousLocationsSettings.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the <see cref="PreviousLocationsSettings"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetPreviousLocationsSettings( )
		{
			if ( null != this.previousLocationsSettings )
				this.previousLocationsSettings.Reset( );
		}

		internal bool HasPreviousLocationsSettings
		{
			get{ return this.ShouldSerializePreviousLocationsSettings( ); }
		}

		internal bool PreviousLocationsDropDownButtonVisible
		{
			get
			{
				// The drop-down button is shown by default when no settings object exists yet.
				return null == this.previousLocationsSettings || this.previousLocationsSettings.DropDownButtonVisibleResolved;
			}
		}

		internal int PreviousLocationsMaxItems
		{
			get
			{
				// Without settings, at most 25 previous locations are kept.
				return null != this.previousLocationsSettings
					? this.previousLocationsSettings.MaximumItems
					: 25;
			}
		}

		internal int PreviousLocationsMaxDropDownItems
		{
			get
			{
				int result = null == this.previousLocationsSettings
					? 14
					: this.previousLocationsSettings.MaximumDropDownItems;

				// Zero or a negative maximum means no limit. Without settings, the limit is 14.
				return 0 >= result ? int.MaxValue : result;
			}
		}
		#endregion //PreviousLocationsSettings

		#endregion //PreviousLocations

		#region SelectedLocationImageVisible
		/// <summary>
		/// Indicates whether an image is displayed for the <see cref="SelectedLocation"/> if it has one configured.
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>SelectedLocationImageVisible</b> property of the navigation bar is a <see cref="DefaultableBoolean"/> value that is used to determine whether or not an image associated with the <see cref="UltraNavigationBarLocation.Image"/> of the <see cref="SelectedLocation"/> is visible or not.</para>
		/// </remarks>
		[LocalizedDescription("UltraNavigationBar_P_SelectedLocationImageVisible")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean SelectedLocationImageVisible
		{
			get
			{
				return this.selectedLocationImageVisible;
			}

			set
			{
				if ( value != this.selectedLocationImageVisible )
				{
					this.selectedLocationImageVisible = value;

					this.NotifyPropChange( NavigationBarPropertyIds.SelectedLocationImageVisible );
				}
			}
		}

		/// <summary>
		/// Returns a value that determines whether the <see cref="SelectedLocationImageVisible"/> property should be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeSelectedLocationImageVisible( )
		{
			return DefaultableBoolean.Default != this.selectedLocationImageVisible;
		}

		/// <summary>
		/// Resets the <see cref="SelectedLocationImageVisible"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSelectedLocationImageVisible( )
		{
			this.SelectedLocationImageVisible = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Returns the resolved <see cref="SelectedLocationImageVisible"/>.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool SelectedLocationImageVisibleResolved
		{
			get
			{
				// Default resolves to visible; only an explicit False hides the image.
				return DefaultableBoolean.False != this.SelectedLocationImageVisible;
			}
		} 
		#endregion //SelectedLocationImageVisible

		#region RootLocation

		/// <summary>
		/// Root location for the navigation bar's hierarchical collection of locations; only child of navigation bar.
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>RootLocation</b> property of the navigation bar is the <see cref="UltraNavigationBarLocation"/> instance that serves as the parent of all other locations in the navigation bar and cannot be removed from the control.</para>
		/// <para class="body">The root location is unique in that it is the only location that offers text button click editing. The root location's text button can be clicked to enter edit mode and then used to edit the text on the location's button and in all navigation paths in the navigation bar wherever the root location is referenced. The location of the root location's text button is the only place where the location can be edited from the user interface. The root location always opens a popup window containing its child locations in a navigatable user-initiated windows type element containing rendered semantic locations and their associated drop down buttons if they have child locations of their own. All other locations in the navigation bay (actual child locations of the root location may or may not have children) open popup lists from their drop down buttons when they are activated</para>
		/// </remarks>
		[LocalizedDescription("UltraNavigationBar_P_RootLocation")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraNavigationBarRootLocation RootLocation
		{
			get 
			{ 
				if (this.rootLocation == null)
				{
					this.rootLocation = new UltraNavigationBarRootLocation( this );
					((SubObjectBase)this.rootLocation).SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.rootLocation;
			}

		}
		#endregion //RootLocation

		#region SelectedLocation
		/// <summary>
		/// Location that is selected in the current navigation path.
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>SelectedLocation</b> property of the navigation bar returns the <see cref="UltraNavigationBarLocation"/> instance that is the currently selected location in the navigation bar (the last child of the navigation path). If the root is the only location present in the navigation bar that is currently selected, this property returns a null reference (Nothing in VB.NET).</para>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public UltraNavigationBarLocation SelectedLocation
		{
			get => this.SelectedLocations.SelectedLocation;

            set => this.SetSelectedLocationHelper(value, SelectedLocationChangeKind.Programmatic, true, true);
        }

		internal bool SetSelectedLocationHelper(UltraNavigationBarLocation location, SelectedLocationChangeKind changeKind, bool fireEvents, bool notifyPropChange)
		{
			// Null means the root, which collapses the path to the root alone.
			if (location == null)
				location = this.RootLocation;

			if (location.NavigationBar != this)
				throw new Exception(SR.GetString("UltraNavigationBar_Exception_MustBeAssociatedWithThisControl"));

			// Hidden locations cannot be selected. This throws instead of returning false, so
			// callers must check visibility first.
			if (!location.VisibleResolved)
				throw new Exception(SR.GetString("UltraNavigationBar_Exception_CannotPerformOperationOnHiddenLocation"));

			UltraNavigationBar.SelectedLocationsList list = this.SelectedLocations;

			// Re-selecting the current location returns true with no events.
			if (list.SelectedLocation == location)
				return true;

			bool cancel = false;
			UltraNavigationBarEventManager eventManager = fireEvents ? this.EventManager : null;

			if (null != eventManager)
			{
				SelectedLocationChangingEventArgs changingArgs = new SelectedLocationChangingEventArgs(location, changeKind);

				eventManager.FireEvent(UltraNavigationBarEventIds.SelectedLocationChanging, changingArgs);
				cancel = changingArgs.Cancel;
			}

			if (cancel)
				return false;

			// The path list is updated only after the changing event has had a chance to cancel.
			list.SelectedLocation = location;

			if (null != eventManager)
			{
				SelectedLocationChangedEventArgs changedArgs = new SelectedLocationChangedEventArgs(location);

				eventManager.FireEvent(UltraNavigationBarEventIds.SelectedLocationChanged, changedArgs);
			}

			if (notifyPropChange)
				this.NotifyPropChange(NavigationBarPropertyIds.SelectedLocation);

            ((UIElement)this.UIElement).VerifyChildElements();

			return true;
		}
		#endregion //SelectedLocation

		#region SelectedLocations

		internal UltraNavigationBar.SelectedLocationsList SelectedLocations
		{
			get
			{
				if(this.selectedLocations == null)
					this.selectedLocations = new UltraNavigationBar.SelectedLocationsList(this);

				return this.selectedLocations;
			}

		}
		#endregion //SelectedLocations

		#region SelectedLocationImage

		internal System.Drawing.Image SelectedLocationImage
		{
			get
			{
				Image image = null;

				UltraNavigationBarLocation location = this.SelectedLocation;

				NavigationBarAppearanceManager aman = this.AppearanceManager;
				AppearanceData appearance = new AppearanceData( );
				AppearancePropFlags flags = AppearancePropFlags.Image;
				// Fallback order: the selected-location image from app styling, then the image of
				// the selected location's text button, then app styling resolved again with
				// isSelectedLocationImage false, and finally the built-in folder bitmap, so a
				// non-null image is always returned.
				aman.ResolveSelectedLocationImageForAppStyling( ref appearance, ref flags, true, false );
				image = appearance.Image as Image;

				if ( null == image )
				{
					// If not selected location image has been specified then use the image
					// of the text button of the selected location.
					// 
					flags = AppearancePropFlags.Image;
					aman.ResolveLocationAppearance( location, LocationElementKind.TextButton, ref appearance, ref flags, LocationUIState.Normal );
					image = appearance.Image as Image;
				}

				if ( null == image )
				{
					// Resolve the appearance with isSelectedLocationImage set to false.
					// 
					flags = AppearancePropFlags.Image;
					aman.ResolveSelectedLocationImageForAppStyling( ref appearance, ref flags, false, true );
					image = appearance.Image as Image;
				}

				if ( null == image )
				{
					image = this.ImageManager.GetBitmap( ImageName.Folder );
				}

				return image;
			}
		} 
		#endregion //SelectedLocationImage

        #region UIElement 

        /// <summary>
        /// Returns the root UI element of the navigatin bar.
        /// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public UltraNavigationBarUIElement UIElement
        {
            get
            {
                return this.ControlUIElement as UltraNavigationBarUIElement;
            }
		}

		#endregion //UIElement

		#region Engines

		#region EventManager

		/// <summary>
		/// Instance of the <see cref="UltraNavigationBarEventManager"/> class representing the event manager for the control.
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>EventManager</b> property of the navigation bar is an <see cref="UltraNavigationBarEventManager"/> instance that provides a single reference point for controlling and serializing events in the control, making them available only as required.</para>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public UltraNavigationBarEventManager EventManager
		{
			get 
			{ 
				if(this.eventManager == null)
					this.eventManager = new UltraNavigationBarEventManager(this);

				return this.eventManager;
			}
		}
		#endregion //EventManager

		#region ImageManager
		internal NavigationBarImageManager ImageManager
		{
			get
			{
				if ( this.imageManager == null )
					this.imageManager = new NavigationBarImageManager();

				return this.imageManager;
			}

		}
		#endregion //ImageManager

		#region Metrics
		internal NavigationBarMetrics Metrics
		{
			get
			{
				if ( null == this.metrics )
					this.metrics = new NavigationBarMetrics( this );

				return this.metrics;
			}
		}
		#endregion //Metrics

		#region AppearanceManager
		internal NavigationBarAppearanceManager AppearanceManager
		{
			get
			{
				if ( null == this.appearanceManager )
					this.appearanceManager = new NavigationBarAppearanceManager( this );

				return this.appearanceManager;
			}
		}

		#region VistaColorization

		internal VistaColorization VistaColorization
		{
			get { return this.vistaColorization; }
		}
		#endregion //VistaColorization

		#region DefaultColors
		internal VistaColorScheme DefaultColors
		{
			get
			{
				if ( null == this.defaultColorScheme )
					this.defaultColorScheme = new VistaColorScheme( this.VistaColorization );

				return this.defaultColorScheme;
			}
		}
		#endregion //DefaultColors

		#region State

		internal ControlUIState State
		{
			get
			{
				// Design mode always reports Normal, so hot-tracking and edit-mode looks never
				// show in the designer.
				if ( this.IsDesignMode )
					return ControlUIState.Normal;

				UltraNavigationBarUIElement mainElement = this.UIElement;
				bool isHotTracking = null != mainElement && mainElement.IsHotTracking;

				ControlUIState state = ControlUIState.Normal;

				if ( isHotTracking )
					state |= ControlUIState.HotTracked;

				if ( null != this.editorOwner && this.editorOwner.IsInEditMode )
					state |= ControlUIState.EditMode;

				return state;
			}
		}
		#endregion //State

		#region PreviousLocationsDropDownButtonHasInnerRightBorder

		internal bool PreviousLocationsDropDownButtonHasInnerRightBorder
		{
			// The previous-locations button draws an inner right border only when visible action
			// buttons follow it.
			get { return this.ActionButtons.VisibleCount > 0; }
		}
		#endregion //PreviousLocationsDropDownButtonHasInnerRightBorder

		#endregion //AppearanceManager

		#region EditorOwner
		internal NavigationBarEditorOwner EditorOwner
		{
			get
			{
				if ( null == this.editorOwner )
					this.editorOwner = new NavigationBarEditorOwner( this );

				return this.editorOwner;
			}
		}
		#endregion //EditorOwner

		#region IsInEditMode
		/// <summary>
		/// A value indicating whether the control is currently in edit mode.
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>IsInEditMode</b> property of the navigatin bar is a dynamically resolved read-only property that returns a boolean value indicating whether the root location is in edit mode. The property does not return true if any other part of the navigation bar is present in edit mode.</para>
		/// </remarks>
		[ Browsable( false ) ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool IsInEditMode
		{
			get
			{
				return null != this.editorOwner && this.editorOwner.IsInEditMode;
			}
		} 
		#endregion //IsInEditMode
		
		#region LocationsDropDownListControl

		internal UltraLocationsDropDownListControl GetLocationsDropDownListControl( UltraNavigationBarLocation location )
		{
			// This will verify whether the locations list is ready to be displayed for
			// the specified parent location.
			this.LocationsDropDownListControl.SetParentLocation( location );

			return this.LocationsDropDownListControl;
		}

		internal UltraLocationsDropDownListControl LocationsDropDownListControl
		{
			get
			{
				if ( null == this.locationsDropDownListControl )
				{
					this.locationsDropDownListControl = new UltraLocationsDropDownListControl( this );
					// The list copies this control's font when it is created. OnFontChanged keeps
					// it in step afterwards.
					this.locationsDropDownListControl.Font = this.Font;
				}

				return this.locationsDropDownListControl;
			}
		}
		#endregion //LocationsDropDownListControl

		#region ExpansionManager
		internal LocationExpansionManager ExpansionManager
		{
			get
			{
				if ( null == this.locationExpansionManager )
					this.locationExpansionManager = new LocationExpansionManager( this );

				return this.locationExpansionManager;
			}
		}
		#endregion //ExpansionManager

		#region KeyActionManager
		internal _KeyActionManager KeyActionManager
		{
			get
			{
				if ( null == this.keyActionManager )
				{
					this.keyActionManager = new _KeyActionManager( this );
				}
				return this.keyActionManager;
			}
		}
		#endregion //KeyActionManager

		#region KeyActionMappings

		/// <summary>
		/// Provides an interface to map action codes to keys or key combinations (shortcuts).
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>KeyActionMappings</b> property of the navigation bar is an <see cref="UltraNavigationBarKeyActionMappings"/> instance that is used to specify the keys or key combinations (shortcuts) that navigate through the control using the keyboard.</para>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraNavigationBarKeyActionMappings KeyActionMappings
		{
			get 
			{
				if ( null == this.keyActionMappings )
					this.keyActionMappings = new UltraNavigationBarKeyActionMappings();

				return this.keyActionMappings;
			}
		}
		#endregion //KeyActionMappings
		
		#region CurrentState
		/// <summary>
		/// Dynamically determines and returns the current state of the <see cref="UltraNavigationBar"/>.
		/// </summary>
		/// <remarks>
		/// <para class="body">The <see cref="UltraNavigationBar"/> dynamically determines its state using the <b>CurrentState</b> property. The <b>CurrentState</b> property returns a value representing flags in one of the following: <see cref="UltraNavigationBarStates.None"/>, <see cref="UltraNavigationBarStates.InEditMode"/>, <see cref="UltraNavigationBarStates.EditorHasText"/>, <see cref="UltraNavigationBarStates.LocationExpanded"/>, <see cref="UltraNavigationBarStates.FirstLocationButtonActive"/>, <see cref="UltraNavigationBarStates.LastLocationButtonActive"/>, <see cref="UltraNavigationBarStates.FirstLocationListItemActive"/>, <see cref="UltraNavigationBarStates.LastLocationListItemActive"/>, <see cref="UltraNavigationBarStates.ActiveLocationHasDropDownButton"/>, or <see cref="UltraNavigationBarStates.HotTracking"/>.</para>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraNavigationBarStates CurrentState 
		{			
			get
			{
				return this.KeyActionManager.CurrentState;
			}
		}
		#endregion //CurrentState

		#region IsDesignMode
		internal bool IsDesignMode
		{
			get
			{
				return base.DesignMode;
			}
		} 
		#endregion //IsDesignMode

		#region Editor
		/// <summary>
		/// Returns the EmbeddableEditorBase instance used to handle edit functionality of the root location and the Previous Locations list.
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>Editor</b> property of the navigation bar returns the <see cref="EmbeddableEditorBase"/> instance that is used to implement the editor behaviors of the root location's text button and the navigation bay's <see cref="UltraNavigationBar.PreviousLocationsDropDown"/>.</para>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public EmbeddableEditorBase Editor
		{
			get
			{
				return this.EditorOwner.EditorWithCombo;
			}
		} 
		#endregion //Editor

		#region ToolTip

		internal ToolTip ToolTip
		{
			get
			{
				if ( null == this.toolTip )
				{
					toolTip = new ToolTip( this );
					toolTip.DisplayStyle = ToolTipDisplayStyle.WindowsVista;
				}

				return this.toolTip;
			}
		}

		internal void DisplayToolTip( string toolTipText, System.Drawing.Point screenLocation )
		{
			ToolTip toolTip = this.ToolTip;

			// Hide any tooltip that is currently displayed first.
			this.HideToolTip( );
			
			// The text is cleared first so that assigning the new text is always a change, even
			// when it equals the previous text.
			toolTip.ToolTipText = string.Empty;
			toolTip.ToolTipText = toolTipText;
			toolTip.Show( screenLocation );
		}

		internal void HideToolTip( )
		{
			if ( null != this.toolTip && this.toolTip.IsVisible )
				this.toolTip.Hide();
		}

		#endregion // ToolTip
        
		#endregion //Engines

		#region Base Class Overrides

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when 1 or more properties on a sub-object has changed.
		/// </summary>
		/// <param name="propChange">Contains information describing the change</param>
		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			NavigationBarPropertyIds propId = NavigationBarPropertyIds.Undefined;

			// These checks run in sequence and a later match overwrites an earlier one. Each
			// source object is distinct, so at most one normally matches.
			if ( null != this.appearanceHolder && null != this.appearanceHolder[0] && propChange.Source == this.appearanceHolder[0].RootAppearance)
				propId = NavigationBarPropertyIds.Appearance;

			if ( null != this.appearanceHolder && null != this.appearanceHolder[1] && propChange.Source == this.appearanceHolder[1].RootAppearance)
				propId = NavigationBarPropertyIds.HotTrackAppearance;

			if ( null != this.appearanceHolder && null != this.appearanceHolder[2] && propChange.Source == this.appearanceHolder[2].RootAppearance)
				propId = NavigationBarPropertyIds.EditModeAppearance;

			if ( null != this.locationSettings && propChange.Source == this.locationSettings )
				propId = NavigationBarPropertyIds.LocationSettings;

			if ( null != this.actionButtonSettings && propChange.Source == this.actionButtonSettings )
				propId = NavigationBarPropertyIds.ActionButtonSettings;

			if ( null != this.previousLocationsSettings && propChange.Source == this.previousLocationsSettings )
				propId = NavigationBarPropertyIds.PreviousLocationsSettings;

			if ( null != this.actionButtons && propChange.Source == this.actionButtons )
				propId = NavigationBarPropertyIds.ActionButtons;

			if ( null != this.previousLocations && propChange.Source == this.previousLocations )
				propId = NavigationBarPropertyIds.PreviousLocations;

			if ( null != this.rootLocation && propChange.Source == this.rootLocation )
				propId = NavigationBarPropertyIds.RootLocation;

			// Changes from unknown sources are ignored instead of being forwarded.
			if ( NavigationBarPropertyIds.Undefined != propId )
				this.NotifyPropChange( propId, propChange );
		}
		#endregion //OnSubObjectPropChanged

		#region OnPropertyChanged

		/// <summary>
		/// 	<para class="body">This method is called after the <see cref="UltraNavigationBar" /> has notified all of its listeners that a property value has changed.</para>
		/// </summary>
		/// <param name="e">
		/// 	<para class="body">A <see cref="PropertyChangedEventArgs"/> that contains the event data.</para>
		/// </param>
		/// <remarks>
		/// 	<p class="body">This method is called after the control has notified all of its listeners that a property value has changed. Such notifications are typically initiated when a property is set to a new value and allow the control to perform follow-up operations based on property values.</p>
		/// </remarks>
		protected override void OnPropertyChanged( PropertyChangedEventArgs e )
		{
			this.OnPropertyChanged( e.ChangeInfo );

			base.OnPropertyChanged( e );
		}

		internal void OnPropertyChanged( PropChangeInfo propChange )
		{
			// All layout work is skipped while updating or initializing. EndUpdate and EndInit
			// make up for it by dirtying all metrics.
			if ( this.IsUpdating || this.IsInitializing )
				return;

			NavigationBarMetrics metrics = this.Metrics;

			// Uses the oldest trigger in the change chain, so a change raised deep inside a
			// sub-object is classified by its original property id.
			PropChangeInfo oldestTrigger = propChange.FindTrigger( null );
			Enum changedPropId = null != oldestTrigger ? oldestTrigger.PropId : NavigationBarPropertyIds.Undefined;
			NavigationBarPropertyIds propId = ( null != oldestTrigger ) && ( oldestTrigger.PropId is NavigationBarPropertyIds )
				? (NavigationBarPropertyIds)oldestTrigger.PropId
				: NavigationBarPropertyIds.Undefined;

			// Only additions, removals and clears of a locations collection bump the version. That
			// version is what makes SelectedLocationsList drop detached entries.
			bool locationCollectionAffected = oldestTrigger.Source is NavigationBarLocationsCollection &&
				( NavigationBarPropertyIds.ItemAdded == propId || 
				  NavigationBarPropertyIds.ItemRemoved == propId ||
				  NavigationBarPropertyIds.CollectionCleared == propId );

			// If an item has been added or removed from a locations collection or if the
			// collection was cleared then bump the locations collection version.
			//
			if ( locationCollectionAffected )
				this.versionManager.BumpLocationsCollectionVersion( );

			// Adding or removing action buttons changes the width left for the path, so whether
			// the full path fits has to be recomputed.
			bool actionButtonsAffected = oldestTrigger.Source is NavigationBarActionButtonsCollection &&
				( NavigationBarPropertyIds.ItemAdded == propId || 
				  NavigationBarPropertyIds.ItemRemoved == propId ||
				  NavigationBarPropertyIds.CollectionCleared == propId );

			// If an item has been added or removed from a NavigationBarActionButtonsCollection or if the
			// collection was cleared then dirty control's navigation path fully visible.
			//
			if ( actionButtonsAffected )
			{
				metrics.DirtyNavigationPathFullyVisible( );
            }

			// A change in location settings can affect text measurement, so all metrics and the
			// cached text sizes are invalidated.
			bool locationSettingsChanged = null != propChange &&
				propChange.Source == this.locationSettings;

			if ( locationSettingsChanged )
			{
				metrics.DirtyAll( );
				this.versionManager.BumpLocationTextSizeVersion( );
			}

			if ( NavigationBarPropertyIds.SelectedLocation == propId )
			{
				metrics.DirtyNavigationPathFullyVisible();
			}

			// Image size and font changes both alter the auto-sized height, so the height is
			// verified again after the metrics are dirtied.
			if ( NavigationBarPropertyIds.ImageSize == propId || changedPropId is FontDataPropIds )
			{
				metrics.DirtyNavigationPathFullyVisible( );
				if ( changedPropId is FontDataPropIds )
					this.OnFontChanged( );
				this.VerifyAutoHeight( );
			}

			// The drop-down list does not listen for property changes, so its elements are dirtied
			// directly when the active location moves while a location is expanded.
			if ( NavigationBarPropertyIds.ActiveLocation == propId && null != this.ExpandedLocation )
			{
				// If the active location changed and the expanded location isn't null
				// then normally the locations list doesn't get updated since locations list 
				// isn't wired onto property change notifications. Directly dirty the list.
				// 
				UltraLocationsDropDownListControl locationListCtl = this.LocationsDropDownListControl;
				if ( null != locationListCtl )
					locationListCtl.UIElement.DirtyChildElements( true );
			}

			// An ActiveLocation change skips the full redraw, because SetActiveLocationHelper has
			// already dirtied the affected location elements.
			UIElement elem = NavigationBarPropertyIds.ActiveLocation != propId ? this.UIElement : null;
			if ( null != elem )
				elem.DirtyChildElements( true );
		}
		#endregion //OnPropertyChanged
		
		#region Dispose
		/// <summary>
		/// 	<para class="body">Releases the unmanaged resources and disposes of the managed resources used by the <see cref="UltraNavigationBar"/> .</para>
		/// </summary>
		/// <param name="disposing">
		/// 	<para class="body">Indicates whether or not unmanaged resources are being disposed.</para>
		/// </param>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				// Appearances are released first. Each sub-object is then disposed and unhooked
				// from the change handler before its field is cleared, so later notifications
				// cannot reach a disposed control.
				this.DisposeAppearances();

				if ( null != this.rootLocation )
				{
					this.rootLocation.Dispose( );
					this.rootLocation.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.rootLocation = null;
				}

				if ( null != this.actionButtons )
				{
					this.actionButtons.Dispose( );
					this.actionButtons.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.actionButtons = null;
				}

				if ( null != this.locationSettings )
				{
					this.locationSettings.Dispose();
					this.locationSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.locationSettings = null;
				}

				if ( null != this.actionButtonSettings )
				{
					this.actionButtonSettings.Dispose( );
					this.actionButtonSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.actionButtonSettings = null;
				}

				if ( null != this.previousLocations )
				{
					this.previousLocations.Dispose();
					this.previousLocations.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.previousLocations = null;
				}

				if ( null != this.previousLocationsSettings )
				{
					this.previousLocationsSettings.Dispose();
					this.previousLocationsSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.previousLocationsSettings = null;
				}

				if ( this.imageManager != null )
					((IDisposable)this.imageManager).Dispose();

				if(null != this.editorOwner)
				{
					this.editorOwner.Dispose();
					this.editorOwner = null;
				}

				if( null != this.locationsDropDownListControl )
				{
					this.locationsDropDownListControl.Dispose();
					this.locationsDropDownListControl = null;
				}

				if ( null != this.locationExpansionManager )
				{
					this.locationExpansionManager.Dispose( );
					this.locationExpansionManager = null;
				}
				
				if ( null != this.toolTip )
				{
					// A visible tooltip is hidden before disposal so no window is left on screen.
					if ( toolTip.IsVisible )
						toolTip.Hide( );

					this.toolTip.Dispose( );
					this.toolTip = null;
				}
			}

			// The base is always called, including for finalizer-style calls with disposing false.
			base.Dispose( disposing );
		}
		#endregion //Dispose

		#endregion //Base Class Overrides

		#region Methods
	
		#region Public Methods

		#region FromFullPath

		/// <summary>
		/// Returns a location based upon the string path passed in as the parameter.
		/// </summary>
		/// <param name="fullPath">Complete or semi-complete path to the location to return</param>
		/// <returns>Location to which the navigation bar has been navigated</returns>
		public UltraNavigationBarLocation FromFullPath( string fullPath )
		{
			UltraNavigationBarLocation[] selectedLocations = null;
			return this.FromFullPath( fullPath, ref selectedLocations );
		}

		/// <summary>
		/// Also returns the chain of locations matched along the way, or null when nothing matched.
		/// </summary>
		internal UltraNavigationBarLocation FromFullPath( string fullPath, ref UltraNavigationBarLocation[] selectedLocations )
		{
			List<UltraNavigationBarLocation> locationsEncountered = new List<UltraNavigationBarLocation>();
			UltraNavigationBarLocation location = this.FromFullPathHelper( fullPath, locationsEncountered );
			selectedLocations = locationsEncountered != null && locationsEncountered.Count > 0 ? locationsEncountered.ToArray() : null;
			return (UltraNavigationBarLocation)location;
		}

		internal UltraNavigationBarLocation FromFullPathHelper( string fullPath, List<UltraNavigationBarLocation> selectedLocations )
		{
			// A null or empty path resolves to the root location rather than failing.
			if( null == fullPath || 0 == fullPath.Length )
				return this.RootLocation;

			string[] separators = new string[ 1 ] { this.PathSeparator };
			bool needsNetworkPrefix = false;
			// The network prefix is taken off before splitting, because RemoveEmptyEntries would
			// otherwise discard the empty segments it produces. It is then put back on the first
			// segment: "\\srv\share" becomes ["srv", "share"], then ["\\srv", "share"].
			if ( fullPath.StartsWith( NetworkPrefix ) )
			{
				fullPath = fullPath.Substring( NetworkPrefix.Length );
				needsNetworkPrefix = true;
			}

			string[] fullPaths = fullPath.Split( separators, StringSplitOptions.RemoveEmptyEntries );

			// A path made only of separators splits into nothing and is reported as not found
			// (null), unlike the empty path.
			if ( null == fullPaths || 0 == fullPaths.Length || null == fullPaths[ 0 ] )
				return null;

			if( needsNetworkPrefix && fullPaths.Length > 0 )
				fullPaths[ 0 ] = NetworkPrefix + fullPaths[ 0 ];

			// The first segment is matched through the root location's LocationFromText. The
			// location it returns becomes the starting point of the descent.
			UltraNavigationBarLocation root = (UltraNavigationBarLocation)this.RootLocation.LocationFromText( fullPaths[ 0 ], true );
			if( null == root )
				return null;

			bool foundChild = false;
			if ( null != root )
			{
				foundChild = this.BuildDescendantLocationPath( root, ref fullPaths, selectedLocations );
			}

			// Succeeds only when every segment was consumed. A partially matched path returns null
			// even though selectedLocations holds the prefix that matched.
			return foundChild && null != selectedLocations && selectedLocations.Count > 0 ? selectedLocations[ selectedLocations.Count - 1 ] : null;
		}
		private bool BuildDescendantLocationPath( UltraNavigationBarLocation parent, ref string[] fullPaths, List<UltraNavigationBarLocation> selectedLocations )
		{
			BuildDescendantLocationPathHelper( parent, ref fullPaths, selectedLocations );

			// True only when all path segments were matched and consumed.
			return fullPaths.Length == 0;
		}
		private void BuildDescendantLocationPathHelper( UltraNavigationBarLocation parent, ref string[] fullPaths, List<UltraNavigationBarLocation> selectedLocations )
		{
			// Records the matched location and consumes one segment. For ["A", "B"], adding A
			// leaves ["B"] to be matched among A's children.
			if( fullPaths.Length > 0 )
			{
				selectedLocations.Add( parent );

				string[] newList = new string[ fullPaths.Length - 1 ];
				
				if( newList.Length > 0 )
					System.Array.Copy( fullPaths, 1, newList, 0, fullPaths.Length - 1 );
				
				fullPaths = newList;
			}

			if( 0 == fullPaths.Length )
				return;

			NavigationBarLocationsCollection locations = parent.HasLocations
				? parent.Locations
				: null;

			if( null != locations )
			{
				// Scans the children for the next segment. Once a nested call has consumed every
				// segment, the length check stops the scan over the remaining siblings.
				for ( int i = locations.Count, j = 0; j < i; j++ )
				{
					if ( 0 == fullPaths.Length )
						break;

					UltraNavigationBarLocation childLocation = (UltraNavigationBarLocation)locations[ j ];
					// When two siblings share the same text, the first one matched consumes the
					// segment; later siblings are compared against the segment after it.
					bool result = childLocation.TextEquals( fullPaths[ 0 ] );

					if( result )
					{
						this.BuildDescendantLocationPathHelper( childLocation, ref fullPaths, selectedLocations );
					}
				}
			}
		}
		#endregion //FromFullPath

		#region NavigateTo

		/// <summary>
		/// Navigates the navigation bar to the location at the passed in string path.
		/// </summary>
		/// <param name="path">Complete or semi-complete path to the location to which the navigation bar will navigate</param>
		/// <param name="fireEvent">Flag indicating whether to trigger the opening of the NavigationPathParseError event</param>
		/// <returns>Flag indicating whether the navigation bar was able to navigate to the location identified by the passed in path</returns>
		public bool NavigateTo(string path, bool fireEvent)
		{
			return this.NavigateToHelper( ref path, fireEvent, false );
		}

		/// <summary>
		/// Navigates the navigation bar to the location at the passed in string path.
		/// </summary>
		/// <param name="path">Complete or semi-complete path to the location to which the navigation bar will navigate</param>
		/// <param name="fireEvent">Flag indicating whether to trigger the opening of the NavigationPathParseError event</param>
		/// <param name="displayErrorMessage">Flag indicating whether to display the error message if navigation via the NavigationPathParseError event results in failure.</param>
		/// <returns>Flag indicating whether the navigation bar was able to navigate to the location identified by the passed in path</returns>
		public bool NavigateTo( string path, bool fireEvent, bool displayErrorMessage )
		{
			string fixedPath = path;
			bool success = this.NavigateToHelper( ref fixedPath, fireEvent, displayErrorMessage );

			return success;
		}

		/// <summary>
		/// On failure the parse-error event may replace the path through args.Path, which is passed
		/// back through the ref parameter. The return value is still false in that case; nothing is
		/// selected from the replaced path here.
		/// </summary>
		internal bool NavigateToHelper( ref string path, bool fireNavigationPathParseErrorEvent, bool displayErrorMessage )
		{
			UltraNavigationBarLocation location = null;

			location = this.FromFullPath( path );

			if( null == location )
			{
				if ( fireNavigationPathParseErrorEvent )
				{
					NavigationPathParseErrorEventArgs args = new NavigationPathParseErrorEventArgs( path );
					args.DisplayErrorMessage = displayErrorMessage;
					this.EventManager.FireNavigationPathParseErrorEvent( args );
					path = args.Path;
				}
			}
			else
				return this.SetSelectedLocationHelper( location, SelectedLocationChangeKind.PathParsed, true, true);         

			return false;
		}
		#endregion //NavigateTo

		#region GetSelectedLocations

		/// <summary>
		/// Returns an array of UltraNavigationBarLocation instances representing the currently selected or navigated to locations in the navigation bar.
		/// </summary>
		/// <returns>The array of locations</returns>
		public UltraNavigationBarLocation[] GetSelectedLocations( )
		{
			return this.SelectedLocations.ToArray();
		}
		#endregion // GetSelectedLocations


		#region CreateComponentRole
		/// <summary>
		/// Creates the component role associated with this control.
		/// </summary>
		/// <returns>ComponentRole instance.</returns>
		protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
		{
			return new UltraNavigationBarRole( this );
		}
		#endregion // CreateComponentRole

		#region OnSizeChanged
		/// <summary>
		/// Called when the control is sized
		/// </summary>
		/// <param name="e">Event data</param>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged( e );
			
			this.Metrics.DirtyNavigationPathFullyVisible();
		}
		#endregion //OnSizeChanged
		
		#region OnFontChanged
		/// <summary>
		/// Called when the Font has changed
		/// </summary>
		/// <param name="e">Event data</param>
		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged( e );

			this.OnFontChanged();
		}
		#endregion //OnFontChanged

		#region OnParentFontChanged

		/// <summary>
		/// 	<para class="body">This method is called after the <see cref="ParentFont"/> has notified all of its listeners that the font has changed.</para>
		/// </summary>
		/// <param name="e">
		/// 	<para class="body">A <see cref="EventArgs"/> that contains the event data.</para>
		/// </param>
		/// <remarks>
		/// 	<p class="body">This method is called after the control has notified all of its listeners that the ParentFont has changed. Such notifications are typically initiated when the parent of the control's <see cref="ParentFont" /> property has been set to a new value (either a new instance or a new setting of a property on the current instance) and allow the control to perform follow-up operations based on the font changes.</p>
		/// </remarks>
		protected override void OnParentFontChanged( EventArgs e )
		{
			base.OnParentFontChanged(e);

			this.OnFontChanged();
		}
		#endregion //OnParentFontChanged

		#region OnFontChanged

		/// <summary>
		/// Shared by the Font and ParentFont paths. The drop-down list gets its font copied because
		/// it is a separate control, and text sizes are re-measured before the height is verified
		/// again.
		/// </summary>
		private void OnFontChanged()
		{
			if( null != this.locationsDropDownListControl )
			{
				this.locationsDropDownListControl.Font = this.Font;
			}

			this.Metrics.DirtyAll();
			this.versionManager.BumpLocationTextSizeVersion();
			this.VerifyAutoHeight();
		}
		#endregion //OnFontChanged

		#region SetBoundsCore

		/// <summary>
		/// Overridden. Called to update the control's size.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected override void SetBoundsCore( int x, int y, int width, int height, BoundsSpecified specified )
		{
			// The height is forced only once the control is created and only when both width and
			// height are specified (BoundsSpecified.Size needs both bits). A height-only call
			// passes through unchanged.
			if ( this.Created && this.autoSize && ( BoundsSpecified.Size & specified ) == BoundsSpecified.Size )
			{
				height = this.CalculateAutoSizeHeight( );
            }

			base.SetBoundsCore( x, y, width, height, specified );
		}

		#endregion // SetBoundsCore

		#region OnLocationElementClick
		internal void OnLocationElementClick( UltraNavigationBarLocation location, LocationElementKind elementKind, UIElement element )
		{
			switch ( elementKind )
			{
				case LocationElementKind.TextButton:
				{
					// If the location is the root location and is already the currently selected location,
					// enter edit mode.
					//
					if ( location.IsRootLocation && location == this.SelectedLocation )
					{
						this.EditorOwner.BeginEdit( location );
					}
					else
					{
						this.SetSelectedLocationHelper( location, SelectedLocationChangeKind.TextButtonClicked, true, true );
					}

					break;
				}
				case LocationElementKind.ListItem:
				{
					this.SetSelectedLocationHelper( location, SelectedLocationChangeKind.ChildLocationSelected, true, true );
					// The list is collapsed after selecting, so that choosing a child also closes
					// the drop-down.
					this.ExpansionManager.Collapse();
					break;
				}
				case LocationElementKind.DropDownButton:
				{
					LocationDropDownButtonUIElement dropDownButtonElem = element as LocationDropDownButtonUIElement;
					LocationUIElement locationElement = null != dropDownButtonElem ? dropDownButtonElem.LocationElement : null;
					if ( null != locationElement )
					{
						// Expansion is anchored to the drop-down position of the button's location
						// element. Without that element, nothing expands.
						this.ExpansionManager.ExpandLocation( location, locationElement.DropDownLocation );
					}
					break;
				}
			}
		}
		#endregion //OnLocationElementClick

		#region OnPreviousLocationsDropDownButtonClick
		internal void OnPreviousLocationsDropDownButtonClick( )
		{
			this.EditorOwner.BeginEdit( this.SelectedLocation, true );
		}
		#endregion //OnPreviousLocationsDropDownButtonClick

		#region OnActionButtonClick

		internal void OnActionButtonClick( UltraNavigationBarActionButton actionButton )
		{
			if ( null != actionButton )
			{
				ActionButtonEventArgs args = new ActionButtonEventArgs(actionButton);

				this.EventManager.FireEvent( UltraNavigationBarEventIds.ActionButtonClicked, args );
			}
		}

		#endregion //OnActionButtonClick

		#region OnEditModeClickAreaClick
		internal void OnEditModeClickAreaClick()
		{
			this.EditorOwner.BeginEdit( this.SelectedLocation );
		} 
		#endregion //OnEditModeClickAreaClick

		#region ResolveActionButtonAppearance
		/// <summary>
		/// Instructs the <see cref="UltraNavigationBar"/> to resolve an appearance for an action button element that is not currently hot-tracked or pressed.
		/// </summary>
		/// <param name="appearance">Instance of the <see cref="AppearanceData"/> structure containing the resolved values of the appearance based upon pre-existing values if any were present..</param>
		/// <param name="requestedProps">Reference to a value indicating the properties that still must be resolved in the appearance after the method call has returned the object.</param>
		public void ResolveActionButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ResolveActionButtonAppearance( null, ref appearance, ref requestedProps, NavigationBarButtonUIState.Normal );
		}

		/// <summary>
		/// Instructs the <see cref="UltraNavigationBar"/> to resolve an appearance for a button element.
		/// </summary>
		/// <param name="button">Instance of the <see cref="UltraNavigationBarActionButton"/> object that is to have its appearance resolved.</param>
		/// <param name="appearance">Instance of the <see cref="AppearanceData"/> structure containing the resolved values of the appearance based upon pre-existing values if any were present.</param>
		/// <param name="requestedProps">Reference to a value indicating the properties that still must be resolved in the appearance after the method call has returned the object.</param>
		public void ResolveActionButtonAppearance( UltraNavigationBarActionButton button, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			NavigationBarButtonUIState buttonState = null != button ? button.State : NavigationBarButtonUIState.Normal;
			this.ResolveActionButtonAppearance( button, ref appearance, ref requestedProps, buttonState );
		}

		/// <summary>
		/// Instructs the <see cref="UltraNavigationBar"/> to resolve an appearance for a button element.
		/// </summary>
		/// <param name="button">Instance of the <see cref="UltraNavigationBarActionButton"/> object that is to have its appearance resolved.</param>
		/// <param name="appearance">Instance of the <see cref="AppearanceData"/> structure containing the resolved values of the appearance based upon pre-existing values if any were present.</param>
		/// <param name="requestedProps">Reference to a value indicating the properties that still must be resolved in the appearance after the method call has returned the object.</param>
		/// <param name="state">The state of the button used when resolving the appearance.</param>
		public void ResolveActionButtonAppearance( UltraNavigationBarActionButton button, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, NavigationBarButtonUIState state )
		{
			this.AppearanceManager.ResolveActionButtonAppearance(button, ref appearance, ref requestedProps, state, true);
		}
		#endregion //ResolveActionButtonAppearance

		#region ResolveLocationAppearance
		/// <summary>
		/// Instructs the <see cref="UltraNavigationBar"/> to resolve an appearance for a specific element of a non-root location of the navigation bar that is not hot-tracked or active.
		/// </summary>
		/// <param name="element">Specifies which element in the location is to have its appearance resolved.</param>
		/// <param name="appearance">Instance of the <see cref="AppearanceData"/> structure containing the resolved values of the appearance based upon pre-existing values if any were present.</param>
		/// <param name="requestedProps">Reference to a value indicating the properties that still must be resolved in the appearance after the method call has returned the object.</param>
		public void ResolveLocationAppearance( LocationElementKind element, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ResolveLocationAppearance( null, element, ref appearance, ref requestedProps, LocationUIState.Normal );
		}

		/// <summary>
		/// Instructs the <see cref="UltraNavigationBar"/> to resolve an appearance for a specific element of a location of the navigation bar.
		/// </summary>
		/// <param name="location">Instance of the <see cref="UltraNavigationBarLocation"/> object containing the element to have its appearance resolved.</param>
		/// <param name="element">Specifies which element in the location is to have its appearance resolved.</param>
		/// <param name="appearance">Instance of the <see cref="AppearanceData"/> structure containing the resolved values of the appearance based upon pre-existing values if any were present.</param>
		/// <param name="requestedProps">Reference to a value indicating the properties that still must be resolved in the appearance after the method call has returned the object.</param>
		public void ResolveLocationAppearance( UltraNavigationBarLocation location, LocationElementKind element, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			LocationUIState state = null != location ? location.State : LocationUIState.Normal;
			this.ResolveLocationAppearance( location, element, ref appearance, ref requestedProps, state );

		}
		/// <summary>
		/// Instructs the <see cref="UltraNavigationBar"/> to resolve an appearance for a specific element of a location of the navigation bar.
		/// </summary>
		/// <param name="location">Instance of the <see cref="UltraNavigationBarLocation"/> object containing the element to have its appearance resolved.</param>
		/// <param name="element">Specifies which element in the location is to have its appearance resolved.</param>
		/// <param name="appearance">Instance of the <see cref="AppearanceData"/> structure containing the resolved values of the appearance based upon pre-existing values if any were present.</param>
		/// <param name="requestedProps">Reference to a value indicating the properties that still must be resolved in the appearance after the method call has returned the object.</param>
		/// <param name="state">The state of the location used when resolving the appearance.</param>
		public void ResolveLocationAppearance( UltraNavigationBarLocation location, LocationElementKind element, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, LocationUIState state )
		{
			this.AppearanceManager.ResolveLocationAppearance(location, element, ref appearance, ref requestedProps, state, true);
		}
		#endregion //ResolveLocationAppearance

		#region ResolvePreviousLocationsDropDownButtonAppearance
		/// <summary>
		/// Resolves the appearance of the <see cref="UltraNavigationBar.PreviousLocationsDropDown"/> button within the control.
		/// </summary>
		/// <param name="appearance">Instance of the <see cref="AppearanceData"/> structure containing the resolved values of the appearance based upon pre-existing values if any were present.</param>
		/// <param name="requestedProps">Reference to a value indicating the properties that still must be resolved in the appearance after the method call has returned the object.</param>
		/// <param name="buttonState">The state of the button used when resolving the appearance.</param>
		public void ResolvePreviousLocationsDropDownButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, NavigationBarButtonUIState buttonState )
		{
			this.AppearanceManager.ResolvePreviousLocationsDropDownButtonAppearance( ref appearance, ref requestedProps, buttonState, this.State );
		}

		/// <summary>
		/// Resolves the appearance of the <see cref="UltraNavigationBar.PreviousLocationsDropDown"/> button within the control.
		/// </summary>
		/// <param name="appearance">Instance of the <see cref="AppearanceData"/> structure containing the resolved values of the appearance based upon pre-existing values if any were present.</param>
		/// <param name="requestedProps">Reference to a value indicating the properties that still must be resolved in the appearance after the method call has returned the object.</param>
		/// <param name="buttonState">The state of the button used when resolving the appearance.</param>
		/// <param name="controlState">The state of the control used when resolving the appearance.</param>
		public void ResolvePreviousLocationsDropDownButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, NavigationBarButtonUIState buttonState, ControlUIState controlState )
		{
			this.AppearanceManager.ResolvePreviousLocationsDropDownButtonAppearance( ref appearance, ref requestedProps, buttonState, controlState );
		}

		/// <summary>
		/// Resolves the appearance of the drop down list presented when the previous locations drop down button is clicked.
		/// </summary>
		/// <param name="appearance">Instance of the <see cref="AppearanceData"/> structure containing the resolved values of the appearance based upon pre-existing values if any were present.</param>
		/// <param name="requestedProps">Reference to a value indicating the properties that still must be resolved in the appearance after the method call has returned the object.</param>
		public void ResolvePreviousLocationsDropDownListAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.AppearanceManager.ResolvePreviousLocationsDropDownListAppearance( ref appearance, ref requestedProps );
		}
		#endregion //ResolvePreviousLocationsDropDownButtonAppearance

		#region ResolveLocationsDropDownListAppearance

		/// <summary>
		/// Resolves the appearance of the drop down list presented when the <see cref="UltraNavigationBarLocation.DropDown"/> button of the navigation path is clicked.
		/// </summary>
		/// <param name="parentLocation">The parent location used for resolving the appearance of the locations drop down list.</param>
		/// <param name="appearance">Instance of the <see cref="AppearanceData"/> structure containing the resolved values of the appearance based upon pre-existing values if any were present.</param>
		/// <param name="requestedProps">Reference to a value indicating the properties that still must be resolved in the appearance after the method call has returned the object.</param>
		public void ResolveLocationsDropDownListAppearance( UltraNavigationBarLocation parentLocation, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.AppearanceManager.ResolveLocationsDropDownListAppearance( parentLocation, ref appearance, ref requestedProps );
		} 
		#endregion // ResolveLocationsDropDownListAppearance

		#region ResolveAppearance
		/// <summary>
		/// Instructs the <see cref="UltraNavigationBar"/> to resolve an appearance for the navigation bar overall.
		/// </summary>
		/// <param name="appearance">Instance of the <see cref="AppearanceData"/> structure containing the resolved values of the appearance based upon pre-existing values if any were present.</param>
		/// <param name="requestedProps">Reference to a value indicating the properties that still must be resolved in the appearance after the method call has returned the object.</param>
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.AppearanceManager.ResolveControlAppearance( ref appearance, ref requestedProps, this.State );
		}

		/// <summary>
		/// Instructs the <see cref="UltraNavigationBar"/> to resolve an appearance for the navigation bar overall.
		/// </summary>
		/// <param name="appearance">Instance of the <see cref="AppearanceData"/> structure containing the resolved values of the appearance based upon pre-existing values if any were present.</param>
		/// <param name="requestedProps">Reference to a value indicating the properties that still must be resolved in the appearance after the method call has returned the object.</param>
		/// <param name="state">The state of the control used when resolving the appearance.</param>
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, ControlUIState state )
		{
			this.AppearanceManager.ResolveControlAppearance( ref appearance, ref requestedProps, state );
		}
		#endregion //ResolveAppearance
        

		/// <summary>
		/// Method that can be used to perform any action that has been mapped in the <see cref="UltraNavigationBar.KeyActionMappings"/> collection by passing in the shift and control key states along.
		/// </summary>
		/// <param name="actionCode">The action that is to be performed: these actions can be applied to whichever element is current active in the navigation bar.</param>
		/// <param name="shiftKeyDown">Indicates whether the shift key is depressed.</param>
		/// <param name="ctlKeyDown">Indicates whether the control key is depressed.</param>
		/// <returns>Whether was action was recognized and performed.</returns>
		/// <remarks>
		/// <para class="body">The <b>PerformAction</b> method of the navigation bar performs a specified <see cref="UltraNavigationBarAction"/> action if it is supported without requiring an actual key press of that action.</para>
		/// </remarks>
		internal bool PerformKeyAction( Enum actionCode, bool shiftKeyDown, bool ctlKeyDown )
		{
			// The enum must be an UltraNavigationBarAction, or the cast throws.
			return this.PerformAction( (UltraNavigationBarAction)actionCode, shiftKeyDown, ctlKeyDown );
		}

		/// <summary>
		/// Method that can be used to perform any action that has been mapped in the <see cref="UltraNavigationBar.KeyActionMappings"/> collection.
		/// </summary>
		/// <param name="actionCode">The action that is to be performed: these actions can be applied to whichever element is current active in the navigation bar.</param>
		/// <returns>Whether was action was recognized and performed.</returns>
		/// <remarks>
		/// <para class="body">The <b>PerformAction</b> method of the navigation bar performs a specified <see cref="UltraNavigationBarAction"/> action if it is supported without requiring an actual key press of that action.</para>
		/// </remarks>
		public bool PerformAction( UltraNavigationBarAction actionCode )
		{
			return this.PerformAction( actionCode, false, false );
		}

		/// <summary>
		/// Method that can be used to perform any action that has been mapped in the <see cref="UltraNavigationBar.KeyActionMappings"/> collection by passing in the shift and control key states along.
		/// </summary>
		/// <param name="actionCode">The action that is to be performed: these actions can be applied to whichever element is current active in the navigation bar.</param>
		/// <param name="shift">Indicates whether the shift key is depressed.</param>
		/// <param name="control">Indicates whether the control key is depressed.</param>
		/// <returns>Whether the action was recognized and performed.</returns>
		/// <remarks>
		/// <para class="body">The <b>PerformAction</b> method of the navigation bar performs a specified <see cref="UltraNavigationBarAction"/> action if it is supported without requiring an actual key press of that action.</para>
		/// </remarks>
		public bool PerformAction( UltraNavigationBarAction actionCode, bool shift, bool control )
		{
			return this.KeyActionManager.PerformAction( actionCode, shift, control );
		}
		#endregion //Public Methods

		#region Private Methods

		#region IsInputKey
		/// <summary>
		/// Indicates whether the control is interested in a key and does not want to use preprocessing to handle it. If not overridden, returns false.
		/// </summary>
		/// <param name="keyData">The key character to examine</param>
		/// <returns>True if the key should be processed, otherwise false</returns>
		protected override bool IsInputKey(Keys keyData)
		{
			if(this.KeyActionManager.IsInputKey(keyData))
				return true;

			return base.IsInputKey(keyData);
		}
		#endregion //IsInputKey

		#region IsInputChar
		/// <summary>
		/// Indicates whether the control is interested in a key character and does not want to use preprocessing to handle it. If not overridden, returns true.
		/// </summary>
		/// <param name="charCode">The key character to examine</param>
		/// <returns>True if the key character should be processed, otherwise false</returns>
		protected override bool IsInputChar( char charCode )
		{
			// If the character was pressed with the ALT key down, do not process it
			if( (Control.ModifierKeys & Keys.Alt) == Keys.Alt  )
			{
				return false;
			}

			return true;
		}
		#endregion //IsInputChar 
        
		#region OnKeyDown
		internal void InternalOnKeyDown( KeyEventArgs eventArgs )
		{
			this.OnKeyDown( eventArgs );
		}

		#region OnKeyPress
		internal void InternalOnKeyPress( KeyPressEventArgs eventArgs )
		{
			this.OnKeyPress( eventArgs );
		}
		#endregion // OnKeyPress

		internal void InternalOnKeyUp( KeyEventArgs eventArgs )
		{
			this.OnKeyUp( eventArgs );
		}

		#region OnKeyPress
		/// <summary>
		/// Fires the <see cref="Control.KeyPress"/> event.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected override void OnKeyPress( KeyPressEventArgs eventArgs )
		{
			base.OnKeyPress( eventArgs );

			if( eventArgs.Handled )
				return;

			// Typed characters search the drop-down items only while a location is expanded and
			// the editor is not active, so text typed into the editor is not taken as a search.
			if ( ! this.IsInEditMode && null != this.ExpandedLocation )
			{
				if ( ! this.IsDisposed && this.KeyActionManager.ProcessKeyboardSearch( eventArgs.KeyChar ) )
					eventArgs.Handled = true;
			}
		}
		#endregion // OnKeyPress

		#endregion //OnKeyDown

		#region DisplayPreviousLocationsDropDownButtonToolTip
		internal void DisplayPreviousLocationsDropDownButtonToolTip( System.Drawing.Point screenLocation )
		{
			ToolTipDisplayingEventArgs args = new ToolTipDisplayingEventArgs( this.PreviousLocationsSettings.DropDownButtonToolTipText, screenLocation );
			this.EventManager.FireEvent( UltraNavigationBarEventIds.PreviousLocationsDropDownButtonToolTipDisplaying, args );

			// A cancelled event shows nothing. Handlers may also replace the text and the screen
			// position.
			string toolTipText = args.Cancel ? string.Empty : args.ToolTipText;
			screenLocation = args.ScreenLocation;

			// An empty or null text suppresses the tooltip.
			if ( null != toolTipText && toolTipText.Length > 0 )
				this.DisplayToolTip( toolTipText, screenLocation );
		}
		#endregion // DisplayPreviousLocationsDropDownButtonToolTip
		
		#region OnMouseWheel
		/// <summary>
		/// Called when the mouse wheel is moved.
		/// </summary>
		/// <param name="e">A <see cref="MouseEventArgs"/> instance that contains the event data.</param>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel (e);

			// The wheel scrolls the drop-down list only while a location is expanded.
			if ( this.ExpansionManager.IsExpanded( ) )
				this.LocationsDropDownListControl.OnMouseWheelHelper( e, this.Focused );
		} 
		#endregion //OnMouseWheel

		#region RefreshPreviousLocationsDropDownButton
		/// <summary>
		/// The button's children are rebuilt and repainted immediately instead of waiting for the
		/// next layout pass.
		/// </summary>
		internal void RefreshPreviousLocationsDropDownButton( )
		{
			UIElement buttonElem = this.UIElement.GetDescendant( typeof( PreviousLocationsDropDownButtonUIElement ) );

			if ( null != buttonElem )
			{
				buttonElem.DirtyChildElements( false );
				buttonElem.VerifyChildElements( true );
				buttonElem.Invalidate( true );
			}
		} 
		#endregion //RefreshPreviousLocationsDropDownButton
        
		#region EnterEditMode

		/// <summary>
		/// Method that can be used to put the root location's text button into edit mode.
		/// </summary>
		/// <returns>True if the root location's text button have entered edit mode</returns>
		public bool EnterEditMode()
		{
			if(this.IsInEditMode)
				return true;

			// If the control doesn't have focus, focus it before beginning to edit.
			// 
			bool result = this.Focused || this.Focus( );
			if ( result )
				result = this.EditorOwner.BeginEdit(this.SelectedLocation);

			return result;

		}
		#endregion //EnterEditMode

		#region ExitEditMode

		/// <summary>
		/// Method that can be used to take the root location's text button out of edit mode.
		/// </summary>
		/// <returns>True if the root location's text button has completely taken out of edit mode; otherwise false.</returns>
		public bool ExitEditMode(bool applyChanges)
		{
			// Returns true straight away when not editing. Otherwise the result of EndEdit is
			// returned, with applyChanges choosing commit or cancel.
			return ! this.IsInEditMode || this.EditorOwner.EndEdit( false, applyChanges );
		}
		#endregion //ExitEditMode
        
		#region VerifyAutoHeight
		private void VerifyAutoHeight( )
		{
			// Does nothing when AutoSize is off, so a height the user chose is kept.
			if ( this.AutoSize )
			{
				int height = this.CalculateAutoSizeHeight( );
				System.Drawing.Rectangle currBounds = this.Bounds;
				// Passes only BoundsSpecified.Height, so SetBoundsCore does not recompute; the
				// height computed here is applied as given.
				this.SetBoundsCore( currBounds.X, currBounds.Y, currBounds.Width, height, BoundsSpecified.Height );
			}
		} 
		#endregion // VerifyAutoHeight

        #region Appearance Helper Routines

        private int AppearancePropertyCount
        {
            get
            {
                return APPEARANCE_PROPERTY_COUNT;
            }
        }

        private AppearanceBase GetAppearance( int index )
        {
            int count = this.AppearancePropertyCount;

            // Indices outside 0 to 2 yield null instead of throwing.
            if ( index < 0 || index >= count )
                return null;

            // The holder array is created lazily with one slot per appearance property; slots are
            // filled on first use.
            this.CreateAppearanceHolderArray( count );

            if ( null == appearanceHolder[ index ] )
            {
                appearanceHolder[ index ] = new AppearanceHolder();
                this.appearanceHolder[ index ].SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

            // The holder is re-pointed at the current Appearances collection on every call,
            // because ResetAppearances can replace that collection.
            this.appearanceHolder[ index ].Collection = this.Appearances;

            return appearanceHolder[ index ].Appearance;
        }

        private bool SetAppearance( int index, AppearanceBase value )
        {
            int count = this.AppearancePropertyCount;

            if ( index < 0 || index >= count )
                return false;

            this.CreateAppearanceHolderArray( count );

            if ( null == appearanceHolder[ index ] )
            {
                appearanceHolder[ index ] = new AppearanceHolder();
                this.appearanceHolder[ index ].SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

            this.appearanceHolder[ index ].Collection = this.Appearances;
			
            // Returns true only when the appearance object actually changed, so the caller raises
            // a change notification only then.
            if ( value != this.appearanceHolder[ index ].Appearance )
            {
                this.appearanceHolder[ index ].Appearance = value;
                return true;
            }

            return false;
        }

        private void CreateAppearanceHolderArray( int propertyCount )
        {
            if ( null == this.appearanceHolder )
                this.appearanceHolder = new AppearanceHolder[ propertyCount ];
        }

        private bool GetHasAppearance( int index )
        {
            int count = this.AppearancePropertyCount;

            if ( index < 0 || index >= count )
                return false;

            return ( this.appearanceHolder != null ) && ( this.appearanceHolder[ index ] != null ) && ( this.appearanceHolder[ index ].HasAppearance );
        }
		
        private bool GetShouldSerializeAppearance( int index )
        {
            int count = this.AppearancePropertyCount;

            if ( index < 0 || index >= count )
                return false;

            // Serializes only when a holder exists, holds an appearance, and that appearance has
            // something to save.
            return ( this.GetHasAppearance( index ) ) && ( appearanceHolder[ index ].ShouldSerialize() );
        }

        private void ResetAppearance( int index )
        {
            int count = this.AppearancePropertyCount;

            if ( index < 0 || index >= count )
                return;

            if ( this.GetHasAppearance( index ) )
            {
                this.appearanceHolder[ index ].Reset();
            }
        }

        private void DisposeAppearances()
        {
            if ( this.appearanceHolder != null )
            {
                int count = this.AppearancePropertyCount;

                for ( int i = 0; i < count; i++ )
                {
                    AppearanceHolder holder = this.appearanceHolder[ i ];

                    if ( holder != null )
                    {
                        holder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

						// Only appearances the holder actually owns are disposed, and every slot
						// is cleared afterwards.
						if(holder.HasAppearance)
							holder.Appearance.Dispose();

                        this.appearanceHolder[ i ] = null;
                    }
                }
            }
        }
        #endregion //Appearance Helper Routines

		#endregion //Private Methods

		#endregion // Methods	

		#region Overrides

		#region ControlUIElement

		/// <summary>
		/// Returns the main element of the control.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get 
			{ 
				if (this.mainElement == null)
					this.mainElement = new UltraNavigationBarUIElement(this);

				return this.mainElement;
			}
		}
		#endregion //ControlUIElement

		#region EndUpdate
		/// <summary>
		/// Resumes layout logic.
		/// </summary>
		/// <param name="invalidate">True to invalidate the control</param>
		public override void EndUpdate( bool invalidate )
		{
            // Metrics are dirtied before the base resumes, so the repaint caused by EndUpdate uses
            // fresh layout.
            this.Metrics.DirtyAll();
			base.EndUpdate( invalidate );
		}
		#endregion //EndUpdate
        
		#region ISupportInitialize Interface

		void ISupportInitialize.BeginInit()
		{
			this.isInitializing = true;
			this.OnBeginInit();

		}

		void ISupportInitialize.EndInit()
		{
			// The flag is cleared before OnEndInit, so overrides see normal behavior. Metrics are
			// then dirtied once to cover every change skipped during initialization.
			this.isInitializing = false;
			this.OnEndInit();
			this.Metrics.DirtyAll();
		}

		/// <summary>
		/// Invoked before the object is initialized
		/// </summary>
		protected virtual void OnBeginInit()
		{
		}

		/// <summary>
		/// Invoked when the object is finished initializing.
		/// </summary>
		protected virtual void OnEndInit()
		{
		}

		internal bool IsInitializing
		{
			get{ return this.isInitializing; }
		}
		#endregion //ISupportInitialize Interface

		#endregion //Overrides

        #region ISubObjectOwner Interface

        UltraNavigationBar ISubObjectOwner.Control
        {
            get
            {
                return this;
            }
        }

		void ISubObjectOwner.DirtyLocationTextButtonMetrics( )
		{
			this.Metrics.DirtyNavigationPathFullyVisible( );
		}
        #endregion //ISubObjectOwner Interface

		#region Event Related
		
		#region OnMouseEnterElement
		/// <summary>
		/// 	<para class="body">This method is called when the mouse enters an element's client area.</para>
		/// </summary>
		/// <param name="e">
		/// 	<para class="body">A <see cref="Infragistics.Win.UIElementEventArgs"/> that contains the event data.</para>
		/// </param>
		/// <remarks>
		/// 	<p class="body">This method is called when the mouse enters an element's client area. Such notifications are typically initiated when the user moves the mouse over an element and then don't depress or release any mouse buttons while the mouse remains over the element. An element will never receive mouse leave notification unless it has previously been notified that the mouse has entered it.</p>
		/// </remarks>
		protected override void OnMouseEnterElement( UIElementEventArgs e )
		{
			// Element enter and leave notifications go through the event manager, so they are
			// dropped while it blocks these events.
			if ( this.EventManager.CanFireEvent( UltraNavigationBarEventIds.MouseEnterElement ) )
				base.OnMouseEnterElement( e );
		}
		#endregion // OnMouseEnterElement

		#region OnMouseLeaveElement

		/// <summary>
		/// 	<para class="body">This method is called when the mouse leaves an element's client area.</para>
		/// </summary>
		/// <param name="e">
		/// 	<para class="body">A <see cref="Infragistics.Win.UIElementEventArgs"/> that contains the event data.</para>
		/// </param>
		/// <remarks>
		/// 	<p class="body">This method is called when the mouse leaves an element's client area. An element will never receive mouse leave notification unless it has previously been notified that the mouse has entered it.</p>
		/// </remarks>
		protected override void OnMouseLeaveElement( UIElementEventArgs e )
		{
			if ( this.EventManager.CanFireEvent( UltraNavigationBarEventIds.MouseLeaveElement ) )
				base.OnMouseLeaveElement( e );
		}
		#endregion // OnMouseLeaveElement

		/// <summary>
		/// Called when the <see cref="ActionButtons"/> is clicked.
		/// </summary>
		/// <param name="e">An <see cref="ActionButtonEventArgs"/> that contains the event data.</param>
		protected internal virtual void OnActionButtonClicked( ActionButtonEventArgs e )
		{
			// Handlers are stored in the control's Events list under keys from the event manager;
			// the add and remove accessors above use the same keys.
			ActionButtonClickedHandler eventHandler = (ActionButtonClickedHandler)this.Events[ UltraNavigationBarEventManager.EVENT_ACTIONBUTTONCLICKED ];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

        
		/// <summary>
		/// Called just before the control enters edit mode.
		/// </summary>
		/// <param name="e">A <see cref="CancelableEditModeEventArgs"/> that contains the event data.</param>
		protected internal virtual void OnEnteringEditMode( CancelableEditModeEventArgs e )
		{
			EnteringEditModeHandler eventHandler = (EnteringEditModeHandler)this.Events[ UltraNavigationBarEventManager.EVENT_ENTERINGEDITMODE ];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		/// <summary>
		/// Called after the control enters edit mode.
		/// </summary>
		/// <param name="e">An <see cref="EditModeEventArgs"/> that contains the event data.</param>
		protected internal virtual void OnEnteredEditMode( EditModeEventArgs e )
		{
			EnteredEditModeHandler eventHandler = (EnteredEditModeHandler)this.Events[ UltraNavigationBarEventManager.EVENT_ENTEREDEDITMODE ];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		/// <summary>
		/// Called just before the control exits edit mode.
		/// </summary>
		/// <param name="e">A<see cref="ExitingEditModeEventArgs"/> that contains the event data.</param>
		protected internal virtual void OnExitingEditMode( ExitingEditModeEventArgs e )
		{
			ExitingEditModeHandler eventHandler = (ExitingEditModeHandler)this.Events[ UltraNavigationBarEventManager.EVENT_EXITINGEDITMODE ];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		/// <summary>
		/// Called after the control exits edit mode.
		/// </summary>
		/// <param name="e">An <see cref="EditModeEventArgs"/> that contains the event data.</param>
		protected internal virtual void OnExitedEditMode( EditModeEventArgs e )
		{
			ExitedEditModeHandler eventHandler = (ExitedEditModeHandler)this.Events[ UltraNavigationBarEventManager.EVENT_EXITEDEDITMODE ];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		/// <summary>
		/// Called when the location collection needs to be built.
		/// </summary>
		/// <param name="e">An <see cref="InitializeLocationsEventArgs"/> that contains the event data.</param>
		protected internal virtual void OnInitializeLocations( InitializeLocationsEventArgs e )
		{
			InitializeLocationsHandler eventHandler = (InitializeLocationsHandler)this.Events[ UltraNavigationBarEventManager.EVENT_INITIALIZELOCATIONS ];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		/// <summary>
		/// Called just before the control's active location is about to change.
		/// </summary>
		/// <param name="e">An <see cref="ActiveLocationChangingEventArgs"/> that contains the event data.</param>
		protected internal virtual void OnActiveLocationChanging( ActiveLocationChangingEventArgs e )
		{
			ActiveLocationChangingHandler eventHandler = (ActiveLocationChangingHandler)this.Events[ UltraNavigationBarEventManager.EVENT_LOCATIONACTIVELOCATIONCHANGING ];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		/// <summary>
		/// Called just after the control's active location has changed.
		/// </summary>
		/// <param name="e">An <see cref="ActiveLocationChangedEventArgs"/> that contains the event data.</param>
		protected internal virtual void OnActiveLocationChanged( ActiveLocationChangedEventArgs e )
		{
			ActiveLocationChangedHandler eventHandler = (ActiveLocationChangedHandler)this.Events[ UltraNavigationBarEventManager.EVENT_LOCATIONACTIVELOCATIONCHANGED ];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		/// <summary>
		/// Called just before a location of the navigation bar is expanded showing child locations in the locations drop down.
		/// </summary>
		/// <param name="e">A <see cref="LocationExpandingEventArgs"/> that contains the event data.</param>
		protected internal virtual void OnLocationExpanding( LocationExpandingEventArgs e )
		{
			LocationExpandingHandler eventHandler = (LocationExpandingHandler)this.Events[ UltraNavigationBarEventManager.EVENT_LOCATIONEXPANDING ];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		/// <summary>
		/// Called just after a location of the navigation bar has been expanded showing child locations in the locations drop down.
		/// </summary>
		/// <param name="e">A <see cref="LocationExpandedEventArgs"/> that contains the event data.</param>
		protected internal virtual void OnLocationExpanded( LocationExpandedEventArgs e )
		{
			LocationExpandedHandler eventHandler = (LocationExpandedHandler)this.Events[ UltraNavigationBarEventManager.EVENT_LOCATIONEXPANDED ];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		/// <summary>
		/// Called just before a location of the navigation bar has been selected as part of the navigation path.
		/// </summary>
		/// <param name="e">A <see cref="SelectedLocationChangingEventArgs"/> that contains the event data.</param>
		protected internal virtual void OnSelectedLocationChanging( SelectedLocationChangingEventArgs e )
		{
			SelectedLocationChangingHandler eventHandler = (SelectedLocationChangingHandler)this.Events[ UltraNavigationBarEventManager.EVENT_SELECTEDLOCATIONCHANGING ];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		/// <summary>
		/// Called just after a location of the navigation bar has been selected as part of the navigation path.
		/// </summary>
		/// <param name="e">A <see cref="SelectedLocationChangedEventArgs"/> that contains the event data.</param>
		protected internal virtual void OnSelectedLocationChanged( SelectedLocationChangedEventArgs e )
		{
			SelectedLocationChangedHandler eventHandler = (SelectedLocationChangedHandler)this.Events[ UltraNavigationBarEventManager.EVENT_SELECTEDLOCATIONCHANGED ];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		/// <summary>
		/// Called when a navigation path specified as a string cannot be resolved
		/// </summary>
		/// <param name="e">A <see cref="NavigationPathParseErrorEventArgs"/> that contains the event data.</param>
		protected internal virtual void OnNavigationPathParseError( NavigationPathParseErrorEventArgs e )
		{
			NavigationPathParseErrorHandler eventHandler = (NavigationPathParseErrorHandler)this.Events[ UltraNavigationBarEventManager.EVENT_NAVIGATIONPATHPARSEERROR ];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		/// <summary>
		/// Called just after a locations drop down list has closed.
		/// </summary>
		/// <param name="e">A <see cref="LocationCollapsedEventArgs"/> that contains the event data.</param>
		protected internal virtual void OnLocationCollapsed( LocationCollapsedEventArgs e )
		{
			LocationCollapsedHandler eventHandler = (LocationCollapsedHandler)this.Events[ UltraNavigationBarEventManager.EVENT_LOCATIONCOLLAPSED ];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		/// <summary>
		/// Called just before the tooltip for a location is about to be displayed.
		/// </summary>
		/// <param name="e">A <see cref="LocationToolTipDisplayingEventArgs"/> that contains the event data.</param>
		protected internal virtual void OnLocationToolTipDisplaying( LocationToolTipDisplayingEventArgs e )
		{
			LocationToolTipDisplayingHandler eventHandler = (LocationToolTipDisplayingHandler)this.Events[ UltraNavigationBarEventManager.EVENT_LOCATIONTOOLTIPDISPLAYING ];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		/// <summary>
		/// Called just before the tooltip for an action button is being displayed. 
		/// </summary>
		/// <param name="e">A <see cref="ActionButtonToolTipDisplayingEventArgs"/> that contains the event data.</param>
		protected internal virtual void OnActionButtonToolTipDisplaying( ActionButtonToolTipDisplayingEventArgs e )
		{
			ActionButtonToolTipDisplayingHandler eventHandler = (ActionButtonToolTipDisplayingHandler)this.Events[ UltraNavigationBarEventManager.EVENT_ACTIONBUTTONTOOLTIPDISPLAYING ];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		/// <summary>
		/// Called just before the tooltip for the previous locations drop down button is being displayed. 
		/// </summary>
		/// <param name="e">A <see cref="ToolTipDisplayingEventArgs"/> that contains the event data.</param>
		protected internal virtual void OnPreviousLocationsDropDownButtonToolTipDisplaying( ToolTipDisplayingEventArgs e )
		{
			ToolTipDisplayingHandler eventHandler = (ToolTipDisplayingHandler)this.Events[ UltraNavigationBarEventManager.EVENT_PREVIOUSLOCATIONSDROPDOWNBUTTONTOOLTIPDISPLAYING ];
			if ( eventHandler != null )
				eventHandler( this, e );
		}
		#endregion //Event Related

        #region _KeyActionManager
		
		/// <summary>
		/// Turns key mappings into navigation, expansion, selection and edit actions, and derives
		/// the state flags that decide which mappings apply.
		/// </summary>
		internal class _KeyActionManager
		{
			/// <summary>
			/// Keystrokes arriving within 500 ms of the previous one extend the search string; a
			/// longer pause starts a new search.
			/// </summary>
			private static readonly int KEYBOARD_LATENCY_THRESHOLD = 500;
			
			private UltraNavigationBar navigationBar;
			private string keyboardSearchString = string.Empty;
			private System.DateTime lastKeyPressTimeStamp = System.DateTime.MinValue;
		
			internal _KeyActionManager( UltraNavigationBar navigationBar )
			{
				this.navigationBar = navigationBar;
			}

            public UltraNavigationBarStates CurrentState
            {
                get
                {
                    UltraNavigationBarStates flags = UltraNavigationBarStates.None;
                    
                    UltraNavigationBarUIElement mainElement = this.navigationBar.UIElement;
                    // Without a main element no state can be derived, so None is returned.
                    if ( null == mainElement )
                        return flags;

                    UltraNavigationBarLocation activeLocation = this.navigationBar.ActiveLocation;
                    UltraNavigationBarLocation expandedLocation = this.navigationBar.ExpandedLocation;
                    NavigationBarEditorOwner editorOwner = this.navigationBar.EditorOwner;

                    // Check to see if the edit mode is active
                    //
                    if ( editorOwner.IsInEditMode )
                    {
                        flags |= UltraNavigationBarStates.InEditMode;

                        // Check to see if the editor has text in it
                        //
                        string editText = editorOwner.EditorWithCombo.CurrentEditText;

                        if ( editText != null && editText.Length > 0)
                            flags |= UltraNavigationBarStates.EditorHasText;
                    }

					if ( null != activeLocation )
						flags |= UltraNavigationBarStates.LocationActive;

					if ( null != expandedLocation )
						flags |= UltraNavigationBarStates.LocationExpanded;


					if ( editorOwner.EditorWithCombo.IsDroppedDown )
					{
						flags |= UltraNavigationBarStates.PreviousLocationsDropDownVisible;

						if ( null != editorOwner.ValueList.SelectedItem )
							flags |= UltraNavigationBarStates.PreviousLocationsDropDownHasSelectedItem;
					}

					// With the list open, the first and last flags describe list items; otherwise
					// they describe the breadcrumb buttons, where the root is first and the
					// selected location is last.
					if ( null != activeLocation )
					{
						if ( null != expandedLocation )
						{
							List<UltraNavigationBarLocation> locations = expandedLocation.Locations.VisibleMembers.VisibleMembersForDropDownList;

							// An empty visible list sets neither flag.
							bool isFirstTreeItemActive = locations.Count > 0 && activeLocation == locations[0];
							bool isLastTreeItemActive = locations.Count > 0 && activeLocation == locations[locations.Count - 1];

							if ( isFirstTreeItemActive )
								flags |= UltraNavigationBarStates.FirstLocationListItemActive;

							if ( isLastTreeItemActive )
								flags |= UltraNavigationBarStates.LastLocationListItemActive;
						}
						else
						{
							if ( activeLocation.IsRootLocation )
								flags |= UltraNavigationBarStates.FirstLocationButtonActive;

							if ( activeLocation == this.navigationBar.SelectedLocation )
								flags |= UltraNavigationBarStates.LastLocationButtonActive;
						}
					}

					if ( null != activeLocation && activeLocation.HasDropDownButton )
						flags |= UltraNavigationBarStates.ActiveLocationHasDropDownButton;

                    if ( null != mainElement && mainElement.IsHotTracking )
                        flags |= UltraNavigationBarStates.HotTracking;
                    
                    return flags;
                }
            }

			#region Longhorn Render

			#region NavigationBarHasFocus

			// Returns whether the navigation bar has focus while no location is expanded.
			// 
            public bool NavigationBarHasFocus
            {
                get
                {
                    return this.navigationBar.Focused && null == this.navigationBar.ExpandedLocation;
                }
            }
			#endregion //NavigationBarHasFocus

			#region ListControlHasFocus
			// Returns whether the navigation bar has focus while a location is expanded.
			// 
            public bool ListControlHasFocus
            {
                get
                {	
                    return this.navigationBar.Focused && null != this.navigationBar.ExpandedLocation;
                }
            }
			#endregion //ListControlHasFocus

			#endregion //Longhorn Render

			internal bool PerformKeyAction( Enum actionCode, bool shiftKeyDown, bool ctlKeyDown )
			{
				return this.PerformAction( (UltraNavigationBarAction)actionCode, shiftKeyDown, ctlKeyDown );
			}

			public bool PerformAction( UltraNavigationBarAction actionCode )
			{
				return this.PerformAction( actionCode, false, false );
			}

			public bool PerformAction( UltraNavigationBarAction actionCode, bool shift, bool control )
			{
				// Starts as true and is never cleared, so any action code is reported as
				// performed, including ones no branch handles.
				bool actionPerformed = true;
				UltraNavigationBarLocation location = this.navigationBar.ActiveLocation;
				UltraNavigationBarLocation expandedLocation = this.navigationBar.ExpandedLocation;
				bool isTreeShown = null != expandedLocation;
				UltraNavigationBarUIElement mainElement = this.navigationBar.UIElement;
				UltraLocationsDropDownListControl dropDownList = isTreeShown ? this.navigationBar.LocationsDropDownListControl : null;
				NavigationBarEditorOwner editorOwner = this.navigationBar.EditorOwner;

				switch ( actionCode )
				{
					#region Activate Navigation Elements
					case UltraNavigationBarAction.ActivateFirstLocation:
					case UltraNavigationBarAction.ActivateLastLocation:
					case UltraNavigationBarAction.ActivateNextLocation:
					case UltraNavigationBarAction.ActivatePreviousLocation:
					case UltraNavigationBarAction.PageUp:
					case UltraNavigationBarAction.PageDown:
					{
						bool first = UltraNavigationBarAction.ActivateFirstLocation == actionCode;
						bool last = UltraNavigationBarAction.ActivateLastLocation == actionCode;
						bool next = UltraNavigationBarAction.ActivateNextLocation == actionCode;
						bool previous = UltraNavigationBarAction.ActivatePreviousLocation == actionCode;
						bool pageUp = UltraNavigationBarAction.PageUp == actionCode;
						bool pageDown = UltraNavigationBarAction.PageDown == actionCode;

						UltraNavigationBarLocation newActiveLocation = null;

						if ( pageUp || pageDown )
						{
							// Paging is used only with the drop-down list open; dropDownList is
							// null when no location is expanded.
							newActiveLocation = location;
							ScrollEventType scrollAmount = pageUp ? ScrollEventType.LargeDecrement : ScrollEventType.LargeIncrement;
							if ( null != dropDownList )
								dropDownList.Scroll( ref newActiveLocation, scrollAmount );
						}
						else
						{
							int previousIndex = -1, newIndex = -1;

							if ( ! isTreeShown )
							{
								List<LocationUIElement> rootLevelLocationElements = mainElement.LocationElements;

								if ( rootLevelLocationElements.Count > 0 )
								{
									if ( first )
										newActiveLocation = rootLevelLocationElements[ 0 ].Location;
									else if ( last )
										newActiveLocation = rootLevelLocationElements[ rootLevelLocationElements.Count - 1 ].Location;
									else if ( null != location && ( next || previous ) )
									{
										// IndexOf returns -1 when the active location has no
										// element at the root level. "Next" then lands on index 0
										// and "previous" is clamped to 0.
										previousIndex = rootLevelLocationElements.IndexOf( location.UIElement );

										// The index is clamped to the ends rather than wrapped.
										// For example, "next" from the last of 4 elements stays at
										// index 3.
										newIndex = next ? previousIndex + 1 : previousIndex - 1;
										newIndex = Math.Max( newIndex, 0 );
										newIndex = Math.Min( newIndex, rootLevelLocationElements.Count - 1 );

										newActiveLocation = rootLevelLocationElements[ newIndex ].Location;
									}
								}
							}
							else if ( null != dropDownList && null != expandedLocation )
							{
								List<UltraNavigationBarLocation> locations = expandedLocation.Locations.VisibleMembers.VisibleMembersForDropDownList;

								if ( locations.Count > 0 )
								{
									if ( first )
										newActiveLocation = locations[ 0 ];
									else if ( last )
										newActiveLocation = locations[ locations.Count - 1 ];
									else if ( null != location )
									{
										// Same clamping inside the drop-down list; an active
										// location that is not in the list makes "next" go to the
										// first item.
										int currentIndex = locations.IndexOf( location );
										newIndex = next ? currentIndex + 1 : currentIndex - 1;
										newIndex = Math.Max( newIndex, 0 );
										newIndex = Math.Min( newIndex, locations.Count - 1 );

										newActiveLocation = locations[ newIndex ];
									}
								}
							}
						}

						if ( null != newActiveLocation )
						{
							// The element kind tells SetActiveLocationHelper whether to leave the
							// selection alone (list item). The byKeyboard argument clears mouse
							// hot-tracking.
							this.navigationBar.SetActiveLocationHelper( newActiveLocation, true, true, isTreeShown ? LocationElementKind.ListItem : LocationElementKind.TextButton, true );

							if ( isTreeShown && null != dropDownList )
								dropDownList.BringIntoView( newActiveLocation );

							UltraControlBase controlToUpdate = null;
							if ( isTreeShown && null != dropDownList )
								controlToUpdate = dropDownList;
							else
								controlToUpdate = this.navigationBar;

							// Forces an immediate repaint of whichever control shows the new
							// active item, so keyboard movement is visible at once.
							controlToUpdate.Update(); // Force update of display
						}

						break;
					}
					#endregion // Activate Navigation Elements

					#region ExpandActiveLocation
					case UltraNavigationBarAction.ExpandActiveLocation:
					{
						if ( null != location )
							this.navigationBar.ExpansionManager.ExpandLocation( location );

						break;
					}
					#endregion // ExpandActiveLocation
                    
					#region CloseLocationsDropDownList
					case UltraNavigationBarAction.CloseLocationsDropDownList:
					{
						if ( null != expandedLocation )
							this.navigationBar.ExpansionManager.Collapse();

						break;
					}
					#endregion // CloseLocationsDropDownList

					#region SelectActiveLocation
					case UltraNavigationBarAction.SelectActiveLocation:
					{
						if ( null != location )
							this.navigationBar.SetSelectedLocationHelper( location, SelectedLocationChangeKind.ChildLocationSelected, true, true );

						break;
					}
					#endregion // SelectActiveLocation

					#region OpenPreviousLocationsDropDownList
					case UltraNavigationBarAction.OpenPreviousLocationsDropDownList:
					{
						// The previous-locations list can only drop down once edit mode has
						// actually begun.
						bool beganEdit = editorOwner.BeginEdit( navigationBar.SelectedLocation, true );
						if ( beganEdit )
							editorOwner.DropDown( true );

						break;
					}
					#endregion // OpenPreviousLocationsDropDownList

					#region ClosePreviousLocationsDropDownList
					case UltraNavigationBarAction.ClosePreviousLocationsDropDownList:
					{
						EditorWithCombo editor = this.navigationBar.EditorOwner.EditorWithCombo;
						// Closed only when the editor is both editing and dropped down.
						if ( editor.IsInEditMode && editor.IsDroppedDown )
							editorOwner.DropDown( false );

						break;
					}
					#endregion // ClosePreviousLocationsDropDownList

					#region EnterEditMode / ExitEditModeCommit / ExitEditModeCancel

					case UltraNavigationBarAction.EnterEditMode:
					case UltraNavigationBarAction.ExitEditModeCommit:
					case UltraNavigationBarAction.ExitEditModeCancel:
					{
						bool enter = UltraNavigationBarAction.EnterEditMode == actionCode;
						bool applyChanges = UltraNavigationBarAction.ExitEditModeCommit == actionCode;

						if ( enter )
							editorOwner.BeginEdit( this.navigationBar.SelectedLocation );
						else
							editorOwner.EndEdit( false, applyChanges );

						break;
					}

					#endregion // EnterEditMode / ExitEditModeCommit / ExitEditModeCancel
				}

				return actionPerformed;
			}
            
			internal bool IsInputKey( Keys keyData )
			{
				// A key counts as input only if a mapping exists for it in the current state
				// flags, so unmapped keys are left to normal preprocessing.
				return this.navigationBar.KeyActionMappings.IsKeyMapped( keyData, (long)this.CurrentState );
			}

			#region ProcessKeyboardSearch
			public bool ProcessKeyboardSearch( char newCharacter )
			{
				bool beginNewSearch = true;
				DateTime now = DateTime.Now;
				TimeSpan ts = now.Subtract( lastKeyPressTimeStamp );

				// For example, "d" then "o" typed 200 ms apart searches for "do"; with a 700 ms
				// gap, the "o" starts a new search.
				if ( (int)ts.TotalMilliseconds > KEYBOARD_LATENCY_THRESHOLD )
				{
					keyboardSearchString = string.Empty;
				}
				else
				{
					beginNewSearch = false;
				}

				lastKeyPressTimeStamp = now;

				UltraNavigationBarLocation expandedLocation = this.navigationBar.ExpandedLocation;
				UltraNavigationBarLocation activeLocation = null != expandedLocation ? this.navigationBar.ActiveLocation : null;

				if ( ! this.navigationBar.IsInEditMode )
				{
					keyboardSearchString += newCharacter.ToString();

					// While the active item still matches the longer prefix, the selection stays
					// where it is and false is returned, so typing "doc" does not skip past a
					// "Documents" item it is already on.
					if ( ! beginNewSearch && null != activeLocation && this.DoesStringMatch( activeLocation, keyboardSearchString ) )
						return false;

					UltraNavigationBarLocation newLocation = this.ChildLocationFromString( expandedLocation, activeLocation, keyboardSearchString );

					if ( null != newLocation )
					{
						// Activated as a list item so that the selected path is left unchanged.
						navigationBar.SetActiveLocationHelper( newLocation, true, true, LocationElementKind.ListItem );

						navigationBar.LocationsDropDownListControl.BringIntoView( newLocation );
					}

					return null != newLocation;
				}

				return false;
			}
			private UltraNavigationBarLocation ChildLocationFromString( UltraNavigationBarLocation parentLocation, UltraNavigationBarLocation activeLocation, string text )
			{
				if( null == text || 0 == text.Length )
					return null;

				List<UltraNavigationBarLocation> locations = null != parentLocation && parentLocation.HasLocations
					? parentLocation.Locations.VisibleMembers.VisibleMembersForDropDownList
					: null;

				if( null == locations )
					return null;

				// The search starts just after the active item and wraps to the top, so repeating
				// one letter cycles through items that start with it. When the active item is last
				// or absent, the search starts at 0 and no wrap is needed.
				int activeLocationIndex = null != activeLocation ? locations.IndexOf( activeLocation ) : -1;
				activeLocationIndex++;

				if ( activeLocationIndex >= locations.Count )
					activeLocationIndex = 0;

				// A second pass from 0 is made only when the first pass did not already start at
				// 0.
				bool wrap = activeLocationIndex != 0;

				UltraNavigationBarLocation location = LocationFromString( locations, activeLocationIndex, text );

				if( null == location && wrap )
					location = LocationFromString( locations, 0, text );
				
				return location;
			}

			private UltraNavigationBarLocation LocationFromString( List<UltraNavigationBarLocation> locations, int startIndex, string text )
			{
				if( null == text || 0 == text.Length )
					return null;

				for ( int i = startIndex; i < locations.Count; i++ )
				{
					UltraNavigationBarLocation location = locations[i];
					if ( DoesStringMatch( location, text ) )
						return location;
				}

				return null;
			}
			private bool DoesStringMatch( UltraNavigationBarLocation location, string text )
			{
				StringComparison comparison = StringComparison.CurrentCultureIgnoreCase;

				string locationTextResolved = location.DisplayTextResolved;
				
				// Locations with empty display text never match.
				if ( null == locationTextResolved || 0 == locationTextResolved.Length )
					return false;

				// Only the shorter length is compared, so the typed text works as a prefix match
				// ignoring case. For example, "doc" matches "Documents" over 3 characters. A
				// location text shorter than the typed text also matches over its own length.
				int minLen = Math.Min( locationTextResolved.Length, text.Length );

				return string.Compare( locationTextResolved, 0, text, 0, minLen, comparison ) == 0;
			}
			#endregion // ProcessKeyboardSearch
		}
		#endregion //_KeyActionManager

		#region VersionManager
		internal class VersionManager
		{
			/// <summary>
			/// The version value treated as "never seen". The bump methods never produce it, so a
			/// cache still holding its default of 0 always differs from the current version.
			/// </summary>
			internal const int dirtyNumber = 0;

			#region LocationsCollectionVersion
			/// <summary>
			/// A version number that's maintained to check if locations were added or removed
			/// since the last time we checked.
			/// </summary>
			private int locationsCollectionVersion = int.MinValue;
		
			/// <summary>
			/// Returnst the current version number.
			/// </summary>
			public int LocationsCollectionVersion
			{
				get
				{
					return this.locationsCollectionVersion;
				}
			}

			/// <summary>
			/// Bumps the locations' collection version to dirty all the cached data.
			/// </summary>
			public void BumpLocationsCollectionVersion( )
			{
				// Unchecked so that incrementing past int.MaxValue wraps to int.MinValue instead
				// of throwing; the check below then keeps the value off zero.
				unchecked { this.locationsCollectionVersion++; }
				// Make sure the number doesn't get dirty.
				//
				if ( this.locationsCollectionVersion == dirtyNumber )
					this.locationsCollectionVersion = int.MinValue;
			}
			#endregion //LocationsCollectionVersion

			#region LocationTextSizeVersion
			/// <summary>
			/// A version number that's maintained to check if information related to locations text
			/// has changed.
			/// </summary>
			private int locationTextSizeVersion = int.MinValue;
		
			/// <summary>
			/// Returnst the current version number.
			/// </summary>
			public int LocationTextSizeVersion
			{
				get
				{
					return this.locationTextSizeVersion;
				}
			}

			/// <summary>
			/// Bumps the locations' text size version to dirty all the cached data.
			/// </summary>
			public void BumpLocationTextSizeVersion( )
			{
				// Same scheme as the locations version: wraps on overflow and never settles on
				// dirtyNumber.
				unchecked { this.locationTextSizeVersion++; }
				// Make sure the number doesn't get dirty.
				//
				if ( this.locationTextSizeVersion == dirtyNumber )
					this.locationTextSizeVersion = int.MinValue;
			}
			#endregion // LocationTextSizeVersion
		}
		#endregion //VersionManager

		#region SelectedLocationsList

		/// <summary>
		/// Ordered path from the root (index 0) to the selected location (last entry). Its contents
		/// are re-validated lazily against the locations collection version.
		/// </summary>
		internal class SelectedLocationsList : List<UltraNavigationBarLocation>
		{
			private UltraNavigationBar navigationBar;
			private int locationsCollectionVersion;

			internal SelectedLocationsList( UltraNavigationBar navigationBar )
			{
				this.navigationBar = navigationBar;
			}

			#region Overrides

			/// <summary>
			/// Hides List.Clear so that clearing still leaves the root as the sole entry;
			/// SelectedLocation relies on index 0 being the root.
			/// </summary>
			public new void Clear( )
			{
				// Insert the root location first.
				//
				base.Clear( );
				base.Add( (UltraNavigationBarLocation)this.navigationBar.RootLocation );
			}
            
			public new UltraNavigationBarLocation this[ int index ]
			{
				get
				{
					this.VerifyList();
					return (UltraNavigationBarLocation)base[index];
				}
			}

			#endregion //Overrides

			#region SelectedLocation

			public UltraNavigationBarLocation SelectedLocation
			{
				get
				{
					this.VerifyList();

					// Safe to index Count - 1 because VerifyList guarantees at least the root.
					// With only the root present, the root itself is returned.
					return (UltraNavigationBarLocation)this[this.Count - 1];
				}
				set
				{
					this.VerifyList();

					int existingIndex = this.IndexOf( value );
					int count = this.Count;

					// Null or the root both reset the path to the root alone.
					if ( null == value || value.IsRootLocation )
					{
						this.Clear();
						return;
					}

					if( count > 0 && existingIndex == count - 1 )
						//Location is already the selected location.
						//
						return;

					// The location is already an ancestor in the path, so only the entries below
					// it are dropped. For example, with [root, A, B, C] and A selected,
					// RemoveRange(2, 2) leaves [root, A].
					if ( existingIndex >= 0 && existingIndex < count - 1 )
					{
						// Location is in the middle of the list.
						// 
						this.RemoveRange( existingIndex + 1, count - ( existingIndex + 1 ) );
						return;
					}
					
					// Location was not found in the list. Remove all the locations and 
					// insert the new location and its parents into the list.
					//
					this.Clear();

					// Walks from the new location up to the root and inserts each one at index 1.
					// For C under B under A, this inserts C, then B, then A, giving [root, A, B,
					// C]. The loop ends on reference equality with the root, so it assumes the
					// chain of parents reaches the root.
					for ( UltraNavigationBarLocation l = value; l != this.navigationBar.RootLocation; l = l.Parent )
						this.Insert( 1, l );

				}
			}
			#endregion //SelectedLocation
            
			#region SelectIfNotInPath
			/// <summary>
			/// Changes the selection only when the location is not already somewhere on the current
			/// path. Activating an ancestor therefore keeps the deeper path intact.
			/// </summary>
			public void SelectIfNotInPath( UltraNavigationBarLocation location )
			{
				if( this.IsSelected( location ) )
					return;

				navigationBar.SetSelectedLocationHelper( location, SelectedLocationChangeKind.Programmatic, true, true);
			}
			#endregion //SelectIfNotInPath

			#region IsSelected
			public bool IsSelected( UltraNavigationBarLocation location )
			{
				this.VerifyList();
				return this.Contains( location );
			}
			#endregion //IsSelected

			#region GetSelectedLocation
			public UltraNavigationBarLocation GetSelectedLocation( UltraNavigationBarLocation location )
			{
				this.VerifyList();
				int index = this.IndexOf( location );
				// Returns the path entry that follows the given location. Null is returned when
				// the location is not in the path or is its last entry.
				if( index < 0 || index >= Count - 1 )
					return null;

				return (UltraNavigationBarLocation)this[ index + 1 ];
			}
			#endregion //GetSelectedLocation

            #region Private/Internal Members

			private void VerifyList( )
			{
				// Always make sure the root location is the first location.
				//
				if ( Count == 0 )
					base.Add( (UltraNavigationBarLocation)this.navigationBar.RootLocation );

				// A version mismatch means locations were added, removed or cleared since the last
				// check, so the cached path may hold locations that are no longer attached to this
				// control.
				int v = this.navigationBar.versionManager.LocationsCollectionVersion;
				if ( this.locationsCollectionVersion != v )
				{
					this.locationsCollectionVersion = v;

					// If any of the locations disconnected from the navigation bar
					// because one or more locations were removed from the locations'
					// collection, remove all the locations that have been disconnected.
					//
					int count = this.Count;
					int lastGood = count - 1;
					// Index 0 is always the root, so the scan starts at 1. The path is parent to
					// child, so once one entry is disconnected every entry after it is treated as
					// stale too.
					for ( int i = 1; i < count; i++ )
					{
						UltraNavigationBarLocation location = (UltraNavigationBarLocation)base[i];

						if ( ! location.IsRootLocation )
						{
							UltraNavigationBar nb = location.NavigationBar;
							if ( null == nb || nb != this.navigationBar )
							{
								lastGood = i - 1;
								break;
							}
						}
					}

					// Truncates every entry after lastGood, so the root at index 0 is always kept.
					// For example, with count 4 and index 2 disconnected, lastGood is 1 and 2
					// entries are removed.
					if ( lastGood < count - 1 )
						this.RemoveRange( lastGood + 1, count - ( lastGood + 1 ) );
				}

				// Invariant: the list is never left empty and its first entry is the root
				// location.
				if ( Count == 0 )
					base.Add( (UltraNavigationBarLocation)this.navigationBar.RootLocation );
			}

            internal void VerifyForVisibility()
            {
                int count = this.Count;

                // Runs from the end toward index 1 so that RemoveAt does not shift indices still
                // to be visited; the root at index 0 is never removed.
                for ( int i = count - 1; i > 0; i-- )
                {
                    UltraNavigationBarLocation location = (UltraNavigationBarLocation)this[i];

                    if ( ! location.VisibleResolved )
                        this.RemoveAt( i );
                }
            }
			#endregion //Private/Internal Members

		}
		#endregion //SelectedLocationsList

		#region NavigationBarAccessibleObject

		/// <summary>
		/// Exposes the navigation bar's accessible elements as children, and reports focus from the
		/// active location or the editor.
		/// </summary>
		internal class NavigationBarAccessibleObject : UltraControlBase.UltraControlAccessibleObject
		{
			private UltraNavigationBar navigationBar;
            private AccessibleObject focusedItem;

			public NavigationBarAccessibleObject( UltraNavigationBar navigationBar ) 
				: base( navigationBar )
			{
				this.navigationBar = navigationBar;
			}

			#region Overrides

			public override AccessibleObject GetChild(int index)
			{
				// Get the main element.
				//
				UltraNavigationBarUIElement mainElement = this.navigationBar.UIElement;

				// Get the list of accessible elements.
				//
				List<UIElement> accessibleElements = mainElement != null ? mainElement.AccessibleElements : null;

                // Out-of-range indices and a missing element tree return null instead of throwing.
                if (  accessibleElements == null || index < 0 || index >= accessibleElements.Count )
				{
					return null;
				}

				return accessibleElements[ index ].AccessibilityInstance;
			}

			public override int GetChildCount()
			{
				// Get the main element.
				//
				UltraNavigationBarUIElement mainElement = this.navigationBar.UIElement;

				// Get the list of accessible elements.
				//
				List<UIElement> accessibleElements = mainElement != null ? mainElement.AccessibleElements : null;

				if( accessibleElements == null )
				{
					return 0;
				}

				return accessibleElements.Count;
			}

			public override AccessibleObject GetFocused()
			{
				// If there is an active location return the text button on that location.
				//
                UltraNavigationBarLocation location = this.navigationBar.ActiveLocation;
                
                UIElement uiElement = null != location ? location.UIElement : null;
                if ( null != uiElement )
                {
                    // The focused object is the active location's text button, falling back to its
                    // drop-down button, then the edit box while editing, then the item set through
                    // SetFocused, and it is only returned while the control has focus.
                    LocationButtonUIElementBase buttonElem = uiElement.GetDescendant( typeof( LocationTextButtonUIElement ) ) as LocationTextButtonUIElement;
                    buttonElem = buttonElem == null ? uiElement.GetDescendant( typeof( LocationDropDownButtonUIElement ) ) as LocationDropDownButtonUIElement : buttonElem;
                    if ( null != buttonElem )
                        return buttonElem.AccessibilityInstance;
                }

                // If the navigation bar is present in the edit mode then return the 
                // edit textbox element.
                //
                EmbeddableUIElementBase elem = this.navigationBar.IsInEditMode ? this.navigationBar.Editor.ElementBeingEdited : null;

                if ( null != elem )
                    return elem.AccessibilityInstanceResolved;

                if ( ! this.navigationBar.Focused )
                    return null;
                
                return this.focusedItem;
            }

			/// <summary>
            /// Used internally to set the focused element and its nested objects
			/// </summary>
			/// <param name="focusedItem">Object to set as the focused item</param>
            internal void SetFocused(AccessibleObject focusedItem)
            {
				this.focusedItem = focusedItem;
            }

			public override AccessibleObject GetSelected()
			{
				return this.GetFocused();
			}
            
			public override AccessibleObject HitTest( int x, int y )
			{
				// Child controls are tested first. The element tree is consulted only when the
				// base hit test lands on this object itself.
				AccessibleObject result = this.GetChildControlAccessibleObject( x, y );

				if ( result != null )
					return result;

				result = base.HitTest( x, y );

				if ( result != this )
					return result;

				UltraNavigationBar navigationBar = this.Owner as UltraNavigationBar;

				if ( navigationBar == null )
					return null;

				UIElement mainElement = navigationBar.UIElement;

				if ( mainElement == null )
					return null;

				return mainElement.HitTest( x, y );
			}

			public override string Name
			{
				get
				{
					string name = base.Name;

					// Falls back to the control's Name when no accessible name has been set.
					if ( name == null || name.Length <= 0 )
					{
						name = this.navigationBar.Name;
					}

					return name;
				}
				set
				{
					base.Name = value;
				}
			}

			public override AccessibleObject Navigate( AccessibleNavigation navdir )
			{
                int count = this.GetChildCount();
                
                // If there are no children then return null.
                if ( 0 == count )
                    return null;

				switch ( navdir )
				{
					case AccessibleNavigation.FirstChild:
						return this.GetChild( 0 );
					case AccessibleNavigation.LastChild:
						return this.GetChild( count - 1 );
				}

				return base.Navigate( navdir );

			}

			public override AccessibleRole Role
			{
				get
				{
					// A role set explicitly on the control is passed through the base; otherwise
					// Default is reported.
					if ( this.navigationBar.AccessibleRole != AccessibleRole.Default )
						return base.Role;

					return AccessibleRole.Default;
				}
			}

			public override AccessibleStates State
			{
				get
				{
					AccessibleStates states = AccessibleStates.None;

					// If the control is not visible it can only have the invisible state.
					//
					if ( ! this.navigationBar.Enabled )
						states |= AccessibleStates.Unavailable;
					else if ( this.navigationBar.Visible )
					{
						states |= AccessibleStates.Focusable;

						// If the control has focus then return the focused state.
						//
						if ( this.navigationBar.Focused )
							states |= AccessibleStates.Focused;
					}
					else
						states |= AccessibleStates.Invisible;

					if ( this.Bounds.IsEmpty )
						states |= AccessibleStates.Offscreen;

					return states;
				}
			}
            
			public override string Description
			{
				get
				{
					string displayName = SR.GetString( "NavigationBarAccessibleObject_DisplayName" );
					string description = string.Format( "{0} ({1})", displayName, this.Name );
					return description;
				}
			}
			#endregion //Overrides

		}

		#endregion //NavigationBarAccessibleObject

		#region Accessibility Related
		/// <summary>
		/// 	<para class="body">When overridden in a derived class. returns the actual UltraControlAccessibleObject for the control.</para>
		/// </summary>
		/// <returns>
		/// 	<para class="body">An instance derived from the <see cref="Infragistics.Win.Misc.UltraControlBase.UltraControlAccessibleObject" /> class.</para>
		/// </returns>
		protected override AccessibleObject CreateAccessibilityInstance()
		{
			return new NavigationBarAccessibleObject( this );
		}

		internal NavigationBarAccessibleObject NavigationBarAccessibilityObject
		{
			get
			{
				return this.AccessibilityObject as NavigationBarAccessibleObject;
			}
		}

		internal void AccessibilityNotifyClientsInternal( AccessibleEvents accEvent, int childID )
		{
			// Make sure the handle is created.
			//
            if ( this.IsDisposed || this.Disposing || !this.IsHandleCreated)
                return;

			// Fire accessibility event only if the control or any of its children have
			// focus.
			//
			bool containsFocus = this.ContainsFocus;
			// The drop-down list is a separate control, so its focus is counted too. Focus events
			// are dropped when neither control holds focus, while other events are still sent.
			containsFocus = containsFocus || null != locationsDropDownListControl && locationsDropDownListControl.Focused;
			if ( accEvent == AccessibleEvents.Focus && ! containsFocus )
				return;

			// Since the default accessibility object is replaced by our own, the
			// accessibility notifications are fired explicitly here.
			//
			base.AccessibilityNotifyClients( accEvent, childID );
		}
		#endregion //Accessibility Related

		#region IUltraLicensedComponent Members

		#region About

		/// <summary>
		/// Displays a dialog box containing assemblies that are installed that contain licensed components and a brief listing of the components they contain.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[ParenthesizePropertyName( true )]
		[Editor( typeof( AboutDialogEditor ), typeof( UITypeEditor ) )]
		[LocalizedDescription("LD_UltraNavigationBar_About")]
		[LocalizedCategory("LC_Design")]
		[DesignOnly(true)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[MergableProperty( false )]
		public object About
		{
			get { return null; }
		}

		#endregion //About
		
		#region License
		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}
		#endregion //License

		#region Variables
		UltraLicense license;
		#endregion //Variables

		#endregion //IUltraLicensedComponent Members
	}
}
