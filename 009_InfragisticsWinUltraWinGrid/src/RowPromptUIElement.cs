using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Shows the prompt of a special row (filter row, template add-row) over its cell area, or over
	/// the cell of the band's SpecialRowPromptField when one is set.
	/// </summary>
	public class RowPromptUIElement : TextUIElement
	{
		private UltraGridRow row;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">The cell or row cell area element that shows the prompt.</param>
		public RowPromptUIElement( UIElement parent ) : base( parent, string.Empty )
		{
		}

		/// <summary>
		/// The role of the prompt: the filter row's, the template add-row's or the general row prompt.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraGridBand band = null != this.row ? this.row.Band : null;
				if ( null == band )
					return null;

				StyleUtils.Role role = this.row.IsFilterRow ? StyleUtils.Role.FilterRowPrompt
					: this.row.IsTemplateAddRow ? StyleUtils.Role.TemplateAddRowPrompt
					: StyleUtils.Role.RowPrompt;

				return StyleUtils.GetRole( band, role );
			}
		}

		/// <summary>
		/// Adds the row's prompt to the parent when the row shows one there, reusing the extracted or an old
		/// prompt element.
		/// </summary>
		internal static void AddRowPromptElementHelper( UltraGridRow row, UIElement parent,
			UIElementsCollection oldElements, RowPromptUIElement extractedElement )
		{
			UltraGridSpecialRowBase specialRow = row as UltraGridSpecialRowBase;
			string prompt = null != specialRow ? specialRow.RowPromptResolved : null;
			if ( null == prompt || 0 == prompt.Length )
				return;

			// With a prompt field the prompt goes in that column's cell, otherwise over the whole cell area.
			UltraGridColumn promptColumn = row.Band.SpecialRowPromptFieldResolved;
			CellUIElementBase cellElem = parent as CellUIElementBase;
			if ( null != cellElem ? cellElem.Column != promptColumn : null != promptColumn )
				return;

			RowPromptUIElement elem = extractedElement;
			if ( null == elem && null != oldElements )
				elem = (RowPromptUIElement)UIElement.ExtractExistingElement( oldElements, typeof( RowPromptUIElement ), true );
			if ( null == elem )
				elem = new RowPromptUIElement( parent );

			elem.row = row;
			elem.Text = prompt;
			elem.Rect = parent.RectInsideBorders;
			parent.ChildElements.Add( elem );
		}
	}
}
