using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.AppStyling;
using Infragistics.Shared;

namespace Infragistics.Win.UltraActivityIndicator
{
    #region ActivityIndicatorInfoBase
    /// <summary>
    /// The <see cref="T:ActivityIndicatorInfoBase"/> provides the "appearance" for the specified <see cref="UIElement"/>.
    /// </summary>
    public abstract class ActivityIndicatorInfoBase : DisposableObject, IActivityIndicatorInfo, ISupportAppStyling
    {
        #region Private/Internal Members
        private AppearanceBase appearance;
        private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
        private ComponentRole componentRole;
        private Boolean enabled;
        private UIElement element;
        private DefaultableBoolean useOsThemes = DefaultableBoolean.Default;
        private DefaultableBoolean? useOsThemesResolved;
        private ActivityIndicatorViewStyle viewStyle = ActivityIndicatorViewStyle.Default;        
        private RightToLeft rightToLeft = System.Windows.Forms.RightToLeft.Inherit;

        internal const int DEFAULTANIMATIONSPEED = 100;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor for the <see cref="ActivityIndicatorInfoBase"/> class.
        /// </summary>
        /// <param name="element">Element to which this info applies.</param>
        public ActivityIndicatorInfoBase(UIElement element)
        {
            // Rejects a null element up front, because rendering, role creation and the
            // right-to-left default all read it.
            if (element == null)
                throw new System.ArgumentException("element");

            this.element = element;

            // Starts from the control's right-to-left value when there is a control; otherwise
            // Inherit stays.
            if (this.element.Control != null)
                this.rightToLeft = this.element.Control.RightToLeft;
        }
        #endregion

        #region Disposal
        /// <summary>
        /// Disposes of this object. Override this to add cleanup code.
        /// </summary>
        protected override void OnDispose()
        {
            this.appearance = null;

            if (this.componentRole != null)
            {
                this.componentRole.Dispose();
                this.componentRole = null;
            }
        }
        #endregion

        #region Properties

        #region AnimationSpeed



        /// <summary>
        /// Specifies the animation speed of the activity indicator.
        /// </summary>
        /// <seealso cref="AnimationSpeedResolved"/>
        public int AnimationSpeed
        {
            get
            {
                return this.animationSpeed;
            }

            set
            {
                if (this.animationSpeed != value)
                {
                    // Because value is an int, the upper bound can never trip; only negative
                    // values throw.
                    if (value < 0 || value > Int32.MaxValue)
                        throw new System.ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_187"));

                    // Values from 0 to 9 are raised to 10 ms, so the stored speed is never below
                    // the manager's minimum. For example, 5 becomes 10.
                    this.animationSpeed = Math.Max(value, ActivityIndicatorManager.MINIMUMANIMATIONSPEED);
                    
                    // Clear resolved animation speed.
                    this.DirtyAnimationSpeedResolved();

                    // Recalculate shared animation timer.
                    ActivityIndicatorManager.RecalculateIntervals();
                }
            }
        }

        //Default: 100
        private int animationSpeed = DEFAULTANIMATIONSPEED;
        #endregion

        #region AnimationSpeedResolved
        /// <summary>
        /// Returns the resolved animation speed of the activity indicator.
        /// </summary>
        public virtual int AnimationSpeedResolved
        {
            get
            {
                return this.AnimationSpeed;
            }
        }
        #endregion

        #region Appearance
        /// <summary>
		/// The appearance applied to the <see cref="UltraActivityIndicator"/> control.
		/// </summary>
		public AppearanceBase Appearance
        {
            get
            {
                return this.appearance;
            }

            set
            {
                this.appearance = value;
            }
        }
        #endregion

        #region BorderStyle
        /// <summary>
        /// Gets or sets the border style.
        /// </summary>
        public UIElementBorderStyle BorderStyle
        {
            get
            {
                return this.borderStyle;
            }

            set
            {
                this.borderStyle = value;
                // The cached role values must be cleared, or BorderStyleResolved would keep
                // returning the old style.
                this.ComponentRole.ClearCachedPropertyValues();
            }
        }

        internal virtual UIElementBorderStyle BorderStyleResolved
        {
            get
            {
                // When using themes, we don't draw a border.
                //
                if (this.IsUsingThemes)
                    return UIElementBorderStyle.None;

                object value;

                if (!this.ComponentRole.GetCachedProperty((int)ActivityIndicatorRolePropertyIds.BorderStyle, out value))
                {
                    // Retrieve the appropriate UIRole
                    UIRole role = this.ComponentRole.GetRole((int)ActivityIndicatorRolePropertyIds.BorderStyle);

                    // Create the default for this object when unset and Style property is unset.
                    UIElementBorderStyle roleDefault;

                    // This default applies only when neither the style nor the property sets a
                    // border: Aero gets Rounded1, every other style gets InsetSoft.
                    switch (this.ViewStyleResolved)
                    {
                        case ActivityIndicatorViewStyle.Aero:
                            roleDefault = UIElementBorderStyle.Rounded1;
                            break;

                        default:
                            roleDefault = UIElementBorderStyle.InsetSoft;
                            break;
                    }

                    value = this.ComponentRole.CachePropertyValue(role.BorderStyle, this.borderStyle, UIElementBorderStyle.Default, roleDefault, (int)ActivityIndicatorRolePropertyIds.BorderStyle);
                }

                return (UIElementBorderStyle)value;
            }
        }
        #endregion

