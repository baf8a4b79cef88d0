using System;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Exception thrown by the calculation engine.
	/// </summary>
	public class UltraCalcException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraCalcException"/> class.
		/// </summary>
		public UltraCalcException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraCalcException"/> class with a message.
		/// </summary>
		public UltraCalcException( string message ) : base( message )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraCalcException"/> class with a message and the exception that caused it.
		/// </summary>
		public UltraCalcException( string message, Exception innerException ) : base( message, innerException )
		{
		}
	}

	/// <summary>
	/// Exception for a value of the wrong kind; a calculation that throws it yields a #VALUE! error.
	/// </summary>
	public class UltraCalcValueException : UltraCalcException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraCalcValueException"/> class with a message.
		/// </summary>
		public UltraCalcValueException( string message ) : base( message )
		{
		}
	}

	/// <summary>
	/// Exception for an invalid number; a calculation that throws it yields a #NUM! error.
	/// </summary>
	public class UltraCalcNumberException : UltraCalcException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraCalcNumberException"/> class with a message.
		/// </summary>
		public UltraCalcNumberException( string message ) : base( message )
		{
		}
	}
}
