/*
 * A constrained layout item that knows its groups and picks a drop group.
 */
namespace Infragistics.Win.Layout
{
	public interface ILayoutChildItem : ILayoutItem, IGridBagConstraint
	{
		ILayoutGroup AssociatedGroup { get; }
		ILayoutGroup GetDropGroup(GridBagLayoutDragStrategy.DropLocation dropLocation);
		ILayoutGroup ParentGroup { get; }
	}
}
