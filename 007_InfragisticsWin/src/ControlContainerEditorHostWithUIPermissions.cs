using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win
{
	/// <summary>
	/// The host the editor creates when it may act on windows for the user: it can pass on the
	/// mouse press that put the editor into edit mode to the control under the mouse.
	/// </summary>
	internal class ControlContainerEditorHostWithUIPermissions : ControlContainerEditorHost
	{
		private static readonly MethodInfo onMouseDownMethod = typeof(Control).GetMethod( "OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { typeof(MouseEventArgs) }, null );

		internal ControlContainerEditorHostWithUIPermissions( ControlContainerEditor editor ) : base( editor )
		{
		}

		/// <summary>
		/// Gives a left button press at the mouse position to the innermost control under it,
		/// focusing that control first.
		/// </summary>
		internal void SimulateLButtonDown()
		{
			if ( !this.IsHandleCreated )
				return;

			Point screenPoint = Control.MousePosition;
			Control target = this;

			// Down to the innermost visible child under the point.
			for ( Control child = target.GetChildAtPoint( target.PointToClient( screenPoint ), GetChildAtPointSkip.Invisible | GetChildAtPointSkip.Disabled );
				child != null;
				child = target.GetChildAtPoint( target.PointToClient( screenPoint ), GetChildAtPointSkip.Invisible | GetChildAtPointSkip.Disabled ) )
			{
				target = child;
			}

			if ( target == this )
				return;

			if ( target.CanFocus )
				target.Focus();

			Point clientPoint = target.PointToClient( screenPoint );
			onMouseDownMethod.Invoke( target, new object[] { new MouseEventArgs( MouseButtons.Left, 1, clientPoint.X, clientPoint.Y, 0 ) } );
		}
	}
}
