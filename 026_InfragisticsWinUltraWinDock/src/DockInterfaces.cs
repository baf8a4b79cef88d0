using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Implemented by the dock manager's windows that take mouse messages forwarded to them.
	/// </summary>
	internal interface IReceiveMouseMessage
	{
		void MouseDown( MouseEventArgs e );
		void MouseMove( MouseEventArgs e );
		void MouseUp( MouseEventArgs e );
		void DoubleClick( MouseEventArgs e );
	}

	/// <summary>
	/// Implemented by the dock manager's windows that take key messages forwarded to them.
	/// </summary>
	internal interface IReceiveKeyMessage
	{
		void KeyDown( KeyEventArgs e );
		void KeyUp( KeyEventArgs e );
	}

	/// <summary>
	/// Implemented by a control that hosts a <see cref="DockAreaPane"/> and sizes itself to it.
	/// </summary>
	internal interface IDockAreaContainer
	{
		void UpdateSize( Size newSize );
		DockAreaPane DockAreaPane { get; }
		Control Host { get; }
		UltraDockManager Manager { get; }
	}

	/// <summary>
	/// Implemented by the design time designers of the dock manager's controls, which the manager asks
	/// whether a control comes from a base form and tells when a drag starts.
	/// </summary>
	public interface IDockableControlDesignerBase
	{
		/// <summary>
		/// Returns true if the designed control comes from an inherited form.
		/// </summary>
		bool IsInheritedControl { get; }

		/// <summary>
		/// Called as a pane of the designed control starts to be dragged.
		/// </summary>
		void StartDrag();
	}
}
