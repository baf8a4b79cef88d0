/*
 * Ids for the data-binding properties of a bindable value list.
 */
namespace Infragistics.Win
{
	public enum BindableValueListPropertyID
	{
		DataSource,
		DataMember,
		DisplayMember,
		ValueMember,
		BindingContext,
		BindingContextControl
	}
}
