using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.CalcEngine;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The layout of a grid: it holds the bands, the rows of the root band, the row and column
	/// scroll regions, the override, the appearances, the view style and the grid's main element,
	/// and resolves the grid wide settings from them.
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class UltraGridLayout : KeyedSubObjectBase, ISerializable
	{
		#region Constants

		/// <summary>
		/// Starting value of interBandSpacing; Reset restores it and ShouldSerialize compares
		/// against it to decide whether the spacing differs from its default.
		/// </summary>
		internal const int DEFAULT_INTERBAND_SPACING = 10;
		/// <summary>
		/// Base extent of both splitter bars; the column splitter width and the row splitter height
		/// are each derived from it through AdjustForTouchMode.
		/// </summary>
		internal const int DEFAULT_SPLITTER_BAR_WIDTH = 4;
		/// <summary>
		/// Upper bound that the MaxBandDepth setter accepts and that MaxBandDepthEnforced clamps
		/// to, so the band depth always ends up between 1 and this value.
		/// </summary>
		internal const int DEFAULT_MAX_BAND_DEPTH = 100;
		/// <summary>
		/// Smallest extent, before padding, that AdjustForTouchMode allows while touch metrics are
		/// on; for example a 13 pixel filter button is widened to 24.
		/// </summary>
		internal const int TOUCH_MIN_EXTENT = 24;

		#endregion // Constants

		#region Private Members

		/// <summary>
		/// Set only by InitGrid. It stays null for a layout that has not been attached, and many
		/// members then fall back to Control.DefaultFont or system colors instead of the grid's
		/// values.
		/// </summary>
		private UltraGridBase grid;

		/// <summary>
		/// Created lazily by the Bands getter; BandsInternal exposes it without creating it, for
		/// callers that must not allocate.
		/// </summary>
		private BandsCollection bands;
		/// <summary>
		/// Hierarchical band order, built on demand by SortedBands and set back to null by
		/// OnBandsChanged, ListManagerUpdated and ExtractDataStructure, so the next read rebuilds
		/// it.
		/// </summary>
		private BandsCollection sortedBands;
		// Bumped whenever the sorted bands are dropped, so the rows' child band lists resync.
		internal int sortedBandsVersion;
		// Set while the layout's element draws, so rows are not scrolled into view mid-paint.
		private bool drawing;
		/// <summary>
		/// Bands read by the deserialization constructor or filled by the designer; they are held
		/// here until a data source has produced real bands, then ApplyLoadedBands copies them onto
		/// those bands.
		/// </summary>
		private BandsSerializer loadedBands;
		/// <summary>
		/// Root rows, created by the Rows getter once band zero exists and released by DisposeRows;
		/// a view style change or a rebind disposes them.
		/// </summary>
		private RowsCollection rows;
		private RowScrollRegionsCollection rowScrollRegions;
		private ColScrollRegionsCollection colScrollRegions;
		private UltraGridOverride overrideObj;
		private AppearancesCollection appearances;
		private AppearanceHolder appearanceHolder;
		private Infragistics.Win.ValueListsCollection valueLists;
		private AddNewBox addNewBox;
		private GroupByBox groupByBox;
		private ScrollBarLook scrollBarLook;
		/// <summary>
		/// Layout strategy for the current view style; set back to null by the ViewStyle and
		/// ViewStyleBand setters, Reset and InitializeFrom, and rebuilt by the ViewStyleImpl
		/// getter.
		/// </summary>
		private ViewStyleBase viewStyleImpl;
		/// <summary>
		/// Root element created through the grid's CreateRootElement; while it is null, the
		/// DirtyGridElement overloads return without invalidating anything.
		/// </summary>
		private UIElement uiElement;
		private GridHeaderEmbeddableEditorOwnerInfoBase headerEditorOwner;
		private ActionHistory actionHistory;

		/// <summary>
		/// These initial values match what Reset restores and, for the fields ShouldSerialize looks
		/// at, what it treats as the default.
		/// </summary>
		private ViewStyle viewStyle = ViewStyle.MultiBand;
		private ViewStyleBand viewStyleBand = ViewStyleBand.Vertical;
		private AutoFitStyle autoFitStyle = AutoFitStyle.None;
		private ScrollBounds scrollBounds = ScrollBounds.ScrollToLastItem;
		private ScrollStyle scrollStyle = ScrollStyle.Immediate;
		private TabNavigation tabNavigation = TabNavigation.NextCell;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
		private UIElementBorderStyle borderStyleCaption = UIElementBorderStyle.Default;
		private UIElementBorderStyle borderStyleSplitter = UIElementBorderStyle.Default;
		private RowConnectorStyle rowConnectorStyle = RowConnectorStyle.Default;
		private Color rowConnectorColor = Color.Empty;
		private BandExpansionIndicators bandExpansionIndicators = BandExpansionIndicators.None;
		private NewColumnLoadStyle newColumnLoadStyle = NewColumnLoadStyle.Show;
		private NewBandLoadStyle newBandLoadStyle = NewBandLoadStyle.Show;
		private LoadStyle loadStyle = LoadStyle.LoadOnDemand;
		private UseScrollWindow useScrollWindow = UseScrollWindow.VerticalOnly;
		private CellHottrackInvalidationStyle cellHottrackInvalidationStyle = CellHottrackInvalidationStyle.Default;
		private DefaultableBoolean useFixedHeaders = DefaultableBoolean.Default;
		private int interBandSpacing = DEFAULT_INTERBAND_SPACING;
		/// <summary>
		/// The region limits start at 10; the setters accept any value of zero or more, and Reset
		/// and InitializeFrom restore or copy them directly.
		/// </summary>
		private int maxColScrollRegions = 10;
		private int maxRowScrollRegions = 10;
		private int maxBandDepth = DEFAULT_MAX_BAND_DEPTH;
		private int splitterBarWidth = DEFAULT_SPLITTER_BAR_WIDTH;
		private int columnScrollbarSmallChange = 10;
		private DefaultableBoolean captionVisible = DefaultableBoolean.Default;
		private bool priorityScrolling = false;
		private bool allowCancelAsyncExport = true;
		private bool isPrintLayout;
		private bool isExportLayout;
		private bool extractDataStructureOnly;
		private DefaultableBoolean noDataSourceMessageEnabled = DefaultableBoolean.Default;
		/// <summary>
		/// Tab separates cells and CR LF separates rows; the clipboard resolved properties return
		/// these strings unchanged.
		/// </summary>
		private string clipboardCellDelimiter = "\t";
		private string clipboardCellSeparator = "\t";
		private string clipboardRowSeparator = "\r\n";

		// Editing state
		private UltraGridCell cellInEditMode;
		private UltraGridCell cellGoingIntoEditMode;
		private EmbeddableUIElementBase embeddableElementBeingEdited;
		private RowScrollRegion embeddableElementBeingEdited_RowScrollRegion;
		private ColScrollRegion embeddableElementBeingEdited_ColScrollRegion;
		/// <summary>
		/// The one editor whose events HookIntoEditor subscribed; HookIntoEditor unhooks the
		/// previous editor first, so at most one editor is hooked at any time.
		/// </summary>
		private EmbeddableEditorBase hookedEditor;
		private EmbeddableEditorBase hookedHeaderEditor;
		private UltraGridCellProxy activeProxy;
		private HeaderBase activeHeader;
		/// <summary>
		/// Active row and cell of a layout that is not the grid's display layout; ClearActiveItems
		/// empties them whenever the layout is rebound, because the rows they refer to are
		/// disposed.
		/// </summary>
		private UltraGridRow activeRowNonDisplay;
		private UltraGridCell activeCellNonDisplay;
		/// <summary>
		/// Cached active scroll regions of a non-display layout; once a cached region is disposed,
		/// the getters replace it with the first visible region.
		/// </summary>
		private RowScrollRegion activeRowScrollRegion;
		private ColScrollRegion activeColScrollRegion;
		private CancelableAutoSizeEditEventArgs lastAutoSizeEditEventArgs;
		private FilterCondition autoCompleteFilterCondition;

		// Shared editors
		private EditorWithText editorWithText;
		private EditorWithMask editorWithMask;
		private CheckEditor checkEditor;
		private CheckEditor checkEditorTriState;
		private DateTimeEditor dateTimeEditor;
		private ColorPickerEditor colorPickerEditor;
		private RadioButtonEditor radioButtonEditor;
		private EmbeddableImageRenderer imageRenderer;
		private EmbeddableImageRenderer groupByRowImageRenderer;
		private EmbeddableEditorBase headerEditor;
		private Infragistics.Win.ValueList filterOperatorValueListAll;

		// Caches and versions
		private int grandVerifyVersion;
		private int cellChildElementsCacheVersion;
		private int columnHeaderHeightVersionNumber;
		private int groupHeaderHeightVersionNumber;
		private int rowFiltersVersion;
		private int rowLayoutVersion;
		private int scrollableRowCountVersion;
		private int summariesVersion;
		private int verifyEditorVersionNumber;
		private int headerCheckBoxSynchronizationVersion;
		/// <summary>
		/// -1 means not computed; CachedCaptionHeight fills it on the next read and
		/// ClearCachedCaptionHeight sets it back to -1.
		/// </summary>
		private int cachedCaptionHeight = -1;
		/// <summary>
		/// Nesting depth of BeginCaching and EndCaching calls; the cached row and child band data
		/// is cleared when the depth returns to zero.
		/// </summary>
		private int cachingCounter;
		private int drawSequence;
		/// <summary>
		/// Together with suspendedInitializeRow, records for which row InitializeRow is suspended
		/// and how many nested suspensions are open for it.
		/// </summary>
		private int suspendInitializeRowCount;
		private UltraGridRow suspendedInitializeRow;
		/// <summary>
		/// Per-row and per-child-bands caches, created on first access and emptied by
		/// ClearCachedRowData when caching ends or the rows are disposed.
		/// </summary>
		private Dictionary<UltraGridRow, CachedRowInfo> cachedRowData;
		private Dictionary<ChildBandsCollection, CachedChildBandsInfo> cachedChildBandsData;
		/// <summary>
		/// A single shared Graphics with a reference count; GetCachedGraphics and
		/// ReleaseCachedGraphics must be called in pairs so it is released only after the last user
		/// is done.
		/// </summary>
		private Graphics cachedGraphics;
		private int cachedGraphicsRefCount;
		private Dictionary<UltraGridColumn, AppearanceData> cachedCellAppearanceData;
		private int bandsOverallExtent;
		/// <summary>
		/// Starts true, so the first call to ValidateSynchronizedColLists synchronizes the column
		/// widths of every band.
		/// </summary>
		private bool synchronizedColListsDirty = true;
		private IUltraCalcManager calcManager;
		private bool calcManagerNotificationsSuspended;
		private Infragistics.Win.CalcEngine.IUltraCalcReference calcReference;

		// Fields set by the grid and its parts
		internal Infragistics.Win.AppStyling.StylePropertyCache propertyCache = new Infragistics.Win.AppStyling.StylePropertyCache( 256 );
		internal bool dataSourceAttachedAtLeastOnce;
		/// <summary>
		/// -1 is not a defined member of either enum, so NewColumnLoadStyleInEffect falls back to
		/// newColumnLoadStyle until a defined value is stored in the override field.
		/// </summary>
		internal NewColumnLoadStyle newColumnLoadStyleOverride = (NewColumnLoadStyle)(-1);
		internal NewBandLoadStyle newBandLoadStyleOverride = (NewBandLoadStyle)(-1);
		internal bool goingIntoEditModeByMouse;
		/// <summary>
		/// True only inside InitializeFrom, where a try/finally block resets it; IsApplyingLayout
		/// reports it.
		/// </summary>
		internal bool isInInitializeFrom;
		internal Rectangle lastPaintRect = Rectangle.Empty;

		#endregion // Private Members

		#region Constructors

		/// <summary>
		/// Creates a layout.
		/// </summary>
		public UltraGridLayout( )
		{
		}

		/// <summary>
		/// Creates a layout with the passed in key.
		/// </summary>
		/// <param name="key">The key of the layout.</param>
		public UltraGridLayout( string key ) : base( key )
		{
		}

		/// <summary>
		/// Constructor used during deserialization.
		/// </summary>
		protected UltraGridLayout( SerializationInfo info, StreamingContext context )
		{
			// Walks over the entries instead of looking names up, so entries absent from the
			// stream leave the field initializers' values in place and entries with unknown names
			// are skipped.
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Key":
						this.Key = (string)Utils.DeserializeProperty( entry, typeof( string ), null );
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
					case "Bands":
						// The bands are kept aside instead of applied, because no data source is
						// bound while deserializing; ApplyLoadedBands copies them once real bands
						// exist.
						this.loadedBands = (BandsSerializer)Utils.DeserializeProperty( entry, typeof( BandsSerializer ), null );
						break;
					case "Override":
						// Goes through the Override setter, which hooks SubObjectPropChanged so
						// later changes to the override reach OnSubObjectPropChanged.
						this.Override = (UltraGridOverride)Utils.DeserializeProperty( entry, typeof( UltraGridOverride ), null );
						break;
					case "Appearances":
						// Assigned to the field directly, so unlike a collection created by the
						// Appearances getter it gets no SubObjectPropChanged handler here.
						this.appearances = (AppearancesCollection)Utils.DeserializeProperty( entry, typeof( AppearancesCollection ), null );
						break;
					case "ViewStyle":
						// Each scalar read passes the field's current value, the initializer
						// default, as the default argument of DeserializeProperty.
						this.viewStyle = (ViewStyle)Utils.DeserializeProperty( entry, typeof( ViewStyle ), this.viewStyle );
						break;
					case "ViewStyleBand":
						this.viewStyleBand = (ViewStyleBand)Utils.DeserializeProperty( entry, typeof( ViewStyleBand ), this.viewStyleBand );
						break;
					case "AutoFitStyle":
						this.autoFitStyle = (AutoFitStyle)Utils.DeserializeProperty( entry, typeof( AutoFitStyle ), this.autoFitStyle );
						break;
					case "ScrollBounds":
						this.scrollBounds = (ScrollBounds)Utils.DeserializeProperty( entry, typeof( ScrollBounds ), this.scrollBounds );
						break;
					case "BorderStyle":
						this.borderStyle = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.borderStyle );
						break;
					case "InterBandSpacing":
						this.interBandSpacing = (int)Utils.DeserializeProperty( entry, typeof( int ), this.interBandSpacing );
						break;
					case "TabNavigation":
						this.tabNavigation = (TabNavigation)Utils.DeserializeProperty( entry, typeof( TabNavigation ), this.tabNavigation );
						break;
				}
			}
		}

		#endregion // Constructors

		#region ISerializable

		/// <summary>
		/// Stores the layout's settings, its bands and its override.
		/// </summary>
		[SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// The key is written only when it is non-empty; on reading back, an absent Key entry
			// leaves the key unset.
			if ( null != this.Key && this.Key.Length > 0 )
				Utils.SerializeProperty( info, "Key", this.Key );

			// The live bands are wrapped in a new BandsSerializer in index order; the constructor
			// reads this entry back into loadedBands, not into bands.
			if ( null != this.bands && this.bands.Count > 0 )
			{
				BandsSerializer serializer = new BandsSerializer( this );
				for ( int i = 0; i < this.bands.Count; i++ )
					serializer.Add( this.bands[i] );
				Utils.SerializeProperty( info, "Bands", serializer );
			}

			// HasOverride only checks whether an override was allocated, so an allocated override
			// is written even if none of its settings differs from its default.
			if ( this.HasOverride )
				Utils.SerializeProperty( info, "Override", this.overrideObj );

			if ( null != this.appearances && this.appearances.Count > 0 )
				Utils.SerializeProperty( info, "Appearances", this.appearances );

			// These seven settings are always written, whether or not they differ from their
			// defaults, and they are the same names the deserialization constructor reads back.
			Utils.SerializeProperty( info, "ViewStyle", this.viewStyle );
			Utils.SerializeProperty( info, "ViewStyleBand", this.viewStyleBand );
			Utils.SerializeProperty( info, "AutoFitStyle", this.autoFitStyle );
			Utils.SerializeProperty( info, "ScrollBounds", this.scrollBounds );
			Utils.SerializeProperty( info, "BorderStyle", this.borderStyle );
			Utils.SerializeProperty( info, "InterBandSpacing", this.interBandSpacing );
			Utils.SerializeProperty( info, "TabNavigation", this.tabNavigation );

			this.SerializeTag( info );
		}

		#endregion // ISerializable

		#region Grid

		/// <summary>
		/// Returns the grid the layout belongs to.
		/// </summary>
		[Browsable(false)]
		public UltraGridBase Grid
		{
			get { return this.grid; }
		}

		/// <summary>
		/// Returns the form the grid is on, or null.
		/// </summary>
		[Browsable(false)]
		public Form Form
		{
			// Null when there is no grid or the grid is not on a form, as returned by FindForm.
			get { return null != this.grid ? this.grid.FindForm( ) : null; }
		}

		/// <summary>
		/// Attaches the layout to its grid. Bands created before a grid was set get their layout
		/// initialized here if they do not have one yet.
		/// </summary>
		internal void InitGrid( UltraGridBase grid )
		{
			this.grid = grid;

			if ( null != this.bands && null == this.bands.Layout )
				this.bands.InitLayout( this );
		}

		/// <summary>
		/// True only when the grid's DisplayLayout is this instance. Many members depend on it to
		/// choose between the grid's state and the layout's own fields; the display-layout subclass
		/// loosens it.
		/// </summary>
		internal virtual bool IsDisplayLayout
		{
			get { return null != this.grid && this.grid.DisplayLayout == this; }
		}

		/// <summary>
		/// True for the layout the grid prints with; set by the grid that creates it.
		/// </summary>
		internal bool IsPrintLayout
		{
			get { return this.isPrintLayout; }
			set { this.isPrintLayout = value; }
		}

		/// <summary>
		/// True for a layout an exporter exports from; set by the grid that prepares it.
		/// </summary>
		internal bool IsExportLayout
		{
			get { return this.isExportLayout; }
			set { this.isExportLayout = value; }
		}

		/// <summary>
		/// Lets band and column code know that settings are being copied by InitializeFrom.
		/// </summary>
		internal bool IsApplyingLayout
		{
			get { return this.isInInitializeFrom; }
		}

		/// <summary>
		/// True only inside ExtractDataStructure, while band zero builds the structure of a data
		/// source the grid is not bound to.
		/// </summary>
		internal bool ExtractDataStructureOnly
		{
			get { return this.extractDataStructureOnly; }
		}

		#endregion // Grid

		#region Bands

		/// <summary>
		/// Returns the bands of the layout.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BandsCollection Bands
		{
			// Lazily created, so even reading Count through this property allocates an empty
			// collection.
			get
			{
				if ( null == this.bands )
					this.bands = new BandsCollection( this );

				return this.bands;
			}
		}

		internal BandsCollection BandsInternal
		{
			get { return this.bands; }
		}

		/// <summary>
		/// The bands loaded by the designer or by deserialization; they are applied to the bands
		/// of the data source once it is bound.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BandsSerializer BandsSerializer
		{
			// Creates an empty serializer on first read, so the designer always has a collection
			// it can fill.
			get
			{
				if ( null == this.loadedBands )
					this.loadedBands = new BandsSerializer( this );

				return this.loadedBands;
			}
		}

		internal BandsSerializer LoadedBandsInternal
		{
			get { return this.loadedBands; }
		}

		/// <summary>
		/// Empties the loaded bands in place and does nothing when none were ever created.
		/// </summary>
		internal void InternalClearLoadedBands( )
		{
			if ( null != this.loadedBands )
				this.loadedBands.InternalClearBands( );
		}

		internal void ApplyLoadedBands( )
		{
			// Both collections must be non-empty. A layout deserialized before binding has loaded
			// bands but no real bands, so it waits; ListManagerUpdated calls this again after
			// binding.
			if ( null == this.loadedBands || this.loadedBands.Count < 1 || null == this.bands || this.bands.Count < 1 )
				return;

			this.ApplyLoadedBandsHelper( );
		}

		/// <summary>
		/// Checks only for null, not for empty collections, and copies the loaded bands onto the
		/// live bands before repainting.
		/// </summary>
		internal void ApplyLoadedBandsHelper( )
		{
			if ( null == this.loadedBands || null == this.bands )
				return;

			this.Bands.InternalCopyFromBandsSerializer( this.loadedBands, true );
			this.DirtyGridElement( );
		}

		/// <summary>
		/// Returns the bands in hierarchical order, each band followed by its child bands.
		/// </summary>
		[Browsable(false)]
		public BandsCollection SortedBands
		{
			// Built on the first read after being dropped; the cache is cleared whenever the band
			// structure changes.
			get
			{
				if ( null == this.sortedBands )
					this.sortedBands = this.Bands.CreateSortedBands( );

				return this.sortedBands;
			}
		}

		/// <summary>
		/// Goes through Bands, so it allocates an empty collection when none exists; it is null
		/// when there are no bands.
		/// </summary>
		internal UltraGridBand BandZero
		{
			get { return this.Bands.Count > 0 ? this.Bands[0] : null; }
		}

		/// <summary>
		/// After any change to the band structure: drops the sorted bands, bumps their version so
		/// rows resync, bumps the grand version, marks the column lists dirty and repaints.
		/// </summary>
		internal void OnBandsChanged( )
		{
			this.sortedBands = null;
			this.sortedBandsVersion++;
			this.BumpGrandVerifyVersion( );
			this.synchronizedColListsDirty = true;
			this.DirtyGridElement( );
		}

		internal int BandsOverallExtent
		{
			get { return this.bandsOverallExtent; }
			set { this.bandsOverallExtent = value; }
		}

		internal int MaxBandDepthEnforced
		{
			// Clamps to the range 1 to 100; for example a stored 250 gives 100 and 0 gives 1.
			get { return Math.Max( 1, Math.Min( this.maxBandDepth, DEFAULT_MAX_BAND_DEPTH ) ); }
		}

		/// <summary>
		/// The maximum depth of bands loaded from a hierarchical data source.
		/// </summary>
		public int MaxBandDepth
		{
			get { return this.maxBandDepth; }
			set
			{
				// Values outside the range 1 to 100 throw before anything is stored; a valid value
				// is notified even when it did not change.
				if ( value < 1 || value > DEFAULT_MAX_BAND_DEPTH )
					throw new ArgumentOutOfRangeException( "value" );

				this.maxBandDepth = value;
				this.NotifyPropChange( PropertyIds.MaxBandDepth );
			}
		}

		internal bool HasColSpan
		{
			get
			{
				// The loop condition tests bands for null on every pass, so a layout without bands
				// reports false; any band with more than one level returns true.
				for ( int i = 0; null != this.bands && i < this.bands.Count; i++ )
				{
					if ( this.bands[i].LevelCount > 1 )
						return true;
				}

				return false;
			}
		}

		#endregion // Bands

		#region Data binding

		/// <summary>
		/// Called by the grid when it is bound to a new list: binds the root band to the grid's
		/// binding manager, creates the rows and fires InitializeLayout.
		/// </summary>
		internal void ListManagerUpdated( )
		{
			// Null when there is no grid, in which case the layout is only cleared and repainted.
			BindingManagerBase bindingManager = null != this.grid ? this.grid.BindingManager : null;

			// The layout's own active row, cell and header point into the rows that are about to
			// be disposed, so they are cleared first.
			this.ClearActiveItems( );

			// A snapshot of the current bands is taken before rebinding and handed to
			// InitListManager as the previous bands.
			UltraGridBand[] oldBands = null;
			if ( null != this.bands && this.bands.Count > 0 )
			{
				oldBands = new UltraGridBand[ this.bands.Count ];
				this.bands.CopyTo( oldBands, 0 );
			}

			// The old root rows are disposed before binding, so the next read of Rows builds them
			// from the new list.
			this.DisposeRows( );

			if ( null == bindingManager )
			{
				this.DirtyGridElement( );
				return;
			}

			// With no band yet, a root band with no parent is created and added so it can be
			// bound.
			UltraGridBand bandZero = this.BandZero;
			if ( null == bandZero )
			{
				bandZero = new UltraGridBand( this, null );
				this.Bands.InternalAddBand( bandZero );
			}

			// Binds band zero to the grid's binding manager under the grid's DataMember, which
			// builds its columns and child bands.
			bandZero.InitListManager( bindingManager, null != this.grid ? this.grid.DataMember : null, oldBands );

			// The band hierarchy was rebuilt, so the sorted bands and their version are reset
			// before the loaded bands are copied onto the new bands.
			this.sortedBands = null;
			this.sortedBandsVersion++;
			this.ApplyLoadedBands( );

			// Records that a data source was attached at least once.
			this.dataSourceAttachedAtLeastOnce = true;

			// The visible rows of every row scroll region and the column metrics are invalidated,
			// because they describe the rows and columns of the previous list.
			this.RowScrollRegions.DirtyAllVisibleRows( true );
			this.ColScrollRegions.DirtyMetrics( );
			this.BumpGrandVerifyVersion( );

			// Only the display layout raises InitializeLayout; other layouts bound this way raise
			// no event.
			if ( null != this.grid && this.IsDisplayLayout )
				this.grid.FireInitializeLayout( new InitializeLayoutEventArgs( this ) );

			this.DirtyGridElement( );
		}

		/// <summary>
		/// Builds the bands and columns of the passed in data source without binding to it, as
		/// the designer does.
		/// </summary>
		internal void ExtractDataStructure( object dataSource, string dataMember )
		{
			// Nothing is built without a data source or a grid.
			if ( null == dataSource || null == this.grid )
				return;

			// Uses the grid's BindingContext, or a new one when the grid has none; a null data
			// member is passed as an empty string, which selects the list itself.
			BindingContext context = null != this.grid.BindingContext ? this.grid.BindingContext : new BindingContext( );
			BindingManagerBase bindingManager = context[ dataSource, null != dataMember ? dataMember : string.Empty ];

			// Set before InitListManager and cleared in finally, so an exception while building
			// bands cannot leave the flag set. No rows are created and no loaded bands are applied
			// here.
			this.extractDataStructureOnly = true;
			try
			{
				UltraGridBand bandZero = this.BandZero;
				if ( null == bandZero )
				{
					bandZero = new UltraGridBand( this, null );
					this.Bands.InternalAddBand( bandZero );
				}

				bandZero.InitListManager( bindingManager, dataMember, null );
				this.sortedBands = null;
				this.sortedBandsVersion++;
			}
			finally
			{
				this.extractDataStructureOnly = false;
			}
		}

		/// <summary>
		/// Makes sure the grid has attached to its data source.
		/// </summary>
		internal void EnsureDataSourceAttached( )
		{
			// Only the display layout asks the grid to attach, and only when there is no band yet
			// or band zero has no binding manager.
			if ( null != this.grid && this.IsDisplayLayout && ( this.Bands.Count < 1 || null == this.Bands[0].BindingManager ) )
				this.grid.VerifyDataSourceAttached( );
		}

		internal bool IgnoreDataSourePositionChange
		{
			// A counter read as a bool: true adds one, false takes one away without going below
			// zero. For example, two true sets and one false set still read as true.
			get { return this.ignoreDataSourcePositionChange > 0; }
			set
			{
				if ( value )
					this.ignoreDataSourcePositionChange++;
				else if ( this.ignoreDataSourcePositionChange > 0 )
					this.ignoreDataSourcePositionChange--;
			}
		}
		private int ignoreDataSourcePositionChange;

		/// <summary>
		/// Same counting as the position change flag: each true needs a matching false before this
		/// reads false again.
		/// </summary>
		internal bool IsInSetCellValue
		{
			get { return this.inSetCellValue > 0; }
			set
			{
				if ( value )
					this.inSetCellValue++;
				else if ( this.inSetCellValue > 0 )
					this.inSetCellValue--;
			}
		}
		private int inSetCellValue;

		/// <summary>
		/// How new columns of the data source are loaded.
		/// </summary>
		public NewColumnLoadStyle NewColumnLoadStyle
		{
			get { return this.newColumnLoadStyle; }
			set
			{
				// Notifies only when the value actually changes.
				if ( this.newColumnLoadStyle != value )
				{
					this.newColumnLoadStyle = value;
					this.NotifyPropChange( PropertyIds.NewColumnLoadStyle );
				}
			}
		}

		/// <summary>
		/// How new bands of the data source are loaded.
		/// </summary>
		public NewBandLoadStyle NewBandLoadStyle
		{
			get { return this.newBandLoadStyle; }
			set
			{
				if ( this.newBandLoadStyle != value )
				{
					this.newBandLoadStyle = value;
					this.NotifyPropChange( PropertyIds.NewBandLoadStyle );
				}
			}
		}

		internal NewColumnLoadStyle NewColumnLoadStyleInEffect
		{
			get
			{
				// The override field wins only when it holds a defined enum member; the -1
				// sentinel is not defined, so the layout's own setting is used.
				return Enum.IsDefined( typeof( NewColumnLoadStyle ), this.newColumnLoadStyleOverride )
					? this.newColumnLoadStyleOverride : this.newColumnLoadStyle;
			}
		}

		/// <summary>
		/// How the rows of child bands are loaded.
		/// </summary>
		public LoadStyle LoadStyle
		{
			get { return this.loadStyle; }
			// Stored without a notification or a repaint.
			set { this.loadStyle = value; }
		}

		#endregion // Data binding

		#region Rows

		/// <summary>
		/// Returns the rows of the root band.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RowsCollection Rows
		{
			get
			{
				// Stays null until band zero exists; the root rows are created for band zero with
				// no parent row. Reading BandZero allocates Bands.
				if ( null == this.rows && null != this.BandZero )
					this.rows = new RowsCollection( this.BandZero, null );

				return this.rows;
			}
		}

		/// <summary>
		/// Returns the field without creating the collection.
		/// </summary>
		internal RowsCollection RowsIfAllocated
		{
			get { return this.rows; }
		}

		internal bool IsRowsCollectionAllocated
		{
			get { return null != this.rows; }
		}

		internal void DisposeRows( )
		{
			// The field is cleared before Dispose is called on the old collection, so the layout
			// no longer hands it out; a later read of Rows creates a new collection.
			if ( null != this.rows )
			{
				RowsCollection oldRows = this.rows;
				this.rows = null;
				oldRows.Dispose( );
			}

			// The per-row caches are keyed by rows that are now disposed, so they are emptied
			// along with the rows.
			this.ClearCachedRowData( );

			// The visible rows lists of the scroll regions still point at the old rows, so they
			// are invalidated as well.
			if ( null != this.rowScrollRegions )
				this.rowScrollRegions.DirtyAllVisibleRows( true );
		}

		internal UltraGridRow GetRowAtScrollPos( int scrollPos )
		{
			RowsCollection rows = this.Rows;
			// Null when the root rows cannot be created because there is no band zero.
			return null != rows ? rows.GetRowAtScrollPos( scrollPos ) : null;
		}

		internal UltraGridRow GetFirstOrLastRowInGrid( bool first )
		{
			RowsCollection rows = this.Rows;

			if ( null == rows )
				return null;

			// The first row needs no descent; for the last row the loop below walks into expanded
			// children.
			UltraGridRow row = first ? rows.GetFirstVisibleRow( ) : rows.GetLastVisibleRow( );

			// The last row of the grid is the deepest last expanded descendant.
			while ( !first && null != row && row.Expanded && row.HasChild( true, IncludeRowTypes.SpecialRows ) )
			{
				UltraGridRow child = row.GetChild( ChildRow.Last, IncludeRowTypes.SpecialRows );
				if ( null == child )
					break;
				row = child;
			}

			return row;
		}

		/// <summary>
		/// Returns the visible row the navigation type leads to from the row: unless ignoreBand,
		/// only rows of the row's band count, and special rows only with includeSpecialRows.
		/// </summary>
		internal UltraGridRow GetRelatedVisibleRow( UltraGridRow row, NavigateType navigateType, bool ignoreBand, bool spanBands, bool includeSpecialRows )
		{
			if ( null == row )
				return null;

			UltraGridRow candidate;
			bool forward;

			// First and Topmost start from the grid's first row and walk forward; Last and
			// Bottommost start from the grid's last row and walk backward; Next, Below, Prev and
			// Above start from the neighbouring visible row. Any other type returns the row
			// itself.
			switch ( navigateType )
			{
				case NavigateType.First:
				case NavigateType.Topmost:
					candidate = this.GetFirstOrLastRowInGrid( true );
					forward = true;
					break;
				case NavigateType.Last:
				case NavigateType.Bottommost:
					candidate = this.GetFirstOrLastRowInGrid( false );
					forward = false;
					break;
				case NavigateType.Next:
				case NavigateType.Below:
					candidate = row.GetNextVisibleRow( );
					forward = true;
					break;
				case NavigateType.Prev:
				case NavigateType.Above:
					candidate = row.GetPrevVisibleRow( );
					forward = false;
					break;
				default:
					return row;
			}

			while ( null != candidate )
			{
				// ignoreBand and spanBands both accept a row of any band; otherwise only rows of
				// the starting row's band count, so a row in band 1 skips past its band 0 parents.
				bool bandMatches = ignoreBand || spanBands || candidate.Band == row.Band;
				// Special rows count only when includeSpecialRows is set.
				bool typeMatches = includeSpecialRows || !( candidate is UltraGridSpecialRowBase );

				if ( bandMatches && typeMatches )
					return candidate;

				candidate = forward ? candidate.GetNextVisibleRow( ) : candidate.GetPrevVisibleRow( );
			}

			// Null when no visible row in that direction meets both tests.
			return null;
		}

		internal List<UltraGridRow> GetVisibleRowsFromAllScrollRegions( RowsCollection rowsCollection, bool includeSpecialRows, bool includeGroupByRows, bool includeDescendants )
		{
			List<UltraGridRow> list = new List<UltraGridRow>( );

			// No row scroll regions yet means no visible rows, so an empty list is returned
			// without creating the regions.
			if ( null == this.rowScrollRegions )
				return list;

			for ( int i = 0; i < this.rowScrollRegions.Count; i++ )
			{
				VisibleRowsCollection visibleRows = this.rowScrollRegions[i].VisibleRows;

				for ( int j = 0; j < visibleRows.Count; j++ )
				{
					UltraGridRow row = visibleRows[j].Row;

					// A row shown in several row scroll regions is added once, at the place it
					// first appears; Contains scans the list, so the cost grows with the square of
					// the row count.
					if ( null == row || list.Contains( row ) )
						continue;

					if ( !includeSpecialRows && row is UltraGridSpecialRowBase )
						continue;

					if ( !includeGroupByRows && row.IsGroupByRow )
						continue;

					// A null collection means no filtering by collection.
					if ( null != rowsCollection && !IsRowInCollection( row, rowsCollection, includeDescendants ) )
						continue;

					list.Add( row );
				}
			}

			return list;
		}

		private static bool IsRowInCollection( UltraGridRow row, RowsCollection rowsCollection, bool includeDescendants )
		{
			// Without includeDescendants only the row itself is tested. With it the walk climbs
			// through the parent rows: for a grandchild Z of a row X in the collection, Z and its
			// parent fail, then X matches.
			for ( UltraGridRow r = row; null != r; r = includeDescendants ? r.ParentRow : null )
			{
				if ( r.ParentCollection == rowsCollection )
					return true;
			}

			return false;
		}

		internal bool SuspendInitializeRowFor( UltraGridRow row )
		{
			// Returns false when InitializeRow is already suspended for this very row, so the
			// caller knows not to resume it.
			if ( this.suspendInitializeRowCount > 0 && this.suspendedInitializeRow == row )
				return false;

			// For example, the first call for row A returns true with the count at 1; a second
			// call for A returns false; ResumeInitializeRowFor(A) then brings the count back to 0
			// and clears the row.
			this.suspendInitializeRowCount++;
			this.suspendedInitializeRow = row;
			return true;
		}

		internal void ResumeInitializeRowFor( UltraGridRow row )
		{
			// Only the recorded row can be resumed; resuming any other row changes nothing.
			if ( this.suspendInitializeRowCount > 0 && this.suspendedInitializeRow == row )
			{
				this.suspendInitializeRowCount--;

				if ( 0 == this.suspendInitializeRowCount )
					this.suspendedInitializeRow = null;
			}
		}

		internal bool InitializingAllSubItems
		{
			get { return this.initializingAllSubItems; }
			set { this.initializingAllSubItems = value; }
		}
		private bool initializingAllSubItems;

		#endregion // Rows

		#region Scroll regions

		/// <summary>
		/// Returns the row scroll regions of the layout.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RowScrollRegionsCollection RowScrollRegions
		{
			get
			{
				// The collection is created with one initial region, so the active region getters
				// always find a first region.
				if ( null == this.rowScrollRegions )
				{
					this.rowScrollRegions = new RowScrollRegionsCollection( this );
					this.rowScrollRegions.InitFirstRegion( );
				}

				return this.rowScrollRegions;
			}
		}

		/// <summary>
		/// Returns the column scroll regions of the layout.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ColScrollRegionsCollection ColScrollRegions
		{
			get
			{
				if ( null == this.colScrollRegions )
				{
					this.colScrollRegions = new ColScrollRegionsCollection( this );
					this.colScrollRegions.InitFirstRegion( );
				}

				return this.colScrollRegions;
			}
		}

		/// <summary>
		/// Reports whether the collection exists without creating it.
		/// </summary>
		internal bool ColScrollRegionsAllocated
		{
			get { return null != this.colScrollRegions; }
		}

		internal ColScrollRegionsCollection GetColScrollRegions( bool initializeMetrics )
		{
			ColScrollRegionsCollection regions = this.ColScrollRegions;

			// With initializeMetrics the column metrics are recalculated on every call, not only
			// once.
			if ( initializeMetrics )
				regions.InitializeMetrics( );

			return regions;
		}

		/// <summary>
		/// The active row scroll region: the grid's for the display layout, otherwise the first
		/// visible region.
		/// </summary>
		internal RowScrollRegion ActiveRowScrollRegion
		{
			get
			{
				// For the display layout the grid is non-null, because IsDisplayLayout requires
				// one, and the grid's region is used.
				if ( this.IsDisplayLayout )
					return this.grid.ActiveRowScrollRegion;

				// The cached region is replaced by the first visible region when it has never been
				// set or has been disposed.
				if ( null == this.activeRowScrollRegion || this.activeRowScrollRegion.Disposed )
					this.activeRowScrollRegion = (RowScrollRegion)this.RowScrollRegions.FirstVisibleRegion;

				return this.activeRowScrollRegion;
			}
		}

		/// <summary>
		/// The active column scroll region: the grid's for the display layout, otherwise the first
		/// visible region.
		/// </summary>
		internal ColScrollRegion ActiveColScrollRegion
		{
			get
			{
				if ( this.IsDisplayLayout )
					return this.grid.ActiveColScrollRegion;

				if ( null == this.activeColScrollRegion || this.activeColScrollRegion.Disposed )
					this.activeColScrollRegion = (ColScrollRegion)this.ColScrollRegions.FirstVisibleRegion;

				return this.activeColScrollRegion;
			}
		}

		internal ColScrollRegion GetActiveColScrollRegion( bool initializeMetrics )
		{
			// The display layout delegates to the grid; other layouts first initialize the metrics
			// if asked and then return their own active region.
			if ( this.IsDisplayLayout )
				return this.grid.GetActiveColScrollRegion( initializeMetrics );

			this.GetColScrollRegions( initializeMetrics );
			return this.ActiveColScrollRegion;
		}

		internal RowScrollRegion ValidateRowRegionParam( RowScrollRegion rowScrollRegion )
		{
			// Null means the active row scroll region; a region from another layout is rejected
			// with an ArgumentException.
			if ( null == rowScrollRegion )
				return this.ActiveRowScrollRegion;

			if ( rowScrollRegion.Layout != this )
				throw new ArgumentException( SR.GetString( "LE_ArgumentException_293" ) );

			return rowScrollRegion;
		}

		/// <summary>
		/// The most column scroll regions the user may split the grid into; 0 means no limit.
		/// </summary>
		public int MaxColScrollRegions
		{
			get { return this.maxColScrollRegions; }
			set
			{
				// Negative values throw; any other value, including the current one, is stored and
				// notified.
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "value" );

				this.maxColScrollRegions = value;
				this.NotifyPropChange( PropertyIds.MaxColScrollRegions );
			}
		}

		/// <summary>
		/// The most row scroll regions the user may split the grid into; 0 means no limit.
		/// </summary>
		public int MaxRowScrollRegions
		{
			get { return this.maxRowScrollRegions; }
			set
			{
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "value" );

				this.maxRowScrollRegions = value;
				this.NotifyPropChange( PropertyIds.MaxRowScrollRegions );
			}
		}

		/// <summary>
		/// How the grid scrolls while the scroll thumb is dragged.
		/// </summary>
		public ScrollStyle ScrollStyle
		{
			get { return this.scrollStyle; }
			set { this.scrollStyle = value; }
		}

		/// <summary>
		/// Whether the grid scrolls to its last row or until the rows fill the region.
		/// </summary>
		public ScrollBounds ScrollBounds
		{
			get { return this.scrollBounds; }
			set
			{
				// A changed ScrollBounds changes how far the rows can scroll, so the visible rows
				// are invalidated before the notification.
				if ( this.scrollBounds != value )
				{
					this.scrollBounds = value;
					this.RowScrollRegions.DirtyAllVisibleRows( false );
					this.NotifyPropChange( PropertyIds.ScrollBounds );
				}
			}
		}

		internal ScrollBounds ScrollBoundsResolved
		{
			// Returns the stored value unchanged; there is no Default member to resolve here.
			get { return this.scrollBounds; }
		}

		internal UseScrollWindow UseScrollWindow
		{
			get { return this.useScrollWindow; }
		}

		internal bool PriorityScrolling
		{
			get { return this.priorityScrolling; }
			set { this.priorityScrolling = value; }
		}

		internal int ColumnScrollbarSmallChange
		{
			get { return this.columnScrollbarSmallChange; }
		}

		internal bool IsScrolling
		{
			get { return this.isScrolling; }
			set { this.isScrolling = value; }
		}
		private bool isScrolling;

		internal bool ScrollingColumns
		{
			get { return this.scrollingColumns; }
			set { this.scrollingColumns = value; }
		}
		private bool scrollingColumns;

		internal bool ScrollColIntoViewPending
		{
			get { return this.scrollColIntoViewPending; }
			set { this.scrollColIntoViewPending = value; }
		}
		private bool scrollColIntoViewPending;

		internal bool TextControlPositionDirty
		{
			get { return this.textControlPositionDirty; }
			set { this.textControlPositionDirty = value; }
		}
		private bool textControlPositionDirty;

		internal int GetOverallExtent( ColScrollRegion colScrollRegion )
		{
			// Every column scroll region gets the same value, the overall band extent stored
			// through BandsOverallExtent.
			return this.BandsOverallExtent;
		}

		internal bool IsBackgroundScrollable( bool checkRowAppearances )
		{
			// Only the background image is resolved from the layout's Appearance, without
			// defaults; the background counts as scrollable when no image is set.
			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags flags = AppearancePropFlags.ImageBackground;
			this.ResolveLayoutAppearance( ref appData, ref flags, false );

			return null == appData.ImageBackground;
		}

		/// <summary>
		/// The scroll bar look used by the grid's scroll bars.
		/// </summary>
		public ScrollBarLook ScrollBarLook
		{
			get
			{
				// Built over Appearances, so creating the scroll bar look also allocates the
				// appearances collection.
				if ( null == this.scrollBarLook )
					this.scrollBarLook = new ScrollBarLook( this.Appearances );

				return this.scrollBarLook;
			}
		}

		#endregion // Scroll regions

		#region Override

		/// <summary>
		/// The override of the layout: settings all bands use unless a band overrides them.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraGridOverride Override
		{
			get
			{
				// The override is created on first read and its property changes are hooked into
				// OnSubObjectPropChanged.
				if ( null == this.overrideObj )
				{
					this.overrideObj = new UltraGridOverride( this );
					this.overrideObj.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.overrideObj;
			}
			set
			{
				// Unhooks the old override before hooking the new one, so a replaced override no
				// longer reaches this layout. After assigning null, HasOverride is false and the
				// next read creates a fresh override.
				if ( value != this.overrideObj )
				{
					if ( null != this.overrideObj )
						this.overrideObj.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

					this.overrideObj = value;

					if ( null != this.overrideObj )
						this.overrideObj.SubObjectPropChanged += this.SubObjectPropChangeHandler;

					this.NotifyPropChange( PropertyIds.Override );
				}
			}
		}

		/// <summary>
		/// Returns the field without creating an override.
		/// </summary>
		internal UltraGridOverride OverrideInternal
		{
			get { return this.overrideObj; }
		}

		/// <summary>
		/// True when an override has been allocated.
		/// </summary>
		[Browsable(false)]
		public bool HasOverride
		{
			get { return null != this.overrideObj; }
		}

		internal void OnOverrideChanged( PropChangeInfo propChange, object source )
		{
			// An override change can affect any resolved style value, cell appearance or row
			// height, so the style cache is replaced, the cell appearance data is dirtied and
			// every band's row heights are cleared before the repaint.
			this.propertyCache = new Infragistics.Win.AppStyling.StylePropertyCache( 256 );
			this.DirtyCachedCellAppearanceData( );
			this.BumpGrandVerifyVersion( );
			this.ClearBandRowHeightMetrics( null );
			this.DirtyGridElement( );
		}

		internal AllowAddNew AllowAddNewDefault
		{
			// The override's value is used only when it has been set explicitly, which
			// ShouldSerializeAllowAddNew reports; otherwise the fixed fallback applies. With no
			// override the result is No. The defaults below follow the same rule.
			get { return this.HasOverride && this.overrideObj.ShouldSerializeAllowAddNew( ) ? this.overrideObj.AllowAddNew : AllowAddNew.No; }
		}

		internal AllowRowSummaries AllowRowSummariesDefault
		{
			get { return this.HasOverride && this.overrideObj.ShouldSerializeAllowRowSummaries( ) ? this.overrideObj.AllowRowSummaries : AllowRowSummaries.False; }
		}

		internal RowFilterAction RowFilterActionDefault
		{
			get { return this.HasOverride && this.overrideObj.ShouldSerializeRowFilterAction( ) ? this.overrideObj.RowFilterAction : RowFilterAction.HideFilteredOutRows; }
		}

		internal RowFilterMode RowFilterModeDefault
		{
			get { return this.HasOverride && this.overrideObj.ShouldSerializeRowFilterMode( ) ? this.overrideObj.RowFilterMode : RowFilterMode.AllRowsInBand; }
		}

		internal FormulaRowIndexSource FormulaRowIndexSourceDefault
		{
			get { return this.HasOverride && this.overrideObj.ShouldSerializeFormulaRowIndexSource( ) ? this.overrideObj.FormulaRowIndexSource : FormulaRowIndexSource.ListIndex; }
		}

		internal bool SummaryFooterCaptionVisibleDefault
		{
			// Only an explicit False hides the caption; Default and True both give true.
			get { return !( this.HasOverride && DefaultableBoolean.False == this.overrideObj.SummaryFooterCaptionVisible ); }
		}

		internal Color FixedCellSeparatorColorDefault
		{
			get { return this.HasOverride && this.overrideObj.ShouldSerializeFixedCellSeparatorColor( ) ? this.overrideObj.FixedCellSeparatorColor : Color.Gray; }
		}

		internal bool NoRowsInDataSourceMessageEnabledDefault
		{
			// Only an explicit True enables the message; with no override or Default it stays off.
			get { return this.HasOverride && DefaultableBoolean.True == this.overrideObj.NoRowsInDataSourceMessageEnabled; }
		}

		internal string NoRowsInDataSourceMessageTextDefault
		{
			// Resource text; there is no layout property that overrides it.
			get { return SR.GetString( "NoRowsInDataSourceMessageText" ); }
		}

		internal bool NoVisibleRowsMessageEnabledDefault
		{
			get { return this.HasOverride && DefaultableBoolean.True == this.overrideObj.NoVisibleRowsMessageEnabled; }
		}

		internal string NoVisibleRowsMessageTextDefault
		{
			get { return SR.GetString( "NoVisibleRowsMessageText" ); }
		}

		internal bool ActiveAppearancesEnabledResolved
		{
			// Active and selected appearances stay enabled unless the override sets them to False.
			get { return !( this.HasOverride && DefaultableBoolean.False == this.overrideObj.ActiveAppearancesEnabled ); }
		}

		internal bool SelectedAppearancesEnabledResolved
		{
			get { return !( this.HasOverride && DefaultableBoolean.False == this.overrideObj.SelectedAppearancesEnabled ); }
		}

		internal bool Snaking
		{
			// Snaking is on only when the override's MultiCellSelectionMode is Snaking.
			get { return this.HasOverride && MultiCellSelectionMode.Snaking == this.overrideObj.MultiCellSelectionMode; }
		}

		internal int GetRowSelectorWidthDefault( UltraGridBand band )
		{
			// Every band gets the same 15 pixel width.
			return RowSelectorWidthDefault;
		}

		internal const int RowSelectorWidthDefault = 15;

		internal const int OverrideBorderStyle = (int)UIElementBorderStyle.Solid;

		internal int MinRowHeight
		{
			get
			{
				// The font height plus 2 is used unless the override sets MinRowHeight, which is
				// raised to at least 1. For example, a 13 pixel font gives 15, and an override of
				// 0 gives 1.
				int minHeight = this.DefaultFontHeight + 2;

				if ( this.HasOverride && this.overrideObj.ShouldSerializeMinRowHeight( ) )
					minHeight = Math.Max( 1, this.overrideObj.MinRowHeight );

				return minHeight;
			}
		}

		#endregion // Override

		#region Appearances

		/// <summary>
		/// The appearances of the layout, which the other appearance properties refer to.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearancesCollection Appearances
		{
			get
			{
				if ( null == this.appearances )
				{
					// The grid is passed with an as cast, so the collection gets a null image list
					// provider when there is no grid or the grid is not one.
					this.appearances = new AppearancesCollection( this.grid as IImageListProvider );
					this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearances;
			}
		}

		/// <summary>
		/// The appearance of the grid's area.
		/// </summary>
		public AppearanceBase Appearance
		{
			get
			{
				// Reading Appearance allocates the holder, tied to the Appearances collection and
				// hooked for changes; HasAppearance therefore checks the holder's own state as
				// well, not just whether the holder exists.
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder( );
					this.appearanceHolder.Collection = this.Appearances;
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearanceHolder.Appearance;
			}
			set
			{
				// The setter builds the holder the same way as the getter before assigning, so a
				// set on a fresh layout works.
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder( );
					this.appearanceHolder.Collection = this.Appearances;
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.appearanceHolder.Appearance = value;
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}

		/// <summary>
		/// True when the layout's Appearance has been allocated.
		/// </summary>
		[Browsable(false)]
		public bool HasAppearance
		{
			get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// The indexes of the further appearances of the layout.
		/// </summary>
		internal enum LayoutAppearanceIndex
		{
			SplitterBarHorizontalAppearance = 0,
			SplitterBarVerticalAppearance = 1
		}

		/// <summary>
		/// Merges the appearance of the element's role into the data. The index names the layout
		/// appearance the element stands for; the layout keeps none of its own beside the role's.
		/// </summary>
		internal void MergeLayoutAppearances( ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			LayoutAppearanceIndex index, StyleUtils.Role role, Infragistics.Win.AppStyling.RoleState roleState )
		{
			// Only the app style role for this layout is merged; when no role is found the data is
			// left as it was.
			Infragistics.Win.AppStyling.UIRole uiRole = StyleUtils.GetRole( this, role );
			if ( null != uiRole )
				uiRole.ResolveAppearance( ref appearance, ref requestedProps, roleState );
		}

		/// <summary>
		/// Resolves the grid area's appearance: the layout's Appearance, then the control's colors
		/// and font.
		/// </summary>
		internal void ResolveLayoutAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool resolveDefaults )
		{
			// The layout's Appearance is merged first, so values it sets win over the defaults
			// below; the defaults only fill what is still requested after the merge.
			if ( this.HasAppearance )
				this.appearanceHolder.Appearance.MergeData( ref appearance, ref requestedProps );

			if ( !resolveDefaults )
				return;

			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				// Without a grid the window colors of the system are used. Each default clears its
				// flag, so later resolvers see that the property is done.
				appearance.BackColor = null != this.grid ? this.grid.BackColor : SystemColors.Window;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = null != this.grid ? this.grid.ForeColor : SystemColors.WindowText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) )
			{
				appearance.BorderColor = SystemColors.WindowFrame;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
		}

		/// <summary>
		/// Resolves what is still unresolved in the context from the layout's Appearance.
		/// </summary>
		internal void ResolveAppearance( ref AppearanceData appData, ref ResolveAppearanceContext context )
		{
			// Fills only what the context still marks as unresolved, and clears those flags as the
			// merge resolves them.
			if ( this.HasAppearance )
				this.appearanceHolder.Appearance.MergeData( ref appData, ref context.UnresolvedProps );
		}

		/// <summary>
		/// Resolves the still unresolved colors of the context to the passed in colors.
		/// </summary>
		internal void ResolveColors( ref AppearanceData appData, ref ResolveAppearanceContext context,
			Color backColor, Color borderColor, Color foreColor, bool fromLayoutAppearance )
		{
			if ( fromLayoutAppearance && this.HasAppearance )
			{
				// Only the three colors are merged, into a copy of the flags. For example, with
				// BackColor and ForeColor unresolved and the layout appearance setting only
				// BackColor, the copy ends as ForeColor; the next line clears BackColor from the
				// context, and ForeColor is then filled from the passed foreColor.
				AppearancePropFlags colorProps = context.UnresolvedProps &
					( AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor | AppearancePropFlags.BorderColor );
				this.appearanceHolder.Appearance.MergeData( ref appData, ref colorProps );
				context.UnresolvedProps &= ~( ( AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor | AppearancePropFlags.BorderColor ) & ~colorProps );
			}

			// Whatever the layout's Appearance left unresolved takes the passed colors, and each
			// color assigned is removed from the context.
			if ( 0 != ( context.UnresolvedProps & AppearancePropFlags.BackColor ) )
			{
				appData.BackColor = backColor;
				context.UnresolvedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( 0 != ( context.UnresolvedProps & AppearancePropFlags.BorderColor ) )
			{
				appData.BorderColor = borderColor;
				context.UnresolvedProps &= ~AppearancePropFlags.BorderColor;
			}

			if ( 0 != ( context.UnresolvedProps & AppearancePropFlags.ForeColor ) )
			{
				appData.ForeColor = foreColor;
				context.UnresolvedProps &= ~AppearancePropFlags.ForeColor;
			}
		}

		/// <summary>
		/// Resolves a cell's appearance through its row and column, caching what does not depend
		/// on the row per column.
		/// </summary>
		internal void ResolvedCachedCellAppearance( UltraGridRow row, UltraGridColumn column, ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps, bool isHotTracking, bool rowHotTracking )
		{
			// Resolves through the row with the column; none of the flags for forcing the active,
			// selected or other states are set here.
			row.ResolveCellAppearance( column, ref appearance, ref requestedProps, false, false, ForceActive.None, false, isHotTracking, rowHotTracking, false );
		}

		internal void DirtyCachedCellAppearanceData( )
		{
			// The cached appearance data is emptied if it exists, and the cell child element cache
			// version is bumped so the cell elements are rebuilt.
			if ( null != this.cachedCellAppearanceData )
				this.cachedCellAppearanceData.Clear( );

			this.BumpCellChildElementsCacheVersion( );
		}

		/// <summary>
		/// Called by a row that lets go of its appearance. The layout keeps no list of the
		/// appearances shared by rows, so there is nothing to remove; the row unhooks itself.
		/// </summary>
		internal void RemoveMulticastAppearance( AppearanceBase appearance, object listener )
		{
		}

		internal static Color GetColorShade( Color color, int percent )
		{
			// Moves each channel toward 255 by percent while keeping alpha: for R = 100 and 50
			// percent, 100 + 155 * 50 / 100 = 177 in integer math. A percent above 100 takes a
			// channel past 255, and Color.FromArgb then throws.
			return Color.FromArgb( color.A,
				color.R + ( 255 - color.R ) * percent / 100,
				color.G + ( 255 - color.G ) * percent / 100,
				color.B + ( 255 - color.B ) * percent / 100 );
		}

		internal static Color LightenColor( Color color, int amount )
		{
			// Each channel is raised by amount and capped at 255, so 240 raised by 30 gives 255;
			// alpha is unchanged.
			return Color.FromArgb( color.A,
				Math.Min( 255, color.R + amount ),
				Math.Min( 255, color.G + amount ),
				Math.Min( 255, color.B + amount ) );
		}

		internal static Color DarkenColor( Color color, int amount )
		{
			// Each channel is lowered by amount and floored at 0, so 20 lowered by 30 gives 0.
			return Color.FromArgb( color.A,
				Math.Max( 0, color.R - amount ),
				Math.Max( 0, color.G - amount ),
				Math.Max( 0, color.B - amount ) );
		}

		/// <summary>
		/// Loads an image embedded in this assembly under "Infragistics.Win.UltraWinGrid." plus the
		/// name; a missing image gives a blank one.
		/// </summary>
		internal static Image GetImageFromResourse( string name )
		{
			System.IO.Stream stream = typeof( UltraGridLayout ).Assembly.GetManifestResourceStream( "Infragistics.Win.UltraWinGrid." + name );

			if ( null != stream )
			{
				// The image is copied into a new Bitmap before the stream is closed, because an
				// image made with Image.FromStream needs its stream to stay open.
				using ( stream )
					return new Bitmap( Image.FromStream( stream ) );
			}

			// A missing resource gives a blank 16 by 16 bitmap instead of null, so callers never
			// have to check.
			return new Bitmap( 16, 16 );
		}

		/// <summary>
		/// Each image is loaded at most once per layout and kept in these fields.
		/// </summary>
		private Image filterDropDownButtonImage;
		private Image filterDropDownButtonImageActive;
		private Image filterDropDownButtonImageFromResource;
		private Image filterDropDownButtonImageFromResourceActive;
		private Image filterClearButtonImageFromResource;
		private Image columnChooserButtonImageFromResource;
		private Image summaryButtonImage;
		private Image cardExpansionImage;
		private Image cardExpansionImageInverse;
		private Image asyncExportCompleteImage;

		internal Image FilterDropDownButtonImageFromResource
		{
			get { return LoadImage( ref this.filterDropDownButtonImageFromResource, "Images.FilterDropDownButton.png" ); }
		}

		internal Image FilterDropDownButtonImageFromResourceActive
		{
			get { return LoadImage( ref this.filterDropDownButtonImageFromResourceActive, "Images.FilterDropDownButtonActive.png" ); }
		}

		/// <summary>
		/// The image of the filter drop down buttons in the column headers.
		/// </summary>
		public Image FilterDropDownButtonImage
		{
			// A user-set image wins; setting null falls back to the image from the resource.
			get { return null != this.filterDropDownButtonImage ? this.filterDropDownButtonImage : this.FilterDropDownButtonImageFromResource; }
			set { this.filterDropDownButtonImage = value; this.DirtyGridElement( ); }
		}

		/// <summary>
		/// The image of the filter drop down buttons of filtered columns.
		/// </summary>
		public Image FilterDropDownButtonImageActive
		{
			get { return null != this.filterDropDownButtonImageActive ? this.filterDropDownButtonImageActive : this.FilterDropDownButtonImageFromResourceActive; }
			set { this.filterDropDownButtonImageActive = value; this.DirtyGridElement( ); }
		}

		internal Image FilterClearButtonImageFromResource
		{
			get { return LoadImage( ref this.filterClearButtonImageFromResource, "Images.FilterClearButton.png" ); }
		}

		internal Image ColumnChooserButtonImageFromResource
		{
			get { return LoadImage( ref this.columnChooserButtonImageFromResource, "Images.ColumnChooserButton.png" ); }
		}

		/// <summary>
		/// The image of the summary buttons in the column headers.
		/// </summary>
		public Image SummaryButtonImage
		{
			// LoadImage stores the resource image in the same field a user image uses, so once the
			// resource image has been loaded it is returned as if it had been set.
			get { return null != this.summaryButtonImage ? this.summaryButtonImage : LoadImage( ref this.summaryButtonImage, "Images.SummaryButton.png" ); }
			set { this.summaryButtonImage = value; this.DirtyGridElement( ); }
		}

		internal Image CardExpansionImage
		{
			get { return LoadImage( ref this.cardExpansionImage, "Images.CardExpansion.png" ); }
		}

		internal Image CardExpansionImageInverse
		{
			get { return LoadImage( ref this.cardExpansionImageInverse, "Images.CardExpansionInverse.png" ); }
		}

		internal Image AsyncExportCompleteImage
		{
			get { return LoadImage( ref this.asyncExportCompleteImage, "Images.AsyncExportCompletedCheckMark.png" ); }
		}

		private static Image LoadImage( ref Image image, string name )
		{
			// Fills the referenced field only while it is null, so each image is read from the
			// resource at most once.
			if ( null == image )
				image = GetImageFromResourse( name );

			return image;
		}

		internal bool AllowCancelAsyncExport
		{
			get { return this.allowCancelAsyncExport; }
			set { this.allowCancelAsyncExport = value; }
		}

		#endregion // Appearances

		#region View style

		/// <summary>
		/// Whether the grid shows only the root band or the whole band hierarchy.
		/// </summary>
		public ViewStyle ViewStyle
		{
			get { return this.viewStyle; }
			set
			{
				// A real change drops the view style object and runs the shared change handling;
				// setting the same value does nothing.
				if ( this.viewStyle != value )
				{
					this.viewStyle = value;
					this.viewStyleImpl = null;
					this.OnViewStyleChanged( PropertyIds.ViewStyle );
				}
			}
		}

		/// <summary>
		/// How the bands are arranged: vertically, or grouped into group-by rows.
		/// </summary>
		public ViewStyleBand ViewStyleBand
		{
			get { return this.viewStyleBand; }
			set
			{
				if ( this.viewStyleBand != value )
				{
					this.viewStyleBand = value;
					this.viewStyleImpl = null;
					this.OnViewStyleChanged( PropertyIds.ViewStyleBand );
				}
			}
		}

		private void OnViewStyleChanged( PropertyIds propId )
		{
			// The rows are disposed, so the next read of Rows builds them under the new style. The
			// column metrics, grand version and element are then dirtied, and the notification is
			// sent last.
			this.DisposeRows( );
			this.ColScrollRegions.DirtyMetrics( );
			this.BumpGrandVerifyVersion( );
			this.DirtyGridElement( );
			this.NotifyPropChange( propId );
		}

		/// <summary>
		/// The object that lays out the bands and rows for the current view style.
		/// </summary>
		internal ViewStyleBase ViewStyleImpl
		{
			get
			{
				if ( null == this.viewStyleImpl )
				{
					// Only ViewStyleBand chooses the strategy: OutlookGroupBy gives the group-by
					// strategy and every other value the vertical one.
					if ( ViewStyleBand.OutlookGroupBy == this.viewStyleBand )
						this.viewStyleImpl = new ViewStyleOutlookGroupBy( this );
					else
						this.viewStyleImpl = new ViewStyleVertical( this );
				}

				return this.viewStyleImpl;
			}
		}

		/// <summary>
		/// How the columns are sized to the grid's width.
		/// </summary>
		public AutoFitStyle AutoFitStyle
		{
			get { return this.autoFitStyle; }
			set
			{
				if ( this.autoFitStyle != value )
				{
					this.autoFitStyle = value;
					// Auto fit changes column widths, so the column metrics are recalculated
					// before the repaint.
					this.ColScrollRegions.DirtyMetrics( );
					this.DirtyGridElement( );
					this.NotifyPropChange( PropertyIds.AutoFitStyle );
				}
			}
		}

		internal bool AutoFitAllColumns
		{
			get { return AutoFitStyle.ResizeAllColumns == this.autoFitStyle; }
		}

		internal bool AutoFitExtendLastColumn
		{
			get { return AutoFitStyle.ExtendLastColumn == this.autoFitStyle; }
		}

		/// <summary>
		/// The space between a parent row and the rows of its child band.
		/// </summary>
		public int InterBandSpacing
		{
			get { return this.interBandSpacing; }
			set
			{
				// Negative spacing throws and zero is allowed; a valid value is notified even when
				// unchanged.
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "value" );

				this.interBandSpacing = value;
				this.DirtyGridElement( );
				this.NotifyPropChange( PropertyIds.InterBandSpacing );
			}
		}

		/// <summary>
		/// Whether the column headers stay fixed at the top of the row scroll regions.
		/// </summary>
		public bool UseFixedHeaders
		{
			// Default reads as false. The setter always stores True or False, so after any set the
			// value can no longer be Default.
			get { return DefaultableBoolean.True == this.useFixedHeaders; }
			set
			{
				this.useFixedHeaders = value ? DefaultableBoolean.True : DefaultableBoolean.False;
				this.ColScrollRegions.DirtyMetrics( );
				this.DirtyGridElement( );
			}
		}

		/// <summary>
		/// How the Tab key moves: to the next cell, or to the next control.
		/// </summary>
		public TabNavigation TabNavigation
		{
			get { return this.tabNavigation; }
			set { this.tabNavigation = value; }
		}

		/// <summary>
		/// Whether the grid's caption is shown; by default it is when the grid has a text.
		/// </summary>
		public DefaultableBoolean CaptionVisible
		{
			get { return this.captionVisible; }
			set
			{
				if ( this.captionVisible != value )
				{
					this.captionVisible = value;
					// The cached caption height depends on this setting, so it is cleared before
					// the repaint.
					this.ClearCachedCaptionHeight( );
					this.DirtyGridElement( );
				}
			}
		}

		/// <summary>
		/// The style of the lines that connect rows to their parents and siblings.
		/// </summary>
		public RowConnectorStyle RowConnectorStyle
		{
			get { return this.rowConnectorStyle; }
			set { this.rowConnectorStyle = value; this.DirtyGridElement( ); }
		}

		/// <summary>
		/// The color of the row connector lines.
		/// </summary>
		public Color RowConnectorColor
		{
			get { return this.rowConnectorColor; }
			set { this.rowConnectorColor = value; this.DirtyGridElement( ); }
		}

		internal RowConnectorStyle RowConnectorStyleResolved
		{
			// Default resolves to Solid.
			get { return RowConnectorStyle.Default == this.rowConnectorStyle ? RowConnectorStyle.Solid : this.rowConnectorStyle; }
		}

		internal Color RowConnectorColorResolved
		{
			// An empty color resolves to the system ControlDark color.
			get { return Color.Empty == this.rowConnectorColor ? SystemColors.ControlDark : this.rowConnectorColor; }
		}

		internal UIElementBorderStyle RowConnectorBorderStyle
		{
			get
			{
				// Inset, Raised and None map to the border style of the same name; every other
				// connector style is drawn as Solid.
				switch ( this.RowConnectorStyleResolved )
				{
					case RowConnectorStyle.Inset: return UIElementBorderStyle.Inset;
					case RowConnectorStyle.Raised: return UIElementBorderStyle.Raised;
					case RowConnectorStyle.None: return UIElementBorderStyle.None;
					default: return UIElementBorderStyle.Solid;
				}
			}
		}

		/// <summary>
		/// Whether expansion indicators are shown on child bands.
		/// </summary>
		public BandExpansionIndicators BandExpansionIndicators
		{
			get { return this.bandExpansionIndicators; }
			set { this.bandExpansionIndicators = value; this.DirtyGridElement( ); }
		}

		internal CellHottrackInvalidationStyle CellHottrackInvalidationStyleResolved
		{
			get
			{
				// Default resolves to OnlyIfHottrackAppearance.
				return CellHottrackInvalidationStyle.Default == this.cellHottrackInvalidationStyle
					? CellHottrackInvalidationStyle.OnlyIfHottrackAppearance : this.cellHottrackInvalidationStyle;
			}
		}

		internal Color SelectionOverlayBorderColorResolved
		{
			get { return Color.Empty; }
		}

		internal string ClipboardCellDelimiterResolved
		{
			get { return this.clipboardCellDelimiter; }
		}

		internal string ClipboardCellSeparatorResolved
		{
			get { return this.clipboardCellSeparator; }
		}

		internal string ClipboardRowSeparatorResolved
		{
			get { return this.clipboardRowSeparator; }
		}

		internal string NoDataSourceMessageTextResolved
		{
			get { return SR.GetString( "NoDataSourceMessageText" ); }
		}

		internal bool NoDataSourceMessageEnabledResolved
		{
			// Needs an explicit True and no band zero; reading BandZero allocates an empty bands
			// collection.
			get { return DefaultableBoolean.True == this.noDataSourceMessageEnabled && null == this.BandZero; }
		}

		#endregion // View style

		#region Borders and metrics

		/// <summary>
		/// The border style of the grid.
		/// </summary>
		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set
			{
				if ( this.borderStyle != value )
				{
					this.borderStyle = value;
					this.DirtyGridElement( );
					this.NotifyPropChange( PropertyIds.BorderStyle );
				}
			}
		}

		internal UIElementBorderStyle BorderStyleResolved
		{
			// Default resolves to Solid for the grid and caption borders and to RaisedSoft for the
			// splitter.
			get { return UIElementBorderStyle.Default == this.borderStyle ? UIElementBorderStyle.Solid : this.borderStyle; }
		}

		internal UIElementBorderStyle BorderStyleCaptionResolved
		{
			get { return UIElementBorderStyle.Default == this.borderStyleCaption ? UIElementBorderStyle.Solid : this.borderStyleCaption; }
		}

		internal UIElementBorderStyle BorderStyleSplitter
		{
			get { return UIElementBorderStyle.Default == this.borderStyleSplitter ? UIElementBorderStyle.RaisedSoft : this.borderStyleSplitter; }
		}

		/// <summary>
		/// Returns the width of the passed in border style.
		/// </summary>
		internal int GetBorderThickness( UIElementBorderStyle borderStyle )
		{
			// None is 0 pixels, Inset and Raised are 2, and every other style is 1.
			switch ( borderStyle )
			{
				case UIElementBorderStyle.None:
					return 0;
				case UIElementBorderStyle.Inset:
				case UIElementBorderStyle.Raised:
					return 2;
				default:
					return 1;
			}
		}

		internal int GetButtonThickness( UIElementButtonStyle buttonStyle )
		{
			// Flat and Borderless buttons are 1 pixel thick and every other button style is 2.
			switch ( buttonStyle )
			{
				case UIElementButtonStyle.Flat:
				case UIElementButtonStyle.Borderless:
					return 1;
				default:
					return 2;
			}
		}

		/// <summary>
		/// True when adjacent elements with the border style share one border line.
		/// </summary>
		internal bool CanMergeAdjacentBorders( UIElementBorderStyle borderStyle1, UIElementBorderStyle borderStyle2 )
		{
			// Both styles must be mergeable and equally thick. For example, Solid and Dotted merge
			// because both are 1 pixel, while Solid and Inset do not, since Inset is not
			// mergeable.
			return this.CanMergeAdjacentBorders( borderStyle1 ) && this.CanMergeAdjacentBorders( borderStyle2 )
				&& this.GetBorderThickness( borderStyle1 ) == this.GetBorderThickness( borderStyle2 );
		}

		internal bool CanMergeAdjacentBorders( UIElementBorderStyle borderStyle )
		{
			// Only these five styles can share a line with a neighbour; any other style keeps its
			// own border.
			switch ( borderStyle )
			{
				case UIElementBorderStyle.Solid:
				case UIElementBorderStyle.Dashed:
				case UIElementBorderStyle.Dotted:
				case UIElementBorderStyle.Rounded1:
				case UIElementBorderStyle.Rounded4:
					return true;
				default:
					return false;
			}
		}

		internal int VerticalScrollBarWidthResolved
		{
			// These extents are the system or fixed size unless touch metrics are on, when each
			// becomes at least 24 pixels.
			get { return this.AdjustForTouchMode( SystemInformation.VerticalScrollBarWidth, true, 0 ); }
		}

		internal int HorizontalScrollBarHeightResolved
		{
			get { return this.AdjustForTouchMode( SystemInformation.HorizontalScrollBarHeight, false, 0 ); }
		}

		internal int ColScrollRegionSplitterBarWidthResolved
		{
			get { return this.AdjustForTouchMode( this.splitterBarWidth, true, 0 ); }
		}

		internal int RowScrollRegionSplitterBarHeightResolved
		{
			get { return this.AdjustForTouchMode( this.splitterBarWidth, false, 0 ); }
		}

		internal int ColScrollRegionSplitBoxWidthResolved
		{
			// Half the system scroll bar width; for example, 17 gives 8 in integer math, or 24
			// with touch metrics.
			get { return this.AdjustForTouchMode( SystemInformation.VerticalScrollBarWidth / 2, true, 0 ); }
		}

		internal int RowScrollRegionSplitBoxHeightResolved
		{
			get { return this.AdjustForTouchMode( SystemInformation.HorizontalScrollBarHeight / 2, false, 0 ); }
		}

		internal int EditButtonWidth
		{
			get { return this.AdjustForTouchMode( SystemInformation.VerticalScrollBarWidth, true, 0 ); }
		}

		internal int SwapDropDownButtonWidth
		{
			get { return this.AdjustForTouchMode( 11, true, 0 ); }
		}

		internal int FilterDropdownButtonWidth
		{
			get { return this.AdjustForTouchMode( 13, true, 0 ); }
		}

		internal int RowSummariesButtonWidth
		{
			get { return this.AdjustForTouchMode( 13, true, 0 ); }
		}

		internal int FixedHeaderIndicatorWidth
		{
			get { return this.AdjustForTouchMode( 11, true, 0 ); }
		}

		internal int FixedRowIndicatorWidth
		{
			get { return this.AdjustForTouchMode( 11, true, 0 ); }
		}

		internal int RowEditTemplateIndicatorWidth
		{
			get { return this.AdjustForTouchMode( 10, true, 0 ); }
		}

		internal int GroupByRowExpansionIndicatorWidth
		{
			get { return this.AdjustForTouchMode( 9, true, 0 ); }
		}

		internal int PreRowSelectorWidth
		{
			get { return this.AdjustForTouchMode( 13, true, 0 ); }
		}

		internal int AddNewBoxMaxHeight
		{
			// Zero when no add new box was allocated or it is hidden; otherwise the button height
			// plus the band offset on both sides.
			get { return this.HasAddNewBox && !this.addNewBox.Hidden ? this.addNewBox.ButtonHeight + 2 * AddNewBox.ADDNEWBTN_BAND_HEIGHT_OFFSET : 0; }
		}

		internal Size GetIdealOperatorButtonSize( )
		{
			// 16 by 16 normally, 24 by 24 with touch metrics.
			return new Size( this.AdjustForTouchMode( 16, true, 0 ), this.AdjustForTouchMode( 16, false, 0 ) );
		}

		internal Size GetIdealClearButtonSize( )
		{
			return new Size( this.AdjustForTouchMode( 16, true, 0 ), this.AdjustForTouchMode( 16, false, 0 ) );
		}

		internal Size SizeOfImages
		{
			// Without a grid the images are taken to be 16 by 16.
			get { return null != this.grid ? this.grid.GetSizeOfImages( ) : new Size( 16, 16 ); }
		}

		internal bool AreTouchMetricsEnabled
		{
			// False without a grid; otherwise the touch provider decides for the grid as a
			// control.
			get { return null != this.grid && Infragistics.Win.Touch.TouchProviderManager.AreTouchMetricsEnabled( (Control)this.grid ); }
		}

		/// <summary>
		/// Enlarges an extent to the touch size when touch metrics are enabled.
		/// </summary>
		internal Size AdjustForTouchMode( Size size )
		{
			return new Size( this.AdjustForTouchMode( size.Width, true, 0 ), this.AdjustForTouchMode( size.Height, false, 0 ) );
		}

		internal int AdjustForTouchMode( int extent, bool adjustByWidth, int padding )
		{
			// The extent passes through unchanged when touch metrics are off.
			if ( !this.AreTouchMetricsEnabled )
				return extent;

			// Touch metrics make every element at least a finger's width (or height) wide.
			return Math.Max( extent, TOUCH_MIN_EXTENT + padding );
		}

		internal int DefaultFontHeight
		{
			get
			{
				// Uses the grid's font, or the default control font when there is no grid.
				Font font = null != this.grid ? this.grid.Font : Control.DefaultFont;
				return font.Height;
			}
		}

		internal int CachedCaptionHeight
		{
			get
			{
				// Zero when CaptionVisible is False, there is no grid, or the grid's text is
				// empty; otherwise the font height plus both borders plus 2. For example, a 13
				// pixel font with a Solid caption border gives 13 + 2 + 2 = 17.
				if ( this.cachedCaptionHeight < 0 )
					this.cachedCaptionHeight = DefaultableBoolean.False != this.captionVisible && null != this.grid && null != this.grid.Text && this.grid.Text.Length > 0
						? this.DefaultFontHeight + 2 * this.GetBorderThickness( this.BorderStyleCaptionResolved ) + 2 : 0;

				return this.cachedCaptionHeight;
			}
		}

		internal void ClearCachedCaptionHeight( )
		{
			this.cachedCaptionHeight = -1;
		}

		internal void ClearBandRowHeightMetrics( )
		{
			this.ClearBandRowHeightMetrics( null );
		}

		internal void ClearBandRowHeightMetrics( UltraGridBand band )
		{
			// The grand version is bumped even when no band matches. A null band clears the row
			// height metrics of every band; a given band clears only its own.
			this.BumpGrandVerifyVersion( );

			for ( int i = 0; null != this.bands && i < this.bands.Count; i++ )
			{
				if ( null == band || band == this.bands[i] )
					this.bands[i].BumpMajorRowHeightVersion( );
			}
		}

		#endregion // Borders and metrics

		#region Text measuring

		internal Graphics GetCachedGraphics( )
		{
			// The Graphics is created on the first request after a release and shared by all later
			// callers until the count drops back.
			if ( null == this.cachedGraphics )
				this.cachedGraphics = DrawUtility.GetCachedGraphics( this.grid );

			this.cachedGraphicsRefCount++;
			return this.cachedGraphics;
		}

		internal void ReleaseCachedGraphics( Graphics graphics )
		{
			// A Graphics other than the cached one is ignored, so it is neither counted nor
			// released.
			if ( graphics != this.cachedGraphics )
				return;

			this.cachedGraphicsRefCount--;

			// At zero or below the count is reset to 0 and the Graphics is released; the next
			// request creates a new one.
			if ( this.cachedGraphicsRefCount <= 0 )
			{
				this.cachedGraphicsRefCount = 0;
				DrawUtility.ReleaseCachedGraphics( this.cachedGraphics );
				this.cachedGraphics = null;
			}
		}

		internal Size MeasureString( Graphics graphics, string text, Font font )
		{
			return this.MeasureString( graphics, text, font, 0, null, TextOrientationInfo.Horizontal );
		}

		internal Size MeasureString( Graphics graphics, string text, Font font, StringFormat format )
		{
			return this.MeasureString( graphics, text, font, 0, format, TextOrientationInfo.Horizontal );
		}

		internal Size MeasureString( Graphics graphics, string text, Font font, int availableWidth, StringFormat format )
		{
			return this.MeasureString( graphics, text, font, availableWidth, format, TextOrientationInfo.Horizontal );
		}

		internal Size MeasureString( Graphics graphics, string text, Font font, int availableWidth )
		{
			return this.MeasureString( graphics, text, font, availableWidth, null, TextOrientationInfo.Horizontal );
		}

		/// <summary>
		/// Measures the text in the font; a width of 0 or less measures on one line.
		/// </summary>
		internal Size MeasureString( Graphics graphics, string text, Font font, int availableWidth, StringFormat format, TextOrientationInfo textOrientation )
		{
			// Empty or null text is measured as one character, so an empty cell still gets the
			// height of one line.
			if ( null == text || 0 == text.Length )
				text = "W";

			// A width of zero or less becomes half of int.MaxValue, which is wide enough that the
			// text is measured on one line.
			SizeF size = DrawUtility.MeasureString( graphics, text, font, availableWidth > 0 ? availableWidth : int.MaxValue / 2, format );

			// Fractions are rounded up, so a width of 12.2 becomes 13 and the text is never cut
			// off.
			Size result = new Size( (int)Math.Ceiling( size.Width ), (int)Math.Ceiling( size.Height ) );

			// For text turned by 90 or 270 degrees the sides are swapped; 40 by 13 becomes 13 by
			// 40.
			if ( null != textOrientation && ( 90 == textOrientation.DegreesNormalized || 270 == textOrientation.DegreesNormalized ) )
				result = new Size( result.Height, result.Width );

			return result;
		}

		internal Size CalculateFontSize( ref AppearanceData appData, string text )
		{
			return this.CalculateFontSize( ref appData, text, -1, TextOrientationInfo.Horizontal );
		}

		internal Size CalculateFontSize( ref AppearanceData appData, string text, TextOrientationInfo textOrientation )
		{
			return this.CalculateFontSize( ref appData, text, -1, textOrientation );
		}

		/// <summary>
		/// Measures the text in the font of the appearance data.
		/// </summary>
		internal Size CalculateFontSize( ref AppearanceData appData, string text, int width, TextOrientationInfo textOrientation )
		{
			Font baseFont = null != this.grid ? this.grid.Font : Control.DefaultFont;
			// A font built from the appearance's font settings over the base font; it is disposed
			// in finally only when it differs from the base font, and the Graphics is released
			// even if measuring throws.
			Font font = appData.CreateFont( baseFont );
			Graphics graphics = this.GetCachedGraphics( );

			try
			{
				return this.MeasureString( graphics, text, null != font ? font : baseFont, width, null, textOrientation );
			}
			finally
			{
				this.ReleaseCachedGraphics( graphics );

				if ( null != font && font != baseFont )
					font.Dispose( );
			}
		}

		internal int CalculateFontHeight( ref AppearanceData appData )
		{
			// Measuring a letter with an ascender and one with a descender gives the full line
			// height of the font.
			return this.CalculateFontSize( ref appData, "Wj" ).Height;
		}

		#endregion // Text measuring

		#region UIElement

		/// <summary>
		/// Returns the grid's main element, creating it when needed.
		/// </summary>
		[Browsable(false)]
		public UIElement UIElement
		{
			// The public getter positions the child elements before returning; UIElementInternal
			// skips that step.
			get { return this.GetUIElement( true ); }
		}

		internal UIElement UIElementInternal
		{
			get { return this.GetUIElement( false ); }
		}

		internal bool HasUIElement
		{
			get { return null != this.uiElement; }
		}

		internal UIElement GetUIElement( bool verify )
		{
			return this.GetUIElement( verify, false );
		}

		/// <summary>
		/// Returns the main element; with verify its child elements are positioned first.
		/// </summary>
		internal UIElement GetUIElement( bool verify, bool forceInitRect )
		{
			// The root element is created on first need and only when a grid exists; without a
			// grid the result is null.
			if ( null == this.uiElement && null != this.grid )
				this.uiElement = this.grid.CreateRootElement( this );

			if ( null == this.uiElement )
				return null;

			// The rectangle is taken from the grid's display control when it is still empty or
			// when the caller forces it.
			if ( forceInitRect || this.uiElement.Rect.IsEmpty )
				this.UpdateUIElementRect( );

			// With verify the child elements are positioned before the element is returned.
			if ( verify )
				this.uiElement.VerifyChildElements( true );

			return this.uiElement;
		}

		internal void EnsureUIElementRectInitialized( )
		{
			if ( null != this.uiElement && this.uiElement.Rect.IsEmpty )
				this.UpdateUIElementRect( );
		}

		internal void UpdateUIElementRect( )
		{
			// Sizes the root element to the client area of the control the grid displays in.
			if ( null != this.uiElement && null != this.grid )
				this.uiElement.Rect = this.grid.ControlForGridDisplay.ClientRectangle;
		}

		internal void InitializeDrawingFlag( bool drawing )
		{
			this.drawing = drawing;
		}

		internal void ClearMainUIElement( )
		{
			// The element is disposed and forgotten, so the next GetUIElement creates a new one.
			if ( null != this.uiElement )
			{
				this.uiElement.Dispose( );
				this.uiElement = null;
			}
		}

		internal DataAreaUIElement DataAreaElement
		{
			get
			{
				// May create the root element, because GetUIElement creates it when missing; the
				// result is null when the root is not a grid element.
				UltraGridUIElement gridElement = this.GetUIElement( false ) as UltraGridUIElement;
				return null != gridElement ? gridElement.DataAreaElement : null;
			}
		}

		internal Rectangle DataArea
		{
			get
			{
				DataAreaUIElement dataArea = this.DataAreaElement;
				return null != dataArea ? dataArea.Rect : Rectangle.Empty;
			}
		}

		internal void ClipToParent( ref Rectangle rect, bool clipToDataArea )
		{
			// With an empty parent rectangle the rectangle is left as it was rather than emptied.
			Rectangle parentRect = clipToDataArea ? this.DataArea : ( null != this.uiElement ? this.uiElement.Rect : Rectangle.Empty );

			if ( !parentRect.IsEmpty )
				rect.Intersect( parentRect );
		}

		/// <summary>
		/// Marks the grid's element so its children are positioned again, and invalidates it.
		/// </summary>
		internal void DirtyGridElement( )
		{
			// The same as the three-argument overload with only invalidate set: children are
			// repositioned and repainted, while visible rows and column metrics are left alone.
			this.DirtyGridElement( false, true, false );
		}

		/// <summary>
		/// Invalidates the grid's element; with dirtyChildElements its children are positioned again.
		/// </summary>
		internal void DirtyGridElement( bool dirtyChildElements )
		{
			// Unlike the other overloads, it never touches the scroll regions.
			if ( null == this.uiElement )
				return;

			if ( dirtyChildElements )
				this.uiElement.DirtyChildElements( );

			this.uiElement.Invalidate( );
		}

		internal void DirtyGridElement( bool dirtyVisibleRows, bool invalidate )
		{
			this.DirtyGridElement( dirtyVisibleRows, invalidate, false );
		}

		/// <summary>
		/// Marks the grid's element so its children are positioned again; optionally the visible
		/// rows are fetched again and the column metrics recalculated.
		/// </summary>
		internal void DirtyGridElement( bool dirtyVisibleRows, bool invalidate, bool dirtyColMetrics )
		{
			// Visible rows and column metrics are dirtied even when no element exists yet; only
			// the element work below needs one.
			if ( dirtyVisibleRows && null != this.rowScrollRegions )
				this.rowScrollRegions.DirtyAllVisibleRows( false );

			if ( dirtyColMetrics && null != this.colScrollRegions )
				this.colScrollRegions.DirtyMetrics( );

			if ( null == this.uiElement )
				return;

			this.uiElement.DirtyChildElements( );

			if ( invalidate )
				this.uiElement.Invalidate( );
		}

		internal void DirtyDataAreaElement( bool dirtyChildElements, bool invalidate, bool bumpCellCache )
		{
			// The cell cache version is bumped first, whether or not a data area element exists.
			if ( bumpCellCache )
				this.BumpCellChildElementsCacheVersion( );

			// The data area is looked up only when the root element already exists, so no element
			// is created from here.
			DataAreaUIElement dataArea = null != this.uiElement ? this.DataAreaElement : null;
			if ( null == dataArea )
				return;

			if ( dirtyChildElements )
				dataArea.DirtyChildElements( );

			if ( invalidate )
				dataArea.Invalidate( );
		}

		internal void InvalidateHotTrackedElement( )
		{
			// Only the data area is repainted; its children keep their positions.
			this.DirtyDataAreaElement( false, true, false );
		}

		internal void SynchGridBackColor( )
		{
			// The grid's back color is copied only when the layout's Appearance sets BackColor
			// explicitly; HasAppearance is checked first so reading Appearance allocates nothing.
			if ( null != this.grid && this.HasAppearance && this.Appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				this.grid.BackColor = this.Appearance.BackColor;
		}

		internal void OnBaseFontChanged( )
		{
			// A font change invalidates the caption height, style cache, band font data, row
			// heights and column metrics, in that order, before the repaint.
			this.ClearCachedCaptionHeight( );
			this.propertyCache = new Infragistics.Win.AppStyling.StylePropertyCache( 256 );

			if ( null != this.bands )
				this.bands.OnBaseFontChanged( );

			this.ClearBandRowHeightMetrics( null );
			this.ColScrollRegions.DirtyMetrics( );
			this.DirtyGridElement( );
		}

		internal void OnAppStyleChanged( )
		{
			// An app style change also clears the cell appearance data and then runs the whole
			// font change path.
			this.propertyCache = new Infragistics.Win.AppStyling.StylePropertyCache( 256 );
			this.DirtyCachedCellAppearanceData( );
			this.OnBaseFontChanged( );
		}

		internal bool ThemesBeingUsed
		{
			// Themes count only when the layout has a grid and the system reports an active theme.
			get { return null != this.grid && XPThemes.IsThemeActive; }
		}

		internal Cursor AutoSizeCursor
		{
			get { return Cursors.VSplit; }
		}

		internal Cursor RowAutoSizeCursor
		{
			get { return Cursors.HSplit; }
		}

		internal Cursor LineUpCursor
		{
			get { return Cursors.PanNorth; }
		}

		internal Cursor LineDownCursor
		{
			get { return Cursors.PanSouth; }
		}

		internal void DisposeUIAProviders( object owner )
		{
		}

		#endregion // UIElement

		#region Versions

		internal int GrandVerifyVersion { get { return this.grandVerifyVersion; } }
		/// <summary>
		/// Each version counter only grows; incrementing it is all a bump does.
		/// </summary>
		internal void BumpGrandVerifyVersion( ) { this.grandVerifyVersion++; }

		internal int CellChildElementsCacheVersion { get { return this.cellChildElementsCacheVersion; } }
		internal void BumpCellChildElementsCacheVersion( ) { this.cellChildElementsCacheVersion++; }

		internal void BumpColumnHeaderHeightVersionNumber( ) { this.columnHeaderHeightVersionNumber++; }

		internal int GroupHeaderHeightVersionNumber { get { return this.groupHeaderHeightVersionNumber; } }

		internal int RowFiltersVersion { get { return this.rowFiltersVersion; } }
		/// <summary>
		/// A row filter change always counts as a change in the number of scrollable rows too.
		/// </summary>
		internal void BumpRowFiltersVersion( ) { this.rowFiltersVersion++; this.BumpScrollableRowCountVersion( ); }

		internal int RowLayoutVersion { get { return this.rowLayoutVersion; } }
		internal void BumpRowLayoutVersion( ) { this.rowLayoutVersion++; }

		internal void BumpScrollableRowCountVersion( ) { this.scrollableRowCountVersion++; }

		internal void BumpSummariesVersion( ) { this.summariesVersion++; }

		internal void BumpVerifyEditorVersionNumber( object source ) { this.verifyEditorVersionNumber++; }

		internal int HeaderCheckBoxSynchronizationVersion { get { return this.headerCheckBoxSynchronizationVersion; } }
		internal void BumpHeaderCheckBoxSynchronizationVersion( UltraGridColumn column ) { this.headerCheckBoxSynchronizationVersion++; }

		/// <summary>
		/// Bumped on every paint of the grid.
		/// </summary>
		internal int DrawSequence
		{
			get { return this.drawSequence; }
			set { this.drawSequence = value; }
		}

		internal bool SynchronizedColListsDirty
		{
			get { return this.synchronizedColListsDirty; }
			set { this.synchronizedColListsDirty = value; }
		}

		/// <summary>
		/// Rebuilds the ordered column lists of the bands when they are dirty.
		/// </summary>
		internal void ValidateSynchronizedColLists( )
		{
			// Does nothing unless the lists were marked dirty.
			if ( !this.synchronizedColListsDirty )
				return;

			// The flag is cleared before the loop, so a reentrant call returns early, and a band
			// that marks the lists dirty again during synchronizing keeps the flag set for the
			// next call.
			this.synchronizedColListsDirty = false;

			for ( int i = 0; null != this.bands && i < this.bands.Count; i++ )
				this.bands[i].SynchronizeColWidths( );
		}

		#endregion // Versions

		#region Caching

		/// <summary>
		/// Cached per-row values, kept while the layout caches band info.
		/// </summary>
		internal class CachedRowInfo
		{
			/// <summary>
			/// -1 means not computed yet; the same holds for the child bands value below.
			/// </summary>
			internal int ScrollCount = -1;
			internal int BaseHeight = -1;
		}

		/// <summary>
		/// Cached per child bands values, kept while the layout caches band info.
		/// </summary>
		internal class CachedChildBandsInfo
		{
			internal int ScrollCount = -1;
		}

		/// <summary>
		/// Starts caching row and child band values; calls nest and are ended by EndCaching.
		/// </summary>
		internal void BeginCaching( )
		{
			// Calls nest; caching stays on until every BeginCaching has been matched by
			// EndCaching.
			this.cachingCounter++;
		}

		internal void EndCaching( )
		{
			// Extra EndCaching calls cannot drive the counter below zero, and whenever it is at
			// zero the cached data is cleared, even after an unmatched call.
			if ( this.cachingCounter > 0 )
				this.cachingCounter--;

			if ( 0 == this.cachingCounter )
				this.ClearCachedRowData( );
		}

		internal bool IsCachingBandInfo
		{
			// Both caching queries read the same counter, so rows and child bands are always
			// cached together.
			get { return this.cachingCounter > 0; }
		}

		internal bool IsCachingChildBandsInfo
		{
			get { return this.cachingCounter > 0; }
		}

		internal Dictionary<UltraGridRow, CachedRowInfo> CachedRowData
		{
			get
			{
				// Created on first access; ClearCachedRowData empties it but does not drop it.
				if ( null == this.cachedRowData )
					this.cachedRowData = new Dictionary<UltraGridRow, CachedRowInfo>( );

				return this.cachedRowData;
			}
		}

		internal Dictionary<ChildBandsCollection, CachedChildBandsInfo> CachedChildBandsData
		{
			get
			{
				if ( null == this.cachedChildBandsData )
					this.cachedChildBandsData = new Dictionary<ChildBandsCollection, CachedChildBandsInfo>( );

				return this.cachedChildBandsData;
			}
		}

		private void ClearCachedRowData( )
		{
			// Both caches are emptied together; a cache that was never created is skipped.
			if ( null != this.cachedRowData )
				this.cachedRowData.Clear( );

			if ( null != this.cachedChildBandsData )
				this.cachedChildBandsData.Clear( );
		}

		#endregion // Caching

		#region Editors

		internal GridHeaderEmbeddableEditorOwnerInfoBase HeaderEditorOwner
		{
			get
			{
				// Created once per layout and used as the owner of the header check box editor.
				if ( null == this.headerEditorOwner )
					this.headerEditorOwner = new GridHeaderEmbeddableEditorOwnerInfoBase( this );

				return this.headerEditorOwner;
			}
		}

		internal EmbeddableEditorBase HeaderEditor
		{
			get
			{
				// Header editing uses a check editor owned by the header editor owner.
				if ( null == this.headerEditor )
					this.headerEditor = new CheckEditor( this.HeaderEditorOwner );

				return this.headerEditor;
			}
		}

		internal EditorWithText EditorWithText
		{
			// The shared editors are created on first use and then reused by every column of the
			// layout that needs that kind of editor.
			get { return null != this.editorWithText ? this.editorWithText : ( this.editorWithText = new EditorWithText( ) ); }
		}

		internal EditorWithMask EditorWithMask
		{
			get { return null != this.editorWithMask ? this.editorWithMask : ( this.editorWithMask = new EditorWithMask( ) ); }
		}

		internal CheckEditor CheckEditor
		{
			get { return null != this.checkEditor ? this.checkEditor : ( this.checkEditor = new CheckEditor( ) ); }
		}

		internal CheckEditor CheckEditorTriState
		{
			get
			{
				if ( null == this.checkEditorTriState )
				{
					this.checkEditorTriState = new CheckEditor( );
					// Identical to the plain check editor except that it allows a third,
					// indeterminate state.
					this.checkEditorTriState.ThreeState = true;
				}

				return this.checkEditorTriState;
			}
		}

		internal DateTimeEditor DateTimeEditor
		{
			get { return null != this.dateTimeEditor ? this.dateTimeEditor : ( this.dateTimeEditor = new DateTimeEditor( ) ); }
		}

		internal ColorPickerEditor ColorPickerEditor
		{
			get { return null != this.colorPickerEditor ? this.colorPickerEditor : ( this.colorPickerEditor = new ColorPickerEditor( ) ); }
		}

		internal RadioButtonEditor RadioButtonEditor
		{
			get { return null != this.radioButtonEditor ? this.radioButtonEditor : ( this.radioButtonEditor = new RadioButtonEditor( ) ); }
		}

		internal EmbeddableImageRenderer ImageRenderer
		{
			get { return null != this.imageRenderer ? this.imageRenderer : ( this.imageRenderer = new EmbeddableImageRenderer( ) ); }
		}

		internal EmbeddableImageRenderer GroupByRowImageRenderer
		{
			get { return null != this.groupByRowImageRenderer ? this.groupByRowImageRenderer : ( this.groupByRowImageRenderer = new EmbeddableImageRenderer( ) ); }
		}

		/// <summary>
		/// Hooks the editor the active cell is about to be edited with: its value changes go to
		/// the cell (which raises CellChange), until the editor leaves edit mode.
		/// </summary>
		internal void HookIntoEditor( EmbeddableEditorBase editor )
		{
			// Any previously hooked editor is unhooked first, so only one editor's events reach
			// the layout; passing null leaves none hooked.
			this.UnHookFromEditor( );

			this.hookedEditor = editor;

			if ( null != editor )
			{
				editor.ValueChanged += new EventHandler( this.OnHookedEditorValueChanged );
				editor.BeforeExitEditMode += new Infragistics.Win.BeforeExitEditModeEventHandler( this.OnHookedEditorBeforeExitEditMode );
				editor.AfterExitEditMode += new EventHandler( this.OnHookedEditorAfterExitEditMode );
			}
		}

		private void UnHookFromEditor( )
		{
			if ( null != this.hookedEditor )
			{
				// Fresh delegates over the same method and target compare equal in .NET, so these
				// removals undo the subscriptions made in HookIntoEditor.
				this.hookedEditor.ValueChanged -= new EventHandler( this.OnHookedEditorValueChanged );
				this.hookedEditor.BeforeExitEditMode -= new Infragistics.Win.BeforeExitEditModeEventHandler( this.OnHookedEditorBeforeExitEditMode );
				this.hookedEditor.AfterExitEditMode -= new EventHandler( this.OnHookedEditorAfterExitEditMode );
				this.hookedEditor = null;
			}
		}

		private void OnHookedEditorValueChanged( object sender, EventArgs e )
		{
			// Value changes go to the cell in edit mode, or to the active cell when none is
			// recorded; with neither, the change is dropped.
			UltraGridCell cell = null != this.cellInEditMode ? this.cellInEditMode : this.ActiveCell;

			if ( null != cell )
				cell.CellChangeHelper( sender, e );
		}

		// An exit that the editor starts itself, as on a key of its own, goes through the cell,
		// which commits the edit and raises the grid's events; the cell's own exit passes.
		private void OnHookedEditorBeforeExitEditMode( object sender, Infragistics.Win.BeforeExitEditModeEventArgs e )
		{
			UltraGridCell cell = this.cellInEditMode;

			// ApplyChanges false means the edit is being cancelled. The cell reports true when it
			// refuses to leave edit mode, and that is handed back to the editor as Cancel.
			if ( null != cell && cell.IsInEditMode )
				e.Cancel = cell.ExitEditMode( ! e.ApplyChanges, e.IsForcingExit );
		}

		private void OnHookedEditorAfterExitEditMode( object sender, EventArgs e )
		{
			// Once the editor has left edit mode its events are no longer needed, so the hook is
			// released.
			this.UnHookFromEditor( );
		}

		internal void HookIntoHeaderEditor( EmbeddableEditorBase editor )
		{
			// The header editor is only recorded; no events are subscribed for it.
			this.hookedHeaderEditor = editor;
		}

		internal void UnHookFromHeaderEditor( )
		{
			this.hookedHeaderEditor = null;
		}

		#endregion // Editors

		#region Editing state

		internal UltraGridCell CellInEditMode
		{
			get { return this.cellInEditMode; }
			set
			{
				this.cellInEditMode = value;
			}
		}

		internal UltraGridCell CellGoingIntoEditMode
		{
			get { return this.cellGoingIntoEditMode; }
			set { this.cellGoingIntoEditMode = value; }
		}

		internal EmbeddableUIElementBase EmbeddableElementBeingEdited
		{
			get { return this.embeddableElementBeingEdited; }
			set { this.embeddableElementBeingEdited = value; }
		}

		internal RowScrollRegion EmbeddableElementBeingEdited_RowScrollRegion
		{
			get { return this.embeddableElementBeingEdited_RowScrollRegion; }
			set { this.embeddableElementBeingEdited_RowScrollRegion = value; }
		}

		internal ColScrollRegion EmbeddableElementBeingEdited_ColScrollRegion
		{
			get { return this.embeddableElementBeingEdited_ColScrollRegion; }
			set { this.embeddableElementBeingEdited_ColScrollRegion = value; }
		}

		internal UltraGridCellProxy ActiveProxy
		{
			get { return this.activeProxy; }
			set { this.activeProxy = value; }
		}

		internal bool CancellingEditOperationFlag
		{
			get { return this.cancellingEditOperation; }
			set { this.cancellingEditOperation = value; }
		}
		private bool cancellingEditOperation;

		internal bool ForceExitEditOperationFlag
		{
			get { return this.forceExitEditOperation; }
			set { this.forceExitEditOperation = value; }
		}
		private bool forceExitEditOperation;

		internal CancelableAutoSizeEditEventArgs LastAutoSizeEditEventArgs
		{
			get { return this.lastAutoSizeEditEventArgs; }
			set { this.lastAutoSizeEditEventArgs = value; }
		}

		/// <summary>
		/// Takes the cell or header being edited out of edit mode. Returns false when the exit was
		/// cancelled and the cell stays in edit mode.
		/// </summary>
		internal bool ExitEditModeHelper( bool cancellingEditOperation, bool forceExit )
		{
			// If the cell refuses to leave edit mode and is still recorded as in edit mode, the
			// result is false and the header is left alone. Otherwise a header in edit mode is
			// also taken out, its result is ignored, and true is returned.
			UltraGridCell cell = this.cellInEditMode;

			if ( null != cell )
			{
				bool cancelled = cell.ExitEditMode( cancellingEditOperation, forceExit );

				if ( cancelled && null != this.cellInEditMode )
					return false;
			}

			if ( null != this.activeHeader && this.activeHeader.IsInEditMode )
				this.activeHeader.ExitEditMode( cancellingEditOperation, forceExit );

			return true;
		}

		/// <summary>
		/// The cell filter row's auto complete condition, while the user types into a filter cell.
		/// </summary>
		internal FilterCondition AutoCompleteFilterCondition
		{
			get { return this.autoCompleteFilterCondition; }
			set { this.autoCompleteFilterCondition = value; }
		}

		#endregion // Editing state

		#region Active items

		/// <summary>
		/// The active row: the grid's for the display layout.
		/// </summary>
		internal UltraGridRow ActiveRow
		{
			// For the display layout the grid's active row is used, and IsDisplayLayout guarantees
			// a grid; other layouts keep their own field.
			get { return this.IsDisplayLayout ? this.grid.ActiveRow : this.activeRowNonDisplay; }
			set
			{
				if ( this.IsDisplayLayout )
					this.grid.ActiveRow = value;
				else
					this.activeRowNonDisplay = value;
			}
		}

		internal UltraGridRow ActiveRowInternal
		{
			get { return this.IsDisplayLayout ? this.grid.ActiveRowInternal : this.activeRowNonDisplay; }
		}

		/// <summary>
		/// The active cell: the grid's for the display layout of an UltraGrid.
		/// </summary>
		internal UltraGridCell ActiveCell
		{
			get
			{
				// Only an UltraGrid holds an active cell; for any other grid the layout's own
				// field is used even when this is the display layout.
				UltraGrid ultraGrid = this.grid as UltraGrid;
				return null != ultraGrid && this.IsDisplayLayout ? ultraGrid.ActiveCell : this.activeCellNonDisplay;
			}
			set
			{
				UltraGrid ultraGrid = this.grid as UltraGrid;
				if ( null != ultraGrid && this.IsDisplayLayout )
					ultraGrid.ActiveCell = value;
				else
					this.activeCellNonDisplay = value;
			}
		}

		internal UltraGridCell ActiveCellInternal
		{
			get
			{
				UltraGrid ultraGrid = this.grid as UltraGrid;
				return null != ultraGrid && this.IsDisplayLayout ? ultraGrid.ActiveCellInternal : this.activeCellNonDisplay;
			}
		}

		internal HeaderBase ActiveHeader
		{
			get { return this.activeHeader; }
			set { this.activeHeader = value; }
		}

		private void ClearActiveItems( )
		{
			// Only the layout's own fields are cleared; the grid's active items are left
			// untouched.
			this.activeRowNonDisplay = null;
			this.activeCellNonDisplay = null;
			this.activeHeader = null;
		}

		/// <summary>
		/// Returns the row or cell a keyboard action moves to, from the active item.
		/// </summary>
		internal GridItemBase GetSelectableItem( UltraGridAction action, ref bool shift, bool control )
		{
			UltraGridRow activeRow = this.ActiveRow;

			// With no active row, the first row of the grid is chosen.
			if ( null == activeRow )
				return this.GetFirstOrLastRowInGrid( true );

			switch ( action )
			{
				case UltraGridAction.FirstRowInGrid:
					return this.GetFirstOrLastRowInGrid( true );
				case UltraGridAction.LastRowInGrid:
					return this.GetFirstOrLastRowInGrid( false );
				case UltraGridAction.NextRow:
				{
					UltraGridRow next = activeRow.GetNextVisibleRow( );
					return null != next ? next : activeRow;
				}
				case UltraGridAction.PrevRow:
				{
					UltraGridRow prev = activeRow.GetPrevVisibleRow( );
					return null != prev ? prev : activeRow;
				}
				case UltraGridAction.PageDownRow:
				case UltraGridAction.PageUpRow:
				{
					RowScrollRegion rsr = this.ActiveRowScrollRegion;
					// A page is one less than the number of visible rows and at least one; with 20
					// visible rows the move covers 19 rows, stopping early at the first or last
					// row.
					int count = null != rsr ? Math.Max( 1, rsr.VisibleRows.Count - 1 ) : 1;
					UltraGridRow row = activeRow;

					for ( int i = 0; i < count; i++ )
					{
						UltraGridRow tmp = UltraGridAction.PageDownRow == action ? row.GetNextVisibleRow( ) : row.GetPrevVisibleRow( );
						if ( null == tmp )
							break;
						row = tmp;
					}

					return row;
				}
				default:
					// Any other action keeps the active row.
					return activeRow;
			}
		}

		/// <summary>
		/// The undo and redo history of the cell value changes.
		/// </summary>
		internal ActionHistory ActionHistory
		{
			get
			{
				// Created on first use with this layout as its owner.
				if ( null == this.actionHistory )
					this.actionHistory = new ActionHistory( this );

				return this.actionHistory;
			}
		}

		#endregion // Active items

		#region Filtering

		/// <summary>
		/// The value list of every filter operator, with the operator names as display texts.
		/// </summary>
		internal Infragistics.Win.ValueList FilterOperatorValueListAll
		{
			get
			{
				if ( null == this.filterOperatorValueListAll )
				{
					this.filterOperatorValueListAll = new Infragistics.Win.ValueList( );
					// -1 sets every flag bit, so every operator with a matching flag passes the
					// filter in LoadFilterOperatorValueList.
					this.LoadFilterOperatorValueList( this.filterOperatorValueListAll, (FilterOperatorDropDownItems)(-1) );
				}

				return this.filterOperatorValueListAll;
			}
		}

		/// <summary>
		/// Fills the value list with the operators the drop down items allow.
		/// </summary>
		internal void LoadFilterOperatorValueList( Infragistics.Win.ValueList valueList, FilterOperatorDropDownItems items )
		{
			// The list is cleared first, so calling this again replaces the items instead of
			// adding duplicates.
			valueList.ValueListItems.Clear( );

			foreach ( FilterComparisionOperator op in Enum.GetValues( typeof( FilterComparisionOperator ) ) )
			{
				// The custom operator is never offered in the list.
				if ( FilterComparisionOperator.Custom == op )
					continue;

				// The drop down items flags are named after the operators they allow.
				if ( !Enum.IsDefined( typeof( FilterOperatorDropDownItems ), op.ToString( ) ) )
					continue;

				FilterOperatorDropDownItems item = (FilterOperatorDropDownItems)Enum.Parse( typeof( FilterOperatorDropDownItems ), op.ToString( ) );
				// Every bit of the operator's flag must be in items; if items holds only the flags
				// of two operators, a third operator's flag fails this test.
				if ( item != ( item & items ) )
					continue;

				// The operator itself is the data value and its localized name the display text.
				valueList.ValueListItems.Add( op, this.GetFilterComparisonOperatorName( op ) );
			}
		}

		internal string GetFilterComparisonOperatorName( FilterComparisionOperator filterOperator )
		{
			// Looks up a resource named after the operator and falls back to the enum name when
			// the resource is missing or empty.
			string name = SR.GetString( "FilterComparisionOperator_" + filterOperator.ToString( ) );
			return null != name && name.Length > 0 ? name : filterOperator.ToString( );
		}

		internal FilterComparisionOperator GetAssociatedFilterComparisionOperator( Enum defaultValue )
		{
			// Maps a value of another enum to the operator of the same name; Enum.Parse throws
			// when no operator has that name.
			return (FilterComparisionOperator)Enum.Parse( typeof( FilterComparisionOperator ), defaultValue.ToString( ) );
		}

		#endregion // Filtering

		#region Special boxes and settings

		/// <summary>
		/// The box with the buttons that add rows to the bands.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AddNewBox AddNewBox
		{
			get
			{
				// Created on first read and hooked, so its property changes reach
				// OnSubObjectPropChanged; the other lazily created settings objects below follow
				// the same pattern.
				if ( null == this.addNewBox )
				{
					this.addNewBox = new AddNewBox( this );
					this.addNewBox.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.addNewBox;
			}
		}

		internal bool HasAddNewBox
		{
			// True as soon as the box exists, hidden or not; HasGroupByBox also requires the box
			// to be visible.
			get { return null != this.addNewBox; }
		}

		/// <summary>
		/// The box the user drags column headers into to group the rows.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GroupByBox GroupByBox
		{
			get
			{
				if ( null == this.groupByBox )
				{
					this.groupByBox = new GroupByBox( this );
					this.groupByBox.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.groupByBox;
			}
		}

		internal bool HasGroupByBox
		{
			get { return null != this.groupByBox && !this.groupByBox.Hidden; }
		}

		/// <summary>
		/// The value lists the columns of the layout can use.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Infragistics.Win.ValueListsCollection ValueLists
		{
			get
			{
				// The value lists share the layout's appearances collection, which this allocates.
				if ( null == this.valueLists )
					this.valueLists = new Infragistics.Win.ValueListsCollection( this.Appearances );

				return this.valueLists;
			}
		}

		/// <summary>
		/// The images the row selectors show.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RowSelectorImageInfo RowSelectorImages
		{
			get
			{
				if ( null == this.rowSelectorImages )
				{
					this.rowSelectorImages = new RowSelectorImageInfo( this );
					this.rowSelectorImages.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.rowSelectorImages;
			}
		}
		private RowSelectorImageInfo rowSelectorImages;

		internal bool HasRowSelectorImages
		{
			get { return null != this.rowSelectorImages; }
		}

		/// <summary>
		/// How the empty rows filling the space below the last row look.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public EmptyRowSettings EmptyRowSettings
		{
			get
			{
				if ( null == this.emptyRowSettings )
				{
					this.emptyRowSettings = new EmptyRowSettings( this );
					this.emptyRowSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.emptyRowSettings;
			}
		}
		private EmptyRowSettings emptyRowSettings;

		#endregion // Special boxes and settings

		#region Calc manager

		internal IUltraCalcManager CalcManager
		{
			// The display layout uses the grid's calc manager; other layouts use their own field.
			get { return null != this.grid && this.IsDisplayLayout ? this.grid.CalcManager : this.calcManager; }
		}

		internal bool CalcManagerNotificationsSuspended
		{
			// Reads true whenever there is no calc manager, whatever the flag holds.
			get { return this.calcManagerNotificationsSuspended || null == this.CalcManager; }
			set { this.calcManagerNotificationsSuspended = value; }
		}

		internal IUltraCalcReference CalcReference
		{
			get
			{
				return this.calcReference;
			}
		}

		internal void RecreateCalcReference( )
		{
			// Dropping the reference is all that recreating does here.
			this.calcReference = null;
		}

		internal void RehookWithCalcManager( IUltraCalcManager oldCalcManager )
		{
			// The layout's reference is dropped and each band then adds its references again.
			this.RecreateCalcReference( );

			for ( int i = 0; null != this.bands && i < this.bands.Count; i++ )
				this.bands[i].AddCalcReferences( );
		}

		internal void AddRecalcDeferredFormulasToRecalcChain_Helper( IUltraCalcReference reference )
		{
			IUltraCalcManager calcManager = this.CalcManager;

			// Nothing is sent without both a calc manager and a reference.
			if ( null != calcManager && null != reference )
				calcManager.NotifyValueChanged( reference );
		}

		#endregion // Calc manager

		#region Designer and serialization

		internal ReferenceNode GetDesignerReferences( )
		{
			IUltraCalcReference reference = this.CalcReference;
			// Null when the layout has no calc reference.
			return null != reference ? new ReferenceNode( reference, null, false ) : null;
		}

		internal bool ForceSerialization
		{
			get { return this.forceSerialization; }
			set { this.forceSerialization = value; }
		}
		private bool forceSerialization;

		internal bool AlwaysSerializeBandsAndColumns
		{
			// Reads the same flag as ForceSerialization.
			get { return this.forceSerialization; }
		}

		/// <summary>
		/// True when any setting of the layout differs from its default.
		/// </summary>
		public bool ShouldSerialize( )
		{
			// True when there are bands, when the override has something to serialize, when there
			// are appearances, or when any of five scalar settings differs from its initial value.
			// Other settings, such as ScrollBounds or TabNavigation, do not make the layout
			// serialize.
			return ( null != this.bands && this.bands.Count > 0 )
				|| ( this.HasOverride && this.overrideObj.ShouldSerialize( ) )
				|| ( null != this.appearances && this.appearances.Count > 0 )
				|| ViewStyle.MultiBand != this.viewStyle
				|| ViewStyleBand.Vertical != this.viewStyleBand
				|| AutoFitStyle.None != this.autoFitStyle
				|| UIElementBorderStyle.Default != this.borderStyle
				|| DEFAULT_INTERBAND_SPACING != this.interBandSpacing;
		}

		/// <summary>
		/// Sets every setting of the layout back to its default.
		/// </summary>
		public void Reset( )
		{
			// The override and appearance holder are reset in place rather than discarded, so
			// their event hooks stay in place.
			if ( null != this.overrideObj )
				this.overrideObj.Reset( );

			if ( null != this.appearanceHolder )
				this.appearanceHolder.Reset( );

			// The fields are assigned directly, so no per-property notifications are sent; one
			// Layout notification follows the repaint. Settings not listed here, such as
			// ScrollStyle, the load styles and MaxBandDepth, keep their values.
			this.viewStyle = ViewStyle.MultiBand;
			this.viewStyleBand = ViewStyleBand.Vertical;
			this.viewStyleImpl = null;
			this.autoFitStyle = AutoFitStyle.None;
			this.scrollBounds = ScrollBounds.ScrollToLastItem;
			this.borderStyle = UIElementBorderStyle.Default;
			this.interBandSpacing = DEFAULT_INTERBAND_SPACING;
			this.tabNavigation = TabNavigation.NextCell;
			this.captionVisible = DefaultableBoolean.Default;
			this.maxColScrollRegions = 10;
			this.maxRowScrollRegions = 10;
			this.rowConnectorStyle = RowConnectorStyle.Default;
			this.rowConnectorColor = Color.Empty;

			this.DirtyGridElement( );
			this.NotifyPropChange( PropertyIds.Layout );
		}

		internal void OnDeserializationComplete( )
		{
			// Hands the loaded bands and the row scroll regions the layout they belong to once
			// deserialization has finished.
			if ( null != this.loadedBands )
				this.loadedBands.InitLayout( this );

			if ( null != this.rowScrollRegions )
				this.rowScrollRegions.InitLayout( this );
		}

		/// <summary>
		/// Copies the settings of the categories from the source layout.
		/// </summary>
		public void InitializeFrom( UltraGridLayout source, PropertyCategories propertyCategories )
		{
			// Copying from null or from itself does nothing.
			if ( null == source || source == this )
				return;

			// The flag is cleared in finally, so an exception while copying cannot leave
			// IsApplyingLayout set.
			this.isInInitializeFrom = true;
			try
			{
				// Fields are copied directly, bypassing the setters, so no notifications are sent
				// and no rows are disposed; only the DirtyGridElement call at the end follows.
				if ( 0 != ( propertyCategories & PropertyCategories.General ) )
				{
					this.viewStyle = source.viewStyle;
					this.viewStyleBand = source.viewStyleBand;
					this.viewStyleImpl = null;
					this.autoFitStyle = source.autoFitStyle;
					this.scrollBounds = source.scrollBounds;
					this.scrollStyle = source.scrollStyle;
					this.tabNavigation = source.tabNavigation;
					this.borderStyle = source.borderStyle;
					this.interBandSpacing = source.interBandSpacing;
					this.captionVisible = source.captionVisible;
					this.maxColScrollRegions = source.maxColScrollRegions;
					this.maxRowScrollRegions = source.maxRowScrollRegions;
					this.rowConnectorStyle = source.rowConnectorStyle;
					this.rowConnectorColor = source.rowConnectorColor;
					this.newColumnLoadStyle = source.newColumnLoadStyle;
					this.newBandLoadStyle = source.newBandLoadStyle;
				}

				if ( 0 != ( propertyCategories & PropertyCategories.General ) && null != source.appearances )
				{
					// The source's appearances collection is cloned and replaces this layout's
					// collection, and the clone is hooked so its changes reach this layout.
					this.appearances = (AppearancesCollection)((ICloneable)source.appearances).Clone( );
					this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( source.HasAppearance )
				{
					// Reading Appearance creates the appearance holder if it does not exist yet,
					// so the holder on the next line is never null. The appearance and override
					// copies run whatever categories are passed.
					AppearanceBase temp = this.Appearance;
					this.appearanceHolder.InitializeFrom( source.appearanceHolder );
				}

				// The Override getter allocates an override if needed, and the categories are
				// passed through to it.
				if ( source.HasOverride )
					this.Override.InitializeFrom( source.overrideObj, propertyCategories );

				if ( 0 != ( propertyCategories & PropertyCategories.Bands ) && null != source.bands )
				{
					// Bands are matched by index and no bands are created: with 3 source bands and
					// 2 here, only the first two are copied.
					for ( int i = 0; i < source.bands.Count; i++ )
					{
						UltraGridBand sourceBand = source.bands[i];

						if ( i < this.Bands.Count )
							this.Bands[i].InitializeFrom( sourceBand, propertyCategories );
					}
				}
			}
			finally
			{
				this.isInInitializeFrom = false;
			}

			// The repaint comes after the flag is cleared.
			this.DirtyGridElement( );
		}

		#endregion // Designer and serialization

		#region Base class overrides

		/// <summary>
		/// Passes the property changes of the sub objects on, clearing what they invalidate.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// An override change clears the caches it affects and is passed on as an Override
			// change wrapping the original one.
			if ( null != this.overrideObj && propChange.Source == this.overrideObj )
			{
				this.OnOverrideChanged( propChange, this.overrideObj );
				this.NotifyPropChange( PropertyIds.Override, propChange );
				return;
			}

			// A change to the layout's own root appearance only needs a repaint and is passed on
			// as an Appearance change.
			if ( null != this.appearanceHolder && propChange.Source == this.appearanceHolder.RootAppearance )
			{
				this.DirtyGridElement( );
				this.NotifyPropChange( PropertyIds.Appearance, propChange );
				return;
			}

			// Changes from any other hooked object, such as the appearances collection, boxes, row
			// selector images or empty row settings, are passed on as a Layout change.
			this.DirtyGridElement( );
			this.NotifyPropChange( PropertyIds.Layout, propChange );
		}

		/// <summary>
		/// Releases the rows, the element and the shared editors.
		/// </summary>
		protected override void OnDispose( )
		{
			// The rows and the root element go first, then the override is unhooked and the bands
			// are disposed, and the base class is cleaned up last.
			this.DisposeRows( );
			this.ClearMainUIElement( );

			if ( null != this.overrideObj )
				this.overrideObj.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if ( null != this.bands )
				this.bands.Dispose( );

			base.OnDispose( );
		}

		#endregion // Base class overrides
	}

	#region UltraGridDisplayLayout

	/// <summary>
	/// The layout a grid displays: created by the grid for its DisplayLayout property.
	/// </summary>
	[Serializable()]
	public class UltraGridDisplayLayout : UltraGridLayout
	{
		/// <summary>
		/// Creates the display layout.
		/// </summary>
		public UltraGridDisplayLayout( )
		{
		}

		/// <summary>
		/// Constructor used during deserialization.
		/// </summary>
		protected UltraGridDisplayLayout( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}

		internal override bool IsDisplayLayout
		{
			// Counts as the display layout whenever a grid is attached, without checking that the
			// grid's DisplayLayout is this instance.
			get { return null != this.Grid; }
		}
	}

	#endregion // UltraGridDisplayLayout

	#region ActionHistory

	/// <summary>
	/// The undo and redo history of a layout's cell value changes; the actions are performed in
	/// the context of the layout's multi-cell operations.
	/// </summary>
	internal class ActionHistory : Infragistics.Win.ActionHistory
	{
		/// <summary>
		/// The layout whose cell value changes this history records.
		/// </summary>
		private UltraGridLayout layout;
		private MultiCellOperationInfo multiCellOperationInfo;

		internal ActionHistory( UltraGridLayout layout )
		{
			this.layout = layout;
		}

		internal UltraGridLayout Layout
		{
			get { return this.layout; }
		}

		internal MultiCellOperationInfo MultiCellOperationInfo
		{
			get
			{
				// Created on first use for the same layout.
				if ( null == this.multiCellOperationInfo )
					this.multiCellOperationInfo = new MultiCellOperationInfo( this.layout );

				return this.multiCellOperationInfo;
			}
		}
	}

	#endregion // ActionHistory
}
