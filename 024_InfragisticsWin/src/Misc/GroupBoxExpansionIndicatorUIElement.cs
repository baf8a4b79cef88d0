using System.Drawing;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Draws the expansion indicator in the header of an <see cref="UltraExpandableGroupBox"/>.
	/// Mouse messages go on to the header, which expands or collapses the group box.
	/// </summary>
	public class GroupBoxExpansionIndicatorUIElement : UIElement
	{
		/// <summary>
		/// Initializes a new <see cref="GroupBoxExpansionIndicatorUIElement"/>.
		/// </summary>
		public GroupBoxExpansionIndicatorUIElement(GroupBoxHeaderUIElement parent) : base(parent)
		{
		}

		internal UltraExpandableGroupBox GroupBox
		{
			get
			{
				GroupBoxHeaderUIElement header = this.Parent as GroupBoxHeaderUIElement;
				return header != null ? header.GroupBox as UltraExpandableGroupBox : null;
			}
		}

		/// <summary>
		/// Draws the image for the group box's expanded or collapsed state.
		/// </summary>
		protected override void DrawImage(ref UIElementDrawParams drawParams)
		{
			UltraExpandableGroupBox groupBox = this.GroupBox;
			if (groupBox == null)
				return;

			Image image = groupBox.ExpansionIndicatorImage;
			if (image != null)
				drawParams.DrawImage(image, this.Rect, false, null);
		}
	}
}
