using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.AppStyling;
using System.ComponentModel;
using System.Drawing.Text;
using System.Runtime.Serialization.Formatters;

namespace Infragistics.Win.UltraWinDock
{
	#region DockablePaneBase class
	/// <summary>
	/// Abstract class that defines the base class for a pane within Dock Areas in a <see cref="Infragistics.Win.UltraWinDock.UltraDockManager">UltraDockManager</see>.
	/// </summary>
	/// <seealso cref="Infragistics.Win.UltraWinDock.UltraDockManager"/>
	/// <seealso cref="Infragistics.Win.UltraWinDock.DockAreaPane"/>
	/// <seealso cref="Infragistics.Win.UltraWinDock.DockableGroupPane"/>
	/// <seealso cref="Infragistics.Win.UltraWinDock.DockableControlPane"/>
	/// <seealso cref="Infragistics.Win.UltraWinDock.ControlContainer"/>
	[ Serializable, TypeConverter( typeof( PaneBaseConverter ) ) ]
	public abstract class DockablePaneBase : KeyedSubObjectBase, ISerializable, ICloneable, IDeserializationCallback, ITabItem
	{
		#region Member Variables

		private UltraDockManager	manager = null;
		private readonly Guid		internalId;
		private string				internalIdString = null;

		private Guid		serializedDockedParentId = Guid.Empty;
		private Guid		serializedFloatingParentId = Guid.Empty;
		private int			floatingParentIndex = -1;
		private int			dockedParentIndex = -1;

		private const bool		ClosedDefault = false;
		private bool			closed = ClosedDefault;

		private DockableGroupPane	parentDocked;
		private DockableGroupPane	parentFloating;
		internal const int ParentIndexDefault = -1;
		private const bool MaximizedDefault = false;
		private bool maximized = MaximizedDefault;

		private const bool MinimizedDefault = false;
		private bool minimized = MinimizedDefault;

		private string     toolTipCaption = string.Empty;
		private string     text = string.Empty;

		private PaneSettings			settings = null;
		private PaneSettingsResolved	settingsResolved = null;

		internal static readonly Size DefaultSize = Size.Empty;

		internal static readonly Size  DefaultResolvedSize = new Size( 100, 100 );
		private Size			minimumSize = DefaultSize;
		private Size			maximumSize = DefaultSize;

		private string			toolTipTab = null;
		private string			textTab = null;

		private Infragistics.Win.AppStyling.StylePropertyCache	propertyCache = new Infragistics.Win.AppStyling.StylePropertyCache( Infragistics.Win.UltraWinDock.StyleUtils.PaneCachePropertyCount );

		private PaneMetrics	metrics = null;
		/// <summary>
		/// Cached dimensions for the docked pane
		/// </summary>
		private Size		dockedSize = Size.Empty;

		/// <summary>
		/// Cached dimensions for the floating pane
		/// </summary>
		private Size		floatingSize = Size.Empty;

			
		private bool	initialized = false;

		private bool	automaticallyGenerated = false;

		private bool	isBeingRepositioned = false;
		private bool	suspendPaneLayout = false;

		private bool	shouldUpdateSizeField;

		private Size	contentsAreaSize = Size.Empty;
		private Size	size = DefaultSize;
		private Size	displaySize = DefaultSize;

		private bool	isInView = false;

		private bool	isPromotingToParentGroup = false;

		private bool	synchronizingPaneSize = false;


		private object tabItemTagValue = null;

		#endregion Member Variables

		#region Constructor/Destructor

		#region Obsolete Deserialization constructor

		/// <summary>
		/// For internal use.
		/// </summary>
		/// <param name="internalId">For internal use.</param>
		/// <param name="floatingParentId">For internal use.</param>
		/// <param name="floatingIndex">For internal use.</param>
		/// <param name="dockedParentId">For internal use.</param>
		/// <param name="dockedIndex">For internal use.</param>
		protected DockablePaneBase( Guid internalId, Guid floatingParentId, int floatingIndex, Guid dockedParentId, int dockedIndex )
		{
			// An empty id is replaced with a fresh one, so every pane always has a unique,
			// non-empty InternalId that parents and lookups can rely on.
			if ( internalId == Guid.Empty )
				this.internalId = Guid.NewGuid( );
			else
				this.internalId = internalId;

			this.serializedFloatingParentId = floatingParentId;
			this.serializedDockedParentId = dockedParentId;
			this.floatingParentIndex = floatingIndex;
			this.dockedParentIndex = dockedIndex;
		}

		#endregion // Obsolete Deserialization constructor

		/// <summary>
		/// Initializes a new <see cref="DockablePaneBase"/> instance.
		/// </summary>
		protected DockablePaneBase( ) : this( ( string )null )	 
		{
		}

		/// <summary>
		/// Initializes a new <see cref="DockablePaneBase"/> instance.
		/// </summary>
		/// <param name="key">Key which can be later used to look up this pane in the containing <see cref="KeyedSubObjectsCollectionBase">collection</see>.</param>
		protected DockablePaneBase( string key ) : base( key )	 
		{
			this.internalId = Guid.NewGuid( );
		}

		/// <summary>
		/// Initializes a new <see cref="DockablePaneBase"/> instance.
		/// </summary>
		/// <param name="key">Key which can be later used to look up this pane in the containing <see cref="KeyedSubObjectsCollectionBase">collection</see>.</param>
		/// <param name="text">Text of this <see cref="DockablePaneBase"/> instance.</param>
		protected DockablePaneBase( string key, string text ) : this( key )
		{
			this.text = text;
		}

		/// <summary>
		/// Initializes a new <see cref="DockablePaneBase"/> instance.
		/// </summary>
		/// <param name="info">SerializationInfo instance 
		/// containing the information required to deserialize 
		/// the UltraDockManager instance</param>
		/// <param name="context">Context for this Serialization
		/// (see <see cref="System.Runtime.Serialization">System.Runtime.Serialization</see>)</param>
		protected DockablePaneBase( SerializationInfo info, StreamingContext context )
		{
			// Entries are matched by name, so unknown or missing names are skipped and the field
			// initializers remain as defaults. The constructor that creates a new id is not
			// chained, so an id comes only from the "Id" entry. Without one, internalId stays
			// Guid.Empty.
			SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while ( enumerator.MoveNext() )
			{
				switch ( enumerator.Name )
				{
					case "Tag" :
						DeserializeTag( enumerator.Current );
						break;
											
					case "Closed":
						this.closed = (bool) Shared.Serialization.Utils.DeserializeProperty( enumerator.Current, typeof( bool ), this.closed);
						break;
											
					case "Settings":
						this.settings = (PaneSettings) Shared.Serialization.Utils.DeserializeProperty( enumerator.Current, typeof( PaneSettings ), this.settings);
						break;
						
					case "Maximized":
						this.maximized = (bool) Shared.Serialization.Utils.DeserializeProperty( enumerator.Current, typeof( bool ), this.maximized);
						break;
											
					case "Minimized":
						this.minimized = (bool) Shared.Serialization.Utils.DeserializeProperty( enumerator.Current, typeof( bool ), this.minimized);
						break;
											
					case "MaximumSize":
						this.maximumSize = (Size) Shared.Serialization.Utils.DeserializeProperty( enumerator.Current, typeof( Size ), this.maximumSize);
						break;
											
					case "MinimumSize":
						this.minimumSize = (Size) Shared.Serialization.Utils.DeserializeProperty( enumerator.Current, typeof( Size ), this.minimumSize);
						break;
											
					case "Text":
						this.text = (string) Shared.Serialization.Utils.DeserializeProperty( enumerator.Current, typeof( string ), this.text);
						break;
											
					case "TextTab":
						this.textTab = (string) Shared.Serialization.Utils.DeserializeProperty( enumerator.Current, typeof( string ), this.textTab);
						break;
											
					case "ToolTipCaption":
						this.toolTipCaption = (string) Shared.Serialization.Utils.DeserializeProperty( enumerator.Current, typeof( string ), this.toolTipCaption);
						break;
											
					case "ToolTipTab":
						this.toolTipTab = (string) Shared.Serialization.Utils.DeserializeProperty( enumerator.Current, typeof( string ), this.toolTipTab);
						break;
											
					case "Id":
						this.internalId = (Guid) Shared.Serialization.Utils.DeserializeProperty( enumerator.Current, typeof( Guid ), this.internalId);
						break;
											
					case "FloatingParentId":
						this.serializedFloatingParentId = (Guid) Shared.Serialization.Utils.DeserializeProperty( enumerator.Current, typeof( Guid ), this.serializedFloatingParentId);
						break;
											
					case "DockedParentId":
						this.serializedDockedParentId = (Guid) Shared.Serialization.Utils.DeserializeProperty( enumerator.Current, typeof( Guid ), this.serializedDockedParentId);
						break;
											
					case "Size":
						this.size = (Size) Shared.Serialization.Utils.DeserializeProperty( enumerator.Current, typeof( Size ), this.size);
						break;
											
					case "FloatingSize":
						this.floatingSize = (Size) Shared.Serialization.Utils.DeserializeProperty( enumerator.Current, typeof( Size ), this.floatingSize);
						break;
											
					case "DockedSize":
						this.dockedSize = (Size) Shared.Serialization.Utils.DeserializeProperty( enumerator.Current, typeof( Size ), this.dockedSize);
						break;
											
					case "Key":
						this.Key = (string) Shared.Serialization.Utils.DeserializeProperty( enumerator.Current, typeof( string ), this.Key);
						break;
				}
			}
		}		

		#endregion // Constructor/Destructor

		#region Abstract Members

		/// <summary>
		/// Indicates whether the pane is currently the active pane.
		/// </summary>
		[ Browsable( false ) ]
		public abstract bool IsActive
		{
			get;
		}

		/// <summary>
		/// Indicates whether the pane is currently visible.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public abstract bool IsVisible
		{
			get;
		}

		/// <summary>
		/// Activates the pane.
		/// </summary>
		/// <returns>True if the pane was activated.</returns>
		public abstract bool Activate();

		/// <summary>
		/// Creates a new pane of the same type.
		/// </summary>
		protected internal abstract DockablePaneBase CreateNewPane();

		/// <summary>
		/// Hides the controls associated with the pane.
		/// </summary>
		protected internal abstract void HideControls();

		/// <summary>
		/// Returns the control that contains the pane.
		/// </summary>
		protected internal abstract DockControlBase ContainingControl
		{
			get;
		}

		/// <summary>
		/// Indicates whether the specified pane may be added to this pane.
		/// </summary>
		protected internal abstract bool CanParent( DockablePaneBase pane );

		#endregion // Abstract Members

		#region Props

		#region Manager Property

		/// <summary>
		/// Returns the <see cref="UltraDockManager"/> that owns this pane.
		/// </summary>
		/// <para><img src="images/dock_propGetManager.gif"></para>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UltraDockManager Manager
		{
			get
			{
				return manager;
			}
		}
		#endregion // Manager Property

		#region Closed Property

		/// <summary>
		/// Determines if the pane is closed. When true the pane will not be visible.
		/// </summary>
		/// <seealso cref="Infragistics.Win.UltraWinDock.DockablePaneBase.Close()"/>
		[ LocalizedDescription("LD_DockablePaneBase_P_Closed"), LocalizedCategory("LC_Appearance"), DefaultValue( false ), RefreshProperties( RefreshProperties.Repaint ) ]
		public virtual bool Closed
		{
			get
			{
				return this.closed;
			}
			set
			{
				// no change so we are done
				if ( this.closed == value )
					return;

				// The manager is captured once, so the Suspend and Resume calls below pair on the
				// same object even if handlers change the pane's manager.
				UltraDockManager mgr = this.Manager; // cache off the manager reference into a local variable

				try
				{
					if ( mgr != null )
						mgr.SuspendIsInViewEvents( );

					// Controls are hidden before the flag is set, while the pane still reports
					// itself as open.
					if ( value == true )
						this.HideControls( );

					this.closed = value;

					// When reopening, control visibility is refreshed only after closed is
					// cleared, because that update reads the new state.
					if ( value == false && mgr != null )
					{
						mgr.UpdateControlPaneVisibility( this );
					}

					// If Manager is not null, raise pane closed event on the manager.
					if ( mgr != null )
						mgr.OnPaneClosed( this );

					// A closed pane is out of view regardless of its parent. A reopened pane needs
					// its whole dock area re-evaluated, since siblings and tab selection may
					// change.
					if ( this.closed )
					{
						this.SetIsInView( false );
					}
					// Optimization.
					//
					else
					{
						if ( this.DockAreaPane != null )
							this.DockAreaPane.VerifyIsInViewState( true );
						else
							this.VerifyIsInViewState( );
					}
				}
				finally
				{
					if ( mgr != null )
						mgr.ResumeIsInViewEvents( false );
				}

				// The change notification is raised after in-view events resume, so listeners see
				// a consistent state.
				this.PropertyChanged( PropertyIds.Closed ); 
			}
		}
		#endregion // Closed Property

		#region Settings

