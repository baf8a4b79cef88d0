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
			explorerBar = new UltraExplorerBar();
			explorerBar.Style = (UltraExplorerBarStyle)4;
			explorerBar.ViewStyle = (UltraExplorerBarViewStyle)6;
			explorerBar.Size = new System.Drawing.Size( 250, 400 );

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

				UltraExplorerBarGroup baseData = explorerBar.Groups.Add( "BaseData", "Base data" );
				UltraExplorerBarItem machine = baseData.Items.Add( "CMD_Machine" );
				machine.Text = "Machine";
				UltraExplorerBarItem controller = baseData.Items.Add( "CMD_Controller", "Controller" );
				explorerBar.Groups.Add( "Settings", "Settings" );

				UltraExplorerBarGroup found;
				Assert.True( explorerBar.Groups.TryGetValue( "BaseData", out found ) );
				Assert.Same( baseData, found );
				Assert.Equal( 2, baseData.Items.Count );
				Assert.Same( controller, baseData.Items[ "CMD_Controller" ] );
				Assert.Same( baseData, controller.Group );
				Assert.Same( explorerBar, controller.ExplorerBar );

				List<UltraExplorerBarItem> changing = new List<UltraExplorerBarItem>();
				List<UltraExplorerBarItem> changed = new List<UltraExplorerBarItem>();
				explorerBar.ActiveItemChanging += ( sender, e ) => changing.Add( e.Item );
				explorerBar.ActiveItemChanged += ( sender, e ) => changed.Add( e.Item );

				explorerBar.ActiveItem = controller;

				Assert.Same( controller, explorerBar.ActiveItem );
				Assert.Equal( new[] { controller }, changing );
				Assert.Equal( new[] { controller }, changed );
			}
		}
	}
}
