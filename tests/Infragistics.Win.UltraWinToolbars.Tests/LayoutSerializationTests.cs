/*
 * Checks that a toolbars manager's settings survive SaveAsBinary followed by LoadFromBinary into a
 * second manager. Each test sets up tools on one manager, writes the layout to a MemoryStream,
 * rewinds it, loads it into a fresh manager and compares what reads back. SaveAndLoad wraps that
 * round trip. The first test writes it inline on its own STA thread, and two others run through
 * RunSta from ToolbarsManagerTests; in both cases a failure on the thread is rethrown on the test
 * thread as a TargetInvocationException. The last test runs on the test thread with no form at
 * all.
 */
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
		/// <summary>
		/// Round trip of an image, a back colour, a bold font and a combo item, followed by the
		/// loader's response to a stream holding some other serialized type.
		/// </summary>
		[Fact]
		public void Layout_WithAppearancesAndComboItems_SavedAsBinary_LoadsBack_AndAStreamOfAnotherTypeIsRefused()
		{
			// Holds an exception thrown on the worker thread, so it can be rethrown on the test
			// thread after Join.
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
						// Rewinding is required because after saving the position is at the end,
						// and LoadFromBinary would read from there.
						layout.Position = 0;

						UltraToolbarsManager loaded = new UltraToolbarsManager();
						// The loaded manager is docked in a second form, so it shares no container
						// with the source manager.
						loaded.DockWithinContainer = other;
						loaded.LoadFromBinary( layout );

						AppearanceBase appearance = loaded.Tools[ "Open" ].SharedProps.AppearancesSmall.Appearance;
						Assert.NotNull( appearance.Image );
						// Colours are compared as ARGB integers because Color equality also
						// compares names, and the named Color.Red is not equal to an unnamed
						// colour with the same value.
						Assert.Equal( Color.Red.ToArgb(), appearance.BackColor.ToArgb() );
						Assert.Equal( DefaultableBoolean.True, appearance.FontData.Bold );

						ValueListItem item = ( (ComboBoxTool)loaded.Tools[ "Zoom" ] ).ValueList.ValueListItems[ 0 ];
						Assert.Equal( 100, item.DataValue );
						Assert.Equal( "100 %", item.DisplayText );

						// A stream naming a type that no layout holds is refused, not created.
						MemoryStream foreign = new MemoryStream();
						// BinaryFormatter writes a well-formed stream, but its root is a Uri
						// rather than anything a toolbar layout contains.
						new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize( foreign, new Uri( "http://example.com/" ) );
						foreign.Position = 0;
						// The refusal arrives wrapped: LoadFromBinary must throw an
						// ApplicationException whose InnerException is exactly a
						// SerializationException.
						Assert.IsType<System.Runtime.Serialization.SerializationException>( Assert.Throws<ApplicationException>( () => loaded.LoadFromBinary( foreign ) ).InnerException );
					}
				}
				catch ( Exception e ) { failure = e; }
			} );
			// The apartment must be set before Start; Join then blocks until the body ends, so
			// failure is read only once the thread is done.
			thread.SetApartmentState( ApartmentState.STA );
			thread.Start();
			thread.Join();

			// Wrapping keeps the thread's exception, with its own stack, as the inner exception of
			// the reported failure.
			if ( failure != null )
				throw new TargetInvocationException( failure );
		}

		/// <summary>
		/// Saves the layout of manager and loads it into a new manager docked in other, then
		/// returns that manager; neither manager is disposed here.
		/// </summary>
		private static UltraToolbarsManager SaveAndLoad( UltraToolbarsManager manager, Form other )
		{
			MemoryStream layout = new MemoryStream();
			manager.SaveAsBinary( layout, true );
			layout.Position = 0;

			UltraToolbarsManager loaded = new UltraToolbarsManager();
			loaded.DockWithinContainer = other;
			loaded.LoadFromBinary( layout );
			return loaded;
		}

		// The key lists of a gallery group (its items) and of a group filter (its groups) keep
		// their Tag: a text Tag comes back as the Tag, not as one more key.
		[Fact]
		public void GalleryKeyLists_WithTextTags_LoadBackTheirKeysAndTags()
		{
			ToolbarsManagerTests.RunSta( delegate
			{
				using ( Form form = new Form() )
				using ( Form other = new Form() )
				{
					UltraToolbarsManager manager = new UltraToolbarsManager();
					manager.DockWithinContainer = form;
					PopupGalleryTool gallery = new PopupGalleryTool( "Styles" );
					manager.Tools.Add( gallery );
					gallery.Items.Add( "Plain" );
					GalleryToolItemGroup group = gallery.Groups.Add( "Basic" );
					group.Items.Add( "Plain" );
					// The Tag is set on the keys collection itself rather than on any item in it.
					group.Items.Tag = "basic items";
					GalleryToolItemGroupFilter filter = gallery.GroupFilters.Add( "All" );
					filter.Groups.Add( "Basic" );
					filter.Groups.Tag = "all groups";

					PopupGalleryTool loaded = (PopupGalleryTool)SaveAndLoad( manager, other ).Tools[ "Styles" ];

					GalleryToolItemKeysCollection items = loaded.Groups[ "Basic" ].Items;
					// Each list holds one key, so a Tag that came back as an extra key would give
					// a count of 2 here.
					Assert.Equal( 1, items.Count );
					Assert.Equal( "basic items", items.Tag );
					GalleryToolItemGroupKeysCollection groups = loaded.GroupFilters[ "All" ].Groups;
					Assert.Equal( 1, groups.Count );
					Assert.Equal( "all groups", groups.Tag );
				}
			} );
		}

		// A control container tool given the name of a control its form doesn't hold yet keeps that
		// name, though a control was attached before, and a layout loaded where the control exists
		// attaches it.
		[Fact]
		public void PopupControlContainer_NamedControlNotOnTheForm_IsAttachedWhereTheLayoutLoads()
		{
			ToolbarsManagerTests.RunSta( delegate
			{
				using ( Form form = new Form() )
				using ( Form other = new Form() )
				{
					Panel picker = new Panel();
					picker.Name = "Picker";
					form.Controls.Add( picker );
					Panel chooser = new Panel();
					chooser.Name = "Chooser";
					other.Controls.Add( chooser );

					UltraToolbarsManager manager = new UltraToolbarsManager();
					manager.DockWithinContainer = form;
					PopupControlContainerTool pick = new PopupControlContainerTool( "Pick" );
					manager.Tools.Add( pick );
					// Control is set first, and then ControlName names a control that exists only
					// on the other form; the assertions show the name is kept and the attached
					// control is dropped.
					pick.Control = picker;
					pick.ControlName = "Chooser";

					Assert.Null( pick.Control );
					Assert.Equal( "Chooser", pick.ControlName );
					// The loaded manager is docked in other, where a control named "Chooser"
					// exists, so loading attaches it by name.
					Assert.Same( chooser, SaveAndLoad( manager, other ).Tools[ "Pick" ].Control );
				}
			} );
		}

		// Tool settings that the layout writes come back when it is loaded.
		[Fact]
		public void Layout_WithSegmentedKeyTipAndProgressBorder_SavedAsBinary_LoadsBack()
		{
			// No form or STA thread is used here: both settings are checked only as values carried
			// through the layout.
			using ( UltraToolbarsManager manager = new UltraToolbarsManager() )
			using ( UltraToolbarsManager loaded = new UltraToolbarsManager() )
			{
				PopupMenuTool file = new PopupMenuTool( "File" );
				ProgressBarTool progress = new ProgressBarTool( "Progress" );
				manager.Tools.AddRange( new ToolBase[] { file, progress } );
				file.KeyTipForSegmentedButton = "F";
				progress.ProgressBorderStyle = UIElementBorderStyle.Solid;

				MemoryStream layout = new MemoryStream();
				manager.SaveAsBinary( layout, true );
				// Rewinds the stream before loading, just as in the other round trips.
				layout.Position = 0;
				loaded.LoadFromBinary( layout );

				Assert.Equal( "F", ( (PopupMenuTool)loaded.Tools[ "File" ] ).KeyTipForSegmentedButton );
				Assert.Equal( UIElementBorderStyle.Solid, ( (ProgressBarTool)loaded.Tools[ "Progress" ] ).ProgressBorderStyle );
			}
		}
	}
}
