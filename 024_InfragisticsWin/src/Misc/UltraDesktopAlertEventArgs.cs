using System;
using System.ComponentModel;
using System.Drawing;

namespace Infragistics.Win.Misc
{
	#region DesktopAlertWindowEventArgs

	/// <summary>
	/// Base of the event args of the <see cref="UltraDesktopAlert"/> events that concern one alert window.
	/// </summary>
	public class DesktopAlertWindowEventArgs : EventArgs
	{
		private UltraDesktopAlertWindowInfo windowInfo;

		/// <summary>
		/// Creates args for the given window.
		/// </summary>
		public DesktopAlertWindowEventArgs(UltraDesktopAlertWindowInfo windowInfo)
		{
			this.windowInfo = windowInfo;
		}

		/// <summary>
		/// The alert window the event concerns.
		/// </summary>
		public UltraDesktopAlertWindowInfo WindowInfo
		{
			get { return this.windowInfo; }
		}
	}

	#endregion // DesktopAlertWindowEventArgs

	#region AlertButtonClickedEventArgs

	/// <summary>
	/// Event args of the AlertButtonClicked event.
	/// </summary>
	public class AlertButtonClickedEventArgs : DesktopAlertWindowEventArgs
	{
		private UltraDesktopAlertButton button;
		private bool closeWindow;

		/// <summary>
		/// Creates args for the clicked button of the window.
		/// </summary>
		public AlertButtonClickedEventArgs(UltraDesktopAlertButton button, UltraDesktopAlertWindowInfo windowInfo, bool closeWindow)
			: base(windowInfo)
		{
			this.button = button;
			this.closeWindow = closeWindow;
		}

		/// <summary>
		/// The button that was clicked.
		/// </summary>
		public UltraDesktopAlertButton Button
		{
			get { return this.button; }
		}

		/// <summary>
		/// Whether the window closes after the event.
		/// </summary>
		public bool CloseWindow
		{
			get { return this.closeWindow; }
			set { this.closeWindow = value; }
		}
	}

	#endregion // AlertButtonClickedEventArgs

	#region DropDownButtonClickedEventArgs

	/// <summary>
	/// Event args of the DropDownButtonClicked event.
	/// </summary>
	public class DropDownButtonClickedEventArgs : DesktopAlertWindowEventArgs
	{
		private Rectangle screenRect;

		/// <summary>
		/// Creates args for the window and the screen rectangle of its drop down button.
		/// </summary>
		public DropDownButtonClickedEventArgs(UltraDesktopAlertWindowInfo windowInfo, Rectangle screenRect) : base(windowInfo)
		{
			this.screenRect = screenRect;
		}

		/// <summary>
		/// The drop down button's rectangle in screen coordinates, where a menu can be shown.
		/// </summary>
		public Rectangle ScreenRect
		{
			get { return this.screenRect; }
		}
	}

	#endregion // DropDownButtonClickedEventArgs

	#region DesktopAlertLinkClickedEventArgs

	/// <summary>
	/// Event args of the DesktopAlertLinkClicked event.
	/// </summary>
	public class DesktopAlertLinkClickedEventArgs : DesktopAlertWindowEventArgs
	{
		private Infragistics.Win.FormattedLinkLabel.LinkClickedEventArgs linkClickedEventArgs;
		private DesktopAlertLinkType linkType;
		private bool closeWindow;

		/// <summary>
		/// Creates args for the link clicked in the window's caption, text or footer.
		/// </summary>
		public DesktopAlertLinkClickedEventArgs(UltraDesktopAlertWindowInfo windowInfo,
			Infragistics.Win.FormattedLinkLabel.LinkClickedEventArgs linkClickedEventArgs, DesktopAlertLinkType linkType, bool closeWindow)
			: base(windowInfo)
		{
			this.linkClickedEventArgs = linkClickedEventArgs;
			this.linkType = linkType;
			this.closeWindow = closeWindow;
		}

		/// <summary>
		/// The args of the link click.
		/// </summary>
		public Infragistics.Win.FormattedLinkLabel.LinkClickedEventArgs LinkClickedEventArgs
		{
			get { return this.linkClickedEventArgs; }
		}

		/// <summary>
		/// Which text of the window holds the link.
		/// </summary>
		public DesktopAlertLinkType LinkType
		{
			get { return this.linkType; }
		}

		/// <summary>
		/// Whether the window closes after the event.
		/// </summary>
		public bool CloseWindow
		{
			get { return this.closeWindow; }
			set { this.closeWindow = value; }
		}
	}

	#endregion // DesktopAlertLinkClickedEventArgs

	#region DesktopAlertClosingEventArgs / DesktopAlertClosedEventArgs

	/// <summary>
	/// Event args of the DesktopAlertClosing event; cancelling keeps the window open.
	/// </summary>
	public class DesktopAlertClosingEventArgs : CancelEventArgs
	{
		private UltraDesktopAlertWindowInfo windowInfo;
		private DesktopAlertCloseReason closeReason;

		/// <summary>
		/// Creates args for the window about to close and the reason.
		/// </summary>
		public DesktopAlertClosingEventArgs(UltraDesktopAlertWindowInfo windowInfo, DesktopAlertCloseReason closeReason)
		{
			this.windowInfo = windowInfo;
			this.closeReason = closeReason;
		}

		/// <summary>
		/// The window about to close.
		/// </summary>
		public UltraDesktopAlertWindowInfo WindowInfo
		{
			get { return this.windowInfo; }
		}

		/// <summary>
		/// Why the window closes.
		/// </summary>
		public DesktopAlertCloseReason CloseReason
		{
			get { return this.closeReason; }
		}
	}

	/// <summary>
	/// Event args of the DesktopAlertClosed event.
	/// </summary>
	public class DesktopAlertClosedEventArgs : DesktopAlertWindowEventArgs
	{
		/// <summary>
		/// Creates args for the window that closed.
		/// </summary>
		public DesktopAlertClosedEventArgs(UltraDesktopAlertWindowInfo windowInfo) : base(windowInfo)
		{
		}
	}

	#endregion // DesktopAlertClosingEventArgs / DesktopAlertClosedEventArgs
}
