/*
 * Parses markup into a node tree and checks how the tree is written back: as markup with
 * GetText(false) and as plain text with GetText(true). It also checks how the tree is measured and
 * how the editor's node operations change it. The edit fact runs its steps in order on a single
 * tree, so each assert depends on every edit before it. A second class checks ValueConstraint on
 * its own: validation, merging, converting values to a data type, and building a constraint from
 * XSD facets. All of its validity checks go through one helper, which also requires an error
 * message exactly when a value fails.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml.XPath;
using Infragistics.Win;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.Xml.Schema;
using Xunit;

namespace Infragistics.Win.Tests
{
	// The formatted text the link label shows: its parse tree, written back as markup and as
	// plain text, and the tree edits the editor makes.
	public class FormattedTextTests
	{
		[Fact]
		public void FormattedText_WritesBackItsMarkup_AndItsPlainText()
		{
			string markup = "<b>bold</b> and <a href=\"http://example.org/\">link</a>";
			ParsedFormattedTextValue value = new ParsedFormattedTextValue( markup );

			// The markup comes back unchanged, while the plain text drops every tag and keeps only
			// "bold and link".
			Assert.Equal( markup, value.GetText( false ) );
			Assert.Equal( "bold and link", value.GetText( true ) );
			// The anchor makes ContainsLink true, while IsLink stays false for this mixed content.
			Assert.True( value.ContainsLink );
			Assert.False( value.IsLink );
		}

		[Fact]
		public void PlainText_ParagraphsAndBreaksSeparateLines_WithoutLeadingOrTrailingBreaks()
		{
			string nl = Environment.NewLine;
			ParsedFormattedTextValue value = new ParsedFormattedTextValue( "<p>one</p><p>two<br/>three</p><p>four</p>" );

			// Four pieces of text separated by three line breaks: two from the paragraph
			// boundaries and one from the br. Nothing comes before "one" or after "four".
			Assert.Equal( "one" + nl + "two" + nl + "three" + nl + "four", value.GetText( true ) );
			Assert.Equal( "<p>one</p><p>two<br/>three</p><p>four</p>", value.GetText( false ) );
		}

		[Fact]
		public void CalcSize_MeasuresWithTheGivenDefaultAppearance()
		{
			ParsedFormattedTextValue value = new ParsedFormattedTextValue( "some text" );
			using ( Bitmap bitmap = new Bitmap( 1, 1 ) )
			using ( Graphics g = Graphics.FromImage( bitmap ) )
			using ( Font font = new Font( FontFamily.GenericSansSerif, 8f ) )
			{
				AppearanceData plain = new AppearanceData();
				AppearanceData large = new AppearanceData();
				// Only this appearance sets a size. The asserts expect its 32pt to win over the
				// 8pt font passed in, giving more than twice the width and height.
				large.FontData.SizeInPoints = 32f;

				Size plainSize = value.CalcSize( g, font, ref plain, 0, GdiDrawStringFlags.None );
				Size largeSize = value.CalcSize( g, font, ref large, 0, GdiDrawStringFlags.None );

				Assert.True( largeSize.Height > plainSize.Height * 2 );
				Assert.True( largeSize.Width > plainSize.Width * 2 );
			}
		}

		[Fact]
		public void TreeEdits_KeepTheContentInDocumentOrder()
		{
			// The root has two children: b holding "ab", and i holding "cd", u with "ef" inside
			// it, and "gh".
			NodeRoot root = new ParsedFormattedTextValue( "<b>ab</b><i>cd<u>ef</u>gh</i>" ).RootNode;
			NodeBase bold = root.FirstChildNode;
			NodeBase italics = root.LastChildNode;

			// unwrapping a node leaves its content where it was
			bold.RemoveSelf( );
			// The bold element is gone but "ab" stays first among the root's children.
			Assert.Equal( "ab<i>cd<u>ef</u>gh</i>", root.GetText( false ) );

			// splitting after a child moves the rest into a copy that follows
			NodeBase underline = italics.FirstChildNode.NextSiblingNode;
			// Split moves everything after underline, here only "gh", into a new i placed straight
			// after italics.
			NodeBase right = italics.Split( underline );
			Assert.Same( italics.NextSiblingNode, right );
			Assert.Equal( "ab<i>cd<u>ef</u></i><i>gh</i>", root.GetText( false ) );
			// The new i has one child, "gh". Splitting after its last child leaves nothing to
			// move, so Split returns null.
			Assert.Null( right.Split( right.LastChildNode ) );

			// the common ancestor of a node and its descendant is the node itself
			NodeBase ef = underline.FirstChildNode;
			// ef and cd meet at italics. underline is an ancestor of ef, so their common ancestor
			// is underline itself. ef in the left i and the right i meet only at the root.
			Assert.Same( italics, NodeBase.GetCommonAncestor( ef, italics.FirstChildNode ) );
			Assert.Same( underline, NodeBase.GetCommonAncestor( underline, ef ) );
			Assert.Same( root, NodeBase.GetCommonAncestor( ef, right ) );

			// document order runs through the descendants and back out
			Assert.Same( ef, underline.GetSuccessor( ) );
			Assert.Same( right, ef.GetSuccessor( ) );
			Assert.Same( ef, right.GetPredecessor( ) );

			// a copy of a subtree reports the copies of the nodes asked for
			var mapping = new System.Collections.Generic.Dictionary<NodeBase, NodeBase>( );
			// The keys are original nodes. CloneSubtree replaces each key's value with that node's
			// copy, which is why ef first maps to itself.
			mapping[ef] = ef;
			NodeBase copy = italics.CloneSubtree( mapping );
			Assert.NotSame( ef, mapping[ef] );
			// ef is the last node of italics in document order, so its copy is the copy's
			// GetMaximum. The copy has no "gh", because that moved to right.
			Assert.Same( copy.GetMaximum( ), mapping[ef] );
			Assert.Equal( "<i>cd<u>ef</u></i>", copy.GetText( false ) );

			// replacing puts the new node in the old one's place, with its content
			NodeSpan span = new NodeSpan( );
			italics.ReplaceSelfWith( span );
			// The span takes italics' place and holds its content, while right stays after it.
			Assert.Equal( "ab<span>cd<u>ef</u></span><i>gh</i>", root.GetText( false ) );
		}
	}

	// The restrictions editors and style properties check values against, with the conversion
	// of values to a data type that the conditions and editors share.
	public class ValueConstraintTests
	{
		private static bool Validate( ValueConstraint constraint, object value, Type type )
		{
			string error = null;
			bool valid = constraint.Validate( value, type, ValueConstraintFlags.All, CultureInfo.InvariantCulture, null, ref error );
			// Validity and the error message must agree: the message is null exactly when the
			// value passes.
			Assert.Equal( valid, null == error );
			return valid;
		}

		[Fact]
		public void Validate_ChecksBoundsLengthPatternListAndNull()
		{
			ValueConstraint range = new ValueConstraint( );
			// The bound values come as an int and as a string. "9" passes once converted, 10 fails
			// the exclusive maximum, "ten" fails conversion, and null passes while Nullable keeps
			// its default.
			range.MinInclusive = 0;
			range.MaxExclusive = "10";
			Assert.True( Validate( range, 0, typeof( int ) ) );
			Assert.True( Validate( range, "9", typeof( int ) ) );
			Assert.False( Validate( range, -1, typeof( int ) ) );
			Assert.False( Validate( range, 10, typeof( int ) ) );
			Assert.False( Validate( range, "ten", typeof( int ) ) );
			Assert.True( Validate( range, null, typeof( int ) ) );

			ValueConstraint text = new ValueConstraint( );
			text.MaxLength = 3;
			text.RegexPattern = "[a-z]+";
			text.Nullable = DefaultableBoolean.False;
			Assert.True( Validate( text, "abc", typeof( string ) ) );
			// "abcd" breaks MaxLength 3. "ab1" is rejected although "ab" matches, so the pattern
			// has to cover the whole string. DBNull fails because Nullable is False.
			Assert.False( Validate( text, "abcd", typeof( string ) ) );
			Assert.False( Validate( text, "ab1", typeof( string ) ) );
			Assert.False( Validate( text, DBNull.Value, typeof( string ) ) );

			ValueList list = new ValueList( );
			list.ValueListItems.Add( 1 );
			list.ValueListItems.Add( 3 );
			ValueConstraint listed = new ValueConstraint( );
			listed.Enumeration = list;
			// "3" converts to the int 3, which is a list item. 2 is not in the list.
			Assert.True( Validate( listed, "3", typeof( int ) ) );
			Assert.False( Validate( listed, 2, typeof( int ) ) );

			ValueConstraint digits = new ValueConstraint( );
			digits.TotalDigits = 4;
			digits.FractionDigits = 2;
			// 12.25 has four digits in all and two after the point, so it passes. 1.125 has three
			// after the point, and 123.45 has five in all, so both fail.
			Assert.True( Validate( digits, 12.25m, typeof( decimal ) ) );
			Assert.False( Validate( digits, 1.125m, typeof( decimal ) ) );
			Assert.False( Validate( digits, 123.45m, typeof( decimal ) ) );
		}

		[Fact]
		public void Merge_KeepsOwnRestrictionsAndTakesTheOthers()
		{
			ValueConstraint own = new ValueConstraint( );
			own.MinInclusive = 5;

			ValueConstraint other = new ValueConstraint( );
			other.MinInclusive = 0;
			other.MaxInclusive = 8;

			own.Merge( other );

			// own keeps its MinInclusive of 5 over the other's 0, and takes the MaxInclusive of 8
			// that it lacked.
			Assert.Equal( 5, own.MinInclusive );
			Assert.Equal( 8, own.MaxInclusive );
			Assert.True( own.HasAnyConstraints );
			Assert.False( new ValueConstraint( ).HasAnyConstraints );
		}

		[Fact]
		public void ValueToDataValue_ConvertsOrGivesNull()
		{
			// Strings and numbers are converted to the target type, an enum name matches in any
			// letter case, and a string target uses the "0.00" format.
			Assert.Equal( 12.5, ValueConstraint.ValueToDataValue( "12.5", typeof( double ), CultureInfo.InvariantCulture, null ) );
			Assert.Equal( 7, ValueConstraint.ValueToDataValue( 7L, typeof( int? ), null, null ) );
			Assert.Equal( DayOfWeek.Friday, ValueConstraint.ValueToDataValue( "friday", typeof( DayOfWeek ), null, null ) );
			Assert.Equal( "3.50", ValueConstraint.ValueToDataValue( 3.5, typeof( string ), CultureInfo.InvariantCulture, "0.00" ) );
			// A value that will not convert, or a null for a value type, gives null. Only a DBNull
			// target turns null into DBNull.Value.
			Assert.Null( ValueConstraint.ValueToDataValue( "abc", typeof( double ), CultureInfo.InvariantCulture, null ) );
			Assert.Null( ValueConstraint.ValueToDataValue( null, typeof( int ), null, null ) );
			Assert.Same( DBNull.Value, ValueConstraint.ValueToDataValue( null, typeof( DBNull ), null, null ) );
		}

		[Fact]
		public void SchemaFacets_BecomeTheValueConstraint()
		{
			string xsd =
				"<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\">" +
				"<xs:element name=\"Settings\"><xs:complexType><xs:sequence>" +
				"<xs:element name=\"Speed\"><xs:simpleType><xs:restriction base=\"xs:int\">" +
				"<xs:minInclusive value=\"1\"/><xs:maxInclusive value=\"10\"/>" +
				"</xs:restriction></xs:simpleType></xs:element>" +
				"</xs:sequence></xs:complexType></xs:element>" +
				"</xs:schema>";

			// "Settings" is an element of the schema, so FoundValueSet is true. Under a name the
			// schema lacks, asking for Speed gives null.
			XsdValueSetConstraint valueSet = new XsdValueSetConstraint( "Settings", new XPathDocument( new StringReader( xsd ) ) );
			Assert.True( valueSet.FoundValueSet );
			Assert.Null( new XsdValueSetConstraint( "Other", new XPathDocument( new StringReader( xsd ) ) ).GetConstraintsOnXsdValue( "Speed" ) );

			XsdValueConstraint speed = valueSet.GetConstraintsOnXsdValue( "Speed" );
			Assert.True( speed.FoundValue );
			// The restriction facets become the constraint's bounds, and the xs:int base maps to
			// ValidateAsType.Integer. 10 passes the inclusive maximum of 10, and 11 fails it.
			Assert.Equal( 1, speed.Constraint.MinInclusive );
			Assert.Equal( ValidateAsType.Integer, speed.Constraint.ValidateAsType );
			Assert.True( Validate( speed.Constraint, 10, typeof( int ) ) );
			Assert.False( Validate( speed.Constraint, 11, typeof( int ) ) );
		}
	}
}
