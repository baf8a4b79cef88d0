#region System imports
using System;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;

#endregion
#region Infragistics imports
#endregion

namespace Infragistics.Win.UltraWinDock
{
	// Derived a new FloatingWindowContainerEx from the FloatingWindowContainer and
	// moved the window message handling overrides to the new class.
	//
	#region Backup FloatingWindowContainer class

	
	internal class FloatingWindowContainerEx : FloatingWindowContainer
	{
		#region Constants

		private const int WM_GETMINMAXINFO	= 0x0024;
		private const int WM_MOUSEACTIVATE	= 0x0021;
		private const int WM_ACTIVATEAPP	= 0x001C;
		private const int WM_SYSCHAR		= 0x0106;
		private const int WM_SYSCOMMAND		= 0x0112;
		private const int SC_KEYMENU		= 0xF100;
		private const int VK_SPACE			= 0x0020;

		#endregion // Constants

		#region Constructor

		internal FloatingWindowContainerEx( )
			: base( ) // Just calling the base constructor in the generated code.
		{
		}

		#endregion // Constructor

		#region WndProc
		// We need our own window proc return right number of ms that specify min track size
		// this is required to force windows shrink from all corners instead of bottom/right corner only
		//
		protected override void WndProc(ref Message message)
		{
			switch( message.Msg )
			{
				case WM_GETMINMAXINFO:
				{
 					// The base fills in the defaults first. Only the minimum track size is then
 					// replaced, so the window can shrink to one caption button from any corner.
 					base.WndProc( ref message );			
					 
					// get MINMAXINFO structure from message

					NativeWindowMethods.MINMAXINFO mmi = (NativeWindowMethods.MINMAXINFO)
						Marshal.PtrToStructure( message.LParam, typeof(NativeWindowMethods.MINMAXINFO) );

					Size captionButtonSize = SystemInformation.CaptionButtonSize;

					// Use the values obtained from SystemInformation.CaptionButtonSize.
					//
					mmi.ptMinTrackSize = new NativeWindowMethods.POINT( captionButtonSize.Width, captionButtonSize.Height );
					
					// write it to the message
					Marshal.StructureToPtr( mmi, message.LParam, true );

					// return zero
					message.Result = IntPtr.Zero;
					
					return;
				}
				// The message is never passed to the base, so clicking never activates this window
				// through the default handling. An MDI child owner is activated instead, so the
				// MDI parent keeps its activation.
				case WM_MOUSEACTIVATE:
				{
					// note that we don't pass the message to base class

					Form form = Utilities.GetOwner( this );

					// do we have a parent and it is mdi?
					if( null != form && form.IsMdiChild )
					{
						// activate parent otherwise we will lose MDI parent activation
						form.Activate();
					}

					return;
				}
				case WM_ACTIVATEAPP:
				{
					// The base processes the message first, so the activation state is already
					// updated before floating pane visibility is synced to it.
					base.WndProc( ref message );

					// Call the SyncFloatingPaneVisibilityWithFormActive during deactivation of the main form.
					//
					UltraDockManager manager = this.Manager;
					if ( null != manager )
						manager.SyncFloatingPaneVisibilityWithFormActive( );

					return;
				}
				case WM_SYSCHAR:
				{
					// get the parent form
					Form form = Utilities.GetOwner( this );

					// Alt+Space shows the system menu of the parent form
					//
					if( null != form && message.WParam.ToInt32() == VK_SPACE )
					{
						form.Activate();

						NativeWindowMethods.SendMessageApi( 
							form.Handle, WM_SYSCOMMAND, new IntPtr( SC_KEYMENU ), message.WParam );

						return;
					}

					base.WndProc( ref message );

					return;
				}
			}
			
			// call parent to handle this message
			base.WndProc ( ref message );
		}

		#endregion // WndProc

		#region IsFullTrust

        /// <summary>
        /// Returns if we are running in the full trust mode.
        /// </summary>
        protected override bool IsFullTrust
        {
            get { return true; }
        }


		#endregion // IsFullTrust
	}


	#endregion Backup FloatingWindowContainer class
}
