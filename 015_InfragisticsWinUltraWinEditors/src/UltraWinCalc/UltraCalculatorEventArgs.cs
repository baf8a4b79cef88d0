using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
    #region delegate definitions

	/// <summary>
	/// Called after a button has been clicked
	/// </summary>
	public delegate void CalculatorButtonEventHandler( object sender, CalculatorButtonEventArgs e );

    /// <summary>
    /// Called before button is clicked.
    /// </summary>
    public delegate void BeforeButtonClickedEventHandler(object sender, OnBeforeButtonClickedEventArgs e);

    /// <summary>
    /// Called when default calculations fail to complete
    /// </summary>
    public delegate void BeforeDefaultCalculationFailEventHandler(object sender, OnDefaultCalculationFailEventArgs e);

    /// <summary>
    /// Called before pending calculation is performed.
    /// </summary>
    public delegate void BeforeCalculatePendingEventHandler(object sender, OnCalculatePendingEventArgs e);

    /// <summary>
    /// Called before immediate calculation is performed.
    /// </summary>
    public delegate void BeforeCalculateImmediateEventHandler(object sender, OnCalculateImmediateEventArgs e);
    #endregion delegate definitions

    #region CalculatorButtonEventArgs

	/// <summary>
	/// Event parameters passed to <see cref="UltraWinCalcManager2.SpecialButtonClicked"/> and <see cref="UltraWinCalcManager2.AfterButtonClick"/> event.
	/// </summary>
	public class CalculatorButtonEventArgs : EventArgs
	{
		/// <summary>
		/// This is the number assigned to the button, passed through without checks, so any int
		/// value can come through, including zero.
		/// </summary>
		private int							optRefNum;
		private CalculatorButtonType		optType;

		/// <summary>
		/// The constructor is internal, so only this library creates these arguments, and their
		/// values cannot change after construction.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal CalculatorButtonEventArgs( int OptionReferenceNumber, CalculatorButtonType OptionType )
		{
			this.optRefNum = OptionReferenceNumber;
			this.optType   = OptionType;
		}

		/// <summary>
		/// Returns the type of button.
		/// </summary>
		public CalculatorButtonType Type
		{
			// The enum's numeric values do not follow declaration order. ActionButton is 1 and
			// Operator is 2, so code must not rely on ordering by value.
			get { return optType; }
		}

		/// <summary>
		/// Returns the value that was assigned to the button in question.
		/// </summary>
		public int OptionReferenceNumber
		{
			// The value is handed back exactly as the button's creator assigned it. Zero can also
			// come from the before-click arguments, which pass zero.
			get { return optRefNum; }
		}
	}

    #endregion CalculatorButtonEventArgs  
}
