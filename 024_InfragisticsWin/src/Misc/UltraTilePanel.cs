namespace Infragistics.Win.Misc {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Design;
    using System.IO;
    using System.Reflection;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Runtime.Serialization.Formatters.Soap;
    using System.Runtime.Serialization.Formatters;
    using System.Security.Permissions;
    using System.Security;
    using System.Windows.Forms;    
    using Infragistics.Win;
    using Infragistics.Win.IGControls;
    using Infragistics.Win.UIActionNotification;
    using Infragistics.Win.UltraWinScrollBar;
    using Infragistics.Win.Misc;
    using Infragistics.Win.Misc.CommonControls;
    using Infragistics.Win.Misc.TilePanel.UIActionNotification;
    using Infragistics.Shared;
    using Infragistics.Win.Layout;
    using Infragistics.Win.AppStyling;
    using Infragistics.Shared.Serialization;
    using MiscBinder = Infragistics.Win.Misc.Serialization.Binder;
    using System.Security.Cryptography;
    using Infragistics.Win.Touch;

    /// <summary>
    /// The tile panel organizes multiple tiles of information in a fluid interface that allows the user to quickly focus on what is most important.
    /// </summary>
    [ToolboxBitmap(typeof(ControlBase), "ToolboxBitmaps.CLR2.UltraTilePanel.png")]
    [DefaultProperty("Tiles")]
    [DefaultEvent("TileStateChanged")]
    [Designer("Infragistics.Win.Misc.Design.UltraTilePanelDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
    [Infragistics.Shared.UltraLicense("UltraTilePanel")]
    [LicenseProvider(typeof(UltraLicenseProvider))]
	[LocalizedDescription("LD_UltraTilePanel")]
    public partial class UltraTilePanel : UltraControlBase, IAutoScrollControl, IImageListProvider, ISupportInitialize, IUltraLicensedComponent, IUIActionNotifier
    {
        #region Ids
        // Appearance ids.
        //
        private enum AppearanceIds
        {
            Appearance,
            DropAreaAppearance,
            EmptyTileAreaAppearance
        }

        internal enum CachedBitmapIndex
        {
            Close,
            CloseHotTrack,
            StateChangeNormal,
            StateChangeNormalHotTrack,
            StateChangeLarge,
            StateChangeLargeHotTrack,
            /// <summary>
            /// Count of cached images. It sizes both cache arrays and bounds the loop in
            /// ClearBitmapCache.
            /// </summary>
            NextIndex
        }
        #endregion // Ids

        #region Constants
        //
        internal const int AnimationDurationModeChange = 500;
        internal const int AnimationDurationTileReposition = 100;
        internal const int AnimationDurationTileStateChange = 500;

        /// <summary>
        /// Pixels between cells and around the grid edges in every layout calculation. It is also
        /// the animation timer interval.
        /// </summary>
        internal const int GapExtent = 10;

        internal static readonly Color DefaultBackColorInternal = Color.Empty;

        internal const bool DefaultAnimationsEnabled = true;

        internal const UIElementBorderStyle DefaultBorderStyle = UIElementBorderStyle.Default;

        internal const UIElementBorderStyle DefaultDropAreaBorderStyle = UIElementBorderStyle.Default;

        internal const UIElementBorderStyle DefaultEmptyTileAreaBorderStyle = UIElementBorderStyle.Default;

        internal const TileOrientation DefaultLargeTileOrientation = TileOrientation.Default;

        internal const LargeTilePosition DefaultLargeTilePosition = LargeTilePosition.Default;

        /// <summary>
        /// 0 leaves the column and row limits unset: the maximums treat it as unlimited, and the
        /// minimums impose nothing.
        /// </summary>
        internal const int DefaultMaximumColumns = 0;

        internal const int DefaultMaximumRows = 0;

        /// <summary>
        /// 0 resolves to 1 in MaximumVisibleLargeTilesResolved.
        /// </summary>
        internal const int DefaultMaximumVisibleLargeTiles = 0;

        internal const int DefaultMinimumColumns = 0;

        internal const int DefaultMinimumRows = 0;

        internal static readonly Size DefaultMinimumTileSize = Size.Empty;

        //
        #endregion // Constants

        #region Member Variables
        //
        private			AnimationManager								currentAnimationContext;
        private			AppearancesCollection							appearances;
        private			AppearancesManager								appearancesManager;
        private			bool											animationsEnabled = DefaultAnimationsEnabled;
        private			bool											isInitializing;	
        private			bool											isLoading;	
        /// <summary>
        /// Reentry guard for LayoutTiles, cleared in its finally block.
        /// </summary>
        private			bool											isPerformingTileLayout;
        private			bool											isVerifyingTileVisibility;
        private			bool											preventDirtyOfDesignerGlyphs;
        private			bool											preventDirtyOfControlElement;
        private			bool											shouldVerifyTileContentSizes;
        private			bool											shouldLayoutAfterLoadComplete;
        private			bool											shouldLayoutAfterUpdate;
        private			Color											backColorInternal = DefaultBackColorInternal;
        private			Image[]											cachedBitmaps = new Image[(int)CachedBitmapIndex.NextIndex];
        private			IGContextMenu									contextMenu;
        [NonSerialized]
        private			ImageList										imageList;
        private			Infragistics.Shared.UltraLicense				license;
        private			List<AnimationManager>							runningAnimations;
        private			UIElementBorderStyle							borderStyle = DefaultBorderStyle;
        private			UIElementBorderStyle							dropAreaBorderStyle = DefaultDropAreaBorderStyle;
        private			UIElementBorderStyle							emptyTileAreaBorderStyle = DefaultEmptyTileAreaBorderStyle;
        private			List<Rectangle>									emptyTileAreasBounds;
        /// <summary>
        /// Each image from Image.FromStream keeps its source stream here, at the same index.
        /// </summary>
        private			Stream[]										cachedBitmapStreams = new Stream[(int)CachedBitmapIndex.NextIndex];
        [NonSerialized]
        private			LargeTileCollection								largeTiles;
        private			LargeTilePosition								largeTilePosition = DefaultLargeTilePosition;
        private			Point											lastMouseUpLocation;
        private			Rectangle										dropAreaBounds;
        private			ScrollBarLook									scrollBarLook;
        private			Size											normalModeDimensions;
        /// <summary>
        /// The last non-empty normal grid, used in place of an empty one when deciding whether tile
        /// positions must be reset.
        /// </summary>
        private         Size                                            lastValidNormalModeDimensions;
        private			Size											logicalCellSize;
        private         Size                                            minimumTileSize = DefaultMinimumTileSize;
        private			SubObjectPropChangeEventHandler					subObjectPropChangeHandler;
        private			TileContainerPanel								tileContainerNormal;
        private			TileContainerPanel								tileContainerLarge;
        private			TileCollection									tiles;
        private			TileOrientation									largeTileOrientation = DefaultLargeTileOrientation;
        private			TileLayoutContainer								layoutContainerNormal;
        private			TileLayoutContainer								layoutContainerLarge;
        private			GridLayoutManager								layoutManagerNormal;
        private			GridLayoutManager								layoutManagerLarge;
        private			UltraTileSettings								tileSettings;
        private			Timer											timerForAnimations;
        private			TilePanelUIActionNotifier						uIActionNotifier;
        private			UltraTilePanelControlUIElement					controlElement;
        private			int												maximumColumns = DefaultMaximumColumns;
        private			int												maximumRows = DefaultMaximumRows;
        private			int												maximumVisibleLargeTiles = DefaultMaximumVisibleLargeTiles;
        private			int												minimumColumns = DefaultMinimumColumns;
        private			int												minimumRows = DefaultMinimumRows;
        /// <summary>
        /// Nesting depth of suspended large tile synchronization. While it is above 0,
        /// VerifyLargeTileCount does nothing.
        /// </summary>
        private			int												suspendLargeTileCollectionSynchronizationCount;
        /// <summary>
        /// Nesting depth of BeginUpdate. Deferred layout and synchronization run only when it
        /// returns to 0.
        /// </summary>
        private			int												updateCounter;
        private			CommonControls.AutoScrollBarInfo				scrollBarInfoAssociatedWithContentMenu;
        //
        #endregion // Member Variables

        #region Constructor / Dispose
        //
        /// <summary>
        /// Initializes a new instance of the UltraTilePanel.
        /// </summary>
        public UltraTilePanel() 
        {
            license = Utilities.ValidateLicense(typeof(UltraTilePanel), this);

            this.SetStyle(ControlStyles.ContainerControl, true);
            this.SetStyle(ControlStyles.Selectable, false);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            this.emptyTileAreasBounds = new List<Rectangle>();

            this.layoutContainerNormal = new TileLayoutContainer( this, TileState.Normal );
            this.layoutContainerLarge = new TileLayoutContainer( this, TileState.Large );
            
            this.layoutManagerNormal = new GridLayoutManager();
            this.layoutManagerLarge = new GridLayoutManager();

            this.runningAnimations = new List<AnimationManager>();
        }

        /// <summary>
        /// Disposes of the resources associated with this UltraTilePanel instance.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                this.DisposeContextMenu();

                if ( this.timerForAnimations != null )
                    this.timerForAnimations.Dispose();

                foreach ( AnimationManager animManager in this.runningAnimations )
                    animManager.Dispose();

                this.runningAnimations.Clear();

                if ( this.currentAnimationContext != null )
                {
                    this.currentAnimationContext.Dispose();
                    this.currentAnimationContext = null;
                }

                if ( null != this.appearancesManager )
                    this.appearancesManager.Dispose();

                if ( null != this.scrollBarLook )
                {
                    // Unhooked so later changes to the look no longer reach this panel.
                    this.scrollBarLook.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.scrollBarLook = null;
                }

                // Closes the resource streams kept alive for the cached images.
                this.ClearBitmapCache();
            }

            base.Dispose( disposing );
        }
        //
        #endregion // Constructor / Dispose

        #region Base Class Overrides

            #region BackColor
            //
        /// <summary>
        /// Overridden. Gets/sets the BackColor. Obsolete. Please set the BackColor in the Infragistics.Win.Appearance and use the Appearance property instead.
        /// </summary>
		[Browsable( false )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Obsolete("The BackColor is obsolete for the UltraTilePanel. Please use the UltraTilePanel.Appearance's BackColor property instead.")]
        public override Color BackColor
        {
            get{ return base.BackColor; }
            set
            {
                // The obsolete setter also stores the color as BackColorInternal, the fallback
                // SyncBackColor uses when no appearance or role supplies a color.
                base.BackColor = value;
                this.BackColorInternal = value;
            }
        }
        //
        #endregion // BackColor

            #region BackgroundImage
            //
        /// <summary>
        /// Overridden. Gets/sets the BackgroundImage. Obsolete.
        /// </summary>
        [Browsable( false )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Obsolete("The BackColor is obsolete for the UltraTilePanel. Please use the UltraTilePanel.Appearance's ImageBackground property instead.")]
        public override Image BackgroundImage
        {
            get{ return base.BackgroundImage; }
            set{ base.BackgroundImage = value ; }
        }
        //
        #endregion // BackgroundImage

        #region BeginUpdate
        //
        /// <summary>
        /// Indicates that the control is being updated. Suspends the firing of the notification events and the recalculating of the engine.
        /// </summary>
        public override void BeginUpdate()
        {
            // Updates nest through a counter. Only the first BeginUpdate reaches the base class
            // and suspends large tile synchronization, so every BeginUpdate needs exactly one
            // EndUpdate.
            this.updateCounter++;

            if ( this.updateCounter > 1 )
                return;

            base.BeginUpdate();

            this.SuspendLargeTileCollectionSynchronization();
        }
        //
        #endregion // BeginUpdate

        #region ControlUIElement
        //
        /// <summary>
        /// Gets the child element of the System.Windows.Forms.Control.
        /// </summary>
        protected override ControlUIElementBase ControlUIElement
        {
            get
            {
                // A disposed element is replaced, so callers always get a live element.
                if ( this.controlElement == null || this.controlElement.Disposed )
                    this.controlElement = new UltraTilePanelControlUIElement( this );

                return this.controlElement;
            }
        }
        //
        #endregion // ControlUIElement

        #region CreateAccessibilityInstance
        //
        /// <summary>
        /// Returns the accessibility object for this System.Windows.Forms.Control.
        /// </summary>
        /// <returns>An instance of System.Windows.Forms.AccessibleObject.</returns>
        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new TilePanelAccessibleObject( this );
        }
        //
        #endregion // CreateAccessibilityInstance

        #region CreateComponentRole
        //
        /// <summary>
        /// Invoked when creating the role. Creates and returns a new UltraTilePanel ComponentRole.
        /// </summary>
        /// <returns>Returns a ComponentRole</returns>
        protected override AppStyling.ComponentRole CreateComponentRole()
        {
            return new UltraTilePanelRole( this );
        }
        //
        #endregion // CreateComponentRole

        #region CreateControlsInstance
        //
        /// <summary>
        /// Returns a new instance of the ControlCollection for the UltraControlBase.
        /// </summary>
        /// <returns>An instance of System.Windows.Forms.Control.ControlCollection.</returns>
        protected override System.Windows.Forms.Control.ControlCollection CreateControlsInstance()
        {
            return new UltraTilePanelControlCollection( this );
        }
        //
        #endregion // CreateControlsInstance

        #region DefaultSize
        //
        /// <summary>
        /// 	<para>Returns the default Size for the tile panel.</para>
        /// </summary>
        /// <value>
        /// 	<para>The default size is 200 by 100 pixels.</para>
        /// </value>
        protected override Size DefaultSize
        {
            get { return new Size( 200, 100 ); }
        }
        //
        #endregion // DefaultSize

        #region EndUpdate
        //
        /// <summary>
        /// Indictes that the control has been updated. The engine will resume notifying subscribers and will recalculate the tiles.
        /// </summary>
        /// <param name="invalidate">Indicates whether the control should be redrawn after this method call.</param>
        public override void EndUpdate( bool invalidate )
        {
            this.updateCounter--;

            // Inner EndUpdate calls only count down; the outermost one does the deferred work
            // below.
            if ( 0 < this.updateCounter )
                return;

            // Synchronization resumes before base.EndUpdate, so LargeTiles is consistent and
            // trimmed to the maximum before the checks and layout below.
            this.ResumeLargeTileCollectionSynchronization();

            base.EndUpdate( invalidate );

            // Hide the tiles that have no control and verify that the large tiles
            // satisfy the MaximumVisibleLargeTilesResolved.
            if ( !base.DesignMode )
            {
                bool layoutPerfomed;
                this.VerifyTileVisibility( out layoutPerfomed );
            }

            // Runs after VerifyTileVisibility because hiding tiles can end large mode.
            this.VerifyLargeTileVisibility( );

            // Set by LayoutTiles when a layout was requested during the update block.
            if (this.shouldLayoutAfterUpdate)
            {
                this.shouldLayoutAfterUpdate = false;
                this.LayoutTiles();
            }

            if ( invalidate )
            {
                this.DirtyDesignerGlyphs();
                this.TileContainerNormal.Invalidate();

                if ( this.IsInLargeMode )
                    this.TileContainerLarge.Invalidate();
            }
        }
        //
        #endregion // EndUpdate

        #region OnClick
        //
        /// <summary>
        /// Invoked when the control is clicked.
        /// </summary>
        /// <param name="e">EventArgs.</param>
        protected override void OnClick( EventArgs e )
        {
            base.OnClick(e);
        }
        //
        #endregion // OnClick

        #region OnCreateControl
        //
        /// <summary>
        /// Invoked after the System.Windows.Forms.Control handle is created.
        /// </summary>
        protected override void OnCreateControl()
        {
            // Set by EndInit when the panel was hidden. The tile content is laid out once, now
            // that the control is being created.
            if ( this.shouldVerifyTileContentSizes )
            {
                this.shouldVerifyTileContentSizes = false;

                for ( int i = 0; i < this.Tiles.Count; i++ )
                {
                    UltraTile tile = this.Tiles[i];

                    if ( tile.VisibleInternal )
                        tile.PerformLayout();
                }
            }

            base.OnCreateControl();

            // The scrollbars need the back color to be synchronized once the handle exists.
            //
            this.SyncBackColor( );
        }
        //
        #endregion // OnCreateControl

        #region OnMouseClick
        //
        /// <summary>
        /// Invoked when the mouse is clicked while inside the control.
        /// </summary>
        /// <param name="e">MouseEventArgs.</param>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
        }
        //
        #endregion // OnMouseClick

        #region OnMouseDown
        //
        /// <summary>
        /// Invoked when the mouse is pressed while inside the control.
        /// </summary>
        /// <param name="e">MouseEventArgs.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if ( e.Button == MouseButtons.Right )
                this.InitializeContextMenu( e.Location );

            base.OnMouseDown(e);
        }
        //
        #endregion // OnMouseDown

        #region OnPropertyChanged
        //
        /// <summary>
        /// Invoked when the property is changed on the control.
        /// </summary>
        /// <param name="e">PropertyChangedEventArgs.</param>
        protected override void OnPropertyChanged(Infragistics.Win.PropertyChangedEventArgs e)
        {
            // Only ids of type TilePanelPropertyIds are acted on, but the element is dirtied for
            // every change.
            if (e.ChangeInfo.PropId is TilePanelPropertyIds)
            {
                switch ((TilePanelPropertyIds)e.ChangeInfo.PropId)
                {
                    // These changes need nothing beyond the element dirtying below.
                    case TilePanelPropertyIds.EmptyTileAreaAppearance:
                    case TilePanelPropertyIds.HeaderAppearance:
                    case TilePanelPropertyIds.HeaderExtent:
                    case TilePanelPropertyIds.HeaderPosition:
                    case TilePanelPropertyIds.ImageList:
                    case TilePanelPropertyIds.LargeTiles:
                    case TilePanelPropertyIds.MaximumSize:
                    case TilePanelPropertyIds.PositionInNormalMode:
                        break;
                    case TilePanelPropertyIds.Appearance:
                        this.SyncBackColor();
                        this.Invalidate( true );
                        break;
                    case TilePanelPropertyIds.BorderStyle:
                        StyleUtils.DirtyCachedPropertyVals( this );
                        this.LayoutTiles();
                        break;
                    case TilePanelPropertyIds.DropAreaBorderStyle:
                    case TilePanelPropertyIds.EmptyTileAreaBorderStyle:
                        StyleUtils.DirtyCachedPropertyVals( this );
                        break;
                    // Orientation and position only matter while the large container is in use.
                    case TilePanelPropertyIds.LargeTileOrientation:
                    case TilePanelPropertyIds.LargeTilePosition:
                        if ( this.IsInLargeMode )
                            this.LayoutTiles();
                        break;
                    // Row and column limits only shape the grid outside large mode, where
                    // CalculationNormalModeDimensions applies them.
                    case TilePanelPropertyIds.MaximumColumns:
                    case TilePanelPropertyIds.MaximumRows:
                    case TilePanelPropertyIds.MinimumColumns:
                    case TilePanelPropertyIds.MinimumRows:
                        if ( !this.IsInLargeMode )
                            this.LayoutTiles();
                        break;
                    // Lowering the maximum may return large tiles to normal immediately.
                    case TilePanelPropertyIds.MaximumVisibleLargeTiles:
                        bool countReduced;
                        this.VerifyLargeTileCount(out countReduced);
                        break;
                    case TilePanelPropertyIds.MinimumTileSize:
                        this.LayoutTiles();
                        break;
                    case TilePanelPropertyIds.ScrollBarLook:
                        this.LayoutTiles();
                        break;
                }
            }

            this.DirtyControlElement();

            base.OnPropertyChanged(e);
        }
        //
        #endregion // OnPropertyChanged

        
        #region OnRightToLeftChanged
        /// <summary>
        /// Invoked when the <see cref="UltraControlBase.RightToLeft"/> property is changed. Overriden.
        /// </summary>
        /// <param name="e">Empty event arguments.</param>
        protected override void OnRightToLeftChanged(EventArgs e)
        {
            base.OnRightToLeftChanged( e );

            // We have to re-layout the elements since when right-to-left is set, we shift
            // everything to right so the left most column begins with the left most margin
            // of the control.
            //
            this.LayoutTiles( );

            this.TileContainerNormal.DirtyOnNextScrollMessage = true;
            if ( this.IsInLargeMode )
                this.TileContainerLarge.DirtyOnNextScrollMessage = true;
        }
        #endregion // OnRightToLeftChanged

        #region SetBoundsCore
        //
        /// <summary>
        /// Performs the work of setting the bounds of this control.
        /// </summary>
        /// <param name="x">X coordinate of top left corner.</param>
        /// <param name="y">Y coordinate of top left corner.</param>
        /// <param name="width">Width of control.</param>
        /// <param name="height">Height of control.</param>
        /// <param name="specified">Defines the corners that are locked during this operation.</param>
        protected override void SetBoundsCore(int x, int y, int width, int height, System.Windows.Forms.BoundsSpecified specified)
        {
            // Every bounds change dirties the element and lays out the tiles again.
            base.SetBoundsCore(x, y, width, height, specified);
            this.DirtyControlElement();
            this.LayoutTiles();
        }
        //
        #endregion // SetBoundsCore

        #region Text
        //
        /// <summary>
        /// Overriden. Gets / sets the text that is displayed by the control.
        /// </summary>
        /// <value>Returns empty string.</value>
        [Browsable(false)]
        public override string Text
        {
            get{ return base.Text; }
            set{ base.Text = value ; }
        }
        //
        #endregion // Text

        #endregion // Base Class Overrides

        #region IAutoScrollControl

        bool IAutoScrollControl.AutoScroll
        {
            // The panel itself never scrolls; each tile container has its own scroll region.
            get { return false; }
            set { /* Ignore */ }
        }
		
        AutoSizeMode IAutoScrollControl.AutoSizeMode
        {
            get { return AutoSizeMode.GrowOnly; }
            set { /* Ignore */ }
        }
		        
        void IAutoScrollControl.DirtyControlElement()
        {
            this.DirtyControlElement();
        }
		        
        System.Windows.Forms.Control IAutoScrollControl.Control
        {
            get { return this; }
        }
		
        ControlUIElementBase IAutoScrollControl.ControlElement
        {
            get { return this.ControlUIElement; }
        }

        bool IAutoScrollControl.HasMultipleScrollRegions
        {
            // The normal and large containers scroll separately.
            get { return true; }
        }

        bool IAutoScrollControl.HasScrollBarLook
        {
            get { return this.HasScrollBarLook; }
        }
		
        string IAutoScrollControl.Name
        {
            get { return base.Name; }
        }

        RightToLeft IAutoScrollControl.RightToLeft
        {
            get { return this.RightToLeft; }
        }
        
        #endregion // IAutoScrollControl

        #region ISupportInitialize
        /// <summary>
        /// Designer initialization runs as an update block. isInitializing also disables animations
        /// and lifts the large tile cap until EndInit.
        /// </summary>
        void ISupportInitialize.BeginInit()
        {
            this.isInitializing = true;
            this.BeginUpdate();
        }

        void ISupportInitialize.EndInit()
        {
            this.isInitializing = false;
            this.EndUpdate();

            // A hidden panel defers laying out each visible tile's content to OnCreateControl.
            if ( !this.Visible )
                this.shouldVerifyTileContentSizes = true;
        }
        #endregion // ISupportInitialize

        #region IUIActionNotifier
        
        event TileHeaderButtonClickedHandler IUIActionNotifier.TileHeaderButtonClicked
        {
            add { this.UIActionNotifier.TileHeaderButtonClicked += value; }
            remove { this.UIActionNotifier.TileHeaderButtonClicked -= value; }
        }

        event TileHeaderButtonClickingHandler IUIActionNotifier.TileHeaderButtonClicking
        {
            add { this.UIActionNotifier.TileHeaderButtonClicking += value; }
            remove { this.UIActionNotifier.TileHeaderButtonClicking -= value; }
        }

		#endregion // IUIActionNotifier

        #region IUltraLicensedComponent
        UltraLicense IUltraLicensedComponent.License
        {
            get{ return this.license; }
        }
        #endregion // IUltraLicensedComponent

        #region Events
        //
        private static readonly object EVENT_TILECLOSED = new object();
        private static readonly object EVENT_TILECLOSING = new object();
        private static readonly object EVENT_TILEDRAGGED = new object();
        private static readonly object EVENT_TILEDRAGGING = new object();
        private static readonly object EVENT_TILEDRAGOVERPOSITION = new object();
        private static readonly object EVENT_TILEDROPPED = new object();
        private static readonly object EVENT_TILEMOVED = new object();
        private static readonly object EVENT_TILEMOVING = new object();
        private static readonly object EVENT_TILESTATECHANGED = new object();
        private static readonly object EVENT_TILESTATECHANGING = new object();

        /// <summary>
        /// Occurs after a tile has been closed.
        /// </summary>
		[LocalizedCategory("LC_Action")]
		[LocalizedDescription("LD_UltraTilePanel_E_TileClosed")]
        public event TileClosedEventHandler TileClosed
        {
            add { this.EventsOptimized.AddHandler( EVENT_TILECLOSED, value ); }
            remove{ this.EventsOptimized.RemoveHandler( EVENT_TILECLOSED, value ); }
        }

        /// <summary>
        /// Occurs before a tile is closed by the method Close method or from the tile header close button.
        /// </summary>
		[LocalizedCategory("LC_Action")]
		[LocalizedDescription("LD_UltraTilePanel_E_TileClosing")]
        public event TileClosingEventHandler TileClosing
        {
            add { this.EventsOptimized.AddHandler( EVENT_TILECLOSING, value ); }
            remove{ this.EventsOptimized.RemoveHandler( EVENT_TILECLOSING, value ); }
        }

        /// <summary>
        /// Occurs after the user dragged and dropped a tile.
        /// </summary>
		[LocalizedCategory("LC_Action")]
		[LocalizedDescription("LD_UltraTilePanel_E_TileDragged")]
        public event TileDraggedEventHandler TileDragged
        {
            add { this.EventsOptimized.AddHandler( EVENT_TILEDRAGGED, value ); }
            remove{ this.EventsOptimized.RemoveHandler( EVENT_TILEDRAGGED, value ); }
        }

        /// <summary>
        /// Occurs after the user starts dragging a tile.
        /// </summary>
		[LocalizedCategory("LC_Action")]
		[LocalizedDescription("LD_UltraTilePanel_E_TileDragging")]
        public event TileDraggingEventHandler TileDragging
        {
            add { this.EventsOptimized.AddHandler( EVENT_TILEDRAGGING, value ); }
            remove{ this.EventsOptimized.RemoveHandler( EVENT_TILEDRAGGING, value ); }
        }

        /// <summary>
        /// Occurs when a tile moves over a position while being dragged.
        /// </summary>
		[LocalizedCategory("LC_Action")]
		[LocalizedDescription("LD_UltraTilePanel_E_TileDragOverPosition")]
        public event TileDragOverPositionEventHandler TileDragOverPosition
        {
            add { this.EventsOptimized.AddHandler( EVENT_TILEDRAGOVERPOSITION, value ); }
            remove{ this.EventsOptimized.RemoveHandler( EVENT_TILEDRAGOVERPOSITION, value ); }
        }

        /// <summary>
        /// Occurs after the user drag and drops a tile.
        /// </summary>
		[LocalizedCategory("LC_Action")]
		[LocalizedDescription("LD_UltraTilePanel_E_TileDropped")]
        public event TileDroppedEventHandler TileDropped
        {
            add { this.EventsOptimized.AddHandler( EVENT_TILEDROPPED, value ); }
            remove{ this.EventsOptimized.RemoveHandler( EVENT_TILEDROPPED, value ); }
        }

        /// <summary>
        /// Occurs after a tile has been moved within the engine.
        /// </summary>
		[LocalizedCategory("LC_Action")]
		[LocalizedDescription("LD_UltraTilePanel_E_TileMoved")]
        public event TileMovedEventHandler TileMoved
        {
            add { this.EventsOptimized.AddHandler( EVENT_TILEMOVED, value ); }
            remove{ this.EventsOptimized.RemoveHandler( EVENT_TILEMOVED, value ); }
        }

        /// <summary>
        /// Occurs before a tile is being moved within the engine.
        /// </summary>
		[LocalizedCategory("LC_Action")]
		[LocalizedDescription("LD_UltraTilePanel_E_TileMoving")]
        public event TileMovingEventHandler TileMoving
        {
            add { this.EventsOptimized.AddHandler( EVENT_TILEMOVING, value ); }
            remove{ this.EventsOptimized.RemoveHandler( EVENT_TILEMOVING, value ); }
        }

        /// <summary>
        /// Occurs after the state of the tile has been changed.
        /// </summary>
		[LocalizedCategory("LC_Action")]
		[LocalizedDescription("LD_UltraTilePanel_E_TileStateChanged")]
        public event TileStateChangedEventHandler TileStateChanged
        {
            add { this.EventsOptimized.AddHandler( EVENT_TILESTATECHANGED, value ); }
            remove{ this.EventsOptimized.RemoveHandler( EVENT_TILESTATECHANGED, value ); }
        }

        /// <summary>
        /// Occurs before the state of the tile has been changed.
        /// </summary>
		[LocalizedCategory("LC_Action")]
		[LocalizedDescription("LD_UltraTilePanel_E_TileStateChanging")]
        public event TileStateChangingEventHandler TileStateChanging
        {
            add { this.EventsOptimized.AddHandler( EVENT_TILESTATECHANGING, value ); }
            remove{ this.EventsOptimized.RemoveHandler( EVENT_TILESTATECHANGING, value ); }
        }

        //
        #endregion // Events

        #region Deserialize
        //
        /// <summary>
        /// Deserializes the state of the UltraTilePanel and all it's Tiles and it's settings.
        /// </summary>
        /// <param name="stream">The Stream from which to Deserialize the info.</param>
        public void LoadFromBinary(Stream stream)
        {
            this.LoadHelper(stream, true);
        }

        /// <summary>
        /// Deserializes the state of the UltraTilePanel and all it's Tiles and it's settings from a Binary file.
        /// </summary>
        /// <param name="fileName">The name of the file to be deserialized.</param>
        public void LoadFromBinary(string fileName)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                this.LoadHelper(stream, true);
            }
        }

        /// <summary>
        /// Deserializes the state of the UltraTilePanel and all it's Tiles and it's settings.
        /// </summary>
        /// <param name="stream">The Stream from which to Deserialize the info.</param>
        public void LoadFromXml(Stream stream)
        {
            this.LoadHelper(stream, false);
        }

        /// <summary>
        /// Deserializes the state of the UltraTilePanel and all it's Tiles and it's settings from an Xml file.
        /// </summary>
        /// <param name="fileName">The name of the file to be deserialized.</param>
        public void LoadFromXml(string fileName)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                this.LoadHelper(stream, false);
            }
        }
        //
        #endregion // Deserialize

        #region Serialize
        //
        /// <summary>
        /// Serializes the state of the UltraTilePanel.
        /// </summary>
        /// <param name="stream">The Stream into which to serialize the info.</param>
        public void SaveAsBinary(Stream stream)
        {
            this.SaveHelper(stream, true);
        }

        /// <summary>
        /// Serializes the state of the UltraTilePanel.
        /// </summary>
        /// <param name="fileName">The name of the file in which to serialize the info.</param>
        public void SaveAsBinary(string fileName)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                this.SaveHelper(stream, true);
            }
        }

        /// <summary>
        /// Serializes the state of the UltraTilePanel.
        /// </summary>
        /// <param name="stream">The Stream into which to serialize the info.</param>
        public void SaveAsXml(Stream stream)
        {
            this.SaveHelper(stream, false);
        }

        /// <summary>
        /// Serializes the state of the UltraTilePanel.
        /// </summary>
        /// <param name="fileName">The name of the file in which to serialize the info.</param>
        public void SaveAsXml(string fileName)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                this.SaveHelper(stream, false);
            }
        }
        //
        #endregion // Serialize

        #region GetObjectData
        //
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter), 
        SecurityPermission(SecurityAction.InheritanceDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        
        #region TilePanel ISerializable Methods

        /// <summary>
        /// Serializes this control into a data stream.
        /// </summary>
        /// <param name="info">The SerializationInfo.</param>
        /// <param name="context">The StreamingContext.</param>
        protected internal virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only values that differ from their defaults are written, so a missing entry means
            // the field keeps its default.
            if (!this.animationsEnabled)
            Utils.SerializeProperty(info, "AnimationsEnabled", this.animationsEnabled);
            
            if (null != this.appearances && 0 != this.appearances.Count)
            Utils.SerializeProperty(info, "Appearances", this.appearances);
            
            if (null != this.appearancesManager && this.appearancesManager.ShouldSerialize())
            Utils.SerializeProperty(info, "AppearancesManager", this.appearancesManager);
            
            if (this.backColorInternal != UltraTilePanel.DefaultBackColorInternal)
            Utils.SerializeProperty(info, "BackColorInternal", this.backColorInternal);
            
            if (this.borderStyle != UltraTilePanel.DefaultBorderStyle)
            Utils.SerializeProperty(info, "BorderStyle", this.borderStyle);
            
            if (this.dropAreaBorderStyle != UltraTilePanel.DefaultDropAreaBorderStyle)
            Utils.SerializeProperty(info, "DropAreaBorderStyle", this.dropAreaBorderStyle);
            
            if (this.emptyTileAreaBorderStyle != UltraTilePanel.DefaultEmptyTileAreaBorderStyle)
            Utils.SerializeProperty(info, "EmptyTileAreaBorderStyle", this.emptyTileAreaBorderStyle);

            if (this.largeTileOrientation != UltraTilePanel.DefaultLargeTileOrientation)
            Utils.SerializeProperty(info, "LargeTileOrientation", this.largeTileOrientation);
            
            if (this.largeTilePosition != UltraTilePanel.DefaultLargeTilePosition)
            Utils.SerializeProperty(info, "LargeTilePosition", this.largeTilePosition);
            
            if (this.maximumColumns != UltraTilePanel.DefaultMaximumColumns)
            Utils.SerializeProperty(info, "MaximumColumns", this.maximumColumns);
            
            if (this.maximumRows != UltraTilePanel.DefaultMaximumRows)
            Utils.SerializeProperty(info, "MaximumRows", this.maximumRows);
            
            if (this.maximumVisibleLargeTiles != UltraTilePanel.DefaultMaximumVisibleLargeTiles)
            Utils.SerializeProperty(info, "MaximumVisibleLargeTiles", this.maximumVisibleLargeTiles);
            
            if (this.minimumColumns != UltraTilePanel.DefaultMinimumColumns)
            Utils.SerializeProperty(info, "MinimumColumns", this.minimumColumns);
            
            if (this.minimumRows != UltraTilePanel.DefaultMinimumRows)
            Utils.SerializeProperty(info, "MinimumRows", this.minimumRows);
            
            if (this.minimumTileSize != UltraTilePanel.DefaultMinimumTileSize)
            Utils.SerializeProperty(info, "MinimumTileSize", this.minimumTileSize);
            
            if (null != this.scrollBarLook && this.scrollBarLook.ShouldSerialize())
            Utils.SerializeProperty(info, "ScrollBarLook", this.scrollBarLook);
            
            if (null != this.tiles && 0 != this.tiles.Count)
            Utils.SerializeProperty(info, "Tiles", this.tiles);
            
            if (null != this.tileSettings && this.tileSettings.ShouldSerialize())
            Utils.SerializeProperty(info, "TileSettings", this.tileSettings);
        }
        #endregion // TilePanel ISerializable Methods

        #region TilePanel OnSubObjectPropChanged
        
        /// <summary>
        /// Called when subobjects of this instance has fired the OnSubObjectPropChanged event.
        /// </summary>
        /// <param name="propChangeInfo">Inctance of the PropChangeInfo class that contains information pertinent to the event that was fired.</param>
        protected virtual void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
        {
            if (this.IsDisposed == true)
            	return ;

            // Changes from the appearances manager are reported with the manager's property id,
            // and the inner change as the trigger.
            if (propChangeInfo.Source == this.appearancesManager)
            {
                TilePanelPropertyIds propId = (TilePanelPropertyIds)propChangeInfo.PropId;
                propChangeInfo = propChangeInfo.Trigger;
                this.NotifyPropChange(propId, propChangeInfo);
            }
            else if (propChangeInfo.Source == this.tiles)
            {
                // In the designer the change is also reported through IComponentChangeService, so
                // the Tiles property is treated as modified.
                if (this.DesignMode)
                {
                    IComponentChangeService service = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
                    PropertyDescriptor property = TypeDescriptor.GetProperties(this)["Tiles"];

                    if (service != null && property != null)
                    {
                        service.OnComponentChanging(this, property);
                        service.OnComponentChanged(this, property, null, null);
                    }

                }

                this.NotifyPropChange(TilePanelPropertyIds.Tiles, propChangeInfo);
            }
            else if (propChangeInfo.Source == this.largeTiles)
                this.NotifyPropChange(TilePanelPropertyIds.LargeTiles, propChangeInfo);
            else if (propChangeInfo.Source == this.tileSettings)
            {
                if (propChangeInfo.PropId is TilePanelPropertyIds)
                {
                    switch ((TilePanelPropertyIds)propChangeInfo.PropId)
                    {
                        case TilePanelPropertyIds.Appearance:
                            {
                                for (int i = 0; i < this.Tiles.Count; i++)
                                    this.Tiles[i].SyncBackColor();
                                break;
                            }
                        case TilePanelPropertyIds.BorderStyle:
                            for (int i = 0; i < this.Tiles.Count; i++)
                            {
                                UltraTile tile = this.Tiles[i];
                                StyleUtils.DirtyCachedPropertyVals( tile );
                                tile.SyncTileRegion();
                                tile.PerformLayout();
                            }
                            break;
                        case TilePanelPropertyIds.HeaderAppearance:
                        case TilePanelPropertyIds.HeaderExtent:
                        case TilePanelPropertyIds.HeaderPosition:
                        case TilePanelPropertyIds.ShowCloseButton:
                        case TilePanelPropertyIds.ShowStateChangeButton:
                            for (int i = 0; i < this.Tiles.Count; i++)
                                this.Tiles[i].PerformLayout();
                            break;
                        // MaximumSize and ShowTileShadow do their own refresh and return, skipping
                        // the per-tile element dirtying below. Every other TilePanelPropertyIds
                        // change from the settings falls through to it.
                        case TilePanelPropertyIds.MaximumSize:
                            this.LayoutTiles();
                            this.NotifyPropChange(TilePanelPropertyIds.TileSettings, propChangeInfo);
                            return;

                        case TilePanelPropertyIds.ShowTileShadow:
							this.DirtyControlElement();
                            this.NotifyPropChange(TilePanelPropertyIds.TileSettings, propChangeInfo);
							return;
                    }

					for (int i = 0; i < this.Tiles.Count; i++)
						this.Tiles[i].DirtyControlElement();
				}

                this.NotifyPropChange(TilePanelPropertyIds.TileSettings, propChangeInfo);
            }
            else if (propChangeInfo.Source == this.scrollBarLook)
                this.NotifyPropChange(TilePanelPropertyIds.ScrollBarLook, propChangeInfo);
            else if (propChangeInfo.Source == this.appearances)
				this.NotifyPropChange(TilePanelPropertyIds.Appearances, propChangeInfo);
        }
        #endregion // TilePanel OnSubObjectPropChanged

        #region OnTileClosed
		
        /// <summary>
        /// This method is called when the tile panel raises the TileClosed event. 
        /// You can watch this event to perform additional processing when a tile is closed, for example refreshing the tile 
        /// from an underlying data source.
        /// </summary>
        /// <param name="e">TileClosedEventArgs</param>
        protected virtual void OnTileClosed(TileClosedEventArgs e)
        {
            TileClosedEventHandler handler =
                (TileClosedEventHandler)this.EventsOptimized[EVENT_TILECLOSED];
            if (handler != null)
                handler(this, e);
        }
        #endregion // OnTileClosed

        #region OnTileClosing
        
        /// <summary>
        /// This method is called when the tile panel raises the TileClosing event. 
        /// You can watch this event to perform additional processing, for example preventing tiles from being closed.
        /// </summary>
        /// <param name="e">TileClosingEventArgs</param>
        protected virtual void OnTileClosing(TileClosingEventArgs e)
        {
            TileClosingEventHandler handler =
                (TileClosingEventHandler)this.EventsOptimized[EVENT_TILECLOSING];
            if (handler != null)
                handler(this, e);
        }
        #endregion // OnTileClosing
		
        #region OnTileDragged
        
        /// <summary>
        /// This method is called when the tile panel raises the TileDragged event. 
        /// You can watch this event to perform additional processing, for example saving the new layout to a local file or database.
        /// </summary>
        /// <param name="e">TileDraggedEventArgs</param>
        protected virtual void OnTileDragged(TileDraggedEventArgs e)
        {
            TileDraggedEventHandler handler =
                (TileDraggedEventHandler)this.EventsOptimized[EVENT_TILEDRAGGED];
            if (handler != null)
                handler(this, e);
        }
        #endregion // OnTileDragged
		
        #region OnTileDragging
        
        /// <summary>
        /// This method is called when the tile panel raises the TileDragging event. 
        /// You can watch this event to perform additional processing, for example preventing the tiles from being resized.
        /// </summary>
        /// <param name="e">TileDraggingEventArgs</param>
        protected virtual void OnTileDragging(TileDraggingEventArgs e)
        {
            TileDraggingEventHandler handler =
                (TileDraggingEventHandler)this.EventsOptimized[EVENT_TILEDRAGGING];
            if (handler != null)
                handler(this, e);
        }
        #endregion // OnTileDragging

        #region OnTileDragOverPosition
		
        /// <summary>
        /// This method is called when the tile panel raises the TileDragOverPosition event. 
        /// You can watch this event to perform additional processing,
        /// for example verifing that the tile occupying the normal mode position is not "sticky".
        /// </summary>
        /// <param name="e">TileDragOverPositionEventArgs</param>
        protected virtual void OnTileDragOverPosition(TileDragOverPositionEventArgs e)
        {
            TileDragOverPositionEventHandler handler =
                (TileDragOverPositionEventHandler)this.EventsOptimized[EVENT_TILEDRAGOVERPOSITION];
            if (handler != null)
                handler(this, e);
        }
        #endregion // OnTileDragOverPosition
		
        #region OnTileDropped
		
        /// <summary>
        /// This method is called when the tile panel raises the TileDropped event. 
        /// You can watch this event to perform additional processing, for example adding new data to the tile based on the new layout.
        /// </summary>
        /// <param name="e">TileDroppedEventArgs</param>
        protected virtual void OnTileDropped(TileDroppedEventArgs e)
        {
            this.DirtyDesigner();

            TileDroppedEventHandler handler =
                (TileDroppedEventHandler)this.EventsOptimized[EVENT_TILEDROPPED];
            if (handler != null)
                handler(this, e);
        }
        #endregion // OnTileDropped
		
        #region OnTileMoved
		
        /// <summary>
        /// This method is called when the tile panel raises the TileMoved event. 
        /// You can watch this event to perform additional processing, for example responding to width changes.
        /// </summary>
        /// <param name="e">TileMovedEventArgs</param>
        protected virtual void OnTileMoved(TileMovedEventArgs e)
        {
            TileMovedEventHandler handler =
                (TileMovedEventHandler)this.EventsOptimized[EVENT_TILEMOVED];
            if (handler != null)
                handler(this, e);
        }
        #endregion // OnTileMoved
		
        #region OnTileMoving
        
        /// <summary>
        /// This method is called when the tile panel raises the TileMoving event. 
        /// You can watch this event to perform additional processing, for example setting a tile as "sticky" to a normal mode position and preventing it from being moved to other positions.
        /// </summary>
        /// <param name="e">TileMovingEventArgs</param>
        protected virtual void OnTileMoving(TileMovingEventArgs e)
        {
            TileMovingEventHandler handler =
                (TileMovingEventHandler)this.EventsOptimized[EVENT_TILEMOVING];
            if (handler != null)
                handler(this, e);
        }
        #endregion // OnTileMoving
		
        #region OnTileStateChanged
        
        /// <summary>
        /// This method is called when the tile panel raises the TileStateChanged event. 
        /// You can watch this event to perform additional processing, for example fetching data off of a database 
        /// that provides more information in large mode and adding it to the tile's control.
        /// </summary>
        /// <param name="e">TileStateChangedEventArgs</param>
        protected virtual void OnTileStateChanged(TileStateChangedEventArgs e)
        {
            this.DirtyDesigner();

            TileStateChangedEventHandler handler =
                (TileStateChangedEventHandler)this.EventsOptimized[EVENT_TILESTATECHANGED];
            if (handler != null)
                handler(this, e);
        }
        #endregion // OnTileStateChanged
		
        #region OnTileStateChanging
        
        /// <summary>
        /// This method is called when the tile panel raises the TileStateChanging event. 
        /// You can watch this event to perform additional processing, for example preventing the tiles from being enlarged.
        /// </summary>
        /// <param name="e">TileStateChangingEventArgs</param>
        protected virtual void OnTileStateChanging(TileStateChangingEventArgs e)
        {
            TileStateChangingEventHandler handler =
                (TileStateChangingEventHandler)this.EventsOptimized[EVENT_TILESTATECHANGING];
            if (handler != null)
                handler(this, e);
        }
        #endregion // OnTileStateChanging
		
        #endregion // GetObjectData

        #region Methods

        #region AreScrollBarsVisible
        /// <summary>
        /// Decides scroll bar visibility from MinimumTileSizeResolved rather than the current cell
        /// size. A bar is needed when the container cannot show every cell at its minimum size plus
        /// the gaps. Example: 3 columns at the default resolved width of 100 need 3 * 100 + 4 * 10
        /// = 340 pixels.
        /// </summary>
        internal void AreScrollBarsVisible( TileState containerState, 
			out bool isHorizontalScrollBarPresent, out bool isVerticalScrollBarPresent )
        {
            isVerticalScrollBarPresent = false;
            isHorizontalScrollBarPresent = false;

            Size tileCellSize = this.MinimumTileSizeResolved;
            int rowCount = this.GetResolvedRowCount( containerState );
            int columnCount = this.GetResolvedColumnCount( containerState );

            int panelWidth = columnCount * tileCellSize.Width + ( columnCount + 1 ) * GapExtent;
            int panelHeight = rowCount * tileCellSize.Height + ( rowCount + 1 ) * GapExtent;
            Size clientSize = this.GetContainerRectangle( containerState ).Size;
            ScrollBarLook scrollBarLook = this.GetScrollBarLookIfAllocated(  );

            // The horizontal bar is tested first, and its height is taken from the available
            // height before the vertical test.
            if ( clientSize.Width < panelWidth )
            {
                isHorizontalScrollBarPresent = true;
                clientSize.Height -= Infragistics.Win.UltraWinScrollBar.ScrollBarLook.GetHorizontalScrollBarHeightResolved( scrollBarLook, this.ComponentRole );
            }
			
            if ( clientSize.Height < panelHeight )
            {
                isVerticalScrollBarPresent = true;
                clientSize.Width -= Infragistics.Win.UltraWinScrollBar.ScrollBarLook.GetVerticalScrollBarWidthResolved( scrollBarLook, this.ComponentRole );
				
                // The vertical bar narrows the client width, which can make a horizontal bar
                // necessary after all. Example: a width of 345 with a 17 pixel vertical bar leaves
                // 328, below 340, so both bars show.
                if ( !isHorizontalScrollBarPresent && clientSize.Width < panelWidth )
                {
                    isHorizontalScrollBarPresent = true;
                    clientSize.Height -= Infragistics.Win.UltraWinScrollBar.ScrollBarLook.GetHorizontalScrollBarHeightResolved( scrollBarLook, this.ComponentRole );
                }
            }
        }
        #endregion // AreScrollBarsVisible

        #region ClearBitmapCache
        /// <summary>
        /// Image.FromStream requires its stream to stay open for the life of the image, which is
        /// why each cached image keeps its stream. Both are released together here.
        /// </summary>
        private void ClearBitmapCache()
        {
            for ( int i = 0; i < (int)CachedBitmapIndex.NextIndex; i++ )
            {
                if ( this.cachedBitmaps[i] != null )
                {
                    this.cachedBitmaps[i].Dispose();
                    this.cachedBitmaps[i] = null;
                }

                if ( this.cachedBitmapStreams[i] != null )
                {
                    this.cachedBitmapStreams[i].Close();
                    this.cachedBitmapStreams[i] = null;
                }
            }
        }
        #endregion // ClearBitmapCache

        #region CloseAnimationContext
        /// <summary>
        /// Starts the animations collected since OpenAnimationContext, hands the delayed events to
        /// them, and moves the context to the running list. Clearing currentAnimationContext lets
        /// the next OpenAnimationContext begin a new context.
        /// </summary>
        internal void CloseAnimationContext( TileEventGroup delayedEvents )
        {
            // Check to see if there is an Animation context.
            // If not, then just return.
            //
            if ( this.currentAnimationContext == null )
                return;

            // Start the animations in the current context.
            //
            this.currentAnimationContext.StartAnimation( delayedEvents );

            // Add the current animation context on the list of running animations.
            //
            this.runningAnimations.Add( this.currentAnimationContext );

            this.currentAnimationContext = null;

            // Start the timer for animations.
            //
            this.TimerForAnimations.Start();
        }
        #endregion // CloseAnimationContext

        #region ControlUIElementInternal
        internal ControlUIElementBase ControlUIElementInternal
        {
            get { return this.ControlUIElement; }
        }
        #endregion // ControlUIElementInternal

        #region CreateTransaction
		internal DesignerTransaction CreateTransaction() 
		{
			return this.CreateTransaction( null );
		}

        internal DesignerTransaction CreateTransaction( string description ) 
		{
            IDesignerHost host = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
			DesignerTransaction transaction = null;

            if (host != null)
			{
				// A null or empty description uses the host's default transaction.
				if ( null != description && 0 < description.Length )
					transaction = host.CreateTransaction(description);
				else
					transaction = host.CreateTransaction();

                if (transaction != null)
                    this.NotifyDesignEnvironmentOfChange();
			}

			return transaction;
		}
        #endregion // CreateTransaction

        #region DesignModeInternal
        internal bool DesignModeInternal
        {
            get { return this.DesignMode; }
        }
        #endregion // DesignModeInternal

        #region DirtyControlElement
        internal void DirtyControlElement()
        {
            this.DirtyControlElement( true);
        }

        /// <summary>
        /// Suppressed while PreventDirtyOfControlElement is set. Accessing TileContainerNormal
        /// creates the normal container if it does not exist yet.
        /// </summary>
        internal void DirtyControlElement( bool invalidate)
        {
            if ( this.preventDirtyOfControlElement )
                return;

            if ( null != this.controlElement )
                this.controlElement.DirtyChildElements( invalidate );

            this.TileContainerNormal.ControlUIElement.DirtyChildElements( invalidate );

            if ( IsInLargeMode )
                this.TileContainerLarge.ControlUIElement.DirtyChildElements( invalidate );
        }
        #endregion // DirtyControlElement

		#region FireEvent

        /// <summary>
        /// Tile events are dropped while loading. Each id must come with its matching EventArgs
        /// type, or the cast throws; unknown ids are ignored.
        /// </summary>
        internal void FireEvent(TilePanelEventID eventId, System.EventArgs e)
        {
			// Prevent the events from firing during loading.
			// 
			if ( this.isLoading )
				return;

            switch (eventId)
            {
                case TilePanelEventID.TileClosed:
                    this.OnTileClosed((TileClosedEventArgs) e);
                    break;

                case TilePanelEventID.TileClosing:
                    this.OnTileClosing((TileClosingEventArgs) e);
                    break;

                case TilePanelEventID.TileDragged:
                    this.OnTileDragged((TileDraggedEventArgs) e);
                    break;

                case TilePanelEventID.TileDragging:
                    this.OnTileDragging((TileDraggingEventArgs) e);
                    break;

                case TilePanelEventID.TileDragOverPosition:
                    this.OnTileDragOverPosition((TileDragOverPositionEventArgs) e);
                    break;

                case TilePanelEventID.TileDropped:
                    this.OnTileDropped((TileDroppedEventArgs) e);
                    break;

                case TilePanelEventID.TileMoved:
                    this.OnTileMoved((TileMovedEventArgs) e);
                    break;

                case TilePanelEventID.TileMoving:
                    this.OnTileMoving((TileMovingEventArgs) e);
                    break;

                case TilePanelEventID.TileStateChanged:
                    this.OnTileStateChanged((TileStateChangedEventArgs) e);
                    break;

                case TilePanelEventID.TileStateChanging:
                    this.OnTileStateChanging((TileStateChangingEventArgs) e);
                    break;
                    
                default:
                    // Do nothing.
                    //
                    break;
            }
        }
		#endregion //FireEvent

        #region GetCachedBitmap
        /// <summary>
        /// Loaded lazily, once per panel. An unknown index or a missing resource caches null, and
        /// the load is retried on the next call.
        /// </summary>
        internal Image GetCachedBitmap( CachedBitmapIndex index )
        {
            if ( this.cachedBitmaps[ (int)index ] == null )
            {
                Image bitmap;
                Stream stream;

                UltraTilePanel.GetBitmap( index, out bitmap, out stream );

                this.cachedBitmaps[ (int)index ] = bitmap;
                this.cachedBitmapStreams[ (int)index ] = stream;
            }

            return this.cachedBitmaps[ (int)index ];
        }

        internal static void GetBitmap( CachedBitmapIndex index, out Image image, out Stream stream )
        {
            image = null;
            stream = null;

            string filename;

            switch ( index )
            {
                case CachedBitmapIndex.Close:
                    filename = "Close.png";
                    break;
            	case CachedBitmapIndex.CloseHotTrack:
            		filename = "CloseHotTrack.png";
            		break;
                case CachedBitmapIndex.StateChangeLarge:
                    filename = "StateChangeLarge.png";
                    break;
                case CachedBitmapIndex.StateChangeLargeHotTrack:
                    filename = "StateChangeLargeHotTrack.png";
                    break;
                case CachedBitmapIndex.StateChangeNormal:
                    filename = "StateChangeNormal.png";
                    break;
                case CachedBitmapIndex.StateChangeNormalHotTrack:
                    filename = "StateChangeNormalHotTrack.png";
                    break;
                default:
                    return;
            }

            // Embedded resource names are the namespace path followed by the file name.
            filename = "Infragistics.Win.Misc.TilePanel.Images." + filename;
            Assembly asm = typeof(UltraTilePanel).Module.Assembly;
            stream = asm.GetManifestResourceStream( filename );

            if ( null == stream )
                return;

            image = Image.FromStream( stream );
        }
        #endregion // GetCachedBitmap

        #region GetContainerClientRectangle
        /// <summary>
        /// Returns the container area minus the scroll bars that AreScrollBarsVisible predicts.
        /// Bars are subtracted only when the container is IsFullTrust, the case in which the panel
        /// draws its own scroll bars.
        /// </summary>
        internal Rectangle GetContainerClientRectangle( TileState state )
        {
            Rectangle innerRect = this.GetContainerRectangle( state );

            if (innerRect.IsEmpty)
                return innerRect;

            if ( this.TileContainerNormal.IsFullTrust )
            {
                bool isHorizontalVisible, isVerticalVisible;
                this.AreScrollBarsVisible( state, out isHorizontalVisible, out isVerticalVisible );

                ScrollBarLook scrollBarLook = this.GetScrollBarLookIfAllocated(  );

                if ( isHorizontalVisible )
                    innerRect.Height -= Infragistics.Win.UltraWinScrollBar.ScrollBarLook.GetHorizontalScrollBarHeightResolved( scrollBarLook, this.ComponentRole );

                if ( isVerticalVisible )
                {
                    int vertScrollHeight = Infragistics.Win.UltraWinScrollBar.ScrollBarLook.GetVerticalScrollBarWidthResolved( scrollBarLook, this.ComponentRole );

                    innerRect.Width -= vertScrollHeight;

                    // In right-to-left layout the vertical bar is on the left, so the area starts
                    // after the bar as well as being narrower.
                    if ( this.RightToLeft == RightToLeft.Yes )
                        innerRect.X += vertScrollHeight;
                }
            }

            return innerRect;
        }
        #endregion // GetContainerClientRectangle

        #region GetContainerRectangle
        /// <summary>
        /// Returns the area of a container in the panel's client coordinates, inside the border.
        /// Outside large mode the normal container gets the whole inner area and the large
        /// container gets Rectangle.Empty. In large mode the normal container becomes a strip no
        /// larger than 200 pixels or half the inner extent, and the large container gets the
        /// remainder.
        /// </summary>
        internal Rectangle GetContainerRectangle( TileState state )
        {
            Rectangle rect = this.ClientRectangle;

            // Get the inner rectangle ( ignore the border )
            //
            UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths( this.BorderStyleResolved );
            rect.X += borderWidths.Left;
            rect.Y += borderWidths.Top;
            rect.Width -= ( borderWidths.Left + borderWidths.Right );
            rect.Height -= ( borderWidths.Top + borderWidths.Bottom );

            // Calculate the maximum width/height of the container
            // of the normal tiles while in large mode.
            //
			int half;
			const int max = 200;
            // The strip runs along the width when large tiles are on the left or right and along
            // the height otherwise, so half is taken from that dimension.
            switch ( this.LargeTilePositionResolved )
            {
				case LargeTilePosition.Left:
				case LargeTilePosition.Right:
					half = rect.Width / 2;
					break;
				default:
					half = rect.Height / 2;
					break;
            }

            // Example: an inner width of 300 with large tiles on the left gives a 150 pixel strip;
            // a width of 600 gives 200.
            int largeTileExtent = Math.Min( max, half );
            

            // Return inner rectangle for Normal Tiles.
            //
            if ( TileState.Normal == state )
            {
                // If we are in large mode adjust the normal tile
                // rect appropriately
                if ( !this.IsInLargeMode )
                    return rect;

                Rectangle normalRect = rect;
                // LargeTilePosition names where the large tiles go, so the normal strip sits on
                // the opposite side. Left puts it against the right edge, and Top against the
                // bottom.
                switch ( this.LargeTilePositionResolved )
                {
                    case LargeTilePosition.Left:
                        normalRect.X = rect.Right - largeTileExtent;
                        normalRect.Width = largeTileExtent;
                        break;
                    case LargeTilePosition.Right:
                        normalRect.Width = largeTileExtent;
                        break;
                    case LargeTilePosition.Top:
                        normalRect.Y = rect.Bottom - largeTileExtent;
                        normalRect.Height = largeTileExtent;
                        break;
                    case LargeTilePosition.Bottom:
                        normalRect.Height = largeTileExtent;
                        break;
                }
                
                return normalRect;
            }

            // If we are not in large mode there is no large tile container.
            if ( !this.IsInLargeMode )
                return Rectangle.Empty;

            // Return the region for the large tile container.
            //
            Rectangle normalTileContainerRect = this.GetContainerRectangle( TileState.Normal );

            // The large region is the inner area minus the normal strip. The two containers
            // therefore never overlap and together fill the inner area.
            Rectangle largeRegion = rect;
            switch ( this.LargeTilePositionResolved )
            {
                case LargeTilePosition.Left:
                    largeRegion.Width -= normalTileContainerRect.Width;
                    break;
                case LargeTilePosition.Right:
                    largeRegion.X += normalTileContainerRect.Width;
                    largeRegion.Width -= normalTileContainerRect.Width;
                    break;
                case LargeTilePosition.Top:
                    largeRegion.Height -= normalTileContainerRect.Height;
                    break;
                case LargeTilePosition.Bottom:
                    largeRegion.Y += normalTileContainerRect.Height;
                    largeRegion.Height -= normalTileContainerRect.Height;
                    break;
            }

            return largeRegion;
        }
        #endregion // GetContainerRectangle

        #region GetLayoutContainer
        internal ILayoutContainer GetLayoutContainer( TileState state )
        {
            return TileState.Normal == state 
                ? (ILayoutContainer)this.layoutContainerNormal 
                : (ILayoutContainer)this.layoutContainerLarge;
        }
        #endregion // GetLayoutContainer

        #region GetLayoutManager
        internal GridLayoutManager GetLayoutManager( TileState state )
        {
            return  TileState.Normal == state
                ? this.layoutManagerNormal
                : this.layoutManagerLarge;
        }
        #endregion // GetLayoutManager

        #region GetLogicalPositionInNormalMode
        /// <summary>
        /// Maps a client point to a normal-mode cell. The result is (-1, -1) when the point is
        /// outside the normal container, falls in a gap between cells, or lies beyond
        /// NormalModeDimensions.
        /// </summary>
        internal void GetLogicalPositionInNormalMode( Point clientLocation, out Point position )
        {
            position = new Point( -1, -1 );

            Rectangle containerRect = this.GetContainerClientRectangle( TileState.Normal );

            if ( !containerRect.Contains( clientLocation ) )
                return;

            Rectangle displayRect = this.TileContainerNormal.DisplayRectangle;

            // DisplayRectangle is offset by the scroll position, so this converts the point into
            // scrolled content coordinates.
            clientLocation.Offset( -displayRect.X, -displayRect.Y );

            // Adjust the x-cordinate to reflect the hidden part of the control
            //
            if ( this.RightToLeft == RightToLeft.Yes )
            {
                ScrollBarLook scrollBarLook = this.GetScrollBarLookIfAllocated(  );
                clientLocation.X -= Infragistics.Win.UltraWinScrollBar.ScrollBarLook.GetVerticalScrollBarWidthResolved( scrollBarLook, this.ComponentRole );
            }

            // Each cell plus one gap forms a repeating stride. Example: cells 100 wide with a gap
            // of 10 give a stride of 110, so x = 125 falls in column 1.
            position.X = clientLocation.X / ( this.LogicalCellSize.Width + GapExtent );
            position.Y = clientLocation.Y / ( this.LogicalCellSize.Height + GapExtent );

            // These are the cell bounds within the stride, skipping the leading gap. Column 1
            // spans x 120 to 219, so x = 125 is inside, while x = 115 lands in the gap and yields
            // (-1, -1).
            Rectangle cellBorders = new Rectangle( position.X * this.LogicalCellSize.Width + ( position.X + 1 ) * GapExtent,
                position.Y * this.LogicalCellSize.Height + ( position.Y + 1 ) * GapExtent,
                this.LogicalCellSize.Width, this.LogicalCellSize.Height );

            if ( cellBorders.Contains( clientLocation ) == false || position.X >= this.NormalModeDimensions.Width || position.Y >= this.NormalModeDimensions.Height )
                position = new Point( -1, -1 );
        }
        #endregion // GetLogicalPositionInNormalMode

        #region GetResolvedColumnCount
        /// <summary>
        /// In large mode the normal tiles form one column when the large tiles are on the left or
        /// right, and one row otherwise. Large tiles form one column when oriented vertically and
        /// one row otherwise. GetResolvedRowCount mirrors this, so in large mode one of the two
        /// counts is always 1.
        /// </summary>
        internal int GetResolvedColumnCount( TileState state )
        {
            switch ( state )
            {
                case TileState.Normal:
                    if ( !this.IsInLargeMode )
                        return this.NormalModeDimensions.Width;
                    else
                    {
                        if (this.ShouldArrangeNormalTilesVerticallyInLargeMode)
                            return 1;

                        return this.Tiles.GetVisibleCount( TileState.Normal );
                    }
                default:
                    // Vertically oriented large tiles are placed in a single column.
                    //
                    if ( TileOrientation.Vertical == this.LargeTileOrientationResolved )
                        return 1;

                    return this.LargeTiles.GetVisibleCount( TileState.Large );
            }
        }
        #endregion // GetResolvedColumnCount

        #region GetResolvedRowCount
        internal int GetResolvedRowCount( TileState state )
        {
            switch ( state )
            {
                case TileState.Normal:
                    if ( !this.IsInLargeMode )
                        return this.NormalModeDimensions.Height;
                    else
					{
                        if (!this.ShouldArrangeNormalTilesVerticallyInLargeMode)
							return 1;
                        return this.Tiles.GetVisibleCount( TileState.Normal );
					}
                default:
					// Horizontally oriented large tiles are placed in a single row.
					//
					if ( TileOrientation.Horizontal == this.LargeTileOrientationResolved )
						return 1;

					return this.LargeTiles.GetVisibleCount( TileState.Large );
            }
        }
        #endregion // GetResolvedRowCount

        #region GetTileBoundsFromPositionInNormalMode
        internal Rectangle GetTileBoundsFromPositionInNormalMode( Point positionInNormalMode )
        {
            Rectangle displayRect = this.TileContainerNormal.DisplayRectangle;
            // Uses the same cell formula as GetLogicalPositionInNormalMode, shifted by the scroll
            // offset. Example: column 2 with 100 pixel cells and a gap of 10 starts at 2 * 100 + 3
            // * 10 = 230.
            int tileLeft = displayRect.X + positionInNormalMode.X * this.LogicalCellSize.Width + ( positionInNormalMode.X + 1 ) * GapExtent;
            int tileTop = displayRect.Y + positionInNormalMode.Y * this.LogicalCellSize.Height + ( positionInNormalMode.Y + 1 ) * GapExtent;
            int tileWidth = this.LogicalCellSize.Width + 1;
            int tileHeight = this.LogicalCellSize.Height + 1;

            return new Rectangle( tileLeft, tileTop, tileWidth, tileHeight );
        }
        #endregion // GetTileBoundsFromPositionInNormalMode

        #region GetTileContainer
        internal TileContainerPanel GetTileContainer( TileState state )
        {
            return TileState.Normal == state ? this.TileContainerNormal : this.TileContainerLarge;
        }
        #endregion // GetTileContainer

        #region GetTileHeaderButtonRole
        internal static StyleUtils.Role GetTileHeaderButtonRole( TileHeaderButtonType headerButtonType, TileState state )
        {
            switch ( headerButtonType )
            {
                case TileHeaderButtonType.Close:
					return StyleUtils.Role.TileCloseButton;

                case TileHeaderButtonType.StateChange:
                    if ( TileState.Normal == state )
                        return StyleUtils.Role.TileStateChangeButtonNormal;
                    else if ( TileState.Large == state )
                        return StyleUtils.Role.TileStateChangeButtonLarge;

                    return StyleUtils.Role.TileStateChangeButtonNormal;
            }

            // Unknown button types land here and fall back to the normal state change role.
            Debug.Assert( false, "The method shouldn't have reached this point." );

            return StyleUtils.Role.TileStateChangeButtonNormal;
        }
        #endregion // GetTileHeaderButtonRole

        #region InternalAddControl
		internal void InternalAddControl( Control control ) 
		{
			InternalAddControl( this, control );
		}

		/// <summary>
		/// On this panel, controls are added through the internal path, bypassing the rule in
		/// UltraTilePanelControlCollection.Add that rejects tiles and wraps other controls. Any
		/// other parent uses its regular Add.
		/// </summary>
		private static void InternalAddControl( Control parent, Control control ) 
		{
			Control.ControlCollection coll = parent.Controls;
			UltraTilePanelControlCollection uitpCollection = coll as UltraTilePanelControlCollection;
			if ( null == uitpCollection )
				coll.Add( control );
			else
				uitpCollection.InternalAddControl( control );
		}
		#endregion // InternalAddControl

        #region IsTileBeingAnimated
        /// <summary>
        /// Returns true if the specified tile is being animated by one of the running animations.
        /// </summary>
        /// <param name="tile"></param>
        /// <param name="animationManager"></param>
        /// <param name="animation"></param>
        /// <returns></returns>
        internal bool IsTileBeingAnimated( UltraTile tile, out AnimationManager animationManager, out ControlAnimationBase animation )
        {
            for ( int i = 0; i < this.runningAnimations.Count; i++ )
            {
                AnimationManager manager = this.runningAnimations[ i ];
                if ( manager.IsBeingAnimated( tile, out animation ) )
                {
                    animationManager = manager;
                    return true;
                }
            }

            animationManager = null;
            animation = null;
            return false;
        }
        #endregion // IsTileBeingAnimated

        #region LayoutTiles
        #region LayoutTiles( TileEventGroup delayedEvents )
        /// <summary>
        /// Without animation, the delayed tile events fire right after the layout. With animation
        /// they go to CloseAnimationContext instead.
        /// </summary>
        internal void LayoutTiles( bool shouldAnimate, AnimationType animationType, TileEventGroup tileEvents )
        {
            if ( shouldAnimate && 
				!this.AnimationsEnabledResolved )
                shouldAnimate = false;

            if ( shouldAnimate )
                this.OpenAnimationContext( animationType );

            this.LayoutTiles( );

            if ( shouldAnimate )
            	this.CloseAnimationContext( tileEvents );
            else if ( null != tileEvents )
                tileEvents.FireEvents();
        }

        internal void LayoutTiles( )
        {
            this.LayoutTiles(false,true);
        }
        #endregion // LayoutTiles( TileEventGroup delayedEvents )

        #region LayoutTiles( public )
        /// <summary>
        /// Full layout pass for both containers. It is skipped while a pass is already running or
        /// the control is disposed. It is deferred to LoadComplete while a designer host is
        /// loading, and deferred to EndUpdate inside a BeginUpdate block unless honorIsUpdating is
        /// false. preventSetAutoScroll leaves the scroll position and AutoScroll settings
        /// untouched.
        /// </summary>
        internal void LayoutTiles( bool preventSetAutoScroll, bool honorIsUpdating)
        {
            // Laying out resizes containers and changes scroll values, which can lead back here.
            // The flag makes such nested calls no-ops.
            if ( this.isPerformingTileLayout )
                return;

            if ( this.IsDisposed || this.Disposing )
                return;

            // Don't lay out the tiles until the designer host has finished loading.
            IDesignerHost host = (IDesignerHost)this.GetService( typeof( IDesignerHost ) );
            if ( host != null && host.Loading )
            {
                // Register for the load complete event so that the tiles can be laid out after
                // the host is finished loading
                if ( !this.shouldLayoutAfterLoadComplete)
                {
                    // The flag keeps the LoadComplete handler from being attached more than once,
                    // however many layouts are requested while the host loads.
                    host.LoadComplete += new EventHandler(this.OnDesignerHostLoadComplete);
                    this.shouldLayoutAfterLoadComplete = true;
                }
                return;
            }

			if ( honorIsUpdating && this.IsUpdating )
			{
                this.shouldLayoutAfterUpdate = true;
                return;
            }

            // VerifyTileVisibility hides tiles that have no control. When that leaves too many
            // large tiles, it returns them to normal inside its own BeginUpdate/EndUpdate block
            // and reports a layout as done, so this pass stops.
            if ( !this.DesignMode )
            {
                bool layoutPerfomed;
                this.VerifyTileVisibility( out layoutPerfomed );

                if (layoutPerfomed)
                    return;
            }

			// Set this up first so we use the right size.
			//
			this.VerifyContainerSizes( );
            try
            {
                this.isPerformingTileLayout = true;

                Size normalClientSize;
                Size largeClientSize;

                // Each container's layout can show or hide its scroll bars. That changes its
                // client size, its cell sizes and therefore whether the other container needs
                // scroll bars. The pass repeats until a full round leaves both client sizes
                // unchanged.
                do
                {
                    normalClientSize = this.TileContainerNormal.ClientSize;
                    largeClientSize = this.IsInLargeMode ? this.TileContainerLarge.ClientSize : Size.Empty;

                    // Scroll bar visibility in one container can affect the other.
                    // 
                    this.LayoutTiles( TileState.Normal, preventSetAutoScroll );

                    if ( this.IsInLargeMode )
                        this.LayoutTiles( TileState.Large, preventSetAutoScroll );

                    this.VerifyContainerSizes();

                    // Loop if the size of either container has been changed
                }
                while ( normalClientSize != this.TileContainerNormal.ClientSize ||
                        this.IsInLargeMode && largeClientSize != this.TileContainerLarge.ClientSize );


                // Child elements are only marked dirty here, not invalidated.
                this.DirtyControlElement(false);


                this.DirtyDesignerGlyphs();
            }
            finally
            {
                // Cleared in finally, so an exception in one pass does not leave the guard set and
                // block every later layout.
                this.isPerformingTileLayout = false;
            }
        }
        #endregion // LayoutTiles( public )
        #endregion // LayoutTiles

        #region OffsetCoordinates
        /// <summary>
        /// Shifts everything held in client coordinates by the same offset when a container
        /// scrolls, so animations and drop feedback stay lined up with the tiles.
        /// </summary>
        internal void OffsetCoordinates( Point offset )
        {
            for ( int i = 0; i < this.runningAnimations.Count; i++ )
            {
                AnimationManager animManager = this.runningAnimations[ i ];
                animManager.OffsetAnimations( offset );
            }

            if ( this.currentAnimationContext != null )
                this.currentAnimationContext.OffsetAnimations( offset );

            // Adjust the drop area's bounds and empty tile areas' bounds.
            // If the mouse moves beyond the client rect of the tiles container, then we could
            // auto scroll it. In this case we need to adjust the positions of drop area and 
            // empty tile area bounds by the amount by which the container scrolled.
            //
            this.dropAreaBounds.Offset( offset );

            for ( int i = 0; i < this.emptyTileAreasBounds.Count; i++ )
            {
                Rectangle bounds = this.emptyTileAreasBounds[ i ];
                // Rectangle is a value type, so the shifted copy is written back to the list.
                bounds.Offset( offset );
                this.emptyTileAreasBounds[ i ] = bounds;
            }
        }
        #endregion // OffsetCoordinates

        #region OnAppStyleChanged
        internal void OnAppStyleChanged()
        {
            StyleUtils.DirtyCachedPropertyVals( this );

            this.SyncBackColor( );
            this.DirtyControlElement( );

            for ( int i = 0; i < this.Tiles.Count; i++ )
                this.Tiles[ i ].OnAppStyleChanged();

            this.LayoutTiles( );
        }
        #endregion // OnAppStyleChanged

        #region OpenAnimationContext
        /// <summary>
        /// Only one context can be open. A second open is ignored, and the existing context keeps
        /// its type and duration.
        /// </summary>
        internal void OpenAnimationContext( AnimationType animationType )
        {
            Debug.Assert( this.currentAnimationContext == null );

            if ( this.currentAnimationContext != null )
                return;

            // According to the animation type findout the duration.
            //
            int duration;
            // Mode and state changes get 500; everything else gets 100.
            switch ( animationType )
            {
                case AnimationType.ModeChange:
                    duration = UltraTilePanel.AnimationDurationModeChange;
                    break;
                case AnimationType.TileStateChange:
                    duration = UltraTilePanel.AnimationDurationTileStateChange;
                    break;
                default:
                    duration = UltraTilePanel.AnimationDurationTileReposition;
                    break;
            }

            // Create a new instance of an Animation context ( AnimationManager ).
            //
            this.currentAnimationContext = new AnimationManager( this, duration, animationType, new EventHandler( OnEndAnimation ) );
        }
        #endregion // OpenAnimationContext

        #region PrepareForModeChange
        /// <summary>
        /// With animation, both containers are hidden and the visible tiles are moved onto the
        /// panel so they can animate across the whole control; OnEndAnimation moves them back.
        /// </summary>
        internal void PrepareForModeChange(bool shouldAnimate)
        {
            if (shouldAnimate)
            {
                this.HideContainer( this.TileContainerNormal );
                this.HideContainer( this.TileContainerLarge );
            }
            this.LayoutTiles();
        }
        #endregion // PrepareForModeChange

        #region ReparentControl
        /// <summary>
        /// Moves a control to a new parent while keeping its position on screen. Does nothing
        /// unless the control is currently a child of oldParent.
        /// </summary>
        internal static void ReparentControl( Control control, Control oldParent, Control newParent )
        {
            // Check to see if this is a valid control ( the control is a child of the oldParent )
            //
            if ( !oldParent.Controls.Contains( control ) )
                return;

            Rectangle screenRect = control.Bounds;
            Rectangle screenBounds = oldParent.RectangleToScreen( screenRect );
            Rectangle clientBounds = newParent.RectangleToClient( screenBounds );

            oldParent.Controls.Remove( control );

            control.Bounds = clientBounds;

            // Goes through InternalAddControl so that, when the new parent is this panel, the tile
            // is not rejected by UltraTilePanelControlCollection.Add.
            InternalAddControl( newParent, control );
        }
        #endregion // ReparentControl

        #region ResolveAppearance
        /// <summary>
        /// Resolution order: the role appearance when the style comes first, then the control's
        /// Appearance, then the role when the style comes last, then built-in defaults for whatever
        /// is still requested.
        /// </summary>
        internal void ResolveAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
        {
            AppStyling.ResolutionOrderInfo resOrder = StyleUtils.GetResolutionOrder( this );
            AppStyling.UIRole role = this.MainRole;

            // Merge the appearance of the role if we are supposed to use the style first.
            //
            if ( resOrder.UseStyleBefore && null != role )
                role.ResolveAppearance( ref appearanceData, ref requestedProps, AppStyling.RoleState.Normal );

            // Merge the control's appearance into the resolved appearance if it has an appearance.
            // Control's appearance takes precendence.
            //
            if ( this.HasAppearance )
                this.Appearance.MergeData( ref appearanceData, ref requestedProps );

            // Merge the app style appearance on top of the control's appearance so the role's
            // appearance can override any conflicting properties.
            //
            if ( resOrder.UseStyleAfter && null != role )
                role.ResolveAppearance( ref appearanceData, ref requestedProps, AppStyling.RoleState.Normal );

            // Now apply the built in default parameters so if a property hasn't
            // been resolved through the style system, we use the built-in
            // defaults below.
            //
            this.ResolveAppearanceDefaults( ref appearanceData, ref requestedProps );
        }

        internal void ResolveDropAreaAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
        {
            AppStyling.ResolutionOrderInfo resOrder = StyleUtils.GetResolutionOrder( this );
            AppStyling.UIRole role = StyleUtils.GetRole( this, StyleUtils.Role.TileDropArea );

            // Merge the appearance of the role if we are supposed to use the style first.
            //
            if ( resOrder.UseStyleBefore && null != role )
                role.ResolveAppearance( ref appearanceData, ref requestedProps, AppStyling.RoleState.Normal );

            // Merge the drop area appearance into the resolved appearance
            // if it has an appearance. Control's appearance takes precendence.
            //
            if ( this.HasDropAreaAppearance )
                this.DropAreaAppearance.MergeData( ref appearanceData, ref requestedProps );

            // For properties its own appearance leaves unset, the drop area takes the
            // control-level EmptyTileAreaAppearance, without that area's role or defaults.
            this.ResolveEmptyTileAreaAppearance( ref appearanceData, ref requestedProps, false, false );

            // Merge the app style appearance on top of the control's appearance so the role's
            // appearance can override any conflicting properties.
            //
            if ( resOrder.UseStyleAfter && null != role )
                role.ResolveAppearance( ref appearanceData, ref requestedProps, AppStyling.RoleState.Normal );

            // Now apply the built in default parameters so if a property hasn't
            // been resolved through the style system, we use the built-in
            // defaults below.
            //
            this.ResolveDropAreaAppearanceDefaults( ref appearanceData, ref requestedProps );
        }

        internal void ResolveEmptyTileAreaAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps, bool resolveAppStyling, bool resolveDefaults )
        {
            AppStyling.ResolutionOrderInfo resOrder = StyleUtils.GetResolutionOrder( this );
            AppStyling.UIRole role = StyleUtils.GetRole( this, StyleUtils.Role.EmptyTileArea );

            if ( resolveAppStyling )
            {
                // Merge the appearance of the role if we are supposed to use the style first.
                //
                if ( resOrder.UseStyleBefore && null != role )
                    role.ResolveAppearance( ref appearanceData, ref requestedProps, AppStyling.RoleState.Normal );
            }

            // Merge the empty tile area appearance into the resolved appearance
            // if it has an appearance. Control's appearance takes precendence.
            //
            if ( this.HasEmptyTileAreaAppearance )
                this.EmptyTileAreaAppearance.MergeData( ref appearanceData, ref requestedProps );

            if ( resolveAppStyling )
            {
                // Merge the app style appearance on top of the control's appearance so the role's
                // appearance can override any conflicting properties.
                //
                if ( resOrder.UseStyleAfter && null != role )
                    role.ResolveAppearance( ref appearanceData, ref requestedProps, AppStyling.RoleState.Normal );
            }

            if ( !resolveDefaults )
                return;

            // Now apply the built in default parameters so if a property hasn't
            // been resolved through the style system, we use the built-in
            // defaults below.
            //
            this.ResolveEmptyTileAreaAppearanceDefaults( ref appearanceData, ref requestedProps );
        }
        #endregion // ResolveAppearance

        #region ResumeLargeTileCollectionSynchronization
        /// <summary>
        /// Only the outermost resume, when the count drops back to 0, brings LargeTiles in line
        /// with Tiles. The count is decremented before the disposed check, so suspend and resume
        /// stay paired even during disposal.
        /// </summary>
        internal void ResumeLargeTileCollectionSynchronization()
        {
            this.suspendLargeTileCollectionSynchronizationCount--;

            if ( this.ShouldSuspendLargeTileCollectionSynchronization )
                return;

            if ( this.IsDisposed || this.Disposing )
                return;

            // If there are any tiles in the LargeTiles collection that are not in the
            // tiles collection, remove them.
            //
            for ( int i = this.LargeTiles.Count - 1; i >= 0; i-- )
            {
                // The loop walks backwards because InternalRemoveAt shifts later items down.
                UltraTile largeTile = this.LargeTiles[i];
                if ( !this.Tiles.Contains( largeTile ) )
                    this.LargeTiles.InternalRemoveAt( i );
            }

            // Add any tiles that are in the large state but are not in the LargeTiles
            // collection at the end of that collection.
            //
            for ( int i = 0; i < this.Tiles.Count; i++ )
            {
                UltraTile tile = this.Tiles[i];
                
                if ( TileState.Large == tile.State && !this.LargeTiles.Contains( tile ) )
                {
                    // New large tiles are appended at the end. InternalInsert overwrites
                    // IndexInLargeTileCollection, so the saved value is written back afterwards.
                    int ownerCollectionIndex = tile.IndexInLargeTileCollection;

                    this.LargeTiles.InternalInsert( this.LargeTiles.Count, tile );

                    // Add calls above overwrite the IndexInLargeTileCollection so
                    // we need to undo that.
                    // 
                    tile.IndexInLargeTileCollection = ownerCollectionIndex;
                }
            }
            
            // The appended tiles can exceed MaximumVisibleLargeTilesResolved. The surplus is
            // returned to normal before the index values are refreshed.
            bool countReduced;
            this.VerifyLargeTileCount( out countReduced );

            this.LargeTiles.UpdateTileIndexValues();
        }
        #endregion // ResumeLargeTileCollectionSynchronization

        #region SetTileBounds
        /// <summary>
        /// Moves a tile to bounds given in its container's coordinates. Goes through animations
        /// where one is running or a context is open.
        /// </summary>
        internal void SetTileBounds( UltraTile tile, Rectangle bounds )
        {
            Control parent = tile.ParentTileContainer;

            // A tile not currently in its container has been moved onto the panel itself, as
            // HideContainer and the state change animations do. The bounds are converted from
            // container coordinates to panel coordinates.
            if ( !parent.Controls.Contains( tile ) )
            {
                Rectangle parentScreenRect = parent.RectangleToScreen( bounds );
                bounds = this.RectangleToClient( parentScreenRect );
            }

            AnimationManager animationMgr;
            ControlAnimationBase animation;
            if ( this.IsTileBeingAnimated( tile, out animationMgr, out animation ) )
            {
                bool stopAnimation = false;

                // If we're changing the size of all tiles due to a mode change, stop animating the tile
                // that's already being animated because we want to resize all the tiles.
                if (this.currentAnimationContext != null)
                {
                    // A new mode change restarts every tile's animation. A new state change
                    // replaces reposition or untyped animations. Any other running animation keeps
                    // going, with its end bounds moved to the new target.
                    if (AnimationType.ModeChange == this.currentAnimationContext.AnimationType)
                    {
                        this.StopAnimatingTile(tile);
                        stopAnimation = true;
                    }
                    else if (AnimationType.TileStateChange == this.currentAnimationContext.AnimationType)
                    {
                        if (AnimationType.TileReposition == animationMgr.AnimationType ||
                            AnimationType.Unknown == animationMgr.AnimationType)
                        {
                            this.StopAnimatingTile(tile);
                            stopAnimation = true;
                        }
                    }
                }

                if ( !stopAnimation )
                {
                    BoundsAnimation boundAnim = animation as BoundsAnimation;
                    Debug.Assert( null != boundAnim );
                    if ( null == boundAnim )
                        return;

                    boundAnim.SetEndBounds( bounds );
                    return;
                }
            }

            if ( tile.Bounds == bounds )
                return;

            // While an animation context is open, the move is queued and played when
            // CloseAnimationContext starts it; otherwise the tile jumps to the new bounds.
            if ( this.currentAnimationContext != null )
                this.currentAnimationContext.AddAnimation( new BoundsAnimation( tile, bounds ) );
            else
                tile.Bounds = bounds;
        }
        #endregion // SetTileBounds

        #region StopAnimatingTile
        internal void StopAnimatingTile( UltraTile tile )
        {
            for ( int i = 0; i < this.runningAnimations.Count; i++ )
            {
                AnimationManager animationManager = this.runningAnimations[ i ];

                ControlAnimationBase anim;
                if ( animationManager.IsBeingAnimated( tile, out anim ) )
                {
                    animationManager.StopAnimatingControl( tile );
                    return;
                }
            }
        }
        #endregion // StopAnimatingTile

        #region SuspendLargeTileCollectionSynchronization
        internal void SuspendLargeTileCollectionSynchronization()
        {
            this.suspendLargeTileCollectionSynchronizationCount++;
        }
        #endregion // SuspendLargeTileCollectionSynchronization

        #region TileFromPointInNormalMode
        internal UltraTile TileFromPointInNormalMode( Point clientLocation )
        {
            Point position;
            this.GetLogicalPositionInNormalMode( clientLocation, out position );

            if ( position.X < 0 || position.Y < 0 )
                return null;

            return this.TileFromPositionInNormalMode( position );
        }
        #endregion // TileFromPointInNormalMode

        #region TileFromPositionInNormalMode

        /// <summary>
        /// Returns tile in the normal mode position specified. Return null if no tile in the position.
        /// </summary>
        /// <param name="positionInNormalMode">Position in normal mode</param>
        /// <returns></returns>
        public UltraTile TileFromPositionInNormalMode( Point positionInNormalMode )
        {
            return this.TileFromPositionInNormalMode( positionInNormalMode, true );
        }

        /// <summary>
        /// Returns tile in the normal mode position specified. Return null if no tile in the position.
        /// </summary>
        /// <param name="positionInNormalMode"></param>
        /// <param name="throwErrorInLargeMode"></param>
        /// <returns></returns>
        internal UltraTile TileFromPositionInNormalMode( Point positionInNormalMode, bool throwErrorInLargeMode )
        {
            // The public overload refuses lookups in large mode, except during initialization;
            // internal callers can pass false. The first visible tile found at the position wins.
            if ( throwErrorInLargeMode && !this.IsInitializing && this.IsInLargeMode )
                throw new InvalidOperationException( SR.GetString( "UltraTilePanel_InvalidOperationException_GetPositionWhenInLargeMode" ) );

            for ( int i = 0; i < this.Tiles.Count; i++ )
            {
                UltraTile tile = this.Tiles[ i ];
                if ( tile.VisibleInternal && tile.IsPositionValid && tile.PositionInNormalMode == positionInNormalMode )
                    return tile;
            }

            return null;
        }
        #endregion // TileFromPositionInNormalMode

        #region VerifyContainerSizes
        internal void VerifyContainerSizes()
        {
            this.TileContainerNormal.VerifyBounds();

            if ( this.IsInLargeMode )
                this.TileContainerLarge.VerifyBounds();
        }
        #endregion // VerifyContainerSizes

        #region VerifyLargeTileVisibility
        /// <summary>
        /// The large container is shown only in large mode, and never during an update block.
        /// During a mode change animation it stays hidden until OnEndAnimation shows it.
        /// </summary>
        internal void VerifyLargeTileVisibility()
        {
            if ( this.IsUpdating )
                return;

            if ( this.IsInLargeMode )
            {
                // The large container is shown at the end of a mode change animation.
                //
                if ( null != this.currentAnimationContext && AnimationType.ModeChange == this.currentAnimationContext.AnimationType )
                    return;

                if ( this.IsInModeChangeOperation )
                    return;

                this.TileContainerLarge.Visible = true;
            }
            else
                this.TileContainerLarge.Visible = false;
        }
        #endregion // VerifyLargeTileVisibility

        #region VerifyLargeTileCount
        /// <summary>
        /// Brings the visible large tiles down to MaximumVisibleLargeTilesResolved. Nothing happens
        /// while synchronization is suspended; ResumeLargeTileCollectionSynchronization calls this
        /// again when it ends. countReduced tells callers that tile states changed.
        /// </summary>
        internal void VerifyLargeTileCount( out bool countReduced )
        {
            countReduced = false;

            if ( this.ShouldSuspendLargeTileCollectionSynchronization )
                return;

            int maximumLargeTiles = this.MaximumVisibleLargeTilesResolved;
            int extraTiles = this.LargeTiles.GetVisibleCount() - maximumLargeTiles;

            if ( extraTiles <= 0 )
                return;

            countReduced = true;

            // The state changes run in one update block, so layout and verification happen once in
            // EndUpdate rather than once per tile.
            this.BeginUpdate();

            // First try to change the state of the tiles normally, then force the remaining ones.
            //
            this.ReduceLargeTiles( ref extraTiles, false );
            this.ReduceLargeTiles( ref extraTiles, true );

            this.EndUpdate();
        }
        #endregion // VerifyLargeTileCount

        #region VerifyTileVisibility
        /// <summary>
        /// Hides every visible tile that has no control. The flag stops the reentry that hiding
        /// tiles and trimming large tiles can cause. layoutPerformed is true only when the large
        /// tile count had to be reduced.
        /// </summary>
        private void VerifyTileVisibility( out bool layoutPerformed )
        {
            layoutPerformed = false;

            if ( this.isVerifyingTileVisibility )
                return;

            this.isVerifyingTileVisibility = true;

            // Hide the tiles that don't have a control.
            //
            bool tilesHidden = false;
            for ( int i = 0; i < this.Tiles.Count; i++ )
            {
                UltraTile tile = this.Tiles[ i ];
                if ( tile.VisibleInternal && null == tile.Control )
                {
                    tile.Visible = false;
                    tilesHidden = true;
                }
            }

            if ( tilesHidden )
                this.VerifyLargeTileCount( out layoutPerformed );

            this.isVerifyingTileVisibility = false;
        }
        #endregion // VerifyTileVisibility

        #region CreateTile
        /// <summary>
        /// When overriden in a derived class, creates a tile that should be used when
        /// creating tiles. For example, the designer will use this method to create
        /// tiles. Note that an <see cref="UltraTile"/> derivative must be returned
        /// otherwise an exception will be thrown.
        /// </summary>
        /// <returns> An instance of a <see cref="UltraTile"/> derivative. </returns>
        protected internal virtual UltraTile CreateTile()
        {
            // Falls back to a plain UltraTile when DefaultTileType cannot be instantiated or is
            // not an UltraTile; every exception is swallowed.
            try
            {
                return (UltraTile)Activator.CreateInstance( this.DefaultTileType );
            }
            catch
            {
                return new UltraTile();
            }
        }

		/// <summary>
		/// Returns the type of tile that the editor uses when adding tiles.
		/// </summary>
        protected internal virtual Type DefaultTileType
        {
            get { return typeof( UltraTile ); }
        }
        #endregion // CreateTile

        #region Private Methods

        #region AddContextMenuItem
        private static void AddContextMenuItem( IGContextMenu contextMenu, string caption, EventHandler clickHandler )
        {
            IGMenuItem menuItem = new IGMenuItem( caption, clickHandler );
            contextMenu.MenuItems.Add( menuItem );
        }
        #endregion // AddContextMenuItem

        #region CalculationNormalModeDimensions
        /// <summary>
        /// Chooses the normal-mode grid for the visible tiles. It starts from the smallest square
        /// that holds them, then clamps the column count between what MaximumRows requires and what
        /// MinimumRows allows, with MinimumColumns and MaximumColumns applied on top. Callers pass
        /// a non-empty list, because LayoutTiles returns before this point when no tile is visible.
        /// </summary>
        private void CalculationNormalModeDimensions( List<UltraTile> visibleTiles )
        {
            int minColumns = this.MinimumColumns;
            int maxColumns = this.MaximumColumns;
            // A limit of 0 means no limit. It becomes int.MaxValue so it drops out of the Min
            // calls below; the same applies to rows.
            if ( 0 == maxColumns )
                maxColumns = int.MaxValue;

            int minRows = this.MinimumRows;
            int maxRows = this.MaximumRows;
            if ( 0 == maxRows )
                maxRows = int.MaxValue;

            // Try to arrange the tiles in a square.
            //
            double squareRoot = Math.Sqrt( visibleTiles.Count );
            // Example: 10 visible tiles give a square root of about 3.16, so 4 ideal columns.
            int idealColumns = (int)Math.Ceiling( squareRoot );

            // This is the fewest columns that keep the tiles within MaximumRows. With 10 tiles and
            // MaximumRows 2 it is 5. With no row limit it is 1, because 10 / int.MaxValue rounds
            // up to 1.
            int columnsForMaxRows = (int)Math.Ceiling( (double)visibleTiles.Count / maxRows );
            // This is the most columns that still produce MinimumRows rows. It stays int.MaxValue,
            // an open upper bound, when MinimumRows is 0. With 10 tiles and MinimumRows 4 it is
            // ceil(10 / 4) = 3, which yields 4 rows. The Max with 1 keeps it from reaching 0.
            int columnsForMinRows = int.MaxValue;
            if ( 0 < minRows )
                columnsForMinRows = (int)Math.Max( 1d, Math.Ceiling( (double)visibleTiles.Count / minRows ) );

            // MinimumColumns takes precedence over both row-derived bounds, so a large minimum can
            // make the grid wider than MaximumRows alone would. The setters keep MinimumColumns at
            // or below a nonzero MaximumColumns.
            int lowerColumnBound = Math.Max( minColumns, Math.Min( columnsForMaxRows, maxColumns ) );
            int upperColumnBound = Math.Max( minColumns, Math.Min( columnsForMinRows, maxColumns ) );
            // The ideal count is clamped into the bounds, and the lower bound wins if the bounds
            // cross. Example: 10 tiles with MaximumRows 2 give ideal 4, lower 5 and upper
            // int.MaxValue, so 5 columns and 2 rows.
            int columns = Math.Max( lowerColumnBound, Math.Min( idealColumns, upperColumnBound ) );

            // This is the integer ceiling of count / columns: (10 - 1) / 4 + 1 = 3 rows for 10
            // tiles in 4 columns. It guarantees that columns * rows is at least the tile count,
            // which PositionVisibleTilesInNormalMode relies on to find a free cell for every tile.
            int neededRows = ( visibleTiles.Count - 1 ) / columns + 1;
            // MinimumRows can add rows that stay entirely empty; they become empty tile areas.
            int rows = Math.Max( minRows, neededRows );

            this.normalModeDimensions = new Size( columns, rows );

            // Reset the positions of the tiles that no longer fit.
            //
            for ( int i = 0; i < visibleTiles.Count; i++ )
            {
                UltraTile tile = visibleTiles[ i ];
                // A stored position outside the new grid would index past the occupied array in
                // PositionVisibleTilesInNormalMode. Such tiles lose their position and get the
                // next free cell instead.
                if ( tile.PositionInNormalMode.X >= this.NormalModeDimensions.Width || 
                    tile.PositionInNormalMode.Y >= this.NormalModeDimensions.Height )
                    tile.ResetPosition();
            }
        }
        #endregion // CalculationNormalModeDimensions

        #region ChangeScrollValue
        private static void ChangeScrollValue( AutoScrollBarInfo scrollbarInfo, int change )
        {
            SetScrollValue( scrollbarInfo, scrollbarInfo.Value + change );
        }
        #endregion // ChangeScrollValue

        #region CreateAppearancesManager
        private void CreateAppearancesManager()
        {
            Enum[] propIds = UltraTilePanel.AppearancesManagerPropIds;
            this.appearancesManager = new AppearancesManager( propIds );
            this.appearancesManager.SubObjectPropChanged += this.SubObjectPropChangeHandler;
        }
        #endregion // CreateAppearancesManager

        #region CreateTileContainer
        /// <summary>
        /// Falls back to the basic TileContainerPanel when creating a TileContainerPanelUnsafe
        /// raises a SecurityException.
        /// </summary>
        private TileContainerPanel CreateTileContainer( TileState state )
        {
            try
            {
                return this.CreateTileContainerUnsafe( state );
            }
            catch ( SecurityException )
            {
                return new TileContainerPanel( this, state );
            }
        }

        /// <summary>
        /// Kept out of line so that a SecurityException raised when this method is compiled or
        /// called surfaces inside the try in CreateTileContainer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private TileContainerPanel CreateTileContainerUnsafe( TileState state )
        {
            return new TileContainerPanelUnsafe( this, state );
        }
        #endregion // CreateTileContainer

        #region DirtyDesigner
        private void DirtyDesigner()
        {
            if ( !this.DesignMode )
                return;

            // Reports a change with no specific property, so the designer treats the panel as
            // modified after drops and state changes.
            IComponentChangeService changeService = (IComponentChangeService)this.Site.GetService( typeof( IComponentChangeService ) );

            if ( null == changeService )
                return;

            changeService.OnComponentChanging( this, null );
            changeService.OnComponentChanged( this, null, null, null );
        }
        #endregion // DirtyDesigner

        #region DirtyDesignerGlyphs
        private void DirtyDesignerGlyphs()
        {
            if ( this.PreventDirtyOfDesignerGlyphs )
                return;

            if ( this.DesignMode )
            {
                IDesignerHost host = (IDesignerHost)this.Site.GetService( typeof( IDesignerHost ) );

                if ( null != host )
                {
                    IUltraTilePanelDesigner designer = host.GetDesigner( this ) as IUltraTilePanelDesigner;

                    if ( null != designer )
                        designer.DirtySelectionGlyphs();
                }
            }
        }
        #endregion // DirtyDesignerGlyphs

        #region DisposeContextMenu
        private void DisposeContextMenu()
        {
            this.scrollBarInfoAssociatedWithContentMenu = null;

            if ( null != this.contextMenu )
            {
                this.contextMenu.Collapse -= new EventHandler( this.OnContextMenuCollapse );
                this.contextMenu.Popup -= new EventHandler( this.OnContextMenuPopup );
                this.contextMenu.Dispose();
                this.contextMenu = null;
            }
        }
        #endregion // DisposeContextMenu

        #region HideContainer
        /// <summary>
        /// Hides the container and moves its visible tiles onto the panel, keeping their screen
        /// positions.
        /// </summary>
        private void HideContainer( TileContainerPanel panel )
        {
            panel.Visible = false;

            foreach ( UltraTile tile in this.Tiles )
            {
                if ( tile.VisibleInternal )
                    ReparentControl( tile, panel, this );
            }
        }
        #endregion // HideContainer

        #region HookupDeserializedObjects
        private void HookupDeserializedObjects( List<Control> oldControls )
        {
            for ( int i = 0; i < this.Tiles.Count; i++ )
            {
                UltraTile tile = this.Tiles[ i ];
                tile.Owner = this;
                tile.ResolveDeserializedControl( oldControls );
            }
        }
        #endregion // HookupDeserializedObjects

        #region InitializeContextMenu
        /// <summary>
        /// The menu is rebuilt on every right button press, and only over a scroll bar; elsewhere
        /// no menu is set. It is built before base handling, so it is in place when the right click
        /// opens the context menu.
        /// </summary>
        private void InitializeContextMenu( Point location )
        {
            this.DisposeContextMenu();

            ScrollBarUIElement scrollBarElement = this.ScrollBarElementFromPoint( location );

            if ( null == scrollBarElement )
                return;

            this.contextMenu = new IGContextMenu();
            this.contextMenu.Collapse += new EventHandler( this.OnContextMenuCollapse );
            this.contextMenu.Popup += new EventHandler( this.OnContextMenuPopup );
            this.contextMenu.Style = MenuStyle.Office2007;
            this.ContextMenu = this.contextMenu;

            if ( scrollBarElement is VeritcalScrollBarUIElement )
            {
                AddContextMenuItem( this.contextMenu, SR.GetString( "UltraTilePanel_ContextMenuItem_V_ScrollHere" ), new EventHandler( this.OnContextMenuItemScrollHereVClick ) );
                this.contextMenu.MenuItems.Add( "-" );
                AddContextMenuItem( this.contextMenu, SR.GetString( "UltraTilePanel_ContextMenuItem_V_Top" ), new EventHandler( this.OnContextMenuItemTopClick ) );
                AddContextMenuItem( this.contextMenu, SR.GetString( "UltraTilePanel_ContextMenuItem_V_Bottom" ), new EventHandler( this.OnContextMenuItemBottomClick ) );
                this.contextMenu.MenuItems.Add( "-" );
                AddContextMenuItem( this.contextMenu, SR.GetString( "UltraTilePanel_ContextMenuItem_V_PageUp" ), new EventHandler( this.OnContextMenuItemPageUpClick ) );
                AddContextMenuItem( this.contextMenu, SR.GetString( "UltraTilePanel_ContextMenuItem_V_PageDown" ), new EventHandler( this.OnContextMenuItemPageDownClick ) );
                this.contextMenu.MenuItems.Add( "-" );
                AddContextMenuItem( this.contextMenu, SR.GetString( "UltraTilePanel_ContextMenuItem_V_ScrollUp" ), new EventHandler( this.OnContextMenuItemScrollUpClick ) );
                AddContextMenuItem( this.contextMenu, SR.GetString( "UltraTilePanel_ContextMenuItem_V_ScrollDown" ), new EventHandler( this.OnContextMenuItemScrollDownClick ) );
            }
            else
            {
                AddContextMenuItem( this.contextMenu, SR.GetString( "UltraTilePanel_ContextMenuItem_H_ScrollHere" ), new EventHandler( this.OnContextMenuItemScrollHereHClick ) );
                this.contextMenu.MenuItems.Add( "-" );
                AddContextMenuItem( this.contextMenu, SR.GetString( "UltraTilePanel_ContextMenuItem_H_LeftEdge" ), new EventHandler( this.OnContextMenuItemLeftEdgeClick ) );
                AddContextMenuItem( this.contextMenu, SR.GetString( "UltraTilePanel_ContextMenuItem_H_RightEdge" ), new EventHandler( this.OnContextMenuItemRightEdgeClick ) );
                this.contextMenu.MenuItems.Add( "-" );
                AddContextMenuItem( this.contextMenu, SR.GetString( "UltraTilePanel_ContextMenuItem_H_PageLeft" ), new EventHandler( this.OnContextMenuItemPageLeftClick ) );
                AddContextMenuItem( this.contextMenu, SR.GetString( "UltraTilePanel_ContextMenuItem_H_PageRight" ), new EventHandler( this.OnContextMenuItemPageRightClick ) );
                this.contextMenu.MenuItems.Add( "-" );
                AddContextMenuItem( this.contextMenu, SR.GetString( "UltraTilePanel_ContextMenuItem_H_ScrollLeft" ), new EventHandler( this.OnContextMenuItemScrollLeftClick ) );
                AddContextMenuItem( this.contextMenu, SR.GetString( "UltraTilePanel_ContextMenuItem_H_ScrollRight" ), new EventHandler( this.OnContextMenuItemScrollRightClick ) );
            }

            // The menu handlers act on this scroll bar info. It is cleared when the menu is
            // disposed.
            this.scrollBarInfoAssociatedWithContentMenu = (AutoScrollBarInfo)scrollBarElement.GetContext( typeof( AutoScrollBarInfo ) );
        }
        #endregion // InitializeContextMenu

        #region InitializeFrom
        /// <summary>
        /// Replaces the panel's state with the deserialized values. For each sub-object, the change
        /// handler is removed from the old instance before the swap and added to the new one, so
        /// discarded objects stop notifying the panel. A null value in the streamer leaves the
        /// field null, and the lazy getters create a fresh object on next access.
        /// </summary>
        private void InitializeFrom( UltraTilePanelStreamer streamer )
        {
            this.animationsEnabled = streamer.animationsEnabled;

            if ( null != this.appearances )
                this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            // Appearances is assigned before the appearances manager and ScrollBarLook, because
            // both are initialized with this.appearances.
            this.appearances = streamer.appearances;

            if ( null != streamer.appearances )
            {
                this.appearances.Initialize( this );
                this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

            if ( null != this.appearancesManager )
                this.appearancesManager.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            this.appearancesManager = streamer.appearancesManager;

            if ( null != streamer.appearancesManager )
            {
                this.appearancesManager.Initialize( this.appearances, UltraTilePanel.AppearancesManagerPropIds );
                this.appearancesManager.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

            this.backColorInternal = streamer.backColorInternal;
            this.borderStyle = streamer.borderStyle;
            this.dropAreaBorderStyle = streamer.dropAreaBorderStyle;
            this.emptyTileAreaBorderStyle = streamer.emptyTileAreaBorderStyle;
            this.largeTileOrientation = streamer.largeTileOrientation;
            this.largeTilePosition = streamer.largeTilePosition;
            this.maximumColumns = streamer.maximumColumns;
            this.maximumRows = streamer.maximumRows;
            this.maximumVisibleLargeTiles = streamer.maximumVisibleLargeTiles;
            this.minimumColumns = streamer.minimumColumns;
            this.minimumRows = streamer.minimumRows;
            this.minimumTileSize = streamer.minimumTileSize;

            if ( null != this.scrollBarLook )
                this.scrollBarLook.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            this.scrollBarLook = streamer.scrollBarLook;

            if ( null != streamer.scrollBarLook )
            {
                this.scrollBarLook.InitializeAppearances( this.appearances );
                this.scrollBarLook.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

            // Uses the field directly. LoadHelper reads Tiles before calling this, so the
            // collection already exists.
            this.tiles.InitializeFrom( streamer.tiles );

            if ( null != this.tileSettings )
                this.tileSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            this.tileSettings = streamer.tileSettings;

            if ( null != streamer.tileSettings )
            {
                this.tileSettings.Initialize( this );
                this.tileSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }
        }
        #endregion // InitializeFrom

        #region LayoutTiles( TileState state, bool preventSetAutoScroll )
        /// <summary>
        /// Lays out the tiles of one container. The normal container outside large mode recomputes
        /// the grid and the tile positions. In every other case the grid is a single row or column
        /// of the visible tiles, as GetResolvedColumnCount and GetResolvedRowCount decide.
        /// </summary>
        private void LayoutTiles( TileState state, bool preventSetAutoScroll )
        {
            GridLayoutManager layoutManager = this.GetLayoutManager( state );

            if ( TileState.Normal == state )
            {
                // Remove the empty tile areas of the previous layout.
                //
                for ( int i = layoutManager.LayoutItems.Count - 1; i >= 0; i-- )
                {
                    // The loop walks backwards so RemoveAt does not skip items. Empty tile areas
                    // from the previous pass are removed before the new ones are added below.
                    if ( layoutManager.LayoutItems[ i ] is EmptyTileAreaLayoutItem )
                        layoutManager.LayoutItems.RemoveAt( i );
                }

                this.DropAreaBounds = Rectangle.Empty;
                this.EmptyTileAreasBounds.Clear();
            }

            // Captured before CalculationNormalModeDimensions overwrites it, for the comparison in
            // ResetTilePositionsIfDimensionsChanged.
            Size oldNormalModeDimensions = this.NormalModeDimensions;

            TileCollectionBase tileCollection;
            if ( TileState.Normal != state )
                tileCollection = this.LargeTiles;
            else
                tileCollection = this.Tiles;

            List<UltraTile> visibleTiles = new List<UltraTile>();
            for ( int i = 0; i < tileCollection.Count; i++ )
            {
                UltraTile tile = tileCollection[ i ];
                // A tile counts only when its state matches the container, so Tiles contributes
                // its normal tiles and LargeTiles its large ones.
                if ( tile.VisibleInternal && tile.State == state )
                    visibleTiles.Add( tile );
            }

            if ( 0 == visibleTiles.Count )
            {
                // With no visible tiles the grid becomes Size.Empty.
                // ResetTilePositionsIfDimensionsChanged treats an empty old grid as
                // lastValidNormalModeDimensions. Hiding every tile and then showing them again
                // into the same grid therefore keeps their positions.
                if ( TileState.Normal == state )
                    this.normalModeDimensions = Size.Empty;

                return;
            }

            if ( TileState.Normal == state && !this.IsInLargeMode )
            {
                // The comparer's order decides which unpositioned tile takes which free cell.
                if ( visibleTiles.Count > 1 )
                    visibleTiles.Sort( UltraTile.NormalModeTileComparer.Instance );

                this.CalculationNormalModeDimensions( visibleTiles );
                // Only non-empty grids reach this line, so this path never stores Size.Empty as
                // the last valid grid.
                this.lastValidNormalModeDimensions = this.NormalModeDimensions;
                this.ResetTilePositionsIfDimensionsChanged( oldNormalModeDimensions );

                Dictionary<ILayoutItem, object> emptyTileAreas = this.PositionVisibleTilesInNormalMode( visibleTiles );
                foreach ( KeyValuePair<ILayoutItem, object> pair in emptyTileAreas )
                    layoutManager.LayoutItems.Add( pair.Key, pair.Value );
            }

            TileContainerPanel container = this.GetTileContainer( state );
            ILayoutContainer layoutContainer = this.GetLayoutContainer( state );
            int columnCount = this.GetResolvedColumnCount( state );
            int rowCount = this.GetResolvedRowCount( state );

            layoutManager.ColumnCount = columnCount;
            layoutManager.RowCount = rowCount;

            Rectangle containerBounds = layoutContainer.GetBounds( null );
            double columnWidth, rowHeight;
            layoutManager.GetCellDimensions( containerBounds, out columnWidth, out rowHeight );
            layoutManager.ActualColumnWidth = columnWidth;
            layoutManager.ActualRowHeight = rowHeight;

            // Cell size is truncated to whole pixels. The panel extent counts a GapExtent gap
            // before the first cell, between cells and after the last. Example: 3 columns of 100
            // pixels give 3 * 100 + 4 * 10 = 340.
            Size cellSize = new Size( (int)columnWidth, (int)rowHeight );
            int panelWidth = columnCount * cellSize.Width + ( columnCount + 1 ) * GapExtent;
            int panelHeight = rowCount * cellSize.Height + ( rowCount + 1 ) * GapExtent;
            Size autoScrollMinSize = new Size( panelWidth, panelHeight );

            bool isHorizontalVisible, isVerticalVisible;
            this.AreScrollBarsVisible( state, out isHorizontalVisible, out isVerticalVisible );

            if ( !preventSetAutoScroll && ( isHorizontalVisible || isVerticalVisible ) )
            {
                // Keep the scroll position within the extent of the tiles.
                //
                Point scrollPosition = container.AutoScrollPosition;
                // AutoScrollPosition reports the scroll offset as negative coordinates; negating
                // it gives the offset into the content.
                scrollPosition.X *= -1;
                scrollPosition.Y *= -1;

                Size clientSize = container.ClientSize;
                bool scrollPositionChanged = false;

                // When the view reaches past the end of the content, for example after tiles
                // shrink, the offset is pulled back to show the last page and never goes below 0.
                // Example: with content 340 wide, a client 200 wide and an offset of 180, the
                // offset becomes 140.
                if ( scrollPosition.X + clientSize.Width > panelWidth )
                {
                    scrollPosition.X = Math.Max( 0, panelWidth - clientSize.Width );
                    container.HorizontalScrollValue = scrollPosition.X;
                    scrollPositionChanged = true;
                }

                if ( scrollPosition.Y + clientSize.Height > panelHeight )
                {
                    scrollPosition.Y = Math.Max( 0, panelHeight - clientSize.Height );
                    container.VerticalScrollValue = scrollPosition.Y;
                    scrollPositionChanged = true;
                }

                if ( scrollPositionChanged )
                {
                    // Keep the controls at their screen locations while the scroll position changes.
                    //
                    container.SuspendLayout();

                    // Setting AutoScrollPosition moves the child controls. Their screen bounds are
                    // recorded first and restored afterwards, with layout suspended, so the tiles
                    // stay where they are until the grid layout below positions them.
                    Dictionary<Control, Rectangle> screenBounds = new Dictionary<Control, Rectangle>();
                    foreach ( Control control in container.Controls )
                        screenBounds[ control ] = container.RectangleToScreen( control.Bounds );

                    container.AutoScrollPosition = scrollPosition;

                    foreach ( Control control in container.Controls )
                        control.Bounds = container.RectangleToClient( screenBounds[ control ] );

                    container.ResumeLayout( false );
                }
            }

            // When no scroll bar is needed, AutoScroll is turned off before the layout so the
            // container does not keep a scroll range from an earlier pass.
            if ( !isHorizontalVisible && !isVerticalVisible )
                container.InternalSetAutoScroll( false );

            container.SuspendLayout();
            layoutManager.LayoutContainer( layoutContainer, null );
            container.ResumeLayout( false );

            // AutoScroll is turned on after the layout, with a minimum size equal to the full
            // panel extent, so the scroll range covers every cell and gap.
            if ( !preventSetAutoScroll && ( isHorizontalVisible || isVerticalVisible ) )
            {
                container.InternalSetAutoScroll( true );
                container.InternalSetAutoScrollMinSize( autoScrollMinSize );
                container.InternalAdjustFormScrollbars( true );
            }
        }
        #endregion // LayoutTiles( TileState state, bool preventSetAutoScroll )

        #region LoadHelper
        /// <summary>
        /// Order matters. Layout is suspended and an update block opened before the tiles are
        /// touched. isLoading stays set until the finally block, so FireEvent raises no tile events
        /// and animations stay off during the load.
        /// </summary>
        private void LoadHelper( Stream stream, bool loadAsBinary )
        {
            this.SuspendLayout();
            this.BeginUpdate();

            // Saved so the caller's setting is restored in the finally block rather than forced
            // back to false.
            bool designerChangeNotificationsDisabled = this.DesignerChangeNotificationsDisabled;
            this.DesignerChangeNotificationsDisabled = true;

            try
            {
                this.isLoading = true;

                // Detach the controls from the current tiles so they can be assigned
                // to the deserialized tiles.
                //
                List<Control> oldControls = new List<Control>();
                // The current tiles give up their controls and record each control's name in
                // DeserializaedControlName, so HookupDeserializedObjects can hand the controls to
                // the deserialized tiles.
                for ( int i = 0; i < this.Tiles.Count; i++ )
                {
                    UltraTile tile = this.Tiles[ i ];
                    if ( null != tile && null != tile.Control )
                    {
                        tile.DeserializaedControlName = tile.Control.Name;
                        oldControls.Add( tile.Control );
                        tile.Control = null;
                    }
                }

                IFormatter formatter;
                if ( loadAsBinary )
                {
                    BinaryFormatter binaryFormatter = new BinaryFormatter();
                    // Simple writes assembly names without version details; SaveHelper uses the
                    // same setting.
                    binaryFormatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
                    formatter = binaryFormatter;
                }
                else
                {
                    SoapFormatter soapFormatter = new SoapFormatter();
                    soapFormatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
                    formatter = soapFormatter;
                }

                formatter.Binder = new MiscBinder();

                UltraTilePanelStreamer streamer;
                try
                {
                    streamer = formatter.Deserialize( stream ) as UltraTilePanelStreamer;
                }
                catch ( Exception e )
                {
                    // Any deserialization failure surfaces as an ApplicationException with the
                    // original as the inner exception. The finally block still restores the
                    // panel's state.
                    throw new ApplicationException( SR.GetString( "DeserializationError" ), e );
                }

                // A stream holding some other type leaves the current settings and tiles
                // unchanged.
                if ( null != streamer )
                    this.InitializeFrom( streamer );

                this.HookupDeserializedObjects( oldControls );

                // Every detached control is hidden and placed in the normal container, whether or
                // not a deserialized tile claimed it.
                for ( int i = 0; i < oldControls.Count; i++ )
                {
                    Control control = oldControls[ i ];
                    control.Visible = false;
                    this.TileContainerNormal.Controls.Add( control );
                }

                StyleUtils.DirtyCachedPropertyVals( this );
                this.DirtyControlElement();
            }
            finally
            {
                // Cleared before EndUpdate, so the deferred layout in EndUpdate runs as normal
                // work rather than as part of the load.
                this.isLoading = false;
                this.EndUpdate();
                this.ResumeLayout( true );
                this.DesignerChangeNotificationsDisabled = designerChangeNotificationsDisabled;
            }
        }
        #endregion // LoadHelper

        #region Context Menu Handlers
        /// <summary>
        /// Clears ContextMenu so a right click away from a scroll bar shows nothing.
        /// </summary>
        private void OnContextMenuCollapse( object sender, EventArgs e )
        {
            this.ContextMenu = null;
        }

        /// <summary>
        /// The popup location is stored for the Scroll Here items. If the mouse is no longer over a
        /// scroll bar, the menu is dropped.
        /// </summary>
        private void OnContextMenuPopup( object sender, EventArgs e )
        {
            Point location = this.PointToClient( Control.MousePosition );
            this.lastMouseUpLocation = location;

            ScrollBarUIElement scrollBarElement = this.ScrollBarElementFromPoint( location );

            if ( null == scrollBarElement )
            {
                this.ContextMenu = null;
                this.DisposeContextMenu();
            }
        }

        private void OnContextMenuItemBottomClick( object sender, EventArgs e )
        {
            SetScrollValue( this.scrollBarInfoAssociatedWithContentMenu, this.scrollBarInfoAssociatedWithContentMenu.Maximum );
        }

        private void OnContextMenuItemLeftEdgeClick( object sender, EventArgs e )
        {
            SetScrollValue( this.scrollBarInfoAssociatedWithContentMenu, this.scrollBarInfoAssociatedWithContentMenu.Minimum );
        }

        private void OnContextMenuItemPageDownClick( object sender, EventArgs e )
        {
            ChangeScrollValue( this.scrollBarInfoAssociatedWithContentMenu, this.scrollBarInfoAssociatedWithContentMenu.LargeChange );
        }

        /// <summary>
        /// Left and up use the negative change; right and down use the positive change.
        /// </summary>
        private void OnContextMenuItemPageLeftClick( object sender, EventArgs e )
        {
            ChangeScrollValue( this.scrollBarInfoAssociatedWithContentMenu, -this.scrollBarInfoAssociatedWithContentMenu.LargeChange );
        }

        private void OnContextMenuItemPageRightClick( object sender, EventArgs e )
        {
            ChangeScrollValue( this.scrollBarInfoAssociatedWithContentMenu, this.scrollBarInfoAssociatedWithContentMenu.LargeChange );
        }

        private void OnContextMenuItemPageUpClick( object sender, EventArgs e )
        {
            ChangeScrollValue( this.scrollBarInfoAssociatedWithContentMenu, -this.scrollBarInfoAssociatedWithContentMenu.LargeChange );
        }

        private void OnContextMenuItemRightEdgeClick( object sender, EventArgs e )
        {
            SetScrollValue( this.scrollBarInfoAssociatedWithContentMenu, this.scrollBarInfoAssociatedWithContentMenu.Maximum );
        }

        private void OnContextMenuItemScrollDownClick( object sender, EventArgs e )
        {
            ChangeScrollValue( this.scrollBarInfoAssociatedWithContentMenu, this.scrollBarInfoAssociatedWithContentMenu.SmallChange );
        }

        private void OnContextMenuItemScrollLeftClick( object sender, EventArgs e )
        {
            ChangeScrollValue( this.scrollBarInfoAssociatedWithContentMenu, -this.scrollBarInfoAssociatedWithContentMenu.SmallChange );
        }

        private void OnContextMenuItemScrollHereHClick( object sender, EventArgs e )
        {
            UIElement scrollBarElement = this.ControlUIElement.GetDescendant( typeof( HorizontalScrollBarUIElement ) );

            if ( null == scrollBarElement )
                return;

            UIElement trackElement = scrollBarElement.GetDescendant( typeof( ScrollTrackUIElement ) );
            UIElement thumbElement = scrollBarElement.GetDescendant( typeof( ScrollThumbUIElement ) );

            if ( null == trackElement || null == thumbElement )
                return;

            Rectangle trackRect = trackElement.Rect;
            // Measured from the start of the track, as ScrollToRelativePosition expects.
            int relativePosition = this.lastMouseUpLocation.X - trackRect.X;

            this.ScrollToRelativePosition( this.scrollBarInfoAssociatedWithContentMenu, relativePosition, trackRect.Width, thumbElement.Rect.Width );
        }

        private void OnContextMenuItemScrollHereVClick( object sender, EventArgs e )
        {
            UIElement scrollBarElement = this.ControlUIElement.GetDescendant( typeof( VeritcalScrollBarUIElement ) );

            if ( null == scrollBarElement )
                return;

            UIElement trackElement = scrollBarElement.GetDescendant( typeof( ScrollTrackUIElement ) );
            UIElement thumbElement = scrollBarElement.GetDescendant( typeof( ScrollThumbUIElement ) );

            if ( null == trackElement || null == thumbElement )
                return;

            Rectangle trackRect = trackElement.Rect;
            int relativePosition = this.lastMouseUpLocation.Y - trackRect.Y;

            this.ScrollToRelativePosition( this.scrollBarInfoAssociatedWithContentMenu, relativePosition, trackRect.Height, thumbElement.Rect.Height );
        }

        private void OnContextMenuItemScrollRightClick( object sender, EventArgs e )
        {
            ChangeScrollValue( this.scrollBarInfoAssociatedWithContentMenu, this.scrollBarInfoAssociatedWithContentMenu.SmallChange );
        }

        private void OnContextMenuItemScrollUpClick( object sender, EventArgs e )
        {
            ChangeScrollValue( this.scrollBarInfoAssociatedWithContentMenu, -this.scrollBarInfoAssociatedWithContentMenu.SmallChange );
        }

        private void OnContextMenuItemTopClick( object sender, EventArgs e )
        {
            SetScrollValue( this.scrollBarInfoAssociatedWithContentMenu, this.scrollBarInfoAssociatedWithContentMenu.Minimum );
        }
        #endregion // Context Menu Handlers

        #region OnDesignerHostLoadComplete
        private void OnDesignerHostLoadComplete( object sender, EventArgs e )
        {
            IDesignerHost host = sender as IDesignerHost;

            if ( null != host )
                host.LoadComplete -= new EventHandler( this.OnDesignerHostLoadComplete );

            // The handler removes itself. A later designer load registers it again through
            // LayoutTiles.
            if ( this.shouldLayoutAfterLoadComplete )
            {
                this.shouldLayoutAfterLoadComplete = false;
                this.LayoutTiles();
            }
        }
        #endregion // OnDesignerHostLoadComplete

        #region OnEndAnimation
        /// <summary>
        /// Called when an animation finishes. State change animations run with the tiles on the
        /// panel itself, so those tiles are moved back to their containers. A mode change shows the
        /// containers that PrepareForModeChange hid. The timer stops when no animation is left
        /// running.
        /// </summary>
        private void OnEndAnimation( object sender, EventArgs e )
        {
            AnimationManager animationManager = (AnimationManager)sender;

            switch ( animationManager.AnimationType )
            {
                case AnimationType.TileStateChange:
                    // Move the animated tiles back into their containers.
                    //
                    foreach ( Control control in animationManager.GetControls() )
                    {
                        if ( this.Controls.Contains( control ) )
                        {
                            UltraTile tile = control as UltraTile;

                            if ( null != tile )
                                ReparentControl( tile, this, tile.ParentTileContainer );
                        }
                    }
                    break;
                case AnimationType.ModeChange:
                    this.ShowContainer( this.TileContainerNormal );

                    if ( this.IsInLargeMode )
                        this.ShowContainer( this.TileContainerLarge );
                    break;
            }

            animationManager.Dispose();
            this.runningAnimations.Remove( animationManager );

            if ( 0 == this.runningAnimations.Count )
                this.TimerForAnimations.Stop();
        }
        #endregion // OnEndAnimation

        #region OnHorizontalScroll / OnVerticalScroll
        /// <summary>
        /// The layout is posted to run after the current scroll message has been handled.
        /// </summary>
        private void OnHorizontalScroll( object sender, ScrollEventArgs e )
        {
            this.BeginInvoke( new MethodInvoker( this.LayoutTiles ) );
        }

        private void OnVerticalScroll( object sender, ScrollEventArgs e )
        {
            this.BeginInvoke( new MethodInvoker( this.LayoutTiles ) );
        }
        #endregion // OnHorizontalScroll / OnVerticalScroll

        #region PositionVisibleTilesInNormalMode
        /// <summary>
        /// Gives every visible tile without a valid position a free cell, scanning row by row from
        /// the top left. Returns an empty tile area item for every cell left unused, plus one for
        /// the cell of each tile being dragged. Expects NormalModeDimensions to have at least as
        /// many cells as tiles, and every valid position to lie inside the grid;
        /// CalculationNormalModeDimensions establishes both.
        /// </summary>
        private Dictionary<ILayoutItem, object> PositionVisibleTilesInNormalMode( List<UltraTile> visibleTiles )
        {
            Dictionary<ILayoutItem, object> emptyTileAreas = new Dictionary<ILayoutItem, object>();
            // Indexed as [column, row], matching Point X and Y.
            bool[,] occupied = new bool[ this.NormalModeDimensions.Width, this.NormalModeDimensions.Height ];

            // Mark the positions of the tiles that already have a valid position.
            //
            for ( int i = 0; i < visibleTiles.Count; i++ )
            {
                UltraTile tile = visibleTiles[ i ];
                if ( tile.IsPositionValid )
                {
                    // A dragged tile still occupies its cell. An extra empty tile area flagged
                    // true is placed at that cell, so the cell it is leaving can be drawn as empty
                    // while it moves.
                    if ( tile.IsDragging )
                        emptyTileAreas.Add( new EmptyTileAreaLayoutItem( true ), new EmptyTileAreaLayoutConstraint( tile.PositionInNormalMode ) );

                    // Two tiles claiming the same cell just mark it once; the second tile is not
                    // moved here.
                    occupied[ tile.PositionInNormalMode.X, tile.PositionInNormalMode.Y ] = true;
                }
            }

            // Place the remaining tiles in the free positions.
            //
            int column = 0;
            int row = 0;
            // The scan position is shared by all unpositioned tiles. Each cell is therefore
            // considered at most once, and tiles fill cells in the order of visibleTiles.
            for ( int i = 0; i < visibleTiles.Count; i++ )
            {
                UltraTile tile = visibleTiles[ i ];
                if ( !tile.IsPositionValid )
                {
                    // Wrap to the next row after the last column. Because the grid has enough
                    // cells for every tile, row never reaches the grid height before all tiles are
                    // placed.
                    if ( column == this.NormalModeDimensions.Width )
                    {
                        column = 0;
                        row++;
                    }

                    if ( !occupied[ column, row ] )
                    {
                        tile.InternalSetPositionInNormalMode( new Point( column, row ) );
                        occupied[ column, row ] = true;
                    }
                    else
                    {
                        // Try the same tile at the next position.
                        i--;
                    }

                    // This runs for both outcomes. When the cell was taken, the i-- above repeats
                    // the same tile and the retry looks at the following cell.
                    column++;
                }
            }

            // The positions without tiles are empty tile areas.
            //
            for ( row = 0; row < this.NormalModeDimensions.Height; row++ )
            {
                for ( column = 0; column < this.NormalModeDimensions.Width; column++ )
                {
                    // Example: 10 tiles in a 4 by 3 grid leave 2 free cells, which become 2 empty
                    // tile areas.
                    if ( !occupied[ column, row ] )
                        emptyTileAreas.Add( new EmptyTileAreaLayoutItem(), new EmptyTileAreaLayoutConstraint( new Point( column, row ) ) );
                }
            }

            return emptyTileAreas;
        }
        #endregion // PositionVisibleTilesInNormalMode

        #region ReduceLargeTiles
        /// <summary>
        /// Returns visible large tiles to normal, starting from the front of LargeTiles, until
        /// extraTiles reaches 0 or the list ends. With forceStateChanges false some changes may not
        /// happen; the second call forces the remainder.
        /// </summary>
        private void ReduceLargeTiles( ref int extraTiles, bool forceStateChanges )
        {
            for ( int i = 0; 0 < extraTiles && i < this.LargeTiles.Count; i++ )
            {
                UltraTile tile = this.LargeTiles[ i ];
                if ( tile.VisibleInternal && tile.SetStateHelper( TileState.Normal, "value", true, forceStateChanges, UIAction.None ) )
                {
                    // A successful change is expected to take the tile out of LargeTiles, so i is
                    // stepped back to look at the item that moved into this index.
                    i--;
                    extraTiles--;
                }
            }
        }
        #endregion // ReduceLargeTiles

        #region ResetTilePositionsIfDimensionsChanged
        private void ResetTilePositionsIfDimensionsChanged( Size oldNormalModeDimensions )
        {
            // An empty old grid, left when no tile was visible, is replaced by the last non-empty
            // grid. Showing tiles again into an unchanged grid therefore keeps their positions.
            if ( oldNormalModeDimensions.IsEmpty )
                oldNormalModeDimensions = this.lastValidNormalModeDimensions;

            // Any change of grid size resets every tile, visible or not, and the positions are
            // handed out again from the top left.
            if ( this.NormalModeDimensions != oldNormalModeDimensions )
            {
                for ( int i = 0; i < this.Tiles.Count; i++ )
                    this.Tiles[ i ].ResetPosition();
            }
        }
        #endregion // ResetTilePositionsIfDimensionsChanged

        #region Resolve Appearance Defaults
        /// <summary>
        /// Each default fills a property only while its flag is still in requestedProps, and then
        /// clears the flag, so anything already resolved above is kept.
        /// </summary>
        private void ResolveAppearanceDefaults( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
        {
            if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
            {
                // The built-in back color is the control's BackColor property.
                appearanceData.BackColor = this.BackColor;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientAlignment ) )
            {
                appearanceData.BackGradientAlignment = GradientAlignment.Element;
                requestedProps &= ~AppearancePropFlags.BackGradientAlignment;
            }

            if ( 0 != ( requestedProps & AppearancePropFlags.ImageBackgroundOrigin ) )
            {
                appearanceData.ImageBackgroundOrigin = ImageBackgroundOrigin.Relative;
                requestedProps &= ~AppearancePropFlags.ImageBackgroundOrigin;
            }
        }

        private void ResolveDropAreaAppearanceDefaults( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
        {
            if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
            {
                appearanceData.BackColor = Color.Transparent;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle ) )
            {
                appearanceData.BackGradientStyle = GradientStyle.None;
                requestedProps &= ~AppearancePropFlags.BackGradientStyle;
            }
        }

        private void ResolveEmptyTileAreaAppearanceDefaults( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
        {
            if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
            {
                appearanceData.BackColor = Color.Transparent;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle ) )
            {
                appearanceData.BackGradientStyle = GradientStyle.None;
                requestedProps &= ~AppearancePropFlags.BackGradientStyle;
            }
        }
        #endregion // Resolve Appearance Defaults

        #region SaveHelper
        /// <summary>
        /// Streams an UltraTilePanelStreamer snapshot using the Persistence context. Any failure is
        /// rethrown as an ApplicationException with the original inside.
        /// </summary>
        private void SaveHelper( Stream stream, bool saveAsBinary )
        {
            IFormatter formatter;
            if ( saveAsBinary )
            {
                BinaryFormatter binaryFormatter = new BinaryFormatter( null, new StreamingContext( StreamingContextStates.Persistence ) );
                binaryFormatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
                formatter = binaryFormatter;
            }
            else
            {
                SoapFormatter soapFormatter = new SoapFormatter( null, new StreamingContext( StreamingContextStates.Persistence ) );
                soapFormatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
                formatter = soapFormatter;
            }

            try
            {
                UltraTilePanelStreamer streamer = new UltraTilePanelStreamer( this );
                formatter.Serialize( stream, streamer );
            }
            catch ( Exception e )
            {
                throw new ApplicationException( SR.GetString( "SerializationError" ), e );
            }
        }
        #endregion // SaveHelper

        #region ScrollBarElementFromPoint
        private ScrollBarUIElement ScrollBarElementFromPoint( Point location )
        {
            UIElement element = this.ControlUIElement.ElementFromPoint( location );

            if ( null == element )
                return null;

            return (ScrollBarUIElement)element.GetAncestor( typeof( ScrollBarUIElement ) );
        }
        #endregion // ScrollBarElementFromPoint

        #region ScrollToRelativePosition
        /// <summary>
        /// Maps a point on the scroll track to a scroll value, centring the thumb on the point.
        /// Example: range 1000, track 200, thumb 40 and a click at 120 give a thumb start of 100
        /// and a value of 1000 / 200 * 100 = 500. SetScrollValue clamps the result.
        /// </summary>
        private void ScrollToRelativePosition( AutoScrollBarInfo scrollBarInfo, int newRelativePosition, int trackRelativeExtent, int thumbRelativeExtent )
        {
            int range = scrollBarInfo.Maximum - scrollBarInfo.Minimum;
            float factor = (float)range / (float)trackRelativeExtent;
            int thumbStart = newRelativePosition - thumbRelativeExtent / 2;
            int newValue = (int)( factor * thumbStart );

            SetScrollValue( scrollBarInfo, newValue );
        }
        #endregion // ScrollToRelativePosition

        #region SetScrollValue
        private static void SetScrollValue( AutoScrollBarInfo scrollBarInfo, int value )
        {
            // Out-of-range values, including those from the page and line menu items, are clamped
            // to the scroll bar's range.
            value = Math.Max( scrollBarInfo.Minimum, Math.Min( value, scrollBarInfo.Maximum ) );
            scrollBarInfo.InternalOnScroll( new ScrollEventArgs( ScrollEventType.ThumbPosition, value ) );
        }
        #endregion // SetScrollValue

        #region ShowContainer
        private void ShowContainer( TileContainerPanel panel )
        {
            // Tiles that are still animating are left on the panel; OnEndAnimation moves state
            // change tiles back when their animation ends.
            foreach ( UltraTile tile in this.Tiles )
            {
                if ( !tile.IsAnimating() && tile.State == panel.ContainerState )
                    ReparentControl( tile, this, panel );
            }

            panel.Visible = true;
            panel.Update();
        }
        #endregion // ShowContainer

        #region SyncBackColor
        /// <summary>
        /// The resolved color goes to the control and to both containers; touching
        /// TileContainerLarge creates it if needed.
        /// </summary>
        private void SyncBackColor()
        {
            Color backColor = Infragistics.Win.Utilities.ResolveControlBackColor( this.MainRole, StyleUtils.GetResolutionOrder( this ), this.HasAppearance ? this.Appearance : null, this.backColorInternal );

            base.BackColor = backColor;
            this.TileContainerNormal.InternalSetBackColor( backColor );
            this.TileContainerLarge.InternalSetBackColor( backColor );
        }
        #endregion // SyncBackColor

        #endregion // Private Methods

        #endregion // Methods

        #region Properties
		
        #region About
        /// <summary>
        /// Returns about version info.
        /// </summary>
        [DesignOnly(true), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),EditorBrowsable(EditorBrowsableState.Never), LocalizedDescription("LD_UltraTilePanel_P_About")]
        [Editor(typeof(AboutDialogEditor), typeof(UITypeEditor)), LocalizedCategory("LC_Design")]
        [ParenthesizePropertyName(true), MergableProperty( false )]
        public object About
        {
            get { return null; }
        }
        #endregion //About
		
        #region AnimationsEnabled
        /// <summary>
        /// Specifies whether animations are enabled for the tile panel.
        /// </summary>
        [DefaultValue(UltraTilePanel.DefaultAnimationsEnabled), LocalizedDescription("LD_UltraTilePanel_P_AnimationsEnabled")]
        [LocalizedCategory("LC_Behavior")]
        public bool AnimationsEnabled
        {
            get { return this.animationsEnabled; }
            set 
			{
                if (this.animationsEnabled == value)
                    return;

                this.animationsEnabled = value; 
                this.NotifyPropChange(TilePanelPropertyIds.AnimationsEnabled );
			}
        }
		#endregion // AnimationsEnabled
		
        #region Appearance
        /// <summary>
        /// Determines the appearance of the tile panel.
        /// </summary>
        [LocalizedDescription("LD_UltraTilePanel_P_Appearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase Appearance
        {
            get{ return this.AppearancesManager.GetAppearance( (int)AppearanceIds.Appearance ); }
            set{ this.AppearancesManager.SetAppearance((int)AppearanceIds.Appearance, value); }
        }
		
        /// <summary>
        /// Returns true if the Appearance property has or inherits an appearance. 
        /// </summary>
        [Browsable(false), 
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasAppearance
        {
            get{ return this.AppearancesManager.HasAppearance( (int)AppearanceIds.Appearance ); }
        }
		
        /// <summary>
        /// Returns true if the Appearance property needs to be serialized. If the Appearance is just inheriting appearance then it
        /// doesn't need to be serialized.
        /// </summary>
        /// <returns></returns>
        protected bool ShouldSerializeAppearance()
        {
            return this.AppearancesManager.ShouldSerializeAppearance( (int)AppearanceIds.Appearance );
        }
		
        /// <summary>
        /// Removes the appearance object.
        /// </summary>
        public void ResetAppearance()
        {
            this.AppearancesManager.ResetAppearance((int)AppearanceIds.Appearance);
        }
        #endregion // Appearance
		
        #region Appearances

        /// <summary>
        /// The collection of preset appearances for the tile panel.
        /// </summary>
        /// <remarks>
        /// <p class="body">The elements in this collection can be referenced via the <b>AppearanceIndex</b>.</p>
        /// </remarks>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        [LocalizedDescription("LD_UltraTilePanel_P_Appearances")]
        [LocalizedCategory("LC_Appearance")]
        public AppearancesCollection Appearances
        {
            get
            {
                if (this.appearances == null)
                {
                    this.appearances = new AppearancesCollection( this );
                    this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
                return this.appearances;
            }
            set
            {
                if (this.appearances == value)
                    return ;

                if ( this.appearances != null )
                    this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                this.appearances = value;

                if ( this.appearances != null )
                    this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;

                this.NotifyPropChange( TilePanelPropertyIds.Appearances );
            }
        }

        /// <summary>
        /// Returns true if the <b>Appearances</b> property needs to be serialized.
        /// </summary>
        /// 
        /// <returns> True if serialization is required</returns>
        [EditorBrowsable( EditorBrowsableState.Never )]
        protected bool ShouldSerializeAppearances()
        {
            return null != this.appearances && 0 < this.appearances.Count;
        }

        /// <summary>
        /// Removes the <b>Appearances</b> object.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public void ResetAppearances()
        {
            this.Appearances = null;
        }
        #endregion // Appearances

        #region AppearancesManager
        private AppearancesManager AppearancesManager
        {
            get
            {
                if (this.appearancesManager == null)
                {
                    this.CreateAppearancesManager();
                }

                // The manager is given the Appearances collection on every access, which also
                // creates that collection.
                this.appearancesManager.Appearances = this.Appearances;

                return this.appearancesManager;
            }
        }
        #endregion // AppearancesManager

        #region AppearancesManagerPropIds
        private static Enum[] AppearancesManagerPropIds
        {
            get
            {
                return new Enum[]
                {
                    TilePanelPropertyIds.Appearance,
                    TilePanelPropertyIds.DropAreaAppearance,
                    TilePanelPropertyIds.EmptyTileAreaAppearance,
                };
            }
        }
        #endregion // AppearancesManagerPropIds

        #region BackColorInternal
		/// <summary>
		/// Internal property for back color.
		/// </summary>
        [Browsable( false ) ]
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        [DefaultValue( typeof( System.Drawing.Color ), "" )]
        public Color BackColorInternal
        {
            get { return this.backColorInternal; }
            set 
			{
				if ( this.backColorInternal == value )
					return;
                
                this.backColorInternal = value;
                this.SyncBackColor();
			}
        }
		#endregion // BackColorInternal
		
        #region BorderStyle
        /// <summary>
        /// A <see cref="Infragistics.Win.UIElementBorderStyle"/> enum indicating the border style of the tile panel control.
        /// </summary>
        [DefaultValue(UltraTilePanel.DefaultBorderStyle), LocalizedDescription("LD_UltraTilePanel_P_BorderStyle")]
        [LocalizedCategory("LC_Appearance")]
        public UIElementBorderStyle BorderStyle
        {
            get { return this.borderStyle; }
            set 
            {
                if (this.borderStyle == value)
                    return;

                if (!Enum.IsDefined(typeof(UIElementBorderStyle), value))
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(UIElementBorderStyle));

                this.borderStyle = value;
                this.NotifyPropChange( TilePanelPropertyIds.BorderStyle );
            }
        }

        /// <summary>
        /// Returns the resolved border style of the tile panel.
        /// </summary>
		[ Browsable( false ), 
		  DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				object borderStyle;
				// The value is cached in the style cache; OnPropertyChanged and OnAppStyleChanged
				// clear it through DirtyCachedPropertyVals.
				if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.BorderStyle, out borderStyle ) )
				{
                    borderStyle = StyleUtils.CacheBorderStylePropertyValue( this, StyleUtils.CachedProperty.BorderStyle, this.MainRole, this.BorderStyle, UIElementBorderStyle.None );
				}
				
                return (UIElementBorderStyle)borderStyle;
            }
		}

        #endregion // BorderStyle

        #region DropAreaAppearance
        /// <summary>
        /// Determines the appearance of the area on the tile panel that displays the visual feedback during drag and drop operation.
        /// </summary>
        [LocalizedDescription("LD_UltraTilePanel_P_DropAreaAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase DropAreaAppearance
        {
            get
            {
                return this.AppearancesManager.GetAppearance( (int)AppearanceIds.DropAreaAppearance ); 
            }
            set
            {
                this.AppearancesManager.SetAppearance( (int)AppearanceIds.DropAreaAppearance, value ); 
            }
        }

        /// <summary>
        /// Returns true if the Appearance property has or inherits an appearance.
        /// </summary>
        [Browsable( false ) ]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasDropAreaAppearance
        {
            get { return this.AppearancesManager.HasAppearance( (int)AppearanceIds.DropAreaAppearance );}
        }

        /// <summary>
        /// Returns true if the Appearance property needs to be serialized.
        /// </summary>
        /// <returns></returns>
        protected bool ShouldSerializeDropAreaAppearance()
        {
            return this.AppearancesManager.ShouldSerializeAppearance( (int)AppearanceIds.DropAreaAppearance );
        }

        /// <summary>
        /// Removes the appearance object.
        /// </summary>
        public void ResetDropAreaAppearance()
        {
            this.AppearancesManager.ResetAppearance( (int)AppearanceIds.DropAreaAppearance );
        }
        #endregion // DropAreaAppearance
        		
        #region DropAreaBorderStyle
        /// <summary>
        /// Determines the border style of drop area displayed during a drag and drop operation.
        /// </summary>
        [DefaultValue(UltraTilePanel.DefaultDropAreaBorderStyle), LocalizedDescription("LD_UltraTilePanel_P_DropAreaBorderStyle")]
        [LocalizedCategory("LC_Appearance")]
        public UIElementBorderStyle DropAreaBorderStyle
        {
            get { return this.dropAreaBorderStyle; }
            set 
            { 
	            if (this.dropAreaBorderStyle == value)
	                return;

                if (!Enum.IsDefined(typeof(UIElementBorderStyle), value))
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(UIElementBorderStyle));

                this.dropAreaBorderStyle = value;
                this.NotifyPropChange( TilePanelPropertyIds.DropAreaBorderStyle );
            }
        }

        /// <summary>
        /// Returns the resolved drop area border style.
        /// </summary>
		[ Browsable( false ), 
		  DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public UIElementBorderStyle DropAreaBorderStyleResolved
		{
			get
			{
				object borderStyle;
				// Default falls back to the resolved empty tile area border style before the drop
				// area role is applied. The result stays cached until DirtyCachedPropertyVals
				// clears it.
				if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.TileDropAreaBorderStyle, out borderStyle ) )
				{
					UIElementBorderStyle _borderStyle = this.DropAreaBorderStyle;
					if ( _borderStyle == UIElementBorderStyle.Default )
						_borderStyle = this.EmptyTileAreaBorderStyleResolved;

                    borderStyle = StyleUtils.CacheBorderStylePropertyValue( this, StyleUtils.CachedProperty.TileDropAreaBorderStyle, StyleUtils.GetRole( this, StyleUtils.Role.TileDropArea ), _borderStyle, UIElementBorderStyle.None );
				}
				
                return (UIElementBorderStyle)borderStyle;
            }
		}
        #endregion // DropAreaBorderStyle
        
        #region EmptyTileAreaAppearance
        /// <summary>
        /// Determines the appearance of the area on the tile panel where no tiles exist in a normal position.
        /// </summary>
        [LocalizedDescription("LD_UltraTilePanel_P_EmptyTileAreaAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase EmptyTileAreaAppearance
        {
            get
            {
                return this.AppearancesManager.GetAppearance( (int)AppearanceIds.EmptyTileAreaAppearance ); 
            }
            set
            {
                this.AppearancesManager.SetAppearance( (int)AppearanceIds.EmptyTileAreaAppearance, value ); 
            }
        }

        /// <summary>
        /// Returns true if the Appearance property has or inherits an appearance.
        /// </summary>
        [Browsable( false ) ]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasEmptyTileAreaAppearance
        {
            get { return this.AppearancesManager.HasAppearance( (int)AppearanceIds.EmptyTileAreaAppearance );}
        }

        /// <summary>
        /// Returns true if the Appearance property needs to be serialized.
        /// </summary>
        /// <returns></returns>
        protected bool ShouldSerializeEmptyTileAreaAppearance()
        {
            return this.AppearancesManager.ShouldSerializeAppearance( (int)AppearanceIds.EmptyTileAreaAppearance );
        }

        /// <summary>
        /// Removes the appearance object.
        /// </summary>
        public void ResetEmptyTileAreaAppearance()
        {
            this.AppearancesManager.ResetAppearance( (int)AppearanceIds.EmptyTileAreaAppearance );
        }
        #endregion // EmptyTileAreaAppearance
		
        #region EmptyTileAreaBorderStyle
        /// <summary>
        /// Determines the border style of the area on the tile panel where no tiles exist in a normal position.
        /// </summary>
        [DefaultValue(UltraTilePanel.DefaultEmptyTileAreaBorderStyle), LocalizedDescription("LD_UltraTilePanel_P_EmptyTileAreaBorderStyle")]
        [LocalizedCategory("LC_Appearance")]
        public UIElementBorderStyle EmptyTileAreaBorderStyle
        {
            get { return this.emptyTileAreaBorderStyle; }
            set 
            { 
	            if (this.emptyTileAreaBorderStyle == value)
	                return;

                if (!Enum.IsDefined(typeof(UIElementBorderStyle), value))
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(UIElementBorderStyle));

                this.emptyTileAreaBorderStyle = value;
                this.NotifyPropChange( TilePanelPropertyIds.EmptyTileAreaBorderStyle );
            }
        }

        /// <summary>
        /// Returns the resolved empty tile area border style.
        /// </summary>
		[ Browsable( false ), 
		  DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public UIElementBorderStyle EmptyTileAreaBorderStyleResolved
		{
			get
			{
				object borderStyle;
				if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.EmptyTileAreaBorderStyle, out borderStyle ) )
				{
                    borderStyle = StyleUtils.CacheBorderStylePropertyValue( this, StyleUtils.CachedProperty.EmptyTileAreaBorderStyle, StyleUtils.GetRole( this, StyleUtils.Role.EmptyTileArea ), this.EmptyTileAreaBorderStyle, UIElementBorderStyle.None );
				}
				
                return (UIElementBorderStyle)borderStyle;
            }
		}

        #endregion // EmptyTileAreaBorderStyle

        #region ImageList
        /// <summary>
        /// Gets or sets the ImageList associated with the tile panel.
        /// </summary>
        /// <value>Returns/sets null(Nothing in VB) which is the default value of this property.</value>
        [DefaultValue(null), LocalizedDescription("LD_UltraTilePanel_P_ImageList")]
        [LocalizedCategory("LC_Appearance")]
        public ImageList ImageList
        {
            get{ return this.imageList; }
            set 
            { 
                // Check to see the value has changed.
                //
                if (this.imageList == value)
                    return ;

                this.imageList = value;
                this.NotifyPropChange( TilePanelPropertyIds.ImageList );
            }
        }
        #endregion // ImageList

        #region IsInLargeMode
        /// <summary>
        /// Returns true if the tile panel is in large mode.
        /// </summary>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), 
          Browsable(false) ]
        public bool IsInLargeMode
        {
            // Large mode is derived, not stored: it holds while any large tile is visible.
            get { return this.LargeTiles.HasVisibleTiles(); }
        }
		#endregion // IsInLargeMode

        #region LargeTileOrientation
        /// <summary>
        /// Determines the orientation of large tiles in the large tile container.
        /// </summary>
        [DefaultValue(UltraTilePanel.DefaultLargeTileOrientation), LocalizedDescription("LD_UltraTilePanel_P_LargeTileOrientation")]
        [LocalizedCategory("LC_Layout")]
        public TileOrientation LargeTileOrientation
        {
            get { return this.largeTileOrientation; }
            set 
            { 
                if (this.largeTileOrientation == value)
                    return ;

                if (!Enum.IsDefined(typeof(TileOrientation), value))
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(TileOrientation));

                this.largeTileOrientation = value;
                this.NotifyPropChange( TilePanelPropertyIds.LargeTileOrientation );
            }
        }
		
        /// <summary>
        /// Resolved version of the LargeTileOrientation property.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), 
          Browsable( false )]
        public TileOrientation LargeTileOrientationResolved
        {
            get 
            {
                // The default orientation follows the container position. A side strip stacks the
                // large tiles vertically; a top or bottom strip lays them out horizontally.
                if ( TileOrientation.Default != this.LargeTileOrientation )
                    return this.LargeTileOrientation;

                switch ( this.LargeTilePositionResolved )
                {
                    case LargeTilePosition.Left:
                    case LargeTilePosition.Right:
                        return TileOrientation.Vertical;
                    default:
                        return TileOrientation.Horizontal;
                }
            }
        }
        #endregion // LargeTileOrientation

        #region LargeTilePosition
        /// <summary>
        /// Determines the position of the large tile container.
        /// </summary>
        [DefaultValue(UltraTilePanel.DefaultLargeTilePosition), LocalizedDescription("LD_UltraTilePanel_P_LargeTilePosition")]
        [LocalizedCategory("LC_Layout")]
        public LargeTilePosition LargeTilePosition
        {
            get { return this.largeTilePosition; }
            set 
            {
                if (value == this.largeTilePosition)
                    return;

                if (!Enum.IsDefined(typeof(LargeTilePosition), value))
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(LargeTilePosition));

                this.largeTilePosition = value;
                this.NotifyPropChange( TilePanelPropertyIds.LargeTilePosition );
            }
        }

        /// <summary>
        /// Resolved version of the LargeTilePosition property.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), 
          Browsable( false )]
        public LargeTilePosition LargeTilePositionResolved
        {
            get 
            { 
                // Default resolves to Left.
                if ( LargeTilePosition.Default != this.LargeTilePosition )
                    return this.LargeTilePosition;

                return LargeTilePosition.Left;
            }
        }
        #endregion // LargeTilePosition

        #region LargeTiles
        /// <summary>
        /// Returns the tiles that are in the large state.
        /// </summary>
        [ Browsable( false ),
          DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public LargeTileCollection LargeTiles
        {
            get 
            {
                if ( null == this.largeTiles )
                {
                    this.largeTiles = new LargeTileCollection( this );
                    this.largeTiles.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.largeTiles;
            }
        }
        #endregion // LargeTiles

        #region MaximumColumns
        /// <summary>
        /// Determines the maximum number of columns that the tile panel can contain. A value of 0 means that there is no limit.
        /// </summary>
        [DefaultValue(UltraTilePanel.DefaultMaximumColumns), LocalizedDescription("LD_UltraTilePanel_P_MaximumColumns")]
        [LocalizedCategory("LC_Layout")]
        public int MaximumColumns
        {
            get { return this.maximumColumns; }
            set 
            {
                if ( value == this.maximumColumns )
                    return;

                if ( value < 0 )
                    throw new ArgumentOutOfRangeException( "value", SR.GetString( "UltraTilePanel_ArgumentOutOfRangeException_MaximumColumnsOutOfRange" ) );

                // 0 is always allowed. A nonzero maximum below MinimumColumns throws, so when
                // raising the minimum above the current maximum, change the maximum first.
                if ( 0 < value && value < this.MinimumColumns )
                    throw new InvalidOperationException( SR.GetString( "UltraTilePanel_InvalidOperationException_MaximumColumnsLessThanMinimumColumns" ) );

                this.maximumColumns = value;
                this.NotifyPropChange( TilePanelPropertyIds.MaximumColumns );
            }
        }
        #endregion // MaximumColumns

        #region MaximumRows
        /// <summary>
        /// Determines the maximum number of rows that the tile panel can contain. A value of 0 means that there is no limit.
        /// </summary>
        [DefaultValue(UltraTilePanel.DefaultMaximumRows), LocalizedDescription("LD_UltraTilePanel_P_MaximumRows")]
        [LocalizedCategory("LC_Layout")]
        public int MaximumRows
        {
            get { return this.maximumRows; }
            set 
            {
                if ( value == this.maximumRows )
                    return;

                if ( value < 0 )
                    throw new ArgumentOutOfRangeException( "value", SR.GetString( "UltraTilePanel_ArgumentOutOfRangeException_MaximumRowsOutOfRange" ) );

                // The same ordering rule applies to rows: a nonzero maximum below MinimumRows
                // throws.
                if ( 0 < value && value < this.MinimumRows )
                    throw new InvalidOperationException( SR.GetString( "UltraTilePanel_InvalidOperationException_MaximumRowsLessThanMinimumColumns" ) );

                this.maximumRows = value;
                this.NotifyPropChange( TilePanelPropertyIds.MaximumRows );
            }
        }
        #endregion // MaximumRows

        #region MaximumVisibleLargeTiles
        /// <summary>
        /// Indicates the largest amount of tiles that will be set to the large state. If the maximum is exceeded, the tile that was held in the large state the longest 
        /// will be forced back to its normal state. A value of 0 is resolved to 1.
        /// </summary>
        [DefaultValue(UltraTilePanel.DefaultMaximumVisibleLargeTiles), LocalizedDescription("LD_UltraTilePanel_P_MaximumVisibleLargeTiles")]
        [LocalizedCategory("LC_Layout")]
        public int MaximumVisibleLargeTiles
        {
            get { return this.maximumVisibleLargeTiles; }
            set 
            {
                if ( value == this.maximumVisibleLargeTiles )
                    return;

                if ( value < 0 )
                    throw new ArgumentOutOfRangeException( "value", SR.GetString( "UltraTilePanel_ArgumentOutOfRangeException_MaximumVisibleLargeTilesOutOfRange" ) );

                this.maximumVisibleLargeTiles = value;
                this.NotifyPropChange( TilePanelPropertyIds.MaximumVisibleLargeTiles );
            }
        }

        /// <summary>
        /// Used when doing calculations. Will not return 0.
        /// </summary>
        [Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
       EditorBrowsableAttribute( EditorBrowsableState.Advanced )]
        public int MaximumVisibleLargeTilesResolved
        {
            // This cap is applied when enforcing the large tile count. 0 becomes 1, and the cap
            // never exceeds the visible tile count minus one, so at least one visible tile stays
            // normal. Example: MaximumVisibleLargeTiles 5 with 3 visible tiles gives 2; with one
            // visible tile the result is 0.
            get
            {
                // While initializing, the LargeTiles collection may not be populated yet.
                // Return the maximum value so no large tiles are lost until the
                // initialization is complete.
                if (this.IsInitializing)
                    return int.MaxValue;

                int retValue = this.MaximumVisibleLargeTiles;
                retValue = 0 == retValue ? 1 : retValue;

                int visibleTilesCount = this.Tiles.GetVisibleCount( ) - 1;
                retValue = Math.Max( 0, Math.Min( visibleTilesCount, retValue ) );

                return retValue;
            }
        }
        #endregion // MaximumVisibleLargeTiles

        #region MinimumColumns
        /// <summary>
        /// Determines the minimum number of columns that the tile panel should contain.
        /// </summary>
        [DefaultValue(UltraTilePanel.DefaultMinimumColumns), LocalizedDescription("LD_UltraTilePanel_P_MinimumColumns")]
        [LocalizedCategory("LC_Layout")]
        public int MinimumColumns
        {
            get { return this.minimumColumns; }
            set 
            {
                if ( value == this.minimumColumns )
                    return;

                if ( value < 0 )
                    throw new ArgumentOutOfRangeException( "value", SR.GetString( "UltraTilePanel_ArgumentOutOfRangeException_MinimumColumnsOutOfRange" ) );

                // A minimum above a nonzero MaximumColumns throws, so when lowering the maximum
                // below the current minimum, lower the minimum first.
                if ( 0 < this.MaximumColumns && this.MaximumColumns < value )
                    throw new InvalidOperationException( SR.GetString( "UltraTilePanel_InvalidOperationException_MinimumColumnsGreaterThanMaximumColumns" ) );

                this.minimumColumns = value;
                this.NotifyPropChange( TilePanelPropertyIds.MinimumColumns );
            }
        }
        #endregion // MinimumColumns

        #region MinimumRows
        /// <summary>
        /// Determines the minimum number of rows that the tile panel should contain.
        /// </summary>
        [DefaultValue(UltraTilePanel.DefaultMinimumRows), LocalizedDescription("LD_UltraTilePanel_P_MinimumRows")]
        [LocalizedCategory("LC_Layout")]
        public int MinimumRows
        {
            get { return this.minimumRows; }
            set 
            {
                if ( value == this.minimumRows )
                    return;

                if ( value < 0 )
                    throw new ArgumentOutOfRangeException( "value", SR.GetString( "UltraTilePanel_ArgumentOutOfRangeException_MinimumRowsOutOfRange" ) );

                if ( 0 < this.MaximumRows && this.MaximumRows < value )
                    throw new InvalidOperationException( SR.GetString( "UltraTilePanel_InvalidOperationException_MinimumRowsGreaterThanMaximumRows" ) );

                this.minimumRows = value;
                this.NotifyPropChange( TilePanelPropertyIds.MinimumRows );
            }
        }
        #endregion // MinimumRows

        #region MinimumTileSize
        /// <summary>
        /// Determines the minimum size of the tiles contained within the tile panel.
        /// </summary>
        [DefaultValue( typeof( Size ), "0,0" ), LocalizedDescription("LD_UltraTilePanel_P_MinimumTileSize")]
        [LocalizedCategory("LC_Layout")]
        public Size MinimumTileSize
        {
            get { return this.minimumTileSize; }
            set
            {
				if ( value == this.minimumTileSize )
					return;

				if ( value.Width < 0 || value.Height < 0 )
					throw new ArgumentOutOfRangeException(SR.GetString("UltraTilePanel_ArgumentOutOfRangeException_MinimumTileSizeOutOfRange"));

                this.minimumTileSize = value;
                this.NotifyPropChange( TilePanelPropertyIds.MinimumTileSize );
            }
        }
		#endregion // MinimumTileSize

		#region NormalModeDimensions
        /// <summary>
        /// Returns the number of columns and rows of the normal mode layout.
        /// </summary>
        [ Browsable( false ) ]
        public Size NormalModeDimensions
        {
            get { return this.normalModeDimensions; }
            set 
            {
				// Settable only between BeginInit and EndInit, so initialization code can restore
				// the grid; otherwise the layout computes it.
				if ( !this.isInitializing )
					throw new InvalidOperationException( SR.GetString("UltraTilePanel_InvalidOperationException_CannotSetNormalModeDimensions") );

                this.normalModeDimensions = value;
            }
        }
        #endregion // NormalModeDimensions

        #region ScrollBarLook
        /// <summary>
        /// Provides custom Scrollbar appearances.
        /// </summary>
        /// <remarks>
        /// <p class="body">Retrieving the object will create an instance if one does not already exist.</p>
        /// </remarks>
        [LocalizedDescription("LD_UltraTilePanel_P_ScrollBarLook")]
        [LocalizedCategory("LC_Appearance")]
        public ScrollBarLook ScrollBarLook
        {
            get 
            {
                // Creating the look notifies both existing containers so they pick it up.
                // GetScrollBarLookIfAllocated reads the field without creating one.
                if (this.scrollBarLook == null)
                    {
                        this.scrollBarLook = new ScrollBarLook();
					this.scrollBarLook.SubObjectPropChanged += this.SubObjectPropChangeHandler;

					if ( null != this.tileContainerNormal )
						this.tileContainerNormal.OnScrollBarLookChanged( );

					if ( null != this.tileContainerLarge )
						this.tileContainerLarge.OnScrollBarLookChanged( );
				}

                return this.scrollBarLook; 
            }
            set 
            {
                if (this.scrollBarLook == value)
                    return ;

                if ( this.scrollBarLook != null )
					this.scrollBarLook.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                this.scrollBarLook = value;

                if ( this.scrollBarLook != null )
					this.scrollBarLook.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				if ( null != this.tileContainerNormal )
					this.tileContainerNormal.OnScrollBarLookChanged( );

				if ( null != this.tileContainerLarge )
					this.tileContainerLarge.OnScrollBarLookChanged( );

				this.NotifyPropChange( TilePanelPropertyIds.ScrollBarLook );
            }
        }

        internal bool HasScrollBarLook
        {
            get { return null != this.scrollBarLook; }
        }

        /// <summary>
        /// Returnes true if the ScrollBarLook property needs to be serialized.
        /// </summary>
        /// <returns></returns>
        protected bool ShouldSerializeScrollBarLook()
        {
            return null != this.scrollBarLook && this.scrollBarLook.ShouldSerialize();
        }

        /// <summary>
        /// Removes the ScrollBarLook object.
        /// </summary>
        public void ResetScrollBarLook()
        {
            this.ScrollBarLook = null;
        }
        #endregion // ScrollBarLook

        #region TileContainerLarge
        /// <summary>
        /// Returns the container of the large tiles.
        /// </summary>
        [ Browsable(false), 
        DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Localizable(false) ]
        public TileContainerPanel TileContainerLarge
        {
            get 
            {
                // Created on first access and hidden unless in large mode. Controls.Add routes a
                // TileContainerPanel to the internal add, so it is not wrapped in a tile.
                if ( null == this.tileContainerLarge )
                {
                    this.tileContainerLarge = this.CreateTileContainer( TileState.Large );
                    this.tileContainerLarge.Visible = this.IsInLargeMode;
                    this.tileContainerLarge.VerifyBounds();
                    this.Controls.Add( this.tileContainerLarge );
                }

                return this.tileContainerLarge;
            }
        }
        #endregion // TileContainerLarge

        #region TileContainerNormal
        /// <summary>
        /// Returns the container of the normal tiles.
        /// </summary>
        [ Browsable(false),DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[Localizable(false)]
        public TileContainerPanel TileContainerNormal
        {
            get 
            {
                if ( null == this.tileContainerNormal )
                {
                    this.tileContainerNormal = this.CreateTileContainer( TileState.Normal );
                    this.tileContainerNormal.VerifyBounds();
                    this.Controls.Add( this.tileContainerNormal );
                }

                return this.tileContainerNormal;
            }
        }
        #endregion // TileContainerNormal

        #region Tiles
        /// <summary>
        /// Contains all of the tiles associated with this UltraTilePanel.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content ), LocalizedDescription("LD_UltraTilePanel_P_Tiles")]
        [LocalizedCategory("LC_Data")]
        public TileCollection Tiles
        {
            get 
            {
                if ( null == this.tiles )
                {
                    this.tiles = new TileCollection( this );
                    this.tiles.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.tiles;
            }
        }
        #endregion // Tiles

        #region TileSettings
        /// <summary>
        /// Contains settings related to tiles.
        /// </summary>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ), LocalizedDescription("LD_UltraTilePanel_P_TileSettings")]
        [LocalizedCategory("LC_Data")]
        public UltraTileSettings TileSettings
        {
            get 
            {
                if ( null == this.tileSettings)
                {
                    this.tileSettings = new UltraTileSettings( this );
                    this.tileSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.tileSettings; 
            }
        }

        /// <summary>
        /// Returns true if the TileSettings property needs to be serialized.
        /// </summary>
        /// <returns>True if we should serialize the TileSettings property.</returns>
        protected bool ShouldSerializeTileSettings()
        {
            return null != this.tileSettings && this.tileSettings.ShouldSerialize();
        }

        /// <summary>
        /// Resets the TileSettings object.
        /// </summary>
        public void ResetTileSettings()
        {
            if ( this.tileSettings != null )
                this.tileSettings.Reset();
        }
        #endregion // TileSettings

        #region Internal Properties
        // This will not return the ScrollBarLook if it wasn't allocated. This is
        // useful when roles are used and we don't allocated a ScrollBarLook until
        // the user requests it.
        //
        internal ScrollBarLook GetScrollBarLookIfAllocated()
        {
            return this.scrollBarLook;
        }

        internal bool AnimationsEnabledResolved
        {
            get 
            {
                // Animations are off during initialization or loading, while disposing, when
                // hidden, and in design mode.
                if (!this.AnimationsEnabled)
                    return false;
				
                // Don't animate if we are initializing, loading, designing, or if we are disposing.
                //
                if (this.isInitializing)
                    return false;
				
                if (this.isLoading)
                    return false;
				
                if ( this.IsDisposed || this.Disposing )
                    return false;

                if ( !this.Visible )
                    return false;

                if ( this.DesignMode )
                    return false;
				
                return true;
            }
        }

        internal Rectangle DropAreaBounds
        {
            get { return this.dropAreaBounds; }
            set { this.dropAreaBounds = value; }
        }

        internal List<Rectangle> EmptyTileAreasBounds
        {
            get { return this.emptyTileAreasBounds; }
        }

        internal bool IsAnimationContextOpen
        {
            get { return this.currentAnimationContext != null; }
        }

        internal bool IsInitializing
        {
            get { return this.isInitializing; }
        }

        /// <summary>
        /// Returns true if a mode change animation is running.
        /// </summary>
        internal bool IsInModeChangeOperation
        {
            get
            {
                // Only running mode change animations count; a context that is open but not yet
                // started does not.
                for ( int i = 0; i < this.runningAnimations.Count; i++ )
                {
                    if ( this.runningAnimations[ i ].IsRunning &&
                            this.runningAnimations[ i ].AnimationType == AnimationType.ModeChange )
                        return true;
                }

                return false;
            }
        }

        internal bool IsLoading
        {
            get { return this.isLoading; }
        }

        internal bool IsPerformingTileLayout
        {
            get { return this.isPerformingTileLayout; }
        }

        internal bool IsVerifyingTileVisibility
        {
            get { return this.isVerifyingTileVisibility; }
            set { this.isVerifyingTileVisibility = value; }
        }

        internal Size LogicalCellSize
        {
            get { return this.logicalCellSize; }
            set { this.logicalCellSize = value; }
        }

        internal AppStyling.UIRole MainRole
        {
            get { return StyleUtils.GetRole( this, StyleUtils.Role.UltraTilePanel ); }
        }

        internal Size MinimumTileSizeResolved
        {
            get 
            {
                // Only 0 by 0 counts as unset, and it resolves to 100 by 100, the value of
                // AnimationDurationTileReposition. A size with a single zero dimension is used as
                // is.
                if ( Size.Empty != this.MinimumTileSize )
					return this.MinimumTileSize; 

                return new Size( UltraTilePanel.AnimationDurationTileReposition, UltraTilePanel.AnimationDurationTileReposition ); 
            }
        }

        internal bool PreventDirtyOfControlElement
        {
            get { return this.preventDirtyOfControlElement; }
            set { this.preventDirtyOfControlElement = value; }
        }

        internal bool PreventDirtyOfDesignerGlyphs
        {
            get { return this.preventDirtyOfDesignerGlyphs; }
            set { this.preventDirtyOfDesignerGlyphs = value; }
        }

        internal bool ShouldArrangeNormalTilesVerticallyInLargeMode
        {
            get
            {
                switch ( this.LargeTilePositionResolved )
                {
                    case LargeTilePosition.Left:
                    case LargeTilePosition.Right:
                        return true;
                }
                
                return false;
            }
        }

        internal bool ShouldDisplayCustomScrollbars
        {
            get { return this.TileContainerNormal.IsFullTrust; }
        }

        internal bool ShouldSuspendLargeTileCollectionSynchronization
        {
            get{ return 0 < this.suspendLargeTileCollectionSynchronizationCount; }
        }

        internal Timer TimerForAnimations
        {
            get 
            {
                if (this.timerForAnimations == null)
                {
                    this.timerForAnimations = new Timer();
                    // The interval is 10, the value of GapExtent.
                    this.timerForAnimations.Interval = GapExtent;
                }

                return this.timerForAnimations;
            }
        }

        internal TilePanelUIActionNotifier UIActionNotifier
        {
            get 
            {
                if ( null == this.uIActionNotifier )
                    this.uIActionNotifier = new TilePanelUIActionNotifier( this );

                return this.uIActionNotifier;
            }
        }
        #endregion // Internal Properties

        #region Protected Properties
        /// <summary>
        /// Returns or sets the event handler.
        /// </summary>
        protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
        {
            get
            {
				if (this.subObjectPropChangeHandler == null)
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

				return this.subObjectPropChangeHandler; 
			}
		}
		#endregion // Protected Properties

        #endregion // Properties

		#region AdjustForTouchMode
		internal int AdjustForTouchMode( int extent )
		{
			return this.AdjustForTouchMode( extent, 0 );
		}

		internal int AdjustForTouchMode( int extent, int padding )
		{
			return this.AdjustForTouchMode( extent, true, padding );
		}

		internal int AdjustForTouchMode( int extent, bool adjustByWidth = true, int padding = 0 )
		{
			ControlUIElementBase controlElement = this.ControlUIElement;
			// Without a control element, the extent is returned with the padding added but no
			// touch adjustment.
			return null != controlElement ? Infragistics.Win.Touch.TouchUtilities.AdjustForTouchMode( controlElement.AreTouchMetricsEnabled, extent, adjustByWidth, padding ) : extent + padding;
		}

		internal Size AdjustForTouchMode( Size size )
		{
			ControlUIElementBase controlElement = this.ControlUIElement;
			return null != controlElement ? Infragistics.Win.Touch.TouchUtilities.AdjustForTouchMode( controlElement.AreTouchMetricsEnabled, size ) : size;
		}

		internal bool AreTouchMetricsEnabled
		{
			get
			{
				ControlUIElementBase controlElement = this.ControlUIElement;
				return null != controlElement && controlElement.AreTouchMetricsEnabled;
			}
		}

		/// <summary>
		/// Invoked when the registration of a touch provider has changed.
		/// </summary>
		/// <param name="touchProvider">The touch provider.</param>
		/// <param name="touchProviderListVersion">The version of the touch provider list.</param>
		protected internal override void OnTouchProviderRegistrationChanged( ITouchProvider touchProvider, int touchProviderListVersion )
		{
			this.DirtyTiles( );
			base.OnTouchProviderRegistrationChanged( touchProvider, touchProviderListVersion );
		}

		/// <summary>
		/// Invoked when the state of the touch provider has changed.
		/// </summary>
		/// <param name="invalidate">Indicates whether the control should be invalidated.</param>
		protected internal override void OnTouchProviderStateChange( bool invalidate )
		{
			this.DirtyTiles( );
			base.OnTouchProviderStateChange( invalidate );
		}

		private void DirtyTiles( )
		{
			foreach ( UltraTile tile in this.Tiles )
			{
				// Each tile's settings take the panel's current touch state before the tile is
				// laid out again.
				tile.Settings.TouchMetricsEnabled = this.AreTouchMetricsEnabled;
				tile.PerformLayout( );
				tile.DirtyControlElement();
			}
		}
		#endregion // AdjustForTouchMode

        #region Nested Classes

        #region UltraTilePanelRole
		/// <summary>
		/// UltraTilePanel ComponentRole.
		/// </summary>
        protected internal class UltraTilePanelRole : Infragistics.Win.AppStyling.UltraControlRole
        {
            private string[] cachedRoleNames;

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="control"></param>
            public UltraTilePanelRole( UltraTilePanel control )
                : base( control, StyleUtils.GetComponentName( StyleUtils.ComponentType.UltraTilePanel ) )
            {
                this.PropertiesCacheCount = 26;
            }

            /// <summary>
            /// Returns the names of the roles.
            /// </summary>
            /// <returns>The role names.</returns>
            protected override string[] GetRoleNames()
            {
                // Cache it since it is common among all instances of this class. As such
                // no need to create a new array for each instance.
                //
                if ( null == this.cachedRoleNames )
                    this.cachedRoleNames = StyleUtils.GetSortedRoleNamesForCaching();

                return this.cachedRoleNames;
            }

            /// <summary>
            /// Invoked when the style has changed.
            /// </summary>
            protected override void OnStyleChanged()
            {
                UltraTilePanel tilePanel = this.Component as UltraTilePanel;

                if ( null == tilePanel )
                    return;

                tilePanel.OnAppStyleChanged();
            }
        }
        #endregion // UltraTilePanelRole
		
        #region UltraTilePanelControlCollection
        private class UltraTilePanelControlCollection : Control.ControlCollection
        {
            private readonly UltraTilePanel tilePanel;

            public UltraTilePanelControlCollection( UltraTilePanel tilePanel ) : base( tilePanel )
            {
                this.tilePanel = tilePanel;
            }

            /// <summary>
            /// Tiles cannot be added through Controls; they must go through Tiles. Tile containers
            /// are added directly. Any other control is wrapped in a new tile from CreateTile and
            /// added to Tiles, which places it.
            /// </summary>
            public override void Add( Control value )
            {
                UltraTile tile = value as UltraTile;

                if ( tile != null )
                    throw new InvalidOperationException( SR.GetString("UltraTilePanel_InvalidOperationException_CannotAddTileToControlsCollection") );
		
                if ( value is TileContainerPanel )
                {
                    this.InternalAddControl( value );
                    return;
                }
				
                // The chart's tooltip is added directly instead of being wrapped in a tile.
                // Its type is checked by name so the chart assembly doesn't need to be referenced.
                if (value.GetType().FullName == "Infragistics.Win.UltraWinChart.IGWinTooltip")
                {
                    this.InternalAddControl(value);
                    return;
                }

                tile = this.tilePanel.CreateTile();
                tile.Control = value;
                this.tilePanel.Tiles.Add( tile );
            }

            public void InternalAddControl( Control control )
            {
                base.Add( control );
            }
        }
		#endregion // UltraTilePanelControlCollection
		
        #region TilePanelAccessibleObject
        /// <summary>
        /// Accessible object for the UltraTilePanel class
        /// </summary>
        protected class TilePanelAccessibleObject : UltraControlAccessibleObject
        {
            private readonly UltraTilePanel tilePanel;

			/// <summary>
			/// Initializes a new instance of the TilePanelAccessibleObject.
			/// </summary>
			/// <param name="tilePanel">The tile panel this object represents.</param>
            public TilePanelAccessibleObject( UltraTilePanel tilePanel ) : base( tilePanel )
            {
                this.tilePanel = tilePanel;
            }

            /// <summary>
            /// Returns the accessible child at the specified index.
            /// </summary>
            /// <param name="index">The index of the child.</param>
            /// <returns>The accessible child.</returns>
            public override AccessibleObject GetChild(int index)
            {
                // Child order: the normal container, the large container in large mode, then the
                // normal container's horizontal and vertical scroll bars, then the large
                // container's, each present only while visible.
                if ( index < 0 || index >= GetChildCount() )
                    return null;

                if ( 0 == index )
                    return this.TilePanel.TileContainerNormal.AccessibilityObject;

                if (this.TilePanel.IsInLargeMode )
                {
                    index--;
                    if ( 0 == index )
                        return this.TilePanel.TileContainerLarge.AccessibilityObject;
                }

                if ( this.TilePanel.TileContainerNormal.IsHorizontalScrollbarVisible )
                {
                    index--;

                    // Return the AccessibilityObject of the scroll bar UIElement.
                    // 
                    if ( 0 == index )
                    {
                        UIElement uiElement = this.TilePanel.ControlUIElement.GetDescendant( 
                            typeof( HorizontalScrollBarUIElement ), this.TilePanel.TileContainerNormal.GetHorizontalScrollbarInfo() );

                        return null != uiElement ? uiElement.AccessibilityInstance : null;
                    }
                }

                if ( this.TilePanel.TileContainerNormal.IsVerticalScrollbarVisible )
                {
                    index--;
					
                    // Return the AccessibilityObject of the scroll bar UIElement.
                    // 
                    if ( 0 == index )
                    {
                        UIElement uiElement = this.TilePanel.ControlUIElement.GetDescendant(
                            typeof( VeritcalScrollBarUIElement ), this.TilePanel.TileContainerNormal.GetVerticalScrollbarInfo() );

                        return null != uiElement ? uiElement.AccessibilityInstance : null;
                    }
                }

                if (this.TilePanel.IsInLargeMode )
                {
                    if ( this.TilePanel.TileContainerLarge.IsHorizontalScrollbarVisible )
                    {
                        index--;
                    
						// Return the AccessibilityObject of the scroll bar UIElement.
						// 
                        if ( 0 == index )
                        {
                            UIElement uiElement = this.TilePanel.ControlUIElement.GetDescendant(
                                typeof( HorizontalScrollBarUIElement ), this.TilePanel.TileContainerLarge.GetHorizontalScrollbarInfo() );

                            return null != uiElement ? uiElement.AccessibilityInstance : null;
                        }
                    }

                    if ( this.TilePanel.TileContainerLarge.IsVerticalScrollbarVisible )
                    {
                        index--;
                    
						// Return the AccessibilityObject of the scroll bar UIElement.
						// 
                        if ( 0 == index )
                        {
                            UIElement uiElement = this.TilePanel.ControlUIElement.GetDescendant(
                                typeof( VeritcalScrollBarUIElement ), this.TilePanel.TileContainerLarge.GetVerticalScrollbarInfo() );

                            return null != uiElement ? uiElement.AccessibilityInstance : null;
                        }
                    }
                }

                return null;
            }

            /// <summary>
            /// Returns the number of accessible children.
            /// </summary>
            /// <returns>The number of children.</returns>
            public override int GetChildCount()
            {
                // The normal container is always a child. Scroll bars count only when the normal
                // container is IsFullTrust.
                int count = 1;

                if ( this.TilePanel.IsInLargeMode )
                    count++;

                if ( this.TilePanel.TileContainerNormal.IsFullTrust )
                {
                    if ( this.TilePanel.TileContainerNormal.IsHorizontalScrollbarVisible )
                        count++;
				
                    if ( this.TilePanel.TileContainerNormal.IsVerticalScrollbarVisible )
                        count++;

                    if ( this.TilePanel.IsInLargeMode )
                    {
                        if ( this.TilePanel.TileContainerLarge.IsHorizontalScrollbarVisible )
                            count++;
                    
                        if ( this.TilePanel.TileContainerLarge.IsVerticalScrollbarVisible )
                            count++;
                    }
                }

                return count;
            }

            /// <summary>
            /// Returns the accessible object that has the focus.
            /// </summary>
            /// <returns>The focused accessible object.</returns>
            public override AccessibleObject GetFocused()
            {
                if ( this.TilePanel.IsInLargeMode && this.TilePanel.TileContainerLarge.ContainsFocus )
                    return this.TilePanel.TileContainerLarge.AccessibilityObject.GetFocused();

                return this.TilePanel.TileContainerNormal.AccessibilityObject.GetFocused();
            }

            /// <summary>
            /// Returns the selected accessible object.
            /// </summary>
            /// <returns>The selected accessible object.</returns>
            public override AccessibleObject GetSelected()
            {
                if ( this.TilePanel.IsInLargeMode && this.TilePanel.TileContainerLarge.ContainsFocus )
                    return this.TilePanel.TileContainerLarge.AccessibilityObject.GetSelected();

                return this.TilePanel.TileContainerNormal.AccessibilityObject.GetSelected();
            }

            /// <summary>
            /// Returns the accessible object at the specified screen coordinates.
            /// </summary>
            /// <param name="x">The horizontal screen coordinate.</param>
            /// <param name="y">The vertical screen coordinate.</param>
            /// <returns>The accessible object at the location.</returns>
            public override AccessibleObject HitTest( int x, int y )
            {
                // Containers are tested before the panel's own elements, so a point over a tile
                // container resolves to that container.
                if ( this.TilePanel.TileContainerNormal.Bounds.Contains( this.TilePanel.PointToClient( new Point( x, y ) ) ) )
                    return this.TilePanel.TileContainerNormal.AccessibilityObject;

                if (this.TilePanel.IsInLargeMode)
                {
                    if ( this.TilePanel.TileContainerLarge.Bounds.Contains( this.TilePanel.PointToClient( new Point( x, y ) ) ) )
                        return this.TilePanel.TileContainerLarge.AccessibilityObject;
                }

                UIElement element = this.TilePanel.ControlUIElement;

                return null == element ? null : element.HitTest( x, y );
            }

            /// <summary>
            /// Returns the role of the accessible object.
            /// </summary>
            public override AccessibleRole Role
            {
                get
                {
                    AccessibleRole role = this.TilePanel.AccessibleRole;

                    // A role set on the control is reported through the base class; the default
                    // reports Client.
                    if ( AccessibleRole.Default != role )
                        return base.Role;

                    return AccessibleRole.Client;
                }
            }

            /// <summary>
            /// Returns the state of the accessible object.
            /// </summary>
            public override AccessibleStates State
            {
                get
                {
                    AccessibleStates retValue = AccessibleStates.None;

                    if ( false == this.TilePanel.Enabled )
                        retValue |= AccessibleStates.Unavailable;
                    else
                    {
                        if ( this.TilePanel.Visible )
                        {
                            retValue |= AccessibleStates.Focusable;

                            if ( this.TilePanel.ContainsFocus )
                                retValue |= AccessibleStates.Focused;
                        }
                        else
                            retValue |= AccessibleStates.Invisible;
                    }

                    if ( this.Bounds.IsEmpty )
                        retValue |= AccessibleStates.Offscreen;

                    return retValue;
                }
            }

            /// <summary>
            /// Returns the tile panel this object represents.
            /// </summary>
            public UltraTilePanel TilePanel
            {
                get { return this.tilePanel; }
            }
        }
        #endregion // TilePanelAccessibleObject

        #endregion // Nested Classes
	}
}
