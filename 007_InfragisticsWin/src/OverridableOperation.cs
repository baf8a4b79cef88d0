/*
 * Holds a single operation value, Parse, which is also the enum's zero value.
 */
namespace Infragistics.Win
{
	public enum OverridableOperation
	{
		Parse
	}
}
