using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Infragistics.Win.UltraWinToolbars.Tests
{
	// Forms with a toolbars manager set up the way the program's designer code sets its windows up:
	// a menu bar with a popup menu, a toolbar with a button and a state button.
	public class ToolbarsManagerTests
	{
		private sealed class ToolbarForm : Form
		{
			public readonly UltraToolbarsManager Manager = new UltraToolbarsManager();
			public readonly List<string> Clicked = new List<string>();
			public readonly Panel Picker = new Panel();

			public ToolbarForm( string prefix )
			{
				this.ClientSize = new Size( 500, 300 );

				// As the designer code does it: the root tools, and separate instances of them with
				// the same keys on the toolbars and the menu, added between BeginInit and EndInit.
				ButtonTool open = new ButtonTool( prefix + "Open" );
				open.SharedProps.Caption = "Open";
				StateButtonTool bold = new StateButtonTool( prefix + "Bold" );
				bold.SharedProps.Caption = "Bold";
				ButtonTool exit = new ButtonTool( prefix + "Exit" );
				exit.SharedProps.Caption = "Exit";
				PopupMenuTool file = new PopupMenuTool( prefix + "File" );
				file.SharedProps.Caption = "&File";
				PopupControlContainerTool pick = new PopupControlContainerTool( prefix + "Pick" );
				pick.SharedProps.Caption = "Pick";
				pick.ControlName = prefix + "Picker";
				pick.DropDownArrowStyle = DropDownArrowStyle.Segmented;
				this.Picker.Name = prefix + "Picker";
				this.Picker.Size = new Size( 120, 90 );
				this.Picker.Controls.Add( new TreeView() );

				UltraToolbar menuBar = new UltraToolbar( "MainMenu" );
				menuBar.IsMainMenuBar = true;
				menuBar.DockedRow = 0;
				menuBar.NonInheritedTools.AddRange( new ToolBase[] { new PopupMenuTool( prefix + "File" ) } );
				UltraToolbar standard = new UltraToolbar( "Standard" );
				standard.DockedRow = 1;
				standard.NonInheritedTools.AddRange( new ToolBase[] { new ButtonTool( prefix + "Open" ), new StateButtonTool( prefix + "Bold" ), new PopupControlContainerTool( prefix + "Pick" ) } );

				((ISupportInitialize)this.Manager).BeginInit();
				this.SuspendLayout();

				foreach ( DockedPosition position in new DockedPosition[] { DockedPosition.Left, DockedPosition.Right, DockedPosition.Top, DockedPosition.Bottom } )
				{
					UltraToolbarsDockArea dockArea = new UltraToolbarsDockArea();
					dockArea.DockedPosition = position;
					dockArea.Name = prefix + "_Toolbars_Dock_Area_" + position;
					dockArea.ToolbarsManager = this.Manager;
					this.Controls.Add( dockArea );
				}

				this.Manager.DockWithinContainer = this;
				file.Tools.AddRange( new ToolBase[] { new ButtonTool( prefix + "Open" ), new ButtonTool( prefix + "Exit" ) } );
				this.Manager.Toolbars.AddRange( new UltraToolbar[] { menuBar, standard } );
				this.Manager.Tools.AddRange( new ToolBase[] { open, bold, exit, file, pick } );
				this.Controls.Add( this.Picker );
				((ISupportInitialize)this.Manager).EndInit();
				this.ResumeLayout( false );

				this.Manager.ToolClick += delegate( object sender, ToolClickEventArgs e ) { this.Clicked.Add( e.Tool.Key ); };
			}

			protected override void Dispose( bool disposing )
			{
				if ( disposing )
					this.Manager.Dispose();

				base.Dispose( disposing );
			}
		}

		internal static void RunSta( ThreadStart test )
		{
			Exception failure = null;
			Thread thread = new Thread( delegate()
			{
				try { test(); }
				catch ( Exception e ) { failure = e; }
			} );
			thread.SetApartmentState( ApartmentState.STA );
			thread.Start();
			thread.Join();

			if ( failure != null )
				throw new TargetInvocationException( failure );
		}

		// Real pointer events through the X server (XTest), so the controls see the press and
		// the release as the program does, with the button state they read.
		[DllImport( "libX11.so.6" )] private static extern IntPtr XOpenDisplay( IntPtr name );
		[DllImport( "libX11.so.6" )] private static extern int XFlush( IntPtr display );
		[DllImport( "libX11.so.6" )] private static extern int XCloseDisplay( IntPtr display );
		[DllImport( "libXtst.so.6" )] private static extern int XTestFakeMotionEvent( IntPtr display, int screen, int x, int y, UIntPtr delay );
		[DllImport( "libXtst.so.6" )] private static extern int XTestFakeButtonEvent( IntPtr display, uint button, bool press, UIntPtr delay );

		private static void Pump()
		{
			for ( int i = 0; i < 20; i++ )
			{
				Application.DoEvents();
				Thread.Sleep( 10 );
			}
		}

		// Clicks the left button over the middle of the element.
		private static void Click( UIElement element )
		{
			Assert.NotNull( element );
			Point point = element.Control.PointToScreen( new Point( element.Rect.X + element.Rect.Width / 2, element.Rect.Y + element.Rect.Height / 2 ) );

			IntPtr display = XOpenDisplay( IntPtr.Zero );
			XTestFakeMotionEvent( display, -1, point.X, point.Y, UIntPtr.Zero );
			XFlush( display );
			Pump();
			XTestFakeButtonEvent( display, 1, true, UIntPtr.Zero );
			XFlush( display );
			Pump();
			XTestFakeButtonEvent( display, 1, false, UIntPtr.Zero );
			XFlush( display );
			Pump();
			XCloseDisplay( display );
		}

		// The element of the menu item of the tool in the open popup menus.
		private static UIElement FindMenuItem( string key )
		{
			foreach ( Form form in Application.OpenForms )
			{
				UIElement item = FindMenuItem( form, key );
				if ( item != null )
					return item;
			}

			return null;
		}

		private static UIElement FindMenuItem( Control control, string key )
		{
			if ( control is PopupMenuControl )
			{
				UIElement main = ( (IUltraControlElement)control ).MainUIElement;
				UIElement item = FindMenuItem( main, key );
				if ( item != null )
					return item;
			}

			foreach ( Control child in control.Controls )
			{
				UIElement item = FindMenuItem( child, key );
				if ( item != null )
					return item;
			}

			return null;
		}

		private static UIElement FindMenuItem( UIElement element, string key )
		{
			ToolBase tool = element.GetContext( typeof( ToolBase ) ) as ToolBase;
			if ( element is PopupMenuItemUIElement && tool != null && tool.Key == key )
				return element;

			foreach ( UIElement child in element.ChildElements )
			{
				UIElement item = FindMenuItem( child, key );
				if ( item != null )
					return item;
			}

			return null;
		}

		[Fact]
		public void ButtonAndStateButton_RaiseToolClickWithTheirKeys()
		{
			RunSta( delegate
			{
				using ( ToolbarForm form = new ToolbarForm( "" ) )
				{
					form.Show();
					Pump();

					UltraToolbar standard = form.Manager.Toolbars[ "Standard" ];
					Assert.True( standard.Tools[ "Open" ].UIElement.Rect.Width > 0 );

					Click( standard.Tools[ "Open" ].UIElement );
					Click( standard.Tools[ "Bold" ].UIElement );

					Assert.Equal( new string[] { "Open", "Bold" }, form.Clicked.ToArray() );
					Assert.True( ( (StateButtonTool)form.Manager.Tools[ "Bold" ] ).Checked );
				}
			} );
		}

		[Fact]
		public void MenuItem_ClickedInTheDroppedDownMenu_RaisesToolClick()
		{
			RunSta( delegate
			{
				using ( ToolbarForm form = new ToolbarForm( "" ) )
				{
					form.Show();
					Pump();

					PopupMenuTool file = (PopupMenuTool)form.Manager.Toolbars[ "MainMenu" ].Tools[ "File" ];
					Click( file.UIElement );
					Assert.True( file.IsOpen );

					Click( FindMenuItem( "Exit" ) );

					Assert.Equal( new string[] { "Exit" }, form.Clicked.ToArray() );
					Assert.False( file.IsOpen );
				}
			} );
		}

		// A tool in the open menu whose caption marks its last letter reports that letter as its key.
		[Fact]
		public void MenuItem_MnemonicOnTheLastLetter_IsItsKeyboardShortcut()
		{
			RunSta( delegate
			{
				using ( ToolbarForm form = new ToolbarForm( "" ) )
				{
					form.Manager.Tools[ "Exit" ].SharedProps.Caption = "Exi&t";
					form.Show();
					Pump();

					PopupMenuTool file = (PopupMenuTool)form.Manager.Toolbars[ "MainMenu" ].Tools[ "File" ];
					Click( file.UIElement );

					Assert.Equal( "t", file.Tools[ "Exit" ].AccessibilityObject.KeyboardShortcut );
				}
			} );
		}

		// A popup tool on the menu bar lays out the text element that draws its caption.
		[Fact]
		public void MenuBarPopupTool_HasItsCaptionToDraw()
		{
			RunSta( delegate
			{
				using ( ToolbarForm form = new ToolbarForm( "" ) )
				{
					form.Show();
					Pump();

					UIElement file = form.Manager.Toolbars[ "MainMenu" ].Tools[ "File" ].UIElement;
					TextUIElement caption = (TextUIElement)file.GetDescendant( typeof( TextUIElement ) );

					Assert.NotNull( caption );
					Assert.Equal( "&File", caption.Text );
					Assert.True( file.Rect.Contains( caption.Rect ) && caption.Rect.Width > 0 );
				}
			} );
		}

		// The close button of the caption the toolbars draw over a styled window closes it: its
		// click posts the button's id to the form as the system command. (Under Mono a styled
		// form's caption can't be drawn, so the button's click is made as its element makes it.)
		[Fact]
		public void CaptionCloseButton_ClosesTheForm()
		{
			RunSta( delegate
			{
				using ( ToolbarForm form = new ToolbarForm( "" ) )
				{
					bool closed = false;
					form.FormClosed += delegate { closed = true; };
					form.Show();
					Pump();

					typeof( Ribbon ).GetMethod( "OnFormCaptionButtonClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance )
						.Invoke( form.Manager.Ribbon, new object[] { Infragistics.Win.UltraWinForm.SystemButtonId.Close } );
					Pump();

					Assert.True( closed );
				}
			} );
		}

		// The drop-down of a popup control container tool shows its control, inside the popup.
		[Fact]
		public void PopupControlContainer_DroppedDown_ShowsItsControlInThePopup()
		{
			RunSta( delegate
			{
				using ( ToolbarForm form = new ToolbarForm( "" ) )
				{
					form.Show();
					Pump();

					PopupControlContainerTool pick = (PopupControlContainerTool)form.Manager.Toolbars[ "Standard" ].Tools[ "Pick" ];
					Click( pick.UIElement.GetDescendant( typeof( PopupToolDropDownButtonUIElement ) ) );
					Assert.True( pick.IsOpen );
					Pump();

					Control popup = form.Picker.Parent;
					while ( popup != null && !( popup is PopupMenuControl ) )
						popup = popup.Parent;
					Assert.NotNull( popup );
					Assert.True( form.Picker.Visible );
					Assert.True( popup.RectangleToScreen( popup.ClientRectangle ).Contains( form.Picker.RectangleToScreen( form.Picker.ClientRectangle ) ) );
				}
			} );
		}

		[Fact]
		public void MdiChild_MergesItsToolsIntoTheParentsToolbar()
		{
			RunSta( delegate
			{
				using ( ToolbarForm parent = new ToolbarForm( "" ) )
				{
					parent.IsMdiContainer = true;
					ToolbarForm child = new ToolbarForm( "Child" );

					// The child's toolbars have the keys of the parent's, so their tools go on one toolbar.
					child.MdiParent = parent;
					parent.Show();
					child.Show();
					Pump();

					Assert.True( parent.Manager.Toolbars[ "Standard" ].Tools.Exists( "ChildOpen" ) );

					Click( parent.Manager.Toolbars[ "Standard" ].Tools[ "ChildOpen" ].UIElement );
					Assert.Equal( new string[] { "ChildOpen" }, child.Clicked.ToArray() );

					child.Close();
					Pump();

					// The merged tool stays behind as a placeholder of the child's tool, hidden.
					ToolsCollection tools = parent.Manager.Toolbars[ "Standard" ].Tools;
					Assert.True( !tools.Exists( "ChildOpen" ) || !tools[ "ChildOpen" ].VisibleResolved );
					Assert.True( tools[ "Open" ].VisibleResolved );
				}
			} );
		}

		// An MDI parent with a toolbars manager, as the program's main window is set up, has the
		// client area a plain MDI parent of the same size has: the frame is the window manager's
		// (none on bare Xvfb), so its menu bar begins at the window's top left corner. Under Mono
		// the manager's watch on the MDI parent once handled the form's messages by default a
		// second time, which added the frame to the client area twice; its watch on the MDI client
		// likewise took the client's sunken edge off twice.
		[Fact]
		public void MdiParent_HasTheClientAreaOfAPlainMdiParent_MenuBarAtItsTopLeft()
		{
			RunSta( delegate
			{
				Point plainOffset;
				Size plainClientSize;
				Size plainMdiClientEdge;

				using ( Form plain = new Form() )
				{
					plain.IsMdiContainer = true;
					plain.StartPosition = FormStartPosition.Manual;
					plain.Bounds = new Rectangle( 30, 30, 600, 400 );
					plain.Show();
					Pump();

					Point origin = plain.PointToScreen( Point.Empty );
					plainOffset = new Point( origin.X - plain.Left, origin.Y - plain.Top );
					plainClientSize = plain.ClientSize;
					plainMdiClientEdge = MdiClientEdge( plain );
				}

				using ( ToolbarForm form = new ToolbarForm( "" ) )
				{
					form.IsMdiContainer = true;
					form.StartPosition = FormStartPosition.Manual;
					form.Bounds = new Rectangle( 30, 30, 600, 400 );
					form.Show();
					Pump();

					Point origin = form.PointToScreen( Point.Empty );
					Assert.Equal( plainOffset, new Point( origin.X - form.Left, origin.Y - form.Top ) );
					Assert.Equal( plainClientSize, form.ClientSize );

					Control top = form.Controls[ "_Toolbars_Dock_Area_Top" ];
					Control menuBar = form.Manager.Toolbars[ "MainMenu" ].UIElement.Control;
					Assert.Same( top, menuBar );
					Assert.Equal( origin, top.PointToScreen( Point.Empty ) );
					Assert.Equal( plainMdiClientEdge, MdiClientEdge( form ) );
				}
			} );
		}

		// The MDI client's edge: the offset of its client area from its window's corner.
		private static Size MdiClientEdge( Form form )
		{
			MdiClient client = form.Controls.OfType<MdiClient>().Single();
			Point origin = client.PointToScreen( Point.Empty );
			Point corner = form.PointToScreen( client.Location );
			return new Size( origin.X - corner.X, origin.Y - corner.Y );
		}

		[Fact]
		public void Layout_SavedAndLoaded_RestoresTheToolbars()
		{
			RunSta( delegate
			{
				using ( ToolbarForm form = new ToolbarForm( "" ) )
				{
					form.Show();
					Pump();

					UltraToolbar standard = form.Manager.Toolbars[ "Standard" ];
					standard.DockedPosition = DockedPosition.Left;
					( (StateButtonTool)form.Manager.Tools[ "Bold" ] ).Checked = true;

					MemoryStream layout = new MemoryStream();
					form.Manager.SaveAsXml( layout, true );

					standard.DockedPosition = DockedPosition.Bottom;
					standard.Visible = false;
					( (StateButtonTool)form.Manager.Tools[ "Bold" ] ).Checked = false;

					layout.Position = 0;
					form.Manager.LoadFromXml( layout );
					Pump();

					standard = form.Manager.Toolbars[ "Standard" ];
					Assert.Equal( DockedPosition.Left, standard.DockedPosition );
					Assert.True( standard.Visible );
					Assert.True( ( (StateButtonTool)form.Manager.Tools[ "Bold" ] ).Checked );
					Assert.Equal( 3, standard.Tools.Count );
				}
			} );
		}

		// The program's windows set the check of a pane's state button without running its command.
		[Fact]
		public void StateButton_InitializeCheckedRaisesNoToolClick()
		{
			RunSta( delegate
			{
				using ( ToolbarForm form = new ToolbarForm( "" ) )
				{
					form.Show();
					Pump();

					StateButtonTool bold = (StateButtonTool)form.Manager.Toolbars[ "Standard" ].Tools[ "Bold" ];
					bold.InitializeChecked( true );

					Assert.True( ( (StateButtonTool)form.Manager.Tools[ "Bold" ] ).Checked );
					Assert.Empty( form.Clicked );
				}
			} );
		}

		// As the program's designer code joins state buttons into an option set: the set is added
		// first, then the tools that name it, the first of them checked.
		[Fact]
		public void OptionSet_KnowsTheToolsThatNameIt_AndTheCheckedOne()
		{
			using ( UltraToolbarsManager manager = new UltraToolbarsManager() )
			{
				OptionSet set = new OptionSet( "Highlight" );
				StateButtonTool ignore = new StateButtonTool( "Ignore" );
				StateButtonTool stop = new StateButtonTool( "Stop" );
				ignore.Checked = true;
				ignore.OptionSetKey = "Highlight";
				stop.OptionSetKey = "Highlight";

				((ISupportInitialize)manager).BeginInit();
				set.AllowAllUp = false;
				manager.OptionSets.Add( set );
				manager.Tools.AddRange( new ToolBase[] { ignore, stop } );
				((ISupportInitialize)manager).EndInit();

				Assert.Equal( 2, set.Tools.Count );
				Assert.Same( ignore, set.SelectedTool );
				stop.Checked = true;
				Assert.Same( stop, set.SelectedTool );
				Assert.False( ignore.Checked );
			}
		}

		// Code clears a set's selection with a null SelectedTool, and empties the sets with Clear.
		[Fact]
		public void OptionSets_SelectionClearedWithNull_SetsClearedAll()
		{
			using ( UltraToolbarsManager manager = new UltraToolbarsManager() )
			{
				manager.OptionSets.Add( true, "Align" );
				manager.OptionSets.Add( true, "Size" );
				manager.OptionSets.Add( true, "Zoom" );
				StateButtonTool left = new StateButtonTool( "Left" );
				left.OptionSetKey = "Align";
				manager.Tools.Add( left );
				OptionSet align = manager.OptionSets[ "Align" ];
				align.SelectedTool = left;

				align.SelectedTool = null;
				Assert.False( left.Checked );
				Assert.Null( align.SelectedTool );

				manager.OptionSets.Clear();
				Assert.Equal( 0, manager.OptionSets.Count );
			}
		}

		// A ribbon tab that is hidden takes no place among the visible tabs: it has no visible
		// index, and the tabs after it move up.
		[Fact]
		public void RibbonTab_Hidden_HasNoVisibleIndex()
		{
			RunSta( delegate
			{
				using ( Form form = new Form() )
				using ( UltraToolbarsManager manager = new UltraToolbarsManager() )
				{
					manager.DockWithinContainer = form;
					manager.Ribbon.Visible = true;
					RibbonTab home = manager.Ribbon.Tabs.Add( "Home" );
					RibbonTab hidden = manager.Ribbon.Tabs.Add( "Hidden" );
					RibbonTab insert = manager.Ribbon.Tabs.Add( "Insert" );
					hidden.Visible = false;

					Assert.Equal( new int[] { 0, -1, 1 }, new int[] { home.VisibleIndex, hidden.VisibleIndex, insert.VisibleIndex } );
				}
			} );
		}

		// An accessibility client walks a ribbon without contextual tab groups: the ribbon's last
		// child is its group area, and its caption area has no first or last child.
		[Fact]
		public void RibbonAccessibility_LastChildren_OfARibbonWithoutContextualTabGroups()
		{
			RunSta( delegate
			{
				using ( Form form = new Form() )
				using ( UltraToolbarsManager manager = new UltraToolbarsManager() )
				{
					manager.DockWithinContainer = form;
					manager.Ribbon.Visible = true;
					manager.Ribbon.Tabs.Add( "Home" );
					AccessibleObject ribbon = manager.Ribbon.AccessibilityObject;

					Assert.Same( ribbon.GetChild( ribbon.GetChildCount() - 1 ), ribbon.Navigate( AccessibleNavigation.LastChild ) );
					AccessibleObject caption = ribbon.GetChild( 2 );
					Assert.Null( caption.Navigate( AccessibleNavigation.FirstChild ) );
					Assert.Null( caption.Navigate( AccessibleNavigation.LastChild ) );
				}
			} );
		}

		// The program turns customizing off with None: no option is enabled then, each one with All.
		[Fact]
		public void RuntimeCustomizationOptions_NoneEnablesNoOption()
		{
			MethodInfo isEnabled = typeof( UltraToolbarsManager ).GetMethod( "IsCustomizeOptionEnabled", BindingFlags.Instance | BindingFlags.NonPublic );
			RuntimeCustomizationOptions[] options = { RuntimeCustomizationOptions.AllowCustomizeDialog, RuntimeCustomizationOptions.AllowToolbarLocking, RuntimeCustomizationOptions.AllowImageEditing };

			using ( UltraToolbarsManager manager = new UltraToolbarsManager() )
			{
				manager.RuntimeCustomizationOptions = RuntimeCustomizationOptions.None;
				foreach ( RuntimeCustomizationOptions option in options )
					Assert.False( (bool)isEnabled.Invoke( manager, new object[] { option } ) );

				manager.RuntimeCustomizationOptions = RuntimeCustomizationOptions.AllowToolbarLocking;
				Assert.Equal( new bool[] { false, true, false }, Array.ConvertAll( options, o => (bool)isEnabled.Invoke( manager, new object[] { o } ) ) );

				manager.RuntimeCustomizationOptions = RuntimeCustomizationOptions.All;
				foreach ( RuntimeCustomizationOptions option in options )
					Assert.True( (bool)isEnabled.Invoke( manager, new object[] { option } ) );
			}
		}

		// A floating dock area's appearance, asked of the manager with a style that has a colour
		// table (the program's panels use Office 2007), has no toolbar to take it from: it gets
		// the horizontal toolbar's vertical gradient.
		[Fact]
		public void FloatingDockAreaAppearance_WithAColorTableStyle_GetsTheToolbarGradient()
		{
			using ( UltraToolbarsManager manager = new UltraToolbarsManager() )
			{
				manager.Style = ToolbarStyle.Office2007;
				AppearanceData appearance = new AppearanceData();
				AppearancePropFlags requested = AppearancePropFlags.BackGradientStyle;

				manager.ResolveDockAreaAppearance( DockedPosition.Floating, ref appearance, ref requested );

				Assert.Equal( GradientStyle.Vertical, appearance.BackGradientStyle );
			}
		}

		// A manager's multi-monitor setting reaches the drop-down code as the split monitor action of
		// the same name.
		[Fact]
		public void MultiMonitorDropDownBehavior_ResolvesToTheSplitMonitorActionOfTheSameName()
		{
			MethodInfo resolve = typeof( UltraToolbarsManager ).Assembly.GetType( "Infragistics.Win.UltraWinToolbars.ToolbarsManagerUtilities" )
				.GetMethod( "ResolveSplitMonitorAction", BindingFlags.Static | BindingFlags.NonPublic );

			foreach ( MultiMonitorDropDownBehavior behavior in Enum.GetValues( typeof( MultiMonitorDropDownBehavior ) ) )
			{
				if ( behavior != MultiMonitorDropDownBehavior.Default )
					Assert.Equal( behavior.ToString(), resolve.Invoke( null, new object[] { behavior, SplitMonitorAction.Reposition } ).ToString() );
			}
		}

		// No setting turns the backstage content area's tooltips off, so they are shown, as its
		// tools show theirs.
		[Fact]
		public void BackStageContentArea_NoToolTipSetting_ShowsToolTips()
		{
			using ( UltraToolbarsManager manager = new UltraToolbarsManager() )
			{
				ContentArea area = manager.Ribbon.ApplicationMenu2010.ContentArea;
				object resolved = typeof( ContentArea ).GetProperty( "SettingsResolved", BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( area, null );

				Assert.True( ( (ContentAreaSettingsResolved)resolved ).ShowToolTipsResolved );
				manager.MenuSettings.ShowToolTips = DefaultableBoolean.False;
				Assert.False( ( (ContentAreaSettingsResolved)resolved ).ShowToolTipsResolved );
			}
		}

		// The separator between tool groups in a ribbon group draws its dark line and its light
		// line each in its own colour.
		[Fact]
		public void RibbonToolSeparator_DrawsEachLineInItsColour()
		{
			using ( Form form = new Form() )
			using ( UltraToolbarsManager manager = new UltraToolbarsManager() )
			{
				manager.DockWithinContainer = form;
				UIElement parent = ( (IUltraControlElement)form.Controls.OfType<UltraToolbarsDockArea>().First() ).MainUIElement;
				UIElement separator = (UIElement)Activator.CreateInstance( typeof( RibbonToolSeparatorUIElement ), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { parent }, null );
				separator.Rect = new Rectangle( 0, 0, 6, 40 );
				object[] colors = { separator.ControlElement, null, null };
				typeof( RibbonToolSeparatorUIElement ).GetMethod( "GetSeparatorColors", BindingFlags.Static | BindingFlags.NonPublic ).Invoke( null, colors );

				using ( Bitmap bitmap = new Bitmap( 6, 40 ) )
				{
					using ( Graphics g = Graphics.FromImage( bitmap ) )
						separator.Draw( g, separator.Rect, false, AlphaBlendMode.Disabled );

					Assert.Equal( ( (Color)colors[ 1 ] ).ToArgb(), bitmap.GetPixel( 2, 20 ).ToArgb() );
					Assert.Equal( ( (Color)colors[ 2 ] ).ToArgb(), bitmap.GetPixel( 3, 20 ).ToArgb() );
				}
			}
		}

		// A display style that is not applied (no form subclasser is made for it) leaves the form's
		// layout working: a panel added to fill the form is laid out below the toolbars.
		[Fact]
		public void FormDisplayStyle_NotApplied_LeavesTheFormsLayoutWorking()
		{
			RunSta( delegate
			{
				using ( ToolbarForm form = new ToolbarForm( "" ) )
				{
					form.Show();
					Pump();
					form.Manager.FormDisplayStyle = FormDisplayStyle.Flat;
					Panel fill = new Panel();
					fill.Dock = DockStyle.Fill;
					form.Controls.Add( fill );
					fill.BringToFront();
					Pump();

					Assert.True( fill.Top > 0 );
					Assert.True( fill.Width > form.ClientSize.Width - 10 );
				}
			} );
		}

		// A mini toolbar shown at a point has its top left corner there.
		[Fact]
		public void MiniToolbar_ShownAtAPoint_HasItsTopLeftThere()
		{
			using ( Form form = new Form() )
			using ( UltraToolbarsManager manager = new UltraToolbarsManager() )
			{
				manager.DockWithinContainer = form;
				form.Show();
				ButtonTool bold = new ButtonTool( "Bold" );
				bold.SharedProps.Caption = "Bold";
				manager.Tools.Add( bold );
				manager.MiniToolbar.Tools.AddTool( "Bold" );

				manager.MiniToolbar.Show( new Point( 300, 300 ) );
				Application.DoEvents();

				Control window = (Control)typeof( MiniToolbar ).GetField( "window", BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( manager.MiniToolbar );
				Assert.Equal( new Point( 300, 300 ), window.Location );
			}
		}

		// A gallery with two items in a group shows its preview on a ribbon group.
		private static PopupGalleryTool ShowGalleryPreview( Form form, UltraToolbarsManager manager )
		{
			manager.DockWithinContainer = form;
			manager.FormDisplayStyle = FormDisplayStyle.Standard;
			manager.Ribbon.Visible = true;
			RibbonGroup ribbonGroup = manager.Ribbon.Tabs.Add( "Home" ).Groups.Add( "Styles" );
			PopupGalleryTool gallery = new PopupGalleryTool( "Gallery" );
			manager.Tools.Add( gallery );
			gallery.Items.Add( "A" );
			gallery.Items.Add( "B" );
			gallery.Groups.Add( "G" ).Items.AddRange( new string[] { "A", "B" } );
			ribbonGroup.Tools.AddTool( "Gallery" );
			form.Size = new Size( 600, 300 );
			form.Show();
			Pump();
			return (PopupGalleryTool)ribbonGroup.Tools[ "Gallery" ];
		}

		// An accessibility client walks the gallery preview's children up to their count, and
		// selects an item there: the item becomes the active one.
		[Fact]
		public void GalleryPreviewAccessibility_ChildrenUpToTheCount_AndSelectActivatesTheItem()
		{
			RunSta( delegate
			{
				using ( Form form = new Form() )
				using ( UltraToolbarsManager manager = new UltraToolbarsManager() )
				{
					PopupGalleryTool gallery = ShowGalleryPreview( form, manager );
					BindingFlags nonPublic = BindingFlags.Instance | BindingFlags.NonPublic;
					AccessibleObject preview = ((AccessibleObjectWrapper)Activator.CreateInstance( typeof( PopupGalleryTool ).GetNestedType( "GalleryPreviewAccessibleObject", BindingFlags.NonPublic ), gallery )).AccessibleObject;
					for ( int i = 0; i < preview.GetChildCount(); i++ )
						Assert.NotNull( preview.GetChild( i ) );

					AccessibleObject item = preview.GetChild( 1 );
					item.Select( AccessibleSelection.TakeFocus );
					Assert.Same( gallery.Items[ "B" ], typeof( PopupGalleryTool ).GetProperty( "ActiveItem", nonPublic ).GetValue( gallery, null ) );
				}
			} );
		}
	}
}
