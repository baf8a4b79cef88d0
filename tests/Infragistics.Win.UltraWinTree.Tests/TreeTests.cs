/*
 * These xUnit tests exercise UltraTree: node keys and lookup, positions, expand and collapse
 * events, check states, selection, sorting, saving and loading a layout, and the vertical scroll
 * bar. TestTree passes key and mouse input straight to the control's protected handlers, so the
 * tests need no real input. ShowTree builds a check-box tree on a visible form, so the nodes get
 * UI elements whose rectangles can be measured and pressed. Tests that only need the node model
 * build a bare UltraTree that is never shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Infragistics.Win.UltraWinTree.Tests
{
	public class TreeTests
	{
		// A tree whose keyboard and mouse handlers the tests can drive.
		private class TestTree : UltraTree
		{
			/// <summary>
			/// Calls OnKeyDown directly, so only the key-down handling runs; no KeyPress or KeyUp
			/// follows.
			/// </summary>
			public void Key( Keys key ) { this.OnKeyDown( new KeyEventArgs( key ) ); }
			/// <summary>
			/// Sends a left-button down and then an up at the same point, each with a click count
			/// of 1, to act as one click. No mouse move comes before it.
			/// </summary>
			public void Press( Point point ) { this.OnMouseDown( new MouseEventArgs( MouseButtons.Left, 1, point.X, point.Y, 0 ) ); this.OnMouseUp( new MouseEventArgs( MouseButtons.Left, 1, point.X, point.Y, 0 ) ); }
		}

		// Builds the tree the way the import dialog's designer code does and shows it on a form.
		private static Form ShowTree( out TestTree tree )
		{
			tree = new TestTree();
			Override treeOverride = new Override();
			( (ISupportInitialize)tree ).BeginInit();
			tree.FullRowSelect = true;
			tree.HideSelection = false;
			// Every node gets a two-state check box, which the element tests look for as
			// NodeCheckBoxUIElement. A double click toggles the check.
			treeOverride.NodeDoubleClickAction = NodeDoubleClickAction.ToggleCheck;
			treeOverride.NodeStyle = NodeStyle.CheckBox;
			tree.Override = treeOverride;
			tree.Size = new Size( 300, 400 );
			( (ISupportInitialize)tree ).EndInit();

			// The form is shown so the tree gets a handle and a layout. The caller owns the form
			// and disposes it with using, and disposing the form also disposes the tree it
			// contains.
			Form form = new Form();
			form.Controls.Add( tree );
			form.Show();
			return form;
		}

		/// <summary>
		/// Uses integer division, so an odd size rounds down: a rectangle at (10, 20) sized 17 by 9
		/// gives (18, 24).
		/// </summary>
		private static Point Center( Rectangle r ) { return new Point( r.Left + r.Width / 2, r.Top + r.Height / 2 ); }

		[Fact]
		public void LeftImagesStandBetweenCheckBoxAndText()
		{
			using ( Form form = ShowTree( out TestTree tree ) )
			{
				UltraTreeNode node = tree.Nodes.Add( "Owner", "Owner" );
				node.LeftImages.Add( new Bitmap( 16, 16 ) );
				// Refresh lays the tree out, so node.UIElement exists before it is inspected.
				form.Refresh();

				TreeNodeUIElement element = node.UIElement;
				element.VerifyChildElements( false );
				// Single fails the test unless the node element holds exactly one image.
				ImageUIElement image = element.ChildElements.OfType<ImageUIElement>().Single();
				Assert.True( image.Rect.Left >= element.ChildElements.OfType<NodeCheckBoxUIElement>().Single().Rect.Right );
				Assert.True( image.Rect.Right <= element.ChildElements.OfType<NodeSelectableAreaUIElement>().Single().Rect.Left );
			}
		}

		[Fact]
		public void NodesAddedUnderPathKeysAreFoundShownAndChecked()
		{
			using ( Form form = ShowTree( out TestTree tree ) )
			{
				UltraTreeNode owner = tree.Nodes.Add( "Owner", "Owner" );
				UltraTreeNode category = owner.Nodes.Add( "Owner\\Cat", "Cat" );
				category.Nodes.Add( "Owner\\Cat\\A", "A" );
				category.Nodes.Add( "Owner\\Cat\\B", "B" );
				// ExpandAll with Always opens every level, so the child nodes are in view and have
				// UI elements.
				owner.ExpandAll( ExpandAllType.Always );
				form.Refresh();

				// The lower-case lookup finds the node added as "Owner\\Cat", so the keys are
				// matched without regard to case.
				Assert.Same( category, owner.Nodes["owner\\cat"] );
				Assert.Same( tree.GetNodeByKey( "Owner\\Cat\\B" ), category.Nodes[1] );
				Assert.Same( category, category.Nodes.ParentNode );
				Assert.Null( tree.Nodes.ParentNode );
				// FullPath joins the node texts Owner, Cat and B with the backslash separator. It
				// matches the key here only because the key was built the same way.
				Assert.Equal( "Owner\\Cat\\B", category.Nodes[1].FullPath );
				Assert.Equal( new[] { "A", "B" }, category.Nodes.Select( n => n.Text ) );

				// Every node is in view and has an element with a check box.
				TreeNodeUIElement element = category.Nodes[0].UIElement;
				Assert.NotNull( element );
				Assert.Same( category.Nodes[0], element.Node );
				Assert.Single( element.ChildElements.OfType<NodeCheckBoxUIElement>() );
				Assert.Single( element.ChildElements.OfType<NodeSelectableAreaUIElement>() );

				// A press on an expansion indicator collapses its node, and the indicator shows it.
				ExpansionIndicatorUIElement indicator = category.UIElement.GetDescendant( typeof( ExpansionIndicatorUIElement ) ) as ExpansionIndicatorUIElement;
				Assert.True( indicator.IsOpen );
				tree.Press( Center( indicator.Rect ) );
				Assert.False( category.Expanded );
				// The indicator is looked up again after the press, so the test reads the element
				// as drawn after the collapse.
				Assert.False( ( (ExpansionIndicatorUIElement)category.UIElement.GetDescendant( typeof( ExpansionIndicatorUIElement ) ) ).IsOpen );
				category.Expanded = true;
				// Fetched again because the earlier reference was taken before the collapse and
				// re-expand.
				element = category.Nodes[0].UIElement;

				// A press on the node activates and selects it; Space toggles its check.
				List<string> selections = new List<string>();
				// Records the key of the first node in each new selection, or null if that
				// selection holds no node.
				tree.AfterSelect += ( s, e ) => selections.Add( e.NewSelections.OfType<UltraTreeNode>().FirstOrDefault()?.Key );
				Point p = Center( element.ChildElements.OfType<NodeSelectableAreaUIElement>().First().Rect );
				tree.Press( p );
				Assert.Same( category.Nodes[0], tree.ActiveNode );
				// Exactly one AfterSelect was raised by the press.
				Assert.Equal( new[] { "Owner\\Cat\\A" }, selections );

				Assert.Same( category.Nodes[0], tree.GetNodeFromPoint( p ) );
				// With the two-state NodeStyle from ShowTree, one Space moves the active node from
				// Unchecked to Checked.
				tree.Key( Keys.Space );
				Assert.Equal( CheckState.Checked, category.Nodes[0].CheckedState );

				// More nodes than fit bring a scrollbar, and the active node is scrolled into view.
				for ( int i = 0; i < 40; i++ )
					tree.Nodes.Add( "n" + i, "n" + i );
				// Owner sits at index 0, so index 40 holds n39, the last node added and the one
				// farthest down the list.
				tree.ActiveNode = tree.Nodes[40];
				form.Refresh();
				Assert.NotNull( tree.Nodes[40].UIElement );
				Assert.Single( tree.UIElement.ChildElements.OfType<Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement>() );
				// Scrolling n39 into view pushes Owner out of the visible area, so Owner has no
				// element.
				Assert.Null( owner.UIElement );
			}
		}

		[Fact]
		public void KeysAreUniqueAcrossTheTreeAndFreedWhenRemoved()
		{
			UltraTree tree = new UltraTree();
			UltraTreeNode a = tree.Nodes.Add( "a" );
			a.Nodes.Add( "child" );
			// Keys are unique across the whole tree, not just within one collection. "CHILD"
			// clashes with "child" under a, and "A" clashes with the root "a".
			Assert.Throws<ArgumentException>( () => tree.Nodes.Add( "CHILD" ) );
			Assert.Throws<ArgumentException>( () => a.Nodes.Add( "A" ) );

			tree.Nodes.Remove( a );
			Assert.Null( tree.GetNodeByKey( "child" ) );
			Assert.Equal( "child", tree.Nodes.Add( "child" ).Key );
			// Adding a node that is already in the collection throws.
			Assert.Throws<ArgumentException>( () => tree.Nodes.Add( tree.Nodes[0] ) );
		}

		[Fact]
		public void NodesGoToTheirPositions()
		{
			UltraTree tree = new UltraTree();
			UltraTreeNode a = tree.Nodes.Add( "a", "a" );
			UltraTreeNode c = tree.Nodes.Add( "c", "c" );
			UltraTreeNode b = tree.Nodes.Insert( 1, "b", "b" );
			Assert.Equal( "abc", string.Concat( tree.Nodes.Select( n => n.Text ) ) );

			// Moving a from abc to after c gives bca.
			a.Reposition( c, NodePosition.Next );
			Assert.Equal( "bca", string.Concat( tree.Nodes.Select( n => n.Text ) ) );
			a.Reposition( b, NodePosition.Previous );
			Assert.Equal( "abc", string.Concat( tree.Nodes.Select( n => n.Text ) ) );
			a.Reposition( tree.Nodes, NodePosition.Last );
			Assert.Equal( "bca", string.Concat( tree.Nodes.Select( n => n.Text ) ) );
			// b comes out of bca, leaving ca, and is inserted at index 2, giving cab.
			b.Reposition( tree.Nodes, 2 );
			Assert.Equal( "cab", string.Concat( tree.Nodes.Select( n => n.Text ) ) );

			// In cab, c's next sibling is a, the first sibling is c, and c has no previous
			// sibling.
			Assert.Same( a, c.GetSibling( NodePosition.Next ) );
			Assert.Same( c, b.GetSibling( NodePosition.First ) );
			Assert.Null( c.GetSibling( NodePosition.Previous ) );

			// Moving a node under another keeps its key in the tree; under its own child it can't go.
			UltraTreeNode child = c.Nodes.Add( "c1", "c1" );
			// With no position given, a moves into c's child collection. Its key stays findable
			// through the whole tree.
			a.Reposition( c.Nodes );
			Assert.Same( c, a.Parent );
			Assert.Same( a, tree.GetNodeByKey( "a" ) );
			// A node cannot be placed beside its own child, because that would put it beneath
			// itself.
			Assert.Throws<ArgumentException>( () => c.Reposition( child, NodePosition.Next ) );
		}

		[Fact]
		public void ExpandAndCollapseRaiseTheirEventsAndCanBeCanceled()
		{
			UltraTree tree = new UltraTree();
			UltraTreeNode parent = tree.Nodes.Add( "p" );
			UltraTreeNode child = parent.Nodes.Add( "c" );
			List<string> events = new List<string>();
			bool cancel = true;
			tree.BeforeExpand += ( s, e ) => { events.Add( "BeforeExpand " + e.TreeNode.Key ); e.Cancel = cancel; };
			tree.AfterExpand += ( s, e ) => events.Add( "AfterExpand " + e.TreeNode.Key );
			tree.BeforeCollapse += ( s, e ) => events.Add( "BeforeCollapse " + e.TreeNode.Key );
			tree.AfterCollapse += ( s, e ) => events.Add( "AfterCollapse " + e.TreeNode.Key );

			// The handler cancels this expand, so only BeforeExpand is logged and the node stays
			// collapsed.
			parent.Expanded = true;
			Assert.False( parent.Expanded );
			cancel = false;
			parent.Toggle();
			Assert.True( parent.Expanded );

			// Collapsing the parent of the active node makes the parent active.
			tree.ActiveNode = child;
			// The active child goes out of view, so activation moves to the collapsed parent.
			parent.Expanded = false;
			Assert.Same( parent, tree.ActiveNode );
			// The canceled attempt leaves a lone BeforeExpand, and Toggle then logs the full pair.
			Assert.Equal( new[] { "BeforeExpand p", "BeforeExpand p", "AfterExpand p", "BeforeCollapse p", "AfterCollapse p" }, events );

			// Only nodes with children expand under OnlyNodesWithChildren.
			tree.ExpandAll( ExpandAllType.OnlyNodesWithChildren );
			Assert.True( parent.Expanded );
			Assert.False( child.Expanded );
		}

		[Fact]
		public void CheckingRaisesBeforeCheckThatCanCancelAndAfterCheck()
		{
			UltraTree tree = new UltraTree();
			tree.Override.NodeStyle = NodeStyle.CheckBoxTriState;
			UltraTreeNode locked = tree.Nodes.Add( "locked" );
			UltraTreeNode free = tree.Nodes.Add( "free" );
			Dictionary<string, bool> items = new Dictionary<string, bool>();
			// Cancels only for the locked node, so setting its CheckedState has no effect.
			tree.BeforeCheck += ( s, e ) => e.Cancel = e.TreeNode == locked;
			tree.AfterCheck += ( s, e ) => items[e.TreeNode.Key] = e.TreeNode.CheckedState == CheckState.Checked;

			locked.CheckedState = CheckState.Checked;
			free.CheckedState = CheckState.Checked;
			Assert.Equal( CheckState.Unchecked, locked.CheckedState );
			Assert.Equal( new Dictionary<string, bool> { { "free", true } }, items );

			// Space moves the active node's three-state box on: checked, indeterminate, unchecked.
			TestTree keyed = new TestTree();
			keyed.Override.NodeStyle = NodeStyle.CheckBoxTriState;
			UltraTreeNode node = keyed.Nodes.Add( "n" );
			keyed.ActiveNode = node;
			keyed.Key( Keys.Space );
			keyed.Key( Keys.Space );
			Assert.Equal( CheckState.Indeterminate, node.CheckedState );
			keyed.Key( Keys.Space );
			Assert.Equal( CheckState.Unchecked, node.CheckedState );
		}

		[Fact]
		public void SelectionFollowsTheSelectTypeAndRaisesItsEvents()
		{
			UltraTree tree = new UltraTree();
			UltraTreeNode a = tree.Nodes.Add( "a" ), b = tree.Nodes.Add( "b" ), c = tree.Nodes.Add( "c" );
			List<int> counts = new List<int>();
			tree.AfterSelect += ( s, e ) => counts.Add( e.NewSelections.Count );

			a.Selected = true;
			// Under the default selection type, selecting b drops a, so only one node is selected.
			b.Selected = true;
			Assert.Equal( new[] { b }, tree.SelectedNodes.ToArray() );
			Assert.False( a.Selected );

			tree.Override.SelectionType = SelectType.Extended;
			a.Selected = true;
			Assert.Equal( 2, tree.SelectedNodes.Count );

			tree.BeforeSelect += ( s, e ) => e.Cancel = e.NewSelections.Contains( c );
			c.Selected = true;
			Assert.False( c.Selected );
			// a and b each raise AfterSelect with one node. Selecting a under Extended reports
			// both a and b, and the canceled selection of c adds nothing.
			Assert.Equal( new[] { 1, 1, 2 }, counts );

			// A removed node leaves the selection.
			tree.Nodes.Remove( b );
			Assert.Equal( new[] { a }, tree.SelectedNodes.ToArray() );

			// With SelectType.None, setting Selected leaves the node unselected.
			tree.Override.SelectionType = SelectType.None;
			c.Selected = true;
			Assert.False( c.Selected );

			// Down moves the active node through the nodes in view.
			TestTree keyed = new TestTree();
			UltraTreeNode first = keyed.Nodes.Add( "1" ), second = keyed.Nodes.Add( "2" );
			keyed.ActiveNode = first;
			// Down makes the next visible node active and also selects it.
			keyed.Key( Keys.Down );
			Assert.Same( second, keyed.ActiveNode );
			Assert.True( second.Selected );
		}

		[Fact]
		public void SortedCollectionsKeepTheirOrder()
		{
			UltraTree tree = new UltraTree();
			UltraTreeNode b = tree.Nodes.Add( "b", "b" );
			tree.Nodes.Add( "C", "C" );
			tree.Nodes.Add( "a", "a" );

			// Setting the sort puts the nodes in order, case-insensitively, and new nodes go to their place.
			tree.Override.Sort = SortType.Ascending;
			// Sorting ignores case, so C comes after b.
			Assert.Equal( "abC", string.Concat( tree.Nodes.Select( n => n.Text ) ) );
			// Under a sort, Insert's index is ignored: d goes to the end, not to index 0.
			tree.Nodes.Insert( 0, "d", "d" );
			Assert.Equal( "abCd", string.Concat( tree.Nodes.Select( n => n.Text ) ) );

			// A node's override sorts its children; Descending reverses the order.
			b.Override.Sort = SortType.Descending;
			b.Nodes.Add( "x", "x" );
			b.Nodes.Add( "z", "z" );
			b.Nodes.Add( "y", "y" );
			// The node's own Override sorts its children descending, whatever order they were
			// added in.
			Assert.Equal( "zyx", string.Concat( b.Nodes.Select( n => n.Text ) ) );

			// A comparer replaces the text comparison; nodes that compare equal keep their order.
			tree.Override.SortComparer = new ByLength();
			// The comparer puts the node starting with C last. a, b and d compare equal, so they
			// keep their order.
			Assert.Equal( "abdC", string.Concat( tree.Nodes.Select( n => n.Text ) ) );

			// Without a sort, Insert keeps the given index.
			UltraTree unsorted = new UltraTree();
			unsorted.Nodes.Add( "b", "b" );
			unsorted.Nodes.Insert( 1, "a", "a" );
			Assert.Equal( "ba", string.Concat( unsorted.Nodes.Select( n => n.Text ) ) );
		}

		private class ByLength : IComparer
		{
			/// <summary>
			/// Returns 1 when x's text begins with C in either case, -1 when only y's does, and 0
			/// otherwise.
			/// </summary>
			public int Compare( object x, object y ) { return ( (UltraTreeNode)x ).Text.ToUpper()[0] == 'C' ? 1 : ( (UltraTreeNode)y ).Text.ToUpper()[0] == 'C' ? -1 : 0; }
		}

		[Fact]
		public void ALayoutSavedIsLoadedBack()
		{
			UltraTree tree = new UltraTree();
			tree.Override.NodeStyle = NodeStyle.CheckBox;
			tree.PathSeparator = "/";
			UltraTreeNode root = tree.Nodes.Add( "root", "Root" );
			root.Nodes.Add( "leaf", "Leaf" ).CheckedState = CheckState.Checked;
			root.Expanded = true;

			// The same tree is saved and loaded once in binary and once as XML.
			foreach ( bool binary in new[] { true, false } )
			{
				// Each pass writes to a new stream.
				MemoryStream stream = new MemoryStream();
				if ( binary ) tree.SaveAsBinary( stream ); else tree.SaveAsXml( stream );
				// The stream is rewound, or the load would start reading at the end of what was
				// written.
				stream.Position = 0;

				UltraTree loaded = new UltraTree();
				if ( binary ) loaded.LoadFromBinary( stream ); else loaded.LoadFromXml( stream );

				UltraTreeNode leaf = loaded.GetNodeByKey( "leaf" );
				// "Root/Leaf" shows that the "/" separator and the node texts survived the round
				// trip.
				Assert.Equal( "Root/Leaf", leaf.FullPath );
				Assert.Equal( CheckState.Checked, leaf.CheckedState );
				Assert.True( leaf.Parent.Expanded );
				Assert.Equal( NodeStyle.CheckBox, loaded.Override.NodeStyle );
			}
		}

		// The first request to show the vertical scroll bar shows it, also before the bar was made.
		[Fact]
		public void TheFirstRequestToShowTheVerticalScrollBarShowsIt()
		{
			UltraTree tree = new UltraTree();
			tree.Size = new Size( 300, 400 );
			// ScrollbarControl, ShowVerticalScroll and VScrollVisible are non-public, so they are
			// reached by name through reflection. A renamed member makes GetProperty or GetMethod
			// return null, and the test then fails with an exception.
			System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
			ScrollbarControl scrollbars = (ScrollbarControl)typeof( UltraTree ).GetProperty( "ScrollbarControl", flags ).GetValue( tree );

			// Called on a tree that was never shown on a form.
			typeof( ScrollbarControl ).GetMethod( "ShowVerticalScroll", flags ).Invoke( scrollbars, new object[] { true } );

			Assert.True( (bool)typeof( ScrollbarControl ).GetProperty( "VScrollVisible", flags ).GetValue( scrollbars ) );
		}
	}
}
