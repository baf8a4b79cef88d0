/*
 * Tests the calc engine's references on a small tree. Node implements RefBase with named children
 * and indexed rows that each carry a Price child, and each lookup it implements answers a miss
 * with an UltraCalcReferenceError. The parser cases check that text splits into tuples with scope,
 * index and identifier, prints back unchanged, escapes special characters and rejects malformed
 * input. CreateReference and CreateRange resolve through the tree that CreateTree builds. The last
 * case checks value comparison and number parsing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Win.CalcEngine;
using Xunit;

namespace Infragistics.Shared.Tests
{
	// A small reference tree: a root, named children, and rows reached by index.
	public class Node : RefBase
	{
		private readonly string name;
		private readonly Node parent;
		/// <summary>
		/// Case-insensitive keys let a child resolve under any casing; adding a name again replaces
		/// the earlier child.
		/// </summary>
		private readonly Dictionary<string, Node> children = new Dictionary<string, Node>( StringComparer.OrdinalIgnoreCase );
		/// <summary>
		/// Rows are kept per name in creation order, so a row's position in its list is its index.
		/// </summary>
		private readonly Dictionary<string, List<Node>> rows = new Dictionary<string, List<Node>>( StringComparer.OrdinalIgnoreCase );
		public double Number;

		public Node( string name, Node parent ) { this.name = name; this.parent = parent; }

		public Node Child( string name )
		{
			Node child = new Node( name, this );
			this.children[name] = child;
			return child;
		}

		public Node Row( string name, double number )
		{
			List<Node> list;
			if ( !this.rows.TryGetValue( name, out list ) )
				this.rows[name] = list = new List<Node>();
			// Traced: the third row added under Rows finds two in the list and is named Rows(2).
			Node row = new Node( name + "(" + list.Count + ")", this );
			row.Child( "Price" ).Number = number;
			list.Add( row );
			return row;
		}

		public override string ElementName { get { return this.name; } }
		public override RefBase BaseParent { get { return this.parent; } }
		/// <summary>
		/// The root's name gets a // prefix, giving //calc; deeper nodes build theirs through the
		/// base class.
		/// </summary>
		public override string AbsoluteName { get { return this.parent == null ? "//" + this.name : base.AbsoluteName; } }
		protected override RefBase FindRoot() { return this.parent == null ? this : base.FindRoot(); }
		public override UltraCalcValue Value { get { return new UltraCalcValue( this.Number ); } }

		/// <summary>
		/// The root also answers to its own name, which is how a path starting with //calc
		/// resolves; any other name must be a child, or the result is an error saying no plus the
		/// name.
		/// </summary>
		public override IUltraCalcReference FindItem( string name )
		{
			Node child;
			if ( this.parent == null && string.Equals( name, this.name, StringComparison.OrdinalIgnoreCase ) )
				return this;
			return this.children.TryGetValue( name, out child ) ? (IUltraCalcReference)child : new UltraCalcReferenceError( name, "no " + name );
		}

		/// <summary>
		/// Only absolute indices inside the list resolve; a relative or out-of-range index gives an
		/// error whose message is no row plus the index.
		/// </summary>
		public override IUltraCalcReference FindItem( string name, int index, bool isRelative )
		{
			List<Node> list;
			if ( !isRelative && this.rows.TryGetValue( name, out list ) && index >= 0 && index < list.Count )
				return list[index];
			return new UltraCalcReferenceError( name, "no row " + index );
		}

		/// <summary>
		/// Scope-all, summary and identifier lookups always give an error, so the tree resolves
		/// only names and absolute indices.
		/// </summary>
		public override IUltraCalcReference FindAll( string name ) { return new UltraCalcReferenceError( name ); }
		public override IUltraCalcReference FindSummaryItem( string name ) { return new UltraCalcReferenceError( name ); }
		public override IUltraCalcReference FindItem( string name, string index ) { return new UltraCalcReferenceError( name ); }
	}

	public class CalcReferenceTests
	{
		/// <summary>
		/// Prices are 10 times the row index: rows 0 to 4 hold 0, 10, 20, 30 and 40.
		/// </summary>
		private static Node CreateTree( out Node grid )
		{
			Node root = new Node( "calc", null );
			grid = root.Child( "grid" );
			for ( int i = 0; i < 5; i++ )
				grid.Row( "Rows", 10 * i );
			return root;
		}

		[Theory]
		[InlineData( "//calc/grid/Rows(3)/Price", RefTuple.RefScope.Index, 3, null )]
		[InlineData( "Rows(-2)", RefTuple.RefScope.RelativeIndex, -2, null )]
		[InlineData( "Rows(+1)", RefTuple.RefScope.RelativeIndex, 1, null )]
		[InlineData( "/grid/Rows(*)", RefTuple.RefScope.All, 0, null )]
		[InlineData( "Total()", RefTuple.RefScope.SummaryValue, 0, null )]
		[InlineData( "Rows(Region=\"North, East\", Year=2005)", RefTuple.RefScope.Identifier, 0, "Region=\"North, East\", Year=2005" )]
		[InlineData( "../Rows", RefTuple.RefScope.Any, 0, null )]
		public void ReferencesParseIntoTuplesAndPrintBack( string text, RefTuple.RefScope scope, int index, string scopeId )
		{
			RefParser rp = new RefParser( text );
			// In a path ending in a plain name, such as .../Rows(3)/Price, the tested scope sits
			// on the tuple before the last; ../Rows has only two tuples, so its last one is
			// checked.
			RefTuple tuple = rp.LastTuple.Scope == RefTuple.RefScope.Any && rp.TupleCount > 2 ? rp[rp.TupleCount - 2] : rp.LastTuple;

			Assert.Equal( scope, tuple.Scope );
			Assert.Equal( index, tuple.ScopeIndex );
			Assert.Equal( scopeId, tuple.ScopeID );
			// The text must print back exactly, and only a leading // counts as fully qualified,
			// so /grid/Rows(*) is not.
			Assert.Equal( text, rp.ToString() );
			Assert.True( rp.LastTuple.Last );
			Assert.Equal( text.StartsWith( "//" ), rp.IsFullyQualified );
		}

		[Fact]
		public void SpecialCharactersInNamesAreEscapedAndParentStepsAreRecognized()
		{
			// Backslashes escape / and the parentheses inside a name, so the name is A/B(1) with
			// index 2, and printing restores the escapes.
			RefParser rp = new RefParser( @"../A\/B\(1\)(2)" );

			Assert.Equal( RefTuple.RefType.Parent, rp[0].Type );
			Assert.Equal( "A/B(1)", rp[1].Name );
			Assert.Equal( RefTuple.RefScope.Index, rp[1].Scope );
			Assert.Equal( @"../A\/B\(1\)(2)", rp.ToString() );
		}

		[Theory]
		[InlineData( "a/b(c" )]
		[InlineData( "a/(1)" )]
		[InlineData( "a(x=)" )]
		[InlineData( "a(\"x)" )]
		public void MalformedReferencesAreRejected( string text )
		{
			// The inputs are an unclosed parenthesis, an index with no name, an identifier without
			// a value and an unterminated quote.
			Assert.Throws<UltraCalcException>( () => new RefParser( text ) );
		}

		[Fact]
		public void ScopeAllAndNamesContainTheIndexedReference()
		{
			RefParser all = new RefParser( "//calc/grid/Rows(*)/Price" );
			RefParser named = new RefParser( "//calc/grid/rows/Price" );
			RefParser row = new RefParser( "//calc/grid/Rows(2)/Price" );
			RefParser other = new RefParser( "//calc/grid/Rows(3)/Price" );

			Assert.True( all.Contains( row ) );
			// rows, lower case and without a scope, contains Rows(2) too, while another index does
			// not; IsSubset asks the same question from the row's side.
			Assert.True( named.Contains( row ) );
			Assert.False( other.Contains( row ) );
			Assert.True( row.IsSubset( all ) );
			Assert.False( row.IsSubset( other ) );
			Assert.True( all.HasScopeAll && row.HasAbsoluteIndex );
		}

		[Fact]
		public void ReferencesAreCreatedThroughTheTreeAndKeepTheirRelativeForm()
		{
			Node grid;
			Node root = CreateTree( out grid );

			// Traced: the relative text resolves from grid to row 2's Price, 10 times 2 gives 20,
			// and the reference keeps its relative text while it names itself by the full path.
			IUltraCalcReference price = grid.CreateReference( "Rows(2)/Price" );
			RefUnAnchored unanchored = Assert.IsType<RefUnAnchored>( price );
			Assert.Equal( 20, price.Value.ToDouble() );
			Assert.Equal( "Rows(2)/Price", unanchored.RelativeReference.ToString() );
			Assert.Equal( "//calc/grid/Rows(2)/Price", price.NormalizedAbsoluteName );
			Assert.True( price.Equals( grid.CreateReference( "//calc/grid/Rows(2)/Price" ) ) );
			Assert.False( price.IsAnchored() );

			// Row 9 is past the five rows, so the error from FindItem comes back with the text as
			// given, its message and a Reference error code.
			UltraCalcReferenceError error = Assert.IsType<UltraCalcReferenceError>( grid.CreateReference( "Rows(9)/Price" ) );
			Assert.Equal( "Rows(9)/Price", error.AbsoluteName );
			Assert.Equal( "no row 9", error.Message );
			Assert.Equal( UltraCalcErrorCode.Reference, error.Value.ToErrorValue().Code );

			// Malformed text given to CreateReference comes back as an error reference rather than
			// an exception.
			Assert.IsType<UltraCalcReferenceError>( root.CreateReference( "grid/Rows(1)/Price/../(" ) );
		}

		[Fact]
		public void ARangeWalksItsIndicesInOrderWhicheverEndComesFirst()
		{
			Node grid;
			CreateTree( out grid );

			// The high end is given first, yet the walk runs from row 1 to row 3 and yields 10, 20
			// and 30.
			RefRange range = Assert.IsType<RefRange>( grid.CreateRange( "Rows(3)/Price", "Rows(1)/Price" ) );

			List<double> values = new List<double>();
			foreach ( IUltraCalcReference r in (IEnumerable)new EnumerableRange( range ) )
				values.Add( r.Value.ToDouble() );

			Assert.Equal( new double[] { 10, 20, 30 }, values );
			Assert.Equal( 3, range.Count );
			Assert.True( range.ContainsReference( grid.CreateReference( "Rows(2)/Price" ) ) );
			Assert.False( range.ContainsReference( grid.CreateReference( "Rows(4)/Price" ) ) );
		}

		[Fact]
		public void DisplayedDigitsDecideEqualityAndNumbersParseWithThousands()
		{
			// In doubles 0.1 + 0.2 is not exactly 0.3, yet the comparison finds them equal, while
			// a difference in the seventh decimal still orders 0.3 first.
			Assert.Equal( 0, UltraCalcValue.CompareTo( new UltraCalcValue( 0.1 + 0.2 ), new UltraCalcValue( 0.3 ) ) );
			Assert.True( UltraCalcValue.CompareTo( new UltraCalcValue( 0.3 ), new UltraCalcValue( 0.3000001 ) ) < 0 );
			// The comma is read as a thousands separator under the invariant culture.
			Assert.Equal( 1234.5, new UltraCalcValue( "1,234.5" ).ToDouble( System.Globalization.CultureInfo.InvariantCulture ) );
		}

		/// <summary>
		/// Wraps the range's collection so that foreach can walk it through the non-generic
		/// IEnumerable.
		/// </summary>
		private class EnumerableRange : IEnumerable
		{
			private readonly IUltraCalcReferenceCollection collection;
			public EnumerableRange( IUltraCalcReferenceCollection collection ) { this.collection = collection; }
			public IEnumerator GetEnumerator() { return this.collection.GetEnumerator(); }
		}
	}

	internal static class ReferenceExtensions
	{
		/// <summary>
		/// Casts to RefBase, so it works only on references built on that class.
		/// </summary>
		public static bool IsAnchored( this IUltraCalcReference reference )
		{
			return ( (RefBase)reference ).IsAnchored;
		}
	}
}
