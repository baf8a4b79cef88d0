/*
 * Drives the show, auto-close and hover behaviour of one desktop alert window. The constructor
 * fixes the full size and a checked screen location, then hooks the window's mouse events. Start
 * either shows the window at full bounds or precomputes a list of frames (bounds, opacity, origin
 * offset) and lets a 10 ms sequence timer push one frame to the window on each tick. When a
 * gradual show ends, the auto-close timer starts, and its tick hands the close to the window info;
 * a gradual close that ends tears the window down unless it is pinned. Hovering cancels the
 * animation and pauses auto-close, leaving restarts it, and Dispose stops both timers, unhooks the
 * events and frees the cached window bitmap.
 */
using System.Drawing;
using System;
using Infragistics.Win.Misc;
using System.Windows.Forms;
using System.Collections;

namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
    /// <summary>
    /// Holds the animation state of one window: the full bounds the window settles at, the current
    /// sequence and frame, two timers and a cached bitmap of the window content. One instance
    /// serves one UltraDesktopAlertWindowInfo and must be disposed to release its timers and event
    /// hooks.
    /// </summary>
    internal class DesktopAlertWindowAnimationManager
    {

        #region Private Members

        /// <summary>
        /// Source of the resolved animation style, speed, direction and opacity settings; the
        /// constructor throws if the window info has none.
        /// </summary>
        private UltraDesktopAlert desktopAlert;
        private UltraDesktopAlertWindowInfo windowInfo;

        /// <summary>
        /// Created on demand by InitializeSequenceTimer(true), and set back to null only by
        /// InitializeSequenceTimer(false).
        /// </summary>
        private Timer sequenceTimer;
        /// <summary>
        /// Fires once the auto-close delay has passed. It is dropped again in its own tick handler,
        /// on hover, on an immediate show and on dispose.
        /// </summary>
        private Timer autoCloseTimer;
        /// <summary>
        /// 1-based position in Frames of the next frame to apply; a value past FrameCount marks the
        /// end of the sequence.
        /// </summary>
        private int currentFrame;
        /// <summary>
        /// The running sequence; only GradualShow and GradualClose count as animating.
        /// </summary>
        private AnimationSequence animationSequence;

        /// <summary>
        /// Guards Dispose against nested calls while it is running.
        /// </summary>
        private bool isDisposing;


        /// <summary>
        /// Lazily created by the Frames property and refilled by CalculateAnimationFrameInfo for
        /// each gradual sequence.
        /// </summary>
        private AnimationFrameCollection frames;


        /// <summary>
        /// Size and location of the fully shown window; every frame is derived from these two
        /// values.
        /// </summary>
        private Size fullSize = Size.Empty;
        private Point fullLocation = Point.Empty;

        /// <summary>
        /// Interval of the sequence timer in milliseconds, so Medium speed with 25 frames takes
        /// about 25 ticks of 10 ms.
        /// </summary>
        private static readonly int FRAME_RATE = 10;
        /// <summary>
        /// Frames per gradual sequence for each AnimationSpeed; at the fixed tick interval, more
        /// frames give a longer animation.
        /// </summary>
        private static readonly int FRAME_COUNT_SLOW = 50;
        private static readonly int FRAME_COUNT_MEDIUM = 25;
        private static readonly int FRAME_COUNT_FAST = 12;

        /// <summary>
        /// Bitmap of the window's UI drawn at full size by CreateWindowImage; this manager owns it
        /// and disposes it.
        /// </summary>
        private Bitmap windowImage ;

        private bool isDisposed;


        /// <summary>
        /// Fallbacks used when automatic direction selection resolves to Default.
        /// </summary>
        private static readonly AnimationScrollDirection defaultAnimationScrollDirectionShow = AnimationScrollDirection.BottomToTop;
        private static readonly AnimationScrollDirection defaultAnimationScrollDirectionAutoClose = AnimationScrollDirection.TopToBottom;


        #endregion //Private Members

        #region Constructor

        /// <summary>
        /// Requires a window info that already has both its desktop alert and its alert window,
        /// since the code dereferences both and hooks the window's mouse events at the end.
        /// </summary>
        internal DesktopAlertWindowAnimationManager(UltraDesktopAlertWindowInfo windowInfo) 
        {
            this.windowInfo = windowInfo;
            this.desktopAlert = this.windowInfo.DesktopAlert;
            
            // Throws instead of continuing, because the properties below read their settings
            // through desktopAlert.
            if ( this.desktopAlert == null )
            {
                throw new Exception("The specified UltraDesktopAlertWindowInfo instance is not associated with an UltraDesktopAlert.");
            }

            // fullSize must be set before Location, because the Location setter checks the new
            // point against this size.
            this.fullSize = windowInfo.WindowSize;
			Point newLocation = windowInfo.ScreenLocation;
            

            //when tiling multiple windows, verify that the new window doesn't overlap another window and
            //if it does, then update the location so it doesn't. If there's no space for this window we should
            //close it and not show it.
			if(windowInfo.DesktopAlertPropertyCache.TileMultipleWindows)
			{
                // VerifyNoOverlap may move newLocation by ref to clear the other windows in the
                // alert's list; a false result means no free spot was found.
                bool bSuccess = DesktopAlertWindowLocationManager.VerifyNoOverlap(ref newLocation, this.fullSize, this.windowInfo, this.desktopAlert.WindowInfoManager.WindowInfoList, true);
				if(bSuccess == false)
					windowInfo.Close();
			}

            // Goes through the setter, so VerifyScreenLocation also checks the tiled location
            // before it becomes fullLocation.
            this.Location = newLocation;


            // Hooking last means the mouse handlers can only run once the full bounds are known.
            this.HookEvents(true);
        }

        #endregion //Constructor

        #region Properties

        #region Private Properties

        #region FadeOnShow

        /// <summary>
        /// True for Fade and FadeAndScroll; GetAnimationFrame then scales each frame's opacity by
        /// its share of the frame count.
        /// </summary>
        public bool FadeOnShow
        {
            get
            {
                AnimationStyle animationStyleShow = this.desktopAlert.AnimationStyleShowResolved;
                return animationStyleShow == AnimationStyle.Fade ||
                       animationStyleShow == AnimationStyle.FadeAndScroll;
            }
        }

        #endregion //FadeOnShow

        #region FadeOnClose

        /// <summary>
        /// Counterpart of FadeOnShow for closing, read from the auto-close animation style.
        /// </summary>
        public bool FadeOnClose
        {
            get
            {
                AnimationStyle animationStyleClose = this.desktopAlert.AnimationStyleAutoCloseResolved;
                return animationStyleClose == AnimationStyle.Fade ||
                       animationStyleClose == AnimationStyle.FadeAndScroll;
            }
        }

        #endregion //FadeOnClose

        #region ScrollOnShow

        /// <summary>
        /// True for Scroll and FadeAndScroll; this decides whether GetAnimationFrame shrinks the
        /// frame bounds at all.
        /// </summary>
        public bool ScrollOnShow
        {
            get
            {
                AnimationStyle animationStyleShow = this.desktopAlert.AnimationStyleShowResolved;
                return animationStyleShow == AnimationStyle.Scroll ||
                       animationStyleShow == AnimationStyle.FadeAndScroll;
            }
        }

        #endregion //ScrollOnShow

        #region ScrollOnClose

        /// <summary>
        /// Counterpart of ScrollOnShow for closing, read from the auto-close animation style.
        /// </summary>
        public bool ScrollOnClose
        {
            get
            {
                AnimationStyle animationStyleClose = this.desktopAlert.AnimationStyleAutoCloseResolved;
                return animationStyleClose == AnimationStyle.Scroll ||
                       animationStyleClose == AnimationStyle.FadeAndScroll;
            }
        }

        #endregion //ScrollOnClose

        #region FrameCount

        /// <summary>
        /// Frames in a gradual sequence for the resolved speed: Slow 50, Medium 25, Fast 12. Any
        /// other speed value throws NotImplementedException, and every gradual sequence depends on
        /// this value.
        /// </summary>
        public int FrameCount
        {
            get
            {
                switch (this.desktopAlert.AnimationSpeedResolved)
                {
                    case AnimationSpeed.Slow   : return FRAME_COUNT_SLOW;
                    case AnimationSpeed.Medium : return FRAME_COUNT_MEDIUM;
                    case AnimationSpeed.Fast   : return FRAME_COUNT_FAST;
                    default                    : throw new System.NotImplementedException();
                }
            }
        }

        #endregion //FrameCount

        #region CurrentFrame

        /// <summary>
        /// Because the tick handler advances right after applying a frame, this already points at
        /// the next frame to apply.
        /// </summary>
        public int CurrentFrame
        {
            get { return this.currentFrame; }
        }

        #endregion //CurrentFrame

        #region Frames

        /// <summary>
        /// Created on first use, sized to FrameCount at that moment. CalculateAnimationFrameInfo
        /// resets it to the current FrameCount, so a change of speed takes effect at the next
        /// gradual sequence.
        /// </summary>
        private AnimationFrameCollection Frames
        {
            get
            {
                if (this.frames == null)
                {
                    this.frames = new AnimationFrameCollection(this.FrameCount);
                }

                return this.frames;
            }
        }

        #endregion //Frames

        #region AutoCloseTimerInterval

        /// <summary>
        /// Delay for the auto-close timer, or 0 when auto close is off. A negative delay is
        /// clamped, so -500 gives 0, which InitializeAutoCloseTimer treats as no timer.
        /// </summary>
        private int AutoCloseTimerInterval
        {
            get
            {
                UltraDesktopAlert desktopAlert = this.windowInfo.DesktopAlert;

                if (this.windowInfo.AutoCloseResolved == false)
                    return 0;
            
                int autoCloseDelay = this.windowInfo.DesktopAlertPropertyCache.AutoCloseDelayResolved;

                return Math.Max(autoCloseDelay, 0);
            }
        }

        #endregion //AutoCloseTimerInterval

        #region CurrentOpacity

        /// <summary>
        /// Current opacity of the alert form, or 1 when there is no window or form yet.
        /// </summary>
        private float CurrentOpacity
        {
            get 
            {
                UltraDesktopAlertWindow desktopAlertWindow = this.windowInfo.UltraDesktopAlertWindow;
                DesktopAlertWindowFormBase desktopAlertWindowForm = desktopAlertWindow != null ? desktopAlertWindow.Form : null;
                if ( desktopAlertWindowForm == null )
                    return 1.0f;

                // no reason to use the specific form except for the cast
                return (float)((Form)desktopAlertWindowForm).Opacity;
            }
        }

        #endregion //CurrentOpacity

        #endregion //Private Properties

        #region Internal Properties

        #region IsAnimating

        /// <summary>
        /// True only during GradualShow or GradualClose; None, ImmediateShow and ImmediateClose
        /// report false.
        /// </summary>
        public bool IsAnimating
        {
            get
            {
                return this.animationSequence == AnimationSequence.GradualShow ||
                       this.animationSequence == AnimationSequence.GradualClose;
            }
        }

        #endregion //IsAnimating

        #region WindowOriginOffset

        /// <summary>
        /// Origin offset of the frame at currentFrame while animating, otherwise Point.Empty.
        /// Between ticks this reads the frame queued for the next tick, and once currentFrame
        /// passes FrameCount it returns Point.Empty.
        /// </summary>
        public Point WindowOriginOffset
        {
            get
            {
                if (!this.IsAnimating)
                {
                    return Point.Empty;
                }

                AnimationFrameCollection frames = this.Frames;

                if (this.currentFrame > 0 &&
                    this.currentFrame <= frames.FrameCount)
                {
                    return frames[this.currentFrame].Offset;
                }

                return Point.Empty;
            }
        }

        #endregion //WindowOriginOffset

        #region WindowImage

        public Bitmap WindowImage
        {
            get { return this.windowImage; }
        }

        #endregion //WindowImage

        #region AnimationScrollDirectionShowResolved

        /// <summary>
        /// Scroll direction for showing. An explicit setting wins. AutoSelect derives the direction
        /// from the screen position, or from the full bounds for Manual positioning, and a Default
        /// result falls back to BottomToTop.
        /// </summary>
        public AnimationScrollDirection AnimationScrollDirectionShowResolved
        {
            get
            {
                AnimationScrollDirection showAnimationScrollDirection = this.desktopAlert.AnimationScrollDirectionShowResolved;

                if (showAnimationScrollDirection != AnimationScrollDirection.AutoSelect)
                {
                    return showAnimationScrollDirection;
                }

                // if it's auto, then we need to figure it out based on the position of the window on the
                // screen or, for manual positioning, based on the bounds of the window

                // based on the value of the Screenposition, figure out the showAnimationScrollDirection
                ScreenPosition screenPosition = this.windowInfo.ScreenPosition;

                AnimationScrollDirection autoDirection = AnimationScrollDirection.Default;

                // A Manual window has no named screen position to map, so its full bounds decide
                // instead.
                if (ScreenPosition.Manual == screenPosition)
                {
                    Rectangle bounds = new Rectangle(this.fullLocation, this.fullSize);
                    autoDirection = DesktopAlertWindowLocationManager.AnimationScrollDirectionFromBounds(bounds, true);
                }
                else
                {
                    autoDirection = DesktopAlertWindowLocationManager.AnimationScrollDirectionFromScreenPosition(screenPosition, true);
                }

                if (AnimationScrollDirection.Default == autoDirection)
                {
                    // the resolved value should never be Default
                    return DesktopAlertWindowAnimationManager.defaultAnimationScrollDirectionShow;
                }

                return autoDirection;
            }
        }

        #endregion //AnimationScrollDirectionShowResolved

        #region AnimationScrollDirectionAutoCloseResolved

        /// <summary>
        /// Scroll direction for auto closing. An explicit setting wins. AutoSelect always derives
        /// the direction from the full bounds, and a Default result falls back to TopToBottom.
        /// </summary>
        public AnimationScrollDirection AnimationScrollDirectionAutoCloseResolved
        {
            get
            {
                AnimationScrollDirection animationScrollDirection = this.desktopAlert.AnimationScrollDirectionAutoCloseResolved;

                if (animationScrollDirection != AnimationScrollDirection.AutoSelect)
                {
                    return animationScrollDirection;
                }

                // if it's auto, then we need to figure it out based on the bounds of the window

                Rectangle bounds = new Rectangle(this.fullLocation, this.fullSize);

                AnimationScrollDirection autoDirection = DesktopAlertWindowLocationManager.AnimationScrollDirectionFromBounds(bounds, false);

                if (AnimationScrollDirection.Default == autoDirection)
                {
                    // the resolved value should never be Default
                    return DesktopAlertWindowAnimationManager.defaultAnimationScrollDirectionAutoClose;
                }

                return autoDirection;
            }
        }

        #endregion //AnimationScrollDirectionAutoCloseResolved

        #region IsDisposed

        public bool IsDisposed
        {
            get { return this.isDisposed; }
        }

        #endregion //IsDisposed

        #endregion //Internal Properties

        #endregion //Properties

        #region Timers

        #region InitializeSequenceTimer

        /// <summary>
        /// The start path creates the timer once with the frame interval and then starts it. The
        /// stop path unhooks the handler, disposes the timer and clears the field, so the next
        /// start builds a fresh timer; stopping when no timer exists does nothing.
        /// </summary>
        private void InitializeSequenceTimer(bool start)
        {
            if (start)
            {
                if (this.sequenceTimer == null)
                {
                    this.sequenceTimer = Infragistics.Win.Utilities.CreateTimer();
                    this.sequenceTimer.Tick += new System.EventHandler(OnSequenceTimerTick);
                    this.sequenceTimer.Interval = DesktopAlertWindowAnimationManager.FRAME_RATE;
                }

                this.sequenceTimer.Start();
            }
            else if (this.sequenceTimer != null)
            {
                this.sequenceTimer.Tick -= new System.EventHandler(OnSequenceTimerTick);
                this.sequenceTimer.Stop();
                this.sequenceTimer.Dispose();
                this.sequenceTimer = null;
            }
        }

        #endregion //InitializeSequenceTimer

        #region OnSequenceTimerTick

        /// <summary>
        /// Applies one precomputed frame per tick. Start sets currentFrame to 1 and each tick
        /// applies that frame, then advances. With 12 frames, ticks 1 to 12 apply frames 1 to 12,
        /// and the 13th tick finds currentFrame at 13 and finishes the sequence.
        /// </summary>
        private void OnSequenceTimerTick(object sender, System.EventArgs e)
        {
            // if we're at the last frame, then change the sequence and remove the sequence timer
            int frameCount = this.FrameCount;
            if (this.currentFrame > frameCount)
            {
                // Only the two gradual sequences have an ending step; with any other sequence,
                // ticks past the last frame change nothing.
                switch (this.animationSequence)
                {
                    case AnimationSequence.GradualShow:
                        {
                            // Clearing the sequence first makes IsAnimating false and
                            // WindowOriginOffset empty before the child elements are rebuilt.
                            this.animationSequence = AnimationSequence.None;

                            UltraDesktopAlertWindow desktopAlertWindow = this.windowInfo.UltraDesktopAlertWindow;
                            UltraDesktopAlertWindowUIElement uiElement = desktopAlertWindow != null ? desktopAlertWindow.UIElement : null;
                            if (uiElement != null)
                                uiElement.DirtyChildElements();

                            // Auto-close starts only after the show animation has finished, so the
                            // delay is measured from the fully shown state.
                            this.InitializeAutoCloseTimer(true);
                            break;
                        }
                    case AnimationSequence.GradualClose:
                        {
                            // A pinned window stays as the last close frame left it; the sequence
                            // is cleared so the window no longer counts as animating.
                            if (this.windowInfo.Pinned)
                            {
                                this.animationSequence = AnimationSequence.None;
                            }
                            else
                            {
                            // Stops both timers and lets the window info finish the close.
                            this.StopImmediate();
                            }

                            break;
                        }
                }
            }
            else
            {
                // If the animation sequence was restarted, the current frame will be back at 0, so
                // don't skip to frame 1.
                this.ProcessAnimationFrame(this.currentFrame);
                ++this.currentFrame;
            }
        }

        #endregion //OnSequenceTimerTick

        #region InitializeAutoCloseTimer

        /// <summary>
        /// Starts or stops the auto-close timer and returns whether a timer could be started. It
        /// returns false and creates nothing when AutoCloseTimerInterval is 0, meaning auto close
        /// is off or the delay is not positive. The stop path always returns true.
        /// </summary>
        internal bool InitializeAutoCloseTimer(bool start)
        {
            if (start)
            {
                int autoCloseTimerInterval = this.AutoCloseTimerInterval;

                if (autoCloseTimerInterval == 0)
                {
                    return false;
                }

                // The interval is set only when the timer is created, so a restarted timer keeps
                // the delay it was created with.
                if (this.autoCloseTimer == null)
                {
                    this.autoCloseTimer = Infragistics.Win.Utilities.CreateTimer();
                    this.autoCloseTimer.Tick += new System.EventHandler(OnAutoCloseTimerTick);
                    this.autoCloseTimer.Interval = autoCloseTimerInterval;
                }
                else
                {
                    // If there is an active auto close timer when this is called, we want to 
                    // start it over from 0.
                    this.autoCloseTimer.Stop();
                }

                this.autoCloseTimer.Start();
            }
            else if (this.autoCloseTimer != null)
            {
                this.autoCloseTimer.Tick -= new System.EventHandler(OnAutoCloseTimerTick);
                this.autoCloseTimer.Stop();
                this.autoCloseTimer.Dispose();
                this.autoCloseTimer = null;
            }

            return true;
        }

        #endregion //InitializeAutoCloseTimer

        #region OnAutoCloseTimerTick

        /// <summary>
        /// Hands the close to the window info once the delay passes. The timer is disposed before
        /// BeforeCloseHelper runs, so it cannot tick again during the close.
        /// </summary>
        private void OnAutoCloseTimerTick(object sender, System.EventArgs e)
        {

            // certain situation will not put a window into flush mode until the dropdown is closed. This will help to presever that state of the window until 
            // the dropdown closes.
            if(DropDownManager.IsDroppedDown(this.windowInfo.DesktopAlertWindow) == true)
                return;

            // if the timer isn't disposed, the timer adds a default event handler on dispose
            // so we might as well call dispose as soon as we're triggered.
            this.InitializeAutoCloseTimer(false);

            // When the dropdown check above returns early, the timer keeps running, so the check
            // repeats every interval until the dropdown closes.
            UltraDesktopAlert desktopAlert = this.windowInfo.DesktopAlert;
            AnimationStyle animationStyleAutoClose = this.windowInfo.DesktopAlertPropertyCache.AnimationStyleAutoCloseResolved;
            AnimationSequence animationSequence = animationStyleAutoClose == AnimationStyle.None ? AnimationSequence.ImmediateClose : AnimationSequence.GradualClose;

            this.windowInfo.BeforeCloseHelper(DesktopAlertCloseReason.AutoCloseTimerElapsed);
        }

        #endregion //OnAutoCloseTimerTick

        #endregion //Timers

        #region Methods

        #region CreateWindowImage

        /// <summary>
        /// Renders the window's UI element into a new full-size bitmap. The window is first sized
        /// to WindowSize and the element laid out at the origin, so the bitmap matches the content
        /// at its final size even while a scroll frame is smaller.
        /// </summary>
        public void CreateWindowImage()
        {
            // Disposes the previous bitmap before replacing it, since this manager owns it.
            if (this.windowImage != null)
            {
                this.windowImage.Dispose();
                this.windowImage = null;
            }

            UltraDesktopAlertWindow desktopAlertWindow = this.windowInfo.UltraDesktopAlertWindow;

            Size windowSize = this.windowInfo.WindowSize;
            desktopAlertWindow.Size = windowSize;

            
            UltraDesktopAlertWindowUIElement uiElement = desktopAlertWindow.UIElement;
            uiElement.Rect = new Rectangle(Point.Empty, windowSize);
            // Dirtying and then verifying forces the child elements to be rebuilt for the new rect
            // before drawing.
            uiElement.DirtyChildElements();
            uiElement.VerifyChildElements();

            // The bitmap has the same pixel size as the window, so drawing uses the element rect
            // starting at the origin.
            this.windowImage = new Bitmap(windowSize.Width, windowSize.Height);
            using (Graphics g = Graphics.FromImage(this.windowImage))
            {
                //don't use the draw manager here; drawing through it can leave small elements
                //out of the first frame generated.
                uiElement.Draw(g, uiElement.Rect, true, AlphaBlendMode.Disabled);
            }
        }

        #endregion //CreateWindowImage

        #region Dispose

        /// <summary>
        /// Stops and disposes both timers, unhooks the mouse handlers and frees the window bitmap.
        /// The finally block marks the manager disposed even if a step throws, and Start does
        /// nothing after that.
        /// </summary>
        public void Dispose()
        {
            if (this.isDisposing)
                return;

            try
            {
                // this helps in the case where GC.Collect is called from within
                // the Dispose which would otherwise cause another call to Dispose
                // which would nest calls
                //
                this.isDisposing = true;

                this.InitializeAutoCloseTimer(false);
                this.InitializeSequenceTimer(false);

                // Unhooking needs the alert window to still be present on the window info.
                this.HookEvents(false);

                if (this.windowImage != null)
                {
                    this.windowImage.Dispose();
                    this.windowImage = null;
                }
            }
            finally
            {
                this.isDisposing = false;
                this.isDisposed = true;
            }
        }

        #endregion //Dispose

        #region Start

        /// <summary>
        /// Starts a sequence as if the mouse did not trigger it, so an immediate show also starts
        /// the auto-close timer.
        /// </summary>
        public void Start(AnimationSequence animationSequence)
        {
            this.Start(animationSequence, false);
        }
        /// <summary>
        /// None and ImmediateClose return at once. ImmediateShow stops both timers and shows the
        /// window at full bounds. GradualShow and GradualClose compute frames, show the window at
        /// its first frame and start the sequence timer. mouseEnter forces opacity 1 for an
        /// immediate show and keeps the auto-close timer stopped.
        /// </summary>
        public void Start(AnimationSequence animationSequence, bool mouseEnter)
        {
            if (this.isDisposed)
                return;

            if (animationSequence == AnimationSequence.None ||
                animationSequence == AnimationSequence.ImmediateClose)
            {
                return;
            }

            UltraDesktopAlertWindow desktopAlertWindow = this.windowInfo.UltraDesktopAlertWindow;
            DesktopAlertWindowFormBase desktopAlertWindowForm = desktopAlertWindow != null ? desktopAlertWindow.Form : null;

            // Set before the frame calculation and before Show, so IsAnimating and
            // WindowOriginOffset already reflect the new sequence while the window is shown.
            this.animationSequence = animationSequence;

            bool immediateShow = this.animationSequence == AnimationSequence.ImmediateShow;
            bool gradualShow = this.animationSequence == AnimationSequence.GradualShow;
            bool gradualClose = this.animationSequence == AnimationSequence.GradualClose;

            if (immediateShow)
            {
                this.InitializeAutoCloseTimer(false);
                this.InitializeSequenceTimer(false);

                if (desktopAlertWindow != null)
                    desktopAlertWindow.DirtyControlElement();
            }

            if (gradualShow || gradualClose)
            {
                // Rebuilds Frames from the current full bounds and settings, replacing the frames
                // of any earlier sequence.
                this.CalculateAnimationFrameInfo(animationSequence);
            }

            // The first tick applies frame 1; for a gradual show, Show below already uses the
            // first frame's bounds.
            this.currentFrame = 1;

            // ImmediateShow also reads this, which creates the collection if it does not exist
            // yet; its frames are ignored on that path.
            AnimationFrameCollection frames = this.Frames;

            // Hovering shows the alert fully opaque; otherwise the configured opacity is used.
            float opacity = mouseEnter ? 1f : this.windowInfo.DesktopAlertPropertyCache.OpacityResolved;

            // A gradual sequence starts at the first frame's opacity. A faded show with opacity
            // 0.8 and 25 frames starts at 0.8 * 1/25 = 0.032, while a faded close starts at the
            // full 0.8 because its first stored frame is frame number 25; an empty collection
            // gives 1.
            float initialOpacity = immediateShow ? opacity : frames.InitialOpacity;

            // A gradual close starts from the full bounds; only a gradual show starts from its
            // first, smallest frame.
            Rectangle initialBounds = (immediateShow || gradualClose) ? new Rectangle(this.fullLocation, this.fullSize) : frames.InitialBounds;

            // Show receives either the full bounds or the first frame's bounds; later frames
            // arrive through PerformAnimation from the tick handler.
            this.windowInfo.UltraDesktopAlertWindow.Show(initialBounds, initialOpacity);

            if (gradualShow || gradualClose)
            {
                this.InitializeSequenceTimer(true);
            }

            // On hover the auto-close timer stays stopped until OnMouseLeave restarts it.
            if (immediateShow && !mouseEnter)
            {
                this.InitializeAutoCloseTimer(true);
            }
        }

        #region StopImmediate

        /// <summary>
        /// Ends the alert without animation. ImmediateClose makes IsAnimating false, both timers
        /// are disposed, and then the window info completes the close.
        /// </summary>
        private void StopImmediate()
        {
            this.animationSequence = AnimationSequence.ImmediateClose;
            this.InitializeSequenceTimer(false);
            this.InitializeAutoCloseTimer(false);
            this.windowInfo.AfterCloseHelper();
        }

        #endregion //StopImmediate


        #region Stop

        /// <summary>
        /// Begins a gradual close from a fresh frame list. The sequence timer is disposed first, so
        /// Start creates a new one and no tick of the old sequence runs in between.
        /// </summary>
        public void Stop()
        {
            this.currentFrame = 0;
            this.animationSequence = AnimationSequence.GradualClose;
            this.InitializeSequenceTimer(false);
            // Start recomputes the frames and sets currentFrame to 1, which replaces the 0 set
            // above before any tick runs.
            this.Start(this.animationSequence);
        }

        #endregion //Stop

        

        #endregion //Start

        #region CalculateAnimationFrameInfo

        /// <summary>
        /// Fills Frames with FrameCount frames. For GradualShow, position i holds frame number i,
        /// growing toward full size. For GradualClose the numbers run backwards: with 12 frames,
        /// position 1 holds frame 12 (full size) and position 12 holds frame 1 (smallest).
        /// </summary>
        private void CalculateAnimationFrameInfo(AnimationSequence animationSequence)
        {
            if (animationSequence != AnimationSequence.GradualShow &&
                animationSequence != AnimationSequence.GradualClose)
            {
                return;
            }

            Point windowLocationOffset = Point.Empty;
            Size windowSizeOffset = Size.Empty;
            Rectangle animationFrameBounds = Rectangle.Empty;


            AnimationFrameCollection frames = this.Frames;
            int frameCount = this.FrameCount;
            // Reset both clears the old frames and sets the limit that Add enforces, so adding
            // exactly frameCount frames never throws.
            frames.Reset(frameCount);


            for (int i = 1; i <= frameCount; i++)
            {
                int frameNumber = animationSequence == AnimationSequence.GradualShow ? i : frameCount - (i - 1);
                AnimationFrame frame = this.GetAnimationFrame(frameNumber, animationSequence);

                frames.Add(frame);
            }
        }

        #endregion //CalculateAnimationFrameInfo

        #region GetAnimationFrame

        /// <summary>
        /// Builds one frame for a frame number from 1 to FrameCount. Along the scrolling axes the
        /// size grows linearly with the number, and the alignment flags decide which edge stays
        /// fixed. When fading, opacity is scaled by the number, and the offset is the negated size
        /// shortfall on the axes the direction selects.
        /// </summary>
        private AnimationFrame GetAnimationFrame(int frameNumber, AnimationSequence animationSequence)
        {
            Rectangle frameBounds = new Rectangle(this.fullLocation, this.fullSize);
            float frameOpacity = 1.0f;

            // Immediate sequences skip all scaling. A show frame is fully opaque at full bounds; a
            // close frame is transparent, with zero size at the full location.
            if (animationSequence == AnimationSequence.ImmediateShow ||
                animationSequence == AnimationSequence.ImmediateClose)
            {
                if (animationSequence == AnimationSequence.ImmediateShow)
                {
                    return new AnimationFrame(frameNumber, 1.0f, frameBounds, Point.Empty);
                }
                else
                {
                    return new AnimationFrame
                    (
                        frameNumber,
                        0.0f,
                        new Rectangle(this.fullLocation, Size.Empty),
                        Point.Empty
                    );
                }
            }

            // Every non-immediate sequence other than GradualShow, including GradualClose, is
            // treated as closing here.
            bool showingAlert = animationSequence == AnimationSequence.GradualShow;

            bool scrollAlert = showingAlert ? this.ScrollOnShow : this.ScrollOnClose;
            bool fadeAlert = showingAlert ? this.FadeOnShow : this.FadeOnClose;

            // Stays Default when not scrolling; the switches below then leave all flags false, so
            // the frame keeps the full bounds.
            AnimationScrollDirection animationScrollDirection = AnimationScrollDirection.Default;
            if (scrollAlert)
            {
                animationScrollDirection = showingAlert ? this.AnimationScrollDirectionShowResolved : this.AnimationScrollDirectionAutoCloseResolved;
            }

            // determine whether the frame is anchored to the bottom and/or right edge of the full bounds
            // and whether the width and/or height grow over the frames
            bool alignBottom = false;
            bool alignRight = false;
            bool animateWidth = false;
            bool animateHeight = false;

            if (scrollAlert)
            {
                // alignBottom and alignRight anchor the frame to the bottom or right edge of the
                // full bounds; otherwise it is anchored to the top or left edge. The flags flip
                // between show and close, so a BottomToTop show grows upward from the bottom edge
                // while a BottomToTop close shrinks toward the top edge.
                switch (animationScrollDirection)
                {
                    case AnimationScrollDirection.BottomLeftToTopRight:
                        alignBottom = showingAlert;
                        alignRight = !showingAlert;
                        animateWidth = true;
                        animateHeight = true;
                        break;
                    case AnimationScrollDirection.BottomRightToTopLeft:
                        alignBottom = showingAlert;
                        alignRight = showingAlert;
                        animateWidth = true;
                        animateHeight = true;
                        break;
                    case AnimationScrollDirection.BottomToTop:
                        alignBottom = showingAlert;
                        alignRight = false;
                        animateWidth = false;
                        animateHeight = true;
                        break;
                    case AnimationScrollDirection.LeftToRight:
                        alignBottom = false;
                        alignRight = !showingAlert;
                        animateWidth = true;
                        animateHeight = false;
                        break;
                    case AnimationScrollDirection.RightToLeft:
                        alignBottom = false;
                        alignRight = showingAlert;
                        animateWidth = true;
                        animateHeight = false;
                        break;
                    case AnimationScrollDirection.TopLeftToBottomRight:
                        alignBottom = !showingAlert;
                        alignRight = !showingAlert;
                        animateWidth = true;
                        animateHeight = true;
                        break;
                    case AnimationScrollDirection.TopRightToBottomLeft:
                        alignBottom = !showingAlert;
                        alignRight = showingAlert;
                        animateWidth = true;
                        animateHeight = true;
                        break;
                    case AnimationScrollDirection.TopToBottom:
                        alignBottom = !showingAlert;
                        alignRight = false;
                        animateWidth = false;
                        animateHeight = true;
                        break;
                }
            }

            
            

            // With fullSize 300x100 and 25 frames, the increments are ceil(300/25) = 12 and
            // ceil(100/25) = 4, so frame 10 is 120 wide and 40 high. Rounding up lets later frames
            // reach full size early: with height 100 and 12 frames the increment is 9, frame 11
            // gives 99 and frame 12 gives min(108, 100) = 100.
            int frameCount = this.FrameCount;
            // Fraction of the sequence this frame represents, used for fading; frame 5 of 25 gives
            // 0.2.
            float frameCountPercentage = (float)frameNumber / (float)frameCount;
            Rectangle fullBounds = new Rectangle(this.fullLocation, this.fullSize);

            int widthIncrement = (int)Math.Ceiling((double)fullBounds.Width / (double)frameCount);
            int width = Math.Min(widthIncrement * frameNumber, fullBounds.Width);

            int heightIncrement = (int)Math.Ceiling((double)fullBounds.Height / (double)frameCount);
            int height = Math.Min(heightIncrement * frameNumber, fullBounds.Height);

            Size frameSize = fullBounds.Size;
            // Only the axes the direction animates take the scaled size; the other axis keeps its
            // full size, so BottomToTop keeps the full width.
            if (animateWidth)
            {
                frameSize.Width = width;

                //a form's size can never be less than 1 on a side.
                frameSize.Width = Math.Max(1, width);

                frameSize.Width = Math.Min(fullBounds.Width, width);
            }

            if (animateHeight)
            {
                frameSize.Height = height;

                //a form's size can never be less than 1 on a side.
                frameSize.Height = Math.Min(fullBounds.Height, height);
                frameSize.Height = Math.Max(1, height);
            }

            Point frameLocation = fullBounds.Location;

            // Right alignment keeps the frame's right edge on the full bounds' right edge: full X
            // 1000, width 300 and frame width 120 give X = 1300 - 120 = 1180.
            if (alignRight)
            {
                frameLocation.X = fullBounds.Right - frameSize.Width;
            }

            // The same applies to the bottom edge: Y 700, height 100 and frame height 40 give Y =
            // 800 - 40 = 760.
            if (alignBottom)
            {
                frameLocation.Y = fullBounds.Bottom - frameSize.Height;
            }
            fullBounds.Contains(frameLocation);

            frameBounds = new Rectangle(frameLocation, frameSize);

            // Reads the alert's resolved opacity, not the per-window property cache that Start
            // uses for immediate shows.
            float Opacity = this.desktopAlert.OpacityResolved;

            // Fading scales opacity by the frame fraction, so 0.8 at frame 5 of 25 gives 0.16;
            // without fading, every frame keeps the full opacity.
            double modifiedOpacity = fadeAlert ? Opacity * frameCountPercentage : Opacity;

            frameOpacity = (float)Math.Min(modifiedOpacity, 1.0);
            frameOpacity = (float)Math.Max(modifiedOpacity, 0.0);


            Point frameOffset = Point.Empty;

            // Shortfall of the frame against the full size: a full size of 300x100 and a frame of
            // 300x40 give 0x60.
            Size widthHeightOffset = new Size(this.fullSize.Width - frameSize.Width,
                                              this.fullSize.Height - frameSize.Height);

            // The offset negates that shortfall on the axes each direction and phase selects. A
            // BottomToTop close with the 0x60 shortfall gets (0, -60), while the matching show
            // gets Point.Empty; without scrolling the offset stays empty.
            if (scrollAlert)
            {
                switch (animationScrollDirection)
                {
                    case AnimationScrollDirection.BottomLeftToTopRight:
                        frameOffset = showingAlert ? new Point(widthHeightOffset.Width * -1, 0) : new Point(0, widthHeightOffset.Height * -1);
                        break;
                    case AnimationScrollDirection.BottomRightToTopLeft:
                        frameOffset = showingAlert ? Point.Empty : new Point(widthHeightOffset.Width * -1, widthHeightOffset.Height * -1);
                        break;
                    case AnimationScrollDirection.BottomToTop:
                        frameOffset = showingAlert ? Point.Empty : new Point(0, widthHeightOffset.Height * -1);
                        break;
                    case AnimationScrollDirection.LeftToRight:
                        frameOffset = showingAlert ? new Point(widthHeightOffset.Width * -1, 0) : Point.Empty;
                        break;
                    case AnimationScrollDirection.RightToLeft:
                        frameOffset = showingAlert ? Point.Empty : new Point(widthHeightOffset.Width * -1, 0);
                        break;
                    case AnimationScrollDirection.TopLeftToBottomRight:
                        frameOffset = showingAlert ? new Point(widthHeightOffset.Width * -1, widthHeightOffset.Height * -1) : Point.Empty;
                        break;
                    case AnimationScrollDirection.TopRightToBottomLeft:
                        frameOffset = showingAlert ? new Point(0, widthHeightOffset.Height * -1) : new Point(widthHeightOffset.Width * -1, 0);
                        break;
                    case AnimationScrollDirection.TopToBottom:
                        frameOffset = showingAlert ? new Point(0, widthHeightOffset.Height * -1) : Point.Empty;
                        break;
                }
            }

            return new AnimationFrame(frameNumber, frameOpacity, frameBounds, frameOffset);
        }


        #endregion //GetAnimationFrame

        #region ProcessAnimationFrame

        /// <summary>
        /// Pushes one precomputed frame to the window. Positions outside the stored range, such as
        /// 0, return null from the indexer and are skipped. Only opacity and bounds reach
        /// PerformAnimation; the offset is exposed through WindowOriginOffset instead.
        /// </summary>
        private void ProcessAnimationFrame(int frameNumber)
        {
            AnimationFrame frame = this.Frames[frameNumber];

            if (frame == null)
            {
                return;
            }

            float opacity = frame.Opacity;
            Rectangle bounds = frame.Bounds;
            Point offset = frame.Offset;

            Rectangle testBounds = bounds;
            testBounds.Offset(offset);


            // the actual movement/resizing is done by the window in PerformAnimation
            UltraDesktopAlertWindow desktopAlertWindow = this.windowInfo.UltraDesktopAlertWindow;
            desktopAlertWindow.PerformAnimation(opacity, bounds);
        }

        #endregion //ProcessAnimationFrame

        #region HookEvents

        /// <summary>
        /// Adds or removes the hover handlers on the alert window, and both paths need that window
        /// to be non-null. Removing with a new delegate works because delegate equality compares
        /// target and method.
        /// </summary>
        private void HookEvents(bool hook)
        {
            UltraDesktopAlertWindow desktopAlertWindow = this.windowInfo.UltraDesktopAlertWindow;

            if (hook)
            {
                desktopAlertWindow.MouseEnter += new System.EventHandler(this.OnMouseEnter);
                desktopAlertWindow.MouseLeave += new System.EventHandler(this.OnMouseLeave);
            }
            else
            {
                desktopAlertWindow.MouseEnter -= new System.EventHandler(this.OnMouseEnter);
                desktopAlertWindow.MouseLeave -= new System.EventHandler(this.OnMouseLeave);
            }
        }

        #endregion //HookEvents

        #endregion //Methods

        #region Nested Classes

        #region AnimationFrame Class

        /// <summary>
        /// Immutable snapshot of one frame: its number, opacity, screen bounds and origin offset.
        /// </summary>
        internal class AnimationFrame
        {
            #region Private Members

            private int frameNumber;
            private float opacity = 1.0f;
            private Rectangle bounds = Rectangle.Empty;
            private Point offset = Point.Empty;

            #endregion //Private Members

            #region Constructor

            internal AnimationFrame(int frameNumber, float opacity, Rectangle bounds, Point offset)
            {
                this.frameNumber = frameNumber;
                this.opacity = opacity;
                this.bounds = bounds;
                this.offset = offset;
            }

            #endregion //Constructor

            #region Internal Properties

            #region FrameNumber

            internal int FrameNumber
            {
                get { return this.frameNumber; }
            }

            #endregion //FrameNumber

            #region Opacity

            internal float Opacity
            {
                get { return this.opacity; }
            }

            #endregion //Opacity

            #region Bounds

            internal Rectangle Bounds
            {
                get { return this.bounds; }
            }

            #endregion //Bounds

            #region Offset

            internal Point Offset
            {
                get { return this.offset; }
            }

            #endregion //Offset

            #endregion //Internal Properties
        }

        #endregion //AnimationFrame Class

        #region AnimationFrameCollection Class

        /// <summary>
        /// Frames of one gradual sequence, stored in order and addressed by 1-based position. Reset
        /// fixes the capacity and Add throws once it is exceeded. When called through this type,
        /// the hiding Clear and Count throw NotSupportedException, so callers go through Reset and
        /// FrameCount.
        /// </summary>
        internal class AnimationFrameCollection : System.Collections.CollectionBase
        {
            #region Private Members

            private int frameCount;

            #endregion //Private Members

            #region Constructor

            /// <summary>
            /// Reset sets the capacity, so a new collection starts empty with room for frameCount
            /// frames.
            /// </summary>
            internal AnimationFrameCollection(int frameCount)
            {
                this.Reset(frameCount);
            }

            #endregion //Constructor

            #region Methods

            #region Reset

            /// <summary>
            /// Sets the expected frame count and empties the list; this is the only supported way
            /// to clear the collection.
            /// </summary>
            internal void Reset(int frameCount)
            {
                this.frameCount = frameCount;
                this.InnerList.Clear();
            }
            
            #endregion //Reset

            #region Add

            /// <summary>
            /// Adds the frame and then throws if the list holds more than frameCount, so the extra
            /// frame is still in the list when the exception is raised.
            /// </summary>
            internal void Add(AnimationFrame animationFrame)
            {
                this.InnerList.Add(animationFrame);

                if (this.InnerList.Count > this.frameCount)
                {
                    throw new Exception("More elements were added to this collection than the number of animation frames it was created for.");
                }
            }

            #endregion //Add

            #region Clear

            /// <summary>
            /// Hides CollectionBase.Clear when called through this type; Reset must be used
            /// instead, so the frame count changes together with the contents.
            /// </summary>
            public new void Clear()
            {
                throw new NotSupportedException();
            }

            #endregion //Clear

            #endregion //Methods

            #region Properties
            #region Internal Properties

            #region Item

            /// <summary>
            /// Maps a frame position to a list index by subtracting 1, so this[1] is the first
            /// stored frame. Position 0, negative positions and positions past the stored count
            /// return null instead of throwing.
            /// </summary>
            internal AnimationFrame this[int frameNumber]
            {
                get
                {
                    int arrayIndex = frameNumber - 1;

                    if (arrayIndex < 0 ||
                        arrayIndex >= this.InnerList.Count)
                    {
                        return null;
                    }

                    return this.InnerList[arrayIndex] as AnimationFrame;
                }
            }

            #endregion //Item

            #region FrameCount

            internal int FrameCount
            {
                get { return this.frameCount; }
            }

            #endregion //FrameCount

            #region First
            /// <summary>
            /// Position 1; for a close sequence this is the full-size frame.
            /// </summary>
            internal AnimationFrame First
            {
                get { return this[1]; }
            }
            #endregion //First

            #region Last
            /// <summary>
            /// Null until frameCount frames have been added.
            /// </summary>
            internal AnimationFrame Last
            {
                get { return this[this.frameCount]; }
            }
            #endregion //Last

            #region InitialBounds
            /// <summary>
            /// Bounds of the first stored frame, or Rectangle.Empty when nothing has been added.
            /// </summary>
            internal Rectangle InitialBounds
            {
                get 
                {
                    AnimationFrame animationFrame = this.First;
                    if (animationFrame == null)
                        return Rectangle.Empty;

                    return animationFrame.Bounds;
                }
            }
            #endregion //InitialBounds

            #region InitialOpacity
            /// <summary>
            /// Opacity of the first stored frame, or 1 when nothing has been added.
            /// </summary>
            internal float InitialOpacity
            {
                get 
                {
                    AnimationFrame animationFrame = this.First;
                    if (animationFrame == null)
                        return 1f;

                    return animationFrame.Opacity;
                }
            }
            #endregion //InitialOpacity
            
            #endregion //Internal Properties

            #region Count

            /// <summary>
            /// Hides the base Count when called through this type. FrameCount gives the capacity,
            /// and a null from the indexer marks an unfilled position.
            /// </summary>
            new public int Count
            {
                get { throw new NotSupportedException(); }
            }

            #endregion //Count
            #endregion //Properties
		
            #region ToString

            /// <summary>
            /// Lists every position from 1 to frameCount, printing Null for unfilled ones; entries
            /// are appended without separators.
            /// </summary>
            public override string ToString()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                AnimationFrame frame = null;

                for (int i = 1; i <= this.frameCount; i++)
                {
                    frame = this[i];

                    if (frame != null)
                    {
                        sb.Append(string.Format("Frame {0}: Opacity = {1}, Location = {2}, Size = {3}", frame.FrameNumber, frame.Opacity, frame.Bounds.Location, frame.Bounds.Size));
                    }
                    else
                    {
                        sb.Append(string.Format("Frame {0}: Null", i));
                    }
                }
                return sb.ToString();
            }

            #endregion //ToString

        }

        #endregion //AnimationFrameCollection Class

        #endregion //Nested Classes

        #region Methods

        #region ScreenLocation
        /// <summary>
        /// Full-size location of the window. The setter passes the value through
        /// VerifyScreenLocation with the current fullSize before storing it, so the stored point
        /// can differ from the one assigned.
        /// </summary>
        internal Point Location
        {
            get 
            { 
                return this.fullLocation; 
            }
            set 
            {
                // verify the location
                Point location = value;
                DesktopAlertWindowLocationManager.VerifyScreenLocation(ref location, this.fullSize);

                // save the new value
                this.fullLocation = location;
            }
        }
        #endregion ScreenLocation

        #region Mouse Events

        /// <summary>
        /// Hovering cancels any running sequence and shows the window at full bounds with opacity
        /// 1. Stopping the sequence timer first keeps further ticks from overwriting that state,
        /// and Start with mouseEnter leaves the auto-close timer stopped.
        /// </summary>
        private void OnMouseEnter(object sender, System.EventArgs e)
        {
            this.animationSequence = AnimationSequence.ImmediateShow;
            this.InitializeSequenceTimer(false);
            this.Start(this.animationSequence, true);
        }

        /// <summary>
        /// Undoes the hover: restores the configured opacity if it is below 1 and restarts the
        /// auto-close delay from zero. If auto close is on but InitializeAutoCloseTimer reports no
        /// interval, meaning a delay of 0 or less, the close is requested at once.
        /// </summary>
        private void OnMouseLeave(object sender, System.EventArgs e)
        {
            float alertOpacity = this.windowInfo.DesktopAlertPropertyCache.OpacityResolved;
            if (alertOpacity < 1f)
            {
                // Perform the animation with an empty image, which will cause the window to just update the alpha blending information.
                UltraDesktopAlertWindow desktopAlertWindow = this.windowInfo.UltraDesktopAlertWindow;
                desktopAlertWindow.PerformAnimation(alertOpacity, new Rectangle(-1, -1, -1, -1));
            }

            // If the alert is set to automatically close, start the timer again.
            bool autoClose = this.windowInfo.AutoCloseResolved;
            if (autoClose)
            {
                autoClose = this.InitializeAutoCloseTimer(true);
                if (!autoClose)
                {
                    UltraDesktopAlert desktopAlert = this.windowInfo.DesktopAlert;
                    AnimationStyle animationStyleAutoClose = this.windowInfo.DesktopAlertPropertyCache.AnimationStyleAutoCloseResolved;
                    AnimationSequence animationSequence = animationStyleAutoClose == AnimationStyle.None ? AnimationSequence.ImmediateClose : AnimationSequence.GradualClose;
                    
                    // Makes the same close request as the auto-close tick, so a zero delay closes
                    // the alert as soon as the pointer leaves.
                    this.windowInfo.BeforeCloseHelper(DesktopAlertCloseReason.AutoCloseTimerElapsed);

                }
            }           
        }

        #endregion //Mouse Events

        #endregion //Methods
    }
}
