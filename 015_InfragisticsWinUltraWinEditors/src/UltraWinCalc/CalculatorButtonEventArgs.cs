namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
    /// <summary>
    /// Event Args class for  AfterButtonClicked.
    /// </summary>
	public class CalculatorButtonEventArgs : System.EventArgs
	{
		/// <summary>
		/// Read-only, unlike the before-click arguments, because the click has already happened.
		/// </summary>
		private CalculatorButton button;

        #region Constructor
		/// <summary>
		/// Constructor. Initializes a new instance of the CalculatorButtonEventArgs class.
		/// </summary>
		/// <param name="button">The button clicked</param>
		public CalculatorButtonEventArgs( CalculatorButton button ) : base()
		{
			this.button = button;
		}
		#endregion //Constructor

		#region Button
		/// <summary>
		/// The button clicked.
		/// </summary>
		public CalculatorButton Button
		{
			get { return this.button; }
		}
		#endregion //Button
	}
}
