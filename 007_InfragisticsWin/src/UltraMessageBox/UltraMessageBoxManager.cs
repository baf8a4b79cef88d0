#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

#endregion Using directives

namespace Infragistics.Win.UltraMessageBox
{
	/// <summary>
	/// Shows message boxes drawn by the suite. A manager placed on a form holds the settings
	/// its message boxes share (style, widths, position, sounds, appearances, styling); the
	/// static <see cref="Show(string, string, MessageBoxButtons, MessageBoxIcon)"/> methods show
	/// one with the defaults.
	/// </summary>
	[ToolboxItem(true)]
	public class UltraMessageBoxManager : UltraStylableComponent
	{
		#region Private Members

		private Control containingControl;
		private MessageBoxStyle style = MessageBoxStyle.Default;
		private DialogStartPosition startPosition = DialogStartPosition.Default;
		private int minimumWidth;
		private int maximumWidth;
		private HAlign buttonAlignment = HAlign.Default;
		private DefaultableBoolean enableSounds = DefaultableBoolean.Default;
		private TextRenderingMode textRenderingMode = TextRenderingMode.Default;
		private DefaultableBoolean useFlatMode = DefaultableBoolean.Default;
		private DefaultableBoolean useOsThemes = DefaultableBoolean.Default;
		private IUIElementDrawFilter drawFilter;
		private IUIElementCreationFilter creationFilter;
		private IUIElementCursorFilter cursorFilter;
		private bool touchMetricsEnabled;

		private Appearance appearance;
		private Appearance buttonAppearance;
		private Appearance buttonAreaAppearance;
		private Appearance buttonHotTrackAppearance;
		private Appearance buttonPressedAppearance;
		private Appearance contentAreaAppearance;
		private Appearance footerAppearance;
		private Appearance headerAppearance;

		#endregion Private Members

		#region Events

		/// <summary>Raised when the Help button of a message box is clicked.</summary>
		public event EventHandler HelpButtonClicked;

		#endregion Events

		#region Constructors

		/// <summary>Initializes a new manager.</summary>
		public UltraMessageBoxManager()
		{
		}

		/// <summary>Initializes a new manager in the container.</summary>
		public UltraMessageBoxManager( IContainer container ) : this()
		{
			if ( container != null )
				container.Add( this );
		}

		#endregion Constructors

		#region Settings

		/// <summary>The control whose form owns the message boxes that are given no owner.</summary>
		[DefaultValue(null)]
		public Control ContainingControl
		{
			get { return this.containingControl; }
			set { this.containingControl = value; }
		}

		/// <summary>The look of the message boxes.</summary>
		[DefaultValue(MessageBoxStyle.Default)]
		public MessageBoxStyle Style
		{
			get { return this.style; }
			set { this.style = value; }
		}

		/// <summary>Where the message boxes appear.</summary>
		[DefaultValue(DialogStartPosition.Default)]
		public DialogStartPosition StartPosition
		{
			get { return this.startPosition; }
			set { this.startPosition = value; }
		}

		/// <summary>The least width of a message box, or 0 for none.</summary>
		[DefaultValue(0)]
		public int MinimumWidth
		{
			get { return this.minimumWidth; }
			set { this.minimumWidth = Math.Max( 0, value ); }
		}

		/// <summary>The greatest width of a message box, or 0 for none.</summary>
		[DefaultValue(0)]
		public int MaximumWidth
		{
			get { return this.maximumWidth; }
			set { this.maximumWidth = Math.Max( 0, value ); }
		}

		/// <summary>Where the buttons sit in their area.</summary>
		[DefaultValue(HAlign.Default)]
		public HAlign ButtonAlignment
		{
			get { return this.buttonAlignment; }
			set { this.buttonAlignment = value; }
		}

		/// <summary>Whether a message box plays the sound of its icon.</summary>
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean EnableSounds
		{
			get { return this.enableSounds; }
			set { this.enableSounds = value; }
		}

		/// <summary>How the message boxes render text.</summary>
		[DefaultValue(TextRenderingMode.Default)]
		public TextRenderingMode TextRenderingMode
		{
			get { return this.textRenderingMode; }
			set { this.textRenderingMode = value; }
		}

