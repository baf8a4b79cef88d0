namespace Infragistics.Win.Touch
{
	public interface ISelectionStrategy
	{
		bool IsMultiSelect { get; }
	}
}
