using System;

namespace Infragistics.Win.UltraWinStatusBar
{
	#region PanelStyle

	/// <summary>
	/// The kind of content a panel shows.
	/// </summary>
	public enum PanelStyle
	{
		/// <summary>Plain text.</summary>
		Text,
		/// <summary>The text of the status of the active tool or item.</summary>
		AutoStatusText,
		/// <summary>A button.</summary>
		Button,
		/// <summary>A button that keeps a checked state.</summary>
		StateButton,
		/// <summary>A progress bar.</summary>
		Progress,
		/// <summary>Scrolling text.</summary>
		Marquee,
		/// <summary>The state of a toggle key.</summary>
		KeyState,
		/// <summary>The current date.</summary>
		Date,
		/// <summary>The current time.</summary>
		Time,
		/// <summary>The caret position of the active text control.</summary>
		CursorPosition,
		/// <summary>The character position of the active text control.</summary>
		CharacterPosition,
		/// <summary>A button for each MDI child form.</summary>
		MDIList,
		/// <summary>Hosts a control.</summary>
		ControlContainer,
	}

	#endregion PanelStyle

	#region PanelSizingMode

	/// <summary>
	/// How the width of a panel is worked out.
	/// </summary>
	public enum PanelSizingMode
	{
		/// <summary>The panel keeps its Width.</summary>
		Fixed,
		/// <summary>The panel is as wide as its contents.</summary>
		Automatic,
		/// <summary>The panel keeps its Width and the user may drag it.</summary>
		Adjustable,
		/// <summary>The panel shares the width left over by the other panels.</summary>
		Spring,
	}

	#endregion PanelSizingMode

	#region ResizeStyle

	/// <summary>
	/// How the panels are resized while the user drags a splitter.
	/// </summary>
	public enum ResizeStyle
	{
		/// <summary>The panels cannot be resized.</summary>
		None,
		/// <summary>The panels are resized while dragging.</summary>
		Immediate,
		/// <summary>The panels are resized when the drag ends.</summary>
		Deferred,
	}

	#endregion ResizeStyle

	#region ViewStyle

	/// <summary>
	/// The look of the status bar.
	/// </summary>
	public enum ViewStyle
	{
		/// <summary>Taken from the application style, else Standard.</summary>
		Default,
		/// <summary>Standard look.</summary>
		Standard,
		/// <summary>Office 2003 look.</summary>
		Office2003,
		/// <summary>Visual Studio 2005 look.</summary>
		VisualStudio2005,
		/// <summary>Office 2007 look.</summary>
		Office2007,
		/// <summary>Visual Studio 2010 look.</summary>
		VisualStudio2010,
	}

	#endregion ViewStyle

	#region KeyState

	/// <summary>
	/// The toggle key a KeyState panel shows.
	/// </summary>
	public enum KeyState
	{
		/// <summary>Caps Lock.</summary>
		CapsLock,
		/// <summary>Num Lock.</summary>
		NumLock,
		/// <summary>Scroll Lock.</summary>
		ScrollLock,
		/// <summary>Insert mode.</summary>
		InsertMode,
		/// <summary>Kana mode.</summary>
		Kana,
	}

	#endregion KeyState

	#region KeyStateDisplayStyle

	/// <summary>
	/// How a KeyState panel shows the state of its key.
	/// </summary>
	public enum KeyStateDisplayStyle
	{
		/// <summary>The panel shows OnText or OffText.</summary>
		ChangeText,
	}

	#endregion KeyStateDisplayStyle

	#region MarqueeStyle

	/// <summary>
	/// How the text of a Marquee panel moves.
	/// </summary>
	public enum MarqueeStyle
	{
		/// <summary>The text scrolls through the panel.</summary>
		Scrolling,
		/// <summary>The text slides in and stops.</summary>
		Sliding,
		/// <summary>The text bounces between the edges.</summary>
		Bouncing,
		/// <summary>The text is typed one character at a time.</summary>
		Typing,
		/// <summary>The text flashes.</summary>
		Flashing,
	}

	#endregion MarqueeStyle

	#region Direction

	/// <summary>
	/// The direction in which marquee text moves.
	/// </summary>
	public enum Direction
	{
		/// <summary>From right to left.</summary>
		RightToLeft,
		/// <summary>From left to right.</summary>
		LeftToRight,
		/// <summary>From top to bottom.</summary>
		TopToBottom,
		/// <summary>From bottom to top.</summary>
		BottomToTop,
	}

	#endregion Direction

	#region StatusBarEventGroups

