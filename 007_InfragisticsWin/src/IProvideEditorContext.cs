/*
 * Returns an untyped owner context object.
 */
namespace Infragistics.Win
{
	public interface IProvideEditorContext
	{
		object GetOwnerContext();
	}
}
