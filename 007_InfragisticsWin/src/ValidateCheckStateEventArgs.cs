using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// EventArgs used for events that modify the current check state (i.e. ValidatingCheckState).
	/// </summary>
	public class ValidateCheckStateEventArgs : EventArgs
	{
		private CheckState newCheckState;

		/// <summary>
		/// Intantiates a new instance of ValidateCheckStateEvnentArgs.
		/// </summary>
		/// <param name="newCheckState">The new CheckState of the control.</param>
		public ValidateCheckStateEventArgs(CheckState newCheckState)
		{
			this.newCheckState = newCheckState;
		}

		/// <summary>
		/// The new check state of the control; modifiable.
		/// </summary>
		public CheckState NewCheckState
		{
			get { return this.newCheckState; }
			// Only the stored value is kept; a handler can veto a change by setting this back to
			// the current state.
			set { if (value != this.newCheckState) this.newCheckState = value; }
		}
	}
}
