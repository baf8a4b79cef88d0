using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Infragistics.Win;
using Xunit;

namespace Infragistics.Win.Tests
{
	// A drop-down, its shadow and a tooltip are popups: Mono creates their X windows
	// override-redirect, so no window manager frames them as top-level windows (the File menu in a
	// frame titled "File - 0", its shadow in a second frame, "Untitled", over the menu's last item).
	public class DropDownTests
	{
		[DllImport( "libX11.so.6" )]
		private static extern IntPtr XOpenDisplay( IntPtr name );

		[DllImport( "libX11.so.6" )]
		private static extern int XCloseDisplay( IntPtr display );

		[DllImport( "libX11.so.6" )]
		private static extern int XQueryTree( IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count );

		[DllImport( "libX11.so.6" )]
		private static extern int XGetWindowAttributes( IntPtr display, IntPtr window, out XWindowAttributes attributes );

		[DllImport( "libX11.so.6" )]
		private static extern int XFree( IntPtr data );

		[StructLayout( LayoutKind.Sequential )]
		private struct XWindowAttributes
		{
			public int x, y, width, height, border_width, depth;
			public IntPtr visual, root;
			public int c_class, bit_gravity, win_gravity, backing_store;
			public IntPtr backing_planes, backing_pixel;
			public int save_under;
			public IntPtr colormap;
			public int map_installed, map_state;
			public IntPtr all_event_masks, your_event_mask, do_not_propagate_mask;
			public int override_redirect;
			public IntPtr screen;
		}

		// Whether the X window that Mono made a child of the root window for the form (the one a
		// window manager would frame) is override-redirect.
		private static bool IsOverrideRedirect( Form form )
		{
			IntPtr display = XOpenDisplay( IntPtr.Zero );

			try
			{
				IntPtr window = form.Handle;

				for ( ;; )
				{
					IntPtr root, parent, children;
					int count;

					Assert.NotEqual( 0, XQueryTree( display, window, out root, out parent, out children, out count ) );

					if ( children != IntPtr.Zero )
						XFree( children );

					if ( parent == root )
						break;

					window = parent;
				}

				XWindowAttributes attributes;
				Assert.NotEqual( 0, XGetWindowAttributes( display, window, out attributes ) );
				return attributes.override_redirect != 0;
			}
			finally
			{
				XCloseDisplay( display );
			}
		}

		[Fact]
		public void DropDownFormAndItsShadows_AreOverrideRedirectPopups()
		{
			using ( Form form = new Form() )
			using ( Panel list = new Panel() )
			{
				form.StartPosition = FormStartPosition.Manual;
				form.SetBounds( 50, 50, 300, 200 );
				Button button = new Button();
				button.SetBounds( 10, 10, 100, 24 );
				form.Controls.Add( button );

				form.Show();
				Application.DoEvents();

				// The owner window itself is a top-level window that a window manager frames.
				Assert.False( IsOverrideRedirect( form ) );

				bool closed = false;
				Rectangle exclusion = button.RectangleToScreen( button.ClientRectangle );
				DropDownManager.DropDown( button, list, null, delegate { closed = true; }, exclusion, new Size( 120, 80 ), new Point( exclusion.Left, exclusion.Bottom ), false );
				Application.DoEvents();

				try
				{
					Form dropDown = list.FindForm();
					Assert.NotNull( dropDown );
					Assert.NotSame( form, dropDown );
					Assert.True( DropDownManager.IsDroppedDown( button ) && dropDown.Visible );
					Assert.True( IsOverrideRedirect( dropDown ) );

					// The shadows a menu casts (as 028's menus do) are owned by the drop-down form.
					Rectangle shadowed = dropDown.Bounds;
					using ( ShadowManager shadows = new ShadowManager( dropDown, shadowed, exclusion, true, true ) )
					{
						shadows.Show( exclusion, shadowed );
						Application.DoEvents();

						int created = 0;
						foreach ( Form shadow in dropDown.OwnedForms )
						{
							if ( !shadow.IsHandleCreated )
								continue;

							created++;
							Assert.True( IsOverrideRedirect( shadow ) );
						}

						Assert.True( created > 0 );
						shadows.Hide();
					}
				}
				finally
				{
					DropDownManager.CloseDropDown( button );
					Application.DoEvents();
				}

				Assert.True( closed );
				Assert.False( DropDownManager.IsDroppedDown( button ) );
			}
		}