	/// <summary>
	/// Groups of status bar events.
	/// </summary>
	public enum StatusBarEventGroups
	{
		/// <summary>All events.</summary>
		AllEvents,
		/// <summary>The Before events.</summary>
		BeforeEvents,
		/// <summary>The After events.</summary>
		AfterEvents,
	}

	#endregion StatusBarEventGroups

	#region StatusBarEventIds

	/// <summary>
	/// Identifies the events of the status bar.
	/// </summary>
	public enum StatusBarEventIds
	{
		/// <summary>PanelClick</summary>
		PanelClick,
		/// <summary>PanelDoubleClick</summary>
		PanelDoubleClick,
		/// <summary>ButtonClick</summary>
		ButtonClick,
		/// <summary>Click</summary>
		Click,
		/// <summary>DoubleClick</summary>
		DoubleClick,
		/// <summary>MouseDown</summary>
		MouseDown,
		/// <summary>MouseEnterElement</summary>
		MouseEnterElement,
		/// <summary>OwnerDrawPanel</summary>
		OwnerDrawPanel,
		/// <summary>QueryPositionPanel</summary>
		QueryPositionPanel,
		/// <summary>QueryPositionGrip</summary>
		QueryPositionGrip,
		/// <summary>BeforeDragResize</summary>
		BeforeDragResize,
		/// <summary>AfterDragResize</summary>
		AfterDragResize,
		/// <summary>BeforeDragSizeGrip</summary>
		BeforeDragSizeGrip,
		/// <summary>BeforeAutoSizePanel</summary>
		BeforeAutoSizePanel,
		/// <summary>AfterAutoSizePanel</summary>
		AfterAutoSizePanel,
		/// <summary>BeforeDisplayCharacterPositionDialog</summary>
		BeforeDisplayCharacterPositionDialog,
		/// <summary>AfterDisplayCharacterPositionDialog</summary>
		AfterDisplayCharacterPositionDialog,
	}

	#endregion StatusBarEventIds

	#region StatusBarPropertyIds

	/// <summary>
	/// Identifies the properties of the status bar and its panels in change notifications.
	/// </summary>
	public enum StatusBarPropertyIds
	{
		/// <summary>Appearance</summary>
		Appearance,
		/// <summary>BorderStyle</summary>
		BorderStyle,
		/// <summary>Bottom</summary>
		Bottom,
		/// <summary>CharacterPositionFormat</summary>
		CharacterPositionFormat,
		/// <summary>Checked</summary>
		Checked,
		/// <summary>Control</summary>
		Control,
		/// <summary>CursorPositionFormat</summary>
		CursorPositionFormat,
		/// <summary>DateTimeFormat</summary>
		DateTimeFormat,
		/// <summary>Delay</summary>
		Delay,
		/// <summary>Direction</summary>
		Direction,
		/// <summary>DisplayStyle</summary>
		DisplayStyle,
		/// <summary>Enabled</summary>
		Enabled,
		/// <summary>FormatInfo</summary>
		FormatInfo,
		/// <summary>Index</summary>
		Index,
		/// <summary>Key</summary>
		Key,
		/// <summary>KeyStateInfo</summary>
		KeyStateInfo,
		/// <summary>KeyStateToggled</summary>
		KeyStateToggled,
		/// <summary>Left</summary>
		Left,
		/// <summary>MarqueeInfo</summary>
		MarqueeInfo,
		/// <summary>MarqueeStyle</summary>
		MarqueeStyle,
		/// <summary>MinWidth</summary>
		MinWidth,
		/// <summary>NotificationBadgeSettings</summary>
		NotificationBadgeSettings,
		/// <summary>NotificationBadgeText</summary>
		NotificationBadgeText,
		/// <summary>OffText</summary>
		OffText,
		/// <summary>OnText</summary>
		OnText,
		/// <summary>Padding</summary>
		Padding,
		/// <summary>Panel</summary>
		Panel,
		/// <summary>ProgressBarInfo</summary>
		ProgressBarInfo,
		/// <summary>Right</summary>
		Right,
		/// <summary>ScrollAmount</summary>
		ScrollAmount,
		/// <summary>SizingMode</summary>
		SizingMode,
		/// <summary>Style</summary>
		Style,
		/// <summary>Text</summary>
		Text,
		/// <summary>ToolTipText</summary>
		ToolTipText,
		/// <summary>Top</summary>
		Top,
		/// <summary>Visible</summary>
		Visible,
		/// <summary>Width</summary>
		Width,
		/// <summary>WrapText</summary>
		WrapText,
	}

	#endregion StatusBarPropertyIds

	internal delegate void KeyStateChangedEventHandler(object sender, KeyStateChangedEventArgs e);
}
