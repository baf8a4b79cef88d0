using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	public partial class UltraToolbarsManager
	{
		#region Constants

		// The registry key under the current user that holds the designer's settings.
		private const string REG_KEY = @"Software\UltraWinToolbars\Designer";

		private const int WH_MOUSE = 7;

		#endregion //Constants

		#region Member Variables

		private Control hookedContainer;
		private MouseHookEventHandler mouseHook;
		private IntPtr mouseHookHandle = IntPtr.Zero;
		private NativeWindowMethods.HookProc mouseHookProc;

		#endregion //Member Variables

		#region Delegates

		internal delegate void DisposeToolTipDelegate( Infragistics.Win.ToolTip toolTip );

		#endregion //Delegates

		#region MouseHook

		/// <summary>
		/// Raised for each mouse message of the thread while anyone listens; the customize mode uses
		/// it to see clicks on the toolbars while its dialog is open.
		/// </summary>
		internal event MouseHookEventHandler MouseHook
		{
			add
			{
				this.mouseHook = (MouseHookEventHandler)Delegate.Combine( this.mouseHook, value );

				if ( null != this.mouseHook && IntPtr.Zero == this.mouseHookHandle )
				{
					this.mouseHookProc = new NativeWindowMethods.HookProc( this.OnMouseHookProc );
					this.mouseHookHandle = NativeWindowMethods.SetWindowsHookEx( WH_MOUSE, this.mouseHookProc, IntPtr.Zero, NativeWindowMethods.GetCurrentThreadIdApi() );
				}
			}
			remove
			{
				this.mouseHook = (MouseHookEventHandler)Delegate.Remove( this.mouseHook, value );

				if ( null == this.mouseHook && IntPtr.Zero != this.mouseHookHandle )
				{
					NativeWindowMethods.UnhookWindowsHookEx( this.mouseHookHandle );
					this.mouseHookHandle = IntPtr.Zero;
					this.mouseHookProc = null;
				}
			}
		}

		// The lParam of a mouse hook is a MOUSEHOOKSTRUCT: the screen point, then the window.
		private IntPtr OnMouseHookProc( int code, IntPtr wParam, IntPtr lParam )
		{
			MouseHookEventHandler handler = this.mouseHook;

			if ( code >= 0 && null != handler && IntPtr.Zero != lParam )
			{
				Point point = new Point( Marshal.ReadInt32( lParam, 0 ), Marshal.ReadInt32( lParam, 4 ) );
				IntPtr hwnd = Marshal.ReadIntPtr( lParam, 8 );
				MouseHookEventArgs e = new MouseHookEventArgs( code, wParam.ToInt32(), hwnd, point );

				handler( this, e );

				if ( e.EatMessage )
					return new IntPtr( 1 );
			}

			return NativeWindowMethods.CallNextHookEx( this.mouseHookHandle, code, wParam, lParam );
		}

		#endregion //MouseHook

		#region InstallHook / RemoveHook

		/// <summary>
		/// Watches the container for its handle, so the form is subclassed as soon as its window
		/// exists and the custom caption and borders apply from the first paint.
		/// </summary>
		internal void InstallHook()
		{
			Control container = this.dockWithinContainer;

			if ( null == container || container == this.hookedContainer )
				return;

			this.RemoveHook();

			this.hookedContainer = container;
			container.HandleCreated += new EventHandler( this.OnHookedContainerHandleCreated );

			if ( container.IsHandleCreated )
				this.CheckIfFormSubclasserNeeded();
		}

		internal void RemoveHook()
		{
			if ( null == this.hookedContainer )
				return;

			this.hookedContainer.HandleCreated -= new EventHandler( this.OnHookedContainerHandleCreated );
			this.hookedContainer = null;
		}

		private void OnHookedContainerHandleCreated( object sender, EventArgs e )
		{
			this.CheckIfFormSubclasserNeeded();
		}

		#endregion //InstallHook / RemoveHook

		#region HookGlowManager

		/// <summary>
		/// Gives the form the glowing border of the Office 2013 style while the manager draws the
		/// form's caption and borders, and takes it away otherwise.
		/// </summary>
		internal void HookGlowManager()
		{
			Form form = this.dockWithinContainer as Form;

			bool needsGlow = null != form && !this.DesignMode &&
				this.FormDisplayStyleResolved != FormDisplayStyle.Standard &&
				this.StyleResolved == ToolbarStyle.Office2013;

			if ( !needsGlow )
			{
				if ( null != this.glowManager )
				{
					this.glowManager.Dispose();
					this.glowManager = null;
				}

				return;
			}

			if ( null == this.glowManager )
				this.glowManager = new FormGlowManager( form );
		}

		#endregion //HookGlowManager

		#region RefreshActiveTool

		// Redraws the active tool, whose state may have changed while customizing.
		private void RefreshActiveTool()
		{
			ToolBase tool = this.activeTool;

			if ( null != tool && null != tool.UIElement )
				tool.UIElement.Invalidate();
		}

		#endregion //RefreshActiveTool

		#region RefreshEnteredElementsOnDockAreas

		// Updates the element under the mouse of each dock area, e.g. when the form starts or ends
		// being sized, so no tool stays hot tracked.
		internal void RefreshEnteredElementsOnDockAreas()
		{
			foreach ( UltraToolbarsDockArea dockArea in this.GetDockAreas() )
			{
				if ( null != dockArea && dockArea.IsHandleCreated && null != dockArea.ControlElement )
					dockArea.ControlElement.RefreshLastElementEntered();
			}
		}

		#endregion //RefreshEnteredElementsOnDockAreas

		#region ProcessCtrlTabNavigation

		/// <summary>
		/// Moves the keyboard focus to the first tool of the next visible toolbar (Ctrl+Tab), or of
		/// the previous one with Shift.
		/// </summary>
		internal bool ProcessCtrlTabNavigation()
		{
			List<UltraToolbar> toolbars = new List<UltraToolbar>();

			foreach ( UltraToolbar toolbar in this.Toolbars )
			{
				if ( toolbar.VisibleResolved && null != toolbar.Tools.GetNextTool( null, true, true, false, false ) )
					toolbars.Add( toolbar );
			}

			if ( toolbars.Count == 0 )
				return false;

			bool backwards = ( Control.ModifierKeys & Keys.Shift ) == Keys.Shift;
			int index = toolbars.IndexOf( this.ToolbarWithCapture as UltraToolbar );

			if ( index < 0 )
				index = backwards ? toolbars.Count - 1 : 0;
			else
				index = ( index + ( backwards ? toolbars.Count - 1 : 1 ) ) % toolbars.Count;

			UltraToolbar toolbarToActivate = toolbars[index];
			ToolBase toolToActivate = toolbarToActivate.Tools.GetNextTool( null, true, true, false, false );

			toolbarToActivate.AutoDropDownMode = false;
			this.ToolOwnerWithCapture = toolbarToActivate;
			this.InternalSetActiveTool( toolToActivate, true, false );

			return true;
		}

		#endregion //ProcessCtrlTabNavigation

		#region Process...MouseDownWhileCustomizing

		/// <summary>
		/// A press on a menu item while customizing selects its tool; the left button starts
		/// dragging it and the right button shows its context menu.
		/// </summary>
		internal bool ProcessMenuMouseDownWhileCustomizing( ControlUIElementBase controlElement, MouseEventArgs e )
		{
			UIElement element = controlElement.ElementFromPoint( new Point( e.X, e.Y ) );
			MenuItemBase menuItem = null != element ? element.GetContext( typeof( MenuItemBase ), true ) as MenuItemBase : null;

			return this.ProcessToolMouseDownWhileCustomizing( null != menuItem ? menuItem.Tool : null, e );
		}

		/// <summary>
		/// A press on a tool of a toolbar while customizing selects the tool; the left button
		/// starts dragging it and the right button shows its context menu.
		/// </summary>
		internal bool ProcessToolbarMouseDownWhileCustomizing( ControlUIElementBase controlElement, MouseEventArgs e )
		{
			UIElement element = controlElement.ElementFromPoint( new Point( e.X, e.Y ) );

			return this.ProcessToolMouseDownWhileCustomizing( null != element ? element.GetContext( typeof( ToolBase ), true ) as ToolBase : null, e );
		}

		private bool ProcessToolMouseDownWhileCustomizing( ToolBase tool, MouseEventArgs e )
		{
			if ( !this.Customizing || null == this.CustomizeDialog || null == tool || tool.IsSpecialTool )
				return false;

			this.CustomizeDialog.CloseToolContextMenus();
			this.ToolBeingCustomized = tool;
			this.CustomizeDialog.OnNewCustomizeToolSelected( tool, Control.MousePosition );

			if ( e.Button == MouseButtons.Left )
				this.OnDragToolBegin( tool );
			else if ( e.Button == MouseButtons.Right )
				this.CustomizeDialog.DisplayToolContextMenu( tool, Control.MousePosition );

			return true;
		}

		#endregion //Process...MouseDownWhileCustomizing

		#region MessageFilterManager class

		/// <summary>
		/// Adds the managers to the application's message filters and routes the messages they
		/// pre-filter: a press outside the manager's tools ends keyboard activation, the keys go
		/// to an open menu or an active tool, shortcut keys click their tools, Alt and F10 move the
		/// focus to the menu bar and Alt+letter presses the mnemonic.
		/// </summary>
		internal static class MessageFilterManager
		{
			private const int WM_KEYUP = 0x0101;
			private const int WM_SYSKEYDOWN = 0x0104;
			private const int WM_SYSKEYUP = 0x0105;
			private const int WM_SYSCHAR = 0x0106;

			// True while Alt is down and no other key has been pressed with it.
			[ThreadStatic]
			private static bool altPressedAlone;

			internal static void AddManager( UltraToolbarsManager manager )
			{
				Infragistics.Win.Utilities.AddMessageFilter( manager );
			}

			internal static void RemoveManager( UltraToolbarsManager manager )
			{
				Infragistics.Win.Utilities.RemoveMessageFilter( manager );
			}

			internal static bool ProcessPreFilterMessage( ref Message msg, UltraToolbarsManager manager )
			{
				if ( null == manager || manager.IsDisposed || manager.DesignMode )
					return false;

				switch ( msg.Msg )
				{
					case NativeWindowMethods.WM_LBUTTONDOWN:
					case NativeWindowMethods.WM_RBUTTONDOWN:
					case NativeWindowMethods.WM_MBUTTONDOWN:
					case NativeWindowMethods.WM_NCLBUTTONDOWN:
					case NativeWindowMethods.WM_NCRBUTTONDOWN:
					case NativeWindowMethods.WM_NCMBUTTONDOWN:
						altPressedAlone = false;
						manager.ProcessPreMouseDown( ref msg );
						return false;

					case NativeWindowMethods.WM_KEYDOWN:
					case WM_SYSKEYDOWN:
						return ProcessKeyDown( msg, manager );

					case WM_SYSKEYUP:
					case WM_KEYUP:
						{
							Keys keyCode = (Keys)( msg.WParam.ToInt64() & 0xFFFF ) & Keys.KeyCode;
							bool toggle = keyCode == Keys.Menu && altPressedAlone;
							altPressedAlone = false;

							return toggle && manager.IsFormActiveInternal && manager.ToggleFirstMenuItemFocus();
						}

					case WM_SYSCHAR:
						return manager.IsFormActiveInternal && manager.ProcessMnemonic( (char)msg.WParam.ToInt64() );

					case NativeWindowMethods.WM_CHAR:
						// While a menu is open, letters press the mnemonics of its items.
						if ( null != manager.CurrentPopupControl && manager.ShouldKeyMessageBeEaten() )
						{
							manager.ProcessMnemonic( (char)msg.WParam.ToInt64() );
							return true;
						}
						return false;
				}

				return false;
			}

			private static bool ProcessKeyDown( Message msg, UltraToolbarsManager manager )
			{
				Keys keyCode = (Keys)( msg.WParam.ToInt64() & 0xFFFF ) & Keys.KeyCode;
				Keys modifiers = Control.ModifierKeys;

				if ( keyCode == Keys.Menu )
				{
					altPressedAlone = msg.Msg == WM_SYSKEYDOWN && ( modifiers & ~Keys.Alt ) == Keys.None;
					return false;
				}

				altPressedAlone = false;

				if ( keyCode == Keys.ShiftKey || keyCode == Keys.ControlKey )
					return false;

				// An open menu or a tool activated from the keyboard takes the navigation keys,
				// unless an editor of a tool is editing.
				bool keyboardMode = null != manager.CurrentPopupControl || null != manager.ToolOwnerWithCapture;
				ToolBase activeTool = manager.ActiveTool;
				bool editing = null != activeTool && null != activeTool.Editor && activeTool.Editor.IsInEditMode;

				if ( keyboardMode && !editing )
				{
					switch ( keyCode )
					{
						case Keys.Escape:
							if ( manager.ProcessEscapeKey( true ) )
								return true;
							break;

						case Keys.Left:
						case Keys.Right:
						case Keys.Up:
						case Keys.Down:
						case Keys.Enter:
						case Keys.Tab:
						case Keys.Home:
						case Keys.End:
							if ( manager.ProcessNavigationKey( keyCode, true ) )
								return true;
							break;
					}
				}
				else if ( keyCode == Keys.Tab && ( modifiers & Keys.Control ) == Keys.Control && manager.IsFormActiveInternal )
				{
					if ( manager.ProcessCtrlTabNavigation() )
						return true;
				}

				if ( manager.TryProcessShortcut( (int)keyCode, modifiers ) )
					return true;

				if ( keyCode == Keys.F10 && modifiers == Keys.None && manager.IsFormActiveInternal )
					return manager.ToggleFirstMenuItemFocus();

				return keyboardMode && manager.ShouldKeyMessageBeEaten();
			}
		}

		#endregion //MessageFilterManager class

		#region MdiTabStopHelper class

		/// <summary>
		/// Keeps the focus where it is while a hosted control is hidden: hiding the focused control
		/// moves the focus along the form's tab order, so the active control is noted before and
		/// given back after.
		/// </summary>
		internal class MdiTabStopHelper
		{
			private Form form;
			private Control activeControl;

			private MdiTabStopHelper( Form form )
			{
				this.form = form;
				this.activeControl = form.ActiveControl;
			}

			internal static MdiTabStopHelper PrepareTabStops( Form form )
			{
				return null != form ? new MdiTabStopHelper( form ) : null;
			}

			internal void Restore()
			{
				if ( null == this.activeControl || this.form.IsDisposed || this.activeControl.IsDisposed )
					return;

				if ( this.form.ActiveControl != this.activeControl && this.activeControl.CanFocus )
					this.form.ActiveControl = this.activeControl;
			}
		}

		#endregion //MdiTabStopHelper class

		#region NotifyIconOwnerForm class

		/// <summary>
		/// The hidden form that owns the popup shown for a notify icon; it closes with the popup.
		/// </summary>
		internal class NotifyIconOwnerForm : Form
		{
			private PopupToolBase popupTool;

			internal NotifyIconOwnerForm( PopupToolBase popupTool )
			{
				this.popupTool = popupTool;
				this.FormBorderStyle = FormBorderStyle.None;
				this.Size = new Size( 1, 1 );

				if ( null != popupTool.ToolbarsManager )
					popupTool.ToolbarsManager.AfterToolCloseup += new ToolDropdownEventHandler( this.OnAfterToolCloseup );
			}

			private void OnAfterToolCloseup( object sender, ToolDropdownEventArgs e )
			{
				if ( e.Tool == this.popupTool )
					this.Close();
			}

			protected override void Dispose( bool disposing )
			{
				if ( disposing && null != this.popupTool.ToolbarsManager )
					this.popupTool.ToolbarsManager.AfterToolCloseup -= new ToolDropdownEventHandler( this.OnAfterToolCloseup );

				base.Dispose( disposing );
			}
		}

		#endregion //NotifyIconOwnerForm class

		#region DockAreaAccessibleObject class

		/// <summary>
		/// The accessible object of a dock area: a pane named after its docked position.
		/// </summary>
		internal class DockAreaAccessibleObject : Control.ControlAccessibleObject
		{
			private UltraToolbarsDockArea dockArea;

			internal DockAreaAccessibleObject( UltraToolbarsDockArea dockArea )
				: base( dockArea )
			{
				this.dockArea = dockArea;
			}

			public override string Name
			{
				get { return this.dockArea.Name; }
				set { }
			}

			public override AccessibleRole Role
			{
				get { return AccessibleRole.Grouping; }
			}
		}

		#endregion //DockAreaAccessibleObject class
	}

	#region LoadEventWatcher class

	/// <summary>
	/// Notes whether the form of a manager raised its Load event while the watcher was alive.
	/// </summary>
	internal class LoadEventWatcher : IDisposable
	{
		private Form form;
		private bool loadEventFired;

		internal LoadEventWatcher( UltraToolbarsManager manager )
		{
			this.form = manager.DockWithinContainer as Form;

			if ( null != this.form )
				this.form.Load += new EventHandler( this.OnLoad );
		}

		// True when the form loaded while the watcher was alive.
		internal bool WasLoadFired
		{
			get { return this.loadEventFired; }
		}

		private void OnLoad( object sender, EventArgs e )
		{
			this.loadEventFired = true;
		}

		public void Dispose()
		{
			if ( null != this.form )
				this.form.Load -= new EventHandler( this.OnLoad );

			this.form = null;
		}
	}

	#endregion //LoadEventWatcher class
}
