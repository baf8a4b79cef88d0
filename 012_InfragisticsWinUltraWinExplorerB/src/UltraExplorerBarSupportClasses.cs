namespace Infragistics.Win.UltraWinExplorerBar
{

    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using System.Collections;
    using System.Windows.Forms;
    using System.Drawing;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinScrollBar;

    /// <summary>
    /// A collection type used internally to maintain a list of groups and items
    /// that can be activated.
    /// </summary>
    internal class ActivateableGroupsAndItemsArrayList : System.Collections.ArrayList
    {
        private UltraExplorerBar    explorerBar;

        /// <summary>
        /// Constructor - creates a new instance of the ActivateableGroupsAndItemsArrayList class
        /// </summary>
        /// <param name="explorerBar">The control.</param>
        /// <param name="capacity">The number of elements 
        /// that the new list is initially capable of storing.</param>
        public ActivateableGroupsAndItemsArrayList( UltraExplorerBar explorerBar, int capacity ) : base( capacity )
        {
            this.explorerBar = explorerBar;
        }

        /// <summary>
        /// Returns the first activateable element in the list of elements.
        /// </summary>
        public object FirstActivateableGroupOrItem
        {
            get
            { 
                // Walks forward and returns the first entry that is either a group or an item.
                // Anything else in the list is skipped, and an empty list gives null.
                for ( int i = 0; i < this.Count; i++ )
                {
                    UltraExplorerBarGroup group = this[i] as UltraExplorerBarGroup;

                    // If the return value is not null, we know the item we're
                    // checking is a group, so we're done.
                    //
                    if ( null != group )
                        return group;

                    UltraExplorerBarItem item = this[i] as UltraExplorerBarItem;

                    // If the return value is not null, we know the item we're
                    // checking is an item which can be activated.
                    //
                    if ( null != item )
                        return item;
                }

                // If we get there, we have found no activateable elements, 
                // so return null.
                //
                return null;
            }
        }

        /// <summary>
        /// Returns the last activateable element in the list of elements.
        /// </summary>
        public object LastActivateableGroupOrItem
        {
            get
            { 
                // Same test as FirstActivateableGroupOrItem, run from the end, so the last group
                // or item wins. Returns null when nothing matches.
                for ( int i = this.Count - 1; i >= 0; i-- )
                {
                    UltraExplorerBarGroup group = this[i] as UltraExplorerBarGroup;

                    // If the return value is not null, we know the item we're
                    // checking is a group, so we're done.
                    //
                    if ( null != group )
                        return group;

                    UltraExplorerBarItem item = this[i] as UltraExplorerBarItem;

                    // If the return value is not null, we know the item we're
                    // checking is an item which can be activated.
                    //
                    if ( null != item )
                        return item;
                }

                // If we get there, we have found no activateable elements, 
                // so return null.
                //
                return null;
            }
        }
    }

    /// <summary>
    /// Stores the control/group pair used when the container has focus.
    /// </summary>
    internal class ActiveControlInfo
    {
        private Control activeControl;
        private UltraExplorerBarGroup groupContainingActiveControl;

        /// <summary>
        /// Returns the stored active control.
        /// </summary>
        public Control ActiveControl
        {
            get
            {
                return this.activeControl;
            }        
        }

        /// <summary>
        /// Returns which Group the stored active control belongs to.
        /// </summary>
        public UltraExplorerBarGroup GroupContainingActiveControl
        {
            get
            {
                return this.groupContainingActiveControl;
            }        
        }
        

        /// <summary>
        /// Resets the info so that there are no items set.
        /// </summary>
        public void Reset()
        {
            this.SetData( null, null );
        }

        /// <summary>
        /// Sets the data returned by this class.
        /// </summary>
        /// <param name="activeControl">The active control. If this is null it should be a matching null 
        /// for the groupContainingActiveControl (so either both null or both non-null).</param>
        /// <param name="groupContainingActiveControl">Which Group the active control belongs to. If this is null it should be a matching null 
        /// for the activeControl (so either both null or both non-null).</param>
        public void SetData( Control activeControl, UltraExplorerBarGroup groupContainingActiveControl )
        {
            // Accepts both-null or a non-null control; only a group with no control is rejected.
            if ( null != activeControl || null == groupContainingActiveControl )
            {            
                // This check can never fail once the outer one passes, so a control with a null
                // group is stored as given.
                if ( null == activeControl || null != groupContainingActiveControl )
                { 
                    this.activeControl                  = activeControl;
                    this.groupContainingActiveControl   = groupContainingActiveControl;
                }
            }
            else
            {
                Debug.Fail( "Improper SetData call on ActiveControlInfo" );
            }
        }
    }

    #region UltraExplorerBarContainerControl

    /// <summary>
    /// Provides a host for embedding Windows Forms controls in an UltraExplorerBarGroup.
    /// </summary>
    [ToolboxItem(false)]
    [Designer("Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControlDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
    [System.ComponentModel.Design.Serialization.DesignerSerializer( "Infragistics.Shared.Serialization.UltraCodeDomSerializer, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", "System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
    public class UltraExplorerBarContainerControl : IGPanel, Infragistics.Shared.Serialization.ICodeDomSerializableEX, Infragistics.Shared.Serialization.ICodeDomSerializable, Infragistics.Win.UltraWinDock.IDockableControl, IEmbeddedControl
    {
        #region Private Members

        private UltraExplorerBar explorerBar;
        private UltraExplorerBarGroup group;
        private Rectangle lastDisplayRectPainted;
        private string lastGroupKey = string.Empty;
        private int lastGroupIndex = -1;

        #endregion // Private Members

        #region Constructors

        /// <summary>
        /// Creates a new instance of an UltraExplorerBarContainerControl.
        /// </summary>
        public UltraExplorerBarContainerControl()
        {
            this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
            this.SetStyle( ControlStyles.UserPaint, true );
        }

        #endregion // Constructors

        #region Methods

        #region Private

        private void DrawBackColorHelper( Graphics g, ref AppearanceData appdata, Control control, Rectangle rect, Rectangle clip, int leftOffset, int topOffset )
        {

            // Save the origin so that it, and the transform below, can be put back after the fill,
            // leaving the caller's Graphics as it was.
            System.Drawing.Point RenderingOrigin = g.RenderingOrigin;

            // ---------------------------------------------------------------
            // Adjust if we are drawing outside offsets
            // ---------------------------------------------------------------
            if ( leftOffset != 0 || topOffset != 0 )
            {
                // Shift drawing by the offsets so the background lines up with the parent's. The
                // clip is moved the other way to keep it over the same pixels. With offsets (10,
                // 4) a clip at (0, 0) becomes (10, 4) in the shifted space.
                g.TranslateTransform( -leftOffset, -topOffset );
                g.RenderingOrigin = new Point( -leftOffset, -topOffset );
                clip.Offset( leftOffset, topOffset );
            }

            DrawUtility.DrawBackColor( control, g, ref appdata, rect, clip, this.group.EnabledResolved, this.ExplorerBar.AlphaBlendMode );
            // The transform is undone whether or not it was applied. With zero offsets this adds
            // (0, 0), so nothing changes.
            g.RenderingOrigin = RenderingOrigin;
            g.TranslateTransform( leftOffset, topOffset );
        }

        #endregion // Private

        #region Internal

        /// <summary>
        /// The explorer bar is always replaced, even when the group passed in is null.
        /// </summary>
        internal void Initialize( UltraExplorerBar explorerBar, UltraExplorerBarGroup group )
        {
            // We need to keep track of lastGroupKey and lastGroupIndex when group is null so that
            // we can restore the group when this control is re-used.
            //
            if ( null == group && null != this.group )
            {
                this.lastGroupKey = this.group.Key;
                this.lastGroupIndex = this.group.Index;
            }

            this.explorerBar = explorerBar;
            this.group = group;
        }
        
        #endregion // Internal

        #endregion // Methods

        #region Properties

        #region Internal

        internal UltraExplorerBar ExplorerBar { get { return this.explorerBar; } }
        internal UltraExplorerBarGroup Group { get { return this.group; } }

        /// <summary>
        /// Uses the live group's index while one is set, otherwise the value saved on detach.
        /// Before any detach this is -1.
        /// </summary>
        internal int LastGroupIndex
        {
            get
            {
                if ( null != this.group )
                    return this.group.Index;

                return this.lastGroupIndex;
            }
        }
    
        /// <summary>
        /// Uses the live group's key while one is set, otherwise the value saved on detach. Before
        /// any detach this is an empty string.
        /// </summary>
        internal string LastGroupKey
        {
            get
            {
                if ( null != this.group )
                    return this.group.Key;

                return this.lastGroupKey;
            }
        }
    
        #endregion // Internal

        #region Public

        /// <summary>
        /// Gets or sets the background color.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor
        {
            get { return base.BackColor; }
            set{ base.BackColor = value; }
        }

        #endregion // Public

        #endregion // Properties

        #region Methods

        #region Overrides

        /// <summary>
        /// Called when the process is on paint.
        /// </summary>
        /// <param name="e">The <see cref="PaintEventArgs"/> containing the event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Only raises the Paint event. The background is handled in OnPaintBackground, and
            // AllPaintingInWmPaint from the constructor routes both through WM_PAINT.
            this.RaisePaintEvent(this, e);
        }

        /// <summary>
        /// Returns false when there is no explorer bar, group or parent collection. In that case
        /// OnPaintBackground falls back to the base painting.
        /// </summary>
        private bool PaintBackground( PaintEventArgs e )
        {
            if ( null == this.ExplorerBar || null == this.group )
                return false;

            // If group or the group's parent collection is disposed of or is null, then don't do anything.
            // 
            if ( null == this.group || null == this.group.ParentCollection )
                return false;

            // Without subclassing, a change in DisplayRectangle since the last paint, while it
            // differs from ClientRectangle, means the earlier background may be stale. The whole
            // control is then invalidated, leaving child controls alone, which avoids flicker.
            if ( !this.CanSubclass )
            {
                if ( !this.lastDisplayRectPainted.IsEmpty &&
                    this.lastDisplayRectPainted != this.DisplayRectangle && 
                    this.ClientRectangle != this.DisplayRectangle )
                    // Call invalidate ourselves with false argument so we don't end up with flickering.
                    // 
                    this.Invalidate( false );

                // Remember the rectangle painted this time; the next paint compares against it.
                this.lastDisplayRectPainted = this.DisplayRectangle;
            }

            // If the group has no UI element yet, the explorer bar's element tree is rebuilt and
            // the bar updated. The transparent background then has positioned elements to draw
            // from.
            UIElement groupElement = UltraExplorerBarUtility.GetGroupUIElement( this.group );

			// If we didn't find a group element then verify the control's
			// elements before painting the background.
			//
            if (groupElement == null && this.ExplorerBar != null && this.ExplorerBar.UIElement != null)
			{
				((UIElement)this.ExplorerBar.UIElement).DirtyChildElements( false );
				((UIElement)this.ExplorerBar.UIElement).VerifyChildElements( true );
				ExplorerBar.Update();
			}
			
            // Use PaintTransparentBackground method to paint the background beacuse it takes
            // into account whether subclassing is applicable to the control.
            // 
            this.PaintTransparentBackground( e.Graphics, e.ClipRectangle );
            return true;
        }

        /// <summary>
        /// Called when the process is on paint background.
        /// </summary>
        /// <param name="e">The <see cref="PaintEventArgs"/> containing the event data.</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The base background painting runs only when this control could not paint its own.
            if ( !this.PaintBackground( e ) )
                base.OnPaintBackground( e );
        }
        #endregion // Overrides

        #endregion // Methods

        #region ICodeDomSerializable Members

        void Infragistics.Shared.Serialization.ICodeDomSerializable.AfterDeserialize( System.ComponentModel.Design.Serialization.IDesignerSerializationManager manager )
        {
        }

        void Infragistics.Shared.Serialization.ICodeDomSerializable.BeforeSerialize( Infragistics.Shared.Serialization.CodeDomSerializationInfo serializationInfo )
        {
        }

        void Infragistics.Shared.Serialization.ICodeDomSerializable.AfterSerialize( Infragistics.Shared.Serialization.CodeDomSerializationInfo serializationInfo )
        {
        }

        #endregion

        #region ICodeDomSerializableEX Members

        void Infragistics.Shared.Serialization.ICodeDomSerializableEX.AfterDeserializationCompleted( System.ComponentModel.Design.Serialization.IDesignerSerializationManager manager )
        {
        }

        void Infragistics.Shared.Serialization.ICodeDomSerializableEX.AfterSerializationCompleted( System.ComponentModel.Design.Serialization.IDesignerSerializationManager manager )
        {
        }

        #endregion

        #region IDockableControl Members

        bool Infragistics.Win.UltraWinDock.IDockableControl.AllowDocking
        {
            get { return false; }
        }
		
		#endregion //IDockableControl Members
		
		#region IEmbeddedControl Members

        /// <summary>
        /// Verifies the explorer bar's child elements first, so the group element found is current.
        /// Returns the group's inner item-area element. Null when no group is set, the bar is gone
        /// or being disposed, or no such element exists.
        /// </summary>
        UIElement IEmbeddedControl.OwningElement
		{
			get 
			{ 
				UIElement result = null;

				if ( this.Group != null && 
					this.ExplorerBar != null &&
					!this.ExplorerBar.IsDisposed &&
					!this.ExplorerBar.Disposing &&
					this.ExplorerBar.UIElement != null)
				{
					((UIElement)this.ExplorerBar.UIElement).VerifyChildElements( true );
					UIElement groupElement = UltraExplorerBarUtility.GetGroupUIElement( this.Group );

					if ( groupElement != null )
						result = groupElement.GetDescendant( typeof( ItemAreaInnerUIElement ));
				}

				return result;
			}
		}

		#endregion
	}

    #endregion // UltraExplorerBarContainerControl

	#region UltraExplorerBarStreamer
	/// <summary>
	/// A serializable object for streaming an UltraExplorerBar.
	/// </summary>
	[ Serializable ]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public sealed class UltraExplorerBarStreamer : System.Runtime.Serialization.ISerializable
	{
		#region Private Data

		// The control that will be streamed
		//
		private UltraExplorerBar explorerBar;

		// The properties that will be streamed out.
		//
		internal bool animationEnabled = true;
		internal AnimationSpeed animationSpeed = AnimationSpeed.Medium;
		internal AppearanceHolder appearanceHolder = null;
		internal AppearancesCollection appearances = null;
		internal UIElementBorderStyle borderStyle;
		internal int columnCount = 1;
		internal int columnSpacing = 5;
		internal UltraExplorerBarGroupsCollection groups = null;
		internal UltraExplorerBarGroupSettings groupSettings = null;
		internal int groupSpacing = 15;
		internal Size imageSizeLarge = new Size( 32, 32 );
		internal Size imageSizeSmall = new Size( 16, 16 );
		internal Color imageTransparentColor = Color.Transparent;
		internal UltraExplorerBarItemSettings itemSettings = null;
		internal Margins margins = null;
		internal ScrollbarStyle scrollbars;
		internal bool showDefaultContextMenu = true;
		internal StateButtonCheckStyle stateButtonCheckStyle;
		internal UltraExplorerBarStyle style;
		internal DefaultableBoolean useLargeGroupHeaderImages;
		internal UltraExplorerBarViewStyle viewStyle;
		internal int maxNavigationGroupHeaders = -1;
		internal int navigationCurrentGroupAreaMinHeight = UltraExplorerBar.DEFAULT_NAVIGATION_CURRENT_GROUP_AREA_MIN_HEIGHT;
		internal bool navigationCurrentGroupAreaHeaderVisible = true;
		internal bool navigationAllowGroupReorder = true;
		internal AppearanceHolder navigationSplitterAppearanceHolder = null;
		internal AppearanceHolder navigationOverflowButtonAreaAppearanceHolder = null;
		internal NavigationPaneExpandedState navigationPaneExpandedState = UltraExplorerBar.defaultNavigationPaneExpandedState;
		internal NavigationPaneExpansionMode navigationPaneExpansionMode = UltraExplorerBar.defaultNavigationPaneExpansionMode;
		internal int navigationPaneExpansionThreshold = UltraExplorerBar.defaultNavigationPaneExpansionThreshold;
		internal Size navigationPaneFlyoutMinimumSize = Size.Empty;
		internal Size navigationPaneFlyoutMaximumSize = Size.Empty;
		internal Size navigationPaneFlyoutSize = Size.Empty;
		internal bool navigationOverflowButtonAreaVisible = true;
		internal DefaultableBoolean acceptsFocus;
		internal ScrollBarLook scrollBarLook = null;
		internal bool useLargeNavigationOverflowButtonImages = false;
		internal AutoScrollStyle autoScrollStyle;
		internal SelectedGroupSerializer selectedGroup = null;
		private Infragistics.Win.Notifications.NotificationBadgeSettings notificationBadgeSettings;

		[ Serializable ]
		internal class SelectedGroupSerializer
		{
			internal string key = null;
			internal int index = -1;

			internal SelectedGroupSerializer( UltraExplorerBarGroup group )
			{
				// Both index and key are stored, so the selected group can be found again after
				// loading. The group must be non-null here.
				this.index = group.Index;
				this.key = group.Key;				
			}
		}

		#endregion Private Data

		#region Constructor

		internal UltraExplorerBarStreamer( UltraExplorerBar explorerBar )
		{
			this.explorerBar = explorerBar;
		}
		
		/// <summary>
		/// Entries are matched by name in any order. Unknown names are ignored, and each field
		/// keeps its initializer value when its entry is absent. The entry names must stay in step
		/// with whatever SerializationHelper writes.
		/// </summary>
		private UltraExplorerBarStreamer( SerializationInfo info, StreamingContext context )
		{
			// Read the streaming infor into our local properties
			//
			SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while ( enumerator.MoveNext() )
			{
				SerializationEntry entry = enumerator.Current;

				switch ( entry.Name )
				{
					case "AcceptsFocus":
						this.acceptsFocus = (DefaultableBoolean) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.acceptsFocus );
						break;
					case "AnimationEnabled":
						this.animationEnabled = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), this.animationEnabled );
						break;
					case "AnimationSpeed":
						this.animationSpeed = (AnimationSpeed)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( AnimationSpeed ), this.animationSpeed );
						break;
					case "Appearance":
						this.appearanceHolder = (AppearanceHolder) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.appearanceHolder );
						break;
					case "Appearances":
						this.appearances = (AppearancesCollection) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( AppearancesCollection ), this.appearances );
						break;
					case "AutoScrollStyle":
						this.autoScrollStyle = (AutoScrollStyle) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( AutoScrollStyle ), this.autoScrollStyle );
						break;
					case "BorderStyle":
						this.borderStyle = (UIElementBorderStyle) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.borderStyle );
						break;
					case "ColumnCount":
						this.columnCount = (int) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( int ), this.columnCount );
						break;
					case "ColumnSpacing":
						this.columnSpacing = (int) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( int ), this.columnSpacing );
						break;
					case "Groups":
						this.groups= (UltraExplorerBarGroupsCollection) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( UltraExplorerBarGroupsCollection ), this.groups );
						break;
					case "GroupSettings":
						this.groupSettings = (UltraExplorerBarGroupSettings) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( UltraExplorerBarGroupSettings ), this.groupSettings );
						break;
					case "GroupSpacing":
						this.groupSpacing = (int) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( int ), this.groupSpacing );
						break;
					case "ImageSizeLarge":
						this.imageSizeLarge = (Size) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( Size ), this.imageSizeLarge );
						break;
					case "ImageSizeSmall":
						this.imageSizeSmall = (Size) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( Size ), this.imageSizeSmall );
						break;
					case "ImageTransparentColor":
						this.imageTransparentColor = (Color) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( Color ), this.imageTransparentColor );
						break;
					case "ItemSettings":
						this.itemSettings = (UltraExplorerBarItemSettings) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( UltraExplorerBarItemSettings ), this.itemSettings );
						break;
					case "Margins":
						this.margins = (Margins) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( Margins ), this.margins );
						break;

					case "NavigationAllowGroupReorder":
						this.navigationAllowGroupReorder = (bool) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), this.navigationAllowGroupReorder );
						break;
					case "NavigationMaxGroupHeaders":
						this.maxNavigationGroupHeaders = (int) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( int ), this.maxNavigationGroupHeaders );
						break;
					case "NavigationCurrentGroupAreaHeaderVisible":
						this.navigationCurrentGroupAreaHeaderVisible = (bool) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), this.navigationCurrentGroupAreaHeaderVisible );
						break;
					case "NavigationCurrentGroupAreaMinHeight":
						this.navigationCurrentGroupAreaMinHeight = (int) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( int ), this.navigationCurrentGroupAreaMinHeight );
						break;
					case "NavigationSplitterAppearance":
						this.navigationSplitterAppearanceHolder = (AppearanceHolder) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.navigationSplitterAppearanceHolder );
						break;
					case "NavigationOverflowButtonAreaAppearance":
						this.navigationOverflowButtonAreaAppearanceHolder = (AppearanceHolder) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.navigationOverflowButtonAreaAppearanceHolder );
						break;
					
					case "NotificationBadgeSettings":
						this.notificationBadgeSettings = (Infragistics.Win.Notifications.NotificationBadgeSettings)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
							entry, 
							typeof(Infragistics.Win.Notifications.NotificationBadgeSettings), 
							this.notificationBadgeSettings);
						break;
				case "ScrollBarLook":
						this.scrollBarLook = (Infragistics.Win.UltraWinScrollBar.ScrollBarLook) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( Infragistics.Win.UltraWinScrollBar.ScrollBarLook ), this.scrollBarLook );
						break;
					case "Scrollbars":
						this.scrollbars = (ScrollbarStyle) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( ScrollbarStyle ), this.scrollbars );
						break;
					case "ShowDefaultContextMenu":
						this.showDefaultContextMenu = (bool) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), this.showDefaultContextMenu );
						break;
					case "StateButtonCheckStyle":
						this.stateButtonCheckStyle = (StateButtonCheckStyle) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( StateButtonCheckStyle ), this.stateButtonCheckStyle );
						break;
					case "Style":
						this.style = (UltraExplorerBarStyle) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( UltraExplorerBarStyle ), this.style );
						break;
					case "UseLargeGroupHeaderImages":
						this.useLargeGroupHeaderImages = (DefaultableBoolean) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.useLargeGroupHeaderImages );
						break;
					case "UseLargeNavigationOverflowButtonImages":
						this.useLargeNavigationOverflowButtonImages = (bool) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), this.useLargeNavigationOverflowButtonImages );
						break;
					case "ViewStyle":
						this.viewStyle = (UltraExplorerBarViewStyle) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( UltraExplorerBarViewStyle ), this.viewStyle );
						break;

					case "NavigationPaneExpandedState":
						this.navigationPaneExpandedState = (NavigationPaneExpandedState) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( NavigationPaneExpandedState ), this.navigationPaneExpandedState );
						break;
					case "NavigationPaneExpansionMode":
						this.navigationPaneExpansionMode = (NavigationPaneExpansionMode) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( NavigationPaneExpansionMode ), this.navigationPaneExpansionMode );
						break;
					case "NavigationPaneExpansionThreshold":
						this.navigationPaneExpansionThreshold = (int) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( int ), this.navigationPaneExpansionThreshold );
						break;
					case "NavigationPaneFlyoutMaximumSize":
						this.navigationPaneFlyoutMaximumSize = (Size) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( Size ), this.navigationPaneFlyoutMaximumSize );
						break;
					case "NavigationPaneFlyoutMinimumSize":
						this.navigationPaneFlyoutMinimumSize = (Size) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( Size ), this.navigationPaneFlyoutMinimumSize );
						break;
					case "NavigationOverflowButtonAreaVisible":
						this.navigationOverflowButtonAreaVisible = (bool) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), this.navigationOverflowButtonAreaVisible );
						break;
					case "SelectedGroup":
						// Passes null as the default and casts with 'as', so a missing or
						// mismatched value leaves selectedGroup null rather than throwing.
						this.selectedGroup = Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( SelectedGroupSerializer ), null ) as SelectedGroupSerializer;
						break;
                    case "NavigationPaneFlyoutSize":
                        this.navigationPaneFlyoutSize = (Size)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( Size ), this.navigationPaneFlyoutSize );
                        break;

                }
			}
		}
		#endregion // Constructor

		#region GetObjectData
		/// <summary>
		/// Gets the serialization data.
		/// </summary>
		/// <param name="info">The serialization info.</param>
		/// <param name="context">The streaming context.</param>
		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( System.Runtime.Serialization.SerializationInfo info, StreamingContext context )
		{
			// If the control is null then return from this method.
			//
			if ( null == this.explorerBar )
				return;

			this.explorerBar.SerializationHelper( info, context );	
		}
		#endregion // GetObjectData
	}
	#endregion // UltraExplorerBarStreamer

	#region UltraExplorerBarUIElement

	/// <summary>
	/// Class which represents the non scrollable region of an UltraExplorerBar
	/// in the UI Element hierarchy.
	/// </summary>
	public class UltraExplorerBarUIElement : ControlUIElementBase
    	{
	    #region Constructor

	    internal UltraExplorerBarUIElement( UltraExplorerBar ultraExplorerBar )
		    : base( ultraExplorerBar, ultraExplorerBar )
	    {
	    }

	    #endregion // Constructor

	    #region Overrides

		#region BorderStyle

		/// <summary>
		/// Returns the border style of the control element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.ExplorerBar.BorderStyleResolved;
			}
		}

		#endregion // BorderStyle

		#region BorderSides

		/// <summary>
		/// Returns the borders that will be drawn.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				return Border3DSide.All;
			}		
		}
		
		#endregion //BorderSides

		#region CurrentState

		/// <summary>
		/// Returns the current state of the element.
		/// </summary>
		protected override long CurrentState
		{
			get
			{
				return (long)this.ExplorerBar.CurrentState;
			}
		}

		#endregion // CurrentState

		#region DrawChildElements

		/// <summary>
		/// Draws the children of this control element.
		/// </summary>
		/// <param name="drawParams">Drawing parameters</param>
		protected override void DrawChildElements( ref UIElementDrawParams drawParams )
		{
			// During an animation the pre-captured "before" stage is drawn in place of the live
			// child elements. An "after" stage, if present, is drawn on top of whatever was drawn.
			if ( this.ExplorerBar.AnimationStageBefore == null )
				base.DrawChildElements( ref drawParams );
			else		
				this.ExplorerBar.AnimationStageBefore.Draw( drawParams.Graphics );

			if ( this.ExplorerBar.AnimationStageAfter != null )
				this.ExplorerBar.AnimationStageAfter.Draw( drawParams.Graphics );
		}

		#endregion // DrawChildElements
	
		#region DrawTheme

        /// <summary>
        /// Draws the element's border, if any, using current themes (if applicable).
        /// </summary>
        /// <param name="drawParams">Drawing parameters</param>
        /// <returns>True if theme was drawn.</returns>
        protected override bool DrawTheme( ref UIElementDrawParams drawParams )
        {
            // Add support for Explorer View Style for the UltraExplorerBar.
            //
            if ( this.ExplorerBar.IsViewStyleExplorerBar && XPThemes.Explorer.DrawExplorerBackground( ref drawParams, this.RectInsideBorders, drawParams.InvalidRect ) )
                return true;

            return base.DrawTheme( ref drawParams );
        }

		#endregion // DrawTheme

		#region InitAppearance

		/// <summary>
		/// Method called by InitAppearance to allow derived elements the chance to setup the appearance
		/// before it is merge with the appearances on the element parent chain.
		/// </summary>
		/// <param name="appearance">Appearance object holding any resolved property values.</param>
		/// <param name="requestedProps">Flags that indicate which appearance properties are being requested by the caller.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if ( this.ExplorerBar == null )
				return;

			// Let the control resolve the appearance.
			//
			this.ExplorerBar.ResolveAppearance( ref appearance, ref requestedProps );
		}

		#endregion // InitAppearance

		#region KeyActionMappings
	
		/// <summary>
		/// Returns the class containing the key action mappings.
		/// </summary>
		protected override KeyActionMappingsBase KeyActionMappings
		{
			get
			{
				return this.ExplorerBar.KeyActionMappings;
			}
		}

		#endregion // KeyActionMappings

		#region OnPreMouseDown

		/// <summary>
		/// Called before mouse down triggers a processing action.
		/// </summary>
		/// <param name="msgInfo">Mouse message information.</param>
		/// <returns>True to stop further processing of the mouse down. False otherwise.</returns>
		protected override bool OnPreMouseDown( ref MouseMessageInfo msgInfo )
		{
			// On a mouse-down outside design mode, focus moves to the bar when it can take focus
			// and does not yet contain it. If focus still isn't gained, the click is swallowed.
			if (!this.ExplorerBar.IsDesignMode &&
				this.ExplorerBar.CanFocus &&
				!this.ExplorerBar.ContainsFocus &&
				this.ExplorerBar.AcceptsFocusResolved )
			{

                UltraExplorerBarUtility.FocusControl(this.ExplorerBar);
				
				// Make sure the focus request succeeded. If it failed then return true
				// so that no further processing occurs.
				//
				if (!this.ExplorerBar.ContainsFocus )
					return true;
			}					
			
			return false;
		}
		
		#endregion // OnPreMouseDown

		#region PerformKeyAction

		/// <summary>
		/// Called when key action has been mapped to an action and it needs to be carried out.
		/// </summary>
		/// <param name="actionCode">The action code that identifies the action to perform.</param>
		/// <param name="shift">True if the shift modifier was in effect.</param>
		/// <param name="control">True if the control modifier was in effect.</param>
		/// <returns>True if the action has been performed (even if the action did nothing). 
		/// False otherwise.</returns>
		protected override bool PerformKeyAction( Enum actionCode, bool shift, bool control )
		{
			return this.ExplorerBar.PerformKeyAction( (UltraExplorerBarAction)actionCode, shift, control );
		} 
		#endregion // PerformKeyAction

		#region PositionChildElements

		/// <summary>
		/// Called to position the child elements of this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle		rect = this.RectInsideBorders;
			Rectangle		tempRect = new Rectangle(0, 0, 0, 0);

			// Old children are collected so existing elements can be reused through
			// ExtractExistingElement. Whatever is not reused is disposed at the end.
			UIElementsCollection	oldChildList = this.ChildElements;

			this.childElementsCollection = null;
			
			// Checks the scroll position before reading ScrollBarWidth, since the bar's width
			// depends on whether scrolling is needed.
			this.ExplorerBar.VerifyScrollPosition();

			int horzScrollBarWidth = this.ExplorerBar.ScrollBarWidth;

			// Group Area
			//
			GroupAreaUIElement groupArea = (GroupAreaUIElement) UIElement.ExtractExistingElement( oldChildList, typeof( GroupAreaUIElement ), true );

			if ( null == groupArea )
				groupArea = new GroupAreaUIElement( this );

			tempRect = rect;			
			
			// The group area gives up the scrollbar's width on the right. In a 200-pixel-wide
			// interior with a 17-pixel bar, the groups get 183 and the bar sits at x 183–200.
			tempRect.Width -= horzScrollBarWidth;	

			groupArea.Rect = tempRect;
			this.ChildElements.Add( groupArea );

			// Scroll Bar
			//
			if ( horzScrollBarWidth > 0 )
			{
				ScrollBarUIElement ui = (ScrollBarUIElement) UIElement.ExtractExistingElement( oldChildList, typeof( ScrollBarUIElement ), true );

				if ( null == ui )
					ui = new ScrollBarUIElement( this, this.ExplorerBar.ScrollBar );
		
				tempRect = rect;
				tempRect.X = tempRect.Right - horzScrollBarWidth;
                tempRect.Width = horzScrollBarWidth;
                ui.Rect = tempRect;

				this.ChildElements.Add( ui );
			}															

			if ( oldChildList != null )
				oldChildList.DisposeElements();

		}
		#endregion // PositionChildElements

		#endregion // Overrides

		#region Properties

		#region ExplorerBar

		/// <summary>
		/// Returns a reference to the associated UltraExplorerBar control
		/// </summary>
		public UltraExplorerBar ExplorerBar 
		{
			get{ return this.Control as UltraExplorerBar; }
		}

		#endregion // ExplorerBar

		#region DefaultToolTipDisplayStyle

		/// <summary>
		/// Returns the default tool tip display style that should be used for this element.
		/// </summary>
		protected override ToolTipDisplayStyle DefaultToolTipDisplayStyle
		{
			get
			{
				UltraExplorerBar eb = this.ExplorerBar;

				return null != eb 
					? eb.ToolTipDisplayStyle : ToolTipDisplayStyle.Standard;
			}
		} 

		#endregion // DefaultToolTipDisplayStyle

        #region SupportsVerticalMousePanning

        /// <summary>
        /// Returns true if this control supports mouse panning via the vertical scroll wheel.
        /// </summary>
        protected override bool SupportsVerticalMousePanning
        {
            get
            {
                // Panning is off in design mode and when there are no groups. Styles with
                // scrollable groups follow IsGroupScrollingRequired.
                if ( this.ExplorerBar.IsDesignMode )
                    return false;

                // No groups, so no vertical scrolling available.
                if ( this.ExplorerBar.Groups.Count == 0 )
                    return false;

                if ( this.ExplorerBar.CurrentStyleSupportsScrollableGroups )
                {
                    return ( this.ExplorerBar.IsGroupScrollingRequired );
                }
                else if ( this.ExplorerBar.SelectedGroup != null  )
                {
                    ItemAreaInnerUIElement selectedGroupInnerElement = (ItemAreaInnerUIElement)this.GetDescendant(typeof(ItemAreaInnerUIElement), this.ExplorerBar.SelectedGroup );

                    if ( selectedGroupInnerElement == null )
                        return false;

                    // If the mouse is not currently over the selected group's items, return false.
                    if ( selectedGroupInnerElement != null && 
                         !selectedGroupInnerElement.Rect.Contains( this.Control.PointToClient( Cursor.Position ) ) )
                        return false;

                    // If the last item in the selected group IS visible and we have not 
                    // scrolled down, return false.
                    if (this.ExplorerBar.SelectedGroup.IsLastItemFullyVisible && this.ExplorerBar.SelectedGroup.ItemScrollPosition <= 0 )
                        return false;

                    return true;
                }
                else
                    // The only other style is NavigationPane --- vertical mouse panning not needed here either.
                    return false;
            }
        }
        #endregion //SupportsVerticalMousePanning

        #region SupportsHorizontalMousePanning

        /// <summary>
        /// Returns true if this control supports mouse panning via the horizontal scroll wheel.
        /// </summary>
        protected override bool SupportsHorizontalMousePanning
        {
            get
            {
                return false;
            }
        }
        #endregion //SupportsHorizontalMousePanning

        #endregion // Properties

        #region Methods

        #region OnMousePanVertical

        /// <summary>
        /// Called when the virtual wheel produces a virtual delta.
        /// </summary>
        /// <param name="delta">The amount to move.</param>
        protected override void OnMousePanVertical(int delta)
        {
            // Translate the virutal wheel delta into a standard virtual scroll event.
            if ( this.ExplorerBar.IsExplorerBarStyle )
            {
                // Explorer bar styles scroll the whole control by 16 pixels per pan step, with the
                // sign of delta giving the direction. Other styles instead scroll the selected
                // group by one small increment. That path assumes SelectedGroup is non-null, which
                // the vertical panning check requires for non-scrollable-group styles.
                if (delta > 0)
                    this.ExplorerBar.ScrollPosition += 16;
                else
                    this.ExplorerBar.ScrollPosition -= 16;
            }
            else
            {
                // Which virtual scroll event we use to move down depend on the style the UltraExplorerBar is using.
                if (delta > 0)
                    this.ExplorerBar.SelectedGroup.DoVerticalScroll_Listbar(ScrollEventType.SmallIncrement);
                else
                    this.ExplorerBar.SelectedGroup.DoVerticalScroll_Listbar(ScrollEventType.SmallDecrement);
            }
        }
        #endregion //OnMousePanVertical

        #endregion //Methods

        #region IsTouchMetricsEnabled

        /// <summary>
        /// Gets a value indicating whether touch metrics should be applied to this element.
        /// </summary>
        public override bool AreTouchMetricsEnabled
        {
            get
            {
                UltraExplorerBar explorerBar = this.ExplorerBar;

                // If the explorer bar is null then return the base implementation
                //
                if (explorerBar == null)
                {
                    Debug.Assert(false, "ExplorerBar is null.");
                    return base.AreTouchMetricsEnabled;
                }

                // Suppress touch metrics if the explorer bar's IgnoreTouchMode property is set
                //
                if (explorerBar.IgnoreTouchMode)
                    return false;

                return base.AreTouchMetricsEnabled;
            }
        }

        #endregion IsTouchMetricsEnabled

        #region IsRightToLeft

        /// <summary>
        /// Gets a value indicating whether right-to-left (RTL) mirroring as applied to controls should be applied to this element.
        /// </summary>
        public override RightToLeft RightToLeft
        {
            get { return this.Control.RightToLeft; }
        }

        #endregion //IsRightToLeft
    }
    #endregion // UltraExplorerBarUIElement
}
