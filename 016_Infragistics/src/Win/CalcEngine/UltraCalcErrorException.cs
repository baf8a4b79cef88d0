namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// A <see cref="UltraCalcException"/> that holds reference to a <see cref="UltraCalcErrorValue"/>.
	/// </summary>
	public class UltraCalcErrorException : UltraCalcException
	{
		private UltraCalcErrorValue value;

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraCalcErrorException"/> class.
        /// </summary>
        /// <param name="errorValue">The <see cref="UltraCalcErrorValue"/> that this exception is aware of.</param>
		public UltraCalcErrorException( UltraCalcErrorValue errorValue )
		{
			value = errorValue;
		}

		/// <summary>
		/// The <see cref="UltraCalcErrorValue"/> that this exception is aware of.
		/// </summary>
		public UltraCalcErrorValue Value
		{
			get { return value; }
		}


		/// <summary>
		/// Returns the string representation this object.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// This throws if the exception was built with a null error value.
			return value.ToString();
		}
	}
}
