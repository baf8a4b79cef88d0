/*
 * Each test hosts a status bar on a shown 400-pixel form through ShowBar and then reads the UI
 * elements the bar lays out for its panels. After any change to a panel it calls
 * VerifyChildElements so that those elements are rebuilt before they are read. The progress bar
 * test needs no form and works on a panel's ProgressBarInfo alone.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinStatusBar;
using Xunit;

namespace Infragistics.Win.UltraWinStatusBar.Tests
{
	// The status bar of the main window: panels kept by key, their text, shown and hidden, and
	// laid out by their sizing mode.
	public class StatusBarTests
	{
		/// <summary>
		/// Adds the panels first, then puts the bar on the form and shows it. DoEvents handles the
		/// pending messages of the shown form, and VerifyChildElements builds the element tree so
		/// that each visible panel has a UIElement when the caller reads it.
		/// </summary>
		private static UltraStatusBar ShowBar( Form form, params UltraStatusPanel[] panels )
		{
			form.ClientSize = new Size( 400, 100 );
			UltraStatusBar bar = new UltraStatusBar();
			bar.Panels.AddRange( panels );
			form.Controls.Add( bar );
			form.Show();
			Application.DoEvents();
			bar.UIElement.VerifyChildElements();
			return bar;
		}

		[Fact]
		public void PanelsByKey_TakeText_AndShowOnlyWhenVisible()
		{
			using ( Form form = new Form() )
			{
				UltraStatusPanel text = new UltraStatusPanel();
				text.Key = "progressbar";
				UltraStatusPanel mode = new UltraStatusPanel();
				mode.Key = "compatibilitymode";
				mode.Visible = false;
				mode.Width = 16;
				UltraStatusBar bar = ShowBar( form, text, mode );

				bar.Panels["progressbar"].Text = "Ready";
				Assert.Same( text, bar.Panels["progressbar"] );
				Assert.Equal( "Ready", text.DisplayText );
				// A panel that is hidden gets no element.
				Assert.Null( mode.UIElement );

				bar.Panels["compatibilitymode"].Visible = true;
				// After the panel is made visible, the elements have to be rebuilt before its
				// element exists.
				bar.UIElement.VerifyChildElements();
				Assert.NotNull( mode.UIElement );
				Assert.Equal( 16, mode.UIElement.Rect.Width );
			}
		}

		[Fact]
		public void SpringPanel_TakesTheWidthTheFixedPanelsLeave()
		{
			using ( Form form = new Form() )
			{
				UltraStatusPanel spring = new UltraStatusPanel();
				spring.SizingMode = PanelSizingMode.Spring;
				UltraStatusPanel fixedPanel = new UltraStatusPanel();
				fixedPanel.SizingMode = PanelSizingMode.Fixed;
				fixedPanel.Width = 100;
				UltraStatusBar bar = ShowBar( form, spring, fixedPanel );

				int springWidth = spring.UIElement.Rect.Width;
				Assert.Equal( 100, fixedPanel.UIElement.Rect.Width );
				// The bar is about 400 pixels wide and the fixed panel takes 100 of them. The
				// spring panel gets most of the remaining 300, and the test asks only for more
				// than 200 because borders and padding also take some width.
				Assert.True( springWidth > 200 );

				fixedPanel.Visible = false;
				bar.UIElement.VerifyChildElements();
				// Hiding the fixed panel frees its 100 pixels, and the spring panel is expected to
				// grow by at least that much.
				Assert.True( spring.UIElement.Rect.Width >= springWidth + 100 );
			}
		}

		[Fact]
		public void DockedAtTheBottom_LiesOutsideASideDockedArea_OfAManagedForm()
		{
			using ( Form form = new Form() )
			{
				form.ClientSize = new Size( 400, 300 );
				// Registers the form with the docking area manager, which is what makes it a
				// managed form for this test.
				Infragistics.Win.UltraWinDock.DockingAreaManager.RegisterDockingAreaParent( form );
				UltraStatusBar bar = ShowBar( form );
				// A side toolbar added after the status bar would dock first and leave the bar
				// beside it, unless the status bar ranks above it.
				ToolBar side = new ToolBar();
				side.Dock = DockStyle.Left;
				form.Controls.Add( side );
				form.PerformLayout();
				Application.DoEvents();

				Assert.Equal( form.ClientSize.Width, bar.Width );
				// For example, with a 300-pixel client height and a 22-pixel bar, the side toolbar
				// must end at 278, which is where the bar's top edge is.
				Assert.Equal( form.ClientSize.Height - bar.Height, side.Bottom );
			}
		}

		[Fact]
		public void ProgressBarReset_ReturnsARangeBelowZeroToTheDefaults()
		{
			ProgressBarInfo progress = new UltraStatusPanel().ProgressBarInfo;
			// Sets a range that lies entirely below zero. Reset must bring back 0 to 100 with a
			// value of 0.
			progress.Minimum = -50;
			progress.Maximum = -10;

			progress.Reset();

			Assert.Equal( 0, progress.Minimum );
			Assert.Equal( 100, progress.Maximum );
			Assert.Equal( 0, progress.Value );
		}
	}
}
