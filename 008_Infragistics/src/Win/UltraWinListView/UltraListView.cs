/*
 * Implements a Windows Forms list view control that shows items, in groups and with sub-item
 * columns, in icons, list, details, tiles or thumbnails view. Most sub-objects are created on
 * first access and hooked to one handler that maps each change to a PropertyIds value.
 * OnPropertyChanged then marks only the affected caches dirty and, once the control has painted,
 * re-verifies the element tree. Keyboard, wheel, mouse and touch input drive SetActiveItem,
 * selection and scrolling, and the ISelectionManager implementation lets shared selection code
 * call back for clicks, drags and lasso. Layouts save and load through a streamer object using
 * binary or SOAP formatters.
 */
namespace Infragistics.Win.UltraWinListView
{
    #region Namespaces

    using System;
    using System.Text;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Win.UltraWinScrollBar;
    using System.ComponentModel;
    using System.Reflection;
    using System.Security.Permissions;
    using System.ComponentModel.Design.Serialization;

    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;
    using System.Runtime.Remoting.Messaging;
    using System.Drawing.Design;
    using System.Drawing.Drawing2D;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Runtime.Serialization.Formatters.Soap;
    using Infragistics.Win.UltraWinListView.Serialization;
    using Infragistics.Win.Touch;
    using Infragistics.Win.Notifications;
    using Infragistics.Win.AppStyling;
    #endregion Namespaces

