#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	#region ApplicationMenuBackButtonUIElement class

	/// <summary>
	/// The UI for the back button used in the 
	/// navgation menu
	/// </summary>
	public class ApplicationMenuBackButtonUIElement : ButtonUIElementBase
	{
		#region Member Variables

		private Image cachedImage;
		private Color cachedImageForeColor = Color.Empty;
		private Color cachedImageBackColor = Color.Empty;
		/// <summary>
		/// Lists the Pressed, HotTracked and Normal phases.
		/// </summary>
		internal enum AppearanceResolutionPhase : int
		{
			Pressed,
			HotTracked,
			Normal
		}


		internal const int DEFAULT_WIDTH = 36;

		#endregion // Member Variables

		#region Constructor

		internal ApplicationMenuBackButtonUIElement(UIElement parent)
			: base(parent)
		{
		}

		#endregion // Constructor
		
		#region BorderStyle 
		/// <summary>
		/// Returns the border style of the element.
		/// </summary>      
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.None;
			}
		}

		#endregion //BorderStyle

		#region BorderSides
		/// <summary>
		/// The sides of the element to draw a border.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				return 0;
			}
		}
		#endregion //BorderSides

		#region ButtonClick

		/// <summary>
		/// Called when the button is clicked. Closes the application menu if it is open.
		/// </summary>
		/// <returns>True if the element should be left in checked state. False by default.</returns>
		protected override bool ButtonClick()
		{
			ApplicationMenu2010 menu = this.ApplicationMenu2010;

			// Always returns true whether or not a menu is closed, and does nothing while
			// customizing.
			if (menu.Ribbon.ToolbarsManager == null || menu.Ribbon.ToolbarsManager.Customizing)
			{
				return true;
			}

			if (menu.IsOpen)
			{
				menu.CloseDropDown();
			}
			
			return true;
		}

		#endregion //ButtonClick

		#region ButtonStyle

		/// <summary>
		/// Returns the style to use when rendering the element
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				return UIElementButtonStyle.BorderlessButton;
			}
		}

		#endregion //ButtonStyle

		#region DrawBackColor

		/// <summary>
		/// Draws the backcolor (and border) of the element
		/// </summary>
		/// <param name="drawParams">Encapsulated parameters for drawing the UI element.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		#endregion //DrawBackColor

		#region DrawForeground

		/// <summary>
		/// Drawing.
		/// </summary>
		/// <param name="drawParams">Parameters.</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			// Nothing is drawn until InitAppearance has built the cached image.
			if (cachedImage != null)
			{
				drawParams.DrawImage( cachedImage, this.Rect, false, null );
			}
		}

		#endregion //DrawForeground

		#region DrawTheme

		/// <summary>
		/// Draws the element's background using themes for the element's theme-able component parts. This method should be overridden if an element has theme-able component parts.
		/// </summary>
		/// <param name="drawParams">Encapsulated parameters for drawing the UI element.</param>
		/// <returns>True if the theme was drawn; otherwise false.</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			return false;
		}
		#endregion //DrawTheme

		#region InitAppearance
		/// <summary>
		/// Allows the element to initialize its display properties.
		/// </summary>
		/// <param name="appearanceData">An appearance object whose properties are reset and then updated to reflect the current element state.</param>
		/// <param name="requestedProps">Identifies the properties being requested by the renderer.</param>
		protected override void InitAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
		{
			this.ApplicationMenu2010.ResolveBackButtonAppearance(ref appearanceData, ref requestedProps, this.IsPressed, this.IsHotTracked, this.UIRole);

			base.InitAppearance(ref appearanceData, ref requestedProps);

			// The bitmap is rebuilt only when a fore or back color that was set differs from the
			// cached one, so repaints with unchanged colors reuse it.
			if ((appearanceData.HasPropertyBeenSet(AppearancePropFlags.ForeColor) &&
				appearanceData.ForeColor.Equals(this.cachedImageForeColor) == false) ||
				(appearanceData.HasPropertyBeenSet(AppearancePropFlags.BackColor) &&
				appearanceData.BackColor.Equals(this.cachedImageBackColor) == false))
			{
				this.cachedImageForeColor = appearanceData.ForeColor;
				this.cachedImageBackColor = appearanceData.BackColor;

				// The appearance image must be a Bitmap; magenta pixels in it are recolored to the
				// fore color.
				Bitmap priorImage = appearanceData.GetImage(null) as Bitmap;

				DrawUtility.ReplaceColor(ref priorImage, Color.Magenta, this.cachedImageForeColor);

				// The bitmap is 34x34, with a circle inset 2 px on each side (30x30), drawn with a
				// 3 px pen and filled 1 px inside that.
				Bitmap bmp = new Bitmap(34, 34);
				using (Graphics g = Graphics.FromImage(bmp))
				using (Pen border = new Pen(this.cachedImageForeColor, 3))
				using (Brush fill = new SolidBrush(this.cachedImageBackColor))
				{
					g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					Rectangle r = new Rectangle(new Point(2, 2), new Size(bmp.Width - 4, bmp.Height - 4));
					g.DrawEllipse(border, r);
					Rectangle r2 = r;
					r.Inflate(-1, -1);
					g.FillEllipse(fill, r);

					// Centers the image in the bitmap with a 1 px shift up and left. For example,
					// a 16 px image gives (34-16)/2 - 1 = 8, plus the 2 px origin, so the image
					// starts at 10.
					int w = bmp.Width - priorImage.Width;
					int h = bmp.Height - priorImage.Height;

					r2.X += (w / 2) - 1;
					r2.Y += (h / 2) - 1;
					r2.Size = priorImage.Size;

					g.DrawImageUnscaled(priorImage, r2);
				}

				// The previous cached bitmap is replaced without being disposed.
				this.cachedImage = bmp;
			}
		}
		#endregion //InitAppearance

        #region UIRole

		/// <summary>
		/// Returns the <see cref="UIRole"/> that the element is currently using.
		/// </summary>
		/// <returns>The UIRole used by the element to obtain its AppStyling Role when drawing.</returns>
		public override UIRole UIRole
		{
			get
			{
				UltraToolbarsManager manager = this.ApplicationMenu2010.Ribbon.ToolbarsManager;

				if (manager == null)
					return null;
				else
				{
					return StyleUtils.GetRole(manager, StyleUtils.Role.ApplicationMenuBackButton);
				}
			}
		}
		#endregion //UIRole

		#region ApplicationMenu2010

		/// <summary>
		/// The ApplicationMenu2010 holding this back button
		/// </summary>
		public ApplicationMenu2010 ApplicationMenu2010
		{
			get
			{
				// Assumes a Ribbon is in the element's context; the cast fails or the result is
				// null if it is not.
				Ribbon r = (Ribbon)this.GetContext(typeof(Ribbon));
				
				return r.ApplicationMenu2010;
			}
		}

		#endregion //ApplicationMenu2010

		#region NavigationMenu

		/// <summary>
		/// ReadOnly reference of the NavigationMenu
		/// </summary>
		public NavigationMenu NavigationMenu
		{
			get
			{
				return this.ApplicationMenu2010.NavigationMenu;
			}
		}

		#endregion //NavigationMenu
	}

	#endregion //ApplicationMenuBackButtonUIElement class
}
