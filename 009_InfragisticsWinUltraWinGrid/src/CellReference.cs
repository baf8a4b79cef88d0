using System;
using Infragistics.Shared;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Reference object that represents a cell in the grid.
	/// </summary>
	internal class CellReference : FormulaTargetRefBase
	{
		#region Constructor
		
		
		internal CellReference(UltraGridCell cell) : base(cell.Layout, cell.Column.CalcReference, cell)
		{
			this.cell = cell;
		}
		#endregion //Constructor
		#region Private (and Internal) Members

		private UltraGridCell cell;

		internal bool inValueSet;


		internal override int ParserInstanceVersion
		{
			get
			{
				RowsCollection rows = this.Cell.Row.ParentCollection;
				// A row without a parent collection reports version 0.
				return null != rows ? rows.CalcReference.ParserInstanceVersion : 0;
			}
		}
		#endregion //Private (and Internal) Members
		#region Internal Properties

		/// <summary>
		/// The cell for this reference.
		/// Allows UltraGrid to access the expected object, instead
		/// of doing a CalcReference cast.
		/// </summary>
		internal UltraGridCell Cell
		{
			get{ return this.cell; }
		}

		internal override UltraGridColumn ColumnContext 
		{ 
			get { return this.Cell.Column; }
		}

		#endregion Internal Properties
		#region Public Properties

		
		public override bool IsDataReference
		{
			get	{ return true; }
		}

		/// <summary>
		/// Get the backing name for this reference, which is the
		/// reference name of the cell's column.
		/// </summary>
		public override string ElementName 
		{ 
			get { return this.Cell.Column.FormulaHolder.ReferenceName; }
		}

		/// <summary>
		/// Returns the RowReference for the row this cell is attached to (or null).
		/// </summary>
		public override Infragistics.Win.CalcEngine.RefBase BaseParent
		{
			get
			{
				return RefUtils.GetRowReference( this.Cell.Row );
			}
		}
		
		


		public override Infragistics.Win.CalcEngine.IUltraCalcReference FindItem(string name)
		{
			return this.BaseParent.FindItem(name);
		}
		public override Infragistics.Win.CalcEngine.IUltraCalcReference FindAll(string name)
		{
			return this.BaseParent.FindAll(name);
		}
		public override Infragistics.Win.CalcEngine.IUltraCalcReference FindSummaryItem(string name)
		{
			return this.BaseParent.FindSummaryItem(name);
		}
		public override Infragistics.Win.CalcEngine.IUltraCalcReference FindItem(string name, string index)
		{
			return this.BaseParent.FindItem(name, index);
		}
		public override Infragistics.Win.CalcEngine.IUltraCalcReference FindItem(string name, int index, bool isRelative)
		{
			return this.BaseParent.FindItem(name, index, isRelative);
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
			// first check with our parent because it knows how to locate group-by columns that we don't
			IUltraCalcReference cal = this.Cell.Row.CalcReference.ResolveReferenceHelper( reference, referenceType, this.Cell );

			if ( null != cal )
				return cal;

			// otherwise pass it through, after first attempting resolving at our level
			return base.ResolveReference( reference, referenceType );
		}

		public override bool IsDisposedReference
		{
			// Any missing or invalidated cell, row or column makes the reference count as
			// disposed, so the engine drops it instead of touching a dead object.
			get { return cell == null || cell.Disposed || cell.Row == null || cell.Column == null || !cell.Column.IsStillValid || cell.Row.Disposed || !cell.Row.IsStillValid ; }
		}

		public override int GetHashCode()
		{
			return cell.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			if (obj is RefUnAnchored)
				return obj.Equals( this );

			CellReference cellRef = obj as CellReference;
			return cellRef != null && cell == cellRef.cell;
		}

		/// <summary>
		/// Overridden <see cref="IUltraCalcReference.Value"/> property.
		/// </summary>
		public override Infragistics.Win.CalcEngine.UltraCalcValue Value
		{
			get
			{
				// if we have a formula then use the base which will use the formulaEvaluationResult
				//
				Infragistics.Win.CalcEngine.UltraCalcValue result = base.Value;
				// A cell with a formula reports the stored result; otherwise, or before any result
				// exists, the live cell value is converted.
				if (result != null && HasFormula)
				{			
					return result;
				}

				Infragistics.Win.CalcEngine.UltraCalcValue calcval = RefUtils.GetCalcValue( this.Cell.Value, this );

				return calcval;
			}

			set
			{
				Infragistics.Win.CalcEngine.UltraCalcValue prevValue = base.Value;
				// The result is stored before the cell is written, so a failed write can still
				// fall back to the stored value.
				base.Value = value;

				// A disposed cell keeps the stored result but gets no write.
				if (this.Cell.Disposed)
					return;

				bool useError;
				object cellValue = RefUtils.GetValueFormCalcValue( value, this.Cell.Column.FormatInfo, out useError, this );

				// If this is BOUND then setting the value to a cell would cause a Push
				// which would cause a call back into the cell via the OnCellChanged
				// notification. Because the result of our formula shouldn't change
				// for binding (e.g. we're not actually setting the value of a summary)
				// we don't want to call the OnSummaryValueChanged notification
				// so save the current state and set it to true
				//
				bool isInSet = this.inValueSet;

				RowReference rRef = (RowReference)this.Cell.Row.CalcReference;

				Boolean wasInCellReferenceValueSet = rRef.inCellReferenceValueSet;
				// These flags are raised during the write so change notifications caused by the
				// cell update can tell they come from a formula result and skip feeding it back.
				rRef.inCellReferenceValueSet = true ;

				this.inValueSet = true;

				try 
				{
					// Use the calcManagers error fallback there.
					//
					if ( useError )
					{
						// An error result writes the value from the error event if one was given,
						// otherwise the column's formula error value.
						cellValue = null != this.formulaCalculatiorErrorStoreValue ? this.formulaCalculatiorErrorStoreValue : this.Cell.Column.FormulaErrorValueResolved;
					}
	
					// The value should be coerced on a set. Check to see if the value can be converted.
					//
					UltraGridCell cell = this.Cell;
					UltraGridColumn column = cell.Column;
					// Values that don't match the column type are converted first; if conversion
					// yields null, the unconverted value is still tried.
					if ( null != cellValue && System.DBNull.Value != cellValue && false == GridUtils.IsObjectOfType( cellValue, column.DataType ) )
					{
						object coercedValue = column.ConvertValueToDataType( cellValue );
						if ( null != coercedValue )
							cellValue = coercedValue;
					}

					// Note: When you set the value of a cell within a bound formula, the 
					// result of the formula comes from the value of the cell. Therefore,
					// it is desirable that the value of the cell is the result of the formula,
					// rather than some error value or other value that the user told us to
					// use when setting the cell to the result of whatever the formula is.
					//
					try
					{
						cell.SetValueInternal(cellValue, true, true);
					}
					catch (System.Exception ex)
					{
						UltraGrid grid = cell.Layout.Grid as UltraGrid;

						if (grid != null)
						{
							CellDataErrorEventArgs args = new CellDataErrorEventArgs(true);
							grid.FireEvent(GridEventIds.CellDataError, args);

							if ( args.RaiseErrorEvent == true )
							{
								DataErrorInfo info = new DataErrorInfo( 
									ex, 
									cellValue, cell.Row, 
									cell,
									DataErrorSource.CellUpdate,
									Shared.SR.GetString("DataErrorCellUpdateUnableToUpdateValue", 
									ex != null ? ex.Message : "") );
								grid.InternalHandleDataError(info, true);
							}

							// Restore the original cell value if desired, otherwise
							// provide a formula error.
							//
							base.Value = args.RestoreOriginalValue 
								? prevValue
								: new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Value, Shared.SR.GetString("DataErrorCalculatedValueDoesntMatchDataType")));
						}
					}
				}
				finally
				{
					// Restore the state.
					//
					this.inValueSet = isInSet;
					
					// Flags are restored rather than cleared so nested writes keep the outer
					// caller's state.
					rRef.inCellReferenceValueSet = wasInCellReferenceValueSet;
				}

			} // End set

		} // End Value

		#endregion //Public Properties

		#region Internal Methods
		// Invalidates only the elements of the cell rather than the whole row.
		//
		internal override void InvalidateUIElement()
		{
			if ( this.Cell != null )
				this.Cell.InvalidateItemAllRegions();
		}

		#endregion Internal Methods
	}
}
