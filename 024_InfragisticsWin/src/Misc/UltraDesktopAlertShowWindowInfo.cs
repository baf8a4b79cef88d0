using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// What an alert window shows and where: handed to <see cref="UltraDesktopAlert.Show(UltraDesktopAlertShowWindowInfo)"/>.
	/// </summary>
	public class UltraDesktopAlertShowWindowInfo
	{
		#region Private Members

		private UltraDesktopAlert desktopAlert;
		private string caption = string.Empty;
		private string text = string.Empty;
		private string footerText = string.Empty;
		private string key = string.Empty;
		private object data;
		private Image image;
		private bool pinned;
		private bool pinButtonVisible = true;
		private object sound;
		private Screen screen = Infragistics.Win.Utilities.GetPrimaryScreen();
		private Point screenLocation = Point.Empty;
		private ScreenPosition screenPosition = ScreenPosition.Default;
		private DefaultableBoolean touchMetricsEnabled = DefaultableBoolean.Default;
		private DesktopAlertButtonsCollectionBase visibleAlertButtons;

		#endregion // Private Members

		#region Constructors

		/// <summary>
		/// Creates an empty info.
		/// </summary>
		public UltraDesktopAlertShowWindowInfo()
		{
		}

		/// <summary>
		/// Creates an info with the caption and text.
		/// </summary>
		public UltraDesktopAlertShowWindowInfo(string caption, string text)
		{
			this.Caption = caption;
			this.Text = text;
		}

		/// <summary>
		/// Creates an info with the caption, text and image.
		/// </summary>
		public UltraDesktopAlertShowWindowInfo(string caption, string text, Image image) : this(caption, text)
		{
			this.image = image;
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// The caption of the window.
		/// </summary>
		public string Caption
		{
			get { return this.caption; }
			set { this.caption = value ?? string.Empty; }
		}

		/// <summary>
		/// The text of the window.
		/// </summary>
		public string Text
		{
			get { return this.text; }
			set { this.text = value ?? string.Empty; }
		}

		/// <summary>
		/// The footer text of the window.
		/// </summary>
		public string FooterText
		{
			get { return this.footerText; }
			set { this.footerText = value ?? string.Empty; }
		}

		/// <summary>
		/// A key that identifies the window among the open ones; empty for none.
		/// </summary>
		public string Key
		{
			get { return this.key; }
			set { this.key = value ?? string.Empty; }
		}

		/// <summary>
		/// Data the application keeps with the window.
		/// </summary>
		public object Data
		{
			get { return this.data; }
			set { this.data = value; }
		}

		/// <summary>
		/// The image of the window.
		/// </summary>
		public Image Image
		{
			get { return this.image; }
			set { this.image = value; }
		}

		/// <summary>
		/// Whether the window starts pinned, so that it does not close by itself.
		/// </summary>
		public bool Pinned
		{
			get { return this.pinned; }
			set { this.pinned = value; }
		}

		/// <summary>
		/// Whether the window shows its pin button.
		/// </summary>
		public bool PinButtonVisible
		{
			get { return this.pinButtonVisible; }
			set { this.pinButtonVisible = value; }
		}

		/// <summary>
		/// The sound played when the window opens.
		/// </summary>
		public object Sound
		{
			get { return this.sound; }
			set { this.sound = value; }
		}

		/// <summary>
		/// The screen the window opens on.
		/// </summary>
		public Screen Screen
		{
			get { return this.screen; }
			set { this.screen = value ?? Infragistics.Win.Utilities.GetPrimaryScreen(); }
		}

		/// <summary>
		/// Where the window opens when <see cref="ScreenPosition"/> is Manual.
		/// </summary>
		public Point ScreenLocation
		{
			get { return this.screenLocation; }
			set { this.screenLocation = value; }
		}

		/// <summary>
		/// Where on the screen the window opens.
		/// </summary>
		public ScreenPosition ScreenPosition
		{
			get { return this.screenPosition; }
			set { this.screenPosition = value; }
		}

		/// <summary>
		/// Whether the window uses the larger metrics of touch mode; Default follows the desktop alert.
		/// </summary>
		public DefaultableBoolean TouchMetricsEnabled
		{
			get { return this.touchMetricsEnabled; }
			set { this.touchMetricsEnabled = value; }
		}

		/// <summary>
		/// The alert buttons this window shows, in place of the desktop alert's visible buttons.
		/// </summary>
		public DesktopAlertButtonsCollectionBase VisibleAlertButtons
		{
			get
			{
				if (this.visibleAlertButtons == null)
					this.visibleAlertButtons = new DesktopAlertButtonsCollectionBase();

				return this.visibleAlertButtons;
			}
		}

		internal bool HasCreatedVisibleAlertButtonsCollection
		{
			get { return this.visibleAlertButtons != null; }
		}

		internal UltraDesktopAlert DesktopAlert
		{
			get { return this.desktopAlert; }
		}

		internal ScreenPosition ScreenPositionResolved
		{
			get { return this.screenPosition == ScreenPosition.Default ? ScreenPosition.BottomRight : this.screenPosition; }
		}

		internal bool TouchMetricsEnabledResolved
		{
			get
			{
				if (this.touchMetricsEnabled != DefaultableBoolean.Default)
					return this.touchMetricsEnabled == DefaultableBoolean.True;

				return this.desktopAlert != null && this.desktopAlert.TouchMetricsEnabled;
			}
		}

		#endregion // Properties

		internal void InitializeDesktopAlert(UltraDesktopAlert desktopAlert)
		{
			this.desktopAlert = desktopAlert;
		}
	}
}
