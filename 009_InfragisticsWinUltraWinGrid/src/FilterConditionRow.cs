using System;
using Infragistics.Win.Misc;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Used as a source object for grid in custom dialog
	/// </summary>
	internal class FilterConditionRow
	{
		private object compOperator;
		private object compOperand;

		internal FilterConditionRow()
		{
		}

		/// <summary>
		/// Gets/Sets the Comparison Operator
		/// </summary>
		public object Operator 
		{ 
			// Null reads back as DBNull.Value so the data grid shows an empty cell.
			get
			{
				if ( null == compOperator )
					return DBNull.Value;
				return compOperator;
			}
			set
			{
				compOperator = value;
				if ( null != compOperator &&
					!( compOperator is FilterComparisionOperator ) )
				{
					try
					{
						// Values that are not already the enum, such as text from the grid, are
						// parsed by name; if parsing fails the raw value is kept.
						compOperator = (FilterComparisionOperator)System.Enum.Parse( typeof(FilterComparisionOperator),
							compOperator.ToString() );
					}
					catch ( Exception ) {}
				}
			}
		}

		/// <summary>
		/// Gets/Sets the Comparison Operand
		/// </summary>
		public object Operand 
		{ 
			get
			{
				if ( null == compOperand )
					return DBNull.Value;
				return compOperand;
			}
			set
			{
				compOperand = value;
				// A column operand is wrapped so it compares as a column reference, not as a plain
				// value.
				if ( compOperand is UltraGridColumn )
					compOperand = new ColumnValueListDataValue( (UltraGridColumn)compOperand );
			}
		}
	}
}
