using System;
using Infragistics.Shared;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{	
	/// <summary>
	/// Reference object for a SummaryValue object.  The SummaryValue object is the
	/// visual summary object that displayed in the row (in a band or group-by row).
	/// A SummaryValue wraps a SummarySettings object, which determines which
	/// formula should be used to calculate the actual summary value.  The SummaryValue
	/// actually holds on to the value of the formula.
	/// </summary>
	internal class SummaryValueReference : FormulaTargetRefBase
	{
		private SummaryValue	summaryValue;

		/// <summary>
		/// Internal constructor.  Should only be called by SummaryValue.
		/// </summary>
		/// <param name="summaryValue">SummaryValue that this references</param>
		internal SummaryValueReference(SummaryValue summaryValue) : base(summaryValue.Layout, summaryValue.Band.CalcReference.GetSummarySettingsReference( summaryValue ), summaryValue )
		{
			this.summaryValue = summaryValue;
		}

		/// <summary>
		/// This reference's SummaryValue.  May be null.
		/// </summary>
		internal SummaryValue	SummaryValue
		{
			get
			{
				return this.summaryValue;
			}
		}

		internal override int ParserInstanceVersion
		{
			get
			{
				RowsCollection rows = this.SummaryValue.ParentRows;
				return null != rows ? rows.CalcReference.ParserInstanceVersion : 0;
			}
		}

		#region Public Methods and Properties

		/// <summary>
		/// Overridden <see cref="IUltraCalcReference.IsDataReference"/> property.
		/// </summary>
		public override bool IsDataReference
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Overridden <see cref="IUltraCalcReference.ElementName"/> property.
		/// </summary>
		public override string ElementName
		{
			get
			{
				// just return the element name for the settings reference
				return this.SummaryValue.SummarySettings.CalcReference.ElementName;
			}

		}

		/// <summary>
		/// Overridden <see cref="IUltraCalcReference.BaseParent"/> property.
		/// </summary>
		public override Infragistics.Win.CalcEngine.RefBase BaseParent
		{
			get
			{
				// If we delegate to the RowsCollectionReference then we may
				// also end up delegating to the settings ref if it has an external
				// setting. We need to lookup the band reference directly in that case.
				//
				return RefUtils.GetRowsReference( this.SummaryValue.ParentRows );
			}
		}

		/// <summary>
		/// Overridden <see cref="IUltraCalcReference.FindItem(string)"/> method.
		/// </summary>
		public override Infragistics.Win.CalcEngine.IUltraCalcReference FindItem(string name)
		{
			return RefUtils.GetNestedColumnReference( this.SummaryValue.ParentRows, name );
		}

		public override Infragistics.Win.CalcEngine.IUltraCalcReference FindSummaryItem(string name)
		{
			return RefUtils.GetSummaryValueReference( this.SummaryValue.ParentRows, name );
		}

		/// <summary>
		/// Overridden <see cref="IUltraCalcReference.FindItem(string, string)"/> method.
		/// </summary>
		public override Infragistics.Win.CalcEngine.IUltraCalcReference FindItem(string name, string index)
		{
			IUltraCalcReference cellCollection = RefUtils.GetNestedColumnReference( this.SummaryValue.ParentRows, name );
			// Anything other than a nested column reference, including null or an error, is
			// returned as it is.
			if (! (cellCollection is NestedColumnReference) )
				return cellCollection;

			return ((NestedColumnReference) cellCollection).FindItem( name, index );
		}

		/// <summary>
		/// Overridden <see cref="IUltraCalcReference.FindItem(string, int, bool)"/> method.
		/// </summary>
		public override Infragistics.Win.CalcEngine.IUltraCalcReference FindItem(string name, int index, bool isRelative)
		{
			IUltraCalcReference cellCollection = RefUtils.GetNestedColumnReference( this.SummaryValue.ParentRows, name );
			if (! (cellCollection is NestedColumnReference) )
				return cellCollection;

			return ((NestedColumnReference) cellCollection).FindItem( name, index, isRelative );
		}

		/// <summary>
		/// Overridden <see cref="IUltraCalcReference.FindAll(string)"/> method.
		/// </summary>
		public override Infragistics.Win.CalcEngine.IUltraCalcReference FindAll(string name)
		{
			// For a summary, all items and a single named item resolve to the same column
			// reference over the parent rows.
			return FindItem( name );
		}

		/// <summary>
		/// Overridden <see cref="IUltraCalcReference.IsDisposedReference"/> property.
		/// </summary>
		public override bool IsDisposedReference
		{
			get
			{
				// If the parent was disposed, then we are really disposed as well for
				// some items.
				//
				return this.summaryValue == null || !this.summaryValue.IsStillValid || summaryValue.ParentRows.CalcReference.IsDisposedReference ;
			}
		}

		/// <summary>
		/// Overridden <see cref="IUltraCalcReference.Value"/> property.
		/// </summary>
		public override Infragistics.Win.CalcEngine.UltraCalcValue Value
		{
			set
			{
				// if this is a dummy formula then don't set it anywhere
				//
				if ( this.ContainingFormulaRef.dummyFormula )
					return;

				object oldValue = this.summaryValue.Value;
				base.Value = value;
				// The new value is read back from the summary value rather than taken from the
				// calc result, so listeners get whatever the summary reports.
				object newValue = this.summaryValue.Value;

				if ( !this.IsDisposedReference )
					this.summaryValue.OnSummaryValueChanged( oldValue, newValue );
			}

			get
			{
				// A dummy formula always reads the summary value's own value and ignores any
				// stored result.
				if ( false == this.ContainingFormulaRef.dummyFormula )
				{
					Infragistics.Win.CalcEngine.UltraCalcValue result = base.Value;
					if( result != null && this.HasFormula )
					{			
						return result;
					}

					return RefUtils.GetCalcValue( this.SummaryValue.Value, this );
				}
				else
					return RefUtils.GetCalcValue( this.SummaryValue.Value, this );
			}
		}

		#endregion //Public Methods and Properties		

		internal override void InvalidateUIElement()
		{
			if ( this.SummaryValue != null )
				this.SummaryValue.InvalidateItemAllRegions();
		}

		/// <summary>
		/// This method allows a bound value or expression in the grid to reference objects
		/// in the calc manager that don't have a 1 to 1 mapping with the visual items.
		/// </summary>
		/// <param name="reference">The reference to resolve</param>
		/// <param name="referenceType">The type of reference</param>
		/// <returns>A reference object</returns>
		public override Infragistics.Win.CalcEngine.IUltraCalcReference ResolveReference( Infragistics.Win.CalcEngine.IUltraCalcReference reference, ResolveReferenceType referenceType )
		{
			// Only calc-engine references can be resolved against the rows; anything else passes
			// through.
			if ( !(reference is RefBase ) )
				return reference;

			RowsCollectionReference rootRef = RefUtils.GetRowsReference( this.SummaryValue.ParentRows );

			IUltraCalcReference referenceResult = rootRef.ResolveReference( reference, referenceType );

			NestedColumnReference ncolRes = referenceResult as NestedColumnReference;

			// The NestedColumnReference targets the rows that were used to
			// resolve the link so we need to create the referencing one if it doesn't 
			// target what we expect it to.
			// If the rowsParameter is null it means that it was resolved by going
			// through the local rows collection which should only happen when the
			// referenceName was "." which means the Rows property which should not 
			// happen here. If they are different, then we found the reference we got via
			// the 'rowsParameter'. In this scenario, we should then create the related
			// colunm reference so that it points to the expected band/rows data.
			//
			if ( null != ncolRes && null != ncolRes.rowsParameter &&
					ncolRes.rowsParameter != ncolRes.Rows )
				return new NestedColumnReference( ncolRes.rowsParameter, ncolRes.Column, true );

			return referenceResult;
		}

		public override int GetHashCode()
		{
			return this.summaryValue.GetHashCode ();
		}

		public override bool Equals(object obj)
		{
			if (obj is RefUnAnchored)
				return obj.Equals( this );

			SummaryValueReference valueRef = obj as SummaryValueReference;
			return valueRef != null && this.summaryValue == valueRef.summaryValue;
		}
	}
}
