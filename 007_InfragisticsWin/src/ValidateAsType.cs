/*
 * Kinds of value a value is checked as; ValueConstraint treats None and Unknown as no kind check.
 */
namespace Infragistics.Win
{
	public enum ValidateAsType
	{
		None,
		Unknown,
		Text,
		Boolean,
		Integer,
		Decimal,
		DateTime,
		TimeSpan
	}
}
