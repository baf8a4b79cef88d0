using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// Draws the 3 chunks, The left arrow, the tab page number, and the right arrow.
	/// </summary>
	public class WizardNavigationUIElement : Infragistics.Win.UIElement
	{
		private UltraTabControlBase		tabControl				= null;
		private TabPageNumberUIElement	pageNumberElement		= null;
		private WizardNavigationButtonUIElement	leftArrowElement		= null;
		private WizardNavigationButtonUIElement	rightArrowElement		= null;

		/// <summary>
		/// Create a new <see cref="UIElement"/>
		/// </summary>
		public WizardNavigationUIElement(UIElement parent, UltraTabControlBase tabControl) : base(parent)		
		{
			this.tabControl = tabControl;
		}

		/// <summary>
		/// Initialize the rectangle for child elements.
		/// </summary>
		protected override void PositionChildElements()
		{

			// Go no further if disposed
			if (tabControl.IsDisposed || tabControl.Disposing)
				return;

			// Clear the child elements
			this.ChildElements.Clear();

			// The left and right arrows are each 15 pixels wide, so a 100 pixel wide element gives
			// the page number 70 pixels, from X+15 to X+85.
			Rectangle pageRect = this.Rect;
			Rectangle arrowRect = pageRect;

			// The left arrow occupies a fixed width on the left edge
			arrowRect.Width = 15;
			this.LeftArrowElement.Rect = arrowRect;
			this.ChildElements.Add(this.LeftArrowElement);

			// The page number takes the space between the arrows
			pageRect.X += 15;
			// Subtracting both arrow widths can leave a zero or negative width when this element
			// is narrower than 30 pixels; no check guards that case.
			pageRect.Width -= 30;
			this.PageNumberElement.Rect = pageRect;
			this.ChildElements.Add(this.PageNumberElement);

			// The right arrow follows the page number
			arrowRect.X = pageRect.Right;
			this.RightArrowElement.Rect = arrowRect;
			this.ChildElements.Add(this.RightArrowElement);
		}

		/// <summary>
		/// Gets the associated TabControl
		/// </summary>
		public UltraTabControlBase TabControl
		{
			get 
			{ 
				return this.tabControl; 
			}
		}

		private WizardNavigationButtonUIElement LeftArrowElement 
		{
			get 
			{
				// A disposed child is rebuilt lazily so clearing and repositioning never adds an
				// element that has been torn down.
				if (leftArrowElement == null || leftArrowElement.Disposed  )
				{
					// set the UIElement used to draw the left scroll button
					leftArrowElement  = new WizardNavigationButtonUIElement(
						this, 
						this.tabControl,
						true );
				}
				return leftArrowElement;
			}
		}

		private WizardNavigationButtonUIElement RightArrowElement 
		{
			get
			{
				// The false flag passed to the button selects the next direction and the right
				// arrow image.
				if (rightArrowElement == null || rightArrowElement.Disposed )
				{
					// set the UIElement used as to draw the right scroll button
					rightArrowElement = new WizardNavigationButtonUIElement(
						this, 
						this.tabControl, 
						false );
				}
				return rightArrowElement;
			}
		}
		/// <summary>
		/// Gets a refence to the tab number piece of the controller.
		/// </summary>
		private TabPageNumberUIElement PageNumberElement
		{
			get 
			{
				if ( pageNumberElement == null || pageNumberElement.Disposed )
				{
					// Recreated only when missing or disposed, so the same element instance
					// survives repeated layout passes.
					pageNumberElement = new TabPageNumberUIElement(
						this, 
						this.tabControl);
				}
				return pageNumberElement;
			}
		}



	}

}