		/// <summary>Whether the message boxes are drawn flat.</summary>
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean UseFlatMode
		{
			get { return this.useFlatMode; }
			set { this.useFlatMode = value; }
		}

		/// <summary>Whether the message boxes use the themes of the operating system.</summary>
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean UseOsThemes
		{
			get { return this.useOsThemes; }
			set { this.useOsThemes = value; }
		}

		/// <summary>The draw filter of the message boxes.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IUIElementDrawFilter DrawFilter
		{
			get { return this.drawFilter; }
			set { this.drawFilter = value; }
		}

		/// <summary>The creation filter of the message boxes.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IUIElementCreationFilter CreationFilter
		{
			get { return this.creationFilter; }
			set { this.creationFilter = value; }
		}

		/// <summary>The cursor filter of the message boxes.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IUIElementCursorFilter CursorFilter
		{
			get { return this.cursorFilter; }
			set { this.cursorFilter = value; }
		}

		/// <summary>Whether the message boxes are sized for touch.</summary>
		[DefaultValue(false)]
		public bool TouchMetricsEnabled
		{
			get { return this.touchMetricsEnabled; }
			set { this.touchMetricsEnabled = value; }
		}

		#endregion Settings

		#region Appearances

		/// <summary>The appearance of the whole message box.</summary>
		public AppearanceBase Appearance { get { return GetAppearance( ref this.appearance ); } }
		/// <summary>Returns true if <see cref="Appearance"/> has been created.</summary>
		[Browsable(false)] public bool HasAppearance { get { return this.appearance != null; } }

		/// <summary>The appearance of the buttons.</summary>
		public AppearanceBase ButtonAppearance { get { return GetAppearance( ref this.buttonAppearance ); } }
		/// <summary>Returns true if <see cref="ButtonAppearance"/> has been created.</summary>
		[Browsable(false)] public bool HasButtonAppearance { get { return this.buttonAppearance != null; } }

		/// <summary>The appearance of the area of the buttons.</summary>
		public AppearanceBase ButtonAreaAppearance { get { return GetAppearance( ref this.buttonAreaAppearance ); } }
		/// <summary>Returns true if <see cref="ButtonAreaAppearance"/> has been created.</summary>
		[Browsable(false)] public bool HasButtonAreaAppearance { get { return this.buttonAreaAppearance != null; } }

		/// <summary>The appearance of a button under the mouse.</summary>
		public AppearanceBase ButtonHotTrackAppearance { get { return GetAppearance( ref this.buttonHotTrackAppearance ); } }
		/// <summary>Returns true if <see cref="ButtonHotTrackAppearance"/> has been created.</summary>
		[Browsable(false)] public bool HasButtonHotTrackAppearance { get { return this.buttonHotTrackAppearance != null; } }

		/// <summary>The appearance of a pressed button.</summary>
		public AppearanceBase ButtonPressedAppearance { get { return GetAppearance( ref this.buttonPressedAppearance ); } }
		/// <summary>Returns true if <see cref="ButtonPressedAppearance"/> has been created.</summary>
		[Browsable(false)] public bool HasButtonPressedAppearance { get { return this.buttonPressedAppearance != null; } }

		/// <summary>The appearance of the area of the text.</summary>
		public AppearanceBase ContentAreaAppearance { get { return GetAppearance( ref this.contentAreaAppearance ); } }
		/// <summary>Returns true if <see cref="ContentAreaAppearance"/> has been created.</summary>
		[Browsable(false)] public bool HasContentAreaAppearance { get { return this.contentAreaAppearance != null; } }

		/// <summary>The appearance of the footer.</summary>
		public AppearanceBase FooterAppearance { get { return GetAppearance( ref this.footerAppearance ); } }
		/// <summary>Returns true if <see cref="FooterAppearance"/> has been created.</summary>
		[Browsable(false)] public bool HasFooterAppearance { get { return this.footerAppearance != null; } }

		/// <summary>The appearance of the header.</summary>
		public AppearanceBase HeaderAppearance { get { return GetAppearance( ref this.headerAppearance ); } }
		/// <summary>Returns true if <see cref="HeaderAppearance"/> has been created.</summary>
		[Browsable(false)] public bool HasHeaderAppearance { get { return this.headerAppearance != null; } }

