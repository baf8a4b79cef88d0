using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Lets an application choose the selection strategy a control uses for an item; a null
	/// answer leaves the control's own choice.
	/// </summary>
	public interface ISelectionStrategyFilter
	{
		/// <summary>Returns the strategy for the item, or null for the control's default.</summary>
		ISelectionStrategy GetSelectionStrategy( ISelectableItem item );
	}
}
