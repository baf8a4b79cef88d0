using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	public partial class UltraToolbarsManager
	{
		#region MdiClientSubClasser

		/// <summary>
		/// Watches the MDI client of the manager's MDI parent form: an MDI child that is maximized through it is recorded
		/// with the manager.
		/// </summary>
		private class MdiClientSubClasser : NativeWindow
		{
			private const int WM_MDIMAXIMIZE = 0x0225;

			private UltraToolbarsManager manager;
			private MdiClient mdiClient;

			internal MdiClientSubClasser( UltraToolbarsManager manager, MdiClient mdiClient )
			{
				this.manager = manager;
				this.mdiClient = mdiClient;

				this.mdiClient.HandleCreated += new EventHandler( this.OnMdiClientHandleCreated );
				this.mdiClient.HandleDestroyed += new EventHandler( this.OnMdiClientHandleDestroyed );

				if ( this.mdiClient.IsHandleCreated )
					this.AssignHandle( this.mdiClient.Handle );
			}

			/// <summary>
			/// Records the MDI children that were maximized before the manager had a place to record them.
			/// </summary>
			internal void OnMaximizedMdiChildrenCollectionCreated()
			{
				Form mdiParent = this.mdiClient.FindForm();

				if ( mdiParent == null )
					return;

				foreach ( Form child in mdiParent.MdiChildren )
				{
					if ( child.WindowState == FormWindowState.Maximized )
						this.manager.AddMaximizedMdiChildForm( child );
				}
			}

			internal void Deactivate()
			{
				this.mdiClient.HandleCreated -= new EventHandler( this.OnMdiClientHandleCreated );
				this.mdiClient.HandleDestroyed -= new EventHandler( this.OnMdiClientHandleDestroyed );

				if ( this.Handle != IntPtr.Zero )
					this.ReleaseHandle();
			}

			protected override void WndProc( ref Message m )
			{
				// Off Windows the MDI client has processed the message, default processing included,
				// before this window sees it; a second default processing would take the client's
				// sunken edge off its client area once more (WM_NCCALCSIZE).
				if ( NativeWindowMethods.IsWin32Available )
					base.WndProc( ref m );

				if ( m.Msg == WM_MDIMAXIMIZE )
				{
					Form child = Control.FromHandle( m.WParam ) as Form;

					if ( child != null )
						this.manager.AddMaximizedMdiChildForm( child );
				}
			}

			private void OnMdiClientHandleCreated( object sender, EventArgs e )
			{
				if ( this.Handle == IntPtr.Zero )
					this.AssignHandle( this.mdiClient.Handle );
			}

			private void OnMdiClientHandleDestroyed( object sender, EventArgs e )
			{
				if ( this.Handle != IntPtr.Zero )
					this.ReleaseHandle();
			}
		}

		#endregion MdiClientSubClasser

		#region MdiParentSubClasser

		/// <summary>
		/// Holds the window of the manager's MDI parent form while the manager tracks its MDI client.
		/// </summary>
		private class MdiParentSubClasser : NativeWindow
		{
			private UltraToolbarsManager manager;
			private Form mdiParent;

			internal MdiParentSubClasser( UltraToolbarsManager manager, Form mdiParent )
			{
				this.manager = manager;
				this.mdiParent = mdiParent;

				this.mdiParent.HandleCreated += new EventHandler( this.OnFormHandleCreated );
				this.mdiParent.HandleDestroyed += new EventHandler( this.OnFormHandleDestroyed );

				if ( this.mdiParent.IsHandleCreated )
					this.AssignHandle( this.mdiParent.Handle );
			}

			/// <summary>
			/// Off Windows the runtime gives the form's messages to this window only after the form
			/// has processed them, default processing included, with the same parameters; a second
			/// default processing here would add the form's frame to its client area once more
			/// (WM_NCCALCSIZE), so it is skipped.
			/// </summary>
			protected override void WndProc( ref Message m )
			{
				if ( !NativeWindowMethods.IsWin32Available )
					return;

				base.WndProc( ref m );
			}

			internal void Deactivate()
			{
				this.mdiParent.HandleCreated -= new EventHandler( this.OnFormHandleCreated );
				this.mdiParent.HandleDestroyed -= new EventHandler( this.OnFormHandleDestroyed );

				if ( this.Handle != IntPtr.Zero )
					this.ReleaseHandle();
			}

			private void OnFormHandleCreated( object sender, EventArgs e )
			{
				if ( this.Handle == IntPtr.Zero )
					this.AssignHandle( this.mdiParent.Handle );
			}

			private void OnFormHandleDestroyed( object sender, EventArgs e )
			{
				if ( this.Handle != IntPtr.Zero )
					this.ReleaseHandle();
			}
		}

		#endregion MdiParentSubClasser
	}
}
