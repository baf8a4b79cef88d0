/*
 * Kinds of schema node that GetNodeType maps element local names to; other names get -1.
 */
namespace Infragistics.Win.Xml.Schema
{
	public enum XsdNodeType
	{
		/// <summary>
		/// MoveToReferencedObject follows ref attributes only for Element, Attribute, Group and
		/// AttributeGroup.
		/// </summary>
		Element,
		Attribute,
		AttributeGroup,
		Group,
		SimpleType,
		Extension,
		Restriction,
		ComplexType
	}
}
