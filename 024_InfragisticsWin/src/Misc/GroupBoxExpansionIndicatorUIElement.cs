using System.Drawing;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// The expansion indicator in the header of an <see cref="UltraExpandableGroupBox"/>: the header
	/// sets the image of its image element for the group box's expanded or collapsed state. Mouse
	/// messages go on to the header, which expands or collapses the group box.
	/// </summary>
	public class GroupBoxExpansionIndicatorUIElement : UIElement
	{
		private ImageUIElement imageElem;
		private bool hotTracking;

		/// <summary>
		/// Initializes a new <see cref="GroupBoxExpansionIndicatorUIElement"/>.
		/// </summary>
		public GroupBoxExpansionIndicatorUIElement(GroupBoxHeaderUIElement parent) : base(parent)
		{
		}

		/// <summary>
		/// The element that draws the indicator's image.
		/// </summary>
		internal ImageUIElement ImageElem
		{
			get
			{
				if (this.imageElem == null)
					this.imageElem = new ImageUIElement(this, null);

				return this.imageElem;
			}
		}

		/// <summary>
		/// Whether the indicator is drawn hot-tracked while the mouse is over the header.
		/// </summary>
		internal bool HotTracking
		{
			get { return this.hotTracking; }
			set { this.hotTracking = value; }
		}

		/// <summary>
		/// The image fills the indicator.
		/// </summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();

			ImageUIElement image = this.ImageElem;
			image.Rect = this.Rect;
			this.ChildElements.Add(image);
		}
	}
}