        #region Enabled
        /// <summary>
        /// Indicates if the animation should occur.
        /// </summary>
        /// <seealso cref="EnabledResolved"/>
        public bool Enabled
        {
            get
            {
                return this.enabled;
            }

            set
            {
                // The shared timer is recalculated only on a real change, so setting the same
                // value repeatedly costs nothing.
                if (this.enabled != value)
                {
                    this.enabled = value;

                    // Recalculate shared animation timer.
                    ActivityIndicatorManager.RecalculateIntervals();
                }
            }
        }

        /// <summary>
        /// Indicates if the animation will actually occur.
        /// </summary>
        public virtual bool EnabledResolved
        {
            get
            {
                // Animation needs all three: enabled, a positive speed, and no themes. A themed
                // indicator never moves through this timer path.
                if (this.enabled && this.animationSpeed > 0 && !this.IsUsingThemes)
                    return true;

                return false;
            }
        }
        #endregion

        #region RightToLeft

        /// <summary>
        /// Indicates whether the indicator will have right to left behavior.
        /// </summary>
        public virtual RightToLeft RightToLeft
        {
            get { return this.rightToLeft; }
            set
            {
                this.rightToLeft = value;
            }
        }
        #endregion

        #region UseOsThemes
        /// <summary>
        /// Indicates if OS specific theme should be used when drawing the element.
        /// </summary>
        public DefaultableBoolean UseOsThemes
        {
            get
            {
                return this.useOsThemes;
            }

            set
            {
                if (value != this.useOsThemes)
                {
                    this.useOsThemes = value;

                    // Clear cached member.
                    this.useOsThemesResolved = null;

                    // Clear cached styles.
                    this.ComponentRole.ClearCachedPropertyValues();

                    // Recalculate shared animation timer.
                    ActivityIndicatorManager.RecalculateIntervals();                    
                }
            }
        }

        /// <summary>
        /// Indicates if OS specific theme should be used when drawing the element.
        /// </summary>
        public bool UseOsThemesResolved
        {
            get
            {
                // Cache this value.
                if (this.useOsThemesResolved == null)
                  this.useOsThemesResolved = (DefaultableBoolean)StyleUtilities.CalculateResolvedValue(this.ComponentRole != null ? this.ComponentRole.ResolutionOrder : ResolutionOrder.Default,
                    this.ComponentRole != null ? this.ComponentRole.UseOsThemes : DefaultableBoolean.Default,
                    (DefaultableBoolean)this.useOsThemes,
                    DefaultableBoolean.Default,
                    DefaultableBoolean.False);

                return this.useOsThemesResolved.Value == DefaultableBoolean.True;
            }
        }
        #endregion

        #region ViewStyle
        /// <summary>
        /// Indicates how the Infragistics elements will be drawn.
        /// </summary>
        public ActivityIndicatorViewStyle ViewStyle
        {
            get
            {
                return this.viewStyle;
            }

            set
            {
                this.viewStyle = value;
                this.ComponentRole.ClearCachedPropertyValues();
            }
        }

        internal ActivityIndicatorViewStyle ViewStyleResolved
        {
            get
            {
                // Without a component role the raw property is returned and may still be Default.
                ActivityIndicatorViewStyle viewStyle = this.viewStyle;
                ComponentRole componentRole = this.ComponentRole;

                if (componentRole != null)
                {
                    ActivityIndicatorViewStyle viewStyleDefault;

                    // When theming is in effect, default to the aero theme.
                    if (XPThemes.IsAppThemeActive && Application.RenderWithVisualStyles)
                        viewStyleDefault = ActivityIndicatorViewStyle.Aero;
                    else
                        viewStyleDefault = ActivityIndicatorViewStyle.Standard;

                    object stylePropertyValue = componentRole.GetProperty("ViewStyle");

                    viewStyle = (ActivityIndicatorViewStyle)StyleUtilities.CalculateResolvedValue(
                        componentRole,
                        stylePropertyValue,
                        viewStyle,
                        ActivityIndicatorViewStyle.Default,
                        viewStyleDefault);

                }

                return viewStyle;
            }
        }
        #endregion

        #region Internal Convenience Properties

        internal UIElement Element
        {
            get { return this.element; }
        }

        internal bool IsUsingThemes
        {
            get 
            { 
                // Themes are in use only if they resolve on, the OS supports them and the
                // application renders visual styles; all three are required.
                return this.UseOsThemesResolved && XPThemes.ThemesSupported && Application.RenderWithVisualStyles;
            }
        }

        /// <summary>
        /// Returns the default role name of the control.
        /// </summary>
        protected virtual string RoleName
        {
            get
            {
                return "UltraActivityIndicator";
            }
        }

        #endregion

        #region ActivityIndicatorInfoBase ISupportAppStyling Members
        /// <summary>
        /// Returns the <see cref="Infragistics.Win.AppStyling.ComponentRole"/> used to resolve styles.
        /// </summary>
        public Infragistics.Win.AppStyling.ComponentRole ComponentRole
        {
            get
            {
                // May stay null when the element's control is not an UltraControlBase, so readers
                // that call members on it without checking require such a control.
                if (this.componentRole == null)
                    this.componentRole = this.CreateRole();

                return this.componentRole;
            }
        }
        #endregion ActivityIndicatorInfoBase ISupportAppStyling Members
        #endregion

