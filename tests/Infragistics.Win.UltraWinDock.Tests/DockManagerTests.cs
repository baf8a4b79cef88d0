using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using Xunit;

namespace Infragistics.Win.UltraWinDock.Tests
{
	// A form whose dock manager docks control panes on its sides, as the main window does it.
	public class DockManagerTests
	{
		private sealed class DockForm : Form
		{
			public readonly UltraDockManager Manager = new UltraDockManager();
			public readonly TextBox Left1 = new TextBox();
			public readonly TextBox Left2 = new TextBox();
			public readonly TextBox Right1 = new TextBox();
			public readonly List<string> Hidden = new List<string>();
			public readonly List<string> Displayed = new List<string>();

			public DockForm()
			{
				this.ClientSize = new Size( 640, 480 );

				DockAreaPane left = new DockAreaPane( DockedLocation.DockedLeft );
				left.ChildPaneStyle = ChildPaneStyle.TabGroup;
				left.Panes.AddRange( new DockablePaneBase[] { new DockableControlPane( "axisList", "Axes", this.Left1 ), new DockableControlPane( "overview", "Overview", this.Left2 ) } );

				DockAreaPane right = new DockAreaPane( DockedLocation.DockedRight );
				right.Panes.Add( new DockableControlPane( "properties", "Properties", this.Right1 ) );

				this.Manager.DockAreas.AddRange( new DockAreaPane[] { left, right } );
				this.Manager.HostControl = this;
				this.Manager.LayoutStyle = DockAreaLayoutStyle.Flyout;
				this.Manager.PaneHidden += delegate( object sender, PaneHiddenEventArgs e ) { this.Hidden.Add( e.Pane.Key ); };
				this.Manager.PaneDisplayed += delegate( object sender, PaneDisplayedEventArgs e ) { this.Displayed.Add( e.Pane.Key ); };
			}

			protected override void Dispose( bool disposing )
			{
				if ( disposing )
					this.Manager.Dispose();

				base.Dispose( disposing );
			}
		}

		private static DockStyle SideOf( Control control )
		{
			for ( Control parent = control.Parent; parent != null; parent = parent.Parent )
			{
				if ( parent is WindowDockingArea )
					return parent.Dock;
			}

			return DockStyle.None;
		}

		[Fact]
		public void ControlPanes_AreDockedOnTheFormsSides()
		{
			using ( DockForm form = new DockForm() )
			{
				form.Show();
				Application.DoEvents();

				Assert.Equal( 3, form.Manager.ControlPanes.Count );
				Assert.Same( form.Right1, form.Manager.ControlPanes[ "properties" ].Control );
				Assert.Equal( DockedState.Docked, form.Manager.ControlPanes[ "axisList" ].DockedState );

				Assert.Equal( DockStyle.Left, SideOf( form.Left1 ) );
				Assert.Equal( DockStyle.Right, SideOf( form.Right1 ) );
				Assert.True( form.Right1.Visible );

				// The docked area sits at the form's right edge.
				Point rightInForm = form.PointToClient( form.Right1.PointToScreen( Point.Empty ) );
				Assert.True( rightInForm.X > form.ClientSize.Width / 2 );
			}
		}

		[Fact]
		public void ClosedPane_HidesItsControl_AndShowsAgain_WithTheirEvents()
		{
			using ( DockForm form = new DockForm() )
			{
				form.Show();
				Application.DoEvents();

				DockableControlPane pane = form.Manager.ControlPanes[ "properties" ];
				pane.Close();
				Application.DoEvents();

				Assert.True( pane.Closed );
				Assert.False( form.Right1.Visible );
				Assert.Equal( new[] { "properties" }, form.Hidden.ToArray() );

				pane.Show();
				Application.DoEvents();

				Assert.False( pane.Closed );
				Assert.True( form.Right1.Visible );
				Assert.Equal( new[] { "properties" }, form.Displayed.ToArray() );
				Assert.Equal( DockStyle.Right, SideOf( form.Right1 ) );
			}
		}

		[Fact]
		public void LayoutSavedAsBinary_LoadsBack()
		{
			using ( DockForm form = new DockForm() )
			{
				form.Show();
				Application.DoEvents();

				form.Manager.ControlPanes[ "overview" ].Close();

				byte[] layout;
				using ( MemoryStream stream = new MemoryStream() )
				{
					form.Manager.SaveAsBinary( stream );
					layout = stream.ToArray();
				}

				// Change the layout, then load the saved one back.
				form.Manager.ControlPanes[ "overview" ].Show();
				form.Manager.ControlPanes[ "properties" ].Close();
				Application.DoEvents();

				using ( MemoryStream stream = new MemoryStream( layout ) )
					form.Manager.LoadFromBinary( stream );
				Application.DoEvents();

				Assert.Equal( 3, form.Manager.ControlPanes.Count );
				Assert.True( form.Manager.ControlPanes[ "overview" ].Closed );
				Assert.False( form.Manager.ControlPanes[ "properties" ].Closed );
				Assert.Same( form.Right1, form.Manager.ControlPanes[ "properties" ].Control );
				Assert.True( form.Right1.Visible );
				Assert.Equal( DockStyle.Right, SideOf( form.Right1 ) );
			}
		}
	}
}
