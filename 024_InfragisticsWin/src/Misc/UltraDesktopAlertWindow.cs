using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// The control that draws one alert window of an <see cref="UltraDesktopAlert"/>: its elements
	/// show the caption, text, footer, image and buttons. It fills a borderless form that the
	/// animation manager moves, sizes and fades.
	/// </summary>
	[ToolboxItem(false)]
	public class UltraDesktopAlertWindow : UltraControlBase
	{
		#region Private Members

		private UltraDesktopAlertWindowInfo windowInfo;
		private UltraDesktopAlertWindowUIElement uiElement;
		private DesktopAlertWindowFormBase form;

		#endregion // Private Members

		#region Constructor

		internal UltraDesktopAlertWindow(UltraDesktopAlertWindowInfo windowInfo)
		{
			this.windowInfo = windowInfo;
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
			this.Dock = DockStyle.Fill;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// The open window this control shows.
		/// </summary>
		[Browsable(false)]
		public UltraDesktopAlertWindowInfo WindowInfo
		{
			get { return this.windowInfo; }
		}

		/// <summary>
		/// The desktop alert that opened the window.
		/// </summary>
		[Browsable(false)]
		public UltraDesktopAlert DesktopAlert
		{
			get { return this.windowInfo.DesktopAlert; }
		}

		/// <summary>
		/// The main element of the window.
		/// </summary>
		[Browsable(false)]
		public UltraDesktopAlertWindowUIElement UIElement
		{
			get
			{
				if (this.uiElement == null)
					this.uiElement = new UltraDesktopAlertWindowUIElement(this);

				return this.uiElement;
			}
		}

		/// <summary>
		/// The main element of the window.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get { return this.UIElement; }
		}

		internal DesktopAlertWindowFormBase Form
		{
			get
			{
				if (this.form == null)
					this.form = new DesktopAlertWindowForm(this);

				return this.form;
			}
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Shows the window with the bounds and opacity of the first animation frame.
		/// </summary>
		internal void Show(Rectangle bounds, float opacity)
		{
			this.Form.ShowWindow(bounds, opacity);
		}

		/// <summary>
		/// Moves, sizes and fades the window for one animation frame.
		/// </summary>
		internal void PerformAnimation(float opacity, Rectangle bounds)
		{
			this.Form.ShowWindow(bounds, opacity);
		}

		/// <summary>
		/// Moves the window to the screen location.
		/// </summary>
		internal void MoveWindow(Point screenLocation)
		{
			this.Form.Location = screenLocation;
		}

		/// <summary>
		/// Closes the window's form.
		/// </summary>
		internal void Close()
		{
			if (this.form != null && !this.form.IsDisposed)
				this.form.Hide();
		}

		internal void DirtyControlElement()
		{
			this.UIElement.DirtyChildElements(true);
		}

		/// <summary>
		/// Disposes the element and the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.uiElement != null)
				{
					this.uiElement.Dispose();
					this.uiElement = null;
				}

				if (this.form != null)
				{
					DesktopAlertWindowFormBase form = this.form;
					this.form = null;
					form.Controls.Remove(this);
					form.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#endregion // Methods
	}
}
