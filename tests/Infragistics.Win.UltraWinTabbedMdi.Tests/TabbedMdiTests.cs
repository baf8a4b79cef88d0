/*
 * Each test creates an MDI parent and a tabbed MDI manager. It sets IsMdiContainer before it
 * assigns the manager's MdiParent, shows the parent, and then opens children through AddChild.
 * Application.DoEvents follows each step so that the manager has handled the form messages before
 * anything is asserted. The context menu test reaches the tab strip's protected OnMouseUp through
 * reflection.
 */
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.IGControls;
using Xunit;

namespace Infragistics.Win.UltraWinTabbedMdi.Tests
{
	// The tabbed MDI manager of the main window: one tab per MDI child, tabs and forms activate
	// each other, and the tab context menu goes through InitializeContextMenu.
	public class TabbedMdiTests
	{
		/// <summary>
		/// Sets MdiParent before Show so that the child opens inside the parent's MDI client. It
		/// pumps messages so that the manager has made the child's tab before the method returns.
		/// </summary>
		private static Form AddChild( Form parent, string text )
		{
			Form child = new Form();
			child.Text = text;
			child.MdiParent = parent;
			child.Show();
			Application.DoEvents();
			return child;
		}

		[Fact]
		public void TwoMdiChildren_GiveTwoTabs_AndSelectingATabActivatesItsForm()
		{
			using ( Form parent = new Form() )
			using ( UltraTabbedMdiManager manager = new UltraTabbedMdiManager() )
			{
				parent.IsMdiContainer = true;
				manager.MdiParent = parent;
				int initialized = 0;
				// Counts the InitializeTab events, and one is expected for each child.
				manager.InitializeTab += delegate( object sender, MdiTabEventArgs e ) { initialized++; };
				parent.Show();

				Form first = AddChild( parent, "first" );
				Form second = AddChild( parent, "second" );

				Assert.Equal( 2, initialized );
				MdiTabGroup group = manager.TabGroups[0];
				Assert.Equal( 2, group.Tabs.Count );
				Assert.Same( first, manager.TabFromForm( first ).Form );
				Assert.Equal( "second", manager.TabFromForm( second ).Text );

				// Selecting a tab is expected to activate its form. The Activate call further down
				// checks the opposite direction.
				group.SelectedTab = manager.TabFromForm( first );
				Application.DoEvents();
				Assert.Same( first, parent.ActiveMdiChild );

				second.Activate();
				Application.DoEvents();
				Assert.Same( manager.TabFromForm( second ), group.SelectedTab );

				// Once the form is closed, its tab must leave the group and TabFromForm must
				// return null.
				second.Close();
				Application.DoEvents();
				Assert.Equal( 1, manager.TabGroups[0].Tabs.Count );
				Assert.Null( manager.TabFromForm( second ) );
			}
		}

		[Fact]
		public void MdiChild_FillsTheMdiClientWithoutFrame_NotMaximized()
		{
			using ( Form parent = new Form() )
			using ( UltraTabbedMdiManager manager = new UltraTabbedMdiManager() )
			{
				parent.IsMdiContainer = true;
				manager.MdiParent = parent;
				parent.Show();
				Form child = AddChild( parent, "doc" );
				// An MDI child's parent control is the MdiClient that the parent form contains.
				MdiClient client = (MdiClient)child.Parent;

				Assert.Equal( FormWindowState.Normal, child.WindowState );
				Assert.Equal( client.ClientRectangle, child.Bounds );
				// A Size equal to the ClientSize means the child has no frame border.
				Assert.Equal( child.Size, child.ClientSize );

				// After the parent is widened, the child must again fill the resized client.
				parent.Width += 50;
				Application.DoEvents();
				Assert.Equal( client.ClientRectangle, child.Bounds );
			}
		}

		[Fact]
		public void ContextMenu_IsOfferedToTheHandler_AndItsCloseItemClosesTheForm()
		{
			using ( Form parent = new Form() )
			using ( UltraTabbedMdiManager manager = new UltraTabbedMdiManager() )
			{
				parent.IsMdiContainer = true;
				manager.MdiParent = parent;
				parent.Show();
				Form child = AddChild( parent, "doc" );
				MdiTab tab = manager.TabFromForm( child );

				ContextMenu offered = null;
				manager.InitializeContextMenu += delegate( object sender, MdiTabContextMenuEventArgs e )
				{
					Assert.Equal( MdiTabContextMenu.Default, e.ContextMenuType );
					Assert.Same( tab, e.Tab );
					offered = e.ContextMenu;
					e.Cancel = true;
				};
				// A right click on the tab strip, over the first tab.
				MdiTabGroupControl strip = null;
				// Keeps the last MdiTabGroupControl found among the parent's controls.
				foreach ( Control control in parent.Controls )
					strip = control as MdiTabGroupControl ?? strip;
				strip.Refresh();
				// The point is 12 pixels in from the left, over the first tab, at half the strip's
				// height.
				MouseEventArgs click = new MouseEventArgs( MouseButtons.Right, 1, 12, strip.Height / 2, 0 );
				// OnMouseUp is protected, so it is called through reflection to make the strip
				// handle a right-button release.
				typeof( Control ).GetMethod( "OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance ).Invoke( strip, new object[] { click } );

				Assert.IsType<IGMenuItem>( offered.MenuItems[0] );
				// Clicking the first menu item is expected to close the form and remove its tab.
				offered.MenuItems[0].PerformClick();
				Application.DoEvents();
				Assert.True( child.IsDisposed || !child.Visible );
				Assert.Null( manager.TabFromForm( child ) );
			}
		}
	}
}
