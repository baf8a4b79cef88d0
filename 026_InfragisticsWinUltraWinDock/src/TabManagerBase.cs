/*
 * Supplies a dockable group pane's tab strip with the settings and behavior the base TabManager
 * asks for, acting both as that manager and as its own ITabProvider. Most provider values are
 * fixed constants. The rest come from the group's UltraDockManager and fall back to fixed defaults
 * when no manager is reachable. Layout inputs such as available size and tab width or height come
 * in through setters that mark the manager dirty only when the value changes. DirtyTabInfo turns
 * change flags into the matching Dirty, font and style-cache resets. Close-button placement
 * resolves from group settings and is then decided by the virtual CheckCloseButtonVisibilityFlags.
 */
namespace Infragistics.Win.UltraWinDock
{
    public abstract class TabManagerBase : Infragistics.Win.UltraWinTabs.TabManager,
 Infragistics.Win.UltraWinTabs.ITabProvider
    {
        /// <summary>
        /// The pane whose tabs this manager serves, set once in the constructor. Manager, HotTrack,
        /// ImageList and the other manager-backed provider lookups all go through it.
        /// </summary>
        private DockableGroupPane                   group;
        /// <summary>
        /// Space the tab area may occupy, handed to the base layout as MaxAvailableTabAreaSize; it
        /// stays empty until a caller sets AvailableSize.
        /// </summary>
        private System.Drawing.Size                 availableSize = System.Drawing.Size.Empty;
        /// <summary>
        /// Created on the first read of Tabs rather than in the constructor.
        /// </summary>
        private Infragistics.Win.UltraWinTabs.TabsCollection   tabs;
        /// <summary>
        /// Fixed tab extents reported together through TabSize; both start at 0 until set.
        /// </summary>
        private int                                 tabHeight;
        private int                                 tabWidth;
        /// <summary>
        /// Per-manager cache of resolved style values that TabButtonStyle reads through StyleUtils
        /// and that DirtyTabInfo clears when the PropertyCache flag is passed.
        /// </summary>
        private Infragistics.Win.AppStyling.StylePropertyCache propertyCache;

        #region Constructor

        /// <summary>
        /// Sizes the style cache to StyleUtils.TabManagerCachePropertyCount slots. That count must
        /// cover the cache indexes 0 and 1 that TabButtonStyle uses.
        /// </summary>
        internal TabManagerBase(DockableGroupPane group)
            : base( null )
        {
            propertyCache = new Infragistics.Win.AppStyling.StylePropertyCache( StyleUtils.TabManagerCachePropertyCount );

            this.group = group;
        }

        #endregion // Constructor

        #region Properties

        internal DockableGroupPane Group
        {
            get { return this.group; }
        }

        /// <summary>
        /// Setting an unchanged size does nothing. A new size calls Dirty(true, false, true), the
        /// argument positions DirtyTabInfo fills from its Invalidate and AllMetrics flags, so the
        /// strip is both invalidated and remeasured.
        /// </summary>
        internal System.Drawing.Size AvailableSize
        {
            get { return this.availableSize; }
            set
            {
                if ( value == this.availableSize )
                    return;

                this.availableSize = value;

                this.Dirty( true, false, true );
            }
        }

        /// <summary>
        /// Lazily creates a collection owned by this manager, so every later read returns the same
        /// instance, including reads through ITabProvider.Tabs.
        /// </summary>
        internal Infragistics.Win.UltraWinTabs.TabsCollection Tabs
        {
            get
            {
                if ( null == this.tabs )
                    this.tabs = new Infragistics.Win.UltraWinTabs.TabsCollection( this );

                return this.tabs;
            }
        }

        /// <summary>
        /// An unchanged value is ignored. A change calls Dirty(false, false, true), which marks
        /// metrics dirty without the invalidate argument that AvailableSize passes.
        /// </summary>
        internal int TabHeight
        {
            get { return this.tabHeight; }
            set
            {
                if ( value == this.tabHeight )
                    return;

                this.tabHeight = value;

                this.Dirty( false, false, true );
            }
        }

        /// <summary>
        /// Same rule as TabHeight: equal values are ignored and changes mark only metrics dirty.
        /// </summary>
        internal int TabWidth
        {
            get { return this.tabWidth; }
            set
            {
                if ( value == this.tabWidth )
                    return;

                this.tabWidth = value;

                this.Dirty( false, false, true );
            }
        }

        /// <summary>
        /// Reads through Group, so it needs the group passed to the constructor. It can still
        /// return null, and most members below check for that before use.
        /// </summary>
        internal UltraDockManager Manager
        {
            get { return this.Group.Manager; }
        }

        /// <summary>
        /// Uses the dock manager's rendering mode when a manager is reachable, otherwise the base
        /// mode.
        /// </summary>
        protected override Infragistics.Win.TextRenderingMode TextRenderingMode
        {
            get
            {
                if ( this.Manager != null )
                    return this.Manager.TextRenderingMode;
                else
                    return base.TextRenderingMode;
            }
        }

        internal Infragistics.Win.AppStyling.StylePropertyCache PropertyCache
        {
            get { return this.propertyCache; }
        }

        #endregion //Properties

        #region Methods

        /// <summary>
        /// Decodes a set of change flags into resets. For example, Font | Invalidate yields
        /// Dirty(true, false, false) followed by DirtyFont(), while PropertyCache alone only clears
        /// cached style values. The style cache is cleared before Dirty runs, so values read after
        /// that point are recomputed.
        /// </summary>
        internal void DirtyTabInfo( Utilities.TabManagerChangeType changeType )
        {
            bool invalidate = 0 != ( changeType & Utilities.TabManagerChangeType.Invalidate );
            bool collection = 0 != ( changeType & Utilities.TabManagerChangeType.Collection );
            bool initialize = 0 != ( changeType & Utilities.TabManagerChangeType.AllMetrics );
            bool font       = 0 != ( changeType & Utilities.TabManagerChangeType.Font );
            bool cache      = 0 != ( changeType & Utilities.TabManagerChangeType.PropertyCache );

            if ( cache )
                this.PropertyCache.ClearCachedPropertyValues();

            // only call if at least one flag was set
            if ( invalidate || collection || initialize )
                this.Dirty( invalidate, collection, initialize );

            if ( font )
                this.DirtyFont( );
        }

        /// <summary>
        /// The tab argument is unused because the map depends only on the image. Without a manager,
        /// no color remapping is supplied.
        /// </summary>
        protected internal override System.Drawing.Imaging.ColorMap[] GetImageColorMapTable( Infragistics.Win.UltraWinTabs.ITabItem tab, object appearanceImage )
        {
            if ( this.Manager == null )
                return null;

            return this.Manager.GetImageColorMapTable( appearanceImage );
        }

        #endregion //Methods

        #region ITabProvider

        #region AllowTabMoving

        /// <summary>
        /// Tab dragging, focus cues, base tooltips and automatic selection are all switched off for
        /// dock tabs. Tooltips over close buttons are raised separately in MouseHoverTab.
        /// </summary>
        bool Infragistics.Win.UltraWinTabs.ITabProvider.AllowTabMoving
        {
            get { return false; }
        }

        #endregion //AllowTabMoving

        #region ShowFocus

        bool Infragistics.Win.UltraWinTabs.ITabProvider.ShowFocus
        {
            get { return false; }
        }

        #endregion //ShowFocus

        #region ShowToolTips

        bool Infragistics.Win.UltraWinTabs.ITabProvider.ShowToolTips
        {
            get { return false; }
        }

        #endregion //ShowToolTips

        #region AutoSelect

        bool Infragistics.Win.UltraWinTabs.ITabProvider.AutoSelect
        {
            get { return false; }
        }

        #endregion //AutoSelect

        #region AutoSelectDelay

        /// <summary>
        /// Reports 250 even though AutoSelect is false.
        /// </summary>
        int Infragistics.Win.UltraWinTabs.ITabProvider.AutoSelectDelay
        {
            get { return 250; }
        }

        #endregion //AutoSelectDelay

        #region HotKeyPrefix

        /// <summary>
        /// A '&amp;' in tab text is drawn as an underline on the next character rather than hidden
        /// or shown literally.
        /// </summary>
        System.Drawing.Text.HotkeyPrefix Infragistics.Win.UltraWinTabs.ITabProvider.HotkeyPrefix
        {
            get { return System.Drawing.Text.HotkeyPrefix.Show; }
        }

        #endregion //HotKeyPrefix

        #region HotTrack

        /// <summary>
        /// Hot tracking needs both a reachable manager and its HotTracking setting.
        /// GetTabItemStateInternal checks this before adding the HotTrack state.
        /// </summary>
        bool Infragistics.Win.UltraWinTabs.ITabProvider.HotTrack
        {
            get
            {
                Infragistics.Win.UltraWinDock.UltraDockManager manager = this.group.Manager;
                return null != manager && manager.HotTracking;
            }
        }

        #endregion //HotTrack

        #region ImageList

        /// <summary>
        /// ImageList, ImageSize, ImageTransparentColor and ScaleImages all follow the manager. When
        /// group.Manager is null they fall back to null, 16x16, Transparent and OnlyWhenNeeded
        /// respectively.
        /// </summary>
        System.Windows.Forms.ImageList Infragistics.Win.UltraWinTabs.ITabProvider.ImageList
        {
            get
            {
                UltraDockManager manager = this.group.Manager;
				if (null != manager)
					return manager.ImageList;
				return null;
            }
        }

        #endregion //ImageList

        #region ImageSize

        System.Drawing.Size Infragistics.Win.UltraWinTabs.ITabProvider.ImageSize
        {
            get
            {
                Infragistics.Win.UltraWinDock.UltraDockManager manager = this.group.Manager;

                if ( null != manager )
                    return manager.ImageSizeTabResolved;

                return new System.Drawing.Size( 16, 16 );
            }
        }

        #endregion //ImageSize

        #region ImageTransparentColor

        System.Drawing.Color Infragistics.Win.UltraWinTabs.ITabProvider.ImageTransparentColor
        {
            get
            {
                Infragistics.Win.UltraWinDock.UltraDockManager manager = this.group.Manager;

                if ( null != manager )
                    return manager.ImageTransparentColor;

                return System.Drawing.Color.Transparent;
            }
        }

        #endregion //ImageTransparentColor

        #region InterRowSpacing

        /// <summary>
        /// Row spacing is left to the base default; only inter-tab spacing varies.
        /// </summary>
        Infragistics.Win.DefaultableInteger Infragistics.Win.UltraWinTabs.ITabProvider.InterRowSpacing
        {
            get { return Infragistics.Win.DefaultableInteger.Default; }
        }

        #endregion //InterRowSpacing

        #region InterTabSpacing

        Infragistics.Win.DefaultableInteger Infragistics.Win.UltraWinTabs.ITabProvider.InterTabSpacing
        {
            get { return this.InterTabSpacing; }
        }

        /// <summary>
        /// Virtual so that derived managers can change the spacing. Returns -1 only when the
        /// resolved window style is VisualStudio2008 and the provider Style reads Flat. Style is
        /// read through the ITabProvider cast because it is implemented explicitly. Every other
        /// case, including a missing manager, returns Default.
        /// </summary>
        internal virtual Infragistics.Win.DefaultableInteger InterTabSpacing
        {
            get
            {
                if ( this.Manager == null )
                    return Infragistics.Win.DefaultableInteger.Default;

                if ( this.Manager.WindowStyleResolved == WindowStyle.VisualStudio2008  &&
                     ( (Infragistics.Win.UltraWinTabs.ITabProvider)this ).Style == Infragistics.Win.UltraWinTabs.TabStyle.Flat )
                    return ( (Infragistics.Win.DefaultableInteger)( -1 ) );

                return Infragistics.Win.DefaultableInteger.Default;
            }
        }
        #endregion //InterTabSpacing

        #region MaxAvailableTabAreaSize

        /// <summary>
        /// Exposes AvailableSize, so a size change made through that setter reaches the layout
        /// along with its Dirty call.
        /// </summary>
        System.Drawing.Size Infragistics.Win.UltraWinTabs.ITabProvider.MaxAvailableTabAreaSize
        {
            get { return this.AvailableSize; }
        }

        #endregion //MaxAvailableTabAreaSize

        #region MaxTabWidth

        int Infragistics.Win.UltraWinTabs.ITabProvider.MaxTabWidth
        {
            get { return 0; }
        }

        #endregion //MaxTabWidth

        #region MaxVisibleTabRows

        /// <summary>
        /// Matches the single-row layout reported by TabLayoutStyle.
        /// </summary>
        int Infragistics.Win.UltraWinTabs.ITabProvider.MaxVisibleTabRows
        {
            get { return 1; }
        }

        #endregion //MaxVisibleTabRows

        #region MinTabWidth

        int Infragistics.Win.UltraWinTabs.ITabProvider.MinTabWidth
        {
            get { return 0; }
        }

        #endregion //MinTabWidth

        #region MultiRowSelectionStyle

        Infragistics.Win.UltraWinTabs.MultiRowSelectionStyle Infragistics.Win.UltraWinTabs.ITabProvider.MultiRowSelectionStyle
        {
            get { return Infragistics.Win.UltraWinTabs.MultiRowSelectionStyle.FlatPerTab; }
        }

        #endregion // MultiRowSelectionStyle

        #region ScaleImages

        Infragistics.Win.ScaleImage Infragistics.Win.UltraWinTabs.ITabProvider.ScaleImages
        {
            get
            {
                Infragistics.Win.UltraWinDock.UltraDockManager manager = this.group.Manager;

                if ( null != manager )
                    return manager.ScaleImages;

                return Infragistics.Win.ScaleImage.OnlyWhenNeeded;
            }
        }

        #endregion //ScaleImages

        #region ScrollArrowStyle

        /// <summary>
        /// Scroll arrows use fixed standard triangle buttons. Only their button look, through
        /// ScrollButtonStyle, follows the manager.
        /// </summary>
        Infragistics.Win.UltraWinTabs.ScrollArrowStyle Infragistics.Win.UltraWinTabs.ITabProvider.ScrollArrowStyle
        {
            get { return Infragistics.Win.UltraWinTabs.ScrollArrowStyle.Standard; }
        }

        #endregion //ScrollArrowStyle

        #region ScrollButtons

        Infragistics.Win.UltraWinTabs.TabScrollButtons Infragistics.Win.UltraWinTabs.ITabProvider.ScrollButtons
        {
            get { return Infragistics.Win.UltraWinTabs.TabScrollButtons.TriangleButtons; }
        }

        #endregion //ScrollButtons

        #region ScrollButtonStyle

        /// <summary>
        /// Gets the effective look of the scroll buttons
        /// </summary>
        Infragistics.Win.UIElementButtonStyle Infragistics.Win.UltraWinTabs.ITabProvider.ScrollButtonStyle
        {
            // Borrows the manager's resolved caption button style, and uses Default when there is
            // no manager.
            get
            {
                Infragistics.Win.UltraWinDock.UltraDockManager manager = this.group.Manager;

                if ( null != manager )
                    return manager.CaptionButtonStyleResolved;

                return Infragistics.Win.UIElementButtonStyle.Default;
            }
        }

        #endregion //ScrollButtonStyle

        #region ScrollButtonTypes

        Infragistics.Win.UltraWinTabs.ScrollButtonTypes Infragistics.Win.UltraWinTabs.ITabProvider.ScrollButtonTypes
        {
            get { return Infragistics.Win.UltraWinTabs.ScrollButtonTypes.StandardButtons; }
        }

        #endregion //ScrollButtonTypes

        #region ScrollTrackExtent

        /// <summary>
        /// Fixed at 32; no manager setting feeds it.
        /// </summary>
        int Infragistics.Win.UltraWinTabs.ITabProvider.ScrollTrackExtent
        {
            get { return 32; }
        }

        #endregion //ScrollTrackExtent
	
        #region ShowButtonSeparators

        bool Infragistics.Win.UltraWinTabs.ITabProvider.ShowButtonSeparators
        {
            get { return true; }
        }

        #endregion //ShowButtonSeparators

        #region ShowCloseButton

        /// <summary>
        /// True only when CloseButtonLocation resolves to Tab, which in turn needs
        /// CheckCloseButtonVisibilityFlags to accept either the selected or the unselected case.
        /// </summary>
        bool Infragistics.Win.UltraWinTabs.ITabProvider.ShowCloseButton
        {
            get { return Infragistics.Win.UltraWinTabs.TabCloseButtonLocation.Tab == this.CloseButtonLocation; }
        }

        #endregion //ShowCloseButton

        #region Style

        /// <summary>
        /// Fixed at Standard. InterTabSpacing and TabPadding test this value for Flat.
        /// </summary>
        Infragistics.Win.UltraWinTabs.TabStyle Infragistics.Win.UltraWinTabs.ITabProvider.Style
        {
            get { return Infragistics.Win.UltraWinTabs.TabStyle.Standard; }
        }

        #endregion //Style

        #region TabButtonStyle

        Infragistics.Win.UIElementButtonStyle Infragistics.Win.UltraWinTabs.ITabProvider.TabButtonStyle
        {
            get
            {
                object result;

                // Picks cache slot 0 for vertical tabs and 1 otherwise, so each orientation keeps
                // its own cached button style.
                StyleUtils.TabManagerCachedProperty tabManagerProperty = (StyleUtils.TabManagerCachedProperty)( this.IsVerticalTab ? 0 : 1 );
                StyleUtils.Role defaultRole = this.DefaultTabItemRole;

                // On a miss, StyleUtils.CacheButtonStylePropertyValue supplies the value. It
                // resolves against DefaultTabItemRole, with Default as both the fixed and the
                // defaultable fallback.
                if ( StyleUtils.GetCachedPropertyVal( this, tabManagerProperty, out result ) == false )
                {
                    Infragistics.Win.UIElementButtonStyle fixedVal     = Infragistics.Win.UIElementButtonStyle.Default;
                    Infragistics.Win.UIElementButtonStyle defaultableVal = Infragistics.Win.UIElementButtonStyle.Default;
                    result = StyleUtils.CacheButtonStylePropertyValue( this, tabManagerProperty, defaultRole, fixedVal, defaultableVal );
                }

                return (Infragistics.Win.UIElementButtonStyle)result;
            }
        }

        /// <summary>
        /// The role each derived manager supplies for resolving its tab button style.
        /// </summary>
        internal abstract StyleUtils.Role DefaultTabItemRole
        {
            get;
        }

        #endregion //TabButtonStyle

        #region TabLayoutStyle

        Infragistics.Win.UltraWinTabs.TabLayoutStyle Infragistics.Win.UltraWinTabs.ITabProvider.TabLayoutStyle
        {
            get { return Infragistics.Win.UltraWinTabs.TabLayoutStyle.SingleRowWithScrolling; }
        }

        #endregion //TabLayoutStyle

        #region TabOrientation

        Infragistics.Win.UltraWinTabs.TabOrientation Infragistics.Win.UltraWinTabs.ITabProvider.TabOrientation
        {
            get { return Infragistics.Win.UltraWinTabs.TabOrientation.Top; }
        }

        #endregion //TabOrientation

        #region TabPadding

        /// <summary>
        /// Starts at 1x1 and sets only the width to 0 under the same VisualStudio2008-plus-Flat
        /// condition as InterTabSpacing. That case gives 0x1; any other case, or a null Manager,
        /// gives 1x1.
        /// </summary>
        System.Drawing.Size Infragistics.Win.UltraWinTabs.ITabProvider.TabPadding
        {
            get
            {
                System.Drawing.Size original = new System.Drawing.Size( 1, 1 );

                if ( this.Manager == null )
                    return original;

                if ( this.Manager.WindowStyleResolved == WindowStyle.VisualStudio2008 &&
                    ( (Infragistics.Win.UltraWinTabs.ITabProvider)this ).Style == Infragistics.Win.UltraWinTabs.TabStyle.Flat )
                    original.Width = 0;

                return original;
            }
        }

        #endregion //TabPadding

        #region Tabs

        System.Collections.IList Infragistics.Win.UltraWinTabs.ITabProvider.Tabs
        {
            get { return this.Tabs; }
        }

        #endregion //Tabs

        #region TabSize

        /// <summary>
        /// Built from TabWidth and TabHeight; with neither set, this is 0x0.
        /// </summary>
        System.Drawing.Size Infragistics.Win.UltraWinTabs.ITabProvider.TabSize
        {
            get { return new System.Drawing.Size( this.TabWidth, this.TabHeight ); }
        }

        #endregion //TabSize

        #region TabsPerRow

        /// <summary>
        /// Fixed at 3 regardless of how many tabs exist.
        /// </summary>
        int Infragistics.Win.UltraWinTabs.ITabProvider.TabsPerRow
        {
            get { return 3; }
        }

        #endregion //TabsPerRow

        #region TextOrientation

        Infragistics.Win.UltraWinTabs.TextOrientation Infragistics.Win.UltraWinTabs.ITabProvider.TextOrientation
        {
            get { return Infragistics.Win.UltraWinTabs.TextOrientation.Horizontal; }
        }

        #endregion //TextOrientation

        #region VisibleTabsCount

        /// <summary>
        /// Reports 0 rather than counting Tabs.
        /// </summary>
        int Infragistics.Win.UltraWinTabs.ITabProvider.VisibleTabsCount
        {
            get { return 0; }
        }

        #endregion //VisibleTabsCount
	
        #region CloseButtonLocation

        /// <summary>
        /// Resolves the dock CloseButtonLocation from the group's resolved parent settings, else
        /// from the manager's default group settings, else defers to the base. If either flag check
        /// passes (unselected first, then selected), the result is Tab; otherwise it is None.
        /// CheckCloseButtonVisibilityFlags returns false here, so only an override can produce Tab.
        /// </summary>
        protected override Infragistics.Win.UltraWinTabs.TabCloseButtonLocation CloseButtonLocation
        {
            get
            {
                CloseButtonLocation cbLoc = Infragistics.Win.UltraWinDock.CloseButtonLocation.Default;
                if ( null != this.Group)
                    cbLoc = this.Group.ParentGroupSettingsResolved.CloseButtonLocation;
                else if ( null != this.Manager && this.Manager.HasDefaultGroupSettings )
                    cbLoc = this.Manager.DefaultGroupSettings.CloseButtonLocation;
                else
                    return base.CloseButtonLocation;
                
                if ( CheckCloseButtonVisibilityFlags( cbLoc, false )
                    || CheckCloseButtonVisibilityFlags( cbLoc, true ) )
                    return Infragistics.Win.UltraWinTabs.TabCloseButtonLocation.Tab;

                return Infragistics.Win.UltraWinTabs.TabCloseButtonLocation.None;
            }
        }
        #endregion //CloseButtonLocation

        #region CreateMetricsFont

        /// <summary>
        /// Uses the manager's metrics font when it produces one. Otherwise it returns a clone of
        /// Control.DefaultFont, so the caller gets a separate Font instance instead of the shared
        /// static default.
        /// </summary>
        System.Drawing.Font Infragistics.Win.UltraWinTabs.ITabProvider.CreateMetricsFont()
        {
            System.Drawing.Font royale = null;
            if ( this.Manager != null )
                royale = (System.Drawing.Font)this.Manager.CreateMetricsFont( this );

            if ( royale == null )
                return ((System.Drawing.Font)System.Windows.Forms.Control.DefaultFont.Clone());
            else
                return royale;
        }
        
        #endregion //CreateMetricsFont

        #region GetTabItemState

        Infragistics.Win.UltraWinTabs.TabState Infragistics.Win.UltraWinTabs.ITabProvider.GetTabItemState( Infragistics.Win.UltraWinTabs.ITabItem tab )
        {
            return this.GetTabItemStateInternal( tab );
        }

        /// <summary>
        /// Builds a flag set. Selected is added when the tab is the base's SelectedTabItem, Active
        /// when it is a DockablePaneBase whose IsActive is true, and HotTrack when hot tracking is
        /// on and it is HotTrackTabItem. For example, a selected, active pane under hot tracking
        /// gets Selected | Active | HotTrack, while a non-pane tab can never be Active.
        /// </summary>
        internal virtual Infragistics.Win.UltraWinTabs.TabState GetTabItemStateInternal( Infragistics.Win.UltraWinTabs.ITabItem tab )
        {
            Infragistics.Win.UltraWinTabs.TabState state = 0;

            if ( this.SelectedTabItem == tab )
                state |= Infragistics.Win.UltraWinTabs.TabState.Selected;

            DockablePaneBase pane = tab as DockablePaneBase;
            if ( null != pane && pane.IsActive )
                state |= Infragistics.Win.UltraWinTabs.TabState.Active;

            if ( this.TabProvider.HotTrack && tab == this.HotTrackTabItem )
                state |= Infragistics.Win.UltraWinTabs.TabState.HotTrack;

            return state;
        }

        #endregion //GetTabItemState

        #region ResolveClientAreaAppearance

        /// <summary>
        /// Hands client-area appearance resolution to the group pane.
        /// </summary>
        void Infragistics.Win.UltraWinTabs.ITabProvider.ResolveClientAreaAppearance( ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps )
        {
            this.group.ResolveClientAreaAppearance( ref appearance, ref requestedProps );
        }

        #endregion //ResolveClientAreaAppearance

        #region ResolveDefaultAppearance

        void Infragistics.Win.UltraWinTabs.ITabProvider.ResolveDefaultAppearance( ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps )
        {
            // We currently don't resolve appearance based off DefaultAppearance of the
            // top controlpane. If we decide to do so, we need to go through all the 
            // Resolve**Appearance methods of the existing AppearancesFromDockManager
            // class and incorporate resolving appearance from the DefaultAppearance 
            // object.
            // 
        }

        #endregion //ResolveDefaultAppearance

        #region ResolveScrollButtonAppearance

        /// <summary>
        /// Scroll button and track appearance are left unresolved, so appearance and requestedProps
        /// come back untouched.
        /// </summary>
        void Infragistics.Win.UltraWinTabs.ITabProvider.ResolveScrollButtonAppearance( ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps )
        {
        }

        #endregion //ResolveScrollButtonAppearance

        #region ResolveScrollTrackAppearance

        void Infragistics.Win.UltraWinTabs.ITabProvider.ResolveScrollTrackAppearance( ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps )
        {
        }

        #endregion //ResolveScrollTrackAppearance

        #region CloseButtonClick

        /// <summary>
        /// Lets the base handle the click first. Then, only for DockableControlPane tabs, it routes
        /// the click as a TabClose pane button; other tab types get only the base handling.
        /// </summary>
        protected internal override void CloseButtonClick( Infragistics.Win.UltraWinTabs.ITabItem tab, Infragistics.Win.UltraWinTabs.TabCloseReason reason )
        {
            base.CloseButtonClick( tab, reason );

            DockableControlPane pane = tab as DockableControlPane;
            if ( null == pane )
                return;

            pane.ProcessButtonClick( PaneButton.TabClose, null );
        }

        #endregion // CloseButtonClick

        #region GetCloseButtonVisibility

        /// <summary>
        /// Checks run in priority order. First, the manager's ShowCloseButton being off gives Never
        /// for control panes. Next, the location resolves as in CloseButtonLocation, and the
        /// unselected check (Always) wins over the selected check (WhenSelected). If neither group
        /// nor manager default settings exist, the base decides.
        /// </summary>
        protected override Infragistics.Win.UltraWinTabs.TabCloseButtonVisibility GetCloseButtonVisibility( Infragistics.Win.UltraWinTabs.ITabItem tab )
        {
            // Honor the ShowCloseButton property of the dock manager.
            //
            DockableControlPane pane = tab as DockableControlPane;
            if ( null != pane && null != pane.Manager && !pane.Manager.ShowCloseButton )
                return Infragistics.Win.UltraWinTabs.TabCloseButtonVisibility.Never;

            CloseButtonLocation cbLoc = Infragistics.Win.UltraWinDock.CloseButtonLocation.Default;
            if ( null != this.Group)
                cbLoc = this.Group.ParentGroupSettingsResolved.CloseButtonLocation;
            else if ( null != this.Manager && this.Manager.HasDefaultGroupSettings )
                cbLoc = this.Manager.DefaultGroupSettings.CloseButtonLocation;
            else
                return base.GetCloseButtonVisibility( tab );

            if ( CheckCloseButtonVisibilityFlags( cbLoc, false ) )
                return Infragistics.Win.UltraWinTabs.TabCloseButtonVisibility.Always;

            if ( CheckCloseButtonVisibilityFlags( cbLoc, true ) )
                return Infragistics.Win.UltraWinTabs.TabCloseButtonVisibility.WhenSelected;

            return Infragistics.Win.UltraWinTabs.TabCloseButtonVisibility.Never;
        }

        /// <summary>
        /// Tells <see cref="GetCloseButtonVisibility"/> to return its value based off the 
        /// CloseButtonLocation and CloseButtonVisibility properties.
        /// </summary>
        internal virtual bool CheckCloseButtonVisibilityFlags( CloseButtonLocation cbl, bool selected )
        {
            // The default answer for both selected and unselected queries. Unless a subclass
            // overrides it, CloseButtonLocation returns None and GetCloseButtonVisibility returns
            // Never.
            return false;
        }

        #endregion // GetCloseButtonVisibility

        #region MouseHoverTab

        /// <summary>
        /// Hovering a close-button element shows the localized close tooltip through the manager
        /// and skips the base hover handling. Any other element, or any hover without a manager,
        /// goes to the base.
        /// </summary>
        protected internal override void MouseHoverTab( Infragistics.Win.UIElement element, Infragistics.Win.UltraWinTabs.ITabItem tab, bool isAllTextRendered )
        {
            Infragistics.Win.UltraWinDock.UltraDockManager manager = this.Manager;

            if ( null != manager )
            {
                if ( element is Infragistics.Win.UltraWinTabs.TabCloseButtonUIElement )
                {
                    manager.ShowToolTip( element,
                        Shared.SR.GetString("PaneButtonToolTipClose"), false );
                    return;
                }
            }

            base.MouseHoverTab( element, tab, isAllTextRendered );
        }

        #endregion //MouseHoverTab
 
        #region CanCloseTab
        /// <summary>
        /// Dock panes decide from whether their TabClose button is enabled; other tab items use the
        /// base rule.
        /// </summary>
        protected internal override bool CanCloseTab(Infragistics.Win.UltraWinTabs.ITabItem tab)
        {
            DockablePaneBase dockablePane = tab as DockablePaneBase;

            if (null != dockablePane)
                return dockablePane.IsButtonEnabled(PaneButton.TabClose);
            else
                return base.CanCloseTab(tab);
        }
        #endregion CanCloseTab

        #region GetMarshallingControl

        /// <summary>
        /// No marshalling control or accessible parent is supplied; both members return null.
        /// </summary>
        System.Windows.Forms.Control Infragistics.Win.UltraWinTabs.ITabProvider.GetMarshallingControl()
        {
            return null;
        }

        #endregion // GetMarshallingControl

        #region GetTabParentAccessibleObject

        System.Windows.Forms.AccessibleObject Infragistics.Win.UltraWinTabs.ITabProvider.GetTabParentAccessibleObject()
        {
            return null;
        }

        #endregion // GetTabParentAccessibleObject

        // Touch metrics are enabled when the containing dock control has them enabled.
        // 
        public override bool TouchMetricsEnabled
        {
            get
            {
                // Without a containing dock control this reports false.
                DockControlBase dockControl = this.group.ContainingControl;
                return null != dockControl ? dockControl.AreTouchMetricsEnabled : false;
            }
        }

        #endregion //ITabProvider
    }
}
