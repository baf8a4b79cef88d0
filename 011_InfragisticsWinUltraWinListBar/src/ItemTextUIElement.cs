using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListBar
{
	/// <summary>
	/// UIElement that displays the text of an <see cref="Item"/>.
	/// </summary>
	public class ItemTextUIElement : TextUIElement
	{
		public ItemTextUIElement(UIElement parent, string text) : base(parent, text)
		{
		}

		protected override void PositionChildElements()
		{
			// TextUIElement don't need to position  child elements
		}

		/// <summary>
		/// Always true, so item captions wrap whatever the appearance settings are.
		/// </summary>
		public override bool WrapText
		{
			get			
			{
                return true;
			}
		}
	}
}
