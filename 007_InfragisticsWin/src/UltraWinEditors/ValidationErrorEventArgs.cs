using System;

namespace Infragistics.Win.UltraWinEditors
{

  /// <summary>
  /// Arguments for the validation error event.
  /// </summary>
  public class ValidationErrorEventArgs : EventArgs
  {
    /// <summary>
    /// Initializes a new <see cref="ValidationErrorEventArgs"/>
    /// </summary>
    public ValidationErrorEventArgs()
    {
      // With this constructor InvalidText stays an empty string, never null.
      this.lastValidValue = null;
    }

    /// <summary>
    /// Initializes a new <see cref="ValidationErrorEventArgs"/>
    /// </summary>
    /// <param name="lastValidValue">The last value, which was valid.</param>
    public ValidationErrorEventArgs(object lastValidValue)
    {
      this.lastValidValue = lastValidValue;
    }

    /// <summary>
    /// Initializes a new <see cref="ValidationErrorEventArgs"/>
    /// </summary>
    /// <param name="lastValidValue">The last value, which was valid.</param>
    /// <param name="invalidText">Current invalid text typed in by the user.</param>
    public ValidationErrorEventArgs(object lastValidValue, string invalidText)
    {
      this.lastValidValue = lastValidValue;
      this.invalidText = invalidText;
    }

    private object lastValidValue;
	/// <summary>
	/// Beep and RetainFocus both default to true until a handler changes them.
	/// </summary>
	private bool beep = true;
    private bool retainFocus = true;

    // ----------------------------------------------------------------------------------------
    private string invalidText = string.Empty;

    /// <summary>
    /// Gets the text that user typed in that caused validation failure.
    /// </summary>
    public string InvalidText
    {
      // Empty unless the two-argument constructor supplied the text; that constructor may still
      // pass null.
      get { return this.invalidText; }
    }
    // ----------------------------------------------------------------------------------------

    /// <summary>
    /// Specifies whether or not a beep should be played when the error occurs (default is true).
    /// </summary>
    public bool Beep
    {
      get
      {
        return this.beep;
      }
      set
      {
        this.beep = value;
      }
    }

    /// <summary>
    /// Specifies whether or not the focus should remain in the current editor when invalid data is entered (default is true).
    /// </summary>
    public bool RetainFocus
    {
      get
      {
        return this.retainFocus;
      }
      set
      {
        this.retainFocus = value;
      }
    }

    /// <summary>
    /// Returns the last valid value;
    /// </summary>
    public object LastValidValue
    {
      get
      {
        return this.lastValidValue;
      }
    }
  }
}
