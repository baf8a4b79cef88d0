/*
 * Tests the tab control and tab strip as a program uses them: built the way designer code builds
 * them, then driven through public properties. ShowTabControl is the shared setup for most tests.
 * It creates a shared-controls page and one page per key inside a BeginInit/EndInit pair, places
 * the control on a new form and shows it. It returns the form so each test can dispose it with a
 * using block. The tests then check selection, page visibility, raised events, the element tree
 * and the controls collection, and two of them read private members through a subclass or
 * reflection.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using Xunit;

namespace Infragistics.Win.UltraWinTabControl.Tests
{
	public class TabControlTests
	{
		// Builds the control the way designer code does (pages added while initializing, tabs pointed at
		// them) and shows it on a form.
		private static Form ShowTabControl( out UltraTabControl tabControl, params string[] keys )
		{
			// The out parameter hands the caller the control, while the return value is the form
			// that owns it.
			tabControl = new UltraTabControl();
			UltraTabSharedControlsPage sharedPage = new UltraTabSharedControlsPage();
			UltraTab[] tabs = new UltraTab[ keys.Length ];

			( (ISupportInitialize)tabControl ).BeginInit();
			tabControl.Controls.Add( sharedPage );
			tabControl.SharedControlsPage = sharedPage;

			// Each key gets its own page and tab: the tab's Key is the key and its Text is the key
			// plus " text", so "paths" becomes "paths text".
			for ( int i = 0; i < keys.Length; i++ )
			{
				UltraTabPageControl page = new UltraTabPageControl();
				tabControl.Controls.Add( page );

				tabs[ i ] = new UltraTab();
				tabs[ i ].Key = keys[ i ];
				tabs[ i ].Text = keys[ i ] + " text";
				tabs[ i ].TabPage = page;
			}

			// All tabs go in with one AddRange while still initializing, and the tests expect
			// their indexes to follow the order of the keys.
			tabControl.Tabs.AddRange( tabs );
			tabControl.Size = new System.Drawing.Size( 300, 200 );
			( (ISupportInitialize)tabControl ).EndInit();

			// Showing the form finishes the control's initialization.
			Form form = new Form();
			form.Controls.Add( tabControl );
			form.Show();

			// Disposing the returned form also disposes the tab control it holds, so callers
			// dispose only the form.
			return form;
		}

		[Fact]
		public void TabsAddedAtDesignTimeAreFoundAndTheFirstIsShown()
		{
			using ( Form form = ShowTabControl( out UltraTabControl tabControl, "general", "paths", "colors" ) )
			{
				Assert.Equal( 3, tabControl.Tabs.Count );
				Assert.Equal( 1, tabControl.Tabs[ "paths" ].Index );
				Assert.Equal( "paths text", tabControl.Tabs[ 1 ].Text );
				Assert.Same( tabControl, tabControl.Tabs[ 2 ].TabPage.TabControl );

				// No test code selects a tab here, yet once the form is shown the first tab is
				// selected, only its page is visible and the shared-controls page stays hidden.
				UltraTab first = tabControl.Tabs[ 0 ];
				Assert.Same( first, tabControl.SelectedTab );
				Assert.True( first.Selected );
				Assert.True( first.TabPage.Visible );
				Assert.False( tabControl.Tabs[ 1 ].TabPage.Visible );
				Assert.False( tabControl.SharedControlsPage.Visible );
			}
		}

		[Fact]
		public void SelectingATabShowsItsPageAndRaisesSelectedTabChanged()
		{
			using ( Form form = ShowTabControl( out UltraTabControl tabControl, "general", "paths" ) )
			{
				List<SelectedTabChangedEventArgs> raised = new List<SelectedTabChangedEventArgs>();
				// Records each SelectedTabChanged raise, so the count can be checked again after
				// the same tab is assigned a second time.
				tabControl.SelectedTabChanged += ( sender, e ) => raised.Add( e );

				UltraTab paths = tabControl.Tabs[ "paths" ];
				tabControl.SelectedTab = paths;

				Assert.Same( paths, tabControl.SelectedTab );
				Assert.True( paths.TabPage.Visible );
				Assert.False( tabControl.Tabs[ "general" ].TabPage.Visible );
				Assert.Single( raised );
				Assert.Same( paths, raised[ 0 ].Tab );
				Assert.Same( tabControl.Tabs[ "general" ], raised[ 0 ].PreviousSelectedTab );

				// Selecting the selected tab again changes nothing.
				tabControl.SelectedTab = paths;
				Assert.Single( raised );
			}
		}

		[Fact]
		public void ACanceledSelectionKeepsTheSelectedTab()
		{
			using ( Form form = ShowTabControl( out UltraTabControl tabControl, "general", "paths" ) )
			{
				// The handler cancels only changes whose target is "paths", so setting Selected
				// below is vetoed and "general" keeps both the selection and its visible page.
				tabControl.SelectedTabChanging += ( sender, e ) => e.Cancel = e.Tab.Key == "paths";

				tabControl.Tabs[ "paths" ].Selected = true;

				Assert.Same( tabControl.Tabs[ "general" ], tabControl.SelectedTab );
				Assert.True( tabControl.Tabs[ "general" ].TabPage.Visible );
			}
		}

		[Fact]
		public void AHiddenTabCannotBeSelected()
		{
			using ( Form form = ShowTabControl( out UltraTabControl tabControl, "general", "paths" ) )
			{
				// The tab is hidden before it is assigned; the test checks only that "paths" is
				// not selected, not which tab is.
				tabControl.Tabs[ "paths" ].Visible = false;
				tabControl.SelectedTab = tabControl.Tabs[ "paths" ];

				Assert.NotSame( tabControl.Tabs[ "paths" ], tabControl.SelectedTab );
			}
		}

		[Fact]
		public void ATabAddedInCodeGetsAPageAndRemovingTheSelectedTabSelectsAnother()
		{
			using ( Form form = ShowTabControl( out UltraTabControl tabControl, "general" ) )
			{
				// Unlike the designer path, this Add receives no page; the assertions show the
				// collection creates one, links it back to the tab and parents it in the control.
				UltraTab added = tabControl.Tabs.Add( "extra", "Extra" );

				Assert.Same( added, tabControl.Tabs[ "extra" ] );
				Assert.NotNull( added.TabPage );
				Assert.Same( added, added.TabPage.Tab );
				Assert.Contains( added.TabPage, tabControl.Controls.Cast<Control>() );

				tabControl.SelectedTab = added;
				// The page is captured before removal, because afterwards its absence from
				// Controls is checked through this reference.
				UltraTabPageControl page = added.TabPage;
				tabControl.Tabs.Remove( added );

				Assert.Single( tabControl.Tabs.Cast<UltraTab>() );
				Assert.Same( tabControl.Tabs[ "general" ], tabControl.SelectedTab );
				Assert.DoesNotContain( page, tabControl.Controls.Cast<Control>() );
				Assert.Null( added.TabControl );
			}
		}

		[Fact]
		public void TheNotePageStyleShowsItsEarMarks()
		{
			using ( Form form = ShowTabControl( out UltraTabControl tabControl, "general", "paths" ) )
			{
				// The style change is followed by a verify of the main element's children, so that
				// the new style's elements exist before GetDescendant searches for the ear mark.
				tabControl.Style = UltraTabControlStyle.NotePageFlat;
				tabControl.UIElement.VerifyChildElements( true );

				Assert.NotNull( tabControl.UIElement.GetDescendant( typeof( NotePageEarMarkUIElement ) ) );
			}
		}

		/// <summary>
		/// Exposes the protected RecreateHandle, so the test can rebuild the page's window handle.
		/// </summary>
		private class RecreatedPage : UltraTabPageControl
		{
			public void Recreate() { this.RecreateHandle(); }
		}

		[Fact]
		public void APagesAutomationWindowFollowsARecreatedHandle()
		{
			using ( RecreatedPage page = new RecreatedPage() )
			{
				page.CreateControl();
				page.Recreate();

				// The private nativeWindow field is read by reflection; after the recreate, its
				// handle must equal the page's current handle.
				NativeWindow window = (NativeWindow)typeof( UltraTabPageControl ).GetField( "nativeWindow",
					System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance ).GetValue( page );
				Assert.Equal( page.Handle, window.Handle );
			}
		}

		[Fact]
		public void ABoundStripLoadsItsTabOrderAfterARowWasAdded()
		{
			BindingList<string> rows = new BindingList<string> { "general", "paths" };
			using ( Form form = new Form() )
			{
				UltraTabStripControl strip = new UltraTabStripControl();
				form.Controls.Add( strip );
				form.Show();
				// The data source is bound after the form is shown, so the order saved next holds
				// two tabs.
				strip.DataSource = rows;
				MemoryStream order = new MemoryStream();
				strip.SaveTabOrderAsXml( order );

				// A third row is added between save and load, so the XML names fewer tabs than the
				// strip now has; loading must still leave all three.
				rows.Add( "colors" );
				// Rewinds the stream, so loading reads what SaveTabOrderAsXml wrote instead of
				// starting at its end.
				order.Position = 0;
				strip.LoadTabOrderFromXml( order );

				Assert.Equal( 3, strip.Tabs.Count );
			}
		}
	}
}