		/// <summary>
		/// Provides access to the appearance and behavior properties for the pane.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note</b> Certain properties such as <see cref="Infragistics.Win.UltraWinDock.Appearance.CaptionAppearance"/> will only
		/// appear on the <see cref="Infragistics.Win.UltraWinDock.DefaultPaneSettings"/> object.</p>
		/// </remarks>
		[ LocalizedDescription("LD_DockablePaneBase_P_Settings"), LocalizedCategory("LC_Appearance"), DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public PaneSettings Settings
		{
			get
			{
				// Settings are created on first access, bound to the current manager if there is
				// one, and hooked for change notifications. HasSettings reports whether this has
				// happened without creating them.
				if ( this.settings == null )
				{
					this.settings = new PaneSettings();

					if ( this.Manager != null )
						this.settings.InitControl( this.Manager );

					this.settings.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				return this.settings;
			}
		}

		/// <summary>
		/// Returns true if the pane has its own <see cref="Infragistics.Win.UltraWinDock.PaneSettings"/> instance.
		/// </summary>
		/// <remarks>
		/// <p class="body">All panes have their own <see cref="Infragistics.Win.UltraWinDock.PaneSettings"/> instance created at design time. Run time create panes will not create
		/// a <see cref="Infragistics.Win.UltraWinDock.PaneSettings"/> instance until the <see cref="Infragistics.Win.UltraWinDock.DockablePaneBase.Settings"/> property is accessed.</p>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.UltraWinDock.PaneSettings"/>
		/// <seealso cref="Infragistics.Win.UltraWinDock.DockablePaneBase.Settings"/>
		/// <seealso cref="Infragistics.Win.UltraWinDock.DockablePaneBase.SettingsResolved"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false ), EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public bool HasSettings
		{
			get
			{
				return null != this.settings;
			}
		}

		/// <summary>
		/// Used by property persistence providers to determine if the property should be serialized for the property page.
		/// </summary>
		/// <returns>Flag indicating if property should be persisted</returns>
		protected bool ShouldSerializeSettings()
		{
			return this.settings != null && this.settings.ShouldSerialize();
		}

		/// <summary>
		/// Reset the <see cref="DockablePaneBase.Settings"/> property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetSettings()
		{
			if ( this.settings != null )
				this.settings.Reset();
		}

		#endregion // Settings

		#region SettingsResolved

		/// <summary>
		/// Returns a <see cref="Infragistics.Win.UltraWinDock.PaneSettingsResolved"/> object that you can use to determine the resolved settings for the pane.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false ) ]
		public PaneSettingsResolved SettingsResolved
		{
			get
			{
				if ( settingsResolved == null )
					settingsResolved = new PaneSettingsResolved( this );

				return settingsResolved;
			}
		}
		#endregion // SettingsResolved

		#region DockAreaPane Accessor

		/// <summary>
		/// Returns the containing dock area.
		/// </summary>
		/// <para><img src="images/dock_propGeneric.gif"></para>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public DockAreaPane DockAreaPane
		{
			get
			{
				if ( this is DockAreaPane )
					return (DockAreaPane)this;
					
				DockableGroupPane parent = this.Parent;

				if ( parent != null )
					return parent.DockAreaPane;
					
				return null;
			}
		}
		#endregion // DockAreaPane Accessor

		#region Index Accessor

		/// <summary>
		/// Returns the zero-based index of the pane within its containing collection
		/// </summary>
		/// <seealso cref="DockablePaneBase.Parent"/>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public int Index
		{
			get
			{
				DockableGroupPane parent = this.Parent;

				// -1 also covers the case where the primary collection names a group but the pane
				// is not in that group's Panes.
				if ( null != parent &&  
					parent.Panes.Contains( this ) )					
					return parent.Panes.IndexOf( this );

				return -1;
			}
		}
		#endregion Index Accessor

		#region ParentGroup Accessor

		/// <summary>
		/// Returns the parent of this pane or null if the pane has no parent
		/// </summary>
		/// <para><img src="images/dock_propGeneric.gif"></para>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public DockableGroupPane Parent
		{
			get
			{
				// The parent is derived from the primary collection. Being in any other collection
				// does not give the pane a parent.
				DockablePanesCollection panesCollection = base.PrimaryCollection as DockablePanesCollection;
				if ( panesCollection != null )
					return panesCollection.Group;

				return null;
			}
		}
		#endregion // ParentGroup Accessor

		#region Element Accessor

		/// <summary>
		/// Returns the top <see cref="PaneUIElement">element</see> this pane is associated with
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public PaneUIElement Element
		{
			get
			{
				if ( this.Manager == null )
					return null;

				return this.Manager.GetPaneUIElement( this, false );
			}
		}
		#endregion // Element Accessor

		#region IsSelectedTab Property
		/// <summary>
		/// Property used to determine if the Pane is currently the visible pane within it's Parent's collection.  When set to true, the this pane will bring itself into view if it is contained in a collection that is in tab mode.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool IsSelectedTab
		{ 
			get
			{
				return this.Parent != null && this.Parent.SelectedTabPane == this;
			}
			set
			{
				// ok to call 'Activate' on unpinned panes.
				//
				if ( this.IsUnpinned )
					return;

				// if we don't have a parent throw an exception
				if ( this.Parent == null )
					throw new NotSupportedException( Shared.SR.GetString( "LE_V2_Exception_8" ) );

				if ( value == true )
				{
					this.Parent.SelectedTabPane = this;
				}
				else
				{
					// Deselecting a tab that is not selected does nothing. Otherwise selection
					// moves to the first visible pane, or to the next visible pane when this one
					// is already first.
					if ( this != this.Parent.SelectedTabPane )
						return;

					if ( this != this.Parent.FirstVisiblePane )
						this.Parent.SelectedTabPane = this.Parent.FirstVisiblePane;
					else
						this.Parent.SelectedTabPane = this.Parent.GetNextVisiblePane( this );
				}
			}
		}
		#endregion // IsSelectedTab Property

		#region MinimumSize

		/// <summary>
		/// The minimum size that the associated control will be sized to.
		/// </summary>
		[ LocalizedDescription("LD_DockablePaneBase_P_MinimumSize"), LocalizedCategory("LC_Appearance") ]
		public Size MinimumSize
		{
			get
			{
				return this.minimumSize;
			}
			set
			{
				if ( this.minimumSize == value )
					return;

				// DefaultSize is Size.Empty, so this rejects any negative component. Zero is
				// allowed and means no minimum.
				if ( value.Width < DefaultSize.Width || value.Height < DefaultSize.Height )
					throw new ArgumentOutOfRangeException( string.Format( Shared.SR.GetString( "LE_V2_Exception_9" ), DefaultSize ) );


				this.minimumSize = value;
				this.PropertyChanged( PropertyIds.MinimumSize );
			}
		}
				
		/// <summary>
		/// Used by property persistence providers to determine if the property should be serialized for the property page.
		/// </summary>
		/// <returns>Flag indicating if property should be persisted</returns>
		protected bool ShouldSerializeMinimumSize()
		{
			return this.minimumSize != DefaultSize;
		}

		/// <summary>
		/// Reset the <see cref="DockablePaneBase.MinimumSize"/> property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMinimumSize()
		{
			this.MinimumSize = DefaultSize;
		}
		#endregion // MinimumSize

		#region MaximumSize

		/// <summary>
		/// The maximum size that the associated contol will be sized to.
		/// </summary>
		[ LocalizedDescription("LD_DockablePaneBase_P_MaximumSize"), LocalizedCategory("LC_Appearance") ]
		public Size MaximumSize
		{
			get
			{
				return this.maximumSize;
			}
			set
			{
				if ( this.maximumSize == value )
					return;

				// Same rule as MinimumSize: components must be at least 0, and 0 means no limit.
				if ( value.Width < DefaultSize.Width || value.Height < DefaultSize.Height )
					throw new ArgumentOutOfRangeException( string.Format( Shared.SR.GetString( "LE_V2_Exception_10" ), DefaultSize ) );

				this.maximumSize = value;
				this.PropertyChanged( PropertyIds.MaximumSize );
			}
		}
				
		/// <summary>
		/// Used by property persistence providers to determine if the property should be serialized for the property page.
		/// </summary>
		/// <returns>Flag indicating if property should be persisted</returns>
		protected bool ShouldSerializeMaximumSize()
		{
			return this.maximumSize != DefaultSize;
		}

		/// <summary>
		/// Reset the <see cref="DockablePaneBase.MaximumSize"/> property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMaximumSize()
		
		{
			this.MaximumSize = DefaultSize;
		}
		#endregion // MaximumSize

		#region MinimumSizeResolved
		/// <summary>
		/// Returns the ResolvedMinimumSize
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public virtual Size MinimumSizeResolved
		{
			get
			{
				// The user minimum is raised so that a shown caption or sliding group button
				// always fits across its thickness. A vertical caption widens the minimum width; a
				// horizontal one raises the minimum height. The other dimension is left as set.
				Size minimumSizeResolved = this.ActualMinimumSize;
				
				// Without a visible caption, nothing besides the configured minimum constrains the
				// pane.
				if ( this.SettingsResolved.ShowCaption != DefaultableBoolean.True )
					return minimumSizeResolved;

				if ( this.PaneStyle == ChildPaneStyle.SlidingGroup )
				{
					Size slidingGroupSize = this.Metrics.SlidingGroupSize;
				
					if ( this.HasVerticalSlidingGroupButton )
					{
						if ( minimumSizeResolved.Width < slidingGroupSize.Width )
							minimumSizeResolved.Width = slidingGroupSize.Width;
					}
					else
					{
						if ( minimumSizeResolved.Height < slidingGroupSize.Height )
							minimumSizeResolved.Height = slidingGroupSize.Height;
					}
				}
				else
				{
					Size captionSize = this.Metrics.CaptionSize;

					if ( this.HasVerticalCaption )
					{
						if ( minimumSizeResolved.Width < captionSize.Width )
							minimumSizeResolved.Width = captionSize.Width;
					}
					else
					{
						if ( minimumSizeResolved.Height < captionSize.Height )
							minimumSizeResolved.Height = captionSize.Height;
					}
				}
				
				return minimumSizeResolved;
			}
		}
		#endregion // MinimumSizeResolved

		#region MaximumSizeResolved
		/// <summary>
		/// Returns the ResolvedMaximumSize
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public virtual Size MaximumSizeResolved
		{
			get
			{
				return this.ActualMaximumSize;
			}
		}
		#endregion // MaximumSizeResolved

		#region ActualMinimumSize
		/// <summary>
		/// Returns the actual minimum size
		/// </summary>
		protected internal virtual Size ActualMinimumSize
		{
			get
			{
				return this.MinimumSize;
			}
		}
		#endregion // ActualMinimumSize

		#region ActualMaximumSize
		/// <summary>
		/// Returns the actual maximum size
		/// </summary>
		protected internal virtual Size ActualMaximumSize
		{
			get
			{
				return this.MaximumSize;
			}
		}
		#endregion // ActualMaximumSize

		#region Text

		/// <summary>
		/// Returns the text of the pane.
		/// </summary>
		[ LocalizedDescription("LD_DockablePaneBase_P_Text"), LocalizedCategory("LC_Appearance"), DefaultValue(""), Localizable( true ) ]
		public string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				if ( this.text == value )
					return;

				this.text = value;

				if ( this.Manager != null )
				{
					TabManagerBase tabInfo = this.Manager.GetOwningTabInfo( this );

					if ( tabInfo != null )
						tabInfo.DirtyTabItem( this, true, true, false );
				}

				PropertyChanged( PropertyIds.Text );
			}
		}
				
		/// <summary>
		/// Text to be used for display when the pane is unpinned (displayed as a tab). If null then Text will be used.
		/// </summary>
		/// <seealso cref="Infragistics.Win.UltraWinDock.DockablePaneBase.Text"/>
		/// <seealso cref="Infragistics.Win.UltraWinDock.DockablePaneBase.TextTabResolved"/>
		[ LocalizedDescription("LD_DockablePaneBase_P_TextTab"), LocalizedCategory("LC_Appearance"), DefaultValue((string)null), Localizable( true ) ]
		public string TextTab
		{
			get
			{
				return this.textTab;
			}
			set
			{
				if ( this.textTab == value )
					return;

				this.textTab = value;

				if ( this.Manager != null )
				{
					TabManagerBase tabInfo = this.Manager.GetOwningTabInfo( this );

					if ( tabInfo != null )
						tabInfo.DirtyTabItem( this, true, true, false );
				}

				PropertyChanged( PropertyIds.TextTab );
			}
		}
		
		/// <summary>
		/// Returns the <see cref="Infragistics.Win.UltraWinDock.DockablePaneBase.Text"/> or possibly the <see cref="Infragistics.Win.UltraWinDock.DockablePaneBase.TextTab">TextTab</see>
		/// if it is assinged
		/// </summary>
		/// <seealso cref="Infragistics.Win.UltraWinDock.DockablePaneBase.Text"/>
		/// <seealso cref="Infragistics.Win.UltraWinDock.DockablePaneBase.TextTab"/>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public string TextTabResolved
		{
			get
			{
				if ( this.TextTab == null )
					return this.Text;
				else
					return this.TextTab;
			}
		}
		#endregion // Text

		#region ToolTipTab

		/// <summary>
		/// The tooltip used when <see cref="Infragistics.Win.UltraWinDock.DefaultPaneSettings.ShowDefaultTabToolTips"/> is true. If null the ToolTipCaption will be used.
		/// </summary>
		[ LocalizedDescription("LD_DockablePaneBase_P_ToolTipTab"), LocalizedCategory("LC_Appearance"), DefaultValue((string)null), Localizable( true ) ]
		public string ToolTipTab
		{
			get
			{
				return this.toolTipTab;
			}
			set
			{
				if ( this.toolTipTab == value )
					return;

				this.toolTipTab = value;

				this.PropertyChanged( PropertyIds.ToolTipTab );
			}
		}
		#endregion // ToolTipTab

		#region ToolTipCaption

		/// <summary>
		/// The tooltip used when <see cref="Infragistics.Win.UltraWinDock.DefaultPaneSettings.ShowDefaultToolTips"/> is true.
		/// </summary>
		[ LocalizedDescription("LD_DockablePaneBase_P_ToolTipCaption"), LocalizedCategory("LC_Appearance"), DefaultValue(""), Localizable( true ) ]
		public string ToolTipCaption
		{
			get
			{
				return this.toolTipCaption;
			}
			set
			{
				if ( this.toolTipCaption == value )
					return;

				this.toolTipCaption = value;

				this.PropertyChanged( PropertyIds.ToolTipCaption );
			}
		}
		#endregion // ToolTipCaption

		#region DockedState

		/// <summary>
		/// Determines the docking state of the pane.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public DockedState DockedState
		{
			get
			{
				DockAreaPane dockArea = this.DockAreaPane;

				// DockedState needs a dock area. Panes not yet placed in one throw, and so do the
				// members that read it, such as Pin, Unpin and DisplaysButtons.
				if ( dockArea == null )
				{
					throw new NotSupportedException( Shared.SR.GetString( "LE_V2_Exception_11" ) );
				}

				return dockArea.DockedLocation == DockedLocation.Floating ? Infragistics.Win.UltraWinDock.DockedState.Floating : Infragistics.Win.UltraWinDock.DockedState.Docked;
			}
		}
		#endregion // DockedState

		#region Maximized
		/// <summary>
		/// Determines if this pane is maximized within the pane group.  Only one pane is maximized at a time.  When this pane is maximized,
		/// the group's Maximized property will also be set.
		/// </summary>
		/// <seealso cref="Infragistics.Win.UltraWinDock.DockableGroupPane.MaximizedChild"/>
		[ LocalizedDescription("LD_DockablePaneBase_P_Maximized"), LocalizedCategory("LC_Appearance"), DefaultValue( MaximizedDefault  ) ]
		public bool Maximized
		{
			get
			{
				return this.maximized;
			}
			set
			{
				if ( this.maximized == value )
					return;
				
				// Maximized and minimized are exclusive for a pane. Maximizing clears minimized
				// directly, without raising a separate Minimized change.
				this.maximized = value;

				// setting maximized but the pane is minimized so we need to turn
				// it off.
				if ( value && this.minimized )
					this.minimized = false;

				// VerifyPaneStates should be called after setting the maximized state
				// so since we are setting it and we have a parent group we need to 
				// call its verify state so it can determine if it resulted in 
				// any changes that affect the visibility of itself or other panes 
				// within it
				if ( this.Parent != null )
					this.Parent.VerifyIsInViewState( true );


				this.PropertyChanged( PropertyIds.Maximized );
			}
		}
		#endregion // Maximized

		#region MaximizedResolved
		/// <summary>
		/// Determines if this pane maximized within the parent
		/// </summary>
		/// <seealso cref="DockableGroupPane.GetMaximizedPane"/>
		/// <seealso cref="DockableGroupPane.ChildPaneStyle"/>
		/// <seealso cref="Maximized"/>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public bool MaximizedResolved
		{
			get
			{
				ChildPaneStyle style = this.PaneStyle;

				// Cannot maximize/minimize tab group panes.
				//
				if (ChildPaneStyle.TabGroup == style ||
					ChildPaneStyle.SlidingGroup == style)
					return false;

				// A pane the parent treats as minimized never reports itself maximized, even when
				// the Maximized flag is still set.
				if ( this.MinimizedResolved == true )
					return false;

				return this.Maximized;
			}
		}
		#endregion // MaximizedResolved

