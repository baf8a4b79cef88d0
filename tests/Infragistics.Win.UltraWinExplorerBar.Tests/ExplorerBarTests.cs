/*
 * Tests of UltraExplorerBar on a shown form. ShowExplorerBar builds the control in the navigation
 * pane style and Office 2007 look, and most tests change its Style before adding groups and items.
 * Each test then drives the control through its properties, events, PerformAction actions or the
 * untyped IList, and asserts the control's state and which events fired. The cloning test uses a
 * lone group with no control, and the layout test round-trips the control through SaveAsBinary and
 * LoadFromBinary.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace Infragistics.Win.UltraWinExplorerBar.Tests
{
	public class ExplorerBarTests
	{
		// Sets the control up as the project overview does (navigation pane style, Office 2007 look,
		// numbers as its designer code stores them) and shows it on a form.
		private static Form ShowExplorerBar( out UltraExplorerBar explorerBar )
		{
			// The control is created fresh on each call and handed back through the out parameter,
			// so no test shares a control or its event handlers with another.
			explorerBar = new UltraExplorerBar();
			// Raw enum numbers as the designer code writes them; the first test asserts that they
			// read back as OutlookNavigationPane and Office2007.
			explorerBar.Style = (UltraExplorerBarStyle)4;
			explorerBar.ViewStyle = (UltraExplorerBarViewStyle)6;
			explorerBar.Size = new System.Drawing.Size( 250, 400 );

			// The form is shown before it is returned, so the control has a handle and a layout by
			// the time a test adds groups; the caller's using block disposes the form.
			Form form = new Form();
			form.Controls.Add( explorerBar );
			form.Show();
			return form;
		}

		[Fact]
		public void GroupsAndItemsAddedByKeyAreFoundAndActivatingAnItemRaisesActiveItemChanged()
		{
			using ( Form form = ShowExplorerBar( out UltraExplorerBar explorerBar ) )
			{
				Assert.Equal( UltraExplorerBarStyle.OutlookNavigationPane, explorerBar.Style );
				Assert.Equal( UltraExplorerBarViewStyle.Office2007, explorerBar.ViewStyle );

				// Add( key, text ) sets both at once; the next item is added by key only and gets
				// its text afterwards, so both overloads are covered.
				UltraExplorerBarGroup baseData = explorerBar.Groups.Add( "BaseData", "Base data" );
				UltraExplorerBarItem machine = baseData.Items.Add( "CMD_Machine" );
				machine.Text = "Machine";
				UltraExplorerBarItem controller = baseData.Items.Add( "CMD_Controller", "Controller" );
				explorerBar.Groups.Add( "Settings", "Settings" );

				UltraExplorerBarGroup found;
				// TryGetValue and the string indexer look groups and items up by the key given to
				// Add, not by their display text.
				Assert.True( explorerBar.Groups.TryGetValue( "BaseData", out found ) );
				Assert.Same( baseData, found );
				Assert.Equal( 2, baseData.Items.Count );
				Assert.Same( controller, baseData.Items[ "CMD_Controller" ] );
				// An item added through a group's Items points back to that group and to the
				// group's control.
				Assert.Same( baseData, controller.Group );
				Assert.Same( explorerBar, controller.ExplorerBar );

				List<UltraExplorerBarItem> changing = new List<UltraExplorerBarItem>();
				List<UltraExplorerBarItem> changed = new List<UltraExplorerBarItem>();
				explorerBar.ActiveItemChanging += ( sender, e ) => changing.Add( e.Item );
				explorerBar.ActiveItemChanged += ( sender, e ) => changed.Add( e.Item );

				// Setting ActiveItem in code raises ActiveItemChanging and then ActiveItemChanged,
				// each once and each carrying the new item.
				explorerBar.ActiveItem = controller;

				Assert.Same( controller, explorerBar.ActiveItem );
				Assert.Equal( new[] { controller }, changing );
				Assert.Equal( new[] { controller }, changed );
			}
		}
			// The settings dialog's page list: state buttons in two groups, one page checked at a time.
		[Fact]
		public void CheckingAStateButtonUnchecksTheOneCheckedInAnotherGroupAndRaisesCheckStateChanged()
		{
			using ( Form form = ShowExplorerBar( out UltraExplorerBar explorerBar ) )
			{
				// Style is changed after ShowExplorerBar, so the navigation pane style set there
				// does not apply to this test.
				explorerBar.Style = (UltraExplorerBarStyle)1;
				explorerBar.ItemSettings.Style = (ItemStyle)2;
				// The assertion below shows that this number is ExclusiveWithinControl: one
				// checked item in the whole control, whichever group it is in.
				explorerBar.StateButtonCheckStyle = (StateButtonCheckStyle)2;
				UltraExplorerBarItem general = explorerBar.Groups.Add( "Program", "Program" ).Items.Add( "General", "General" );
				UltraExplorerBarItem paths = explorerBar.Groups.Add( "Files", "Files" ).Items.Add( "Paths", "Paths" );

				List<UltraExplorerBarItem> changed = new List<UltraExplorerBarItem>();
				explorerBar.ItemCheckStateChanged += ( sender, e ) => changed.Add( e.Item );

				general.Checked = true;
				// Checking paths in the Files group unchecks general in the Program group, and
				// that uncheck also raises ItemCheckStateChanged, so both items end up in the
				// list.
				paths.Checked = true;

				Assert.Equal( StateButtonCheckStyle.ExclusiveWithinControl, explorerBar.StateButtonCheckStyle );
				Assert.True( paths.Checked );
				Assert.False( general.Checked );
				Assert.Contains( general, changed );
				Assert.Contains( paths, changed );
			}
		}

		// With the default check style a toolbox keeps one checked state button per group.
		[Fact]
		public void InAToolboxTheDefaultCheckStyleKeepsOneCheckedItemPerGroup()
		{
			using ( Form form = ShowExplorerBar( out UltraExplorerBar explorerBar ) )
			{
				// StateButtonCheckStyle is left at its default here, and that default is scoped to
				// a group.
				explorerBar.Style = UltraExplorerBarStyle.Toolbox;
				explorerBar.ItemSettings.Style = ItemStyle.StateButton;
				UltraExplorerBarGroup tools = explorerBar.Groups.Add( "Tools", "Tools" );
				UltraExplorerBarItem drill = tools.Items.Add( "Drill", "Drill" );
				UltraExplorerBarItem mill = tools.Items.Add( "Mill", "Mill" );
				UltraExplorerBarItem lathe = explorerBar.Groups.Add( "Turning", "Turning" ).Items.Add( "Lathe", "Lathe" );

				drill.Checked = true;
				// Lathe sits in another group, so checking it leaves drill checked.
				lathe.Checked = true;
				Assert.True( drill.Checked );

				// Mill shares drill's group, so checking it unchecks drill while lathe keeps its
				// check.
				mill.Checked = true;
				Assert.False( drill.Checked );
				Assert.True( lathe.Checked );
			}
		}

		[Fact]
		public void DisablingTheBeforeEventsSilencesActiveItemChangingButNotActiveItemChanged()
		{
			using ( Form form = ShowExplorerBar( out UltraExplorerBar explorerBar ) )
			{
				UltraExplorerBarItem item = explorerBar.Groups.Add( "BaseData", "Base data" ).Items.Add( "CMD_Machine", "Machine" );
				int changing = 0, changed = 0;
				explorerBar.ActiveItemChanging += ( sender, e ) => changing++;
				explorerBar.ActiveItemChanged += ( sender, e ) => changed++;

				// Disabling the BeforeEvents group stops only the Before events; ActiveItemChanged
				// still fires once, and IsEnabled reports each event id separately.
				explorerBar.EventManager.SetEnabled( UltraExplorerBarEventGroups.BeforeEvents, false );
				explorerBar.ActiveItem = item;

				Assert.Equal( 0, changing );
				Assert.Equal( 1, changed );
				Assert.False( explorerBar.EventManager.IsEnabled( UltraExplorerBarEventIds.ActiveItemChanging ) );
				Assert.True( explorerBar.EventManager.IsEnabled( UltraExplorerBarEventIds.ActiveItemChanged ) );
			}
		}

		[Fact]
		public void CancellingActiveItemChangingKeepsTheActiveItem()
		{
			using ( Form form = ShowExplorerBar( out UltraExplorerBar explorerBar ) )
			{
				UltraExplorerBarGroup group = explorerBar.Groups.Add( "BaseData", "Base data" );
				UltraExplorerBarItem machine = group.Items.Add( "CMD_Machine", "Machine" );
				UltraExplorerBarItem controller = group.Items.Add( "CMD_Controller", "Controller" );
				// Machine is made active before the cancelling handler is attached, so this first
				// change goes through.
				explorerBar.ActiveItem = machine;

				// Setting Cancel in ActiveItemChanging rejects the change, so ActiveItem stays on
				// machine.
				explorerBar.ActiveItemChanging += ( sender, e ) => e.Cancel = true;
				explorerBar.ActiveItem = controller;

				Assert.Same( machine, explorerBar.ActiveItem );
			}
		}

		// A cancelled Adding event adds nothing, and Insert then hands back no item or group.
		[Fact]
		public void InsertingWhileTheAddingEventsAreCancelledReturnsNothing()
		{
			using ( Form form = ShowExplorerBar( out UltraExplorerBar explorerBar ) )
			{
				// The group is added before the cancelling handlers are attached, so it is the
				// only group when the counts are checked.
				UltraExplorerBarGroup group = explorerBar.Groups.Add( "BaseData", "Base data" );
				explorerBar.ItemAdding += ( sender, e ) => e.Cancel = true;
				explorerBar.GroupAdding += ( sender, e ) => e.Cancel = true;

				// With ItemAdding and GroupAdding cancelled, Insert returns null instead of a new
				// object, and neither collection grows.
				Assert.Null( group.Items.Insert( 0, "CMD_Machine", "Machine" ) );
				Assert.Null( explorerBar.Groups.Insert( 0, "Settings", "Settings" ) );
				Assert.Equal( 0, group.Items.Count );
				Assert.Equal( 1, explorerBar.Groups.Count );
			}
		}

		// Designer and data code insert through the untyped list; the Added events fire as for the typed Insert.
		[Fact]
		public void InsertingThroughTheUntypedListRaisesTheAddedEvents()
		{
			using ( Form form = ShowExplorerBar( out UltraExplorerBar explorerBar ) )
			{
				UltraExplorerBarGroup group = explorerBar.Groups.Add( "BaseData", "Base data" );
				List<object> added = new List<object>();
				explorerBar.GroupAdded += ( sender, e ) => added.Add( e.Group );
				explorerBar.ItemAdded += ( sender, e ) => added.Add( e.Item );
				// The group and the item are built on their own and belong to no collection until
				// the IList inserts below.
				UltraExplorerBarGroup settings = new UltraExplorerBarGroup( "Settings" );
				UltraExplorerBarItem machine = new UltraExplorerBarItem( "CMD_Machine" );

				( (System.Collections.IList)explorerBar.Groups ).Insert( 0, settings );
				( (System.Collections.IList)group.Items ).Insert( 0, machine );

				// The list order shows that GroupAdded fired for the first insert and ItemAdded
				// for the second, each with the object that was inserted.
				Assert.Equal( new object[] { settings, machine }, added );
			}
		}

		// Shift+Tab from a group header goes to the last item of the group above, also when it is its only one.
		[Fact]
		public void TabbingBackFromAGroupReachesTheOnlyItemOfTheGroupAbove()
		{
			using ( Form form = ShowExplorerBar( out UltraExplorerBar explorerBar ) )
			{
				explorerBar.Style = UltraExplorerBarStyle.ExplorerBar;
				UltraExplorerBarItem machine = explorerBar.Groups.Add( "BaseData", "Base data" ).Items.Add( "CMD_Machine", "Machine" );
				explorerBar.ActiveGroup = explorerBar.Groups.Add( "Settings", "Settings" );
				// Refresh lays the control out before the keyboard action, which works on the
				// groups and items as shown.
				explorerBar.Refresh();

				// The action used for Shift+Tab moves back from the active Settings group into
				// BaseData and stops on machine, its only item.
				explorerBar.PerformAction( UltraExplorerBarAction.TabPreviousFromActiveGroupOrItem );

				Assert.Same( machine, explorerBar.ActiveItem );
			}
		}

		// Ctrl+Home in a toolbox group whose items are all hidden has no item to go to.
		[Fact]
		public void GoingToTheFirstItemOfAGroupWithOnlyHiddenItemsLeavesNoActiveItem()
		{
			using ( Form form = ShowExplorerBar( out UltraExplorerBar explorerBar ) )
			{
				explorerBar.Style = UltraExplorerBarStyle.VisualStudio2005Toolbox;
				UltraExplorerBarGroup tools = explorerBar.Groups.Add( "Tools", "Tools" );
				// The group's only item is hidden, so the action below finds no visible item to
				// activate.
				tools.Items.Add( "Drill", "Drill" ).Visible = false;
				explorerBar.ActiveGroup = tools;
				explorerBar.Refresh();

				explorerBar.PerformAction( UltraExplorerBarAction.ActivateAndCheckFirstItemInSameGroup );

				// ActiveItem stays null: the action has no item to take and activates nothing.
				Assert.Null( explorerBar.ActiveItem );
			}
		}

		// A cloned group's item area margins are its own, and are saved with it; its scroll button and
		// navigation pane appearances are copied.
		[Fact]
		public void AClonedGroupHasItsOwnItemAreaMargins()
		{
			UltraExplorerBarGroup group = new UltraExplorerBarGroup( "BaseData" );
			group.Settings.ItemAreaInnerMargins.Left = 5;
			UltraExplorerBarGroupAppearances appearances = group.Settings.AppearancesSmall;
			appearances.ScrollButtonAppearance.BackColor = System.Drawing.Color.Red;
			appearances.ScrollButtonHotTrackAppearance.BackColor = System.Drawing.Color.Red;
			appearances.NavigationPaneExpansionButtonAppearance.BackColor = System.Drawing.Color.Red;
			appearances.NavigationPaneExpansionButtonHotTrackAppearance.BackColor = System.Drawing.Color.Red;
			appearances.NavigationPaneCollapsedGroupAreaAppearance.BackColor = System.Drawing.Color.Red;
			appearances.NavigationPaneCollapsedGroupAreaHotTrackAppearance.BackColor = System.Drawing.Color.Red;

			// The cloned group holds no control, so no form is needed for this test.
			UltraExplorerBarGroup clone = group.Clone();
			// The margin set on the source group is carried into the clone as a non-default value,
			// so the clone writes it when saved.
			Assert.True( clone.Settings.ShouldSerializeItemAreaInnerMargins() );
			clone.Settings.ItemAreaInnerMargins.Left = 7;

			// Changing the clone's left margin to 7 leaves the source at 5, so the two groups do
			// not share one margins object.
			Assert.Equal( 5, group.Settings.ItemAreaInnerMargins.Left );
			appearances = clone.Settings.AppearancesSmall;
			// Each Has flag is true on the clone, so all six appearances set on the source were
			// copied, and the last check confirms a copied colour.
			Assert.All( new[] { appearances.HasScrollButtonAppearance, appearances.HasScrollButtonHotTrackAppearance,
				appearances.HasNavigationPaneExpansionButtonAppearance, appearances.HasNavigationPaneExpansionButtonHotTrackAppearance,
				appearances.HasNavigationPaneCollapsedGroupAreaAppearance, appearances.HasNavigationPaneCollapsedGroupAreaHotTrackAppearance }, Assert.True );
			Assert.Equal( System.Drawing.Color.Red, appearances.NavigationPaneCollapsedGroupAreaHotTrackAppearance.BackColor );
		}

		// Scroll button, scroll button hot-track and item area appearances loaded from a layout report their changes,
		// and the loaded group settings pass them on.
		[Fact]
		public void LoadedScrollButtonAndItemAreaAppearancesReportTheirChanges()
		{
			using ( Form form = ShowExplorerBar( out UltraExplorerBar explorerBar ) )
			{
				UltraExplorerBarGroupAppearances appearances = explorerBar.GroupSettings.AppearancesSmall;
				appearances.ScrollButtonAppearance.BackColor = System.Drawing.Color.Red;
				appearances.ScrollButtonHotTrackAppearance.BackColor = System.Drawing.Color.Red;
				appearances.ItemAreaAppearance.BackColor = System.Drawing.Color.Red;
				System.IO.MemoryStream stream = new System.IO.MemoryStream();
				// SaveAsBinary leaves the stream at its end, so Position is reset to 0 before
				// LoadFromBinary reads the layout back.
				explorerBar.SaveAsBinary( stream );
				stream.Position = 0;
				explorerBar.LoadFromBinary( stream );

				// The appearances are read again after the load, so the listeners below attach to
				// the objects that the control holds after LoadFromBinary.
				appearances = explorerBar.GroupSettings.AppearancesSmall;
				int changes = 0, forwarded = 0;
				appearances.SubObjectPropChanged += propChange => changes++;
				explorerBar.GroupSettings.SubObjectPropChanged += propChange => forwarded++;
				appearances.ScrollButtonAppearance.BackColor = System.Drawing.Color.Blue;
				appearances.ScrollButtonHotTrackAppearance.BackColor = System.Drawing.Color.Blue;
				appearances.ItemAreaAppearance.BackColor = System.Drawing.Color.Blue;

				// Each of the three colour changes raises one SubObjectPropChanged on the
				// appearances, and GroupSettings passes each one on, so both counts are 3.
				Assert.Equal( 3, changes );
				Assert.Equal( 3, forwarded );
			}
		}
	}
}
