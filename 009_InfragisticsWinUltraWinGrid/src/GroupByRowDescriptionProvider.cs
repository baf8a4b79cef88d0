/*
 * Supplies a group-by row description's text and appearance from the UltraGridGroupByRow of the
 * description element given at construction, not from the element each call passes in.
 */
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Supplies the text and appearance of a group-by row's description from its
	/// <see cref="UltraGridGroupByRow"/>.
	/// </summary>
	internal class GroupByRowDescriptionProvider : TextProviderBase
	{
		/// <summary>
		/// Both overrides read GroupByRow from this element and ignore the element arguments they
		/// receive.
		/// </summary>
		private GroupByRowDescriptionUIElement descriptionElement;

		internal GroupByRowDescriptionProvider( GroupByRowDescriptionUIElement descriptionElement )
			: base( descriptionElement )
		{
			this.descriptionElement = descriptionElement;
		}

		public override void InitElementAppearance( UIElement elem,
			ref AppearanceData appData,
			ref AppearancePropFlags flags )
		{
			UltraGridGroupByRow row = this.descriptionElement.GroupByRow;
			// Whether the description element is hot-tracked decides which row appearance is
			// resolved; with no row only the base appearance applies.
			if ( null != row )
				row.ResolveAppearance( ref appData, ref flags, GridUtils.IsGroupByRowHotTracking( this.descriptionElement ) );

			base.InitElementAppearance( elem, ref appData, ref flags );
		}

		public override string GetText( DependentTextUIElement element )
		{
			UltraGridGroupByRow row = this.descriptionElement.GroupByRow;
			// Null when the description element has no group-by row.
			return null != row ? row.Description : null;
		}
	}
}
