using System;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.CalcEngine
{
	#region IUltraCalcManager

	/// <summary>
	/// Interface for UltraCalc, the internal infastructure that provides support for automatically calculating interdependent formulas.
	/// </summary>
	public interface IUltraCalcManager
	{
		/// <summary>
		/// Advances the formulas involved to a "clean" state, that is, fully recalculated. It wouldn't ordinarily be necessary to call this method,
		/// but it's needed occasionally, such as when the zombie row is visible.
		/// </summary>
		bool EnsureCalculated( IUltraCalcReference reference, bool wait );

        /// <summary>
		/// Called by a typical owner object (such as <b>UltraCalcControlBase</b> to compile a formula.
		/// <para>A common use situation occurs when an <b>UltraCalcControlBase</b> object owns a CalcManager object. In this case, <b>UltraCalcControlBase</b> object constructs the
		/// <b>IUltraCalcFormula</b> object via calling the CompileFormula method, resolving it against an appropriate <b>IUltraCalcReference</b> object, and then finally the
		/// <b>IUltraCalcManager</b> is informed about the formula by calling AddFormula.</para>
		/// </summary>
		/// <param name="baseReference">The reference of the owner object. Can be null.</param>
		/// <param name="formula">The formula string. Can be null.</param>
		IUltraCalcFormula CompileFormula( IUltraCalcReference baseReference, string formula );
	
        /// <summary>
        /// Called by a typical owner object (such as <b>UltraCalcControlBase</b> to compile a formula.
        /// <para>A common use situation occurs when an <b>UltraCalcControlBase</b> object owns a CalcManager object. In this case, <b>UltraCalcControlBase</b> object constructs the
        /// <b>IUltraCalcFormula</b> object via calling the CompileFormula method, resolving it against an appropriate <b>IUltraCalcReference</b> object, and then finally the
        /// <b>IUltraCalcManager</b> is informed about the formula by calling AddFormula.</para>
        /// </summary>
        /// <param name="baseReference">The reference of the owner object. Can be null.</param>
        /// <param name="formula">The formula string. Can be null.</param>
        /// <param name="suppressSyntaxErrorEvent">True if you want to suppress raising of CalcEngineSyntaxError event</param>
        IUltraCalcFormula CompileFormula( IUltraCalcReference baseReference, string formula, bool suppressSyntaxErrorEvent );

		/// <summary>
		/// Adds a formula to the IUltraCalcManager object it serves.
		/// </summary>
		/// <param name="formula">The Formula object to add.</param>
		void AddFormula( IUltraCalcFormula formula );
	
		/// <summary>
		/// Removes an IUltraCalcFormula object from the IUltraCalcManager object.
		/// </summary>
		/// <param name="formula">Formula object to remove.</param>
		void RemoveFormula( IUltraCalcFormula formula );

		/// <summary>
		/// Notifies the <b>IUltraCalcManager</b> that the value of the specified <b>IUltraCalcReference</b> has changed.
		/// </summary>
		/// <param name="reference"></param>
		void NotifyValueChanged( IUltraCalcReference reference );
	
		/// <summary>
		/// Removes a reference object from the CalcEngine manager.
		/// </summary>
		/// <param name="reference">The IUltraCalcReference to remove.</param>
		void RemoveReference( IUltraCalcReference reference );
		
		/// <summary>        
		/// Removes a row collection reference object from the CalcEngine manager.
		/// </summary>
		/// <param name="reference">The IUltraCalcReference to add.</param>
		void RemoveRowReference( IUltraCalcReference reference );
		
		/// <summary>        
		/// Adds a calculation reference object to the manager.
		/// </summary>
		/// <param name="reference">The IUltraCalcReference to add.</param>
		void AddReference ( IUltraCalcReference reference );
		
		/// <summary>        
		/// Adds a row collection reference object to the manager.
		/// </summary>
		/// <param name="reference">The IUltraCalcReference to add.</param>
		void AddRowReference( IUltraCalcReference reference );
	
		/// <summary>
		/// Notifies the <b>IUltraCalcManager</b> that the specified row collection has been sorted.
		/// </summary>
		/// <param name="reference">The root IUltraCalcReference for the collection that has been sorted</param>
		void RowsCollectionReferenceSorted( IUltraCalcReference reference );
			
		/// <summary>
		/// Notifies the <b>IUltraCalcManager</b> that the specified row collection has been resynched.
		/// </summary>
		/// <param name="reference">The root IUltraCalcReference for the collection that has been resynced</param>
		void RowsCollectionReferenceResynched( IUltraCalcReference reference );

		/// <summary>
		/// Notifies the <b>IUltraCalcManager</b> that the specified row collection has had a visibility change.
		/// </summary>
		/// <param name="reference">The root IUltraCalcReference for the collection that has been reynced</param>
		void RowsCollectionVisibilityChanged( IUltraCalcReference reference );

		/// <summary>
		/// Gets the IUltraCalcReference, if any object
		/// </summary>
		/// <param name="name">The reference name.</param>
		IUltraCalcReference GetReference ( string name );
	    
		/// <summary>
		/// Adds a participant to the CalcEngine manager.
		/// </summary>
		/// <param name="participant">The participant to add.</param>
		void AddParticipant( IUltraCalcParticipant participant );
	
		/// <summary>
		/// Removes a participant from the CalcEngine manager's collection.
		/// </summary>
		/// <param name="participant">The participant to remove.</param>
		void RemoveParticipant( IUltraCalcParticipant participant );

		/// <summary>
		/// Provides a way for objects, such as the UltraCalcManager and other objects that initiate calculations, to raise the
		/// UltraCalcEngine error event.
		/// </summary>
		/// <param name="reference">The reference object that a formula calculation error occured on.</param>
		/// <param name="errorValue">The value returned by the calculation on error.</param>
		/// <param name="calcErrorValue">The calculation error to return to the application.</param>
		/// <param name="errorIcon">Tbe icon associated with the error, if any is returned to the application.</param>
        /// <returns><see cref="FormulaCalculationErrorEventArgs"/> object with the result.</returns>
		FormulaCalculationErrorEventArgs RaiseFormulaError( 
			IUltraCalcReference reference, 
			Object errorValue, 
			UltraCalcErrorValue calcErrorValue, 
			System.Drawing.Icon errorIcon
		);

		/// <summary>
		/// Occurs after UltraCalcManager performs final calculation of a dirty reference.
		/// </summary>
		event UltraCalcReferenceEventHandler CalcEngineDirtyValue;

        /// <summary>
		/// Occurs after UltraCalcManager recalculates the value of a reference, even if it is
        /// not dirty.
		/// </summary>
		event UltraCalcReferenceEventHandler CalcEngineRecalcValue;

        /// <summary>
		/// Called by an object that needs to perform an operation on the UltraCalcManager object
		/// that involves locking the spin and having exclusive access to all of the UltraCalcManager collections.
		/// </summary>
        /// <param name="action">The <see cref="UltraCalcAction"/> to perform.</param>
        /// <param name="data">Additional data associated to the action (if required).</param>
        /// <returns>A result Object</returns>
        object PerformAction(UltraCalcAction action, object data);
        
        /// <summary>
		/// Called by an object that wants the event queue processed before control is returned to it.
		/// </summary>
		void ProcessEventQueue();
	}
    #endregion	//IUltraCalcManager
}