		#region Minimized
		/// <summary>
		/// Determines if this pane is minimized within the pane group.
		/// </summary>
		/// <seealso cref="Infragistics.Win.UltraWinDock.DockableGroupPane.SyncMinimizedStates"/>
		/// <seealso cref="Infragistics.Win.UltraWinDock.PaneSettings.AllowMinimize"/>
		[ LocalizedDescription("LD_DockablePaneBase_P_Minimized"), LocalizedCategory("LC_Appearance"), DefaultValue( false ) ]
		public bool Minimized
		{
			get
			{
				return this.minimized;
			}
			set
			{
				if ( this.minimized == value )
					return;

				this.minimized = value;

				// VerifyPaneStates should be called after setting the minimized state
				// so since we are setting it and we have a parent group we need to 
				// call its verify state so it can determine if it resulted in 
				// any changes that affect the visibility of itself or other panes 
				// within it
				if ( this.Parent != null )
					this.Parent.VerifyIsInViewState( true );


				this.PropertyChanged( PropertyIds.Minimized );
			}
		}
		#endregion // Minimized

		#region MinimizedResolved
		/// <summary>
		/// Determines if the pane is minimized. When MinimizeResolved is true Maximized should always be false.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public bool MinimizedResolved
		{
			get
			{
				ChildPaneStyle style = this.PaneStyle;

				// Cannot maximize/minimize tab group panes.
				//
				if (ChildPaneStyle.TabGroup == style ||
					ChildPaneStyle.SlidingGroup == style)
					return false;

				DockableGroupPane parent = this.Parent;

				// The parent decides the effective minimized state. It can differ from the
				// Minimized flag, for example when the group has to keep some pane open.
				if ( parent != null )
					return parent.IsPaneMinimized( this );
				
				return this.Minimized;
			}
		}
		#endregion // MinimizedResolved

		#region NestDepth
		/// <summary>
		/// Returns the depth of this pane in relation to its parents
		/// </summary>
		[ Browsable( false ) ]
		public int NestDepth
		{
			get
			{
				if ( this.Parent == null )
					return 0;

				return this.Parent.NestDepth + 1;
			}
		}
		#endregion // NestDepth

		#region ActualSize
		/// <summary>
		/// Returns the actual size of the pane based on its rect
		/// </summary>
		[  DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public Size ActualSize
		{
			get
			{
				UIElement element = this.Element;

				// Before a UI element exists, the actual size is Size.Empty rather than the
				// desired size.
				if ( element == null )
					return Size.Empty;

				return element.Rect.Size;
			}
		}
		#endregion // ActualSize

		#region ParentDocked
		/// <summary>
		/// Gets the <see cref="DockableGroupPane"/> that this pane belongs in when it is docked; 
		/// use ReferenceEquals() to determine if this pane is currently in this group.
		/// </summary>
		/// <seealso cref="DockablePaneBase.ParentFloating"/>
		[ Browsable( false ) ]
		public DockableGroupPane ParentDocked
		{
			get
			{
				// The parent group is resolved lazily from the stored id. This lets a deserialized
				// pane find its group once all panes exist. It requires a non-null Manager
				// whenever a non-empty id is stored.
				if ( this.parentDocked == null &&
					this.ParentDockedId != Guid.Empty )
					this.parentDocked = this.Manager.PaneFromId( this.ParentDockedId ) as DockableGroupPane;

				return this.parentDocked;
			}
		}
		#endregion // ParentDocked

		#region ParentFloating
		/// <summary>
		/// Gets the <see cref="DockableGroupPane"/> that this pane belongs in when it is floating; 
		/// use ReferenceEquals() to determine if this pane is currently in this group.
		/// </summary>
		/// <seealso cref="DockablePaneBase.ParentDocked"/>
		[ Browsable( false ) ]
		public DockableGroupPane ParentFloating
		{
			get
			{
				if ( this.parentFloating == null &&
					this.ParentFloatingId != Guid.Empty )
					this.parentFloating = this.Manager.PaneFromId( this.ParentFloatingId ) as DockableGroupPane;

				return this.parentFloating;
			}
		}
		#endregion // ParentFloating

		#region InternalId
		/// <summary>
		/// For internal use.
		/// </summary>
		protected internal Guid InternalId
		{
			get
			{
				return this.internalId;
			}
		}
		#endregion // InternalId

		#region InternalIdString
		internal string InternalIdString
		{
			get
			{
				if ( this.internalIdString == null )
					this.internalIdString = this.internalId.ToString();

				return this.internalIdString;

            }
		}
		#endregion // InternalIdString

		#region ParentDockedIndex
		internal int ParentDockedIndex
		{
			get
			{
				return this.dockedParentIndex;
			}
		}
		#endregion // ParentDockedIndex

		#region ParentFloatingIndex
		internal int ParentFloatingIndex
		{
			get
			{
				return this.floatingParentIndex;
			}
		}
		#endregion // ParentFloatingIndex

		#region ParentDockedId
		internal Guid ParentDockedId
		{
			get
			{
				// Until a parent object is attached, the id read during deserialization or
				// construction is reported. This keeps round-tripping stable for panes whose
				// parent has not been resolved yet.
				if ( this.parentDocked == null )
					return this.serializedDockedParentId;

				return this.parentDocked.InternalId;
			}
		}
		#endregion // ParentDockedId

		#region ParentFloatingId
		internal Guid ParentFloatingId
		{
			get
			{
				if ( this.parentFloating == null )
					return this.serializedFloatingParentId;

				return this.parentFloating.InternalId;
			}
		}
		#endregion // ParentFloatingId

		#region SetParentFloating
		internal void SetParentFloating( DockableGroupPane pane )
		{
			this.parentFloating = pane;

			// The object and the id are kept in step, so ParentDockedId and ParentFloatingId never
			// report a stale group after the parent is cleared.
			if ( pane == null )
				this.serializedFloatingParentId = Guid.Empty;
			else
				this.serializedFloatingParentId = pane.InternalId;

		}
		#endregion // SetParentFloating

		#region SetParentDocked
		internal void SetParentDocked( DockableGroupPane pane )
		{
			this.parentDocked = pane;

			if ( pane == null )
				this.serializedDockedParentId = Guid.Empty;
			else
				this.serializedDockedParentId = pane.InternalId;
		}
		#endregion // SetParentDocked

		#region HasParent
		internal bool HasParent
		{
			get
			{
				return null != this.Parent;
			}
		}
		#endregion // HasParent

		#region IsUnpinned
		/// <summary>
		/// Determines whether this pane is pinned.  Derived classes that support <see cref="Pin"/>/Unpin should override this value to include the proper logic.
		/// </summary>
		protected internal virtual bool IsUnpinned
		{
			get
			{
				return false;
			}
		}
		#endregion // IsUnpinned
		
		#region PaneStyle
		/// <summary>
		/// For internal use, may be refactored into a different object in the near future.  Returns the style of the pane based on its parent.  This property
		/// will never return the value PaneStyle.MinimizedGroup or GroupStyle.SlidingGroup.
		/// </summary>
		internal ChildPaneStyle PaneStyle
		{
			get
			{
				// Unpinned panes and MDI-child panes are laid out standalone. They are treated as
				// a vertical split regardless of their parent's style.
				if ( this.IsUnpinned ||
					this.IsVisibleInMdiChild )
					return ChildPaneStyle.VerticalSplit;

				
				if ( this.Parent == null )
					return ChildPaneStyle.HorizontalSplit;

				return this.Parent.ChildPaneStyle;
			}
		}
		#endregion // PaneStyle

		#region CaptionLocation
		/// <summary>
		/// For internal use, may be refactored into a different object in the near future.  Returns the location of the caption for this pane based on it's maximized state and style.
		/// </summary>
		internal Location CaptionLocation
		{
			get
			{
				GroupSettingsResolved resolved = this.ParentGroupSettingsResolved;

				if ( resolved == null )
					return Location.Default;

				// A parentless pane that does have group settings, such as a dock area overriding
				// ParentGroupSettingsResolved, uses the group's caption location as is.
				if ( this.Parent == null )
					return resolved.CaptionLocation;

				// If the pane style is unpinned use Top.
				if (this.IsUnpinned)
					return Location.Top;

				switch ( this.PaneStyle )
				{
					// Minimized panes in a split collapse along the split axis. The caption moves
					// to the left edge in a vertical split and to the top in a horizontal split,
					// so the remaining strip can still show it.
					case ChildPaneStyle.VerticalSplit:
						if ( this.MinimizedResolved )
							return Location.Left;
						break;
					case ChildPaneStyle.HorizontalSplit:
						if ( this.MinimizedResolved )
							return Location.Top;
						break;
				}

				return resolved.CaptionLocation;
			}
		}
		#endregion // CaptionLocation
		
		#region ParentGroupSettingsResolved

		/// <summary>
		/// For internal use, may be refactored into a different object in the near future.  Returns the GroupSettingsResolved object used to provide settings
		/// for this pane based on when its parent is set to.  Returns null by default. For DockableGroupPane this property is overriden to return the 
		/// settings for the floater or dock.
		/// </summary>
		protected internal virtual GroupSettingsResolved ParentGroupSettingsResolved
		{
			get
			{
				if (this.Parent != null)
					return this.Parent.GroupSettingsResolved;

				return null;
			}
		}
		#endregion // ParentGroupSettingsResolved

		#region Metrics
		/// <summary>
		/// For internal use.
		/// </summary>
		protected internal virtual PaneMetrics Metrics
		{
			get
			{
				if ( this.metrics == null )
					this.metrics = new PaneMetrics( this );

				return this.metrics;
			}
		}
		#endregion // Metrics

		#region HasVerticalCaption
		internal bool HasVerticalCaption
		{
			get
			{
				if ( SettingsResolved.ShowCaption == DefaultableBoolean.False )
					return false;

				Location pos = this.CaptionLocation;
				return pos == Location.Left || pos == Location.Right;
				
			}
		}
		#endregion // HasVerticalCaption

		#region HasVerticalSlidingGroupButton
		internal bool HasVerticalSlidingGroupButton
		{
			get
			{
				if ( this.PaneStyle != ChildPaneStyle.SlidingGroup )
					return false;

				GroupSettingsResolved groupResolved = this.ParentGroupSettingsResolved;

				if ( groupResolved == null )
					return false;

				return groupResolved.SlidingGroupOrientation == DefaultableOrientation.Vertical;
			}
		}
		#endregion // HasVerticalSlidingGroupButton

		#region Tab
		internal ITabItem Tab
		{
			get
			{
				return this;
			}
		}
		
		#endregion // Tab

		#region IsAncestorClosed
		/// <summary>
		/// Callback to determine if one of this object's ancestors is closed.
		/// </summary>
		internal bool IsAncestorClosed
		{
			get
			{
				DockableGroupPane parent = this.Parent;
				while ( parent != null )
				{
					if ( parent.Closed )
						return true;

					parent = parent.Parent;
				}

				return false;
			}
		}
		#endregion // IsAncestorClosed

		#region IsBeingRepositioned
		/// <summary>
		/// For internal use.  Used by <see cref="Infragistics.Win.UltraWinDock.UltraDockManager"/> while determining 
		/// the <see cref="DockPanelLocation"/> for a pane that is being moved.
		/// </summary>
		internal bool IsBeingRepositioned
		{
			get
			{
				return this.isBeingRepositioned;
			}
			set
			{
				this.isBeingRepositioned = value;
			}
		}
		#endregion // IsBeingRepositioned

		#region IsPromotingToParentGroup
		/// <summary>
		/// Callback used to determine if a pane is currently being added to its parent as a result of a promotion.
		/// This allows a control's visibility to be unaffected during the promotion.
		/// </summary>
		internal bool IsPromotingToParentGroup
		{
			get
			{
				return this.isPromotingToParentGroup;
			}
			set
			{
				this.isPromotingToParentGroup = value;
			}
		}
		#endregion // IsPromotingToParentGroup

		#region DockedSize
		/// <summary>
		/// Stores the <see cref="Size"/> of the pane for when it is docked.
		/// </summary>
		internal System.Drawing.Size DockedSize 
		{ 
			get
			{
				return this.dockedSize;
			}
		}
		#endregion // DockedSize

		#region FloatingSize
		/// <summary>
		/// Stores the <see cref="Size"/> of the pane for when it is floating.
		/// </summary>
		internal System.Drawing.Size FloatingSize 
		{ 
			get
			{
				return this.floatingSize;
			}
			set
			{
				this.floatingSize = value;
			}
		}
		#endregion // FloatingSize

		#region IsVisibleInUnpinnedTabArea

		/// <summary>
		/// Callback that determines if the pane is allowed to be part of the unpinned tab list.
		/// </summary>
		internal bool IsVisibleInUnpinnedTabArea
		{
			get
			{
				if ( this.IsUnpinned == false )
					return false;

				if ( this.IsVisibleInMdiChild == true )
					return false;

				// Unpinned panes outside MDI are included while they are open.
				return !this.Closed;
			}
		}
		#endregion // IsVisibleInUnpinnedTabArea

		#region IsVisibleInDockArea

		/// <summary>
		/// Returns a flag indicating whether the pane should be displayed in a DockArea.
		/// </summary>
		internal bool IsVisibleInDockArea
		{
			get
			{
				// A pane appears in a dock area only when it is pinned, open, has no closed
				// ancestor and is not an MDI child.
				if ( this.IsUnpinned == true )
					return false;

				if ( this.Closed == true )
					return false;

				if ( this.IsAncestorClosed == true )
					return false;

				if ( this.IsVisibleInMdiChild == true )
					return false;

				return true;
			}
		}

		#endregion // IsVisibleInDockArea

		#region IsVisibleInMdiChild
		/// <summary>
		/// Callback to determine if the control pane instance should be visible in the owner's mdi child.
		/// </summary>
		internal bool IsVisibleInMdiChild
		{
			get
			{
				DockableControlPane mdiPane = this as DockableControlPane;

				if ( mdiPane == null )
					return false;

				if ( mdiPane.IsMdiChild == false )
					return false;

				return !this.Closed;
			}
		}
 
		#endregion // IsVisibleInMdiChild

		#region ShouldUpdateSizeField
		internal bool ShouldUpdateSizeField
		{
			get
			{
				return shouldUpdateSizeField;
			}

			set
			{
				this.shouldUpdateSizeField = value;
			}
		}
		#endregion // ShouldUpdateSizeField

		#region SetIsInView
		internal void SetIsInView(bool isInView)
		{
			// OnIsInViewChanged runs only on a real transition, so repeated checks do not cause
			// repeated notifications.
			if (this.isInView != isInView)
			{
				this.isInView = isInView;
				this.OnIsInViewChanged();
			}

		} 
		#endregion // SetIsInView

		#region OnIsInViewChanged
		internal virtual void OnIsInViewChanged()
		{
		}
		#endregion // OnIsInViewChanged

		#region CalculateIsInView
		internal virtual bool CalculateIsInView()
		{
			if (this.closed)
				return false;

			if (this.MinimizedResolved)
				return false;

			if (this.Manager == null || 
				!this.Manager.Visible)
				return false;

			DockableGroupPane groupPane = this.Parent;
			if (groupPane != null)
			{
				// While a sibling is maximized, every other child of the group is out of view.
				if (groupPane.MaximizedChild != null && groupPane.MaximizedChild != this)
					return false;

				switch (groupPane.ChildPaneStyle)
				{
					case ChildPaneStyle.VerticalSplit:
					case ChildPaneStyle.HorizontalSplit:
						return groupPane.IsInViewInternal;
					case ChildPaneStyle.TabGroup:
					case ChildPaneStyle.SlidingGroup:
						// In tab and sliding groups, only the selected child is in view.
						return groupPane.IsInViewInternal && this == groupPane.SelectedTabPane;
				}
			}

			// Use the virtual method so data-bound panes could override this.
			//
			return IsVisible;
		}
		#endregion // CalculateIsInView

		#region VerifyIsInViewState
		internal void VerifyIsInViewState()
		{
			this.VerifyIsInViewState( false );
		}

		internal void VerifyIsInViewState(bool recursive)
		{
			this.SetIsInView(this.CalculateIsInView());

			// The recursive pass updates the group before its children, because a child's result
			// reads the parent's IsInViewInternal.
			if (recursive && this is DockableGroupPane)
			{
				DockableGroupPane groupPane = this as DockableGroupPane;

				for (int i = 0, count = groupPane.Panes.Count; i < count; i++)
					groupPane.Panes[i].VerifyIsInViewState(recursive);
			}			
		}
		#endregion // VerifyIsInViewState

		#region IsInViewInternal
		internal bool IsInViewInternal
		{
			get
			{
				return this.isInView;
			}
		}
		#endregion // IsInViewInternal

		#region IsInitialized
		/// <summary>
		/// Returns true if the pane has been created in InitializeLayout
		/// </summary>
		[ Browsable( false ) ]
		public bool IsInitialized
		{
			get
			{
				return this.initialized;
			}
		}
		#endregion // IsInitialized

		#region Initialized
		internal void Initialized()
		{
			this.initialized = true;
		}
		#endregion // Initialized

		#region UIRole

		/// <summary>
		/// Returns the resolved appearance for the pane.
		/// </summary>
		/// <para><img src="images/dock_propGetAppearance.gif"></para>
		protected internal virtual UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole(this.manager, StyleUtils.Role.DockMgrPane);
			}
		}

