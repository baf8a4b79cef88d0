namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
    using System.ComponentModel;

    /// <summary>
    /// Event Agrs class for BeforeButtonClicked.
    /// </summary>
	public class OnBeforeButtonClickedEventArgs : CancelEventArgs
	{
		/// <summary>
		/// Button being clicked; setting Cancel lets a handler stop the click.
		/// </summary>
		private CalculatorButton button;

		#region Constructor
		/// <summary>
		/// Constructor. Initializes a new instance of the OnBeforeButtonClickedEventArgs class.
		/// </summary>
		/// <param name="button">The button clicked</param>
		public OnBeforeButtonClickedEventArgs( CalculatorButton button ) : base()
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
			// Settable, so a handler can substitute a different button for the rest of the click.
			set { this.button = value; }
		}
		#endregion //Button
	}
}
