using System;
using System.Security;
using System.Security.Permissions;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.AutoEditMode;
using Infragistics.Win.Touch;
using System.Windows.Automation.Provider;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win
{
	/// <summary>
    /// <strong>Infragistics.Win.UltraControlBase</strong> 
    /// is the base class for all WinForms controls
	/// </summary>
    /// <remarks>
    /// <p class="body">Represents the infrastructure for the UltraControlBase object and its components. This class must be inherited.</p>
    /// </remarks>
    public abstract class UltraControlBase : Control, UIAutomation.IProvideUIAutomation, IUltraControl, Infragistics.Win.AppStyling.ISupportAppStyling, IControlElementEventProcessor, IUltraControlElement, Touch.ISupportTouchMetrics
    {
        #region Member Variables

        private IRawElementProviderFragment uiAutomationProvider;
        private object nativeWindow;
        private bool shouldQueueUIANotifications;
        private Queue<AutomationPropertyChangedEventInfo> queuedAutomationPropertyChangedEventInfos;
        private IUIElementDrawFilter drawFilter;
        private IUIElementCursorFilter cursorFilter;
        private IUIElementCreationFilter creationFilter;
        private DefaultableBoolean useOsThemes;
        private DefaultableBoolean useFlatMode;
        private bool updating;
        private bool isInDrawControl;
        private Infragistics.Shared.EventHandlerDictionary eventsOptimized;
        internal const ControlStyles DoubleBufferControlStyle = ControlStyles.OptimizedDoubleBuffer;
        private Infragistics.Win.AppStyling.ComponentRole componentRole;
        private bool canDisposeComponentRole = true;
        private Infragistics.Win.Touch.ITouchProvider touchProvider;
        private int touchProviderListVersion = -1;
        private float zoomFactor = 1f;
        private bool supportsZooming = true;

        #endregion //Member Variables

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraControlBase"/>. This constructor must be implicitly called by derived classes.
        /// </summary>
        /// <remarks>
        /// This constructor must be implicitly called by derived classes. Within the body of the constructor, you can use these members to set the appropriate initial state:
        /// <para class="body"><see cref="ControlStyles.AllPaintingInWmPaint"/></para>
        /// <para class="body"><see cref="ControlStyles.UserPaint"/></para>
        /// </remarks>
		protected UltraControlBase()
			: base( )
		{
            // register the default style information for the control prior to any StyleInfo objects looking for system defaults
            AppStyling.StyleManager.VerifyStyleInformationRegistered(this.GetType());

			//
			// Set the painting requirements for this class.
			//
			this.SetStyle( ControlStyles.UserPaint, true );
			this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			this.SetStyle( ControlStyles.Opaque, true );

            // From MSDN
            // 'If your object's OnPaintBackground method does nothing if the 
            // Opaque bit is set, or that you flow painting to controls underneath 
            // yourself if SupportsTransparentBackgroundColor bit is not set, then 
            // you should set SupportsTransparentBackgroundColor to false in your 
            // constructor.'
            //
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, false);

            // subscribe to the theme changed notification
            XPThemes.ThemeChanged += new EventHandler(OnThemeChanged);
            // Each subscription here is to a static event, so the static side holds a reference to
            // this instance until Dispose(true) removes the same handlers; a control that is never
            // disposed is never released.
            AnimatedImageManager.AnimationResumed += new EventHandler(OnAnimationResumed);
            Office2007ColorSchemeChangedNotifier.ColorSchemeChanged += new EventHandler(OnOffice2007ColorSchemeChanged);
            Office2010ColorSchemeChangedNotifier.ColorSchemeChanged += new EventHandler(OnOffice2010ColorSchemeChanged);
            Office2013ColorSchemeChangedNotifier.ColorSchemeChanged += new EventHandler(OnOffice2013ColorSchemeChanged);


            // The gesture manager is created once per instance against the control returned by
            // GetGestureMessageControl, which is virtual; an override runs here before the derived
            // constructor body, so it must not depend on derived fields.
            this.gestureManager = Touch.GestureManager.Create(this.GetGestureMessageControl());
        }

        #region ScrollControl
        /// <summary>
        /// Moves the contents of the control.
        /// </summary>
        /// <param name="xAmount">Amount of horizontal scrolling (in pixels). Positive is up, Negative is down.</param>
        /// <param name="yAmount">Amount of vertical scrolling (in pixels). Positive is to the right, Negative is to the left</param>
        /// <param name="scrollRect">Area to scroll</param>
        /// <param name="clipRect">Area that is repainted</param>
        /// <param name="updateRect">Area that was invalidated and needs to be updated</param>
        /// <param name="eraseBackground"></param>
        /// <param name="invalidate">Invalidate exposed area</param>
        /// <param name="scrollChildren"></param>
        /// <param name="smoothScrollAmount"></param>
        protected int ScrollControl(
            int xAmount,
            int yAmount,
            Rectangle scrollRect,
            Rectangle clipRect,
            ref Rectangle updateRect,
            bool eraseBackground,
            bool invalidate,
            bool scrollChildren,
            short smoothScrollAmount
            )
        {
            try
            {
                // The unmanaged-code permission is asserted only when asserting is allowed;
                // otherwise any security failure falls through to the invalidation fallback.
                SecurityPermission permit = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                if (Infragistics.Win.Utilities.CanAssert)
                    permit.Assert();

                return DrawUtility.ScrollControl(this, xAmount, yAmount, scrollRect, clipRect,
                    ref updateRect, eraseBackground, invalidate, scrollChildren, smoothScrollAmount);
            }
            catch
            {
                // If the native scroll fails, the scroll area is grown by the absolute scroll
                // amounts and repainted instead. For example, a 100x50 rectangle at (10,10)
                // scrolled by (0,-20) becomes 100x90 at (10,-10), which covers both the moved
                // content and the exposed strip.
                scrollRect.Inflate(Math.Abs(xAmount), Math.Abs(yAmount));
                Invalidate(scrollRect, eraseBackground);
                // 2 is returned from the fallback path so that callers can tell it apart from the
                // value that DrawUtility.ScrollControl returns.
                return 2;
            }
        }
        #endregion //ScrollControl

        #region Update Management

        #region IsUpdating

        /// <summary>
        /// Indicates if the control is updating
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public bool IsUpdating
        {
            get { return this.updating; }
        }
        #endregion //IsUpdating

        #region BeginUpdate

        /// <summary>
        /// Suspends drawing for the control until <see cref="EndUpdate()"/> is called.
        /// </summary>
        public virtual void BeginUpdate()
        {
            // BeginUpdate only sets a flag and does not nest, so a single EndUpdate resumes
            // drawing no matter how many BeginUpdate calls came before it.
            this.updating = true;
        }
        #endregion //BeginUpdate

        #region EndUpdate
        /// <summary>
        /// Resumes drawing for the control and invalidates it.
        /// </summary>
        public void EndUpdate()
        {
            EndUpdate(true);
        }

        /// <summary>
        /// Resumes drawing for the control, invalidating it if specified.
        /// </summary>
        /// <param name="invalidate">True to invalidate the control.</param>
        public virtual void EndUpdate(bool invalidate)
        {
            // The flag must be cleared before Invalidate is called, because the Invalidate
            // overloads in this class do nothing while IsUpdating is true.
            this.updating = false;
            if (invalidate && this.IsHandleCreated)
            {
                this.Invalidate();

                // The child elements are dirtied as well, so that the layout is rebuilt on the
                // next paint rather than only the pixels being redrawn.
                ControlUIElementBase mainUIElement = this.ControlUIElement;

                if (mainUIElement != null)
                    mainUIElement.DirtyChildElements(false);
            }
        }
        #endregion //EndUpdate

        #region Invalidate

        /// <summary>
        /// Invalidates the control unless it is updating.
        /// </summary>
        public new void Invalidate()
        {
            // These overloads hide Control.Invalidate with new, not override. A call made through
            // a plain Control reference still reaches the base method and ignores the updating
            // state.
            if (this.IsUpdating == false)
                base.Invalidate();
        }

        /// <summary>
        /// Invalidates the specified area of the control unless it is updating.
        /// </summary>
        /// <param name="rc"></param>
        public new void Invalidate(Rectangle rc)
        {
            if (this.IsUpdating == false)
                base.Invalidate(rc);
        }

        /// <summary>
        /// Invalidates the specified area of the control unless it is updating.
        /// </summary>
        /// <param name="rc"></param>
        /// <param name="invalidateChildren"></param>
        public new void Invalidate(Rectangle rc, bool invalidateChildren)
        {
            if (this.IsUpdating == false)
                base.Invalidate(rc, invalidateChildren);
        }

        /// <summary>
        /// Invalidates the control unless it is updating.
        /// </summary>
        /// <param name="invalidateChildren"></param>
        public new void Invalidate(bool invalidateChildren)
        {
            if (this.IsUpdating == false)
                base.Invalidate(invalidateChildren);
        }

        /// <summary>
        /// Invalidates the specified region of the control unless it is updating.
        /// </summary>
        /// <param name="region"></param>
        /// <param name="invalidateChildren"></param>
        public new void Invalidate(Region region, bool invalidateChildren)
        {
            if (this.IsUpdating == false)
                base.Invalidate(region, invalidateChildren);
        }

        /// <summary>
        /// Invalidates the specified region of the control unless it is updating.
        /// </summary>
        /// <param name="region"></param>
        public new void Invalidate(Region region)
        {
            if (this.IsUpdating == false)
                base.Invalidate(region);
        }
        #endregion //Invalidate

        #region Update

        /// <summary>
        /// Redraws the invalidated areas of the control unless it is updating.
        /// </summary>
        public new void Update()
        {
            if (this.IsUpdating == false)
                base.Update();
        }

        /// <summary>
        /// Helper for code that holds only a Control reference. It routes the call to the hiding
        /// Update method so that an UltraControlBase which is updating is not forced to paint.
        /// </summary>
        internal static void UpdateHelper(Control control)
        {
            if (control != null)
            {
                UltraControlBase ultraControl = control as UltraControlBase;

                if (ultraControl != null)
                {
                    if (ultraControl.IsUpdating == false)
                        ultraControl.Update();
                }
                else
                    control.Update();
            }
        }
        #endregion //Update

        #region IsUpdatingHelper

        /// <summary>
        /// Returns false for null and for any control that does not derive from UltraControlBase.
        /// </summary>
        internal static bool IsUpdatingHelper( Control control )
        {
            if ( !(control is UltraControlBase) )
                return false;

            return ( (UltraControlBase)control ).IsUpdating;
        }

        #endregion // IsUpdatingHelper
        #endregion //Update Management

        #region UI Automation

        #region AutomationEventArgs
        /// <summary>
        /// A snapshot of one UIA property change, held in the queue while notifications are
        /// deferred and raised later in FIFO order.
        /// </summary>
        private class AutomationPropertyChangedEventInfo
        {
            public AutomationPropertyIds propertyId;
            public object oldValue;
            public object newValue;
            public System.Windows.Automation.Provider.IRawElementProviderFragment provider;
            public AutomationPropertyChangedEventInfo(AutomationPropertyIds propertyId, object oldValue, object newValue,
                System.Windows.Automation.Provider.IRawElementProviderFragment provider = null)
            {
                this.propertyId = propertyId;
                this.oldValue = oldValue;
                this.newValue = newValue;
                this.provider = provider;
            }
            public void RaiseAutomationPropertyChangedEvent()
            {
                UIAutomation.Utilities.RaiseAutomationPropertyChangedEvent(this.provider, this.propertyId, this.oldValue, this.newValue);
            }
        }
        #endregion

        #region ShouldQueueUIANotifications
        /// <summary>
        /// Turning queuing off schedules the queued notifications to be flushed asynchronously.
        /// They are not raised inline, so they are never raised from inside the code path that
        /// turned queuing off, such as OnPaint's finally block.
        /// </summary>
        internal bool ShouldQueueUIANotifications
        {
            get { return this.shouldQueueUIANotifications; }
            set
            {
                if (this.shouldQueueUIANotifications != value)
                {
                    this.shouldQueueUIANotifications = value;
                    if (!this.shouldQueueUIANotifications)
                    {
                        // If the handle has not been created, nothing is posted, and the queued
                        // items stay queued until the next time queuing changes from true to
                        // false.
                        this.ProcessQueuesAutomationPropertyChangedEventInfosAsynch();
                    }
                }
            }
        }
        #endregion
        #region UIAutomationProvider
        /// <summary>
        /// Gets the UI automation provider that corresponds to this control instance.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public virtual System.Windows.Automation.Provider.IRawElementProviderFragment UIAutomationProvider
        {
            get
            {
                // When the static switch is off, no provider is created or returned for any
                // instance.
                if (!UIAutomationForCodedUITestingEnabled)
                {
                    return null;
                }

                if (this.uiAutomationProvider == null)
                {
                    // The provider is created lazily and cached. If CreateUIAutomationProvider
                    // returns null, creation is tried again on every later access.
                    this.uiAutomationProvider = CreateUIAutomationProvider(this);
                }

                if (this.uiAutomationProvider != null)
                {
                    return this.uiAutomationProvider;
                }

                return null;
            }
        }
        #endregion

        /// <summary>
        /// Method called when a UIAutomationProvider is requested for this component or its descendants
        /// </summary>
        /// <param name="context">The context in which to create the provider: typically the control as a whole or a descendant UIElement.</param>
        /// <returns></returns>
        protected virtual System.Windows.Automation.Provider.IRawElementProviderFragment CreateUIAutomationProvider( object context )
        {
            return null;
        }
        #region RaiseUIAutomationEvent
        /// <summary>
        /// Raises the specified automation event.
        /// </summary>
        /// <param name="automationEventId"></param>
        /// <param name="provider">Automation provider for which the event should be raised</param>
        protected internal void RaiseUIAutomationEvent( AutomationEventIds automationEventId,
            System.Windows.Automation.Provider.IRawElementProviderFragment provider = null)
        {
            if ( this.IsDisposed || this.Disposing )
                return;
            // This checks the field, not the property, so no event is raised until a UIA client
            // has caused the provider to be created; raising an event never creates the provider.
            if (this.uiAutomationProvider == null)
                return;

            if (provider == null)
            {
                provider = this.UIAutomationProvider;
            }

            UIAutomation.Utilities.RaiseUIAutomationEvent(automationEventId, provider);
        }
        #endregion //RaiseUIAutomationEvent

        #region RaiseUIAutomationPropertyChangedEvent
        /// <summary>
        /// Raises one of the specified automation property changed events. 
        /// </summary>
        /// <param name="propertyId">Automation properties for which to raise automation events. For example, "Name" or "HasKeyboardFocus"</param>
        /// <param name="oldValue">The value of the property before its state changed.</param>
        /// <param name="newValue">The new value of the property after its state changed.</param>
        /// <param name="provider">Automation provider for which the event should be raised</param>
        protected internal void RaiseUIAutomationPropertyChangedEvent( AutomationPropertyIds propertyId, object oldValue, object newValue,
            System.Windows.Automation.Provider.IRawElementProviderFragment provider = null)
        {
            if (this.IsDisposed || this.Disposing)
                return;
            // As with automation events, this checks the field so that raising a property-change
            // event never forces the provider to be created.
            if (this.uiAutomationProvider == null)
                return;

            if (provider == null)
            {
                provider = this.UIAutomationProvider;
            }

            // While painting, property changes are queued instead of raised, so UIA clients are
            // not called back in the middle of a paint.
            if (this.ShouldQueueUIANotifications)
            {
                this.EnqueueAutomationPropertyChangedEventInfo(propertyId, oldValue, newValue, provider);
            }
            else
            {
                UIAutomation.Utilities.RaiseAutomationPropertyChangedEvent(provider, propertyId, oldValue, newValue);
            }
        }
        #endregion //RaiseUIAutomationPropertyChangedEvent

        #region CreateSubclasser
        /// <summary>
        /// The subclasser is created inside an assert of the unmanaged-code permission. If the
        /// permission is missing, the SecurityException is swallowed and the control simply has no
        /// subclasser.
        /// </summary>
        private void CreateSubclasser()
        {
            try
            {
                // We need unmanaged permission and the ability to overwrite
                // the native window's wndproc
                //
                SecurityPermission permit =
                    new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);

                if (Infragistics.Win.Utilities.CanAssert)
                    permit.Assert();

                CreateSubclasserUnsafe();
            }
            catch (SecurityException)
            {
            }
        }

        /// <summary>
        /// This is kept as a separate method so that the permission assert in CreateSubclasser is
        /// already in place when this code runs.
        /// </summary>
        private void CreateSubclasserUnsafe()
        {
            this.nativeWindow = new UiaProviderControlNativeWindow(this);
        }

        #endregion //CreateSubclasser

        #region UIAutomationForCodedUITestingEnabled

        /// <summary>
        /// This static switch applies to every UltraControlBase in the AppDomain, and it is read
        /// each time the UIAutomationProvider property is accessed.
        /// </summary>
        private static bool uiAutomationForCodedUITestingEnabled = true;

        /// <summary>
        /// Specifies whether to expose UI automation to coded UI tests.
        /// </summary>
        public static bool UIAutomationForCodedUITestingEnabled
        {
            get
            {
                return uiAutomationForCodedUITestingEnabled;
            }
            set
            {
                uiAutomationForCodedUITestingEnabled = value;
            }
        }
        #endregion

        #region EnqueueAutomationPropertyChangedEventInfo, ProcessQueuesAutomationPropertyChangedEventInfos,
        //ProcessQueuesAutomationPropertyChangedEventInfosAsynch
        private void EnqueueAutomationPropertyChangedEventInfo(AutomationPropertyIds propertyId, object oldValue, object newValue,
            System.Windows.Automation.Provider.IRawElementProviderFragment provider = null)
        {
            if (this.queuedAutomationPropertyChangedEventInfos == null)
            {
                this.queuedAutomationPropertyChangedEventInfos = new Queue<AutomationPropertyChangedEventInfo>();
            }
            AutomationPropertyChangedEventInfo info = new AutomationPropertyChangedEventInfo(propertyId, oldValue, newValue, provider);
            this.queuedAutomationPropertyChangedEventInfos.Enqueue(info);
        }
        private void ProcessQueuesAutomationPropertyChangedEventInfosAsynch()
        {
            if (this.IsHandleCreated)
            {
                // BeginInvoke posts the flush to the UI thread's message queue, so the queued
                // notifications are raised after the current message has finished.
                BeginInvoke(new MethodInvoker(ProcessQueuesAutomationPropertyChangedEventInfos));
            }
        }
        private void ProcessQueuesAutomationPropertyChangedEventInfos()
        {
            if (this.queuedAutomationPropertyChangedEventInfos == null)
                return;
            // Each item is dequeued before it is raised, so an exception thrown while raising one
            // item leaves only the items after it in the queue.
            while (this.queuedAutomationPropertyChangedEventInfos.Count > 0)
            {
                AutomationPropertyChangedEventInfo info = this.queuedAutomationPropertyChangedEventInfos.Dequeue();
                info.RaiseAutomationPropertyChangedEvent();
            }
        }
        #endregion
        #endregion //UI Automation

        #region Events

        #region MouseEnterElement

		/// <summary>
		/// Occurs when the mouse enters a ui element.
		/// </summary>		
		[LocalizedDescription("LD_UltraControlBase_E_MouseEnterElement")]
		[LocalizedCategory("LC_Mouse")]
        public event UIElementEventHandler MouseEnterElement
		{
			add
			{
				Events.AddHandler( EVENT_MOUSEENTERELEMENT, value );
			}
			remove
			{
				Events.RemoveHandler( EVENT_MOUSEENTERELEMENT, value );
			}
		}

		#endregion //MouseEnterElement

		#region MouseLeaveElement

		/// <summary>
		/// Occurs when the mouse leaves a ui element.
		/// </summary>
		[LocalizedDescription("LD_UltraControlBase_E_MouseLeaveElement")]
		[LocalizedCategory("LC_Mouse")]
		public event UIElementEventHandler MouseLeaveElement
		{
			add
			{
				Events.AddHandler( EVENT_MOUSELEAVEELEMENT, value );
			}
			remove
			{
				Events.RemoveHandler( EVENT_MOUSELEAVEELEMENT, value );
			}
		}
	
		#endregion //MouseLeaveElement

		#region PropertyChanged 

		/// <summary>
		/// Occurs when a property is changed
		/// </summary>
		[LocalizedDescription("LD_UltraControlBase_E_PropertyChanged")]
		[LocalizedCategory("LC_Property Changed")]
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				this.Events.AddHandler( EVENT_PROPERTYCHANGED, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_PROPERTYCHANGED, value );
			}
		}

		#endregion //PropertyChanged

		#region Touch

		#region GestureQueryStatus
			
		/// <summary>
		/// Occurs when the control is queried for the gestures it supports.
		/// </summary>
		[LocalizedDescription("LD_UltraControlBase_E_GestureQueryStatus")]
		[LocalizedCategory("LC_Touch")]
		public event Touch.GestureQueryStatusHandler GestureQueryStatus
		{
			add
			{
				this.Events.AddHandler(EVENT_GestureQueryStatus, value);
			}
			remove
			{
				this.Events.RemoveHandler(EVENT_GestureQueryStatus, value);
			}
		}

		/// <summary>
		/// Raises the GestureQueryStatus event.
		/// </summary>
		/// <param name="e"></param>
		protected internal virtual void OnGestureQueryStatus(Infragistics.Win.Touch.GestureQueryStatusEventArgs e)
		{
			Touch.GestureQueryStatusHandler handler = this.Events[EVENT_GestureQueryStatus] as Infragistics.Win.Touch.GestureQueryStatusHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}
		#endregion GestureQueryStatus

		#region GestureStarting
		/// <summary>
		/// Occurs when a gesture is initiated.
		/// </summary>
		[LocalizedDescription("LD_UltraControlBase_E_GestureStarting")]
		[LocalizedCategory("LC_Touch")]
		public event Touch.GestureStartingHandler GestureStarting
		{
			add
			{
				this.Events.AddHandler(EVENT_GestureStarting, value);
			}
			remove
			{
				this.Events.RemoveHandler(EVENT_GestureStarting, value);
			}
		}

		/// <summary>
		/// Raises the GestureStarting event.
		/// </summary>
		/// <param name="e"></param>
		protected internal virtual void OnGestureStarting(Infragistics.Win.Touch.GestureStartingEventArgs e)
		{
			Touch.GestureStartingHandler handler = this.Events[EVENT_GestureStarting] as Infragistics.Win.Touch.GestureStartingHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		#endregion GestureStarting
		
		#region PanGesture
		/// <summary>
		/// Occurs when the PanGesture is performed.
		/// </summary>
		[LocalizedDescription("LD_UltraControlBase_E_PanGesture")]
		[LocalizedCategory("LC_Touch")]
		public event Touch.PanGestureHandler PanGesture
		{
			add
			{
				this.Events.AddHandler(EVENT_PanGesture, value);
			}
			remove
			{
				this.Events.RemoveHandler(EVENT_PanGesture, value);
			}
		}

		/// <summary>
		/// Raises the PanGesture event.
		/// </summary>
		/// <param name="e"></param>
		protected internal virtual void OnPanGesture(Infragistics.Win.Touch.PanGestureEventArgs e)
		{
			Touch.PanGestureHandler handler = this.Events[EVENT_PanGesture] as Infragistics.Win.Touch.PanGestureHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}
		/// <summary>
		/// Raises the PanGesture event.
		/// </summary>
		/// <param name="args"></param>
		private void RaisePanGestureEvent(Infragistics.Win.Touch.PanGestureEventArgs args)
		{
			this.OnPanGesture(args);
		}
		#endregion PanGesture

		#region ZoomGesture
		/// <summary>
		/// Occurs when a ZoomGesture is performed.
		/// </summary>
		[LocalizedDescription("LD_UltraControlBase_E_ZoomGesture")]
		[LocalizedCategory("LC_Touch")]
		public event Touch.ZoomGestureHandler ZoomGesture
		{
			add
			{
				this.Events.AddHandler(EVENT_ZoomGesture, value);
			}
			remove
			{
				this.Events.RemoveHandler(EVENT_ZoomGesture, value);
			}
		}

		/// <summary>
		/// Raises the ZoomGesture event.
		/// </summary>
		/// <param name="e"></param>
		protected internal virtual void OnZoomGesture(Infragistics.Win.Touch.ZoomGestureEventArgs e)
		{
			Touch.ZoomGestureHandler handler = this.Events[EVENT_ZoomGesture] as Infragistics.Win.Touch.ZoomGestureHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}
		/// <summary>
		/// Raises the ZoomGesture event.
		/// </summary>
		/// <param name="args"></param>
		private void RaiseZoomGestureEvent(Infragistics.Win.Touch.ZoomGestureEventArgs args)
		{
			this.OnZoomGesture(args);
		}
		#endregion ZoomGesture

		#region RotateGesture
		/// <summary>
		/// Occurs when the RotateGesture is performed.
		/// </summary>
		[LocalizedDescription("LD_UltraControlBase_E_RotateGesture")]
		[LocalizedCategory("LC_Touch")]
		public event Touch.RotateGestureHandler RotateGesture
		{
			add
			{
				this.Events.AddHandler(EVENT_RotateGesture, value);
			}
			remove
			{
				this.Events.RemoveHandler(EVENT_RotateGesture, value);
			}
		}

		/// <summary>
		/// Raises the RotateGesture event.
		/// </summary>
		/// <param name="e"></param>
		protected internal virtual void OnRotateGesture(Infragistics.Win.Touch.RotateGestureEventArgs e)
		{
			Touch.RotateGestureHandler handler = this.Events[EVENT_RotateGesture] as Infragistics.Win.Touch.RotateGestureHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}
		/// <summary>
		/// Raises the RotateGesture event.
		/// </summary>
		/// <param name="args"></param>
		private void RaiseRotateGestureEvent(Infragistics.Win.Touch.RotateGestureEventArgs args)
		{
			this.OnRotateGesture(args);
		}
		#endregion RotateGesture

		#region PressAndTapGesture
		/// <summary>
		/// Occurs when the PressAndTapGesture is performed.
		/// </summary>
		[LocalizedDescription("LD_UltraControlBase_E_PressAndTapGesture")]
		[LocalizedCategory("LC_Touch")]
		public event Touch.PressAndTapGestureHandler PressAndTapGesture
		{
			add
			{
				this.Events.AddHandler(EVENT_PressAndTapGesture, value);
			}
			remove
			{
				this.Events.RemoveHandler(EVENT_PressAndTapGesture, value);
			}
		}

		/// <summary>
		/// Raises the PressAndTap gesture event.
		/// </summary>
		/// <param name="e"></param>
		protected internal virtual void OnPressAndTapGesture(Infragistics.Win.Touch.PressAndTapGestureEventArgs e)
		{
			Touch.PressAndTapGestureHandler handler = this.Events[EVENT_PressAndTapGesture] as Infragistics.Win.Touch.PressAndTapGestureHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}
		/// <summary>
		/// Raises the PressAndTap gesture event.
		/// </summary>
		/// <param name="args"></param>
		private void RaisePressAndTapGestureEvent(Infragistics.Win.Touch.PressAndTapGestureEventArgs args)
		{
			this.OnPressAndTapGesture(args);
		}
		#endregion PressAndTapGesture

		#region TwoFingerTapGesture
		/// <summary>
		/// Occurs when the TwoFingerTapGesture is performed.
		/// </summary>
		[LocalizedDescription("LD_UltraControlBase_E_TwoFingerTapGesture")]
		[LocalizedCategory("LC_Touch")]
		public event Touch.TwoFingerTapGestureHandler TwoFingerTapGesture
		{
			add
			{
				this.Events.AddHandler(EVENT_TwoFingerTapGesture, value);
			}
			remove
			{
				this.Events.RemoveHandler(EVENT_TwoFingerTapGesture, value);
			}
		}

		/// <summary>
		/// Raises the TwoFingerTapGesture event.
		/// </summary>
		/// <param name="e"></param>
		protected internal virtual void OnTwoFingerTapGesture(Infragistics.Win.Touch.TwoFingerTapGestureEventArgs e)
		{
			Touch.TwoFingerTapGestureHandler handler = this.Events[EVENT_TwoFingerTapGesture] as Infragistics.Win.Touch.TwoFingerTapGestureHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}
		/// <summary>
		/// Raises the TwoFingerTapGesture event.
		/// </summary>
		/// <param name="args"></param>
		private void RaiseTwoFingerTapGestureEvent(Infragistics.Win.Touch.TwoFingerTapGestureEventArgs args)
		{
			this.OnTwoFingerTapGesture(args);
		}
		#endregion TwoFingerTapGesture

		#region PressAndHoldGesture
		/// <summary>
		/// Occurs when the PressAndHoldGesture is performed.
		/// </summary>
		[LocalizedDescription("LD_UltraControlBase_E_PressAndHoldGesture")]
		[LocalizedCategory("LC_Touch")]
		public event Touch.PressAndHoldGestureHandler PressAndHoldGesture
		{
			add
			{
				this.Events.AddHandler(EVENT_PressAndHoldGesture, value);
			}
			remove
			{
				this.Events.RemoveHandler(EVENT_PressAndHoldGesture, value);
			}
		}

		/// <summary>
		/// Raises the PressAndHoldGesture event.
		/// </summary>
		/// <param name="e"></param>
		protected internal virtual void OnPressAndHoldGesture(Infragistics.Win.Touch.PressAndHoldGestureEventArgs e)
		{
			Touch.PressAndHoldGestureHandler handler = this.Events[EVENT_PressAndHoldGesture] as Infragistics.Win.Touch.PressAndHoldGestureHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}
		/// <summary>
		/// Raises the PressAndHoldGesture event.
		/// </summary>
		/// <param name="args"></param>
		private void RaisePressAndHoldGestureEvent(Infragistics.Win.Touch.PressAndHoldGestureEventArgs args)
		{
			this.OnPressAndHoldGesture(args);
		}
		#endregion PressAndHoldGesture

		#region GestureCompleted
		/// <summary>
		/// Occurs when a gesture has completed.
		/// </summary>
		[LocalizedDescription("LD_UltraControlBase_E_GestureCompleted")]
		[LocalizedCategory("LC_Touch")]
		public event Touch.GestureCompletedHandler GestureCompleted
		{
			add
			{
				this.Events.AddHandler(EVENT_GestureCompleted, value);
			}
			remove
			{
				this.Events.RemoveHandler(EVENT_GestureCompleted, value);
			}
		}

		/// <summary>
		/// Raises the GestureCompleted event.
		/// </summary>
		/// <param name="e"></param>
		protected internal virtual void OnGestureCompleted(Infragistics.Win.Touch.GestureCompletedEventArgs e)
		{
			Touch.GestureCompletedHandler handler = this.Events[EVENT_GestureCompleted] as Infragistics.Win.Touch.GestureCompletedHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		#endregion GestureCompleted
		#endregion Touch

		#region EVENTS KEYS

		private static readonly object EVENT_MOUSEENTERELEMENT			= new object();
		private static readonly object EVENT_MOUSELEAVEELEMENT			= new object();

		private static readonly object EVENT_PROPERTYCHANGED				= new object();

		private static readonly object EVENT_GestureQueryStatus			= new object();
		private static readonly object EVENT_GestureStarting			= new object();
		private static readonly object EVENT_GestureCompleted			= new object();
		private static readonly object EVENT_PanGesture					= new object();
		private static readonly object EVENT_ZoomGesture				= new object();
		private static readonly object EVENT_RotateGesture				= new object();
		private static readonly object EVENT_PressAndTapGesture			= new object();
		private static readonly object EVENT_TwoFingerTapGesture		= new object();
		private static readonly object EVENT_PressAndHoldGesture		= new object();
		#endregion //EVENTS KEYS

		#endregion Events

		#region FlatMode,UseOsThemes

		#region Obsoleted FlatMode

		/// <summary>
		/// This property is obsolete, use <see cref="UseFlatMode"/> instead.
		/// </summary>
		[
		LocalizedDescription("LD_UltraControlBase_P_FlatMode"),
		LocalizedCategory("LC_Appearance"),
		DefaultValue( false ),
		Browsable( false ),
		Obsolete( "The 'FlatMode' property has been deprecated to support application styling. Use the 'UseFlatMode' property instead." ),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool FlatMode
		{
			// Only an explicit True counts as flat here; Default reads back as false even if app
			// styling would resolve it to flat.
			get { return this.useFlatMode == DefaultableBoolean.True; }
			// Assigning false stores Default, not False, so the app style can still resolve the
			// value.
			set	{ this.UseFlatMode = value ? DefaultableBoolean.True : DefaultableBoolean.Default; }
		}

		#endregion //Obsoleted FlatMode

		#region UseFlatMode

		/// <summary>
		/// Specifies whether to use the 'FlatMode' or 'ThreeD' look.
		/// </summary>
		[
		LocalizedDescription("LD_UltraControlBase_P_UseFlatMode"),
		LocalizedCategory("LC_Appearance"),
		DefaultValue( DefaultableBoolean.Default )
		]
		public DefaultableBoolean UseFlatMode
		{
			get { return this.useFlatMode; }

			set
			{
				if (value != this.useFlatMode )
				{
					Utilities.VerifyEnumIsValid( value, "UseFlatMode" );

					this.useFlatMode = value;
					// The cached resolved value is reset to the unset marker so that the next read
					// of UseFlatModeResolved recomputes it from the component role.
					this.useFlatModeResolved = UltraControlBase.ResolvedValueUnset;

                    // ControlUIElement is dereferenced without a null check here, so a derived
                    // control must return a non-null element once its handle exists.
                    if (this.IsHandleCreated)
					    this.ControlUIElement.DirtyChildElements();

					this.NotifyPropChange( UltraControlPropIds.UseFlatMode );
					this.NotifyPropChange( UltraControlPropIds.FlatMode );
				}
			}
		}

		#endregion //UseFlatMode

		#region UseFlatModeResolved

		/// <summary>
		/// Returns whether the control resolves to the 'FlatMode' look.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool UseFlatModeResolved
		{
			get
			{
				if ( UltraControlBase.ResolvedValueUnset == this.useFlatModeResolved )
				{
					AppStyling.ComponentRole role = this.ComponentRole;
					// The value is resolved from the role's value, the control's own value, the
					// default value and the fallback False, in the order given by the role. The
					// result is cached as a byte until one of the inputs is reset to the unset
					// marker.
					this.useFlatModeResolved = (byte)(DefaultableBoolean)AppStyling.StyleUtilities.CalculateResolvedValue(
						null != role ? role.ResolutionOrder : AppStyling.ResolutionOrder.Default,
						null != role ? role.UseFlatMode : DefaultableBoolean.Default,
						this.useFlatMode,
						DefaultableBoolean.Default,
						DefaultableBoolean.False );
				}

				return this.useFlatModeResolved == (byte)DefaultableBoolean.True;
			}
		}

		#endregion //UseFlatModeResolved

		#region Obsoleted SupportThemes

		/// <summary>
		/// This property is obsolete, use <see cref="UseOsThemes"/> instead.
		/// </summary>
		[
		LocalizedDescription("LD_UltraControlBase_P_SupportThemes"),
		LocalizedCategory("LC_Appearance"),
		DefaultValue( true ),
		Browsable( false ),
		Obsolete( "The 'SupportThemes' property has been deprecated to support application styling. Use the 'UseOsThemes' property instead." ),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool SupportThemes
		{
			// Default and True both count as supporting themes; only an explicit False turns them
			// off.
			get { return this.UseOsThemes != DefaultableBoolean.False; }
			set	{ this.UseOsThemes = value ? DefaultableBoolean.Default : DefaultableBoolean.False; }
		}

		#endregion //Obsoleted SupportThemes

		#region UseOsThemes

		/// <summary>
		/// Specifies whether Windows OS Themes should be used (XP Luna, XP Royale) or Microsoft Classic
		/// </summary>
		[
		LocalizedDescription("LD_UltraControlBase_P_UseOsThemes"),
		LocalizedCategory("LC_Appearance"),
		DefaultValue( DefaultableBoolean.Default )
		]
		public DefaultableBoolean UseOsThemes
		{
			get { return this.useOsThemes; }

			set
			{
				if (value != this.useOsThemes )
				{
					Utilities.VerifyEnumIsValid( value, "UseOsThemes" );

					this.useOsThemes = value;
					this.useOsThemesResolved = UltraControlBase.ResolvedValueUnset;

					// The themes setting feeds into the double-buffer decision, so the buffer
					// state is re-verified before the control repaints.
					this.VerifyDoubleBufferState();
                    this.Invalidate();

					this.NotifyPropChange( UltraControlPropIds.UseOsThemes );
					this.NotifyPropChange( UltraControlPropIds.SupportThemes );
				}
			}
		}

		#endregion //UseOsThemes

		#region UseOsThemesResolved

		/// <summary>
		/// Returns whether the control resolves to using the Windows OS Themes.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool UseOsThemesResolved
		{
			get
			{
				if ( UltraControlBase.ResolvedValueUnset == this.useOsThemesResolved )
				{
					AppStyling.ComponentRole role = this.ComponentRole;
					// This resolves in the same way as UseFlatModeResolved, except that the
					// fallback value comes from the virtual DefaultResolvedUseOsThemes, which is
					// True unless a derived class overrides it.
					this.useOsThemesResolved = (byte)(DefaultableBoolean)AppStyling.StyleUtilities.CalculateResolvedValue(
						null != role ? role.ResolutionOrder : AppStyling.ResolutionOrder.Default,
						null != role ? role.UseOsThemes : DefaultableBoolean.Default,
						this.useOsThemes,
						DefaultableBoolean.Default,
						this.DefaultResolvedUseOsThemes );
				}

				return this.useOsThemesResolved == (byte)DefaultableBoolean.True;
			}
		}

		#endregion //UseOsThemesResolved

		#endregion FlatMode,UseOsThemes

		#region DrawFilter

		/// <summary>
		/// Gets or sets the <see cref="Infragistics.Win.IUIElementDrawFilter"/> object.
		/// </summary>
		[ Browsable ( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public IUIElementDrawFilter DrawFilter
		{
			get
			{
				return this.drawFilter;
			}

			set
			{
				if ( value != this.drawFilter )
				{
					this.drawFilter = value;
					
					if ( this.IsHandleCreated )
						this.Invalidate();

					this.NotifyPropChange( UltraControlPropIds.DrawFilter );
				}
			}
		}
		#endregion //DrawFilter

		#region CreationFilter

		/// <summary>
		/// Gets or sets the <see cref="Infragistics.Win.IUIElementCreationFilter"/> object.
		/// </summary>
		[ Browsable ( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public IUIElementCreationFilter CreationFilter
		{
			get
			{
				return this.creationFilter;
			}

			set
			{
				if ( value != this.creationFilter )
				{
					this.creationFilter = value;

					if ( this.IsHandleCreated )
						this.Invalidate();

					this.NotifyPropChange( UltraControlPropIds.CreationFilter );
				}
			}
		}

		#endregion //CreationFilter

		#region CursorFilter

		/// <summary>
		/// Gets or sets the <see cref="Infragistics.Win.IUIElementCursorFilter"/> object.
		/// </summary>
		[ Browsable ( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public IUIElementCursorFilter CursorFilter
		{
			get
			{
				return this.cursorFilter;
			}

			set
			{
				if ( value != this.cursorFilter )
				{
					this.cursorFilter = value;

					this.NotifyPropChange( UltraControlPropIds.CursorFilter );
				}
			}
		}

		#endregion //CursorFilter

		#region GetSelectionManager

		/// <summary>
		/// Returns the selection manager to use if the control supports the <see cref="ISelectionManager"/> interface.
		/// </summary>
		protected virtual ISelectionManager GetSelectionManager()
		{
			return this is ISelectionManager ? (ISelectionManager)this : null;
		}
		#endregion //GetSelectionManager

		#region IUltraControl interface implementation

		#region SelectionManager

		ISelectionManager IUltraControl.SelectionManager
		{
			get { return this.GetSelectionManager(); }
		}
		#endregion //SelectionManager

		#region IsFlatMode
		bool IUltraControl.IsFlatMode
		{
			get { return this.UseFlatModeResolved; }
		}
		#endregion //IsFlatMode

		#region SupportThemes
		bool IUltraControl.SupportThemes
		{
			get { return this.UseOsThemesResolved; }
		}
		#endregion //SupportThemes

		#region DefaultCursor
		Cursor IUltraControl.DefaultCursor
		{
			get { return base.Cursor; }
		}
		#endregion //DefaultCursor

		#region FireMouseEnterElement
		void IUltraControl.FireMouseEnterElement(UIElementEventArgs e)
		{
			this.OnMouseEnterElement(e);
		}
		#endregion //FireMouseEnterElement

		#region FireMouseLeaveElement
		void IUltraControl.FireMouseLeaveElement(UIElementEventArgs e)
		{
			this.OnMouseLeaveElement(e);
		}
		#endregion //FireMouseLeaveElement

		#region DrawFilter
		IUIElementDrawFilter IUltraControl.DrawFilter
		{
			get { return this.DrawFilter; }
		}
		#endregion //DrawFilter

		#region CreationFilter
		IUIElementCreationFilter IUltraControl.CreationFilter
		{
			get { return this.CreationFilter; }
		}
		#endregion //CreationFilter

		#region CursorFilter
		IUIElementCursorFilter IUltraControl.CursorFilter
		{
			get { return this.CursorFilter; }
		}
		#endregion //CursorFilter

		#region ComponentRole

		Infragistics.Win.AppStyling.ComponentRole IUltraControl.ComponentRole
		{
			get { return this.ComponentRole; }
		}

		#endregion //ComponentRole

		#region MainUIElement

		/// <summary>
		/// Gets the main ui element for the control element. 
		/// </summary>
		ControlUIElementBase IUltraControlElement.MainUIElement
		{
			get { return this.ControlUIElement; }
		}

		#endregion //MainUIElement

		#endregion //IUltraControl interface implementation

		#region NotifyDesignEnvironmentOfChange

        /// <summary>
        /// Notifies the design environment of a change so that it can call OnComponentChanging
        /// and thus prompt the user (i.e. developer) to save changes.
        /// </summary>
        /// <remarks>
        /// <p class="body">Notifies the design environment of a change so that it can call OnComponentChanging and thus prompt the user to save changes.</p>
        /// <p class="body">Generally this method will be called automatically.</p>
        /// </remarks>
        protected void NotifyDesignEnvironmentOfChange(  )
		{
			// While notifications are disabled, the suppressed flag records that a change
			// happened, so that a single notification can be sent when they are enabled again.
			if ( this.DesignerChangeNotificationsDisabled )
			{
				this.designerChangeNotificationSuppressed = true;
				return;
			}

			if ( this.DesignMode )
			{
				try
				{
					IComponentChangeService componentChangeService = this.GetService( typeof(IComponentChangeService) ) as IComponentChangeService;

					if ( null != componentChangeService )
					{
						// Changing and Changed are sent back to back with a null member, which
						// marks the whole component as modified in the designer.
						componentChangeService.OnComponentChanging( this, null );
						componentChangeService.OnComponentChanged( this, null, null, null );
					}
				}
				catch ( System.Exception )
				{
				}
			}
		}

		#endregion //NotifyDesignEnvironmentOfChange

		#region OnPropertyChanged

		/// <summary>
		/// Raises the PropertyChanged event.
		/// </summary>
		/// <param name="e">An object that contains the event data.</param>
		protected virtual void OnPropertyChanged( PropertyChangedEventArgs e )
		{
			this.NotifyDesignEnvironmentOfChange( );

			PropertyChangedEventHandler propertyChangedHandler = (PropertyChangedEventHandler)this.Events[EVENT_PROPERTYCHANGED];

			if ( null != propertyChangedHandler )
			{
				propertyChangedHandler( this, e );
			}
		}
		#endregion //OnPropertyChanged
		
		#region NotifyPropChange

		/// <summary>
		/// Notifies the control that a property has changed.
        /// </summary>
        /// <param name="propId">Property that has changed.</param>
        [ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected void NotifyPropChange( Enum propId )
		{
			this.NotifyPropChange( propId, null );
		}
		#endregion //NotifyPropChange

		#region NotifyPropChange - with triggering object
		/// <summary>
		/// Notifies the control that a property has changed and specifies the property change that triggered it.
        /// </summary>
        /// <param name="propId">Property that has changed. For example PropID.</param>
        /// <param name="trigger">Information about the property chage.</param>
        [ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected void NotifyPropChange( Enum propId, PropChangeInfo trigger )
		{
			this.OnPropertyChanged( new PropertyChangedEventArgs( new PropChangeInfo(this, propId, trigger) ) );
		}
		#endregion //NotifyPropChange

		#region OnMouseEnterElement
		/// <summary>
		/// Raises the MouseEnterElement event.
		/// </summary>
		/// <param name="e">An <see cref="UIElementEventArgs"/>that contains the event data.</param>
		protected virtual void OnMouseEnterElement(UIElementEventArgs e)
		{
			// This is a direct cast, so a handler of any other delegate type stored under this key
			// would throw InvalidCastException here.
			UIElementEventHandler handler = (UIElementEventHandler)this.Events[UltraControlBase.EVENT_MOUSEENTERELEMENT];

			if ( null != handler )
			{
				handler( this, e );
			}
		}
		#endregion //OnMouseEnterElement

		#region OnMouseLeaveElement
		/// <summary>
		/// Raises the MouseLeaveElement event.
		/// </summary>
		/// <param name="e">An <see cref="UIElementEventArgs"/>that contains the event data.</param>
		protected virtual void OnMouseLeaveElement(UIElementEventArgs e)
		{
			UIElementEventHandler handler = (UIElementEventHandler)this.Events[UltraControlBase.EVENT_MOUSELEAVEELEMENT];

			if ( null != handler )
			{
				handler( this, e );
			}
		}
		#endregion //OnMouseLeaveElement

		#region Cursor properties

		/// <summary>
		/// Gets or sets the cursor image for the control
		/// </summary>
		public override Cursor Cursor
		{
			get
			{
                // The cursor chosen by the hovered element takes priority; the cursor set on the
                // control is used only when the element reports none.
                if (this.ControlUIElement != null)
                {
                    Cursor currentCursor = this.ControlUIElement.CurrentCursor;

                    if (null != currentCursor)
                        return currentCursor;
                }

				return base.Cursor;
			}
			set
			{
				base.Cursor = value;
			}
		}

		/// <summary>
		/// Returns the base cursor from the Cursor object
		/// </summary>
		[ Browsable( false ), EditorBrowsable( EditorBrowsableState.Never ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public Cursor BaseCursor
		{
			get
			{
				return base.Cursor;
			}
		}
		#endregion //Cursor properties

		#region AlphaBlendEnabled

		private bool alphaBlendEnabled = true;
		/// <summary>
		/// Specifies whether alpha blending can be performed while drawing.
		/// </summary>
		[ 
		DefaultValue(true),
		LocalizedDescription("LD_UltraControlBase_P_AlphaBlendEnabled"),
		LocalizedCategory("LC_Appearance"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false),
        Obsolete("The 'AlphaBlendEnabled' property has been deprecated. The 'AlphaBlendMode' property should be used instead."),
		]
		public virtual bool AlphaBlendEnabled
		{
			get { return this.alphaBlendEnabled; }

			set
			{
				if (this.alphaBlendEnabled != value)
				{
					this.alphaBlendEnabled = value;
                    // The obsolete boolean is mapped onto the mode: true selects Optimized and
                    // false selects Disabled. Setting AlphaBlendMode directly does not update this
                    // boolean.
                    if (value)
                        this.alphaBlendMode = AlphaBlendMode.Optimized;
                    else
                        this.alphaBlendMode = AlphaBlendMode.Disabled;

                    if (this.IsHandleCreated)
                        this.Invalidate();

					this.NotifyPropChange( UltraControlPropIds.AlphaBlendEnabled );
				}
			}
		}

		#endregion //AlphaBlendEnabled

		#region AlphaBlendMode

        private AlphaBlendMode alphaBlendMode = AlphaBlendMode.Optimized;
        /// <summary>
        /// Specifies the hinting to use when alpha blending.
        /// </summary>
        [
        DefaultValue(AlphaBlendMode.Optimized),
        LocalizedDescription("LD_UltraControlBase_P_AlphaBlendMode"),
        LocalizedCategory("LC_Appearance"),
        ]
        public AlphaBlendMode AlphaBlendMode
        {
            get { return this.alphaBlendMode; }

            set
            {
                if (this.alphaBlendMode == value)
                    return;

                // Values outside the enum are rejected only after the equality check, so assigning
                // the current value never throws.
                if (!Enum.IsDefined(typeof(AlphaBlendMode), value))
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(AlphaBlendMode));

                this.alphaBlendMode = value;

                if (this.IsHandleCreated)
                    this.Invalidate();

                this.NotifyPropChange(UltraControlPropIds.AlphaBlendMode);
            }
        }

        #endregion //AlphaBlendMode

        #region OnPaint
        /// <summary>
		/// Repaints the invalidated areas of the control and causes a paint message to be sent to the operating system.
		/// </summary>
		/// <param name="pe">A <see cref="PaintEventArgs" /> that contains information about the control to paint.</param>
		protected override void OnPaint(PaintEventArgs pe)
		{
            // The previous queuing state is saved and restored in the finally block rather than
            // being set to false, so that nested paints keep queuing and only the outermost paint
            // triggers a flush.
            bool shouldQueueUIANotifications = this.ShouldQueueUIANotifications;
            this.ShouldQueueUIANotifications = true;
            try
            {
                // No drawing happens while updating. Because the Opaque style is set, the
                // background is not erased either, so whatever pixels are already on screen remain
                // visible.
                if (this.ControlUIElement != null && this.IsUpdating == false)
                    this.ControlUIElement.Draw(pe.Graphics, pe.ClipRectangle, !this.GetStyle(ControlStyles.OptimizedDoubleBuffer), this.AlphaBlendMode);

                base.OnPaint(pe);
            }
            finally
            {
                this.ShouldQueueUIANotifications = shouldQueueUIANotifications;
            }
		}
		#endregion //OnPaint
		
		#region IsPointDesignTimeActive
		/// <summary>
		/// Determines whether the point should be skipped from check in <see cref="DesignerControl.GetActiveControl"/> method.
		/// </summary>
		/// <param name="pt"></param>
		/// <returns></returns>
		protected internal virtual bool IsPointDesignTimeActive(Point pt)
		{
			// This assumes that ControlUIElement is not null; it is called during design-time hit
			// testing.
			UIElement element = this.ControlUIElement.ElementFromPoint( pt );
			if (element != null && element.GetAncestor(typeof(Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement)) != null)
				return true;
			return false;
		}
		#endregion IsPointDesignTimeActive

		/// <summary>
		/// Allow's controls in control bag to get control's mouse notifications when they are dragged
		/// over control bag in design time.
		/// </summary>
		/// <param name="e">MouseEventArgs</param>
		protected internal void ForwardMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			OnMouseMove(e);
		}

		/// <summary>
		/// Raises the KeyDown event (see <see cref="Control.OnKeyDown"/> for more details).
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);

			if (e.Handled)
				return;

			if (!this.IsDisposed)
				Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.KeyDown, e);
		}

		/// <summary>
		/// Raises the KeyPress event (see <see cref="Control.OnKeyPress"/> for more details).
		/// </summary>
		/// <param name="e">An <see cref="KeyPressEventArgs"/> that contains the event data.</param>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);

			// This applies only to Tab key presses that were not already handled, and only when
			// the root element has at least one key action mapped to Tab for the current modifier
			// keys.
			if ( !e.Handled && '\t' == e.KeyChar )
			{
				ControlUIElementBase controlElement = this.ControlUIElement;
				
				if ( null != controlElement )
				{
					SpecialKeys specialKeys = KeyActionMappingsBase.GetCurrentSpecialKeyState( );
					KeyActionMappingBase[] mappings = controlElement.GetKeyActionMappingsForKeyCode( Keys.Tab, specialKeys );

					// If there is some mapping associated with the Tab key, then
					// mark the KeyPress event as handled. We need to do this because
					// Protected_OnKeyPress of the InternalEditControlBase, the control
					// used for editing, will route the tab key to the parent control.
					//
					if ( null != mappings && mappings.Length > 0 ) 
						e.Handled = true;
				}
			} 
		}

		/// <summary>
		/// Sets the focus to the next or previous control in the tab order.
		/// </summary>
		/// <param name="forward">True to move forward in the tab order.</param>
		/// <returns>True if the focus was set.</returns>
		protected internal bool SetFocusToNextControl(bool forward)
		{
			bool focusSet = false;
			try
			{
				Form parentForm = GetParentForm( this );

				if ( null != parentForm )
				{
					// SelectNextControl is called with tabStopOnly, nested and wrap all set to
					// true.
					focusSet = parentForm.SelectNextControl( this, forward,
						true, true, true );
				}
				else
				{
					// If the control is not attached to a form, then get the container
					// control and set the focus to the next available control.
					// 
					IContainerControl containerControl = this.GetContainerControl( );
					if ( containerControl is System.Windows.Forms.Control )
					{
						focusSet = ((System.Windows.Forms.Control)containerControl).SelectNextControl( this, forward,
							true, true, true );			
					}
				}
			}
			catch(SecurityException)
			{
				// If a usercontrol is not in a parent form, then we don't have the correct permissions.
				// That's okay since we are only trying to set focus to the next control in tab order.
				//
				focusSet = false;
			}
			return focusSet;
		}

		#region ControlUIElement

		/// <summary>
		/// Returns <see cref="ControlUIElementBase"/>. This is the root ui element for the control.
		/// </summary>
		protected abstract ControlUIElementBase ControlUIElement
		{
			get;
		}
		#endregion //ControlUIElement

		#region DrawControl

		/// <summary>
		/// Draws a specified Windows Forms control onto the given Graphics object.
		/// </summary>
		/// <param name="controlToDraw">Control to draw</param>
		/// <param name="graphics">Graphics object</param>
		/// <param name="rect">Rectangle of the control</param>
		/// <param name="clipRect"></param>
		protected void DrawControl( Control controlToDraw, Graphics graphics, Rectangle rect,
			Rectangle clipRect )
		{
			this.DrawControl( controlToDraw, graphics, rect, clipRect, null );
		}

		/// <summary>
		/// Draws a specified Windows Forms control onto the given Graphics object.
		/// </summary>
		/// <param name="controlToDraw">Control to draw</param>
		/// <param name="graphics">Graphics object</param>
		/// <param name="rect">Rectangle of the control</param>
		/// <param name="clipRect"></param>
		/// <param name="opacity"> </param>
		protected void DrawControl( Control controlToDraw, Graphics graphics, Rectangle rect, 
			Rectangle clipRect, float opacity )
		{
			// Check for valid opacity parameter
			//
			if (opacity < 0f || opacity > 1f)
				throw new ArgumentOutOfRangeException( SR.GetString("LE_ArgumentNullException_9"));

			// Check for zero opacity and return
			//
			if ( opacity == 0f )
				return;

			// Full opacity needs no image attributes
			//
			if ( opacity == 1f )
			{
				this.DrawControl( controlToDraw, graphics, rect, clipRect, null );
				return;
			}

			// Create a color matrix that will control the opacity
			//
			ColorMatrix cm			= new ColorMatrix();

			cm.Matrix00				= 1;
			cm.Matrix11				= 1;
			cm.Matrix22				= 1;
			// Only the alpha scale is set on the diagonal, so colours pass through unchanged and
			// alpha is multiplied. For example, an opacity of 0.5 draws a fully opaque pixel at
			// alpha 128.
			cm.Matrix33				= opacity;
			cm.Matrix44				= 1;

			// create an imageattributes object using the ColorMatrix
			//
			ImageAttributes ia		= new ImageAttributes();
			ia.SetColorMatrix( cm );

			this.DrawControl( controlToDraw, graphics, rect, clipRect, ia );
			
			// The attributes are not disposed if DrawControl throws an argument exception, because
			// no finally block is used.
			ia.Dispose();
		}

		/// <summary>
		/// Draws a specified Windows Forms control onto the given Graphics object.
		/// </summary>
		/// <param name="controlToDraw">Control to draw</param>
		/// <param name="graphics">Graphics object</param>
		/// <param name="rect">Rectangle of the control</param>
		/// <param name="clipRect"></param>
		/// <param name="attributes"> </param>
		protected void DrawControl( Control controlToDraw, Graphics graphics, Rectangle rect, 
			Rectangle clipRect, ImageAttributes attributes )
		{
			if ( null == controlToDraw )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_172") );

			if ( null == graphics )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_173") );
            
			// This guard against re-entry makes a nested call (for example, from a paint triggered
			// while capturing) return without drawing anything.
			if ( this.isInDrawControl )
				return;

			this.isInDrawControl = true;

			try
			{
				Rectangle adjustedRect			= rect;
				Rectangle adjustedClipRect		= clipRect;
        
				// The offset maps coordinates from the destination rectangle into the
				// controlToDraw's location space. For example, with Location (50,20) and rect
				// (10,10), the offset is (40,10).
				Point offset = new Point( controlToDraw.Location.X - rect.X, controlToDraw.Location.Y - rect.Y );

				adjustedRect.Offset( offset );
				adjustedClipRect.Offset( offset );
        
				Bitmap bitmap					= new Bitmap( rect.Width, rect.Height );
				
				Graphics g						= Graphics.FromImage( bitmap );
        
				try
				{
                    // Instead of blitting the whole control each time, create a
                    // matching bitmap straight off of the control.
                    //
                    Utilities.DrawControlToBitmap( controlToDraw, bitmap, new Rectangle( Point.Empty, rect.Size ) );

					// After the shift to location space is undone, adjustedClipRect keeps the clip
					// size, and that size is used as the source size in the bitmap.
					adjustedClipRect.Offset( -(controlToDraw.Location.X), -(controlToDraw.Location.Y ) );

					// The source origin is clipRect's position relative to rect. For example, with
					// rect at (10,10) and clipRect at (30,15), the copy starts at bitmap pixel
					// (20,5).
					graphics.DrawImage( 
						bitmap, 
						clipRect,
						clipRect.Left - rect.Left,
						clipRect.Top - rect.Top, 
						adjustedClipRect.Width, 
						adjustedClipRect.Height, 
						GraphicsUnit.Pixel,
						attributes );
				}
				catch (System.Exception )
				{
                    // Drawing failures only raise an assertion in debug builds; in release builds
                    // the control is simply left undrawn.
                    Debug.Fail( "DrawControl failed." );
				}

				g.Dispose( );
				bitmap.Dispose( );
			}
			finally
			{
				this.isInDrawControl = false;
			}
		}

		/// <summary>
		/// Paints the control and then its children. Children are walked from last to first, so the
		/// child at index 0 is painted last and appears on top, matching z-order.
		/// </summary>
		private void DrawControlHelper( Control controlToDraw, Graphics graphics, Rectangle rect, 
			Rectangle clipRect, Point offset )
		{
			Rectangle adjustedClipRect = clipRect;
			adjustedClipRect.Offset( -(offset.X), -(offset.Y ) );

			// The clip is converted into this control's coordinates, and controls entirely outside
			// it are skipped along with their children.
			if (adjustedClipRect.IntersectsWith( controlToDraw.ClientRectangle ) == false )
				return;

            PaintEventArgs pe = new PaintEventArgs( graphics,  controlToDraw.ClientRectangle );

			this.InvokePaintBackground( controlToDraw, pe );

			this.InvokePaint( controlToDraw, pe );

            for (int i = controlToDraw.Controls.Count - 1; i >= 0; i--)
			{
				Control childControl = controlToDraw.Controls[i];

				Point newOffset = offset;

				newOffset.Offset(childControl.Location.X, childControl.Location.Y );

				// The translation moves the child's origin onto the shared graphics object. The
				// finally block undoes it so that sibling children are not offset.
				graphics.TranslateTransform(childControl.Location.X, childControl.Location.Y );

				try
				{
					this.DrawControlHelper(childControl, graphics, rect, clipRect, newOffset);
				}
				finally
				{
					graphics.TranslateTransform(-(childControl.Location.X), -(childControl.Location.Y) );
				}
			}
		}
		#endregion //DrawControl

		#region OnBackColorChanged
		/// <summary>
		/// Raises the BackColorChanged event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/>that contains the event data.</param>
		protected override void OnBackColorChanged(EventArgs e)
		{
			// Before the handle exists, VerifyDoubleBufferState would return early anyway;
			// OnCreateControl applies the state later.
			if ( this.Created )
				this.VerifyDoubleBufferState();

			base.OnBackColorChanged(e);
		}
		#endregion //OnBackColorChanged
		
		#region GetParentForm
		internal static Form GetParentForm( Control control )
		{
			if ( null == control )
				return null;

			try
			{
				// We would need UIPermission of type AllWindows for the FindForm method to work.
				// If we don't have the all-windows permission then the FindForm may throw a
				// security exception demanding the permission that we don't have. Catch it
				// and return null.
				//
				UIPermission uiPermit = new UIPermission( UIPermissionWindow.AllWindows );

				// The permission is asserted because FindForm may demand all-windows UI
				// permission. Any exception results in null, which callers treat as having no
				// parent form.
				if ( Infragistics.Win.Utilities.CanAssert )
					uiPermit.Assert( );

				return control.FindForm( );
			}
			catch
			{ 
				return null;
			}
		}
		#endregion //GetParentForm

        #region PlaySound Methods


		/// <summary>
		/// Used to play a sound.
		/// </summary>
		/// <param name="soundFile">The full path of the sound file.</param>
		public static void PlaySound( string soundFile )
		{
			PlaySound( soundFile, SoundFlags.Asynchronous );
		}


		/// <summary>
		/// Used to play a sound.
		/// </summary>
		/// <param name="soundFile">The full path of the sound file.</param>
		/// <param name="flags">Flags which control the sound played.</param>
		public static void PlaySound( string soundFile, SoundFlags flags )
		{				
			try 
			{
				// The sound name is a file name.
				flags |= (SoundFlags)0x00020000;

				// Remove the resource and alias flags.
				flags &= ~(SoundFlags)0x00040004;
				flags &= ~(SoundFlags)0x00010000;

				StringBuilder sb = new StringBuilder( soundFile );
				NativeWindowMethods.PlaySoundW( sb, System.IntPtr.Zero, (int)flags );
			} 
			catch{}
		}


		/// <summary>
		/// Used to play a sound. 
		/// </summary>
		/// <param name="soundEvent">A <see cref="SoundEvents"/> enumerator.</param>
		public static void PlaySound( SoundEvents soundEvent )
		{
			PlaySound( soundEvent, SoundFlags.Asynchronous );
		}

		/// <summary>
		/// Used to play a sound. 
		/// </summary>
		/// <param name="soundEvent">A <see cref="SoundEvents"/> enumerator.</param>
		/// <param name="soundFlags">A <see cref="SoundFlags"/> enumerator.</param>
		public static void PlaySound( SoundEvents soundEvent, SoundFlags soundFlags )
		{
			try 
			{
				// Alias values are found in the Registry in the path 
				// "HKEY_CURRENT_USER\AppEvents\Schemes" and
				// "HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Control\SessionManager\Sounds".
				//
				// This is necessary for PlaySound to query the Registry (and play sounds defined there.)
				soundFlags |= (SoundFlags)0x00010000;	// Alias
				
				// You cannot play from a resource or a file if you use sound aliases.  
				// Remove the resource and file name flags, if present.
				soundFlags &= ~(SoundFlags)0x00040004;
				soundFlags &= ~(SoundFlags)0x00020000;

				// If the SoundEvents value has no case below, the alias stays empty and PlaySoundW
				// is called with an empty name.
				StringBuilder sb = new StringBuilder();

				// Build the full Alias
				switch ( soundEvent )
				{
					case SoundEvents.Asterisk:
						sb.Append("SystemAsterisk");
						break;

					case SoundEvents.Exclamation:
						sb.Append("SystemExclamation");
						break;

					case SoundEvents.Exit:
						sb.Append("SystemExit");
						break;

					case SoundEvents.Hand:
						sb.Append("SystemHand");
						break;

					case SoundEvents.Question:
						sb.Append("SystemQuestion");
						break;

					case SoundEvents.Start:
						sb.Append("SystemStart");
						break;
				}
				NativeWindowMethods.PlaySoundW( sb, System.IntPtr.Zero, (int)soundFlags );
			} 
			catch{}
		}
		#endregion // PlaySound Methods

		#region DesignerChangeNotificationsDisabled

		bool designerChangeNotificationsDisabled = false;
		bool designerChangeNotificationSuppressed = false;
		/// <summary>
		/// Specifies whether to disable notifying the designer of changes. Due to design time limitations, this property only controls db-designer initiated operations and does not control any data source changes that will be made. For example, suppose you handled the BeforeRowInSert notification where you set the cancel flag to <see langword="true"/> and initialize the band data source with some datatable. With <c>DesignerChangeNotificationsDisabled</c> set to <see langword="true"/> and some new rows were added to the data source datatable (for instance using the <c>NewRow</c> method), the grid in the designer will not get refreshed to show the newly added rows.
		/// </summary>
		protected internal bool DesignerChangeNotificationsDisabled
		{
			get
			{
				return this.designerChangeNotificationsDisabled;
			}
			set
			{
				if ( this.designerChangeNotificationsDisabled != value )
				{
					this.designerChangeNotificationsDisabled = value;
					// Re-enabling notifications sends exactly one designer notification for any
					// number of changes that were suppressed; disabling them again does nothing.
					if ( this.designerChangeNotificationSuppressed && ! this.designerChangeNotificationsDisabled )
					{
						this.designerChangeNotificationSuppressed = false;
						this.NotifyDesignEnvironmentOfChange( );
					}
				}
			}
		}

		#endregion // DesignerChangeNotificationsDisabled

		#region EventsOptimized

		/// <summary>
		/// Gets the Events collection.
		/// </summary>
		protected Infragistics.Shared.EventHandlerDictionary EventsOptimized
		{
			get
			{
				// The dictionary is created lazily with an initial capacity of 8, so controls that
				// never use it do not pay for it.
				if ( null == this.eventsOptimized )
					this.eventsOptimized = new Infragistics.Shared.EventHandlerDictionary( 8 );

				return this.eventsOptimized;
			}
		}

		#endregion // EventsOptimized

		#region OnThemeChanged

		private void OnThemeChanged(object sender, EventArgs e)
		{
			// The theme change can be raised on any thread, so the handler re-posts itself
			// synchronously to the UI thread. Failures such as a missing handle are ignored.
			if (this.InvokeRequired)
			{
				try
				{
					// Invoke is given an EventHandler with no arguments. If that invocation
					// throws, the exception is swallowed by the empty catch, and this call returns
					// without updating the theme.
					this.Invoke(new EventHandler(this.OnThemeChanged));
				}
				catch
				{
				}

				return;
			}

			// The buffer state is verified first because the themed/unthemed state decides whether
			// double buffering is used; the child elements are dirtied after that.
			this.VerifyDoubleBufferState();

            // Dirty the child elements to reset the appearances so that the themes
            // can get reloaded.
            //
            if (this.ControlUIElement != null)
                this.ControlUIElement.DirtyChildElements(IsHandleCreated);

			this.OnThemeChanged();
		}
		
		/// <summary>
		/// Internal Protected method called from the OnThemeChanged notification after
		/// the control has been put into the correct Doublebuffer state (based on the
		/// new theme), and the control elements' are dirtyed. Note, this method is called
		/// AFTER the basic preparation has been made to the control.
        /// </summary>
        /// <remarks>
        /// <p class="body">Protected member that is called after the control is put into the correct doublebuffer state and elements are dirtied.</p>
        /// <p class="body">Called from the OnThemeChanged notification after the control has been put into the correct doublebuffer state (based on the new theme), and the control elements are dirtied.</p>
        /// <p class="note"><b>Note:</b> This method is called after the basic preparation has been made to the control.</p>
        /// </remarks>
        protected virtual void OnThemeChanged()
		{}

		#endregion //OnThemeChanged

		private bool UseDoubleBuffer
		{
			get
			{
				ControlUIElementBase mainUIElement = this.ControlUIElement;
                bool supportsThemes = mainUIElement != null && mainUIElement.UltraControl.SupportThemes;

                // Transparency counts only when the back colour has alpha below 255 and the
                // SupportsTransparentBackColor style is on. The constructor turns that style off,
                // so by default this is false.
                return ShouldUseDoubleBuffer(supportsThemes, this.AlphaBlendMode, this.BackColor.A < 255 && this.GetStyle(ControlStyles.SupportsTransparentBackColor));
            }
        }

        /// <summary>
        /// Returns true for a transparent back colour. Otherwise it returns false only when active
        /// OS themes or the Standard alpha-blend mode apply and the code also holds unmanaged-code
        /// permission. In every other case it returns true.
        /// </summary>
        internal static bool ShouldUseDoubleBuffer(bool supportThemes, AlphaBlendMode alphaBlendMode, bool hasTransparentBackColor)
        {
            if (hasTransparentBackColor)
                return true;

            bool useDoubleBuffer = supportThemes && XPThemes.ThemesSupported && XPThemes.IsThemeActive && XPThemes.AppControlsThemeThemed;

            bool easier = alphaBlendMode == AlphaBlendMode.Standard;

            if (useDoubleBuffer || easier)
            {
                try
                {
                    SecurityPermission perm =
                        new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);

                    // If the permission check passes, double buffering is turned off. If it
                    // throws, execution falls through and double buffering stays on.
                    Utilities.VerifyPermission(perm);
                    return false;
                }
                catch (SecurityException) {}
            }

            return true;
        }

        /// <summary>
        /// Keeps the OptimizedDoubleBuffer and Opaque styles in step with the current theme, blend
        /// mode and back colour. Does nothing before the control is created or after it is
        /// disposed.
        /// </summary>
        private void VerifyDoubleBufferState()
		{
			if (this.IsDisposed || this.Disposing || !this.Created)
				return;

            bool useDoubleBuffer = this.UseDoubleBuffer;

			// update the double buffered style if necessary to reflect the control's css state and active theme support
			//
			if ( useDoubleBuffer != this.GetStyle( ControlStyles.OptimizedDoubleBuffer) )
				this.SetStyle( ControlStyles.OptimizedDoubleBuffer, useDoubleBuffer );

			// Setting the Opaque style causes the backcolor (that has transparency)
			// not to be respected. So set the Opaque style appropriately.
			//
			bool opaque = ( this.BackColor.A == 255 || ! this.GetStyle(ControlStyles.SupportsTransparentBackColor) );
			if ( opaque != this.GetStyle( ControlStyles.Opaque) )
				this.SetStyle( ControlStyles.Opaque, opaque );
		}

		#region OnCreateControl

		/// <summary>
		/// Allow the control to initiaze double-buffer state before painting
		/// </summary>
		protected override void OnCreateControl()
		{
			// call base class
			//
			base.OnCreateControl ();

			// call the helper method that updates the double buffer setting
			//
			this.VerifyDoubleBufferState();
		}
		#endregion //OnCreateControl

		#region Dispose
		/// <summary>
		/// Releases the unmanaged resources used by the Control and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{			
			if (disposing) 
			{
				// unsubscribe from the theme changed notification
				//
				XPThemes.ThemeChanged -= new EventHandler(OnThemeChanged);
                AnimatedImageManager.AnimationResumed -= new EventHandler(OnAnimationResumed);
                Office2007ColorSchemeChangedNotifier.ColorSchemeChanged -= new EventHandler(OnOffice2007ColorSchemeChanged);              
                Office2010ColorSchemeChangedNotifier.ColorSchemeChanged -= new EventHandler(OnOffice2010ColorSchemeChanged);
                Office2013ColorSchemeChangedNotifier.ColorSchemeChanged -= new EventHandler(OnOffice2013ColorSchemeChanged);

                ControlBindingsCollection bindings = this.DataBindings;

                if (bindings != null)
                    bindings.Clear();

                // A role borrowed from the owning control (canDisposeComponentRole is false) is
                // left for its owner to dispose.
                if ( null != this.componentRole && this.canDisposeComponentRole )
                    this.componentRole.Dispose( );

                if (this.gestureManager != null)
                {
                    this.gestureManager.Dispose();
                    this.gestureManager = null;
                }
			}
            
            base.Dispose( disposing ); 
		}
		#endregion // Dispose

		#region OnHandleCreated

		/// <summary>
		/// Overridden. Raises the HandleCreated event.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnHandleCreated( System.EventArgs e )
		{
            // Only create the subclasser if we are not recreating the handle.
            //
			if (!this.RecreatingHandle )
				CreateSubclasser();

            if ( this.SupportsEditorWithMask )
            	EditorWithMask.AccessibleTextManager.VerifyNativeWindowWasCreated( this );

			if ( this.SupportsFormattedLinkEditor )
			{
				FormattedLinkLabel.FormattedLinkEditor.AccessibleTextManager.
					VerifyNativeWindowWasCreated( this );
				FormattedLinkLabel.IMENativeWindowManager.
					VerifyNativeWindowWasCreated( this );
			}

            if ( this is IAutoEditMode )
                AutoEditModeManager.VerifyNativeWindowWasCreated( this );

            // Every OnHandleCreated call increments this counter and OnHandleDestroyed decrements
            // it, so the two calls must stay paired, including on handle recreation.
            DrawUtility.IncrementReferenceFormCounter( );

			base.OnHandleCreated(e);
		}
		#endregion //OnHandleCreated

		#region OnHandleDestroyed

		/// <summary>
		/// Overriden. Raises the HandleDestroyed event
		/// </summary>
		/// <param name="e"></param>
		protected override void OnHandleDestroyed( System.EventArgs e )
		{
			base.OnHandleDestroyed(e);
			DrawUtility.DecrementReferenceFormCounter();
		}
		#endregion //OnHandleDestroyed

        #region SupportsEditorWithMask
        /// <summary>
        /// Returns true if the control supports EditorWithMask embedded control or utilizes
        /// such controls.
        /// </summary>
        protected virtual bool SupportsEditorWithMask
        {
            get
            {
                return false;
            }
        }
        #endregion //SupportsEditorWithMask

		#region SupportsFormattedLinkEditor

		/// <summary>
		/// Returns true if the control supports FormattedLinkLabel.FormattedLinkEditor embedded control or utilizes
		/// such controls.
		/// </summary>
		protected virtual bool SupportsFormattedLinkEditor
		{
			get
			{
				return false;
			}
		}

		#endregion // SupportsFormattedLinkEditor

		#region Refresh

		/// <summary>
		/// Overriden. If <c>IgnoreRefresh</c> is true, doesn't do any refreshing.
		/// </summary>
		public override void Refresh(  )
		{
			// While IgnoreRefresh is set, Refresh does nothing at all. Plain Invalidate calls
			// still go through.
			if ( ! this.IgnoreRefresh )
				base.Refresh( );
		}

		#endregion // Refresh

		#region IgnoreRefresh

		private bool ignoreRefresh = false;
		internal bool IgnoreRefresh
		{
			get
			{
				return this.ignoreRefresh;
			}
			set
			{
				this.ignoreRefresh = value;
			}
		}

		#endregion // IgnoreRefresh

        #region FocusHelper

        internal static bool FocusHelper(Control control)
        {
			return Utilities.FocusControl( control );
        }

        #endregion //FocusHelper

        #region FocusInternal

        /// <summary>
        /// Internal helper used to access the protected Focus method ofthe Control class.
		/// </summary>
		/// <remarks>
		/// <p class="body">Internal method used to acces the protected Focus method of the Control class. This method has been overridden to remove the security permission requirement.</p>
		/// </remarks>
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        protected internal virtual bool FocusInternal()
        {
            return this.Focus();
        }
        #endregion //FocusInternal

        #region TextRenderingMode

        private TextRenderingMode textRenderingMode;
        
        /// <summary>
        /// Specifies the TextRenderingMode to apply when using GDI+ to draw the text.
        /// </summary>
        [
        LocalizedDescription("LD_UltraControlBase_P_TextRenderingMode"),
        LocalizedCategory("LC_Appearance"),
        DefaultValue(TextRenderingMode.Default),
        ]
        public TextRenderingMode TextRenderingMode
        {
            get
            {
                return this.textRenderingMode;
            }
            set
            {
                if ( this.textRenderingMode != value )
                {
                    if ( ! Enum.IsDefined( typeof( TextRenderingMode ), value ) )
                        throw new InvalidEnumArgumentException( "TextRenderingMode", (int)value, typeof( TextRenderingMode ) );

                    this.textRenderingMode = value;
					if ( null != this.ControlUIElement )
						this.ControlUIElement.DirtyChildElements( );
                    
                    this.NotifyPropChange( UltraControlPropIds.TextRenderingMode );
                }                
            }
        }
        #endregion // TextRenderingMode

        #region BackgroundImageLayout
        /// <summary>
        /// Returns or sets whether the image on the control is 
        /// centered, strethced, tiled or etc...
        /// </summary>
        [ Browsable( false ), EditorBrowsable( EditorBrowsableState.Never ) ]
        public new ImageLayout BackgroundImageLayout
        {
            get { return base.BackgroundImageLayout; }
            set { base.BackgroundImageLayout = value; }
        }
        #endregion // BackgroundImageLayout

        #region Padding
        /// <summary>
        /// Gets or sets the padding within the control.
        /// </summary>
        [ Browsable( false ), EditorBrowsable( EditorBrowsableState.Never ) ]
        public new Padding Padding
        {
            get { return base.Padding; }
            set { base.Padding = value; }
        }
        #endregion // Padding

		#region StyleSetName

		/// <summary>
		/// Gets or sets the name of the StyleSet that is applied to the control.
		/// </summary>
		/// <seealso cref="StyleLibraryName"/>
		[ LocalizedDescription("LD_UltraControlBase_P_StyleSetName")]
		[ LocalizedCategory("LC_Appearance") ]
		[ DefaultValue( "" ) ]
		public string StyleSetName
		{
			get
			{
				if ( null != this.ComponentRole )
					return this.ComponentRole.StyleSetName;
				else
					return string.Empty;
			}

			set
			{
				// If there is no component role, the value is silently dropped and no change
				// notification is raised.
				if ( value != this.StyleSetName && null != this.ComponentRole )
				{
					this.ComponentRole.StyleSetName = value;

					this.NotifyPropChange( UltraControlPropIds.StyleSetName );
				}
			}
		}
		#endregion StyleSetName
        
		#region ComponentRole

		/// <summary>
		/// Returns an instanfe of the component role being used
		/// </summary>
		[ Browsable( false ),
		  DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		  EditorBrowsable( EditorBrowsableState.Advanced )
		]
		public Infragistics.Win.AppStyling.ComponentRole ComponentRole
		{
			get
			{
				if ( null == this.componentRole )
				{
					// A derived control supplies its own role. If it supplies none, and the root
					// element belongs to another UltraControl, that control's role is shared but
					// not owned.
					this.componentRole = this.CreateComponentRole( );

					// If the ComponentRole is not overridden, we need to return 
					// the ('Parent') ComponentRole.
					if ( null == this.componentRole &&
						null != this.ControlUIElement &&
						this.ControlUIElement.UltraControl != this )
					{
						this.componentRole = this.ControlUIElement.UltraControl.ComponentRole;

						if ( null != this.componentRole )
							this.canDisposeComponentRole = false;
					}
				}

				return this.componentRole;
			}
		}
		#endregion ComponentRole

		#region UseAppStyling

		/// <summary>
		/// Specifies whether the control should use enabled application styling.
		/// </summary>
		/// <seealso cref="UseFlatMode"/>
		/// <seealso cref="UseOsThemes"/>
		/// <seealso cref="SupportThemes"/>
		[ LocalizedDescription("LD_UltraControlBase_P_UseAppStyling")]
		[ LocalizedCategory("LC_Appearance") ]
		[ DefaultValue( true ) ]
		public bool UseAppStyling
		{
			get
			{
				// Without a role, app styling reports as enabled, and the setter cannot turn it
				// off.
				return null == this.ComponentRole || this.ComponentRole.Enabled;
			}

			set
			{
				if ( value != this.UseAppStyling && null != this.ComponentRole )
				{
					this.ComponentRole.Enabled = value;

					this.NotifyPropChange( UltraControlPropIds.UseAppStyling );
				}
			}
		}
		#endregion UseAppStyling
        
		#region StyleLibraryName

		/// <summary>
		/// Gets or sets the name of the StyleLibrary used by the control.
		/// </summary>
		[ LocalizedDescription("LD_UltraControlBase_P_StyleLibraryName")]
		[ LocalizedCategory("LC_Appearance") ]
		[ DefaultValue( "" ) ]
		public string StyleLibraryName
		{
			get
			{
				if ( null != this.ComponentRole )
					return this.ComponentRole.StyleLibraryName;
				else
					return string.Empty;
			}

			set
			{
				if ( value != this.StyleLibraryName && null != this.ComponentRole )
				{
					this.ComponentRole.StyleLibraryName = value;

					this.NotifyPropChange( UltraControlPropIds.StyleLibraryName );
				}
			}
		}

		#endregion StyleLibraryName

		#region CreateComponentRole

		/// <summary>
		/// Returns an instanfe of the component role being used
		/// </summary>
		protected virtual Infragistics.Win.AppStyling.ComponentRole CreateComponentRole( )
		{
			return null;
		}
		#endregion CreateComponentRole

		#region OnAppStyleChanged

		/// <summary>
		/// Both resolved caches are cleared so that the next reads re-resolve against the new
		/// style, and the double buffer state is re-verified.
		/// </summary>
		internal void OnAppStyleChanged( )
		{
			this.useFlatModeResolved = UltraControlBase.ResolvedValueUnset;
			this.useOsThemesResolved = UltraControlBase.ResolvedValueUnset;
			this.VerifyDoubleBufferState( );
		}

		#endregion // OnAppStyleChanged

        #region Office 2007 Support

        private void OnOffice2007ColorSchemeChanged(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    // This marshals to the UI thread by calling the parameterless virtual through
                    // Invoke. Exceptions from that call are swallowed, and the virtual then runs
                    // only on the UI thread.
                    this.Invoke(new MethodInvoker(this.OnOffice2007ColorSchemeChanged));
                }
                catch
                {
                }

                return;
            }

            this.OnOffice2007ColorSchemeChanged();
        }

        /// <summary>
        /// Method called when the Office 2007 color scheme has changed
        /// </summary>
        protected virtual void OnOffice2007ColorSchemeChanged()
        {
        }
        #endregion // Office 2007 Support

        #region Office 2010 Support

        private void OnOffice2010ColorSchemeChanged(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new MethodInvoker(this.OnOffice2010ColorSchemeChanged));
                }
                catch
                {
                }

                return;
            }

            this.OnOffice2010ColorSchemeChanged();
        }

        /// <summary>
        /// Method called when the Office 2010 color scheme has changed
        /// </summary>
        protected virtual void OnOffice2010ColorSchemeChanged()
        {
        }
        #endregion // Office 2010 Support

        #region Office 2013 Support

        private void OnOffice2013ColorSchemeChanged(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new MethodInvoker(this.OnOffice2013ColorSchemeChanged));
                }
                catch
                {
                }

                return;
            }

            this.OnOffice2013ColorSchemeChanged();
        }

        /// <summary>
        /// Method called when the Office 2013 color scheme has changed
        /// </summary>
        protected virtual void OnOffice2013ColorSchemeChanged()
        {
        }
        #endregion // Office 2013 Support

        #region Methods and properties for Touch support

        #region Base Class Overrides

        #region OnClick
        /// <summary>
        /// Raises the Click event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnClick(EventArgs e)
        {
            Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.Click, e);

            base.OnClick(e);
        }
        #endregion OnClick

        #region OnDoubleClick
        /// <summary>
        /// Overriden. Raises the DoubleClick event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnDoubleClick(EventArgs e)
        {
            Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.DoubleClick, e);

            base.OnDoubleClick(e);
        }
        #endregion OnDoubleClick

        #region OnFontChanged
        /// <summary>
        /// Overridden. Raises FontChanged event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnFontChanged(EventArgs e)
        {
            Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.FontChanged, e);

            base.OnFontChanged(e);
        }
        #endregion OnFontChanged

        #region OnGotFocus
        /// <summary>
        /// Overriden. Raises the GotFocus event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnGotFocus(EventArgs e)
        {
            Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.GotFocus, e);

            base.OnGotFocus(e);
        }
        #endregion OnGotFocus

        #region OnLostFocus
        /// <summary>
        /// Overridden. Raises the LostFocus event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnLostFocus(EventArgs e)
        {
            Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.LostFocus, e);

            base.OnLostFocus(e);
        }
        #endregion OnLostFocus

        #region OnMouseDown
        /// <summary>
        /// Overriden. Raises the MouseDown event.
        /// </summary>
        /// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.MouseDown, e);

            base.OnMouseDown(e);
        }
        #endregion OnMouseDown

        #region OnMouseEnter
        /// <summary>
        /// Overriden. Raises the MouseEnter event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnMouseEnter(EventArgs e)
        {
            Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.MouseEnter, e);

            base.OnMouseEnter(e);
        }
        #endregion OnMouseEnter

        #region OnMouseHover
        /// <summary>
        /// Overriden. Raises the MouseHover event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnMouseHover(EventArgs e)
        {
            Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.MouseHover, e);

            base.OnMouseHover(e);
        }
        #endregion OnMouseHover

        #region OnMouseLeave
        /// <summary>
        /// Overriden. Raises the MouseLeave event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.MouseLeave, e);

            base.OnMouseLeave(e);
        }
        #endregion OnMouseLeave

        #region OnMouseMove
        /// <summary>
        /// Raises the MouseMove eent.
        /// </summary>
        /// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.MouseMove, e);

            base.OnMouseMove(e);
        }
        #endregion OnMouseMove

        #region OnMouseUp
        /// <summary>
        /// Overriden. Raises the MouseUp event.
        /// </summary>
        /// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.MouseUp, e);

            base.OnMouseUp(e);
        }
        #endregion OnMouseUp

        #region OnParentChanged
        /// <summary>
        /// Overridden. Raises the ParentChanged event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnParentChanged(EventArgs e)
        {
            Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.ParentChanged, e);

            base.OnParentChanged(e);

            // Invaldiate our touch-provider reference since the control's parent changed
            // so its parental hierarchy has changed and the touch provider for the control
            // may be different now.
            // 
            this.touchProviderListVersion = int.MinValue;

            if ( ! this.IsDisposed && ! this.Disposing )
            {
                // The provider is looked up again here because a new parent chain may resolve to a
                // different provider. Derived classes are notified only when the provider instance
                // actually changes.
                Infragistics.Win.Touch.ITouchProvider newProvider = Infragistics.Win.Touch.TouchProviderManager.GetTouchProvider( this );
                if ( newProvider != this.touchProvider )
                    this.OnTouchProviderRegistrationChanged( newProvider, Infragistics.Win.Touch.TouchProviderManager.TouchProviderListVersion );
            }
        }
        #endregion OnParentChanged

        #region OnResize
        /// <summary>
        /// Overriden. Raises the Resize event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnResize(EventArgs e)
        {
            Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.Resize, e);

            base.OnResize(e);
        }
        #endregion OnResize

        #region OnVisibleChanged
        /// <summary>
        /// Overridden. Raises the VisibleChanged event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.VisibleChanged, e);

            base.OnVisibleChanged(e);
        }
        #endregion OnVisibleChanged

        #endregion Base Class Overrides

        #region IControlElementEventProcessor Members

        private List<WeakReference> eventProcessorControlElements;
        /// <summary>
        /// The weak references let root elements be collected without first unregistering from this
        /// control.
        /// </summary>
        List<WeakReference> IControlElementEventProcessor.ControlUIElements
        {
            get
            {
                if (this.eventProcessorControlElements == null)
                    this.eventProcessorControlElements = new List<WeakReference>();

                return this.eventProcessorControlElements;
            }
        }

        bool IControlElementEventProcessor.HasControlUIElements
        {
            get
            {
                return this.eventProcessorControlElements != null && this.eventProcessorControlElements.Count > 0;
            }
        }
        #endregion // IControlElementEventProcessor Members

        #endregion Methods and properties for Touch support

        #region InitializeDataRepeaterClone

        /// <summary>
        /// Initializes a control with the style information from this control they can be
        /// used in a relocate context such as within a datarepeater.
        /// </summary>
        /// <param name="clone"></param>
        public virtual void InitializeDataRepeaterClone(UltraControlBase clone)
        {
            if ( clone == null )
                return;

            // The clone receives the event handlers attached to this control's EventsOptimized
            // dictionary, so the same subscriber objects respond to events from both controls.
            if (null != this.eventsOptimized)
                clone.EventsOptimized.AddHandlers(this.eventsOptimized);
        }

        /// <summary>
        /// Initializes all controls in a controls instance to match the structure of the itemTemplate provided.
        /// </summary>
        /// <param name="itemTemplate">The control to be modelled</param>
        /// <param name="dataRepeaterItem">The control that will accept the style</param>
        public static void InitializeDataRepeaterClones(Control itemTemplate, Control dataRepeaterItem)
        {
            if (null == itemTemplate || null == dataRepeaterItem)
                return;

            foreach (Control itemTemplateControl in itemTemplate.Controls)
            {
                // Controls are matched by Name. A template child with no same-named control in the
                // item is skipped, along with its subtree.
                Control dataRepeaterControl = dataRepeaterItem.Controls[itemTemplateControl.Name];
                if (null != dataRepeaterControl)
                {
                    // We need to pass that on to each control so that things like hotspots are respected
                    if (itemTemplateControl is UltraControlBase)
                        ((UltraControlBase)itemTemplateControl).InitializeDataRepeaterClone(dataRepeaterControl as UltraControlBase);

                    InitializeDataRepeaterClones(itemTemplateControl, dataRepeaterControl);
                }
            }
        }

        #endregion // InitializeDataRepeaterClone

        #region DefaultResolvedUseOsThemes

        /// <summary>
        /// Byte.MaxValue (255) marks a resolved value as not yet computed. This works because the
        /// DefaultableBoolean values stored in these fields never reach 255.
        /// </summary>
        internal const byte ResolvedValueUnset = byte.MaxValue;

        // These members keep track of whether the value was resolved, and if so, to what.
        private byte useOsThemesResolved = UltraControlBase.ResolvedValueUnset;
        private byte useFlatModeResolved = UltraControlBase.ResolvedValueUnset;

        /// <summary>
        /// Used to determine if the control should internall default to using the os themes when not otherwise specified.
        /// </summary>
        protected virtual DefaultableBoolean DefaultResolvedUseOsThemes
        {
            get { return DefaultableBoolean.True; }
        }
        #endregion // DefaultResolvedUseOsThemes

        #region Low-level TouchProvider support

        #region OnTouchProviderRegistrationChanged
        /// <summary>
        /// Notification from the TouchProviderManager that the collection of ITouchMetrics providers 
        /// has changed.
        /// </summary>
        /// <param name="touchProvider">Active Touch Provider or null if there is no active TouchProvider</param>
        /// <param name="touchProviderListVersion">Version number of the TouchProvider collection</param>
        protected internal virtual void OnTouchProviderRegistrationChanged(Infragistics.Win.Touch.ITouchProvider touchProvider, int touchProviderListVersion)
        {
            // Callers detect change by comparing the stored provider and version, so both must be
            // updated before the elements are notified.
            this.touchProvider = touchProvider;
            this.touchProviderListVersion = touchProviderListVersion;
            
            ControlUIElementBase mainUIElement = this.ControlUIElement;

            if (mainUIElement != null)
            {
                mainUIElement.OnTouchProviderRegistrationChanged();
                mainUIElement.DirtyChildElements(true);
            }
        }
        #endregion // OnTouchProviderRegistrationChanged

        #region OnTouchProviderStateChange

        /// <summary>
        /// Notifcation sent by the TouchProviderManager to this control that the TouchProvider
        /// for the thread containing this control wants the control to redraw.
        /// </summary>
        /// <param name="invalidate">Should the control be invalidated.</param>
        protected internal virtual void OnTouchProviderStateChange(bool invalidate)
        {
            ControlUIElementBase mainUIElement = this.ControlUIElement;

            if (mainUIElement != null)
            {
                mainUIElement.OnTouchProviderStateChange();
                mainUIElement.DirtyChildElements(invalidate);
            }
        }
        #endregion // OnTouchProviderStateChange

        /// <summary>
        /// Whether a touch provider has enabled touch metrics for this control.
        /// </summary>
        public bool AreTouchMetricsEnabled
        {
            get { return Touch.TouchProviderManager.AreTouchMetricsEnabled(this); }
        }

        #region ISupportTouchMetrics Interface Implementation

        void Infragistics.Win.Touch.ISupportTouchMetrics.OnTouchProviderRegistrationChanged(Infragistics.Win.Touch.ITouchProvider touchProvider, int touchProviderListVersion)
        {
            this.OnTouchProviderRegistrationChanged(touchProvider, touchProviderListVersion);
        }

        void Infragistics.Win.Touch.ISupportTouchMetrics.OnTouchProviderStateChange(bool invalidate)
        {
            this.OnTouchProviderStateChange(invalidate);
        }
        #endregion // ISupportTouchMetrics Interface Implementation

        #endregion // Low-level TouchProvider support

        #region Methods and properties for Gesture support

        #region Raising Gesture events

        #region RaiseGestureInternal
        internal static void RaiseGestureInternal( Control control, Infragistics.Win.Touch.IGestureConsumer consumer, 
            ref Win.Touch.TouchSupport.GESTUREINFO info, bool canceled, Point origin, out Infragistics.Win.Touch.GestureEventArgs args )
        {
            Infragistics.Win.Touch.Gesture g = Infragistics.Win.Touch.GestureEventArgs.GestureFromGestureInfo( ref info );
            
            args = Infragistics.Win.Touch.GestureEventArgs.Create( control, ref info, origin );
            // When args is null or the gesture was canceled, args is still passed out, but no
            // event is raised.
            if ( null == args || canceled )
                return;

            Infragistics.Win.Touch.GestureEventIds gestureEventID = Infragistics.Win.Touch.GestureEventArgs.ToEventId( g );
            
            RaiseGestureEvent( control, consumer, gestureEventID, args );
        }
        #endregion //RaiseGestureInternal

        #region RaiseGestureEvent

        internal static void RaiseGestureEvent( Control control, Infragistics.Win.Touch.IGestureConsumer consumer, Infragistics.Win.Touch.GestureEventIds eventId, System.EventArgs args )
        {
            if ( null != consumer )
            {
                consumer.RaiseEvent( eventId, args );
            }
            else
            {
                // Without a consumer, the event goes to the UltraControl that the gesture manager
                // resolves for the control; if none is found, the event is dropped.
                UltraControlBase ultraControl = Touch.GestureManager.GetUltraControl( control );
                if ( null != ultraControl )
                    UltraControlBase.RaiseGestureEvent( ultraControl, eventId, args );
            }
        }

        /// <summary>
        /// Provided for internal use when raising gesture events from a retargeted sub-control to a parent.
        /// </summary>
        /// <param name="control">The target control.</param>
        /// <param name="eventId">The event to raise on the target control.</param>
        /// <param name="eventArgs">The EventArgs to be passed along with Gesture Events.</param>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        public static void RaiseGestureEvent(UltraControlBase control, Infragistics.Win.Touch.GestureEventIds eventId, System.EventArgs eventArgs)
        {
            switch (eventId)
            {
                case Infragistics.Win.Touch.GestureEventIds.GestureQueryStatus:
                    // A mismatched args type reaches the handler as null, because each case uses
                    // as instead of a cast.
                    control.OnGestureQueryStatus(eventArgs as Infragistics.Win.Touch.GestureQueryStatusEventArgs);
                    break;

                case Infragistics.Win.Touch.GestureEventIds.GestureStarting:
                    control.OnGestureStarting(eventArgs as Infragistics.Win.Touch.GestureStartingEventArgs);
                    break;

                case Infragistics.Win.Touch.GestureEventIds.GestureCompleted:
                    control.OnGestureCompleted(eventArgs as Infragistics.Win.Touch.GestureCompletedEventArgs);
                    break;

                case Infragistics.Win.Touch.GestureEventIds.PanGesture:
                    control.OnPanGesture(eventArgs as Infragistics.Win.Touch.PanGestureEventArgs);
                    break;

                case Infragistics.Win.Touch.GestureEventIds.ZoomGesture:
                    control.OnZoomGesture(eventArgs as Infragistics.Win.Touch.ZoomGestureEventArgs);
                    break;

                case Infragistics.Win.Touch.GestureEventIds.RotateGesture:
                    control.OnRotateGesture(eventArgs as Infragistics.Win.Touch.RotateGestureEventArgs);
                    break;

                case Infragistics.Win.Touch.GestureEventIds.PressAndTapGesture:
                    control.OnPressAndTapGesture(eventArgs as Infragistics.Win.Touch.PressAndTapGestureEventArgs);
                    break;

                case Infragistics.Win.Touch.GestureEventIds.TwoFingerTapGesture:
                    control.OnTwoFingerTapGesture(eventArgs as Infragistics.Win.Touch.TwoFingerTapGestureEventArgs);
                    break;

                case Infragistics.Win.Touch.GestureEventIds.PressAndHoldGesture:
                    control.OnPressAndHoldGesture(eventArgs as Infragistics.Win.Touch.PressAndHoldGestureEventArgs);
                    break;
                default:
                    return;
            }
        }
        #endregion // RaiseGestureEvent

        #endregion // Raising Gesture events

        #region GestureManager

        private Touch.GestureManager gestureManager;

        internal Touch.GestureManager GestureManager
        {
            get
            {
                return this.gestureManager;
            }
            set
            {
                this.gestureManager = value;
            }
        }

        private static bool gesturesEnabled = true;

        /// <summary>
        /// Determines if Gesture support is enabled.  By default this is set to true.
        /// </summary>
        public static bool GesturesEnabled
        {
            get 
            {
                return UltraControlBase.gesturesEnabled;
            }
            set
            {
                UltraControlBase.gesturesEnabled = value;
            }
        }
        #endregion // GestureManager

        #region GetGestureMessageControl
        /// <summary>
        /// The control will be used by gesture manager a as a paramater for IsGestureDefined method
        /// in addition to listening to WM_GESTURE and WM_TOUCH messages.
        /// </summary>
        /// <remarks>
        /// <p class="body">Virtual method that returns the gesture message control.</p>
        /// <p class="body">Override this method to return a control other than this instance.</p>
        /// </remarks>
        /// <returns></returns>
        protected virtual System.Windows.Forms.Control GetGestureMessageControl( )
        {
            return this;
        }
        #endregion // GetGestureMessageControl

        #endregion Methods and properties for Gesture support

        #region OnAnimationResumed

        private void OnAnimationResumed(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new EventHandler(this.OnAnimationResumed));
                }
                catch
                {
                }

                return;
            }

            if (this.ControlUIElement != null)
                this.ControlUIElement.DirtyChildElements(IsHandleCreated);

            this.OnAnimationResumed();
        }

        /// <summary>
        /// Method called when the animations have been resumed.
        /// </summary>
        protected virtual void OnAnimationResumed()
        {
        }

        #endregion // OnAnimationResumed

        #region Zooming

        /// <summary>
        /// Gets the factor by which the control is zoomed.
        /// </summary>
        [ Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
        public float ZoomFactor
        {
            get
            {
                if (!this.SupportsZooming)
                    return 1f;

                return this.zoomFactor;
            }
            internal set
            {
                if (this.zoomFactor != value && this.SupportsZooming)
                {
                    // The previous factor is read through the property, so it reports 1 if zooming
                    // is off.
                    float previousFactor = this.ZoomFactor;
                    this.zoomFactor = value;

                    ControlUIElementBase mainUIElement = this.ControlUIElement;

                    // The root element is pushed the new factor only when it differs, which avoids
                    // a feedback loop if the element writes the factor back.
                    if (mainUIElement != null && mainUIElement.ZoomFactor != this.zoomFactor)
                        mainUIElement.ZoomFactor = this.zoomFactor;

                    this.OnZoomFactorChanged(previousFactor, this.zoomFactor);
                }
            }
        }

        /// <summary>
        /// Method called when the zoom factor of the control has changed.
        /// </summary>
        /// <param name="previousFactor">The previous zoom factor.</param>
        /// <param name="newFactor">The new zoom factor.</param>
        protected virtual void OnZoomFactorChanged(float previousFactor, float newFactor)
        {
        }

        /// <summary>
        /// Specifies whether the control supports zooming.
        /// </summary>
        [
        DefaultValue(true),
        LocalizedCategory("LC_Behavior"),
        LocalizedDescription("LD_UltraControlBase_P_SupportsZooming")
        ]
        public virtual bool SupportsZooming
        {
            get
            {
                return this.supportsZooming;
            }
            set
            {
                if (this.supportsZooming != value)
                {
                    // Turning zooming off while a handle exists resets the stored factor to 1.
                    // Turning it off before the handle exists leaves the old factor stored,
                    // although the getter still reports 1.
                    if (!value && this.IsHandleCreated)
                        this.ZoomFactor = 1f;

                    this.supportsZooming = value;

                    if (this.IsHandleCreated)
                    {
                        this.Invalidate();
                    }

                    this.NotifyPropChange(UltraControlPropIds.SupportsZooming);
                }
            }
        }

        internal List<IUltraControlElement> ChildControlsInterestedInZoomChange
        {
            get
            {
                return this.GetChildControlsInterestedInZoomChange();
            }
        }

        /// <summary>
        /// Returns the child controls that need to be notified when the zoom factor changes.
        /// </summary>
        /// <returns>The child controls interested in zoom changes, or null.</returns>
        protected virtual List<IUltraControlElement> GetChildControlsInterestedInZoomChange()
        {
            return null;
        }

        #endregion // Zooming

        #region UltraControlUIAProviderStub
        /// <summary>
        /// Stub for a UIAutomationProvider of an <see cref="UltraControlBase"/> object.
        /// </summary>
        /// <remarks>
        /// <p class="body">Provides the infrastructure for a UIAutomation stub for UltraControlBase objects.</p>
        /// </remarks>
        public abstract class UltraControlUIAProviderStub : FragmentRootUIAProviderStub
        {
            private UltraControlBase ultraControl;
            private IUltraControlElement controlElement;

            /// <summary>
            /// Creates a UIAuthomationProviderStub for the specified UltraControl.
            /// </summary>
            /// <param name="ultraControl"></param>
            public UltraControlUIAProviderStub(UltraControlBase ultraControl)
                : this(ultraControl, ultraControl)
            {
            }

            /// <summary>
            /// Creates a UIAuthomationProviderStub for the specified UltraControl.
            /// </summary>
            /// <param name="ultraControl"></param>
            /// <param name="controlElement">Alternative control element.</param>
            public UltraControlUIAProviderStub(UltraControlBase ultraControl, IUltraControlElement controlElement)
                : base(ultraControl)
            {
                if (ultraControl == null)
                    throw new System.ArgumentNullException("ultraControl");
                this.ultraControl = ultraControl;
                this.controlElement = controlElement;
            }

            /// <summary>
            /// The <see cref="UltraControlBase"/> object for which this object is providing UI automation.
            /// </summary>
            public UltraControlBase UltraControl
            {
                get
                {
                    return this.ultraControl;
                }
            }

            internal IUltraControlElement UltraControlElement
            {
                get
                {
                    return this.controlElement;
                }
            }

            /// <summary>
            /// Returns the child elements for the <see cref="ControlUIElementBase"/> provided by this object.
            /// </summary>
            /// <returns>The <see cref="UIElementsCollection"/> that consists of the child elements for the <see cref="ControlUIElementBase"/> provided by this object.</returns>
            private UIElementsCollection GetChildElements()
            {
                UIElement uiElement = this.GetControlUIElement();
                if (uiElement == null)
                    return null; // returning null is ok according to the documentation

                if (uiElement.HasChildElementsCollection == false)
                    return null;

                return uiElement.ChildElements;
            }

            /// <summary>
            /// Returns the <see cref="ControlUIElementBase"/> provided by this object.
            /// </summary>
            /// <returns>The <see cref="ControlUIElementBase"/> provided by this object.</returns>
            private ControlUIElementBase GetControlUIElement()
            {
                IUltraControlElement controlElement = this.UltraControlElement;
                if (controlElement == null)
                    return null;

                return controlElement.MainUIElement;
            }

            private IRawElementProviderFragment GetFirstLastUiaChild(bool first)
            {
                UIElementsCollection children = this.GetChildElements();

                if (children == null)
                    return null;

                // On an empty collection, the last index is -1; GetRelatedUiaElement is given that
                // index as it is.
                int index = first ? 0 : children.Count - 1;
                UIElement uiElementRelative = UIElement.UIElementUIAProviderStub.GetRelatedUiaElement(true, children, index);

                if (uiElementRelative == null)
                    return null;

                return uiElementRelative.UIAutomationProvider;
            }

            /// <summary>
            /// Returns the first child of this element, or <b>null</b> if this element has no children.
            /// </summary>
            /// <returns>The first child of this element, or <b>null</b> if this element has no children.</returns>
            public override IRawElementProviderFragment GetFirstChild()
            {
                return this.GetFirstLastUiaChild(true);
            }

            /// <summary>
            /// Returns the last child of this element, or <b>null</b> if this element has no children.
            /// </summary>
            /// <returns>The last child of this element, or <b>null</b> if this element has no children.</returns>
            public override IRawElementProviderFragment GetLastChild()
            {
                return this.GetFirstLastUiaChild(false);
            }

            /// <summary>
            /// Returns the fragment root control that contains this element.
            /// </summary>
            /// <returns>The fragment root control that contains this element.</returns>
            public override IRawElementProviderFragmentRoot GetFragmentRoot()
            {
                // The cast assumes that the stub's Provider implements the fragment-root
                // interface.
                return (IRawElementProviderFragmentRoot)Provider;
            }

            /// <summary>
            /// Returns whether this <see cref="System.Windows.Forms.Control"/> instance is enabled.
            /// </summary>
            /// <returns>Whether this <see cref="System.Windows.Forms.Control"/> instance is enabled.</returns>
            protected override bool GetIsEnabled()
            {
                return this.MarshallingControl.Enabled;
            }

            /// <summary>
            /// Returns whether the associated <see cref="System.Windows.Forms.Control"/> instance can receive keyboard focus.
            /// </summary>
            /// <returns>Whether the associated <see cref="System.Windows.Forms.Control"/> instance can receive keyboard focus.</returns>
            protected override bool GetIsKeyboardFocusable()
            {
                return this.MarshallingControl.CanFocus;
            }

            /// <summary>
            /// Returns the control instance that should be accessed from the UI automation thread. This is generally the associated <see cref="System.Windows.Forms.Control"/> instance.
            /// </summary>
            /// <returns>The control instance that should be accessed from the UI automation thread.</returns>
            protected override Control GetMarshallingControl()
            {
                return this.ultraControl;
            }

            /// <summary>
            /// Returns the parent of this element.
            /// </summary>
            /// <returns>The parent of this element; or <b>null</b> if the provider is top-level or the element is the root of a fragment.</returns>
            public override IRawElementProviderFragment GetParent()
            {
                // Null marks this stub as the root of its fragment.
                return null;
            }

            /// <summary>
            /// Returns the next or previous navigable child element in the specified direction.
            /// </summary>
            /// <param name="childStub">The child element from which to retrieve the next sibling.</param>
            /// <param name="forward">Whether to retrieve in the forward direction.</param>
            /// <returns>The next or previous navigable child element in the specified direction.</returns>
            public override IRawElementProviderFragment NavigateChildren(FragmentUIAProviderStub childStub, bool forward)
            {
                UIElement.UIElementUIAProviderStub uiElementStub = childStub as UIElement.UIElementUIAProviderStub;
                if (uiElementStub != null)
                {
                    UIElement uiElement = uiElementStub.UIElement;

                    // Get all children of this fragment
                    UIElementsCollection children = this.GetChildElements();
                    if (children == null)
                        return null;

                    // Get the index of the child element within the collection of child elements, and shift the index in the requested direction
                    int indexOfUiElement = children.IndexOf(uiElement);
                    // The index moves one step toward the requested neighbour. If the child is not
                    // found, IndexOf returns -1, so moving forward starts at 0.
                    indexOfUiElement += forward ? 1 : -1;

                    // Get the next ui element to the next location in the given direction
                    UIElement uiElementRelative = UIElement.UIElementUIAProviderStub.GetRelatedUiaElement(forward, children, indexOfUiElement);

                    if (uiElementRelative == null)
                        return null;

                    // If the uielement has an UI automation provider, return it
                    return uiElementRelative.UIAutomationProvider;
                }

                return base.NavigateChildren(childStub, forward);
            }
        }
        #endregion // UltraControlUIAProviderStub

        #region UltraControlAccessibleObject

        /// <summary>
        /// AccessibleObject for UltraControl
        /// </summary>
        public class UltraControlAccessibleObject : System.Windows.Forms.Control.ControlAccessibleObject
        {
            /// <summary>
            /// Initializes a new instance of the UltraControlAccessibleObject class.
            /// </summary>
            /// <param name="control"></param>
            public UltraControlAccessibleObject(Control control)
                : base(control)
            {
            }

            #region GetChildControlAccessibleObject
            private static AccessibleObject GetChildControlAccessibleObject(Control child)
            {
                // The child's AccessibilityObject is the client object, so its Parent is the
                // window-level object that represents the child control.
                return child.AccessibilityObject.Parent;
            }
            #endregion //GetChildControlAccessibleObject

            #region GetFocusedChildControl
            /// <summary>
            /// The focused child accessible object.
            /// </summary>
            /// <returns>The focused child accessible object.</returns>
            protected System.Windows.Forms.AccessibleObject GetFocusedChildControl()
            {
                foreach (Control child in this.Owner.Controls)
                {
                    if (child.ContainsFocus)
                    {
                        return child.AccessibilityObject.GetFocused();
                    }
                }

                return null;
            }
            #endregion //GetFocusedChildControl

            #region GetChildControlAccessibleObject - by index
            /// <summary>
            /// Gets the accessible child at the specified index.
            /// </summary>
            /// <param name="index">Index of the child control.</param>
            /// <returns>The accessible object of the child at the specified index</returns>
            protected System.Windows.Forms.AccessibleObject GetChildControlAccessibleObject(int index)
            {
                // Only visible children are counted, so this index matches GetChildCount.
                foreach (Control child in this.Owner.Controls)
                {
                    if (child.Visible == false)
                        continue;

                    if (index == 0)
                    {
                        return GetChildControlAccessibleObject(child);
                    }

                    index--;
                }

                return null;
            }
            #endregion //GetChildControlAccessibleObject - by index

            #region GetChildControlAccessibleObject - by location
            /// <summary>
            /// Gets the accessible child at the specified location.
            /// </summary>
            /// <param name="x">x coordinate of screen relative point.</param>
            /// <param name="y">y coordinate of screen relative point.</param>
            /// <returns>Accessible object of child control at the specified location.</returns>
            protected System.Windows.Forms.AccessibleObject GetChildControlAccessibleObject(int x, int y)
            {
                if (this.Owner.IsDisposed || this.Owner.Disposing)
                    return null;

                Point point = this.Owner.PointToClient(new Point(x, y));

                Control child = this.Owner.GetChildAtPoint(point);

                if (null != child && child.Visible)
                {
                    return GetChildControlAccessibleObject(child);
                }

                return null;
            }
            #endregion //GetChildControlAccessibleObject - by location

            #region GetChild
            /// <summary>
            /// Gets the specified accessible child control.
            /// </summary>
            /// <param name="index"></param>
            /// <returns></returns>
            public override System.Windows.Forms.AccessibleObject GetChild(int index)
            {
                return this.GetChildControlAccessibleObject(index);
            }
            #endregion //GetChild

            #region GetChildCount
            /// <summary>
            /// Returns the number of child controls.
            /// </summary>
            /// <returns>Returns the number of child controls.</returns>
            public override int GetChildCount()
            {
                int count = 0;

                if (this.Owner.Visible)
                {
                    foreach (Control child in this.Owner.Controls)
                    {
                        if (child.Visible)
                            count++;
                    }
                }

                return count;
            }
            #endregion //GetChildCount

            #region GetFocused
            /// <summary>
            /// Gets the child accessible object that has the focus.
            /// </summary>
            /// <returns>Gets the child accessible object that has the focus.</returns>
            public override System.Windows.Forms.AccessibleObject GetFocused()
            {
                System.Windows.Forms.AccessibleObject accObj = base.GetFocused();

                if (null != accObj)
                    return accObj;

                // The focused child found here is not returned; only this object, or null, comes
                // back when the base reports no focus.
                accObj = this.GetFocusedChildControl();

                if (this.Owner.Focused)
                    return this;
                else
                    return null;
            }
            #endregion //GetFocused

            #region HitTest
            /// <summary>
            /// Returns child object of the specified position.
            /// </summary>
            /// <param name="x">Screen x coordinate.</param>
            /// <param name="y">Screen y coordinate.</param>
            /// <returns>Child object of the specified position.</returns>
            public override System.Windows.Forms.AccessibleObject HitTest(int x, int y)
            {
                System.Windows.Forms.AccessibleObject accObj = this.GetChildControlAccessibleObject(x, y);

                if (null != accObj)
                    return accObj;

                // Child controls at the point are preferred over the base hit test of this
                // control.
                System.Windows.Forms.AccessibleObject textAccObj = base.HitTest(x, y);

                return textAccObj;
            }
            #endregion //HitTest

        }
        #endregion //UltraControlAccessibleObject
    }
}
