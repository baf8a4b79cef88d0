/*
 * Print controllers that System.Drawing.Printing calls in order: OnStartPrint, then OnStartPage
 * and OnEndPage for each page, then OnEndPrint. UltraPrintPreviewController draws each page onto a
 * new bitmap at the screen resolution and collects the pages, and it can stop after a page limit.
 * ExtendedPrintController and UltraStatusPrintController catch exceptions from the standard or
 * wrapped controller, store the exception and cancel the event in place of throwing.
 * UltraStatusPrintController also shows a small window that counts pages as they start; the window
 * is created in OnStartPrint and disposed in OnEndPrint.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Infragistics.Win.Printing
{
	#region UltraPrintPreviewController

	/// <summary>
	/// Prints a document into images, one a page, for the print preview: each page is drawn in
	/// hundredths of an inch on a bitmap at the screen resolution.
	/// </summary>
	internal class UltraPrintPreviewController : PrintController
	{
		/// <summary>
		/// OnStartPrint replaces this with a new collection, so a reference taken before a job
		/// keeps the old pages.
		/// </summary>
		private UltraPreviewPageInfoCollection previewPages = new UltraPreviewPageInfoCollection();
		private UltraPreviewPageInfo currentPage;
		private Bitmap currentImage;
		private Graphics currentGraphics;
		private bool useAntiAlias;
		private int maximumPageNumber;
		/// <summary>
		/// Stays 96 by 96 until OnStartPrint reads the screen's resolution.
		/// </summary>
		private PointF dpi = new PointF(96f, 96f);

		internal UltraPreviewPageInfoCollection PreviewPages
		{
			get { return this.previewPages; }
		}

		internal bool UseAntiAlias
		{
			get { return this.useAntiAlias; }
			set { this.useAntiAlias = value; }
		}

		/// <summary>
		/// The number of pages after which printing stops; 0 for no limit.
		/// </summary>
		internal int MaximumPageNumber
		{
			get { return this.maximumPageNumber; }
			set { this.maximumPageNumber = value; }
		}

		/// <summary>
		/// The resolution of the page images.
		/// </summary>
		internal PointF Dpi
		{
			get { return this.dpi; }
		}

		public override bool IsPreview
		{
			get { return true; }
		}

		public override void OnStartPrint(PrintDocument document, PrintEventArgs e)
		{
			base.OnStartPrint(document, e);
			this.previewPages = new UltraPreviewPageInfoCollection();

			// A zero window handle gives the screen's Graphics, which is used only to read its DPI
			// and is then disposed.
			using (Graphics screen = Graphics.FromHwnd(IntPtr.Zero))
				this.dpi = new PointF(screen.DpiX, screen.DpiY);
		}

		public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
		{
			base.OnStartPage(document, e);

			Rectangle bounds = e.PageBounds;
			// PageBounds are in hundredths of an inch, so a page 850 wide at 96 DPI becomes 850 *
			// 96 / 100 = 816 pixels. Math.Max keeps each side at least 1 pixel.
			int width = Math.Max(1, (int)Math.Ceiling(bounds.Width * this.dpi.X / 100f));
			int height = Math.Max(1, (int)Math.Ceiling(bounds.Height * this.dpi.Y / 100f));

			this.currentImage = new Bitmap(width, height);
			this.currentImage.SetResolution(this.dpi.X, this.dpi.Y);
			this.currentGraphics = Graphics.FromImage(this.currentImage);
			this.currentGraphics.Clear(Color.White);
			// The scale lets the document draw in hundredths of an inch while the bitmap holds
			// device pixels.
			this.currentGraphics.ScaleTransform(this.dpi.X / 100f, this.dpi.Y / 100f);

			if (this.useAntiAlias)
			{
				this.currentGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				this.currentGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			}

			// The first argument is the count before adding, which is 0 for the first page. The
			// margin bounds are stored with it.
			this.currentPage = this.previewPages.Add(this.previewPages.Count, e.MarginBounds);
			this.currentPage.InitializePreviewPageInfo(this.currentImage, bounds.Size);
			return this.currentGraphics;
		}

		public override void OnEndPage(PrintDocument document, PrintPageEventArgs e)
		{
			// Only the Graphics is disposed here; the bitmap was handed to the page info in
			// OnStartPage.
			if (this.currentGraphics != null)
			{
				this.currentGraphics.Dispose();
				this.currentGraphics = null;
			}

			// With a limit of 3, the third OnEndPage sees a count of 3 and ends the job even if
			// the document has more pages. A limit of 0 or less never stops it.
			if (this.maximumPageNumber > 0 && this.previewPages.Count >= this.maximumPageNumber)
				e.HasMorePages = false;

			base.OnEndPage(document, e);
		}

		public override void OnEndPrint(PrintDocument document, PrintEventArgs e)
		{
			// Runs after the last page, once the collection is complete.
			this.previewPages.CheckForEqualPageSize();
			base.OnEndPrint(document, e);
		}
	}

	#endregion // UltraPrintPreviewController

	#region ExtendedPrintController

	/// <summary>
	/// Prints to the printer, and keeps a failure in <see cref="PrintException"/> in place of
	/// throwing it.
	/// </summary>
	internal class ExtendedPrintController : StandardPrintController
	{
		/// <summary>
		/// Holds the last exception caught. A later failure overwrites an earlier one, and nothing
		/// here clears it between jobs.
		/// </summary>
		private Exception printException;

		internal Exception PrintException
		{
			get { return this.printException; }
		}

		public override void OnStartPrint(PrintDocument document, PrintEventArgs e)
		{
			try
			{
				base.OnStartPrint(document, e);
			}
			catch (Exception ex)
			{
				this.printException = ex;
				// Setting Cancel on the event cancels the print job.
				e.Cancel = true;
			}
		}

		public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
		{
			try
			{
				return base.OnStartPage(document, e);
			}
			catch (Exception ex)
			{
				this.printException = ex;
				e.Cancel = true;
				// A failed start of a page returns null in place of a Graphics.
				return null;
			}
		}

		public override void OnEndPage(PrintDocument document, PrintPageEventArgs e)
		{
			try
			{
				base.OnEndPage(document, e);
			}
			catch (Exception ex)
			{
				this.printException = ex;
				e.Cancel = true;
			}
		}

		public override void OnEndPrint(PrintDocument document, PrintEventArgs e)
		{
			try
			{
				base.OnEndPrint(document, e);
			}
			catch (Exception ex)
			{
				// Here the failure is only stored, without cancelling the event.
				this.printException = ex;
			}
		}
	}

	#endregion // ExtendedPrintController

	#region UltraStatusPrintController

	/// <summary>
	/// Wraps another print controller and shows a small window with the page being printed. A
	/// failure of the wrapped controller is kept in <see cref="PrintException"/>.
	/// </summary>
	internal class UltraStatusPrintController : PrintController
	{
		private PrintController underlyingController;
		private string title;
		/// <summary>
		/// ShowStatus creates this in OnStartPrint, and OnEndPrint disposes it; it is null between
		/// jobs.
		/// </summary>
		private Form statusForm;
		private Label statusLabel;
		/// <summary>
		/// With the default (0, 0), the window's centre lands on the screen origin.
		/// </summary>
		private Point dialogCenter = Point.Empty;
		private string styleLibraryName;
		private string styleSetName;
		private bool useAppStyling = true;
		private Exception printException;
		private int pageNumber;

		/// <summary>
		/// The title becomes the window's caption and defaults to an empty string.
		/// </summary>
		internal UltraStatusPrintController(PrintController underlyingController) : this(underlyingController, string.Empty)
		{
		}

		internal UltraStatusPrintController(PrintController underlyingController, string title)
		{
			this.underlyingController = underlyingController;
			this.title = title;
		}

		internal Point DialogCenter
		{
			get { return this.dialogCenter; }
			set { this.dialogCenter = value; }
		}

		internal string StyleLibraryName
		{
			get { return this.styleLibraryName; }
			set { this.styleLibraryName = value; }
		}

		internal string StyleSetName
		{
			get { return this.styleSetName; }
			set { this.styleSetName = value; }
		}

		internal bool UseAppStyling
		{
			get { return this.useAppStyling; }
			set { this.useAppStyling = value; }
		}

		internal Exception PrintException
		{
			get { return this.printException; }
		}

		public override bool IsPreview
		{
			// Reports the wrapped controller's mode, so wrapping a preview controller still counts
			// as a preview.
			get { return this.underlyingController.IsPreview; }
		}

		public override void OnStartPrint(PrintDocument document, PrintEventArgs e)
		{
			// Reset so that each job numbers its pages from 1.
			this.pageNumber = 0;
			// The window is shown before the wrapped controller starts, so it appears even if that
			// start fails.
			this.ShowStatus(document);

			try
			{
				this.underlyingController.OnStartPrint(document, e);
			}
			catch (Exception ex)
			{
				this.printException = ex;
				e.Cancel = true;
			}
		}

		public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
		{
			this.pageNumber++;
			if (this.statusLabel != null)
			{
				// For a document named Report, the third page shows "Report 3".
				this.statusLabel.Text = string.Format("{0} {1}", document.DocumentName, this.pageNumber);
				// Refresh paints the new text at once rather than waiting for the message loop.
				this.statusForm.Refresh();
			}

			try
			{
				return this.underlyingController.OnStartPage(document, e);
			}
			catch (Exception ex)
			{
				this.printException = ex;
				e.Cancel = true;
				return null;
			}
		}

		public override void OnEndPage(PrintDocument document, PrintPageEventArgs e)
		{
			try
			{
				this.underlyingController.OnEndPage(document, e);
			}
			catch (Exception ex)
			{
				this.printException = ex;
				e.Cancel = true;
			}
		}

		public override void OnEndPrint(PrintDocument document, PrintEventArgs e)
		{
			try
			{
				this.underlyingController.OnEndPrint(document, e);
			}
			catch (Exception ex)
			{
				this.printException = ex;
			}
			finally
			{
				// In the finally block, the window is closed whether or not the wrapped
				// controller's OnEndPrint fails.
				if (this.statusForm != null)
				{
					this.statusForm.Dispose();
					this.statusForm = null;
					this.statusLabel = null;
				}
			}
		}

		private void ShowStatus(PrintDocument document)
		{
			this.statusForm = new Form();
			this.statusForm.Text = this.title;
			this.statusForm.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.statusForm.ControlBox = false;
			this.statusForm.ShowInTaskbar = false;
			this.statusForm.StartPosition = FormStartPosition.Manual;
			// The client area is 260 by 50. A FixedDialog with no control box gives the user no
			// close button.
			this.statusForm.ClientSize = new Size(260, 50);

			this.statusLabel = new Label();
			this.statusLabel.Dock = DockStyle.Fill;
			this.statusLabel.TextAlign = ContentAlignment.MiddleCenter;
			this.statusLabel.Text = document.DocumentName;
			this.statusForm.Controls.Add(this.statusLabel);

			// Size is the outer size, including border and caption. For a centre of (500, 400) and
			// a size of 276 by 89, the top left is (500 - 138, 400 - 44) = (362, 356).
			Size size = this.statusForm.Size;
			this.statusForm.Location = new Point(this.dialogCenter.X - size.Width / 2, this.dialogCenter.Y - size.Height / 2);
			// Show does not block, so printing goes on while the window is up, and Refresh paints
			// it immediately.
			this.statusForm.Show();
			this.statusForm.Refresh();
		}
	}

	#endregion // UltraStatusPrintController
}
