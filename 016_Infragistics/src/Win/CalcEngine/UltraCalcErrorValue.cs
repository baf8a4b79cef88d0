using System;
using System.Text;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// An object that contains error information regarding a calculation error.
	/// This can be returned from a method as part of a <see cref="UltraCalcValue"/>.
	/// </summary>
	public class UltraCalcErrorValue
	{
		private UltraCalcErrorCode	errorCode;
		private string				errorMessage;
		private object				errorValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraCalcErrorValue"/> class.
        /// </summary>
        /// <param name="code">The <see cref="UltraCalcErrorCode"/> code for the error.</param>
		public UltraCalcErrorValue( UltraCalcErrorCode code )
		{
			errorCode = code;

			// Each known code gets a localized default message. Unmapped codes get the Unknown
			// message.
			if (code == UltraCalcErrorCode.Div)
				errorMessage = Utilities.GetString( "Error_UCErrorCode_Div" );
			else if (code == UltraCalcErrorCode.NA)
				errorMessage = Utilities.GetString( "Error_UCErrorCode_NA" );
			else if (code == UltraCalcErrorCode.Num)
				errorMessage = Utilities.GetString( "Error_UCErrorCode_Num" );
			else if (code == UltraCalcErrorCode.Reference)
				errorMessage = Utilities.GetString( "Error_UCErrorCode_Reference" );
			else if (code == UltraCalcErrorCode.Value)
				errorMessage = Utilities.GetString( "Error_UCErrorCode_Value" );
			else
				errorMessage = Utilities.GetString( "Error_UCErrorCode_Unknown" );
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraCalcErrorValue"/> class.
        /// </summary>
        /// <param name="code">The <see cref="UltraCalcErrorCode"/> code for the error.</param>
        /// <param name="message">The error message that describes the error that occured.</param>
		public UltraCalcErrorValue( UltraCalcErrorCode code, string message )
		{
			errorCode = code;
			errorMessage = message;
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraCalcErrorValue"/> class.
        /// </summary>
        /// <param name="code">The <see cref="UltraCalcErrorCode"/> code for the error.</param>
        /// <param name="message">The error message that describes the error that occured.</param>
        /// <param name="value">The error value.</param>
		public UltraCalcErrorValue( UltraCalcErrorCode code, string message, object value )
		{
			errorCode = code;
			errorMessage = message;
			errorValue = value;
		}

		/// <summary>
		/// The <see cref="UltraCalcErrorCode"/> code for the error.
		/// </summary>
		public UltraCalcErrorCode Code
		{
			get { return errorCode; }
		}

		/// <summary>
		/// The error message that describes the error that occured.
		/// </summary>
		public string Message
		{
			get { return errorMessage; }
		}

		/// <summary>
		/// The error value.
		/// </summary>
		public object ErrorValue
		{
			get { return errorValue; }
		}

        /// <summary>
        /// Returns the string representation this object.
        /// </summary>
        /// <returns>string representation</returns>
		public override string ToString()
		{
			if (errorCode == UltraCalcErrorCode.Div)
				return Utilities.GetString( "Value_UCErrorCode_Div" );
			else if (errorCode == UltraCalcErrorCode.Num)
				return Utilities.GetString( "Value_UCErrorCode_Num" );
			else if (errorCode == UltraCalcErrorCode.NA)
				return Utilities.GetString( "Value_UCErrorCode_NA" );
			else if (errorCode == UltraCalcErrorCode.Value)
				return Utilities.GetString( "Value_UCErrorCode_Value" );
			else if (errorCode == UltraCalcErrorCode.Reference)
				return Utilities.GetString("Value_UCErrorCode_Reference");
			else
				return Utilities.GetString( "Value_UCErrorCode_Unknown" );
		}

		/// <summary>
		/// Raises an <see cref="Exception"/> if the error value is an <see cref="UltraCalcException"/>,
		/// otherwise it raises an <see cref="UltraCalcErrorException"/>.
		/// </summary>
		public void RaiseException()
		{
			// A stored calc exception is rethrown as it is, so the original exception type reaches
			// callers. Otherwise the error is wrapped so it can be unwrapped back into an error
			// value.
			if ( errorValue is UltraCalcException )
				throw (UltraCalcException) errorValue;
			else
				throw new UltraCalcErrorException( this );
		}
	}
}
