/*
 * Converts a value described by EditorDataFilterConvertArgs and returns the result as an object.
 */
namespace Infragistics.Win
{
	public interface IEditorDataFilter
	{
		object Convert(EditorDataFilterConvertArgs conversionArgs);
	}
}
