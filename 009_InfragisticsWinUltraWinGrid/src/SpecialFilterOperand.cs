namespace Infragistics.Win.UltraWinGrid
{
	using System;
	using System.Collections.Generic;

	#region SpecialFilterOperand

	/// <summary>
	/// A compare value of a <see cref="FilterCondition"/> that decides for itself whether a cell
	/// value matches, in place of comparing the value with a constant.
	/// </summary>
	/// <seealso cref="FilterCondition.SpecialOperand"/>
	/// <seealso cref="SpecialFilterOperands"/>
	[Serializable( )]
	public abstract class SpecialFilterOperand
	{
		private string name;

		/// <summary>
		/// Creates an operand with the name it is registered and persisted under.
		/// </summary>
		protected SpecialFilterOperand( string name )
		{
			if ( string.IsNullOrEmpty( name ) )
				throw new ArgumentNullException( "name" );

			this.name = name;
		}

		/// <summary>
		/// Returns the name of the operand.
		/// </summary>
		public string Name
		{
			get { return this.name; }
		}

		/// <summary>
		/// Returns whether the cell value matches the operand under the comparison operator.
		/// </summary>
		public abstract bool Match( FilterComparisionOperator comparisonOperator, object value );

		/// <summary>
		/// Returns whether the operand can judge values of the data type; a cell value of
		/// another type fails the condition.
		/// </summary>
		public abstract bool SupportsDataType( Type dataType );

		/// <summary>
		/// Returns the name of the operand.
		/// </summary>
		public override string ToString( )
		{
			return this.name;
		}
	}

	#endregion SpecialFilterOperand

	#region DateOperand

	/// <summary>
	/// A special operand for dates: Equals matches a date from the start of its span up to, not
	/// including, its end; the ordering operators compare with that span.
	/// </summary>
	[Serializable( )]
	public class DateOperand : SpecialFilterOperand
	{
		private DateTime start;
		private DateTime end;

		/// <summary>
		/// Creates a date operand for the span from start up to end.
		/// </summary>
		public DateOperand( string name, DateTime start, DateTime end ) : base( name )
		{
			if ( end < start )
				throw new ArgumentOutOfRangeException( "end" );

			this.start = start;
			this.end = end;
		}

		/// <summary>
		/// Returns whether the date value matches the span under the comparison operator.
		/// Values that are not dates never match.
		/// </summary>
		public override bool Match( FilterComparisionOperator comparisonOperator, object value )
		{
			if ( !( value is DateTime ) )
				return false;

			DateTime date = (DateTime)value;
			bool inSpan = date >= this.start && date < this.end;

			switch ( comparisonOperator )
			{
				case FilterComparisionOperator.Equals:
					return inSpan;
				case FilterComparisionOperator.NotEquals:
					return !inSpan;
				case FilterComparisionOperator.LessThan:
					return date < this.start;
				case FilterComparisionOperator.LessThanOrEqualTo:
					return date < this.end;
				case FilterComparisionOperator.GreaterThan:
					return date >= this.end;
				case FilterComparisionOperator.GreaterThanOrEqualTo:
					return date >= this.start;
			}

			return false;
		}

		/// <summary>
		/// Returns whether the type is DateTime or a nullable DateTime.
		/// </summary>
		public override bool SupportsDataType( Type dataType )
		{
			return typeof( DateTime ) == dataType || typeof( DateTime? ) == dataType;
		}
	}

	#endregion DateOperand

	#region SpecialFilterOperands

	/// <summary>
	/// The special operands known by name, so a filter condition persisted with an operand's
	/// name gets the operand back when it is loaded.
	/// </summary>
	public static class SpecialFilterOperands
	{
		private static Dictionary<string, SpecialFilterOperand> registeredOperands =
			new Dictionary<string, SpecialFilterOperand>( StringComparer.OrdinalIgnoreCase );

		/// <summary>
		/// Registers the operand under its name, in place of one registered under that name before.
		/// </summary>
		public static void Register( SpecialFilterOperand operand )
		{
			if ( null == operand )
				throw new ArgumentNullException( "operand" );

			lock ( registeredOperands )
				registeredOperands[operand.Name] = operand;
		}

		/// <summary>
		/// Returns the operand registered under the name, or null when there is none.
		/// </summary>
		public static SpecialFilterOperand GetRegisteredOperand( string name )
		{
			if ( null == name )
				return null;

			SpecialFilterOperand operand;
			lock ( registeredOperands )
				return registeredOperands.TryGetValue( name, out operand ) ? operand : null;
		}
	}

	#endregion SpecialFilterOperands
}
