/*
 * Conversion directions between editor and display, and between editor and owner.
 */
namespace Infragistics.Win
{
	public enum ConversionDirection
	{
		DisplayToEditor,
		EditorToDisplay,
		OwnerToEditor,
		EditorToOwner
	}
}