    /// <summary>
    /// A control that can be used to display data in different views as icons, tiles, details, etc...
    /// </summary>
    [DefaultProperty("View")]
    [DefaultEvent("ItemActivated")]
    [LicenseProvider(typeof(UltraLicenseProvider))]
    [ToolboxBitmap(typeof(UltraListView), "ToolboxBitmaps.CLR2.UltraListView.png"), UltraLicense("UltraListView")]
	[Designer("Infragistics.Win.UltraWinListView.Design.UltraListViewDesigner, " + AssemblyRef.Design)]
	[ DesignerSerializer( "Infragistics.Win.UltraWinListView.ListViewCodeDomSerializer, " + AssemblyRef.Design, "System.ComponentModel.Design.Serialization.CodeDomSerializer, " + AssemblyRef.System_Design ) ]
    public class UltraListView : UltraControlBase,
                                 IUltraLicensedComponent, ISupportInitialize, IListViewDesignInfo, ISelectionManager, IValidatorClient,
                                 Infragistics.Win.Touch.IGestureConsumer,
                                 INotificationBadgeSettingsOwner
    {
        #region Fields

        /// <summary>
        /// Default for the View property. ShouldSerializeView compares against it and ResetView
        /// restores it. The view field below starts with the same Icons value, so a new control
        /// needs no explicit assignment.
        /// </summary>
        internal static readonly UltraListViewStyle defaultView = UltraListViewStyle.Icons;
        private UltraListViewStyle view = UltraListViewStyle.Icons;

        /// <summary>
        /// Default for ShowGroups, shared by the field initializer, ShouldSerializeShowGroups and
        /// ResetShowGroups so that all three agree on what "unchanged" means.
        /// </summary>
        internal static readonly bool defaultShowGroups = true;
		
		private bool showGroups = defaultShowGroups;

		/// <summary>
		/// Size returned by the DefaultSize override, which Windows Forms uses when the control is
		/// first created without an explicit size.
		/// </summary>
		internal static readonly Size defaultSize = new Size( 121, 97 );
		/// <summary>
		/// Shared default for both ScrollbarSmallChangeVertical and ScrollbarSmallChangeHorizontal;
		/// their ShouldSerialize and Reset methods compare against and restore this value.
		/// </summary>
		internal static readonly int defaultScrollbarChange = 0;
		/// <summary>
		/// Fallback used by ImageTransparentColorResolved when neither app styling nor the
		/// ImageTransparentColor property supplies a color.
		/// </summary>
		internal static readonly Color defaultImageTransparentColor = Color.Transparent;

		/// <summary>
		/// The item with the active border. It is assigned only inside SetActiveItem, which fires
		/// the activating and activated events around the change; read it through ActiveItem.
		/// </summary>
		private UltraListViewItem activeItem = null;
		private AppearanceHolder appearanceHolder = null;
		private AppearancesCollection appearances = null;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
		/// <summary>
		/// Color.Empty here means "not set"; ShouldSerializeImageTransparentColor persists the
		/// value only when it is not empty, and the resolved getter substitutes the default in that
		/// case.
		/// </summary>
		private Color imageTransparentColor = Color.Empty;
		private AppearanceHolder groupAppearanceHolder = null;
		private UltraListViewGroupsCollection groups = null;
		private UltraListViewItemsCollection items = null;
		private UltraListViewItemSettings itemSettings = null;
		private UltraListViewMainColumn mainColumn = null;
		private UltraListViewSubItemColumnsCollection subItemColumns = null;
		private UltraListViewDetailsSettings viewSettingsDetails = null;
		private UltraListViewListSettings viewSettingsList = null;
		private UltraListViewIconsSettings viewSettingsIcons = null;
		private UltraListViewTilesSettings viewSettingsTiles = null;
		private UltraListViewThumbnailsSettings viewSettingsThumbnails = null;
		/// <summary>
		/// Cached delegate built once by the SubObjectPropChangeHandler property, so every += and
		/// -= on the sub-objects uses the same delegate instance.
		/// </summary>
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler = null;
		/// <summary>
		/// Root UI element, created on first access through ControlUIElement and disposed in
		/// Dispose. OnPropertyChanged checks this field for null while initializing so it does not
		/// force the element into existence.
		/// </summary>
		private UltraListViewUIElement mainElement = null;
		/// <summary>
		/// True between ISupportInitialize.BeginInit and EndInit. While set, OnPropertyChanged
		/// skips its detailed analysis and only dirties everything if the root element exists.
		/// </summary>
		private bool initializing = false;
		/// <summary>
		/// Held as a WeakReference so that assigning a container through EditorControlContainer
		/// does not keep that container alive; when the target is collected the getter falls back
		/// to the topmost parent.
		/// </summary>
		private WeakReference editorControlForm = null; 
		private EmbeddableEditorBase defaultEditor = null;
		/// <summary>
		/// Holds the version counters that OnPropertyChanged, OnItemStateChange, OnColumnSorted and
		/// DirtyEverything bump to invalidate cached layout data; SuspendCollectionUpdates is
		/// raised on it for the duration of one change analysis.
		/// </summary>
		internal UltraListViewVersionNumberManager versionNumberManager = new UltraListViewVersionNumberManager();
		/// <summary>
		/// Lazily created by VisibleGroups and rebuilt on read when its IsDirty flag is set, so
		/// setting the flag is cheap and several invalidations in a row cost one rebuild.
		/// </summary>
		private VisibleGroupsCollection visibleGroupsCollection = null;
		/// <summary>
		/// Lazily created by VisibleItems and rebuilt on read only when dirty. Keyboard search,
		/// PerformAction, OnEnter and accessibility all index into it.
		/// </summary>
		private VisibleItemsCollection visibleItemsCollection = null;
		/// <summary>
		/// Lazily created by VisibleColumns; dirtied when columns are added, removed, cleared,
		/// hidden, shown or repositioned.
		/// </summary>
		private VisibleColumnsCollection visibleColumnsCollection = null;
		private ItemSettingsResolved itemSettingsResolved = null;
		private ControlMetrics metrics = null;
		private ItemMetrics itemMetrics = null;
		private GroupMetrics groupMetrics = null;
		/// <summary>
		/// Three default images cached per size slot: index 0 for the small icon used by list and
		/// details views, 1 for the icons view and 2 for tiles and thumbnails. Filled on demand by
		/// DefaultImage and disposed in Dispose.
		/// </summary>
		private Image[] defaultImages = null;

		/// <summary>
		/// The resource streams each default image was loaded from, kept in the same slots. GDI+
		/// requires a stream passed to Image.FromStream to stay open for the image's lifetime, so
		/// they are only closed in Dispose.
		/// </summary>
		private Stream[] defaultImageStreams = null;
		private Image defaultImage = null;
		private UltraListViewScrollManager scrollManager = null;
		private UltraListViewSelectedItemsCollection selectedItems = null;
		private UltraListViewSelectionManager selectionManager = null;
		private UltraListViewCheckedItemsCollection checkedItems = null;
		private ISelectionStrategyFilter itemSelectionStrategyFilter = null;
		/// <summary>
		/// Set by the first OnPaint. Until then OnPropertyChanged only dirties caches and does not
		/// verify or dirty the element tree, since nothing has been laid out yet.
		/// </summary>
		private bool hasPainted = false;
		private UltraListViewKeyActionMappings keyActionMappings = null;
		private UltraListViewEventManager eventManager = null;
		/// <summary>
		/// True while LoadHelper is deserializing a layout, exposed to other classes through
		/// IsDeserializing.
		/// </summary>
		private bool isDeserializing;
		private UltraListViewEmbeddableEditorManager embeddableEditorManager = null;
		private UltraListViewTooltipManager toolTipManager = null;
		private UltraListViewColumnDragManager columnDragManager = null;

		/// <summary>
		/// One-shot timer that clears keyboardSearchString; created by ProcessKeyboardSearch when
		/// none is running and disposed by its own tick handler.
		/// </summary>
		private System.Windows.Forms.Timer keyboardSearchTimer = null;
		/// <summary>
		/// Characters typed since the keyboard search timer was started, used as the prefix for the
		/// incremental keyboard search.
		/// </summary>
		private string keyboardSearchString = string.Empty;

		internal static readonly bool defaultAutoKeyboardSearch = true;
		private bool autoKeyboardSearch = defaultAutoKeyboardSearch;

		/// <summary>
		/// Keyboard search timer interval in milliseconds; typed characters are accumulated into
		/// one search string until it elapses.
		/// </summary>
		internal static readonly int keyboardSearchInterval = 500;

		private UltraLicense license = null;

		private UltraListViewScrollBarLook scrollBarLook = null;

		/// <summary>
		/// Backing field for ScrollbarSmallChangeVertical; a change marks the scroll manager dirty
		/// through OnPropertyChanged.
		/// </summary>
		private int scrollbarSmallChangeVertical = defaultScrollbarChange;
		private int scrollbarSmallChangeHorizontal = defaultScrollbarChange;

		private Margins groupHeaderMargins = null;
		private DefaultableBoolean groupHeadersVisible = DefaultableBoolean.Default;

		/// <summary>
		/// True only while Dispose runs; IsDisposingOrDisposed combines it with the base Disposing
		/// and IsDisposed flags.
		/// </summary>
		private bool isDisposing = false;

		private LassoSelectionManager lassoSelectionManager = null;

		/// <summary>
		/// Plain flag with no change notification; whatever reads it decides whether the lasso
		/// rectangle is drawn regardless of the usual conditions.
		/// </summary>
		private bool forceShowLassoSelectionRectangle = false;

		/// <summary>
		/// Created on first use by the BringActiveItemIntoViewTimer property, which
		/// ISelectionManager.ActivateItem uses to scroll a clicked item into view after click
		/// processing.
		/// </summary>
		private BringItemIntoViewTimer bringActiveItemIntoViewTimer = null;

		// Accumulated mouse wheel delta that has not yet resulted in a scroll.
		//
		private int mouseWheelBuffer = 0;

		/// <summary>
		/// Default defers to the application-wide UltraControlBase.GesturesEnabled setting; True or
		/// False override it for this control, as resolved in GesturesEnabledResolved.
		/// </summary>
		private DefaultableBoolean gesturesEnabled = DefaultableBoolean.Default;

		/// <summary>
		/// Lazily created by NotificationBadgeSettings; setting the property swaps the change hook
		/// from the old instance to the new one.
		/// </summary>
		private NotificationBadgeSettings notificationBadgeSettings = null;
		private NotificationBadgeSettings groupNotificationBadgeSettings = null;
		/// <summary>
		/// Lazily created by GroupNotificationSettingsProxy and disposed in Dispose.
		/// </summary>
		private GroupsNotificationBadgeSettingsProxy groupNotificationSettingsProxy = null;

		#endregion // Fields

		#region Constructor

		/// <summary>
		/// UltraListView constructor
		/// </summary>
		public UltraListView( ) : base( )
		{
			// License validation runs first. A FileNotFoundException is swallowed and leaves
			// license null; any other exception from validation propagates out of the constructor.
			try
			{
				// Check the license
				//
				license = LicenseManager.Validate( typeof( UltraListView ), this ) as UltraLicense;
			}
			catch( System.IO.FileNotFoundException )
			{
			}

			// Make sure our styles are set correctly as their defaults are a bit unexpected
			//
			SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			// ResizeRedraw repaints the whole control on resize; OnResize additionally dirties the
			// container size so the layout is recomputed.
			SetStyle( ControlStyles.ResizeRedraw, true );
			// Selectable lets the control take focus, which OnEnter, the key overrides and the
			// focus-dependent drawing rely on.
			SetStyle( ControlStyles.Selectable, true );
			// OptimizedDoubleBuffer is switched off explicitly rather than left to the base class
			// defaults.
			SetStyle( ControlStyles.OptimizedDoubleBuffer, false );
			// StandardClick and StandardDoubleClick make Windows Forms raise Click and
			// DoubleClick; the OnDoubleClick override depends on the latter to fire
			// ItemDoubleClick.
			SetStyle( ControlStyles.StandardClick, true );
			SetStyle( ControlStyles.StandardDoubleClick, true );

			// Allows a transparent BackColor to be assigned without the base Control throwing.
			SetStyle( ControlStyles.SupportsTransparentBackColor, true );
		}

		#endregion Constructor
		
		#region Public Properties

		#region ActiveItem

		/// <summary>
		/// Returns the active item for the control. Active item is the item with a highlighted border.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraListViewItem ActiveItem
		{
			// Returns the stored item directly; no event fires on read.
			get
			{
				return this.activeItem;
			}
			// Assigning goes through SetActiveItem with scrolling and change notification enabled.
			// If an ItemActivating handler cancels, the assignment is silently dropped and the
			// getter keeps returning the old item; assigning a disabled item is also ignored.
			set
			{
				SetActiveItem( value, true, true );
			}
		}

		/// <summary>
		/// Resets ActiveItem to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetActiveItem( )
		{
			// Clears the active item through the property setter, so ItemActivating and
			// ItemActivated still fire and a handler can cancel the reset.
			this.ActiveItem = null;
		}

		/// <summary>
		/// Convenience overload that never forces the change; a cancelled ItemActivating keeps the
		/// old item.
		/// </summary>
		private bool SetActiveItem( UltraListViewItem item, bool bringIntoView, bool notifyPropChange )
		{
			return this.SetActiveItem( item, bringIntoView, notifyPropChange, false );
		}

		/// <summary>
		/// Changes the active item. A disabled non-null item is rejected without events but
		/// reported as true, and the current item reports true with no events. Otherwise
		/// ItemActivating fires; when it is cancelled and force is false the method returns false.
		/// Forcing still fires ItemActivating but ignores Cancel, which OnPropertyChanged uses to
		/// drop an item that became disabled. A null item clears activation and skips the enabled
		/// check.
		/// </summary>
		private bool SetActiveItem( UltraListViewItem item, bool bringIntoView, bool notifyPropChange, bool force )
		{
			// Enabled state comes from the resolved item settings, not the item alone, so
			// control-level settings can disable every item.
			if ( null != item && ! this.ItemSettingsResolved.IsEnabled( item ) )
				return true;

			UltraListViewItem oldItem = this.activeItem;

			if ( item != oldItem )
			{
				ItemActivatingEventArgs args = new ItemActivatingEventArgs( item );
				this.EventManager.FireEvent( UltraListViewEventIds.ItemActivating, args );

				if ( ! args.Cancel || force )
				{
                    // Both the old and the new item are marked for redraw before the field
                    // changes; OnItemStateChange skips the null entry when there was no previous
                    // item or the new item is null.
                    this.OnItemStateChange( new UltraListViewItem[] { this.activeItem, item }, ItemStates.Active );
					
					this.activeItem = item;
					
					// Scrolling happens after the assignment and before ItemActivated, so handlers
					// see the item already in view.
					if ( bringIntoView && null != this.activeItem )
						this.activeItem.BringIntoView( );

					// ItemActivated fires whenever the change was accepted, even when it was
					// forced past a cancelled ItemActivating.
					ItemActivatedEventArgs e = new ItemActivatedEventArgs( item );
					this.EventManager.FireEvent( UltraListViewEventIds.ItemActivated, e );

					// The ActiveItem notification is what makes OnPropertyChanged raise the
					// accessibility Focus event for the new item.
					if ( notifyPropChange )
						this.NotifyPropChange( PropertyIds.ActiveItem );

					return true;
				}
				else
					return false;
			}
			else
				return true;
		}

		#endregion // ActiveItem	

		#region AutoKeyboardSearch

		/// <summary>
		/// Gets or sets a value indicating whether pressing any alphanumeric key does 
		/// a keyboard search for an item in the list view starting with the character 
		/// entered.
		/// </summary>
		[ LocalizedDescription("UltraListView_P_AutoKeyboardSearch")]
		[ LocalizedCategory("LC_Behavior") ]
		public bool AutoKeyboardSearch
		{
			get
			{
				return this.autoKeyboardSearch;
			}
			set
			{
				// Only a real change is stored and announced, so setting the same value twice
				// raises one notification.
				if ( this.autoKeyboardSearch != value )
				{
					this.autoKeyboardSearch = value;
					this.NotifyPropChange( PropertyIds.AutoKeyboardSearch );
				}
			}
		}

		/// <summary>
		/// Returns true if the AutoKeyboardSearch value needs to be persisted.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeAutoKeyboardSearch( )
		{
			// Persisted only when it differs from the default of true.
			return this.autoKeyboardSearch != defaultAutoKeyboardSearch;
		}

		/// <summary>
		/// Resets the AutoKeyboardSearch to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAutoKeyboardSearch( )
		{
			// Writes the field directly, so unlike most Reset methods here no property change
			// notification is raised.
			this.autoKeyboardSearch = defaultAutoKeyboardSearch;
		}

		/// <summary>
		/// Incremental search on a typed character, active only with an active item not in edit
		/// mode and AutoKeyboardSearch on. The character is appended; the whole buffer is tried
		/// first, then the single character. Typing "b" then "e" quickly searches for "be"; if
		/// nothing matches it searches for "e". A match is activated and, when activation holds and
		/// the item can be selected, selected with the existing selection cleared.
		/// </summary>
		private void ProcessKeyboardSearch( char newCharacter )
		{
			UltraListViewItem currentItem = this.ActiveItem;

			if ( null != currentItem && !currentItem.IsInEditMode && this.AutoKeyboardSearch )
			{
				// The buffer grows across keystrokes until OnKeyboardTimerTick clears it.
				this.keyboardSearchString += newCharacter.ToString( );

				// First try searching for what's currently in the keyboardSearchString and
				// fall back to the newly typed character.
				//
				UltraListViewItem foundItem = ItemFromString( currentItem, this.keyboardSearchString );

				if ( null == foundItem )
					foundItem = ItemFromString( currentItem, newCharacter.ToString( ) ); 

				if ( null != foundItem )
				{
					this.ActiveItem = foundItem;
					// ItemActivating may have cancelled the change or the setter may have ignored
					// the item, so selection only follows when the item really became active.
					if ( foundItem == this.ActiveItem && this.SelectionManager.CanSelectItem( foundItem ) )
						this.SelectionManager.SelectItem( foundItem, true, true );
				}

				// A timer is created only when none is running, so the buffer is cleared 500 ms
				// after the first character of a burst; later characters do not restart it.
				if ( null == this.keyboardSearchTimer )
				{
				    this.keyboardSearchTimer = Infragistics.Win.Utilities.CreateTimer( );

					this.keyboardSearchTimer.Interval = keyboardSearchInterval;
					this.keyboardSearchTimer.Tick += new System.EventHandler( this.OnKeyboardTimerTick );
					this.keyboardSearchTimer.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Finds the next enabled visible item whose text starts with value, ignoring case. Returns
		/// null for a null start item or a null or empty value. The scan starts just after the
		/// start item, runs to the end, then wraps to the beginning and stops just before the start
		/// item.
		/// </summary>
		private UltraListViewItem ItemFromString( UltraListViewItem startItem, string value )
		{
			if ( null == startItem || null == value || value.Length <= 0 )
				return null;

			// With more than one character typed, the start item is kept when its lowercased text
			// begins with the accumulated buffer, so typing further letters of the current item's
			// name does not move away from it.
			if ( value.Length > 1 && startItem.Text.ToLower( ).StartsWith( this.keyboardSearchString ) )
				return startItem;

			ItemSettingsResolved itemSettings = this.ItemSettingsResolved;
			
			VisibleItemsCollection visibleItems = this.VisibleItems;
			
			int count = visibleItems.Count;
			// Example with 5 visible items and the start item at visible index 3: the first pass
			// checks index 4, the second pass checks 0 through 2. The start item itself is not
			// checked here, so pressing the same letter repeatedly cycles through matching items.
			int startIndex = startItem.VisibleIndex + 1,
				stopIndex = count - 1;
			bool isFinished = false;
		
			// At most two passes: the first from after the start item to the end, the second from
			// the top to just before the start item.
			while ( true )
			{
				for ( int loop = startIndex; loop <= stopIndex; loop++ )
				{
					UltraListViewItem item = visibleItems[ loop ];
					// Disabled items are skipped so the search cannot land on an item
					// SetActiveItem would refuse.
					if ( !this.ItemSettingsResolved.IsEnabled( item ) )
						continue;

					string itemString = item.Text;
					// Items shorter than the search string produce an empty test string and so
					// never match; for example value "abc" against item text "ab".
					string testString = itemString.Length >= value.Length ? 
						itemString.Substring( 0, value.Length ) :
						string.Empty;

					if ( testString.Length != 0 && value.ToLower().Equals( testString.ToLower() ) )
						return item;
				}

				// The second pass has already run, so give up and return null.
				if ( isFinished )
					break;

				isFinished = true;
				startIndex = 0;
				// If the start item is at visible index 0 this gives stopIndex -1, so the wrap
				// pass checks nothing.
				stopIndex = startItem.VisibleIndex - 1;
			}

			return null;
		}

		/// <summary>
		/// One-shot handler: stops, unhooks and disposes the timer, then clears the buffer. The
		/// next keystroke in ProcessKeyboardSearch starts a fresh search with a new timer.
		/// </summary>
		private void OnKeyboardTimerTick( object sender, EventArgs e )
		{
			this.keyboardSearchTimer.Enabled = false;
			this.keyboardSearchTimer.Tick -= new System.EventHandler( this.OnKeyboardTimerTick );
			this.keyboardSearchTimer.Dispose();
			this.keyboardSearchTimer = null;
			this.keyboardSearchString = string.Empty;
		}

		#endregion // AutoKeyboardSearch

		#region Appearance

		/// <summary>
		/// Provides properties for changing the display appearance of the UltraListView, including
		/// the background color and image
		/// </summary>
		[LocalizedDescription("UltraListView_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase Appearance
		{
			// Creates the holder on first read, hooks it to the shared change handler and binds it
			// to the Appearances collection so an appearance from that collection can be assigned.
			get
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder( );
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null == this.appearanceHolder.Collection )
					this.appearanceHolder.Collection = this.Appearances;

				// The holder's appearance is returned even if none was assigned; HasAppearance
				// tells whether one really exists without allocating.
				return this.appearanceHolder.Appearance;
			}

			// Prepares the holder the same way as the getter, then stores and announces the value
			// only when it differs from the current appearance.
			set
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder( );
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null == this.appearanceHolder.Collection )
					this.appearanceHolder.Collection = this.Appearances;

				if ( null == this.appearanceHolder.Collection )
					this.appearanceHolder.Collection = this.Appearances;

				if ( value != this.appearanceHolder.Appearance )
				{
					this.appearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the object has an associated appearance.
		/// </summary>
		[	Browsable( false ), 
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) 
		]
		public bool HasAppearance
		{
			get
			{
				// Checks the field rather than the Appearance property, so asking does not
				// allocate a holder.
				return this.appearanceHolder != null && this.appearanceHolder.HasAppearance;
			}
		}

		/// <summary> 
		/// Returns true if property should be persisted. 
		/// </summary> 
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeAppearance()
		{
			// Persisted only when an appearance exists and the holder itself reports something to
			// serialize.
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize( );
		}

		/// <summary> 
		/// Resets the property to its default value. 
		/// </summary> 
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetAppearance()
		{
			// Resets the holder in place, keeping it and its hook, and announces the change; does
			// nothing when no appearance was ever created.
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}
	
		#endregion // Appearance

		#region Appearances

		/// <summary>
		/// Accesses the appearances collection associated with this UltraListView.
		/// </summary>
		[LocalizedDescription("UltraListView_P_Appearances")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]	
		public AppearancesCollection Appearances
		{
			// Created on first access and hooked to the shared handler, so appearances added to it
			// are reported through OnSubObjectPropChanged.
			get
			{
				if ( null == this.appearances )
				{
					this.appearances = new AppearancesCollection( null );
					this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearances;
			}
		}

		/// <summary> 
		/// Returns true if property should be persisted. 
		/// </summary> 
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		protected bool ShouldSerializeAppearances()
		{
			// Empty collections are not persisted.
			return null != this.appearances && this.appearances.Count > 0;
		}

		/// <summary> 
		/// Resets the property to its default value. 
		/// </summary> 
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public virtual void ResetAppearances()
		{
			// Unhooks and drops the collection without disposing it or announcing anything; the
			// next read of Appearances creates a fresh empty one.
			if ( null != this.appearances )
			{
				this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearances = null;
			}
		}

		#endregion //Appearances

		#region BorderStyle

		/// <summary>
		/// Determines the border-style of the listview
		/// </summary>
		[LocalizedDescription("UltraListView_P_BorderStyle")]
		[LocalizedCategory("LC_Appearance")]
		public UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.borderStyle;
			}
			set
			{
				// Only a real change is stored; the notification leads OnPropertyChanged to dirty
				// the element tree.
				if ( value != this.borderStyle )
				{
					this.borderStyle = value;
					this.NotifyPropChange( PropertyIds.BorderStyle );
				}
			}
		}

		/// <summary> 
		/// Returns true if property should be persisted. 
		/// </summary> 
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeBorderStyle()
		{
			return this.borderStyle != UIElementBorderStyle.Default;
		}

		/// <summary> 
		/// Resets the property to its default value. 
		/// </summary> 
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetBorderStyle()
		{
			this.BorderStyle = UIElementBorderStyle.Default;
		}		

		/// <summary>
		/// Resolves the border style from the app styling role and the BorderStyle property in the
		/// order the role's ResolutionOrderInfo gives. Without a role the order is
		/// style-then-control with a null role, so the property decides. If every source leaves
		/// Default, Inset is returned; for example Default everywhere gives Inset, while
		/// BorderStyle Solid with no styled value gives Solid.
		/// </summary>
		internal UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				UltraListViewRole componentRole = this.ComponentRole as UltraListViewRole;
				ResolutionOrderInfo ro = componentRole != null ? componentRole.GetResolutionOrderInfo() : new ResolutionOrderInfo(ResolutionOrder.StyleThenControl);
				UIRole role = componentRole != null ? componentRole.GetRole( UltraListViewRoleInfo.ToInteger( UltraListViewApplicationStylingRole.ListViewControlArea ) ) : null;
				UIElementBorderStyle asValue	= role != null ? role.BorderStyle : UIElementBorderStyle.Default;
				UIElementBorderStyle objValue	= this.BorderStyle;
				UIElementBorderStyle resolvedValue = UIElementBorderStyle.Default;

				// A styled value taken first wins unless it is Default, in which case the control
				// value and then the later styled value get their turn.
				if ( ro.UseStyleBefore )
					resolvedValue = asValue;

				if ( resolvedValue == UIElementBorderStyle.Default && ro.UseControlInfo )
					resolvedValue = objValue;

				if ( resolvedValue == UIElementBorderStyle.Default && ro.UseStyleAfter )
					resolvedValue = asValue;

				// Inset is the control's final fallback; Default is never returned from here.
				if ( resolvedValue == UIElementBorderStyle.Default )
				{
					// We need to return a non-default value because otherwise the border style
					// would be resolved to the user's border style.
					//
					return ( UIElementBorderStyle.Inset );
				}
				else
				{
					return resolvedValue;
				}
			}
		}

		#endregion // BorderStyle

		#region CheckedItems

        /// <summary>
        /// Returns a collection of items that are checked. If CheckboxStyle is None 
        /// which is the default value then this collection will always be empty. To
        /// specify a check state for an item, use the ListView.Items.Add method to 
        /// create an item and then set its CheckState property to either Checked
        /// or Intermediate. One thing to keep in mind is that if you specify Yes 
        /// for ShowCheckBoxes then it will automatically create tri-state checkboxes
        /// which can be true, false or intermediate. If you only want to provide
        /// true-false checkboxes then you need to set CheckboxStyle to TrueFalse. 
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraListViewCheckedItemsCollection CheckedItems
        {
            // Created on first read and hooked to the shared change handler.
            get
            {
                // VerifyCollection runs on every read, so a collection marked dirty by
                // DirtyCheckedItems is brought up to date before callers see it.
                if (this.checkedItems == null)
                {
                    this.checkedItems = new UltraListViewCheckedItemsCollection(this);
                    this.checkedItems.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                // do this in case the checked items collection had to be generated
                this.checkedItems.VerifyCollection();

                return this.checkedItems;
            }
        }

		/// <summary>
		/// Only flags an existing collection; if CheckedItems was never read there is nothing to
		/// invalidate and the first read builds it fresh.
		/// </summary>
		internal void DirtyCheckedItems( )
		{
			if ( null != this.checkedItems )
				this.checkedItems.IsDirty = true;
		}
		
		#endregion // CheckedItems

		#region GroupAppearance

		/// <summary>
		/// Provides properties for changing the display appearance of the UltraListView's 
		/// groups.
		/// </summary>
		[LocalizedDescription("UltraListView_P_GroupAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase GroupAppearance
		{
			// Mirrors Appearance: holder created on first read, hooked and bound to the
			// Appearances collection before the appearance is returned.
			get
			{
				if ( null == this.groupAppearanceHolder )
				{
					this.groupAppearanceHolder = new AppearanceHolder( );
					this.groupAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null == this.groupAppearanceHolder.Collection )
					this.groupAppearanceHolder.Collection = this.Appearances;

				return this.groupAppearanceHolder.Appearance;
			}

			// Changes are stored and announced as GroupAppearance only when the value actually
			// differs.
			set
			{
				if ( null == this.groupAppearanceHolder )
				{
					this.groupAppearanceHolder = new AppearanceHolder( );
					this.groupAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null == this.groupAppearanceHolder.Collection )
					this.groupAppearanceHolder.Collection = this.Appearances;

				if ( null == this.groupAppearanceHolder.Collection )
					this.groupAppearanceHolder.Collection = this.Appearances;

				if ( value != this.groupAppearanceHolder.Appearance )
				{
					this.groupAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.GroupAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the object has an associated appearance.
		/// </summary>
		[	Browsable( false ), 
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) 
		]
		public bool HasGroupAppearance
		{
			get
			{
				// Reads the field so checking does not allocate the holder.
				return this.groupAppearanceHolder != null && this.groupAppearanceHolder.HasAppearance;
			}
		}

		/// <summary> 
		/// Returns true if property should be persisted. 
		/// </summary> 
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeGroupAppearance()
		{
			// Persisted only when a group appearance exists and has something to serialize.
			return this.HasGroupAppearance && this.groupAppearanceHolder.ShouldSerialize( );
		}

		/// <summary> 
		/// Resets the property to its default value. 
		/// </summary> 
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetGroupAppearance()
		{
			// Resets in place and announces GroupAppearance; a never-created holder is left alone.
			if ( this.HasGroupAppearance )
			{
				this.groupAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.GroupAppearance );
			}
		}

		#endregion // GroupAppearance

		#region GroupHeaderMargins
		
		/// <summary>
		/// Returns an instance of <see cref="Margins"/> object that exposes properties and methods
		/// to specify the spacing between the group header and the group header's text and icon.
		/// </summary>
		[ LocalizedDescription("UltraListView_P_GroupHeaderMargins")]
		[ LocalizedCategory( "LC_Behavior" ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public Margins GroupHeaderMargins
		{ 
			// Created on first read with all four sides set to -1 and hooked so changes to
			// individual sides are reported as GroupHeaderMargins.
			get
			{
				if ( null == this.groupHeaderMargins )
				{
					this.groupHeaderMargins = new Margins( -1, -1, -1, -1, false );
					this.groupHeaderMargins.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				
				return this.groupHeaderMargins;
			}
		}

		/// <summary> 
		/// Returns true if property should be persisted. 
		/// </summary> 
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeGroupHeaderMargins()
		{
			// Persisted only when the margins exist and report a non-default value.
			return null != this.groupHeaderMargins && this.groupHeaderMargins.ShouldSerialize( );
		}

		/// <summary> 
		/// Resets the property to its default value. 
		/// </summary> 
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetGroupHeaderMargins()
		{
			// Resets the existing object in place, keeping its change hook; any notification comes
			// from the margins object itself.
			if ( null != this.groupHeaderMargins )
			{
				this.groupHeaderMargins.Reset( );
			}
		}

		#endregion // GroupHeaderMargins

		#region GroupHeadersVisible

		/// <summary>
		/// Determines whether or not to show group headers.
		/// </summary>
		[ LocalizedDescription( "UltraListView_P_GroupHeadersVisible" ) ]
		[ LocalizedCategory( "LC_Behavior" ) ]
		public DefaultableBoolean GroupHeadersVisible
		{
			get
			{
				return this.groupHeadersVisible;
			}

			set
			{
				// Default, True or False; the notification makes OnPropertyChanged dirty group
				// metrics and the container size.
				if ( value != this.groupHeadersVisible )
				{
					this.groupHeadersVisible = value;
					this.NotifyPropChange( PropertyIds.GroupHeadersVisible );
				}
			}
		}

		/// <summary> 
		/// Returns true if property should be persisted. 
		/// </summary> 
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeGroupHeadersVisible()
		{
			// Anything but Default is persisted.
			return DefaultableBoolean.Default != this.groupHeadersVisible;
		}

		/// <summary> 
		/// Resets the property to its default value. 
		/// </summary> 
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetGroupHeadersVisible()
		{
			this.GroupHeadersVisible = DefaultableBoolean.Default;
		}

		#endregion // GroupHeadersVisible

		#region Groups

		/// <summary>
		/// Accesses the collection of groups contained by the UltraListView. A group 
		/// is essentially used to organize the items in a row and a column.
		/// </summary>
		[LocalizedDescription("UltraListView_P_Groups")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraListViewGroupsCollection Groups
		{
			// Created on first access with this control as owner and hooked so adds, removes and
			// group property changes reach OnPropertyChanged.
			get
			{
				if ( null == this.groups )
				{
					this.groups = new UltraListViewGroupsCollection( this );
					this.groups.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.groups;
			}
		}

		/// <summary> 
		/// Returns true if property should be persisted. 
		/// </summary> 
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeGroups()
		{
			// An empty group collection is not persisted.
			return null != this.groups && this.groups.Count > 0;
		}

		/// <summary> 
		/// Resets the property to its default value. 
		/// </summary> 
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetGroups()
		{
			// Clears the existing collection rather than replacing it, so the instance and its
			// hook survive; the clear itself raises the change that dirties visible items and
			// groups.
			if ( null != this.groups )
				this.groups.Clear( );
		}

		#endregion // Groups

		#region KeyActionMappings

		/// <summary>
		/// Returns the key action mappings that determine which actions are performed
		/// in response to keystrokes.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraListViewKeyActionMappings KeyActionMappings
		{
			// Created on first read; it has no change hook, so edits to the mappings are not
			// reported as property changes. IsInputKey queries it with the current state flags.
			get
			{
				if ( null == this.keyActionMappings )
					this.keyActionMappings = new UltraListViewKeyActionMappings( );

				return this.keyActionMappings;
			}
		}

		#endregion // KeyActionMappings

		#region ImageTransparentColor

		/// <summary>
		/// Determines what color should be treated as transparent when rendering images.
		/// Check out <see cref="ColorImageGenerator"/> for creating a new image where
		/// a specific color will be treated as transparent.
		/// <seealso cref="Image"/>
		/// <p class="body">Note any bitmaps used here need to be 16 color bitmaps.</p>
		/// </summary>
		[LocalizedDescription("UltraListView_P_ImageTransparentColor")]
		[LocalizedCategory("LC_Appearance")]
		public Color ImageTransparentColor
		{
			get { return this.imageTransparentColor; }
			set
			{
				// The notification both dirties the element tree and clears the app styling cache,
				// so ImageTransparentColorResolved is recomputed.
				if ( value != this.imageTransparentColor )
				{
					this.imageTransparentColor = value;
					this.NotifyPropChange( PropertyIds.ImageTransparentColor );
				}
			}
		}

		/// <summary>
		/// Indiciates whether the ImageTransparentColor property should be serialized
		/// </summary>
		/// <returns>True if the property is not the default value</returns>
		protected internal bool ShouldSerializeImageTransparentColor()
		{
			// Empty means unset, so only a set color is persisted.
			return !this.imageTransparentColor.IsEmpty;
		}

		/// <summary>
		/// Resets the image transparency color to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetImageTransparentColor()
		{
			this.ImageTransparentColor = Color.Empty;
		}

		/// <summary>
		/// Resolution order: the app styling role is asked first, with the property value passed
		/// along; if it returns a Color that wins. Otherwise the property is used, or
		/// Color.Transparent when the property is empty.
		/// </summary>
		internal Color ImageTransparentColorResolved
		{
			get
			{
				Color imageTransparentColor = this.ImageTransparentColor;
				UltraListViewRole componentRole = this.ComponentRole as UltraListViewRole;
				object val = componentRole.GetPropertyValue( UltraListViewApplicationStylingCustomProperty.ImageTransparentColor, imageTransparentColor );
				if ( val is Color )
					return (Color)val;

				Color color = imageTransparentColor.IsEmpty ? defaultImageTransparentColor : imageTransparentColor;
				return color;
			}
		}
		
		#endregion // ImageTransparentColor

		#region Items

		/// <summary>
		/// Accesses the collection of items contained by the UltraListView.
		/// </summary>
		[LocalizedDescription("UltraListView_P_Items")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraListViewItemsCollection Items
		{
			// Created on first access and hooked; item adds, removes, visibility and group changes
			// all travel through this hook into OnPropertyChanged.
			get
			{
				if ( null == this.items )
				{
					this.items = new UltraListViewItemsCollection( this );
					this.items.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.items;
			}
		}

		/// <summary> 
		/// Returns true if property should be persisted. 
		/// </summary> 
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeItems()
		{
			// An empty item collection is not persisted.
			return null != this.items && this.items.Count > 0;
		}

		/// <summary> 
		/// Resets the property to its default value. 
		/// </summary> 
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetItems()
		{
			// Clears the existing collection in place; the instance and its hook remain.
			if ( null != this.items )
				this.items.Clear( );
		}

		#endregion // Items

		#region ItemSelectionStrategyFilter
		
		/// <summary>
		/// Determines what strategy to use for selecting items based on the item
		/// being selected.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public ISelectionStrategyFilter ItemSelectionStrategyFilter
		{
			// Optional hook consulted by ISelectionManager.GetSelectionStrategy for every
			// non-column, non-lasso item; when null the selection manager's own strategy is used.
			get { return this.itemSelectionStrategyFilter; }
			set
			{
				if ( value != this.itemSelectionStrategyFilter )
				{
					this.itemSelectionStrategyFilter = value;
					this.NotifyPropChange( PropertyIds.ItemSelectionStrategyFilter );
				}
			}
		}

		#endregion // ItemSelectionStrategyFilter

		#region ItemSettings

		/// <summary>
		/// Provides properties that can be used to conigure how items in the UltraListView should behave
		/// or look.
		/// </summary>
		[LocalizedDescription("UltraListView_P_ItemSettings")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraListViewItemSettings ItemSettings
		{
			// Created on first access with this control as owner and hooked so editor, size and
			// spacing changes reach OnPropertyChanged.
			get
			{
				if ( null == this.itemSettings )
				{
					this.itemSettings = new UltraListViewItemSettings( this );
					this.itemSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.itemSettings;
			}
		}

		/// <summary>
		/// Internal rather than protected, so the designer does not pick it up; ShouldSerialize and
		/// SerializationHelper call it directly.
		/// </summary>
		internal bool ShouldSerializeItemSettings()
		{
			return null != this.itemSettings && this.itemSettings.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the existing settings in place; a never-created object is left alone.
		/// </summary>
		internal void ResetItemSettings( )
		{
			if ( null != this.itemSettings )
				this.itemSettings.Reset( );
		}

		/// <summary>
		/// Accesses the size, in pixels, of an item.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public Size ItemSizeResolved
		{
			// Computed by the resolved item settings, which combine ItemSettings with
			// view-specific defaults.
			get 
			{ 
				return this.ItemSettingsResolved.GetItemSize( true );
			}
		}

		#endregion // ItemSettings

		#region MainColumn

		/// <summary>
		/// Accesses the main column's column header and column appearance of an UltraListView. Also used
		/// for setting the label of each item in the list view.
		/// </summary>
		[LocalizedDescription("UltraListView_P_MainColumn")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraListViewMainColumn MainColumn
		{
			// Created on first access; the constructor receives null as its first argument and
			// this control as owner. The main column holds the item text, which is why SortColumn
			// checks it before sub-item columns.
			get
			{
				if ( null == this.mainColumn )
				{
					this.mainColumn = new UltraListViewMainColumn( null, this );
					this.mainColumn.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.mainColumn;
			}
		}

		/// <summary>
		/// Internal so only ShouldSerialize and SerializationHelper consult it.
		/// </summary>
		internal bool ShouldSerializeMainColumn()
		{
			return null != this.mainColumn && this.mainColumn.ShouldSerialize( );
		}

		internal void ResetMainColumn()
		{
			if ( null != this.mainColumn )
				this.mainColumn.Reset( );
		}

		#endregion // MainColumn

		#region Metrics

		/// <summary>
		/// Created on first use. Holds the control-level layout measurements that
		/// OnPropertyChanged, OnResize and DirtyEverything invalidate.
		/// </summary>
		internal ControlMetrics Metrics
		{
			get 
			{
				if ( null == this.metrics )
					this.metrics = new ControlMetrics( this );

				return this.metrics;
			}
		}

		#endregion // Metrics

		#region Scrollbar + ScrollBarLook

		/// <summary>
		/// Amount to scroll (in pixels) when vertical scroll bar button was pressed. Default value is 0.
		/// </summary>
		[LocalizedDescription("UltraListView_P_ScrollbarSmallChangeVertical")]
		[LocalizedCategory("LC_Appearance")]
		public int ScrollbarSmallChangeVertical
		{
			get { return this.scrollbarSmallChangeVertical; }
			set
			{
				// Only a real change is announced; OnPropertyChanged then marks the scroll manager
				// dirty so the new step is applied.
				if ( value != this.scrollbarSmallChangeVertical )
				{
					this.scrollbarSmallChangeVertical = value;
					this.NotifyPropChange( PropertyIds.ScrollbarSmallChangeVertical );
				}
			}
		}

		/// <summary> 
		/// Returns true if property should be persisted. 
		/// </summary> 
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected internal bool ShouldSerializeScrollbarSmallChangeVertical()
		{
			// Persisted only when it differs from the shared default of 0.
			return this.scrollbarSmallChangeVertical != defaultScrollbarChange;
		}

		/// <summary> 
		/// Resets the property to its default value. 
		/// </summary> 
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetScrollbarSmallChangeVertical()
		{
			this.ScrollbarSmallChangeVertical = defaultScrollbarChange;
		}
						
		/// <summary>
		/// Amount to scroll (in pixels) when horizontal scroll bar button was pressed. Default value is 0.
		/// </summary>
		[LocalizedDescription("UltraListView_P_ScrollbarSmallChangeHorizontal")]
		[LocalizedCategory("LC_Appearance")]
		public int ScrollbarSmallChangeHorizontal
		{
			get { return this.scrollbarSmallChangeHorizontal; }
			set
			{
				// Stored and announced only on a real change, like the vertical counterpart.
				if ( value != this.scrollbarSmallChangeHorizontal )
				{
					this.scrollbarSmallChangeHorizontal = value;
					this.NotifyPropChange( PropertyIds.ScrollbarSmallChangeHorizontal );
				}
			}
		}

		/// <summary> 
		/// Returns true if property should be persisted. 
		/// </summary> 
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeScrollbarSmallChangeHorizontal()
		{
			return this.scrollbarSmallChangeHorizontal != defaultScrollbarChange;
		}

		/// <summary> 
		/// Resets the property to its default value. 
		/// </summary> 
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetScrollbarSmallChangeHorizontal()
		{
			this.ScrollbarSmallChangeHorizontal = defaultScrollbarChange;
		}

		/// <summary>
		/// Returns the object that determines the look of the scroll bars.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("UltraListView_P_ScrollBarLook") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public UltraListViewScrollBarLook ScrollBarLook
		{
			// Recreated when missing or disposed. The new look is handed to both scroll bar infos
			// so they draw the same way, hooked to the shared change handler and given the
			// control's Appearances collection for named appearances.
			get
			{
				if ( null == this.scrollBarLook || this.scrollBarLook.Disposed )
				{
					this.scrollBarLook = new UltraListViewScrollBarLook( this.Appearances );

					ScrollBarInfo vinfo = this.ScrollManager.VScrollBarInfo;
					ScrollBarInfo hinfo = this.ScrollManager.HScrollBarInfo;
					if ( null != vinfo )
						vinfo.ScrollBarLook = this.scrollBarLook;
					if ( null != hinfo )
						hinfo.ScrollBarLook = this.scrollBarLook;

					this.scrollBarLook.SubObjectPropChanged +=
						this.SubObjectPropChangeHandler;

					this.scrollBarLook.InitializeAppearances( this.Appearances );
				}

				return this.scrollBarLook;
			}
		}

		/// <summary> 
		/// Returns true if property should be persisted. 
		/// </summary> 
		protected bool ShouldSerializeScrollBarLook()
		{
			// Persisted only when the look exists and reports something to serialize.
			return null != this.scrollBarLook && this.scrollBarLook.ShouldSerialize( );
		}

		/// <summary> 
		/// Resets the property to its default value. 
		/// </summary> 
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetScrollBarLook()
		{
			// Resets the existing look in place; an unallocated one is not created just to be
			// reset.
			if ( null != this.scrollBarLook )
				this.scrollBarLook.Reset( );
		}
		#endregion // Scrollbar + ScrollBarLook

		#region SelectedItems

		/// <summary>
		/// Returns a collection of items that are selected.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraListViewSelectedItemsCollection SelectedItems
		{
			// Created on first read with this control as owner; the second argument is true.
			// VerifyCollection runs on every read, so a collection flagged dirty by
			// OnPropertyChanged after item adds, removes, clears or group moves is reconciled
			// before use.
			get
			{
				if ( null == this.selectedItems )
				{
					this.selectedItems = new UltraListViewSelectedItemsCollection( this, true );
					this.selectedItems.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.selectedItems.VerifyCollection();

				return this.selectedItems;
			}
		}

		#endregion // SelectedItems

		#region ShowGroups

		/// <summary>
		/// Determines whether the grouping specified by the sort columns of the 
		/// individual items is ignored.
		/// </summary>
		[LocalizedDescription("UltraListView_P_ShowGroups")]
		[LocalizedCategory("LC_Appearance")]
		public bool ShowGroups
		{
			get { return this.showGroups; }
			set
			{
				// The notification makes OnPropertyChanged call DirtyEverything, since turning
				// grouping on or off changes the whole layout.
				if ( value != this.showGroups )
				{
					this.showGroups = value;
					this.NotifyPropChange( PropertyIds.ShowGroups );
				}
			}
		}
	
		/// <summary> 
		/// Returns true if property should be persisted. 
		/// </summary> 
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeShowGroups()
		{
			return this.showGroups != defaultShowGroups;
		}

		/// <summary> 
		/// Resets the property to its default value. 
		/// </summary> 
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetShowGroups()
		{
			this.ShowGroups = defaultShowGroups;
		}	
 
		/// <summary>
		/// Groups are shown only outside list view, when at least one group exists and ShowGroups
		/// is true. Details view with ShowGroups true but no groups resolves to false, as does list
		/// view with any number of groups.
		/// </summary>
		internal bool ShowGroupsResolved
		{
			get
			{
				if ( UltraListViewStyle.List == this.View )
					return false;

				return this.Groups.Count != 0 && this.ShowGroups;
			}
		}
		
		#endregion // ShowGroups

		#region SubItemColumns

		/// <summary>
		/// Accesses the column collection which contain information about each sub item.
		/// </summary>
		[LocalizedDescription("UltraListView_P_SubItemColumns")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraListViewSubItemColumnsCollection SubItemColumns
		{
			get
			{
				// Created on first access and hooked so column adds, removes, visibility, position
				// and width changes reach OnPropertyChanged.
				if ( null == this.subItemColumns )
				{
					this.subItemColumns = new UltraListViewSubItemColumnsCollection( this );
					this.subItemColumns.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.subItemColumns;
			}
		}

		/// <summary> 
		/// Returns true if property should be persisted. 
		/// </summary> 
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeSubItemColumns()
		{
			// Persisted when columns exist or when the collection carries a tag, so a tag set on
			// an empty collection still survives.
			return null != this.subItemColumns && 
				( this.subItemColumns.ShouldSerializeTag( ) || this.subItemColumns.Count > 0 );
		}

		/// <summary> 
		/// Resets the property to its default value. 
		/// </summary> 
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetSubItemColumns()
		{
			// Clears the existing collection in place; the clear raises the change that dirties
			// visible columns and sub-item version numbers.
			if ( null != this.subItemColumns )
				this.subItemColumns.Clear();
		}
		
		#endregion // SubItemColumns

		#region View

		/// <summary>
		/// Accesses the view used to display items of the UltraListView.
		/// </summary>
		[LocalizedDescription("UltraListView_P_View")]
		[LocalizedCategory("LC_Behavior")]
		public UltraListViewStyle View
		{
			get { return this.view; }
			set
			{
				// Compares against the property, then stores the field directly.
				if ( value != this.View )
				{
					this.view = value;
					// The notification runs first, so by the time ViewChanged fires
					// OnPropertyChanged has already dirtied every cache for the new view.
					this.NotifyPropChange( PropertyIds.View );
					this.EventManager.FireEvent( UltraListViewEventIds.ViewChanged, EventArgs.Empty );
				}
			}
		}

		/// <summary> 
		/// Returns true if property should be persisted. 
		/// </summary> 
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeView()
		{
			// Anything other than Icons is persisted.
			return this.View != defaultView;
		}

		/// <summary> 
		/// Resets the property to its default value. 
		/// </summary> 
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetView()
		{
			this.View = defaultView;
		}

		/// <summary> 
		/// Returns true if the view is iconic view. True if View is set to Icons, Tiles or Thumbnails. 
		/// </summary> 
		internal bool IsViewIconic
		{
			// The three icon-based views arrange items in a grid; CurrentState uses this to enable
			// left and right item navigation and ItemNearestPoint uses it to apply item spacing.
			get
			{
				return this.view == UltraListViewStyle.Icons 
					|| this.view == UltraListViewStyle.Thumbnails
					|| this.view == UltraListViewStyle.Tiles;
			}
		}
		
		#endregion // View

		#region ViewSettings...

		/// <summary>
		/// Accesses the appearance for a details view. This property includes settings that determine the manner
		/// items appear when using the Details View
		/// </summary>
		[LocalizedDescription("UltraListView_P_ViewSettingsDetails")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraListViewDetailsSettings ViewSettingsDetails
		{
			get
			{
				// Created on first access and hooked; the change handler reports it as
				// ViewSettingsDetails and OnPropertyChanged also detects it as a change source.
				if ( null == this.viewSettingsDetails )
				{
					this.viewSettingsDetails = new UltraListViewDetailsSettings( this );
					this.viewSettingsDetails.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.viewSettingsDetails;
			}
		}

		/// <summary>
		/// Internal, used by ShouldSerialize and SerializationHelper.
		/// </summary>
		internal bool ShouldSerializeViewSettingsDetails()
		{
			return null != this.viewSettingsDetails && this.viewSettingsDetails.ShouldSerialize( );
		}

		internal void ResetViewSettingsDetails( )
		{
			if ( null != this.viewSettingsDetails )
				this.viewSettingsDetails.Reset( );
		}

		/// <summary>
		/// Accesses the appearance for a list view. This property includes settings that determine the manner
		/// items appear when using the List View
		/// </summary>
		[LocalizedDescription("UltraListView_P_ViewSettingsList")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraListViewListSettings ViewSettingsList
		{
			get
			{
				// Created on first access and hooked so a change such as MultiColumn reaches
				// OnPropertyChanged.
				if ( null == this.viewSettingsList )
				{
					this.viewSettingsList = new UltraListViewListSettings( this );
					this.viewSettingsList.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.viewSettingsList;
			}
		}

		internal bool ShouldSerializeViewSettingsList()
		{
			return null != this.viewSettingsList && this.viewSettingsList.ShouldSerialize( );
		}

		internal void ResetViewSettingsList( )
		{
			if ( null != this.viewSettingsList )
				this.viewSettingsList.Reset( );
		}

		/// <summary>
		/// Accesses the appearance for an icons view. This property includes settings that determine the manner
		/// items appear when using the Icons View
		/// </summary>
		[LocalizedDescription("UltraListView_P_ViewSettingsIcons")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraListViewIconsSettings ViewSettingsIcons
		{
			get
			{
				// Created on first access and hooked. ViewSettings returns this object for icons
				// view and for any other style not matched there.
				if ( null == this.viewSettingsIcons )
				{
					this.viewSettingsIcons = new UltraListViewIconsSettings( this );
					this.viewSettingsIcons.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.viewSettingsIcons;
			}
		}
		
		internal bool ShouldSerializeViewSettingsIcons()
		{
			return null != this.viewSettingsIcons && this.viewSettingsIcons.ShouldSerialize( );
		}

		internal void ResetViewSettingsIcons( )
		{
			if ( null != this.viewSettingsIcons )
				this.viewSettingsIcons.Reset( );
		}

		/// <summary>
		/// Accesses the appearance for a tiles view. This property includes settings that determine the manner
		/// items appear when using the Tiles View
		/// </summary>
		[LocalizedDescription("UltraListView_P_ViewSettingsTiles")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraListViewTilesSettings ViewSettingsTiles
		{
			get
			{
				if ( null == this.viewSettingsTiles )
				{
					// Created on first access and hooked; used as ViewSettings in tiles view.
					this.viewSettingsTiles = new UltraListViewTilesSettings( this );
					this.viewSettingsTiles.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.viewSettingsTiles;
			}
		}

		internal bool ShouldSerializeViewSettingsTiles()
		{
			return null != this.viewSettingsTiles && this.viewSettingsTiles.ShouldSerialize( );
		}

		internal void ResetViewSettingsTiles( )
		{
			if ( null != this.viewSettingsTiles )
				this.viewSettingsTiles.Reset( );
		}

		/// <summary>
		/// Accesses the appearance for a thumbnails view. This property includes settings that determine the manner
		/// items appear when using the Thumbnails View
		/// </summary>
		[LocalizedDescription("UltraListView_P_ViewSettingsThumbnails")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraListViewThumbnailsSettings ViewSettingsThumbnails
		{
			get
			{
				if ( null == this.viewSettingsThumbnails )
				{
					// Created on first access and hooked; used as ViewSettings in thumbnails view.
					this.viewSettingsThumbnails = new UltraListViewThumbnailsSettings( this );
					this.viewSettingsThumbnails.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.viewSettingsThumbnails;
			}
		}

		internal bool ShouldSerializeViewSettingsThumbnails()
		{
			return null != this.viewSettingsThumbnails && this.viewSettingsThumbnails.ShouldSerialize( );
		}

		internal void ResetViewSettingsThumbnails( )
		{
			if ( null != this.viewSettingsThumbnails )
				this.viewSettingsThumbnails.Reset( );
		}
	
		#endregion // ViewSettingsTiles

		#endregion // Public Properties

		#region Base Class Overrides

		#region DisplayRectangle

		/// <summary>
		/// Returns the rectangle that defines where items will be drawn
		/// </summary>
		[LocalizedDescription("UltraListView_P_DisplayRectangle")]
		[LocalizedCategory("LC_Data")]
		public override System.Drawing.Rectangle DisplayRectangle
		{
			// Reports the client area inside the borders, including the column header strip but
			// excluding any scroll bars, as computed by GetClientArea.
			get
			{
				return this.GetClientArea( true );
			}
		}

		#endregion // DisplayRectangle

		#region DefaultSize [hidden]

		/// <summary>
		/// Determines what size the control should be by default when it is set to AutoSize = true.
		/// </summary>
		[Browsable( false	),
		EditorBrowsable( EditorBrowsableState.Never ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		protected override Size DefaultSize
		{
			// Returns the shared static size rather than computing one.
			get { return defaultSize; }
		}
		
		#endregion // DefaultSize [hidden]

		#endregion // Base Class Overrides
		
		#region Internal / Private Properties

		#region CurrentState [read-only]

		/// <summary>
		/// Gets the current state of the UltraListView. These states are used by the action mappings
		/// for allowing the user to customize key mappings.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraListViewStates CurrentState
		{
			// Builds the state flags that KeyActionMappings matches against in IsInputKey and that
			// PerformAction reads for extended selection. For example, an active item in edit mode
			// with extended selection in icons view yields ItemActive, ItemInEditMode,
			// SupportsSelection, SupportsExtendedSelection and SupportsHorizontalItemNavigation,
			// plus scroll bar flags when the metrics need them.
			get
			{
				UltraListViewStates state = UltraListViewStates.None;

				UltraListViewItem item = this.ActiveItem;
				if ( item != null )
				{
					state |= UltraListViewStates.ItemActive;

					if ( item.IsInEditMode )
						state |= UltraListViewStates.ItemInEditMode;
				}

				if ( this.HasCheckboxesVisibleResolved )
					state |= UltraListViewStates.HasCheckboxes;

				// Any selection type other than None allows selection; Extended additionally sets
				// the extended flag below.
				if ( this.ItemSettingsResolved.SelectionType != SelectionType.None )
                    state |= UltraListViewStates.SupportsSelection;
            
				if ( this.ItemSettingsResolved.SelectionType == SelectionType.Extended )
					state |= UltraListViewStates.SupportsExtendedSelection;
							
                // Reading these metrics may compute the layout if it is dirty.
                if ( this.Metrics.NeedsScrollbarHorizontal )
					state |= UltraListViewStates.NeedsHorizontalScrollbar;

				if ( this.Metrics.NeedsScrollbarVertical )
					state |= UltraListViewStates.NeedsVerticalScrollbar;

                // Left and right navigation applies to the grid-like iconic views and to list view
                // only when it lays items out in several columns.
                if ( this.IsViewIconic || ( this.View == UltraListViewStyle.List && this.ViewSettingsList.MultiColumn ) )
					state |= UltraListViewStates.SupportsHorizontalItemNavigation;

                // Reads the field so querying state does not create a lasso manager.
                if ( this.lassoSelectionManager != null && this.lassoSelectionManager.IsActive )
                    state |= UltraListViewStates.LassoSelectionInProgress;

				return state;
			}
		}

		#endregion // CurrentState [read-only]

		#region EventManager
		
		/// <summary>
		/// Returns the object that manages the firing of the control's events.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraListViewEventManager EventManager
		{
			// Created on first use; SetActiveItem, View and the gesture and mouse element
			// overrides go through it to fire or filter events.
			get
			{
				if ( this.eventManager == null )
					this.eventManager = new UltraListViewEventManager( this );

				return this.eventManager;
			}
		}

		#endregion // EventManager

		#region ForceShowLassoSelectionRectangle

		/// <summary>
		/// <p class="body">Internal Use Only: Forces the control to show the lasso selection rect.</p>
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never  )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool ForceShowLassoSelectionRectangle
		{
			// Setting this raises no notification and does not redraw.
			get
			{
				return this.forceShowLassoSelectionRectangle;
			}
			set
			{
				this.forceShowLassoSelectionRectangle = value;
			}
		}

		#endregion ForceShowLassoSelectionRectangle

		#region SubObjectPropChangeHandler

		/// <summary>
		/// Returns the handler that is hooked into the sub objects' SubObjectPropChanged events.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			// Built once, so the same delegate instance is added and removed on every sub-object.
			get
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

		#endregion // SubObjectPropChangeHandler

		#region IsDesignMode

		internal bool IsDesignMode
		{
			get
			{
				// Exposes the protected Component.DesignMode to other classes.
				return this.DesignMode;
			}
		}

		#endregion // IsDesignMode

		#region ControlUIElement

		/// <summary>
		/// Accesses the element wtihin the UIElement hierarchy that cooresponds to the control
		/// itself.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			// Created on first access; Dispose disposes and clears it.
			get
			{
				if ( null == this.mainElement )
					this.mainElement = new UltraListViewUIElement( this );

				return this.mainElement;
			}
		}

		#endregion // ControlUIElement

		#region EditorControlContainer

		/// <summary>
		/// Returns the parent control under which the editor controls are created.
		/// </summary>
		internal Control EditorControlContainer
		{
			// Uses the explicitly set container while its weak reference is alive. Otherwise walks
			// from Parent up to the topmost ancestor and returns that, so the control is expected
			// to be sited in a parent when no container has been set.
			get
			{
				if ( editorControlForm != null && editorControlForm.IsAlive )
					return editorControlForm.Target as Control;

				Control currentControl = this.Parent;
				while ( currentControl.Parent != null )
					currentControl = currentControl.Parent;

				return currentControl;
			}			
			set
			{
				// Assigning null clears the override; any other control is stored only weakly.
				editorControlForm = value == null ? null : new WeakReference( value );
			}
		}

		#endregion // EditorControlContainer

		#region UIElement [read-only]

		/// <summary>
		/// Exposes the underlying UIElement for the UltraListView.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraListViewUIElement UIElement
		{
			// Typed view of ControlUIElement; reading it creates the root element if needed.
			get { return this.ControlUIElement as UltraListViewUIElement; }
		}

		#endregion // UIElement

		#region ViewSettings
		
		/// <summary>
		/// Maps the current view to its settings object, creating that object on demand. Icons and
		/// any style not listed fall through to the icons settings.
		/// </summary>
		internal UltraListViewSettingsBase ViewSettings
		{
			get
			{
				switch ( this.view )
				{
					case UltraListViewStyle.Details:
						return this.ViewSettingsDetails;
				
					case UltraListViewStyle.List:
						return this.ViewSettingsList;

					case UltraListViewStyle.Thumbnails:
						return this.ViewSettingsThumbnails;

					case UltraListViewStyle.Tiles:
						return this.ViewSettingsTiles;
				
					default:
						return this.ViewSettingsIcons;
				}
			}
		}

		#endregion // ViewSettings

		#region VisibleGroups

		/// <summary>
		/// Created on first read; rebuilt on read only when flagged dirty, so callers always get a
		/// current collection.
		/// </summary>
		internal VisibleGroupsCollection VisibleGroups
		{
			get
			{
				if ( null == this.visibleGroupsCollection )
					this.visibleGroupsCollection = new VisibleGroupsCollection( this );

				if ( this.visibleGroupsCollection.IsDirty )
					this.visibleGroupsCollection.VerifyCollection( );

				return this.visibleGroupsCollection;
			}
		}

		#endregion // VisibleGroups

		#region VisibleItems

		/// <summary>
		/// Lazily created and rebuilt on read when dirty; OnPropertyChanged sets its dirty flag for
		/// item, group, visibility and view settings changes.
		/// </summary>
		internal VisibleItemsCollection VisibleItems
		{
			get
			{
				if ( null == this.visibleItemsCollection )
					this.visibleItemsCollection = new VisibleItemsCollection( this );

				if ( this.visibleItemsCollection.IsDirty )
					this.visibleItemsCollection.VerifyCollection( );

				return this.visibleItemsCollection;
			}
		}

		#endregion // VisibleItems

		#region VisibleColumns

		/// <summary>
		/// Lazily created and rebuilt on read when dirty after column adds, removes, visibility or
		/// position changes.
		/// </summary>
		internal VisibleColumnsCollection VisibleColumns
		{
			get
			{
				if ( null == this.visibleColumnsCollection )
					this.visibleColumnsCollection = new VisibleColumnsCollection( this );

				if ( this.visibleColumnsCollection.IsDirty )
					this.visibleColumnsCollection.VerifyCollection( );

				return this.visibleColumnsCollection;
			}
		}

		#endregion // VisibleColumns

		#region ItemSettingsResolved

		/// <summary>
		/// Created once and kept; DirtyEverything resets its cached border style when the control
		/// changes broadly.
		/// </summary>
		internal ItemSettingsResolved ItemSettingsResolved
		{
			get
			{
				if ( null == this.itemSettingsResolved )
					this.itemSettingsResolved = new ItemSettingsResolved( this );

				return this.itemSettingsResolved;
			}
		}

		#endregion // ItemSettingsResolved

		#region ItemMetrics

		/// <summary>
		/// Created on first use; its cache and largest-width list are dirtied when item size inputs
		/// change.
		/// </summary>
		internal ItemMetrics ItemMetrics
		{
			get
			{
				if ( null == this.itemMetrics )
					this.itemMetrics = new ItemMetrics( this );

				return this.itemMetrics;
			}
		}

		#endregion // ItemMetrics

		#region GroupMetrics

		/// <summary>
		/// Created on first use; its cache is dirtied when group header margins, visibility or
		/// group font change.
		/// </summary>
		internal GroupMetrics GroupMetrics
		{
			get
			{
				if ( null == this.groupMetrics )
					this.groupMetrics = new GroupMetrics( this );

				return this.groupMetrics;
			}
		}

		#endregion // GroupMetrics

		#region DefaultImage

		/// <summary>
		/// An explicitly stored default image wins. Otherwise an embedded icon is loaded once per
		/// size slot: Default_32.ICO for icons view, Default_48.ICO for tiles and thumbnails,
		/// Default_16.ICO for every other view.
		/// </summary>
		internal Image DefaultImage
		{
			get 
			{
				if ( this.defaultImage != null )
					return this.defaultImage;

				if ( defaultImages == null )
					defaultImages = new Image[ 3 ];

				if ( defaultImageStreams == null )
					defaultImageStreams = new Stream[ 3 ];

				switch ( this.View )
				{
					case UltraListViewStyle.Icons:
						if ( defaultImages[ 1 ] == null )
						{
							Type t = typeof( UltraListView );
							// The stream is stored alongside the image and left open, since an
							// image created from a stream needs it for its lifetime; Dispose
							// closes it.
							defaultImageStreams[ 1 ] = t.Module.Assembly.GetManifestResourceStream( t, "Default_32.ICO" );
							defaultImages[ 1 ] = Image.FromStream( defaultImageStreams[ 1 ] );
						}

						return defaultImages[ 1 ];	
					
					case UltraListViewStyle.Tiles:
					case UltraListViewStyle.Thumbnails:
						if (defaultImages[ 2 ] == null)
						{
							Type t = typeof( UltraListView );
							defaultImageStreams[ 2 ] = t.Module.Assembly.GetManifestResourceStream( t, "Default_48.ICO" );
							defaultImages[ 2 ] = Image.FromStream( defaultImageStreams[ 2 ] );
						}

						return defaultImages[ 2 ];
			
					default:
						if ( defaultImages[ 0 ] == null )
						{
							Type t = typeof( UltraListView );
							defaultImageStreams[ 0 ] = t.Module.Assembly.GetManifestResourceStream( t, "Default_16.ICO" );
							defaultImages[ 0 ] = Image.FromStream( defaultImageStreams[ 0 ] );
						}

						return defaultImages[ 0 ];
				}
			}
		}
		
		#endregion // DefaultImage

		#region ScrollManager

		/// <summary>
		/// Created on first use; Dispose disposes its horizontal and vertical scroll bar infos.
		/// </summary>
		internal UltraListViewScrollManager ScrollManager
		{
			get
			{
				if ( null == this.scrollManager )
					this.scrollManager = new UltraListViewScrollManager( this );

				return this.scrollManager;
			}
		}

		#endregion // ScrollManager

		#region SelectionManager

		/// <summary>
		/// Created on first use; keyboard actions, keyboard search and the ISelectionManager
		/// callbacks all delegate selection work to it.
		/// </summary>
		internal UltraListViewSelectionManager SelectionManager
		{
			get
			{
				if ( null == this.selectionManager )
					this.selectionManager = new UltraListViewSelectionManager( this );

				return this.selectionManager;
			}
		}

		#endregion // SelectionManager

		#region ColumnDragManager

		/// <summary>
		/// Created on first use; the drag callbacks query IsDragInProgress through this property.
		/// </summary>
		internal UltraListViewColumnDragManager ColumnDragManager
		{
			get
			{
				if ( null == this.columnDragManager )
					this.columnDragManager = new UltraListViewColumnDragManager( this );

				return this.columnDragManager;
			}
		}

		#endregion // ColumnDragManager

		#region IsDeserializing

		internal bool IsDeserializing
		{
			get
			{
				return this.isDeserializing;
			}
		}

		#endregion // IsDeserializing

		#region EmbeddableEditorManager

		/// <summary>
		/// Created on first use; mouse down and mouse up forward to it for edit-mode handling, and
		/// Dispose calls its OnDispose.
		/// </summary>
		internal UltraListViewEmbeddableEditorManager EmbeddableEditorManager
		{
			get
			{
				if ( null == this.embeddableEditorManager )
					this.embeddableEditorManager = new UltraListViewEmbeddableEditorManager( this );

				return this.embeddableEditorManager;
			}
		}

		#endregion // EmbeddableEditorManager

		#region TooltipManager

		/// <summary>
		/// Created on first use. Other code checks the toolTipManager field before touching its
		/// visible columns, so only an existing manager is invalidated.
		/// </summary>
		internal UltraListViewTooltipManager TooltipManager
		{
			get
			{
				if ( null == this.toolTipManager )
					this.toolTipManager = new UltraListViewTooltipManager( this );

				return this.toolTipManager;
			}
		}

		#endregion // TooltipManager

		#region SortColumn [read-only]
	
		/// <summary>
		/// The column that currently sorts: the main column if it sorts, else the first sub-item
		/// column in collection order whose Sorting is not None, else null. OnPropertyChanged
		/// re-sorts after an item value change only when this is not null.
		/// </summary>
		internal UltraListViewColumnBase SortColumn
		{
			get
			{
				if ( Sorting.None != this.MainColumn.Sorting )
					return this.MainColumn;

				UltraListViewSubItemColumnsCollection subItemColumns = this.SubItemColumns;
				for ( int i = 0; i < subItemColumns.Count; i++ )
				{
					UltraListViewSubItemColumn column = subItemColumns[ i ];
					if ( Sorting.None != column.Sorting )
						return column;
				}

				return null;
			}
		}

		#endregion // SortColumn [read-only]

		#region LastHotTrackingItem

		/// <summary>
		/// Static, so a single hot-tracked item is shared by every list view instance in the
		/// application domain.
		/// </summary>
		private static UltraListViewItem lastHotTrackingItem = null;
		internal static UltraListViewItem LastHotTrackingItem
		{
			get { return lastHotTrackingItem; }
			// On a change, the list view owning the new item, or failing that the old one, marks
			// both items as changed in hot-tracking state. The field is stored even when the value
			// did not change.
			set 
			{
				if ( value != lastHotTrackingItem )
				{
					UltraListView listView = value != null ? value.Control : 
						( lastHotTrackingItem != null ? lastHotTrackingItem.Control : null );

					if ( listView != null )
						listView.OnItemStateChange( new UltraListViewItem[] { value, lastHotTrackingItem },
							ItemStates.HotTracking );				
				
				}

				lastHotTrackingItem = value;
			}
		}

		#endregion // LastHotTrackingItem

		#region LassoSelectionManager
		
		/// <summary>
		/// Created on first use. Code that only needs to know whether a lasso is active reads the
		/// field instead, so it does not create one.
		/// </summary>
		internal LassoSelectionManager LassoSelectionManager
		{
			get
			{
				if ( this.lassoSelectionManager == null  )
					this.lassoSelectionManager = new LassoSelectionManager( this );

				return this.lassoSelectionManager;
			}
		}

		#endregion // LassoSelectionManager

		#region HasLassoSelectionRect

		internal bool HasLassoSelectionRect
		{
			get
			{
				// Reads the field so the check does not allocate the manager.
				return this.lassoSelectionManager != null && this.lassoSelectionManager.IsActive;
			}
		}

		#endregion // HasLassoSelectionRect

		#region LassoSelectEnabled

		internal bool LassoSelectEnabled
		{
			get
			{
                // When ItemSettings was never read, lasso selection counts as off without
                // allocating the settings object.
                if ( null == this.itemSettings )
                    return false;

                return LassoSelectMode.None != this.itemSettings.LassoSelectMode;
			}
		}

		#endregion // LassoSelectEnabled

        #region BringActiveItemIntoViewTimer 

		/// <summary>
		/// Created on first use by ISelectionManager.ActivateItem.
		/// </summary>
		private BringItemIntoViewTimer BringActiveItemIntoViewTimer
		{
			get
			{
				if ( null == this.bringActiveItemIntoViewTimer )
					this.bringActiveItemIntoViewTimer = new BringItemIntoViewTimer( this );

				return this.bringActiveItemIntoViewTimer;
			}
		}

		#endregion // BringActiveItemIntoViewTimer

        #region IgnoreTouchMode

        private bool ignoreTouchMode = false;
		
		/// <summary>
		/// Plain flag with no change notification.
		/// </summary>
		internal bool IgnoreTouchMode
        {
            get
            {
                return this.ignoreTouchMode;
            }
            set
            {
                this.ignoreTouchMode = value;
            }
        }

        #endregion // IgnoreTouchMode

        #region HasCheckboxesVisibleResolved

        /// <summary>
        /// Only view settings deriving from UltraListViewListSettingsBase carry a check box style;
        /// any other view settings object means no check boxes. CurrentState adds HasCheckboxes
        /// from this.
        /// </summary>
        internal bool HasCheckboxesVisibleResolved
        {
            get
            {
                UltraListViewListSettingsBase settings = this.ViewSettings as UltraListViewListSettingsBase;
                if ( null == settings )
                    return false;

                return settings.CheckBoxStyle != Infragistics.Win.UltraWinListView.CheckBoxStyle.None;
            }
        }
        #endregion // HasCheckboxesVisibleResolved

        #endregion // Internal / Private Properties
        
        #region Overrides

        #region Base Class Overrides 
            
            #region BackColor [hidden]

        /// <summary>
        /// Hidden. Use the ToolbarsSettings.Appearance.BackColor method to manipulate the backcolor.
        /// </summary>
        [Browsable( false ),
        EditorBrowsable( EditorBrowsableState.Never ),
        DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public override Color BackColor
        {
            // Forwards to the base; the attributes only hide it from the designer, the property
            // grid and serialization.
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }

        #endregion

            #region ForeColor [hidden]

        /// <summary>
        /// Hidden. Use the UIRole.Appearance.ForeColor property to set the ForeColor.
        /// </summary>
        [Browsable( false ),
        EditorBrowsable( EditorBrowsableState.Never ),
        DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
            }
        }

        #endregion

            #region BackgroundImage [hidden]

        /// <summary>
        /// Hidden. Use the Appearances.BackImage property to set the background image
        /// </summary>
        [Browsable( false ),
        EditorBrowsable( EditorBrowsableState.Never )]
        public override System.Drawing.Image BackgroundImage
        {
            // Forwards to the base while hiding the property from the property grid and
            // IntelliSense.
            get
            {
                return base.BackgroundImage;
            }
            set
            {
                base.BackgroundImage = value;
            }
        }

        #endregion // BackgroundImage [hidden]

        #endregion // Base Class Overrides 

        #endregion // Overrides

        #region Event-Related
        
		/// <summary>
		/// Occurs just before an item is activated.
		/// </summary>
		[LocalizedDescription("UltraListView_E_ItemActivating")]
		public event ItemActivatingEventHandler ItemActivating
		{
			// Handlers are kept in the component's Events list under keys owned by the event
			// manager; the matching On method below fetches the delegate with the same key.
			add { this.Events.AddHandler( UltraListViewEventManager.EVENT_ITEMACTIVATING, value ); }
			remove { this.Events.RemoveHandler( UltraListViewEventManager.EVENT_ITEMACTIVATING, value ); }
		}
			
		/// <summary>
		/// Occurs just after an item is activated.
		/// </summary>
		[LocalizedDescription("UltraListView_E_ItemActivated")]
		public event ItemActivatedEventHandler ItemActivated
		{
			add { this.Events.AddHandler( UltraListViewEventManager.EVENT_ITEMACTIVATED, value ); }
			remove { this.Events.RemoveHandler( UltraListViewEventManager.EVENT_ITEMACTIVATED, value ); }
		}
		
		/// <summary>
		/// Occurs just before the checkstate of an item changes.
		/// </summary>
		[LocalizedDescription("UltraListView_E_ItemCheckStateChanging")]
		public event ItemCheckStateChangingEventHandler ItemCheckStateChanging
		{
			add { this.Events.AddHandler( UltraListViewEventManager.EVENT_ITEMCHECKSTATECHANGING, value ); }
			remove { this.Events.RemoveHandler( UltraListViewEventManager.EVENT_ITEMCHECKSTATECHANGING, value ); }
		}
			
		/// <summary>
		/// Occurs just after the checkstate of an item changes.
		/// </summary>
		[LocalizedDescription("UltraListView_E_ItemCheckStateChanged")]
		public event ItemCheckStateChangedEventHandler ItemCheckStateChanged
		{
			add { this.Events.AddHandler( UltraListViewEventManager.EVENT_ITEMCHECKSTATECHANGED, value ); }
			remove { this.Events.RemoveHandler( UltraListViewEventManager.EVENT_ITEMCHECKSTATECHANGED, value ); }
		}

		/// <summary>
		/// Occurs when a item is double clicked.
		/// </summary>
		[LocalizedDescription("UltraListView_E_ItemDoubleClick")]
		public event ItemDoubleClickEventHandler ItemDoubleClick
		{
			add { this.Events.AddHandler( UltraListViewEventManager.EVENT_ITEMDOUBLECLICK, value ); }
			remove { this.Events.RemoveHandler( UltraListViewEventManager.EVENT_ITEMDOUBLECLICK, value ); }
		}
			
		/// <summary>
		/// Occurs just before the selection state of an item changes.
		/// </summary>
		[LocalizedDescription("UltraListView_E_ItemSelectionChanging")]
		public event ItemSelectionChangingEventHandler ItemSelectionChanging
		{
			add { this.Events.AddHandler( UltraListViewEventManager.EVENT_ITEMSELECTIONCHANGING, value ); }
			remove { this.Events.RemoveHandler( UltraListViewEventManager.EVENT_ITEMSELECTIONCHANGING, value ); }
		}
			
		/// <summary>
		/// Occurs whenever the selection state of an item changes. 
		/// </summary>
		[LocalizedDescription("UltraListView_E_ItemSelectionChanged")]
		public event ItemSelectionChangedEventHandler ItemSelectionChanged
		{
			add { this.Events.AddHandler( UltraListViewEventManager.EVENT_ITEMSELECTIONCHANGED, value ); }
			remove { this.Events.RemoveHandler( UltraListViewEventManager.EVENT_ITEMSELECTIONCHANGED, value ); }
		}
				
		/// <summary>
		/// Occurs just before an item will enter edit mode.
		/// </summary>
		[LocalizedDescription("UltraListView_E_ItemEnteringEditMode")]
		public event ItemEnteringEditModeEventHandler ItemEnteringEditMode
		{
			add { this.Events.AddHandler( UltraListViewEventManager.EVENT_ITEMENTERINGEDITMODE, value ); }
			remove { this.Events.RemoveHandler( UltraListViewEventManager.EVENT_ITEMENTERINGEDITMODE, value ); }
		}

		/// <summary>
		/// Occurs just after an item has entered edit mode.
		/// </summary>
		[LocalizedDescription("UltraListView_E_ItemEnteredEditMode")]
		public event ItemEnteredEditModeEventHandler ItemEnteredEditMode
		{
			add { this.Events.AddHandler( UltraListViewEventManager.EVENT_ITEMENTEREDEDITMODE, value ); }
			remove { this.Events.RemoveHandler( UltraListViewEventManager.EVENT_ITEMENTEREDEDITMODE, value ); }
		}

		/// <summary>
		/// Occurs just before an item will exit edit mode.
		/// </summary>
		[LocalizedDescription("UltraListView_E_ItemExitingEditMode")]
		public event ItemExitingEditModeEventHandler ItemExitingEditMode
		{
			add { this.Events.AddHandler( UltraListViewEventManager.EVENT_ITEMEXITINGEDITMODE, value ); }
			remove { this.Events.RemoveHandler( UltraListViewEventManager.EVENT_ITEMEXITINGEDITMODE, value ); }
		}

		/// <summary>
		/// Occurs just after an item has exited edit mode.
		/// </summary>
		[LocalizedDescription("UltraListView_E_ItemExitedEditMode")]
		public event ItemExitedEditModeEventHandler ItemExitedEditMode
		{
			add { this.Events.AddHandler( UltraListViewEventManager.EVENT_ITEMEXITEDEDITMODE, value ); }
			remove { this.Events.RemoveHandler( UltraListViewEventManager.EVENT_ITEMEXITEDEDITMODE, value ); }
		}

		/// <summary>
		/// Event fired before the tooltip is displayed. Useful for customizing the tooltip.
		/// </summary>
		[ LocalizedDescription( "UltraListView_E_ToolTipDisplaying" ) ]
		public event ToolTipDisplayingEventHandler ToolTipDisplaying
		{
			add { this.Events.AddHandler( UltraListViewEventManager.EVENT_TOOLTIPDISPLAYING, value ); }
			remove { this.Events.RemoveHandler( UltraListViewEventManager.EVENT_TOOLTIPDISPLAYING, value ); }
		}

		/// <summary>
		/// Occurs when the view has been changed.
		/// </summary>
		[ LocalizedDescription( "UltraListView_E_ViewChanged" ) ]
		public event EventHandler ViewChanged
		{
			// ViewChanged is fired from the View setter through the event manager after the view
			// change has been processed.
			add { this.Events.AddHandler( UltraListViewEventManager.EVENT_VIEWCHANGED, value ); }
			remove { this.Events.RemoveHandler( UltraListViewEventManager.EVENT_VIEWCHANGED, value ); }
		}

		/// <summary>
		/// Occurs just before a column is being moved via user interaction
		/// </summary>
		[ LocalizedDescription( "UltraListView_E_ColumnMoving" ) ]
		public event ColumnMovingEventHandler ColumnMoving
		{
			add { this.Events.AddHandler( UltraListViewEventManager.EVENT_COLUMNMOVING, value ); }
			remove { this.Events.RemoveHandler( UltraListViewEventManager.EVENT_COLUMNMOVING, value ); }
		}

		/// <summary>
		/// Occurs when a column is moved via user interaction
		/// </summary>
		[ LocalizedDescription( "UltraListView_E_ColumnMoved" ) ]
		public event ColumnMovedEventHandler ColumnMoved
		{
			add { this.Events.AddHandler( UltraListViewEventManager.EVENT_COLUMNMOVED, value ); }
			remove { this.Events.RemoveHandler( UltraListViewEventManager.EVENT_COLUMNMOVED, value ); }
		}

		/// <summary>
		/// Occurs just before a column has been resized via user interaction or the Width property is set.
		/// </summary>
		[ LocalizedDescription( "UltraListView_E_ColumnResizing" ) ]
		public event ColumnResizingEventHandler ColumnResizing
		{
			add { this.Events.AddHandler( UltraListViewEventManager.EVENT_COLUMNRESIZING, value ); }
			remove { this.Events.RemoveHandler( UltraListViewEventManager.EVENT_COLUMNRESIZING, value ); }
		}

		/// <summary>
		/// Occurs when a column has been resized via user interaction or when the Width property is set.
		/// </summary>
		[ LocalizedDescription( "UltraListView_E_ColumnResized" ) ]
		public event ColumnResizedEventHandler ColumnResized
		{
			add { this.Events.AddHandler( UltraListViewEventManager.EVENT_COLUMNRESIZED, value ); }
			remove { this.Events.RemoveHandler( UltraListViewEventManager.EVENT_COLUMNRESIZED, value ); }
		}

		/// <summary>
		/// Occurs just before a column will be sorted
		/// </summary>
		[ LocalizedDescription( "UltraListView_E_ColumnSorting" ) ]
		public event ColumnSortingEventHandler ColumnSorting
		{
			add { this.Events.AddHandler( UltraListViewEventManager.EVENT_COLUMNSORTING, value ); }
			remove { this.Events.RemoveHandler( UltraListViewEventManager.EVENT_COLUMNSORTING, value ); }
		}

		/// <summary>
		/// Occurs when a column is sorted
		/// </summary>
		[ LocalizedDescription( "UltraListView_E_ColumnSorted" ) ]
		public event ColumnSortedEventHandler ColumnSorted
		{
			add { this.Events.AddHandler( UltraListViewEventManager.EVENT_COLUMNSORTED, value ); }
			remove { this.Events.RemoveHandler( UltraListViewEventManager.EVENT_COLUMNSORTED, value ); }
		}

		/// <summary>
		/// Occurs when an edit operation throws an exception.
		/// </summary>
		[ LocalizedDescription( "UltraListView_E_ColumnSorted" ) ]
		public event EditErrorEventHandler EditError
		{
			// EditError handlers are stored under their own key and invoked by OnEditError.
			add { this.Events.AddHandler( UltraListViewEventManager.EVENT_EDITERROR, value ); }
			remove { this.Events.RemoveHandler( UltraListViewEventManager.EVENT_EDITERROR, value ); }
		}
		#endregion // Event-Related

		#region Property Change Notifications

		/// <summary>
		/// Invoked when a property of one of the sub objects has changed.
		/// </summary>
		/// <param name="propChange">Information about the property change.</param>
		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Maps a change raised by a hooked sub-object to a control property id. Sources are
			// tested in order: control appearance, group appearance, the collections, settings
			// objects, main column, scroll bar look, margins and badge settings. An unknown source
			// falls back to the change's own id if it is a PropertyIds value; otherwise the change
			// stays Unused and is dropped.
			PropertyIds propId = PropertyIds.Unused;

			if ( null != this.appearanceHolder && propChange.Source == this.appearanceHolder.RootAppearance )
				propId = PropertyIds.Appearance;
			else if ( propChange.Source is AppearanceBase && this.HasGroupAppearance && propChange.Source == this.groupAppearanceHolder.RootAppearance )
				propId = PropertyIds.GroupAppearance;
			else if ( propChange.Source == this.items )
				propId = PropertyIds.Items;
			else if ( propChange.Source == this.groups )
				propId = PropertyIds.Groups;
			else if ( propChange.Source == this.subItemColumns )
				propId = PropertyIds.SubItemColumns;
			else if ( propChange.Source == this.itemSettings )
				propId = PropertyIds.ItemSettings;
			else if ( propChange.Source == this.viewSettingsDetails )
				propId = PropertyIds.ViewSettingsDetails;
			else if ( propChange.Source == this.viewSettingsIcons )
				propId = PropertyIds.ViewSettingsIcons;
			else if ( propChange.Source == this.viewSettingsList )
				propId = PropertyIds.ViewSettingsList;
			else if ( propChange.Source == this.ViewSettingsTiles )
				propId = PropertyIds.ViewSettingsTiles;
			else if ( propChange.Source == this.viewSettingsThumbnails )
				propId = PropertyIds.ViewSettingsThumbnails;
			else if ( propChange.Source == this.mainColumn )
				propId = PropertyIds.MainColumn;
			else if ( propChange.Source == this.scrollBarLook )
				propId = PropertyIds.ScrollBarLook;
			else if ( null != this.groupHeaderMargins && propChange.Source == this.groupHeaderMargins )
				propId = PropertyIds.GroupHeaderMargins;
			else if ( this.HasNotificationBadgeSettings && propChange.Source == this.notificationBadgeSettings )
				propId = PropertyIds.NotificationBadgeSettings;
			else if ( this.HasGroupNotificationBadgeSettings && propChange.Source == this.groupNotificationBadgeSettings )
				propId = PropertyIds.GroupNotificationBadgeSettings;
			else if ( propChange.PropId is PropertyIds )
				propId = (PropertyIds)propChange.PropId;

			// The original change info is passed along, so OnPropertyChanged can search the whole
			// chain for the triggering object and id.
			if ( PropertyIds.Unused != propId )
				this.NotifyPropChange( propId, propChange );
		}

		/// <summary>
		/// Invoked when a property of the control has changed.
		/// </summary>
		/// <param name="e">The event arguments.</param>
		protected override void OnPropertyChanged( Infragistics.Win.PropertyChangedEventArgs e )
		{
			// The control's own cache analysis runs before the base class, so cached state is
			// already dirtied when the base raises the change to listeners.
			this.OnPropertyChanged( e.ChangeInfo );

			base.OnPropertyChanged( e );
		}

		/// <summary>
		/// Analyses a change chain and dirties only the caches it affects. Nothing happens while
		/// updating, since EndUpdate dirties everything. During initialization everything is
		/// dirtied, but only when the root element exists. Otherwise each group of property ids
		/// dirties its own caches and sets dirtyElements when the element tree must be rebuilt.
		/// </summary>
		internal void OnPropertyChanged( PropChangeInfo propChange )
		{
			if ( this.IsUpdating )
				return;

			if ( this.Initializing )
			{
				if ( null != this.mainElement )
				{
					this.mainElement.DirtyChildElements( this.IsHandleCreated );
					this.DirtyEverything( );
				}

				return;
			}

			bool dirtyElements = false;

			try
			{
				// Raised for the whole analysis and cleared in the finally block even if a step
				// throws.
				this.versionNumberManager.SuspendCollectionUpdates = true;

				// The item is taken from the trigger when the trigger is an item, otherwise from
				// anywhere in the chain; a non-null item marks this as an item-level change.
				PropChangeInfo trigger = propChange.FindTrigger( null );
				UltraListViewItem item = null != trigger && trigger.Source is UltraListViewItem
					? trigger.Source as UltraListViewItem
					: propChange.FindSource( typeof( UltraListViewItem ) ) as UltraListViewItem;
				bool isItemChange = null != item;

				// A change to a sub item's value in the details view doesn't affect the item itself.
				//
				if ( trigger.Source is UltraListViewSubItem && trigger.PropId is PropertyIds
					&& (PropertyIds)trigger.PropId == PropertyIds.Value && UltraListViewStyle.Details == this.View )
					isItemChange = false;

				// Item collection changes: adds, removes and clears change membership; visibility
				// and group changes change what is displayed.
				if ( null != propChange.FindTrigger( this.items ) )
				{
					bool itemAdded = null != propChange.FindPropId( PropertyIds.ItemAdded );
					bool itemRemoved = null != propChange.FindPropId( PropertyIds.ItemRemoved );
					bool itemsCleared = null != propChange.FindPropId( PropertyIds.ItemsCollectionCleared );
					bool visibleChanged = null != propChange.FindPropId( PropertyIds.Visible );
					bool groupChanged = null != propChange.FindPropId( PropertyIds.Group );

					if ( itemAdded || itemRemoved || itemsCleared || visibleChanged || groupChanged )
					{
						// Membership changes make the selection stale and bump the group-items
						// version; a pure visibility change leaves both alone.
						if ( itemAdded || itemRemoved || itemsCleared || groupChanged )
						{
							if ( null != this.selectedItems )
								this.selectedItems.IsDirty = true;

							this.versionNumberManager.DirtyVersionNumber( ref this.versionNumberManager.GroupItemsCollectionVersion );
						}

						this.VisibleItems.IsDirty = true;

						// Group visibility can follow item visibility, so removals, clears and
						// visibility changes also dirty the visible groups; a plain add does not.
						if ( visibleChanged || itemRemoved || itemsCleared )
							this.VisibleGroups.IsDirty = true;

						// Each group keeps its own visible items, so the item's group is dirtied
						// too when an item is shown or hidden.
						if ( visibleChanged && null != item && null != item.Group )
							item.Group.VisibleItems.IsDirty = true;

						this.ItemMetrics.DirtyLargestItemWidthList( );
						dirtyElements = true;
					}
				}

				// Group collection changes dirty both visible collections, since removing or
				// hiding a group hides its items.
				if ( null != propChange.FindTrigger( this.groups ) )
				{
					bool groupRemoved = null != propChange.FindPropId( PropertyIds.GroupRemoved );
					bool groupsCleared = null != propChange.FindPropId( PropertyIds.GroupsCollectionCleared );
					bool visibleChanged = null != propChange.FindPropId( PropertyIds.Visible );
					bool groupChanged = null != propChange.FindPropId( PropertyIds.Group );

					if ( groupRemoved || groupsCleared || visibleChanged || groupChanged )
					{
						this.VisibleItems.IsDirty = true;
						this.VisibleGroups.IsDirty = true;
						dirtyElements = true;
					}

					// Header visibility or margins on a single group change header heights, so
					// group metrics and the container size are recomputed.
					bool headerVisibleChanged = null != propChange.FindPropId( PropertyIds.HeaderVisible );
					bool headerMarginsChanged = null != propChange.FindPropId( PropertyIds.HeaderMargins );

					if ( headerVisibleChanged || headerMarginsChanged )
					{
						this.GroupMetrics.DirtyCache( );
						this.Metrics.DirtyContainerSize( );
					}
				}

				// The control-wide header margins or header visibility change every group header.
				if ( null != propChange.FindPropId( PropertyIds.GroupHeaderMargins ) 
					|| null != propChange.FindPropId( PropertyIds.GroupHeadersVisible ) )
				{
					this.GroupMetrics.DirtyCache( );
					this.Metrics.DirtyContainerSize( );
					dirtyElements = true;
				}

				// Column changes. Adds, removes, clears and visibility changes also change the
				// content width; pure position changes only reorder. Example: hiding a column in
				// details view dirties the container size and visible columns; moving one dirties
				// only visible columns. Any change from a column source dirties elements.
				if ( null != propChange.FindTrigger( this.subItemColumns ) || null != propChange.FindTrigger( this.mainColumn ) )
				{
					bool columnAdded = null != propChange.FindPropId( PropertyIds.SubItemColumnAdded );
					bool columnRemoved = null != propChange.FindPropId( PropertyIds.SubItemColumnRemoved );
					bool columnsCleared = null != propChange.FindPropId( PropertyIds.SubItemColumnsCollectionCleared );
					bool visibilityChanged = null != propChange.FindPropId( PropertyIds.VisibleInDetailsView ) 
						|| null != propChange.FindPropId( PropertyIds.VisibleInTilesView );
					bool positionChanged = null != propChange.FindPropId( PropertyIds.VisiblePositionInDetailsView ) 
						|| null != propChange.FindPropId( PropertyIds.VisiblePositionInTilesView );

					if ( columnAdded || columnRemoved || columnsCleared || visibilityChanged || positionChanged )
					{
						if ( columnAdded || columnRemoved || columnsCleared || visibilityChanged )
							this.Metrics.DirtyContainerSize( );

						this.VisibleColumns.IsDirty = true;

						// Only membership changes bump the sub-items version and, if a tooltip
						// manager exists, its visible columns.
						if ( columnAdded || columnRemoved || columnsCleared )
						{
							this.versionNumberManager.DirtyVersionNumber( ref this.versionNumberManager.SubItemsCollectionVersion );

							if ( null != this.toolTipManager )
								this.TooltipManager.VisibleColumns.IsDirty = true;
						}
					}

					dirtyElements = true;
				}

				// Default sub-item visibility matters only in the view it applies to: tiles for
				// SubItemsVisibleByDefault, details for SubItemColumnsVisibleByDefault, and only
				// the latter affects the container size.
				if ( ( null != propChange.FindPropId( PropertyIds.SubItemsVisibleByDefault ) && UltraListViewStyle.Tiles == this.view )
					|| ( null != propChange.FindPropId( PropertyIds.SubItemColumnsVisibleByDefault ) && UltraListViewStyle.Details == this.view ) )
				{
					this.VisibleColumns.IsDirty = true;

					if ( null != propChange.FindPropId( PropertyIds.SubItemColumnsVisibleByDefault ) )
						this.Metrics.DirtyContainerSize( );

					dirtyElements = true;
				}

				bool itemSizeChanged = false;

				// Properties that change item measurements: line count, size, spacing, text
				// alignment, multi-column layout, editor choice, and a font change that did not
				// come from a single item.
				if ( null != propChange.FindPropId( PropertyIds.MaxLines )
					|| null != propChange.FindPropId( PropertyIds.ItemSize )
					|| null != propChange.FindPropId( PropertyIds.Spacing )
					|| null != propChange.FindPropId( PropertyIds.TextAreaAlignment )
					|| null != propChange.FindPropId( PropertyIds.MultiColumn )
					|| null != propChange.FindPropId( PropertyIds.Editor )
					|| null != propChange.FindPropId( PropertyIds.EditorControl )
					|| null != propChange.FindPropId( PropertyIds.EditorComponent )
					|| ( ! isItemChange && null != propChange.FindPropId( AppearancePropIds.FontData ) ) )
					itemSizeChanged = true;

				// A font change anywhere in the chain, including on one item, also counts as a
				// size change.
				if ( null != propChange.FindPropId( AppearancePropIds.FontData ) )
					itemSizeChanged = true;

				if ( null != propChange.FindPropId( PropertyIds.NullText ) )
					itemSizeChanged = true;

				// A size change invalidates the container size, the largest item width list, the
				// item text size version and the item metrics cache.
				if ( itemSizeChanged )
				{
					this.Metrics.DirtyContainerSize( );
					this.ItemMetrics.DirtyLargestItemWidthList( );
					this.versionNumberManager.DirtyVersionNumber( ref this.versionNumberManager.ItemTextSizeVersion );
					this.ItemMetrics.DirtyCache( );
					dirtyElements = true;
				}
				else if ( isItemChange && null != propChange.FindPropId( PropertyIds.Value ) )
				{
					itemSizeChanged = true;
					item.versionNumbers.DirtyAll( );

					if ( null != this.SortColumn )
						this.Items.RefreshSort( false );
				}

				if ( itemSizeChanged )
					dirtyElements = true;

				// Check state changes make the checked items collection stale.
				if ( null != propChange.FindPropId( PropertyIds.CheckState ) )
				{
					this.DirtyCheckedItems( );
					dirtyElements = true;
				}

				// A font change on the group appearance changes header heights.
				if ( null != propChange.FindTrigger( this.groupAppearanceHolder ) && null != this.groupAppearanceHolder
					&& null != propChange.FindPropId( AppearancePropIds.FontData ) )
					this.GroupMetrics.DirtyCache( );

				// Column widths matter for layout only in details view.
				if ( UltraListViewStyle.Details == this.View )
				{
					if ( null != propChange.FindSource( typeof( UltraListViewSubItemColumn ) ) 
						|| null != propChange.FindSource( typeof( UltraListViewMainColumn ) ) )
					{
						if ( null != propChange.FindPropId( PropertyIds.Width ) )
						{
							this.Metrics.DirtyContainerSize( );
							dirtyElements = true;
						}
					}
				}

				// MultiColumn switches list view between one and several columns, changing the
				// container size.
				if ( null != propChange.FindPropId( PropertyIds.MultiColumn ) )
				{
					this.Metrics.DirtyContainerSize( );
					dirtyElements = true;
				}

				// In details view, a header font or header image size change alters the header row
				// height.
				if ( UltraListViewStyle.Details == this.View && null != propChange.FindSource( typeof( UltraListViewDetailsSettings ) ) )
				{
					bool headerHeightChanged = false;

					if ( null != propChange.FindPropId( PropertyIds.ColumnHeaderAppearance ) 
						&& null != propChange.FindPropId( AppearancePropIds.FontData ) )
						headerHeightChanged = true;
					else if ( null != propChange.FindPropId( PropertyIds.ColumnHeaderImageSize ) )
						headerHeightChanged = true;

					if ( headerHeightChanged )
					{
						dirtyElements = true;
						this.Metrics.DirtyColumnHeaderHeight( );
					}
				}

				// A new view invalidates every cache; accessibility clients get a Reorder event
				// with -1, addressing the control itself.
				if ( propChange.PropId is PropertyIds && (PropertyIds)propChange.PropId == PropertyIds.View )
				{
					this.DirtyEverything( );
					dirtyElements = true;
					this.AccessibilityNotifyClientsInternal( AccessibleEvents.Reorder, -1 );
				}

				if ( propChange.PropId is PropertyIds && (PropertyIds)propChange.PropId == PropertyIds.ShowGroups )
				{
					this.DirtyEverything( );
					dirtyElements = true;
				}

				// The accessible child id of the active item is the visible column header count
				// plus its visible index, matching ListViewAccessibleObject.GetChild. For example,
				// three visible columns in details view and the active item at visible index 4
				// give id 7; with no active item the id is -1.
				if ( null != propChange.FindPropId( PropertyIds.ActiveItem ) )
				{
					int childId = -1;

					if ( null != this.ActiveItem )
						childId = this.GetVisibleColumnHeaderCount( ) + this.VisibleItems.IndexOf( this.ActiveItem );

					this.AccessibilityNotifyClientsInternal( AccessibleEvents.Focus, childId );
				}

				// With groups shown, moving an item to another group changes both the visible
				// items order and group contents.
				if ( this.ShowGroupsResolved && isItemChange && null != propChange.FindPropId( PropertyIds.Group ) )
				{
					this.VisibleItems.IsDirty = true;
					this.VisibleGroups.IsDirty = true;
				}

				// If the active item became disabled, activation is cleared with force set, so a
				// cancelling ItemActivating handler cannot keep a disabled item active.
				if ( null != propChange.FindPropId( PropertyIds.Enabled ) )
				{
					UltraListViewItem activeItem = this.ActiveItem;

					if ( null != activeItem && ! this.ItemSettingsResolved.IsEnabled( activeItem ) )
						this.SetActiveItem( null, false, true, true );
				}

				// A sort change reorders the items, so clients are told and the elements rebuilt.
				if ( null != propChange.FindPropId( PropertyIds.Sorting ) || null != propChange.FindPropId( PropertyIds.SortComparer ) )
				{
					dirtyElements = true;
					this.AccessibilityNotifyClientsInternal( AccessibleEvents.Reorder, -1 );
				}

				// Tooltip column visibility is dirtied only on an existing tooltip manager.
				if ( null != propChange.FindPropId( PropertyIds.VisibleInToolTip )
					|| null != propChange.FindPropId( PropertyIds.VisiblePositionInToolTip )
					|| null != propChange.FindPropId( PropertyIds.SubItemsVisibleInToolTipByDefault ) )
				{
					if ( null != this.toolTipManager )
						this.TooltipManager.VisibleColumns.IsDirty = true;
				}

				// Any change inside a view settings object dirties the elements and visible items.
				if ( null != propChange.FindSource( typeof( UltraListViewDetailsSettings ) )
					|| null != propChange.FindSource( typeof( UltraListViewIconsSettings ) )
					|| null != propChange.FindSource( typeof( UltraListViewTilesSettings ) )
					|| null != propChange.FindSource( typeof( UltraListViewThumbnailsSettings ) )
					|| null != propChange.FindSource( typeof( UltraListViewListSettings ) ) )
				{
					dirtyElements = true;
					this.VisibleItems.IsDirty = true;
				}

				// Appearance and group sources are only examined when nothing earlier already
				// required a rebuild.
				if ( ! dirtyElements )
				{
					if ( null != propChange.FindSource( typeof( Infragistics.Win.Appearance ) )
						|| null != propChange.FindPropId( PropertyIds.Appearance )
						|| null != propChange.FindPropId( PropertyIds.GroupAppearance ) )
						dirtyElements = true;
					else if ( null != propChange.FindSource( typeof( UltraListViewGroup ) ) )
						dirtyElements = true;
				}

				// Alignment changes the container size even when nothing else needs rebuilding.
				if ( null != propChange.FindPropId( PropertyIds.Alignment ) )
					this.Metrics.DirtyContainerSize( );

				if ( ! dirtyElements )
				{
					if ( null != propChange.FindPropId( PropertyIds.ImageTransparentColor )
						|| null != propChange.FindPropId( PropertyIds.BorderStyle )
						|| null != propChange.FindPropId( PropertyIds.DefaultImage )
						|| null != propChange.FindPropId( PropertyIds.Enabled ) )
						dirtyElements = true;
					else if ( null != propChange.FindPropId( PropertyIds.ValueList ) )
						dirtyElements = true;
				}

				// Scroll bar look and step changes mark the scroll manager dirty.
				if ( null != propChange.FindPropId( PropertyIds.ScrollBarLook )
					|| null != propChange.FindPropId( PropertyIds.ScrollbarSmallChangeHorizontal )
					|| null != propChange.FindPropId( PropertyIds.ScrollbarSmallChangeVertical ) )
				{
					this.ScrollManager.IsDirty = true;
					dirtyElements = true;
				}

				// These values can be resolved through the app styling role, so its cached
				// property values are cleared.
				if ( null != propChange.FindPropId( PropertyIds.ImageTransparentColor )
					|| null != propChange.FindPropId( PropertyIds.DefaultImage ) )
					this.ComponentRole.ClearCachedPropertyValues( );

				// AutoFitColumns is recognised only when it is the trigger of the chain, not when
				// it appears deeper.
				if ( null != trigger && trigger.PropId is PropertyIds )
				{
					PropertyIds triggerPropId = (PropertyIds)trigger.PropId;

					if ( PropertyIds.AutoFitColumns == triggerPropId )
					{
						this.Metrics.DirtyContainerSize( );
						dirtyElements = true;
					}
				}

				if ( null != propChange.FindPropId( PropertyIds.GroupNotificationBadgeSettings )
					|| null != propChange.FindPropId( PropertyIds.NotificationBadgeSettings )
					|| null != propChange.FindPropId( PropertyIds.NotificationBadgeText ) )
					dirtyElements = true;
			}
			finally
			{
				// Always lifted, so a failure during analysis does not leave collection updates
				// suspended.
				this.versionNumberManager.SuspendCollectionUpdates = false;
			}

			// The element tree is rebuilt only after the first paint; before that OnPaint builds
			// it anyway.
			if ( this.hasPainted && dirtyElements && null != this.UIElement )
			{
				this.UIElement.VerifyChildElements( true );
				this.UIElement.DirtyChildElements( true );
			}
		}

		/// <summary>
		/// Announces a selection change as SelectedItems.
		/// </summary>
		internal void NotifySelectionChanged( )
		{
			this.NotifyPropChange( PropertyIds.SelectedItems );
		}

		/// <summary>
		/// Announced as CheckState, which dirties the checked items collection in
		/// OnPropertyChanged.
		/// </summary>
		internal void NotifyCheckStateChanged( )
		{
			this.NotifyPropChange( PropertyIds.CheckState );
		}

		/// <summary>
		/// Marks every cache dirty: visible collections, all version numbers, item, group and
		/// control metrics and the scroll manager. Tooltip columns and the cached border style are
		/// reset only when those objects exist. Used after view and grouping changes, EndInit,
		/// EndUpdate, visibility, app style and touch changes.
		/// </summary>
		private void DirtyEverything( )
		{
			this.VisibleItems.IsDirty = true;
			this.VisibleColumns.IsDirty = true;
			this.VisibleGroups.IsDirty = true;
			this.versionNumberManager.DirtyAll( );
			this.ItemMetrics.DirtyCache( );
			this.GroupMetrics.DirtyCache( );
			this.Metrics.DirtyCache( );
			this.ScrollManager.IsDirty = true;

			if ( null != this.toolTipManager )
				this.toolTipManager.VisibleColumns.IsDirty = true;

			if ( null != this.itemSettingsResolved )
				this.itemSettingsResolved.ResetCachedBorderStyle( );
		}

		#endregion // Property Change Notifications

		#region Methods

		#region Public Methods

		#region Reset... [public methods]

		/// <summary>
		/// Resets the control to its default values.
		/// </summary>
		public void Reset( )
		{
			// Resets the active item first, which fires activation events, then each property in
			// turn. Collections are cleared in place while settings objects are reset in place;
			// Appearances is simply dropped.
			this.ResetActiveItem( );
			this.ResetAppearance( );
			this.ResetAppearances( );
			this.ResetBorderStyle( );
			this.ResetGroupAppearance( );
			this.ResetGroupHeaderMargins( );
			this.ResetGroupHeadersVisible( );
			this.ResetGroups( );
			this.ResetItems( );
			this.ResetImageTransparentColor( );
			this.ResetItemSettings( );
			this.ResetMainColumn( );
			this.ResetScrollBarLook( );
			this.ResetScrollbarSmallChangeHorizontal( );
			this.ResetScrollbarSmallChangeVertical( );
			this.ResetShowGroups( );
			this.ResetSubItemColumns( );
			this.ResetView( );
			this.ResetViewSettingsDetails( );
			this.ResetViewSettingsIcons( );
			this.ResetViewSettingsList( );
			this.ResetViewSettingsThumbnails( );
			this.ResetViewSettingsTiles( );
		}

		#endregion // Reset... [public methods]

		#region ShouldSerialize() [public methods]

		/// <summary>
		/// Indicates whether the properties of the UltraListView need to be serialized
		/// </summary>
		/// <returns>True if it's determined that serializing is necessary</returns>
		public bool ShouldSerialize()
		{
			// Short-circuit OR of the per-property checks; the first property that needs
			// persisting ends the evaluation with true.
			return this.ShouldSerializeAppearance( ) || 
			this.ShouldSerializeAppearances( ) ||	
			this.ShouldSerializeBorderStyle( ) ||	
			this.ShouldSerializeGroupAppearance( ) ||
			this.ShouldSerializeGroups( ) ||
			this.ShouldSerializeGroupHeaderMargins( ) ||
			this.ShouldSerializeGroupHeadersVisible( ) ||
			this.ShouldSerializeImageTransparentColor( ) ||
			this.ShouldSerializeItems( ) ||	
			this.ShouldSerializeItemSettings( ) ||	
			this.ShouldSerializeMainColumn( ) ||
			this.ShouldSerializeScrollBarLook( ) ||
			this.ShouldSerializeScrollbarSmallChangeHorizontal( ) ||
			this.ShouldSerializeScrollbarSmallChangeVertical( ) ||
			this.ShouldSerializeShowGroups( ) ||
			this.ShouldSerializeView( ) || 
			this.ShouldSerializeViewSettingsDetails( ) ||
			this.ShouldSerializeViewSettingsIcons( ) ||
			this.ShouldSerializeViewSettingsList( ) ||
			this.ShouldSerializeViewSettingsThumbnails( ) ||
			this.ShouldSerializeViewSettingsTiles( );

		}

		#endregion // ShouldSerialize [public methods]

		#endregion // Public Methods

		#region Internal / Private Methods

		#region ResolveClientAreaAppearance

		/// <summary>
		/// Resolves the appearance for the client area.
		/// </summary>
		/// <param name="appData"></param>
		/// <param name="requestedProps"></param>
		internal void ResolveClientAreaAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			// Resolves the client area appearance: styled values first if the resolution order
			// says so, then the control Appearance, then styled values after. Requested properties
			// still unset get system defaults: Window back color, WindowText fore color,
			// WindowFrame border and Control as the 3D border base. Each filled flag is cleared
			// from requestedProps so later resolvers skip it.
			UltraListViewRole componentRole = this.ComponentRole as UltraListViewRole;
			ResolutionOrderInfo ro = componentRole.GetResolutionOrderInfo();
			UIRole role = componentRole.GetRole( (int)UltraListViewApplicationStylingRole.ListViewControlArea );
			RoleState state = RoleState.Normal;
			
			if ( ro.UseStyleBefore )
				ApplicationStylingUtilities.ResolveAppearance( role, state, ref appData, ref requestedProps );
            
			if ( ro.UseControlInfo && this.HasAppearance )
				this.appearanceHolder.Appearance.MergeData( ref appData, ref requestedProps );

			if ( ro.UseStyleAfter )
				ApplicationStylingUtilities.ResolveAppearance( role, state, ref appData, ref requestedProps );

			AppearancePropFlags flag = 0;
			
			flag =  AppearancePropFlags.BackColor;
			
			// A default is applied only when the property is still requested and no earlier step
			// set it.
			if ( 0 != ( requestedProps & flag ) &&
				false == appData.HasPropertyBeenSet( flag ) )
			{
                appData.BackColor = SystemColors.Window;
				requestedProps &= ~flag;
			}
			
			flag =  AppearancePropFlags.ForeColor;
			if ( 0 != ( requestedProps & flag ) &&
					false == appData.HasPropertyBeenSet( flag ) )
			{
                appData.ForeColor = SystemColors.WindowText;
				requestedProps &= ~flag;
			}

			flag =  AppearancePropFlags.BorderColor;
			if ( 0 != ( requestedProps & flag ) &&
					false == appData.HasPropertyBeenSet( flag ) )
			{
				appData.BorderColor = SystemColors.WindowFrame;
				requestedProps &= ~flag;
			}
			
			flag =  AppearancePropFlags.BorderColor3DBase;
			if ( 0 != ( requestedProps & flag ) &&
				false == appData.HasPropertyBeenSet( flag ) )
			{
                appData.BorderColor3DBase = SystemColors.Control;
				requestedProps &= ~flag;
			}

		}

		#endregion // ResolveClientAreaAppearance

		#region ResolveGroupAppearance

		/// <summary>
		/// Resolves the appearance for the group header area.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		/// <param name="roleID"></param>
		internal void ResolveGroupAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UltraListViewApplicationStylingRole roleID )
		{
			// Same styled, control, styled order for group headers with the role picked by roleID,
			// followed by the group defaults.
			UltraListViewRole componentRole = this.ComponentRole as UltraListViewRole;
			ResolutionOrderInfo ro = componentRole.GetResolutionOrderInfo();
			UIRole role = componentRole.GetRole( (int)roleID );
			RoleState state = RoleState.Normal;
			
			if ( ro.UseStyleBefore )
				ApplicationStylingUtilities.ResolveAppearance( role, state, ref appearance, ref requestedProps );
            
			// The group appearance is merged only when it exists and has set at least one of the
			// requested properties.
			if ( ro.UseControlInfo &&
				this.HasGroupAppearance &&
				this.GroupAppearance.HavePropertiesBeenSet( requestedProps ) )
				this.GroupAppearance.MergeData( ref appearance, ref requestedProps );

			if ( ro.UseStyleAfter )
				ApplicationStylingUtilities.ResolveAppearance( role, state, ref appearance, ref requestedProps );

			this.ResolveGroupAppearanceUltimateDefaults( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Group header fallbacks for properties no earlier step set: transparent back color,
		/// WindowText fore color, bold font, text and image left-aligned and vertically centred.
		/// </summary>
		internal void ResolveGroupAppearanceUltimateDefaults( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			AppearancePropFlags flag = 0;

			flag = AppearancePropFlags.BackColor;
			if ( 0 != ( requestedProps & flag ) &&
				false == appearance.HasPropertyBeenSet( flag ) )
			{
				appearance.BackColor = Color.Transparent;
				requestedProps &= ~flag;
			}
 
			flag = AppearancePropFlags.ForeColor;
			if ( 0 != ( requestedProps & flag ) &&
				false == appearance.HasPropertyBeenSet( flag ) )
			{
                appearance.ForeColor = SystemColors.WindowText;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.FontBold;
			if ( 0 != ( requestedProps & flag ) &&
				false == appearance.HasPropertyBeenSet( flag ) )
			{
				// Bold is a fallback, so an explicit non-bold font setting on the group appearance
				// wins.
				appearance.FontData.Bold = DefaultableBoolean.True;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.TextHAlign;
			if ( 0 != ( requestedProps & flag ) &&
				false == appearance.HasPropertyBeenSet( flag ) )
			{
				appearance.TextHAlign = HAlign.Left;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.TextVAlign;
			if ( 0 != ( requestedProps & flag ) &&
				false == appearance.HasPropertyBeenSet( flag ) )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.ImageHAlign;
			if ( 0 != ( requestedProps & flag ) &&
				false == appearance.HasPropertyBeenSet( flag ) )
			{
				appearance.ImageHAlign = HAlign.Left;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.ImageVAlign;
			if ( 0 != ( requestedProps & flag ) &&
				false == appearance.HasPropertyBeenSet( flag ) )
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps &= ~flag;
			}
		}

		#endregion // ResolveGroupAppearance

		#region ResolveColumnHeaderAppearance
        		
		internal void ResolveColumnHeaderAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			ResolveColumnHeaderAppearance( ref appearance, ref requestedProps, true );
		}

		/// <summary>
		/// Resolves column header appearance. Without a component role only the later styling step
		/// runs, with a null role, and the details view header appearance is not merged. The
		/// ultimate defaults are applied only when asked for.
		/// </summary>
		internal void ResolveColumnHeaderAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool resolveUltimateDefaults )
		{
			UltraListViewRole componentRole = this.ComponentRole as UltraListViewRole;
			
			bool useStyleBefore = false;
			bool useControlInfo = false;
			bool useStyleAfter = true;
			UIRole role = null;

			RoleState state = RoleState.Normal;

			if ( componentRole != null )
			{
				ResolutionOrderInfo ro = componentRole.GetResolutionOrderInfo( );
				useStyleBefore = ro.UseStyleBefore;
				useControlInfo = ro.UseControlInfo;
				useStyleAfter = ro.UseStyleAfter;
				role = componentRole.GetRole( (int)UltraListViewApplicationStylingRole.ListViewColumnHeader );
			}
			
			if ( useStyleBefore )
				ApplicationStylingUtilities.ResolveAppearance( role, state, ref appearance, ref requestedProps );
            
			if ( useControlInfo &&
				this.ViewSettingsDetails.HasColumnHeaderAppearance )
				
				this.ViewSettingsDetails.ColumnHeaderAppearance.MergeData( ref appearance, ref requestedProps );

			if ( useStyleAfter )
				ApplicationStylingUtilities.ResolveAppearance( role, state, ref appearance, ref requestedProps );

			if ( resolveUltimateDefaults )
				this.ResolveColumnHeaderAppearanceUltimateDefaults( ref appearance, ref requestedProps );
		}


		/// <summary>
		/// Column header fallbacks. The local flag is true only for details view with XP-themed
		/// headers; then the header gets a ControlLightLight to Control vertical gradient. High
		/// contrast mode uses the plain Control back color and no gradient. Otherwise WindowText
		/// text, left-aligned and vertically centred text and image.
		/// </summary>
		internal void ResolveColumnHeaderAppearanceUltimateDefaults( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			bool isDetailsView = UltraListViewStyle.Details == this.View
				&& HeaderStyle.XPThemed == this.ViewSettingsDetails.ColumnHeaderStyleResolved;

			AppearancePropFlags flag = 0;

			flag = AppearancePropFlags.BackColor;
			if ( 0 != ( requestedProps & flag ) &&
				false == appearance.HasPropertyBeenSet( flag ) )
			{
                if ( Infragistics.Win.Utilities.IsHighContrast )
                    appearance.BackColor = SystemColors.Control;
                else
                {
                Color c1 = isDetailsView ? SystemColors.ControlLightLight : 
                    SystemColors.Control;

				appearance.BackColor = c1;
                }

				requestedProps &= ~flag;
			}
 
			// The second gradient color and the gradient style apply only in the themed details
			// case; other headers keep a flat back color.
			if ( isDetailsView )
			{
				flag = AppearancePropFlags.BackColor2;
				if ( 0 != ( requestedProps & flag ) &&
					false == appearance.HasPropertyBeenSet( flag ) )
				{
					appearance.BackColor2 = SystemColors.Control;
					requestedProps &= ~flag;
				}
			}

			if ( isDetailsView )
			{
				flag = AppearancePropFlags.BackGradientStyle;
				if ( 0 != ( requestedProps & flag ) &&
					false == appearance.HasPropertyBeenSet( flag ) )
				{
                    appearance.BackGradientStyle = Infragistics.Win.Utilities.IsHighContrast 
                        ? GradientStyle.None : GradientStyle.Vertical;
					requestedProps &= ~flag;
				}
			}
 
			flag = AppearancePropFlags.ForeColor;
			if ( 0 != ( requestedProps & flag ) &&
				false == appearance.HasPropertyBeenSet( flag ) )
			{
                appearance.ForeColor = SystemColors.WindowText;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.TextHAlign;
			if ( 0 != ( requestedProps & flag ) &&
				false == appearance.HasPropertyBeenSet( flag ) )
			{
				appearance.TextHAlign = HAlign.Left;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.TextVAlign;
			if ( 0 != ( requestedProps & flag ) &&
				false == appearance.HasPropertyBeenSet( flag ) )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.ImageHAlign;
			if ( 0 != ( requestedProps & flag ) &&
				false == appearance.HasPropertyBeenSet( flag ) )
			{
				appearance.ImageHAlign = HAlign.Left;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.ImageVAlign;
			if ( 0 != ( requestedProps & flag ) &&
				false == appearance.HasPropertyBeenSet( flag ) )
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps &= ~flag;
			}
		}

		#endregion // ResolveColumnHeaderAppearance

		#region Helper Overides

		#region OnPaint

		/// <summary>
		/// Invoked when the control is painted.
		/// </summary>
		/// <param name="eventArgs"></param>
		protected override void OnPaint(PaintEventArgs eventArgs)
		{
			// The first paint builds the element tree and sets hasPainted, after which
			// OnPropertyChanged starts refreshing the tree on changes.
			if ( ! this.hasPainted )
			{
				this.hasPainted = true;

				this.UIElement.VerifyChildElements( true );
				this.UIElement.DirtyChildElements( true );
			}	
		
			base.OnPaint( eventArgs );
		}

		#endregion // OnPaint

		#region OnResize

		/// <summary>
		/// Invoked when the control is resized.
		/// </summary>
		/// <param name="eventArgs"></param>
		protected override void OnResize(EventArgs eventArgs)
		{
			// Base handling first, then the container size is marked dirty and the child elements
			// re-laid out for the new size.
			base.OnResize( eventArgs );

			this.Metrics.DirtyContainerSize( );

			UltraListViewUIElement mainElement = this.UIElement;
            if (mainElement != null)
                mainElement.DirtyChildElements(true);
        }

		#endregion // OnResize

		#region OnEnter

		/// <summary>
		/// Invoked when the control is entered.
		/// </summary>
		/// <param name="eventArgs"></param>
		protected override void OnEnter(EventArgs eventArgs)
		{
			// On entering with no active item, the first visible item is activated; an
			// ItemActivating handler can still cancel this.
			base.OnEnter( eventArgs );

			if ( this.activeItem == null )
			{
				VisibleItemsCollection visibles = this.VisibleItems;
				UltraListViewItem firstItem = visibles.Count > 0 ? visibles[ 0 ] : null;
				
				if ( null != firstItem )
					this.ActiveItem = firstItem;
			}
		}

		#endregion // OnEnter

		#region OnLeave

		/// <summary>
		/// Invoked when the control is left.
		/// </summary>
		/// <param name="eventArgs"></param>
		protected override void OnLeave(EventArgs eventArgs)
		{
			// An active item in edit mode ends its edit here with the same argument PerformAction
			// uses for ExitEditModeSaveChanges.
			if (this.activeItem != null)
			{
                // If the item is in edit mode, then cancel the edit operation.
                //
                if ( this.activeItem.IsInEditMode )
                    this.activeItem.EndEdit( false );
			}

			// Make the control blur the selected items when it loses focus and also restore
			// the selected state when it regains focus.
			//
			this.UIElement.Invalidate( );			

			// The wheel buffer is cleared after the base handling.
			base.OnLeave (eventArgs);

			// Reset the accumulated mouse wheel delta so that a partial delta does not
			// carry over once the control loses focus.
			//
			this.mouseWheelBuffer = 0;
		}
		
		#endregion // OnLeave

		#region OnGotFocus

		/// <summary>
		/// Invoked when the control receives focus.
		/// </summary>
		/// <param name="eventArgs"></param>
		protected override void OnGotFocus(EventArgs eventArgs)
		{
			// Invalidates so selected items are redrawn with the focused look before the base
			// raises GotFocus.
			this.UIElement.Invalidate( );

            base.OnGotFocus (eventArgs);
		}

		#endregion // OnGotFocus

		#region OnLostFocus

		/// <summary>
		/// Invoked when the control loses focus.
		/// </summary>
		/// <param name="eventArgs"></param>
		protected override void OnLostFocus(EventArgs eventArgs)
		{
			// Make the control blur the selected items when it loses focus and also restore
			// the selected state when it regains focus.
			//
			this.UIElement.Invalidate( );

			base.OnLostFocus (eventArgs);
		}

		#endregion // OnLostFocus
			
		#region OnKeyDown

		/// <summary>
		/// Invoked when a key is pressed down.
		/// </summary>
		/// <param name="eventArgs"></param>
		protected override void OnKeyDown(KeyEventArgs eventArgs)
		{
			// Base handling and KeyDown handlers run first; a handled key stops here.
			base.OnKeyDown( eventArgs );

			if ( eventArgs.Handled )
				return;

			UltraListViewItem item = this.ActiveItem;
			if ( item != null && item.IsInEditMode )
			{
				// When the editor has no focusable control of its own and is not focused, it
				// cannot receive keys directly, so the control forwards the keys the editor treats
				// as input through its owner and marks them handled.
				EmbeddableEditorBase editorbase = this.ItemSettingsResolved.Editor;

				if ( ! editorbase.CanFocus && !editorbase.Focused )
				{
					if ( editorbase.IsInputKey( eventArgs.KeyData ) )
					{
						this.ItemSettings.EditorOwner.RaiseKeyDown( eventArgs );
						eventArgs.Handled = true;
					}
				}
			}
		}

		// Allows descendants to raise the control's OnKeyDown event.
		//
		internal void InternalOnKeyDown( KeyEventArgs eventArgs )
		{
			// Lets other classes in the assembly feed a key into the protected OnKeyDown.
			this.OnKeyDown( eventArgs );
		}

		#endregion // OnKeyDown

		#region OnKeyPress

		/// <summary>
		/// Invoked when a key is pressed.
		/// </summary>
		/// <param name="eventArgs"></param>
		protected override void OnKeyPress(KeyPressEventArgs eventArgs)
		{
			// Base handling and KeyPress handlers run first; a handled key stops here.
			base.OnKeyPress( eventArgs );
			
			if ( eventArgs.Handled )
				return;

			UltraListViewItem item = this.ActiveItem;
			if ( item != null && item.IsInEditMode )
			{
				EmbeddableEditorBase editorbase = this.ItemSettingsResolved.Editor;

				// Unlike key down and up, every character is forwarded to an editor without its
				// own control, with no IsInputKey check.
				if ( ! editorbase.CanFocus && !editorbase.Focused )
				{
					this.ItemSettings.EditorOwner.RaiseKeyPress( eventArgs );
					eventArgs.Handled = true;
				}
			}

			// Only characters nobody handled, including one not consumed by an editor, drive the
			// keyboard search.
			if  ( ! eventArgs.Handled )
			{
				this.ProcessKeyboardSearch( eventArgs.KeyChar );
			}
		}

		// Allows descendants to raise the control's OnKeyPress event.
		//
		internal void InternalOnKeyPress( KeyPressEventArgs eventArgs )
		{
			this.OnKeyPress( eventArgs );
		}

		#endregion // OnKeyPress

		#region OnKeyUp

		/// <summary>
		/// Invoked when a key is released.
		/// </summary>
		/// <param name="eventArgs"></param>
		protected override void OnKeyUp(KeyEventArgs eventArgs)
		{
			base.OnKeyUp( eventArgs );

			if ( eventArgs.Handled )
				return;

			UltraListViewItem item = this.ActiveItem;
			if ( item != null && item.IsInEditMode )
			{
				EmbeddableEditorBase editorbase = this.ItemSettingsResolved.Editor;

				if ( ! editorbase.CanFocus && !editorbase.Focused )
				{
					if ( editorbase.IsInputKey( eventArgs.KeyData ) )
					{
						this.ItemSettings.EditorOwner.RaiseKeyUp( eventArgs );
						eventArgs.Handled = true;
					}
				}
			}
		}

		// Allows descendants to raise the control's OnKeyUp event.
		//
		internal void InternalOnKeyUp( KeyEventArgs eventArgs )
		{
			this.OnKeyUp( eventArgs );
		}

		#endregion	// OnKeyUp

		#region OnMouseWheel

		/// <summary>
		/// Invoked whenever the mouse wheel is being rotated and the control has focus.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseWheel(MouseEventArgs e)
		{			
			// Does nothing for a zero delta or when neither scroll bar is needed. Whole wheel
			// units become one scroll step: up to 3 units is a small step, more is a large step.
			// Negative units, rolling toward the user, increment. Example with a 120 wheel delta:
			// -360 gives -3 units and one small increment; -480 gives -4 and one large increment.
			base.OnMouseWheel( e );

			bool needsHorzScrollbar = this.Metrics.NeedsScrollbarHorizontal;
			bool needsVertScrollbar = this.Metrics.NeedsScrollbarVertical;

			if ( e.Delta == 0 || ( ! needsHorzScrollbar && ! needsVertScrollbar ) )
				return;

			// Only HandledMouseEventArgs can be processed; any other argument type yields 0 units
			// and no scroll.
			int scrollUnits = this.GetMouseWheelScrollUnits( e as HandledMouseEventArgs );
			bool isLargeScroll = Math.Abs( scrollUnits ) > 3;

			if ( scrollUnits != 0 )
			{
				ScrollEventType scrollType = isLargeScroll
					? ( scrollUnits < 0 ? ScrollEventType.LargeIncrement : ScrollEventType.LargeDecrement )
					: ( scrollUnits < 0 ? ScrollEventType.SmallIncrement : ScrollEventType.SmallDecrement );

				// Vertical scrolling is preferred whenever a vertical scroll bar is needed;
				// otherwise the wheel scrolls horizontally.
				Orientation orientation = needsVertScrollbar ? Orientation.Vertical : Orientation.Horizontal;

				this.ScrollManager.Scroll( orientation, scrollType, UltraListViewScrollManager.ScrollSource.MouseWheel );
			}
		}

		/// <summary>
		/// Converts a wheel delta to whole units, carrying the remainder in mouseWheelBuffer. With
		/// a wheel delta of 120, a delta of 60 gives 0 units and buffers 60; a second 60 gives a
		/// remainder of 120, so it returns 1 unit and empties the buffer. A delta in the opposite
		/// direction first discards the buffer.
		/// </summary>
		private int GetMouseWheelScrollUnits( HandledMouseEventArgs args )
		{
			if ( null == args )
				return 0;

			int wheelDelta = SystemInformation.MouseWheelScrollDelta;
			int delta = args.Delta;
			int sign = Math.Sign( delta );

			// Discard any buffered delta that was accumulated in the opposite direction.
			//
			if ( Math.Sign( this.mouseWheelBuffer ) != sign )
				this.mouseWheelBuffer = 0;

			int remainder;
			int units = Math.DivRem( delta, wheelDelta, out remainder );

			remainder += this.mouseWheelBuffer;

			// Once the carried remainder reaches a full wheel delta it becomes one more unit in
			// the current direction.
			if ( Math.Abs( remainder ) >= wheelDelta )
			{
				units += sign;
				remainder -= wheelDelta * sign;
			}

			this.mouseWheelBuffer = remainder;

			// A partial delta that produced no scroll is marked handled, so it is not passed on as
			// an unhandled wheel message.
			if ( this.mouseWheelBuffer != 0 && units == 0 )
				args.Handled = true;

			return units;
		}
        
		#endregion // OnMouseWheel

        #region OnMouseDown

		/// <summary>
		/// Invoked when the mouse button is down over the control
		/// </summary>
		/// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
			// Reset the selected column so that clicking on an item doesn't select it.
			//
            this.SelectionManager.SelectedColumn = null;
			// Both the selected column reset and the editor manager's mouse-down handling happen
			// before the base raises MouseDown.
			this.EmbeddableEditorManager.OnListViewMouseDown( e );
            
			base.OnMouseDown( e );
        }

        #endregion // OnMouseDown

		#region OnMouseUp

		/// <summary>
		/// Event handler for MouseUp events.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseUp( MouseEventArgs e )
		{
			// Walks up from the element under the mouse to the first embeddable editor element. If
			// its owner is the item editor, the item is already active and editable, and the
			// editor manager allows it, edit mode is marked pending, so a click on the active
			// item's text arms editing.
			base.OnMouseUp( e );

			Point pt = new Point( e.X, e.Y );
			UIElement elementAtPoint = this.UIElement.ElementFromPoint( pt );
			EmbeddableUIElementBase embeddableUIElement = null;

			while ( null != elementAtPoint )
			{
				embeddableUIElement = elementAtPoint as EmbeddableUIElementBase;

				if ( null != embeddableUIElement )
					break;

				elementAtPoint = elementAtPoint.Parent;
			}

			if ( null != embeddableUIElement && embeddableUIElement.Owner is ItemEditorOwner )
			{
				UltraListViewItem item = embeddableUIElement.OwnerContext as UltraListViewItem;

				if ( null != item && item.IsActive && 
					this.ItemSettingsResolved.CanEditItem( item, true ) && 
					this.EmbeddableEditorManager.CanEnterEditModeOnNextMouseUp )
				{
					this.EmbeddableEditorManager.EnterEditModeByMousePending = true;
				}
			}            
		}

		#endregion // OnMouseUp

		#region OnDoubleClick

		/// <summary>
		/// Event handler for doubleclick
		/// </summary>
		/// <param name="e"></param>
		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick( e );
			
			// DoubleClick carries no location, so the current mouse position is converted to
			// client coordinates and hit-tested over the selectable area only.
			Point pt = this.PointToClient( Control.MousePosition );
			UltraListViewItem item = this.ItemFromPoint( pt );

			if ( null != item )
				this.EventManager.FireEvent( UltraListViewEventIds.ItemDoubleClick, new ItemDoubleClickEventArgs( item ) );			
		}

		#endregion // OnDoubleClick

		#endregion // Helper Overides				
		
		#region GetClientArea

		// Returns the client area adjusting for the scroll bars.		
		//
		internal Rectangle GetClientArea( bool includeColumnHeaderArea )
		{
			// Client rectangle inside the borders, optionally below the column header strip, minus
			// any needed scroll bars. Example: inside-borders 0,0,200,150, header 20, both scroll
			// bars 17 thick, header excluded: Y 20, height 150-20-17 = 113, width 200-17 = 183.
			Rectangle clientRect = this.UIElement.RectInsideBorders;

			if ( false == includeColumnHeaderArea )
			{
				int headerHeight = this.Metrics.ColumnHeaderAreaHeight;

				clientRect.Y += headerHeight;
				clientRect.Height -= headerHeight;
			}

			//
			// Make space for the scroll bars
			bool needsHorzScrollbar = this.Metrics.NeedsScrollbarHorizontal;
			bool needsVertScrollbar = this.Metrics.NeedsScrollbarVertical;

			if ( needsHorzScrollbar )
				clientRect.Height -= this.Metrics.HorizontalScrollBarHeight;

			if ( needsVertScrollbar  )
				clientRect.Width -= this.Metrics.VerticalScrollBarWidth;

			return clientRect;
		}

		#endregion // GetClientArea

		#region IsInputKey / IsInputChar

		/// <summary>
		/// Determines whether the specified key is an input key that the control handles.
		/// </summary>
		/// <param name="keyData">The key to check.</param>
		/// <returns>True if the key is an input key.</returns>
		protected override bool IsInputKey( Keys keyData )
		{
			// Keys mapped to an action for the current state and keys the active editor treats as
			// input are claimed, so Windows Forms delivers them to the key handlers instead of
			// using them for dialog navigation.
			if ( this.KeyActionMappings.IsKeyMapped( keyData, (long)this.CurrentState ) )
				return true;

			UltraListViewItem item = this.ActiveItem;
			if ( null != item && item.IsInEditMode )
			{
				EmbeddableEditorBase editor = this.ItemSettings.SettingsResolved.Editor;

				if ( null != editor && editor.IsInputKey( keyData ) )
					return true;
			}

			return base.IsInputKey( keyData );
		}

		/// <summary>
		/// Determines whether the specified character is an input character that the control handles.
		/// </summary>
		/// <param name="charCode">The character to check.</param>
		/// <returns>True unless the Alt key is pressed.</returns>
		protected override bool IsInputChar( char charCode )
		{
			// Every character counts as input except while Alt is held, so Alt combinations stay
			// with mnemonic processing.
			if ( ( Control.ModifierKeys & Keys.Alt ) == Keys.Alt )
				return false;

			return true;
		}

		#endregion // IsInputKey / IsInputChar

		#region PerformAction

		internal bool PerformKeyAction( Enum actionCode, bool shiftKeyDown, bool ctlKeyDown )
		{
			// The enum is cast straight to UltraListViewAction; any other enum type passed here
			// fails the cast.
			return this.PerformAction( (UltraListViewAction)actionCode, shiftKeyDown, ctlKeyDown );
		}

		/// <summary>
		/// Performs the specified action.
		/// </summary>
		/// <param name="actionCode">The action to perform.</param>
		/// <returns>True if the action was performed.</returns>
		public bool PerformAction( UltraListViewAction actionCode )
		{
			// Runs the action as if neither Shift nor Ctrl were pressed.
			return this.PerformAction( actionCode, false, false );
		}

		/// <summary>
		/// Performs the specified action.
		/// </summary>
		/// <param name="actionCode">The action to perform.</param>
		/// <param name="shift">Whether the shift key is considered pressed.</param>
		/// <param name="control">Whether the control key is considered pressed.</param>
		/// <returns>True if the action was performed.</returns>
		public bool PerformAction( UltraListViewAction actionCode, bool shift, bool control )
		{
			// Returns false at once when nothing is visible. Navigation starts from the active
			// item, or from the first visible item when none is active. Plain navigation actions
			// set the pivot and select the new item alone; RangeSelect variants keep the pivot and
			// select the range to it; NoSelect variants only move activation. Update() repaints
			// synchronously after each change.
			bool retValue = true;
			UltraListViewItem activeItem = this.ActiveItem;
			bool isActiveItemEnabled = null != activeItem ? this.ItemSettingsResolved.IsEnabled( activeItem ) : false;
			UltraListViewItem newItem = null;
			// The navigator is built before the empty check; with no active item it is rebuilt on
			// the first visible item just below.
			ItemNavigator navigator = null != activeItem ? new ItemNavigator( activeItem ) : null;
			VisibleItemsCollection visibleItems = this.VisibleItems;

			if ( visibleItems.Count == 0 )
				return false;

			if ( null == navigator )
				navigator = new ItemNavigator( visibleItems[ 0 ] );

			switch ( actionCode )
			{
				case UltraListViewAction.ActivateFirst:
				case UltraListViewAction.ActivateLast:
				case UltraListViewAction.ActivateFirstNoSelect:
				case UltraListViewAction.ActivateLastNoSelect:
				case UltraListViewAction.ActivateFirstRangeSelect:
				case UltraListViewAction.ActivateLastRangeSelect:
				case UltraListViewAction.ActivateNext:
				case UltraListViewAction.ActivatePrevious:
				case UltraListViewAction.ActivateNextNoSelect:
				case UltraListViewAction.ActivatePreviousNoSelect:
				case UltraListViewAction.ActivateNextRangeSelect:
				case UltraListViewAction.ActivatePreviousRangeSelect:
				case UltraListViewAction.ActivateAbove:
				case UltraListViewAction.ActivateBelow:
				case UltraListViewAction.ActivateAboveNoSelect:
				case UltraListViewAction.ActivateBelowNoSelect:
				case UltraListViewAction.ActivateAboveRangeSelect:
				case UltraListViewAction.ActivateBelowRangeSelect:
				case UltraListViewAction.PageUp:
				case UltraListViewAction.PageDown:
				case UltraListViewAction.PageUpNoSelect:
				case UltraListViewAction.PageDownNoSelect:
				case UltraListViewAction.PageUpRangeSelect:
				case UltraListViewAction.PageDownRangeSelect:
				{
					// Plain navigation variants, which select the new item.
					bool selectItem = actionCode == UltraListViewAction.ActivatePrevious
						|| actionCode == UltraListViewAction.ActivateNext
						|| actionCode == UltraListViewAction.ActivateAbove
						|| actionCode == UltraListViewAction.ActivateBelow
						|| actionCode == UltraListViewAction.ActivateFirst
						|| actionCode == UltraListViewAction.ActivateLast
						|| actionCode == UltraListViewAction.PageUp
						|| actionCode == UltraListViewAction.PageDown;

					// Range-select variants, which extend the selection from the pivot.
					bool rangeSelect = actionCode == UltraListViewAction.ActivatePreviousRangeSelect
						|| actionCode == UltraListViewAction.ActivateNextRangeSelect
						|| actionCode == UltraListViewAction.ActivateAboveRangeSelect
						|| actionCode == UltraListViewAction.ActivateBelowRangeSelect
						|| actionCode == UltraListViewAction.ActivateFirstRangeSelect
						|| actionCode == UltraListViewAction.ActivateLastRangeSelect
						|| actionCode == UltraListViewAction.PageUpRangeSelect
						|| actionCode == UltraListViewAction.PageDownRangeSelect;

					switch ( actionCode )
					{
						case UltraListViewAction.ActivatePrevious:
						case UltraListViewAction.ActivatePreviousNoSelect:
						case UltraListViewAction.ActivatePreviousRangeSelect:
							newItem = navigator.ItemToTheLeft;
							break;
						case UltraListViewAction.ActivateNext:
						case UltraListViewAction.ActivateNextNoSelect:
						case UltraListViewAction.ActivateNextRangeSelect:
							newItem = navigator.ItemToTheRight;
							break;
						case UltraListViewAction.ActivateAbove:
						case UltraListViewAction.ActivateAboveNoSelect:
						case UltraListViewAction.ActivateAboveRangeSelect:
							newItem = navigator.ItemAbove;
							break;
						case UltraListViewAction.ActivateBelow:
						case UltraListViewAction.ActivateBelowNoSelect:
						case UltraListViewAction.ActivateBelowRangeSelect:
							newItem = navigator.ItemBelow;
							break;
						case UltraListViewAction.ActivateFirst:
						case UltraListViewAction.ActivateFirstNoSelect:
						case UltraListViewAction.ActivateFirstRangeSelect:
							newItem = navigator.FirstItem;
							break;
						case UltraListViewAction.ActivateLast:
						case UltraListViewAction.ActivateLastNoSelect:
						case UltraListViewAction.ActivateLastRangeSelect:
							newItem = navigator.LastItem;
							break;
						case UltraListViewAction.PageDown:
						case UltraListViewAction.PageDownNoSelect:
						case UltraListViewAction.PageDownRangeSelect:
							newItem = navigator.GetItemOnNextOrPreviousPage( NavigationDirection.Below );
							break;
						case UltraListViewAction.PageUp:
						case UltraListViewAction.PageUpNoSelect:
						case UltraListViewAction.PageUpRangeSelect:
							newItem = navigator.GetItemOnNextOrPreviousPage( NavigationDirection.Above );
							break;
					}

					if ( null != newItem )
					{
						// Activation scrolls the item into view; selection only follows when
						// ItemActivating did not cancel.
						bool activated = this.SetActiveItem( newItem, true, true );

						if ( activated )
						{
							// Only single-select moves re-anchor the pivot; range moves keep the
							// existing anchor so the range grows from it.
							if ( selectItem && ! rangeSelect )
								this.SelectionManager.PivotItem = newItem;

							if ( selectItem )
							{
								if ( this.SelectionManager.CanSelectItem( newItem ) )
									this.SelectionManager.SelectItem( newItem, true, true );
							}
							else if ( rangeSelect && this.SelectionManager.CanSelectItem( newItem ) )
								this.SelectionManager.SelectRange( newItem, true, false, true );

							// Update repaints the invalidated area right away instead of waiting
							// for the next paint message.
							this.Update( );
						}
					}
					break;
				}

				// Both selection actions need an active item and report false without one.
				case UltraListViewAction.SelectItem:
				case UltraListViewAction.ToggleItemSelectedState:
					if ( null == activeItem )
					{
						retValue = false;
						break;
					}

					switch ( actionCode )
					{
						case UltraListViewAction.SelectItem:
							this.SelectionManager.SelectItem( activeItem, true, true );
							break;
						case UltraListViewAction.ToggleItemSelectedState:
							// Toggling a selected item deselects it; otherwise it is added without
							// clearing the other selected items.
							if ( activeItem.IsSelected )
								this.SelectionManager.DeselectItem( activeItem, false );
							else
								this.SelectionManager.SelectItem( activeItem, false, true );
							break;
					}

					this.Update( );
					break;

				// Anchors at the first visible item and range-selects to the last, so every
				// visible item ends up selected.
				case UltraListViewAction.SelectAllItems:
					if ( visibleItems.Count > 0 )
					{
						this.SelectionManager.PivotItem = visibleItems.First;
						this.SelectionManager.SelectRange( visibleItems.Last, true, false, true );
					}
					break;

				case UltraListViewAction.SetNextCheckStateForSelectedItems:
					this.SetNextCheckStateForSelectedItems( );
					this.Update( );
					break;

				// Edit actions need an active item. The return value is whatever BeginEditHelper
				// or EndEdit reports; EndEdit(true) discards the changes and EndEdit(false) keeps
				// them.
				case UltraListViewAction.EnterEditMode:
				case UltraListViewAction.ExitEditModeSaveChanges:
				case UltraListViewAction.ExitEditModeDiscardChanges:
					if ( null == activeItem )
					{
						retValue = false;
						break;
					}

					switch ( actionCode )
					{
						case UltraListViewAction.EnterEditMode:
							retValue = activeItem.BeginEditHelper( true );
							break;
						case UltraListViewAction.ExitEditModeSaveChanges:
							retValue = activeItem.EndEdit( false );
							break;
						case UltraListViewAction.ExitEditModeDiscardChanges:
							retValue = activeItem.EndEdit( true );
							break;
					}

					this.Update( );
					break;

				// Scroll actions map directly to one scroll manager step and always report true.
				case UltraListViewAction.ScrollVerticalBySmallDecrement:
				case UltraListViewAction.ScrollVerticalBySmallIncrement:
				case UltraListViewAction.ScrollVerticalByLargeDecrement:
				case UltraListViewAction.ScrollVerticalByLargeIncrement:
				case UltraListViewAction.ScrollHorizontalBySmallDecrement:
				case UltraListViewAction.ScrollHorizontalBySmallIncrement:
				case UltraListViewAction.ScrollHorizontalByLargeDecrement:
				case UltraListViewAction.ScrollHorizontalByLargeIncrement:
					switch ( actionCode )
					{
						case UltraListViewAction.ScrollVerticalBySmallIncrement:
							this.ScrollManager.Scroll( Orientation.Vertical, ScrollEventType.SmallIncrement );
							break;
						case UltraListViewAction.ScrollVerticalBySmallDecrement:
							this.ScrollManager.Scroll( Orientation.Vertical, ScrollEventType.SmallDecrement );
							break;
						case UltraListViewAction.ScrollVerticalByLargeIncrement:
							this.ScrollManager.Scroll( Orientation.Vertical, ScrollEventType.LargeIncrement );
							break;
						case UltraListViewAction.ScrollVerticalByLargeDecrement:
							this.ScrollManager.Scroll( Orientation.Vertical, ScrollEventType.LargeDecrement );
							break;
						case UltraListViewAction.ScrollHorizontalBySmallIncrement:
							this.ScrollManager.Scroll( Orientation.Horizontal, ScrollEventType.SmallIncrement );
							break;
						case UltraListViewAction.ScrollHorizontalBySmallDecrement:
							this.ScrollManager.Scroll( Orientation.Horizontal, ScrollEventType.SmallDecrement );
							break;
						case UltraListViewAction.ScrollHorizontalByLargeIncrement:
							this.ScrollManager.Scroll( Orientation.Horizontal, ScrollEventType.LargeIncrement );
							break;
						case UltraListViewAction.ScrollHorizontalByLargeDecrement:
							this.ScrollManager.Scroll( Orientation.Horizontal, ScrollEventType.LargeDecrement );
							break;
					}

					retValue = true;
					break;

				// Moves to the first or last item in the active item's icon row, which needs an
				// enabled active item. The existing selection is cleared unless extended selection
				// is supported and Ctrl is down; for example Ctrl with extended selection adds the
				// item, and Ctrl with single selection replaces.
				case UltraListViewAction.ActivateFirstInIconRow:
				case UltraListViewAction.ActivateLastInIconRow:
					if ( null != activeItem && isActiveItemEnabled )
					{
						switch ( actionCode )
						{
							case UltraListViewAction.ActivateFirstInIconRow:
								newItem = navigator.FirstItemInSameIconRow;
								break;
							case UltraListViewAction.ActivateLastInIconRow:
								newItem = navigator.LastItemInSameIconRow;
								break;
						}

						if ( null != newItem )
						{
							retValue = this.SetActiveItem( newItem, true, true );

							if ( retValue && this.SelectionManager.CanSelectItem( newItem ) )
							{
								bool supportsExtendedSelection = ( this.CurrentState & UltraListViewStates.SupportsExtendedSelection ) == UltraListViewStates.SupportsExtendedSelection;
								bool clearExistingSelection = ! supportsExtendedSelection || ! control;

								this.SelectionManager.SelectItem( newItem, clearExistingSelection, true );
							}
						}
					}
					else
						retValue = false;
					break;
			}

			return retValue;
		}

		#endregion // PerformAction

		#region ItemFromPoint / GroupFromPoint / SubItemFromPoint

		/// <summary>
		/// Returns the item at the specified location.
		/// </summary>
		public UltraListViewItem ItemFromPoint( int X, int Y )
		{
			return this.ItemFromPoint( new Point( X, Y ) );
		}

		/// <summary>
		/// Returns the item at the specified location.
		/// </summary>
		public UltraListViewItem ItemFromPoint( Point point )
		{
			// Defaults to the selectable area, so a point in an item's padding but outside its
			// selectable parts returns null.
			return this.ItemFromPointHelper( point, true );
		}

		/// <summary>
		/// Returns the item at the specified location.
		/// </summary>
		public UltraListViewItem ItemFromPoint( int X, int Y, bool selectableAreaOnly )
		{
			return this.ItemFromPoint( new Point( X, Y ), selectableAreaOnly );
		}

		/// <summary>
		/// Returns the item at the specified location.
		/// </summary>
		public UltraListViewItem ItemFromPoint( Point point, bool selectableAreaOnly )
		{
			return this.ItemFromPointHelper( point, selectableAreaOnly );
		}

		/// <summary>
		/// With selectableAreaOnly, climbs from the hit element to the first element exposing a
		/// selectable item, then returns the item of its enclosing item element. Otherwise any
		/// point within an item element's bounds returns that item. Returns null when nothing
		/// matches.
		/// </summary>
		private UltraListViewItem ItemFromPointHelper( Point point, bool selectableAreaOnly )
		{
			if ( selectableAreaOnly )
			{
				for ( UIElement element = this.UIElement.ElementFromPoint( point ); null != element; element = element.Parent )
				{
					if ( null != element.SelectableItem )
					{
						UltraListViewItemUIElement itemElement = element.GetAncestor( typeof( UltraListViewItemUIElement ) ) as UltraListViewItemUIElement;

						if ( null != itemElement )
							return itemElement.Item;
					}
				}
			}
			else
			{
				UltraListViewItem item = this.ElementFromPointHelper( point, typeof( UltraListViewItemUIElement ) ) as UltraListViewItem;
				return item;
			}

			return null;
		}

		/// <summary>
		/// Returns the group at the specified location.
		/// </summary>
		public UltraListViewGroup GroupFromPoint( int X, int Y )
		{
			return this.GroupFromPoint( new Point( X, Y ) );
		}

		/// <summary>
		/// Returns the group at the specified location.
		/// </summary>
		public UltraListViewGroup GroupFromPoint( Point point )
		{
			// Returns the group whose group element contains the point, or null.
			UltraListViewGroup group = this.ElementFromPointHelper( point, typeof( UltraListViewGroupUIElement ) ) as UltraListViewGroup;
			return group;
		}

		/// <summary>
		/// Returns the sub item at the specified location.
		/// </summary>
		public UltraListViewSubItem SubItemFromPoint( int X, int Y )
		{
			return this.SubItemFromPoint( new Point( X, Y ) );
		}

		/// <summary>
		/// Returns the sub item at the specified location.
		/// </summary>
		public UltraListViewSubItem SubItemFromPoint( Point point )
		{
			// Climbs from the hit element to the first embeddable editor element owned by a
			// sub-item editor owner and returns that item's sub item for the owner's column. A
			// point over main column text, owned by the item editor instead, gives null.
			for ( UIElement element = this.UIElement.ElementFromPoint( point ); null != element; element = element.Parent )
			{
				EmbeddableUIElementBase embeddableElement = element as EmbeddableUIElementBase;

				if ( null != embeddableElement )
				{
					SubItemEditorOwner owner = embeddableElement.Owner as SubItemEditorOwner;

					if ( null != owner )
					{
						UltraListViewItem item = embeddableElement.OwnerContext as UltraListViewItem;
						UltraListViewSubItemColumn column = owner.Column;
						return item.SubItems[ column ];
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Makes sure the element tree is current before hit-testing, then climbs from the hit
		/// element until one matches the requested type exactly or is a base type of it. The match
		/// is mapped to its item or group; anything else, or no match, gives null.
		/// </summary>
		private object ElementFromPointHelper( Point point, Type type )
		{
			UltraListViewUIElement controlElement = this.UIElement;

			if ( null == controlElement || null == type )
				return null;

			// Child elements are dirtied without invalidation and verified at once, so positions
			// reflect the latest layout.
			controlElement.DirtyChildElements( false );
			controlElement.VerifyChildElements( );

			UIElement element = controlElement.ElementFromPoint( point );

			while ( null != element )
			{
				if ( element.GetType( ) == type || type.IsSubclassOf( element.GetType( ) ) )
					break;

				element = element.Parent;
			}

			UltraListViewItemUIElement itemElement = element as UltraListViewItemUIElement;
			if ( null != itemElement )
				return itemElement.Item;

			UltraListViewGroupUIElement groupElement = element as UltraListViewGroupUIElement;
			if ( null != groupElement )
				return groupElement.Group;

			return null;
		}

		#endregion // ItemFromPoint / GroupFromPoint / SubItemFromPoint

		#region SetNextCheckStateForSelectedItems

		/// <summary>
		/// Advances the check state of every selected item together. The next state comes from the
		/// last selected item's state and the view's check box style, and is applied to all, so a
		/// mixed selection becomes uniform. Nothing happens with an empty selection or a view
		/// without check box support.
		/// </summary>
		private void SetNextCheckStateForSelectedItems( )
		{
			UltraListViewSelectedItemsCollection selected = this.SelectedItems;

			if ( selected.Count == 0 )
				return;

			UltraListViewListSettingsBase settings = this.ViewSettings as UltraListViewListSettingsBase;

			if ( null == settings )
				return;

			CheckState currentCheckState = selected.Last.CheckState;
			Infragistics.Win.UltraWinListView.CheckBoxStyle checkBoxStyle = settings.CheckBoxStyle;
			CheckState nextCheckState = UltraListViewItemCheckBoxUIElement.GetNextCheckState( currentCheckState, checkBoxStyle );

			int count = selected.Count;
			for ( int i = 0; i < count; i++ )
			{
				UltraListViewItem item = selected[ i ];
				// Items are updated with the second argument false, then one CheckState
				// notification is raised for the batch.
				item.SetCheckState( nextCheckState, false );
			}

			if ( count > 0 )
				this.NotifyPropChange( PropertyIds.CheckState );
		}

		#endregion // SetNextCheckStateForSelectedItems

		#region Save / Load

		/// <summary>
		/// Saves the control's layout in binary format to the specified stream.
		/// </summary>
		public void SaveAsBinary( Stream stream )
		{
			this.SaveHelper( stream, true );
		}

		/// <summary>
		/// Saves the control's layout in binary format to the specified file.
		/// </summary>
		public void SaveAsBinary( string filename )
		{
			// FileMode.Create overwrites an existing file; the stream is closed even if saving
			// throws.
			FileStream stream = new FileStream( filename, FileMode.Create, FileAccess.Write );

			try
			{
				this.SaveHelper( stream, true );
			}
			finally
			{
				stream.Close( );
			}
		}

		/// <summary>
		/// Saves the control's layout in XML format to the specified stream.
		/// </summary>
		public void SaveAsXml( Stream stream )
		{
			this.SaveHelper( stream, false );
		}

		/// <summary>
		/// Saves the control's layout in XML format to the specified file.
		/// </summary>
		public void SaveAsXml( string filename )
		{
			FileStream stream = new FileStream( filename, FileMode.Create, FileAccess.Write );

			try
			{
				this.SaveHelper( stream, false );
			}
			finally
			{
				stream.Close( );
			}
		}

		/// <summary>
		/// Loads the control's layout in binary format from the specified stream.
		/// </summary>
		public void LoadFromBinary( Stream stream )
		{
			this.LoadHelper( stream, true );
		}

		/// <summary>
		/// Loads the control's layout in binary format from the specified file.
		/// </summary>
		public void LoadFromBinary( string filename )
		{
			// The file must exist; the stream is closed whether or not loading succeeds.
			FileStream stream = new FileStream( filename, FileMode.Open, FileAccess.Read );

			try
			{
				this.LoadHelper( stream, true );
			}
			finally
			{
				stream.Close( );
			}
		}

		/// <summary>
		/// Loads the control's layout in XML format from the specified stream.
		/// </summary>
		public void LoadFromXml( Stream stream )
		{
			this.LoadHelper( stream, false );
		}

		/// <summary>
		/// Loads the control's layout in XML format from the specified file.
		/// </summary>
		public void LoadFromXml( string filename )
		{
			FileStream stream = new FileStream( filename, FileMode.Open, FileAccess.Read );

			try
			{
				this.LoadHelper( stream, false );
			}
			finally
			{
				stream.Close( );
			}
		}

		/// <summary>
		/// Marks the control as deserializing, then deserializes with the chosen formatter, simple
		/// assembly names and a custom binder. A formatter failure is rethrown as an
		/// ApplicationException with a localized message. A streamer resets the control and copies
		/// its objects in; elements and visible items are then refreshed. The flag is cleared and
		/// editors verified even when loading fails.
		/// </summary>
		private void LoadHelper( Stream stream, bool loadAsBinary )
		{
			UltraListViewStreamer streamer = null;
			IFormatter formatter = null;

			try
			{
				this.isDeserializing = true;

				if ( loadAsBinary )
				{
					BinaryFormatter binaryFormatter = new BinaryFormatter( );
					binaryFormatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
					formatter = binaryFormatter;
				}
				else
				{
					SoapFormatter soapFormatter = new SoapFormatter( );
					soapFormatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
					formatter = soapFormatter;
				}

				formatter.Binder = new Infragistics.Win.UltraWinListView.Serialization.Binder( );

				try
				{
					// Any object that is not a streamer yields null, which leaves the current
					// layout in place.
					streamer = formatter.Deserialize( stream ) as UltraListViewStreamer;
				}
				catch ( Exception ex )
				{
					throw new ApplicationException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_42" ), ex );
				}

				if ( null != streamer )
				{
					// Reset runs before InitializeFrom, so properties absent from the saved layout
					// end up at their defaults.
					this.Reset( );
					this.InitializeFrom( streamer );
				}

				this.HookupDeserializedObjects( );

				this.VisibleItems.IsDirty = true;
				this.ControlUIElement.DirtyChildElements( true );

				// In design mode the designer is told about the change so it can mark the form as
				// modified.
				if ( this.DesignMode )
					this.NotifyDesignEnvironmentOfChange( );
			}
			finally
			{
				this.isDeserializing = false;
				// Runs in the finally block, so column editors and data types are checked after
				// every load attempt.
				this.OnAfterDeserialization( );
			}
		}

		/// <summary>
		/// Wraps the control in a streamer and serializes it with a persistence streaming context
		/// and simple assembly names; formatter failures become an ApplicationException with a
		/// localized message.
		/// </summary>
		private void SaveHelper( Stream stream, bool saveAsBinary )
		{
			UltraListViewStreamer streamer = new UltraListViewStreamer( this );

			if ( saveAsBinary )
			{
				BinaryFormatter binaryFormatter = new BinaryFormatter( null, new StreamingContext( StreamingContextStates.Persistence ) );
				binaryFormatter.AssemblyFormat = FormatterAssemblyStyle.Simple;

				try
				{
					binaryFormatter.Serialize( stream, streamer );
				}
				catch ( Exception ex )
				{
					throw new ApplicationException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_43" ), ex );
				}
			}
			else
			{
				SoapFormatter soapFormatter = new SoapFormatter( null, new StreamingContext( StreamingContextStates.Persistence ) );
				soapFormatter.AssemblyFormat = FormatterAssemblyStyle.Simple;

				try
				{
					soapFormatter.Serialize( stream, streamer );
				}
				catch ( Exception ex )
				{
					throw new ApplicationException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_43" ), ex );
				}
			}
		}

		/// <summary>
		/// Writes each property whose ShouldSerialize check passes into the SerializationInfo,
		/// keyed by property name; properties at their defaults are not written. Callers need the
		/// serialization formatter permission demanded by the attribute.
		/// </summary>
		[ SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
		internal void SerializationHelper( SerializationInfo info, StreamingContext context )
		{
			if ( this.ShouldSerializeAppearance( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );

			if ( this.ShouldSerializeAppearances( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Appearances", this.appearances );

			if ( this.ShouldSerializeBorderStyle( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "BorderStyle", this.borderStyle );

			if ( this.ShouldSerializeGroupAppearance( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "GroupAppearance", this.groupAppearanceHolder );

			if ( this.ShouldSerializeGroupHeadersVisible( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "GroupHeadersVisible", this.groupHeadersVisible );

			if ( this.ShouldSerializeGroupHeaderMargins( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "GroupHeaderMargins", this.groupHeaderMargins );

			if ( this.ShouldSerializeGroups( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Groups", this.groups );

			if ( this.ShouldSerializeImageTransparentColor( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ImageTransparentColor", this.imageTransparentColor );

			if ( this.ShouldSerializeItems( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Items", this.items );

			if ( this.ShouldSerializeSubItemColumns( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "SubItemColumns", this.subItemColumns );

			if ( this.ShouldSerializeItemSettings( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ItemSettings", this.itemSettings );

			if ( this.ShouldSerializeMainColumn( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "MainColumn", this.mainColumn );

			if ( this.ShouldSerializeShowGroups( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ShowGroups", this.showGroups );

			if ( this.ShouldSerializeView( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "View", this.view );

			if ( this.ShouldSerializeViewSettingsDetails( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ViewSettingsDetails", this.viewSettingsDetails );

			if ( this.ShouldSerializeViewSettingsIcons( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ViewSettingsIcons", this.viewSettingsIcons );

			if ( this.ShouldSerializeViewSettingsList( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ViewSettingsList", this.viewSettingsList );

			if ( this.ShouldSerializeViewSettingsTiles( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ViewSettingsTiles", this.viewSettingsTiles );

			if ( this.ShouldSerializeViewSettingsThumbnails( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ViewSettingsThumbnails", this.viewSettingsThumbnails );

			if ( this.ShouldSerializeScrollbarSmallChangeVertical( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ScrollbarSmallChangeVertical", this.ScrollbarSmallChangeVertical );

			if ( this.ShouldSerializeScrollbarSmallChangeHorizontal( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ScrollbarSmallChangeHorizontal", this.ScrollbarSmallChangeHorizontal );

			if ( this.ShouldSerializeScrollBarLook( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ScrollBarLook", this.scrollBarLook );

			if ( this.ShouldSerializeNotificationBadgeSettings( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "NotificationBadgeSettings", this.notificationBadgeSettings );

			if ( this.ShouldSerializeGroupNotificationBadgeSettings( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "GroupNotificationBadgeSettings", this.groupNotificationBadgeSettings );
		}

		/// <summary>
		/// Detaches the handler from the current sub-objects, replaces every persisted field with
		/// the streamer's values, then hooks the new objects and gives them back their owner.
		/// </summary>
		internal void InitializeFrom( UltraListViewStreamer streamer )
		{
			this.UnHookDeserializingObjects( );

			this.appearances = streamer.appearances;
			this.appearanceHolder = streamer.appearanceHolder;
			this.borderStyle = streamer.borderStyle;
			this.groupAppearanceHolder = streamer.groupAppearanceHolder;
			this.groups = streamer.groups;
			this.groupHeaderMargins = streamer.groupHeaderMargins;
			this.groupHeadersVisible = streamer.groupHeadersVisible;
			this.imageTransparentColor = streamer.imageTransparentColor;
			this.items = streamer.items;
			this.itemSettings = streamer.itemSettings;
			this.mainColumn = streamer.mainColumn;
			this.showGroups = streamer.showGroups;
			this.view = streamer.view;
			this.subItemColumns = streamer.subItemColumns;
			this.viewSettingsDetails = streamer.viewSettingsDetails;
			this.viewSettingsIcons = streamer.viewSettingsIcons;
			this.viewSettingsList = streamer.viewSettingsList;
			this.viewSettingsTiles = streamer.viewSettingsTiles;
			this.viewSettingsThumbnails = streamer.viewSettingsThumbnails;
			this.notificationBadgeSettings = streamer.notificationBadgeSettings;
			this.groupNotificationBadgeSettings = streamer.groupNotificationBadgeSettings;

			this.HookupDeserializedObjects( );
		}

		/// <summary>
		/// Re-attaches deserialized objects: collections and settings get this control as owner
		/// through InitControl, items rebuild their sub-item references, and each object is hooked
		/// to the shared change handler.
		/// </summary>
		internal void HookupDeserializedObjects( )
		{
			if ( null != this.appearances )
				this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.appearanceHolder )
				this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.groupAppearanceHolder )
				this.groupAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.groups )
			{
				this.groups.InitControl( this );
				this.groups.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if ( null != this.items )
			{
				this.items.InitControl( this );
				this.items.InitializeSubItemReferences( );
				this.items.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if ( null != this.subItemColumns )
			{
				this.SubItemColumns.InitControl( this );
				this.subItemColumns.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if ( null != this.itemSettings )
			{
				this.ItemSettings.InitControl( this );
				this.itemSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if ( null != this.viewSettingsDetails )
			{
				this.viewSettingsDetails.InitControl( this );
				this.viewSettingsDetails.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if ( null != this.viewSettingsIcons )
			{
				this.viewSettingsIcons.InitControl( this );
				this.viewSettingsIcons.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if ( null != this.viewSettingsList )
			{
				this.viewSettingsList.InitControl( this );
				this.viewSettingsList.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if ( null != this.viewSettingsTiles )
			{
				this.viewSettingsTiles.InitControl( this );
				this.viewSettingsTiles.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if ( null != this.viewSettingsThumbnails )
			{
				this.viewSettingsThumbnails.InitControl( this );
				this.viewSettingsThumbnails.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if ( null != this.mainColumn )
			{
				this.mainColumn.InitControl( this );
				this.mainColumn.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if ( null != this.groupHeaderMargins )
				this.groupHeaderMargins.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.notificationBadgeSettings )
				this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.groupNotificationBadgeSettings )
				this.groupNotificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		/// <summary>
		/// Detaches the shared handler from the current sub-objects so they stop reporting changes
		/// before they are replaced.
		/// </summary>
		internal void UnHookDeserializingObjects( )
		{
			if ( null != this.appearances )
				this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if ( null != this.appearanceHolder )
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if ( null != this.groupAppearanceHolder )
				this.groupAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if ( null != this.groups )
				this.groups.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if ( null != this.items )
				this.items.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if ( null != this.subItemColumns )
				this.subItemColumns.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if ( null != this.itemSettings )
				this.itemSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if ( null != this.viewSettingsDetails )
				this.viewSettingsDetails.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if ( null != this.viewSettingsIcons )
				this.viewSettingsIcons.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if ( null != this.viewSettingsList )
				this.viewSettingsList.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if ( null != this.viewSettingsTiles )
				this.viewSettingsTiles.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if ( null != this.viewSettingsThumbnails )
				this.viewSettingsThumbnails.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if ( null != this.mainColumn )
				this.mainColumn.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if ( null != this.notificationBadgeSettings )
				this.notificationBadgeSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if ( null != this.groupNotificationBadgeSettings )
				this.groupNotificationBadgeSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
		}

		#endregion // Save / Load

		#region OnVisibleChanged

		/// <summary>
		/// Invoked when the visibility of the control is changed
		/// </summary>
		/// <param name="e"></param>
		protected override void OnVisibleChanged(EventArgs e)
		{
			// A visibility change can change measurements, so every cache is dirtied before the
			// base raises VisibleChanged.
			this.DirtyEverything( );

			base.OnVisibleChanged( e );
		}

		#endregion // OnVisibleChanged

		#region EndUpdate

		/// <summary>
		/// Performs cleanup and updates the component.
		/// </summary>
		/// <param name="invalidate">Determines whether the control should invalidate itself after calling EndUpdate</param>
		public override void EndUpdate(bool invalidate)
		{
			// OnPropertyChanged ignores changes while updating, so everything is dirtied before
			// the base ends the update and optionally invalidates.
			this.DirtyEverything( );

			base.EndUpdate( invalidate );
		}

		#endregion // EndUpdate

		#region OnItemStateChange

		/// <summary>
		/// Single-item form of the array overload below.
		/// </summary>
		internal void OnItemStateChange( UltraListViewItem item, ItemStates state )
		{
			this.OnItemStateChange( new UltraListViewItem[] { item }, state );
		}

		// Only the items whose state has changed need to be invalidated.
		//
		internal void OnItemStateChange( UltraListViewItem [] items, ItemStates state )
		{
			// Dirties the text size version of each listed item, skipping nulls; a null array
			// dirties the shared item text size version instead. While not updating, Selected and
			// Active changes also dirty the matching item elements; other states such as
			// HotTracking only bump versions.
			if ( null != items )
			{
				for ( int i = 0; i < items.Length; i++ )
				{
					UltraListViewItem item = items[i];

					if ( null != item )
						item.versionNumbers.DirtyVersionNumber( ref item.versionNumbers.TextSizeVersion );
				}
			}
			else
			{
				this.versionNumberManager.DirtyVersionNumber( ref this.versionNumberManager.ItemTextSizeVersion );
			}
			if (!this.IsUpdating)
			{
				if ( state == ItemStates.Selected || state == ItemStates.Active )
				{
					UltraListViewUIElement uiElement = this.UIElement;
					if ( null != uiElement )
						uiElement.DirtyAssociatedItemElements( items, true );
				}					
			}
		}

		#endregion // OnItemStateChange

		#region OnEnabledChanged

		/// <summary>
		/// Invoked when the Enabled property has changed.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnEnabledChanged( EventArgs e )
		{
			// Base handling first, then child elements are rebuilt to reflect the enabled look.
			base.OnEnabledChanged( e );			
			this.UIElement.DirtyChildElements( true );
		}

		#endregion // OnEnabledChanged

		#region OnColumnSorted

		/// <summary>
		/// Records that items need re-sorting and bumps the sort version; the sort itself is
		/// deferred until the visible items are rebuilt.
		/// </summary>
		internal void OnColumnSorted( UltraListViewColumnBase column )
		{
			this.Items.IsSortDirty = true;

			this.versionNumberManager.DirtyVersionNumber( ref this.versionNumberManager.GroupItemsSortCollectionVersion );			

			this.VisibleItems.IsDirty = true;
		}

		#endregion // OnColumnSorted

		#region Reposition Columns In Details View

		/// <summary>
		/// Repositions the specified column to the specified position. The column will
		/// be repositioned to the specified visible position if it's currently visible.
		/// Otherwise it will be hidden at the specified position.
		/// </summary>
		/// <param name="column">Column whose position is to be changed.</param>
		/// <param name="visiblePosition">The zero based position of the column in the DetailsView.</param>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void RepositionColumnInDetailsView( UltraListViewColumnBase column, int visiblePosition )
		{
			// Moves a visible column to a new visible position in details view. Example: visible
			// A,B,C,D and moving D to 1 gives A,D,B,C, with positions 0 to 3 reassigned and only D
			// passed true. An out-of-range position, such as -1, is set directly on the column. A
			// column not currently visible is left unchanged.
			VisibleColumnsCollection visibleColumns = this.VisibleColumns;
			int visibleCount = visibleColumns.Count;

			// If the passed in visible position is out of range then just set its visible position.
			//
			if ( visiblePosition < 0 || visiblePosition >= visibleCount )
			{
				column.SetVisiblePositionInDetailsView( visiblePosition, true );
				return;
			}

			if ( ! visibleColumns.Contains( column ) )
				return;

			// The reorder works on a copy, since reassigning positions can dirty and rebuild the
			// visible columns collection.
			List<UltraListViewColumnBase> list = new List<UltraListViewColumnBase>( visibleColumns.Count );
			for ( int i = 0; i < visibleCount; i++ )
				list.Add( visibleColumns[ i ] );

			// Remove the column from its current visible position and re-insert it at the
			// destination position.
			//
			list.Remove( column );
			list.Insert( visiblePosition, column );

			for ( int i = 0; i < visibleCount; i++ )
			{
				UltraListViewColumnBase c = list[ i ];
				bool updateVisiblePosInDetailsView = c == column;
				c.SetVisiblePositionInDetailsView( i, updateVisiblePosInDetailsView );
			}
		}

		#endregion // Reposition Columns In Details View

		#region OnAfterDeserialization

		/// <summary>
		/// After deserialization the main column and each sub-item column check that their editor
		/// matches their data type.
		/// </summary>
		private void OnAfterDeserialization( )
		{
			this.MainColumn.VerifyEditorAndDataType( );

			foreach ( UltraListViewSubItemColumn column in this.SubItemColumns )
				column.VerifyEditorAndDataType( );
		}

		#endregion // OnAfterDeserialization

		#region GetLassoSelectionManager

		/// <summary>
		/// Lasso selection belongs to the group container when groups are shown and to the item
		/// container otherwise; any other container, or a mismatch, gets null.
		/// </summary>
		internal LassoSelectionManager GetLassoSelectionManager( UIElement container )
		{
			bool showGroups = this.ShowGroupsResolved;
			
			if ( container is UltraListViewItemContainerUIElement && ! showGroups )
				return this.LassoSelectionManager;
			
			if ( container is UltraListViewGroupContainerUIElement && showGroups )
				return this.LassoSelectionManager;
   			
			return null;
		}

		#endregion // GetLassoSelectionManager

		#region GetScrollBarLookIfAllocated

		/// <summary>
		/// Returns the field without creating a look, unlike the ScrollBarLook property.
		/// </summary>
		internal ScrollBarLook GetScrollBarLookIfAllocated( )
		{
			return this.scrollBarLook;
		}
		#endregion //GetScrollBarLookIfAllocated

		#region OnMouseEnterElement

		/// <summary>
		/// Invoked when the mouse enters an element.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseEnterElement(UIElementEventArgs e)
		{
			// The base raises MouseEnterElement only when the event manager allows that event.
			if ( this.EventManager.CanFireEvent( UltraListViewEventIds.MouseEnterElement )  )
				base.OnMouseEnterElement(e);
		}
		#endregion //OnMouseEnterElement

		#region OnMouseLeaveElement

		/// <summary>
		/// Invoked when the mouse leaves an element.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseLeaveElement(UIElementEventArgs e)
		{
			if ( this.EventManager.CanFireEvent( UltraListViewEventIds.MouseLeaveElement )  )
				base.OnMouseLeaveElement(e);
		}
		#endregion //OnMouseLeaveElement

		#endregion // Internal / Private Methods

		#endregion // Methods

		#region On<...>

		/// <summary>
		/// Fires the ItemActivating event.
		/// </summary>
		/// <param name="e">A ItemActivatingEventArgs that contains the event data</param>
		protected internal virtual void OnItemActivating( ItemActivatingEventArgs e )
		{
			// Fetches the delegate stored under the same key the ItemActivating add and remove
			// accessors use; with no subscribers nothing is called.
			ItemActivatingEventHandler eventDelegate = (ItemActivatingEventHandler)this.Events[ UltraListViewEventManager.EVENT_ITEMACTIVATING ];
			
			if ( eventDelegate != null )
				eventDelegate( this, e );
		}
		

		/// <summary>
		/// Fires the ItemActivated event.
		/// </summary>
		/// <param name="e">A ItemActivatedEventArgs that contains the event data</param>
		protected internal virtual void OnItemActivated( ItemActivatedEventArgs e )
		{
			ItemActivatedEventHandler eventDelegate = (ItemActivatedEventHandler)this.Events[ UltraListViewEventManager.EVENT_ITEMACTIVATED ];
			
			if ( eventDelegate != null )
				eventDelegate( this, e );
		}
		

		/// <summary>
		/// Fires the ItemCheckStateChanging event.
		/// </summary>
		/// <param name="e">A ItemCheckStateChangingEventArgs that contains the event data</param>
		protected internal virtual void OnItemCheckStateChanging( ItemCheckStateChangingEventArgs e )
		{
			ItemCheckStateChangingEventHandler eventDelegate = (ItemCheckStateChangingEventHandler)this.Events[ UltraListViewEventManager.EVENT_ITEMCHECKSTATECHANGING ];
			
			if ( eventDelegate != null )
				eventDelegate( this, e );
		}

	
		/// <summary>
		/// Fires the ItemCheckStateChanged event.
		/// </summary>
		/// <param name="e">A ItemCheckStateChangedEventArgs that contains the event data</param>
		protected internal virtual void OnItemCheckStateChanged( ItemCheckStateChangedEventArgs e )
		{
			ItemCheckStateChangedEventHandler eventDelegate = (ItemCheckStateChangedEventHandler)this.Events[ UltraListViewEventManager.EVENT_ITEMCHECKSTATECHANGED ];
			
			if ( eventDelegate != null )
				eventDelegate( this, e );
		}
		

		/// <summary>
		/// Fires the ItemSelectionChanging event.
		/// </summary>
		/// <param name="e">A ItemSelectionChangingEventArgs that contains the event data</param>
		protected internal virtual void OnItemSelectionChanging( ItemSelectionChangingEventArgs e )
		{
			ItemSelectionChangingEventHandler eventDelegate = (ItemSelectionChangingEventHandler)this.Events[ UltraListViewEventManager.EVENT_ITEMSELECTIONCHANGING ];
			
			if ( eventDelegate != null )
				eventDelegate( this, e );
		}
		

		/// <summary>
		/// Fires the ItemSelectionChanged event.
		/// </summary>
		/// <param name="e">A ItemSelectionChangedEventArgs that contains the event data</param>
		protected internal virtual void OnItemSelectionChanged( ItemSelectionChangedEventArgs e )
		{
			ItemSelectionChangedEventHandler eventDelegate = (ItemSelectionChangedEventHandler)this.Events[ UltraListViewEventManager.EVENT_ITEMSELECTIONCHANGED ];
			
			if ( eventDelegate != null )
				eventDelegate( this, e );
		}
		

		/// <summary>
		/// Fires the ItemDoubleClick event.
		/// </summary>
		/// <param name="e">A ItemDoubleClickEventArgs that contains the event data</param>
		protected internal virtual void OnItemDoubleClick( ItemDoubleClickEventArgs e )
		{
			ItemDoubleClickEventHandler eventDelegate = (ItemDoubleClickEventHandler)this.Events[ UltraListViewEventManager.EVENT_ITEMDOUBLECLICK ];
			
			if ( eventDelegate != null )
				eventDelegate( this, e );	
		}

		
		/// <summary>
		/// Fires the ItemEnteringEditModeEvent event.
		/// </summary>
		protected internal virtual void OnItemEnteringEditMode( ItemEnteringEditModeEventArgs e )
		{
			ItemEnteringEditModeEventHandler eventDelegate = (ItemEnteringEditModeEventHandler)this.Events[ UltraListViewEventManager.EVENT_ITEMENTERINGEDITMODE ];
			
			if ( eventDelegate != null )
				eventDelegate( this, e );
		}


		/// <summary>
		/// Fires the ItemEnteredEditMode event.
		/// </summary>
		protected internal virtual void OnItemEnteredEditMode( ItemEnteredEditModeEventArgs e )
		{
			ItemEnteredEditModeEventHandler eventDelegate = (ItemEnteredEditModeEventHandler)this.Events[ UltraListViewEventManager.EVENT_ITEMENTEREDEDITMODE ];
			
			if ( eventDelegate != null )
				eventDelegate( this, e );
		}		


		/// <summary>
		/// Fires the ItemExitingEditMode event.
		/// </summary>
		protected internal virtual void OnItemExitingEditMode( ItemExitingEditModeEventArgs e )
		{
			ItemExitingEditModeEventHandler eventDelegate = (ItemExitingEditModeEventHandler)this.Events[ UltraListViewEventManager.EVENT_ITEMEXITINGEDITMODE ];
			
			if ( eventDelegate != null )
				eventDelegate( this, e );
		}
		

		/// <summary>
		/// Fires the ItemExitedEditMode event.
		/// </summary>
		protected internal virtual void OnItemExitedEditMode( ItemExitedEditModeEventArgs e )
		{
			ItemExitedEditModeEventHandler eventDelegate = (ItemExitedEditModeEventHandler)this.Events[ UltraListViewEventManager.EVENT_ITEMEXITEDEDITMODE ];
			
			if ( eventDelegate != null )
				eventDelegate( this, e );
		}

		/// <summary>
		/// Fires the ToolTipDisplaying event.
		/// </summary>
		/// <param name="e">A ToolTipDisplayingEventArgs that contains the event data</param>
		protected internal virtual void OnToolTipDisplaying( ToolTipDisplayingEventArgs e )
		{
			ToolTipDisplayingEventHandler eventDelegate = (ToolTipDisplayingEventHandler)this.Events[ UltraListViewEventManager.EVENT_TOOLTIPDISPLAYING ];
			
			if ( null != eventDelegate )
				eventDelegate( this, e );
		}

		/// <summary>
		/// Fires the ViewChanged event.
		/// </summary>
		/// <param name="e">A EventArgs that contains the event data</param>
		protected internal virtual void OnViewChanged( EventArgs e )
		{
			EventHandler eventDelegate = (EventHandler)this.Events[ UltraListViewEventManager.EVENT_VIEWCHANGED ];
			
			if ( eventDelegate != null )
				eventDelegate( this, e );
		}

		/// <summary>
		/// Fires the ColumnMoving event.
		/// </summary>
		/// <param name="e">A ColumnMovingEventArgs that contains the event data</param>
		protected internal virtual void OnColumnMoving( ColumnMovingEventArgs e )
		{
			ColumnMovingEventHandler eventDelegate = (ColumnMovingEventHandler)this.Events[ UltraListViewEventManager.EVENT_COLUMNMOVING ];
			
			if ( eventDelegate != null )
				eventDelegate( this, e );
		}

		/// <summary>
		/// Fires the ColumnMoved event.
		/// </summary>
		/// <param name="e">A ColumnMovedEventArgs that contains the event data</param>
		protected internal virtual void OnColumnMoved( ColumnMovedEventArgs e )
		{
			ColumnMovedEventHandler eventDelegate = (ColumnMovedEventHandler)this.Events[ UltraListViewEventManager.EVENT_COLUMNMOVED ];
			
			if ( eventDelegate != null )
				eventDelegate( this, e );
		}

		/// <summary>
		/// Fires the ColumnResizing event.
		/// </summary>
		/// <param name="e">A ColumnResizingEventArgs that contains the event data</param>
		protected internal virtual void OnColumnResizing( ColumnResizingEventArgs e )
		{
			ColumnResizingEventHandler eventDelegate = (ColumnResizingEventHandler)this.Events[ UltraListViewEventManager.EVENT_COLUMNRESIZING ];

			if ( eventDelegate != null )
				eventDelegate( this, e );
		}

		/// <summary>
		/// Fires the ColumnResized event.
		/// </summary>
		/// <param name="e">A ColumnResizedEventArgs that contains the event data</param>
		protected internal virtual void OnColumnResized( ColumnResizedEventArgs e )
		{
			ColumnResizedEventHandler eventDelegate = (ColumnResizedEventHandler)this.Events[ UltraListViewEventManager.EVENT_COLUMNRESIZED ];

			if ( eventDelegate != null )
				eventDelegate( this, e );
		}

		/// <summary>
		/// Fires the ColumnSorting event.
		/// </summary>
		/// <param name="e">A ColumnSortingEventArgs that contains the event data</param>
		protected internal virtual void OnColumnSorting( ColumnSortingEventArgs e )
		{
			ColumnSortingEventHandler eventDelegate = (ColumnSortingEventHandler)this.Events[ UltraListViewEventManager.EVENT_COLUMNSORTING ];

			if ( eventDelegate != null )
				eventDelegate( this, e );
		}

		/// <summary>
		/// Fires the ColumnSorted event.
		/// </summary>
		/// <param name="e">A ColumnSortedEventArgs that contains the event data</param>
		protected internal virtual void OnColumnSorted( ColumnSortedEventArgs e )
		{
			ColumnSortedEventHandler eventDelegate = (ColumnSortedEventHandler)this.Events[ UltraListViewEventManager.EVENT_COLUMNSORTED ];

			if ( eventDelegate != null )
				eventDelegate( this, e );
		}

		/// <summary>
		/// Fires the EditError event.
		/// </summary>
		/// <param name="e">A EditErrorEventArgs that contains the event data</param>
		protected internal virtual void OnEditError( EditErrorEventArgs e )
		{
			EditErrorEventHandler eventDelegate = (EditErrorEventHandler)this.Events[ UltraListViewEventManager.EVENT_EDITERROR ];

			if ( null != eventDelegate )
				eventDelegate( this, e );
		}

		#endregion // On<...>

		#region Interfaces implementation

		#region ISupoortInitialize interface

		/// <summary>
		/// Sets the initializing flag, so property changes during designer initialization only
		/// dirty caches, then calls the overridable hook.
		/// </summary>
		void ISupportInitialize.BeginInit( )
		{
			this.initializing = true;
			this.OnBeginInit();
		}

		/// <summary>
		/// Items initialize their sub items while the flag is still set, then the flag is cleared,
		/// everything is dirtied once and the end hook runs.
		/// </summary>
		void ISupportInitialize.EndInit( )
		{
			if ( null != this.items )
				this.items.InitializeSubItems( );

			this.initializing = false;

			this.DirtyEverything( );

			this.OnEndInit( );
		}

		/// <summary>
		/// Called on begin init.
		/// </summary>
		protected virtual void OnBeginInit()
		{
		}

		/// <summary>
		/// Called on end init.
		/// </summary>
		protected virtual void OnEndInit()
		{
		}

		/// <summary>
		/// Returns true if the control is being initialized.
		/// </summary>
		internal bool Initializing
		{
			get
			{
				return this.initializing;
			}
		}

		#endregion // ISupoortInitialize interface

		#region IListViewDesignInfo interface

		/// <summary>
		/// Returns every sub-item column plus the main column, ordered by their visible position in
		/// the given view.
		/// </summary>
		UltraListViewColumnBase [] IListViewDesignInfo.GetColumns( UltraListViewStyle viewStyle )
		{
			ArrayList columns = new ArrayList( this.SubItemColumns );
			columns.Add( this.MainColumn );
			columns.Sort( new ColumnVisiblePositionComparer( viewStyle ) );
			UltraListViewColumnBase [] retValue = new UltraListViewColumnBase[ columns.Count ];
			columns.CopyTo( retValue, 0 );
			return retValue;
		}

		int IListViewDesignInfo.GetColumnWidthResolved( UltraListViewColumnBase listColumn )
		{
			// Reports the resolved width, which includes inherited defaults, rather than a raw
			// property.
			return listColumn.SettingsResolved.Width;
		}

		#endregion // IListViewDesignInfo interface

		#endregion // Interfaces implementation

		#region Disposal
		
		/// <summary>
		/// Called during dispose operations.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// Marks disposal in progress, then unhooks, disposes and clears each owned sub-object,
			// closes the default images and their streams, and disposes scroll, editor, tooltip,
			// license, timer and badge helpers. The flag is reset in a finally block before the
			// base is disposed.
			try
			{
				this.isDisposing = true;
				if ( disposing )
				{
					if ( null != this.items )
					{
						// Each collection or settings object is unhooked before it is disposed, so
						// the handler is already detached from it.
						this.items.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.items.Dispose( );
						this.items = null;
					}

					if ( null != this.groups )
					{
						this.groups.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.groups.Dispose( );
						this.groups = null;
					}

					if ( null != this.subItemColumns )
					{
						this.subItemColumns.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.subItemColumns.Dispose( );
						this.subItemColumns = null;
					}

					if ( null != this.itemSettings )
					{
						this.itemSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.itemSettings.Dispose( );
						this.itemSettings = null;
					}

					if ( null != this.viewSettingsDetails )
					{
						this.viewSettingsDetails.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.viewSettingsDetails.Dispose( );
						this.viewSettingsDetails = null;
					}

					if ( null != this.viewSettingsIcons )
					{
						this.viewSettingsIcons.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.viewSettingsIcons.Dispose( );
						this.viewSettingsIcons = null;
					}

					if ( null != this.viewSettingsTiles )
					{
						this.viewSettingsTiles.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.viewSettingsTiles.Dispose( );
						this.viewSettingsTiles = null;
					}

					if ( null != this.viewSettingsList )
					{
						this.viewSettingsList.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.viewSettingsList.Dispose( );
						this.viewSettingsList = null;
					}

					if ( null != this.viewSettingsThumbnails )
					{
						this.viewSettingsThumbnails.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.viewSettingsThumbnails.Dispose( );
						this.viewSettingsThumbnails = null;
					}

					if ( null != this.mainColumn )
					{
						this.mainColumn.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.mainColumn.Dispose( );
						this.mainColumn = null;
					}

					if ( null != this.mainElement )
					{
						this.mainElement.Dispose( );
						this.mainElement = null;
					}

					if ( null != this.defaultEditor )
					{
						this.defaultEditor.Dispose( );
						this.defaultEditor = null;
					}

					if ( null != this.defaultImages )
					{
						int i;

						for( i = 0; i < this.defaultImages.Length; i ++ )
						{
							Image defaultImage = this.defaultImages[ i ];
							if ( defaultImage != null )
							{
								defaultImage.Dispose( );
								defaultImage = null;
							}
						}

						this.defaultImages = null;
					}

					if ( null != this.defaultImageStreams )
					{
						int i;
						for( i = 0; i < this.defaultImageStreams.Length; i ++ )
						{
							Stream defaultImageStream = this.defaultImageStreams[ i ];
							if ( defaultImageStream != null )
							{
								defaultImageStream.Close();
								defaultImageStream = null;
							}
						}

						this.defaultImageStreams = null;
					}

					if ( null != this.scrollManager )
					{
						// Only the two scroll bar infos are disposed; the manager itself is just
						// dropped.
						this.scrollManager.HScrollBarInfo.Dispose( );
						this.scrollManager.VScrollBarInfo.Dispose( );
						this.scrollManager = null;
					}

                    if ( null != this.embeddableEditorManager )
                    {
						this.embeddableEditorManager.OnDispose();
                        this.embeddableEditorManager = null;
                    }

                    // The tooltip is disposed and the manager dropped, so the next TooltipManager
                    // read creates a new one.
                    if ( null != this.toolTipManager )
                    {
						// Unhook the tooltip from the control; it will need to be recreated.
						//
                        this.toolTipManager.ToolTip.Dispose( );                        
						this.toolTipManager = null;
                    }

					if ( null != this.license )
					{
						this.license.Dispose( );
						this.license = null;
					}

					if ( null != this.scrollBarLook )
					{
						this.scrollBarLook.Dispose( );
						this.scrollBarLook = null;
					}

					if ( null != this.bringActiveItemIntoViewTimer )
					{
						this.bringActiveItemIntoViewTimer.Dispose( );
						this.bringActiveItemIntoViewTimer = null;
					}

                    if (this.notificationBadgeSettings != null)
                    {
                        this.notificationBadgeSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                        this.notificationBadgeSettings.Dispose();
                        this.notificationBadgeSettings = null;
                    }
                    if (this.groupNotificationBadgeSettings != null)
                    {
                        this.groupNotificationBadgeSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                        this.groupNotificationBadgeSettings.Dispose();
                        this.groupNotificationBadgeSettings = null;
                    }

                    if (this.groupNotificationSettingsProxy != null)
                    {
                        this.groupNotificationSettingsProxy.Dispose();
                        this.groupNotificationSettingsProxy = null;
                    }

				}
			}
			finally
			{
				this.isDisposing = false;				
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// True during this class's Dispose as well as during or after the base disposal; the
		/// bring-into-view timer checks it before touching the control.
		/// </summary>
		internal bool IsDisposingOrDisposed 
		{
			get
			{
				return this.isDisposing || this.Disposing || this.IsDisposed;
			}
		}
		
		#endregion // Disposal

		#region Special properties

        #region About

		/// <summary>
		/// Show the 'About' dialog 
		/// </summary>
		/// <returns></returns>
		[DesignOnly(true)]
        [LocalizedDescription("LD_UltraListView_P_About")]
		[LocalizedCategory("LC_Design")]		
        [EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ParenthesizePropertyName(true)]
		[Editor(typeof(AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]		
		public object About { get { return null; } }
        
		#endregion // About

		#endregion // Special properties

		#region IUltraLicensedComponent Interface Implementation

		/// <summary>
		/// Explicit implementation exposing the license from the constructor, null when validation
		/// found no license file.
		/// </summary>
		UltraLicense IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}

		#endregion // IUltraLicensedComponent Interface Implementation		

		#region ISelectionManager Interface Implementation

		/// <summary>
		/// No vertical drag scrolling while a column is being dragged. When the mouse is above or
		/// below the no-scroll area, the timer interval is based on the distance outside it; for
		/// example with top 20, bottom 300 and the mouse at 340, the offset is 40.
		/// </summary>
		bool ISelectionManager.DoesDragNeedScrollVertical( Point mouseLocation, ref int timerInterval )
		{
			if ( null != columnDragManager && this.columnDragManager.IsDragInProgress )
				return false;

			Rectangle rect = this.SelectionManager.NoDragScrollArea;

			if ( mouseLocation.Y > rect.Bottom || mouseLocation.Y < rect.Top )
			{
				// Set the passed in timer interval based on how far out the mouse is. 
				// Farther the mouse is away from the boundary, faster the client area 
				// will be scrolled.
				//
				int offset = mouseLocation.Y > rect.Bottom ? 
					mouseLocation.Y - rect.Bottom : rect.Top - mouseLocation.Y;
				timerInterval = this.SelectionManager.GetDragScrollTimerInterval( Orientation.Vertical, offset );
				return true;
			}

			return false;

		}

		/// <summary>
		/// Scrolls one small step left when the mouse is left of the no-scroll area, otherwise one
		/// small step right.
		/// </summary>
		void ISelectionManager.DoDragScrollHorizontal( int timerInterval )
		{
			// Since the dragging is done in a window hook, we need to convert the point
			// to the control's coordinates since we're using that rectangle below.
			//
			Point pt = PointToClient( Control.MousePosition );

			Rectangle viewableRect = this.SelectionManager.NoDragScrollArea;
			ScrollEventType stype = pt.X < viewableRect.Left ? 
				ScrollEventType.SmallDecrement : ScrollEventType.SmallIncrement;

			this.ScrollManager.Scroll( Orientation.Horizontal, stype );
		}

		/// <summary>
		/// A mouse up that ends on a selected column sorts by it when sorting is allowed for that
		/// column.
		/// </summary>
		void ISelectionManager.OnMouseUp( ref MouseMessageInfo msginfo )
		{
			UltraListViewColumnBase column = this.SelectionManager.SelectedColumn;

			if ( null != column && column.SettingsResolved.AllowSorting )
			{
				column.SortHelper( );
			}
		}

		Control ISelectionManager.GetControl( )
		{
			return this;
		}

		/// <summary>
		/// Column headers are never unselected but report success; items are deselected through the
		/// selection manager.
		/// </summary>
		bool ISelectionManager.UnselectItem( ISelectableItem item, bool forceToggle )
		{
			UltraListViewColumnBase column = item as UltraListViewColumnBase;

			if ( null != column )
				return true;

			return this.SelectionManager.DeselectItem( item as UltraListViewItem, forceToggle );
		}

		/// <summary>
		/// Clamps the point into the item area below the header, inset by item spacing in iconic
		/// views, then returns the item under that point anywhere within its bounds. Example: a
		/// rect from 0 to 400 wide, spacing 10 and a point at x 450 becomes x 390. Columns have no
		/// nearest item.
		/// </summary>
		ISelectableItem ISelectionManager.ItemNearestPoint( Point point, ISelectableItem item )
		{
			UltraListViewColumnBase column = item as UltraListViewColumnBase;

			if ( null != column )
				return null;

			Point tmpPoint = point;
			Rectangle rect = this.UIElement.RectInsideBorders;

			rect.Y += this.Metrics.ColumnHeaderAreaHeight;

			rect.Size = this.Metrics.ItemViewableAreaSize;

			Size itemSpacing = this.IsViewIconic ? this.ItemSettingsResolved.Spacing : Size.Empty;
			// Check if the given point is valid within our doc area.
			//
			if ( tmpPoint.X < rect.Left )
				tmpPoint.X = rect.Left + itemSpacing.Width;
			else if ( tmpPoint.X > rect.Right )
				tmpPoint.X = rect.Right - itemSpacing.Width;

			if ( tmpPoint.Y < rect.Top )
				tmpPoint.Y = rect.Top + itemSpacing.Height;
			else if ( tmpPoint.Y > rect.Bottom )
				tmpPoint.Y = rect.Bottom - itemSpacing.Height;

			// Find the nearest item.
			//
			UltraListViewItem retItem = this.ItemFromPointHelper( tmpPoint, false );

			return retItem;
		}

		bool ISelectionManager.IsItemSelectableWithCurrentSelection( ISelectableItem item )
		{
			UltraListViewColumnBase column = item as UltraListViewColumnBase;

			if ( null != column )
				return false;

			return true;
		}

		/// <summary>
		/// Column headers report success without selecting. An item from another control's
		/// collection is refused. A lasso starts at the current mouse position; any other item goes
		/// to the selection manager.
		/// </summary>
		bool ISelectionManager.SelectItem( ISelectableItem item, bool forceToggle )
		{
			UltraListViewColumnBase column = item as UltraListViewColumnBase;

			if ( null != column )
				return true;

			UltraListViewItem dataRow = item as UltraListViewItem;
			if ( null != dataRow && dataRow.ItemsCollection != this.Items )
				return false;

			LassoSelectionManager lassoManager = item as LassoSelectionManager;

			if ( lassoManager != null )
			{
				Point clientPoint = this.PointToClient( Control.MousePosition );
				return lassoManager.Initialize( clientPoint );
			}

			return this.SelectionManager.SelectItem( item as UltraListViewItem, 
				forceToggle, true );
		}

		void ISelectionManager.ClearInitialSelection( )
		{
			this.SelectionManager.InitialSelection.Clear( );
		}
		
		void ISelectionManager.TranslateItem( ref ISelectableItem item )
		{
			// Not supporting cell selection in this implementation so not doing anything.
			//
		}

		ISelectableItem ISelectionManager.GetPivotItem( ISelectableItem item )
		{
			UltraListViewColumnBase column = item as UltraListViewColumnBase;

			if ( null != column )
				return null;
			
			return this.SelectionManager.PivotItem;
		}

		void ISelectionManager.EnterSnakingMode( ISelectableItem item )
		{
			// Not supporting cell selection in this implementation so not doing anything.
			//
		}
		
		/// <summary>
		/// Columns report success without a range; a lasso never range-selects.
		/// </summary>
		bool ISelectionManager.SelectRange( ISelectableItem item, bool forceToggle )
		{
			UltraListViewColumnBase column = item as UltraListViewColumnBase;

			if ( null != column )
				return true;

			if ( item is LassoSelectionManager )
				return false;
				
			return this.SelectionManager.SelectRange( item as UltraListViewItem, 
				forceToggle, false, true );
		}

		/// <summary>
		/// Returning true for a column that cannot move lets the selection code treat the click as
		/// final, so sorting proceeds on mouse up.
		/// </summary>
		bool ISelectionManager.ActivateItem( ISelectableItem item )
		{
			UltraListViewColumnBase column = item as UltraListViewColumnBase;

			if ( null != column )
			{
				// It's important to return true here if AllowMoving so the SelectionManager
				// will know to return so column drag stuff has a chance to do drag stuff.
				// Otherwise SelectionManager will process sorting of columns since
				// it will think it's a select operation.
				//
				return ! column.SettingsResolved.AllowMoving;
			}

			if ( item is LassoSelectionManager )
				return false;

			UltraListViewItem listItem = item as UltraListViewItem;
			UltraListViewItem activeItem = this.ActiveItem;

			// Ignore click events on items while the item is in edit mode.
			//
			if ( listItem != activeItem && null != activeItem && activeItem.IsInEditMode )
				return true;

			bool retValue = this.SetActiveItem( listItem, false, true );

			// The active item needs to be brought into view after the selection manager
			// is done processing the click event because the mouse capture is started
			// as part of the click processing.
			// 
			this.BringActiveItemIntoViewTimer.Start( listItem );
			
			// We are returning false here to let the default click processing logic
			// continue. If we return true then we will have to replicate the algorithm
			// of the default one where it decides whether to start drag-selection or 
			// drag move of the items.
			//
			return ! retValue;
		}

		/// <summary>
		/// Columns that can move or sort use single selection, others none; the lasso uses extended
		/// auto-drag selection; items use the filter when set, otherwise the selection manager's
		/// strategy.
		/// </summary>
		ISelectionStrategy ISelectionManager.GetSelectionStrategy( ISelectableItem item )
		{
			UltraListViewColumnBase column = item as UltraListViewColumnBase;

			if ( null != column )
			{
				return ( column.SettingsResolved.AllowMoving || column.SettingsResolved.AllowSorting ) ?
					new SelectionStrategySingle( this ) : null;
			}
			
			if ( item is LassoSelectionManager )
				return new SelectionStrategyExtendedAutoDrag( this, false );

			if ( null != this.ItemSelectionStrategyFilter )
				return this.ItemSelectionStrategyFilter.GetSelectionStrategy( item );									
			else
				return this.SelectionManager.SelectionStrategy;
		}

		/// <summary>
		/// Implemented as a range selection with the third argument true; columns report success.
		/// </summary>
		bool ISelectionManager.UnselectRange( ISelectableItem item, bool forceToggle )
		{
			UltraListViewColumnBase column = item as UltraListViewColumnBase;

			if ( null != column )
				return true;
			
			return this.SelectionManager.SelectRange( item as UltraListViewItem, 
				forceToggle, true, true );
		}

		/// <summary>
		/// Snapshots the current selection for the selection code; ignored for columns.
		/// </summary>
		void ISelectionManager.SetInitialSelection( ISelectableItem item )
		{
			UltraListViewColumnBase column = item as UltraListViewColumnBase;

			if ( null != column )
				return;
			
			this.SelectionManager.InitialSelection.InitializeFrom( this.SelectedItems );
		}

		void ISelectionManager.SetPivotItem( ISelectableItem item, bool isRangeSelect )
		{
			UltraListViewColumnBase column = item as UltraListViewColumnBase;

			if ( null != column )
				return;

			// A pivot item that is no longer visible counts as no pivot, so a new one can be set.
			ISelectableItem tmpPivotItem = this.GetSelectionManager( ).GetPivotItem( item );
			
			UltraListViewItem tmpPivotListItem = tmpPivotItem as UltraListViewItem;
			if ( null != tmpPivotListItem && ! tmpPivotListItem.Visible )
				tmpPivotItem = null;

			// According to Windows standard, when the user chooses Shift+Click, the selection
			// range is always relative to the anchor item rather than the currently active item.
			// Thus when we have drag-selection using Shift key, we shouldn't change the anchor
			// hence the check below.
			//
			if ( isRangeSelect && null != tmpPivotItem )
				return;

			this.SelectionManager.PivotItem = item as UltraListViewItem;
		}

		/// <summary>
		/// Scrolls one small step up when the mouse is above the no-scroll area, otherwise one
		/// small step down.
		/// </summary>
		void ISelectionManager.DoDragScrollVertical( int timerInterval )
		{
			// Since the dragging is done in a window hook, we need to convert the point
			// to the control's coordinates since we're using that rectangle below.
			//
			Point pt = PointToClient( Control.MousePosition );

			Rectangle viewableRect = this.SelectionManager.NoDragScrollArea;
			ScrollEventType stype = pt.Y < viewableRect.Top ? 
				ScrollEventType.SmallDecrement : ScrollEventType.SmallIncrement;

			this.ScrollManager.Scroll( Orientation.Vertical, stype );
		}

		/// <summary>
		/// Starts a column drag when the column may move; otherwise only a lasso can start a drag.
		/// </summary>
		bool ISelectionManager.OnDragStart( ISelectableItem item, Point mousePosition )
		{
			UltraListViewColumnBase column = item as UltraListViewColumnBase;

			if ( null != column && column.SettingsResolved.AllowMoving )						
				return this.ColumnDragManager.StartColumnDrag( mousePosition );
                						
			LassoSelectionManager lassoManager = item as LassoSelectionManager;

			return ( lassoManager != null ) && lassoManager.OnDragStart( ); 
		}

		/// <summary>
		/// Forwards the move to an active column drag and to an active lasso, in that order.
		/// </summary>
		void ISelectionManager.OnDragMove( ref MouseMessageInfo msgInfo )
		{
			Point pt = new Point( msgInfo.X, msgInfo.Y );

			if ( this.ColumnDragManager.IsDragInProgress )		
				this.ColumnDragManager.OnColumnDragMove( pt );								

			if ( this.lassoSelectionManager != null && this.lassoSelectionManager.IsActive )
            {
                Point point = new Point( msgInfo.X, msgInfo.Y );
                lassoSelectionManager.OnDragMove( point );
            }
		}

		/// <summary>
		/// Ends an active column drag and an active lasso, passing along whether the drag was
		/// cancelled.
		/// </summary>
		void ISelectionManager.OnDragEnd( bool cancelled )
		{
			if ( this.ColumnDragManager.IsDragInProgress )
				this.ColumnDragManager.EndColumnDrag( cancelled );
							
			if ( this.lassoSelectionManager != null && this.lassoSelectionManager.IsActive )             
				this.lassoSelectionManager.OnDragEnd( cancelled );			
		}

		bool ISelectionManager.IsMaxSelectedItemsExceeded( ISelectableItem item )
		{
			// The control doesn't support a maximum number of selected items.
			// 
			return false;
		}

		/// <summary>
		/// Horizontal counterpart of the vertical check, without the column drag exemption; the
		/// offset is the distance left of or right of the no-scroll area.
		/// </summary>
		bool ISelectionManager.DoesDragNeedScrollHorizontal( Point mouseLocation, ref int timerInterval )
		{
			Rectangle rect = this.SelectionManager.NoDragScrollArea;

			if ( mouseLocation.X > rect.Right || mouseLocation.X < rect.Left )
			{
				// Set the passed in timer interval based on how far out the mouse is. 
				// Farther the mouse is away from the boundary, faster the client area 
				// will be scrolled.
				//
				int offset = mouseLocation.X > rect.Right ? 
					mouseLocation.X - rect.Right : rect.Left - mouseLocation.X;
				timerInterval = this.SelectionManager.GetDragScrollTimerInterval( Orientation.Horizontal, offset );
				return true;
			}

			return false;
		}

		#endregion // ISelectionManager Interface Implementation

		#region ComponentRoleBase


        /// <summary>
        /// Returns a new <see cref="ComponentRole"/> object that will be used for defining the properties
        /// that can used in the app styling.
        /// </summary>
        /// <returns>New ListViewComponentRole object</returns>
        protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
        {
            // The role created here supplies the resolution order and style roles used by the
            // appearance and border resolvers.
            return new UltraListViewRole(this);
        }

		/// <summary>
		/// A new application style can change any resolved value, so every cache is dirtied.
		/// </summary>
		internal void OnApplicationStyleChanged()
		{
			this.DirtyEverything();
		}
		#endregion // ComponentRoleBase

		#region Accessibility support

		/// <summary>
		/// Raises the accessibility event in a separate method to catch cases where the handle
		/// is recreated while adjusting to state changes in the accessibility object
		/// </summary>
		internal void AccessibilityNotifyClientsInternal(AccessibleEvents accEvent, int childID)
		{
			// Notifications are dropped once the control is disposing or has no window handle, and
			// Focus events are dropped while the control is not focused.
			if (this.IsDisposed || this.Disposing || !this.IsHandleCreated)
				return;

			// Don't report focus when the control doesn't have focus.
			if (accEvent == AccessibleEvents.Focus && !this.Focused)
				return;

			this.AccessibilityNotifyClients(accEvent, childID);
		}

		/// <summary>
		/// Returns an instance of the control's accessibility instance for this instance
		/// </summary>
		/// <returns></returns>
		protected override System.Windows.Forms.AccessibleObject CreateAccessibilityInstance()
		{
            return CreateAccessibilityInstance(this);
		}

        /// <summary>
        /// Returns an object that provides accessibility services for the control or one of its elements.
        /// </summary>
        /// <param name="relatedObject">Related object for which accessibility instance will be returned.</param>
        /// <returns></returns>
        protected internal virtual System.Windows.Forms.AccessibleObject CreateAccessibilityInstance(object relatedObject)
        {
            // Picks the accessible object for the control, an item, a column or a group by type;
            // any other object returns null.
            if (relatedObject is UltraListView)
                return new ListViewAccessibleObject((UltraListView)relatedObject);
            else if (relatedObject is UltraListViewItem)
                return new UltraListViewItem.ListViewItemAccessibleObject((UltraListViewItem)relatedObject).AccessibleObject;
            else if (relatedObject is UltraListViewColumnBase)
                return new UltraListViewColumnBase.ColumnHeaderAccessibleObject((UltraListViewColumnBase)relatedObject).AccessibleObject;
            else if (relatedObject is UltraListViewGroup)
                return new UltraListViewGroup.HeaderAccessibleObject((UltraListViewGroup)relatedObject).AccessibleObject;
            else
                return null;
        }
		
		/// <summary>
		/// Column headers exist as accessible children only in details view; elsewhere the count is
		/// 0.
		/// </summary>
		internal int GetVisibleColumnHeaderCount( )
		{
			if ( this.View != UltraListViewStyle.Details )
				return 0;

			return this.VisibleColumns.Count;
		}
		
		#endregion // Accessibility support

		#region IValidatorClient Interface Implementation

		/// <summary>
		/// Reports to the validator support that this control can be validated.
		/// </summary>
		bool IValidatorClient.IsValidatorSupported =>
			true;

		#endregion // IValidatorClient Interface Implementation

		#region Touch Support

		#region Utility Methods

		internal int AdjustForTouchMode(int extent)
		{
			return this.AdjustForTouchMode(extent, 0);
		}

		internal int AdjustForTouchMode(int extent, int padding)
		{
			return this.AdjustForTouchMode(extent, true, padding);
		}

		
		/// <summary>
		/// Defers to the root element; without one the extent is returned with the padding added,
		/// for example 20 and 4 give 24.
		/// </summary>
		internal int AdjustForTouchMode(int extent, bool adjustByWidth = true, int padding = 0)
		{
			var element = this.UIElement;

			if (element != null)
				return element.AdjustForTouchMode(extent, adjustByWidth, padding);

			return extent + padding;
		}

		/// <summary>
		/// Without a root element the size is returned unchanged.
		/// </summary>
		internal Size AdjustForTouchMode(Size size)
		{
			var element = this.UIElement;

			if (element != null)
				return element.AdjustForTouchMode(size);

			return size;
		}

		/// <summary>
		/// False without a root element.
		/// </summary>
		internal bool AreTouchMetricsEnabled
		{
			get
			{
				var element = this.UIElement;

				return element != null && element.AreTouchMetricsEnabled;
			}
		}

		#endregion //Utility Methods

		#region Base Class Overrides

		/// <summary>
		/// Invoked when the registration of a touch provider has changed.
		/// </summary>
		protected internal override void OnTouchProviderRegistrationChanged(ITouchProvider touchProvider, int touchProviderListVersion)
		{
			// Touch provider changes alter measurements, so every cache is dirtied and every
			// element in the tree is marked dirty before the base is notified.
			this.DirtyEverything();

			this.DirtyChildElementRecursive(this.UIElement);

			base.OnTouchProviderRegistrationChanged(touchProvider, touchProviderListVersion);
		}

		/// <summary>
		/// Invoked when the state of a touch provider has changed.
		/// </summary>
		protected internal override void OnTouchProviderStateChange(bool invalidate)
		{
			this.DirtyEverything();

			this.DirtyChildElementRecursive(this.UIElement);

			base.OnTouchProviderStateChange(invalidate);
		}

		/// <summary>
		/// Depth-first: each element is dirtied before its children are visited.
		/// </summary>
		private void DirtyChildElementRecursive(UIElement element)
		{
			element.DirtyChildElements();

			foreach (UIElement childElement in element.ChildElements)
				this.DirtyChildElementRecursive(childElement);
		}

		#endregion //Base Class Overrides

		#region IGestureConsumer Members

		/// <summary>
		/// Converts gesture item counts to scroll units. List view: horizontal gives items times
		/// 16, vertical items times the small change. Iconic views scroll a row or column at a
		/// time; when the position is misaligned by a remainder, only that remainder is returned,
		/// e.g. value 130 and large change 100 give 30, while value 200 gives items times 100.
		/// Other views use items times the small change.
		/// </summary>
		int IGestureConsumer.ConvertItemsToScrollUnits(UIElement containerElement, Orientation orientation, int items)
		{
			var scrollInfo = orientation == Orientation.Horizontal ? this.ScrollManager.HScrollBarInfo : this.ScrollManager.VScrollBarInfo;
			int small = scrollInfo.SmallChange;
			int large = scrollInfo.LargeChange;
			int retVal = items;

			UltraListViewStyle viewStyle = this.View;
			if (viewStyle == UltraListViewStyle.List)
			{
				retVal = orientation == Orientation.Horizontal ? 
					(items * 16) : (items * small);
			}
			else if (this.IsViewIconic)
			{
				// for icon-y views, we only scroll a row\col at a time
				int remainder;
				Math.DivRem(scrollInfo.Value, large, out remainder);

				retVal = remainder != 0 ? remainder : items * large;
			}
			else
			{
				retVal = items * small;
			}

			return retVal;
		}

		/// <summary>
		/// Details horizontal rounds up pixels divided by 16, so 40 pixels give 3. List horizontal
		/// gives the larger of 16 and pixels divided by 16, so 40 give 16 and 400 give 25.
		/// Otherwise pixels are truncated to a multiple of the small change, so 50 pixels with a
		/// change of 16 give 48.
		/// </summary>
		int IGestureConsumer.ConvertPixelsToScrollUnits(UIElement containerElement, Orientation orientation, int pixels)
		{
			if (orientation == Orientation.Horizontal && this.View == UltraListViewStyle.Details)
			{
				return (int)Math.Ceiling(pixels / 16.0);
			}
			else if (orientation == Orientation.Horizontal && this.View == UltraListViewStyle.List)
			{
				return Math.Max(16, (pixels / 16));
			}

			int smallChange = orientation == Orientation.Horizontal ?
				this.ScrollManager.HScrollBarInfo.SmallChange : this.ScrollManager.VScrollBarInfo.SmallChange;

			// the automatic small change value is based on the item size so it may not align exactly 
			// to that value (e.g. 16px is smallchange but giving us 8.4px). so we'll try to realign and
			// verify that we are at 0 or smallchange increments at each end position of the gesture.
			var value = pixels / smallChange * smallChange;

			return value;
		}

		/// <summary>
		/// Climbs from the hit element to the container matching the grouping mode, the group
		/// container when groups show or the item container otherwise. Over a scroll bar all
		/// gesture modes are cleared. The scroll bar infos are passed only when a container was
		/// found.
		/// </summary>
		GestureInfo IGestureConsumer.GetGestureInfo(Point clientPos)
		{
			GestureInfo info = null;
			UIElement element = this.UIElement.ElementFromPoint(clientPos);
			UIElement containerElement = null;
			GestureModes modes = GestureModes.ScrollbarClickLeft | GestureModes.ScrollbarClickRight | 
				GestureModes.ScrollbarDragLeft | GestureModes.ScrollbarDragRight | 
				GestureModes.ScrollbarWheelLeft | GestureModes.ScrollbarWheelRight |
				GestureModes.Pan;

			bool showGroups = this.ShowGroupsResolved;

			while (element != null)
			{
				ScrollBarUIElement scrollbarElement = element as ScrollBarUIElement;
				if (scrollbarElement != null)
				{
					modes = GestureModes.None;
					break;
				}

				if (showGroups)
				{
					UltraListViewGroupContainerUIElement groupContainerElement = element as UltraListViewGroupContainerUIElement;
					if (groupContainerElement == null)
					{
						element = element.Parent;
						continue;
					}

					containerElement = groupContainerElement;
					break;
				}
				else
				{
					UltraListViewItemContainerUIElement itemContainerElement = element as UltraListViewItemContainerUIElement;
					if (itemContainerElement != null)
					{
						containerElement = itemContainerElement;
						break;
					}
				}

				element = element.Parent;
			}

			info = new GestureInfo(containerElement != null ? this.ScrollManager.HScrollBarInfo : null,	containerElement != null ? this.ScrollManager.VScrollBarInfo : null,
				modes, containerElement);

			return info;
		}

		/// <summary>
		/// Drag selection through this route is declined; the item type is still reported for
		/// callers.
		/// </summary>
		bool IGestureConsumer.StartDragSelection( UIElement containerElement, Keys modifierKeys, out IEnumerable<ISelectableItem> initialSelection, out Type selectableItemType )
		{
            selectableItemType = typeof(UltraListViewItem);
            initialSelection = null;
            return false;
		}

		/// <summary>
		/// Gestures need the control enabled and the resolved gesture setting on.
		/// </summary>
		bool IGestureConsumer.GesturesEnabled
		{
			get
			{
				return this.Enabled && this.GesturesEnabledResolved;
			}
		}

		/// <summary>
		/// Press-and-hold is refused while an item is being edited or while another control's
		/// drop-down is open.
		/// </summary>
		bool IGestureConsumer.SupportsPressAndHold(Point clientPos)
		{
			UltraListViewItem activeItem = this.ActiveItem;
			if (activeItem != null && activeItem.IsInEditMode)
				return false;

			Control dropDownControl = DropDownManager.GetCurrentDropDownControl(this);
			if (dropDownControl != null && dropDownControl != this)
				return false;

			return true;
		}

		/// <summary>
		/// Each pan direction is offered only when that scroll bar exists, can scroll and is
		/// enabled; rectangular selection is offered when the selection strategy allows several
		/// items.
		/// </summary>
		SupportedPanningActions IGestureConsumer.GetSupportedPanningActions(UIElement containerElement, Point clientPos)
		{
			SupportedPanningActions actions = SupportedPanningActions.None;

			UltraListViewScrollManager scrollManager = this.ScrollManager;
			if (scrollManager.HScrollBarInfo != null && scrollManager.CanScroll(Orientation.Horizontal) && scrollManager.HScrollBarInfo.EnabledResolved)
				actions |= SupportedPanningActions.PanHorizontal;

			if (scrollManager.VScrollBarInfo != null && scrollManager.CanScroll(Orientation.Vertical) && scrollManager.VScrollBarInfo.EnabledResolved)
				actions |= SupportedPanningActions.PanVertical;

			if (this.SelectionManager.SelectionStrategy.IsMultiSelect)
				actions |= SupportedPanningActions.RectangularSelection;

			return actions;
		}

		/// <summary>
		/// Claims the rectangular selection gesture only while the lasso is in gesture or inertial
		/// selection.
		/// </summary>
		bool IGestureConsumer.PerformDefaultAction(GestureEventArgs eventArgs)
		{
			if (eventArgs.Gesture == Gesture.RectangularSelection && this.lassoSelectionManager != null && this.lassoSelectionManager.IsGestureSelectOrInertial )
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// A gesture first ends any edit, with the same argument used for saving changes, and
		/// closes a drop-down shown by another control.
		/// </summary>
		void IGestureConsumer.StartGesture(Gesture gesture)
		{
			UltraListViewItem item = this.ActiveItem;
			if (item != null && item.IsInEditMode)
				item.EndEdit(false);

			Control dropDownControl = DropDownManager.GetCurrentDropDownControl(this);
			if (dropDownControl != null && dropDownControl != this)
				DropDownManager.CloseDropDown(this);
		}

		#region RaiseEvent

		void IGestureConsumer.RaiseEvent(GestureEventIds eventId, EventArgs eventArgs)
		{
			this.RaiseGestureEventInternal(eventId, eventArgs);
		}

		#endregion //RaiseEvent

		#endregion //IGestureConsumer Members

		#region GesturesEnabled

		/// <summary>
		/// Gets/sets whether the control supports gestures. Gestures enablement is dependent upon a 
		/// PenMonitor or TouchProvider having been registered for the current application. If gestures 
		/// are enabled, then the control will process the gestures per its <see cref="GesturesEnabledResolved"/>.
		/// </summary>
		[LocalizedDescription("LD_UltraListView_P_GesturesEnabled")]
		[LocalizedCategory("LC_Touch")]
		public DefaultableBoolean GesturesEnabled
		{
			get
			{
				return this.gesturesEnabled;
			}
			set
			{
				// Only a real change is stored and announced.
				if (value != this.gesturesEnabled)
				{
					this.gesturesEnabled = value;
					this.NotifyPropChange(PropertyIds.GesturesEnabled);
				}
			}
		}

		/// <summary>
		/// Returns whether <see cref="GesturesEnabled"/> should be serialized.
		/// </summary>
		/// <returns>True if it's determined that serialization is necessary.</returns>
		protected bool ShouldSerializeGesturesEnabled()
		{
			return this.gesturesEnabled != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the <see cref="GesturesEnabled"/> property to its default value.
		/// </summary>
		public void ResetGesturesEnabled()
		{
			this.GesturesEnabled = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Gets the resolved value for the control reflecting whether gestures are respected.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool GesturesEnabledResolved
		{
			// An explicit True or False wins; Default falls back to the application-wide setting.
			get
			{
				if (this.gesturesEnabled != DefaultableBoolean.Default)
					return this.gesturesEnabled == DefaultableBoolean.True;

				return UltraControlBase.GesturesEnabled;
			}
		}

		#endregion //GesturesEnabled

		#region On<Event>

		/// <summary>
		/// Raises the GestureQueryStatus event.
		/// </summary>
		/// <param name="e"></param>
		protected internal override void OnGestureQueryStatus(GestureQueryStatusEventArgs e)
		{
			// Each gesture event reaches the base, and so its handlers, only when the event
			// manager has that event enabled.
			if (this.EventManager.IsEnabled(UltraListViewEventIds.GestureQueryStatus))
				base.OnGestureQueryStatus(e);
		}

		/// <summary>
		/// Raises the GestureStarting event.
		/// </summary>
		/// <param name="e"></param>
		protected internal override void OnGestureStarting(GestureStartingEventArgs e)
		{
			// For rectangular selection the lasso's gesture manager is created before the event is
			// raised, even when the event itself is disabled.
			if (this.GesturesEnabledResolved && e.Gesture == Gesture.RectangularSelection)
			{
				this.LassoSelectionManager.CreateGestureManager();
			}

			if (this.EventManager.IsEnabled(UltraListViewEventIds.GestureStarting))
				base.OnGestureStarting(e);
		}

		/// <summary>
		/// Raises the PanGesture event.
		/// </summary>
		/// <param name="e"></param>
		protected internal override void OnPanGesture(PanGestureEventArgs e)
		{
			if (this.EventManager.IsEnabled(UltraListViewEventIds.PanGesture))
				base.OnPanGesture(e);
		}

		/// <summary>
		/// Raises the GestureCompleted event.
		/// </summary>
		/// <param name="e"></param>
		protected internal override void OnGestureCompleted(GestureCompletedEventArgs e)
		{
			if (this.EventManager.IsEnabled(UltraListViewEventIds.GestureCompleted))
				base.OnGestureCompleted(e);
		}

		/// <summary>
		/// Raises the ZoomGesture event.
		/// </summary>
		/// <param name="e"></param>
		protected internal override void OnZoomGesture(ZoomGestureEventArgs e)
		{
			if (this.EventManager.IsEnabled(UltraListViewEventIds.ZoomGesture))
				base.OnZoomGesture(e);
		}

		/// <summary>
		/// Raises the RotateGesture event.
		/// </summary>
		/// <param name="e"></param>
		protected internal override void OnRotateGesture(RotateGestureEventArgs e)
		{
			if (this.EventManager.IsEnabled(UltraListViewEventIds.RotateGesture))
				base.OnRotateGesture(e);
		}

		/// <summary>
		/// Raises the PressAndTapGesture event.
		/// </summary>
		/// <param name="e"></param>
		protected internal override void OnPressAndTapGesture(PressAndTapGestureEventArgs e)
		{
			if (this.EventManager.IsEnabled(UltraListViewEventIds.PressAndTapGesture))
				base.OnPressAndTapGesture(e);
		}

		/// <summary>
		/// Raises the TwoFingerTapGesture event.
		/// </summary>
		/// <param name="e"></param>
		protected internal override void OnTwoFingerTapGesture(TwoFingerTapGestureEventArgs e)
		{
			if (this.EventManager.IsEnabled(UltraListViewEventIds.TwoFingerTapGesture))
				base.OnTwoFingerTapGesture(e);
		}

		/// <summary>
		/// Raises the PressAndHoldGesture event.
		/// </summary>
		/// <param name="e"></param>
		protected internal override void OnPressAndHoldGesture(PressAndHoldGestureEventArgs e)
		{
			if (this.EventManager.IsEnabled(UltraListViewEventIds.PressAndHoldGesture))
				base.OnPressAndHoldGesture(e);
		}

		/// <summary>
		/// Raises the gesture event identified by the specified id.
		/// </summary>
		internal void RaiseGestureEventInternal(GestureEventIds eventId, EventArgs eventArgs)
		{
			// Dispatches by id with an "as" cast to the matching argument type; an unlisted id is
			// ignored.
			switch (eventId)
			{
				case GestureEventIds.GestureQueryStatus:
					this.OnGestureQueryStatus(eventArgs as GestureQueryStatusEventArgs);
					break;
				case GestureEventIds.GestureStarting:
					this.OnGestureStarting(eventArgs as GestureStartingEventArgs);
					break;
				case GestureEventIds.GestureCompleted:
					this.OnGestureCompleted(eventArgs as GestureCompletedEventArgs);
					break;
				case GestureEventIds.Pan:
					this.OnPanGesture(eventArgs as PanGestureEventArgs);
					break;
				case GestureEventIds.Zoom:
					this.OnZoomGesture(eventArgs as ZoomGestureEventArgs);
					break;
				case GestureEventIds.Rotate:
					this.OnRotateGesture(eventArgs as RotateGestureEventArgs);
					break;
				case GestureEventIds.PressAndTap:
					this.OnPressAndTapGesture(eventArgs as PressAndTapGestureEventArgs);
					break;
				case GestureEventIds.TwoFingerTap:
					this.OnTwoFingerTapGesture(eventArgs as TwoFingerTapGestureEventArgs);
					break;
				case GestureEventIds.PressAndHold:
					this.OnPressAndHoldGesture(eventArgs as PressAndHoldGestureEventArgs);
					break;

			}
		}

		#endregion //On<Event>

		#endregion //Touch Support

        #region NotificationBadgeSettings

        /// <summary>
        /// Gets/Sets a <see cref="NotificationBadgeSettings"/> instance that can
        /// be used to configure the <see cref="NotificationBadge"/> that appears
        /// next to the items in the <see cref="UltraListView"/>
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraListView_P_NotificationBadgeSettings")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public NotificationBadgeSettings NotificationBadgeSettings
        {
            // Created on first read and hooked to the shared change handler.
            get
            {
                if (this.notificationBadgeSettings == null)
                {
                    this.notificationBadgeSettings = new NotificationBadgeSettings();
                    this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.notificationBadgeSettings;
            }
            // Replacing the settings moves the hook from the old object to the new one and
            // announces the change; null is allowed.
            set
            {
                if (this.notificationBadgeSettings != value)
                {
                    if (this.notificationBadgeSettings != null)
                        this.notificationBadgeSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                    this.notificationBadgeSettings = value;

                    if (this.notificationBadgeSettings != null)
                        this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

                    this.NotifyPropChange(PropertyIds.NotificationBadgeSettings);
                }
            }
        }

        /// <summary>
        /// Returns True if any properties on the <see cref="NotificationBadgeSettings"/> object have been set.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasNotificationBadgeSettings
        {
            get
            {
                // True whenever a settings object is allocated, even if none of its properties
                // were changed.
                return this.notificationBadgeSettings != null;
            }
        }

        /// <summary>
        /// Returns True if the <see cref="NotificationBadgeSettings"/> property needs to be serialized.
        /// </summary>
        public bool ShouldSerializeNotificationBadgeSettings()
        {
            return this.notificationBadgeSettings != null && this.notificationBadgeSettings.ShouldSerialize();
        }


        /// <summary>
        /// Resets the <see cref="NotificationBadgeSettings"/> property to it's default value.
        /// </summary>
        public void ResetNotificationBadgeSettings()
        {
            // Sets the property to null, unhooking the old object; the next read creates a fresh
            // one.
            this.NotificationBadgeSettings = null;
        }

        #endregion //NotificationBadgeSettings

        #region GroupNotificationBadgeSettings

        /// <summary>
        /// Gets/Sets a <see cref="NotificationBadgeSettings"/> instance that can
        /// be used to configure the <see cref="NotificationBadge"/> that appears
        /// next to the groups in the <see cref="UltraListView"/>
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraListView_P_GroupNotificationBadgeSettings")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public NotificationBadgeSettings GroupNotificationBadgeSettings
        {
            // Created on first read and hooked, separately from the item badge settings.
            get
            {
                if (this.groupNotificationBadgeSettings == null)
                {
                    this.groupNotificationBadgeSettings = new NotificationBadgeSettings();
                    this.groupNotificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.groupNotificationBadgeSettings;
            }
            // Same hook swap as NotificationBadgeSettings, announced as
            // GroupNotificationBadgeSettings.
            set
            {
                if (this.groupNotificationBadgeSettings != value)
                {
                    if (this.groupNotificationBadgeSettings != null)
                        this.groupNotificationBadgeSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                    this.groupNotificationBadgeSettings = value;

                    if (this.groupNotificationBadgeSettings != null)
                        this.groupNotificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

                    this.NotifyPropChange(PropertyIds.GroupNotificationBadgeSettings);
                }
            }
        }

        /// <summary>
        /// Returns True if any properties on the <see cref="GroupNotificationBadgeSettings"/> object have been set.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasGroupNotificationBadgeSettings
        {
            get
            {
                return this.groupNotificationBadgeSettings != null;
            }
        }

        /// <summary>
        /// Returns True if the <see cref="GroupNotificationBadgeSettings"/> property needs to be serialized.
        /// </summary>
        public bool ShouldSerializeGroupNotificationBadgeSettings()
        {
            return this.groupNotificationBadgeSettings != null && this.groupNotificationBadgeSettings.ShouldSerialize();
        }


        /// <summary>
        /// Resets the <see cref="GroupNotificationBadgeSettings"/> property to it's default value.
        /// </summary>
        public void ResetGroupNotificationBadgeSettings()
        {
            this.GroupNotificationBadgeSettings = null;
        }

        #endregion //GroupNotificationBadgeSettings

        #region GroupNotificationSettingsProxy

        /// <summary>
        /// Created on first use with this control as owner and disposed in Dispose.
        /// </summary>
        internal GroupsNotificationBadgeSettingsProxy GroupNotificationSettingsProxy
        {
            get
            {
                if (this.groupNotificationSettingsProxy == null)
                    this.groupNotificationSettingsProxy = new GroupsNotificationBadgeSettingsProxy(this);

                return this.groupNotificationSettingsProxy;
            }
        }

        #endregion //GroupNotificationSettingsProxy

        #region Interface Implementations

        #region INotificationBadgeSettings Implementation

        /// <summary>
        /// Returns the field, so the interface never forces creation of the settings.
        /// </summary>
        NotificationBadgeSettings INotificationBadgeSettingsOwner.NotificationBadgeSettings
        {
            get { return this.notificationBadgeSettings; }
        }


        // No inheritance for these settings
        INotificationBadgeSettingsOwner INotificationBadgeSettingsOwner.Parent
        {get{ return null;}}


        // No inheritance for these settings
        bool INotificationBadgeSettingsOwner.HasNotificationBadgeSettings
        {get{return this.HasNotificationBadgeSettings;}}

        #endregion //INotificationBadgeSettings Implementation

    #endregion //Interface Implementations	
        #region Nested Class: ListViewAccessibleObject

        /// <summary>
		/// Internal class for the list view's accessibility support
		/// </summary>
        protected class ListViewAccessibleObject : UltraControlAccessibleObject
        {
            #region Private Members

            /// <summary>
            /// The list view whose column headers and visible items this accessible object exposes.
            /// </summary>
            private UltraListView listView;

            #endregion Private Members

            #region Constructor

            /// <summary>
            /// Constructor of the <see cref="ListViewAccessibleObject"/> class
            /// </summary>
            public ListViewAccessibleObject(UltraListView listView) : base(listView)
			{
				this.listView = listView;
			}

            #endregion Constructor

            #region Base Class Overridden Methods/Properties

            /// <summary>
			/// Gets a reference to the accessible object of the specified child object.
			/// </summary>
			/// <param name="index"></param>
			/// <returns></returns>
			public override AccessibleObject GetChild(int index)
			{
                // Children are ordered column headers first, then visible items. Example: details
                // view with 2 visible columns and 5 visible items gives 7 children; index 1 is the
                // second header, index 4 is visible item 2, and index 7 is out of range.
                if (index < 0 || index >= this.GetChildCount()) 
                    return null;

                int columnHeaderCount = this.ColumnHeaderCount;

                if (index < columnHeaderCount)
                {
                    UltraListViewColumnBase column = ListView.VisibleColumns[index];
                    return column.AccessibilityObject;
                }

                index -= columnHeaderCount;

				int visibleItemCount = ListView.VisibleItems.Count;
				if ( index < visibleItemCount )
                {
                    UltraListViewItem item = ListView.VisibleItems[index];
                    return item.AccessibilityObject;
                }

                index -= visibleItemCount;

				return null;
			}

			/// <summary>
			/// Gets/set the number of accessible objects in the list view control
			/// </summary>
			/// <returns></returns>
			public override int GetChildCount( )
			{
				// search count is the number of items contained in this list view
				int childCount = this.ColumnHeaderCount + this.ListView.VisibleItems.Count;
				
				return childCount;
			}

			/// <summary>
			/// Gets the current focused accessible object
			/// </summary>
			/// <returns></returns>
			public override AccessibleObject GetFocused()
			{
				// While focused, the active item's focused object is reported, or this object when
				// none is active; otherwise a focused child control is looked up.
				if (this.listView.Focused)
				{
					if ( null != this.ListView.ActiveItem )
						return this.ListView.ActiveItem.AccessibilityObject.GetFocused();
					else
						return this;
				}

				return this.GetFocusedChildControl();
			}

			/// <summary>
			/// Gets the currently selected accessible object
			/// </summary>
			/// <returns></returns>
			public override AccessibleObject GetSelected()
			{
                // Reports the active item, not the selected items; null when there is no active
                // item.
                if ( null != this.ListView.ActiveItem )
                    return this.listView.ActiveItem.AccessibilityObject;

                return null;

			}

			/// <summary>
			/// Retrieves the AccessibleObject at the specified point on the screen
			/// </summary>
			public override System.Windows.Forms.AccessibleObject HitTest(int x, int y)
			{
				// Child controls such as an editor are hit-tested before the element tree.
				AccessibleObject controlObject = this.GetChildControlAccessibleObject(x, y);
				if (controlObject != null)
					return controlObject;

				UIElement uiElement = this.listView.UIElement;
				return null != uiElement ? uiElement.HitTest( x, y ) : null;
			}

			/// <summary>
			/// Returns the accessible role of this UIElement
			/// </summary>
			/// 
			public override System.Windows.Forms.AccessibleRole Role
			{
				get 
				{ 
					// An explicit AccessibleRole on the control takes precedence; the default
					// reports List.
					if (this.listView.AccessibleRole != AccessibleRole.Default)
						return base.Role;
					else
						return AccessibleRole.List;
				}
			}

			/// <summary>
			/// Returns the current state for the accessible list view control
			/// </summary>
			public override System.Windows.Forms.AccessibleStates State
			{
				// A disabled control is only Unavailable; an enabled visible one is focusable and
				// Focused while it contains focus; otherwise it is Invisible. Empty bounds add
				// Offscreen.
				get
				{
					AccessibleStates state = AccessibleStates.None;
					
					if (!this.listView.Enabled)
						state |= AccessibleStates.Unavailable;
					else
					if (this.listView.Visible)
					{
						state |= AccessibleStates.Focusable;

						if (this.listView.ContainsFocus)
							state |= AccessibleStates.Focused;
					}
					else
						state |= AccessibleStates.Invisible;

					if ( this.Bounds.IsEmpty)
						state |= AccessibleStates.Offscreen;

					return state;
				}
			}

            #endregion Base Class Overridden Methods/Properties

            #region Private/Internal Methods/Properties

            /// <summary>
            /// Returns the list view associated with this accessible object.
            /// </summary>
            public UltraListView ListView
            {
                get
                {
                    return this.listView;
                }
            }

			/// <summary>
			/// Delegates so headers count only in details view.
			/// </summary>
			private int ColumnHeaderCount
            {
                get
                {
					return ListView.GetVisibleColumnHeaderCount();
                }
            }

			private bool IsHorizontalScrollBarVisible
            {
                get
                {
                    return this.ListView.Metrics.NeedsScrollbarHorizontal;
                }
            }

			private bool IsVerticalScrollBarVisible
            {
                get
                {
					return this.ListView.Metrics.NeedsScrollbarVertical;
                }
            }

			#endregion Private/Internal Methods/Properties
		}

		#endregion Nested Class: ListViewAccessibleObject

		#region BringItemIntoViewTimer

		/// <summary>
		/// Delays bringing a clicked item into view until a double click has had its chance, since
		/// a click's scroll could move the item away from the second click. A double click cancels
		/// the pending scroll.
		/// </summary>
		private class BringItemIntoViewTimer
		{
			private UltraListView listView;
			private UltraListViewItem activeItem;
			private System.Windows.Forms.Timer timer;

			/// <summary>
			/// The double-click handler is hooked for the object's whole lifetime and removed in
			/// Dispose.
			/// </summary>
			public BringItemIntoViewTimer( UltraListView listView )
			{
				this.listView = listView;
				this.HookEvents( true );
			}

			private void listView_MouseDoubleClick(object sender, MouseEventArgs e)
			{
				this.Stop( );
			}

			/// <summary>
			/// Gives up if the control is gone or unfocused. Otherwise scrolls only if the
			/// remembered item still belongs to this control and is still active, then clears it
			/// and stops, so each Start leads to at most one scroll.
			/// </summary>
			private void timer_Tick(object sender, EventArgs e)
			{
				if ( null == this.listView || this.listView.IsDisposingOrDisposed 
					|| ! this.listView.Focused )
				{
					this.Stop( );
					return;
				}

				if ( null != this.activeItem )
				{
					UltraListViewItem activeItemInControl = this.listView.IsDisposingOrDisposed ? 
						null : this.listView.ActiveItem;

					if ( this.activeItem.Control == this.listView && this.activeItem == activeItemInControl )
						this.activeItem.BringIntoView( );

					this.activeItem = null;
				}

				this.Stop( );
			}

			private void HookEvents( bool hook )
			{
				if ( hook )
				{
					this.listView.MouseDoubleClick += new MouseEventHandler(this.listView_MouseDoubleClick);
				}
				else
				{
					this.listView.MouseDoubleClick -= new MouseEventHandler(this.listView_MouseDoubleClick);

					if ( null != this.timer )
						this.timer.Tick -= new EventHandler(this.timer_Tick);
				}
			}

			/// <summary>
			/// Unhooks the control and timer events, stops and disposes the timer and drops the
			/// control reference.
			/// </summary>
			public void Dispose( )
			{
				this.HookEvents( false );

				if ( null != this.timer )
				{
					this.timer.Stop( );
					this.timer.Dispose( );
				}

				this.timer = null;
				this.listView = null;
			}

			/// <summary>
			/// Creates the timer on first use with the system double-click time plus 100 ms. A
			/// restart on every call pushes the deadline out, so repeated clicks scroll only once,
			/// for the latest item. A null item is ignored.
			/// </summary>
			public void Start( UltraListViewItem activeItem )
			{
				if ( null == activeItem )
					return;

                if ( null == this.timer )
                {
                    this.timer = Infragistics.Win.Utilities.CreateTimer( );
                    this.timer.Interval = SystemInformation.DoubleClickTime + 100;
                    this.timer.Tick += new EventHandler(this.timer_Tick);
                }

				this.timer.Stop( );
				this.timer.Start( );

				this.activeItem = activeItem;
			}

			/// <summary>
			/// Stops any pending tick and forgets the item.
			/// </summary>
			public void Stop( )
			{
				if ( null != this.timer )
					this.timer.Stop( );

				this.activeItem = null;
			}
		}

		#endregion // BringItemIntoViewTimer
	}
}
