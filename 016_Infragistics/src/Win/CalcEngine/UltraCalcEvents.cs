using System;
using System.Windows.Forms;
using System.Drawing.Design;



namespace Infragistics.Win.CalcEngine
{
    #region		UltraCalcReferenceEventHandler

    /// <summary>
    ///	<para>Delegate for a Calc Engine state change events.</para>
    /// </summary>
	public delegate void UltraCalcReferenceEventHandler(
		object						sender,
		UltraCalcReferenceEventArgs		e);
    #endregion	//UltraCalcReferenceEventHandler

    #region		UltraCalcReferenceEventArgs

    /// <summary>
    ///	<para>Event arguments that name the reference an event is about.</para>
    /// </summary>
	public class UltraCalcReferenceEventArgs : EventArgs
	{
		private IUltraCalcReference reference;

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraCalcReferenceEventArgs"/> class.
		/// </summary>
		/// <param name="reference">The reference the event is about.</param>
		public UltraCalcReferenceEventArgs( IUltraCalcReference reference )
		{
			this.reference = reference;
		}

		/// <summary>
		/// Returns the reference the event is about.
		/// </summary>
		public IUltraCalcReference Reference
		{
			get { return this.reference; }
		}
	}
    #endregion	//UltraCalcReferenceEventArgs
}
