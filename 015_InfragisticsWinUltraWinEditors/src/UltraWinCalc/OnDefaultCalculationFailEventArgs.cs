namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
    using System.ComponentModel;

    /// <summary>
    /// Event Args class for DefaultCalculationFail.
    /// </summary>
	public class OnDefaultCalculationFailEventArgs : CancelEventArgs
	{
		/// <summary>
		/// The operands involved in the failed calculation; may be null if the raiser passes none.
		/// </summary>
		private string[] values = null;
		/// <summary>
		/// Defaults to empty strings, but the constructor overwrites them with whatever is passed,
		/// including null.
		/// </summary>
		private string errMsg = "";
		private string operation="";


		#region Constructor

		/// <summary>
		/// Constructor. Initializes a new instance of the OnDefaultCalculationFailEventArgs class.
		/// </summary>
		/// <param name="errMsg">The error message if the calculation fails</param>
		/// <param name="values">The values</param>
		/// <param name="operation">The current operation</param>
		public OnDefaultCalculationFailEventArgs( string errMsg, string[] values, string operation ) : base()
		{
			this.errMsg = errMsg;
			this.values = values;
			this.operation = operation;
		}
		#endregion //Constructor

		#region ErrorText
		/// <summary>
		/// The error message.
		/// </summary>
		public string ErrMsg
		{
			get { return this.errMsg; }
			set { this.errMsg = value; }
		}
		#endregion //ErrorText

		#region Values
		/// <summary>
		/// The values in the array.
		/// </summary>
		public string[] Values
		{
			get { return this.values; }
			set { this.values = value; }
		}
		#endregion //Values

		#region Operation
		/// <summary>
		/// The current operation.
		/// </summary>
		public string Operation
		{
			get { return this.operation; }
			set { this.operation = value; }
		}
		#endregion //Operation
	}
}
