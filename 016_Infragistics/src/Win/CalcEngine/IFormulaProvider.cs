using System;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.CalcEngine
{
	#region IFormulaProvider

	/// <summary>
	/// Objects that need to provide a set of control references, as well as the UltraCalc
	/// formulas and values (outside of the control) that are associated with the data in the
	/// control. Implemented by the ViewStyleList class.
	/// </summary>
	public interface IFormulaProvider
	{
		/// <summary>
		/// Gets or sets the value of the formula.
		/// </summary>
		string Formula { get; set; }

		/// <summary>
		/// Returns the <b>IUltraCalcReference</b> object that represents this <b>IFormulaProvider</b>. Read-only.
		/// </summary>
		IUltraCalcReference Reference { get; }

		/// <summary>
		/// Returns the <b>IUltraCalcParticipant</b> object for this <b>IFormulaProvider</b>. Read-only.
		/// </summary>
		IUltraCalcParticipant Participant { get; }

		/// <summary>
		/// Sets/gets the <b>IUltraCalcManager</b> associated with this <b>IFormulaProvider</b>.
		/// </summary>
		IUltraCalcManager CalcManager { get; }
		
	}
	#endregion	//IFormulaProvider

	#region IFormulaProviderEx

	/// <summary>
	/// Extension of the <see cref="IFormulaProvider"/> interface. Objects that need to provide a set of control
	/// references, as well as the UltraCalc formulas and values (outside of the control) that are associated
	/// with the data in the control. Implemented by the ViewStyleList class.
	/// </summary>
	public interface IFormulaProviderEx : IFormulaProvider
	{
		/// <summary>
		/// Returns the <b>IUltraCalcReference</b> object that represents this <b>IFormulaProvider</b> in the context of the context object. Read-only.
		/// </summary>
        /// <param name="context">Context object</param>
        /// <returns>Reference object</returns>
        IUltraCalcReference GetReferenceFromContext( Object context );        

		/// <summary>
		/// Returns the <see cref="ReferenceNode"/> object that represents this <b>IFormulaProvider</b> in the context of the <see cref="Infragistics.Win.CalcEngine.IFormulaProvider.CalcManager"/> object. Read-only.
		/// </summary>
		ReferenceNode FormulaDialogReferenceNode { get; }
	}
    #endregion //IFormulaProviderEx 
}