		#endregion // UIRole

		#region UIRoleContentArea
		/// <summary>
		/// Returns the UIRole used to resolve the appearance for the content area of the pane.
		/// </summary>
		protected internal virtual UIRole UIRoleContentArea
		{
			get
			{
				return StyleUtils.GetRole(this.manager, StyleUtils.Role.DockMgrPaneContent);
			} 
		}
		#endregion // UIRoleContentArea

		#region UIRoleCaption

		/// <summary>
		/// Determines which Role property on the <see cref="StyleUtils"/> will be used to get the resolved appearance for the caption of the pane.
		/// </summary>
		internal UIRole UIRoleCaption
		{
			get 
			{
				bool isFloatingCaption = this.manager != null
					? this.manager.IsFloatingDockAreaCaption( this ) 
					: false;

				bool isVertical = this.HasVerticalCaption;

				StyleUtils.Role roleType;

				if ( !isFloatingCaption )
					roleType = isVertical ? StyleUtils.Role.PaneCaptionVert : StyleUtils.Role.PaneCaptionHorz;
				else
					roleType = isVertical ? StyleUtils.Role.FloatingWindowCaptionVert : StyleUtils.Role.FloatingWindowCaptionHorz;

				return StyleUtils.GetRole(this.manager, roleType);
			}
		}
		#endregion // UIRoleCaption

		#region UIRoleSlidingGroupHeader

		/// <summary>
		/// Determines which Role property on the <see cref="StyleUtils"/> will be used to get the resolved appearance for the sliding group header.
		/// </summary>
		internal UIRole UIRoleSlidingGroupHeader
		{
			get 
			{ 
				if (this.Parent == null)
					return StyleUtils.GetRole(this, StyleUtils.Role.SlidingGroupHeader); 
				else
					return this.Parent.UIRoleChildSlidingGroupHeader;
			}
		}
		#endregion // UIRoleSlidingGroupHeader

		#region Prop Cache Helpers

		internal Infragistics.Win.UltraWinDock.StyleUtils.CachedProperty PropContentAreaBorder
		{
			get
			{
				if (this is DockableControlPane)
					return Infragistics.Win.UltraWinDock.StyleUtils.CachedProperty.BorderControlPane;
				else if (this is DockAreaPane)
					return Infragistics.Win.UltraWinDock.StyleUtils.CachedProperty.BorderDockArea;
				else
					return Infragistics.Win.UltraWinDock.StyleUtils.CachedProperty.BorderGroupPane;
			}
		}

		internal Infragistics.Win.UltraWinDock.StyleUtils.CachedProperty PropCaptionBorder
		{
			get
			{
				bool isVertical = this.HasVerticalCaption;
				if (manager != null && manager.IsFloatingDockAreaCaption(this))
				{
					if (!isVertical)
						return Infragistics.Win.UltraWinDock.StyleUtils.CachedProperty.BorderFloatingCaptionHorz;
					else
						return Infragistics.Win.UltraWinDock.StyleUtils.CachedProperty.BorderFloatingCaptionVert;
				}
				else
				{
					if (!isVertical)
						return Infragistics.Win.UltraWinDock.StyleUtils.CachedProperty.BorderCaptionHorz;
					else
						return Infragistics.Win.UltraWinDock.StyleUtils.CachedProperty.BorderCaptionVert;
				}
			}
		}

		#endregion // Prop Cache Helpers

		#region IsTabVertical

		// Added a helper property to quickly determine if the tab was vertical.
		//
		internal bool IsTabVertical
		{
			get
			{
				bool isVertical = false;

				// Unpinned tabs are vertical along the left and right edges. MDI children are
				// always horizontal. Everything else follows the parent group's tab location.
				if (this.IsUnpinned)
				{
					// if we're not in a dockarea then a bug elsewhere may have shown the pane within
					// the unpinned tab area w/o adding it to the control manager
					DockAreaPane da = this.DockAreaPane;
					
					if (null != da)
					{
						DockedLocation dockLocation = da.DockedLocation;

						isVertical = dockLocation == DockedLocation.DockedLeft || 
							dockLocation == DockedLocation.DockedRight;
					}
				}
				else if (this is DockableControlPane && ((DockableControlPane)this).IsMdiChild)
				{
					// Non-collapsed mdi chilren display tabs horizontally.
					isVertical = false;
				}
				else
				{
					GroupSettingsResolved groupResolved = this.ParentGroupSettingsResolved;
					if (groupResolved != null)
					{
						Location tabLocation = this.ParentGroupSettingsResolved.TabLocation;
						isVertical = tabLocation == Location.Left || tabLocation == Location.Right;
					}
				}

				return isVertical;
			}
		}
		#endregion // IsTabVertical

		#region PropertyCache
		internal StylePropertyCache PropertyCache
		{
			get
			{
				return this.propertyCache;
			}
		}
		#endregion // PropertyCache

		#region TopLevelParent
		internal DockAreaPane TopLevelParent
		{
			get
			{
				DockAreaPane area = this.DockAreaPane;
				DockableGroupPane parent = null;

				while ( true )
				{
					// The loop climbs through dock areas that are nested in other groups until it
					// reaches a dock area with no parent. It assumes this pane has a dock area.
					parent = area.Parent;
					if ( parent == null )
						break;
					area = parent.DockAreaPane;
				}

				return area;
			}
		}
		#endregion // TopLevelParent
		
		#endregion // Props

		#region Methods
		
		#region Reset
		/// <summary>
		/// Reset the control's property to its default values
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public virtual void Reset()
		{
			this.ResetMaximumSize();
			this.ResetMinimumSize();
			this.ResetSettings();
			base.ResetTag();
			base.ResetKey();
			this.ResetSize();

			this.Closed = false;
			this.Maximized = false;
			this.Minimized = false;
			this.Text = string.Empty;
			this.TextTab = null;
			this.ToolTipCaption = string.Empty;
			this.ToolTipTab = null;
		} 
		#endregion Reset

		#region ShouldSerialize
		/// <summary>
		/// Used by property persistence providers to determine if the property should be serialized for the property page.
		/// </summary>
		/// <returns>Flag indicating if property should be persisted</returns>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public virtual bool ShouldSerialize()
		{
			return true;
		} 
		#endregion ShouldSerialize

		#region GetObjectData
		/// <summary>
		/// ISerializable interface implementation method.
		/// </summary>
		/// <param name="info">SerializationInfo instance containing instance specific persistence data.</param>
		/// <param name="context">Additional context specific information.</param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]

		public virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( info == null )
				throw new ArgumentNullException( Shared.SR.GetString("LE_V2_Exception_12" ) );

			// Only values that differ from their defaults are written, to keep saved layouts
			// small. The deserializing constructor restores the defaults for any missing entry.
			if (closed)
				Shared.Serialization.Utils.SerializeProperty(info, "Closed", this.closed);
					
			// Serialize this sucker
			if ( this.ShouldSerializeSettings() )
				Shared.Serialization.Utils.SerializeProperty( info, "Settings", this.settings );

			if (this.maximized)
				Shared.Serialization.Utils.SerializeProperty(info, "Maximized", this.maximized);

			if (this.minimized)
				Shared.Serialization.Utils.SerializeProperty(info, "Minimized", this.minimized);
			
			if (this.ShouldSerializeMaximumSize())
				Shared.Serialization.Utils.SerializeProperty(info, "MaximumSize", this.maximumSize);
			
			if (this.ShouldSerializeMinimumSize())
				Shared.Serialization.Utils.SerializeProperty(info, "MinimumSize", this.minimumSize);
			
			// A null TextTab or ToolTipTab is not equal to the empty string, so it is written as
			// null. The empty-string check only skips the empty string itself.
			if (!string.Empty.Equals(Text))
				Shared.Serialization.Utils.SerializeProperty(info, "Text", this.Text); 
			
			if (!string.Empty.Equals(TextTab))
				Shared.Serialization.Utils.SerializeProperty(info, "TextTab", this.TextTab); 
			
			if (!string.Empty.Equals(ToolTipCaption))
				Shared.Serialization.Utils.SerializeProperty(info, "ToolTipCaption", this.ToolTipCaption); 
			
			if (!string.Empty.Equals(ToolTipTab))
				Shared.Serialization.Utils.SerializeProperty(info, "ToolTipTab", this.toolTipTab ); 

			this.SerializeTag( info );

			if ( this.ShouldSerializeSize() )
				Shared.Serialization.Utils.SerializeProperty(info, "Size", this.size );

			// The id and both parent ids are always written, because restoring a layout rebuilds
			// the tree from them.
			Shared.Serialization.Utils.SerializeProperty(info, "Id", this.internalId );
			Shared.Serialization.Utils.SerializeProperty(info, "DockedParentId", this.ParentDockedId );
			Shared.Serialization.Utils.SerializeProperty(info, "FloatingParentId", this.ParentFloatingId );

			// The floating and docked sizes are written only once they have been recorded, that
			// is, when they are not empty.
			if ( !this.FloatingSize.IsEmpty )
				Shared.Serialization.Utils.SerializeProperty(info, "FloatingSize", this.FloatingSize );

			if ( !this.DockedSize.IsEmpty )
				Shared.Serialization.Utils.SerializeProperty(info, "DockedSize", this.DockedSize );