		private static AppearanceBase GetAppearance( ref Appearance field )
		{
			if ( field == null )
				field = new Appearance();

			return field;
		}

		/// <summary>
		/// Clears every setting and appearance of the manager.
		/// </summary>
		public void Reset()
		{
			this.style = MessageBoxStyle.Default;
			this.startPosition = DialogStartPosition.Default;
			this.minimumWidth = 0;
			this.maximumWidth = 0;
			this.buttonAlignment = HAlign.Default;
			this.enableSounds = DefaultableBoolean.Default;
			this.textRenderingMode = TextRenderingMode.Default;
			this.useFlatMode = DefaultableBoolean.Default;
			this.useOsThemes = DefaultableBoolean.Default;
			this.touchMetricsEnabled = false;
			this.appearance = this.buttonAppearance = this.buttonAreaAppearance = this.buttonHotTrackAppearance = null;
			this.buttonPressedAppearance = this.contentAreaAppearance = this.footerAppearance = this.headerAppearance = null;
		}

		#endregion Appearances

		#region Showing

		/// <summary>
		/// Shows the message box the info describes, with this manager's settings, and returns
		/// the button that closed it. A box given no owner is owned by the form of
		/// <see cref="ContainingControl"/>.
		/// </summary>
		public DialogResult ShowMessageBox( UltraMessageBoxInfo info )
		{
			if ( info == null )
				throw new ArgumentNullException( "info" );

			info.Manager = this;

			if ( info.Owner == null && this.containingControl != null )
				info.Owner = this.containingControl.FindForm() ?? (IWin32Window)this.containingControl;

			return ShowDialog( info );
		}

		/// <summary>Shows a message box with the text and OK only.</summary>
		public static DialogResult Show( string text )
		{
			return Show( null, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None );
		}

		/// <summary>Shows a message box with the default settings.</summary>
		public static DialogResult Show( string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon )
		{
			return Show( null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1 );
		}

		/// <summary>Shows a message box with the default settings.</summary>
		public static DialogResult Show( string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton )
		{
			return Show( null, text, caption, buttons, icon, defaultButton );
		}

		/// <summary>Shows a message box owned by the window, with the default settings.</summary>
		public static DialogResult Show( IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon )
		{
			return Show( owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1 );
		}

		/// <summary>Shows a message box owned by the window, with the default settings.</summary>
		public static DialogResult Show( IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton )
		{
			UltraMessageBoxInfo info = new UltraMessageBoxInfo( MessageBoxStyle.Default, owner, text, caption, buttons, icon, defaultButton, DefaultableBoolean.Default );
			return ShowDialog( info );
		}

		/// <summary>Shows a message box with OK only.</summary>
		public static DialogResult Show( IWin32Window owner, string text, string caption )
		{
			return Show( owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None );
		}

		private static DialogResult ShowDialog( UltraMessageBoxInfo info )
		{
			using ( MessageBoxDialog dialog = new MessageBoxDialog() )
			{
				dialog.InitializeDialog( info );
				return info.Owner != null ? dialog.ShowDialog( info.Owner ) : dialog.ShowDialog();
			}
		}

		/// <summary>
		/// Raises <see cref="HelpButtonClicked"/>.
		/// </summary>
		protected internal virtual void OnHelpButtonClicked()
		{
			EventHandler handler = this.HelpButtonClicked;

			if ( handler != null )
				handler( this, EventArgs.Empty );
		}

		/// <summary>
		/// Enlarges the size of a button to touch size when touch metrics are on for the box.
		/// </summary>
		internal Size AdjustForTouchMode( Size size, UltraMessageBoxInfo info )
		{
			if ( info == null || !info.TouchMetricsEnabledResolved )
				return size;

			Size touchSize = Touch.TouchUtilities.GetTouchElementSize( Touch.TouchElementSizes.InfrequentUse );
			return new Size( Math.Max( size.Width, touchSize.Width ), Math.Max( size.Height, touchSize.Height ) );
		}

		#endregion Showing
	}
}