        #region Methods

        #region Animate
        /// <summary>
        /// Causes this object to animate.
        /// </summary>
        public virtual void Animate()
        {
            // Dirty the element to force a re-position/re-draw.
            this.DirtyElement();
        }
        #endregion

        #region ResetAnimation
        /// <summary>
        /// Resets the progress of the marquee animation.
        /// </summary>
        public virtual void ResetAnimation()
        {
            // Dirty the element to force a re-position/re-draw.
            this.DirtyElement();
        }
        #endregion

        #region ResolveAppearance
        /// <summary>
        /// Resolves the appearances.
        /// </summary>
        /// <param name="appearance">The <see cref="AppearanceData"/> to be merged. The original structure is not peserved if it contains any values.</param>
        /// <param name="requestedProps">The list of requested properties.</param>        
        public virtual void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Retrieve the current state of the property the component is managing.
            // For the UltraActivityIndicator, the state will always be Normal.
            //

            RoleState state = RoleState.Normal;

            // Retrieve role.
            ComponentRole componentRole = this.ComponentRole;

            // Retrieve ResolutionOrderInfo
            ResolutionOrderInfo resolutionOrder = Infragistics.Win.AppStyling.ComponentRole.GetResolutionOrderInfo(componentRole);

            // Retrieve the role from the resolved ComponentRole.
            UIRole role = componentRole.GetRole("ActivityIndicator");

            //Style Before
            if (resolutionOrder.UseStyleBefore && role != null)
                role.ResolveAppearance(ref appearance, ref requestedProps, state);

            // Control Info
            if (resolutionOrder.UseControlInfo && this.Appearance != null)
                this.Appearance.MergeData(ref appearance, ref requestedProps);

            // Style After            
            if (resolutionOrder.UseStyleAfter && role != null)
                role.ResolveAppearance(ref appearance, ref requestedProps, state);

