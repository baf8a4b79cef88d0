namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Event Args class for BeforeCalculateImmediate.
    /// </summary>
	public class OnCalculateImmediateEventArgs : CancelEventArgs
	{
		/// <summary>
		/// Values are kept as text; the Decimal properties convert on demand.
		/// </summary>
		private string currentValue;
		private string operation;


		#region Constructor

		/// <summary>
		/// Constructor. Initializes a new instance of the OnCalculateImmediateEventArgs class.
		/// </summary>
		/// <param name="currentValue">The current value</param>
		/// <param name="operation">The current operation</param>
		public OnCalculateImmediateEventArgs( string currentValue, string operation ) : base()
		{
			this.currentValue = currentValue;
			this.operation = operation;
		}
		#endregion //Constructor

		#region CurrentValue
		/// <summary>
		/// The value of the edit area.
		/// </summary>
		public string CurrentValue
		{
			get { return this.currentValue; }
			set { this.currentValue = value; }
		}
		#endregion // CurrentValue

		#region CurrentValueDecimal
		/// <summary>
		/// The decimal value of the edit area.
		/// </summary>
		public decimal CurrentValueDecimal
		{
			get 
			{
				try
				{
					// Parses with the current culture; null or non-numeric text ends in the
					// generic exception below, with the original parse error discarded.
					return Decimal.Parse(this.currentValue );
				}
				catch 
				{
					throw new Exception ( Infragistics.Shared.SR.GetString("LE_V2_Exception_11") );
				}
			}

			// Stores the decimal's current-culture text, so reading it back parses the same value.
			set { this.currentValue = value.ToString(); }
		}
		#endregion // CurrentValueDecimal

		#region Operation
		/// <summary>
		/// The current operation
		/// </summary>
		public string Operation
		{
			get { return this.operation; }
			set { this.operation = value; }
		}
		#endregion //Operation
	}
}
