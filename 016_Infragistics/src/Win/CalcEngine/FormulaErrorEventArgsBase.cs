using System;

namespace Infragistics.Win.CalcEngine
{
	#region FormulaErrorEventArgsBase Class

	/// <summary>
	/// Provides information for the <see cref="CalcManager.ErrorValueDisplay"/> event.
	/// </summary>
	public abstract class FormulaErrorEventArgsBase : EventArgs
	{
		#region Private Members

		private object context;

		private string errorDisplayText;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="context">The source object that the error is associated with.</param>
		/// <param name="errorDisplayText">The display text for the error.</param>
		protected FormulaErrorEventArgsBase( object context, string errorDisplayText )
		{
			// The context is fixed when the object is built. Only the display text can be changed
			// by handlers.
			this.context = context;
			this.errorDisplayText = errorDisplayText;
		}

		#endregion Constructor

		#region Public Properties ...

		#region Context

		/// <summary>
		/// Returns the object containing the formula.
		/// </summary>
		public object Context
		{
			get { return this.context; }
		}

		#endregion Context

		#region ErrorDisplayText

		/// <summary>
		/// Gets/sets the error text that should be displayed.
		/// </summary>
		public string ErrorDisplayText
		{
			get { return this.errorDisplayText; }
			set { this.errorDisplayText = value; }
		}

		#endregion ErrorDisplayText

		#endregion Public Properties
	}

	#endregion FormulaErrorEventArgsBase Class
}
