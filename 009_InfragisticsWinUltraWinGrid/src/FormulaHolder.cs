using System;
using Infragistics.Shared;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	#region FormulaHolder Class

	/// <summary>
	/// Holds the formula of a column or a summary and puts its calc reference into the calc
	/// manager's network and takes it out again.
	/// </summary>
	internal class FormulaHolder
	{
		#region Member Variables

		private UltraGridColumn column;
		private SummarySettings summary;
		private string formula;
		private bool inCalcNetwork;

		#endregion // Member Variables

		#region Constructor

		internal FormulaHolder( UltraGridColumn column )
		{
			this.column = column;
		}

		internal FormulaHolder( SummarySettings summary )
		{
			this.summary = summary;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// The calc reference of the column or summary.
		/// </summary>
		internal FormulaRefBase CalcReference
		{
			get { return null != this.column ? (FormulaRefBase)this.column.CalcReference : (FormulaRefBase)this.summary.CalcReference; }
		}

		/// <summary>
		/// The formula string; a change is registered with the calc manager at once while the reference is in the network.
		/// </summary>
		internal string Formula
		{
			get { return this.formula; }
			set
			{
				if ( this.formula == value )
					return;

				this.formula = value;

				if ( this.inCalcNetwork )
					this.CalcReference.RegisterFormula( this.formula );
			}
		}

		/// <summary>
		/// The name formulas use for the column or summary: its key.
		/// </summary>
		internal string ReferenceName
		{
			get { return null != this.column ? this.column.Key : this.summary.Key; }
		}

		internal string NormalizedCalcReferenceName
		{
			get { return this.CalcReference.NormalizedAbsoluteName; }
		}

		/// <summary>
		/// True when there is a formula and a calc manager that evaluates it.
		/// </summary>
		internal bool HasActiveFormula
		{
			get { return !string.IsNullOrEmpty( this.formula ) && null != this.CalcReference.CalcManager; }
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Adds the reference to the calc manager and registers the formula.
		/// </summary>
		internal void AddReferenceToCalcNetwork( )
		{
			FormulaRefBase reference = this.CalcReference;
			IUltraCalcManager calcManager = reference.CalcManager;
			if ( null == calcManager || reference.IsDisposedReference )
				return;

			calcManager.AddReference( reference );
			this.inCalcNetwork = true;

			reference.RegisterFormula( this.formula );
		}

		/// <summary>
		/// Removes the formula and the reference from the calc manager.
		/// </summary>
		internal void RemoveReferenceFromCalcNetwork( )
		{
			if ( !this.inCalcNetwork )
				return;

			this.inCalcNetwork = false;

			FormulaRefBase reference = this.CalcReference;
			IUltraCalcManager calcManager = reference.CalcManager;
			if ( null == calcManager )
				return;

			reference.RegisterFormula( null );
			calcManager.RemoveReference( reference );
		}

		#endregion // Methods
	}

	#endregion // FormulaHolder Class
}
