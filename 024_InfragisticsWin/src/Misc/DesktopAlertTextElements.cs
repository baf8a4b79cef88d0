using System.Drawing;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.Misc.UltraWinDesktopAlert;

namespace Infragistics.Win.Misc
{
	#region LinkUIElement

	/// <summary>
	/// Shows the caption, text or footer text of an alert window as formatted text; a click on a
	/// link in it goes to the desktop alert, which raises DesktopAlertLinkClicked.
	/// </summary>
	public class LinkUIElement : FormattedTextUIElement
	{
		private DesktopAlertLinkType linkType;

		/// <summary>
		/// Creates the element of the given text of the window.
		/// </summary>
		public LinkUIElement(UIElement parent, DesktopAlertLinkType linkType) : base(parent)
		{
			this.linkType = linkType;
			this.PrimaryContext = linkType;
		}

		/// <summary>
		/// Which text of the window the element shows.
		/// </summary>
		public DesktopAlertLinkType LinkType
		{
			get { return this.linkType; }
		}

		internal UltraDesktopAlertWindowInfo WindowInfo
		{
			get
			{
				UltraDesktopAlertWindow window = this.Control as UltraDesktopAlertWindow;
				return window != null ? window.WindowInfo : null;
			}
		}

		/// <summary>
		/// The window's text, parsed as formatted text.
		/// </summary>
		public override ParsedFormattedTextValue Value
		{
			get
			{
				UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;
				if (windowInfo == null)
					return base.Value;

				string text;
				switch (this.linkType)
				{
					case DesktopAlertLinkType.Caption:
						text = windowInfo.CaptionResolved;
						break;
					case DesktopAlertLinkType.Footer:
						text = windowInfo.FooterTextResolved;
						break;
					default:
						text = windowInfo.TextResolved;
						break;
				}

				return new ParsedFormattedTextValue(text);
			}
			set { base.Value = value; }
		}

		/// <summary>
		/// Takes the appearance the desktop alert resolves for this text.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appData, ref AppearancePropFlags flags)
		{
			UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;
			if (windowInfo != null && windowInfo.DesktopAlert != null)
				windowInfo.DesktopAlert.AppearanceManager.ResolveFormattedTextAppearance(this.linkType, ref appData, ref flags, FormattedTextUIState.Normal);

			base.InitAppearance(ref appData, ref flags);
		}

		/// <summary>
		/// Passes the link click on to the desktop alert.
		/// </summary>
		protected override void OnLinkClicked(LinkClickedEventArgs e)
		{
			base.OnLinkClicked(e);

			UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;
			if (windowInfo != null && windowInfo.DesktopAlert != null)
				windowInfo.DesktopAlert.OnLinkClick(this.linkType, windowInfo, e);
		}
	}

	#endregion // LinkUIElement

	#region DesktopAlertLinkAreaUIElementBase

	/// <summary>
	/// An area of an alert window that shows one of its texts, filled by a <see cref="LinkUIElement"/>.
	/// </summary>
	public abstract class DesktopAlertLinkAreaUIElementBase : DesktopAlertUIElementBase
	{
		/// <summary>
		/// Initializes the area.
		/// </summary>
		protected DesktopAlertLinkAreaUIElementBase(UIElement parent) : base(parent)
		{
		}

		/// <summary>
		/// Which text of the window the area shows.
		/// </summary>
		protected abstract DesktopAlertLinkType LinkType { get; }

		/// <summary>
		/// The text fills the area.
		/// </summary>
		protected override void PositionChildElementsOffice2007(UltraDesktopAlertWindowInfo windowInfo, UIElementsCollection oldElements)
		{
			this.PositionText(oldElements);
		}

		/// <summary>
		/// The text fills the area.
		/// </summary>
		protected override void PositionChildElementsWindowsLiveMessenger(UltraDesktopAlertWindowInfo windowInfo, UIElementsCollection oldElements)
		{
			this.PositionText(oldElements);
		}

