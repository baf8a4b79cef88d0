namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
    using System;

    /// <summary>
    /// Event Args class for BeforeCalculatePending.
    /// </summary>
	public class OnCalculatePendingEventArgs : OnCalculateImmediateEventArgs
	{
		/// <summary>
		/// The operand entered before the pending operation, kept as text like the current value.
		/// </summary>
		private string previousValue;

        #region Constructor

		/// <summary>
		/// Constructor. Initializes a new instance of the OnCalculatePendingEventArgs class.
		/// </summary>
		/// <param name="currentValue">The current value</param>
		/// <param name="previousValue">The previous value</param>
		/// <param name="operation">The current operation</param>
		public OnCalculatePendingEventArgs( string currentValue, string previousValue, string operation ) : base( currentValue, operation )
		{
			this.previousValue= previousValue;
		}
		#endregion //Constructor

		#region PreviousValue
		/// <summary>
		/// The previous value.
		/// </summary>
		public string PreviousValue
		{
			get { return this.previousValue; }
			set { this.previousValue = value; }
		}
		#endregion // PreviousValue

		#region PreviousValueDecimal
		/// <summary>
		/// The previous value of the edit area.
		/// </summary>
		public decimal PreviousValueDecimal
		{
			get 
			{
				try
				{			
					// Same parsing rules as CurrentValueDecimal: current culture, and any parse
					// failure raises the generic localized exception.
					return Decimal.Parse( previousValue );
				
				}
				catch 
				{
					throw new Exception ( Infragistics.Shared.SR.GetString("LE_V2_Exception_11") );
				}
			}

			// Written as current-culture text so PreviousValueDecimal reads it back.
			set { this.previousValue = value.ToString(); }
		}
		#endregion // PreviousValueDecimal
	}
}
