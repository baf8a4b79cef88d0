/*
 * Lays out what a navigator panel shows, according to the panel's role. The footer gets one
 * non-wrapping label with the selected item's BodyText2. The header gets an optional image scaled
 * to its height at the right, a one-line header text sized from the resolved font, and the body
 * text below it. A NavigatorDialog panel gets no children from here. Colours and images come from
 * NavigatorPanel.ResolveAppearance.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinDock
{
	internal class NavigatorPanelUIElement : ControlUIElementBase
	{
		/// <summary>
		/// Inset applied on every side between the area inside the borders and the text boxes.
		/// </summary>
		private const int OUTER_LABEL_PADDING = 6;
		/// <summary>
		/// Space above and below the header text; the header row is font height plus twice this.
		/// </summary>
		private const int INNER_HEADER_PADDING = 2;

		public NavigatorPanelUIElement(NavigatorPanel navPanel, IUltraControl ultraControl) : base(navPanel, ultraControl) { }

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// The panel's layered resolution runs before the base, so values it sets take
			// precedence over the base's defaults.
			this.NavigatorPanel.ResolveAppearance(ref appearance, ref requestedProps);
			base.InitAppearance(ref appearance, ref requestedProps);
		}

		private NavigatorPanel NavigatorPanel
		{
			get { return this.Control as NavigatorPanel; }
		}

		protected override void PositionChildElements()
		{
			// For any other role the existing child elements are left untouched.
			switch (this.NavigatorPanel.Role)
			{
				case StyleUtils.Role.NavigatorDialogFooter:
					this.PositionChildElementsFooter();
					break;

				case StyleUtils.Role.NavigatorDialogHeader:
					this.PositionChildElementsHeader();
					break;
			}
		}

		public override AppStyling.UIRole UIRole
		{
			get { return this.NavigatorPanel.UIRole; }
		}

		private void PositionChildElementsFooter()
		{
			// Children are cleared before the null check, so with no selected description the
			// footer is shown empty.
			this.ChildElements.Clear();

			NavigatorItemDescriptionInfo itemDescriptionInfo = this.NavigatorPanel.NavigatorForm.SelectedItemDescriptionInfo;
			if (null == itemDescriptionInfo)
				return;

			// For example, a 300x40 area inside the borders gives a 288x28 box offset by 6,6.
			Rectangle boxBounds = Rectangle.Inflate(this.RectInsideBorders, -OUTER_LABEL_PADDING, -OUTER_LABEL_PADDING);

			NavigatorDescriptionBoxImageAndTextUIElement label = new NavigatorDescriptionBoxImageAndTextUIElement(
				this, NavigatorDescriptionType.Body2, null, itemDescriptionInfo.BodyText2);
			label.WrapText = false;
			label.Rect = boxBounds;

			this.ChildElements.Add(label);
		}

		private void PositionChildElementsHeader()
		{
			this.ChildElements.Clear();

			NavigatorForm form = this.NavigatorPanel.NavigatorForm;
			NavigatorItemDescriptionInfo itemDescriptionInfo = 
				form.SelectedItemDescriptionInfo;

			if (null == itemDescriptionInfo)
				return;

			// Resolving only Image through InitAppearance lets the VS2008 default header image
			// apply unless a style or setting provides another.
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.Image;
			this.InitAppearance(ref appearance, ref requestedProps);
			if (null != appearance.Image)
			{
				Image img = appearance.GetImage(this.NavigatorPanel.NavigatorForm.DockManager.ImageList);
				if (null != img)
				{
					ImageUIElement descrChildUIElement = new ImageUIElement(this, img);
					descrChildUIElement.Scaled = true;

					Rectangle elementRect = this.Rect;
					// The image is scaled to the full element height with its aspect ratio kept
					// and anchored at the right edge. For example, a 40-pixel-tall element and an
					// 80x20 image give scale 2, so the image spans the rightmost 160 pixels.
					float scale = (float)elementRect.Height / (float)img.Height;
					Rectangle descrImgRect = Rectangle.FromLTRB(elementRect.Right - (int)(img.Width * scale), elementRect.Top, elementRect.Right, elementRect.Bottom);
					descrChildUIElement.Rect = descrImgRect;

					this.ChildElements.Add(descrChildUIElement);
				}
			}

			Rectangle textBoxBounds = Rectangle.Inflate(this.RectInsideBorders, -OUTER_LABEL_PADDING, -OUTER_LABEL_PADDING);

			NavigatorDescriptionBoxImageAndTextUIElement headerUIElement = new NavigatorDescriptionBoxImageAndTextUIElement(this, NavigatorDescriptionType.Header, form.ImageForHeaderText, itemDescriptionInfo.HeaderText);

			AppearanceData headerAppearance = new AppearanceData();
			AppearancePropFlags propFlags = 
				AppearancePropFlags.FontData |
				AppearancePropFlags.TextHAlign |
				AppearancePropFlags.TextVAlign |
				AppearancePropFlags.TextTrimming |
				AppearancePropFlags.ImageHAlign |
				AppearancePropFlags.ImageVAlign;

			this.NavigatorPanel.NavigatorForm.ResolveItemDescriptionAppearance(ref headerAppearance, ref propFlags, NavigatorDescriptionType.Header);

			// When no font data is resolved, CreateFont yields null and the control's own font is
			// measured; that one belongs to the control and is not disposed.
			Font font = headerAppearance.CreateFont(this.Control.Font);
			bool disposeFont = true;
			if (null == font)
			{
				disposeFont = false;
				font = this.Control.Font;
			}

			// For example, a font height of 15 gives a header row of 19 pixels.
			int textHeight = font.Height + INNER_HEADER_PADDING * 2;

			// dispose the font if we created a new one
			if (disposeFont)
				font.Dispose();

			headerUIElement.WrapText = false;
			headerUIElement.Rect = new Rectangle(textBoxBounds.Location, new Size(textBoxBounds.Width, textHeight));

			this.ChildElements.Add( headerUIElement );

			NavigatorDescriptionBoxImageAndTextUIElement bodyUIElement = new NavigatorDescriptionBoxImageAndTextUIElement(this, NavigatorDescriptionType.Body, null, itemDescriptionInfo.BodyText);

			// The body takes what remains under the header; a 28-pixel box with a 19-pixel header
			// leaves 9.
			int height = textBoxBounds.Height - textHeight;
			bodyUIElement.WrapText = false;

			bodyUIElement.Rect = new Rectangle( new Point (headerUIElement.Rect.Left, headerUIElement.Rect.Bottom), new Size(textBoxBounds.Width, height) );
			
			this.ChildElements.Add( bodyUIElement );
		}
	}

}
