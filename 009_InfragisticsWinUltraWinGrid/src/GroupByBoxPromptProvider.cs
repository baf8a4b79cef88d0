/*
 * Supplies the group-by box prompt's text and appearance, both taken from the GroupByBox found
 * through the element's context; when no box is found the prompt gets no text and only the base
 * appearance.
 */
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Supplies the text and appearance of the group-by box's prompt from its <see cref="GroupByBox"/>.
	/// </summary>
	internal class GroupByBoxPromptProvider : TextProviderBase
	{
		internal GroupByBoxPromptProvider( UIElement element )
			: base( element )
		{
		}

		public override void InitElementAppearance( UIElement elem,
			ref AppearanceData appData,
			ref AppearancePropFlags flags )
		{
			// A null element, or one with no GroupByBox in its context, leaves the box's prompt
			// appearance unapplied.
			GroupByBox groupByBox = elem != null ? (GroupByBox)elem.GetContext( typeof( GroupByBox ) ) : null;
			if ( groupByBox != null )
				groupByBox.InternalResolvePromptAppearance( ref appData, ref flags );

			// Runs after the box, so base resolution receives whatever data and flags the box
			// left.
			base.InitElementAppearance( elem, ref appData, ref flags );
		}

		public override string GetText( DependentTextUIElement element )
		{
			GroupByBox groupByBox = element != null ? (GroupByBox)element.GetContext( typeof( GroupByBox ) ) : null;
			return groupByBox != null ? groupByBox.Prompt : null;
		}
	}
}
