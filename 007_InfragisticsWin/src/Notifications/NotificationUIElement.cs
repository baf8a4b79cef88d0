/*
 * Draws a notification badge as a text element on a parent element, sized and placed from a
 * provider's resolved badge settings. AddNotificationUIElementIfPossible is given a parent and a
 * provider. It checks visibility, resolves font and image appearance, computes the badge rectangle
 * from the text or image size, and then reuses or creates the child element. Border style, role
 * and appearance are read from the provider's settings on each use. With a shadow, each drawing
 * override shrinks its rectangle by two pixels and paints offset shadow layers behind the face.
 */
using Infragistics.Win.AppStyling;
using Infragistics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
namespace Infragistics.Win.Notifications
{
	public class NotificationUIElement : TextUIElement
	{
		private const int SHADOW_DEPTH = 2;

		/// <summary>
		/// Set only by AddNotificationUIElementIfPossible, and true only when DisplayShadow is
		/// True; Default and False both draw without a shadow.
		/// </summary>
		private bool willDrawShadow;

		private INotificationBadgeProvider provider;

		/// <summary>
		/// Shared by every instance: parents currently inside AddNotificationUIElementIfPossible. A
		/// nested call for the same parent returns false instead of adding a second badge, and the
		/// finally block removes the parent whatever the outcome.
		/// </summary>
		private static HashSet<UIElement> parentsInAddNotificationUIElementIfPossible = new HashSet<UIElement>();

		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// Needs provider to be set; the constructor sets it through Initialze.
				return this.provider.NotificationBadgeSettingsResolved.BorderStyle;
			}
		}

		protected override bool ClipSelf
		{
			get
			{
				// Only rounded border styles clip, to the border-shaped region that Region builds
				// from Rect.
				return DrawUtility.IsRoundedBorderStyle(this.BorderStyle);
			}
		}

		public override Region Region
		{
			get
			{
				return DrawUtility.CreateBorderRegion(this.Rect, this.BorderStyle);
			}
		}

		protected override bool DrawsImageBackground
		{
			get
			{
				return true;
			}
		}

		protected override bool DrawsBackColor
		{
			get
			{
				return true;
			}
		}

		public override UIRole UIRole
		{
			get
			{
				return this.provider.NotificationBadgeSettingsResolved.UIRole;
			}
		}

		/// <summary>
		/// Text starts empty and is filled by Initialze, which also sets the provider that the
		/// property getters read.
		/// </summary>
		public NotificationUIElement(UIElement parent, INotificationBadgeProvider notificationProvider) : base(parent, string.Empty)
		{
			this.Initialze(notificationProvider);
		}

		/// <summary>
		/// Returns true only when a badge is placed on parent. It returns false on re-entry for the
		/// same parent, a null provider or null settings, Never visibility, or NonNullOrEmpty
		/// visibility with neither text nor image.
		/// </summary>
		public static bool AddNotificationUIElementIfPossible(UIElement parent, INotificationBadgeProvider notificationProvider)
		{
			bool result;
			if (NotificationUIElement.parentsInAddNotificationUIElementIfPossible.Contains(parent))
			{
				result = false;
			}
			else
			{
				try
				{
					if (notificationProvider == null)
					{
						result = false;
					}
					else
					{
						NotificationUIElement.parentsInAddNotificationUIElementIfPossible.Add(parent);
						NotificationBadgeSettingsResolved notificationBadgeSettingsResolved = notificationProvider.NotificationBadgeSettingsResolved;
						if (notificationBadgeSettingsResolved == null)
						{
							result = false;
						}
						else
						{
							NotificationBadgeVisibility visibility = notificationBadgeSettingsResolved.Visibility;
							if (visibility == NotificationBadgeVisibility.Never)
							{
								result = false;
							}
							else
							{
								AppearanceData appearance = default(AppearanceData);
								// Equals FontData | Image | ImageBackground: enough to measure the
								// text and to see whether an image exists.
								AppearancePropFlags appearancePropFlags = AppearancePropFlags.FontName | AppearancePropFlags.Image | AppearancePropFlags.ImageBackground | AppearancePropFlags.FontBold | AppearancePropFlags.FontItalic | AppearancePropFlags.FontUnderline | AppearancePropFlags.FontStrikeout | AppearancePropFlags.FontSize;
								notificationBadgeSettingsResolved.ResolveAppearance(ref appearance, ref appearancePropFlags);
								bool hasImage = appearance.Image != null || appearance.ImageBackground != null;
								bool hasText = !string.IsNullOrEmpty(notificationProvider.NotificationBadgeText);
								// Visibilities other than Never and NonNullOrEmpty show the badge
								// even with no text or image; it is then sized as one "0".
								if (visibility == NotificationBadgeVisibility.NonNullOrEmpty && !hasText && !hasImage)
								{
									result = false;
								}
								else
								{
									Rectangle rectangle = notificationProvider.GetNotificationBadgeBounds();
									// Empty bounds from the provider fall back to the whole parent
									// rectangle.
									if (rectangle == Rectangle.Empty)
									{
										rectangle = parent.Rect;
									}
									// Reuses an existing badge child when one is found,
									// re-pointing it at this provider; otherwise a new element is
									// created.
									NotificationUIElement notificationUIElement = UIElement.ExtractExistingElement(parent.ChildElements, typeof(NotificationUIElement), true) as NotificationUIElement;
									if (notificationUIElement == null)
									{
										notificationUIElement = new NotificationUIElement(parent, notificationProvider);
									}
									else
									{
										notificationUIElement.Initialze(notificationProvider);
									}
									notificationUIElement.Rect = NotificationUIElement.CalculateNotificationRect(rectangle, notificationBadgeSettingsResolved, parent, appearance);
									notificationUIElement.willDrawShadow = (notificationBadgeSettingsResolved.DisplayShadow == DefaultableBoolean.True);
									parent.ChildElements.Add(notificationUIElement);
									result = true;
								}
							}
						}
					}
				}
				finally
				{
					NotificationUIElement.parentsInAddNotificationUIElementIfPossible.Remove(parent);
				}
			}
			return result;
		}

		private static Rectangle CalculateNotificationRect(Rectangle area, NotificationBadgeSettingsResolved resolvedSettings, UIElement parent, AppearanceData appearance)
		{
			Size size = Size.Empty;
			string notificationBadgeText = resolvedSettings.Provider.NotificationBadgeText;
			// Size comes from the first source present: the text, then Image, then
			// ImageBackground, else the measured "0", so an empty badge still gets one digit's
			// size.
			if (!string.IsNullOrEmpty(notificationBadgeText))
			{
				size = NotificationUIElement.MeasureString(appearance, notificationBadgeText, parent);
			}
			else if (appearance.Image != null)
			{
				size = ((Image)appearance.Image).Size;
			}
			else if (appearance.ImageBackground != null)
			{
				size = appearance.ImageBackground.Size;
			}
			else
			{
				size = NotificationUIElement.MeasureString(appearance, "0", parent);
			}
			UIElementBorderWidths uIElementBorderWidths = DrawUtility.CalculateBorderWidths(resolvedSettings.BorderStyle);
			size.Width += uIElementBorderWidths.Left + uIElementBorderWidths.Right;
			size.Height += uIElementBorderWidths.Top;
			// The two extra pixels each way are taken back by AdjustRectForShadow in the draw
			// overrides.
			if (resolvedSettings.DisplayShadow == DefaultableBoolean.True)
			{
				size.Width += 2;
				size.Height += 2;
			}
			// Clamped to the area, e.g. a 30x25 badge in a 100x20 area becomes 30x20.
			size = new Size(Math.Min(size.Width, area.Size.Width), Math.Min(size.Height, area.Size.Height));
			Point location = area.Location;
			// Offsets from area.Location; TopLeft and any other value keep it. E.g. area at
			// (10,10) sized 100x20, a 30x16 badge and BottomRight give an offset of (70,4), so the
			// location is (80,14).
			switch (resolvedSettings.PreferredDisplayPosition)
			{
			case DisplayPosition.TopLeft:
				break;
			case DisplayPosition.TopRight:
				location.Offset(area.Size.Width - size.Width, 0);
				break;
			case DisplayPosition.BottomLeft:
				location.Offset(0, area.Size.Height - size.Height);
				break;
			case DisplayPosition.BottomRight:
				location.Offset(area.Size.Width - size.Width, area.Size.Height - size.Height);
				break;
			}
			return new Rectangle(location, size);
		}

		private static Size MeasureString(AppearanceData appearanceData, string stringToMeasure, UIElement parent)
		{
			Control control = parent.Control;
			Font font = control.Font;
			// When CreateFont returns null, the control's own font is used; only the created font
			// is disposed below.
			Font font2 = appearanceData.CreateFont(font);
			Graphics cachedGraphics = DrawUtility.GetCachedGraphics(control);
			Size result;
			try
			{
				Font font3 = (font2 != null) ? font2 : font;
				SizeF sizeF = DrawUtility.MeasureString(cachedGraphics, stringToMeasure, font3);
				// Rounds up, e.g. 12.3 x 15.6 becomes 13 x 16.
				result = Size.Ceiling(sizeF);
			}
			finally
			{
				// Runs even if measuring throws.
				DrawUtility.ReleaseCachedGraphics(cachedGraphics);
				if (font2 != null)
				{
					font2.Dispose();
					font2 = null;
				}
			}
			return result;
		}

		/// <summary>
		/// Called by the constructor and on reuse, keeping provider and Text matched to the current
		/// provider.
		/// </summary>
		internal void Initialze(INotificationBadgeProvider notificationProvider)
		{
			this.provider = notificationProvider;
			this.Text = notificationProvider.NotificationBadgeText;
		}

		/// <summary>
		/// Takes two pixels off width and height for the bottom-right shadow; with
		/// adjustLocationForRTL it also moves two pixels right, e.g. (0,0,20,14) becomes
		/// (2,0,18,12).
		/// </summary>
		private static Rectangle AdjustRectForShadow(Rectangle rect, bool adjustLocationForRTL = false)
		{
			Point location = rect.Location;
			if (adjustLocationForRTL)
			{
				location.Offset(2, 0);
			}
			return new Rectangle(location, new Size(rect.Width - 2, rect.Height - 2));
		}

		private UIElementBorderStyle GetShadowBorderStyle(UIElementBorderStyle elementBorderStyle)
		{
			UIElementBorderStyle uIElementBorderStyle = (elementBorderStyle == UIElementBorderStyle.None) ? UIElementBorderStyle.Solid : elementBorderStyle;
			if (uIElementBorderStyle == UIElementBorderStyle.Rounded1Etched)
			{
				uIElementBorderStyle = UIElementBorderStyle.Rounded1;
			}
			return uIElementBorderStyle;
		}

		/// <summary>
		/// Resolves everything from the badge settings, then clears requestedProps so no requested
		/// bit is left for the caller.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.provider.NotificationBadgeSettingsResolved.ResolveAppearance(ref appearance, ref requestedProps);
			requestedProps = AppearancePropFlags.None;
		}

		protected override void DrawImage(ref UIElementDrawParams drawParams)
		{
			// A resolved image fills the whole badge rectangle, minus the shadow margin, instead
			// of going through the base layout.
			Image image = drawParams.AppearanceData.GetImage(null);
			if (image != null)
			{
				Rectangle rectangle = this.Rect;
				if (this.willDrawShadow)
				{
					rectangle = NotificationUIElement.AdjustRectForShadow(rectangle, false);
				}
				drawParams.DrawImage(image, rectangle, true, null);
			}
			else
			{
				base.DrawImage(ref drawParams);
			}
		}

		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			if (this.willDrawShadow)
			{
				UIElementBorderStyle borderStyle = this.BorderStyle;
				// Only the border pass uses the right-to-left shift, moving its rectangle two
				// pixels right when RightToLeftResolved.
				Rectangle rect = NotificationUIElement.AdjustRectForShadow(this.Rect, base.RightToLeftResolved);
				drawParams.DrawBorders(borderStyle, this.BorderSides, rect);
			}
			else
			{
				base.DrawBorders(ref drawParams);
			}
		}

		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			if (this.willDrawShadow)
			{
				Rectangle rectangle = NotificationUIElement.AdjustRectForShadow(drawParams.ElementDrawingRect, false);
				// Two layers in BorderColor3DBase: the alpha-120 one at offset (2,2), then the
				// alpha-150 one at (1,1), then the face at (0,0), painted last so it covers both.
				Color color = Color.FromArgb(150, drawParams.AppearanceData.BorderColor3DBase);
				Color color2 = Color.FromArgb(120, drawParams.AppearanceData.BorderColor3DBase);
				Rectangle rectangle2 = rectangle;
				int num = 1;
				using (SolidBrush solidBrush = new SolidBrush(color2))
				{
					rectangle2.Offset(2, 2);
					drawParams.Graphics.FillRegion(solidBrush, DrawUtility.CreateBorderRegion(rectangle2, this.BorderStyle));
				}
				using (SolidBrush solidBrush2 = new SolidBrush(color))
				{
					rectangle2.Offset(-num, -num);
					drawParams.Graphics.FillRegion(solidBrush2, DrawUtility.CreateBorderRegion(rectangle2, this.BorderStyle));
				}
				drawParams.Graphics.FillRegion(drawParams.BackBrush, DrawUtility.CreateBorderRegion(rectangle, this.BorderStyle));
			}
			else
			{
				base.DrawBackColor(ref drawParams);
			}
		}

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			if (this.willDrawShadow)
			{
				// RightToLeftSwitchesCount is zeroed for this DrawString only and restored in the
				// finally block, even if drawing throws.
				Rectangle rectangle = NotificationUIElement.AdjustRectForShadow(this.RectInsidePadding, false);
				int num = drawParams.RightToLeftSwitchesCount;
				try
				{
					drawParams.RightToLeftSwitchesCount = 0;
					drawParams.DrawString(rectangle, this.Text, this.MultiLine, this.WrapText);
				}
				finally
				{
					drawParams.RightToLeftSwitchesCount = num;
				}
			}
			else
			{
				base.DrawForeground(ref drawParams);
			}
		}

		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			if (this.willDrawShadow)
			{
				// With a transparent border the image background fills the whole Rect; otherwise
				// it stays inside the borders.
				Rectangle rectangle = (drawParams.AppearanceData.BorderAlpha != Alpha.Transparent) ? this.RectInsideBorders : this.Rect;
				Rectangle rect = NotificationUIElement.AdjustRectForShadow(rectangle, false);
				drawParams.DrawImageBackground(ref drawParams.AppearanceData, rect, drawParams.InvalidRect, drawParams.IsElementEnabled);
			}
			else
			{
				base.DrawImageBackground(ref drawParams);
			}
		}
	}
}
