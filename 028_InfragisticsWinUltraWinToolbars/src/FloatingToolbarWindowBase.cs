using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The window of a floating toolbar: a borderless owned form with a caption and resize band drawn by its element, around a floating dock area that holds the toolbar.
	/// </summary>
	public class FloatingToolbarWindowBase : Form, IUltraControlElement
	{
		#region Constants

		// The resize band around the toolbar, in pixels.
		private const int BorderWidth = 3;

		// The opacity of a floating toolbar that has faded out.
		private const double FadedOpacity = 0.5d;

		#endregion Constants

		#region Member Variables

		private UltraToolbar toolbar;
		private UltraToolbarsDockArea dockArea;
		private FloatingToolbarUIElement element;
		private bool isMouseOver;

		#endregion Member Variables

		#region Constructor

		internal FloatingToolbarWindowBase(UltraToolbar toolbar)
		{
			this.toolbar = toolbar;

			this.FormBorderStyle = FormBorderStyle.None;
			this.StartPosition = FormStartPosition.Manual;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ControlBox = false;
			this.ShowInTaskbar = false;
			this.MinimumSize = new Size(1, 1);
			this.SetStyle(ControlStyles.Selectable, false);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);

			UltraToolbarsManager manager = toolbar.ToolbarsManager;
			Form form = manager == null ? null : manager.FindForm();

			// The floating toolbar stays above the form it belongs to.
			if (form != null)
			{
				Form mdiParent = ToolbarsManagerUtilities.GetMdiParent(form);
				this.Owner = mdiParent != null ? mdiParent : form;
			}

			if (manager != null)
				this.Font = manager.MenuFont;

			this.SuspendLayout();

			this.dockArea = new UltraToolbarsDockArea(DockedPosition.Floating);
			this.dockArea.ToolbarsManager = manager;
			this.dockArea.Name = "FloatingDockArea";
			this.Controls.Add(this.dockArea);

			if (!toolbar.FloatingLocation.IsEmpty)
				this.Location = toolbar.FloatingLocation;

			this.ResumeLayout(false);
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// The toolbar that floats in the window.
		/// </summary>
		public UltraToolbar Toolbar
		{
			get { return this.toolbar; }
		}

		/// <summary>
		/// The floating dock area that holds the toolbar.
		/// </summary>
		public UltraToolbarsDockArea DockArea
		{
			get { return this.dockArea; }
		}

		/// <summary>
		/// The element that draws the window's caption and borders.
		/// </summary>
		public FloatingToolbarUIElement UIElement
		{
			get
			{
				if (this.element == null)
				{
					this.element = new FloatingToolbarUIElement(this);
					this.element.Rect = new Rectangle(Point.Empty, this.ClientSize);
				}

				return this.element;
			}
		}

		ControlUIElementBase IUltraControlElement.MainUIElement
		{
			get { return this.UIElement; }
		}

		// The window shows without taking the focus from the form.
		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		#endregion Properties

		#region Methods

		// Shows the window without activating it.
		internal void ShowNoActivate()
		{
			this.SetWindowSize();

			if (!this.Visible)
				this.Show();

			this.OnFloatingToolbarFadeTimer();
		}

		// Sizes the window to the toolbar's floating size plus the caption and the resize band, and
		// places the dock area inside them.
		internal void SetWindowSize()
		{
			if (this.IsDisposed || this.toolbar == null)
				return;

			UltraToolbarsManager manager = this.toolbar.ToolbarsManager;
			ToolbarSettingsResolved settings = this.toolbar.SettingsResolved;

			Size floatingSize = this.toolbar.FloatingSize;
			Size toolbarSize = this.toolbar.GetMetrics(floatingSize.IsEmpty ? Size.Empty : this.toolbar.FloatingSizeWithoutPadding, Size.Empty).Size;
			toolbarSize.Width += settings.PaddingLeftResolved + settings.PaddingRightResolved;
			toolbarSize.Height += settings.PaddingTopResolved + settings.PaddingBottomResolved;

			int captionHeight = this.toolbar.ShowFloatingWindowCaption && manager != null ? manager.FloatingToolbarCaptionHeight : 0;

			this.dockArea.Bounds = new Rectangle(BorderWidth, BorderWidth + captionHeight, toolbarSize.Width, toolbarSize.Height);
			this.ClientSize = new Size(toolbarSize.Width + 2 * BorderWidth, toolbarSize.Height + captionHeight + 2 * BorderWidth);

			if (this.element != null)
			{
				this.element.Rect = new Rectangle(Point.Empty, this.ClientSize);
				this.element.DirtyChildElements();
			}

			this.Invalidate();
		}

		// A floating toolbar fades out while the manager's fade timer runs, unless the mouse is
		// over it or it is being dragged.
		internal void OnFloatingToolbarFadeTimer()
		{
			if (this.IsDisposed)
				return;

			UltraToolbarsManager manager = this.toolbar.ToolbarsManager;
			bool fade = manager != null && manager.FloatingToolbarFadeTimer.Enabled &&
				!this.isMouseOver && manager.FloatingWindowBeingDragged != this &&
				!this.Bounds.Contains(Cursor.Position);

			double opacity = fade ? FadedOpacity : 1d;
			if (this.Opacity != opacity)
				this.Opacity = opacity;
		}

		// Has the elements of the window positioned again.
		internal void DirtyChildElements()
		{
			ControlUIElementBase element = ((IUltraControlElement)this).MainUIElement;

			if ( null != element )
				element.DirtyChildElements();
		}

		internal void OnControlElementMouseEnter()
		{
			this.isMouseOver = true;
			this.OnFloatingToolbarFadeTimer();
		}

		internal void OnControlElementMouseLeave()
		{
			this.isMouseOver = false;
			this.OnFloatingToolbarFadeTimer();
		}

		// The dock area passes on the mouse entering and leaving it, so the window fades as one.
		internal void ForwardMouseEnter(EventArgs e)
		{
			this.OnControlElementMouseEnter();
		}

		internal void ForwardMouseLeave(EventArgs e)
		{
			if (!this.Bounds.Contains(Cursor.Position))
				this.OnControlElementMouseLeave();
		}

		// The mouse hook passes on the messages of a toolbar being dragged, which the window does
		// not receive while another window has the capture.
		internal void ForwardMouseDownMessage(MouseEventArgs e)
		{
			this.OnMouseDown(e);
		}

		internal void ForwardMouseMoveMessage(MouseEventArgs e)
		{
			this.OnMouseMove(e);
		}

		internal void ForwardMouseUpMessage(MouseEventArgs e)
		{
			this.OnMouseUp(e);
		}

		#endregion Methods

		#region Base Class Overrides

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			UltraToolbarsManager manager = this.toolbar.ToolbarsManager;
			if (manager != null && !manager.IsUpdating)
				this.UIElement.Draw(e.Graphics, e.ClipRectangle, !this.GetStyle(ControlStyles.OptimizedDoubleBuffer), manager.AlphaBlendMode);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);

			if (this.element != null)
				this.element.Rect = new Rectangle(Point.Empty, this.ClientSize);
		}

		protected override void OnLocationChanged(EventArgs e)
		{
			base.OnLocationChanged(e);

			// The toolbar remembers where it floats, so it floats there again.
			if (this.toolbar != null && this.toolbar.DockedPosition == DockedPosition.Floating)
				this.toolbar.FloatingLocation = this.Location;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.element != null)
			{
				this.element.Dispose();
				this.element = null;
			}

			base.Dispose(disposing);
		}

		#endregion Base Class Overrides
	}

	/// <summary>
	/// The floating toolbar window used when the program may handle window messages: a click on it does not activate it, so the focus stays in the form.
	/// </summary>
	public class FloatingToolbarWindow : FloatingToolbarWindowBase
	{
		private const int WM_MOUSEACTIVATE = 0x0021;
		private const int MA_NOACTIVATE = 3;

		internal FloatingToolbarWindow(UltraToolbar toolbar) : base(toolbar)
		{
		}

		protected override void WndProc(ref Message m)
		{
			if (m.Msg == WM_MOUSEACTIVATE)
			{
				m.Result = (IntPtr)MA_NOACTIVATE;
				return;
			}

			base.WndProc(ref m);
		}
	}
}
