namespace Infragistics.Win.Layout
{
	public interface ILayoutChildItem
	{
		ILayoutGroup AssociatedGroup { get; }
		ILayoutGroup GetDropGroup(GridBagLayoutDragStrategy.DropLocation dropLocation);
		ILayoutGroup ParentGroup { get; }
	}
}
