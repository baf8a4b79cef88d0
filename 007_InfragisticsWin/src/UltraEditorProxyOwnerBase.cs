using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// The owner of an <see cref="UltraEditorProxyBase"/> control: it hands the proxy's key
	/// events on to the control that hosts the editor, says which editors stay in edit mode and
	/// whether entering and leaving the proxy repaints it.
	/// </summary>
	public abstract class UltraEditorProxyOwnerBase : EmbeddableEditorOwnerBase
	{
		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		protected UltraEditorProxyOwnerBase()
		{
		}

		/// <summary>Called with the key downs of the proxy that the editor takes as input.</summary>
		protected internal virtual void RaiseKeyDown( KeyEventArgs e )
		{
		}

		/// <summary>Called with the key presses of the proxy that nothing handled.</summary>
		protected internal virtual void RaiseKeyPress( KeyPressEventArgs e )
		{
		}

		/// <summary>Called with the key ups of the proxy that the editor takes as input.</summary>
		protected internal virtual void RaiseKeyUp( KeyEventArgs e )
		{
		}

		/// <summary>
		/// Returns true if the editor is never taken out of edit mode when the proxy loses the focus.
		/// </summary>
		protected internal virtual bool IsEditorAlwaysInEditMode( EmbeddableEditorBase editor )
		{
			return false;
		}

		/// <summary>
		/// Returns true if entering and leaving the proxy does not repaint it.
		/// </summary>
		protected internal virtual bool SuppressEnterLeaveInvalidation( object ownerContext )
		{
			return false;
		}
	}
}
