/*
 * Draws and applies a rubber-band (lasso) selection over the items of an UltraListView, for both
 * mouse drags and touch pan gestures. A drag runs in a fixed order: OnDragStart (which calls
 * Initialize the first time), then repeated OnDragMove calls, then OnDragEnd, whose CleanUp resets
 * every field so the next drag starts fresh. Each move re-anchors the drag origin to the current
 * scroll offset and caches item bounds in container coordinates. It then marks the items whose
 * bounds intersect the lasso and pushes that set to the list view's selection manager. The nested
 * _GestureManager hooks the control's gesture events and decides once per gesture whether a finger
 * drag pans, selects, or is inertial, auto-scrolling when the finger leaves the client area.
 * GetSelectionRectElement and ResolveAppearance supply the element and colors used to paint the
 * rectangle.
 */
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Touch;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win.UltraWinListView
{
    internal class LassoSelectionManager : ISelectableItem
    {
        #region Constants

        /// <summary>
        /// Sentinel for "no drag in progress": OnDragStart compares initialDragOrigin with it to
        /// decide whether Initialize must run, and CleanUp writes it back at the end of each drag.
        /// </summary>
        private static readonly Point UninitializedPoint = new Point(-1, -1);

        #endregion Constants

        #region Statics

        /// <summary>
        /// Fill and border colors used by ResolveAppearance only when neither the styling role nor
        /// the caller's appearance already set a back color or border color.
        /// </summary>
        internal static readonly Color SelectionRectFillColor = Color.FromArgb(80, 128, 200);
        internal static readonly Color SelectionRectBorderColor = Color.FromArgb(51, 153, 255);

        /// <summary>
        /// Used to determine what percentage the lasso selection rectangle's
        /// BackColor's alpha level should be set to.
        /// </summary>
        internal const short SelectionRectFillColorOpacity = 96; // 96 / 255 == 0.37

        #endregion Statics

        #region Member variables

        /// <summary>
        /// Owning control; every scroll, metrics, element and selection call goes through it.
        /// </summary>
        private UltraListView listView;
        /// <summary>
        /// Set true by OnDragStart and false by CleanUp; OnDragMove ignores input while it is
        /// false, and mouse drags show the rectangle only while it is true.
        /// </summary>
        private bool isActive;
        /// <summary>
        /// Created on the first accepted call to GetSelectionRectElement and reused for all later
        /// calls; ClearSelectionRect empties its Rect.
        /// </summary>
        private LassoSelectionRectangleUIElement selectionRectElement;
        /// <summary>
        /// Cache of item bounds in scrolled container coordinates, created by SelectItems and
        /// filled through GetItemBounds. Items that scroll out of view keep their entry, so they
        /// are still tested against the lasso on later moves.
        /// </summary>
        private Dictionary<UltraListViewItem, Rectangle> itemBoundsList;
        /// <summary>
        /// Set of items the lasso currently wants selected (values are unused nulls); SelectItems
        /// rebuilds it incrementally and hands its keys to SelectRange.
        /// </summary>
        private Dictionary<UltraListViewItem, Object> selectedItemList;
        /// <summary>
        /// Selection captured by Initialize when Ctrl was held and something was selected; CleanUp
        /// restores it when the drag is canceled.
        /// </summary>
        private Dictionary<UltraListViewItem, Object> selectedItemsSnapshot;
        /// <summary>
        /// The items that were selected before a Ctrl-drag. The bool records whether the item
        /// intersected the lasso on the previous pass, and SelectItems inverts the lasso's effect
        /// on these items.
        /// </summary>
        private Dictionary<UltraListViewItem, bool> specialItemList;
        /// <summary>
        /// Cached result of MainColumnLeft; null until first computed and reset to null by CleanUp
        /// so column width changes are picked up on the next drag.
        /// </summary>
        private int? mainColumnLeft;

        /// <summary>
        /// Client point where the drag began, valid for the scroll position saved in
        /// initialScrollPosition.
        /// </summary>
        private Point initialDragOrigin = UninitializedPoint;
        /// <summary>
        /// initialDragOrigin shifted by the scroll change since the drag began, so the lasso anchor
        /// moves with the content; rewritten by TranslateCoordinates on each move.
        /// </summary>
        private Point dragOrigin = UninitializedPoint;
        /// <summary>
        /// Latest client point of the mouse or finger; with DragOrigin it spans the lasso.
        /// </summary>
        private Point cursorPosition = Point.Empty;
        private Point initialScrollPosition = Point.Empty;

        private Rectangle containerArea = Rectangle.Empty;

        /// <summary>
        /// Created lazily by the GestureManager property or CreateGestureManager; constructing it
        /// subscribes to the list view's gesture events.
        /// </summary>
        private _GestureManager gestureManager;
        /// <summary>
        /// True while the current drag came from a touch gesture; it makes rectangle visibility
        /// follow the gesture state instead of isActive.
        /// </summary>
        private bool isGestureActive;

        #endregion Member variables

        #region Constructor

        internal LassoSelectionManager(UltraListView listView)
        {
            this.listView = listView;
        }

        #endregion Constructor

        #region Interface

        /// <summary>
        /// State machine for touch drags: it listens to the list view's gesture events, decides on
        /// the first movement past a small threshold whether the finger pans or lasso-selects, and
        /// auto-scrolls while a selecting finger is outside the client area.
        /// </summary>
        internal class _GestureManager
        {
            /// <summary>
            /// Upper limit passed to GestureInfo.GetDragScrollTaper; the resulting taper is the
            /// number of pan events that must pass before the next auto-scroll step, so larger
            /// values scroll more slowly.
            /// </summary>
            const int MAX_DRAG_SCROLL_TAPER = 16;
            /// <summary>
            /// Inactive means no decision has been made yet; Pan leaves scrolling to the control;
            /// Select drives the lasso; Inertial covers pan events flagged as inertial after the
            /// finger lifts.
            /// </summary>
            internal enum State
            {
                Inactive,
                Pan,
                Select,
                Inertial,
            }

            /// <summary>
            /// Box centered on the gesture origin; Activate makes no decision while the finger
            /// stays inside it, that is within 8 pixels of the origin on both axes.
            /// </summary>
            internal static readonly Size DragSize = new Size(16, 16);

            #region Member variables

            private LassoSelectionManager selectionManager;
            private State state;
            /// <summary>
            /// Per-axis counts of pan events since the last auto-scroll step, stored in a Point for
            /// convenience; an axis resets to 0 whenever the finger is back inside the client area
            /// on that axis.
            /// </summary>
            private Point panGestureHitCount = Point.Empty;

            #endregion // Member variables

            #region Constructor

            internal _GestureManager(LassoSelectionManager selectionManager)
            {
                this.selectionManager = selectionManager;

                // Hook instance.  It will get detached when control is disposed.
                this.HookEvents(this.selectionManager.listView, true);
            }

            #endregion // Constructor

            #region Properties

            internal State MyState { get { return this.state; } }

            public bool IsSelectOrInertial { get { return this.state == State.Select || this.state == State.Inertial; } }

            public bool IsSelect { get { return this.state == State.Select; } }

            /// <summary>
            /// Null when no gesture is in progress, so callers can fall back to their own rule;
            /// true only in Select, because the default case is the only one left after Inactive,
            /// Pan and Inertial.
            /// </summary>
            public bool? ShowSelectionRect
            {
                get
                {
                    switch (this.state)
                    {
                        case State.Inactive:
                            return null;
                        case State.Pan:
                        case State.Inertial:
                            return false;
                        default:
                            return true;

                    }
                }
            }

            #endregion // Properties

            #region Methods

            /// <summary>
            /// Only a real change of state acts; leaving Select immediately clears the drawn lasso
            /// rectangle so a pan or inertial scroll doesn't leave a stale box on screen.
            /// </summary>
            private void SetState(State value)
            {
                if (value != this.state)
                {
                    this.state = value;

                    if (this.state != State.Select)
                        this.selectionManager.ClearSelectionRect();
                }
            }

            /// <summary>
            /// Handlers are always removed first, so hooking twice never subscribes twice, and a
            /// call with hook false simply unsubscribes.
            /// </summary>
            private void HookEvents(UltraListView listView, bool hook)
            {
                listView.GestureStarting -= this.listView_GestureStarting;
                listView.GestureCompleted -= this.listView_GestureCompleted;
                listView.PanGesture -= this.listView_PanGesture;
                listView.Disposed -= this.listView_Disposed;

                if (hook)
                {
                    listView.GestureStarting += this.listView_GestureStarting;
                    listView.GestureCompleted += this.listView_GestureCompleted;
                    listView.PanGesture += this.listView_PanGesture;
                    listView.Disposed += this.listView_Disposed;
                }
            }

            #region GestureManager Event Handling

            /// <summary>
            /// Unhooks all four handlers when the control is disposed.
            /// </summary>
            private void listView_Disposed(object sender, EventArgs e)
            {
                var listView = sender as UltraListView;
                this.HookEvents(listView, false);
            }

            private void listView_PanGesture(object sender, PanGestureEventArgs e)
            {
                var listView = sender as UltraListView;
                // Once the gesture was decided as Pan or Inertial, events are left unhandled so
                // the control's own panning runs.
                if (this.state == State.Inertial || this.state == State.Pan)
                    return;

                if (e.Handled == false)
                {
                    // The first inertial event switches to Inertial and is consumed; all later pan
                    // events then return at the check above.
                    if (e.IsInertial)
                    {
                        this.SetState(State.Inertial);
                        e.Handled = true;
                        return;
                    }

                    // Auto-scroll while selecting: each event increments both counters. On an axis
                    // where the finger is past the client edge, GetTaper is positive and one small
                    // scroll step is taken once the counter exceeds it. For example, a taper of 3
                    // scrolls on every fourth event.
                    if (this.state == State.Select)
                    {
                        panGestureHitCount.X += 1;
                        panGestureHitCount.Y += 1;

                        Rectangle bounds = listView.GetClientArea(false);
                        int taperX = GetTaper(e.Location, bounds, Orientation.Horizontal);
                        int taperY = GetTaper(e.Location, bounds, Orientation.Vertical);
                        if (taperX > 0)
                        {
                            if (panGestureHitCount.X > taperX)
                            {
                                // A positive taper means the finger is outside the bounds
                                // horizontally, so X >= Left here means it is past the right edge
                                // (scroll forward); otherwise it is left of the left edge.
                                var dir = e.Location.X >= bounds.Left ? System.Windows.Forms.ScrollEventType.SmallIncrement : System.Windows.Forms.ScrollEventType.SmallDecrement;
                                listView.ScrollManager.Scroll(Orientation.Horizontal, dir);
                                panGestureHitCount.X = 0;
                            }
                        }
                        else
                        {
                            panGestureHitCount.X = 0;
                        }

                        if (taperY > 0)
                        {
                            // Same rule vertically: below the bottom edge scrolls down, above the
                            // top edge scrolls up.
                            if (panGestureHitCount.Y > taperY)
                            {
                                var dir = e.Location.Y >= bounds.Top ? System.Windows.Forms.ScrollEventType.SmallIncrement : System.Windows.Forms.ScrollEventType.SmallDecrement;
                                listView.ScrollManager.Scroll(Orientation.Vertical, dir);
                                panGestureHitCount.Y = 0;
                            }
                        }
                        else
                        {
                            panGestureHitCount.Y = 0;
                        }
                    }

                    // OnDragMove calls Activate, which may move the state out of Inactive, so the
                    // Handled result below must be read after this call.
                    this.selectionManager.OnDragMove(e.Location, true);

                    e.Handled = this.state == State.Select || this.state == State.Inertial;
                    // Resume default behaviors if we're not selecting. State may have changed in above statement.
                }
            }

            /// <summary>
            /// Ends the drag without canceling it, so the lasso's selection is kept; this runs when
            /// a gesture decision was made or when a gesture-started drag is still active.
            /// </summary>
            private void listView_GestureCompleted(object sender, GestureCompletedEventArgs e)
            {
                var listView = sender as UltraListView;

                if (this.state != State.Inactive || this.selectionManager.IsGestureActive)
                    this.selectionManager.OnDragEnd(false);
            }

            /// <summary>
            /// Begins a drag at the touch point unless another handler canceled the gesture or
            /// gestures are disabled; passing isGesture true makes OnDragStart keep the existing
            /// selection.
            /// </summary>
            private void listView_GestureStarting(object sender, GestureStartingEventArgs e)
            {
                var listView = sender as UltraListView;

                if (e.Cancel == false && listView.GesturesEnabledResolved)
                {
                    this.selectionManager.OnDragStart(e.Location, true);
                }
            }
            #endregion // GestureManager Event Handling

            #region Helpers

            /// <summary>
            /// Returns 0 while the point is inside or on the bounds on the given axis. Otherwise it
            /// returns GestureInfo's taper for the overshoot distance, relative to the primary
            /// screen's working-area size on that axis.
            /// </summary>
            static public int GetTaper(Point location, Rectangle containerBounds, Orientation orientation)
            {
                var distance = GetDistance(location, containerBounds, orientation);
                if (distance <= 0)
                    return 0; // No taper

                var screenSize = GetScreenSize(orientation);

                var rv = GestureInfo.GetDragScrollTaper(distance, screenSize, MAX_DRAG_SCROLL_TAPER);
                return rv;
            }

            /// <summary>
            /// Pixels by which the point lies outside the bounds on one axis, 0 inside or on an
            /// edge. With Left 0 and Right 200, X 230 gives 30 and X -10 gives 10.
            /// </summary>
            static private int GetDistance(Point location, Rectangle bounds, Orientation orientation)
            {
                int distance = 0;
                switch (orientation)
                {
                    case Orientation.Horizontal:
                        if (location.X < bounds.Left)
                            distance = bounds.Left - location.X;
                        else if (location.X > bounds.Right)
                            distance = location.X - bounds.Right;
                        break;

                    case Orientation.Vertical:
                        if (location.Y < bounds.Top)
                            distance = bounds.Top - location.Y;
                        else if (location.Y > bounds.Bottom)
                            distance = location.Y - bounds.Bottom;
                        break;
                }
                return distance;
            }

            /// <summary>
            /// Width or height of the primary screen's working area; if there is no primary screen,
            /// Rectangle.Empty yields 0.
            /// </summary>
            static private int GetScreenSize(Orientation orientation)
            {
                var screen = Screen.PrimaryScreen;
                var bounds = (screen == null) ? Rectangle.Empty : screen.WorkingArea;
                var rv = (orientation == Orientation.Horizontal) ? bounds.Width : bounds.Height;
                return rv;
            }

            #endregion // Helpers

            /// <summary>
            /// Called to activate the LassoSelectionManager gesture. If a finger drag movement from an origin point has moved a distance exceeding threshold in any direction, the gesture is activated.
            /// </summary>
            public bool Activate(UltraListView listView, Point origin, Point location)
            {
                // The decision is made once per gesture. Once the state is not Inactive, later
                // calls skip straight to the return and report whether the gesture selects, until
                // End resets it.
                if (this.state == State.Inactive)
                {
                    // Half of DragSize, so the 16x16 box is centered on the origin. For origin
                    // (100,100) the box spans 92..108 on each axis, and location (105,112) leaves
                    // it vertically only.
                    Size threshold = new Size(DragSize.Width / 2, DragSize.Height / 2);

                    Rectangle drect = new Rectangle(origin.X - threshold.Width, origin.Y - threshold.Height, DragSize.Width, DragSize.Height);
                    bool outX = location.X < drect.Left || location.X > drect.Right;
                    bool outY = location.Y < drect.Top || location.Y > drect.Bottom;

                    if (outX == false && outY == false)
                        return false;

                    var verticalScroll = listView.ScrollManager.CanScroll(Orientation.Vertical);
                    var horizontalScroll = listView.ScrollManager.CanScroll(Orientation.Horizontal);
                    // With both scrollbars, a horizontal break-out selects and a purely vertical
                    // one pans. With one scrollbar, moving along that scrollable axis pans. In
                    // every other case the gesture selects; for example, with only vertical
                    // scrolling, (105,112) pans while (112,100) selects.
                    if (verticalScroll && horizontalScroll)
                        this.SetState(outX ? State.Select : State.Pan);
                    else if ((verticalScroll && outY) ||
                             (horizontalScroll && outX))
                        this.SetState(State.Pan);
                    else
                        this.SetState(State.Select);
                }

                return this.state == State.Select;
            }

            /// <summary>
            /// Returns to Inactive, which through SetState also clears the lasso rectangle; CleanUp
            /// calls this at the end of every drag.
            /// </summary>
            public void End()
            {
                this.SetState(State.Inactive);
            }

            #endregion // Methods
        }

        /// <summary>
        /// Creating the manager hooks the gesture events, so merely reading this property
        /// subscribes to them.
        /// </summary>
        private _GestureManager GestureManager
        {
            get
            {
                if (this.gestureManager == null)
                    this.gestureManager = new _GestureManager(this);

                return this.gestureManager;
            }
        }

        /// <summary>
        /// Creates the manager ahead of time so its GestureStarting handler is subscribed before
        /// the first gesture; the gesture path depends on those events.
        /// </summary>
        public void CreateGestureManager()
        {
            if (this.gestureManager == null)
                gestureManager = new _GestureManager(this);
        }

        /// <summary>
        /// Records the drag start, the current scroll position and, when Ctrl is held, a snapshot
        /// of the selection. The snapshot is used for cancel and for Ctrl-toggle handling. It
        /// returns true in every path shown, but OnDragStart still checks the result.
        /// </summary>
        public bool Initialize(Point cursorPosition)
        {
            // The container area is the rectangular region that holds the selected items.
            this.containerArea = new Rectangle(Point.Empty, this.listView.Metrics.ItemContainerSize);
            this.initialScrollPosition = this.listView.ScrollManager.ScrollPosition;

            this.initialDragOrigin = cursorPosition;
            this.DragOrigin = this.initialDragOrigin;
            this.cursorPosition = this.initialDragOrigin;

            Keys modifiers = Control.ModifierKeys;
            bool modifierKeyHeld = (modifiers & Keys.Control) == Keys.Control;
            if (modifierKeyHeld == true)
            {
                UltraListViewSelectedItemsCollection selectedItems = this.listView.SelectedItems;
                // With Ctrl held but nothing selected, both collections stay null, so cancel just
                // clears the selection and no items get toggle handling.
                this.selectedItemsSnapshot = selectedItems.Count > 0 ? new Dictionary<UltraListViewItem, Object>(selectedItems.Count) : null;
                this.specialItemList = selectedItems.Count > 0 ? new Dictionary<UltraListViewItem, bool>(selectedItems.Count) : null;

                if (this.selectedItemsSnapshot != null)
                {
                    foreach (var item in selectedItems)
                    {
                        this.selectedItemsSnapshot.Add(item, null);
                        // Starts each preselected item as "not intersecting", matching a lasso
                        // that has no size yet.
                        this.specialItemList.Add(item, false);
                    }
                }
            }
            else
            {
                this.selectedItemsSnapshot = null;
                this.specialItemList = null;
            }

            return true;
        }

        /// <summary>
        /// Mouse entry point: converts the screen cursor position to client coordinates and starts
        /// a non-gesture drag.
        /// </summary>
        public bool OnDragStart()
        {
            Point cursorPos = this.listView.PointToClient(Control.MousePosition);
            return OnDragStart(cursorPos, false);
        }

        public bool OnDragStart(Point clientPos, bool isGesture)
        {
            // Initialize runs only when no drag origin is recorded yet, so a caller that already
            // called Initialize with its own point keeps that origin.
            if (this.initialDragOrigin.Equals(UninitializedPoint))
            {
                bool hasInitialized = this.Initialize(clientPos);
                if (hasInitialized == false)
                    return false;
            }

            var selectedItems = listView.SelectedItems;
            var manager = listView.SelectionManager;

            // Check to see if we're in multi-select mode or not.
            var modifiers = Control.ModifierKeys;
            bool modifierKeyHeld = (modifiers & Keys.Control) == Keys.Control;
            // A plain mouse drag replaces the selection, so it is cleared first; gestures and
            // Ctrl-drags keep it so Ctrl-drag can toggle against it.
            if (isGesture == false && modifierKeyHeld == false && selectedItems.Count > 0)
            {
                // If we're not in multi-select mode, clear the entire selection.
                manager.ClearSelection();

                // If the selection could not be cleared,
                // cancel the drag operation.
                if (selectedItems.Count > 0)
                {
                    // Reverts everything Initialize set, so the next OnDragStart initializes
                    // again.
                    this.CleanUp(false);
                    return false;
                }
            }

            this.IsActive = true;
            this.isGestureActive = isGesture;
            return true;
        }

        public void OnDragMove(Point cursorPosition)
        {
            this.OnDragMove(cursorPosition, false);
        }

        /// <summary>
        /// Ignored unless a drag is active. For gestures, Activate first decides pan versus select;
        /// the lasso then follows the cursor, and items are only reselected for mouse drags or
        /// gestures in Select state, so panning never changes the selection.
        /// </summary>
        public void OnDragMove(Point cursorPosition, bool isGesture)
        {
            if (this.isActive == false)
                return;

            if (isGesture == true)
            {
                var gestureManager = GestureManager;
                gestureManager.Activate(this.listView, this.DragOrigin, cursorPosition);
            }

            this.TranslateCoordinates(cursorPosition);
            // Rebuilds the child elements without invalidating; the Refresh call below invalidates
            // and repaints the control in one step.
            this.DirtyControlElement(false, false);

            bool doSelectItems = !isGesture || this.GestureManager.MyState == _GestureManager.State.Select;
            if (doSelectItems)
                this.SelectItems();

            this.listView.Refresh();
        }

        /// <summary>
        /// Resets all drag state first and only then rebuilds, invalidates and synchronously
        /// repaints, so the repaint reflects the finished drag.
        /// </summary>
        public void OnDragEnd(bool canceled)
        {
            this.CleanUp(canceled);
            this.DirtyControlElement();
        }

        /// <summary>
        /// Invalidates, updates, and verifies the controls.  We call this once for every drag move because
        /// anything less than this results in a lasso selection box that does not keep up with user input.
        /// </summary>
        private void DirtyControlElement()
        {
            this.DirtyControlElement(true, true);
        }

        /// <summary>
        /// Invalidates, updates, and verifies the controls.  We call this once for every drag move because
        /// anything less than this results in a lasso selection box that does not keep up with user input.
        /// </summary>
        private void DirtyControlElement(bool invalidate, bool update)
        {
            UltraListViewUIElement mainElement = this.listView.UIElement;
            mainElement.DirtyChildElements(false);
            mainElement.VerifyChildElements(true);
            if (invalidate)
                this.listView.Invalidate();

            if (update)
                this.listView.Update();
        }

        /// <summary>
        /// Overload that leaves the element's Rect untouched while no lasso is showing.
        /// </summary>
        public LassoSelectionRectangleUIElement GetSelectionRectElement(UIElement parent)
        {
            return this.GetSelectionRectElement(parent, Rectangle.Empty);
        }

        /// <summary>
        /// Only item-container and group-container parents get the element; others get null. The
        /// element is built with the first accepted parent and reused afterwards. While the lasso
        /// is shown, its Rect is the lasso in client coordinates. Otherwise it takes
        /// boundsWhenInactive if that is not empty, and keeps its previous Rect if it is.
        /// </summary>
        public LassoSelectionRectangleUIElement GetSelectionRectElement(UIElement parent, Rectangle boundsWhenInactive)
        {
            if (parent == null)
                return null;

            if (parent is UltraListViewItemContainerUIElement == false && parent is UltraListViewGroupContainerUIElement == false)
                return null;

            if (this.selectionRectElement == null)
                this.selectionRectElement = new LassoSelectionRectangleUIElement(parent);

            bool showRect = false;
            // Gesture drags show the rectangle only in Select state; mouse drags show it whenever
            // a drag is active.
            if (gestureManager != null && isGestureActive == true)
                showRect = gestureManager.IsSelect;
            else
                showRect = this.isActive;

            if (showRect)
            {
                parent.RectInsideBorders.Inflate(-1, -1);
                Rectangle lassoBounds = this.GetLassoBounds(false);
                this.selectionRectElement.Rect = lassoBounds;
            }
            else if (boundsWhenInactive.IsEmpty == false)
            {
                this.selectionRectElement.Rect = boundsWhenInactive;
            }

            return this.selectionRectElement;
        }


        /// <summary>
        /// Resolves the lasso role from application styling when the resolution order allows it.
        /// When the gesture manager reports Select, the role named
        /// "PanGestureDragSelectionRectangle" is resolved as well. Defaults then fill only the
        /// properties still requested and unset.
        /// </summary>
        public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraListViewRole role = this.listView.ComponentRole as UltraListViewRole;

            ResolutionOrderInfo order = role != null ? role.GetResolutionOrderInfo() : new ResolutionOrderInfo(ResolutionOrder.DefaultUI);
            UIRole styleRole = role != null ? role.GetRole((int)UltraListViewApplicationStylingRole.ListViewLassoSelectionRectangle) : null;
            RoleState state = RoleState.Normal;

            if (order.UseStyleBefore || order.UseStyleAfter)
            {
                ApplicationStylingUtilities.ResolveAppearance(styleRole, state, ref appearance, ref requestedProps);

                if (this.gestureManager != null)
                {
                    if (this.gestureManager.ShowSelectionRect.HasValue)
                    {
                        if (this.gestureManager.ShowSelectionRect.Value == true)
                        {
                            styleRole = role != null ? role.GetRole("PanGestureDragSelectionRectangle") : null;
                        }
                    }
                }

                if (styleRole != null)
                    ApplicationStylingUtilities.ResolveAppearance(styleRole, state, ref appearance, ref requestedProps);
            }

            // A styled back color whose own alpha is below 255 switches the defaults below to
            // Alpha.Transparent with a full alpha level instead of Alpha.UseAlphaLevel at
            // SelectionRectFillColorOpacity.
            bool backColorSet = appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && appearance.BackColor.IsEmpty == false;
            bool usePartialAlpha = backColorSet == true && appearance.BackColor.A < byte.MaxValue;

            if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor &&
                backColorSet == false)
            {
                appearance.BackColor = LassoSelectionManager.SelectionRectFillColor;
                // Each default clears its flag from requestedProps, marking that property as
                // resolved for the caller.
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }

            if ((requestedProps & AppearancePropFlags.BackColorAlpha) == AppearancePropFlags.BackColorAlpha &&
                        appearance.HasPropertyBeenSet(AppearancePropFlags.BackColorAlpha) == false)
            {
                appearance.BackColorAlpha = usePartialAlpha ? Alpha.Transparent : Alpha.UseAlphaLevel;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColorAlpha;
            }

            if ((requestedProps & AppearancePropFlags.AlphaLevel) == AppearancePropFlags.AlphaLevel &&
                        appearance.HasPropertyBeenSet(AppearancePropFlags.AlphaLevel) == false)
            {
                appearance.AlphaLevel = usePartialAlpha ? byte.MaxValue : SelectionRectFillColorOpacity;
                requestedProps = requestedProps & ~AppearancePropFlags.AlphaLevel;
            }

            if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor &&
                        appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) == false)
            {
                appearance.BorderColor = LassoSelectionManager.SelectionRectBorderColor;
                requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
            }
        }

        #endregion Interface

        #region Private/Internal

        /// <summary>
        /// Moves the anchor by the scroll change since the drag began. Starting at (50,80) with
        /// scroll (0,0), a scroll to (0,30) gives offset (0,-30) and origin (50,50), so the anchor
        /// stays on the same content. The cursor itself is kept as a raw client point.
        /// </summary>
        private void TranslateCoordinates(Point cursorPosition)
        {
            var currentScrollPos = this.listView.ScrollManager.ScrollPosition;
            Point scrollOffset = new Point(this.initialScrollPosition.X - currentScrollPos.X,
                                           this.initialScrollPosition.Y - currentScrollPos.Y);

            Point origin = this.initialDragOrigin;
            origin.Offset(scrollOffset);
            this.DragOrigin = origin;

            this.cursorPosition = cursorPosition;
        }

        /// <summary>
        /// On cancel, restores the Ctrl snapshot or, without one, clears the selection. The finally
        /// block resets every piece of drag state and ends the gesture even if the selection call
        /// throws.
        /// </summary>
        private void CleanUp(bool canceled)
        {
            try
            {
                if (canceled == true)
                {
                    if (this.selectedItemsSnapshot != null && this.selectedItemsSnapshot.Count > 0)
                    {
                        var itemArray = new List<UltraListViewItem>(this.selectedItemsSnapshot.Count);
                        foreach (var item in this.selectedItemsSnapshot)
                        {
                            itemArray.Add(item.Key);
                        }

                        this.listView.SelectionManager.SelectRange(itemArray.ToArray(), true, true);
                    }
                    else
                    {
                        this.listView.SelectionManager.ClearSelection();
                    }
                }
            }
            finally
            {
                this.IsActive = false;

                this.DragOrigin = UninitializedPoint;
                this.initialDragOrigin = UninitializedPoint;

                this.cursorPosition = Point.Empty;

                this.containerArea = Rectangle.Empty;
                this.selectedItemsSnapshot = null;
                this.itemBoundsList = null;
                this.selectedItemList = null;
                this.specialItemList = null;
                this.mainColumnLeft = null;

                this.isGestureActive = false;
                if (this.gestureManager != null)
                    this.gestureManager.End();
            }
        }

        /// <summary>
        /// Returns the cached bounds when present. Otherwise it computes them from the item's
        /// navigator location and a size that depends on the view. The result is stored only when a
        /// cache is supplied; with a null cache it is computed on every call.
        /// </summary>
        private static Rectangle GetItemBounds(UltraListView listView, UltraListViewItem item, Dictionary<UltraListViewItem, Rectangle> itemBoundsList)
        {
            if (itemBoundsList != null)
            {
                Rectangle rect = Rectangle.Empty;
                if (itemBoundsList.TryGetValue(item, out rect) == true)
                    return rect;
            }

            ItemNavigator itemNav = new ItemNavigator(item);
            Point topLeft = itemNav.Location;

            if (listView == null)
                return Rectangle.Empty;

            UltraListViewStyle viewStyle = listView.View;
            Size itemSize = Size.Empty;
            bool calculateWidth = false;
            Size itemContainerSize = listView.Metrics.ItemContainerSize;

            switch (viewStyle)
            {
                // Details: full container width with FullRowSelect, else the main column's width.
                // X is replaced by the main column's left offset so the bounds line up with that
                // column.
                case UltraListViewStyle.Details:
                    {
                        calculateWidth = listView.ViewSettingsDetails.FullRowSelect;
                        itemSize.Width = calculateWidth ? itemContainerSize.Width : listView.MainColumn.SettingsResolved.Width;
                        itemSize.Height = listView.ItemMetrics.ItemHeightList;

                        topLeft.X = listView.LassoSelectionManager.MainColumnLeft;
                        break;
                    }

                // List: a single-column list spans the container width; multi-column uses the list
                // column width.
                case UltraListViewStyle.List:
                    {
                        calculateWidth = listView.ViewSettingsList.MultiColumn == false;
                        itemSize.Width = calculateWidth ? itemContainerSize.Width : listView.ItemSettingsResolved.ColumnWidthList;
                        itemSize.Height = listView.ItemMetrics.ItemHeightList;
                        break;
                    }

                case UltraListViewStyle.Icons:
                case UltraListViewStyle.Tiles:
                case UltraListViewStyle.Thumbnails:
                    {
                        itemSize = listView.ItemSizeResolved;
                        break;
                    }
            }

            // Views not handled above leave the size empty, giving a zero-size rectangle at the
            // item's location.
            Rectangle rect2 = new Rectangle(topLeft, itemSize);
            if (itemBoundsList != null)
                itemBoundsList.Add(item, rect2);

            return rect2;
        }

        /// <summary>
        /// Computes the set of items the lasso covers and applies it. Bounds for items with current
        /// elements are added to the cache, then every cached item is tested against the lasso in
        /// container coordinates. Ctrl-preselected items have the result inverted, and the
        /// selection is replaced only if it differs.
        /// </summary>
        private void SelectItems()
        {
            if (this.itemBoundsList == null)
                this.itemBoundsList = new Dictionary<UltraListViewItem, Rectangle>();

            if (this.selectedItemList == null)
                this.selectedItemList = new Dictionary<UltraListViewItem, Object>();

            var items = this.ItemsInView;
            foreach (var item in items)
            {
                LassoSelectionManager.GetItemBounds(this.listView, item, this.itemBoundsList);
            }

            var modifierKeys = Control.ModifierKeys;
            var ctrlSelected = (modifierKeys & Keys.Control) == Keys.Control;

            // Absolute bounds are used because cached item bounds are in scrolled container
            // coordinates, not client coordinates.
            var lassoBounds = this.GetLassoBounds(true);

            // Work out the bounds for the selection area and the items in it.
            foreach (var kvp in this.itemBoundsList)
            {
                Rectangle itemBounds = kvp.Value;
                UltraListViewItem item = kvp.Key;

                bool intersects = lassoBounds.IntersectsWith(itemBounds);

                bool itemIncludedInSelected = this.selectedItemList.ContainsKey(item);

                // Adds items that newly intersect and removes items that stopped intersecting, so
                // unchanged items cost no dictionary work.
                bool itemCanBeSelected = !itemIncludedInSelected & intersects;
                bool itemCanBeDeSelected = itemIncludedInSelected && !intersects;

                // Handle special items - ctrl was held down and the item has been scrolled.
                if (this.specialItemList != null)
                {
                    bool itemWasIntersecting = false;
                    bool itemInList = this.specialItemList.TryGetValue(item, out itemWasIntersecting);
                    if (itemInList)
                    {
                        // With Ctrl released, an item whose intersection flips stops being special
                        // and follows the plain lasso rule. Otherwise its stored flag is
                        // overwritten with the current intersection.
                        if (ctrlSelected == false &&
                            intersects != itemWasIntersecting)
                        {
                            this.specialItemList.Remove(item); // It's not a special item anymore
                        }
                        else
                        {
                            this.specialItemList.Remove(item);
                            this.specialItemList.Add(item, intersects);
                        }
                    }
                }

                if (itemCanBeSelected == true)
                    this.selectedItemList.Add(item, null);
                else if (itemCanBeDeSelected == true)
                    this.selectedItemList.Remove(item);
            }

            // Special items - ctrl was held down and the item has been scrolled.
            if (this.specialItemList != null)
            {
                foreach (var kvp in this.specialItemList)
                {
                    UltraListViewItem item = kvp.Key;
                    bool itemInList = this.selectedItemList.ContainsKey(item);

                    Rectangle itemBounds = Rectangle.Empty;
                    bool itemIntersects = false;
                    if (this.itemBoundsList.TryGetValue(item, out itemBounds))
                        itemIntersects = lassoBounds.IntersectsWith(itemBounds);

                    // Inverts the lasso for preselected items: one outside the lasso is added back
                    // and stays selected, while one inside (already added by the first loop) is
                    // removed and becomes deselected. A special item without cached bounds counts
                    // as outside, so it stays selected.
                    if (itemInList && itemIntersects)
                        this.selectedItemList.Remove(item);
                    else if (!itemInList && !itemIntersects)
                        this.selectedItemList.Add(item, null);
                }
            }

            // Pre-check to see if there were any changes made to the list.
            var currentSelectedItems = this.listView.SelectedItems;
            // Despite its name, itemChanges ends up true only when the current selection already
            // equals the computed set (same count and every current item present). In that case
            // SelectRange is skipped.
            bool itemChanges = currentSelectedItems.Count == this.selectedItemList.Count;
            if (itemChanges == true)
            {
                foreach (var kvp in currentSelectedItems)
                {
                    if (this.selectedItemList.ContainsKey(kvp) == false)
                    {
                        itemChanges = false;
                        break;
                    }
                }
            }

            List<UltraListViewItem> items2 = new List<UltraListViewItem>();
            foreach (var kvp in this.selectedItemList)
            {
                items2.Add(kvp.Key);
            }

            if (itemChanges == false)
                this.listView.SelectionManager.SelectRange(items2.ToArray(), true, true);
        }

        /// <summary>
        /// Normalizes the two corners so width and height are never negative. Origin (100,50) with
        /// cursor (40,90) gives left 40, top 50, right 100, bottom 90, a 60x40 box. With absolute
        /// set, the box is shifted by the scroll position into container coordinates.
        /// </summary>
        private Rectangle GetLassoBounds(bool absolute)
        {
            Point origin = this.DragOrigin;
            Point cursor = this.CursorPosition;

            int left = origin.X <= cursor.X ? origin.X : cursor.X;
            int top = origin.Y <= cursor.Y ? origin.Y : cursor.Y;
            int right = cursor.X >= origin.X ? cursor.X : origin.X;
            int bottom = cursor.Y >= origin.Y ? cursor.Y : origin.Y;
            Rectangle lassoBounds = Rectangle.FromLTRB(left, top, right, bottom);

            if (absolute)
            {
                Point scrollPos = this.listView.ScrollManager.ScrollPosition;
                lassoBounds.X += scrollPos.X;
                lassoBounds.Y += scrollPos.Y;

                if (this.listView.View == UltraListViewStyle.Details)
                {
                    // In virtual mode the column header height may not 
                    // be accounted for in the scroll position.
                    lassoBounds.Y -= this.listView.Metrics.ColumnHeaderAreaHeight;
                }
            }

            return lassoBounds;
        }

        /// <summary>
        /// Returns early when the rectangle is already empty, so repeated state changes don't
        /// rebuild the elements again.
        /// </summary>
        internal void ClearSelectionRect()
        {
            if (this.selectionRectElement != null)
            {
                if (this.selectionRectElement.Rect.IsEmpty)
                    return;

                this.selectionRectElement.Rect = Rectangle.Empty;
                listView.UIElement.DirtyChildElements();
                listView.UIElement.VerifyChildElements();
            }
        }

        #endregion Private/Internal

        #region Properties

        #region Private

        private Point DragOrigin
        {
            get
            {
                return this.dragOrigin;
            }
            set
            {
                if (this.dragOrigin == value)
                    return;

                this.dragOrigin = value;
            }
        }

        private Point CursorPosition
        {
            get
            {
                return this.cursorPosition;
            }
        }

        #endregion Private

        #region Internal

        public bool IsActive
        {
            get
            {
                return this.isActive;
            }
            private set
            {
                if (value == this.isActive)
                    return;

                this.isActive = value;
            }
        }

        public bool IsGestureActive
        {
            get
            {
                return this.isGestureActive;
            }
        }

        public bool IsGestureSelectOrInertial
        {
            get
            {
                return this.gestureManager != null && this.gestureManager.IsSelectOrInertial;
            }
        }

        /// <summary>
        /// Takes the border style from the lasso styling role when the resolution order uses
        /// styling, and maps Default to Dotted.
        /// </summary>
        public UIElementBorderStyle SelectionRectangleBorderStyle
        {
            get
            {
                UltraListViewRole role = this.listView != null ? this.listView.ComponentRole as UltraListViewRole : null;

                UIRole uiRole = null;

                ResolutionOrderInfo orderInfo = role != null
                    ? role.GetResolutionOrderInfo()
                    : new ResolutionOrderInfo(ResolutionOrder.DefaultUI);

                if (role != null)
                    uiRole = role.GetRole((int)UltraListViewApplicationStylingRole.ListViewLassoSelectionRectangle);

                UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;

                // We only support the LassoSelectionRectangle styling role for now because nothing else
                // would make any sense.

                if (orderInfo.UseStyleBefore || orderInfo.UseStyleAfter)
                    borderStyle = uiRole.BorderStyle;

                return (borderStyle == UIElementBorderStyle.Default) ? UIElementBorderStyle.Dotted : borderStyle;
            }
        }

        #endregion Internal

        #endregion Properties

        #region Private Properties

        /// <summary>
        /// Collects the items that currently have UI elements by walking the element tree. With
        /// groups shown, this is the first item container found under each group element; without
        /// groups, the single item container. Items without elements are not returned, which is why
        /// SelectItems keeps their bounds cached.
        /// </summary>
        private List<UltraListViewItem> ItemsInView
        {
            get
            {
                UIElement mainElement = this.listView.UIElement;

                List<UltraListViewItemContainerUIElement> itemContainers = new List<UltraListViewItemContainerUIElement>();
                List<UltraListViewItem> items = new List<UltraListViewItem>();
                var groupsEnabled = this.listView.ShowGroupsResolved;
                if (groupsEnabled)
                {
                    // Traverse the list of groups to retrieve the item containers
                    var groupContainer = mainElement.GetDescendant(typeof(UltraListViewGroupContainerUIElement)) as UltraListViewGroupContainerUIElement;
                    foreach (UIElement child in groupContainer.ChildElements)
                    {
                        if (child is UltraListViewGroupUIElement)
                        {
                            UltraListViewItemContainerUIElement itemContainer = child.GetDescendant(typeof(UltraListViewItemContainerUIElement)) as UltraListViewItemContainerUIElement;
                            if (itemContainer != null)
                                itemContainers.Add(itemContainer);
                        }
                    }
                }
                else
                {
                    // Retrieve data from the item container
                    UltraListViewItemContainerUIElement itemContainer = mainElement.GetDescendant(typeof(UltraListViewItemContainerUIElement)) as UltraListViewItemContainerUIElement;
                    itemContainers.Add(itemContainer);
                }

                // Retrieve items from item containers
                foreach (var container in itemContainers)
                {
                    foreach (UIElement item in container.ChildElements)
                    {
                        var itemElem = item as UltraListViewItemUIElement;
                        if (itemElem != null)
                            items.Add(itemElem.Item);
                    }
                }

                return items;
            }
        }

        /// <summary>
        /// Sum of the widths of the visible columns before the main column: widths 120 and 80
        /// followed by the main column give 200. If the main column is not among them, all visible
        /// widths are summed. Cached until CleanUp.
        /// </summary>
        private int MainColumnLeft
        {
            get
            {
                if (this.mainColumnLeft == null)
                {
                    int left = 0;
                    VisibleColumnsCollection visCols = this.listView.VisibleColumns;
                    for (int i = 0, count = visCols.Count; i < count; i++)
                    {
                        var visCol = visCols[i];
                        if (visCol == this.listView.MainColumn)
                            break;

                        left += visCol.SettingsResolved.Width;
                    }

                    this.mainColumnLeft = left;
                }

                return this.mainColumnLeft.Value;
            }
        }

        #endregion // Private Properties

        #region ISelectableItem Members

        #region IsDraggable

        /// <summary>
        /// As a selectable item the manager is draggable and selectable, but never reports itself
        /// as selected and is not a tab stop.
        /// </summary>
        bool ISelectableItem.IsDraggable
        {
            get { return true; }
        }

        #endregion // IsDraggable

        #region IsSelectable

        bool ISelectableItem.IsSelectable
        {
            get { return true; }
        }

        #endregion // IsSelectable

        #region IsSelected

        bool ISelectableItem.IsSelected
        {
            get { return false; }
        }

        #endregion //IsSelected

        #region IsTabStop

        bool ISelectableItem.IsTabStop { get { return false; } }
        #endregion // IsTabStop

        #endregion // ISelectableItem Members

        #region bool ShowSelectionRect
        /// <summary>
        /// Follows the gesture manager's Select state whenever one exists, even for mouse drags,
        /// and otherwise falls back to isActive.
        /// </summary>
        private bool ShowSelectionRect
        {
            get
            {
                if (this.gestureManager != null)
                    return this.gestureManager.IsSelect;

                return this.isActive;
            }
        }
        #endregion // bool ShowSelectionRect
    }
}
