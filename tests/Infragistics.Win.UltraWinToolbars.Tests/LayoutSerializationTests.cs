using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Infragistics.Win.UltraWinToolbars.Tests
{
	// The main window saves its toolbars with SaveAsBinary when it closes and loads them back with
	// LoadFromBinary when it starts; its tools carry images, colours and fonts, its combos items.
	public class LayoutSerializationTests
	{
		[Fact]
		public void Layout_WithAppearancesAndComboItems_SavedAsBinary_LoadsBack()
		{
			Exception failure = null;
			Thread thread = new Thread( delegate()
			{
				try
				{
					using ( Form form = new Form() )
					using ( Form other = new Form() )
					{
						UltraToolbarsManager manager = new UltraToolbarsManager();
						manager.DockWithinContainer = form;
						UltraToolbar toolbar = new UltraToolbar( "Standard" );
						manager.Toolbars.Add( toolbar );

						ButtonTool open = new ButtonTool( "Open" );
						manager.Tools.Add( open );
						toolbar.Tools.AddTool( "Open" );
						open.SharedProps.AppearancesSmall.Appearance.Image = new Bitmap( 16, 16 );
						open.SharedProps.AppearancesSmall.Appearance.BackColor = Color.Red;
						open.SharedProps.AppearancesSmall.Appearance.FontData.Bold = DefaultableBoolean.True;

						ComboBoxTool zoom = new ComboBoxTool( "Zoom" );
						manager.Tools.Add( zoom );
						zoom.ValueList.ValueListItems.Add( 100, "100 %" );

						MemoryStream layout = new MemoryStream();
						manager.SaveAsBinary( layout, true );
						layout.Position = 0;

						UltraToolbarsManager loaded = new UltraToolbarsManager();
						loaded.DockWithinContainer = other;
						loaded.LoadFromBinary( layout );

						AppearanceBase appearance = loaded.Tools[ "Open" ].SharedProps.AppearancesSmall.Appearance;
						Assert.NotNull( appearance.Image );
						Assert.Equal( Color.Red.ToArgb(), appearance.BackColor.ToArgb() );
						Assert.Equal( DefaultableBoolean.True, appearance.FontData.Bold );

						ValueListItem item = ( (ComboBoxTool)loaded.Tools[ "Zoom" ] ).ValueList.ValueListItems[ 0 ];
						Assert.Equal( 100, item.DataValue );
						Assert.Equal( "100 %", item.DisplayText );
					}
				}
				catch ( Exception e ) { failure = e; }
			} );
			thread.SetApartmentState( ApartmentState.STA );
			thread.Start();
			thread.Join();

			if ( failure != null )
				throw new TargetInvocationException( failure );
		}
	}
}
