using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	#region UltraDesktopAlertWindowInfo Class

	/// <summary>
	/// Provides an object that contains information about the look, feel and content of a desktop alert.
	/// </summary>
	public class UltraDesktopAlertWindowInfo : Infragistics.Shared.DisposableObject
	{
		#region Member Variables

		private object data;
		private Image image;
		private bool pinned;
		private bool pinButtonVisible;
		private object sound;
		private UltraDesktopAlert owningDesktopAlert;
		private Control desktopAlertWindow;
		private ScreenPosition screenPosition;
		private Infragistics.Win.Misc.UltraWinDesktopAlert.DesktopAlertWindowAnimationManager animationManager;
		private bool isInBeforeCloseHelper;
		private bool isInAfterCloseHelper;
		private Infragistics.Win.Misc.UltraWinDesktopAlert.DesktopAlertMetricsBase metrics;
		private DesktopAlertButtonsCollectionBase visibleAlertButtons;
		private Infragistics.Win.Misc.UltraWinDesktopAlert.UltraDesktopAlertResolvedPropertyCache desktopAlertPropertyCache;
		private bool touchMetricsEnabled;
		private string caption = string.Empty;
		private string footerText = string.Empty;
		private string key = string.Empty;
		private string text = string.Empty;
		private Screen screen = Infragistics.Win.Utilities.GetPrimaryScreen();
		private Point screenLocation = Point.Empty;
		private Size calculatedSize = Size.Empty;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraDesktopAlertWindowInfo"/> class.
		/// </summary>
		/// <param name="desktopAlert">The desktop alert this window is associated with.</param>
		/// <param name="showWindowInfo">The show window information that provides more specifics about the desktop alert window being shown.</param>
		internal UltraDesktopAlertWindowInfo(UltraDesktopAlert desktopAlert, UltraDesktopAlertShowWindowInfo showWindowInfo)
		{
			if (showWindowInfo == null)
				throw new ArgumentNullException("showWindowInfo");

			// initialize settings for the instance
			showWindowInfo.InitializeDesktopAlert(desktopAlert);
			this.InitializeFrom(showWindowInfo);
		}

		#endregion // Constructor

		#region Events

		internal event Infragistics.Win.Misc.UltraWinDesktopAlert.DesktopAlertWindowInfoDisposedHandler WindowInfoDisposed;

		#endregion // Events

		#region DesktopAlert

		/// <summary>
		/// Returns an associated <see cref="UltraDesktopAlert"/> object.
		/// </summary>
		public UltraDesktopAlert DesktopAlert { get { return this.owningDesktopAlert; } }

		#endregion // DesktopAlert

		#region DesktopAlertPropertyCache

		internal Infragistics.Win.Misc.UltraWinDesktopAlert.UltraDesktopAlertResolvedPropertyCache DesktopAlertPropertyCache { get { return this.desktopAlertPropertyCache; } }

		#endregion // DesktopAlertPropertyCache

		#region DesktopAlertWindow

		/// <summary>
		/// Returns an associated desktop alert window.
		/// </summary>
		public Control DesktopAlertWindow
		{
			get
			{
				if (this.desktopAlertWindow == null)
				{
					// The window is created lazily, the first time it is read, including reads
					// made from OnDispose.
					this.desktopAlertWindow = new UltraDesktopAlertWindow(this);

					// We need to initially set visible to false so that we don't show the UltraDesktopAlertWindow
					// the first time we hook the winproc.
					// 
					this.desktopAlertWindow.Visible = false;
				}

				return this.desktopAlertWindow;
			}
		}

		/// <summary>
		/// Reading this creates the window if it does not exist yet, so the null checks made by
		/// callers on it never see null.
		/// </summary>
		internal UltraDesktopAlertWindow UltraDesktopAlertWindow
		{
			get { return this.DesktopAlertWindow as UltraDesktopAlertWindow; }
		}

		#endregion // DesktopAlertWindow

		#region Caption

		/// <summary>
		/// Returns the text displayed in the caption area of the UltraDesktopAlert.
		/// </summary>
		public string Caption { get { return this.caption; } }

		internal string CaptionResolved
		{
			get { return this.DesktopAlertPropertyCache.TreatCaptionAsLink ? Infragistics.Win.Misc.UltraWinDesktopAlert.DesktopAlertUtilities.TextToLink(this.Caption) : this.Caption; }
		}

		#endregion // Caption

		#region Data

		/// <summary>
		/// Returns the data object associated with the UltraDesktopAlertWindowInfo object.
		/// </summary>
		public object Data { get { return this.data; } }

		#endregion // Data

		#region FooterText

		/// <summary>
		/// Returns the text displayed in the footer area of the UltraDesktopAlert.
		/// </summary>
		public string FooterText { get { return this.footerText; } }

		internal string FooterTextResolved
		{
			get { return this.DesktopAlertPropertyCache.TreatFooterTextAsLink ? Infragistics.Win.Misc.UltraWinDesktopAlert.DesktopAlertUtilities.TextToLink(this.FooterText) : this.FooterText; }
		}

		#endregion // FooterText

		#region Image

		/// <summary>
		/// Returns the Image associated with the UltraDesktopAlert.
		/// </summary>
		public Image Image { get { return this.image; } }

		/// <summary>
		/// Returns the image associated with the alert, or the image resolved from the client area appearance.
		/// </summary>
		public Image ImageResolved
		{
			get
			{
				Image image = this.image;
				if (ReferenceEquals(image, null) == false)
					return image;

				UltraDesktopAlert ultraDesktopAlert = this.DesktopAlert;
				Infragistics.Win.Misc.UltraWinDesktopAlert.UltraDesktopAlertResolvedPropertyCache cache = this.DesktopAlertPropertyCache;

				// The appearance image is resolved only when the alert has an owner and a
				// non-empty resolved image size; otherwise the result stays null.
				if (ReferenceEquals(ultraDesktopAlert, null) == false && cache.ImageSizeResolved.IsEmpty == false)
				{
					AppearanceData appearance = new AppearanceData();
					AppearancePropFlags flags = AppearancePropFlags.Image;

					ultraDesktopAlert.AppearanceManager.ResolveWindowAppearance(Infragistics.Win.Misc.UltraWinDesktopAlert.DesktopAlertAppearanceManager.ResolveWindowAppearanceContext.ClientArea, ref appearance, ref flags);
					image = appearance.Image as Image;
				}

				return image;
			}
		}

		#endregion // Image

		#region Key

		/// <summary>
		/// Returns the key associated with the UltraDesktopAlertWindowInfo.
		/// </summary>
		public string Key { get { return this.key; } }

		internal bool HasKey
		{
			get { return this.key != null && this.key.Length > 0; }
		}

		#endregion // Key

		#region Pinned

		/// <summary>
		/// Gets or sets a value indicating whether the UltraDesktopAlertWindowInfo is in the pinned state.
		/// </summary>
		public bool Pinned
		{
			get { return this.pinned; }
			set { this.SetPinnedHelper(value, true, true); }
		}

		/// <summary>
		/// Helper method that gets called internally to set the pinned setting or when the user clicks on the Desktop Alert Window's pin button.
		/// </summary>
		/// <param name="newValue"></param>
		/// <param name="updateUI"></param>
		/// <param name="verifyAutoCloseTimer"></param>
		internal void SetPinnedHelper(bool newValue, bool updateUI, bool verifyAutoCloseTimer)
		{
			if (newValue != this.pinned)
			{
				this.pinned = newValue;

				// The pin button is redrawn only if it is visible and the window and its UI
				// element already exist.
				if (updateUI && this.PinButtonVisible)
				{
					UltraDesktopAlertWindow desktopAlertWindow = this.UltraDesktopAlertWindow;
					UltraDesktopAlertWindowUIElement uiElement = (desktopAlertWindow != null) ? desktopAlertWindow.UIElement : null;
					if (uiElement != null)
					{
						PinButtonUIElement pinButtonElement = uiElement.GetDescendant(typeof(PinButtonUIElement)) as PinButtonUIElement;
						if (pinButtonElement != null)
							pinButtonElement.DirtyChildElements(true);
					}
				}

				if (verifyAutoCloseTimer)
				{
					// Determine the location of the mouse and whether it is inside the
					// control area.
					//
					Point controlHoverPosition = this.desktopAlertWindow.PointToClient(Control.MousePosition);

					// The auto-close timer is restarted on unpinning, or stopped on pinning, only
					// when the mouse is not over the window.
					if (!this.desktopAlertWindow.ClientRectangle.Contains(controlHoverPosition))
						this.animationManager.InitializeAutoCloseTimer(!newValue);
				}
			}
		}

		#endregion // Pinned

		#region PinButtonVisible

		/// <summary>
		/// Gets a value indicating whether the UltraDesktopAlert has a pin button.
		/// </summary>
		public bool PinButtonVisible { get { return this.pinButtonVisible; } }

		#endregion // PinButtonVisible

		#region Sound

		/// <summary>
		/// Gets the sound played when the UltraDesktopAlert window is shown.
		/// </summary>
		/// <seealso cref="SoundEvents"/>
		public object Sound { get { return this.sound; } }

		#endregion // Sound

		#region Text

		/// <summary>
		/// Gets a value indicating the text displayed in the UltraDesktopAlert.
		/// </summary>
		public string Text { get { return this.text; } }

		internal string TextResolved
		{
			get { return this.DesktopAlertPropertyCache.TreatTextAsLink ? Infragistics.Win.Misc.UltraWinDesktopAlert.DesktopAlertUtilities.TextToLink(this.Text) : this.Text; }
		}

		#endregion // Text

		#region Location

		internal Point ScreenLocation
		{
			get
			{
				Point location = Point.Empty;
				Size windowSize = this.WindowSize;

				ScreenPosition screenPosition = this.screenPosition;

				// if screen position is manual than the exact location is used, without resolving anything.

				if (screenPosition == ScreenPosition.Manual)
				{
					location = this.screenLocation;

					Infragistics.Win.Misc.UltraWinDesktopAlert.DesktopAlertWindowLocationManager.VerifyScreenLocation(ref location, windowSize);
				}
				// otherwise...
				else
				{
					location = Infragistics.Win.Misc.UltraWinDesktopAlert.DesktopAlertWindowLocationManager.GetScreenLocation(this, this.screenPosition, windowSize, this.screen);
				}

				return location;
			}
		}

		internal ScreenPosition ScreenPosition
		{
			get { return this.screenPosition; }
		}

		internal Screen Screen
		{
			get { return this.screen; }
		}

		#endregion // Location

		#region Bounds

		/// <summary>
		/// Gets a Rectangle representing the coordinates and size of the UltraDesktopAlert window.
		/// </summary>
		public Rectangle Bounds
		{
			get
			{
				// Before the animation manager exists, the bounds are empty instead of forcing the
				// manager to be created.
				if (this.animationManager == null)
					return Rectangle.Empty;

				return new Rectangle(this.animationManager.Location, this.WindowSize);
			}
		}

		#endregion // Bounds

		#region AnimationManager

		internal Infragistics.Win.Misc.UltraWinDesktopAlert.DesktopAlertWindowAnimationManager AnimationManager
		{
			get
			{
				if (this.animationManager == null)
					this.animationManager = new Infragistics.Win.Misc.UltraWinDesktopAlert.DesktopAlertWindowAnimationManager(this);

				return this.animationManager;
			}
		}

		#endregion // AnimationManager

		#region Metrics

		internal Infragistics.Win.Misc.UltraWinDesktopAlert.DesktopAlertMetricsBase Metrics
		{
			get
			{
				// The metrics type is fixed at first use from the owner's style; changing the
				// style afterwards does not replace it.
				if (this.metrics == null)
				{
					// This dereferences the owner, so Metrics needs owningDesktopAlert to be
					// non-null.
					bool isOffice2007Style = this.owningDesktopAlert.IsOffice2007Style;

					if (isOffice2007Style)
						this.metrics = new Infragistics.Win.Misc.UltraWinDesktopAlert.Office2007Metrics(this);
					else
						this.metrics = new Infragistics.Win.Misc.UltraWinDesktopAlert.WindowsLiveMessengerMetrics(this);
				}

				return this.metrics;
			}
		}

		#endregion // Metrics

		#region WindowSize

		internal Size WindowSize
		{
			get
			{
				// The size is measured once and then cached; Size.Empty marks "not yet measured",
				// so a measured size of 0x0 would be measured again on every read.
				if (this.calculatedSize == Size.Empty)
				{
					Infragistics.Win.Misc.UltraWinDesktopAlert.DesktopAlertMetricsBase metrics = this.Metrics;
					this.calculatedSize = metrics.WindowSize;
				}

				return this.calculatedSize;
			}
		}

		#endregion // WindowSize

		#region AutoCloseResolved

		internal bool AutoCloseResolved
		{
			get
			{
				Infragistics.Win.Misc.UltraWinDesktopAlert.UltraDesktopAlertResolvedPropertyCache cache = this.DesktopAlertPropertyCache;
				// A pinned alert never auto-closes, whatever the resolved setting says.
				return this.pinned == false && cache.AutoCloseResolved;
			}
		}

		#endregion // AutoCloseResolved

		#region VisibleAlertButtons (internal)

		internal DesktopAlertButtonsCollectionBase VisibleAlertButtons
		{
			get
			{
				UltraDesktopAlert desktopAlert = this.DesktopAlert;

				// When the show info did not create its own button collection, the owner's visible
				// buttons are used.
				if (this.visibleAlertButtons == null)
					return desktopAlert.VisibleAlertButtons;

				return this.visibleAlertButtons;
			}
		}

		#endregion // VisibleAlertButtons

		#region IsAnimating

		internal bool IsAnimating
		{
			get { return this.animationManager != null && this.animationManager.IsAnimating; }
		}

		#endregion // IsAnimating

		#region TouchMetricsEnabled

		internal bool TouchMetricsEnabled
		{
			get { return this.touchMetricsEnabled; }
		}

		#endregion // TouchMetricsEnabled

		#region Methods

		#region Close Method

		/// <summary>
		/// Closes the UltraDesktopAlert window.
		/// </summary>
		public void Close()
		{
			this.BeforeCloseHelper(DesktopAlertCloseReason.Programmatic);
		}

		internal void BeforeCloseHelper(DesktopAlertCloseReason closeReason)
		{
			// Guards against reentry, for example when a Closing handler calls Close on this same
			// instance while the event is still being raised.
			if (this.isInBeforeCloseHelper)
				return;

			try
			{
				this.isInBeforeCloseHelper = true;

				UltraDesktopAlert desktopAlert = this.DesktopAlert;
				Infragistics.Win.Misc.UltraWinDesktopAlert.UltraDesktopAlertResolvedPropertyCache cache = this.DesktopAlertPropertyCache;
				Infragistics.Win.Misc.UltraWinDesktopAlert.DesktopAlertWindowAnimationManager animationManager = this.AnimationManager;

				// This flag is computed but no branch below reads it; only the auto-close and
				// cancel checks decide what happens next.
				bool wasManuallyClosed = closeReason != DesktopAlertCloseReason.AutoCloseTimerElapsed;
				bool wasAutoClosed = closeReason == DesktopAlertCloseReason.AutoCloseTimerElapsed && cache.AnimationStyleAutoCloseResolved != AnimationStyle.None;

				DesktopAlertClosingEventArgs e = new DesktopAlertClosingEventArgs(this, closeReason);
				desktopAlert.EventManager.FireEvent(DesktopAlertEventIds.DesktopAlertClosing, e);

				// A Closing handler can cancel any close except one caused by disposal, because
				// the alert is going away regardless.
				bool cancelClose = e.Cancel && closeReason != DesktopAlertCloseReason.Disposed;

				if (cancelClose)
				{
					// When the close is cancelled, the window is restored at once with no fade-in
					// animation, whatever the reason for the close was.
					animationManager.Start(AnimationSequence.ImmediateShow);
				}
				else if (wasAutoClosed == true)
				{
					animationManager.Stop();
				}
				else
				{
					this.AfterCloseHelper();
				}
			}
			finally
			{
				this.isInBeforeCloseHelper = false;
			}
		}

		internal void AfterCloseHelper()
		{
			// Guards against reentry, for example when closing the window or a Closed handler
			// calls Close again on this same instance.
			if (this.isInAfterCloseHelper)
				return;

			try
			{
				this.isInAfterCloseHelper = true;

				UltraDesktopAlert desktopAlert = this.DesktopAlert;

				this.UltraDesktopAlertWindow.Close();

				// fire the Closed event
				DesktopAlertClosedEventArgs e = new DesktopAlertClosedEventArgs(this);
				desktopAlert.EventManager.FireEvent(DesktopAlertEventIds.DesktopAlertClosed, e);
			}
			finally
			{
				this.Dispose();
				// The reentrancy flag is left set after disposal, so any later call into this
				// method returns at once instead of closing and firing Closed a second time.
				this.isInAfterCloseHelper = true;
			}
		}

		#endregion // Close Method

		#region Show Method

		internal void Show()
		{
			UltraDesktopAlert desktopAlert = this.DesktopAlert;
			Infragistics.Win.Misc.UltraWinDesktopAlert.UltraDesktopAlertResolvedPropertyCache cache = this.DesktopAlertPropertyCache;
			AnimationStyle showStyle = cache.AnimationStyleShowResolved;
			AnimationSequence animationSequence = showStyle == AnimationStyle.None ? AnimationSequence.ImmediateShow : AnimationSequence.GradualShow;

			Infragistics.Win.Misc.UltraWinDesktopAlert.DesktopAlertWindowInfoManager windowInfoManager = desktopAlert.WindowInfoManager;
			try
			{
				// When only one alert window is allowed, every open alert is closed before this
				// one is registered.
				if (cache.AllowMultipleWindows == false)
					windowInfoManager.CloseAll();

				windowInfoManager.Register(this);

				Infragistics.Win.Misc.UltraWinDesktopAlert.DesktopAlertWindowAnimationManager animationManager = this.AnimationManager;

				// Registering or creating the animation manager may dispose this instance, for
				// example through a handler; if so, it stops quietly here without showing.
				if (this.Disposed)
					return;
				animationManager.CreateWindowImage();

				this.PlaySound();

				animationManager.Start(animationSequence);
			}
			catch (Exception exception)
			{
				// dispose the alert so that it is not left accessible
				// in a partially shown state
				this.Dispose();

				// Rethrowing the caught variable resets the exception's stack trace to this
				// method.
				throw exception; // and throw it
			}
		}

		private void PlaySound()
		{
			object sound = this.Sound;
			if (sound != null)
			{
				System.Media.SoundPlayer sp = null;
				// System sounds and SoundEvents values are played after any custom file or stream
				// sound has been handled.
				bool playSysSoundLater = sound is System.Media.SystemSound || sound is System.Media.SystemSounds || sound is SoundEvents;

				if (sound is string || sound is System.IO.Stream)
				{
					// first play the custom sounds; either sound file, or stream
					try
					{
						if (sound is string)
							sp = new System.Media.SoundPlayer(sound as string);
						else
							sp = new System.Media.SoundPlayer(sound as System.IO.Stream);

						// SoundPlayer.Play plays asynchronously; the player is disposed right
						// after it starts playing.
						sp.Play();
						sp.Dispose();
						playSysSoundLater = false;
					}
					catch // when the sound cannot be played we fall back to a system sound
					{
						sound = System.Media.SystemSounds.Beep;
						playSysSoundLater = true;
					}
				}

				if (playSysSoundLater == true)
				{
					System.Media.SystemSound systemSoundToPlay = null;

					// convert the SoundEvents enumeration to the media system sounds
					if (sound is SoundEvents)
					{
						switch ((SoundEvents)sound)
						{
							case SoundEvents.Asterisk: systemSoundToPlay = System.Media.SystemSounds.Asterisk; break;
							case SoundEvents.Exclamation: systemSoundToPlay = System.Media.SystemSounds.Exclamation; break;
							case SoundEvents.Hand: systemSoundToPlay = System.Media.SystemSounds.Hand; break;
							case SoundEvents.Question: systemSoundToPlay = System.Media.SystemSounds.Question; break;

							// Any SoundEvents value without a matching case plays Beep.
							default: systemSoundToPlay = System.Media.SystemSounds.Beep; break;
						}
					}
					else
						systemSoundToPlay = sound as System.Media.SystemSound;

					if (systemSoundToPlay != null)
						systemSoundToPlay.Play();
				}
			}
		}

		#endregion // Show Method

		#region InitializeFrom

		internal void InitializeFrom(UltraDesktopAlertShowWindowInfo showWindowInfo)
		{
			this.owningDesktopAlert = showWindowInfo.DesktopAlert;
			this.caption = showWindowInfo.Caption;
			this.data = showWindowInfo.Data;
			this.footerText = showWindowInfo.FooterText;
			this.key = showWindowInfo.Key;
			this.image = showWindowInfo.Image;
			this.pinned = showWindowInfo.Pinned;
			this.pinButtonVisible = showWindowInfo.PinButtonVisible;
			this.sound = showWindowInfo.Sound;
			this.text = showWindowInfo.Text;
			this.screen = showWindowInfo.Screen;
			this.screenLocation = showWindowInfo.ScreenLocation;
			this.screenPosition = showWindowInfo.ScreenPositionResolved;

			// The button collection is taken only if the show info already created it, so reading
			// the property here does not create an empty one.
			this.visibleAlertButtons = showWindowInfo.HasCreatedVisibleAlertButtonsCollection ? showWindowInfo.VisibleAlertButtons : null;
			// The resolved property cache is built from the owner assigned above, so
			// owningDesktopAlert must be set before this line.
			this.desktopAlertPropertyCache = new Infragistics.Win.Misc.UltraWinDesktopAlert.UltraDesktopAlertResolvedPropertyCache(this.owningDesktopAlert);

			this.touchMetricsEnabled = showWindowInfo.TouchMetricsEnabledResolved;
		}

		#endregion // InitializeFrom

		#region OnDispose

		/// <summary>
		/// Called when the instance is being disposed.
		/// </summary>
		protected override void OnDispose()
		{
			// Closing the window cleanly, with all resources disposed
			UltraDesktopAlertWindow window = this.UltraDesktopAlertWindow;
			if (window != null)
			{
				window.Close();
				window.Dispose();
				this.desktopAlertWindow = null;
			}

			if (this.animationManager != null)
				this.animationManager.Dispose();

			if (this.WindowInfoDisposed != null)
				this.WindowInfoDisposed(this);
		}

		#endregion // OnDispose

		#region Move

		internal void Move(Point screenPos)
		{
			Size windowSize = this.WindowSize;

			// The return value is not used; screenPos is still adjusted through ref before the
			// overlap check.
			bool isScreenLocationVerified = Infragistics.Win.Misc.UltraWinDesktopAlert.DesktopAlertWindowLocationManager.VerifyScreenLocation(ref screenPos, windowSize, true);

			UltraDesktopAlertWindow window = this.UltraDesktopAlertWindow;
			if (window != null)
			{
				bool tileMultipleWindowsResolved = this.DesktopAlertPropertyCache.TileMultipleWindows;

				// we don't want to try to move the window if tiling is off
				bool isValidForMove = tileMultipleWindowsResolved == false ||
					Infragistics.Win.Misc.UltraWinDesktopAlert.DesktopAlertWindowLocationManager.VerifyNoOverlap(ref screenPos, windowSize, this, this.DesktopAlert.WindowInfoManager.WindowInfoList, false);

				if (isValidForMove)
				{
					// The animation manager's location is kept in step with the window, because
					// Bounds is computed from it.
					this.AnimationManager.Location = screenPos;
					window.MoveWindow(screenPos);
				}
			}
		}

		#endregion // Move

		#region GetLinkStatus

		internal FormattedTextLinkStatus GetLinkStatus(DesktopAlertLinkType linkType)
		{
			// Get the resolved text for the link type, then parse the value to
			// determine if it is a link and the type of link it is.
			//
			string textValue = string.Empty;

			switch (linkType)
			{
				case DesktopAlertLinkType.Caption:
					textValue = this.CaptionResolved;
					break;
				case DesktopAlertLinkType.Text:
					textValue = this.TextResolved;
					break;
				case DesktopAlertLinkType.Footer:
					textValue = this.FooterTextResolved;
					break;
			}

			if (textValue.Length > 0)
			{
				try
				{
					FormattedLinkLabel.ParsedFormattedTextValue txt = new Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue(textValue);

					// A value that is neither a block link nor contains an inline link counts as
					// having no link.
					if (txt.IsLink == false && txt.IsLink == false && txt.ContainsLink == false)
						return FormattedTextLinkStatus.NoLink;

					return txt.IsLink ? FormattedTextLinkStatus.LinkIsBlock : FormattedTextLinkStatus.LinkIsInline;
				}
				catch {}
			}

			return FormattedTextLinkStatus.NoLink;
		}

		#endregion // GetLinkStatus

		#endregion // Methods
	}

	#endregion // UltraDesktopAlertWindowInfo Class

	#region UltraDesktopAlertWindowUIElement Class

	/// <summary>
	/// The user interface element for the UltraDesktopAlertWindow.
	/// </summary>
	public class UltraDesktopAlertWindowUIElement : ControlUIElementBase
	{
		#region Member Variables

		UltraDesktopAlertWindow desktopAlertWindow = null;
		Point lastLeftButtonDown;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Constructor for UltraDesktopAlertWindowUIElement
		/// </summary>
		internal UltraDesktopAlertWindowUIElement(UltraDesktopAlertWindow desktopAlertWindow) : base(desktopAlertWindow, desktopAlertWindow.WindowInfo.DesktopAlert)
		{
			this.desktopAlertWindow = desktopAlertWindow;
		}

		#endregion // Constructor

		#region Properties

		#region BorderStyle

		/// <summary>
		/// The border style of the element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle 
		{
			get 
			{
				UltraDesktopAlertWindowInfo windowInfo = this.desktopAlertWindow.WindowInfo;
				Infragistics.Win.Misc.UltraWinDesktopAlert.UltraDesktopAlertResolvedPropertyCache cache = windowInfo != null ? windowInfo.DesktopAlertPropertyCache : null;
				// With no window info or cache, the Office 2007 solid border is used as the
				// default.
				bool isOffice2007 = cache != null ? cache.IsOffice2007Style : true;

				if (isOffice2007 == false)
					return UIElementBorderStyle.TwoColor;
				return UIElementBorderStyle.Solid;
			}
		}

		#endregion // BorderStyle

		#region ClipChildren

		/// <summary>
		/// Indicates whether the element should clip children element that don't fit within it's rect.
		/// </summary>
		protected override bool ClipChildren
		{
			get 
			{
				return true;
			}
		}

		#endregion // ClipChildren

		#region UIRole

		/// <summary>
		/// Indicates the UI Role associated with the UI Element
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraDesktopAlert desktopAlert = this.desktopAlertWindow.DesktopAlert;
				Infragistics.Win.Misc.UltraWinDesktopAlert.UltraDesktopAlertRole role = desktopAlert != null ? desktopAlert.ComponentRole as Infragistics.Win.Misc.UltraWinDesktopAlert.UltraDesktopAlertRole : null;
				return role != null ? role.GetRole(Infragistics.Win.Misc.UltraWinDesktopAlert.UltraDesktopAlertRoleInfo.ToInteger(Infragistics.Win.Misc.UltraWinDesktopAlert.UltraDesktopAlertApplicationStylingRole.DesktopAlertControlArea)) : null;
			}
		}

		#endregion //UIRole

		#endregion // Properties

		#region Methods

		#region InitAppearance

		/// <summary>
		/// Initializes all appearance properties resolved by the element.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraDesktopAlert desktopAlert = this.desktopAlertWindow.DesktopAlert;

			if (desktopAlert != null)
				desktopAlert.AppearanceManager.ResolveWindowAppearance(Infragistics.Win.Misc.UltraWinDesktopAlert.DesktopAlertAppearanceManager.ResolveWindowAppearanceContext.ControlBorders, ref appearance, ref requestedProps);
		}

		#endregion // InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Adjusts the rectangles of the child elements so that they are positioned properly.
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraDesktopAlertWindowInfo windowInfo = this.desktopAlertWindow != null ? this.desktopAlertWindow.WindowInfo : null;

			if (windowInfo != null)
			{
				UIElementsCollection oldElements = this.ChildElements;
				Infragistics.Win.Misc.UltraWinDesktopAlert.DesktopAlertWindowAnimationManager animationManager = windowInfo.AnimationManager;

				// While animating, only the snapshot image of the window is shown; the real child
				// elements come back once the animation is over.
				if (animationManager.IsAnimating)
				{
					// attempt to reuse the existing window image element
					WindowImageUIElement windowImageElement = UIElement.ExtractExistingElement(oldElements, typeof(WindowImageUIElement), false) as WindowImageUIElement;

					if (windowImageElement == null)
					{
						// If the animation manager is already disposed, no snapshot is created and
						// the old children stay in place.
						if (animationManager.IsDisposed)
							return;

						windowImageElement = new WindowImageUIElement(this, animationManager.WindowImage, windowInfo.WindowSize);
					}

					this.childElementsCollection = null;

					Rectangle rectInsideBorders = Rectangle.Empty;
					rectInsideBorders = new Rectangle(Point.Empty, windowInfo.WindowSize);
					// The snapshot is shifted by the animation's origin offset so it can slide
					// inside the window.
					rectInsideBorders.Offset(animationManager.WindowOriginOffset);

					windowImageElement.Rect = rectInsideBorders;
					this.ChildElements.Add(windowImageElement);
				}
				else
				{
					// Clears the child list so the layout methods below rebuild it, reusing
					// elements pulled from oldElements.
					this.childElementsCollection = null;

					bool isOffice2007 = windowInfo.DesktopAlertPropertyCache.IsOffice2007Style;

					if (isOffice2007)
						this.PositionChildElementsOffice2007(windowInfo, oldElements);
					else
						this.PositionChildElementsWindowsLiveMessenger(windowInfo, oldElements);
				}
			}
		}

		#endregion // PositionChildElements

		#region PositionChildElementsOffice2007

		private void PositionChildElementsOffice2007(UltraDesktopAlertWindowInfo windowInfo, UIElementsCollection oldElements)
		{
			Rectangle rectInsideBorders = this.RectInsideBorders;
			Rectangle rect = rectInsideBorders;

			Infragistics.Win.Misc.UltraWinDesktopAlert.Office2007Metrics metrics = windowInfo.Metrics as Infragistics.Win.Misc.UltraWinDesktopAlert.Office2007Metrics;

			GripAreaUIElement gripArea = UIElement.ExtractExistingElement(oldElements, typeof(GripAreaUIElement), true) as GripAreaUIElement;
			if (gripArea == null)
				gripArea = new GripAreaUIElement(this);

			Rectangle gripAreaRect = rectInsideBorders;
			// The grip strip at the top has a fixed height; the client area takes the rest of the
			// space inside the borders.
			gripAreaRect.Height = Infragistics.Win.Misc.UltraWinDesktopAlert.Office2007Metrics.GripAreaHeight;

			gripArea.Rect = gripAreaRect;
			this.ChildElements.Add(gripArea);

			rect.Y += gripAreaRect.Height;
			rect.Height -= gripAreaRect.Height;

			WindowClientAreaUIElement clientArea = UIElement.ExtractExistingElement(oldElements, typeof(WindowClientAreaUIElement), true) as WindowClientAreaUIElement;
			if (clientArea == null)
				clientArea = new WindowClientAreaUIElement(this);

			Rectangle clientAreaRect = rect;
			clientArea.Rect = clientAreaRect;
			this.ChildElements.Add(clientArea);
		}

		#endregion // PositionChildElementsOffice2007

		#region PositionChildElementsWindowsLiveMessenger

		private void PositionChildElementsWindowsLiveMessenger(UltraDesktopAlertWindowInfo windowInfo, UIElementsCollection oldElements)
		{
			Rectangle rectInsideBorders = this.RectInsideBorders;
			Rectangle rect = rectInsideBorders;

			Infragistics.Win.Misc.UltraWinDesktopAlert.WindowsLiveMessengerMetrics metrics = windowInfo.Metrics as Infragistics.Win.Misc.UltraWinDesktopAlert.WindowsLiveMessengerMetrics;

			CaptionAreaUIElement textArea = UIElement.ExtractExistingElement(oldElements, typeof(CaptionAreaUIElement), true) as CaptionAreaUIElement;
			if (textArea == null)
				textArea = new CaptionAreaUIElement(this);

			Rectangle captionRect = rectInsideBorders;
			// The caption is sized from the metrics; the client area below it fills whatever
			// height is left.
			captionRect.Size = metrics.CaptionAreaSize;

			textArea.Rect = captionRect;
			this.ChildElements.Add(textArea);

			rect.Y += captionRect.Height;
			rect.Height -= captionRect.Height;

			WindowClientAreaUIElement clientArea = UIElement.ExtractExistingElement(oldElements, typeof(WindowClientAreaUIElement), true) as WindowClientAreaUIElement;
			if (clientArea == null)
				clientArea = new WindowClientAreaUIElement(this);

			Rectangle clientAreaRect = rect;
			clientArea.Rect = clientAreaRect;
			this.ChildElements.Add(clientArea);
		}

		#endregion // PositionChildElementsWindowsLiveMessenger

		#region OnMouseDown

		/// <summary>
		/// Called when a mouse down message is received for the object.
		/// </summary>
		/// <param name="e">The event object containing information about the mouse message.</param>
		/// <param name="adjustableArea">Indicates whether the area the element occupies is adjustable.</param>
		/// <param name="captureMouseForElement">Allows the element to request capture on the control and have all mouse messages passed to it.</param>
		/// <returns>True if the passed in message should be flushed and not passed on to any other elements, otherwise false.</returns>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// Clear out this value.
			lastLeftButtonDown = new Point(-1, -1);

			if (e.Button == MouseButtons.Left)
			{
				UltraDesktopAlert desktopAlert = this.desktopAlertWindow.DesktopAlert;

				if (desktopAlert != null && desktopAlert.AllowMoveResolved)
				{
					captureMouseForElement = this;
					// Stores the grab point in element coordinates, so the window keeps the same
					// offset under the cursor while it is dragged.
					lastLeftButtonDown = new Point(e.X, e.Y);
				}
			}

			return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
		}

		#endregion // OnMouseDown

		#region OnMouseMove

		/// <summary>
		/// Called when a mouse move message is received for the object.
		/// </summary>
		/// <param name="e">The event object containing information about the mouse message.</param>
		protected internal override void OnMouseMove(MouseEventArgs e)
		{
			// Are we currently moving the desktop alert.
			if (this.lastLeftButtonDown.X >= 0)
			{
				UltraDesktopAlertWindowInfo windowInfo = this.desktopAlertWindow != null ? this.desktopAlertWindow.WindowInfo : null;

				if (windowInfo != null)
				{
					UltraDesktopAlert desktopAlert = this.desktopAlertWindow.DesktopAlert;

					// Moving happens only while this element holds mouse capture and moving is
					// still allowed.
					if (desktopAlert != null && desktopAlert.AllowMoveResolved && this.ElementWithMouseCapture == this)
					{
						Point position = Control.MousePosition;

						// Example: with the cursor at screen (500,300) and a grab point of
						// (20,10), the window moves to (480,290).
						position.Offset(this.lastLeftButtonDown.X * -1, this.lastLeftButtonDown.Y * -1);
						windowInfo.Move(position);
					}
				}
			}

			base.OnMouseMove(e);
		}

		#endregion // OnMouseMove

		#region GetLinkElement

		internal LinkUIElement GetLinkElement(DesktopAlertLinkType linkType)
		{
			return this.GetDescendant(typeof(LinkUIElement), linkType) as LinkUIElement;
		}

		#endregion // GetLinkElement

		#endregion // Methods
	}

	#endregion // UltraDesktopAlertWindowUIElement Class

	#region WindowImageUIElement

	/// <summary>
	/// User interface element representing the snapshot of the desktop alert.
	/// </summary>
	public class WindowImageUIElement : DesktopAlertImageUIElementBase
	{
		/// <summary>
		/// Initializes a new <see cref="WindowImageUIElement"/>
		/// </summary>
		/// <param name="controlElement">The <see cref="UltraDesktopAlertWindowUIElement"/> with which this element is associated.</param>
		/// <param name="windowImage">The <see cref="Bitmap"/> containing the snapshot of the desktop alert.</param>
		/// <param name="imageSize">The size of the snapshot image.</param>
		internal WindowImageUIElement(UltraDesktopAlertWindowUIElement controlElement, Bitmap windowImage, Size imageSize) : base(controlElement, windowImage, imageSize) {}
	}

	#endregion // WindowImageUIElement

	#region NavigationBarUIElementBase Class

	/// <summary>
	/// The base element class for most UltraNavigationBar elements.
	/// </summary>
	public abstract class NavigationBarUIElementBase : UIElement
	{
		/// <summary>
		/// Initializes a new <see cref="NavigationBarUIElementBase"/>
		/// </summary>
		/// <param name="parentElement">The parent element</param>
		public NavigationBarUIElementBase(UIElement parentElement)
			: base(parentElement)
		{}

		/// <summary>
		/// Returns the <see cref="UltraNavigationBar"/> control.
		/// </summary>
		public virtual UltraNavigationBar NavigationBar
		{
			get { return this.Control as UltraNavigationBar; }
		}

		/// <summary>
		/// Returns the bounds of the element in screen coordinates.
		/// </summary>
		public System.Drawing.Rectangle ScreenRect
		{
			get
			{
				UltraNavigationBar navBar = this.NavigationBar;

				if (navBar == null)
					return System.Drawing.Rectangle.Empty;

				return navBar.RectangleToScreen(this.Rect);
			}
		}

		/// <summary>
		/// Returns the <see cref="UIRole"/> for the element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraNavigationBar navBar = this.NavigationBar;
				Infragistics.Win.Misc.UltraWinNavigationBar.UltraNavigationBarRole role = navBar != null ? navBar.ComponentRole as Infragistics.Win.Misc.UltraWinNavigationBar.UltraNavigationBarRole : null;

				// Elements without a navigation bar role get no application-styling role.
				if (role == null)
					return null;

				return role.FromRoleId(this.RoleId);
			}
		}

		internal abstract Infragistics.Win.Misc.UltraWinNavigationBar.UltraNavigationBarApplicationStylingRole RoleId { get; }
	}

	#endregion // NavigationBarUIElementBase Class

	#region NavigationBarBorderedAreaUIElementBase

	/// <summary>
	/// Base element for navigation bar elements that paint a border.
	/// </summary>
	public abstract class NavigationBarBorderedAreaUIElementBase : NavigationBarUIElementBase
	{
		/// <summary>
		/// Initializes a new <see cref="NavigationBarBorderedAreaUIElementBase"/>
		/// </summary>
		/// <param name="parentElement">The parent element</param>
		public NavigationBarBorderedAreaUIElementBase(UltraNavigationBarUIElement parentElement)
			: base(parentElement)
		{
		}

		/// <summary>
		/// Specifies sides to draw the 3D border for
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides { get { return System.Windows.Forms.Border3DSide.Top | System.Windows.Forms.Border3DSide.Bottom; } }

		/// <summary>
		/// Returns the border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.Solid; } }

		/// <summary>
		/// Initializes the appearance settings for this element.
		/// </summary>
		/// <param name="appearance">The appearance to be overridden on this element.</param>
		/// <param name="requestedProps">The flags that are being requested.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraNavigationBar navBar = this.NavigationBar;

			if (navBar != null)
			{
				navBar.AppearanceManager.ResolveBorderedAreaElementAppearance(this.RoleId, ref appearance, ref requestedProps);
			}
		}
	}

	#endregion // NavigationBarBorderedAreaUIElementBase

	#region NavigationBarImageUIElement Class

	/// <summary>
	/// The image that appears within an <see cref="UltraNavigationBarUIElement"/>.
	/// </summary>
	public class NavigationBarImageUIElement : ImageUIElement
	{
		/// <summary>
		/// Initializes a new <see cref="NavigationBarImageUIElement"/>
		/// </summary>
		/// <param name="parentElement">The parent element</param>
		/// <param name="image">The image to display</param>
		/// <param name="imageSize">The size to render the image at</param>
		public NavigationBarImageUIElement(Infragistics.Win.UIElement parentElement, System.Drawing.Image image, System.Drawing.Size imageSize)
			: base(parentElement, image)
		{
			this.Initialize(image, imageSize);
		}

		/// <summary>
		/// Returns the associated <see cref="UltraNavigationBar"/>.
		/// </summary>
		public UltraNavigationBar NavigationBar
		{
			get { return this.Control as UltraNavigationBar; }
		}

		#region Initialize

		/// <summary>
		/// Initializes the state of the element.
		/// </summary>
		/// <param name="image">The image to display.</param>
		/// <param name="imageSize">The size of the image.</param>
		public virtual void Initialize(System.Drawing.Image image, System.Drawing.Size imageSize)
		{
			// do standard initialization for image size
			this.InitImageElement(image);

			// A null image throws here, because InitImageElement is called above without any
			// check.
			Size nativeSize = image.Size;

			// Check to see if the size has been modified.
			bool scaled =
				nativeSize.Width != imageSize.Width
				|| nativeSize.Height != imageSize.Height;

			// Set scaled
			this.Scaled = scaled;

			this.ColorMaps = null;

			// Center the image
			this.CenterImage = true;
		}

		#endregion //Initialize
	}

	#endregion //NavigationBarImageUIElement Class
}