		// With no split monitor action the drop-down is still placed against the editor: a
		// right-aligned one ends at the given point, one placed above ends at the editor's top.
		[Fact]
		public void DropRectWithNoSplitMonitorAction_IsAlignedToTheExclusionArea()
		{
			Rectangle editor = new Rectangle( 100, 100, 80, 20 );
			DropDownRepositionInfo info = new DropDownRepositionInfo( SplitMonitorAction.None );

			Rectangle right = DropDownManager.CalculateDropRect( editor, new Rectangle( editor.Right, editor.Bottom, 50, 40 ), null, true, DropDownPosition.BelowExclusionRect, info );
			Rectangle above = DropDownManager.CalculateDropRect( editor, new Rectangle( editor.Left, editor.Top, 50, 40 ), null, false, DropDownPosition.AboveExclusionRect, info );

			Assert.Equal( new Rectangle( 130, 120, 50, 40 ), right );
			Assert.Equal( new Rectangle( 100, 60, 50, 40 ), above );
		}

		[Fact]
		public void ToolTipForm_IsAnOverrideRedirectPopup()
		{
			using ( Form form = new Form() )
			using ( Infragistics.Win.ToolTip toolTip = new Infragistics.Win.ToolTip( form ) )
			{
				form.StartPosition = FormStartPosition.Manual;
				form.SetBounds( 50, 50, 300, 200 );
				form.Show();
				Application.DoEvents();

				// Bare Xvfb has no window manager, so no form is active.
				toolTip.ShowWhenOwningFormInactive = DefaultableBoolean.True;
				toolTip.ToolTipText = "Window navigator";
				toolTip.Show( new Point( 80, 80 ) );
				Application.DoEvents();

				try
				{
					Assert.True( toolTip.IsVisible );

					Form tip = null;
					foreach ( Form open in Application.OpenForms )
					{
						if ( open.GetType().Name.StartsWith( "ToolTipForm" ) && open.Visible )
							tip = open;
					}

					Assert.NotNull( tip );
					Assert.True( IsOverrideRedirect( tip ) );
				}
				finally
				{
					toolTip.Hide();
					Application.DoEvents();
				}
			}
		}

		// A formatted tip is drawn by an editor control that takes the tooltip control's font.
		[Fact]
		public void FormattedToolTip_Shows()
		{
			using ( Form form = new Form() )
			using ( Infragistics.Win.ToolTip toolTip = new Infragistics.Win.ToolTip( form ) )
			{
				form.Show();
				Application.DoEvents();
				toolTip.ShowWhenOwningFormInactive = DefaultableBoolean.True;
				toolTip.ToolTipTextStyle = ToolTipTextStyle.Formatted;
				toolTip.ToolTipText = "Window <b>navigator</b>";
				toolTip.Show( new Point( 80, 80 ) );
				Application.DoEvents();
				Assert.True( toolTip.IsVisible );
				toolTip.Hide();
			}
		}

		// The main window's tooltip manager keeps the default style: its tips are plain, not
		// balloons.
		[Fact]
		public void ToolTipManagerAtTheDefaultStyle_ShowsStandardTips()
		{
			using ( Form form = new Form() )
			using ( Infragistics.Win.UltraWinToolTip.UltraToolTipManager manager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager() )
			{
				manager.ContainingControl = form;

				Assert.Equal( ToolTipDisplayStyle.Standard, manager.DisplayStyleResolved );
				Assert.False( manager.IsBalloon );
			}
		}
	}
}
