/*
 * Property ids for an embeddable editor; only DataFilter is defined.
 */
namespace Infragistics.Win
{
	public enum EmbeddableEditorPropertyId
	{
		DataFilter
	}
}
