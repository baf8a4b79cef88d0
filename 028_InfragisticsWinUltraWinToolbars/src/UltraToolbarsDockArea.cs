/*
 * Hosts rows of toolbars along one edge of a container, or as a floating or popup surface, and
 * sizes itself to fit the ribbon, navigation toolbar, rows and rounded-form resize border it
 * shows. The assigned toolbars manager drives it: AddToolbar, RemoveToolbar and RepositionToolbar
 * keep dockRows and each toolbar's docked row and column in step, and RefreshDockAreaSize, also
 * reached through SetBoundsCore, turns the rows into an extent. During a drag,
 * DockRowIndexFromDragPoint and DockColumnIndexFromDragPoint map a screen point to a slot, the
 * latter against a snapshot of toolbar rectangles. A window subclasser, contained-control
 * reparenting, a glass region, accessibility and touch panning complete it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Misc;
using Infragistics.Win.UIAutomation;
using ScrollProperties = Infragistics.Win.Misc.ScrollProperties;
using IAutomationProviderFromPoint = Infragistics.Win.UltraWinScrollBar.IAutomationProviderFromPoint;
using ControlNativeWindow = Infragistics.Win.UltraWinForm.ControlNativeWindow;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// The dock area control itself. Most behavior waits until a toolbars manager is assigned:
    /// before that the main UI element, accessibility object, colors and sizing are all skipped,
    /// while the event and key overrides further down dereference the manager directly. Row 0 in
    /// dockRows is the row nearest the docked edge, since drag offsets are measured from that edge.
    /// </summary>
    [ToolboxItem( false ),
	Designer( "Infragistics.Win.UltraWinToolbars.Design.UltraToolbarsDockAreaDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb" ) ]
    public class UltraToolbarsDockArea : Infragistics.Win.UltraControlBase,
        Infragistics.Win.UltraWinDock.IDockingArea,
        IUltraControl,
        ISupportGlass,
        IValidatorClient,
        Infragistics.Win.Touch.IGestureConsumer
    {
        #region SubClasser Class

        /// <summary>
        /// Watches the dock area's window messages once activated and rewrites two of them.
        /// Non-client hit tests are turned into HTTRANSPARENT so the mouse reaches the window
        /// underneath, either always for popup control container hosts or, on rounded forms, where
        /// a UI element reports a non-client code. Mouse activation is refused while the manager's
        /// form is already active. All other messages go straight to the base window procedure.
        /// </summary>
        [ComVisible( false ),
            System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        [SecurityCritical]
        private class DockAreaSubClasser : ControlNativeWindow
        {
            /// <summary>
            /// Standard Win32 message, mouse-activation and hit-test codes used by WndProc below.
            /// </summary>
            private const int WM_MOUSEACTIVATE = 0x21;
            private const int WM_NCHITTEST = 0x84;
            private const int MA_NOACTIVATE = 3;
            private const int HTTRANSPARENT = -1;
            private const int HTCLIENT = 1;
            private const int HTCAPTION = 2;
            private const int HTSYSMENU = 3;

            private UltraToolbarsDockArea dockArea;
            /// <summary>
            /// Gates all custom handling: while false every message passes to the base unchanged.
            /// Activate and Deactivate set it before delegating to the base.
            /// </summary>
            private bool active;

            internal DockAreaSubClasser( UltraToolbarsDockArea dockArea )
                : base( dockArea )
            {
                this.dockArea = dockArea;
            }

            public override void Activate()
            {
                this.active = true;
                base.Activate();
            }

            public override void Deactivate()
            {
                this.active = false;
                base.Deactivate();
            }

            [SecurityPermissionAttribute( SecurityAction.LinkDemand, UnmanagedCode = true )]
            protected override void WndProc( ref Message m )
            {
                if ( this.active )
                {
                    switch ( m.Msg )
                    {
                        case WM_NCHITTEST:
                            {
                                // Returning HTTRANSPARENT before the base runs makes the popup
                                // host click-through, so mouse input goes to whatever window lies
                                // underneath it.
                                if ( this.dockArea.IsControlContainerHostForPopupMenu )
                                {
                                    m.Result = new IntPtr( HTTRANSPARENT );
                                    return;
                                }
                                // The base runs first so m.Result holds the default hit-test
                                // answer, which the code below only overrides in specific cases.
                                base.WndProc( ref m );

                                UltraToolbarsManager manager = this.dockArea.toolbarsManager;
                                // Only docked areas of a manager drawing a rounded form take part;
                                // floating areas keep the default result.
                                if ( manager != null && this.dockArea.dockedPosition != DockedPosition.Floating && manager.IsFormRounded )
                                {
                                    // WM_NCHITTEST carries the cursor in screen coordinates in
                                    // LParam, so it is converted to client coordinates before
                                    // searching the UI element tree.
                                    Point pt = this.dockArea.PointToClient( ToolbarsManagerUtilities.PointFromLParam( m.LParam ) );
                                    UIElement mainElem = ( (IUltraControlElement)this.dockArea ).MainUIElement;
                                    UIElement elem = null == mainElem ? null : mainElem.ElementFromPoint( pt, true );
                                    if ( null != elem )
                                    {
                                        // The element decides whether the point acts as caption,
                                        // system menu, border and so on; HTCLIENT means the
                                        // default answer from the base stays.
                                        int hitTestCode = elem.GetNonClientHitTestCode( pt );
                                        if ( HTCLIENT != hitTestCode )
                                        {
                                            Form dockAreaParentForm = manager.DockWithinContainer as Form;
                                            // Caption and system-menu codes are always handed to
                                            // the form. Other codes, such as resize borders, are
                                            // handed on only when the parent form is in the Normal
                                            // state, so a maximized or minimized form does not
                                            // offer them. The code is stored on the manager first
                                            // so the form can read it.
                                            if ( HTCAPTION == hitTestCode
                                                || HTSYSMENU == hitTestCode
                                                || null != dockAreaParentForm && FormWindowState.Normal == dockAreaParentForm.WindowState )
                                            {
                                                // Let the form handle the non-client area under this point.
                                                //
                                                manager.LastNCHitTestCode = hitTestCode;
                                                m.Result = new IntPtr( HTTRANSPARENT );
                                            }
                                        }
                                    }
                                }

                                // The base already ran for this message, so returning here stops
                                // the final base call from processing it a second time.
                                return;
                            }
                        case WM_MOUSEACTIVATE:
                            {
                                // When the manager says its form is active, MA_NOACTIVATE lets the
                                // click through without activating the window; otherwise the
                                // message falls to the base below.
                                UltraToolbarsManager manager = this.dockArea.toolbarsManager;
                                if ( null != manager && manager.IsFormActiveInternal )
                                {
                                    m.Result = new IntPtr( MA_NOACTIVATE );
                                    return;
                                }
                            }
                            break;
                    }
                }

                base.WndProc( ref m );
            }
        }

        #endregion // SubClasser Class

        #region UltraToolbarsDockAreaUIAutomationProviderStub

        /// <summary>
        /// Custom UI Automation provider for the <see cref="UltraToolbarsDockArea"/>.
        /// </summary>
        protected class UltraToolbarsDockAreaUIAutomationProviderStub : UltraControlBase.UltraControlUIAProviderStub
        {
            #region Constructor

            internal UltraToolbarsDockAreaUIAutomationProviderStub( UltraToolbarsDockArea ultraToolbarsDockArea )
                : base( ultraToolbarsDockArea )
            {
            }

            #endregion // Constructor

            #region Methods

            #region ElementProviderFromPoint

            /// <summary>
            /// Returns the most specific element provider at the specified location.
            /// </summary>
            /// <param name="clientPoint">The location of the element in client coordinates.</param>
            /// <returns>Returns the most specific element provider at the specified location.</returns>
            public override IRawElementProviderFragment ElementProviderFromPoint( Point clientPoint )
            {
                // Starts from the provider the base control finds at the point, then keeps
                // drilling down: while the current fragment's stub can answer
                // IAutomationProviderFromPoint and returns a non-null child, that child becomes
                // the result. For a dock area containing a toolbar containing a tool, the loop
                // would go dock area, toolbar, tool and stop when the tool's stub returns null or
                // does not implement the interface. A null from the base ends the search at once.
                IRawElementProviderFragment contextFragment = base.ElementProviderFromPoint( clientPoint );
                if ( null == contextFragment )
                    return null;

                // Check to see if a more specific element can be found
                IAutomationProviderFromPoint specificProvider = Infragistics.Win.UIAutomation.Utilities.GetStub( contextFragment ) as IAutomationProviderFromPoint;
                while ( null != specificProvider )
                {
                    IRawElementProviderFragment providerFragment = specificProvider.AutomationProviderFromPoint( clientPoint );
                    if ( null == providerFragment )
                        break;

                    contextFragment = providerFragment;
                    specificProvider = Infragistics.Win.UIAutomation.Utilities.GetStub( contextFragment ) as IAutomationProviderFromPoint;
                }

                return contextFragment;
            }

            #endregion // ElementProviderFromPoint

            #region GetControlType

            /// <summary>
            /// Returns the control type for the element that is associated with the UI Automation provider.
            /// </summary>
            /// <returns><see cref="ControlType.Pane"/></returns>
            public override ControlType GetControlType()
            {
                // The dock area reports itself to UI Automation clients as a plain pane; the items
                // inside expose their own types through their providers.
                return ControlType.Pane;
            }

            #endregion // GetControlType

            #endregion // Methods

            #region Properties

            private UltraToolbarsDockArea UltraToolbarsDockArea
            {
                get
                {
                    // The cast yields null when the base holds some other control.
                    return this.UltraControl as UltraToolbarsDockArea;
                }
            }

            private UltraToolbarsManager UltraToolbarsManager
            {
                get
                {
                    return this.UltraToolbarsDockArea.ToolbarsManager;
                }
            }

            #endregion // Properties
        }

        #endregion // UltraToolbarsDockAreaUIAutomationProviderStub

        #region Private Vars

        /// <summary>
        /// Root UI element. ControlUIElement creates it lazily once a manager exists, setting the
        /// manager to null disposes it, and RecreateControlElement replaces it.
        /// </summary>
        private UltraToolbarsDockAreaUIElement mainElement;
        private UltraToolbarsManager toolbarsManager;
        /// <summary>
        /// Set only by the internal DockStyle constructors. It selects the popup form of the main
        /// UI element, stops OnClick from clearing the active tool and lets gesture areas be looked
        /// up without a ribbon.
        /// </summary>
        private bool isPopupArea;
        /// <summary>
        /// Raised in OnMouseDown when the press lands on the toolbar or ribbon group holding
        /// capture; OnClick skips its deactivation once and then clears it.
        /// </summary>
        private bool ignoreNextMouseClick;
        /// <summary>
        /// True only inside RepositionToolbar, so the nested RemoveToolbar and AddToolbar leave
        /// contained controls, pagers and row metrics untouched.
        /// </summary>
        private bool repositioningToolbar;
        /// <summary>
        /// Kept so OnFloatingFormClosing can unsubscribe the same delegate and OnParentChanged
        /// subscribes only once.
        /// </summary>
        private System.ComponentModel.CancelEventHandler floatingFormClosingHandler;
        /// <summary>
        /// Toolbar rectangles captured at the start of a drag in display order. Null until
        /// DockColumnIndexFromDragPoint takes a snapshot; ClearLocationSnaphot sets it back to
        /// null.
        /// </summary>
        private ToolbarLocation[] toolbarLocations;
        private AccessibleObject accessibleObject;
        /// <summary>
        /// Last object announced for a focus event, used to drop repeated focus notifications for
        /// the same object.
        /// </summary>
        private AccessibleObject lastFocusedAccessibleObject;

        // Holding on to the subclasser keeps it from being collected.
        //
        private object subclasser;
        /// <summary>
        /// True while RefreshDockAreaSize assigns Size, so the nested SetBoundsCore can skip
        /// recomputing a size it was just given.
        /// </summary>
        private bool isUpdatingDockAreaSize;
        private MenuAgentBase owningMenuAgent;
        private bool onlyShowToolbarListForTools;
        /// <summary>
        /// Tri-state cache for IsOutermostDockArea: Default means not computed yet.
        /// OnLocationChanged and RefreshDockAreaSize reset it to Default.
        /// </summary>
        private DefaultableBoolean isOutermostDockArea;
        /// <summary>
        /// Resize border extent carried between size refreshes; RefreshDockAreaSize writes back the
        /// extent it used each time.
        /// </summary>
        private int initialResizeAreaExtent;
        /// <summary>
        /// Glass region owned by this control; it is disposed whenever it is cleared or replaced.
        /// </summary>
        private Region transparentRegion;
        /// <summary>
        /// Bitmap of the last rendering taken by CachePaint; OnPaint draws it once, then disposes
        /// it and repaints normally.
        /// </summary>
        private Bitmap cachedPaint;
        /// <summary>
        /// Bounds being applied inside SetBoundsCore, null otherwise; ClientAreaRect reads its size
        /// so layout uses the incoming size instead of the current one.
        /// </summary>
        private Rectangle? newBounds;
        private bool isControlContainerHostForPopupMenu;
        /// <summary>
        /// Hidden child created on demand by GetParentForHiddenContainedControls.
        /// </summary>
        private Control parentForHiddenContainedControls;
        private bool parentIsBackStage;
        /// <summary>
        /// Screen point of the last applied pan step; null when the gesture did not start over a
        /// scrollable area, which makes DoTouchScroll do nothing.
        /// </summary>
        private Point? prevTouchPoint;
        private GestureAreaType currentGestureArea;

        // Object passed in the GalleryPreviewInfo.UIContext property.
        // 
        private object gestureContext;

        /// <summary>
        /// Floating until Initialize or the DockedPosition setter chooses an edge.
        /// </summary>
        private DockedPosition dockedPosition = DockedPosition.Floating;
        /// <summary>
        /// Rows in order from the docked edge inward; each row lists its toolbars by column. The
        /// capacity of 5 is only an initial allocation.
        /// </summary>
        private List<DockRow> dockRows = new List<DockRow>( 5 );
        /// <summary>
        /// Cleared after the first OnPaint, so focus and form activation for a torn-away control
        /// container happen only on that first paint.
        /// </summary>
        private bool firstPaint = true;
        /// <summary>
        /// HelpChange together with child id -2 marks that no notification is pending;
        /// AccessibilityNotifyClientsDelayed restores this pair after sending the matching event.
        /// </summary>
        private AccessibleEvents accessiblePendingEventId = AccessibleEvents.HelpChange;
        private int accessiblePendingChildId = -2;
        /// <summary>
        /// Last size computed by RefreshDockAreaSize. The -1 values cannot equal a real size, so
        /// the first refresh never skips.
        /// </summary>
        private Size requestedDockAreaSize = new Size( -1, -1 );

        #endregion //Private Vars

        #region Constructor / Initializers

        /// <summary>
        /// Initializes a new instance of the UltraToolbarsDockArea class.
        /// </summary>
        public UltraToolbarsDockArea()
        {
            // Leaves the area Floating and does not set Dock; DockedPosition must be assigned
            // afterwards to place it on an edge.
            this.InitControlStyles();
        }

        /// <summary>
        /// Initializes a new instance of the UltraToolbarsDockArea class.
        /// </summary>
        /// <param name="dockedPosition">Specifies the dock location of the UltraToolbarsDockArea.</param>
        public UltraToolbarsDockArea( DockedPosition dockedPosition )
        {
            this.InitControlStyles();
            // Initialize maps the position onto a DockStyle and throws for values outside the five
            // known positions.
            this.Initialize( dockedPosition );
        }

        internal UltraToolbarsDockArea( DockStyle dockStyle )
            : this( dockStyle, false )
        {
        }

        /// <summary>
        /// Used for popup and control-container hosts. The position stays Floating but Dock is set
        /// directly from the argument, bypassing Initialize, so DockStyle.None is allowed.
        /// </summary>
        internal UltraToolbarsDockArea( DockStyle dockStyle, bool isControlContainerHostForPopupMenu )
        {
            this.InitControlStyles();

            this.dockedPosition = DockedPosition.Floating;

            this.isControlContainerHostForPopupMenu = isControlContainerHostForPopupMenu;

            base.Dock = dockStyle;
            this.isPopupArea = true;
        }

        internal UltraToolbarsDockArea( MenuAgentBase owningMenuAgent )
            : this( DockStyle.None )
        {
            // Keeps the menu agent whose popup this area renders; OwningMenuAgent and
            // ReparentContainedControls read it.
            this.owningMenuAgent = owningMenuAgent;
        }

        internal UltraToolbarsDockArea( MenuAgentBase owningMenuAgent, bool parentIsBackStage )
            : this( DockStyle.None )
        {
            this.owningMenuAgent = owningMenuAgent;

            // Marks an area hosted on the backstage; OnMouseDown and OnParentChanged change their
            // handling when it is set.
            this.parentIsBackStage = parentIsBackStage;
        }

        #endregion //Constructor / Initializers

        #region CreateAccessibilityInstance

        /// <summary>
        /// Called to create the AccessibilityObject assigned to this control
        /// </summary>
        /// <returns></returns>
        protected override AccessibleObject CreateAccessibilityInstance()
        {
            // Returns null until a manager is assigned. The object the manager creates is kept so
            // focus notifications can compare its focused child.
            if (this.toolbarsManager == null)
                return null;

            this.accessibleObject = this.toolbarsManager.CreateAccessibilityInstance(this);
            return this.accessibleObject;
        }

        private delegate void AccessibilityNotifyClientsDelegate(AccessibleEvents accEvent, int childID);

        internal void AccessibilityNotifyClientsInternal(AccessibleEvents accEvent, int childID)
        {
            // Notifications are dropped for disposed controls or before the handle exists, since
            // no client window could receive them.
            if ( this.IsDisposed || this.Disposing || !this.IsHandleCreated )
                return;

            this.AccessibilityNotifyClientsDelayed( accEvent, childID );
        }

        private void AccessibilityNotifyClientsDelayed( AccessibleEvents accEvent, int childID )
        {
            if (this.IsDisposed || this.Disposing || !this.IsHandleCreated)
                return;

            // When this event and child match the pending pair, the pending marker is reset to its
            // empty sentinel before sending.
            if (accEvent == this.accessiblePendingEventId && childID == this.accessiblePendingChildId)
            {
                this.accessiblePendingEventId = AccessibleEvents.HelpChange;
                this.accessiblePendingChildId = -2;
            }

            // Don't send out repetitive focus change notifications for the same focused
            // accessible object since the accessibility client would keep announcing it.
            //
            if ( AccessibleEvents.Focus == accEvent )
            {
                // Reads the currently focused accessible child; if it is the same object as the
                // last one announced, the focus event is swallowed, otherwise it is remembered and
                // sent.
                AccessibleObject focAccObj = null;
                if ( null != this.accessibleObject )
                    focAccObj = this.accessibleObject.GetFocused( );
                
                if ( null != this.lastFocusedAccessibleObject && this.lastFocusedAccessibleObject == focAccObj )
                    return;

                this.lastFocusedAccessibleObject = focAccObj;
            }

            this.AccessibilityNotifyClients( accEvent, childID );
        }

        #endregion // CreateAccessibilityInstance

        #region CreateUIAutomationProvider

        /// <summary>
        /// Creates the UI Automation provider for the specified context.
        /// </summary>
        /// <param name="context">The object for which a provider is requested.</param>
        /// <returns>The UI Automation provider.</returns>
        protected override IRawElementProviderFragment CreateUIAutomationProvider( object context )
        {
            // Only a request for the dock area itself gets the custom stub; any other context gets
            // the base provider.
            if ( context == this )
                return new UltraToolbarsDockAreaUIAutomationProviderStub( this ).Provider;

            return base.CreateUIAutomationProvider( context );
        }

        #endregion // CreateUIAutomationProvider

        #region Dispose

        /// <summary>
        /// Disposes of the object.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Rows are disposed and cleared, the window subclasser and menu agent references
            // dropped, and the cached bitmap and glass region disposed before the base releases
            // the control.
            if ( disposing )
            {
                if ( null != this.dockRows )
                {
                    foreach ( DockRow dockRow in this.dockRows )
                        dockRow.Dispose( );

                    this.dockRows.Clear( );
                }

                this.subclasser = null;
                this.owningMenuAgent = null;

                this.ClearCachedPaint( );
                this.ClearTransparentRegion( );

                this.gestureContext = null;
            }

            base.Dispose( disposing );
        }

        #endregion //Dispose

        #region Properties

        #region Dock

        /// <summary>
        /// Returns the dock style of the dock area. Setting it is not supported.
        /// </summary>
        [Browsable( false )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public new DockStyle Dock
        {
            get { return base.Dock; }
            // The setter throws because Dock follows DockedPosition; internal code writes
            // base.Dock instead.
            set { throw new NotSupportedException( SR.GetString( "LE_V2_Exception_89" ) ); }
        }

        #endregion // Dock

        #region Font

        /// <summary>
        /// Returns the font of the dock area. Setting it has no effect.
        /// </summary>
        [Browsable( false )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public new Font Font
        {
            get { return base.Font; }
            // Assignments are ignored; the font is taken from the manager's MenuFont in
            // InitControlStyles and RefreshDockAreaSize.
            set { }
        }

        #endregion // Font

        #region TabIndex

        /// <summary>
        /// Returns the tab index of the dock area. Setting it is not supported.
        /// </summary>
        [Browsable( false )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public new int TabIndex
        {
            get { return base.TabIndex; }
            set { throw new NotSupportedException( SR.GetString( "LE_V2_Exception_90" ) ); }
        }

        /// <summary>
        /// Returns false since the TabIndex is never serialized.
        /// </summary>
        protected bool ShouldSerializeTabIndex( )
        {
            return false;
        }

        #endregion // TabIndex

        #region TabStop

        /// <summary>
        /// Always returns false. Setting it is not supported.
        /// </summary>
        [Browsable( false )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public new bool TabStop
        {
            // The getter returns false regardless of base.TabStop; the setter throws.
            get { return false; }
            set { throw new NotSupportedException( SR.GetString( "LE_V2_Exception_91" ) ); }
        }

        /// <summary>
        /// Returns false since the TabStop is never serialized.
        /// </summary>
        protected bool ShouldSerializeTabStop( )
        {
            return false;
        }

        #endregion // TabStop

        #region ControlUIElement

        /// <summary>
        /// Returns the main UI element of the dock area.
        /// </summary>
        protected override ControlUIElementBase ControlUIElement
        {
            get
            {
                // Created lazily and only once a manager exists; before that the property returns
                // null, which callers such as UpdateTransparentRegion check for.
                if ( null == this.mainElement && null != this.toolbarsManager )
                    this.mainElement = new UltraToolbarsDockAreaUIElement( this, this.isPopupArea );

                return this.mainElement;
            }
        }

        #endregion // ControlUIElement

        #region ToolbarsManager

        /// <summary>
        /// Returns or sets the toolbars manager that owns the dock area.
        /// </summary>
        [Browsable( false )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        public UltraToolbarsManager ToolbarsManager
        {
            get
            {
                return this.toolbarsManager;
            }
            set
            {
                // A dock area belongs to one manager: switching to a different non-null manager
                // throws, while assigning the same one again or null is allowed.
                if ( null != value && null != this.toolbarsManager && this.toolbarsManager != value )
                    throw new NotSupportedException( SR.GetString( "LE_V2_Exception_92" ) );

                this.toolbarsManager = value;

                if ( null != this.toolbarsManager )
                {
                    // With a manager, colors are resolved first, then the manager is told about
                    // this area, then the area sizes itself, in that order.
                    this.SetDockAreaColorProps( );
                    this.toolbarsManager.DockAreaInitialized( this );
                    this.RefreshDockAreaSize( );
                    return;
                }

                // Clearing the manager empties the rows without disposing them and disposes the
                // main element, so ControlUIElement returns null until a new manager is set.
                this.dockRows.Clear( );

                if ( null != this.mainElement )
                {
                    this.mainElement.Dispose( );
                    this.mainElement = null;
                }
            }
        }

        /// <summary>
        /// Returns true if the ToolbarsManager property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeToolbarsManager( )
        {
            return null != this.toolbarsManager;
        }

        #endregion // ToolbarsManager

        #region DockedPosition

        /// <summary>
        /// Returns or sets the position at which the dock area is docked.
        /// </summary>
        [Browsable( false )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        public DockedPosition DockedPosition
        {
            get
            {
                return this.dockedPosition;
            }
            set
            {
                // Setting the position also sets Dock through Initialize, which throws for an
                // unknown value after the field has already been written.
                this.dockedPosition = value;
                this.Initialize( this.dockedPosition );
            }
        }

        /// <summary>
        /// Returns true to indicate that the docked location is always serialized.
        /// </summary>
        protected bool ShouldSerializeDockedLocation( )
        {
            return true;
        }

        #endregion // DockedPosition

        #region InitialResizeAreaExtent

        /// <summary>
        /// Returns or sets the extent of the resize area of the dock area.
        /// </summary>
        [Browsable( false )]
        [DefaultValue( 0 )]
        public int InitialResizeAreaExtent
        {
            get { return this.initialResizeAreaExtent; }
            set { this.initialResizeAreaExtent = value; }
        }

        #endregion // InitialResizeAreaExtent

        #region IsVertical

        /// <summary>
        /// Returns true if the dock area is docked on the left or right.
        /// </summary>
        public bool IsVertical
        {
            get
            {
                // Top, Bottom and Floating areas lay rows out horizontally; only Left and Right
                // are vertical.
                return this.DockedPosition == DockedPosition.Left || this.DockedPosition == DockedPosition.Right;
            }
        }

        #endregion // IsVertical

        #region UIRole

        /// <summary>
        /// Returns the application styling role of the dock area.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public virtual Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                // Returns null without a manager. The role depends on position; a floating area
                // uses the popup role when it has no toolbar or its first toolbar is a popup type,
                // and the floating role otherwise.
                UltraToolbarsManager manager = this.toolbarsManager;
                if ( null == manager )
                    return null;

                StyleUtils.Role role;
                switch ( this.dockedPosition )
                {
                    case DockedPosition.Floating:
                        UltraToolbarBase toolbar = null;
                        if ( this.DockRows.Count > 0 && this.DockRows[0].Toolbars.Count > 0 )
                            toolbar = this.DockRows[0].Toolbars[0];

                        if ( null == toolbar || ToolbarType.Popup == toolbar.ToolbarType )
                            role = StyleUtils.Role.ToolbarDockAreaPopup;
                        else
                            role = StyleUtils.Role.ToolbarDockAreaFloating;
                        break;
                    case DockedPosition.Left:
                        role = StyleUtils.Role.ToolbarDockAreaLeft;
                        break;
                    case DockedPosition.Right:
                        role = StyleUtils.Role.ToolbarDockAreaRight;
                        break;
                    case DockedPosition.Top:
                        role = StyleUtils.Role.ToolbarDockAreaTop;
                        break;
                    case DockedPosition.Bottom:
                        role = StyleUtils.Role.ToolbarDockAreaBottom;
                        break;
                    default:
                        role = StyleUtils.Role.ToolbarDockArea;
                        break;
                }

                return StyleUtils.GetRole( manager, role );
            }
        }

        #endregion // UIRole

        #region ClientAreaRect

        internal Rectangle ClientAreaRect
        {
            get
            {
                // The rectangle starts at 0,0 and uses the pending size while SetBoundsCore runs.
                // AdjustClientRect then subtracts the rounded-form border strips of side dock
                // areas that hold a resize area.
                Rectangle rect = new Rectangle( Point.Empty, this.newBounds.HasValue ? this.newBounds.Value.Size : this.ClientRectangle.Size );
                this.AdjustClientRect( ref rect );
                return rect;
            }
        }

        #endregion // ClientAreaRect

        #region ContainsResizingArea

        internal bool ContainsResizingArea
        {
            get
            {
                // Only a rounded form whose manager includes a resize area on this side can have
                // one, and then only the outermost docked area on that side carries it; floating
                // areas never do.
                if ( null == this.toolbarsManager || !this.toolbarsManager.IsFormRounded
                    || !this.toolbarsManager.ShouldIncludeResizeArea( this.DockedPosition ) )
                    return false;

                switch ( this.dockedPosition )
                {
                    case DockedPosition.Top:
                    case DockedPosition.Bottom:
                    case DockedPosition.Left:
                    case DockedPosition.Right:
                        return this.IsOutermostDockArea;
                    default:
                        return false;
                }
            }
        }

        #endregion // ContainsResizingArea

        #region DisplayDesignerButtons

        internal bool DisplayDesignerButtons
        {
            get
            {
                // Designer buttons show only on a Dock.Top area while customizing and when the
                // customize dialog asks for them.
                return this.Dock == DockStyle.Top && null != this.toolbarsManager
                    && this.toolbarsManager.Customizing
                    && this.toolbarsManager.CustomizeDialog.ShouldDisplayDesignerButtons;
            }
        }

        #endregion // DisplayDesignerButtons

        internal List<DockRow> DockRows
        {
            get { return this.dockRows; }
        }

        internal ControlUIElementBase ControlElement
        {
            get { return this.ControlUIElement; }
        }

        internal bool IgnoreNextMouseClick
        {
            get { return this.ignoreNextMouseClick; }
            set { this.ignoreNextMouseClick = value; }
        }

        internal bool IsControlContainerHostForPopupMenu
        {
            get { return this.isControlContainerHostForPopupMenu; }
        }

        internal bool IsDesignMode
        {
            get { return this.DesignMode; }
        }

        internal bool IsParentedOnBackStage
        {
            get { return this.parentIsBackStage; }
        }

        #region IsNavigationToolbarVisibleInDockArea

        internal bool IsNavigationToolbarVisibleInDockArea
        {
            get
            {
                // True only for the top area while the manager has a navigation toolbar that
                // resolves to visible.
                return null != this.toolbarsManager && DockedPosition.Top == this.DockedPosition
                    && this.toolbarsManager.HasNavigationToolbar && this.toolbarsManager.NavigationToolbar.VisibleResolved;
            }
        }

        #endregion // IsNavigationToolbarVisibleInDockArea

        #region IsOutermostDockArea

        internal bool IsOutermostDockArea
        {
            get
            {
                // Computed on first read and cached. Floating areas, an uninitialized manager and
                // a missing or disposed container all answer false without being cached.
                if ( DefaultableBoolean.Default == this.isOutermostDockArea )
                {
                    if ( DockedPosition.Floating == this.dockedPosition )
                        return false;

                    if ( null == this.toolbarsManager || !this.toolbarsManager.Initialized )
                        return false;

                    Control container = this.toolbarsManager.DockWithinContainer;
                    if ( null == container || container.IsDisposed || this.IsDisposed )
                        return false;

                    int priorityLevel = ( (Infragistics.Win.UltraWinDock.IDockingArea)this ).PriorityLevel;
                    DockStyle dock = this.Dock;
                    bool isOutermost = true;

                    // Dock padding of more than 2 pixels on this side means something sits between
                    // the container edge and this area. For example DockPadding.Top of 5 makes a
                    // top area not outermost.
                    ScrollableControl scrollableContainer = container as ScrollableControl;
                    if ( null != scrollableContainer )
                    {
                        switch ( dock )
                        {
                            case DockStyle.Left:
                                isOutermost = scrollableContainer.DockPadding.Left <= 2;
                                break;
                            case DockStyle.Right:
                                isOutermost = scrollableContainer.DockPadding.Right <= 2;
                                break;
                            case DockStyle.Top:
                                isOutermost = scrollableContainer.DockPadding.Top <= 2;
                                break;
                            case DockStyle.Bottom:
                                isOutermost = scrollableContainer.DockPadding.Bottom <= 2;
                                break;
                        }
                    }

                    // Any visible control docked at the same side with a higher priority is
                    // docked outside of this dock area.
                    //
                    for ( int i = 0, count = container.Controls.Count; i < count; i++ )
                    {
                        Control control = container.Controls[i];
                        if ( null != control && control.Visible && control.Dock == dock )
                        {
                            // A higher priority level means docked further outside. This area's
                            // own level is 650 for Top, 500 for Bottom and 400 otherwise, so it
                            // counts itself as equal, not higher, and is not excluded by its own
                            // entry.
                            int controlPriorityLevel = Infragistics.Win.UltraWinDock.DockingAreaManager.GetPriorityLevel( control );
                            if ( controlPriorityLevel > priorityLevel )
                            {
                                isOutermost = false;
                                break;
                            }
                        }
                    }

                    this.isOutermostDockArea = isOutermost ? DefaultableBoolean.True : DefaultableBoolean.False;
                }

                return DefaultableBoolean.True == this.isOutermostDockArea;
            }
        }

        #endregion // IsOutermostDockArea

        #region IsRibbonVisibleInDockArea

        internal bool IsRibbonVisibleInDockArea
        {
            get
            {
                // True for the top area when a ribbon is visible or whenever the form is rounded,
                // so a rounded form counts even without a visible ribbon.
                return null != this.toolbarsManager && DockedPosition.Top == this.DockedPosition
                    && ( this.toolbarsManager.HasRibbon && this.toolbarsManager.Ribbon.VisibleResolved
                        || this.toolbarsManager.IsFormRounded );
            }
        }

        #endregion // IsRibbonVisibleInDockArea

        #region IsMdiParentMenuBarInDockArea

        internal bool IsMdiParentMenuBarInDockArea
        {
            get
            {
                // Holds only for the top area with a rounded form or visible navigation toolbar,
                // and only while a live, maximized MDI child exists and the system menu toolbar is
                // the MDI parent menu bar.
                if ( null != this.toolbarsManager && DockedPosition.Top == this.dockedPosition
                    && ( this.toolbarsManager.IsFormRounded
                        || this.toolbarsManager.HasNavigationToolbar && this.toolbarsManager.NavigationToolbar.VisibleResolved ) )
                {
                    if ( null != this.toolbarsManager.ActiveMdiChildForm
                        && !this.toolbarsManager.ActiveMdiChildForm.IsDisposed
                        && !this.toolbarsManager.ActiveMdiChildForm.Disposing
                        && FormWindowState.Maximized == this.toolbarsManager.ActiveMdiChildForm.WindowState )
                    {
                        return this.toolbarsManager.SystemMenuToolbar is MdiParentMainMenuBar;
                    }
                }

                return false;
            }
        }

        #endregion // IsMdiParentMenuBarInDockArea

        internal int LogicalWidth
        {
            // Extent along which toolbars are placed: height for left and right areas, width
            // otherwise.
            get { return this.IsVertical ? this.Height : this.Width; }
        }

        internal bool OnlyShowToolbarListForTools
        {
            get { return this.onlyShowToolbarListForTools; }
            set { this.onlyShowToolbarListForTools = value; }
        }

        internal MenuAgentBase OwningMenuAgent
        {
            get { return this.owningMenuAgent; }
        }

        internal int ToolbarCount
        {
            get
            {
                // Total toolbars across all rows; an area with no rows gives 0.
                int count = 0;
                foreach ( DockRow dockRow in this.DockRows )
                    count += dockRow.Toolbars.Count;

                return count;
            }
        }

        internal bool IsAutoHideRibbon
        {
            get { return this.owningMenuAgent is RibbonAutoHideMenuAgent; }
        }

        #endregion // Properties

        #region Methods

        #region InitControlStyles

        private void InitControlStyles( )
        {
            // Styles make the area non-selectable and drawn by the user-paint path with mouse and
            // click handling of its own, and mark both dimensions as fixed. TabStop is forced off
            // so tabbing never lands on the area itself.
            if ( null != this.toolbarsManager )
                base.Font = this.toolbarsManager.MenuFont;

            this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );
            this.SetStyle( ControlStyles.Selectable, false );
            this.SetStyle( ControlStyles.ContainerControl, true );
            this.SetStyle( ControlStyles.OptimizedDoubleBuffer, false );
            this.SetStyle( ControlStyles.ResizeRedraw, true );
            this.SetStyle( ControlStyles.UserMouse, true );
            this.SetStyle( ControlStyles.StandardClick, true );
            this.SetStyle( ControlStyles.StandardDoubleClick, true );
            this.SetStyle( ControlStyles.FixedHeight, true );
            this.SetStyle( ControlStyles.FixedWidth, true );

            base.TabStop = false;

            this.SetDockAreaColorProps( );

            if ( !this.DesignMode )
            {
                // Picks the accessible role from isPopupArea as it stands when this runs; design
                // mode keeps the default role.
                if ( this.isPopupArea )
                    this.AccessibleRole = AccessibleRole.MenuPopup;
                else
                    this.AccessibleRole = AccessibleRole.Grouping;
            }
        }

        #endregion // InitControlStyles

        #region GetParentForHiddenContainedControls

        internal Control GetParentForHiddenContainedControls(bool shouldCreate)
        {
            // Created only when asked for. It is a hidden child placed far off screen, so
            // contained controls can stay parented under this area without being seen.
            if (this.parentForHiddenContainedControls == null && shouldCreate)
            {
                this.parentForHiddenContainedControls = new Control();
                this.parentForHiddenContainedControls.Location = new Point(-10000, -10000);
                this.parentForHiddenContainedControls.Visible = false;
                this.parentForHiddenContainedControls.Parent = this;
            }

            return this.parentForHiddenContainedControls;
        }

        internal void ClearParentForHiddenContainedControls( )
        {
            // Only forgets the reference; the hidden control itself is not disposed here.
            this.parentForHiddenContainedControls = null;
        }

        #endregion // GetParentForHiddenContainedControls

        #region RecreateControlElement
        internal void RecreateControlElement()
        {
            if (this.mainElement != null)
            {
                // Children are cleared before disposing so the old element tree is released, and
                // the new element is sized to the current client rectangle at once.
                this.mainElement.ChildElements.Clear();
                this.mainElement.Dispose();
                this.mainElement = null;
            }

            this.mainElement = new UltraToolbarsDockAreaUIElement( this, this.isPopupArea );
            this.mainElement.Rect = this.ClientRectangle;
        }
        #endregion

        #region CachePaint

        // Caches the current rendering of the dock area so that it can be painted
        // without flicker.
        // 
        internal void CachePaint( )
        {
            // GWL_EXSTYLE and WS_EX_COMPOSITED are the standard Win32 extended-style index and
            // composited-window flag.
            const int GWL_EXSTYLE = -20;
            const int WS_EX_COMPOSITED = 0x02000000;

            // Without a handle there is nothing to draw into a bitmap.
            if ( !this.IsHandleCreated )
                return;

            // Drawing the control into a bitmap doesn't work when the form is composited.
            //
            Form frm = this.ToolbarsManager.FindForm( );
            // If the form uses composited painting the method returns without caching. A
            // SecurityException while reading the style is ignored and caching goes ahead.
            if ( null != frm && frm.IsHandleCreated )
            {
                try
                {
                    int exStyle = (int)NativeWindowMethods.GetWindowLong( frm.Handle, GWL_EXSTYLE );
                    if ( WS_EX_COMPOSITED == ( WS_EX_COMPOSITED & exStyle ) )
                        return;
                }
                catch ( System.Security.SecurityException ) { }
            }
            
            // A zero or negative width or height cannot back a Bitmap, so caching is skipped;
            // OnPaint then paints normally.
            if ( this.Size.Width <= 0 || this.Size.Height <= 0 )
                return;

            Bitmap cachedPaint = new Bitmap( this.Size.Width, this.Size.Height );
            Infragistics.Win.Utilities.DrawControlToBitmap( this, cachedPaint, this.ClientRectangle );
            this.cachedPaint = cachedPaint;
        }

        #endregion // CachePaint

        #region ClearCachedPaint

        private void ClearCachedPaint( )
        {
            if ( null != this.cachedPaint )
            {
                this.cachedPaint.Dispose( );
                this.cachedPaint = null;
            }
        }

        #endregion // ClearCachedPaint

        #region ClearTransparentRegion

        private void ClearTransparentRegion( )
        {
            if ( null != this.transparentRegion )
            {
                this.transparentRegion.Dispose( );
                this.transparentRegion = null;
            }
        }

        internal void ResetTransparentRegion( )
        {
            if ( null != this.transparentRegion )
            {
                this.transparentRegion.Dispose( );
                this.transparentRegion = null;
            }
        }

        #endregion // ClearTransparentRegion

        #region ClearLocationSnaphot

        internal void ClearLocationSnaphot( )
        {
            this.toolbarLocations = null;
        }

        #endregion // ClearLocationSnaphot

        #region DirtyChildElements

        internal void DirtyChildElements()
        {
            if ( this.IsDisposed || this.Disposing )
                return;

            // The cached bitmap is dropped first so the next paint renders the new layout.
            // Toolbars are wrapped before the size refresh so any rows added are counted, and
            // colors are resolved before the element tree is marked dirty.
            this.ClearCachedPaint( );

            this.EnsureAllToolsAreVisibleWhileCustomizing( );

			this.RefreshDockAreaSize();

			this.SetDockAreaColorProps( );

            ( (UIElement)this.ControlUIElement ).DirtyChildElements( );
        }
        #endregion // DirtyChildElements

        #region AdjustClientRect

        internal void AdjustClientRect( ref Rectangle clientBounds )
        {
            UltraToolbarsManager manager = this.ToolbarsManager;
            if ( null == manager )
                return;

            // An auto-hide ribbon area adjusts its rectangle only when the form border style is
            // Sizable.
            if ( this.IsAutoHideRibbon && manager.CurrentToolbarFormBorderStyle != ToolbarFormBorderStyle.Sizable )
                return;

            // Top and bottom areas span the full width, so both side borders are removed; a left
            // area loses only its left strip and a right area only its right strip.
            switch ( this.DockedPosition )
            {
                case DockedPosition.Top:
                case DockedPosition.Bottom:
                    RemoveResizeBordersFromRect( ref clientBounds, manager, true, true );
                    break;
                case DockedPosition.Left:
                    RemoveResizeBordersFromRect( ref clientBounds, manager, true, false );
                    break;
                case DockedPosition.Right:
                    RemoveResizeBordersFromRect( ref clientBounds, manager, false, true );
                    break;
            }
        }

        /// <summary>
        /// Trims the rounded-form border width off each requested side whose dock area holds a
        /// resize area. With a border width of 4 and both sides qualifying, 0,0,800,h becomes
        /// 4,0,792,h on the left pass and 4,0,788,h after the right pass.
        /// </summary>
        private static void RemoveResizeBordersFromRect( ref Rectangle clientBounds, UltraToolbarsManager toolbarsManager, bool checkLeft, bool checkRight )
        {
            if ( checkLeft )
            {
                UltraToolbarsDockArea leftDockArea = toolbarsManager.GetValidDockArea( DockedPosition.Left );
                if ( null != leftDockArea && leftDockArea.ContainsResizingArea )
                {
                    clientBounds.X += toolbarsManager.RoundedFormBorderWidth;
                    clientBounds.Width -= toolbarsManager.RoundedFormBorderWidth;
                }
            }

            if ( checkRight )
            {
                UltraToolbarsDockArea rightDockArea = toolbarsManager.GetValidDockArea( DockedPosition.Right );
                if ( null != rightDockArea && rightDockArea.ContainsResizingArea )
                    clientBounds.Width -= toolbarsManager.RoundedFormBorderWidth;
            }
        }

        #endregion // AdjustClientRect

        #region AddToolbar

        internal RowCol AddToolbar( UltraToolbar toolbar, bool restoreOldPosition )
        {
            // Without restoring, the toolbar goes to its stored docked row and column and may
            // share that row.
            if ( !restoreOldPosition )
                return this.AddToolbar( toolbar, toolbar.DockedRow, toolbar.DockedColumn );

            // Restoring starts at row 0 and the stored column, and asks each docked toolbar where
            // the hidden toolbar used to sit relative to it. The answers narrow the row and column
            // until one of them ends the search.
            int row = 0;
            int col = toolbar.DockedColumn;
            bool keepLooking = true;
            bool exclusiveOnRow = true;

            // Find the position of the hidden toolbar relative to the toolbars that are
            // currently docked.
            //
            for ( int i = 0; keepLooking && i < this.DockRows.Count; i++ )
            {
                DockRow dockRow = this.DockRows[i];

                foreach ( UltraToolbarBase toolbarBase in dockRow.Toolbars )
                {
                    UltraToolbar dockedToolbar = toolbarBase as UltraToolbar;
                    if ( null == dockedToolbar )
                        continue;

                    // Once an answer stops the search, remaining toolbars in the same row are not
                    // consulted either.
                    if ( !keepLooking )
                        break;

                    if ( toolbar == dockedToolbar )
                        continue;

                    // A null answer means the docked toolbar has no relation recorded to the
                    // hidden one, so it does not affect the result.
                    RelativeHiddenToolbarInfo info = dockedToolbar.GetRelativeHiddenToolbarInfo( toolbar );
                    if ( null == info )
                        continue;

                    switch ( info.RelativeLocation )
                    {
                        // More outside: the hidden toolbar goes just before row i, and the search
                        // ends; the row is only set here if no earlier answer already set it.
                        case RelativeHiddenToolbarLocation.HiddenToolbarIsMoreOutside:
                            keepLooking = false;
                            if ( 0 == row )
                                row = i - 1;
                            break;
                        // Same row, lower column: the hidden toolbar takes this toolbar's column
                        // on row i and shares the row; the search ends.
                        case RelativeHiddenToolbarLocation.HiddenToolbarIsOnSameRowWithLowerColumn:
                            keepLooking = false;
                            row = i;
                            col = dockedToolbar.DockedColumn;
                            exclusiveOnRow = false;
                            break;
                        // Same row, higher column: the hidden toolbar goes just after this
                        // toolbar, but later toolbars may still refine the slot, so the search
                        // continues.
                        case RelativeHiddenToolbarLocation.HiddenToolbarIsOnSameRowWithHigherColumn:
                            row = i;
                            col = dockedToolbar.DockedColumn + 1;
                            exclusiveOnRow = false;
                            break;
                        // More inside: the toolbar belongs at least one row further in; later
                        // toolbars may still move it.
                        case RelativeHiddenToolbarLocation.HiddenToolbarIsMoreInside:
                            row = i + 1;
                            break;
                    }
                }
            }

            // exclusiveOnRow stays true unless a same-row answer was found, so in that case the
            // toolbar is given its own row.
            return this.AddToolbar( toolbar, row, col, true, exclusiveOnRow );
        }

        internal RowCol AddToolbar( UltraToolbarBase toolbar, int row, int col )
        {
            return this.AddToolbar( toolbar, row, col, true, false );
        }

        internal RowCol AddToolbar( UltraToolbarBase toolbar, int row, int col, bool refreshDockAreaSize, bool exclusiveOnRow )
        {
            // A toolbar already in this area is left where it is and its current slot is returned.
            RowCol currentPos = this.GetToolbarPositionInDockArea( toolbar );
            if ( -1 != currentPos.Row && -1 != currentPos.Col )
                return currentPos;

            DockRow dockRow = null;
            int newRow = -1;
            int newCol = -1;

            while ( true )
            {
                // An index outside the rows, including -1, appends a new row at the inner end.
                if ( row < 0 || row >= this.dockRows.Count )
                {
                    dockRow = new DockRow( this );
                    this.dockRows.Add( dockRow );
                    newRow = this.dockRows.Count - 1;
                    break;
                }

                // An empty row is reused as is.
                if ( 0 == this.dockRows[row].Toolbars.Count )
                {
                    dockRow = this.dockRows[row];
                    newRow = row;
                    break;
                }

                // A row can be shared only when sharing is allowed, its first toolbar does not
                // fill the row, the incoming toolbar does not fill a row, and, while customizing,
                // both fit. With LogicalWidth 600, a row total of 450 and a toolbar 200 wide, 650
                // exceeds 600, so the row is not shared.
                if ( !exclusiveOnRow && !this.dockRows[row].Toolbars[0].FillEntireRowResolved
                    && ( !toolbar.FillEntireRowResolved || this.dockRows[row].Toolbars.Count <= 0 )
                    && !( this.toolbarsManager.Customizing && toolbar.Width + this.dockRows[row].TotalToolbarWidth > this.LogicalWidth ) )
                {
                    dockRow = this.dockRows[row];
                    newRow = row;
                    break;
                }

                // When the row cannot be shared, a new row is inserted at that index and every
                // toolbar further in gets its row index bumped by one. A toolbar still pending its
                // initial dock instead tries the next row.
                if ( !toolbar.InitialDockPending )
                {
                    // Insert a new row and update the row indexes of the toolbars after it.
                    //
                    dockRow = new DockRow( this );
                    this.dockRows.Insert( row, dockRow );
                    newRow = row;

                    for ( int i = newRow + 1; i < this.dockRows.Count; i++ )
                    {
                        DockRow nextRow = this.DockRows[i];
                        if ( null == nextRow )
                            continue;

                        for ( int j = 0; j < nextRow.Toolbars.Count; j++ )
                            nextRow.Toolbars[j].InternalSetDockedRow( i );
                    }

                    break;
                }

                row++;
            }

            // The pending flag is cleared once a row is found, so later adds insert rows instead
            // of skipping them.
            if ( toolbar.InitialDockPending )
                toolbar.InitialDockPending = false;

            // A column inside the row inserts there and renumbers the toolbars after it. Inserting
            // at column 1 into a row of three makes the former columns 1 and 2 become 2 and 3. Any
            // other column, including -1, appends.
            if ( col > -1 && col < dockRow.Toolbars.Count )
            {
                dockRow.Toolbars.Insert( col, toolbar );
                newCol = col;

                for ( int i = newCol + 1; i < dockRow.Toolbars.Count; i++ )
                    dockRow.Toolbars[i].InternalSetDockedColumn( i );
            }
            else
            {
                dockRow.Toolbars.Add( toolbar );
                newCol = dockRow.Toolbars.Count - 1;
            }

            // The toolbar takes this area's docked position; the true argument is passed through
            // to the toolbar.
            toolbar.SetDockedPosition( this.dockedPosition, true );

            if ( refreshDockAreaSize )
                this.RefreshDockAreaSize( );

            // A repositioning move keeps the toolbar in this area, so metrics, the element tree
            // and contained controls are left for the final pass instead of being redone mid-move.
            if ( !this.repositioningToolbar )
            {
                dockRow.CalculateMetrics( );
                this.ControlUIElement.VerifyChildElements( true );
                this.ReparentContainedControls( toolbar, true );
            }

            return new RowCol( newRow, newCol );
        }

        #endregion // AddToolbar

        #region RemoveToolbar

        internal bool RemoveToolbar( UltraToolbar toolbar )
        {
            // Removal through this overload also refreshes the dock area size.
            return this.RemoveToolbar( toolbar, true );
        }

        internal bool RemoveToolbar( UltraToolbarBase toolbar, bool refreshDockAreaSize )
        {
            // Outside a repositioning move, contained controls are released and, when the toolbar
            // is docked at this area's position, its pager control is destroyed.
            if ( !this.repositioningToolbar )
            {
                this.ReparentContainedControls( toolbar, false );

                UltraToolbar ultraToolbar = toolbar as UltraToolbar;
                if ( null != ultraToolbar && ultraToolbar.DockedPosition == this.DockedPosition )
                    this.toolbarsManager.DestroyPagerControlForToolbar( ultraToolbar, this );
            }

            for ( int row = 0; row < this.DockRows.Count; row++ )
            {
                DockRow dockRow = this.DockRows[row];
                if ( null == dockRow )
                    continue;

                for ( int col = 0; col < dockRow.Toolbars.Count; col++ )
                {
                    // Equals is used for the match, and only the first matching slot is removed.
                    if ( !dockRow.Toolbars[col].Equals( toolbar ) )
                        continue;

                    dockRow.Toolbars.RemoveAt( col );

                    // Toolbars to the right of the removed one shift left by one column, and their
                    // stored columns follow.
                    for ( int i = col; i < dockRow.Toolbars.Count; i++ )
                        dockRow.Toolbars[i].InternalSetDockedColumn( i );

                    // The size is refreshed, and the row dropped, only when the row now measures
                    // zero height. An empty row is then removed and every toolbar in later rows
                    // gets its row index lowered by one.
                    if ( 0 == dockRow.CalculateSingleRowLogicalHeight( ) )
                    {
                        if ( refreshDockAreaSize )
                            this.RefreshDockAreaSize( );

                        if ( dockRow.Toolbars.Count < 1 )
                        {
                            this.DockRows.RemoveAt( row );

                            for ( int i = row; i < this.dockRows.Count; i++ )
                            {
                                DockRow nextRow = this.DockRows[i];
                                if ( null == nextRow )
                                    continue;

                                for ( int j = 0; j < nextRow.Toolbars.Count; j++ )
                                    nextRow.Toolbars[j].InternalSetDockedRow( i );
                            }
                        }
                    }

                    return true;
                }
            }

            // False means the toolbar was not in any row of this area.
            return false;
        }

        #endregion // RemoveToolbar

        #region RepositionToolbar

        internal bool RepositionToolbar( UltraToolbarBase toolbar, int newDockRow, int newDockColumn, bool exclusiveOnRow )
        {
            RowCol currentPos = this.GetToolbarPositionInDockArea( toolbar );

            // Asking for the current slot is a no-op when the toolbar may share its row, or when
            // it already sits alone on that row.
            if ( currentPos.Row == newDockRow && currentPos.Col == newDockColumn )
            {
                if ( !exclusiveOnRow && !toolbar.FillEntireRowResolved )
                    return true;

                DockRow dockRow = this.DockRows[currentPos.Row];
                if ( 1 == dockRow.Toolbars.Count && dockRow.Toolbars[0] == toolbar )
                    return true;
            }

            // The flag is only raised for a toolbar already in this area; a toolbar coming from
            // elsewhere goes through the full remove and add work.
            if ( currentPos.Row >= 0 )
                this.repositioningToolbar = true;

            RowCol newPos = new RowCol( -1, -1 );
            try
            {
                // The toolbar's row goes away when it's the only toolbar on it.
                //
                if ( currentPos.Row >= 0 && currentPos.Row < newDockRow && 1 == this.DockRows[currentPos.Row].Toolbars.Count )
                    newDockRow--;

                this.RemoveToolbar( toolbar, false );
                newPos = this.AddToolbar( toolbar, newDockRow, newDockColumn, true, exclusiveOnRow );
            }
            finally
            {
                // The flag is cleared in finally so a failing add does not leave later removes and
                // adds skipping their work.
                this.repositioningToolbar = false;
            }

            // The toolbar's stored row and column are set to where AddToolbar actually placed it.
            // The method returns true on every path that completes.
            toolbar.InternalSetDockedRow( newPos.Row );
            toolbar.InternalSetDockedColumn( newPos.Col );

            return true;
        }

        #endregion // RepositionToolbar

        #region ReparentContainedControls

        internal void ReparentContainedControls( bool takeOwnership )
        {
            // Visits every docked toolbar, then the tools the owning menu agent shows: a ribbon
            // tab, a ribbon group, or, for a top area showing the ribbon, the selected tab and the
            // tab item toolbar. The navigation toolbar's tools are added when it shows here.
            foreach ( DockRow dockRow in this.DockRows )
            {
                foreach ( UltraToolbarBase toolbar in dockRow.Toolbars )
                    this.ReparentContainedControls( toolbar, takeOwnership );
            }

            if ( this.OwningMenuAgent is RibbonTabMenuAgent )
                this.ReparentContainedControls( ( (RibbonTabMenuAgent)this.OwningMenuAgent ).Tab, takeOwnership );
            else if ( this.OwningMenuAgent is RibbonGroupMenuAgent )
                this.ReparentContainedControls( ( (RibbonGroupMenuAgent)this.OwningMenuAgent ).Group.Tools, takeOwnership );
            else if ( this.IsRibbonVisibleInDockArea && null != this.toolbarsManager )
            {
                this.ReparentContainedControls( this.toolbarsManager.Ribbon.SelectedTab, takeOwnership );

                if ( this.toolbarsManager.Ribbon.HasTabItemToolbar )
                    this.ReparentContainedControls( this.toolbarsManager.Ribbon.TabItemToolbar, takeOwnership );
            }

            if ( this.IsNavigationToolbarVisibleInDockArea )
                this.ReparentContainedControls( this.toolbarsManager.NavigationToolbar.Tools, takeOwnership );
        }

        internal void ReparentContainedControls( UltraToolbarBase toolbar, bool takeOwnership )
        {
            // A toolbar is handled through its tools collection.
            this.ReparentContainedControls( toolbar.Tools, takeOwnership );
        }

        internal void ReparentContainedControls( RibbonTab tab, bool takeOwnership )
        {
            // A null tab, such as a ribbon with no selected tab, is ignored.
            if ( null == tab )
                return;

            for ( int i = 0; i < tab.Groups.Count; i++ )
            {
                RibbonGroup group = tab.Groups[i];

                // Collapsed groups only host their controls while their popup is open.
                //
                if ( takeOwnership && group.Layout.IsCollapsed && !group.IsGroupPopupOpen && !group.IsGroupPopupOpening )
                    continue;

                // Hidden groups are skipped only when taking ownership; releasing visits them too,
                // so controls still held by a group that has since been hidden are let go.
                if ( takeOwnership && !group.VisibleResolved )
                    continue;

                this.ReparentContainedControls( group.Tools, takeOwnership );
            }
        }

        internal void ReparentContainedControls( ToolsCollectionBase tools, bool takeOwnership )
        {
            ReparentContainedControls( tools, takeOwnership, this );
        }

        /// <summary>
        /// Static so callers can reparent a tools collection onto a dock area other than the
        /// current instance. Tools that are not control containers are skipped.
        /// </summary>
        internal static void ReparentContainedControls( ToolsCollectionBase tools, bool takeOwnership, UltraToolbarsDockArea dockArea )
        {
            foreach ( ToolBase tool in tools )
            {
                if ( !tool.IsControlContainer )
                    continue;

                // Popup control containers are only hosted when they are torn away.
                //
                if ( tool.UnderlyingTool is PopupControlContainerToolBase )
                {
                    PopupControlContainerToolBase tearawayTool = null;
                    // A popup control container counts only when the collection belongs to a
                    // toolbar that was torn off that very tool; otherwise it is skipped.
                    if ( tools.OwnerIsToolbar )
                    {
                        UltraToolbarBase owningToolbar = tools.Owner as UltraToolbarBase;
                        if ( null != owningToolbar.TearawayToolOwnerInternal )
                            tearawayTool = owningToolbar.TearawayToolOwnerInternal.UnderlyingTool as PopupControlContainerToolBase;
                    }

                    if ( null == tearawayTool )
                        continue;
                }

                // Taking ownership hands the control to the tool with this dock area as parent.
                // Releasing happens only when the tool itself holds the control or the control is
                // not shared, so a shared control held by another instance of the tool is left in
                // place.
                if ( takeOwnership )
                    tool.SetToolWithContainedControl( true, dockArea );
                else if ( object.ReferenceEquals( tool.ToolWithContainedControl, tool ) || !tool.IsContainedControlShared )
                    tool.SetToolWithContainedControl( false, null );
            }
        }

        #endregion // ReparentContainedControls

        #region SnapShotToolBarLocations

        private void SnapShotToolBarLocations()
        {
            // Only one snapshot is taken per drag; ClearLocationSnaphot has to run before a fresh
            // one can be captured.
            if ( this.toolbarLocations != null )
                return;

            int count = 0;
            foreach ( DockRow dockRow in this.DockRows )
                count += dockRow.Toolbars.Count;

			// Sized for every toolbar in the rows, but filled only from child elements whose
			// context is an UltraToolbar, so trailing slots may stay null; readers skip nulls.
			this.toolbarLocations = new ToolbarLocation[ count  ];

            int idx = 0;
            foreach ( UIElement elem in this.ControlElement.ChildElements )
            {
				UltraToolbarBase toolbar = elem.GetContext( typeof( UltraToolbarBase ), false ) as UltraToolbarBase;
				UIElement toolbarElement = elem;

				// Entries are written in the order the child elements are laid out, which is the
				// display order DockColumnIndexFromDragPoint depends on.
				if ( toolbar is UltraToolbar && null != toolbar && idx < this.toolbarLocations.Length )
				{
					this.toolbarLocations[idx] = new ToolbarLocation( toolbar.DockedRowInternal, toolbar, toolbarElement.Rect );
					idx++;
				}
            }
        }
        #endregion // SnapShotToolBarLocations

        #region EnsureAllToolsAreVisibleWhileCustomizing

        // Wraps toolbars that don't fit into new rows while customizing so that all
        // tools are visible.
        //
        internal void EnsureAllToolsAreVisibleWhileCustomizing( )
        {
            // Floating areas are left alone, and wrapping happens only while customizing with the
            // dialog's option to expand toolbars to show all tools.
            if ( DockedPosition.Floating == this.DockedPosition )
                return;

            if ( null == this.toolbarsManager || !this.toolbarsManager.Customizing
                || !this.toolbarsManager.CustomizeDialog.ExpandToolbarsToDisplayAllTools )
                return;

            try
            {
                DrawUtility.BeginGraphicsCaching( );

                bool rowsAdded = false;
                // Greedy wrap along the row axis. With 500 pixels available and toolbars 200, 200
                // and 150 wide, the third would bring the total to 550, so it and any later ones
                // move into a new row inserted right after; the loop reaches that row next and
                // wraps it again if needed.
                int availableExtent = this.IsVertical ? this.ClientRectangle.Height : this.ClientRectangle.Width;

                for ( int i = 0; i < this.DockRows.Count; i++ )
                {
                    DockRow dockRow = this.DockRows[i];
                    if ( null == dockRow || dockRow.Toolbars.Count <= 0 )
                        continue;

                    int usedExtent = 0;
                    for ( int j = 0; j < dockRow.Toolbars.Count; j++ )
                    {
                        UltraToolbarBase toolbar = dockRow.Toolbars[j];
                        if ( null == toolbar )
                            continue;

                        int toolbarExtent = toolbar.Width;
                        // The usedExtent check keeps at least one toolbar per row, so a single
                        // toolbar wider than the area stays where it is.
                        if ( usedExtent > 0 && toolbarExtent + usedExtent > availableExtent )
                        {
                            DockRow newRow = new DockRow( this );
                            newRow.Toolbars.AddRange( dockRow.Toolbars.GetRange( j, dockRow.Toolbars.Count - j ) );
                            dockRow.Toolbars.RemoveRange( j, dockRow.Toolbars.Count - j );
                            this.dockRows.Insert( i + 1, newRow );
                            rowsAdded = true;

                            // Moved toolbars start at the beginning of their new row.
                            for ( int k = 0; k < newRow.Toolbars.Count; k++ )
                                newRow.Toolbars[k].TargetPositionInDockedRow = 0;

                            break;
                        }

                        usedExtent += toolbarExtent;
                        // Surviving toolbars get their row and column written with the false flag;
                        // toolbars moved to a new row get their indexes when the loop reaches that
                        // row.
                        toolbar.InternalSetDockedRow( i, false );
                        toolbar.InternalSetDockedColumn( j, false );
                    }
                }

                // The area only resizes when a row was actually added.
                if ( rowsAdded )
                    this.RefreshDockAreaSize( );
            }
            finally
            {
                DrawUtility.EndGraphicsCaching( );
            }
        }

        #endregion // EnsureAllToolsAreVisibleWhileCustomizing

        #region OnBeginCustomizing

        internal void OnBeginCustomizing()
        {
            // A floating area refreshes its single toolbar's contents; docked areas notify each
            // toolbar, dirty the elements, notify a ribbon shown here and resize for the customize
            // layout.
            if ( this.DockedPosition == DockedPosition.Floating )
            {
                UltraToolbarBase floatingToolbar = this.GetToolbarAtIndex( 0 );
                if ( null != floatingToolbar )
                    floatingToolbar.RefreshDockAreaContents( );
            }
            else
            {
                foreach ( DockRow row in this.DockRows )
                {
                    if ( null == row )
                        continue;

                    foreach ( UltraToolbarBase bar in row.Toolbars )
                        bar.OnCustomizeModeBegin( );
                }

				if ( null != this.ControlUIElement )
					this.ControlUIElement.DirtyChildElements( true );

				if ( this.IsRibbonVisibleInDockArea && null != this.toolbarsManager )
					this.toolbarsManager.Ribbon.OnCustomizeModeBegin( );

                this.RefreshDockAreaSize( );
            }
        }
        #endregion //OnBeginCustomizing

        #region OnEndCustomizing

        internal void OnEndCustomizing()
        {
            if ( this.DockedPosition == DockedPosition.Floating )
            {
                UltraToolbarBase floatingToolbar = this.GetToolbarAtIndex( 0 );
                if ( null != floatingToolbar )
                    floatingToolbar.RefreshDockAreaContents( );
            }
            else
            {
                // Customize mode may leave row and column values that no longer match dockRows, so
                // the rows are rebuilt from the values stored on the toolbars.
                List<UltraToolbar> list = new List<UltraToolbar>( );

                for ( int i = 0; i < this.DockRows.Count; i++ )
                {
                    DockRow row = this.DockRows[i];

                    if ( null == row )
                        continue;

                    for ( int j = 0; j < row.Toolbars.Count; j++ )
                    {
                        UltraToolbar toolbar = row.Toolbars[j] as UltraToolbar;
                        toolbar.OnCustomizeModeEnd( );
                        list.Add( toolbar );
                    }
                }

                // Rebuild the rows based on the docked row and column of the toolbars.
                //
                list.Sort( new DockedRowColSortComparer( ) );
                this.DockRows.Clear();

                // After sorting by docked row and then column, a new row starts whenever the
                // stored row changes and all indexes are renumbered densely. Toolbars stored on
                // rows 0, 2 and 2 end up on rows 0 and 1, with columns 0, 0 and 1.
                int prevDockRow = -1;
                DockRow dockRow = null;

                for ( int i = 0; i < list.Count; i++ )
                {
                    UltraToolbar tb = list[i];

                    if ( prevDockRow != tb.DockedRowInternal )
                    {
                        prevDockRow = tb.DockedRowInternal;
                        dockRow = new DockRow( this );
                        this.DockRows.Add( dockRow );
                    }

                    dockRow.Toolbars.Add( tb );
                    tb.InternalSetDockedRow( this.DockRows.Count - 1 );
                    tb.InternalSetDockedColumn( dockRow.Toolbars.Count - 1 );
                }
				
				// The element tree is marked dirty before the ribbon is notified, and the size is
				// refreshed last.
				if ( null != this.ControlUIElement )
					this.ControlUIElement.DirtyChildElements( true );

				if ( this.IsRibbonVisibleInDockArea && null != this.toolbarsManager )
					this.toolbarsManager.Ribbon.OnCustomizeModeEnd( );

				if ( this.IsRibbonVisibleInDockArea && null != this.toolbarsManager )
					this.toolbarsManager.Ribbon.OnCustomizeModeEnd( );

				this.RefreshDockAreaSize( );
			}
		}
        #endregion //OnEndCustomizing

		internal void DrawContainedControl( Control controlToDraw, Graphics graphics, Rectangle rect, Rectangle clipRect, float opacity )
		{
			// Exposes the base control's protected DrawControl so a contained control can be drawn
			// into the given graphics with the given opacity.
			base.DrawControl( controlToDraw, graphics, rect, clipRect, opacity );
		}

		#region DoTouchScrolling

		private void DoTouchScroll( Infragistics.Win.Touch.PanGestureEventArgs e )
		{
			// Nothing happens unless OnGestureStarting recorded a start point. Deltas are previous
			// minus current screen position, so a finger moving 30 pixels left or up gives +30.
			if ( this.prevTouchPoint.HasValue )
			{
				Point screenPt = this.PointToScreen( e.Location );
				switch ( this.CurrentGestureArea )
				{
					// Menu areas take no pan scrolling here.
					case GestureAreaType.MenuArea:
						break;
					case GestureAreaType.RibbonTabItemArea:
					case GestureAreaType.RibbonGroupArea:
						// Ribbon pagers scroll by the raw horizontal delta; a 30 pixel move to the
						// left adds 30 to the pager position. A zero delta leaves the start point
						// unchanged.
						int delta = this.prevTouchPoint.Value.X - screenPt.X;
						if ( 0 == delta )
							break;

						RibbonPagerAreaUIElement ribPagerArea = this.GetGestureContainerUIElement( this.CurrentGestureArea ) as RibbonPagerAreaUIElement;
						if ( null == ribPagerArea )
							break;

						ribPagerArea.Position += delta;
						ribPagerArea.DirtyChildElements( true );

						this.prevTouchPoint = screenPt;
						e.Handled = true;
						break;
					case GestureAreaType.GalleryPreviewArea:
						delta = this.prevTouchPoint.Value.Y - screenPt.Y;
						if ( 0 == delta )
							break;

						GalleryPreviewItemAreaUIElement galareaElem = this.GetGestureContainerUIElement( this.CurrentGestureArea ) as GalleryPreviewItemAreaUIElement;
						if ( null == galareaElem )
							break;

						PopupGalleryTool gallery = this.gestureContext as PopupGalleryTool;
						if ( null == gallery )
							break;

						GalleryPreviewInfo previewInfo = gallery.PreviewInfo;
						
						// The vertical pixel delta is turned into whole preview rows by integer
						// division by the item height. A 90 pixel move with 40 pixel items gives 2
						// rows; a 30 pixel move gives 0 and waits for more movement.
						delta = delta / ( gallery.ItemSizeInPreviewResolved.Height / 1 );
						if ( 0 == delta )
							break;

						// The new row is clamped to the preview. With 10 rows, current row 8 and a
						// delta of 3, 11 becomes 9; a negative result becomes 0.
						int newRow = previewInfo.CurrentRow + delta;
						if ( newRow < 0 )
							newRow = 0;
						else if ( newRow >= previewInfo.TotalRows )
							newRow = previewInfo.TotalRows - 1;

						previewInfo.CurrentRow = newRow;

						this.prevTouchPoint = screenPt;
						e.Handled = true;
						break;
					case GestureAreaType.BackStage:

						// Scroll incrementally like the scrollbar.
						// 
						const int autoScrollThreshold2 = 5;
						// Backstage panning ignores moves of 5 pixels or less on an axis, then
						// scrolls that axis by the full delta. A move of 4 horizontally and 12
						// vertically scrolls only vertically, by 12.
						int delta1 = this.prevTouchPoint.Value.X - screenPt.X;
						int delta2 = this.prevTouchPoint.Value.Y - screenPt.Y;
						bool scrolledHorz = Math.Abs( delta1 ) > autoScrollThreshold2;
						bool scrolledVert = Math.Abs( delta2 ) > autoScrollThreshold2;
						if ( scrolledHorz || scrolledVert )
						{

							BackStageViewControl backStage = this.toolbarsManager.Ribbon.ApplicationMenu2010.MenuAgent.PopupControl as BackStageViewControl;
							if ( null != backStage )
							{
								// Horizontal scrolling.
								// 
								if ( scrolledHorz )
								{

									ScrollProperties props = backStage.ScrollPanel.HorizontalScrollProperties;
									// Each axis is clamped to its scroll range before being
									// applied, so a delta past the end stops at Minimum or
									// Maximum.
									int newValue = props.Value + delta1;
									if ( newValue < props.Minimum )
										newValue = props.Minimum;
									else if ( newValue > props.Maximum )
										newValue = props.Maximum;
									props.Value = newValue;
								}

								// Vertical scrolling. 
								// 
								if ( scrolledVert )
								{
									ScrollProperties props = backStage.ScrollPanel.VerticalScrollProperties;
									int newValue = props.Value + delta2;
									if ( newValue < props.Minimum )
										newValue = props.Minimum;
									else if ( newValue > props.Maximum )
										newValue = props.Maximum;
									props.Value = newValue;
								}

								// The start point advances only after a step is applied, so small
								// moves accumulate until they cross the threshold or a whole
								// preview row.
								this.prevTouchPoint = screenPt;
								e.Handled = true;
							}
						}
						break;
				}
			}
		}

		#endregion // DoTouchScrolling

		#region DockColumnIndexFromDragPoint

		internal int DockColumnIndexFromDragPoint( UltraToolbar toolbar, Point point, int dockRowIndex, int currentRowIndex, int currentColumnIndex )
		{
			// The drop point arrives in screen coordinates. A row index beyond the existing rows
			// answers column 0.
			Point p = this.PointToClient( point );

			if ( this.DockRows.Count <= dockRowIndex )
				return 0;

			// Snapshot current toolbars only if it hasn't been done before.
			if ( this.toolbarLocations == null )
			{
				// Update forces any pending paint so the child element rectangles captured by the
				// snapshot reflect the current layout.
				this.Update();
				this.SnapShotToolBarLocations();
			}

			int calcdColIndex = 0;
			int lastBarStart = -1, lastBarEnd = -1, thisBarMin = -1, thisBarMax = -1, nextBarMin=-1, nextBarMax=-1;

			// NOTE: toolbarLocations array has ToolbarLocation's in the same order as
			//       they are displayed on the dock area.
            //
			bool isVert = this.IsVertical;
            // pos runs along the row, crossPos across it; for left and right areas these are Y and
            // X, otherwise X and Y.
            int pos = isVert ? p.Y : p.X;
            int crossPos = isVert ? p.X : p.Y;

            int rowStartIndex = -1, rowEndIndex = -1;
            // Finds the contiguous range of snapshot entries whose row equals the target row; the
            // scan stops at the first entry of another row after the range begins.
            for ( int i = 0; i < this.toolbarLocations.Length; i++ )
            {
                ToolbarLocation toolbarLoc = this.toolbarLocations[i];

                if ( null == toolbarLoc )
                    continue;

                if ( -1 != rowStartIndex && toolbarLoc.Row != dockRowIndex )
                    break;

                if ( -1 == rowStartIndex && toolbarLoc.Row == dockRowIndex )
                    rowStartIndex = i;

                if ( -1 != rowStartIndex )
                    rowEndIndex = i;
            }

            ToolbarLocation targetToolbarLoc = this.toolbarLocations[rowEndIndex];
            Rectangle targetToolbarOrigRect = targetToolbarLoc.OriginalRect;                            
                
			// Find the visual line of the row that the drop position falls in and
			// narrow the range of toolbars down to that line.
			//
            int prevToolbarLocIndex = int.MinValue;
            // A logical row can wrap onto several visual lines whose toolbars share a Y (or X when
            // vertical). The first toolbar whose line contains crossPos, or that sits on the row's
            // last line, fixes the line; following entries on the same line extend the range, and
            // the column count starts from that toolbar's offset within the row.
            for ( int i = rowStartIndex, lastIndex = rowEndIndex; i <= lastIndex; i++ )
            {
                ToolbarLocation toolbarLoc = this.toolbarLocations[i];

                Rectangle toolbarOrigRect = toolbarLoc.OriginalRect;

                if ( int.MinValue != prevToolbarLocIndex )
                {
                    if ( isVert && prevToolbarLocIndex != toolbarOrigRect.X
                        || ( !isVert ) && prevToolbarLocIndex != toolbarOrigRect.Y )
                        break;

                    rowEndIndex = i;
                    continue;
                }

                bool foundRow = false;

                switch ( this.DockedPosition )
                {
                    // For a top area a toolbar's line matches when its bottom is past the cursor,
                    // or when it is on the row's last line and its top is at or above the cursor;
                    // the other positions mirror this toward their own docked edge.
                    case DockedPosition.Top:
                        if ( toolbarOrigRect.Bottom > crossPos || 
                            toolbarOrigRect.Y == targetToolbarOrigRect.Y && toolbarOrigRect.Top <= crossPos )
                        {
                            foundRow = true;
                        }
                        break;

                    case DockedPosition.Bottom:
                        if ( toolbarOrigRect.Top < crossPos ||
                            toolbarOrigRect.Y == targetToolbarOrigRect.Y && toolbarOrigRect.Bottom > crossPos )
                        {
                            foundRow = true;
                        }
                        break;

                    case DockedPosition.Left:
                        if ( toolbarOrigRect.Right > crossPos ||
                            toolbarOrigRect.X == targetToolbarOrigRect.X && toolbarOrigRect.Left <= crossPos )
                        {
                            foundRow = true;
                        }
                        break;

                    case DockedPosition.Right:
                        if ( toolbarOrigRect.Left < crossPos ||
                             toolbarOrigRect.X == targetToolbarOrigRect.X && toolbarOrigRect.Right > crossPos )
                        {
                            foundRow = true;
                        }
                        break;
                }
                if ( foundRow )
                {
                    calcdColIndex = i - rowStartIndex;
                    rowStartIndex = rowEndIndex = i;
                    if ( isVert )
                        prevToolbarLocIndex = toolbarOrigRect.X;
                    else
                        prevToolbarLocIndex = toolbarOrigRect.Y;
                }
            }

            ToolbarLocation beforeTarget = null;
            // Walks the chosen line. For each toolbar, lastBarStart and lastBarEnd hold its own
            // extent and thisBarMin and thisBarMax its right-hand neighbour's. With toolbars
            // spanning 0 to 100 and 100 to 250, pos 120 passes the first midpoint 50, stops before
            // the second midpoint 175, and returns column 1; pos 180 passes both and returns 2.
            for ( int i = rowStartIndex; i <= rowEndIndex; i++ )
            {
                ToolbarLocation toolbarLoc = this.toolbarLocations[i];

                if ( null == toolbarLoc || toolbarLoc.Row != dockRowIndex )
                    continue;

                Rectangle origRect = toolbarLoc.OriginalRect;
                ToolbarLocation adjacentToolbarLoc = null;
                if ( i < rowEndIndex && null != this.toolbarLocations[i+1] && this.toolbarLocations[i+1].Row == toolbarLoc.Row )
                    adjacentToolbarLoc = this.toolbarLocations[i+1];

                if ( isVert )
                {
                    lastBarStart = origRect.Top;
                    lastBarEnd = origRect.Bottom;

                    if ( null != adjacentToolbarLoc )
                    {
                        origRect = adjacentToolbarLoc.OriginalRect;
                        thisBarMin = origRect.Top;
                        thisBarMax = origRect.Bottom;
                    }
                }
                else
                {
                    lastBarStart = origRect.Left;
                    lastBarEnd = origRect.Right;

                    if ( null != adjacentToolbarLoc )
                    {
                        origRect = adjacentToolbarLoc.OriginalRect;
                        thisBarMin = origRect.Left;
                        thisBarMax = origRect.Right;
                    }
                }

                // When over the toolbar being dragged, find out whether to place it before
                // or after its neighbors.
                // 
                if ( currentRowIndex == dockRowIndex && toolbar == toolbarLoc.Toolbar )
                {
                    if ( null == adjacentToolbarLoc || pos < thisBarMin + ( thisBarMax - thisBarMin ) / 2 )
                    {
                        if ( null != adjacentToolbarLoc )
                        {
                            if ( pos > ( lastBarStart + thisBarMax ) / 2 
                                && pos > ( thisBarMin + thisBarMax ) / 2 )
                            {
                                return calcdColIndex + 1;
                            }

                            if ( null != beforeTarget && pos < ( nextBarMin + nextBarMax ) / 2 &&
                                pos < ( nextBarMin + lastBarEnd ) / 2 )
                            {
                                return calcdColIndex - 1;
                            }
                            
                            return calcdColIndex;
                        }                            

                        if ( null != beforeTarget )
                        {                            
                            if ( pos < ( nextBarMin + nextBarMax ) / 2 &&
                                pos < ( nextBarMin + lastBarEnd ) / 2 )
                            {
                                return calcdColIndex - 1;
                            }

                            return calcdColIndex;
                        }
                        
                        return calcdColIndex;                                                
                    }
                }                

                // Before the midpoint of the current toolbar the drop lands in front of it.
                if ( pos < ( lastBarStart + lastBarEnd ) / 2 )
					return calcdColIndex;				

				// The passed toolbar becomes the previous one for the next iteration, and the
				// candidate column moves one to the right.
				beforeTarget = this.toolbarLocations [ i ];
				nextBarMin = lastBarStart;
				nextBarMax = lastBarEnd;
				calcdColIndex++;
			}

			return calcdColIndex;
		}

		#endregion // DockColumnIndexFromDragPoint

        #region DockRowIndexFromDragPoint

		internal int DockRowIndexFromDragPoint(Point point, UltraToolbar toolbar, int currentRowIndex, out bool insertNewRow)
		{
            // Calculate the offset with respect to the dock area based upon the docked position.
            //
            Point p = this.PointToClient( point );
            int offset;
            switch ( this.dockedPosition )
            {
                case DockedPosition.Right:
                    offset = this.ClientRectangle.Right - p.X;
                    break;
                case DockedPosition.Left:
                    offset = p.X;

                    if ( this.ContainsResizingArea )
                        offset -= this.toolbarsManager.RoundedFormBorderWidth;
                    break;
                case DockedPosition.Bottom:
                    offset = this.ClientRectangle.Bottom - p.Y;
                    break;
                case DockedPosition.Top:
                    offset = p.Y;

                    if ( null != this.toolbarsManager )
                    {
                        if ( this.IsRibbonVisibleInDockArea )
                            offset -= this.toolbarsManager.Ribbon.Metrics.GetRibbonHeight( this.IsAutoHideRibbon );

                        if ( this.IsNavigationToolbarVisibleInDockArea )
                            offset -= this.toolbarsManager.NavigationToolbar.Height;
                    }

                    break;
                default:
                    offset = p.Y;
                    break;
            }

			return GetRowFromOffset( offset, toolbar, currentRowIndex, out insertNewRow );
		}

		#endregion // DockRowIndexFromDragPoint

        #region GetRowFromOffset

        private int GetRowFromOffset( int offset, UltraToolbarBase toolbar, int currentRowIndex, out bool insertNewRow )
        {
            // With no rows, the only choice is a new row at index 0.
            if ( null == this.dockRows || this.dockRows.Count <= 0 )
            {
                insertNewRow = true;
                return 0;
            }

            insertNewRow = false;

            // The toolbar is being dragged over the dock area that it's already docked at.
            //
            RowCol dockPos = this.GetToolbarPositionInDockArea( toolbar );
            // The toolbar counts as dragged within this area only when it already occupies a slot
            // here.
            bool draggingOverSameArea = ( 0 <= dockPos.Row && 0 <= dockPos.Col );
            bool toolbarFillsEntireRow = toolbar.FillEntireRowResolved;

            int rowStart = 0;
            for ( int i = 0; i < this.dockRows.Count; i++ )
            {
                DockRow dockRow = this.dockRows[ i ];

                if ( null == dockRow )
                    continue;

                int rowPixels = dockRow.CachedLogicalHeight;

                // Rows are walked from the docked edge, adding each row's cached height, until the
                // row containing the offset is found; which case applies depends on whether the
                // dragged toolbar and that row fill entire rows.
                if ( offset <= rowStart + rowPixels )
                {
                    bool rowFillsEntireRow = dockRow.Toolbars[0].FillEntireRowResolved;
                    int middle = rowStart + rowPixels / 2;
                    bool isCurrentRow = draggingOverSameArea && i == currentRowIndex;
                    bool isAfterCurrentRow = draggingOverSameArea && i > currentRowIndex;

                    // Dragging within the toolbar's own row that is shared with other toolbars.
                    //
                    if ( !rowFillsEntireRow && isCurrentRow && dockRow.Toolbars.Count > 1 )
                    {
                        int retVal;
                        // Within its own shared row, the toolbar splits off into a new row only
                        // from the outermost 2 pixels of the row's near edge or its last pixel.
                        // For a row starting at 30 that is 26 high, offset 31 inserts above,
                        // offset 56 inserts below, and anything between stays.
                        if ( rowStart + 2 >= offset )
                        {
                            insertNewRow = true;
                            retVal = i;
                        }
                        else if ( rowStart + rowPixels - 1 < offset )
                        {
                            insertNewRow = true;
                            retVal = i + 1;
                        }
                        else
                        {
                            retVal = i;
                        }

                        return retVal;
                    }

                    // Two full-row toolbars: staying on the current row answers that row;
                    // otherwise the row's midpoint decides above or below, and a new row is needed
                    // unless that is the toolbar's own row.
                    if ( toolbarFillsEntireRow && rowFillsEntireRow )
                    {
                        if ( isCurrentRow )
                            return i;

                        int newRowIndex = offset < middle ? i : i + 1;
                        insertNewRow = !draggingOverSameArea || newRowIndex != currentRowIndex;
                        return newRowIndex;
                    }

                    if ( !toolbarFillsEntireRow && rowFillsEntireRow )
                    {
                        // A normal toolbar over a full-row toolbar goes above or below by the
                        // midpoint; it needs a new row unless it lands on its own row and sits
                        // there alone.
                        bool insertRowAbove = offset <= middle;
                        int newRowIndex = insertRowAbove ? i : i + 1;
                        insertNewRow = !draggingOverSameArea || currentRowIndex != newRowIndex;

                        if ( !insertNewRow && this.DockRows[currentRowIndex].Toolbars.Count > 1 )
                            insertNewRow = true;

                        return newRowIndex;
                    }

                    if ( toolbarFillsEntireRow && !rowFillsEntireRow )
                    {
                        // A full-row toolbar over a shared row cannot join it, so the midpoint
                        // picks above or below and a new row is inserted unless that is its own
                        // row.
                        bool insertRowAbove = offset <= middle;
                        int newRowIndex = insertRowAbove ? i : i + 1;
                        insertNewRow = !draggingOverSameArea || currentRowIndex != newRowIndex;
                        return newRowIndex;
                    }

                    if ( !toolbarFillsEntireRow && !rowFillsEntireRow )
                    {
                        if ( isCurrentRow )
                            return i;

                        int newRowIndex;
                        // Two normal toolbars normally share row i. Over rows beyond the current
                        // one, the first 2 pixels of the row pull the target back to i - 1;
                        // otherwise the last 2 pixels push it to i + 1. A new row is needed only
                        // when the target differs from both i and the current row.
                        if ( isAfterCurrentRow )
                            newRowIndex = rowStart + 2 <= offset ? i : i - 1;
                        else
                            newRowIndex = rowStart + rowPixels - 2 >= offset ? i : i + 1;

                        insertNewRow = !draggingOverSameArea || newRowIndex != i && newRowIndex != currentRowIndex;

                        if ( newRowIndex < 0 )
                            newRowIndex = 0;

                        return newRowIndex;
                    }
                }

                rowStart += rowPixels;
            }

            // An offset past every row appends a new row at the end; otherwise the new row goes
            // first.
            insertNewRow = true;

            if ( offset > rowStart )
                return this.DockRows.Count;
            return 0;
        }

		#endregion // GetRowFromOffset

        #region Initialize
        internal void Initialize( DockedPosition dockedPosition )
        {
            this.dockedPosition = dockedPosition;

            // Each edge maps to the matching DockStyle and Floating fills its host; any other
            // value throws after the field has been updated.
            switch ( dockedPosition )
            {
                case DockedPosition.Top:
                    base.Dock = DockStyle.Top;
                    break;
                case DockedPosition.Bottom:
                    base.Dock = DockStyle.Bottom;
                    break;
                case DockedPosition.Left:
                    base.Dock = DockStyle.Left;
                    break;
                case DockedPosition.Right:
                    base.Dock = DockStyle.Right;
                    break;
                case DockedPosition.Floating:
                    base.Dock = DockStyle.Fill;
                    break;
                default:
                    throw new ArgumentOutOfRangeException( SR.GetString("LE_V2_Exception_93"), SR.GetString("LE_V2_Exception_94") );
            }
        }
        #endregion //Initialize

        #region InvalidateNonClientAreas

        internal void InvalidateNonClientAreas( )
        {
            // Only a created main element repaints its resize areas, and the ribbon caption is
            // marked dirty only when the ribbon shows here.
            if ( null != this.mainElement )
                this.mainElement.InvalidateResizeAreas( );

            if ( this.IsRibbonVisibleInDockArea )
                this.toolbarsManager.Ribbon.DirtyRibbonCaptionElement( );
        }

        #endregion // InvalidateNonClientAreas

        #region IsDragOverPoint

        internal bool IsDragOverPoint( Point point, UltraToolbar toolbarBeingDragged )
        {
            // Disposed controls and controls without a handle never accept a drag.
            if ( this.IsDisposed || this.Disposing )
                return false;

            if ( !this.IsHandleCreated )
                return false;

            // Inflate the client rectangle in the direction of the dock style.
            //
            Rectangle extendedClientRect = this.RectangleToScreen( this.ClientRectangle );
            switch ( this.dockedPosition )
            {
                case DockedPosition.Top:
                case DockedPosition.Bottom:
                    extendedClientRect.Inflate( 0, 20 );
                    break;
                case DockedPosition.Left:
                case DockedPosition.Right:
                    extendedClientRect.Inflate( 20, 0 );
                    break;
            }

            return extendedClientRect.Contains(point);
        }
        #endregion //IsDragOverPoint

        #region MakeRoomJustClickedTool

        internal void MakeRoomJustClickedTool( ToolBase tool )
        {
            // Only toolbars docked at this area's position are adjusted; floating areas and tools
            // without an UltraToolbar owner are ignored.
            if ( this.DockedPosition == DockedPosition.Floating )
                return;

            UltraToolbar toolbar = tool.OwningToolbarInternal as UltraToolbar;
            if ( null == toolbar )
                return;

            // Only move the toolbars if the tool's toolbar is docked at this dock area.
            //
            if ( toolbar.DockedPosition != this.DockedPosition )
                return;

            DockRow dockRow = this.DockRows[toolbar.DockedRow];
            // With fewer than two toolbars on the row no neighbour needs moving, so only the
            // layout is refreshed.
            if ( null == dockRow || dockRow.Toolbars.Count < 2 )
            {
                this.DirtyChildElements( );

                return;
            }

            // The tool's width as calculated by the helper is the amount neighbours are shifted
            // by.
            int originalWidth = tool.CalculateLogicalSizeOfToolInstanceHelper( ).Width;

            bool passedCurrentToolbar = true;
            // Walks from the right end toward the clicked toolbar. Toolbars to its right with a
            // positive target shift right by the tool width. The loop stops at the clicked toolbar
            // unless it is last in the row; then toolbars to its left with a positive target shift
            // left, floored at 0. With width 40, a left neighbour at 30 moves to 0.
            for ( int i = dockRow.Toolbars.Count - 1; i >= 0; i-- )
            {
                UltraToolbar currToolbar = dockRow.Toolbars[i] as UltraToolbar;

                if ( null == currToolbar )
                    continue;

                if ( currToolbar == toolbar )
                {
                    passedCurrentToolbar = false;

                    if ( i != dockRow.Toolbars.Count - 1 )
                        break;

                    continue;
                }

                if ( currToolbar.TargetPositionInDockedRow > 0 )
                {
                    if ( passedCurrentToolbar )
                        currToolbar.TargetPositionInDockedRow += originalWidth;
                    else
                        currToolbar.TargetPositionInDockedRow =
                            Math.Max( 0, currToolbar.TargetPositionInDockedRow - originalWidth );
                }
            }

            this.DirtyChildElements( );
        }

        #endregion // MakeRoomJustClickedTool

        #region NavigateToolbar

        internal AccessibleObject NavigateToolbar(UltraToolbarBase toolbarBase, AccessibleNavigation navdir)
        {
            // First child is the first tool whose element has a non-empty rectangle, falling back
            // to the quick customize tool when shown, and null otherwise.
            if (navdir == AccessibleNavigation.FirstChild)
            {
                // Return the first tool that has a visible element.
                //
                UIElement firstUIElement = null;
                
                for ( int i = 0; i < toolbarBase.Tools.Count; i ++ )
                {
                    ToolBase toolBase = toolbarBase.Tools[i];
                    firstUIElement = toolBase.UIElement;
                    if ( firstUIElement != null )
                    {
                        Rectangle rect = firstUIElement.Rect;

                        if ( !rect.IsEmpty )
                        {
                            return toolBase.AccessibilityObject;
                        }
                   }
                }

                if (toolbarBase.ShowQuickCustomizeTool)
                {
                    return toolbarBase.QuickCustomizeTool.AccessibilityObject;
                }

                return null;
            }
            if (navdir == AccessibleNavigation.LastChild)
            {
                // Last child checks the quick customize tool first, since it follows the tools,
                // then the last tool with a non-empty element.
                if (toolbarBase.ShowQuickCustomizeTool)
                {
                    return toolbarBase.QuickCustomizeTool.AccessibilityObject;
                }

                // Return the last tool that has a visible element.
                //
                UIElement lastUIElement = null;
                for ( int i = toolbarBase.Tools.Count - 1; i >= 0 ; i -- )
                {
                    ToolBase toolBase = toolbarBase.Tools[i];
                    lastUIElement = toolBase.UIElement;
                    if ( lastUIElement != null )
                    {
                        Rectangle rect = lastUIElement.Rect;

                        if ( !rect.IsEmpty )
                        {
                            return toolBase.AccessibilityObject;
                        }
                   }
                }

                return null;
            }

            UltraToolbar toolbar = toolbarBase as UltraToolbar;
            if (toolbar == null)
            {
                return null;
            }

            // Spatial navigation only applies to docked UltraToolbars that are found in this
            // area's rows.
            if ( toolbar.DockedPosition == DockedPosition.Floating )
                return null;

            RowCol loc = GetToolbarPositionInDockArea( toolbar );
            if ( loc.Row < 0 || loc.Col < 0 )
                return null;
            
            int rowCount = this.DockRows.Count;
            int colCount = this.DockRows[ loc.Row ].Toolbars.Count;
            
            int newRow = -1;
            int newCol = -1;

            // Map the navigation direction based on how the toolbars are layed out.
            //
            switch ( navdir )
            {
                case AccessibleNavigation.Down:
                    switch ( toolbar.DockedPosition )
                    {
                        case DockedPosition.Bottom:
                            navdir = AccessibleNavigation.Up;
                            break;
                        case DockedPosition.Left:
                        case DockedPosition.Right:
                            navdir = AccessibleNavigation.Right;
                            break;
                    }
                    break;

                case AccessibleNavigation.Up:
                    switch ( toolbar.DockedPosition )
                    {
                        case DockedPosition.Bottom:
                            navdir = AccessibleNavigation.Down;
                            break;
                        case DockedPosition.Left:
                        case DockedPosition.Right:
                            navdir = AccessibleNavigation.Left;
                            break;
                    }
                    break;

                case AccessibleNavigation.Left:
                    if ( toolbar.DockedPosition == DockedPosition.Left )
                        navdir = AccessibleNavigation.Up;
                    else if ( toolbar.DockedPosition == DockedPosition.Right )
                        navdir = AccessibleNavigation.Down;
                    break;

                case AccessibleNavigation.Right:
                    if ( toolbar.DockedPosition == DockedPosition.Left )
                        navdir = AccessibleNavigation.Down;
                    else if ( toolbar.DockedPosition == DockedPosition.Right )
                        navdir = AccessibleNavigation.Up;
                    break;
            }

            switch(navdir)
            {
                case AccessibleNavigation.Next	:
                    // Next moves one column right; past the row end it wraps to column 0 of the
                    // following row in index order for top and left areas, or of the preceding
                    // index for bottom and right areas.
                    if (loc.Col < colCount-1)
                    {
                        newRow = loc.Row;
                        newCol = loc.Col +1;
                    }
                    else
                    {
                        // wrap-around

                        switch(toolbar.DockedPosition)
                        {
                            case DockedPosition.Bottom:
                            case DockedPosition.Right:
                            {
                                if(loc.Row>0)
                                {
                                    newRow = loc.Row-1;
                                    newCol = 0;
                                }

                                break;
                            }
                            case DockedPosition.Top:
                            case DockedPosition.Left:
                            {
                                if(loc.Row<rowCount-1)
                                {
                                    newRow = loc.Row+1;
                                    newCol = 0;
                                }

                                break;
                            }
                        }
                    }

                    break;

                case AccessibleNavigation.Previous:
                    // Previous mirrors Next, wrapping to the last toolbar of the adjacent row.
                    if (loc.Col > 0)
                    {
                        newRow = loc.Row;
                        newCol = loc.Col - 1;
                    }
                    else
                    {
                        switch(toolbar.DockedPosition)
                        {
                            case DockedPosition.Bottom:
                            case DockedPosition.Right:
                            {
                                // wrap to the end of the previous row
                                if (loc.Row < rowCount - 1)
                                {
                                    newRow = loc.Row + 1;
                                    newCol = this.DockRows[ newRow ].Toolbars.Count - 1;
                                }
                                break;
                            }
                            case DockedPosition.Top:
                            case DockedPosition.Left:
                            {
                                // wrap to the end of the previous row
                                if(loc.Row>0)
                                {
                                    newRow = loc.Row-1;
                                    newCol = this.DockRows[ newRow ].Toolbars.Count - 1;
                                }
                                break;
                            }
                        }
                    }
                    break;

                case AccessibleNavigation.Down:
                {
                    // go to the next row
                    if (loc.Row < rowCount - 1)
                    {
                        newRow = loc.Row + 1;
                        newCol = loc.Col;
                    }
                    break;
                }

                case AccessibleNavigation.Up:
                {
                    // go to the previous row
                    if (loc.Row > 0)
                    {
                        newRow = loc.Row - 1;
                        newCol = loc.Col;
                    }
                    break;
                }

                case AccessibleNavigation.Left:
                {
                    // go to the one on the left
                    if (loc.Col > 0)
                    {
                        newRow = loc.Row;
                        newCol = loc.Col - 1;
                    }
                    break;
                }
                case AccessibleNavigation.Right:
                {
                    // go to the one on the right
                    if (loc.Col < colCount-1)
                    {
                        newRow = loc.Row;
                        newCol = loc.Col + 1;
                    }
                    break;
                }
            }

            // A target outside the rows means there is nowhere to go and null is returned. The
            // column is clamped to the target row, so moving down from column 3 into a row of two
            // toolbars lands on column 1.
            if (newRow >= 0 && newRow < rowCount)
            {
                newCol = Math.Min( Math.Max( 0, newCol ), this.DockRows[newRow].Toolbars.Count - 1 );

                return this.DockRows[ newRow ].Toolbars[ newCol ].AccessibilityObject;
            }
            return null;
        }

        #endregion //NavigateToolbar

        #region OutputToolbarDragInfo
        /// <summary>
        /// Calls compile away unless DEBUG_TOOLBAR_DRAG is defined; the body is empty.
        /// </summary>
        [Conditional( "DEBUG_TOOLBAR_DRAG" )]
        private static void OutputToolbarDragInfo( string message, string category )
        {
        }
        #endregion //OutputToolbarDragInfo

        #region OnCreateControl
        /// <summary>
        /// Called when the control is created.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The subclasser needs the window handle, which exists once the control is created.
            this.CreateSubclasser( );
        }
        #endregion

        #region CreateSubclasser

		private void CreateSubclasser( )
		{
			// At most one subclasser is created, and only for a live, non-design-time control with
			// a handle.
			if ( null != this.subclasser )
				return;

			if ( this.IsDisposed || this.Disposing || ! this.IsHandleCreated || this.DesignMode )
				return;

			try 
			{
				// Unmanaged code and safe top-level window permissions are asserted when allowed,
				// for the subclasser's native hooks; any failure is swallowed, leaving the area
				// without message rewriting.
				System.Security.PermissionSet ps = new System.Security.PermissionSet( null );
				ps.AddPermission( new System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode ) );
				ps.AddPermission( new System.Security.Permissions.UIPermission( System.Security.Permissions.UIPermissionWindow.SafeTopLevelWindows ) );
				if ( Infragistics.Win.Utilities.CanAssert )
					ps.Assert( );

				CreateSubClasserHelper( );

				System.Security.PermissionSet.RevertAssert( );
			}
			catch 
			{
			}
		}

		private void CreateSubClasserHelper( )
		{
            this.subclasser = new DockAreaSubClasser( this );
		}

        #endregion // CreateSubclasser

        #region OnFloatingFormClosing
        private void OnFloatingFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The handler detaches itself first so it runs once, then releases the contained
            // controls before the floating form closes.
            Form floatingForm = ((Form)sender);
            floatingForm.Closing -= this.floatingFormClosingHandler;
            this.floatingFormClosingHandler = null;

            this.ReparentContainedControls( false );
        }
		#endregion //OnFloatingFormClosing

		#region OnLeave
        
        /// <summary>
        /// Called when the control loses focus.
        /// </summary>
        protected override void OnLeave( EventArgs e )
        {
            // If the toolbar holding capture lives on this control, losing focus ends edit mode,
            // clears capture and deactivates the tool; the ribbon group holding capture gets the
            // same treatment below.
            if ( null != this.toolbarsManager && null != this.toolbarsManager.ToolbarWithCapture &&
                null != this.toolbarsManager.ToolbarWithCapture.UIElement &&
                this.toolbarsManager.ToolbarWithCapture.UIElement.Control == this )
            {
                this.toolbarsManager.PerformExitEditModeTasks( );

                this.toolbarsManager.ToolOwnerWithCapture = null;
                this.toolbarsManager.InternalSetActiveTool( null, false, true );
            }

			// Exit the edit mode of a ribbon group when focus is lost.
			//
			if ( null != this.toolbarsManager && null != this.toolbarsManager.RibbonGroupWithCapture &&
				null != this.toolbarsManager.RibbonGroupWithCapture.UIElement &&
				this.toolbarsManager.RibbonGroupWithCapture.UIElement.Control == this )
			{
				this.toolbarsManager.PerformExitEditModeTasks( );
				
                this.toolbarsManager.ToolOwnerWithCapture = null;
                this.toolbarsManager.InternalSetActiveTool( null, false, true );
			}

			base.OnLeave( e );
        }
		#endregion //OnLeave

        #region OnKeyDown
        /// <summary>
        /// Forwards the key down to the editor in edit mode.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Keys go to the manager's editor first, before the base raises KeyDown.
            this.toolbarsManager.ForwardKeyDownToEditor(e);
            base.OnKeyDown(e);
        }
        #endregion

        #region OnKeyPress
        /// <summary>
        /// Forwards the key press to the editor in edit mode.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            this.toolbarsManager.ForwardKeyPressToEditor(e);
            base.OnKeyPress(e);
        }
        #endregion

        #region OnKeyUp
        /// <summary>
        /// Forwards the key up to the editor in edit mode.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            this.toolbarsManager.ForwardKeyUpToEditor(e);
            base.OnKeyUp(e);
        }
        #endregion

        #region IsInputChar
        /// <summary>
        /// Returns true if the character is handled by the control.
        /// </summary>
        protected override bool IsInputChar(char charCode)
        {
            // While a tool is in edit mode every character without Alt is treated as input, so it
            // reaches the editor rather than mnemonic handling.
            if ( ( Control.ModifierKeys & Keys.Alt ) != Keys.Alt
                && this.toolbarsManager.IsInEditMode )
            {
                return true;
            }

            return base.IsInputChar(charCode);
        }
        #endregion

        #region IsPointDesignTimeActive

        /// <summary>
        /// Returns true if the point is over an element that handles mouse input at design time.
        /// </summary>
        protected internal override bool IsPointDesignTimeActive( Point pt )
        {
            // Without a manager nothing is active at design time; outside customize mode the base
            // decides.
            if ( null == this.toolbarsManager )
                return false;

            if ( !this.toolbarsManager.Customizing )
                return base.IsPointDesignTimeActive( pt );

            // A ribbon tab drag in progress keeps the whole area active.
            if ( this.toolbarsManager.HasRibbon && this.toolbarsManager.Ribbon.TabManager.IsDragging )
                return true;

            UIElement elem = this.ControlElement.ElementFromPoint( pt );
            // Walks from the hit element up to the root; any toolbar, ribbon or designer element
            // along the way makes the point active.
            while ( null != elem )
            {
                if ( elem is ToolbarUIElement
                    || elem is Design.ToolbarsDesignerButtonUIElement
                    || elem is RibbonTabItemUIElement
                    || elem is RibbonGroupUIElement
                    || elem is TaskPaneToolbarUIElement
                    || elem is ApplicationMenuButtonUIElementBase
                    || elem is ContextualTabGroupCaptionUIElement
                    || elem is RibbonPagerButtonUIElement
                    || elem is Design.NewRibbonGroupButtonUIElement
                    || elem is RibbonGroupButtonUIElement
                    || elem is QatQuickCustomizeToolUIElement
                    || elem is ApplicationMenuBackButtonUIElement )
                    return true;

                elem = elem.Parent;
            }

            return base.IsPointDesignTimeActive( pt );
        }

        #endregion // IsPointDesignTimeActive

        #region ProcessMnemonic

        /// <summary>
        /// Lets the toolbars manager process mnemonics for the main and floating dock areas.
        /// </summary>
        [UIPermission( SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows )]
        protected override bool ProcessMnemonic( char charCode )
        {
            // Only an enabled manager outside customize mode takes mnemonics, and only through
            // floating and top areas.
            if ( null != this.toolbarsManager && this.toolbarsManager.Enabled && !this.toolbarsManager.Customizing )
            {
                if ( this.DockedPosition == DockedPosition.Floating || this.DockedPosition == DockedPosition.Top )
                    return this.toolbarsManager.ProcessMnemonic( charCode );
            }

            return base.ProcessMnemonic( charCode );
        }

        #endregion // ProcessMnemonic

        #region SetBoundsCore

        /// <summary>
        /// Sizes the dock area to fit its contents.
        /// </summary>
        protected override void SetBoundsCore( int x, int y, int width, int height, BoundsSpecified specified )
        {
            // The pending bounds are stored so ClientAreaRect sees the new size during the
            // refresh, and the previous value is restored in finally so nested calls unwind
            // correctly.
            Rectangle? oldNewBounds = this.newBounds;
            try
            {
                this.newBounds = new Rectangle( x, y, width, height );

                // Only size changes, or calls with no flags, trigger the content-based resize;
                // pure moves pass through.
                if ( 0 != ( specified & BoundsSpecified.Size ) || BoundsSpecified.None == specified )
                {
                    Size size = new Size( width, height );
                    // The content extent replaces one dimension. For a bottom area asked for y 500
                    // and height 40 but needing 60, y becomes 480 so the bottom stays at 540;
                    // right areas do the same with x.
                    this.RefreshDockAreaSize( ref size );

                    // Keep the outer edge in place for bottom and right docked areas.
                    //
                    if ( DockedPosition.Bottom == this.DockedPosition )
                        y -= size.Height - height;
                    else if ( DockedPosition.Right == this.DockedPosition )
                        x -= size.Width - width;

                    width = size.Width;
                    height = size.Height;
                }

                base.SetBoundsCore( x, y, width, height, specified );
            }
            finally
            {
                this.newBounds = oldNewBounds;
            }
        }

        #endregion // SetBoundsCore

        #region OnLocationChanged
        /// <summary>
        /// Called when the location of the control changes.
        /// </summary>
        protected override void OnLocationChanged(EventArgs e)
        {
            // Moving the area can change whether it is outermost, so the cache is reset and
            // recomputed.
            DefaultableBoolean prevIsOutermostDockArea = this.isOutermostDockArea;
            this.isOutermostDockArea = DefaultableBoolean.Default;

            base.OnLocationChanged(e);

            // When the dock area stops or starts being the outermost one, the rounded
            // form borders need to be readjusted.
            // 
            if ( prevIsOutermostDockArea != DefaultableBoolean.Default && this.IsOutermostDockArea != ( prevIsOutermostDockArea == DefaultableBoolean.True )
                && IsHandleCreated && !Disposing
                && null != this.toolbarsManager && this.toolbarsManager.Initialized && this.toolbarsManager.IsFormRounded )
            {
                this.BeginInvoke( new MethodInvoker( this.toolbarsManager.DirtyAllElements ) );
            }
        }
        #endregion

        #region OnMouseUp

        /// <summary>
        /// Called when a mouse button is released.
        /// </summary>
        protected override void OnMouseUp( MouseEventArgs e )
        {
            UltraToolbarsManager bars = this.toolbarsManager;

            // The base handles the release first; the menu-item press flag is cleared afterwards.
            base.OnMouseUp (e);

            if ( null != bars )
                bars.LeftButtonDownOnMenuItem = false;
        }

        #endregion // OnMouseUp

        #region OnMouseDown
        /// <summary>
        /// Called when a mouse button is pressed.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if ( null == this.toolbarsManager )
            {
                base.OnMouseDown(e);
                return;
            }

            this.toolbarsManager.LeftButtonDownOnMenuItem = false;

            // In customize mode the manager may consume the press: menu handling for backstage
            // areas, toolbar handling for all areas. A consumed press skips the base.
            if ( this.IsParentedOnBackStage && this.toolbarsManager.Customizing
                && this.toolbarsManager.ProcessMenuMouseDownWhileCustomizing( this.ControlElement, e ) )
                return;
            
            if ( this.toolbarsManager.Customizing
                && this.toolbarsManager.ProcessToolbarMouseDownWhileCustomizing( this.ControlElement, e ) )
                return;

            // In hotkey mode a left press only marks an exit to run after the base; a middle press
            // exits unless over the toolbar holding capture; a right press exits immediately.
            if ( this.toolbarsManager.IsInHotkeyMode )
            {
				switch(e.Button)
				{
					case MouseButtons.Left:
						this.toolbarsManager.HotkeyModeExitPendingForLeftClick = true;
						break;
					case MouseButtons.Middle:
						UltraToolbar toolbarUnderMouse = this.toolbarsManager.ToolbarFromPoint( this.PointToScreen( e.Location ) );
						if ( !( null != toolbarUnderMouse && toolbarUnderMouse == this.toolbarsManager.ToolOwnerWithCapture ) )
							this.toolbarsManager.ExitHotkeyMode();
						break;
					case MouseButtons.Right:
						this.toolbarsManager.ExitHotkeyMode();
						break;
				}
			}

			base.OnMouseDown( e );

			// Exit hotkey mode if the user left clicked on a tool of the active toolbar.
			//
			if ( this.toolbarsManager.HotkeyModeExitPendingForLeftClick )
			{
				this.toolbarsManager.ExitHotkeyMode();
				this.toolbarsManager.HotkeyModeExitPendingForLeftClick = false;
			}

            // Capture is released when no element has claimed it during the base handling.
            if ( null == ControlUIElementBase.ControlElementWithMouseCapture )
				ToolbarsManagerUtilities.SetControlCapture( this, false );
		
			if ( null != this.toolbarsManager.ToolbarWithCapture )
			{
                // Ignore the spurious click that follows if the mouse is over the toolbar
                // with capture.
                //
                UltraToolbarBase toolbarUnderMouse = this.toolbarsManager.ToolbarBaseFromPoint( Control.MousePosition );
                // A press on the toolbar holding capture marks the next click to be skipped by
                // OnClick.
                if ( toolbarUnderMouse == this.toolbarsManager.ToolbarWithCapture )
                {
                    this.ignoreNextMouseClick = true;
                    return;
                }

                // For quick access, mini and ribbon tab item toolbars, a hit on any element
                // carrying a tool context also marks the next click to be skipped.
                if ( this.toolbarsManager.ToolbarWithCapture is QuickAccessToolbar
                    || this.toolbarsManager.ToolbarWithCapture is MiniToolbar
                    || this.toolbarsManager.ToolbarWithCapture is RibbonTabItemToolbar )
                {
                    UIElement elem = this.ControlElement.ElementFromPoint( new Point( e.X, e.Y ), (UIElementInputType)4 );
                    if ( null != elem && null != elem.GetContext( typeof( ToolBase ) ) )
                    {
                        this.ignoreNextMouseClick = true;
                        return;
                    }
                }
			}
            else if ( null != this.toolbarsManager.RibbonGroupWithCapture )
            {
                // If the mouse is over the group with mouse capture, ignore the next
                // spurious mouse click.
                // 
                RibbonGroup mouseUnderGroup = this.toolbarsManager.RibbonGroupFromPoint( Control.MousePosition );
                if ( mouseUnderGroup == this.toolbarsManager.RibbonGroupWithCapture )
                    this.ignoreNextMouseClick = true;
            }
        }
        #endregion //OnMouseDown

        #region OnMouseLeave
        /// <summary>
        /// Called when the mouse leaves the control.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            // Floating windows receive enter and leave from their hosted dock area.
            FloatingToolbarWindowBase floatingWindow = ToolbarsManagerUtilities.GetParent( this ) as FloatingToolbarWindowBase;
            if ( null != floatingWindow )
                floatingWindow.ForwardMouseLeave( e );

            base.OnMouseLeave(e);
        }
        #endregion //OnMouseLeave

        #region OnMouseEnter
        /// <summary>
        /// Called when the mouse enters the control.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            // Forward the notification to the floating window hosting the dock area.
            //
            FloatingToolbarWindowBase floatingWindow = ToolbarsManagerUtilities.GetParent( this ) as FloatingToolbarWindowBase;
            if ( null != floatingWindow )
                floatingWindow.ForwardMouseEnter( e );

            base.OnMouseEnter(e);
        }
        #endregion //OnMouseEnter

        #region OnResize

        /// <summary>
        /// Called when the control is resized.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Update the transparent region since the glass area depends on the size.
            // 
            ISupportGlass itg = this as ISupportGlass;
            // The glass region depends on the size, so it is rebuilt and invalidated on every
            // resize.
            itg.UpdateTransparentRegion( );
            if ( itg.HasTransparentRegion )
                this.Invalidate( itg.TransparentRegion );

            // During a resize of a rounded form the area paints immediately.
            if ( null != this.toolbarsManager && this.toolbarsManager.IsInResize
                && this.toolbarsManager.IsFormRounded )
            {
                // This is to avoid flicker on rounded forms.
                this.Update( );
            }
        }

        #endregion // OnResize

        #region OnClick
        /// <summary>
        /// Called when the control is clicked.
        /// </summary>
        protected override void OnClick(System.EventArgs e)
        {
            base.OnClick(e);

            // A click on the area, unless marked to be ignored, during customize mode or on a
            // popup area, clears capture and the active tool. The ignore mark is consumed by every
            // click.
            if ( ! this.IgnoreNextMouseClick && !this.toolbarsManager.Customizing && !this.isPopupArea )
            {
                this.toolbarsManager.ToolOwnerWithCapture = null;
                this.toolbarsManager.InternalSetActiveTool( null, false, true );
            }

            this.IgnoreNextMouseClick = false;
        }
        #endregion //OnClick

        #region OnPaint
        /// <summary>
        /// Paints the control.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // Paint the cached rendering once to avoid flicker and then repaint normally.
            //
            if ( null != this.cachedPaint )
            {
                // The cached bitmap is drawn once and discarded, then the control invalidates
                // itself and returns, so the real rendering follows on the next paint.
                pe.Graphics.DrawImageUnscaled( this.cachedPaint, Point.Empty );
                this.ClearCachedPaint( );

                this.Invalidate( );
                return;
            }

            // Colors are refreshed before each real paint so appearance changes show.
            this.SetDockAreaColorProps();

            base.OnPaint (pe);

            // Host the control of a torn away control container tool on single toolbar
            // dock areas.
            //
            if ( 1 == this.DockRows.Count )
            {
                DockRow row = this.DockRows[ 0 ];

                if ( null != row && 1 == row.Toolbars.Count )
                {
                    UltraToolbarBase toolbar = row.Toolbars[0];

                    ToolBase tool = null;
                    PopupControlContainerToolBase popupCtlTool = null;
                    if ( null != toolbar.TearawayToolOwnerInternal )
                    {
                        tool = toolbar.TearawayToolOwnerInternal;
                        if ( null != tool )
                            popupCtlTool = tool.UnderlyingTool as PopupControlContainerToolBase;
                    }

                    if ( null != popupCtlTool && popupCtlTool.IsControlContainer )
                    {
						// Popup areas always host it; other areas only when the control is not
						// shared, and only when the tool does not already hold it.
						if ( this.isPopupArea || ! popupCtlTool.IsContainedControlShared ) 
						{
							if ( ! object.ReferenceEquals( popupCtlTool.ToolWithContainedControl, popupCtlTool )
								|| ! popupCtlTool.IsContainedControlShared )
							{
								popupCtlTool.PopupToolbar.Tools[0].SetToolWithContainedControl( true, this );

								// Put focus on the control and activate its form.
								// 
								if ( firstPaint && UltraToolbarsManager.ShouldActivateToolControlAndForm( popupCtlTool ) )
								{
									Form parentForm = UltraToolbarsManager.FindFormHelper( this );
									if ( null != parentForm && parentForm != ToolbarsManagerUtilities.ActiveForm )
										ToolbarsManagerUtilities.ActivateForm( parentForm );
										
									if ( ! popupCtlTool.Control.ContainsFocus )
										ToolbarsManagerUtilities.FocusControl( popupCtlTool.Control );
								}
							}
						}
                    }
                }
            }

            // Cleared after every paint, so the activation branch above runs at most on the first
            // one.
            this.firstPaint = false;
        }
        #endregion

        #region OnParentChanged
        /// <summary>
        /// Called when the parent of the control changes.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            // The closing handler is attached once, only for floating areas not on the backstage
            // that have a parent inside a form. Security failures are swallowed.
            base.OnParentChanged( e );

            // Keep track of the closing of the floating form so that the contained
            // controls can be released.
            //
            if (this.floatingFormClosingHandler == null)
            {
                try
                {
                    UIPermission perm = new UIPermission(UIPermissionWindow.AllWindows);
                    if (Infragistics.Win.Utilities.CanAssert)
                        perm.Assert();

                    if (this.dockedPosition == DockedPosition.Floating && ! this.parentIsBackStage && null != this.Parent )
                    {
                        System.Windows.Forms.Form form = this.FindForm( );
                        if ( null != form )
                        {
                            this.floatingFormClosingHandler = new CancelEventHandler(OnFloatingFormClosing);
                            form.Closing += this.floatingFormClosingHandler;
                        }
                    }
                }
                catch(Exception)
                {
                }
            }
        }

        #endregion

        #region GetToolbarPositionInDockArea

        /// <summary>
        /// Returns -1,-1 when the toolbar is not in any row; callers test either part for -1.
        /// </summary>
        private RowCol GetToolbarPositionInDockArea( UltraToolbarBase toolbar )
        {
            for ( int row = 0; row < this.DockRows.Count; row++ )
            {
                DockRow dockRow = this.DockRows [ row ];
                if ( null == dockRow )
                    continue;

                for ( int col = 0; col < dockRow.Toolbars.Count; col++ )
                {
                    if ( dockRow.Toolbars [ col ].Equals( toolbar ) )
                        return new RowCol( row, col );                    
                }
            }
            
            return new RowCol( -1, -1 );
        }
        #endregion //GetToolbarPositionInDockArea

        #region GetToolbarAtIndex
        /// <summary>
        /// Treats the rows as one flat list. With rows of 2 and 3 toolbars, index 3 skips the first
        /// row and returns column 1 of the second; an index past the end returns null.
        /// </summary>
        internal UltraToolbarBase GetToolbarAtIndex( int index )
        {
            int count = 0;
            
            foreach ( DockRow dockRow in this.DockRows )
            {
                count = dockRow.Toolbars.Count;
                if ( index < count )
                    return dockRow.Toolbars [ index ];

                index -= count;
            }
            
            return null;
        }
        #endregion //GetToolbarAtIndex

        #region RefreshDockAreaSize

        internal void RefreshDockAreaSize( )
        {
            // The size is computed first, then assigned with the flag raised, so the nested
            // SetBoundsCore call finds the same size it requested and returns early instead of
            // recomputing.
            Size size = this.Size;
            this.RefreshDockAreaSize( ref size );

            bool wasUpdatingDockAreaSize = this.isUpdatingDockAreaSize;
            try
            {
                this.isUpdatingDockAreaSize = true;
                this.Size = size;
            }
            finally
            {
                this.isUpdatingDockAreaSize = wasUpdatingDockAreaSize;
            }
        }

        internal void RefreshDockAreaSize( ref Size currentSize )
        {
            if ( this.IsDisposed || this.Disposing )
                return;

            UltraToolbarsManager manager = this.ToolbarsManager;
            if ( null != manager )
            {
                // No sizing during initialization, while the form is minimized, or while a
                // designer is loading.
                if ( manager.Initializing )
                    return;

                if ( FormWindowState.Minimized == manager.FormWindowState )
                    return;
            }

            IDesignerHost host = this.GetService( typeof( IDesignerHost ) ) as IDesignerHost;
            if ( null != host && host.Loading )
                return;

            // Inside an assignment started here, a size equal to the last requested one means
            // nothing has changed.
            if ( this.isUpdatingDockAreaSize && currentSize == this.requestedDockAreaSize )
                return;

            if ( null != this.toolbarsManager )
                base.Font = this.toolbarsManager.MenuFont;

            // Floating areas let the floating window size itself instead.
            if ( DockedPosition.Floating == this.DockedPosition )
            {
                FloatingToolbarWindowBase floatingWindow = UltraToolbarsManager.FindFormHelper( this ) as FloatingToolbarWindowBase;
                if ( null != floatingWindow )
                    floatingWindow.SetWindowSize( );

                return;
            }

            bool isVertical = DockedPosition.Left == this.DockedPosition || DockedPosition.Right == this.DockedPosition;

            try
            {
                // Outermost status and measurements are recomputed inside a graphics caching
                // scope, closed in finally.
                this.isOutermostDockArea = DefaultableBoolean.Default;
                DrawUtility.BeginGraphicsCaching( );

                if ( this.IsRibbonVisibleInDockArea )
                    this.toolbarsManager.Ribbon.OnRibbonContainerResized( );

                // The extent stacks each part that shows: ribbon, MDI menu bar, navigation
                // toolbar, every row's height and padding, designer buttons, then resize border. A
                // ribbon of 120 and two rows of 26 with padding 2 give 176 before the border.
                int extent = 0;

                if ( this.IsRibbonVisibleInDockArea )
                    extent += this.toolbarsManager.Ribbon.Metrics.GetRibbonHeight( this.IsAutoHideRibbon );

                if ( this.IsMdiParentMenuBarInDockArea )
                    extent += this.toolbarsManager.MdiParentMainMenuBar.Height;

                if ( this.IsNavigationToolbarVisibleInDockArea )
                {
                    if ( null != this.toolbarsManager && this.toolbarsManager.HasNavigationToolbar && DockedPosition.Top == this.DockedPosition )
                    {
                        // The navigation toolbar fits its tools to the client width less 20 pixels
                        // before its height is read.
                        int availableWidth = this.ClientAreaRect.Width - 20;
                        manager.NavigationToolbar.AdjustToolWidths( availableWidth );
                    }

                    extent += this.toolbarsManager.NavigationToolbar.Height;
                }

                if ( null != this.toolbarsManager && !this.toolbarsManager.HideToolbarsResolved )
                {
                    foreach ( DockRow dockRow in this.DockRows )
                    {
                        if ( null == dockRow )
                            continue;

                        dockRow.CalculateMetrics( );
                        extent += dockRow.CachedLogicalHeight + dockRow.Padding;
                    }

                    if ( this.DisplayDesignerButtons )
                        extent += Math.Max( this.toolbarsManager.NewToolbarButtonSize.Height, this.toolbarsManager.ShowRibbonButtonSize.Height );
                }

                // A side area or a bottom area that holds the resize area adds the border width; a
                // top area adds none. Otherwise a nonzero initial extent is kept while still
                // outermost on a rounded form, or when there is no manager.
                int resizeAreaExtent = 0;
                if ( this.ContainsResizingArea )
                {
                    if ( isVertical )
                        resizeAreaExtent = this.toolbarsManager.RoundedFormBorderWidth;
                    else if ( DockedPosition.Bottom == this.DockedPosition && this.toolbarsManager.ShouldIncludeResizeArea( DockedPosition.Bottom ) )
                        resizeAreaExtent = this.toolbarsManager.RoundedFormBorderWidth;
                }
                else if ( null == this.toolbarsManager
                    || 0 != this.initialResizeAreaExtent && this.toolbarsManager.IsFormRounded
                        && this.toolbarsManager.ShouldIncludeResizeArea( this.DockedPosition ) && this.IsOutermostDockArea )
                {
                    resizeAreaExtent = this.InitialResizeAreaExtent;
                }

                // The chosen extent is written back, so a zero result clears the initial extent
                // for later refreshes.
                this.initialResizeAreaExtent = resizeAreaExtent;
                extent += resizeAreaExtent;

                // Only the extent across the docking axis is changed; the other dimension passes
                // through.
                this.requestedDockAreaSize = isVertical ? new Size( extent, currentSize.Height ) : new Size( currentSize.Width, extent );

                if ( isVertical )
                    currentSize.Width = extent;
                else
                    currentSize.Height = extent;
            }
            finally
            {
                DrawUtility.EndGraphicsCaching( );
            }
        }

        #endregion // RefreshDockAreaSize

        #region SetDockAreaColorProps
        internal void SetDockAreaColorProps()
        {
			UltraToolbarsManager mgr = this.toolbarsManager;
			if ( null == mgr )
				return;

			// Back and fore colors are resolved from the manager's appearance chain for this area.
			AppearanceData appearance = new AppearanceData( );
            AppearancePropFlags requestedPropsLocal = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor;

            mgr.ResolveDockAreaAppearance(this, ref appearance, ref requestedPropsLocal);

            if ( DockedPosition.Floating == this.dockedPosition )
            {
				// A floating area with a fully transparent back color falls back to the system
				// control color, except for a popup control container host.
				if ( appearance.BackColor.A == 0 && ! this.IsControlContainerHostForPopupMenu )
					appearance.BackColor = SystemColors.Control;
			}

			Color backColor = appearance.BackColor;
			// With a glass region, alpha is stripped from the back color, keeping only its red,
			// green and blue.
			if ( backColor.A < 255 && ( (ISupportGlass)this ).HasTransparentRegion )
                backColor = Color.FromArgb( backColor.R, backColor.G, backColor.B );

            this.BackColor = backColor;
            this.ForeColor = appearance.ForeColor;

			this.AlphaBlendMode = mgr.AlphaBlendMode;
        }
        #endregion //SetDockAreaColorProps

        #region IDockingArea Implementation

        int Infragistics.Win.UltraWinDock.IDockingArea.PriorityLevel
        {
            get
            {
                // Higher levels dock further outside: top areas use 650, bottom 500 and side areas
                // 400.
                switch ( this.dockedPosition )
                {
                    case DockedPosition.Top:
                        return 650;
                    case DockedPosition.Bottom:
                        return 500;
                    default:
                        return 400;
                }
            }
        }

        #endregion // IDockingArea Implementation

        #region IValidatorClient Implementation

        bool IValidatorClient.IsValidatorSupported
        {
            // The area reports itself as supporting validators.
            get { return true; }
        }

        #endregion // IValidatorClient Implementation

        #region ISupportGlass Implemenation

        bool ISupportGlass.HasTransparentRegion
        {
            // A region exists only after UpdateTransparentRegion found a non-empty glass
            // rectangle.
            get { return this.transparentRegion != null; }
        }

        Region ISupportGlass.TransparentRegion
        {
            get { return this.transparentRegion; }
        }

        /// <summary>
        /// The glass region is rebuilt from the current layout and cleared when glass is off or the
        /// rectangle is empty. An existing region is disposed before it is replaced.
        /// </summary>
        void ISupportGlass.UpdateTransparentRegion( )
        {
            if ( null == this.toolbarsManager || ! this.toolbarsManager.IsGlassSupportedResolved
                || null == this.ControlUIElement )
            {
                this.ClearTransparentRegion( );
                return;
            }

            Rectangle r = this.CalculateGlassRect( );
            this.ClearTransparentRegion( );
            if ( r != Rectangle.Empty )
                this.transparentRegion = new Region( r );
            else
                this.ClearTransparentRegion( );
        }

		internal Rectangle CalculateGlassRect( )
		{
			// Glass applies only to areas docked within a Form with a main element, and never with
			// the Office2013 style.
			if ( null == this.toolbarsManager || null == this.toolbarsManager.DockWithinContainer
				|| null == this.ControlElement || ! ( this.toolbarsManager.DockWithinContainer is Form ) )
				return Rectangle.Empty;

			if ( this.toolbarsManager.StyleResolved == ToolbarStyle.Office2013 )
				return Rectangle.Empty;

            Rectangle rt = Rectangle.Empty;
            // The rectangle is in the parent's coordinates, based on the control's bounds.
            Rectangle formRect = this.ControlElement.Control.Bounds;
			FormDisplayStyle formDisplayStyle = this.toolbarsManager.FormDisplayStyleResolved;
            // An area hosting a visible ribbon covers the caption height, plus the tab item area
            // for the Office2010 style when tabs show.
            if ( this.toolbarsManager.HasRibbon && this.toolbarsManager.Ribbon.VisibleResolved 
				&& null != this.toolbarsManager.Ribbon.RibbonContainer 
				&& this == this.toolbarsManager.Ribbon.RibbonContainer
				&& ToolbarsManagerUtilities.ShouldToolbarsManagerRenderCustomGlassArea( formDisplayStyle ) )
            {
                int captionAreaHeight = this.toolbarsManager.Ribbon.Metrics.CaptionAreaHeight;
                rt = new Rectangle( formRect.X, formRect.Y, formRect.Width, captionAreaHeight );

				// With the Office 2010 style the glass includes the tab item area.
				// 
				if ( ToolbarStyle.Office2010 == this.toolbarsManager.StyleResolved 
					&& this.ToolbarsManager.Ribbon.IsTabAreaVisible )
					rt.Height += this.toolbarsManager.Ribbon.Metrics.TabItemAreaElementHeight ;
            }
            // Also account for the navigation toolbar.
            // 
            else if ( this.toolbarsManager.HasNavigationToolbar && this.toolbarsManager.NavigationToolbar.VisibleResolved 
				&& this == this.toolbarsManager.NavigationToolbar.NavigationToolbarContainer )
            {
                // An area hosting the navigation toolbar covers its height, plus the caption
                // height when custom glass is drawn.
                int heightToBeExtendedNCArea = this.toolbarsManager.NavigationToolbar.Height;

                if ( ToolbarsManagerUtilities.ShouldToolbarsManagerRenderCustomGlassArea( formDisplayStyle ) )
                {
                    int captionAreaHeight = this.toolbarsManager.Ribbon.Metrics.CaptionAreaHeight;
                    heightToBeExtendedNCArea += captionAreaHeight;
                }

                rt = new Rectangle( formRect.X, formRect.Y, formRect.Width, heightToBeExtendedNCArea );
            }
			else if ( ToolbarsManagerUtilities.ShouldToolbarsManagerRenderCustomGlassArea( formDisplayStyle ) 
				&& this.Dock == DockStyle.Top )
			{
				// Any other top area covers the caption height when custom glass is drawn.
				int captionAreaHeight = this.toolbarsManager.Ribbon.Metrics.CaptionAreaHeight;
				rt = new Rectangle( formRect.X, formRect.Y, formRect.Width, captionAreaHeight );
			}

            return rt;
        }

        #endregion // ISupportGlass Implemenation

		#region OnTouchProviderRegistrationChanged

		/// <summary>
		/// Called when the control is registered or unregistered with the ultratouchprovider object.
		/// </summary>
		/// <param name="touchProvider">UltraTouchProvider object</param>
		/// <param name="touchProviderListVersion">Touch provider list version number.
		/// Incremented when the list of controls registered with ultratouchprovider object provider is changed.
		/// </param>
		protected internal override void OnTouchProviderRegistrationChanged( Infragistics.Win.Touch.ITouchProvider touchProvider,
			int touchProviderListVersion )
		{
			// Registration and state changes make the manager re-evaluate touch mode before the
			// base handles them.
			this.toolbarsManager.OnTouchModeChanged( );

			base.OnTouchProviderRegistrationChanged( touchProvider, touchProviderListVersion );
		}

		#endregion // OnTouchProviderRegistrationChanged
        
		#region OnTouchProviderStateChange

		/// <summary>
		/// Called when the state of the touch provider associated with this control has changed.
		/// </summary>
		/// <param name="invalidate">Specifies whether the control is invalidated if it was/is in touch mode.</param>
		protected internal override void OnTouchProviderStateChange( bool invalidate )
		{
			this.toolbarsManager.OnTouchModeChanged( );

			base.OnTouchProviderStateChange( invalidate );
		}

		#endregion // OnTouchProviderStateChange

		#region EventManager

		private ToolbarsEventManager EventManager
		{
			get
			{
				// Null while no manager is assigned.
				if ( null != this.toolbarsManager )
					return this.toolbarsManager.EventManager;

				return null;
			}
		}

		#endregion // EventManager

		#region GesturesEnabledResolved

		internal bool GesturesEnabledResolved
		{
			get
			{
				if ( null == this.toolbarsManager )
					return false;

				return this.toolbarsManager.GesturesEnabledResolved;
			}
		}

		#endregion // GesturesEnabledResolved
        
		#region OnZoomGesture

		/// <summary>
		/// Called when the user performs a zoom gesture.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected internal override void OnZoomGesture( Infragistics.Win.Touch.ZoomGestureEventArgs e )
		{
			// Each gesture event is raised to listeners only when the manager's event manager has
			// it enabled.
			if ( this.EventManager.IsEnabled( ToolbarEventIds.ZoomGesture ) )
				base.OnZoomGesture( e );
		}

		#endregion // OnZoomGesture

		#region OnTwoFingerTapGesture

		/// <summary>
		/// Called when the user performs a two finger tap gesture.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected internal override void OnTwoFingerTapGesture( Infragistics.Win.Touch.TwoFingerTapGestureEventArgs e )
		{
			if ( this.EventManager.IsEnabled( ToolbarEventIds.TwoFingerTapGesture ) )
				base.OnTwoFingerTapGesture( e );
		}

		#endregion // OnTwoFingerTapGesture

		#region OnRotateGesture

		/// <summary>
		/// Called when the user performs a rotation gesture.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected internal override void OnRotateGesture( Infragistics.Win.Touch.RotateGestureEventArgs e )
		{
			if ( this.EventManager.IsEnabled( ToolbarEventIds.RotateGesture ) )
				base.OnRotateGesture( e );
		}

		#endregion // OnRotateGesture

		#region OnPressAndHoldGesture

		/// <summary>
		/// Called when the user performs a press and hold gesture.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected internal override void OnPressAndHoldGesture( Infragistics.Win.Touch.PressAndHoldGestureEventArgs e )
		{
			if ( this.EventManager.IsEnabled( ToolbarEventIds.PressAndHoldGesture ) )
				base.OnPressAndHoldGesture( e );
		}

		#endregion // OnPressAndHoldGesture

		#region OnPressAndTapGesture

		/// <summary>
		/// Called when the user performs a press and tap gesture.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected internal override void OnPressAndTapGesture( Infragistics.Win.Touch.PressAndTapGestureEventArgs e )
		{
			if ( this.EventManager.IsEnabled( ToolbarEventIds.PressAndTapGesture ) )
				base.OnPressAndTapGesture( e );
		}

		#endregion // OnPressAndTapGesture

		#region RaiseGestureEventInternal

		internal void RaiseGestureEventInternal( Infragistics.Win.Touch.GestureEventIds eventId, EventArgs eventArgs )
		{
			// Dispatches a gesture raised through IGestureConsumer to the matching handler;
			// unknown ids are ignored.
			switch ( eventId )
			{
				case Infragistics.Win.Touch.GestureEventIds.GestureQueryStatus:
					this.OnGestureQueryStatus( eventArgs as Infragistics.Win.Touch.GestureQueryStatusEventArgs );
					break;
				case Infragistics.Win.Touch.GestureEventIds.GestureStarting:
					this.OnGestureStarting( eventArgs as Infragistics.Win.Touch.GestureStartingEventArgs );
					break;
				case Infragistics.Win.Touch.GestureEventIds.GestureCompleted:
					this.OnGestureCompleted( eventArgs as Infragistics.Win.Touch.GestureCompletedEventArgs );
					break;
				case Infragistics.Win.Touch.GestureEventIds.PanGesture:
					this.OnPanGesture( eventArgs as Infragistics.Win.Touch.PanGestureEventArgs );
					break;
				case Infragistics.Win.Touch.GestureEventIds.ZoomGesture:
					this.OnZoomGesture( eventArgs as Infragistics.Win.Touch.ZoomGestureEventArgs );
					break;
				case Infragistics.Win.Touch.GestureEventIds.RotateGesture:
					this.OnRotateGesture( eventArgs as Infragistics.Win.Touch.RotateGestureEventArgs );
					break;
				case Infragistics.Win.Touch.GestureEventIds.PressAndTapGesture:
					this.OnPressAndTapGesture( eventArgs as Infragistics.Win.Touch.PressAndTapGestureEventArgs );
					break;
				case Infragistics.Win.Touch.GestureEventIds.TwoFingerTapGesture:
					this.OnTwoFingerTapGesture( eventArgs as Infragistics.Win.Touch.TwoFingerTapGestureEventArgs );
					break;
				case Infragistics.Win.Touch.GestureEventIds.PressAndHoldGesture:
					this.OnPressAndHoldGesture( eventArgs as Infragistics.Win.Touch.PressAndHoldGestureEventArgs );
					break;
			}
		}

		#endregion // RaiseGestureEventInternal

		#region IGestureConsumer Members

		#region ConvertItemsToScrollUnits

		int Infragistics.Win.Touch.IGestureConsumer.ConvertItemsToScrollUnits( UIElement containerElement, System.Windows.Forms.Orientation orientation, int items )
		{
			// Conversion, gesture information, drag selection and panning queries are delegated to
			// the shared gesture helper; press and hold and gesture start also pass the manager.
			return GestureConsumer.ConvertItemsToScrollUnits( containerElement, orientation, items );
		}

		#endregion ConvertItemsToScrollUnits

		#region ConvertPixelsToScrollUnits

		int Infragistics.Win.Touch.IGestureConsumer.ConvertPixelsToScrollUnits( UIElement containerElement, System.Windows.Forms.Orientation orientation, int pixels )
		{
			return GestureConsumer.ConvertPixelsToScrollUnits( containerElement, orientation, pixels );
		}

		#endregion ConvertPixelsToScrollUnits

		#region GetGestureInfo

		Infragistics.Win.Touch.GestureInfo Infragistics.Win.Touch.IGestureConsumer.GetGestureInfo( Point clientPos )
		{
			return GestureConsumer.GetGestureInfo( this, clientPos );
		}

		#endregion GetGestureInfo

		#region StartDragSelection

		bool Infragistics.Win.Touch.IGestureConsumer.StartDragSelection( UIElement containerElement, Keys modifierKeys, out IEnumerable<Infragistics.Shared.ISelectableItem> initialSelection, out Type selectableItemType )
		{
			return GestureConsumer.StartDragSelection( containerElement, modifierKeys,
				out initialSelection, out selectableItemType );
		}

		#endregion StartDragSelection

        #region GesturesEnabled

        bool Infragistics.Win.Touch.IGestureConsumer.GesturesEnabled
        {
            // Gestures need both the control enabled and the manager's gesture setting.
            get { return base.Enabled && this.GesturesEnabledResolved; }
        }

        #endregion GesturesEnabled
        
		#region SupportsPressAndHold

		bool Infragistics.Win.Touch.IGestureConsumer.SupportsPressAndHold( Point clientPos )
		{
			return GestureConsumer.SupportsPressAndHold( this.toolbarsManager, clientPos );
        }

		#endregion // SupportsPressAndHold

		#region GetSupportedPanningActions

		Infragistics.Win.SupportedPanningActions Infragistics.Win.Touch.IGestureConsumer.GetSupportedPanningActions( Infragistics.Win.UIElement containerElement, Point clientPos )
		{
			return GestureConsumer.GetSupportedPanningActions( containerElement, clientPos );
		}

		#endregion GetSupportedPanningActions

		#region PerformDefaultAction

		bool Infragistics.Win.Touch.IGestureConsumer.PerformDefaultAction( Infragistics.Win.Touch.GestureEventArgs eventArgs )
		{
			return GestureConsumer.PerformDefaultAction( eventArgs );
		}

		#endregion PerformDefaultAction

		#region StartGesture

		void Infragistics.Win.Touch.IGestureConsumer.StartGesture( Infragistics.Win.Touch.Gesture gesture )
		{
			GestureConsumer.StartGesture( this.toolbarsManager, gesture );
		}

		#endregion StartGesture

		#region RaiseEvent

		void Infragistics.Win.Touch.IGestureConsumer.RaiseEvent( Infragistics.Win.Touch.GestureEventIds eventId, EventArgs eventArgs )
		{
			this.RaiseGestureEventInternal( eventId, eventArgs );
		}

		#endregion RaiseEvent

		#endregion // IGestureConsumer Members
        
		#region OnGestureQueryStatus

		/// <summary>
		/// Called when the gesture status is queried.
		/// </summary>
		/// <param name="e">The event arguments</param>
		protected internal override void OnGestureQueryStatus( Infragistics.Win.Touch.GestureQueryStatusEventArgs e )
		{
			// Status queries begin with no gesture area.
			this.CurrentGestureArea = GestureAreaType.None;

			if ( this.EventManager.IsEnabled( ToolbarEventIds.GestureQueryStatus ) )
				base.OnGestureQueryStatus( e );
		}

		#endregion // OnGestureQueryStatus

		#region OnGestureStarting

		/// <summary>
		/// Called when a gesture is recognized and is about to start.
		/// </summary>
		/// <param name="e"></param>
		protected internal override void OnGestureStarting( Infragistics.Win.Touch.GestureStartingEventArgs e )
		{
			// The event is raised first. With gestures enabled, earlier state is cleared and the
			// area under the touch is looked up, which also sets the gesture area.
			if ( this.EventManager.IsEnabled( ToolbarEventIds.GestureStarting ) )
				base.OnGestureStarting( e );

			if ( ! ( (Infragistics.Win.Touch.IGestureConsumer)this ).GesturesEnabled )
				return;

			this.prevTouchPoint = null;
			this.CurrentGestureArea = GestureAreaType.None;
			this.gestureContext = null;

			if ( null != this.GetGestureContainerUIElement( e.Location, true ) )
			{
				// The start is stored in screen coordinates so DoTouchScroll deltas stay valid
				// while the area scrolls.
				this.prevTouchPoint = this.PointToScreen( e.Location );

				// Don't close all popups if the current popup is either the backstage or the popup that hosts this dock area.
				// 
				if ( ! ( this.toolbarsManager.CurrentPopupControl is BackStageViewControl )
					&& this.toolbarsManager.CurrentPopupControl != this.Parent )
					this.toolbarsManager.PopupManager.CloseAllPopups( );
			}
		}

		#endregion // OnGestureStarting

		#region OnGestureCompleted

		/// <summary>
		/// Called when a gesture is finished.
		/// </summary>
		/// <param name="e"></param>
		protected internal override void OnGestureCompleted( Infragistics.Win.Touch.GestureCompletedEventArgs e )
		{
			// Completion clears the gesture area and context, which clears GestureInProgress on
			// the manager.
			this.CurrentGestureArea = GestureAreaType.None;
			this.gestureContext = null;

			if ( this.EventManager.IsEnabled( ToolbarEventIds.GestureCompleted ) )
				base.OnGestureCompleted( e );
		}

		#endregion // OnGestureCompleted

		#region OnPanGesture

		/// <summary>
		/// Called when the user performs a pan gesture.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected internal override void OnPanGesture( Infragistics.Win.Touch.PanGestureEventArgs e )
		{
			// Listeners run first; a handled event skips the built-in scrolling.
			if ( this.EventManager.IsEnabled( ToolbarEventIds.PanGesture ) )
				base.OnPanGesture( e );

			if ( e.Handled )
				return;

			if ( ! ( (Infragistics.Win.Touch.IGestureConsumer)this ).GesturesEnabled )
				return;

			this.DoTouchScroll( e );
		}

        #endregion // OnPanGesture

		#region GetGestureContainerUIElement

		internal UIElement GetGestureContainerUIElement( Point location, bool startingGesture )
		{
			if ( null == this.mainElement )
				return null;

			// Areas are tried in order: gallery preview, ribbon pager, backstage. Only when
			// starting a gesture are the gesture area and context recorded; later calls just
			// return the element.
			UIElement mouseElem = this.mainElement.ElementFromPoint( location );

			if ( null != mouseElem )
			{
				// Figure out which area we are dealing with.

				UIElement parentElem = mouseElem.GetAncestor( typeof( GalleryPreviewItemAreaUIElement ) );
				if ( null != parentElem )
				{
					if ( startingGesture )
					{
						this.CurrentGestureArea = GestureAreaType.GalleryPreviewArea;
						this.gestureContext = parentElem.GetContext( );
					}

					return parentElem;
				}

				parentElem = mouseElem.GetAncestor( typeof( RibbonPagerAreaUIElement ) );
				if ( null != parentElem )
				{
					// Within a tab page it's the group area, otherwise the tab item area.
					//
					if ( startingGesture )
					{
						// A pager inside a tab page scrolls groups; any other pager scrolls tab
						// items.
						if ( null != parentElem.GetAncestor( typeof( RibbonTabPageUIElement ) ) )
							this.CurrentGestureArea = GestureAreaType.RibbonGroupArea;
						else
							this.CurrentGestureArea = GestureAreaType.RibbonTabItemArea;
					}

					return parentElem;
				}

				parentElem = mouseElem.GetAncestor( typeof( BackStageMainUIElement ) );
				if ( null != parentElem )
				{
					if ( startingGesture )
						this.CurrentGestureArea = GestureAreaType.BackStage;

					return parentElem;
				}
			}

			// No matching area clears the gesture state when starting.
			if ( startingGesture )
			{
				this.CurrentGestureArea = GestureAreaType.None;
				this.gestureContext = null;
			}
			
			return null;
		}

		private UIElement GetGestureContainerUIElement( GestureAreaType gestureArea )
		{
			// Finds the element again from the root at each pan step, so it stays valid after the
			// layout has been rebuilt. Areas other than the ribbon and gallery return null.
			if ( null == this.mainElement || GestureAreaType.None == gestureArea )
				return null;

			if ( null == this.toolbarsManager )
				return null;

			UIElement areaElem = null;

			switch ( gestureArea )
			{
				case GestureAreaType.RibbonTabItemArea:
				case GestureAreaType.RibbonGroupArea:
				case GestureAreaType.GalleryPreviewArea:
					// Ribbon and gallery areas are searched only when the ribbon shows here or the
					// area is a popup.
					if ( !this.IsRibbonVisibleInDockArea && false == this.isPopupArea )
						return null;

					UIElement rootElement = this.ControlUIElement;

					if ( null == rootElement )
						return null;

					switch ( gestureArea )
					{
						case GestureAreaType.RibbonGroupArea:
							UIElement tabPageUIElement = rootElement.GetDescendant( typeof( RibbonTabPageUIElement ) );
							if ( null == tabPageUIElement )
								return null;
								
							return tabPageUIElement.GetDescendant(typeof(RibbonPagerAreaUIElement));
							
						case GestureAreaType.RibbonTabItemArea:
							UIElement tabElem = rootElement.GetDescendant( typeof( RibbonTabItemAreaUIElement ) );
							if ( null == tabElem )
								return null;

							return tabElem.GetAncestor( typeof( RibbonPagerAreaUIElement ) );

						// The gallery element is matched by the context recorded when the gesture
						// started.
						case GestureAreaType.GalleryPreviewArea:
							return rootElement.GetDescendant( typeof( GalleryPreviewItemAreaUIElement ),
								this.gestureContext );
					}

					break;
			}

			return areaElem;
		}

		#endregion // GetGestureContainerUIElement

		#region CurrentGestureArea

		private GestureAreaType CurrentGestureArea
		{
			get { return this.currentGestureArea; }
			set
			{
				// Only real changes are applied; the manager's GestureInProgress is true for any
				// area other than None.
				if ( this.currentGestureArea != value )
				{
					this.currentGestureArea = value;

					if ( null != this.toolbarsManager )
						this.toolbarsManager.GestureInProgress = GestureAreaType.None != this.currentGestureArea;
				}
			}
		}

		#endregion // CurrentGestureArea

		#endregion // Methods

		#region GestureAreaType

		// Identifies the area that a gesture is being performed on.
		// 
		internal enum GestureAreaType
		{
			/// <summary>
			/// None means no gesture area is active.
			/// </summary>
			None = 0,
			RibbonTabItemArea = 1,
			RibbonGroupArea = 2,
			MenuArea = 3,
			GalleryPreviewArea = 4,
			BackStage = 5,
		}

		#endregion // GestureAreaType
	}
}
