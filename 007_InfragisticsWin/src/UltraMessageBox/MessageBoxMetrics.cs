/*
 * Computes the layout sizes for a message box dialog. GenerateMetricsData must run first: it picks
 * the display screen, builds a short list of candidate dialog widths and a height limit from that
 * screen's working area, then creates and measures the buttons. It then calls GetDialogSize, which
 * measures the header, content, button and footer areas through CreateAreaInfo and
 * GenerateMessageBoxAreaInfosBasedOnWidth. The results are stored in areaInfoCache and
 * MessageBoxControl_Size, which the area info properties expose. MessageBoxButton maps a button
 * kind to its caption, its dialog result and a cached pixel size, and MessageBoxAreaInfo holds one
 * area's measured sizes.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Text;

using only = System.Runtime.CompilerServices.InternalsVisibleToAttribute;
using comp = System.ComponentModel;
using shared = Infragistics.Shared;
using winutil = Infragistics.Win.Utilities;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;

using Infragistics.Win.FormattedLinkLabel;

using System.Drawing.Design;
using System.Security.Permissions;
#endregion Using directives

namespace Infragistics.Win.UltraMessageBox
{
	#region MessageBoxMetrics Class

	/// <summary>
	/// Contains information about the various dimensions in UltraMessageBox.
	/// </summary>
	internal class MessageBoxMetrics : shared.DisposableObject
	{
		#region Constants

		// METRICS FOR THE MESSAGE BOX ELEMENTS
		//
		#region Message Box Metrics

		// Button Area
		internal const int ButtonArea_ButtonDistanceFromTop = 11;
		/// <summary>
		/// Added to each side of a button caption's measured width and height, so a 40x15 caption
		/// becomes 50x25 before the minimums are applied.
		/// </summary>
		internal const int ButtonArea_ButtonTextPadding = 5;
		/// <summary>
		/// ButtonSize never returns less than this width or the minimum height below, and returns
		/// exactly 89x26 while the caption is unmeasured.
		/// </summary>
		internal const int ButtonArea_MinimumButtonWidth = 89;
		internal const int ButtonArea_MinimumButtonHeight = 26;
		/// <summary>
		/// Side margins of the button row, used by GetMinWidthBasedOnButtons. Centered buttons get
		/// 10 on both sides; otherwise the aligned side gets 10 and the other side gets 44.
		/// </summary>
		internal const int ButtonArea_MinPixelsToAlignSideOfButtons = 10;
		internal const int ButtonArea_MinPixelsToNonAlignedSideOfButtons = 44;
		internal const int ButtonArea_MinPixelsToSideOfCenteredButtons = 10;
		/// <summary>
		/// Gap counted once per pair of neighbouring buttons, so three buttons add 16 pixels.
		/// </summary>
		internal const int ButtonArea_PixelsBetweenButtons = 8;

		// Content Area
		internal const int ContentArea_ChildElementHorizontalMargin = 15;
		/// <summary>
		/// Inset around the content's text and image. It is subtracted twice from the available
		/// width and height when measuring, and it is passed as the child margin when the area size
		/// is combined.
		/// </summary>
		internal const int ContentArea_ChildElementVerticalMargin = 25;

		// Dialog
		internal const int Dialog_DefaultWidthForMaxMinProperties = 0;

		// Footer Area
		internal const int FooterArea_ChildElementHorizontalMargin = 15;
		/// <summary>
		/// Footer and header insets play the same role for their areas as the content inset does
		/// for the content area.
		/// </summary>
		internal const int FooterArea_ChildElementVerticalMargin = 15;

		// Header Area
		internal const int HeaderArea_ChildElementHorizontalMargin = 15;
		internal const int HeaderArea_ChildElementVerticalMargin = 15;

		#endregion // Message Box Metrics

		/// <summary>
		/// These values are read once, when the type is initialized, from the system's fixed frame
		/// border size and caption height.
		/// </summary>
		internal static readonly int Dialog_FormBorderHeight = SystemInformation.FixedFrameBorderSize.Height;
		internal static readonly int Dialog_FormBorderWidth = SystemInformation.FixedFrameBorderSize.Width;
		internal static readonly int Dialog_FormCaptionHeight = SystemInformation.CaptionHeight;

		#endregion // Constants

		#region Variables

		/// <summary>
		/// Per-area measurements from the latest GetDialogSize call. The field is null until that
		/// call, so the area info properties return null before the first layout.
		/// </summary>
		private Dictionary<MessageBoxElement, MessageBoxAreaInfo> areaInfoCache;
		/// <summary>
		/// Created lazily by the Buttons getter. HasButtons reads this field directly, so checking
		/// it does not create the list.
		/// </summary>
		private List<MessageBoxButton> buttons = null;
		private UltraMessageBoxInfo messageBoxInfo = null;
		/// <summary>
		/// Starts as the primary screen, so the DisplayScreen getter only calls GetDialogScreen
		/// after ResetDisplayScreen has cleared this field.
		/// </summary>
		private Screen displayScreen = Screen.PrimaryScreen;

		// Dialog Metrics
		//
		internal int Dialog_MaximumHeight;
		/// <summary>
		/// GenerateMetricsData fills these widths in the order GetDialogSize tries them;
		/// GetDialogSize stops at the first width whose areas fit.
		/// </summary>
		internal List<int> Dialog_PossibleDialogWidth;
		internal Size Dialog_Size = Size.Empty;

		// General Metrics
		//
		internal readonly Size GeneralImagePadding;

		// Control Metrics
		//
		internal Size MessageBoxControl_Size = Size.Empty;

		#endregion // Variables

		#region GetScreenFromControlDelegate class

		/// <summary>
		/// Delegate for the GetScreenFromControl method.
		/// </summary>
		public delegate Screen GetScreenFromControlDelegate( Control control );

		#endregion // GetScreenFromControlDelegate class

		#region Constructor

		internal MessageBoxMetrics( UltraMessageBoxInfo messageBoxInfo )
		{
			this.messageBoxInfo = messageBoxInfo;
			// A capacity of four matches the most entries GenerateMetricsData can leave in this
			// list.
			this.Dialog_PossibleDialogWidth = new List<int>( 4 );
			// Gives 10 pixels horizontally and 1 vertically. Each value is subtracted twice per
			// axis from an area's available text size.
			this.GeneralImagePadding = new Size( 10, 1 );
		}

		#endregion // Constructor

		#region OnDispose

		/// <summary>
		/// Clean up our used objects.
		/// </summary>
		protected override void OnDispose()
		{			
			// Drops the references. Emptying the button list means any later read of Buttons gets
			// a fresh, empty list.
			this.messageBoxInfo = null;

			if ( null != this.buttons )
			{
				this.buttons.Clear();
				this.buttons = null;
			}
		}

		#endregion // OnDispose

		#region ButtonAreaInfo

		internal MessageBoxAreaInfo ButtonAreaInfo
		{
			// Returns null before the first layout, or for an area that was never measured, such
			// as an absent header or footer.
			get { return this.GetCachedAreaInfo( MessageBoxElement.ButtonArea ); }
		}

		#endregion // ButtonAreaInfo

		#region Buttons

		internal List<MessageBoxButton> Buttons
		{
			get
			{
				if ( null == this.buttons )
					this.buttons = new List<MessageBoxButton>();

				return this.buttons;
			}
		}

		#endregion // Buttons

		#region ContentAreaInfo

		internal MessageBoxAreaInfo ContentAreaInfo
		{
			get { return this.GetCachedAreaInfo( MessageBoxElement.ContentArea ); }
		}

		#endregion // ContentAreaInfo

		#region DisplayScreen

		internal Screen DisplayScreen
		{
			get
			{
				// Only reached after ResetDisplayScreen. This read then recomputes the screen from
				// the start position.
				if ( null == this.displayScreen )
					this.displayScreen = this.GetDialogScreen( this.MessageBoxInfo );

				return this.displayScreen;
			}
		}

		#endregion // DisplayScreen

		#region HasButtons

		internal bool HasButtons
		{
			// Returns false when the list was never created, without creating it.
			get { return null != this.buttons && this.buttons.Count > 0; }
		}

		#endregion // HasButtons

		#region HeaderAreaInfo

		internal MessageBoxAreaInfo HeaderAreaInfo
		{
			get { return this.GetCachedAreaInfo( MessageBoxElement.HeaderArea ); }
		}

		#endregion // HeaderAreaInfo

		#region FooterAreaInfo

		internal MessageBoxAreaInfo FooterAreaInfo
		{
			get { return this.GetCachedAreaInfo( MessageBoxElement.FooterArea ); }
		}

		#endregion // FooterAreaInfo
		
		#region MessageBoxInfo

		internal UltraMessageBoxInfo MessageBoxInfo
		{
			get { return this.messageBoxInfo; }
		}

		#endregion // MessageBoxInfo
		
		#region CalculateTotalSize

		/// <summary>
		/// Areas stack vertically, so their heights add up while the width is that of the widest
		/// area. For example, areas of 300x40, 250x120 and 303x47 give 303x207.
		/// </summary>
		private Size CalculateTotalSize( Dictionary<MessageBoxElement, MessageBoxAreaInfo> cache )
		{
			int height = 0;
			int width = 0;

			foreach ( MessageBoxAreaInfo info in cache.Values )
			{
				height += info.minSizeOfArea.Height;
				width = Math.Max( width, info.minSizeOfArea.Width );
			}

			return new Size( width, height );
		}

		#endregion // CalculateTotalSize

		#region CreateAreaInfo

		/// <summary>
		/// Measures one area for a given preferred size. It picks the area's text, parsed formatted
		/// text, margin and mnemonic setting, measures the image and the text, and then combines
		/// them with GeneralImagePadding and the margin into minSizeOfArea. The button area skips
		/// all measuring and is sized from the buttons alone.
		/// </summary>
		private MessageBoxAreaInfo CreateAreaInfo( Size preferredSize, AppearanceData appearance, MessageBoxElement area )
		{
			Control control = this.messageBoxInfo.MessageBoxControl;
			UltraMessageBoxInfo info = this.MessageBoxInfo;

			MessageBoxAreaInfo areaInfo = new MessageBoxAreaInfo();

			string text = string.Empty;
			string textFormatted = string.Empty;
			ParsedFormattedTextValue parsedFormattedText = null;
			Size childElementMargine = Size.Empty;
			ScaleImage scaleImage = ScaleImage.Never;
			bool useMnemonic = false;

			// Header text is measured without mnemonic handling, while content and footer text use
			// it. Images are not scaled for any of these areas.
			switch ( area )
			{
				case MessageBoxElement.HeaderArea:
					text = info.Header;
					textFormatted = info.HeaderFormatted;
					parsedFormattedText = info.HeaderParsed;
					childElementMargine = new Size( MessageBoxMetrics.HeaderArea_ChildElementHorizontalMargin,
						MessageBoxMetrics.HeaderArea_ChildElementVerticalMargin );
					scaleImage = ScaleImage.Never;
					useMnemonic = false;
					break;
				case MessageBoxElement.ContentArea:
					text = info.Text;
					textFormatted = info.TextFormatted;
					parsedFormattedText = info.TextParsed;
					childElementMargine = new Size( MessageBoxMetrics.ContentArea_ChildElementHorizontalMargin,
						MessageBoxMetrics.ContentArea_ChildElementVerticalMargin );
					scaleImage = ScaleImage.Never;
					useMnemonic = true;
					break;
				case MessageBoxElement.FooterArea:
					text = info.Footer;
					textFormatted = info.FooterFormatted;
					parsedFormattedText = info.FooterParsed;
					childElementMargine = new Size( MessageBoxMetrics.FooterArea_ChildElementHorizontalMargin,
						MessageBoxMetrics.FooterArea_ChildElementVerticalMargin );
					scaleImage = ScaleImage.Never;
					useMnemonic = true;
					break;
				case MessageBoxElement.ButtonArea:					
					// Width is the button row's minimum. Height is the first button's height plus
					// 11 above and below, less one: 26 + 22 - 1 = 47. With no buttons the height
					// is 0, and otherwise the height follows the first button only.
					areaInfo.minSizeOfArea = new Size( this.GetMinWidthBasedOnButtons(), this.HasButtons
						? this.Buttons[0].ButtonSize.Height + MessageBoxMetrics.ButtonArea_ButtonDistanceFromTop * 2 - 1
						: 0 );
					return areaInfo;
			}
			
			// Only an image set on the resolved appearance counts; without one, imageSize stays
			// empty.
			if ( appearance.HasPropertyBeenSet( AppearancePropFlags.Image ) )
			{
				Image image = appearance.GetImage( null );

				if ( null != image )
					areaInfo.imageSize = ImageAndTextUIElement.CalculateImageSize( image, scaleImage, image.Size, false );
			}

			// Text gets the preferred size minus padding on both sides and minus the image width.
			// For example, a preferred width of 470 with a 32-pixel image leaves 470 - 20 - 32 =
			// 418, and the height shrinks by 2.
			Size availableSize = new Size( preferredSize.Width - (GeneralImagePadding.Width * 2) - areaInfo.imageSize.Width, preferredSize.Height - (GeneralImagePadding.Height * 2) );

			// CalculateTextSize method sets negative sizes to 1, so set the size to empty if any of the sizes is negative.
			// 
			if ( availableSize.Width < 0 || availableSize.Height < 0 )
				availableSize = Size.Empty;

			// A parsed formatted value switches to formatted-text measuring. It also marks the
			// area so the matching combine step is used below.
			if ( null != parsedFormattedText )
			{
				areaInfo.textSize = ImageAndFormattedTextUIElement.CalculateTextSize( parsedFormattedText, control,
					ref appearance, useMnemonic, availableSize );

				areaInfo.isFormatted = true;
			}
			else
			{
				// With a zero or negative preferred width, mnemonic handling is turned off for
				// plain text. The first pass in GetDialogSize passes a width of 0, so it hits this
				// case.
				if ( preferredSize.Width <= 0 )
					useMnemonic = false;

				// GDI-compatible measuring is used when the manager asks for GDI, or when it asks
				// for the default and GDI+ text rendering is off. With no manager, the default
				// mode applies.
				TextRenderingMode textRenderingMode = (null != this.messageBoxInfo.Manager) ? this.messageBoxInfo.Manager.TextRenderingMode : TextRenderingMode.Default;
				GdiDrawStringFlags drawStringFlags = (textRenderingMode == TextRenderingMode.GDI || ( textRenderingMode == TextRenderingMode.Default && !DrawUtility.UseGDIPlusTextRendering ) ) 
					? GdiDrawStringFlags.UseGdiCompatibleMode : GdiDrawStringFlags.UseGdiPlusMode;

				Graphics graphics = null;
				Font defaultFont = control.Font;
				try 
				{
					graphics = DrawUtility.GetCachedGraphics( control );

					// DrawUtility.GetCachedGraphics can return null.. in Vista (.net 3.5) this can be a 
					// problem when we run on a 64-bit machine and call a 32 bit WPF control in this 
					// library
					//
					if ( null == graphics )
					{
						areaInfo.textSize = Size.Empty;
					}
					else
					{
						areaInfo.textSize = ImageAndTextUIElement.CalculateTextSize( text, HotkeyPrefix.None,
							false, graphics, defaultFont, ref appearance, null, useMnemonic, drawStringFlags, availableSize );
					}
				}
				finally
				{
					// Releasing the graphics in finally returns it to the cache even when
					// measuring throws.
					if ( null != graphics )
						DrawUtility.ReleaseCachedGraphics( graphics );
				}
			}
			
			// Formatted and plain areas use separate combine helpers, given the same image, text,
			// padding and margin, with no border and middle-left alignment.
			if ( areaInfo.isFormatted )
			{
				areaInfo.minSizeOfArea = ImageAndFormattedTextUIElement.CalculateImageAndTextSize( areaInfo.imageSize, areaInfo.textSize, this.GeneralImagePadding, Size.Empty,
					childElementMargine, UIElementBorderStyle.None, System.Windows.Forms.Border3DSide.All, ContentAlignment.MiddleLeft );
			}
			else
			{
				areaInfo.minSizeOfArea = ImageAndTextUIElement.CalculateImageAndTextSize( areaInfo.imageSize, areaInfo.textSize, this.GeneralImagePadding, Size.Empty,
					childElementMargine, false, UIElementBorderStyle.None, System.Windows.Forms.Border3DSide.All, ContentAlignment.MiddleLeft );
			}

			return areaInfo;
		}

		#endregion // CreateAreaInfo

		#region GenerateMessageBoxAreaInfosBasedOnWidth

		/// <summary>
		/// Measures every present area at one dialog width. Content and button areas are always
		/// included; header and footer only when present. Each area's preferred size is the width
		/// and height budget minus twice that area's own margins.
		/// </summary>
		private Dictionary<MessageBoxElement, MessageBoxAreaInfo> GenerateMessageBoxAreaInfosBasedOnWidth( int width,
			ref AppearanceData headerAppearance, ref AppearanceData contentAppearance, ref AppearanceData buttonAreaAppearance,
			ref AppearanceData footerAppearance )
		{
			// we need to subtract out the border height since the form on calculates the height
			// of the buttonarea and then calculates the height of the rest of the UI
			int maxBoundForContentHeight = this.Dialog_MaximumHeight - (Dialog_FormCaptionHeight + Dialog_FormBorderHeight);
			Dictionary<MessageBoxElement, MessageBoxAreaInfo> cache = new Dictionary<MessageBoxElement, MessageBoxAreaInfo>();
			UltraMessageBoxInfo info = this.MessageBoxInfo;

			if ( info.HasHeader ) 
			{
				cache[ MessageBoxElement.HeaderArea ] = this.CreateAreaInfo(new Size(width - (MessageBoxMetrics.HeaderArea_ChildElementHorizontalMargin * 2), maxBoundForContentHeight - (MessageBoxMetrics.HeaderArea_ChildElementVerticalMargin * 2) ), 
					headerAppearance, MessageBoxElement.HeaderArea);
			}

			cache[ MessageBoxElement.ContentArea ] = this.CreateAreaInfo( new Size( width - (MessageBoxMetrics.ContentArea_ChildElementHorizontalMargin*2), maxBoundForContentHeight - (MessageBoxMetrics.ContentArea_ChildElementVerticalMargin*2) ),
				contentAppearance, MessageBoxElement.ContentArea );

			// The button area's preferred size is computed like the others, but CreateAreaInfo
			// sizes that area from the buttons only and ignores it.
			cache[ MessageBoxElement.ButtonArea ] = this.CreateAreaInfo( new Size( width - (MessageBoxMetrics.ButtonArea_MinPixelsToNonAlignedSideOfButtons*2), maxBoundForContentHeight - (MessageBoxMetrics.ButtonArea_ButtonDistanceFromTop*2) ),
				buttonAreaAppearance, MessageBoxElement.ButtonArea );

			if ( info.HasFooter ) 
			{
				cache[ MessageBoxElement.FooterArea ] = this.CreateAreaInfo( new Size( width - (MessageBoxMetrics.FooterArea_ChildElementHorizontalMargin * 2), maxBoundForContentHeight - (MessageBoxMetrics.FooterArea_ChildElementVerticalMargin * 2) ),
					footerAppearance, MessageBoxElement.FooterArea);
			}
			
			return cache;
		}

		#endregion // GenerateMessageBoxAreaInfosBasedOnWidth

		#region GetCachedAreaInfo

		/// <summary>
		/// The lookup tolerates a missing cache or a missing key and returns null in both cases.
		/// </summary>
		private MessageBoxAreaInfo GetCachedAreaInfo( MessageBoxElement key )
		{
			if ( null == this.areaInfoCache || !this.areaInfoCache.ContainsKey( key ) )
				return null;

			return this.areaInfoCache[key];
		}

		#endregion // GetCachedAreaInfo

		#region ResetDisplayScreen

		internal void ResetDisplayScreen()
		{
			this.displayScreen = null;
		}

		#endregion // ResetDisplayScreen
		
		#region GetMinWidthBasedOnCaption

		/// <summary>
		/// Width the title bar needs: the caption text in the system caption font, the themed close
		/// button, both frame borders and 10 more. For example, a 200-pixel caption, a 30-pixel
		/// button and 3-pixel borders give 246.
		/// </summary>
		private int GetMinWidthBasedOnCaption()
		{
			// Calculate the size of the string which represents the caption.
			// 
			int minWidth = this.GetTextSize( this.messageBoxInfo.Caption, SystemFonts.CaptionFont ).Width;

			// Add the space the Close Button will need in the UI.
			// 
			minWidth += XPThemes.Window.GetCaptionButtonSize( ThemedWindow.SystemButtonType.Close, false ).Width;

			// Add padding.  This is the width of the border around the button since the UI is 
			// painted inside the NC Area.
			// 
			minWidth += Dialog_FormBorderWidth * 2 + 10;
			
			return minWidth;
		}

		#endregion // GetMinWidthBasedOnCaption

		#region GetScreenFromControl

		private Screen GetScreenFromControl( Control control )
		{
			// Reading Handle needs the control's own thread, which is why GetDialogScreen routes
			// this call through Invoke when that is required.
			IntPtr handle = control.Handle;
			return Screen.FromHandle( handle );
		}

		#endregion // GetScreenFromControl

		#region GetDialogScreen

		/// <summary>
		/// Picks the monitor the dialog appears on from the resolved start position. It falls back
		/// to the primary screen whenever no case produces one.
		/// </summary>
		internal Screen GetDialogScreen( UltraMessageBoxInfo info )
		{
			Screen screen = null;
			// The start position is read from this instance's info, while the owner is read from
			// the argument.
			DialogStartPosition pos = this.messageBoxInfo.StartPositionResolved;
			switch ( pos )
			{
				case DialogStartPosition.CenterOwnerForm:
				case DialogStartPosition.CenterOwnerScreen:
					// Owner-centred positions use the owner's screen. Without an owner, they use
					// the active form's screen, but only once that form's handle exists.
					if ( null != info.Owner )
						screen = Screen.FromHandle( info.Owner.Handle );

					if ( null == screen )
					{
						Form form = Utilities.ActiveForm;
						if ( null != form && form.IsHandleCreated )
						{
							if ( form.InvokeRequired )
							{
								object[] args = new object[] { form };
								// Invoke runs GetScreenFromControl on the form's thread, and its
								// Screen result is cast back here.
								screen = form.Invoke( new GetScreenFromControlDelegate( this.GetScreenFromControl ), args ) as Screen;
							}
							else
								screen = GetScreenFromControl( form );
						}
					}
					break;
				case DialogStartPosition.CenterActiveScreen:
					{
						// Uses the screen of the foreground window, which need not belong to this
						// application.
						IntPtr foregroundWindow = NativeWindowMethods.GetForegroundWindow();
						screen = Screen.FromHandle( foregroundWindow );
						break;
					}
				case DialogStartPosition.CenterPrimaryScreen:
					screen = Utilities.GetPrimaryScreen();
					break;
				case DialogStartPosition.Manual:
					// Manual placement uses the screen that contains StartLocation.
					screen = Utilities.ScreenFromPoint( this.messageBoxInfo.StartLocation );
					break;
				case DialogStartPosition.WindowsDefaultLocation:
					screen = Utilities.GetPrimaryScreen();
					break;
			}

			// Final fallback, for a position with no case or any branch that left the screen null.
			if ( null == screen )
				screen = Utilities.GetPrimaryScreen();

			return screen;
		}

		#endregion // GetDialogScreen

		#region GetTextSize

		/// <summary>
		/// Measures with a cached graphics of the message box control and returns an empty size
		/// when there is no info or control. The graphics is released in finally.
		/// </summary>
		private Size GetTextSize( string text, Font font )
		{
			Size size = Size.Empty;
			
			if ( null != this.MessageBoxInfo && null != this.MessageBoxInfo.MessageBoxControl )
			{
				Graphics graphics = null;
				try
				{
					graphics = DrawUtility.GetCachedGraphics( this.MessageBoxInfo.MessageBoxControl );
					size = DrawUtility.MeasureString( graphics, text, font ).ToSize( );
				}
				finally
				{
					DrawUtility.ReleaseCachedGraphics( graphics );
				}
			}

			return size;
		}

		/// <summary>
		/// Builds a font from the appearance's font data over the control's font when such data
		/// exists, and otherwise uses defaultFont. The built font is disposed after measuring,
		/// since only the size is kept.
		/// </summary>
		internal Size GetTextSize( string text, AppearanceData appearance, Font defaultFont )
		{
			Font font = null;

			if ( appearance.HasFontData )
				font = appearance.CreateFont( this.MessageBoxInfo.MessageBoxControl.Font );

			Size size = GetTextSize( text, null != font ? font : defaultFont );

			if ( null != font )
				font.Dispose( );

			return size;
		}

		#endregion // GetTextSize

		#region CreateButtons

		/// <summary>
		/// Rebuilds the list in display order. OK gives OK; OKCancel gives OK and Cancel;
		/// RetryCancel gives Retry and Cancel; YesNo gives Yes and No; YesNoCancel gives Yes, No
		/// and Cancel; AbortRetryIgnore gives Abort, Retry and Ignore. Help is appended last only
		/// when displayHelp is True, not Default.
		/// </summary>
		internal void CreateButtons( MessageBoxButtons messageBoxButtons, DefaultableBoolean displayHelp )
		{
			// Clearing first stops repeated calls from piling up buttons.
			if ( this.HasButtons )
				buttons.Clear();

			if ( MessageBoxButtons.OK == messageBoxButtons || MessageBoxButtons.OKCancel == messageBoxButtons )
			{
				this.Buttons.Add( new MessageBoxButton( MessageBoxButtonType.OK, this.messageBoxInfo ) );
			}

			if ( MessageBoxButtons.RetryCancel == messageBoxButtons )
			{
				this.Buttons.Add( new MessageBoxButton( MessageBoxButtonType.RETRY, this.messageBoxInfo ) );
			}

			if ( MessageBoxButtons.YesNo == messageBoxButtons || MessageBoxButtons.YesNoCancel == messageBoxButtons )
			{
				this.Buttons.Add( new MessageBoxButton( MessageBoxButtonType.YES, this.messageBoxInfo ) );
				this.Buttons.Add( new MessageBoxButton( MessageBoxButtonType.NO, this.messageBoxInfo ) );
			}

			if ( MessageBoxButtons.OKCancel == messageBoxButtons
				||   MessageBoxButtons.RetryCancel == messageBoxButtons
				||   MessageBoxButtons.YesNoCancel == messageBoxButtons )
			{
				this.Buttons.Add( new MessageBoxButton( MessageBoxButtonType.CANCEL, this.messageBoxInfo ) );
			}

			if ( MessageBoxButtons.AbortRetryIgnore == messageBoxButtons )
			{
				this.Buttons.Add( new MessageBoxButton( MessageBoxButtonType.ABORT, this.messageBoxInfo ) );
				this.Buttons.Add( new MessageBoxButton( MessageBoxButtonType.RETRY, this.messageBoxInfo ) );
				this.Buttons.Add( new MessageBoxButton( MessageBoxButtonType.IGNORE, this.messageBoxInfo ) );
			}

			if ( displayHelp == DefaultableBoolean.True )
			{
				this.Buttons.Add(new MessageBoxButton(MessageBoxButtonType.HELP, this.messageBoxInfo));
			}
		}

		#endregion // CreateButtons

		#region GenerateMetricsData

		/// <summary>
		/// Must run before any layout. It resolves the screen, builds the candidate widths and the
		/// height limit, creates and measures the buttons, and finally stores the dialog size
		/// computed by GetDialogSize.
		/// </summary>
		internal void GenerateMetricsData()
		{
			UltraMessageBoxInfo info = this.MessageBoxInfo;
			Screen screen = this.DisplayScreen;

			// Both side borders are subtracted from every candidate width.
			int borderedEdge = MessageBoxMetrics.Dialog_FormBorderWidth * 2;

			this.Dialog_PossibleDialogWidth.Clear();

			// On Vista, a fixed width is added ahead of the screen-proportional candidates.
			if ( Utilities.IsVista )
				this.Dialog_PossibleDialogWidth.Add( 470 + 12 - borderedEdge );
			
			// For example, a 1600-pixel working area with 3-pixel borders gives candidates of
			// 1002, 1194 and 1402.
			this.Dialog_PossibleDialogWidth.Add( (int)(screen.WorkingArea.Width * 0.63) - borderedEdge );
			this.Dialog_PossibleDialogWidth.Add( (int)(screen.WorkingArea.Width * 0.75) - borderedEdge  );
			this.Dialog_PossibleDialogWidth.Add( (int)(screen.WorkingArea.Width * 0.88) - borderedEdge  );

			int maxDialogHeight = screen.WorkingArea.Height;
			// The whole working-area height is the height budget for the areas.
			this.Dialog_MaximumHeight = maxDialogHeight;

			// For example, a MaximumWidthResolved of 1200 gives 1194. Candidates at or above it
			// (1194 and 1402) are removed and 1194 is appended, leaving 1002 and 1194. Zero or
			// less means no limit. Walking backwards keeps RemoveAt from shifting entries not yet
			// visited.
			int maxWidth = info.MaximumWidthResolved - borderedEdge;

			if (maxWidth > 0)
			{
				bool hasAdjustedSize = false;

				for (int i = this.Dialog_PossibleDialogWidth.Count - 1; i >= 0; i--)
				{
					if (this.Dialog_PossibleDialogWidth[i] >= maxWidth)
					{
						this.Dialog_PossibleDialogWidth.RemoveAt(i);
						hasAdjustedSize = true;
					}
				}

				if ( hasAdjustedSize )
					this.Dialog_PossibleDialogWidth.Add(maxWidth);
			}

			// For example, a minimum of 1100 removes 1002 and inserts 1100 at the front, leaving
			// 1100 and 1194. Each removal pass adds one entry back, so the list never ends up
			// empty, and GetDialogSize relies on that when it reads entry 0.
			int minWidth = info.MinimumWidthResolved;

			if (minWidth > 0)
			{
				bool hasAdjustedSize = false;

				for (int i = this.Dialog_PossibleDialogWidth.Count - 1; i >= 0; i--)
				{
					if (this.Dialog_PossibleDialogWidth[i] <= minWidth)
					{
						this.Dialog_PossibleDialogWidth.RemoveAt(i);
						hasAdjustedSize = true;
					}
				}

				if ( hasAdjustedSize )
					this.Dialog_PossibleDialogWidth.Insert(0, minWidth);
			}

			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
			
			Control ctl = this.messageBoxInfo.MessageBoxControl;
			Font ctlFont = ctl.Font;
			Font tempFont = null;

			// Buttons are created before the font is resolved so that every new button is measured
			// in the loop below.
			this.CreateButtons( info.Buttons, info.ShowHelpButtonResolved );

			// Only font data is resolved. One font serves all buttons and is disposed once they
			// are measured.
			this.MessageBoxInfo.ResolveButtonAppearance( ref appData, ref requestedProps, true );

			if ( appData.HasFontData )
				tempFont = appData.CreateFont( this.MessageBoxInfo.MessageBoxControl.Font );

			foreach (MessageBoxButton button in this.Buttons)
			{
				Size size = this.GetTextSize( button.Text, null != tempFont ? tempFont : ctlFont );

				// ButtonSize caches its value on the first read after a non-empty text size is
				// set, so this call must come before that read.
				button.SetTextSize( size );
			}

			if ( null != tempFont )
			{
				tempFont.Dispose();
				tempFont = null;
			}
			
			// Calculate the Dialog Size
			// 
			this.Dialog_Size = this.GetDialogSize(); 
		}

		#endregion // GenerateMetricsData

		#region GetDialogSize

		/// <summary>
		/// Chooses the dialog client size. It resolves render appearances for each present area and
		/// takes a width floor from the caption and the button row. It then measures every area
		/// with no width constraint. Only when that result is wider than the first candidate width
		/// does it retry the candidate widths until the stacked areas fit. The per-area results end
		/// up in areaInfoCache.
		/// </summary>
		internal Size GetDialogSize()
		{
			UltraMessageBoxInfo info = this.MessageBoxInfo;

			AppearanceData headerAppearance = new AppearanceData( );
			AppearanceData contentAppearance = new AppearanceData( );
			AppearanceData buttonAreaAppearance = new AppearanceData( );
			AppearanceData footerAppearance = new AppearanceData( );

			AppearancePropFlags requiredProps = AppearancePropFlags.AllRender;

			if (info.HasHeader) 
			{
				info.ResolveHeaderAppearance( ref headerAppearance, ref requiredProps, true );
			}

			// requiredProps is reset before each resolve, because each call receives it by ref.
			requiredProps = AppearancePropFlags.AllRender;
			info.ResolveContentAreaAppearance( ref contentAppearance, ref requiredProps, true );

			requiredProps = AppearancePropFlags.AllRender;
			info.ResolveButtonAreaAppearance( ref buttonAreaAppearance, ref requiredProps, true );
			
			if (info.HasFooter) 
			{
				requiredProps = AppearancePropFlags.AllRender;
				info.ResolveFooterAppearance( ref footerAppearance, ref requiredProps, true );
			}

			int height = 0;
			int width = 0;
			int headerWidth = 0;
			
			// First Calculate the minimum width of the Dialog which can contain the caption
			// and controlbox buttons, and the minimum width that can contain all buttons

			// Each UI element should be as least wide enough to show the button area for the above reasons
			int minWidth = this.GetMinWidthBasedOnCaption();
			// The button floor also includes twice the standard border width.
			int minButtonAreaWidth = this.GetMinWidthBasedOnButtons() + (SystemInformation.BorderSize.Width*2);

			width = Math.Max(minWidth, minButtonAreaWidth);

			// A width of 0 makes every area's preferred width negative. CreateAreaInfo therefore
			// measures with an empty available size and turns mnemonics off for plain text.
			Dictionary<MessageBoxElement, MessageBoxAreaInfo> cache = this.GenerateMessageBoxAreaInfosBasedOnWidth(0,
				ref headerAppearance, 
				ref contentAppearance, 
				ref buttonAreaAppearance, 
				ref footerAppearance );			

			// Determine the minimum size given the amount of text that needs to be displayed
			foreach (MessageBoxAreaInfo areaInfo in cache.Values) 
			{
				width = Math.Max(width, areaInfo.minSizeOfArea.Width);
				height = height + areaInfo.minSizeOfArea.Height;
			}

			// Calculate the minWidth of the huge text that will consume width
			if (cache.ContainsKey(MessageBoxElement.HeaderArea))
			{
				// The header's width is used below to skip candidates narrower than the header,
				// except for the last candidate.
				headerWidth = cache[ MessageBoxElement.HeaderArea ].minSizeOfArea.Width;
			}			

			// Set the width parameter now to what was UserSet, if it's not smaller
			width = Math.Max(width, info.MinimumWidthResolved);

			// Only loop and do this calculation if we need too.. if we don't it's
			// faster to skip this anyway
			if (width > this.Dialog_PossibleDialogWidth[0]) 
			{
				// Iterate through the possible width adjustments, if given that width
				// we have too much total area, we go ahead and loop through the rest of the 
				// possible sizes		
				for (int i = 0; i < this.Dialog_PossibleDialogWidth.Count; i++) 
				{
					// For example, with candidates 1002, 1194 and 1402 and a header width of 1100,
					// 1002 is skipped and 1194 is tried. If the areas at 1194 exceed the height
					// budget or are wider than 1194, 1402 is tried. The last candidate is kept
					// even if it still does not fit.
					if (!(i < (this.Dialog_PossibleDialogWidth.Count -1) && headerWidth > this.Dialog_PossibleDialogWidth[i])) 
					{
						width = this.Dialog_PossibleDialogWidth[i];

						cache = this.GenerateMessageBoxAreaInfosBasedOnWidth(width, 
							ref headerAppearance, 
							ref contentAppearance, 
							ref buttonAreaAppearance, 
							ref footerAppearance );			
					
						Size totalSize = this.CalculateTotalSize(cache);
						height = totalSize.Height;

						// The loop stops at the first width where the stacked height fits the
						// budget and no area is wider than the dialog.
						if (totalSize.Height <= this.Dialog_MaximumHeight && totalSize.Width <= width) 
							break;
					}
				}
			}

			// Ensure that our maximum height is not exceeded
			height = Math.Min(height, this.Dialog_MaximumHeight);

			// The cache kept is whichever was built last, from either the unconstrained pass or
			// the last candidate tried. The height was clipped to the budget just above.
			this.areaInfoCache = cache;
			this.MessageBoxControl_Size = new Size(width, height);

			return this.MessageBoxControl_Size;
		}

		#endregion // GetDialogSize

		#region GetMinimumButtonWidth

		/// <summary>
		/// Minimum row width: side margins plus every button's width plus the gaps between them.
		/// Three 89-wide buttons give 20 + 267 + 16 = 303 when centered, or 54 + 267 + 16 = 337
		/// when aligned left or right. With no buttons the gap term is -8.
		/// </summary>
		internal int GetMinWidthBasedOnButtons()
		{
			// First we set the initial width to 
			// have a 10 pixel distance on all sides

			int totalSize = 0;

			if ( this.MessageBoxInfo.ButtonAlignmentResolved == HAlign.Center )
			{
				totalSize = MessageBoxMetrics.ButtonArea_MinPixelsToSideOfCenteredButtons * 2;
			}
			else
			{
				totalSize = MessageBoxMetrics.ButtonArea_MinPixelsToNonAlignedSideOfButtons + MessageBoxMetrics.ButtonArea_MinPixelsToAlignSideOfButtons;
			}

			// We need to determine the total size of all buttons
			for (int i = 0; i < this.Buttons.Count; i++ )
			{
				totalSize += this.Buttons[i].ButtonSize.Width;
			}

			// Now, let's add in the padding between buttons.. this factors in % chance
			// that the button min width will init a grow, but it presumes left or right button
			// alignment

			totalSize += MessageBoxMetrics.ButtonArea_PixelsBetweenButtons * (this.Buttons.Count - 1);

			return totalSize;
		}

		#endregion // GetMinimumButtonWidth

	}

	#endregion // MessageBoxMetrics Class

	#region MessageBoxButton Class

	/// <summary>
	/// Holds one button's kind and caption, its measured text size and its size, which is cached
	/// once computed.
	/// </summary>
	internal class MessageBoxButton : shared.DisposableObject
	{		
		#region Variables

		/// <summary>
		/// Operating-system captions shared by all buttons and loaded on first use through
		/// CommandButtonSystemStrings.
		/// </summary>
		private static System.Collections.Generic.Dictionary<MessageBoxButtonType, string> commandButtonSystemStrings;
		private System.Windows.Forms.AccessibleObject accessibleObjectInstance;
		private UltraMessageBoxInfo messageBoxInfo = null;
		private Size buttonSize = Size.Empty;
		private string text = string.Empty;
		private Size textSize = Size.Empty;
		private MessageBoxButtonType type = MessageBoxButtonType.OK;

		#endregion // Variables

		#region Constructor

		internal MessageBoxButton( MessageBoxButtonType type,
			UltraMessageBoxInfo info )
		{
			this.type = type;
			this.text = MessageBoxButton.GetButtonText(type);
			this.messageBoxInfo = info;
		}

		#endregion // Constructor

		#region OnDispose

		protected override void OnDispose()
		{
			if ( null != this.accessibleObjectInstance )
			{
				this.accessibleObjectInstance = null;
			}
		}

		#endregion // OnDispose

		#region CommandButtonSystemStrings

		private static Dictionary<MessageBoxButtonType, string> CommandButtonSystemStrings
		{
			get
			{
				if (commandButtonSystemStrings == null)
				{
					commandButtonSystemStrings = RetrieveOSButtonStringsDictionary();
				}

				return commandButtonSystemStrings;
			}
		}

		#endregion // CommandButtonSystemStrings

		#region AccessibleObject

		internal AccessibleObject AccessibleObjectInstance
		{
			get { return this.accessibleObjectInstance; }
			set { this.accessibleObjectInstance = value; }
		}

		#endregion // AccessibleObject
		
		#region ButtonSize

		internal Size ButtonSize
		{
			get
			{
				if ( !this.buttonSize.IsEmpty )
					return this.buttonSize;

				// An unmeasured button reports the minimum size without caching it, so a later
				// SetTextSize still takes effect.
				if ( this.textSize.IsEmpty )
					return new Size( MessageBoxMetrics.ButtonArea_MinimumButtonWidth, MessageBoxMetrics.ButtonArea_MinimumButtonHeight );

				// For example, a 40x15 caption gives max(50, 89) by max(25, 26), which is 89x26,
				// while a 100x20 caption gives 110x30. When there is a manager, the result then
				// goes through its touch-mode adjustment before being cached.
				int width = Math.Max( this.textSize.Width + MessageBoxMetrics.ButtonArea_ButtonTextPadding*2, MessageBoxMetrics.ButtonArea_MinimumButtonWidth );
				int height = Math.Max( this.textSize.Height + MessageBoxMetrics.ButtonArea_ButtonTextPadding*2, MessageBoxMetrics.ButtonArea_MinimumButtonHeight );

				// Cache the size of the element to avoid changing the width of the button
				this.buttonSize = new Size( width, height );

				this.buttonSize = null != this.messageBoxInfo && this.messageBoxInfo.HasManager
					? this.messageBoxInfo.Manager.AdjustForTouchMode( this.buttonSize, this.messageBoxInfo )
					: this.buttonSize;
				
				return this.buttonSize;
			}
		}

		#endregion // ButtonSize

		#region Text

		internal string Text
		{
			get { return this.text; }
		}

		#endregion // Text

		#region Type

		internal MessageBoxButtonType Type
		{
			get { return this.type; }
		}

		#endregion // Type
		
		#region DialogResultFromButtonType

		/// <summary>
		/// HELP and any unlisted type map to None.
		/// </summary>
		internal static DialogResult DialogResultFromButtonType( MessageBoxButtonType type )
		{
			switch (type)
			{
				case MessageBoxButtonType.OK:
					return DialogResult.OK;
				case MessageBoxButtonType.CANCEL:
					return DialogResult.Cancel;
				case MessageBoxButtonType.ABORT:
					return DialogResult.Abort;
				case MessageBoxButtonType.RETRY:
					return DialogResult.Retry;
				case MessageBoxButtonType.IGNORE:
					return DialogResult.Ignore;
				case MessageBoxButtonType.YES:
					return DialogResult.Yes;
				case MessageBoxButtonType.NO:
					return DialogResult.No;
				case MessageBoxButtonType.HELP:
				default:
					return DialogResult.None;
			}
		}

		#endregion // DialogResultFromButtonType

		#region GetButtonText

		/// <summary>
		/// Takes the localized resource string first. It falls back to the operating-system caption
		/// when that string is null or empty, and strips mnemonic markers when asked.
		/// </summary>
		internal static string GetButtonText( MessageBoxButtonType buttonType, bool stripMnemonics )
		{
			string text = string.Empty;
			
			switch (buttonType)
			{
				case MessageBoxButtonType.OK:
					text = shared.SR.GetString("MessageBoxButtonOK");
					break;
				case MessageBoxButtonType.CANCEL:
					text = shared.SR.GetString("MessageBoxButtonCancel");
					break;
				case MessageBoxButtonType.YES:
					text = shared.SR.GetString("MessageBoxButtonYes");
					break;
				case MessageBoxButtonType.NO:
					text = shared.SR.GetString("MessageBoxButtonNo");
					break;
				case MessageBoxButtonType.ABORT:
					text = shared.SR.GetString("MessageBoxButtonAbort");
					break;
				case MessageBoxButtonType.RETRY:
					text = shared.SR.GetString("MessageBoxButtonRetry");
					break;
				case MessageBoxButtonType.IGNORE:
					text = shared.SR.GetString("MessageBoxButtonIgnore");
					break;
				case MessageBoxButtonType.HELP:
					text = shared.SR.GetString("MessageBoxButtonHelp");
					break;
			}

			if (text == null || text.Length == 0)
			{
				text = MessageBoxButton.CommandButtonSystemStrings[buttonType];
			}

			if ( stripMnemonics )
				text = winutil.StripMnemonics( text );

			return text;
		}

		private static string GetButtonText( MessageBoxButtonType buttonType )
		{
			return MessageBoxButton.GetButtonText( buttonType, false );
		}
		#endregion // GetButtonText

		#region RetrieveOSButtonStringsDictionary

		/// <summary>
		/// Loads captions from User32 using each enum value's number as the string resource id,
		/// reusing one 256-character buffer. If anything throws, every entry is overwritten with
		/// the enum member's name.
		/// </summary>
		private static Dictionary<MessageBoxButtonType, string> RetrieveOSButtonStringsDictionary()
		{
			Dictionary<MessageBoxButtonType, string> strings = new Dictionary<MessageBoxButtonType, string>();
		
			try
			{
				StringBuilder stringBuilder = new StringBuilder(0x100);
				IntPtr moduleHandle = NativeWindowMethods.LoadLibraryApi(Environment.SystemDirectory + @"\User32.dll");

				foreach (MessageBoxButtonType button in Enum.GetValues( typeof( MessageBoxButtonType ) ) )
				{					
					NativeWindowMethods.LoadStringApi( moduleHandle, (uint)button, stringBuilder, stringBuilder.Capacity);

					strings[ button ] = stringBuilder.ToString();
				}
			}
			catch
			{
				foreach ( MessageBoxButtonType button in Enum.GetValues( typeof( MessageBoxButtonType ) ) )
				{
					strings[ button ] = Enum.GetName( typeof( MessageBoxButtonType ), button );
				}
			}
				
			return strings;
		}

		#endregion // RetrieveOSButtonStringsDictionary

		#region SetTextSize

		/// <summary>
		/// Called by GenerateMetricsData. It only affects the size if it runs before ButtonSize is
		/// first read with a non-empty text size.
		/// </summary>
		internal void SetTextSize( Size size )
		{
			this.textSize = size;
		}

		#endregion // SetTextSize
	}

	#endregion // MessageBoxButton Class

	#region MessageBoxAreaInfo Class

	/// <summary>
	/// Measurements of one area, written by CreateAreaInfo. minSizeOfArea is what the layout and
	/// the dialog size use, and isFormatted records which measuring path produced it.
	/// </summary>
	internal class MessageBoxAreaInfo
	{
		public bool isFormatted = false;
		public Size imageSize = Size.Empty;
		public Size textSize = Size.Empty;
		public Size minSizeOfArea = Size.Empty;
	}

	#endregion // MessageBoxAreaInfo Class

}
