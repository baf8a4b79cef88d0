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

    // CalculatorButtonEventArgs stands in CalculatorButtonEventArgs.cs, as CalculatorEngine builds it.  
}
