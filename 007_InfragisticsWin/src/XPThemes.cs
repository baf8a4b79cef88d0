using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Infragistics.Win
{
	/// <summary>
	/// Operating system themes: whether they are active and for what, the current theme, and the
	/// themed item renderers. Themes are supported only where uxtheme exists (Windows XP and
	/// later); elsewhere ThemesSupported is false and every renderer draws nothing, so the
	/// controls use their own non-themed drawing (see NativeWindowMethods.cs).
	/// </summary>
	public static partial class XPThemes
	{
		#region Constants

		/// <summary>
		/// The URL that the themes shipped by Microsoft name as their author.
		/// </summary>
		public const string MicrosoftThemeURL = "http://www.microsoft.com/";

		// GetThemeAppProperties flags
		private const int STAP_ALLOW_NONCLIENT = 0x1;
		private const int STAP_ALLOW_CONTROLS = 0x2;

		#endregion // Constants

		#region Themed items

		private static ThemedButton button;
		private static ThemedComboBox comboBox;
		private static ThemedEdit edit;
		private static ThemedExplorer explorer;
		private static ThemedHeader header;
		private static ThemedListView listView;
		private static ThemedProgress progressBar;
		private static ThemedRebar rebar;
		private static ThemedScrollBar scrollBar;
		private static ThemedSpinButton spinButton;
		private static ThemedStatusBar statusBar;
		private static ThemedTab tab;
		private static ThemedToolBar toolBar;
		private static ThemedTrackBar trackBar;
		private static ThemedTreeView treeView;
		private static ThemedWindow window;

		/// <summary>Themed buttons, check boxes, option buttons and group boxes.</summary>
		public static ThemedButton Button { get { return button ?? ( button = new ThemedButton() ); } }

		/// <summary>Themed combo box buttons.</summary>
		public static ThemedComboBox ComboBox { get { return comboBox ?? ( comboBox = new ThemedComboBox() ); } }

		/// <summary>Themed edit areas.</summary>
		public static ThemedEdit Edit { get { return edit ?? ( edit = new ThemedEdit() ); } }

		/// <summary>Themed explorer bar parts.</summary>
		public static ThemedExplorer Explorer { get { return explorer ?? ( explorer = new ThemedExplorer() ); } }

		/// <summary>Themed column headers.</summary>
		public static ThemedHeader Header { get { return header ?? ( header = new ThemedHeader() ); } }

		/// <summary>Themed list view parts.</summary>
		public static ThemedListView ListView { get { return listView ?? ( listView = new ThemedListView() ); } }

		/// <summary>Themed progress bars.</summary>
		public static ThemedProgress ProgressBar { get { return progressBar ?? ( progressBar = new ThemedProgress() ); } }

		/// <summary>Themed rebar parts.</summary>
		public static ThemedRebar Rebar { get { return rebar ?? ( rebar = new ThemedRebar() ); } }

		/// <summary>Themed scroll bar parts.</summary>
		public static ThemedScrollBar ScrollBar { get { return scrollBar ?? ( scrollBar = new ThemedScrollBar() ); } }

		/// <summary>Themed spin buttons.</summary>
		public static ThemedSpinButton SpinButton { get { return spinButton ?? ( spinButton = new ThemedSpinButton() ); } }

		/// <summary>Themed status bar parts.</summary>
		public static ThemedStatusBar StatusBar { get { return statusBar ?? ( statusBar = new ThemedStatusBar() ); } }

		/// <summary>Themed tab items and panes.</summary>
		public static ThemedTab Tab { get { return tab ?? ( tab = new ThemedTab() ); } }

		/// <summary>Themed toolbar buttons.</summary>
		public static ThemedToolBar ToolBar { get { return toolBar ?? ( toolBar = new ThemedToolBar() ); } }

		/// <summary>Themed track bar parts.</summary>
		public static ThemedTrackBar TrackBar { get { return trackBar ?? ( trackBar = new ThemedTrackBar() ); } }

		/// <summary>Themed tree view parts.</summary>
		public static ThemedTreeView TreeView { get { return treeView ?? ( treeView = new ThemedTreeView() ); } }

		/// <summary>Themed window frames, captions and caption buttons.</summary>
		public static ThemedWindow Window { get { return window ?? ( window = new ThemedWindow() ); } }

		#endregion // Themed items

		#region Theme state

		private static bool? themesSupported;

		/// <summary>
		/// Whether the platform supports themes at all (uxtheme is there).
		/// </summary>
		public static bool ThemesSupported
		{
			get
			{
				if ( !themesSupported.HasValue )
				{
					bool supported = false;
					OperatingSystem os = Environment.OSVersion;

					if ( os.Platform == PlatformID.Win32NT && os.Version >= new Version( 5, 1 ) )
					{
						try
						{
							NativeWindowMethods.IsThemeActive();
							supported = true;
						}
						catch ( Exception )
						{
						}
					}

					themesSupported = supported;
				}

				return themesSupported.Value;
			}
		}

		/// <summary>
		/// Whether a theme is active in the system.
		/// </summary>
		public static bool IsThemeActive
		{
			get
			{
				if ( !ThemesSupported )
					return false;

				try
				{
					return NativeWindowMethods.IsThemeActive();
				}
				catch ( Exception )
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Whether the application is themed (a theme is active and the application takes it).
		/// </summary>
		public static bool IsAppThemed
		{
			get
			{
				if ( !ThemesSupported )
					return false;

				try
				{
					return NativeWindowMethods.IsAppThemed();
				}
				catch ( Exception )
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Whether a theme is active and the application renders with visual styles.
		/// </summary>
		public static bool IsAppThemeActive
		{
			get { return IsThemeActive && IsAppThemed; }
		}

		/// <summary>
		/// Whether the application lets themes draw its controls.
		/// </summary>
		public static bool AppControlsThemeThemed
		{
			get { return ( GetThemeAppProperties() & STAP_ALLOW_CONTROLS ) != 0; }
		}

		/// <summary>
		/// Whether the application lets themes draw the non-client areas of its windows.
		/// </summary>
		public static bool NonClientAreaThemed
		{
			get { return IsThemeActive && ( GetThemeAppProperties() & STAP_ALLOW_NONCLIENT ) != 0; }
		}

		/// <summary>
		/// Whether the themed items draw through the managed VisualStyleRenderer instead of uxtheme.
		/// </summary>
		public static bool UseVisualStyleRenderer
		{
			get { return ThemesSupported && Application.RenderWithVisualStyles && VisualStyleRenderer.IsSupported && !Utilities.CanAssert; }
		}

		private static int GetThemeAppProperties()
		{
			if ( !ThemesSupported )
				return 0;

			try
			{
				return NativeWindowMethods.GetThemeAppProperties();
			}
			catch ( Exception )
			{
				return 0;
			}
		}

		/// <summary>
		/// The size of the sizing frame of a themed window.
		/// </summary>
		public static Size FrameBorderSize
		{
			get { return SystemInformation.FrameBorderSize; }
		}

		#endregion // Theme state

		#region Current theme

		// Reads the path, color scheme and size names of the current theme; empty strings when
		// there is no theme.
		private static void GetCurrentTheme( out string fileName, out string colorScheme )
		{
			fileName = string.Empty;
			colorScheme = string.Empty;

			if ( !IsThemeActive )
				return;

			try
			{
				StringBuilder filePath = new StringBuilder( 260 );
				StringBuilder colorName = new StringBuilder( 260 );
				StringBuilder sizeName = new StringBuilder( 260 );

				if ( NativeWindowMethods.GetCurrentThemeName( filePath, filePath.Capacity, colorName, colorName.Capacity, sizeName, sizeName.Capacity ) == 0 )
				{
					fileName = filePath.ToString();
					colorScheme = colorName.ToString();
				}
			}
			catch ( Exception )
			{
			}
		}

		/// <summary>
		/// The file of the current theme (for example ...\Luna\luna.msstyles).
		/// </summary>
		public static string CurrentThemeFileName
		{
			get
			{
				string fileName, colorScheme;
				GetCurrentTheme( out fileName, out colorScheme );
				return fileName;
			}
		}

		/// <summary>
		/// The name of the current theme: its file name without the extension.
		/// </summary>
		public static string CurrentThemeName
		{
			get
			{
				string fileName = CurrentThemeFileName;
				return fileName.Length > 0 ? Path.GetFileNameWithoutExtension( fileName ) : string.Empty;
			}
		}

		/// <summary>
		/// The color scheme of the current Microsoft theme (NormalColor, HomeStead, Metallic ...).
		/// </summary>
		public static string CurrentMsThemeName
		{
			get
			{
				string fileName, colorScheme;
				GetCurrentTheme( out fileName, out colorScheme );
				return colorScheme;
			}
		}

		/// <summary>
		/// Whether the current theme is one of the themes Microsoft ships.
		/// </summary>
		public static bool IsMicrosoftThemeFile
		{
			get
			{
				switch ( CurrentThemeName.ToLowerInvariant() )
				{
					case "luna":
					case "royale":
					case "aero":
						return true;
				}

				return false;
			}
		}

		/// <summary>
		/// The current Microsoft theme, from the theme file and its color scheme.
		/// </summary>
		public static MsTheme CurrentMsTheme
		{
			get
			{
				switch ( CurrentThemeName.ToLowerInvariant() )
				{
					case "royale":
						return MsTheme.Royale;
					case "luna":
						switch ( CurrentMsThemeName )
						{
							case "HomeStead":
								return MsTheme.LunaGreen;
							case "Metallic":
								return MsTheme.LunaSilver;
						}

						return MsTheme.LunaBlue;
				}

				return MsTheme.Aero;
			}
		}

		#endregion // Current theme

		#region ThemeChanged

		private static EventHandler themeChanged;
		private static bool listening;

		/// <summary>
		/// Raised when the system theme changes.
		/// </summary>
		public static event EventHandler ThemeChanged
		{
			add
			{
				themeChanged += value;

				if ( !listening && Infragistics.Win.NativeWindowMethods.IsWin32Available )
				{
					listening = true;
					Microsoft.Win32.SystemEvents.UserPreferenceChanged += new Microsoft.Win32.UserPreferenceChangedEventHandler( OnUserPreferenceChanged );
				}
			}
			remove
			{
				themeChanged -= value;
			}
		}

		private static void OnUserPreferenceChanged( object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e )
		{
			if ( e.Category != Microsoft.Win32.UserPreferenceCategory.VisualStyle )
				return;

			ThemeItemBase[] items = { button, comboBox, edit, explorer, header, listView, progressBar, rebar,
				scrollBar, spinButton, statusBar, tab, toolBar, trackBar, treeView, window };

			// The handles of the old theme are closed; the next draw opens the new theme.
			foreach ( ThemeItemBase item in items )
			{
				if ( item != null )
					item.ResetThemeHandle();
			}

			Utilities.NeedRefreshHighContrast = true;

			EventHandler handler = themeChanged;

			if ( handler != null )
				handler( null, EventArgs.Empty );
		}

		#endregion // ThemeChanged

		#region Button states

		/// <summary>
		/// The element button state that draws like the WinForms button state.
		/// </summary>
		public static UIElementButtonState ElementButtonStateFromButtonState( ButtonState buttonState )
		{
			UIElementButtonState state = 0;

			if ( ( buttonState & ButtonState.Inactive ) == ButtonState.Inactive )
				state |= UIElementButtonState.Inactive;

			if ( ( buttonState & ButtonState.Pushed ) == ButtonState.Pushed )
				state |= UIElementButtonState.MouseDownAndOver;

			if ( ( buttonState & ButtonState.Checked ) == ButtonState.Checked )
				state |= UIElementButtonState.StateButtonDown;

			return state;
		}

		/// <summary>
		/// The WinForms button state that draws like the element button state.
		/// </summary>
		public static ButtonState ButtonStateFromElementButtonState( UIElementButtonState state, bool flatMode )
		{
			ButtonState buttonState = ButtonState.Normal;

			if ( ( state & UIElementButtonState.Inactive ) == UIElementButtonState.Inactive )
				buttonState |= ButtonState.Inactive;

			if ( ( state & UIElementButtonState.MouseDownAndOver ) == UIElementButtonState.MouseDownAndOver )
				buttonState |= ButtonState.Pushed;

			if ( ( state & UIElementButtonState.StateButtonDown ) == UIElementButtonState.StateButtonDown )
				buttonState |= ButtonState.Checked;

			if ( flatMode )
				buttonState |= ButtonState.Flat;

			return buttonState;
		}

		#endregion // Button states
	}
}
