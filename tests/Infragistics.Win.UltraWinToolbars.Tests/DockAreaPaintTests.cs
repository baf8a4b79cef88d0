/*
 * ToolbarPanel places a toolbars manager with one dock area at the top inside a UserControl. The
 * test shows an empty form first, then adds the panel and docks it to fill the form, pumping
 * messages between these steps. It then copies the screen over the dock area and checks that a
 * pixel near its right end is not black. Pump waits for a span of time rather than a number of
 * messages, so paint messages that arrive late are still handled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Infragistics.Win.UltraWinToolbars.Tests
{
	// A panel with toolbars of its own, put into a shown window and then filling it, as the
	// program's document panels are put into the main window's panes.
	public class DockAreaPaintTests
	{
		/// <summary>
		/// Sets up the manager between BeginInit and EndInit. The dock area joins the panel's
		/// controls before the manager is told to dock within the panel. The Dispose override
		/// disposes the manager together with the panel.
		/// </summary>
		private sealed class ToolbarPanel : UserControl
		{
			public readonly UltraToolbarsManager Manager = new UltraToolbarsManager();
			public readonly UltraToolbarsDockArea Top = new UltraToolbarsDockArea();

			public ToolbarPanel()
			{
				ButtonTool reset = new ButtonTool( "Reset" );
				reset.SharedProps.Caption = "Reset";
				UltraToolbar toolbar = new UltraToolbar( "Panel" );
				toolbar.DockedRow = 0;
				// The toolbar holds its own ButtonTool instance with the key "Reset", which
				// matches the root tool that is added to the manager further down.
				toolbar.NonInheritedTools.AddRange( new ToolBase[] { new ButtonTool( "Reset" ) } );
				// FillEntireRow makes the toolbar reach across the whole row, so the dock area's
				// right end is drawn as part of the toolbar.
				toolbar.Settings.FillEntireRow = DefaultableBoolean.True;

				((ISupportInitialize)this.Manager).BeginInit();
				this.SuspendLayout();
				this.Top.DockedPosition = DockedPosition.Top;
				this.Top.ToolbarsManager = this.Manager;
				this.Controls.Add( this.Top );
				this.Manager.DockWithinContainer = this;
				this.Manager.Toolbars.AddRange( new UltraToolbar[] { toolbar } );
				this.Manager.Tools.AddRange( new ToolBase[] { reset } );
				((ISupportInitialize)this.Manager).EndInit();
				this.ResumeLayout( false );
			}

			protected override void Dispose( bool disposing )
			{
				if ( disposing )
					this.Manager.Dispose();
				base.Dispose( disposing );
			}
		}

		[Fact]
		public void DockArea_OfAPanelHostedThenWidened_PaintsOnScreen()
		{
			using ( Form form = new Form() )
			using ( ToolbarPanel panel = new ToolbarPanel() )
			{
				form.StartPosition = FormStartPosition.Manual;
				form.Location = new Point( 0, 0 );
				form.ClientSize = new Size( 600, 300 );
				form.Show();
				// The form is already shown when the panel is added, so the panel is hosted in a
				// window that is on screen.
				Pump( 300 );

				form.Controls.Add( panel );
				// Dock is set only after the panel has been added, so the panel is widened after
				// it was hosted.
				panel.Dock = DockStyle.Fill;
				Pump( 800 );

				Rectangle onScreen = panel.Top.RectangleToScreen( panel.Top.ClientRectangle );
				// The form's client area is 600 pixels wide, so a top dock area that fills the
				// panel should be wider than 500.
				Assert.True( onScreen.Width > 500 && onScreen.Height > 0 );
				using ( Bitmap shot = new Bitmap( onScreen.Width, onScreen.Height ) )
				{
					using ( Graphics g = Graphics.FromImage( shot ) )
						g.CopyFromScreen( onScreen.Location, Point.Empty, onScreen.Size );

					// Beyond the width the panel had when it was hosted and its dock area cached.
					Assert.NotEqual( Color.Black.ToArgb(), shot.GetPixel( onScreen.Width - 20, onScreen.Height / 2 ).ToArgb() );
				}
			}
		}

		/// <summary>
		/// Calls DoEvents every 10 ms until the time has passed. A value of zero or less returns at
		/// once without pumping any messages.
		/// </summary>
		private static void Pump( int milliseconds )
		{
			DateTime end = DateTime.Now.AddMilliseconds( milliseconds );
			while ( DateTime.Now < end )
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep( 10 );
			}
		}
	}
}
