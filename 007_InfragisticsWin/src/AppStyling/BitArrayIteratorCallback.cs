/*
 * Declares an internal callback that takes a long property bit and a context object.
 */
namespace Infragistics.Win.AppStyling
{
	internal delegate void BitArrayIteratorCallback(long propertyBit, object context);
}
