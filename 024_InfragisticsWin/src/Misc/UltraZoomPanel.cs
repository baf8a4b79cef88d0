using System;
using System.Windows.Forms;
using Infragistics;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win.UltraWinScrollBar;
using System.Security;
using Infragistics.Win.Misc.CommonControls;
using Infragistics.Win.Touch;
using System.ComponentModel;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Displays content that can be zoomed in and out of view.
    /// </summary>
    /// <remarks>
    /// <p class="body">
    /// The <see cref="UltraZoomPanel"/> is a specialized version of the <see cref="UltraPanel"/>. It can be used as a container for child controls that can be zoomed in and out of view. 
    /// </p>
    /// <p class="body">
    /// Since it derives from the <see cref="UltraPanel"/>, <see cref="UltraZoomPanel"/> supports all the functionality of the 
    /// <i>UltraPanel</i>:
    /// </p>
    /// <ul>
    /// <li>
    /// Customize its appearance using <i>Look-n-Feel (LnF)</i> and styles.</li>
    /// <li>
    /// Support for themes.</li>
    /// <li>
    /// Support for touch gestures.</li>
    /// </ul>
    /// <p class="body">
    /// <b>NOTE:</b>
    /// A <see cref="UltraZoomPanel"/> can have either scrollbars (from scrolling) or zoom, but not both. If <see cref="UltraZoomPanel"/> has <see cref="ZoomFactor"/> greater than <c>1.0</c> then the content might get partially cut on the right and bottom edges (in LTR environment). In that case the panel will automatically show scrollbars. 
    /// </p>
    /// <p class="body">
    /// Following are some common tasks that can be performed on the <see cref="UltraZoomPanel"/> component:
    /// </p>
    /// 
    /// <p class="body">
    /// <b>Re-scaling controls within a <see cref="UltraZoomPanel"/></b>
    /// </p>
    /// <p class="body">
    /// Since most of the controls used within the <see cref="UltraZoomPanel"/> component already support re-scaling, it's easy to re-scale the whole UI contained in the <see cref="UltraZoomPanel"/> component by simply changing <see cref="ZoomProperties.ZoomFactor"/>.
    /// 
    /// <code>
    /// this.MyUltraZoomPanel.ZoomProperties.ZoomFactor = 1.23;
    /// </code>
    /// 
    /// <code>
    /// Me.MyUltraZoomPanel.ZoomProperties.ZoomFactor = 1.23
    /// </code>
    /// 
    /// The Windows Forms controls usually don't support scaling out-of-the-box, but you can use <see cref="UltraZoomPanel"/>'s ability to re-scale the whole UI and in certain scenarios to emulate the scaling in the Windows Forms controls:
    /// <list type="">
    /// <item>Using a WinForms control in a scaled <see cref="UltraZoomPanel"/> - the zoom factor has the same affect on the Windows Forms control as it does on regular child control (for example <see cref="UltraButton"/>).</item>
    /// <item>Using a WinForms control as a child control of a WinForms control in a scaled <see cref="UltraZoomPanel"/> - if the parent control (which is in the <see cref="UltraZoomPanel"/>) doesn't perform explicit scaling it'll be automatically scaled by the zoom panel. If it does perform explicit scaling you may see unintended side-effects.</item>
    /// <item>If you have a WinForms control in a scaled <see cref="UltraZoomPanel"/> but you need to use pixel-precise scaling, you can change the <see cref="UltraZoomPanel"/>'s location or size to the scaled values and disable zooming until you need to use the WinForms control.</item>
    /// <item>All children of a user control within a scaled <see cref="UltraZoomPanel"/> will be scaled the same way as they are when used directly within the <see cref="UltraZoomPanel"/>.</item>
    /// </list>-
    /// </p>
    /// </remarks>
    /// <seealso cref="UltraZoomPanel"/>
    /// <seealso cref="UltraZoomPanel.ZoomProperties"/>
    /// <seealso cref="ZoomProperties"/>
    /// <seealso cref="ZoomProperties.ZoomFactor"/>
    [ToolboxItem(true)]
	[DefaultProperty("ZoomProperties")]
	[DefaultEvent("ZoomFactorChanged")]
	[Infragistics.Shared.LocalizedDescription("LD_UltraZoomPanel")]
    [LicenseProvider(typeof(UltraLicenseProvider))]
	public class UltraZoomPanel : UltraPanel, IZoomProvider, ISupportInitialize 
	{
        /// <summary>
        /// Key for the ZoomFactorChanged handler in EventsOptimized; only its reference identity
        /// matters, so it must stay a single static instance.
        /// </summary>
        private static readonly object EVENT_ZOOMFACTORCHANGED = new object();

        /// <summary>
        /// Pan moves smaller than this fraction of the scrollable pixel range are ignored; the drag
        /// point is not advanced, so small moves add up until they pass it.
        /// </summary>
        private const double PAN_TRESHOLD = 0.001;
        /// <summary>
        /// Each wheel notch (one MouseWheelScrollDelta) changes the zoom factor by 1 / this value,
        /// so 0.1 per notch.
        /// </summary>
        private const float MOUSEWHEEL_ZOOM_DIVIDER = 10;
        private const string HIDDEN_CONTROL_NAME = "Infragistics.UltraZoomPanel.Hidden.Internal.ScrollControl";

        private ZoomProperties zoomProperties;
        private ZoomManager manager;
        private System.Drawing.Point lastMouseDownPoint = Point.Empty;
        private bool mousePanningInProcess = false;
        private float? pendingZoomFactorToApply = null;
        private bool isInitializing = false;

        /// <summary>
        /// Creates an instance of the <see cref="UltraZoomPanel"/> class. 
        /// </summary>
        public UltraZoomPanel()
        {
            // The manager is created before anything else so OnZoomFactorChanged can zoom child
            // controls as soon as ZoomProperties is touched.
            manager = new ZoomManager(this);

            // at the we should be able to scroll no matter what the zoom factor is
            this.ClientArea.InternalSetAutoScroll(true);
        }

        /// <summary>
        /// Returns an instance of <see cref="Infragistics.Win.Misc.ZoomProperties"/> object that enables users to customize the <see cref="UltraZoomPanel"/>'s zoom behavior.
        /// </summary>
        /// <seealso cref="ZoomProperties"/> 
        /// <seealso cref="ZoomProperties.ZoomFactor"/>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("UltraZoomPanel_P_ZoomProperties")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ZoomProperties ZoomProperties 
        {
			get 
			{
                // Created lazily so ShouldSerializeZoomProperties and ShouldProvideHiddenControl
                // can treat a null field as all defaults.
                if (this.zoomProperties == null)
                {
                    this.zoomProperties = new ZoomProperties();
                    // Without this subscription ZoomFactor changes never reach
                    // OnSubObjectPropChange, and the panel would not rescale or raise
                    // ZoomFactorChanged.
                    this.zoomProperties.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.zoomProperties;
			}
		}

        /// <summary>
        /// Indicates if the <see cref="ZoomProperties"/> are serialized.
        /// </summary>
        protected bool ShouldSerializeZoomProperties()
        {
            return this.zoomProperties != null && this.zoomProperties.ShouldSerialize();
        }

        /// <summary>
        /// Resets the <see cref="ZoomProperties"/> to their default values.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetZoomProperties()
        {
            if (this.ShouldSerializeZoomProperties())
                this.zoomProperties.Reset();
        }

        /// <summary>
        /// One filter is shared by every zoom panel; it counts the panels that installed it.
        /// </summary>
        private ZoomPanelMessageFilter Filter
        {
            get 
            { 
                return ZoomPanelMessageFilter.Instance; 
            }
        }

        // updates the UI based on the zoom factor
        internal void OnZoomFactorChanged(float newZoomFactor)
        {
            // if we are at design-time, but we haven't initialized the control, store the value and
            // use it later, because at this time the control's size hasn't been initialized yet, 
            // which would mess up the zoom calculation
            if (this.isInitializing)
                this.pendingZoomFactorToApply = newZoomFactor;
            else
                this.pendingZoomFactorToApply = null;

            // update the scrolling area
            try
            {
                // BeginUpdate/EndUpdate stop repainting while the scroll area and every child are
                // resized; EndUpdate runs in finally so a failing child zoom does not leave
                // painting off.
                this.BeginUpdate();
                this.VerifyScrollableArea(newZoomFactor);

                // Only direct children of ClientArea are passed to the manager; deeper controls
                // depend on how it handles its children.
                foreach (Control control in this.ClientArea.Controls)
                    this.manager.ZoomControl(control);
            }
            finally 
            {
                base.EndUpdate();
            }

            // Raised even while initializing, after the pending value has been stored.
            this.RaiseZoomFactorChangedEvent();
        }

        /// <summary>
        /// A pinch counts as zoom-in when half the gesture distance is larger than the gap between
        /// its center and its origin. Example: distance 100 and gap 30 gives 50 &gt; 30, so zoom
        /// in.
        /// </summary>
        private bool IsZoomInMovement(ZoomGestureEventArgs eventArgs)
        {
            // we are zooming out if the center of the gesture is closer to the 
            // center of the last calculated circle
            int distance = eventArgs.Distance;
            Point origin = eventArgs.Origin;
            Point center = eventArgs.Center;
            double distanceFromOrigin = Utilities.GetDistance(center, origin);

            return distance / 2 > distanceFromOrigin;
        }

        /// <summary>
        /// Turns a pixel drag into scrollbar units, in proportion to the scrollbar's pixel range
        /// less the opposite scrollbar's thickness. Returns 0 for no move or a move below
        /// PAN_TRESHOLD.
        /// </summary>
        private int GetScrollUnitsFromPixels(Orientation orientation, int pixels)
        {
            if (pixels == 0)
                return 0;

            var scrollInfo = orientation == Orientation.Horizontal ?
                this.ClientArea.GetHorizontalScrollbarInfo() :
                this.ClientArea.GetVerticalScrollbarInfo();

            // The range left after the thumb's drag limit, reduced below by the width or height of
            // the crossing scrollbar, gives the pixel extent a drag is measured against.
            int difference = scrollInfo.Maximum - scrollInfo.MaximumDragValue;

            var look = this.HasScrollBarLook ? this.ScrollBarLook : null;

            difference -= orientation == Orientation.Horizontal ?
                (look != null ? look.GetVerticalScrollBarWidthResolved(this) : SystemInformation.VerticalScrollBarWidth) :
                (look != null ? look.GetHorizontalScrollBarHeightResolved(this) : SystemInformation.HorizontalScrollBarHeight);

            // Example: 20 pixels over a 400-pixel difference is 0.05; with 1000 draggable units
            // that is 50 units. A difference of zero would make this infinite or NaN.
            double percent = pixels / (double)difference;

            if (Math.Abs(percent) < PAN_TRESHOLD)
                return 0;

            int maxUnits = scrollInfo.MaximumDragValue - scrollInfo.Minimum;

            return (int)Math.Round(maxUnits * percent);
        }

        /// <summary>
        /// Horizontal and vertical are handled separately; each axis moves its stored drag point
        /// only when it actually scrolled, so sub-threshold moves carry over to the next mouse
        /// move.
        /// </summary>
        private void PeformMousePan(System.Drawing.Point currentLocation) 
        {
            // we can start panning mouse dragging started inside UltraZoomPanel
            int deltaX = this.lastMouseDownPoint.X - currentLocation.X;
            int horizontalScrollUnits = this.GetScrollUnitsFromPixels(Orientation.Horizontal, deltaX);
            
            if (horizontalScrollUnits != 0)
            {
                var scrollInfo = this.ClientArea.GetHorizontalScrollbarInfo();
                this.ClientArea.UpdateScrollInfo(new ScrollEventArgs(ScrollEventType.ThumbPosition, scrollInfo.Value + horizontalScrollUnits), false, scrollInfo);
                this.lastMouseDownPoint.X = currentLocation.X;
            }

            int deltaY = this.lastMouseDownPoint.Y - currentLocation.Y;
            int verticalScrollUnits = this.GetScrollUnitsFromPixels(Orientation.Vertical, deltaY);

            if (verticalScrollUnits != 0)
            {
                var scrollInfo = this.ClientArea.GetVerticalScrollbarInfo();
                this.ClientArea.UpdateScrollInfo(new ScrollEventArgs(ScrollEventType.ThumbPosition, scrollInfo.Value + verticalScrollUnits), true, scrollInfo);
                this.lastMouseDownPoint.Y = currentLocation.Y;
            }
        }

        private void StopMousePan()
        {
            this.mousePanningInProcess = false;
            // Point.Empty is the "no drag" marker; the next pan always starts from a fresh
            // mouse-down point.
            this.lastMouseDownPoint = Point.Empty;
        }

        private void RaiseZoomFactorChangedEvent()
        {
            EventHandler handler = (EventHandler)this.EventsOptimized[EVENT_ZOOMFACTORCHANGED];

            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private void PerformMouseWheelZoom(MouseEventArgs e)
        {
            var zp = this.ZoomProperties;
            // Passing true checks AllowZoomingWithMouseWheel together with a Ctrl-only modifier.
            if(zp.MouseInteractionIsAllowed(true))
            {
                // Example: one notch forward (Delta 120, scroll delta 120) adds 1 / 10 = 0.1; the
                // ZoomFactor setter clamps the result to Min/MaxZoomFactor.
                zp.ZoomFactor += e.Delta / SystemInformation.MouseWheelScrollDelta / MOUSEWHEEL_ZOOM_DIVIDER;
                ((HandledMouseEventArgs)e).Handled = true;
            }
        }

        /// <summary>
        /// Sets ClientArea's AutoScrollMinSize to the client size times the zoom factor, so
        /// scrollbars cover the zoomed extent even when children are smaller.
        /// </summary>
        private void VerifyScrollableArea(float zoomFactor)
        {
            int width = Infragistics.Win.Utilities.GetZoomedValue(this.ClientSize.Width, zoomFactor, false);
            int height = Infragistics.Win.Utilities.GetZoomedValue(this.ClientSize.Height, zoomFactor, false);

            // this is trick, we need to be able to scroll even if the size of the contained control
            // is smaller than the ClientArea
            this.ClientArea.InternalSetAutoScrollMinSize(new System.Drawing.Size(width, height));
        }

        /// <summary>
        /// Occurs when the value of the <see cref="UltraZoomPanel.ZoomProperties.ZoomFactor"/> property of the <see cref="UltraZoomPanel.ZoomProperties"/> object changes.
        /// </summary>
        /// <seealso cref="ZoomProperties"/>
        /// <seealso cref="ZoomProperties.ZoomFactor"/>
        /// <seealso cref="ZoomProperties.MinZoomFactor"/>
        /// <seealso cref="ZoomProperties.MaxZoomFactor"/>
        [LocalizedCategory("LC_PropertyChanged")]
        [LocalizedDescription("LD_UltraZoomPanel_E_ZoomFactorChanged")]
        public event EventHandler ZoomFactorChanged 
        {
            add { this.EventsOptimized.AddHandler(EVENT_ZOOMFACTORCHANGED, value); }
            remove { this.EventsOptimized.RemoveHandler(EVENT_ZOOMFACTORCHANGED, value); }
        }

        /// <summary>
        /// Overridden. Called when a sub-object belonging to this object has been modified.
        /// </summary>
        /// <param name="propChangeInfo">Contains information about the modification.</param>
        protected override void OnSubObjectPropChange(PropChangeInfo propChangeInfo)
		{
            // Only ZoomFactor changes of this panel's own ZoomProperties rescale the panel; other
            // zoom properties are read at the moment they are used and go no further.
            if (object.ReferenceEquals(propChangeInfo.Source, this.zoomProperties))
            {
                if ((ZoomPropertyIds)propChangeInfo.PropId == ZoomPropertyIds.ZoomFactor)
                    this.OnZoomFactorChanged(this.zoomProperties.ZoomFactor);
            }
            else
			    base.OnSubObjectPropChange(propChangeInfo);
		}

		/// <summary>
		/// Disposes of the resources (other than memory) used by the control.
		/// </summary>
		/// <param name="disposing">true if called by Dispose()</param>
		protected override void Dispose( bool disposing )
		{
			// Clean up any resources being used.
			if ( disposing )
			{
                // The handler is removed before Dispose so disposing the properties can't call
                // back into this panel.
                if (this.zoomProperties != null)
                {
                    this.zoomProperties.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.zoomProperties.Dispose();
                    this.zoomProperties = null;
                }

                // The manager is created in the constructor, so it is never null here on the first
                // Dispose.
                this.manager.Dispose();
                this.manager = null;
			}

			base.Dispose( disposing );
            GC.SuppressFinalize(this);
		}

        /// <summary>
        /// Determines if the hidden control used to emulate zoom behavior should be created
        /// </summary>
        protected internal override bool ShouldProvideHiddenControl
        {
            get
            {
                // A hidden control is needed only above 1.0; at 1.0 the content fits and no extra
                // scrolling is provided.
                return this.zoomProperties != null && this.zoomProperties.ZoomFactor > 1;
            }
        }

        /// <summary>
        /// Returns false
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public override bool SupportsZooming
        {
            // Returns false, which stops the base panel's own zooming, so this panel's zoom is not
            // applied twice.
            get { return false; }
        }

        /// <summary>
        /// Returns 1.0
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public float ZoomFactor
        {
            // The public ZoomFactor always reports 1.0; the real factor is in ZoomProperties and
            // is exposed through IZoomProvider.ZoomFactor.
            get { return 1.0f; }
        }

        /// <summary>
        /// Returns true, setting has no effect.
        /// </summary>
        [
        EditorBrowsable(EditorBrowsableState.Never), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        Browsable(false)
        ]
        public new bool AutoScroll
        {
            // AutoScroll is always on, as the constructor set it, because ClientArea has to scroll
            // whenever the zoom is above 1.
            get { return true; }
            set{}
        }

        internal protected override bool PreventScrollingWithMouseWheel
        {
            get
            {
                // While Ctrl is held and wheel zoom is allowed, the wheel zooms instead of
                // scrolling.
                return this.ZoomProperties.MouseInteractionIsAllowed(true);
            }
        }

        /// <summary>
        /// Returns gesture info for supported modes. Overriden by UltraZoomPanel to truncate gesture info for panning only
        /// </summary>
        /// <param name="clientPos">Client-based point on which the gesture occurs</param>
        /// <returns>GestureInfo value if any or null</returns>
        protected override GestureInfo GetGestureInfoHelper(System.Drawing.Point clientPos)
        {
            // With gesture panning off the base class decides which gestures apply.
            if (this.ZoomProperties.AllowPanningWithGestures == false)
                return base.GetGestureInfoHelper(clientPos);

            GestureInfo info = null;

            var cui = this.ControlUIElement;
            var element = cui != null ? cui.ElementFromPoint(clientPos) : null;

            GestureModes mode = GestureModes.All;
            Win.UltraWinScrollBar.ScrollBarUIElement scrollBarUIElement = null;

            var clientArea = this.ClientArea;

            // To support touch scrolling the same way as mouse wheeling when we are over scroll bars.
            // 
            UltraPanelControlUIElement resolvedControlElement = null;
            // Walks up from the touched element: over a scrollbar all gesture modes are cleared
            // (mode 0) so the touch acts like scrolling; the walk also stops at the first panel
            // control element.
            var parent = element;
            while (parent != null)
            {
                scrollBarUIElement = parent as Win.UltraWinScrollBar.ScrollBarUIElement;
                if (scrollBarUIElement != null)
                {
                    mode = 0;
                    break;
                }

                resolvedControlElement = parent as UltraPanelControlUIElement;
                if (resolvedControlElement != null)
                    break;

                parent = parent.Parent;
            }

            // Scrollbars that are hidden or disabled are passed as null so the gesture can't pan
            // along that axis.
            var vertScrollInfo = clientArea.IsVerticalScrollbarVisible ? clientArea.GetVerticalScrollbarInfo() : null;
            if (vertScrollInfo != null && vertScrollInfo.EnabledResolved == false)
                vertScrollInfo = null;

            var horzScrollInfo = clientArea.IsHorizontalScrollbarVisible ? clientArea.GetHorizontalScrollbarInfo() : null;
            if (horzScrollInfo != null && horzScrollInfo.EnabledResolved == false)
                horzScrollInfo = null;

            info = new GestureInfo(horzScrollInfo, vertScrollInfo, mode, resolvedControlElement);

            return info;
        }

        /// <summary>
        /// Returns the panning actions that we are currently supporting. Overriden by UltraZoomPanel to support zooming
        /// </summary>
        protected override SupportedPanningActions GetSupportedPanningActionsHelper(UIElement containerElement, System.Drawing.Point clientPos)
        {
            if (this.ZoomProperties.AllowPanningWithGestures)
                return SupportedPanningActions.HorizontalPan | SupportedPanningActions.VerticalPan;

            return SupportedPanningActions.None;
        }

        /// <summary>
        /// Converts items into scroll units
        /// </summary>
        protected override int ConvertItemsToScrollUnitsHelper(UIElement containerElement, Orientation orientation, int items)
        {
            // Item counts become scroll units by scaling with the current zoom factor.
            return Infragistics.Win.Utilities.GetZoomedValue(items, this.ZoomProperties.ZoomFactor, false);
        }

        /// <summary>
        /// Converts pixels into scroll units
        /// </summary>		
        protected override int ConvertPixelsToScrollUnitsHelper(UIElement containerElement, Orientation orientation, int pixels)
        {
            return this.GetScrollUnitsFromPixels(orientation, pixels);
        }

        /// <summary>
        /// Ultra zoom panel can perform scrolling and zooming gestures
        /// </summary>
        /// <param name="eventArgs">Gesture event args</param>
        /// <returns>Whether the gesture has been performed or not</returns>
        protected override bool PerformDefaultActionHelper(GestureEventArgs eventArgs)
        {
            if (eventArgs.Gesture == Infragistics.Win.Touch.Gesture.Zoom && this.ZoomProperties.AllowZoomingWithGestures)
            {
                ZoomGestureEventArgs gestureArgs = (ZoomGestureEventArgs)eventArgs;

                float zoomFactor = this.ZoomProperties.ZoomFactor;

                int distance = gestureArgs.Distance;

                // If we are moving towards the center of the gesture, zoom out (decrese the distance)
                // otherwise, zoom in (increase the distance)
                //
                if (!IsZoomInMovement(gestureArgs))
                    distance *= -1;

                // The gesture distance counts as a fraction of the client width. Example: 80
                // pixels on an 800-pixel-wide panel adds 0.1. A client width of zero makes this
                // infinite, so the Min/Max clamps that follow decide the result.
                zoomFactor += (float)distance / this.ClientSize.Width;

                zoomFactor = Math.Max(zoomFactor, this.ZoomProperties.MinZoomFactor);
                zoomFactor = Math.Min(zoomFactor, this.ZoomProperties.MaxZoomFactor);

                this.ZoomProperties.ZoomFactor = zoomFactor;

                return true;
            }

            return base.PerformDefaultActionHelper(eventArgs);
        }

        /// <summary>
        /// Called when the user presses a mouse button while the mouse pointer is over the client portion of the control.
        /// </summary>
        /// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
        /// <remarks>
        /// <p class="body">
        /// The <see cref="OnMouseDownClient(MouseEventArgs)"/> method is called when the user presses a mouse button while the mouse pointer is over the client portion of the control. This method's default behavior is to raise the <see cref="UltraZoomPanel.MouseDownClient">MouseDownClient</see> event.
        /// </p>
        /// </remarks>
        protected internal override void OnMouseDownClient(MouseEventArgs e)
        {
            // ClientArea gets focus first so later mouse and wheel messages go to the panel that
            // was clicked.
            this.ClientArea.Focus();

            var zp = this.ZoomProperties;

            // Panning with the mouse is only allowed while the Control key is pressed.
            if (e.Button == MouseButtons.Left && zp.MouseInteractionIsAllowed(false))
            {
                this.lastMouseDownPoint = e.Location;
                this.mousePanningInProcess = true;
            }

            base.OnMouseDownClient(e);
        }

        /// <summary>
        /// Called when the user releases a mouse button while the mouse pointer is over the client portion of the control.
        /// </summary>
        /// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
        /// <remarks>
        /// <p class="body">
        /// The <see cref="OnMouseUpClient(MouseEventArgs)"/> is called when the user releases a mouse button while the mouse pointer is over the client portion of the control. This method's default behavior is to raise the <see cref="UltraZoomPanel.MouseUpClient">MouseUpClient</see> event.
        /// </p>
        /// </remarks>
        protected internal override void OnMouseUpClient(MouseEventArgs e)
        {
            if (this.mousePanningInProcess)
                this.StopMousePan();

            base.OnMouseUpClient(e);
        }

        /// <summary>
        /// If the mouse wheel is over the client area, we don't want the ClientArea to pan/scroll but rather to zoom
        /// </summary>
        protected internal override void OnMouseWheelClient(MouseEventArgs e)
        {
            this.PerformMouseWheelZoom(e);
            base.OnMouseWheelClient(e);
        }

        /// <summary>
        /// If the mouse wheel is not over the client area(e.x. this control is maximumized and ClientArea does not cover the entire surface)
        /// we still want to be able to zoom
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            this.PerformMouseWheelZoom(e);
            base.OnMouseWheel(e);
        }

        /// <summary>
        /// Called when the user moves the mouse in the client portion of the control.
        /// </summary>
        /// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
        /// <remarks>
        /// <p class="body">
        /// The <see cref="OnMouseMoveClient(MouseEventArgs)"/> methos is called when the user moves the mouse in the client portion of the control. This method's default behavior is to raise the <see cref="UltraZoomPanel.MouseMoveClient">MouseMoveClient</see> event.
        /// </p>
        /// </remarks>
        protected internal override void OnMouseMoveClient(MouseEventArgs e)
        {
            // The Ctrl check is repeated on every move, so letting go of Ctrl pauses the pan
            // without ending it.
            if (this.mousePanningInProcess && this.ZoomProperties.MouseInteractionIsAllowed(false))
                this.PeformMousePan(e.Location);

            base.OnMouseMoveClient(e);
        }

        /// <summary>
        /// Internally calls Filter.Install
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The filter is installed after the handle exists and removed before it is destroyed,
            // so its panel count follows the panels that have live handles.
            this.Filter.Install();
        }

        /// <summary>
        /// Internally calls Filter.Remove
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            this.Filter.Remove();
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Verifies the ClientArea's bounds after the control's size changes.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClientSizeChanged(EventArgs e)
        {
            base.OnClientSizeChanged(e);

            // The zoomed scroll size depends on the client size, so it is computed again on every
            // resize.
            this.VerifyScrollableArea(this.ZoomProperties.ZoomFactor);
        }

        /// <summary>
        /// The zoom factor read by the zoom manager; the public ZoomFactor above always returns
        /// 1.0.
        /// </summary>
        float IZoomProvider.ZoomFactor
        {
            get { return this.ZoomProperties.ZoomFactor; }
        }

        Point IZoomProvider.Offsets
        {
            get 
            {
                // Current scroll positions, or 0 for an axis whose scrollbar is hidden.
                return new Point(
                    this.HorizontalScrollProperties.Visible ? this.HorizontalScrollProperties.Value : 0,
                    this.VerticalScrollProperties.Visible ? this.VerticalScrollProperties.Value : 0);
            }
        }

        #region ISupportInitialize Members

        void ISupportInitialize.BeginInit()
        {
            // Between BeginInit and EndInit, zoom changes are stored and applied again at EndInit,
            // once the designer has set the size.
            this.isInitializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            this.isInitializing = false;

            // Only the last value set during initialization is applied.
            if (this.pendingZoomFactorToApply != null)
                this.OnZoomFactorChanged(this.pendingZoomFactorToApply.Value);
        }

        #endregion // ISupportInitialize Members
    }

    #region ZoomPanelMessageFilter

    /// <summary>
    /// Application-wide filter that sends Ctrl mouse messages aimed at controls inside a zoom panel
    /// to that panel's ClientArea, so zoom and pan still work over child controls.
    /// </summary>
    internal class ZoomPanelMessageFilter : IMessageFilter 
    {
        /// <summary>
        /// Double-checked lazy singleton; volatile keeps other threads from seeing a half-built
        /// instance.
        /// </summary>
        private static volatile ZoomPanelMessageFilter instance = null;
        private static object syncRoot = new object();

        private const int WM_MOUSEMOVE = 0x0200;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_LBUTTONUP = 0x0202;
        private const int WM_MOUSEWHEEL = 0x020A;
        private const int MK_CONTROL = 0x0008;

        private int numberOfPanels = 0;
        /// <summary>
        /// Mask for the Shift and Ctrl flags in WParam; comparing to MK_CONTROL alone means
        /// Ctrl+Shift is not redirected.
        /// </summary>
        private const int modkeys = 0x000C;
        bool isFullTrust = true;

        private ZoomPanelMessageFilter(){}

        public static ZoomPanelMessageFilter Instance
        {
            get 
            {
                if (instance == null) 
                {
                    lock (syncRoot) 
                    {
                        if (instance == null)
                            instance = new ZoomPanelMessageFilter();
                    }
                }

                return instance;
            }
        }

        private bool HandleMessage(ref System.Windows.Forms.Message m)
        {
            bool applies = m.Msg == WM_MOUSEWHEEL || m.Msg == WM_MOUSEMOVE ||
                m.Msg == WM_LBUTTONDOWN || m.Msg == WM_LBUTTONUP;

            // For mouse messages WParam holds the key-state flags.
            bool controlKeyDown = (((int)m.WParam.ToInt64()) & modkeys) == MK_CONTROL;
            // Returning true swallows the original message, which happens only when the repost
            // succeeded.
            return applies && controlKeyDown && PostMessageIfNeeded(ref m);
        }

        private bool PostMessageIfNeeded(ref System.Windows.Forms.Message m)
        {
            var hWind = m.HWnd;

            // Windows that are not WinForms controls are left alone.
            Control control = Control.FromHandle(hWind);
            if (control == null)
                return false;

            // if the control is not hidden that means we are already dealt with the message
            if (control is UltraZoomPanel)
                return false;

            UltraPanelClientArea clientArea = control as UltraPanelClientArea;

            // check if we need to redirect the message - only if it is not already to our panels
            if (Utilities.GetParent(clientArea) is UltraZoomPanel)
                return false;

            short x, y;
            // LParam holds client x in its low word and y in its high word, both signed.
            SplitInt32(m.LParam.ToInt32(), out y, out x);

            // Adds offsets up the parent chain until the zoom panel is reached, turning the point
            // into the panel's coordinates; the zoom panel's own location is not added.
            Point offsetFormMouseCoordinates = new Point(control.Location.X + x, control.Location.Y + y);

            UltraZoomPanel zoomPanel = this.GetParentUltraZoomPanel(Utilities.GetParent(control), ref offsetFormMouseCoordinates);

            if (zoomPanel != null && ZoomPanelIsInteresetedInMessage(zoomPanel, ref m))
            {
                // re-target it
                IntPtr filterParam = m.LParam;
                // Packs the converted point back as y in the high word and x in the low word.
                m.LParam = (IntPtr)((offsetFormMouseCoordinates.Y << 16) | (offsetFormMouseCoordinates.X & 0xFFFF));

                bool result = Infragistics.Win.NativeWindowMethods.PostMessageApi(new System.Runtime.InteropServices.HandleRef(zoomPanel.ClientArea, zoomPanel.ClientArea.Handle),
                                                                                                              m.Msg,
                                                                                                              m.WParam,
                                                                                                              m.LParam);
                // If the post fails, the original coordinates are put back so the message goes on
                // to its first target unchanged.
                if (!result)
                    m.LParam = filterParam;

                return result;
            }

            return false;
        }
        

        private UltraZoomPanel GetParentUltraZoomPanel(Control targetControl, ref System.Drawing.Point offset)
        {
            if(targetControl == null)
                return null;

            UltraZoomPanel zoomPanel = targetControl as UltraZoomPanel;
            if (zoomPanel != null)
                return zoomPanel;

            offset.Offset(targetControl.Location);

            return this.GetParentUltraZoomPanel(Utilities.GetParent(targetControl), ref offset);
        }

        private bool ZoomPanelIsInteresetedInMessage(UltraZoomPanel zoomPanel, ref System.Windows.Forms.Message m)
        {
            // The wheel is checked against the MouseWheelZoom flag; move, down and up are all
            // checked against MousePan.
            ZoomPanelMessages interceptedMessages = zoomPanel.ZoomProperties.InterceptedMessages;
            bool applysToZoom = m.Msg == WM_MOUSEWHEEL;

            if (applysToZoom)
                return (interceptedMessages & ZoomPanelMessages.MouseWheelZoom) != 0;

            return (interceptedMessages & ZoomPanelMessages.MousePan) != 0;
        }

        private static void SplitInt32(int value, out short hiWord, out short loWord)
        {
            loWord = (short)(value & 0xFFFF);
            hiWord = (short)(value >> 16);
        }

        internal void Install()
        {
            // After a SecurityException the filter is never installed again, and Install/Remove
            // stop counting.
            if (!this.isFullTrust)
                return;

            if (this.numberOfPanels == 0)
            {
                try
                {
                    Infragistics.Win.Utilities.AddMessageFilter(this);
                    // The count goes up only after AddMessageFilter succeeds, so a failed install
                    // leaves it at zero.
                    this.numberOfPanels++;
                }
                catch (SecurityException) 
                {
                    this.isFullTrust = false;
                }
            }
            else
                this.numberOfPanels++;
        }

        internal void Remove()
        {
            if (!this.isFullTrust)
                return;

            // Each Remove must pair with an Install; the filter is taken out when the last panel
            // goes.
            this.numberOfPanels--;

            if (this.numberOfPanels == 0)
                Infragistics.Win.Utilities.RemoveMessageFilter(this);
        }

        #region IMessageFilter Members

        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            return this.HandleMessage(ref m);
        }

        #endregion
    }

    #endregion // ZoomPanelMessageFilter
}
