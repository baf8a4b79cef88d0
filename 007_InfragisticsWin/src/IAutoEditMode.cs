/*
 * EnterEditMode returns success as a bool, and by C# out rules it must assign editor even when it
 * returns false.
 */
namespace Infragistics.Win
{
	public interface IAutoEditMode
	{
		bool EnterEditMode(out EmbeddableEditorBase editor);
	}
}