            // The view-style defaults only fill properties that are still requested and unset, so
            // explicit or styled values always take priority.
            ActivityIndicatorViewStyle viewStyleResolved = this.ViewStyleResolved;
            switch (viewStyleResolved)
            {
                case ActivityIndicatorViewStyle.Standard:
                    {
                        if ((AppearancePropFlags.BackColor & requestedProps) == AppearancePropFlags.BackColor && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                        {
                            appearance.BackColor = SystemColors.Control;
                            // Clearing the flag marks the property as resolved, so later resolvers
                            // leave it alone.
                            requestedProps &= ~AppearancePropFlags.BackColor;
                        }
                    }
                    break;

                case ActivityIndicatorViewStyle.Aero:
                    {
                        if ((AppearancePropFlags.BackColor & requestedProps) == AppearancePropFlags.BackColor && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                        {
                            appearance.BackColor = Color.FromArgb(255, 201, 201, 201);
                            requestedProps &= ~AppearancePropFlags.BackColor;
                        }

                        if ((AppearancePropFlags.BorderColor & requestedProps) == AppearancePropFlags.BorderColor && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                        {
                            appearance.BorderColor = SystemColors.ActiveBorder;
                            requestedProps &= ~AppearancePropFlags.BorderColor;
                        }
                    }
                    break;
            }

            // Resolve text appearance properties.
            if ((AppearancePropFlags.TextHAlign & requestedProps) == AppearancePropFlags.TextHAlign && !appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
            {
                appearance.TextHAlign = HAlign.Center;
                requestedProps &= ~AppearancePropFlags.TextHAlign;
            }

            if ((AppearancePropFlags.TextVAlign & requestedProps) == AppearancePropFlags.TextVAlign && !appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
            {
                appearance.TextVAlign = VAlign.Middle;
                requestedProps &= ~AppearancePropFlags.TextVAlign;
            }

            if ((AppearancePropFlags.TextTrimming & requestedProps) == AppearancePropFlags.TextTrimming && !appearance.HasPropertyBeenSet(AppearancePropFlags.TextTrimming))
            {
                appearance.TextTrimming = TextTrimming.EllipsisCharacter;
                requestedProps &= ~AppearancePropFlags.TextTrimming;
            }
        }
        #endregion

        #region Internal Methods
        internal void DirtyElement()
        {
            // Asks the element to lay out its children again, so the new marquee position is
            // drawn.
            if (this.element != null)
                this.element.DirtyChildElements();
        }

        /// <summary>
        /// Called when styling changes; it clears the same caches as UseOsThemes, because the theme
        /// resolution may change with the style.
        /// </summary>
        internal void OnAppStylingChanged()
        {
            // Clear cached member.
            this.useOsThemesResolved = null;

            // Clear cached styles.
            this.ComponentRole.ClearCachedPropertyValues();

            // Recalculate shared animation timer.
            ActivityIndicatorManager.RecalculateIntervals();            
        }
        #endregion

        #region DirtyAnimationSpeedResolved
        /// <summary>
        /// Dirties resolved animation speed.
        /// </summary>
        protected virtual void DirtyAnimationSpeedResolved()
        {
        }
        #endregion
        #endregion

        #region AppStyling
        /// <summary>
        /// Invoked when this component is attempting to resolve its <see cref="ComponentRole"/>.
        /// </summary>
        /// <returns>An instance of a <see cref="ComponentRole"/> that represents the role for this component or <c>null</c> if no role is required.</returns>
        protected ComponentRole CreateRole()
        {
            // Returns null when the element has no UltraControlBase, and then ComponentRole stays
            // null.
            if (this.element == null)
                return null;

            UltraControlBase ultraControlBase = this.element.Control as UltraControlBase;

            if (ultraControlBase == null)
                return null;

            return ultraControlBase.ComponentRole;
        }

        #endregion AppStyling
    }
    #endregion
    #region ActivityIndicatorManager

    /// <summary>
    /// The ActivityIndicatorManager manages all ActivityIndicators active on the current thread. Each has a required <see cref="IActivityIndicatorInfo"/> communication channel.
    /// </summary>
    public sealed class ActivityIndicatorManager
    {
        /// <summary>
        /// Lower bound in ms for every indicator speed and for the shared timer interval.
        /// </summary>
        internal const Int32 MINIMUMANIMATIONSPEED = 10;
        internal const Int32 MAXIMUMANIMATIONSPEED = Int32.MaxValue;

        #region ActivityIndicatorItem
        /// <summary>
        /// Tracks per indicator when it last animated, so indicators with different speeds can
        /// share one faster timer.
        /// </summary>
        private class ActivityIndicatorItem
        {
            #region Constructor
            internal ActivityIndicatorItem(IActivityIndicatorInfo info)
            {
                if (info == null)
                    throw new System.ArgumentException("info");

                this.activityIndicatorInfo = info;
                
                // Fire initial animate to get such things like animation time into proper state.
                this.Animate(false);
            }
            #endregion

            #region Properties
            public IActivityIndicatorInfo ActivityIndicatorInfo
            {
                get { return this.activityIndicatorInfo; }
            } 
            #endregion

            #region Private/Internal Members
            private IActivityIndicatorInfo activityIndicatorInfo;
            private double lastAnimateTimeInMilliseconds;
            #endregion

            #region Public Methods
            internal bool HasIntervalElapsed
            {
                get
                {
                    double timeNowInMilliseconds = ConvertDateTimeToMilliseconds(DateTime.Now);
                    // For example, last animated at t = 1000 ms with a speed of 50: the indicator
                    // steps on the first tick after t = 1050. Because DateTime.Now is wall-clock
                    // time, a clock change can delay or rush a step.
                    return this.lastAnimateTimeInMilliseconds + this.activityIndicatorInfo.AnimationSpeedResolved < timeNowInMilliseconds;
                }
            }

            internal void Animate(bool fireAnimate)
            {
                if (fireAnimate)
                    this.activityIndicatorInfo.Animate();

                this.lastAnimateTimeInMilliseconds = ConvertDateTimeToMilliseconds(DateTime.Now);
            }

            /// <summary>
            /// Converts <see cref="DateTime"/> to milliseconds.
            /// </summary>
            /// <param name="dateTime">DateTime to convert.</param>
            /// <returns>Milliseconds representation.</returns>
            private static double ConvertDateTimeToMilliseconds(DateTime dateTime)
            {
                // Ticks are 100 ns units counted from year 1, so the result is an absolute time in
                // ms and only differences between two values mean anything.
                TimeSpan timeSpan = new TimeSpan(dateTime.Ticks);
                return timeSpan.TotalMilliseconds;
            }
            #endregion
        }

        #endregion

        #region Private/Internal Methods
        /// <summary>
        /// Each UI thread has its own list, timer and handler, since a Windows Forms timer fires on
        /// the thread that created it; indicators register on that thread.
        /// </summary>
        [ThreadStatic]
        private static Dictionary<IActivityIndicatorInfo, ActivityIndicatorItem> indicatorList;
        [ThreadStatic]
        private static Timer timer;
        [ThreadStatic]
        private static System.EventHandler timerTickEventHandler;
        private static EventHandler TimerTickEventHandler
        {
            get
            {
                // A single cached delegate is reused so that the -= in UnRegister removes the same
                // handler that += added.
                if (timerTickEventHandler == null)
                    timerTickEventHandler = new EventHandler(OnTimerTick);

                return timerTickEventHandler;
            }
        }

        /// <summary>
        /// Registers <see cref="IActivityIndicatorInfo"/> with this manager.
        /// </summary>
        /// <param name="activityIndicator">The item to register.</param>
        public static void Register(IActivityIndicatorInfo activityIndicator)
        {
            // Registering twice is a no-op, so both the constructor path and the HandleCreated
            // path can call this without adding a duplicate.
            if (indicatorList == null)
                indicatorList = new Dictionary<IActivityIndicatorInfo, ActivityIndicatorItem>();
            else if (indicatorList.ContainsKey(activityIndicator))
                return;  // Already registered.

            indicatorList.Add(activityIndicator, new ActivityIndicatorItem(activityIndicator));

            // A disabled indicator does not change the timer, so recalculation is skipped.
            if (activityIndicator.EnabledResolved)
                RecalculateIntervals();
        }

        /// <summary>
        /// Unregisters <see cref="IActivityIndicatorInfo"/> from this manager.
        /// </summary>
        /// <param name="activityIndicator">The item to register.</param>
        public static void UnRegister(IActivityIndicatorInfo activityIndicator)
        {
            // Unregistering an unknown or already removed info returns quietly, so OnDispose can
            // call this more than once.
            if (indicatorList == null || !indicatorList.ContainsKey(activityIndicator))
                return;  // Nothing registered.

            indicatorList.Remove(activityIndicator);

            if (activityIndicator.EnabledResolved)
                RecalculateIntervals();

            // Cleanup shared time if applicable.
            if (indicatorList.Count == 0 && timer != null)
            {
                timer.Tick -= TimerTickEventHandler;
                timer.Dispose();
                timer = null;
            }
        }

        private static void OnTimerTick(object sender, System.EventArgs e)
        {
            // Animate only dirties elements and does not register or unregister, so the collection
            // stays unchanged during the loop.
            ICollection<ActivityIndicatorItem> indicatorItems = indicatorList.Values;

            foreach (ActivityIndicatorItem activityIndicator in indicatorItems)
            {
                // The timer ticks at the GCD of the speeds, and each indicator steps only once its
                // own interval has passed. For example, speeds 50 and 75 give a 25 ms tick.
                if (activityIndicator.ActivityIndicatorInfo.EnabledResolved && activityIndicator.HasIntervalElapsed)
                    activityIndicator.Animate(true);
            }
        }


        internal static void RecalculateIntervals()
        {
            List<int> animationSpeedList = new List<int>();
            Int32 enabledActivityIndicatorCount = 0;

            // The lists are per thread, so this lock only guards against re-entry on a shared type
            // lock; every caller is on the UI thread.
            lock (typeof(ActivityIndicatorManager))
            {
                if (indicatorList != null)
                {
                    System.Collections.IDictionaryEnumerator enumerator = (System.Collections.IDictionaryEnumerator)indicatorList.GetEnumerator();
                    
                    while (enumerator.MoveNext())
                    {
                        ActivityIndicatorItem activityIndicatorItem = enumerator.Value as ActivityIndicatorItem;

                        if (activityIndicatorItem != null)
                        {
                            IActivityIndicatorInfo activityIndicatorInfo = activityIndicatorItem.ActivityIndicatorInfo;

                            if (activityIndicatorInfo.EnabledResolved)
                            {
                                enabledActivityIndicatorCount++;

                                // Duplicate speeds are dropped, since they add nothing to the GCD.
                                if (!animationSpeedList.Contains(activityIndicatorInfo.AnimationSpeedResolved))
                                    animationSpeedList.Add(activityIndicatorInfo.AnimationSpeedResolved);
                            }
                        }
                    }
                }

                if (enabledActivityIndicatorCount > 0)
                {
                    // Start new timer if necessary. We won't destroy this to avoid continually
                    // creating/destroying it. So we must call it with finalize.
                    if (timer == null)
                    {
                        timer = Utilities.CreateTimer();
                        // The default interval applies only until the line below replaces it with
                        // the computed one.
                        timer.Interval = ActivityIndicatorInfoBase.DEFAULTANIMATIONSPEED;
                        timer.Tick += TimerTickEventHandler;
                    }

                    // Make sure we don't set the animation speed to zero.
                    timer.Interval = Math.Max(ActivityIndicatorManager.MINIMUMANIMATIONSPEED, MathUtilities.GetGreatestCommonFactor(animationSpeedList));
                    timer.Enabled = true;
                }
                else
                {
                    // With no enabled indicators the timer is paused rather than disposed, so
                    // turning one back on reuses it.
                    if (timer != null)
                        timer.Enabled = false;
                }
            }
        }
        #endregion
    }
    #endregion
    #region ActivityIndicatorUIElementBase

    /// <summary>
    /// Base class for elements that draw an activity indicator.
    /// </summary>
    public abstract class ActivityIndicatorUIElementBase : UIElement
    {
        #region Constructors
        /// <summary>
        /// Constructor for the marquee indicator of the UIElement.
        /// </summary>
        public ActivityIndicatorUIElementBase(UIElement parent)
            : this(null, parent)
        {
        }

        /// <summary>
        /// Constructor for the marquee indicator of the UIElement.
        /// </summary>
        /// <param name="activityIndicatorInfo">ActivityIndicatorInfoBase object is assigned to MarqueeIndicatorUIElement</param>
        public ActivityIndicatorUIElementBase(ActivityIndicatorInfoBase activityIndicatorInfo, UIElement parent)
            : base(parent)
        {
            // Get the activity indicator info object.
            if (activityIndicatorInfo != null)
                this.activityIndicatorInfo = activityIndicatorInfo;
            else
                this.activityIndicatorInfo = this.CreateActivityIndicatorInfo(parent);

            // Registration waits for the control's handle, so the timer is created on the thread
            // that owns the window; without a control, registration happens at once.
            if (this.Control != null && !this.Control.IsHandleCreated)
                this.Control.HandleCreated += new EventHandler(this.Control_HandleCreated);
            else
                ActivityIndicatorManager.Register(this.activityIndicatorInfo);
        }

        /// <summary>
        /// Begins the process of creating an applicable ActivityIndicatorInfoBase for this UI element.
        /// </summary>
        /// <param name="parent">The parent of the about to be created ActivityIndicatorInfoBase.</param>
        /// <returns>A new ActivityIndicatorInfoBase.</returns>
        internal abstract ActivityIndicatorInfoBase CreateActivityIndicatorInfo(UIElement parent);
        #endregion

        #region Private/Internal Members
        private ActivityIndicatorInfoBase activityIndicatorInfo;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the <see cref="UIElementBorderStyle"/> for the element.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get { return this.ActivityIndicatorInfo.BorderStyleResolved; }
        }

        /// <summary>
        /// Indicates that the element should clip itself.
        /// </summary>
        protected override bool ClipSelf
        {
            get { return DrawUtility.IsRoundedBorderStyle(this.ActivityIndicatorInfo.BorderStyleResolved); }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Disposes of this object and resets members to null.
        /// </summary>
        protected override void OnDispose()
        {
            // Unregistering removes the info from the thread's timer list; once the last one is
            // gone, the timer is disposed.
            ActivityIndicatorManager.UnRegister(this.activityIndicatorInfo);

            this.activityIndicatorInfo = null;

            // Removes the pending handler in case the handle was never created, so a later handle
            // creation cannot register a disposed element.
            if (this.Control != null)
                this.Control.HandleCreated -= new EventHandler(this.Control_HandleCreated);

            base.OnDispose();
        }

        /// <summary>
        /// Gets the region for the element
        /// </summary>
        public override System.Drawing.Region Region
        {
            // The region follows the resolved border, so rounded styles clip the corners.
            get { return DrawUtility.CreateBorderRegion(this.Rect, this.BorderStyle); }
        } 
        #endregion

        #region Public Members

        #region ActivityIndicatorInfo
        /// <summary>
        /// Gets the ActivityIndicatorInfoBase of the this element.
        /// </summary>
        public virtual ActivityIndicatorInfoBase ActivityIndicatorInfo
        {
            get
            {
                // The info is recreated if it is cleared; the new info is not registered with the
                // manager.
                if (this.activityIndicatorInfo == null)
                    this.activityIndicatorInfo = this.CreateActivityIndicatorInfo(this);

                return this.activityIndicatorInfo;
            }

            set
            {
                if (this.activityIndicatorInfo != value)
                {
                    if (this.activityIndicatorInfo != null)
                        ActivityIndicatorManager.UnRegister(this.activityIndicatorInfo);

                    this.activityIndicatorInfo = value;

                    if (value != null && (this.Control == null || this.Control.IsHandleCreated))
                        ActivityIndicatorManager.Register(value);
                }
            }
        }

        /// <summary>
        /// Indicates if this indicator has an <see cref="ActivityIndicatorInfo"/>.
        /// </summary>
        public bool HasActivityIndicatorInfo
        {
            get
            {
                return this.activityIndicatorInfo != null;
            }
        } 
        #endregion

        #endregion

        #region Event Handlers
        private void Control_HandleCreated(object sender, EventArgs e)
        {
            // Unhooks itself so that a recreated handle does not register a second time, even
            // though Register already ignores duplicates.
            if (this.Control != null)
                this.Control.HandleCreated -= new EventHandler(this.Control_HandleCreated);

            ActivityIndicatorManager.Register(this.activityIndicatorInfo);
        }
        #endregion
    }
    #endregion

    #region MarqueeActivityIndicatorInfo
    /// <summary>
    /// Provides public interface for changing the appearance of the MarqueeActivityIndicator.
    /// </summary>
    public class MarqueeActivityIndicatorInfo : ActivityIndicatorInfoBase
    {
        #region Public Properties

        #region AnimationSpeedResolved
        /// <summary>
        /// Specifies the animation speed of the activity indicator.
        /// </summary>		
        public override int AnimationSpeedResolved
        {
            get
            {
                // Cache this value.
                if (this.animationSpeedResolved < 0)
                {
                    // Marquee bounces back to where it started, so we need to halve the step to help smooth things out.
                    Int32 stepDefault = this.ViewStyleResolved == ActivityIndicatorViewStyle.Standard ? DEFAULTSTEP_STANDARD : DEFAULTSTEP_AERO;

                    // Speeds under 100 ms are used as they are with the full step; from 100 up,
                    // both speed and step are halved. For example, 200 in Aero gives 100 ms with a
                    // step of 3.
                    if (this.AnimationSpeed < DEFAULTANIMATIONSPEED)
                    {
                        this.animationSpeedResolved = this.AnimationSpeed;
                        // The right-to-left sign is applied again after the step is set below.
                        step = stepDefault;
                    }
                    else
                    {
                        // Marquee bounces back to where it started, so we need to halve the speed.
                        this.animationSpeedResolved = this.AnimationSpeed / 2;
                        step = stepDefault / 2;
                    }

                    this.ResetSignOfStep();
                }

                return this.animationSpeedResolved;
            }
        }

        /// <summary>
        /// Dirties resolved animation speed.
        /// </summary>
        protected override void DirtyAnimationSpeedResolved()
        {
            this.animationSpeedResolved = -1;
        }
        #endregion

        #endregion

        #region Methods

        #region Animate
        /// <summary>
        /// Causes this object to animate in some undefined way.
        /// </summary>
        public override void Animate()
        {
            // The value is moved before the element is dirtied, so the layout that follows draws
            // the new position.
            this.BumpCurrentValue();
            base.Animate();
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Handles cleanup for the object.
        /// </summary>
        protected override void OnDispose()
        {
            this.marqueeFillAppearance = null;

            // Dispose the ThemedOverlay.
            if (this.HasThemedOverlay)
            {
                // If we created the control we'll need to manage adding/remove it. We need to verify
                // that it has been added so we don't remove one created for us.
                //
                if (Element.Control.Controls.Contains(this.themedOverlay))
                    Element.Control.Controls.Remove(this.themedOverlay);

                this.themedOverlay.Dispose();
                this.themedOverlay = null;
            }

            base.OnDispose();
        }
        #endregion Dispose

        #region ResetAnimation
        /// <summary>
        /// Resets the progress of the marquee animation.
        /// </summary>
        public override void ResetAnimation()
        {
            // Reset the value.
            this.currentValue = 0;

            // When using a theme, we need to reset the overlay that
            // is shown over the theme-provided progress bar.
            if (this.IsUsingThemes)
            {
                // A themed indicator animates through its overlay, so the overlay must be reset
                // along with the value.
                this.ThemedOverlay.ResetAnimation(this.Enabled);
            }

            // Call base class implementation
            base.ResetAnimation();
        }
        #endregion

        #region RightToLeft

        /// <summary>
        /// Indicates whether the indicator will have right to left behavior.
        /// </summary>
        public override RightToLeft RightToLeft
		{
			get { return base.RightToLeft; }
			set
			{
				base.RightToLeft = value;

                // Recalculate sign of step based on right-to-left value.
                ResetSignOfStep();
            }
		}
		#endregion

		#region MarqueeAnimationStyle
		/// <summary>
		/// Indicates whether the marquee indicator should "bounce back and forth" or simply restart when it gets to the end of the element.
		/// </summary>
		public MarqueeAnimationStyle MarqueeAnimationStyle
        {
            get
            {
                return this.marqueeAnimationStyle;
            }

            set
            {
                this.marqueeAnimationStyle = value;

                switch (this.marqueeAnimationStyle)
                {
                    // Only AlwaysFromStart sets the sign from right-to-left; BounceBack keeps
                    // whatever direction it is moving in.
                    case MarqueeAnimationStyle.AlwaysFromStart:
                        // Recalculate sign of step based on right-to-left value.
                        this.ResetSignOfStep();
                        break;
                }
            }
        }
        #endregion

        #region MarqueeFillAppearance
        /// <summary>
		/// The appearance of the portion of the control that represents the marquee portion of the indicator.
		/// </summary>
		public AppearanceBase MarqueeFillAppearance
        {
            get
            {
                return this.marqueeFillAppearance;
            }

            set
            {
                this.marqueeFillAppearance = value;
            }
        }
        #endregion

        #region MarqueeMarkerWidth
        /// <summary>
		/// The width of the marquee portion of the progress bar indicator.
		/// </summary>
		public int MarqueeMarkerWidth
        {
            get
            {
                return this.marqueeMarkerWidth;
            }

            set
            {
                // Zero is allowed and means "use the styled or view-style default".
                if (value < 0)
                    throw new System.ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_188"));

                this.marqueeMarkerWidth = value;
                this.ComponentRole.ClearCachedPropertyValues();
            }
        }

        /// <summary>
        /// Resolved width of the marquee marker.
        /// </summary>
        internal int MarqueeMarkerWidthResolved
        {
            get
            {
                int markerWidth = 0;

                // Zero counts as unset, so the role or the view-style default decides the width.
                if (this.marqueeMarkerWidth != 0)
                {
                    markerWidth = this.marqueeMarkerWidth;
                }

                ComponentRole componentRole = this.ComponentRole;

                if (componentRole != null)
                {
                    // Default to Aero or Standard, depending on ViewStyle value    
                    int marqueeMarkerWidthDefault;
                    // Defaults are 40 px for Standard and any other style, and 120 px for Aero.
                    switch ( this.ViewStyleResolved )
                    {
                        case ActivityIndicatorViewStyle.Standard:
                            
                            // 40 pixels
                            // 
                            marqueeMarkerWidthDefault = 40;
                            break;
                        case ActivityIndicatorViewStyle.Aero:
                            
                            // 120 pixels
                            // 
                            marqueeMarkerWidthDefault = 120;
                            break;
                        default:
                            marqueeMarkerWidthDefault = 40;
                            break;
                    }

                    object stylePropertyValue = componentRole.GetProperty("MarqueeMarkerWidth");

                    // Get the actual value using role, marqueeMarkerWidth, 0 and default.
                    markerWidth = (int)StyleUtilities.CalculateResolvedValue(componentRole, stylePropertyValue, markerWidth, 0, marqueeMarkerWidthDefault);
                }

                return markerWidth;
            }
        }
        #endregion MarqueeMarkerWidthResolved

        #region Internal Properties
        
        internal int CurrentValue
        {
            get
            {
                return this.currentValue;
            }
        }

        internal int MaxValue
        {
            get
            {
                if (this.isMaxValueDirty)
                {
                    // Adding MarqueeMarkerWidthResolved to pull entire marker elements to inside  outside the parent.
                   this.maxValue = this.Element.Rect.Width + this.MarqueeMarkerWidthResolved;
                   this.isMaxValueDirty = false;
                }

                return this.maxValue;
            }
        }

        internal int MinValue
        {
            get
            {
                return minValue;
            }
        }

        internal ThemedActivityIndicatorOverlay ThemedOverlay
        {
            get
            {
                if (this.themedOverlay == null)
                {
                    this.themedOverlay = new ThemedActivityIndicatorOverlay(this);

                    // The overlay is a child control, created on first use and added only when
                    // there is a host control.
                    if (this.Element.Control != null)
                        this.Element.Control.Controls.Add(this.themedOverlay);
                }

                return this.themedOverlay;
            }
        }

        internal bool HasThemedOverlay
        {
            get { return this.themedOverlay != null; }
        }

        internal bool IsThemedOverlayVisible
        {
            get { return this.HasThemedOverlay && this.themedOverlay.Visible; }
        }

        #endregion

        #region Methods
        /// <summary>
		/// Resolves the appearance of the marquee portion of the indicator
		/// </summary>
		/// <param name="appearance">The appearance of the marquee portion of the indicator</param>
		/// <param name="requestedProps">The properties requested to be resolved</param>
		public virtual void ResolveMarqueeFillAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Retrieve the current state of the property the component is managing.
            // For the UltraActivityIndicator, the state will always be Normal.
            //

            RoleState state = RoleState.Normal;

            // Retrieve role.
            ComponentRole componentRole = this.ComponentRole;

            // Retrieve ResolutionOrderInfo
            ResolutionOrderInfo resolutionOrder = Infragistics.Win.AppStyling.ComponentRole.GetResolutionOrderInfo(componentRole);

            // Retrieve the role from the resolved ComponentRole.
            UIRole role = componentRole.GetRole("ActivityIndicator_MarqueeFill");

            //Style Before
            if (resolutionOrder.UseStyleBefore && role != null)
                role.ResolveAppearance(ref appearance, ref requestedProps, state);

            // Control Info
            if (resolutionOrder.UseControlInfo && this.MarqueeFillAppearance != null)
                this.MarqueeFillAppearance.MergeData(ref appearance, ref requestedProps);

            // Style After            
            if (resolutionOrder.UseStyleAfter && role != null)
                role.ResolveAppearance(ref appearance, ref requestedProps, state);

            ActivityIndicatorViewStyle viewStyleResolved = this.ViewStyleResolved;
            switch (viewStyleResolved)
            {
                case ActivityIndicatorViewStyle.Standard:
                    {
                        // The fill defaults to the highlight colour in Standard and lime green in
                        // Aero, only when nothing earlier set the back colour.
                        if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && (AppearancePropFlags.BackColor & requestedProps) == AppearancePropFlags.BackColor)
                        {
                            appearance.BackColor = SystemColors.Highlight;
                            requestedProps &= ~AppearancePropFlags.BackColor;
                        }
                    }
                    break;

                case ActivityIndicatorViewStyle.Aero:
                    {
                        if ((AppearancePropFlags.BackColor & requestedProps) == AppearancePropFlags.BackColor && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                        {
                            appearance.BackColor = Color.LimeGreen;
                            requestedProps &= ~AppearancePropFlags.BackColor;
                        }
                    }
                    break;
            }
        }
        #endregion

        #endregion

        #region Constructors
        /// <summary>
        /// Constructor for the <see cref="ActivityIndicatorInfoBase"/> class.
        /// </summary>
        /// <param name="element">Element parent owner.</param>
        public MarqueeActivityIndicatorInfo(UIElement element)
            : base(element)
        {
        }
        #endregion

        #region Private/Internal Members
        // Narrower indicator looks better.
        const Int32 DEFAULTSTEP_AERO = 6;
        // Default to 10 pixels.
        const Int32 DEFAULTSTEP_STANDARD = 10;

        private int animationSpeedResolved = -1;
        private int currentValue;
        private bool isMaxValueDirty = true;
        private MarqueeAnimationStyle marqueeAnimationStyle;
        private AppearanceBase marqueeFillAppearance;
        private int marqueeMarkerWidth;
        /// <summary>
        /// Stays at 100 until the first read after DirtyMaxValue is set, then follows the element
        /// width.
        /// </summary>
        private int maxValue = 100;
        private int minValue;
        private int step = DEFAULTSTEP_STANDARD;
        private ThemedActivityIndicatorOverlay themedOverlay;
        #endregion

        #region Methods
        private void ResetSignOfStep()
        {
            // Recalculate sign of step based on right-to-left value.
            this.step = Math.Abs(this.step) * (this.RightToLeft == RightToLeft.Yes ? -1 : 1);
        }

        internal void DirtyMaxValue()
        {
            this.isMaxValueDirty = true;
        }

        /// <summary>
        /// How to modify the value on an Animate.
        /// </summary>
        protected virtual void BumpCurrentValue()
        {
            // The value can overshoot a bound by up to one step before it is reversed or wrapped.
            this.currentValue += this.step;

            switch (this.marqueeAnimationStyle)
            {
                case MarqueeAnimationStyle.BounceBack:
                    // The direction flips only once the bound is passed, so the next step moves
                    // back inside the range.
                    if ((this.currentValue > this.MaxValue && this.step > 0) || 
                            (this.currentValue < this.MinValue && this.step < 0))
                        this.step *= -1;

                    break;
                case MarqueeAnimationStyle.AlwaysFromStart:
                    if (this.currentValue > this.MaxValue && this.step > 0)
                    {
                        // Note that the MinValue is always zero here.
                        currentValue = this.MinValue;
                    }
                    else if ((this.currentValue < this.MinValue && this.step < 0))
                        this.currentValue = this.MaxValue;
                    break;
            }
        }       

        #endregion
    }
    #endregion
}
