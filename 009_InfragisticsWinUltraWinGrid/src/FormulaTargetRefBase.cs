/*
 * Holds the evaluated formula result for one formula target, such as the CellReference and
 * SummaryValueReference subclasses, while the compiled formula lives on a shared containing
 * FormulaRefBase. Formula and syntax error state are read through that container. Setting Value
 * stores the result and records the container's valueDirtyCounter, so IsValueDirty turns true
 * again once the container's counter moves past it. RecalcVisible tracks the container's
 * visibleCounter the same way. An error result raises the calc manager's formula error event and
 * keeps the substitute store value and display text it returns.
 */
using System;
using Infragistics.Shared;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Base class for references for things that hold FormulaRefBase, specifically Cell and SummaryValue. The FormulaRefBase provides 
	/// most of their resolution logic (their parent band/row etc.) but forwards the values here.
	/// </summary>
	internal abstract class FormulaTargetRefBase : UltraGridRefBase
	{
		#region Private/Internal members

		protected Infragistics.Win.CalcEngine.UltraCalcValue	formulaEvaluationResult;
		private FormulaRefBase containingFormulaRef;


		/// <summary>
		/// Starting at -1 means any container counter of 0 or more reads as dirty until Value is
		/// first set.
		/// </summary>
		internal int verifiedValueDirtyCounter = -1;
		internal int verifiedRecalcVisibleVersion = -1;

		#region added for supporting 'OnCalcError'

	
		internal string	formulaCalculationErrorDisplayText;


		internal object	formulaCalculatiorErrorStoreValue;
		#endregion // added for supporting 'OnCalcError'
		#endregion //Private/Internal members

		#region Constructor
		protected FormulaTargetRefBase(UltraGridLayout layout, FormulaRefBase containingFormulaRef, object context) : base(layout, context)
		{
			// Required because Formula, IsValueDirty and RecalcVisible all dereference the
			// container.
			if ( containingFormulaRef == null )
			{
				throw new ArgumentNullException( "containingFormulaRef" );
			}

			this.containingFormulaRef = containingFormulaRef;
			// Going through the property records the container's current visibleCounter as already
			// verified.
			this.RecalcVisible = true;	
		}

		#endregion Constructor

		#region Private/Internal Properties

		internal FormulaRefBase ContainingFormulaRef
		{
			get { return this.containingFormulaRef; }
		}
		internal Infragistics.Win.CalcEngine.UltraCalcValue FormulaEvaluationResult
		{
			get { return this.formulaEvaluationResult; }
		}

		internal bool HasFormulaSyntaxError
		{
			get { return this.containingFormulaRef.HasFormulaSyntaxError; }
		}

		internal string FormulaSyntaxError
		{
			get { return this.containingFormulaRef.FormulaSyntaxError; }
		}

		#endregion Private/Internal Properties

		#region Public Methods
		/// <summary>
		/// The formula of the containing formula reference.
		/// </summary>
		public override Infragistics.Win.CalcEngine.IUltraCalcFormula Formula
		{
			get
			{
				return this.containingFormulaRef.Formula;
			}
		}


		internal bool HasFormula
		{
			get
			{
				return this.Formula != null;
			}
		}

		/// <summary>
		/// For example, container counter 3 and verified 2 gives dirty; after a Value set copies 3,
		/// it is clean until the container increments again.
		/// </summary>
		internal bool IsValueDirty
		{
			get
			{
				// Need to check the value dirty flag both on our ref and the FormulaRefBase parent.
				return ( this.verifiedValueDirtyCounter < this.containingFormulaRef.valueDirtyCounter ) && this.HasFormula && this.Layout.IsDisplayLayout;
			}
		}

		/// <summary>
		/// Overridden <see cref="IUltraCalcReference.Value"/> property.
		/// </summary>
		public override Infragistics.Win.CalcEngine.UltraCalcValue Value
		{
			set
			{
				this.formulaEvaluationResult = value;

				this.verifiedValueDirtyCounter = this.containingFormulaRef.valueDirtyCounter;

				// Cleared on every set so error data from an earlier result doesn't outlive a
				// later non-error result.
				this.formulaCalculationErrorDisplayText = null;
				this.formulaCalculatiorErrorStoreValue = null;

				#region added for supporting 'OnFormulaError'

				if( value != null && value.IsError )
				{
					// The event args may be null, in which case both error fields stay null.
					Infragistics.Win.CalcEngine.FormulaCalculationErrorEventArgs e = 
						this.CalcManager.RaiseFormulaError( 
							this, 
							null,
							value.ToErrorValue(),
							null 
						);

					if ( e != null )
					{					
						this.formulaCalculatiorErrorStoreValue = e.ErrorValue;
						this.formulaCalculationErrorDisplayText = e.ErrorDisplayText;

						// An empty display text is stored as null, so null is the one value
						// meaning no text.
						if( "" == this.formulaCalculationErrorDisplayText )
							this.formulaCalculationErrorDisplayText = null;
					}


				}


				#endregion // added for supporting 'OnFormulaError'

				// Subclasses override this to repaint only their own elements, such as a single
				// cell.
				this.InvalidateUIElement();
			}

			get
			{
				return this.formulaEvaluationResult;
			}
		}

		public override bool RecalcVisible
		{
			get
			{
				// A container visibleCounter change since the last set forces true regardless of
				// the base flag.
				if (this.verifiedRecalcVisibleVersion != this.containingFormulaRef.visibleCounter)
					return true;
	
				return base.RecalcVisible;
			}			
			set
			{
				this.verifiedRecalcVisibleVersion = this.containingFormulaRef.visibleCounter;
				base.RecalcVisible = value;
			}
		}

		/// <summary>
		/// Copies only the result and error state, not the verified counters, so dirty checks on
		/// this target are unaffected.
		/// </summary>
		internal void InternalCopyValueFrom(FormulaTargetRefBase source)
		{
			this.formulaEvaluationResult = source.formulaEvaluationResult;
			this.formulaCalculationErrorDisplayText = source.formulaCalculationErrorDisplayText;
			this.formulaCalculatiorErrorStoreValue = source.formulaCalculatiorErrorStoreValue;
		}
		#endregion Public Methods			
	}
}
