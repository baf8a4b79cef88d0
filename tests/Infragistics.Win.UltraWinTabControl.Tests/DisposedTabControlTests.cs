using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Infragistics.Win.UltraWinTabControl.Tests
{
	// Under Mono a disposed tab control can still be created or reselect a tab; its main element is gone.
	public class DisposedTabControlTests
	{
		[Fact]
		public void DisposedTabControl_CreateAndTabChange_DoNotThrow()
		{
			UltraTabControl tabControl = new UltraTabControl();
			tabControl.Tabs.Add( "general", "general" );
			tabControl.Tabs.Add( "paths", "paths" );
			tabControl.Dispose();

			typeof( UltraTabControlBase ).GetMethod( "OnCreateControl", BindingFlags.Instance | BindingFlags.NonPublic )
				.Invoke( tabControl, null );
			tabControl.Tabs[ "paths" ].Selected = true;
		}
	}
}
