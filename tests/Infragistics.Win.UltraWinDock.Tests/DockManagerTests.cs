/*
 * Builds a test form whose dock manager holds a left tab group of two text-box panes and a right
 * area with one pane, then checks docking, floating, closing, showing, tab drawing and binary
 * layout round trips. Every form test runs inside RunSta on a new STA thread and pumps messages
 * with Application.DoEvents after its changes, so the manager has laid out its docking areas
 * before anything is read. Placement is checked with SideOf, which climbs from a pane's control to
 * the WindowDockingArea that holds it. The drag tests move the real pointer through the X server
 * with XTest calls, so they need an X display showing the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using Xunit;

namespace Infragistics.Win.UltraWinDock.Tests
{
	// A form whose dock manager docks control panes on its sides, as the main window does it.
	public class DockManagerTests
	{
		/// <summary>
		/// Each instance owns its manager and three text boxes; the panes are keyed "axisList",
		/// "overview" and "properties".
		/// </summary>
		private sealed class DockForm : Form
		{
			public readonly UltraDockManager Manager = new UltraDockManager();
			public readonly TextBox Left1 = new TextBox();
			public readonly TextBox Left2 = new TextBox();
			public readonly TextBox Right1 = new TextBox();
			/// <summary>
			/// Both lists are filled only by the PaneHidden and PaneDisplayed handlers attached in
			/// the constructor, in the order the manager raises those events.
			/// </summary>
			public readonly List<string> Hidden = new List<string>();
			public readonly List<string> Displayed = new List<string>();

			public DockForm()
			{
				this.ClientSize = new Size( 640, 480 );
				this.Left1.Name = "axisListPanel";
				this.Left2.Name = "overviewPanel";
				this.Right1.Name = "propertiesPanel";

				// TabGroup puts both left panes into one group as tabs; the float and tab tests
				// rely on this.
				DockAreaPane left = new DockAreaPane( DockedLocation.DockedLeft );
				left.ChildPaneStyle = ChildPaneStyle.TabGroup;
				left.Panes.AddRange( new DockablePaneBase[] { new DockableControlPane( "axisList", "Axes", this.Left1 ), new DockableControlPane( "overview", "Overview", this.Left2 ) } );

				DockAreaPane right = new DockAreaPane( DockedLocation.DockedRight );
				right.Panes.Add( new DockableControlPane( "properties", "Properties", this.Right1 ) );

				this.Manager.DockAreas.AddRange( new DockAreaPane[] { left, right } );
				// HostControl ties the docking areas to this form, so each pane's text box ends up
				// inside a WindowDockingArea on it, which is what SideOf looks for.
				this.Manager.HostControl = this;
				this.Manager.LayoutStyle = DockAreaLayoutStyle.Flyout;
				this.Manager.PaneHidden += delegate( object sender, PaneHiddenEventArgs e ) { this.Hidden.Add( e.Pane.Key ); };
				this.Manager.PaneDisplayed += delegate( object sender, PaneDisplayedEventArgs e ) { this.Displayed.Add( e.Pane.Key ); };
			}

			/// <summary>
			/// The manager is not in the form's Controls, so it is disposed here along with the
			/// form.
			/// </summary>
			protected override void Dispose( bool disposing )
			{
				if ( disposing )
					this.Manager.Dispose();

				base.Dispose( disposing );
			}
		}

		// The program's main thread is STA, which drag and drop on the docked areas needs.
		private static void RunSta( ThreadStart test )
		{
			// Holds any exception from the test thread, where it would otherwise go unhandled
			// instead of failing the test.
			Exception failure = null;
			Thread thread = new Thread( delegate()
			{
				try { test(); }
				catch ( Exception e ) { failure = e; }
			} );
			// The apartment state must be set before Start, because it cannot be changed once the
			// thread is running.
			thread.SetApartmentState( ApartmentState.STA );
			thread.Start();
			// Join waits until the test body has finished, so failure is read only after the
			// thread has written it.
			thread.Join();

			// Wrapping the failure keeps the original exception, with its stack trace, as
			// InnerException.
			if ( failure != null )
				throw new TargetInvocationException( failure );
		}

		/// <summary>
		/// These are X11 and XTest entry points loaded by library file name, so the drag tests can
		/// run only where these libraries and an X server are present.
		/// </summary>
		[DllImport( "libX11.so.6" )]
		private static extern IntPtr XOpenDisplay( IntPtr name );

		[DllImport( "libX11.so.6" )]
		private static extern int XFlush( IntPtr display );

		[DllImport( "libX11.so.6" )]
		private static extern int XCloseDisplay( IntPtr display );

		[DllImport( "libXtst.so.6" )]
		private static extern int XTestFakeMotionEvent( IntPtr display, int screen, int x, int y, UIntPtr delay );

		[DllImport( "libXtst.so.6" )]
		private static extern int XTestFakeButtonEvent( IntPtr display, uint button, bool press, UIntPtr delay );

		[DllImport( "libXtst.so.6" )]
		private static extern int XTestFakeKeyEvent( IntPtr display, uint keycode, bool press, UIntPtr delay );

		[DllImport( "libX11.so.6" )]
		private static extern byte XKeysymToKeycode( IntPtr display, UIntPtr keysym );

		// The mouse as the user moves it: pressed at one screen point, moved in steps, released at another;
		// with control, the left Ctrl key is held from before the press until after the release.
		private static void Drag( Point from, Point to, bool control = false )
		{
			// With a null name, XOpenDisplay opens the display named by the DISPLAY environment
			// variable.
			IntPtr display = XOpenDisplay( IntPtr.Zero );
			// XTestFakeKeyEvent takes a keycode, so the keysym is first converted to this server's
			// keycode.
			uint ctrl = XKeysymToKeycode( display, (UIntPtr)0xffe3 );
			try
			{
				// The pointer is placed at the start point before the button goes down, so the
				// press lands there.
				XTestFakeMotionEvent( display, -1, from.X, from.Y, UIntPtr.Zero );
				if ( control )
				{
					XTestFakeKeyEvent( display, ctrl, true, UIntPtr.Zero );
					XFlush( display );
					for ( DateTime end = DateTime.Now.AddMilliseconds( 100 ); DateTime.Now < end; )
						Application.DoEvents();
				}
				XTestFakeButtonEvent( display, 1, true, UIntPtr.Zero );
				// There are 21 steps, i from 0 to 20, each at from + (to - from) * i / 20 with
				// integer division. For example, from (100, 50) to (300, 90), step 1 is (110, 52)
				// and step 20 is exactly (300, 90). Each step is flushed and followed by 50 ms of
				// pumping, so the control sees every move.
				for ( int i = 0; i <= 20; i++ )
				{
					XTestFakeMotionEvent( display, -1, from.X + ( to.X - from.X ) * i / 20, from.Y + ( to.Y - from.Y ) * i / 20, UIntPtr.Zero );
					XFlush( display );
					for ( DateTime end = DateTime.Now.AddMilliseconds( 50 ); DateTime.Now < end; )
						Application.DoEvents();
				}
				XTestFakeButtonEvent( display, 1, false, UIntPtr.Zero );
				if ( control )
					XTestFakeKeyEvent( display, ctrl, false, UIntPtr.Zero );
				XFlush( display );
				// The final 300 ms pump lets the manager finish the drop before the caller reads
				// the pane's state.
				for ( DateTime end = DateTime.Now.AddMilliseconds( 300 ); DateTime.Now < end; )
					Application.DoEvents();
			}
			finally
			{
				// The connection is closed in finally, so an exception from a pumped message
				// handler still releases it.
				XCloseDisplay( display );
			}
		}

		/// <summary>
		/// Returns the Dock of the nearest WindowDockingArea among the control's ancestors, or
		/// DockStyle.None when none of them is one.
		/// </summary>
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
			RunSta( delegate
			{
				using ( DockForm form = new DockForm() )
				{
					form.Show();
					Application.DoEvents();

					// Three panes in all: two from the left group and one on the right.
					Assert.Equal( 3, form.Manager.ControlPanes.Count );
					Assert.Same( form.Right1, form.Manager.ControlPanes[ "properties" ].Control );
					Assert.Equal( DockedState.Docked, form.Manager.ControlPanes[ "axisList" ].DockedState );

					Assert.Equal( DockStyle.Left, SideOf( form.Left1 ) );
					Assert.Equal( DockStyle.Right, SideOf( form.Right1 ) );
					Assert.True( form.Right1.Visible );

					// The docked area sits at the form's right edge.
					Point rightInForm = form.PointToClient( form.Right1.PointToScreen( Point.Empty ) );
					// A client width of 640 puts the midpoint at 320, and the right pane's control
					// must start beyond it.
					Assert.True( rightInForm.X > form.ClientSize.Width / 2 );
				}
			} );
		}

		[Theory]
		[InlineData( false )]
		[InlineData( true )]
		public void PaneDraggedByItsCaption_Floats( bool withCtrlHeld )
		{
			RunSta( delegate
			{
				using ( DockForm form = new DockForm() )
				{
					// Manual placement at (100, 100) gives the form a known screen position for
					// the screen points passed to Drag.
					form.StartPosition = FormStartPosition.Manual;
					form.Location = new Point( 100, 100 );
					form.Show();
					Application.DoEvents();

					// The caption lies above the pane's control in its window. Ctrl held starts the
					// drag at the press.
					Control window = form.Right1.Parent;
					// The press point is 10 pixels in and halfway down to the text box's top; for
					// example, with the text box at top 20, it is (10, 10) in the window.
					Point caption = window.PointToScreen( new Point( 10, form.Right1.Top / 2 ) );
					// The drop point is 2/5 across and 3/4 down the client area, which is (256,
					// 360) at 640x480, left of the middle and far from the right-hand docked area.
					Drag( caption, form.PointToScreen( new Point( form.ClientSize.Width * 2 / 5, form.ClientSize.Height * 3 / 4 ) ), withCtrlHeld );

					Assert.Equal( DockedState.Floating, form.Manager.ControlPanes[ "properties" ].DockedState );
				}
			} );
		}

		[Fact]
		public void FloatedGroupDockedBack_WithOneTabClosed_DocksTheOpenTab()
		{
			RunSta( delegate
			{
				using ( DockForm form = new DockForm() )
				{
					form.Show();
					Application.DoEvents();

					DockableControlPane axisList = form.Manager.ControlPanes[ "axisList" ];
					DockableControlPane overview = form.Manager.ControlPanes[ "overview" ];
					// Each toggle as a double click on the group's caption does it.
					axisList.DockAreaPane.ToggleDockState();
					Application.DoEvents();
					Assert.Equal( DockedState.Floating, overview.DockedState );

					// Closing one tab while the group floats leaves overview as its only open
					// pane; toggling through overview's DockAreaPane must then dock it back on the
					// left.
					axisList.Close();
					overview.DockAreaPane.ToggleDockState();
					Application.DoEvents();

					Assert.Equal( DockedState.Docked, overview.DockedState );
					Assert.Equal( DockStyle.Left, SideOf( form.Left2 ) );
				}
			} );
		}

		/// <summary>
		/// Walks the element tree depth first and adds the Text of every TabItemUIElement it meets.
		/// </summary>
		private static void CollectTabTexts( UIElement element, List<string> texts )
		{
			if ( element is Infragistics.Win.UltraWinTabs.TabItemUIElement )
				texts.Add( ( (Infragistics.Win.UltraWinTabs.TabItemUIElement)element ).Text );

			foreach ( UIElement child in element.ChildElements )
				CollectTabTexts( child, texts );
		}

		[Fact]
		public void TabGroupAtTheBottom_ShowsEveryTabsText()
		{
			RunSta( delegate
			{
				using ( DockForm form = new DockForm() )
				{
					// The main window's bottom group: Configuration and Output as tabs.
					DockAreaPane bottom = new DockAreaPane( DockedLocation.DockedBottom );
					bottom.ChildPaneStyle = ChildPaneStyle.TabGroup;
					bottom.Panes.AddRange( new DockablePaneBase[] { new DockableControlPane( "configuration", "Configuration", new TextBox() ), new DockableControlPane( "output", "Output", new TextBox() ) } );
					form.Manager.DockAreas.Add( bottom );
					form.Show();
					Application.DoEvents();

					// The tabs stand in the group's window in the bottom docking area.
					List<string> texts = new List<string>();
					foreach ( Control area in form.Controls )
					{
						if ( area is WindowDockingArea && area.Dock == DockStyle.Bottom )
						{
							// ControlElement is non-public, so it is read by reflection through
							// DockControlBase, the type the docking area derives from.
							UIElement element = (UIElement)typeof( DockControlBase ).GetProperty( "ControlElement", BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( area, null );
							// Child elements are verified so that the tree holds the tab elements
							// before it is walked.
							element.VerifyChildElements();
							CollectTabTexts( element, texts );
						}
					}

					// Sorting makes the check independent of the order in which the tabs are laid
					// out.
					texts.Sort();
					Assert.Equal( new[] { "Configuration", "Output" }, texts.ToArray() );
				}
			} );
		}

		[Fact]
		public void ClosedPane_HidesItsControl_AndShowsAgain_WithTheirEvents()
		{
			RunSta( delegate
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
					// The comparison requires exactly one PaneHidden event, raised for this pane;
					// a repeat or an event for another pane would fail it.
					Assert.Equal( new[] { "properties" }, form.Hidden.ToArray() );

					pane.Show();
					Application.DoEvents();

					Assert.False( pane.Closed );
					Assert.True( form.Right1.Visible );
					Assert.Equal( new[] { "properties" }, form.Displayed.ToArray() );
					Assert.Equal( DockStyle.Right, SideOf( form.Right1 ) );
				}
			} );
		}

		[Fact]
		public void LayoutSavedAsBinary_LoadsBack()
		{
			RunSta( delegate
			{
				using ( DockForm form = new DockForm() )
				{
					form.Show();
					Application.DoEvents();

					// The saved layout holds a closed overview and an open properties pane; the
					// changes below reverse both, so only the load can restore them.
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

					// Loading keeps the same three panes and the same TextBox instance for
					// properties, rather than replacing the controls.
					Assert.Equal( 3, form.Manager.ControlPanes.Count );
					Assert.True( form.Manager.ControlPanes[ "overview" ].Closed );
					Assert.False( form.Manager.ControlPanes[ "properties" ].Closed );
					Assert.Same( form.Right1, form.Manager.ControlPanes[ "properties" ].Control );
					Assert.True( form.Right1.Visible );
					Assert.Equal( DockStyle.Right, SideOf( form.Right1 ) );
				}
			} );
		}

		// A negative grab handle width is refused, and the width set before stays.
		[Fact]
		public void NegativeHorizontalCaptionGrabHandleWidth_IsRefused()
		{
			using ( UltraDockManager manager = new UltraDockManager() )
			{
				// A valid value is set first, so the check after the throw shows the refused
				// setter left the old value in place.
				manager.HorizontalCaptionGrabHandleWidth = 5;
				Assert.Throws<ArgumentOutOfRangeException>( () => manager.HorizontalCaptionGrabHandleWidth = -1 );
				Assert.Equal( 5, manager.HorizontalCaptionGrabHandleWidth );
			}
		}

		// A layout with appearances, an image, a colour and a tag loads back; a stream of another type is refused.
		[Fact]
		public void LayoutWithAppearancesLoadsBack_AndAStreamOfAnotherTypeIsRefused()
		{
			RunSta( delegate
			{
				using ( DockForm form = new DockForm() )
				{
					form.Show();
					Application.DoEvents();

					// These settings span the manager defaults, one pane's appearance, a pane tag
					// and a manager colour, and each is checked after the load.
					form.Manager.DefaultPaneSettings.Appearance.BackColor = Color.Red;
					form.Manager.DefaultPaneSettings.Appearance.Image = new Bitmap( 16, 16 );
					form.Manager.ControlPanes[ "overview" ].Settings.Appearance.FontData.Bold = DefaultableBoolean.True;
					form.Manager.ControlPanes[ "overview" ].Tag = "overview tag";
					form.Manager.DragWindowColor = Color.Blue;
					form.Manager.ControlPanes[ "properties" ].Close();

					byte[] layout;
					using ( MemoryStream stream = new MemoryStream() )
					{
						form.Manager.SaveAsBinary( stream );
						layout = stream.ToArray();
					}

					form.Manager.ControlPanes[ "properties" ].Show();
					// The back colour is changed after saving, so finding red after the load shows
					// the value came from the stream.
					form.Manager.DefaultPaneSettings.Appearance.BackColor = Color.Green;
					using ( MemoryStream stream = new MemoryStream( layout ) )
						form.Manager.LoadFromBinary( stream );
					Application.DoEvents();

					Assert.True( form.Manager.ControlPanes[ "properties" ].Closed );
					Assert.Equal( Color.Red, form.Manager.DefaultPaneSettings.Appearance.BackColor );
					Assert.NotNull( form.Manager.DefaultPaneSettings.Appearance.Image );
					Assert.Equal( DefaultableBoolean.True, form.Manager.ControlPanes[ "overview" ].Settings.Appearance.FontData.Bold );
					Assert.Equal( "overview tag", form.Manager.ControlPanes[ "overview" ].Tag );
					Assert.Equal( Color.Blue, form.Manager.DragWindowColor );

					using ( MemoryStream stream = new MemoryStream() )
					{
						// This stream holds a serialized Uri instead of a saved layout, and
						// LoadFromBinary must reject it with SerializationException.
						new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize( stream, new Uri( "http://example.com/" ) );
						stream.Position = 0;
						Assert.Throws<System.Runtime.Serialization.SerializationException>( () => form.Manager.LoadFromBinary( stream ) );
					}
				}
			} );
		}
	}
}
