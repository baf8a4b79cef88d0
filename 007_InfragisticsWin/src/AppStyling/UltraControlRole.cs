using System;
using System.Windows.Forms;
using System.ComponentModel;


namespace Infragistics.Win.AppStyling
{
	/// <summary>
	/// The component role used by controls derived from <see cref="UltraControlBase"/>.
	/// </summary>
    public class UltraControlRole : ComponentRole
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraControlRole"/> class.
		/// </summary>
		/// <param name="control">The control associated with this component role instance.</param>
		/// <param name="componentRoleName">The component role name.</param>
		public UltraControlRole(UltraControlBase control, string componentRoleName)
			: base(control, componentRoleName)
		{
			// This check runs after the base constructor, which has already thrown
			// ArgumentNullException("component") for a null control.
			if (control == null)
				throw new ArgumentNullException("control");

			this.control = control;
		}
		#endregion Constructor

		private UltraControlBase control;

		#region Base class overrides

		/// <summary>
		/// Returns the ISynchronizeInvoke object which should be used for marshaling calls
		/// to the consuming object into the proper thread context.
		/// </summary>
		protected override ISynchronizeInvoke SynchronizingObject
		{
			// The control marshals style-change notifications onto its UI thread.
			get { return this.control; }
		}

		#endregion Base class overrides

		#region OnStyleChanged

		/// <summary>
		/// Called when the StyleSetLibraray has changed to allow derived classes to
		/// take any action necessary perform internal housekeeping and/or update.
		/// </summary>
		protected override void OnStyleChanged()
		{
			// A style change can arrive after the control is disposed; it is ignored then.
			if (this.control.IsDisposed)
				return;

			ControlUIElementBase element = ((IUltraControlElement)this.control).MainUIElement;

			if (element != null)
				element.DirtyChildElements(this.control.IsHandleCreated);
		}
		#endregion // OnStyleChanged
	}
}
