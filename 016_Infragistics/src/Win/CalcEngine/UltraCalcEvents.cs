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
}
