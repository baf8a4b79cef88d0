/*
 * Exposes the EmbeddableEditorBase in use.
 */
namespace Infragistics.Win
{
	public interface IProvidesEmbeddableEditor
	{
		EmbeddableEditorBase Editor { get; }
	}
}
