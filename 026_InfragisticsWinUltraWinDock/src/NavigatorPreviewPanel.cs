/*
 * Paints a scaled snapshot of the navigator's selected item, either a dockable pane or a form,
 * right-aligned at the top with a drop shadow, over a transparent, double-buffered background. It
 * invalidates itself when the form's selection changes, and on disposal it unsubscribes and drops
 * the form, after which painting does nothing. Every paint takes a fresh snapshot and disposes it
 * after drawing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace Infragistics.Win.UltraWinDock
{
	internal class NavigatorPreviewPanel : Control
	{
		/// <summary>
		/// The shadow's depth in pixels, kept free on both the right and the bottom.
		/// </summary>
		private const int ShadowDepth = 5;

		private const int PaddingBottom = 5;
		private const int PaddingRight = 7;

		/// <summary>
		/// The preview is scaled toward this height but never enlarged past the image's own size.
		/// </summary>
		private const int MinPreviewHeight = 200;

		internal const int MinPanelHeight = 210;

		internal const int PanelWidth = 213;

		private NavigatorForm navigatorForm;

		public NavigatorPreviewPanel(NavigatorForm navigatorForm)
		{
			this.navigatorForm = navigatorForm;
			this.navigatorForm.SelectedIndexChanged += new EventHandler(navigatorForm_SelectedIndexChanged);

			this.DoubleBuffered = true;
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.BackColor = Color.Transparent;
		}

		protected override void Dispose(bool disposing)
		{
			// Unsubscribing and clearing the field stops further invalidation;
			// PaintSelectedItemPreview returns early once navigatorForm is null.
			if (disposing && this.navigatorForm != null)
			{
				this.navigatorForm.SelectedIndexChanged -= new EventHandler(navigatorForm_SelectedIndexChanged);
				this.navigatorForm = null;
			}

			base.Dispose(disposing);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			this.PaintSelectedItemPreview(e);
		}

		/// <summary>
		/// Draws the whole form, non-client area included, into a temporary bitmap and copies just
		/// the client area into the returned bitmap, which the caller must dispose. Returns null
		/// before the form has a handle.
		/// </summary>
		private static Bitmap GetFormPreviewImage(Form form)
		{
			if (!form.IsHandleCreated)
				return null;

			using (Bitmap entireForm = new Bitmap(form.Width, form.Height, PixelFormat.Format24bppRgb))
			{
				Infragistics.Win.Utilities.DrawControlToBitmap(form, entireForm, new Rectangle(new Point(), entireForm.Size));

				Size clientSize = form.ClientSize;

				// if we've never been shown then the client size won't 
				// be properly sized yet, we'll want to just use the size
				// then
				if (clientSize.Height == 0 || clientSize.Width == 0)
					clientSize = form.Size;

				Bitmap bmp = new Bitmap(clientSize.Width, clientSize.Height, PixelFormat.Format24bppRgb);
				
				using (Graphics graphics = Graphics.FromImage(bmp))
				{
					Point clientOffset = Utilities.GetClientAreaOffset(form);

					graphics.DrawImage(
						entireForm,
						new Rectangle(new Point(), clientSize),
						new Rectangle(clientOffset, clientSize),
						GraphicsUnit.Pixel);
				}
                
				return bmp;
			}
		}

		/// <summary>
		/// Returns null when the pane is not initialized, has no element, element control or
		/// handle, or has a zero size. With a floating dock-area caption or a hidden caption, only
		/// the pane's control is captured. Otherwise the pane element is drawn with its origin
		/// moved to 0,0 and the control is drawn on top at its offset inside the element. The
		/// caller disposes the result.
		/// </summary>
		private static Bitmap GetPanePreviewImage(DockableControlPane pane)
		{
			if (!pane.IsInitialized)
				return null;

			PaneUIElement paneElement = pane.Element;

			if (null == paneElement)
				return null;

			Control paneElementControl = paneElement.Control;
			if (null == paneElementControl)
				return null;

			Control paneControl = pane.Control;
			if (!paneControl.IsHandleCreated)
				return null;

			if (paneControl.Width == 0 || paneControl.Height == 0)
				return null;

			Bitmap image;

			if (pane.ContainsFloatingDockAreaCaption || pane.SettingsResolved.ShowCaption == DefaultableBoolean.False)
			{
				image = new Bitmap(paneControl.Width, paneControl.Height, PixelFormat.Format24bppRgb);
				Infragistics.Win.Utilities.DrawControlToBitmap(paneControl, image, new Rectangle(Point.Empty, paneControl.Size));
			}
			else
			{			 
				image = new Bitmap(paneElement.Rect.Width, paneElement.Rect.Height, PixelFormat.Format24bppRgb);

				using (Graphics graphics = Graphics.FromImage(image))
				{
					Point paneElementRectLocation = new Point(-paneElement.Rect.Location.X, -paneElement.Rect.Location.Y);
					graphics.RenderingOrigin = paneElementRectLocation;
					graphics.TranslateTransform(paneElementRectLocation.X, paneElementRectLocation.Y);
					pane.Element.Draw(graphics, pane.Element.Rect, false, AlphaBlendMode.Optimized);
				}

				// the image top left corner coordinates will point to the pane element location in screen coordinates.
				Point screenRect = paneElementControl.PointToScreen(paneElement.Rect.Location);
					
				// Both points are in screen coordinates, so their difference is the control's
				// offset in the element image; an element at screen 100,50 with its control at
				// 102,70 gives 2,20.
				Point controlPoint = paneControl.PointToScreen( Point.Empty );

				// Calculate the relative position of the pane control in the pane image.
				Point relativeLocation = new Point(controlPoint.X - screenRect.X, controlPoint.Y - screenRect.Y);

				Infragistics.Win.Utilities.DrawControlToBitmap( paneControl, image, new Rectangle(relativeLocation, paneControl.Size) );
			}

			return image;
		}

		private void PaintSelectedItemPreview(PaintEventArgs e)
		{
			if (this.navigatorForm == null)
				return;

			ValueListItem selectedItem = this.navigatorForm.SelectedItem;

			if (selectedItem == null)
				return;

			DockableControlPane pane = selectedItem.DataValue as DockableControlPane;
			Form form = selectedItem.DataValue as Form;

			Bitmap image = null;

			if (pane != null)
				image = NavigatorPreviewPanel.GetPanePreviewImage(pane);
			else if (form != null)
				image = NavigatorPreviewPanel.GetFormPreviewImage(form);

			if (image == null)
				return;

			try
			{			
			// Example for a 213x300 panel and an 800x600 image: heightUsingPadding 290,
			// availableHeight 200, availableWidth 201. The width ratio 0.25125 gives a height of
			// 150.75, under 200, so the ratio becomes 200/600 = 0.333. The height is 200, and a
			// width of 267 is clipped to 201.
			int heightUsingPadding = this.Height - PaddingBottom - ShadowDepth;
			int availableHeight = Math.Min( MinPreviewHeight, heightUsingPadding );
			
			int availableWidth = this.Width - PaddingRight - ShadowDepth;
			
			float newWidthRatio = Math.Min( 1f, (float)availableWidth / (float)image.Width );

			// preserve the aspect ratio, expanding the width so the preferred height is met
			if ( image.Height * newWidthRatio < availableHeight )
				newWidthRatio = Math.Min( 1f, (float)availableHeight / (float)image.Height );

			int height = Math.Min(heightUsingPadding, (int) Math.Round(image.Height * newWidthRatio, MidpointRounding.AwayFromZero));

			int width = Math.Min(availableWidth, (int) Math.Round(image.Width * newWidthRatio, MidpointRounding.AwayFromZero));

			// Right-aligned within availableWidth, leaving PaddingRight plus ShadowDepth free at
			// the right.
			Rectangle destRect = new Rectangle(availableWidth - width, 0, width, height);
			// The source rectangle maps the destination back through the same ratio. When the
			// width was clipped, as in the 201-of-267 example, the right part of the image is cut
			// off (603x600 source) and the image is not squashed.
			Rectangle srcRect = new Rectangle(0, 0, (int)Math.Round(width / newWidthRatio, MidpointRounding.AwayFromZero), (int)Math.Round(height / newWidthRatio, MidpointRounding.AwayFromZero));

			DrawUtility.DrawBorderShadow( e.Graphics, e.ClipRectangle, destRect, Color.Black, 70, 0, ShadowDepth );

			e.Graphics.DrawImage( image, destRect, srcRect, GraphicsUnit.Pixel );
			}
			finally
			{
				// The snapshot is created on every paint, so it is disposed even when drawing
				// throws.
				image.Dispose();
			}
		}

		private void navigatorForm_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The next paint takes a snapshot of the newly selected item.
			this.Invalidate();
		}
	}
}
