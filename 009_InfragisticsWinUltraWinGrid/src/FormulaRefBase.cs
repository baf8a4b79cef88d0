using Infragistics.Shared;
using Infragistics.Win.CalcEngine;
using System.Text.RegularExpressions;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Base class for formula reference objects that are essentially formulas applied to bands and columns 
	/// (or more specifically to all cells in a column and all of the rows in a band).
	/// These references are the holders for each CellReference.
	/// </summary>
	internal abstract class FormulaRefBase : UltraGridRefBase
	{
		#region Private Members

		
		/// <summary>
		/// Compiled formula shared by every cell or summary value under this reference; null when
		/// no formula is registered or the calc manager is absent.
		/// </summary>
		private Infragistics.Win.CalcEngine.IUltraCalcFormula formula;
		/// <summary>
		/// Target references compare their own verified counter against this one, so raising it
		/// marks every dependent value dirty at once without touching each target.
		/// </summary>
		internal int valueDirtyCounter;
		/// <summary>
		/// Compared against each target's verified visible version; any mismatch makes the target
		/// report itself as needing recalculation while visible.
		/// </summary>
		internal int visibleCounter;

		private FormulaHolder formulaHolder;

		/// <summary>
		/// True only when a summary's empty formula was replaced by an implicit SUM over its source
		/// column; summary values then ignore calculated results.
		/// </summary>
		internal bool dummyFormula;

		

		
		#endregion //Private Members

		#region Constructor

		
		internal FormulaRefBase( UltraGridLayout layout, object context, FormulaHolder formulaHolder )
			: base( layout, context )
		{
			this.formulaHolder = formulaHolder;
		}
		
		#endregion //Constructor

		#region Internal Properties

		internal FormulaHolder FormulaHolder
		{
			get { return this.formulaHolder; }
		}

		internal bool HasFormulaSyntaxError
		{
			get { return null != this.Formula && this.Formula.HasSyntaxError; }
		}

		internal string FormulaSyntaxError
		{
			get
			{
				if ( !this.HasFormulaSyntaxError )
					return null;

				return this.Formula.SyntaxError;
			}
		}

		#endregion Internal Properties

		#region Internal Methods

		internal void EnsureFormulaRegistered( string formulaString )
		{
			// Skips recompiling when the same text is already registered, which avoids removing
			// and re-adding the formula and the recalculation that follows.
			if ( null != this.Formula && formulaString == this.Formula.FormulaString )
				return;
			this.RegisterFormula( formulaString );
		}


		internal void RegisterFormula( string newFormulaString )
		{	
			CalcEngine.IUltraCalcManager calcManager = this.CalcManager;
			if ( null != calcManager )
			{
				// remove the old formula
				//
				if ( null != this.formula )
				{
					// RemoveFormula might call RemoveFormulaHelper, so let's set it to null first
					IUltraCalcFormula f = this.formula;
					// The field is cleared before removal because removal can re-enter this
					// reference; clearing first keeps the old formula from being removed twice.
					this.formula = null;

					RefUtils.RemoveFormulaHelper( calcManager, f );
				}

				// if this is a summary then register it since summaries
				// don't overwrite the column collection method of re-registering
				// all formulas
				//
				SummarySettingsReference s = this as SummarySettingsReference;
				// Summaries register here themselves, while column formulas get re-registered by
				// their collection.
				if ( s != null )
				{
					// empty formula...
					// since we can no longer be sure that the settings are actually associated with
					// a column we should be able to have an empty formula and not have it be a dummy
					// formula.. 
					//
					s.dummyFormula = false;

					// if the reference is disposed then it doesn't really matter whether we have a valid one or not
					// because it won't be registered
					//
					if ( false == s.IsDisposedReference )
					{
						// An empty summary formula becomes "SUM( [name] )" over its source column,
						// so a summary on column "Price" computes "SUM( [Price] )". External
						// summaries and columns without a reference name keep no formula.
						if ( newFormulaString == null || newFormulaString.Length == 0 )  // empty formula...
						{
							UltraGridColumn c = s.Summary.SourceColumn;
							string columnName = c != null ? c.FormulaHolder.ReferenceName : null;
							if ( null != columnName && 0 < columnName.Length && !s.Summary.IsExternal )
							{
								string newFormulaStringLocal = "SUM( [" + columnName + "] )";
								s.dummyFormula = true;

								newFormulaString = newFormulaStringLocal;
							}
						}
					}
				}

				// A null or empty string leaves the reference with no formula, after the old one
				// has already been removed.
				if ( null != newFormulaString && newFormulaString.Length > 0 )
				{
					// External summaries never compile a formula, even the implicit SUM.
					if (s != null && s.Summary != null && s.Summary.IsExternal)
						return;
					
					this.formula = calcManager.CompileFormula( this, newFormulaString );
					// A formula with a syntax error stays assigned so its error text can be
					// reported, but it is not added to the calc manager.
					if (this.formula.HasSyntaxError == true)
						return;
					
					// register the new formula
					//
					RefUtils.AddFormulaHelper(calcManager, this.formula);
				}
			}
		}

		#endregion //Internal Methods

		#region Public Methods
		
		/// <summary>
		/// The compiled formula of this reference, or null.
		/// </summary>
		public override IUltraCalcFormula Formula
		{
			get
			{
				return this.formula;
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
		/// Create references that we don't already know about. This method needs to be able to create
		/// summary references for column summaries as well as group level summaries, both of which will be
		/// necessary when in read/write band layout mode.
		/// </summary>
		/// <param name="referenceName">The reference name for the reference to create</param>
		private Infragistics.Win.CalcEngine.RefBase CreateReferenceHelper( string referenceName )
		{
			// Only summary settings and column references are expected here; any other subclass
			// would fail this cast.
			UltraGridBand band = this is SummarySettingsReference ? ((SummarySettingsReference)this).Summary.Band : ((ColumnReference)this).Column.Band;
			// Accepts an optional run of "../" prefixes, a name with no slash or parenthesis, and
			// an optional "()" or "(*)". "Total()" names a summary and "Price(*)" names all cells
			// of a column.
			System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match( referenceName, @"^(\.\./)*([^\/\(]+)(\(\s*(\*?)\s*\))?$" );
								
			if ( null != m && m.Success )
			{
				string		columnName		= m.Groups[2].Value;
				// Empty parentheses mean a summary; a star inside them means the whole column. A
				// bare name matches the pattern but yields neither, so null is returned.
				bool		isSummaryRef	= ( 0 != m.Groups[3].Value.Length && 0 == m.Groups[4].Value.Length );
				bool		isColumnRef		= !isSummaryRef && ( "*" == m.Groups[4].Value );

				if ( isSummaryRef )
				{
					SummarySettings summary = RefUtils.GetSummarySettings( band, columnName );
					if( null != summary )
					{
						GroupLevelSummarySettingsReference glssr = this as GroupLevelSummarySettingsReference;
						// Group-level summaries resolve against their own group-by column so they
						// get the reference for that grouping level.
						if ( null == glssr )
							return RefUtils.GetSummarySettingsReference( summary );
						else
							return summary.Band.CalcReference.GetSummarySettingsReference( summary, glssr.GroupByColumn );
					}
				}
				else if ( isColumnRef )
				{
					UltraGridColumn column = RefUtils.GetColumn( band, columnName, false );
					if( null != column )
						return RefUtils.GetColumnReference( column );
				}
			}

			return null;
		}

		/// <summary>
		/// Create a reference with the specified name if it doesn't already exist.
		/// </summary>
		/// <param name="referenceName">The reference name to use when creating the reference.</param>
		/// <returns>A reference to a summary or column.</returns>
		public override Infragistics.Win.CalcEngine.IUltraCalcReference CreateReference( string referenceName )
		{
			// Get the reference as it was before. If the result is null (meaning no cached
			// reference up the parent chain) or an error then we check to see if a reference 
			// should be created based on the reference name
			IUltraCalcReference r = (this is GroupLevelSummarySettingsReference) ? ((GroupLevelSummarySettingsReference)this).Summary.CalcReference.CreateReference(referenceName) : base.CreateReference(referenceName);
			// A new reference is built only when the normal lookup found nothing or returned an
			// error; a valid cached reference is always returned unchanged.
			if ( r == null || r is UltraCalcReferenceError )
			{
				Infragistics.Win.CalcEngine.RefBase targetRef = this.CreateReferenceHelper( referenceName );				
				
				if ( null != targetRef )
				{
					Infragistics.Win.CalcEngine.RefUnAnchored unanchored = new Infragistics.Win.CalcEngine.RefUnAnchored( targetRef );
					// The unanchored wrapper keeps the original name as a relative reference, so
					// "../" prefixes are resolved against whatever context later evaluates it.
					unanchored.RelativeReference = new Infragistics.Win.CalcEngine.RefParser( referenceName );
					r = unanchored;
				}
			}

			return r;
		}
		
		
		#endregion //Public Methods
	}
}