			if ( this.ShouldSerializeKey() )
				Shared.Serialization.Utils.SerializeProperty( info, "Key", this.Key );
		} 
		#endregion GetObjectData

		#region Close

		/// <summary>
		/// Sets <see cref="DockablePaneBase.Closed"/> to true (doesn't close embedded panes).
		/// </summary>
		/// <seealso cref="Infragistics.Win.UltraWinDock.DockablePaneBase.Closed"/>
		/// <seealso cref="Infragistics.Win.UltraWinDock.DockablePaneBase.Show()"/>
		public void Close()
		{
			this.Close( false );	// don't close child panes
		}

		/// <summary>
		/// Sets <see cref="DockablePaneBase.Closed"/> to true.
		/// </summary>
		/// <seealso cref="Infragistics.Win.UltraWinDock.DockablePaneBase.Closed"/>
		/// <seealso cref="Infragistics.Win.UltraWinDock.DockablePaneBase.Show()"/>
		public virtual void Close( bool closeChildPane )
		{
			this.Closed = true;
		}
		#endregion Close

		#region Show
		/// <summary>
		/// Sets <see cref="DockablePaneBase.Closed"/> to false and makes the pane active.
		/// </summary>
		/// <remarks>
		/// <p class="body">If the pane's <see cref="Infragistics.Win.UltraWinDock.PaneSettings.AutoUnpin"/> setting is False (default) and the pane is currently auto-hiding (<see cref="DockAreaPane.AutoHide"/>),
		/// calling the Show method will set AutoHide to false unless this action is vetoed by an event handler. If the pane's <b>AutoUnpin</b> settings is True, the pane will close
		/// when it loses focus with <b>AutoUnpin</b> behavior.</p>
		/// <seealso cref="DockablePaneBase.Close()"/>
		/// <seealso cref="DockablePaneBase.Closed"/></remarks>
		public virtual void Show()
		{
			this.Closed = false;

			if ( this.IsUnpinned )
				return;

			// call show on the parent if it is not 
			// a floating pane and if its not the
			// main dockarea
			DockablePaneBase parent = this.Parent;
			if ( parent != null )
				parent.Show();
		}
		#endregion Show

		#region ToggleDockState
		/// <summary>
		/// Toggles the run-time state of the container from docked to floating. Has no effect at design-time.
		/// </summary>
		/// <seealso cref="Infragistics.Win.UltraWinDock.DockablePaneBase.Dock()"/>
		/// <seealso cref="Infragistics.Win.UltraWinDock.DockablePaneBase.Float()"/>
		public void ToggleDockState()
		{
			// Handlers of BeforeToggleDockState can cancel the toggle before anything changes.
			if ( this.Manager != null )
			{
				CancelablePaneEventArgs e = new CancelablePaneEventArgs( this );
				this.Manager.FireEvent( DockManagerEventIds.BeforeToggleDockState, e );
				if ( e.Cancel )
					return;
			}

			// Layout stays suspended across the move so that intermediate reparenting does not
			// trigger repeated resizes. It is resumed before Activate and the view-state check,
			// which need the final layout.
			UltraDockManager manager2 = this.Manager;

			if ( manager2 != null )
				manager2.SuspendLayout();

			switch ( this.DockedState )
			{
				case DockedState.Floating:
				{
					DockableControlPane pane = this as DockableControlPane;
					if ( pane != null )
					{
						// Before docking again, a control pane's desired size is switched to the
						// size it last had while docked. Dock(true) then lays out with that size.
						if ( !this.DockedSize.IsEmpty )					
							this.size = this.dockedSize;
					}

					this.Dock ( true );
					break;
				}

				case DockedState.Docked:
				{
					DockableControlPane pane = this as DockableControlPane;
					if ( pane != null )
					{
						// Likewise, the last floating size is restored before floating. An empty
						// stored size leaves the current size in place.
						if ( !this.FloatingSize.IsEmpty )					
							this.size = this.FloatingSize;
					}

					this.Float( true );
					break;
				}
			}

			if ( manager2 != null )
				manager2.ResumeLayout();

			this.Activate();

			if ( this.Parent != null )
				this.Parent.VerifyIsInViewState( true );

			if ( this.Manager != null )
			{
				PaneEventArgs e = new PaneEventArgs( this );
				this.Manager.FireEvent( DockManagerEventIds.AfterToggleDockState, e );
			}
		}
		#endregion ToggleDockState

		#region Dock

		/// <summary>
		/// Moves the pane in the DockAreaPane on the specified edge.
		/// </summary>
		/// <param name="side">The edge to move to docked to.</param>
		/// <returns>The dock area the pane was docked to.</returns>
		/// <remarks>
		/// <p class="body">This method adds the pane to the end of the contained DockableGroupPane. The desired size is calculated using
		/// the <see cref="DockablePaneBase.DisplaySize"/> property.</p>
		/// <p class="body"><b>Note:</b> This method is intended for a pane that is not already associated with a <see cref="Infragistics.Win.UltraWinDock.DockAreaPane"/>
		/// at the specified <see cref="Infragistics.Win.UltraWinDock.DockedSide">side</see>. To position a pane that is already part of a <b>DockAreaPane</b>, use the
		/// <see cref="DockablePaneBase.RepositionToGroup"/> method instead. </p>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.UltraWinDock.DockablePaneBase.Float()"/>
		/// <seealso cref="Infragistics.Win.UltraWinDock.DockablePaneBase.Dock(bool)"/>
		/// <seealso cref="Infragistics.Win.UltraWinDock.DockablePaneBase.DisplaySize"/>
		public DockAreaPane Dock( DockedSide side )
		{
			if ( this.Manager == null )
				throw new ArgumentNullException( Shared.SR.GetString("LE_V2_Exception_13" ) );

			return this.Manager.DockPane( this, false, side, this.DisplaySize );
		}

		/// <summary>
		/// Docks the pane and if maintainPreviousState is true will try to dock it to its last position.
		/// </summary>
		/// <param name="maintainPreviousState">True to maintain the previous position (if it has one).</param>
		/// <remarks>
		/// <p class="body">This method adds the pane to the end of the last <see cref="Infragistics.Win.UltraWinDock.DockGroupPane"/>
		/// of the last <see cref="Infragistics.Win.UltraWinDock.DockAreaPane"/> if it has been previously docked; otherwise, it adds the pane to an existing
		/// <b>DockAreaPane</b> at the <see cref="DockedSide.Right"/>. The desired size is calculated using
		/// the <see cref="DockablePaneBase.DisplaySize"/> property.</p>
		/// <seealso cref="Infragistics.Win.UltraWinDock.DockablePaneBase.Float()"/>
		/// <seealso cref="Infragistics.Win.UltraWinDock.DockablePaneBase.Dock(DockedSide)"/>
		/// <seealso cref="Infragistics.Win.UltraWinDock.DockablePaneBase.DisplaySize"/>
		public void Dock( bool maintainPreviousState )
		{
			if ( this.Manager == null )
				throw new ArgumentNullException( Shared.SR.GetString("LE_V2_Exception_13" ) );

			// Record the active pane.
			UltraDockManager mgr = this.Manager;
			// Moving a pane can change which control pane is active. The previous active pane is
			// reactivated afterwards only if it still belongs to the manager.
			DockableControlPane saveActive = mgr.ActivePane;
			
			// The pane docks back to its current edge when it is already docked. A floating or
			// unparented pane defaults to the right edge.
			DockedSide side = DockedSide.Right;
			if ( this.DockAreaPane != null && this.DockAreaPane.DockedState != DockedState.Floating )
				side = DockAreaPane.DockedLocationToDockedSide( this.DockAreaPane.DockedLocation );
			
			this.Manager.DockPane( this, maintainPreviousState, side, DisplaySize );

			// Reactivate the previously active control pane.
			if ( saveActive != null && mgr.ControlPanes.Contains( saveActive ) )
				saveActive.Activate();
		}
		#endregion Dock

		#region Float

		/// <summary>
		/// Moves the pane into its last floating area at its last location and maintains it's previous state.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method establishes the top-left corner of the desired <see cref="Rectangle"/> using the contained <see cref="System.Windows.Forms.Form"/>'s
		/// <b>Location</b> and calculates the size of the <b>Rectangle</b> using the <see cref="DockablePaneBase.DisplaySize"/> property.</p>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.UltraWinDock.DockablePaneBase.Dock()"/>
		/// <seealso cref="Infragistics.Win.UltraWinDock.DockablePaneBase.Float(bool)"/>
		/// <seealso cref="Infragistics.Win.UltraWinDock.DockablePaneBase.Float(bool, Point)"/>
		/// <seealso cref="Infragistics.Win.UltraWinDock.DockablePaneBase.DisplaySize"/>
		public void Float()
		{
			this.Float( false );
		}

		/// <summary>
		/// Moves the pane into its last floating area at its last location and maintains it's previous state.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method establishes the top-left corner of the desired <see cref="Rectangle"/> using the 
		/// contained <see cref="System.Windows.Forms.Form"/>'s <b>Location</b> and calculates the size of the <b>Rectangle</b> using the 
		/// <see cref="DockablePaneBase.DisplaySize"/> property.</p>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.UltraWinDock.DockablePaneBase.Dock()"/>
		/// <seealso cref="Infragistics.Win.UltraWinDock.DockablePaneBase.Float()"/>
		/// <seealso cref="Infragistics.Win.UltraWinDock.DockablePaneBase.Float(bool, Point)"/>
		/// <seealso cref="Infragistics.Win.UltraWinDock.DockablePaneBase.DisplaySize"/>
		public void Float( bool maintainPreviousState )
		{
			this.Float( maintainPreviousState, DockAreaPane.FloatingLocationDefault );
		}

		/// <summary>
		/// Moves the pane into its last floating area at the specified location and maintains it's previous state if specified.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method calculates the size of the desired <see cref="Rectangle"/> using the 
		/// <see cref="DockablePaneBase.DisplaySize"/> property.</p>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.UltraWinDock.DockablePaneBase.Dock()"/>
		/// <seealso cref="Infragistics.Win.UltraWinDock.DockablePaneBase.Float()"/>
		/// <seealso cref="Infragistics.Win.UltraWinDock.DockablePaneBase.Float(bool)"/>
		/// <seealso cref="Infragistics.Win.UltraWinDock.DockablePaneBase.DisplaySize"/>
		public void Float( bool maintainPreviousState, Point point )
		{
			// Use actual size of the pane rather than the desired size.
			//
			Size size = this.DisplaySize;
			// A group pane reuses the size it last had while floating, when one is recorded. Other
			// panes use the current display size.
			if ( this is DockableGroupPane && !this.FloatingSize.IsEmpty )
				size = this.FloatingSize;
						
			// The floating rectangle is never smaller than the resolved minimum, so the caption
			// remains visible. For example, a display size of 80x10 with a 24-pixel caption
			// minimum floats at 80x24.
			Size minSizeResolved = this.MinimumSizeResolved;
			if ( size.Height < minSizeResolved.Height )
				size.Height = minSizeResolved.Height;
			if ( size.Width < minSizeResolved.Width )
				size.Width = minSizeResolved.Width;

			this.Float( maintainPreviousState, new Rectangle( point, size ) );
		}

		/// <summary>
		/// Moves the pane into its last floating area at the specified location and maintains it's previous state if specified.
		/// </summary>
		/// <remarks>
		/// <p class="body"><b>Note:</b> This method is intended for a pane that is not already associated with a <see cref="Infragistics.Win.UltraWinDock.DockAreaPane"/>.
		/// To float a pane that is already part of a <b>DockAreaPane</b>, use the <see cref="DockablePaneBase.RepositionToGroup"/> method instead. </p></remarks>
		/// <seealso cref="Infragistics.Win.UltraWinDock.DockablePaneBase.Dock()"/>
		/// <seealso cref="Infragistics.Win.UltraWinDock.DockablePaneBase.Float()"/>
		/// <seealso cref="Infragistics.Win.UltraWinDock.DockablePaneBase.Float(bool)"/>
		/// <seealso cref="Infragistics.Win.UltraWinDock.DockablePaneBase.DisplaySize"/>
		public void Float( bool maintainPreviousState, Rectangle rect )
		{
			if ( this.Manager == null )
				throw new ArgumentNullException( Shared.SR.GetString("LE_V2_Exception_14" ) );

			// Record the active pane.
			UltraDockManager mgr = this.Manager;
			// As in Dock, the active pane is captured before the move and restored only if it is
			// still in ControlPanes.
			DockableControlPane saveActive = mgr.ActivePane;
			mgr.FloatPane( this, maintainPreviousState, rect );
			
			// Reactivate the previously active control pane.
			if ( saveActive != null && mgr.ControlPanes.Contains( saveActive ) )
				saveActive.Activate();
		}
		#endregion Float

		#region Pin
		/// <summary>
		/// Unpins the pane (ultimately displaying it within a dockable area) or pins it (ultimately displaying it as a tab).  This method may be overridden
		/// by derived pane instances to provide additional functionality.
		/// </summary>
		public virtual void Pin()
		{
			if ( this.DockedState == DockedState.Floating )
				throw new NotSupportedException( Shared.SR.GetString("LE_V2_Exception_15") );
		}
		#endregion // Pin

		#region Unpin
		/// <summary>
		/// Unpins the pane (ultimately displaying it within a dockable area) or pins it (ultimately displaying it as a tab).  This method may be overridden
		/// by derived pane instances to provide additional functionality.
		/// </summary>
		public virtual void Unpin()
		{
			if ( this.DockedState == DockedState.Floating )
				throw new NotSupportedException( Shared.SR.GetString("LE_V2_Exception_15") );
		}
		#endregion // Unpin		

		#region Reposition

		/// <summary>
		/// Repositions the pane into the specified group at the specified index.
		/// </summary>
		/// <param name="newGroup">The container group.</param>
		[ Obsolete( "When option explicit is off, using this method causes an overload resolution failure in VB.Net. This method has been replaced by the RepositionToGroup method. This method will be removed in a future version of the control. The new method is 'RepositionToGroup( DockableGroupPane )'.", false ), EditorBrowsable( EditorBrowsableState.Never ) ]
		public void Reposition( DockableGroupPane newGroup )
		{
			this.RepositionToGroup( newGroup, newGroup.Panes.Count );
		}

		/// <summary>
		/// Repositions the pane into the specified group at the specified index.
		/// </summary>
		/// <param name="newGroup">The container group.</param>
		/// <param name="newIndex">The index within the container.</param>
		[ Obsolete( "When option explicit is off, using this method causes an overload resolution failure in VB.Net. This method has been replaced by the RepositionToGroup method. This method will be removed in a future version of the control. The new method is 'RepositionToGroup( DockableGroupPane, Integer )'.", false ), EditorBrowsable( EditorBrowsableState.Never ) ]
		public void Reposition( DockableGroupPane newGroup, int newIndex )
		{
			this.RepositionToGroup( newGroup, newIndex );
		}

		/// <summary>
		/// Repositions the pane specified relative to the specified pane.
		/// </summary>
		/// <param name="relativePane"></param>
		/// <param name="relationship"></param>
		[ Obsolete( "When option explicit is off, using this method causes an overload resolution failure in VB.Net. This method has been replaced by the RepositionToPane method. This method will be removed in a future version of the control. The new method is 'RepositionToPane( DockablePaneBase, PanePosition )'.", false ), EditorBrowsable( EditorBrowsableState.Never ) ]
		public void Reposition( DockablePaneBase relativePane, PanePosition relationship ) 
		{
			this.RepositionToPane( relativePane, relationship );
		}

		#region RepositionToGroup

		/// <summary>
		/// Repositions the pane to the specified <see cref="DockableGroupPane">DockableGroupPane</see>. The new location will be at the end.
		/// </summary>
		public void RepositionToGroup( DockableGroupPane newGroup )
		{
			if ( null == newGroup )
				throw new ArgumentNullException( Shared.SR.GetString("LE_V2_Exception_58") );

			this.RepositionToGroup( newGroup, newGroup.Panes.Count );
		}

		/// <summary>
		/// Repositions the pane in a new group at the specified index.
		/// <seealso cref="RepositionToGroup(DockableGroupPane)"/>
		/// </summary>
		public void RepositionToGroup( DockableGroupPane newGroup, int newIndex )
		{
			// verify we aren't calling this from a dockarea pane
			if ( this is DockAreaPane )
				throw new NotSupportedException( Shared.SR.GetString("LE_V2_Exception_59") );
			
			// verify the new group is valid
			if ( newGroup == null )
				throw new ArgumentNullException( Shared.SR.GetString("LE_V2_Exception_58") );
			
			// verify the pane can be parented to the new group
			if ( !this.CanParentTo( newGroup ) )
				throw new NotSupportedException( Shared.SR.GetString("LE_V2_Exception_60") );

			// verify the manager isn't null
			UltraDockManager mgr = this.Manager;
			if ( mgr == null )
				throw new ArgumentNullException( Shared.SR.GetString("LE_V2_Exception_13") );

			// The try/finally keeps the manager's layout suspension balanced even when MovePanes
			// throws.
			mgr.SuspendLayout();

			try
			{
				mgr.MovePanes( this, newGroup, newIndex, false );
			}
			finally
			{
				mgr.ResumeLayout();
			}
		}
		#endregion RepositionToGroup

		#region RepositionToPane

		/// <summary>
		/// Repositions the pane to the specified pane.  This will remove the current pane from its group.
		/// </summary>
		/// <param name="relativePane">The pane to be repositioned around</param>
		/// <param name="relationship">Placement in relation to the relativePane</param>
		public void RepositionToPane( DockablePaneBase relativePane, PanePosition relationship )
		{
			// verify the new group is valid
			if ( relativePane == null )
				throw new ArgumentNullException( Shared.SR.GetString("LE_V2_Exception_61") );

			// Above is handled first and means append to the group itself. The DockAreaPane check
			// below would otherwise reject a dock area as the relative pane.
			if ( PanePosition.Above == relationship )
			{
				// 'Above' relationship is valid only for groups so throw an exception if the
				// pane is not a group.
				//
				if ( ! ( relativePane is DockableGroupPane ) )
					throw new NotSupportedException( Shared.SR.GetString( "LE_V2_Exception_62" ) );

				this.RepositionToGroup( (DockableGroupPane)relativePane );
				return;
			}

			// verify this is not a dockarea pane
			if ( relativePane is DockAreaPane || this is DockAreaPane )
				throw new NotSupportedException( Shared.SR.GetString("LE_V2_Exception_63") );

			// verify the relativeNode's parent isn't null.
			DockableGroupPane groupPane = relativePane.Parent;
			if ( groupPane == null )
				throw new NotSupportedException( Shared.SR.GetString("LE_V2_Exception_64") );

			int relativeIndex;
			switch ( relationship )
			{
				case PanePosition.First:
					this.RepositionToGroup( groupPane, 0 );
					return;
				case PanePosition.Last:
					this.RepositionToGroup( groupPane );
					return;
				case PanePosition.Next:
				case PanePosition.Previous:
					relativeIndex = groupPane.Panes.IndexOf( relativePane );
					// Adjust the index down if this pane is in the same group and below the specified index
					if ( PanePosition.Next == relationship )
					{
						// After this pane is removed from the group, sibling indexes shift down by
						// one. When this pane is in the same group and before the target, the
						// target index is already correct. In every other case, Next must add one
						// to land after the relative pane. For example, moving index 1 after index
						// 3 in the same group uses 3; moving from another group uses 4.
						if ( ( this.Parent != groupPane ) || this.Index >= relativeIndex )
							relativeIndex++;
					}
					this.RepositionToGroup( groupPane, relativeIndex );
					return;
				default:
					return;
			}
		}		
		#endregion RepositionToPane
		#endregion Reposition

		#region InitializeFrom

		#region InitializeFrom
		/// <summary>
		/// Initializes the object from another instance of the same.
		/// </summary>
		/// <param name="source">Another instance of a DockablePaneBase object</param>
		/// <param name="categories">Indicates which properties should be copied.</param>
		protected internal virtual void InitializeFrom( DockablePaneBase source, PropertyCategories categories )
		{
			if ( categories == PropertyCategories.None )
				return;

			if ( ( categories & PropertyCategories.Settings ) != 0 )
			{
				// The source's settings are copied only when it has non-default ones. Otherwise
				// existing non-default settings on this pane are reset, so the copy ends with
				// matching settings.
				if ( source.HasSettings && source.ShouldSerializeSettings()  )
					this.Settings.InitializeFrom( source.Settings );
				else if ( this.ShouldSerializeSettings() )
					this.settings.Reset();
			}

			if ( ( categories & PropertyCategories.General ) != 0 )
			{
				// Fields are assigned directly rather than through the properties, so no change
				// notifications, view-state checks or layout run during the copy.
				this.closed = source.closed;
				this.maximized = source.maximized;
				this.maximumSize = source.maximumSize;
				this.minimized = source.minimized;
				this.minimumSize = source.minimumSize;
				this.size = source.size;
				this.text = source.text;
				this.textTab = source.textTab;
				this.toolTipCaption = source.toolTipCaption;
				this.toolTipTab = source.toolTipTab;

				this.displaySize = source.displaySize;
				this.floatingSize = source.floatingSize;

				// The tag is copied only when the source would serialize it.
				if ( source.ShouldSerializeTag() )
					this.tagValue = source.Tag;
			}
		} 
		#endregion InitializeFrom

		#endregion InitializeFrom

		#region ProcessButtonClick

		// This method is called from the PaneCaptionButtonUIElement as well as the PaneUIElement to raise the
		// AfterPaneButtonClick after the PaneCaptionButtonUIElement has processed the click.
		internal void ProcessButtonClick( PaneButton button, PaneCaptionButtonUIElement buttonElem )
		{
			UltraDockManager manager = this.Manager; 

			// Fire event and if Cancel is set, then return.
			//
			CancelablePaneButtonEventArgs cancelablePaneButtonArgs = 
				new CancelablePaneButtonEventArgs( this, button );
			manager.FireEvent( DockManagerEventIds.BeforePaneButtonClick, cancelablePaneButtonArgs );
			// A BeforePaneButtonClick handler may cancel the click, dispose the pane or start
			// disposing the manager. Any of these stops processing before state changes.
			if ( cancelablePaneButtonArgs.Cancel || this.Disposed || manager.IsDisposing )
				return;

			try
			{
				// In-view notifications are batched while the button action runs, and are always
				// resumed by the finally block. AfterPaneButtonClick is raised only when the
				// action did not throw.
				manager.SuspendIsInViewEvents( );

				this.ProcessButtonClickImpl( button, buttonElem );
			}
			finally
			{
				manager.ResumeIsInViewEvents( true );
			}

			PaneButtonEventArgs args = new PaneButtonEventArgs( this, button );
			manager.FireEvent( DockManagerEventIds.AfterPaneButtonClick, args );
		}


		// The logic in this method is kept separate from ProcessButtonClick so it
		// could be wrapped in a begin/end is in view block and still raise the AfterPaneButtonClick.
		//
		private void ProcessButtonClickImpl( PaneButton button, PaneCaptionButtonUIElement buttonElem )
		{
			switch ( button )
			{
				case PaneButton.Close:

					// Use the ParentGroupSettingsResolved and if the tab close button behavior is set to
					// close the group then call Close on the group.
					//
					DockablePaneBase closingPane = null;
					// In tab or sliding groups, CloseButtonBehavior can make the close button
					// close the whole group instead of this pane. The group is closed with its
					// children.
					if ( this.Parent != null && ( ChildPaneStyle.TabGroup == this.Parent.ChildPaneStyle ||
						ChildPaneStyle.SlidingGroup == this.Parent.ChildPaneStyle ) && null != this.ParentGroupSettingsResolved
						&& CloseButtonBehavior.CloseTabGroup == this.ParentGroupSettingsResolved.CloseButtonBehavior )
					{
						closingPane = this.Parent;
					}
					else
					{
						closingPane = this;
					}

					closingPane.Close( true );
					break;

				case PaneButton.Minimize:
					this.Minimized = !this.Minimized;
					break;

				case PaneButton.Maximize:
				{
					// If its currently minimized, just reset the minimized flag.
					if ( this.Minimized && this.Maximized )
						this.Minimized = false;
					else
						this.Maximized = !this.Maximized;
				} 
					break;

				case PaneButton.Pin:

					// Use the ParentGroupSettingsResolved to determine the pinning behavior.
					// If the pinning behavior is set to pinn the tab group, then call unpin
					// on the group.
					//
					DockablePaneBase pinningPane = null;
					// In tab or sliding groups, PinButtonBehavior can make the pin button act on
					// the whole group. The pane's own unpinned state still chooses between Pin and
					// Unpin.
					if ( this.Parent != null && ( ChildPaneStyle.TabGroup == this.Parent.ChildPaneStyle ||
						ChildPaneStyle.SlidingGroup == this.Parent.ChildPaneStyle )&& null != this.ParentGroupSettingsResolved
						&& PinButtonBehavior.PinTabGroup == this.ParentGroupSettingsResolved.PinButtonBehavior )
					{
						pinningPane = this.Parent;
					}
					else
					{
						pinningPane = this;
					}

					if ( this.IsUnpinned )
						pinningPane.Pin();
					else
					{
						// Floating panes cannot be pinned or unpinned, so the pin button throws in
						// that state.
						switch ( this.DockedState )
						{
							case DockedState.Floating:
								throw new NotSupportedException( Shared.SR.GetString("LE_V2_Exception_16" ) );
							case DockedState.Docked:
								pinningPane.Unpin();
								break;
						}
					}					
					break;

				case PaneButton.Menu:
					
					// If we did not pass the button element in, we cannot do anything.
					if ( buttonElem != null &&
							buttonElem.Control != null &&
							this.Manager != null )
					{
						if ( this.Manager.ContextMenu != null && ! this.Manager.IsDisposing )
						{
							// Show the pane's context menu where the button is, rather than at the 
							// mouse position.
							//
							Point meuPos = new Point( buttonElem.Rect.Left, 
								buttonElem.Rect.Bottom );

							((ContextMenu)this.Manager.ContextMenu).Show( buttonElem.Control, meuPos );
						}
					}
					break;

				case PaneButton.TabClose:
					this.Close( );
					break;

				default:
					break;

			} // switch statement.
		} // ProcessButtonClick method.

		#endregion // ProcessButtonClick

		#region InitControl
		/// <summary>
		/// ISupportInitialize method used to create and initialize any nested controls.
		/// </summary>
		protected internal virtual void InitControl( UltraDockManager manager )
		{
			// Assigning the same manager again is a no-op. A new manager is passed on to existing
			// settings, so they resolve against it.
			if ( manager == this.manager )
				return;

			this.manager = manager;

			if ( this.settings != null )
				this.settings.InitControl( this.manager );
		}
		#endregion InitControl

		#region CanParentTo
		/// <summary>
		/// Callback that indicates whether this pane can be added to the specified group.
		/// </summary>
		internal bool CanParentTo( DockableGroupPane pane )
		{
			if ( pane == null )
				return false;

			return pane.CanParent( this );
		}
		#endregion // CanParentTo

		#region DisplaysButtons

		/// <summary>
		/// Returns true if any of the buttons in the caption are visible due to some button setting
		/// that has it displayed
		/// </summary>
		internal bool DisplaysButtons
		{
			get
			{
				// Unpinned panes can show only the close and pin buttons. Floating dock areas can
				// show only close.
				if (this.IsUnpinned)
					return this.ShowButton(PaneButton.Close) || this.ShowButton(PaneButton.Pin);

				switch (this.DockedState)
				{
					case DockedState.Floating:
						// This is based on the type of the pane, not the existence
						// of a parent.
						//
						if ( this is DockAreaPane )
							return this.ShowButton(PaneButton.Close);
					
						return this.ShowButton(PaneButton.Close) || 
							this.ShowButton(PaneButton.Maximize) || 
							this.ShowButton(PaneButton.Minimize);

					case DockedState.Docked:
						return this.ShowButton(PaneButton.Close) || 
							this.ShowButton(PaneButton.Maximize) || 
							this.ShowButton(PaneButton.Minimize) || 
							this.ShowButton(PaneButton.Pin);
				}

				return false;
			}
		} 
		#endregion DisplaysButtons

		#region ShowButton

		internal bool ShowButton( PaneButton button )
		{
			if ( this.Manager == null )
				return false;

			// don't show the buttons when in sliding group mode.
			if ( this.PaneStyle == ChildPaneStyle.SlidingGroup )
				return false;

			// Unless the manager shows disabled buttons, a disabled button is hidden rather than
			// drawn disabled.
			if ( ! this.Manager.ShowDisabledButtons && ! this.IsButtonEnabled( button ) )
				return false;

			switch ( button )
			{
				case PaneButton.Close:
					return this.Manager.ShowCloseButton && this.ParentGroupSettingsResolved.CloseButtonLocation.HasFlag( CloseButtonLocation.Caption );

				case PaneButton.Maximize:
					return this.Manager.ShowMaximizeButton && !this.IsUnpinned;

				case PaneButton.Minimize:
					return this.Manager.ShowMinimizeButton && !this.IsUnpinned;

				case PaneButton.Pin:
					return this.Manager.ShowPinButton && this.DockedState != DockedState.Floating;

				case PaneButton.Menu:
					return this.Manager.ShowMenuButtonResolved && this.DockedState != DockedState.Floating;
			}

			return false;
		}
		#endregion ShowButton

		#region IsButtonEnabled
		internal bool IsButtonEnabled( PaneButton button )
		{
			if ( this.Manager == null )
				return false;
			
			switch ( button )
			{
				case PaneButton.Menu:
					return null != this.Manager && null != this.Manager.ContextMenu;

				case PaneButton.Close:
					return this.SettingsResolved.AllowClose == DefaultableBoolean.True;

				case PaneButton.Pin:
					if ( this.DockedState == DockedState.Floating )
						return false;
					else
						return this.SettingsResolved.AllowPin == DefaultableBoolean.True;

				case PaneButton.Maximize:
				{
					DockableGroupPane parent = this.Parent;
					if ( null == parent )
						return false;

					if ( this.SettingsResolved.AllowMaximize == DefaultableBoolean.False )
						return false;

					// If its currently maximized enable the maximize button so that they
					// can uncheck the maximized state.
					//
					if ( this.Maximized )
						return true;

					if ( false == parent.CanMaximizePane( this ) )
						return false;

					// Only enable the maximize button if there are visible panes
					// that aren't minimized.
					foreach ( DockablePaneBase pane in parent.Panes )
					{
						if ( pane == this )
							continue;

						if ( pane.IsVisibleInDockArea && !pane.Minimized )
							return true;
					}

					return false;
				}

				case PaneButton.Minimize:
				{
					DockableGroupPane parent = this.Parent;
					if ( null == parent )
						return false;

					// Take into account invisible panes.
					// 
					if ( parent.Panes.GetVisibleCount( ) < 2 )
						return false;

					if ( ChildPaneStyle.TabGroup == this.PaneStyle )
						return false;

					if ( this.SettingsResolved.AllowMinimize != DefaultableBoolean.True )
						return false;

					// Don't allow minimizing if any of the other panes are maximized.
					foreach ( DockablePaneBase pane in parent.Panes )
					{
						if ( pane == this )
							continue;

						if ( pane.IsVisibleInDockArea && pane.Maximized )
							return false;
					}

					// An open pane may be minimized only if another visible sibling stays open, so
					// the group never ends up fully minimized. A minimized pane always keeps the
					// button enabled so it can be restored.
					if ( !this.Minimized )
					{
						// Enable minimize in case another panes is maximized, but
						// we disable it in the above loop if all the panes are minimized.
						//
						foreach ( DockablePaneBase pane in parent.Panes )
						{
							if ( pane == this )
								continue;

							if ( pane.IsVisibleInDockArea && !pane.Minimized )
								return true;
						}
					}

					return this.Minimized;
				}

				case PaneButton.TabClose:
					return this.SettingsResolved.AllowClose == DefaultableBoolean.True;

				default:
					break;

			} // switch statement.

			return false;
		}
		#endregion // IsButtonEnabled

		#region IsHotTracking
		internal bool IsHotTracking( HotTrackPaneArea area )
		{
			if ( this.manager == null )
				return false;

			return this.Manager.IsHotTracking( this, area );
		}
		#endregion // IsHotTracking

		#region AutomaticallyGenerated
		internal bool AutomaticallyGenerated
		{
			get
			{
				return automaticallyGenerated;
			}
			set
			{
				automaticallyGenerated = value;
			}
		}
		#endregion // AutomaticallyGenerated

		#region StoreCurrentIndexes
		internal void StoreCurrentIndexes()
		{
			// store our current index
			if ( this.DockAreaPane != null && this.DockedState == DockedState.Floating )
			{
				this.floatingParentIndex = this.Index;
				this.floatingSize = this.size;
			}
			else if ( this.Parent != null )
			{
				this.dockedParentIndex = this.Index;
				this.dockedSize = this.size;
			}

			// store the indexes for the child panes 
			if (this is DockableGroupPane)
			foreach (DockablePaneBase pane in ((DockableGroupPane)this).Panes)
			{				
				pane.StoreCurrentIndexes();
			}
		}
		#endregion // StoreCurrentIndexes

		#region IsMnemonic
		/// <summary>
		/// Method used to determine if this pane will be part of the key search.  For Yukon VS, the logic here has changed to
		/// account for if we're in tab mode or if we're in a sliding group and only return the pane
		/// </summary>
		internal bool IsMnemonic( char charCode )
		{
			if (Closed == true)
				return false;

			// these panes aren't visibly expose unless they're pinned
			if (IsVisible == false && false == this.IsUnpinned)
				return false;

			if (this.IsUnpinned)
				return Control.IsMnemonic(charCode, this.TextTabResolved);

			// I don't think they'd ever be visible but we're already handling those cases in the 
			// collection so I'll update this just in case.
			//
			if ( PaneStyle == ChildPaneStyle.TabGroup )
				return Control.IsMnemonic( charCode, this.TextTabResolved );

			// Split-style panes never match a mnemonic. Unpinned and tab panes match on their tab
			// text, sliding groups on Text.
			return ( PaneStyle == ChildPaneStyle.SlidingGroup && Control.IsMnemonic( charCode, this.Text ) );
		}
		#endregion // IsMnemonic

		#region ProcessMnemonic
		/// <summary>
		/// Method used to process the key within an object
		/// </summary>
		internal bool ProcessMnemonic( char charCode )
		{
			if ( this.IsMnemonic( charCode ) == false )
				return false;

			// activate the pane
			this.Activate();
			
			// we processed it
			return true;
		}
		#endregion // ProcessMnemonic

		#region SuspendPaneLayout
		internal void SuspendPaneLayout()
		{
			this.suspendPaneLayout = true;
		}
		#endregion // SuspendPaneLayout

		#region ResumePaneLayout
		internal void ResumePaneLayout()
		{
			this.suspendPaneLayout = false;
		}
		#endregion // ResumePaneLayout

		#region DirtyContainingTabInfo
		internal void DirtyContainingTabInfo( PropertyIds property, PropChangeInfo propChange )
		{
			if ( this.Manager == null )
				return;

			// The tab change type is derived from the settings change. No tab work is done when it
			// does not affect tabs.
			Utilities.TabManagerChangeType changeType = Utilities.GetTabChangeType( PropertyIds.Settings, propChange );

			if ( Utilities.TabManagerChangeType.None == changeType )
				return;

			// if this isn't unpinned then notify its parent
			if ( this.Parent != null )
				this.Parent.DirtyTabInfo( changeType, false );

			if ( this.IsUnpinned == false )
				return;

			TabManagerBase tabInfo = this.Manager.GetOwningTabInfo( this );

			if ( tabInfo != null )
				tabInfo.DirtyTabInfo( changeType );
		}
		#endregion // DirtyContainingTabInfo

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a property on a sub object has been modified.
		/// </summary>
		/// <param name="propChange">Property change notification info for the modified sub object.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// A settings change clears the cached style values, marks the owning tabs dirty,
			// forwards the notification and repaints. A caption setting can change the collapsed
			// or expanded look.
			if ( propChange.Source == this.Settings )
			{
				this.PropertyCache.ClearCachedPropertyValues();

				this.DirtyContainingTabInfo( PropertyIds.Settings, propChange );

				// this object's collection is responsible for sending notification to the Manager when the property changes.
				this.NotifyPropChange( PropertyIds.Settings, propChange );

				// an appearance change could constitute a collapse/expand state change
				// so we need to redraw.
				this.InvalidateUIElement();
			}

			base.OnSubObjectPropChanged( propChange );
		}

		#endregion // OnSubObjectPropChanged

		#region PropertyChanged

		/// <summary>
		/// Called when a property has been changed
		/// </summary>
		/// <param name="propId">The property that has changed</param>
		protected virtual void PropertyChanged( PropertyIds propId )
		{
			this.NotifyPropChange( propId );
		}
		#endregion // PropertyChanged

		#region DirtyUIElement

		/// <summary>
		/// Called when the pane needs to be regenerated
		/// </summary>
		protected internal virtual void DirtyUIElement()
		{
			UIElement element = this.Element;
			if ( element != null )
				element.DirtyChildElements( true );
		}
		#endregion // DirtyUIElement

		#region InvalidateUIElement

		/// <summary>
		/// Called to cause the control's UIElement to be repainted.
		/// </summary>
		protected internal virtual void InvalidateUIElement()
		{
			UIElement element = this.Element;
			if ( element != null )
				element.Invalidate();
		}
		#endregion // InvalidateUIElement

		#region OnRemovedFromCollection

		/// <summary>
		/// Method called when an object has been removed from a collection
		/// </summary>
		protected override void OnRemovedFromCollection(KeyedSubObjectsCollectionBase primaryCollection)
		{
			// We only want to fire normal [Before|After]RemoveFromCollection events when the PrimaryCollection is a 
			// DockablePanesCollection.  Other places (Manager.Columns, Manager.CFPanes, etc) will fire it's own
			// [Before|After]RemoveFromCollection event to prevent confusion.
			if ( primaryCollection is DockablePanesCollection )
				base.OnRemovedFromCollection(primaryCollection);
		}
		#endregion // OnRemovedFromCollection		

		#region OnAddedToCollection

		/// <summary>
		/// Method called when an object has been added to a collection
		/// </summary>
		protected override void OnAddedToCollection(KeyedSubObjectsCollectionBase primaryCollection)
		{
			// We only want to fire normal [Before|After]AddToCollection events when the PrimaryCollection is a 
			// DockablePanesCollection.  Other places (Manager.Columns, Manager.CFPanes, etc) will fire it's own
			// [Before|After]AddToCollection event to prevent confusion.
			if ( primaryCollection is DockablePanesCollection )
				base.OnAddedToCollection(primaryCollection);
		}
		#endregion // OnAddedToCollection

		#region DeserializationCallback

		internal protected virtual void DeserializationCallback( DockableGroupPane parentPane ) 
		{
			if ( parentPane != null)
				this.OnAddedToCollection(parentPane.Panes);
		} // DeserializationCallback method
		#endregion // DeserializationCallback

		#region ICloneable.Clone

		object ICloneable.Clone()
		{
			DockablePaneBase newPane = this.CreateNewPane();

			// The clone takes general properties and pane settings. Group and default pane
			// settings are requested as well; overrides of InitializeFrom copy those.
			PropertyCategories propsToCopy =    PropertyCategories.General | 
												PropertyCategories.Settings |
												PropertyCategories.GroupSettings|
												PropertyCategories.DefaultPaneSettings;

			newPane.InitializeFrom( this, propsToCopy );
			return newPane;
		}
		#endregion // ICloneable.Clone
		
		#region IsLayoutSuspended
		/// <summary>
		/// Indicates whether the layout of the pane is currently suspended.
		/// </summary>
		protected bool IsLayoutSuspended
		{
			get
			{
				// Layout counts as suspended when there is no manager, when the manager or this
				// pane is suspended, or when any ancestor is, because the check walks up through
				// the parents.
				if ( this.Manager == null )
					return true;
				else if ( this.Manager.IsLayoutSuspended )
					return true;
				else if ( this.suspendPaneLayout == true )
					return true;
				else if ( this.Parent != null && this.Parent.IsLayoutSuspended )
					return true;

				return false;
			}
		}
		#endregion IsLayoutSuspended

		#region Size

		#region DefaultPaneSize

		/// <summary>
		/// Gets the default size for the pane.
		/// </summary>
		protected virtual Size DefaultPaneSize
		{
			get 
			{ 
				return DefaultResolvedSize; 
			}
		}

		#endregion // DefaultPaneSize

		#region Size Accessor
		/// <summary>
		/// Gets or sets the size of the pane relative to other panes
		/// </summary>
		[ Browsable( false ) ]
		public Size Size
		{
			get
			{
				Size size = this.size;

				// An unset size equals Size.Empty. Readers then get DefaultPaneSize, which is
				// 100x100 unless overridden, instead of 0x0.
				if ( size.Equals( DefaultSize ) )
				{
					size = this.DefaultPaneSize;
				}

				return size;
			}
			set
			{
				// Widths or heights below -1 are raised to 0, so -1 passes through unchanged. For
				// example, (-5, 40) becomes (0, 40), while (-1, 40) stays (-1, 40).
				if ( value.Width < -1 )
					value.Width = 0;
				if ( value.Height < -1 )
					value.Height = 0;

				// ShouldUpdateSizeField is forced on only for the length of this call, so
				// ProcessPaneSize stores the requested value in the size field. The caller's
				// previous flag is restored afterwards, so nested resizes keep their own setting.
				bool oldShouldUpdateSizeField = this.ShouldUpdateSizeField;
				this.ShouldUpdateSizeField = true;

				this.ProcessPaneSize( true, value );

				this.ShouldUpdateSizeField = oldShouldUpdateSizeField;

				this.PropertyChanged( PropertyIds.Size );
			}
		}
				
		/// <summary>
		/// Used by property persistence providers to determine if the property should be serialized for the property page.
		/// </summary>
		/// <returns>Flag indicating if property should be persisted</returns>
		protected bool ShouldSerializeSize()
		{
			// This compares the resolved Size, which is never Size.Empty unless DefaultPaneSize is
			// overridden to return it. As a result, the default 100x100 is still written out.
			return this.Size != DefaultSize;
		}

		/// <summary>
		/// Reset the <see cref="Size"/> property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetSize()
		{
			this.Size = DefaultSize;
		}
		#endregion // Size Accessor

		#region EnforceMinMax

		/// <summary>
		/// Makes sure the size is within the supplied Minimum and maximum size
		/// </summary>
		/// <param name="requestedSize"></param>
		/// <returns></returns>
		protected virtual Size EnforceMinMax( Size requestedSize )
		{
			// A vertical split only constrains width and a horizontal split only constrains
			// height. Tab and sliding group styles return the request unchanged.
			bool width = true, height = true;
			
			switch ( this.PaneStyle )
			{
				case ChildPaneStyle.VerticalSplit:
					height = false;
					break;
				case ChildPaneStyle.HorizontalSplit:
					width = false;
					break;
				default:
					return requestedSize;					
			}

			return this.EnforceMinMax( requestedSize, width, height );
		}

		/// <summary>
		/// Makes sure the size is within the supplied Minimum and maximum size
		/// </summary>
		/// <param name="requestedSize"></param>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <returns></returns>
		protected Size EnforceMinMax( Size requestedSize, bool width, bool height )
		{
			Size size = requestedSize;
			Size minSize = this.MinimumSize;

			Size maxSize = this.MaximumSize;

			// If minSize.Width or maxSize.Width is < 0, then they are not used.
			if ( width && minSize.Width >= 0 )
			{
				if ( size.Width < minSize.Width )
					size.Width = minSize.Width;
			}

			// A maximum is applied only when it is larger than the minimum. So the default maximum
			// of 0 means no upper limit, and a maximum equal to or below the minimum is ignored
			// rather than overriding it. For example, min 50 and max 40 let any width of at least
			// 50 through.
			if ( width && maxSize.Width >= 0 && maxSize.Width > minSize.Width )
			{
				if ( size.Width > maxSize.Width )
					size.Width = maxSize.Width;
			}

			// If minSize.Height or maxSize.Height is < 0, then they are not used.
			if ( height && minSize.Height >= 0 )
			{
				if ( size.Height < minSize.Height )
					size.Height = minSize.Height;
			}

			if ( height && maxSize.Height >= 0 && maxSize.Height > minSize.Height )
			{
				if ( size.Height > maxSize.Height )
					size.Height = maxSize.Height;
			}

			return size;
		}
		#endregion // EnforceMinMax

		#region ContentsMargins
		/// <summary>
		/// Returns the current sizes of the borders and caption
		/// </summary>
		protected internal virtual Margins ContentsMargins
		{
			get
			{
				Margins borders = new Margins();

				PaneSettingsResolved paneResolved = this.SettingsResolved;

				if ( paneResolved.ShowCaption == DefaultableBoolean.True )
				{
					if ( this.PaneStyle == ChildPaneStyle.SlidingGroup )
					{
						Size slidingGroupSize = this.Metrics.SlidingGroupSize;
				
						if ( this.HasVerticalSlidingGroupButton )
							borders.Left += slidingGroupSize.Width;
						else
							borders.Top += slidingGroupSize.Height;
					}
					else
					{
						Size captionSize = this.Metrics.CaptionSize;

						switch ( this.CaptionLocation )
						{
							case Location.Left:
								borders.Left += captionSize.Width;
								break;
							case Location.Right:
								borders.Right += captionSize.Width;
								break;
							case Location.Top:
								borders.Top += captionSize.Height;
								break;
							case Location.Bottom:
								borders.Bottom += captionSize.Height;
								break;
						}
					}
				}

				// Borders are determined by the style of the pane.
				UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths( paneResolved.BorderStylePane );

				borders.Inflate( borderWidths, Border3DSide.All );

				// These properties are already doubled when resolved.
				borders.Left += paneResolved.PaddingLeft;
				borders.Right += paneResolved.PaddingRight;
				borders.Top += paneResolved.PaddingTop;
				borders.Bottom += paneResolved.PaddingBottom;

				return borders;
			}
		}
		#endregion // ContentsMargins

		#region ContentsAreaSize

		/// <summary>
		/// Returns the size of the area that will be available for the embedded content (not including the borders or caption).
		/// </summary>
		internal Size ContentsAreaSize
		{
			get
			{
				return this.contentsAreaSize;
			}
		}

		#endregion // ContentsAreaSize

		#region DisplaySize

		// A local size that we can use when the desired size is empty
		// and we wish to determine where this pane should be displayed.
		//
		/// <summary>
		/// Indicates the size that will be used when the pane is displayed. If <see cref="DockablePaneBase.Size"/> has been set
		/// then that value will determine the actual display size; otherwise, the last value would be used.
		/// </summary>
		protected internal Size DisplaySize
		{
			get
			{
				return this.displaySize;
			}
			internal set
			{
				this.displaySize = value;
			}
		}
		#endregion // DisplaySize

		#region SyncPaneSize
		/// <summary>
		/// Called to recalculate the size of the pane based on the current desired size
		/// </summary>
		protected internal void SyncPaneSize()
		{
			// Re-entrancy guard. Resizing children can call back into SyncPaneSize on the same
			// pane. The flag turns those nested calls into no-ops, and the finally block clears it
			// even if sizing throws.
			if (this.synchronizingPaneSize)
				return;
			
			try
			{
				this.synchronizingPaneSize = true;

				// The desired Size and the last DisplaySize are reapplied without min/max
				// enforcement.
				this.InternalProcessPaneSize( false, this.Size, this.DisplaySize );
			}
			finally
			{
				this.synchronizingPaneSize = false;
			}
			
		}
		#endregion // SyncPaneSize

		#region ProcessPaneSize

		/// <summary>
		/// Called to reposition and resize the pane
		/// </summary>
		/// <param name="enforceMinMax"></param>
		/// <param name="newSize"></param>
		protected internal void ProcessPaneSize( bool enforceMinMax, Size newSize )
		{
			// The displayed and contents sizes are recorded before the suspension check. That way
			// a later SyncPaneSize or resume has the latest request to work from, even though no
			// layout runs now.
			if ( this.shouldUpdateSizeField )
				this.size = newSize;

			// If the manager's IsLayoutSuspended is true, just record the 
			// new size but don't change the actual size.
			this.displaySize = newSize;
			this.contentsAreaSize = newSize;

			if ( this.IsLayoutSuspended )
				return;

			// Pass the message to the parent so that the parent can synchronize
			// this pane's size.
			if ( this.Parent != null )
			{
				// A child cannot lay itself out alone. The parent is asked to re-run its own
				// sizing with its current size, and it then positions this pane among its siblings
				// through AdjustChildPaneSize.
				this.Parent.InternalProcessPaneSize( enforceMinMax, this.Parent.Size, this.Parent.DisplaySize );
			}
			else
			{
				// With no parent, the requested size is both the desired size and the display
				// size.
				this.InternalProcessPaneSize( enforceMinMax, newSize, newSize );
			}
		}

		/// <summary>
		/// Used to internally resize the pane.
		/// </summary>
		/// <param name="enforceMinMax">If true then enforce min/max limitations</param>
		/// <param name="newSize"></param>
		/// <param name="displaySize"></param>
		protected internal virtual void InternalProcessPaneSize( bool enforceMinMax, Size newSize, Size displaySize )
		{
			// The display size is supplied to the method so that resetting or changing
			// the size has no impact on the display size.
			//
			this.displaySize = displaySize;
			this.contentsAreaSize = displaySize;

			// While layout is suspended, only the desired size field may change. No min/max
			// clamping and no margin subtraction happen, so contentsAreaSize stays equal to the
			// display size until the next unsuspended pass.
			if (this.IsLayoutSuspended)
			{
				if ( this.shouldUpdateSizeField )
					this.size = newSize;

				return;
			}

			// Clamping applies only along the split axis chosen by EnforceMinMax(Size). In tab or
			// sliding groups the request passes through unclamped.
			if ( enforceMinMax )
			{
				// Array pane must take precedence to this one.
				this.displaySize = this.EnforceMinMax( newSize );
			
				if ( this.shouldUpdateSizeField )
					this.size = this.displaySize;
			}
			else if ( this.shouldUpdateSizeField )
				this.size = newSize;

			// subtract off the margins
			Margins contentsMargins = this.ContentsMargins;
			
			// The contents area is the display size less the caption, borders and padding. For
			// example, a 200x150 pane with a 20-pixel top caption and 1-pixel borders leaves
			// 198x128. The result can go negative when the margins exceed the size.
			this.contentsAreaSize.Width -= contentsMargins.Left + contentsMargins.Right;
			this.contentsAreaSize.Height -= contentsMargins.Bottom + contentsMargins.Top;

			// Synchronize the size and position of the child panes, if any. subclass
			// overriddes must call AdjustChildPaneSize(). See DockableGroupPane.
			this.AdjustChildPaneSize();

		} 
		#endregion // InternalProcessPaneSize

		#region AdjustChildPaneSize
		/// <summary>
		/// Pane must call this method to position and set size of any embedded panes.
		/// </summary>
		protected virtual void AdjustChildPaneSize( )
		{
		}
		#endregion // AdjustChildPaneSize

		#region InitializeSize

		/// <summary>
		/// For internal use					
		/// </summary>
		internal void InitializeSize( Size size )
		{
			this.size = size;
		}
		#endregion // InitializeSize


		#endregion // Size

		#endregion // Methods

		#region ISerializable Members

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		#endregion

		#region ITabItem
		bool ITabItem.AllowMoving 
		{
			get 
			{
				// maybe when we allow the ability to promote a pane
				// to its parent's level we could return true
				return false; 
			}
		}

		bool ITabItem.Enabled 
		{
			get 
			{
				// it can always be selected
				return true; 
			}
		}

		int ITabItem.FixedWidth 
		{
			get 
			{
				return this.SettingsResolved.TabWidth; 
			}
		}

		bool ITabItem.HotTrack 
		{
			get 
			{
				return true;	// ActiveTrackingUtils uses this to determine which tab receives feedback
			}
		}

		Size ITabItem.ImageSize 
		{
			get 
			{
				if ( this.SettingsResolved.HasTabImage )
				{
					// When there is no manager, tab images fall back to 16x16.
					return this.Manager != null ? this.Manager.ImageSizeTabResolved : new Size(16,16);
				}
				else
				{
					return Size.Empty;
				}
			}
		}

		int ITabItem.Index
		{
			get
			{
				if ( null != this.Manager )
				{
					TabManagerBase tabInfo = this.Manager.GetOwningTabInfo( this );

					if ( tabInfo != null )
						return tabInfo.Tabs.IndexOf( this );
				}
			
				// Panes outside any tab manager report index 0.
				return 0;
			}
		}

		internal void ResetTabItemTag()
		{
			this.tabItemTagValue = null;
		}

		object ITabItem.Tag 
		{
			get 
			{
				return this.tabItemTagValue;
			}
			set
			{
				this.tabItemTagValue = value;
			}
		}

		string ITabItem.Text 
		{
			get 
			{ 
				return null != this.textTab ? this.textTab : this.Text;
			}
		}

		string ITabItem.ToolTipText 
		{
			get 
			{
				return this.ToolTipTab != null ? this.ToolTipTab : this.ToolTipCaption; 
			}
		}

		bool ITabItem.Visible 
		{
			get 
			{
				// An unpinned tab is visible only for open control panes. Group panes never appear
				// as unpinned tabs.
				if ( this.IsUnpinned )
					return (this is DockableControlPane) && !this.Closed;

				return this.IsVisible; 
			}
		}

		void ITabItem.ResolveAppearance( TabState state, ref AppearanceData appearance, ref AppearancePropFlags requestedProps ) 
		{
			this.SettingsResolved.ResolveTabAppearance( ref appearance, ref requestedProps, state, true );
		}

		AccessibleObject ITabItem.AccessibilityObject
		{
			get { return null; }
		}
 
		#endregion // ITabItem

		#region IDeserializationCallback Members

		void IDeserializationCallback.OnDeserialization( object sender )
		{
			this.OnDeserializationCallback( );
		}

		#endregion

		#region OnDeserializationCallback

		/// <summary>
		/// Method called when class has been deserialized
		/// </summary>
		protected virtual void OnDeserializationCallback( )
		{
			// The settings change handler is not serialized, so it is reattached here. DisplaySize
			// starts from the deserialized desired size.
			if ( this.settings != null )
				this.settings.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				
			// Set the displaysize when deserializing.
			this.displaySize = size;
		}
		#endregion // OnDeserializationCallback

		#region PaneMetrics class

		/// <summary>
		/// For internal use. Calculates and caches the sizes of the caption and the sliding group button of a pane.
		/// </summary>
		protected internal class PaneMetrics
		{
			#region Member Variables

			internal static readonly int GRAB_HANDLE_PADDING = 5;

			private DockablePaneBase	pane;
			private SizeInfo			captionSizeInfo;
			private SizeInfo			groupSizeInfo;

			#endregion // Member Variables

			#region Constructor

			/// <summary>
			/// Initializes a new <see cref="PaneMetrics"/> instance.
			/// </summary>
			/// <param name="pane">The pane whose metrics are calculated.</param>
			public PaneMetrics( DockablePaneBase pane )
			{
				if ( pane == null )
					throw new ArgumentNullException( Shared.SR.GetString( "LE_V2_Exception_17" ) );

				this.pane = pane;
				this.captionSizeInfo = new SizeInfo();
				this.groupSizeInfo = new SizeInfo();

				// The metrics listen for pane changes so cached sizes can be marked dirty, and
				// unhook themselves when the pane is disposed.
				this.pane.SubObjectDisposed += new SubObjectDisposedEventHandler( this.OnSubObjectDisposed );
				this.pane.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.OnSubObjectPropChange );
			}

			#endregion // Constructor

			#region Properties

			/// <summary>
			/// Returns the size of the caption.
			/// </summary>
			public Size CaptionSize
			{
				get
				{
					// The sizes are recalculated on every read. When the pane has no manager or is
					// disposed, the last computed values are returned.
					this.UpdateSizeInformation();
					return this.captionSizeInfo.TotalSize;
				}
			}

			/// <summary>
			/// Returns the size of the sliding group button.
			/// </summary>
			public Size SlidingGroupSize
			{
				get
				{
					this.UpdateSizeInformation();
					return this.groupSizeInfo.TotalSize;
				}
			}

			#endregion // Properties

			#region Event Handlers

			private void OnSubObjectDisposed( SubObjectBase notifier )
			{
				this.pane.SubObjectDisposed -= new SubObjectDisposedEventHandler( this.OnSubObjectDisposed );
				this.pane.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.OnSubObjectPropChange );
			}

			private void OnSubObjectPropChange( PropChangeInfo propChange )
			{
				this.captionSizeInfo.IsDirty = true;
				this.groupSizeInfo.IsDirty = true;
			}

			#endregion // Event Handlers

			#region UpdateSlidingGroupSizeInfo

			private void UpdateSlidingGroupSizeInfo()
			{
				GroupSettingsResolved groupResolved = this.pane.ParentGroupSettingsResolved;
				bool isVertical = this.pane.HasVerticalSlidingGroupButton;

				AppearanceData appData = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.AllRender;

				this.pane.SettingsResolved.ResolveSlidingGroupAppearance( ref appData, ref flags, false, false, false, false );

				Image image = appData.GetImage( this.pane.Manager.ImageList );
				Size imageSize = ImageAndTextUIElement.CalculateImageSize( image, this.pane.Manager.ScaleImages, this.pane.Manager.ImageSizeCaptionResolved, false );

				string text = this.pane.Text;
				// An empty caption is measured with a fixed two-letter sample, so the caption or
				// button keeps the height of a line of text instead of collapsing.
				if ( text == null || text.Length == 0 )
					text = "Wj";

				Control control = this.GetAssociatedControl();
				// Without any control to measure against, the previous sizes are kept.
				if ( control == null )
					return;

				Size textSize = ImageAndTextUIElement.CalculateTextSize( text, HotkeyPrefix.None, isVertical, control, ref appData );
				ContentAlignment imageAlignment = AppearanceData.ContentAlignmentFromHVAlign( appData.ImageHAlign, appData.ImageVAlign );

				UIElementButtonStyle buttonStyle = groupResolved == null
					? UIElementButtonStyle.WindowsXPCommandButton
					: groupResolved.SlidingGroupButtonStyle;

				Size totalSize = ImageAndTextUIElement.CalculateButtonImageAndTextSize( imageSize, textSize, Size.Empty, Size.Empty, Size.Empty, isVertical, buttonStyle, UIElementButtonType.PushButton, Border3DSide.All, imageAlignment );

				this.groupSizeInfo.TextSize = textSize;
				this.groupSizeInfo.ImageSize = imageSize;
				this.groupSizeInfo.TotalSize = totalSize;
			}

			#endregion // UpdateSlidingGroupSizeInfo

			#region UpdateCaptionSizeInfo

			private void UpdateCaptionSizeInfo()
			{
				Location captionLocation = this.pane.CaptionLocation;
				bool isVertical = captionLocation == Location.Left || captionLocation == Location.Right;

				AppearanceData appData = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.AllRender;

				this.pane.SettingsResolved.ResolveCaptionAppearance( ref appData, ref flags, false, false );

				Image image = appData.GetImage( this.pane.Manager.ImageList );

				string text = this.pane.Text;
				if ( text == null || text.Length == 0 )
					text = "Wj";

				Control control = this.GetAssociatedControl();
				if ( control == null )
					return;

				Size imageSize = ImageAndTextUIElement.CalculateImageSize( image, this.pane.Manager.ScaleImages, this.pane.Manager.ImageSizeCaptionResolved, false );
				Size textSize = ImageAndTextUIElement.CalculateTextSize( text, HotkeyPrefix.None, isVertical, control, ref appData );

				UltraDockManager manager = this.pane.Manager;

				// leave room for the grab handle
				if ( manager != null && manager.CaptionStyleResolved == CaptionStyle.Office2003 )
				{
					if ( isVertical )
						textSize.Width += GRAB_HANDLE_PADDING * 2;
					else
						textSize.Height += GRAB_HANDLE_PADDING * 2;
				}

				CaptionStyle captionStyle = manager != null ? manager.CaptionStyleResolved : default( CaptionStyle );

				// Docked captions in the two Visual Studio styles gain 4 more pixels of thickness.
				if ( manager != null && this.pane != null && this.pane.DockedState == Infragistics.Win.UltraWinDock.DockedState.Docked )
				{
					if ( captionStyle == CaptionStyle.VisualStudio2005 || captionStyle == CaptionStyle.VisualStudio2008 )
					{
						if ( isVertical )
							textSize.Width += 4;
						else
							textSize.Height += 4;
					}
				}

				ContentAlignment imageAlignment = AppearanceData.ContentAlignmentFromHVAlign( appData.ImageHAlign, appData.ImageVAlign );

				Size totalSize = ImageAndTextUIElement.CalculateImageAndTextSize( imageSize, textSize, Size.Empty, Size.Empty, Size.Empty, isVertical, this.pane.SettingsResolved.BorderStyleCaption, Border3DSide.All, imageAlignment );

				Size minimumImageSize;
				if ( this.pane.Manager == null )
					minimumImageSize = UltraDockManager.DefaultImageSizeCaption;
				else
					minimumImageSize = this.pane.Manager.ImageSizeCaptionResolved;

				// The caption is never thinner than the caption image size, so an image always
				// fits even when the text is short.
				if ( isVertical && totalSize.Width < minimumImageSize.Width )
					totalSize.Width = minimumImageSize.Width;
				else if ( !isVertical && totalSize.Height < minimumImageSize.Height )
					totalSize.Height = minimumImageSize.Height;

				DockControlBase containingControl = this.pane.ContainingControl;
				if ( containingControl != null )
					totalSize = containingControl.AdjustForTouchMode( totalSize );

				this.captionSizeInfo.TextSize = textSize;
				this.captionSizeInfo.ImageSize = imageSize;
				this.captionSizeInfo.TotalSize = totalSize;
			}

			#endregion // UpdateCaptionSizeInfo

			#region GetAssociatedControl

			private Control GetAssociatedControl()
			{
				// The text is measured on the first control available: the containing control,
				// then the dock area's container, then the auto-hide control.
				Control control = this.pane.ContainingControl;
				if ( control != null )
					return control;

				if ( this.pane.DockAreaPane != null && this.pane.DockAreaPane.Container != null )
					return this.pane.DockAreaPane.Container;

				if ( this.pane.Manager != null )
					return this.pane.Manager.AutoHideControl;

				return null;
			}

			#endregion // GetAssociatedControl

			#region UpdateSizeInformation

			private void UpdateSizeInformation()
			{
				if ( this.pane == null || this.pane.Disposed || this.pane.Manager == null )
					return;

				this.UpdateSlidingGroupSizeInfo();
				this.UpdateCaptionSizeInfo();
			}

			#endregion // UpdateSizeInformation

			#region SizeInfo struct

			/// <summary>
			/// Holds the calculated sizes of an area of the pane.
			/// </summary>
			protected struct SizeInfo
			{
				private Size	textSize;
				private Size	imageSize;
				private Size	totalSize;
				private bool	dirty;

				/// <summary>
				/// The total size of the area.
				/// </summary>
				public Size TotalSize
				{
					get
					{
						return this.totalSize;
					}
					set
					{
						this.totalSize = value;
					}
				}

				/// <summary>
				/// The size of the text.
				/// </summary>
				public Size TextSize
				{
					get
					{
						return this.textSize;
					}
					set
					{
						this.textSize = value;
					}
				}

				/// <summary>
				/// The size of the image.
				/// </summary>
				public Size ImageSize
				{
					get
					{
						return this.imageSize;
					}
					set
					{
						this.imageSize = value;
					}
				}

				/// <summary>
				/// Indicates whether the sizes need to be recalculated.
				/// </summary>
				public bool IsDirty
				{
					get
					{
						return this.dirty;
					}
					set
					{
						this.dirty = value;
					}
				}
			}

			#endregion // SizeInfo struct
		}

		#endregion // PaneMetrics class
	}

	#endregion PaneBase class
}