		private void PositionText(UIElementsCollection oldElements)
		{
			LinkUIElement link = UIElement.ExtractExistingElement(oldElements, typeof(LinkUIElement), true) as LinkUIElement;
			if (link == null)
				link = new LinkUIElement(this, this.LinkType);

			link.Rect = this.Rect;
			this.ChildElements.Add(link);
		}
	}

	/// <summary>
	/// The area of an alert window that shows its caption.
	/// </summary>
	public class CaptionAreaUIElement : DesktopAlertLinkAreaUIElementBase
	{
		/// <summary>
		/// Creates the caption area.
		/// </summary>
		public CaptionAreaUIElement(UIElement parent) : base(parent)
		{
		}

		/// <summary>
		/// The caption.
		/// </summary>
		protected override DesktopAlertLinkType LinkType
		{
			get { return DesktopAlertLinkType.Caption; }
		}

		/// <summary>
		/// Takes the caption area appearance.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraDesktopAlert alert = this.DesktopAlert;
			if (alert != null)
				alert.AppearanceManager.ResolveCaptionAreaAppearance(ref appearance, ref requestedProps);
		}
	}

	/// <summary>
	/// The area of an alert window that shows its text.
	/// </summary>
	public class TextAreaUIElement : DesktopAlertLinkAreaUIElementBase
	{
		/// <summary>
		/// Creates the text area.
		/// </summary>
		public TextAreaUIElement(UIElement parent) : base(parent)
		{
		}

		/// <summary>
		/// The text.
		/// </summary>
		protected override DesktopAlertLinkType LinkType
		{
			get { return DesktopAlertLinkType.Text; }
		}
	}

	/// <summary>
	/// The area of an alert window that shows its footer text.
	/// </summary>
	public class FooterAreaUIElement : DesktopAlertLinkAreaUIElementBase
	{
		/// <summary>
		/// Creates the footer area.
		/// </summary>
		public FooterAreaUIElement(UIElement parent) : base(parent)
		{
		}

		/// <summary>
		/// The footer text.
		/// </summary>
		protected override DesktopAlertLinkType LinkType
		{
			get { return DesktopAlertLinkType.Footer; }
		}
	}

	#endregion // DesktopAlertLinkAreaUIElementBase

	#region MainImageAreaUIElement

	/// <summary>
	/// The area of an alert window that shows its image, centred in the area.
	/// </summary>
	public class MainImageAreaUIElement : DesktopAlertUIElementBase
	{
		/// <summary>
		/// Creates the image area of the window's client area.
		/// </summary>
		public MainImageAreaUIElement(UIElement parent) : base(parent)
		{
		}

		/// <summary>
		/// Places the window's image.
		/// </summary>
		protected override void PositionChildElementsOffice2007(UltraDesktopAlertWindowInfo windowInfo, UIElementsCollection oldElements)
		{
			this.PositionImage(windowInfo, oldElements);
		}

		/// <summary>
		/// Places the window's image.
		/// </summary>
		protected override void PositionChildElementsWindowsLiveMessenger(UltraDesktopAlertWindowInfo windowInfo, UIElementsCollection oldElements)
		{
			this.PositionImage(windowInfo, oldElements);
		}

		private void PositionImage(UltraDesktopAlertWindowInfo windowInfo, UIElementsCollection oldElements)
		{
			Image image = windowInfo.ImageResolved;
			if (image == null)
				return;

			Size size = windowInfo.DesktopAlertPropertyCache.ImageSizeResolved;
			Rectangle rect = this.Rect;
			size.Width = System.Math.Min(size.Width, rect.Width);
			size.Height = System.Math.Min(size.Height, rect.Height);

			DesktopAlertImageUIElementBase imageElement = UIElement.ExtractExistingElement(oldElements, typeof(DesktopAlertImageUIElementBase), true) as DesktopAlertImageUIElementBase;
			if (imageElement == null)
				imageElement = new DesktopAlertImageUIElementBase(this, image, size);
			else
				imageElement.Initialize(image, size);

			imageElement.Rect = new Rectangle(rect.X + (rect.Width - size.Width) / 2, rect.Y + (rect.Height - size.Height) / 2, size.Width, size.Height);
			this.ChildElements.Add(imageElement);
		}
	}

	#endregion // MainImageAreaUIElement
}
